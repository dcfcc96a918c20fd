namespace MixingConsole.SetupApp.Console
{
    /// <summary>
    /// Touch Panel Buttonフォーム クラス
    /// </summary>
    partial class frmButtonFunction
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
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
            this.tgBtnFunc = new MixingConsole.Controls.ToggleButtonedDataGridView();
            this.chkOff = new System.Windows.Forms.CheckBox();
            this.txtCelValue = new System.Windows.Forms.TextBox();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tgBtnFunc)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 333);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(898, 35);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.txtCelValue);
            this.pnlBaseFormCenter.Controls.Add(this.chkOff);
            this.pnlBaseFormCenter.Controls.Add(this.tgBtnFunc);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(898, 333);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(721, 0);
            this.pnlBaseFormBottomRight.TabIndex = 2;
            // 
            // tgBtnFunc
            // 
            this.tgBtnFunc.AllowUserToResizeColumns = false;
            this.tgBtnFunc.AllowUserToResizeRows = false;
            this.tgBtnFunc.CellSize = new System.Drawing.Size(0, 0);
            this.tgBtnFunc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tgBtnFunc.ColumnHeadersVisible = false;
            this.tgBtnFunc.GridViewStyle = MixingConsole.Controls.ToggleButtonedDataGridView.GridStyle.OneClickToggle;
            this.tgBtnFunc.Location = new System.Drawing.Point(12, 52);
            this.tgBtnFunc.MultiSelect = false;
            this.tgBtnFunc.Name = "tgBtnFunc";
            this.tgBtnFunc.RowHeadersVisible = false;
            this.tgBtnFunc.RowTemplate.Height = 21;
            this.tgBtnFunc.Size = new System.Drawing.Size(874, 273);
            this.tgBtnFunc.TabIndex = 1;
            this.tgBtnFunc.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tgBtnFunc_CellDoubleClick);
            this.tgBtnFunc.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.tgBtnFunc_CellClick);
            // 
            // chkOff
            // 
            this.chkOff.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkOff.Location = new System.Drawing.Point(738, 22);
            this.chkOff.Name = "chkOff";
            this.chkOff.Size = new System.Drawing.Size(145, 30);
            this.chkOff.TabIndex = 0;
            this.chkOff.Text = "OFF";
            this.chkOff.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkOff.UseVisualStyleBackColor = true;
            this.chkOff.Click += new System.EventHandler(this.chkOff_Click);
            // 
            // txtCelValue
            // 
            this.txtCelValue.Location = new System.Drawing.Point(12, 28);
            this.txtCelValue.Name = "txtCelValue";
            this.txtCelValue.ReadOnly = true;
            this.txtCelValue.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.txtCelValue.Size = new System.Drawing.Size(173, 19);
            this.txtCelValue.TabIndex = 119;
            // 
            // frmButtonFunction
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(898, 368);
            this.Name = "frmButtonFunction";
            this.Text = "MENU > CONSOLE > TOUCH PANEL BUTTON > BUTTON FUNCTION";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmButtonFunction_FormClosed);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormCenter.PerformLayout();
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tgBtnFunc)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MixingConsole.Controls.ToggleButtonedDataGridView tgBtnFunc;
        private System.Windows.Forms.CheckBox chkOff;
        private System.Windows.Forms.TextBox txtCelValue;
    }
}
