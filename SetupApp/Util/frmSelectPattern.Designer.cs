namespace MixingConsole.SetupApp.Util
{
    partial class frmSelectPattern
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtSelValue = new System.Windows.Forms.TextBox();
            this.lstPattern = new System.Windows.Forms.ListBox();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 242);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(355, 35);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(355, 277);
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(178, 0);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.txtSelValue);
            this.panel1.Controls.Add(this.lstPattern);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(340, 221);
            this.panel1.TabIndex = 0;
            // 
            // txtSelValue
            // 
            this.txtSelValue.Location = new System.Drawing.Point(5, 8);
            this.txtSelValue.Name = "txtSelValue";
            this.txtSelValue.ReadOnly = true;
            this.txtSelValue.Size = new System.Drawing.Size(57, 19);
            this.txtSelValue.TabIndex = 3;
            // 
            // lstPattern
            // 
            this.lstPattern.FormattingEnabled = true;
            this.lstPattern.ItemHeight = 12;
            this.lstPattern.Location = new System.Drawing.Point(3, 30);
            this.lstPattern.Name = "lstPattern";
            this.lstPattern.Size = new System.Drawing.Size(329, 184);
            this.lstPattern.TabIndex = 2;
            this.lstPattern.SelectedIndexChanged += new System.EventHandler(this.lstPattern_SelectedIndexChanged);
            this.lstPattern.DoubleClick += new System.EventHandler(this.lstPattern_DoubleClick);
            // 
            // frmSelectPattern
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(355, 277);
            this.Controls.Add(this.panel1);
            this.Name = "frmSelectPattern";
            this.Text = "SELECT PARAMETER";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSelectPattern_FormClosed);
            this.Controls.SetChildIndex(this.pnlBaseFormCenter, 0);
            this.Controls.SetChildIndex(this.pnlBaseFormBottom, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListBox lstPattern;
        private System.Windows.Forms.TextBox txtSelValue;
    }
}
