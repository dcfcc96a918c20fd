namespace MixingConsole.SetupApp.DspSetup
{
    partial class frmDspSetupMenu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btnDspCoreSetup;
        private System.Windows.Forms.Button btnMonitorDspSetup;
        private System.Windows.Forms.Button btnDspDefault;
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnDspCoreSetup = new System.Windows.Forms.Button();
            this.btnMonitorDspSetup = new System.Windows.Forms.Button();
            this.btnDspDefault = new System.Windows.Forms.Button();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 97);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(312, 35);
            this.pnlBaseFormBottom.TabIndex = 1;
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.btnDspCoreSetup);
            this.pnlBaseFormCenter.Controls.Add(this.btnMonitorDspSetup);
            this.pnlBaseFormCenter.Controls.Add(this.btnDspDefault);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(312, 97);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(135, 0);
            this.pnlBaseFormBottomRight.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.Visible = true;
            // 
            // btnDspCoreSetup
            // 
            this.btnDspCoreSetup.Location = new System.Drawing.Point(12, 12);
            this.btnDspCoreSetup.Name = "btnDspCoreSetup";
            this.btnDspCoreSetup.Size = new System.Drawing.Size(138, 36);
            this.btnDspCoreSetup.TabIndex = 0;
            this.btnDspCoreSetup.Text = "DSP CORE SETUP";
            this.btnDspCoreSetup.UseVisualStyleBackColor = true;
            this.btnDspCoreSetup.Click += new System.EventHandler(this.btnDspCoreSetup_Click);
            // 
            // btnMonitorDspSetup
            // 
            this.btnMonitorDspSetup.Location = new System.Drawing.Point(156, 12);
            this.btnMonitorDspSetup.Name = "btnMonitorDspSetup";
            this.btnMonitorDspSetup.Size = new System.Drawing.Size(138, 36);
            this.btnMonitorDspSetup.TabIndex = 1;
            this.btnMonitorDspSetup.Text = "MONITOR DSP SETUP";
            this.btnMonitorDspSetup.UseVisualStyleBackColor = true;
            this.btnMonitorDspSetup.Click += new System.EventHandler(this.btnMonitorDspSetup_Click);
            // 
            // btnDspDefault
            // 
            this.btnDspDefault.Location = new System.Drawing.Point(12, 54);
            this.btnDspDefault.Name = "btnDspDefault";
            this.btnDspDefault.Size = new System.Drawing.Size(138, 36);
            this.btnDspDefault.TabIndex = 2;
            this.btnDspDefault.Text = "DSP DEFAULT";
            this.btnDspDefault.UseVisualStyleBackColor = true;
            this.btnDspDefault.Click += new System.EventHandler(this.btnDspDefault_Click);
            // 
            // frmDspSetupMenu
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 132);
            this.Name = "frmDspSetupMenu";
            this.ShowOkCancel = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SETUP MENU > DSP SETUP";
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion





    }
}
