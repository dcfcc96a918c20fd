namespace MixingConsole.SetupApp.Util
{
    partial class frmOperation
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.exGrdList = new MixingConsole.Controls.ExDataGridView();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrdList)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 251);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(435, 35);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.panel1);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(435, 251);
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(258, 0);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.exGrdList);
            this.panel1.Location = new System.Drawing.Point(12, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(416, 220);
            this.panel1.TabIndex = 0;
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
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.exGrdList.DefaultCellStyle = dataGridViewCellStyle1;
            this.exGrdList.DrawRowNumber = false;
            this.exGrdList.EditingCellBackColor = System.Drawing.Color.Empty;
            this.exGrdList.EditingCellForeColor = System.Drawing.Color.Empty;
            this.exGrdList.Location = new System.Drawing.Point(3, 3);
            this.exGrdList.MultiSelect = false;
            this.exGrdList.Name = "exGrdList";
            this.exGrdList.RowHeadersVisible = false;
            this.exGrdList.RowTemplate.Height = 21;
            this.exGrdList.SelectedCellsVisible = true;
            this.exGrdList.Size = new System.Drawing.Size(404, 212);
            this.exGrdList.TabIndex = 1;
            this.exGrdList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.exGrdList_CellValueChanged);
            // 
            // frmOperation
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 286);
            this.Name = "frmOperation";
            this.RightToLeftLayout = true;
            this.Text = "SETUP MENU > UTIL > OPERATION/DISPLAY MODE";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOperation_FormClosed);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exGrdList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private MixingConsole.Controls.ExDataGridView exGrdList;
    }
}
