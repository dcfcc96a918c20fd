namespace MixingConsole.SetupApp.Util
{
    partial class frmDownmix
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlDownmix = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.exGrdList = new Controls.ExDataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtPtnName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboPattern = new Controls.ExComboBox();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.pnlDownmix.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrdList)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 137);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(671, 35);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(671, 137);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(494, 0);
            // 
            // pnlDownmix
            // 
            this.pnlDownmix.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDownmix.Controls.Add(this.panel2);
            this.pnlDownmix.Controls.Add(this.panel1);
            this.pnlDownmix.Location = new System.Drawing.Point(12, 12);
            this.pnlDownmix.Name = "pnlDownmix";
            this.pnlDownmix.Size = new System.Drawing.Size(647, 120);
            this.pnlDownmix.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.exGrdList);
            this.panel2.Location = new System.Drawing.Point(3, 43);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(638, 72);
            this.panel2.TabIndex = 1;
            // 
            // exGrdList
            // 
            this.exGrdList.AllowUserToAddRows = false;
            this.exGrdList.AllowUserToDeleteRows = false;
            this.exGrdList.AllowUserToResizeColumns = false;
            this.exGrdList.AllowUserToResizeRows = false;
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
            this.exGrdList.Location = new System.Drawing.Point(5, 3);
            this.exGrdList.MultiSelect = false;
            this.exGrdList.Name = "exGrdList";
            this.exGrdList.RowHeadersVisible = false;
            this.exGrdList.RowTemplate.Height = 21;
            this.exGrdList.SelectedCellsVisible = true;
            this.exGrdList.Size = new System.Drawing.Size(624, 64);
            this.exGrdList.TabIndex = 1;
            this.exGrdList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.exGrdList_CellValueChanged);
            this.exGrdList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdPattern_CellClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtPtnName);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cboPattern);
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(352, 34);
            this.panel1.TabIndex = 0;
            // 
            // txtPtnName
            // 
            this.txtPtnName.Location = new System.Drawing.Point(171, 9);
            this.txtPtnName.MaxLength = 8;
            this.txtPtnName.Name = "txtPtnName";
            this.txtPtnName.Size = new System.Drawing.Size(92, 19);
            this.txtPtnName.TabIndex = 1;
            this.txtPtnName.TextChanged += new System.EventHandler(this.txtPtnName_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(126, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "Name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "Pattern";
            // 
            // cboPattern
            // 
            this.cboPattern.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPattern.FormattingEnabled = true;
            this.cboPattern.Location = new System.Drawing.Point(51, 8);
            this.cboPattern.Name = "cboPattern";
            this.cboPattern.Size = new System.Drawing.Size(64, 20);
            this.cboPattern.TabIndex = 0;
            this.cboPattern.SelectedIndexChanged += new System.EventHandler(this.cmbPattern_SelectedIndexChanged);
            // 
            // frmDownmix
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(671, 172);
            this.Controls.Add(this.pnlDownmix);
            this.Name = "frmDownmix";
            this.Text = "SETUP MENU > UTIL > DOWNMIX";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDownmix_FormClosed);
            this.Controls.SetChildIndex(this.pnlBaseFormBottom, 0);
            this.Controls.SetChildIndex(this.pnlBaseFormCenter, 0);
            this.Controls.SetChildIndex(this.pnlDownmix, 0);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.pnlDownmix.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exGrdList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlDownmix;
        private Controls.ExComboBox cboPattern;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private Controls.ExDataGridView exGrdList;
        private System.Windows.Forms.TextBox txtPtnName;
        private System.Windows.Forms.Label label2;

    }
}
