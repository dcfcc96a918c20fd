namespace MixingConsole.SetupApp.SourceGroup
{
    partial class frmLinkFunction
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
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlResource = new System.Windows.Forms.Panel();
            this.tglButton = new MixingConsole.Controls.ToggleButtonedDGVwithOffButton();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.pnlResource.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 534);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(924, 35);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.pnlResource);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(924, 534);
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(747, 0);
            // 
            // pnlResource
            // 
            this.pnlResource.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.pnlResource.Controls.Add(this.tglButton);
            this.pnlResource.Location = new System.Drawing.Point(3, 3);
            this.pnlResource.Name = "pnlResource";
            this.pnlResource.Size = new System.Drawing.Size(918, 525);
            this.pnlResource.TabIndex = 2;
            // 
            // tglButton
            // 
            this.tglButton.ButtonEnableSetting = new string[1] {
        ""};
            this.tglButton.ButtonSize = new System.Drawing.Size(110, 30);
            this.tglButton.ButtonValueItem = new string[1] {
        ""};
            this.tglButton.ColumnCount = 8;
            this.tglButton.Location = new System.Drawing.Point(3, 3);
            this.tglButton.Name = "tglButton";
            this.tglButton.RowCount = 16;
            this.tglButton.Size = new System.Drawing.Size(908, 514);
            this.tglButton.TabIndex = 1;
            this.tglButton.ToggleButtonStyle = MixingConsole.Controls.ToggleButtonedDataGridView.GridStyle.OneClickToggle;
            this.tglButton.visibleOffButton = true;
            // 
            // frmLinkFunction
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(924, 569);
            this.Name = "frmLinkFunction";
            this.Text = "LINK FUNCTION";
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.pnlResource.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlResource;
        private MixingConsole.Controls.ToggleButtonedDGVwithOffButton tglButton;
    }
}
