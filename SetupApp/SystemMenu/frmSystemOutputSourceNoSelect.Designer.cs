using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MixingConsole.FrameWork;
using MixingConsole.Common;
using System.Drawing;
using MixingConsole.Controls;

namespace MixingConsole.SetupApp.SystemMenu
{
    partial class frmSystemOutputSourceNoSelect
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlResource = new System.Windows.Forms.Panel();
            this.cmbCate = new MixingConsole.Controls.ExComboBox();
            this.tbn = new MixingConsole.Controls.ToggleButtonedDGVwithOffButton();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.pnlResource.SuspendLayout();
            this.SuspendLayout();
            //
            //btnOK
            //
            this.btnOK.TabIndex = 1;
            this.btnOK.Click += new System.EventHandler(btnOK_Click);
            //
            //btnCancel
            //
            this.btnCancel.TabIndex = 0;
            //
            //pnlBaseFormBottom
            //
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 581);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(997, 35);
            this.pnlBaseFormBottom.TabIndex = 1;
            //
            //pnlBaseFormCenter
            //
            this.pnlBaseFormCenter.Controls.Add(this.pnlResource);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(997, 581);
            this.pnlBaseFormCenter.TabIndex = 0;
            //
            //pnlBaseFormBottomRight
            //
            this.pnlBaseFormBottomRight.Location = new Point(820, 0);
            //
            //pnlResource
            //
            this.pnlResource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlResource.Controls.Add(this.cmbCate);
            this.pnlResource.Controls.Add(this.tbn);
            this.pnlResource.Location = new System.Drawing.Point(12, 12);
            this.pnlResource.Name = "pnlResource";
            this.pnlResource.Size = new System.Drawing.Size(1405, 807);
            this.pnlResource.TabIndex = 0;
            //
            //cmbCate
            //
            this.cmbCate.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCate.FormattingEnabled = true;
            this.cmbCate.Items.AddRange(new object[] {
            "CATEGORY 1",
            "CATEGORY 2",
            "CATEGORY 3",
            "CATEGORY 4",
            "CATEGORY 5",
            "CATEGORY 6",
            "CATEGORY 7",
            "CATEGORY 8"});
            this.cmbCate.Location = new System.Drawing.Point(9, 10);
            this.cmbCate.Name = "cmbCate";
            this.cmbCate.Size = new System.Drawing.Size(291, 20);
            this.cmbCate.TabIndex = 0;
            this.cmbCate.SelectedIndexChanged += new System.EventHandler(this.cmbCate_SelectedIndexChanged);
            //
            //tbn
            //
            this.tbn.ButtonEnableSetting = new string[] {
        ""};
            this.tbn.ButtonSize = new System.Drawing.Size(120, 30);
            this.tbn.ButtonValueItem = null;
            this.tbn.ColumnCount = 8;
            this.tbn.EnableBlankBtn = false;
            this.tbn.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbn.Location = new System.Drawing.Point(9, 36);
            this.tbn.Name = "tbn";
            this.tbn.RowCount = 16;
            this.tbn.Size = new System.Drawing.Size(964, 513);
            this.tbn.TabIndex = 1;
            this.tbn.ToggleButtonStyle = ((MixingConsole.Controls.ToggleButtonedDataGridView.GridStyle)(0));
            this.tbn.visibleOffButton = true;
            //
            //frmSystemOutputSourceNoSelect
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(997, 616);
            this.Name = "frmSystemOutputSourceNoSelect";
            this.Text = "SETUP MENU > SYSTEM > OUTPUT SOURCE NO. SELECT";
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.pnlResource.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Panel pnlResource;
        private ExComboBox cmbCate;
        private ToggleButtonedDGVwithOffButton tbn;
    }
}
