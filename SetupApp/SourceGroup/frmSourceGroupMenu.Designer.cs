namespace MixingConsole.SetupApp.SourceGroup
{
    partial class frmSourceGroupMenu
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnInput = new System.Windows.Forms.Button();
            this.btnOutput = new System.Windows.Forms.Button();
            this.btnMoniUser = new System.Windows.Forms.Button();
            this.btnExtInt = new System.Windows.Forms.Button();
            this.btnExtCont = new System.Windows.Forms.Button();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 139);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(312, 35);
            this.pnlBaseFormBottom.TabIndex = 1;
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.btnInput);
            this.pnlBaseFormCenter.Controls.Add(this.btnOutput);
            this.pnlBaseFormCenter.Controls.Add(this.btnMoniUser);
            this.pnlBaseFormCenter.Controls.Add(this.btnExtInt);
            this.pnlBaseFormCenter.Controls.Add(this.btnExtCont);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(312, 139);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(135, 0);
            this.pnlBaseFormBottomRight.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.TabIndex = 1;
            this.btnClose.Visible = true;
            // 
            // btnInput
            // 
            this.btnInput.Location = new System.Drawing.Point(12, 12);
            this.btnInput.Name = "btnInput";
            this.btnInput.Size = new System.Drawing.Size(138, 36);
            this.btnInput.TabIndex = 0;
            this.btnInput.Text = "INPUT";
            this.btnInput.UseVisualStyleBackColor = true;
            this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
            // 
            // btnOutput
            // 
            this.btnOutput.Location = new System.Drawing.Point(156, 12);
            this.btnOutput.Name = "btnOutput";
            this.btnOutput.Size = new System.Drawing.Size(138, 36);
            this.btnOutput.TabIndex = 1;
            this.btnOutput.Text = "OUTPUT";
            this.btnOutput.UseVisualStyleBackColor = true;
            this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
            // 
            // btnMoniUser
            // 
            this.btnMoniUser.Location = new System.Drawing.Point(12, 54);
            this.btnMoniUser.Name = "btnMoniUser";
            this.btnMoniUser.Size = new System.Drawing.Size(138, 36);
            this.btnMoniUser.TabIndex = 2;
            this.btnMoniUser.Text = "MONI USER";
            this.btnMoniUser.UseVisualStyleBackColor = true;
            this.btnMoniUser.Click += new System.EventHandler(this.btnMoniUser_Click);
            // 
            // btnExtInt
            // 
            this.btnExtInt.Location = new System.Drawing.Point(156, 54);
            this.btnExtInt.Name = "btnExtInt";
            this.btnExtInt.Size = new System.Drawing.Size(138, 36);
            this.btnExtInt.TabIndex = 3;
            this.btnExtInt.Text = "EXT INT";
            this.btnExtInt.UseVisualStyleBackColor = true;
            this.btnExtInt.Click += new System.EventHandler(this.btnExtInt_Click);
            // 
            // btnExtCont
            // 
            this.btnExtCont.Location = new System.Drawing.Point(12, 96);
            this.btnExtCont.Name = "btnExtCont";
            this.btnExtCont.Size = new System.Drawing.Size(138, 36);
            this.btnExtCont.TabIndex = 4;
            this.btnExtCont.Text = "EXT CONT";
            this.btnExtCont.UseVisualStyleBackColor = true;
            this.btnExtCont.Click += new System.EventHandler(this.btnExtCont_Click);
            // 
            // frmSourceGroupMenu
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 174);
            this.Name = "frmSourceGroupMenu";
            this.ShowOkCancel = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SETUP MENU > SOURCE GROUP";
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnInput;
        private System.Windows.Forms.Button btnOutput;
        private System.Windows.Forms.Button btnMoniUser;
        private System.Windows.Forms.Button btnExtInt;
        private System.Windows.Forms.Button btnExtCont;
    }
}
