namespace MixingConsole.SetupApp.SourceGroup
{
    partial class frmOutputDspResource
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cmbGroup = new MixingConsole.Controls.ExComboBox();
            this.pnlResource = new System.Windows.Forms.Panel();
            this.tbDGVwithOffButton = new MixingConsole.Controls.ToggleButtonedDGVwithOffButton();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.pnlResource.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 563);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(926, 35);
            this.pnlBaseFormBottom.TabIndex = 1;
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.pnlResource);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(926, 563);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(749, 0);
            // 
            // btnClose
            // 
            this.btnClose.TabIndex = 1;
            // 
            // cmbGroup
            // 
            this.cmbGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGroup.FormattingEnabled = true;
            this.cmbGroup.Location = new System.Drawing.Point(9, 4);
            this.cmbGroup.Name = "cmbGroup";
            this.cmbGroup.Size = new System.Drawing.Size(187, 20);
            this.cmbGroup.TabIndex = 0;
            this.cmbGroup.SelectedIndexChanged += new System.EventHandler(this.cmbGroup_SelectedIndexChanged);
            // 
            // pnlResource
            // 
            this.pnlResource.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlResource.Controls.Add(this.cmbGroup);
            this.pnlResource.Controls.Add(this.tbDGVwithOffButton);
            this.pnlResource.Location = new System.Drawing.Point(3, 3);
            this.pnlResource.Name = "pnlResource";
            this.pnlResource.Size = new System.Drawing.Size(920, 554);
            this.pnlResource.TabIndex = 0;
            // 
            // tbDGVwithOffButton
            // 
            this.tbDGVwithOffButton.ButtonEnableSetting = new string[] {
        ""};
            this.tbDGVwithOffButton.ButtonSize = new System.Drawing.Size(110, 30);
            this.tbDGVwithOffButton.ButtonValueItem = null;
            this.tbDGVwithOffButton.ColumnCount = 8;
            this.tbDGVwithOffButton.Location = new System.Drawing.Point(9, 29);
            this.tbDGVwithOffButton.Name = "tbDGVwithOffButton";
            this.tbDGVwithOffButton.RowCount = 16;
            this.tbDGVwithOffButton.Size = new System.Drawing.Size(908, 514);
            this.tbDGVwithOffButton.TabIndex = 1;
            this.tbDGVwithOffButton.ToggleButtonStyle = MixingConsole.Controls.ToggleButtonedDataGridView.GridStyle.Char;
            this.tbDGVwithOffButton.visibleOffButton = true;
            // 
            // frmOutputDspResource
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(926, 598);
            this.Name = "frmOutputDspResource";
            this.Text = "SELECTING DIALOG";
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.pnlResource.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private MixingConsole.Controls.ExComboBox cmbGroup;
        private System.Windows.Forms.Panel pnlResource;
        private MixingConsole.Controls.ToggleButtonedDGVwithOffButton tbDGVwithOffButton;
    }
}
