namespace MixingConsole.SetupApp.SourceGroup
{
    partial class frmSettingSource
    {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlCategory = new MixingConsole.Controls.ExPanel();
            this.pnlCategoryName = new MixingConsole.Controls.ExPanel();
            this.exGrdList = new MixingConsole.Controls.ExDataGridView();
            this.pnlSelCtg = new MixingConsole.Controls.ExPanel();
            this.txtCategoryName = new MixingConsole.Controls.FormedTextBox();
            this.lblCategoryName = new MixingConsole.Controls.ExLabel();
            this.lblCategory = new MixingConsole.Controls.ExLabel();
            this.cmbCategory = new MixingConsole.Controls.ExComboBox();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.pnlCategory.SuspendLayout();
            this.pnlCategoryName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrdList)).BeginInit();
            this.pnlSelCtg.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 611);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(645, 35);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(645, 646);
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(468, 0);
            // 
            // btnClose
            // 
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlCategory
            // 
            this.pnlCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCategory.AutoEllipsis = false;
            this.pnlCategory.BlendFocus = 1F;
            this.pnlCategory.BlendScale = 1F;
            this.pnlCategory.BorderBreakAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.pnlCategory.BorderColor = System.Drawing.SystemColors.ControlText;
            this.pnlCategory.BorderColorMode = default(MixingConsole.Controls.BorderColorMode);
            this.pnlCategory.BorderRegionMode = default(MixingConsole.Controls.BorderRegionMode);
            this.pnlCategory.BorderWidthMode = default(MixingConsole.Controls.BorderWidthMode);
            this.pnlCategory.Controls.Add(this.pnlCategoryName);
            this.pnlCategory.Controls.Add(this.pnlSelCtg);
            this.pnlCategory.GradientEndColor = System.Drawing.Color.Transparent;
            this.pnlCategory.GradientEndPosition = 1F;
            this.pnlCategory.GradientMiddleColor = System.Drawing.Color.Transparent;
            this.pnlCategory.GradientMiddlePosition = 0.5F;
            this.pnlCategory.GradientOrientation = System.Windows.Forms.Orientation.Vertical;
            this.pnlCategory.GradientStartColor = System.Drawing.Color.Transparent;
            this.pnlCategory.GradientStartPosition = 0F;
            this.pnlCategory.Image = null;
            this.pnlCategory.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pnlCategory.ImageIndex = -1;
            this.pnlCategory.ImageKey = "";
            this.pnlCategory.ImageList = null;
            this.pnlCategory.Location = new System.Drawing.Point(12, 3);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.OptionalImage = null;
            this.pnlCategory.OptionalImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pnlCategory.OptionalImageOffset = new System.Drawing.Point(0, 0);
            this.pnlCategory.Size = new System.Drawing.Size(621, 601);
            this.pnlCategory.TabIndex = 2;
            this.pnlCategory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pnlCategory.TextAntiAlias = false;
            this.pnlCategory.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.pnlCategory.TextLowerColor = System.Drawing.Color.Transparent;
            this.pnlCategory.TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            this.pnlCategory.TextShadowColor = System.Drawing.Color.Transparent;
            this.pnlCategory.TextShadowOffset = new System.Drawing.Point(2, 2);
            this.pnlCategory.TextUpperColor = System.Drawing.Color.Transparent;
            this.pnlCategory.UseExtraStyles = true;
            // 
            // pnlCategoryName
            // 
            this.pnlCategoryName.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCategoryName.AutoEllipsis = false;
            this.pnlCategoryName.BlendFocus = 1F;
            this.pnlCategoryName.BlendScale = 1F;
            this.pnlCategoryName.BorderBreakAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.pnlCategoryName.BorderColor = System.Drawing.SystemColors.ControlText;
            this.pnlCategoryName.BorderColorMode = default(MixingConsole.Controls.BorderColorMode);
            this.pnlCategoryName.BorderRegionMode = default(MixingConsole.Controls.BorderRegionMode);
            this.pnlCategoryName.BorderWidthMode = default(MixingConsole.Controls.BorderWidthMode);
            this.pnlCategoryName.Controls.Add(this.exGrdList);
            this.pnlCategoryName.GradientEndColor = System.Drawing.Color.Transparent;
            this.pnlCategoryName.GradientEndPosition = 1F;
            this.pnlCategoryName.GradientMiddleColor = System.Drawing.Color.Transparent;
            this.pnlCategoryName.GradientMiddlePosition = 0.5F;
            this.pnlCategoryName.GradientOrientation = System.Windows.Forms.Orientation.Vertical;
            this.pnlCategoryName.GradientStartColor = System.Drawing.Color.Transparent;
            this.pnlCategoryName.GradientStartPosition = 0F;
            this.pnlCategoryName.Image = null;
            this.pnlCategoryName.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pnlCategoryName.ImageIndex = -1;
            this.pnlCategoryName.ImageKey = "";
            this.pnlCategoryName.ImageList = null;
            this.pnlCategoryName.Location = new System.Drawing.Point(10, 75);
            this.pnlCategoryName.Name = "pnlCategoryName";
            this.pnlCategoryName.OptionalImage = null;
            this.pnlCategoryName.OptionalImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pnlCategoryName.OptionalImageOffset = new System.Drawing.Point(0, 0);
            this.pnlCategoryName.Size = new System.Drawing.Size(606, 520);
            this.pnlCategoryName.TabIndex = 9;
            this.pnlCategoryName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pnlCategoryName.TextAntiAlias = false;
            this.pnlCategoryName.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.pnlCategoryName.TextLowerColor = System.Drawing.Color.Transparent;
            this.pnlCategoryName.TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            this.pnlCategoryName.TextShadowColor = System.Drawing.Color.Transparent;
            this.pnlCategoryName.TextShadowOffset = new System.Drawing.Point(2, 2);
            this.pnlCategoryName.TextUpperColor = System.Drawing.Color.Transparent;
            this.pnlCategoryName.UseExtraStyles = true;
            // 
            // exGrdList
            // 
            this.exGrdList.AllowUserToAddRows = false;
            this.exGrdList.AllowUserToDeleteRows = false;
            this.exGrdList.AllowUserToResizeColumns = false;
            this.exGrdList.AllowUserToResizeRows = false;
            this.exGrdList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.exGrdList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.exGrdList.DefaultCellStyle = dataGridViewCellStyle1;
            this.exGrdList.DrawRowNumber = false;
            this.exGrdList.EditingCellBackColor = System.Drawing.Color.Empty;
            this.exGrdList.EditingCellForeColor = System.Drawing.Color.Empty;
            this.exGrdList.Location = new System.Drawing.Point(9, 6);
            this.exGrdList.MultiSelect = false;
            this.exGrdList.Name = "exGrdList";
            this.exGrdList.RowHeadersVisible = false;
            this.exGrdList.RowTemplate.Height = 21;
            this.exGrdList.SelectedCellsVisible = true;
            this.exGrdList.Size = new System.Drawing.Size(590, 505);
            this.exGrdList.TabIndex = 5;
            this.exGrdList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.exGrdList_CellValueChanged);
            this.exGrdList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.exGrdList_CellClick);
            // 
            // pnlSelCtg
            // 
            this.pnlSelCtg.AutoEllipsis = false;
            this.pnlSelCtg.BlendFocus = 1F;
            this.pnlSelCtg.BlendScale = 1F;
            this.pnlSelCtg.BorderBreakAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.pnlSelCtg.BorderColor = System.Drawing.SystemColors.ControlText;
            this.pnlSelCtg.BorderColorMode = default(MixingConsole.Controls.BorderColorMode);
            this.pnlSelCtg.BorderRegionMode = default(MixingConsole.Controls.BorderRegionMode);
            this.pnlSelCtg.BorderWidthMode = default(MixingConsole.Controls.BorderWidthMode);
            this.pnlSelCtg.Controls.Add(this.txtCategoryName);
            this.pnlSelCtg.Controls.Add(this.lblCategoryName);
            this.pnlSelCtg.Controls.Add(this.lblCategory);
            this.pnlSelCtg.Controls.Add(this.cmbCategory);
            this.pnlSelCtg.GradientEndColor = System.Drawing.Color.Transparent;
            this.pnlSelCtg.GradientEndPosition = 1F;
            this.pnlSelCtg.GradientMiddleColor = System.Drawing.Color.Transparent;
            this.pnlSelCtg.GradientMiddlePosition = 0.5F;
            this.pnlSelCtg.GradientOrientation = System.Windows.Forms.Orientation.Vertical;
            this.pnlSelCtg.GradientStartColor = System.Drawing.Color.Transparent;
            this.pnlSelCtg.GradientStartPosition = 0F;
            this.pnlSelCtg.Image = null;
            this.pnlSelCtg.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pnlSelCtg.ImageIndex = -1;
            this.pnlSelCtg.ImageKey = "";
            this.pnlSelCtg.ImageList = null;
            this.pnlSelCtg.Location = new System.Drawing.Point(9, 3);
            this.pnlSelCtg.Name = "pnlSelCtg";
            this.pnlSelCtg.OptionalImage = null;
            this.pnlSelCtg.OptionalImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pnlSelCtg.OptionalImageOffset = new System.Drawing.Point(0, 0);
            this.pnlSelCtg.Size = new System.Drawing.Size(286, 66);
            this.pnlSelCtg.TabIndex = 8;
            this.pnlSelCtg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pnlSelCtg.TextAntiAlias = false;
            this.pnlSelCtg.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.pnlSelCtg.TextLowerColor = System.Drawing.Color.Transparent;
            this.pnlSelCtg.TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            this.pnlSelCtg.TextShadowColor = System.Drawing.Color.Transparent;
            this.pnlSelCtg.TextShadowOffset = new System.Drawing.Point(2, 2);
            this.pnlSelCtg.TextUpperColor = System.Drawing.Color.Transparent;
            this.pnlSelCtg.UseExtraStyles = true;
            // 
            // txtCategoryName
            // 
            this.txtCategoryName.GetFocusMotion = default(MixingConsole.Controls.FormedTextBox.ForcusGetMotion);
            this.txtCategoryName.Location = new System.Drawing.Point(112, 38);
            this.txtCategoryName.MaxByteLength = 16;
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.Size = new System.Drawing.Size(161, 19);
            this.txtCategoryName.TabIndex = 5;
            this.txtCategoryName.TextChanged += new System.EventHandler(this.txtCategoryName_TextChanged);
            // 
            // lblCategoryName
            // 
            this.lblCategoryName.AutoSize = true;
            this.lblCategoryName.BlendFocus = 1F;
            this.lblCategoryName.BlendScale = 1F;
            this.lblCategoryName.BorderBreakAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCategoryName.BorderColor = System.Drawing.SystemColors.ControlText;
            this.lblCategoryName.BorderColorMode = default(MixingConsole.Controls.BorderColorMode);
            this.lblCategoryName.BorderRegionMode = default(MixingConsole.Controls.BorderRegionMode);
            this.lblCategoryName.BorderWidthMode = default(MixingConsole.Controls.BorderWidthMode);
            this.lblCategoryName.GradientEndColor = System.Drawing.Color.Transparent;
            this.lblCategoryName.GradientEndPosition = 1F;
            this.lblCategoryName.GradientMiddleColor = System.Drawing.Color.Transparent;
            this.lblCategoryName.GradientMiddlePosition = 0.5F;
            this.lblCategoryName.GradientOrientation = System.Windows.Forms.Orientation.Vertical;
            this.lblCategoryName.GradientStartColor = System.Drawing.Color.Transparent;
            this.lblCategoryName.GradientStartPosition = 0F;
            this.lblCategoryName.Location = new System.Drawing.Point(8, 41);
            this.lblCategoryName.Name = "lblCategoryName";
            this.lblCategoryName.OptionalImage = null;
            this.lblCategoryName.OptionalImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCategoryName.OptionalImageOffset = new System.Drawing.Point(0, 0);
            this.lblCategoryName.Size = new System.Drawing.Size(103, 14);
            this.lblCategoryName.TabIndex = 4;
            this.lblCategoryName.Text = "CATEGORY NAME";
            this.lblCategoryName.TextAntiAlias = false;
            this.lblCategoryName.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.lblCategoryName.TextLowerColor = System.Drawing.Color.Transparent;
            this.lblCategoryName.TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            this.lblCategoryName.TextShadowColor = System.Drawing.Color.Transparent;
            this.lblCategoryName.TextShadowOffset = new System.Drawing.Point(2, 2);
            this.lblCategoryName.TextUpperColor = System.Drawing.Color.Transparent;
            this.lblCategoryName.UseExtraStyles = true;
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.BlendFocus = 1F;
            this.lblCategory.BlendScale = 1F;
            this.lblCategory.BorderBreakAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCategory.BorderColor = System.Drawing.SystemColors.ControlText;
            this.lblCategory.BorderColorMode = default(MixingConsole.Controls.BorderColorMode);
            this.lblCategory.BorderRegionMode = default(MixingConsole.Controls.BorderRegionMode);
            this.lblCategory.BorderWidthMode = default(MixingConsole.Controls.BorderWidthMode);
            this.lblCategory.GradientEndColor = System.Drawing.Color.Transparent;
            this.lblCategory.GradientEndPosition = 1F;
            this.lblCategory.GradientMiddleColor = System.Drawing.Color.Transparent;
            this.lblCategory.GradientMiddlePosition = 0.5F;
            this.lblCategory.GradientOrientation = System.Windows.Forms.Orientation.Vertical;
            this.lblCategory.GradientStartColor = System.Drawing.Color.Transparent;
            this.lblCategory.GradientStartPosition = 0F;
            this.lblCategory.Location = new System.Drawing.Point(8, 15);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.OptionalImage = null;
            this.lblCategory.OptionalImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblCategory.OptionalImageOffset = new System.Drawing.Point(0, 0);
            this.lblCategory.Size = new System.Drawing.Size(67, 14);
            this.lblCategory.TabIndex = 1;
            this.lblCategory.Text = "CATEGORY";
            this.lblCategory.TextAntiAlias = false;
            this.lblCategory.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.lblCategory.TextLowerColor = System.Drawing.Color.Transparent;
            this.lblCategory.TextOrientation = System.Windows.Forms.Orientation.Horizontal;
            this.lblCategory.TextShadowColor = System.Drawing.Color.Transparent;
            this.lblCategory.TextShadowOffset = new System.Drawing.Point(2, 2);
            this.lblCategory.TextUpperColor = System.Drawing.Color.Transparent;
            this.lblCategory.UseExtraStyles = true;
            // 
            // cmbCategory
            // 
            this.cmbCategory.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(112, 12);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(161, 20);
            this.cmbCategory.TabIndex = 0;
            this.cmbCategory.SelectedIndexChanged += new System.EventHandler(this.cmbCategory_SelectedIndexChanged);
            // 
            // frmSettingSource
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(645, 646);
            this.Controls.Add(this.pnlCategory);
            this.Name = "frmSettingSource";
            this.Text = "FormInputSource";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSettingSource_FormClosing);
            this.Controls.SetChildIndex(this.pnlBaseFormCenter, 0);
            this.Controls.SetChildIndex(this.pnlBaseFormBottom, 0);
            this.Controls.SetChildIndex(this.pnlCategory, 0);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.pnlCategory.ResumeLayout(false);
            this.pnlCategoryName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exGrdList)).EndInit();
            this.pnlSelCtg.ResumeLayout(false);
            this.pnlSelCtg.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MixingConsole.Controls.ExPanel pnlCategory;
        private MixingConsole.Controls.ExLabel lblCategory;
        private MixingConsole.Controls.ExComboBox cmbCategory;
        private MixingConsole.Controls.ExPanel pnlSelCtg;
        private MixingConsole.Controls.ExPanel pnlCategoryName;
        private MixingConsole.Controls.ExDataGridView exGrdList;
        private MixingConsole.Controls.FormedTextBox txtCategoryName;
        private MixingConsole.Controls.ExLabel lblCategoryName;
    }
}
