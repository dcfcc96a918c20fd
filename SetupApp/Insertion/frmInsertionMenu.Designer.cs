namespace MixingConsole.SetupApp.Insertion
{
    partial class frmInsertionMenu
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
            this.btnFixedInsertion = new System.Windows.Forms.Button();
            this.btnInsertionSource = new System.Windows.Forms.Button();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 55);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(312, 35);
            this.pnlBaseFormBottom.TabIndex = 1;
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.btnFixedInsertion);
            this.pnlBaseFormCenter.Controls.Add(this.btnInsertionSource);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(312, 55);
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
            // btnFixedInsertion
            // 
            this.btnFixedInsertion.Location = new System.Drawing.Point(156, 12);
            this.btnFixedInsertion.Name = "btnFixedInsertion";
            this.btnFixedInsertion.Size = new System.Drawing.Size(138, 36);
            this.btnFixedInsertion.TabIndex = 1;
            this.btnFixedInsertion.Text = "FIXED INSERTION";
            this.btnFixedInsertion.UseVisualStyleBackColor = true;
            this.btnFixedInsertion.Click += new System.EventHandler(this.btnFixedInsertion_Click);
            // 
            // btnInsertionSource
            // 
            this.btnInsertionSource.Location = new System.Drawing.Point(12, 12);
            this.btnInsertionSource.Name = "btnInsertionSource";
            this.btnInsertionSource.Size = new System.Drawing.Size(138, 36);
            this.btnInsertionSource.TabIndex = 0;
            this.btnInsertionSource.Text = "INSERTION SOURCE";
            this.btnInsertionSource.UseVisualStyleBackColor = true;
            this.btnInsertionSource.Click += new System.EventHandler(this.btnInsertionSource_Click);
            // 
            // frmInsertionMenu
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 90);
            this.Name = "frmInsertionMenu";
            this.ShowOkCancel = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SETUP MENU > INSERTION";
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnFixedInsertion;
        private System.Windows.Forms.Button btnInsertionSource;
    }
}
