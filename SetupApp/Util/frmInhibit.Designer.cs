namespace MixingConsole.SetupApp.Util
{
    partial class frmInhibit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlOsc = new System.Windows.Forms.Panel();
            this.tglButton = new MixingConsole.Controls.ToggleButtonedDGVwithOffButton();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.pnlOsc.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 124);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(925, 35);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(925, 159);
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(748, 0);
            // 
            // pnlOsc
            // 
            this.pnlOsc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOsc.Controls.Add(this.tglButton);
            this.pnlOsc.Location = new System.Drawing.Point(3, 3);
            this.pnlOsc.Name = "pnlOsc";
            this.pnlOsc.Size = new System.Drawing.Size(922, 115);
            this.pnlOsc.TabIndex = 0;
            // 
            // tglButton
            // 
            this.tglButton.ButtonEnableSetting = new string[] { "" };
            this.tglButton.ButtonSize = new System.Drawing.Size(110, 30);
            this.tglButton.ButtonValueItem = null;
            this.tglButton.ColumnCount = 8;
            this.tglButton.Location = new System.Drawing.Point(9, 11);
            this.tglButton.Name = "tglButton";
            this.tglButton.RowCount = 3;
            this.tglButton.Size = new System.Drawing.Size(901, 94);
            this.tglButton.TabIndex = 1;
            this.tglButton.ToggleButtonStyle = MixingConsole.Controls.ToggleButtonedDataGridView.GridStyle.Toggle;
            // 
            // frmInhibit
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(925, 159);
            this.Controls.Add(this.pnlOsc);
            this.Name = "frmInhibit";
            this.Text = "frmOscInhibit";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInhibit_FormClosed);
            this.Controls.SetChildIndex(this.pnlBaseFormCenter, 0);
            this.Controls.SetChildIndex(this.pnlBaseFormBottom, 0);
            this.Controls.SetChildIndex(this.pnlOsc, 0);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.pnlOsc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlOsc;
        private MixingConsole.Controls.ToggleButtonedDGVwithOffButton tglButton;
    }
}
