namespace MixingConsole.SetupApp.Insertion
{
    public partial class frmInsertionSource
    {

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を破棄しない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dgvInsSet = new MixingConsole.Controls.ExDataGridView();
            this.clmNo = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
            this.clmSysName = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
            this.clmReturnSource = new MixingConsole.Controls.ExDataGridViewComboBoxColumn();
            this.clmSendDest = new MixingConsole.Controls.ExDataGridViewComboBoxColumn();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInsSet)).BeginInit();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.TabIndex = 7;
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 611);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(539, 35);
            this.pnlBaseFormBottom.TabIndex = 1;
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.panel5);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(539, 611);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(362, 0);
            this.pnlBaseFormBottomRight.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dgvInsSet);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(20, 15);
            this.panel4.Margin = new System.Windows.Forms.Padding(5);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(499, 576);
            this.panel4.TabIndex = 0;
            // 
            // dgvInsSet
            // 
            this.dgvInsSet.AllowUserToAddRows = false;
            this.dgvInsSet.AllowUserToDeleteRows = false;
            this.dgvInsSet.AllowUserToResizeColumns = false;
            this.dgvInsSet.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInsSet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInsSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInsSet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmNo,
            this.clmSysName,
            this.clmReturnSource,
            this.clmSendDest});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInsSet.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInsSet.EditingCellBackColor = new System.Drawing.Color();
            this.dgvInsSet.EditingCellForeColor = new System.Drawing.Color();
            this.dgvInsSet.Location = new System.Drawing.Point(0, 0);
            this.dgvInsSet.MultiSelect = false;
            this.dgvInsSet.Name = "dgvInsSet";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInsSet.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvInsSet.RowHeadersVisible = false;
            this.dgvInsSet.RowTemplate.Height = 21;
            this.dgvInsSet.SelectedCellsVisible = true;
            this.dgvInsSet.Size = new System.Drawing.Size(499, 568);
            this.dgvInsSet.TabIndex = 0;
            this.dgvInsSet.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInsSet_CellValueChanged);
            this.dgvInsSet.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInsSetg_CellClick);
            // 
            // clmNo
            // 
            this.clmNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.clmNo.DefaultCellStyle = dataGridViewCellStyle5;
            this.clmNo.HeaderText = "";
            this.clmNo.Name = COL_NO;
            this.clmNo.ReadOnly = true;
            this.clmNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmNo.Width = 50;
            // 
            // clmSysName
            // 
            this.clmSysName.HeaderText = "SYSTEM NAME";
            this.clmSysName.MaxInputLength = 16;
            this.clmSysName.Name = COL_SYSTEM_NAME;
            this.clmSysName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmSysName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.clmSysName.Width = 150;
            // 
            // clmReturnSource
            // 
            this.clmReturnSource.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clmReturnSource.HeaderText = GRID_COL_NAME_RETURN_SOURCE;
            this.clmReturnSource.Name = COL_RETURN_SOURCE;
            this.clmReturnSource.ReadOnly = true;
            this.clmReturnSource.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmReturnSource.Width = 150;
            // 
            // clmSendDest
            // 
            this.clmSendDest.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.clmSendDest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clmSendDest.HeaderText = GRID_COL_SEND_DEST;
            this.clmSendDest.Name = COL_SEND_DEST;
            this.clmSendDest.ReadOnly = true;
            this.clmSendDest.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel4);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Margin = new System.Windows.Forms.Padding(5);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new System.Windows.Forms.Padding(20, 15, 20, 20);
            this.panel5.Size = new System.Drawing.Size(539, 611);
            this.panel5.TabIndex = 0;
            // 
            // frmInsertionSource
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 646);
            this.Name = "frmInsertionSource";
            this.Text = "SETUP MENU > INSERTION > INSERTION SOURCE";
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInsSet)).EndInit();
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private MixingConsole.Controls.ExDataGridView dgvInsSet;
        private MixingConsole.Controls.ExDataGridViewTextBoxColumn clmNo;
        private MixingConsole.Controls.ExDataGridViewTextBoxColumn clmSysName;
        private MixingConsole.Controls.ExDataGridViewComboBoxColumn clmReturnSource;
        private MixingConsole.Controls.ExDataGridViewComboBoxColumn clmSendDest;
        private MixingConsole.Common.stDataGridCell stGridCell;
        private bool pbKindChanged;
        private MixingConsole.Data.SrcConsSetupTbl pTempData;
    }
}
