namespace MixingConsole.HostApp.Common
{
    partial class frmInsertSource
    {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvInsSrc = new MixingConsole.Controls.ExDataGridView();
            this.Column1 = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
            this.Column2 = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
            this.Column3 = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
            this.Column4 = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
            this.MenuSrcName = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItmSet = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInsSrc)).BeginInit();
            this.MenuSrcName.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 347);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(672, 35);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(672, 347);
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(495, 0);
            // 
            // dgvInsSrc
            // 
            this.dgvInsSrc.AllowUserToAddRows = false;
            this.dgvInsSrc.AllowUserToDeleteRows = false;
            this.dgvInsSrc.AllowUserToResizeColumns = false;
            this.dgvInsSrc.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInsSrc.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInsSrc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInsSrc.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            this.dgvInsSrc.ContextMenuStrip = this.MenuSrcName;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInsSrc.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInsSrc.EditingCellBackColor = System.Drawing.Color.Empty;
            this.dgvInsSrc.EditingCellForeColor = System.Drawing.Color.Empty;
            this.dgvInsSrc.Location = new System.Drawing.Point(12, 12);
            this.dgvInsSrc.Name = "dgvInsSrc";
            this.dgvInsSrc.oCellSelectMode = MixingConsole.Controls.ExDataGridView.CellSelectMode.Cell;
            this.dgvInsSrc.RowHeadersVisible = false;
            this.dgvInsSrc.RowTemplate.Height = 21;
            this.dgvInsSrc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvInsSrc.SelectedCellsVisible = true;
            this.dgvInsSrc.Size = new System.Drawing.Size(650, 358);
            this.dgvInsSrc.TabIndex = 0;
            this.dgvInsSrc.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvInsSrc_CellDoubleClick);
            // 
            // Column1
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.LightGray;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column1.HeaderText = "REAR CN";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 210;
            // 
            // Column2
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.LightGray;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column2.HeaderText = "SLOT1";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 210;
            // 
            // Column3
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.LightGray;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column3.HeaderText = "SLOT2";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 210;
            // 
            // Column4
            // 
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightGray;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.LightGray;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column4.HeaderText = "InsertSource 49 - 64";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Visible = false;
            this.Column4.Width = 5;
            // 
            // MenuSrcName
            // 
            this.MenuSrcName.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItmSet});
            this.MenuSrcName.Name = "MenuSrcName";
            this.MenuSrcName.Size = new System.Drawing.Size(88, 26);
            // 
            // MenuItmSet
            // 
            this.MenuItmSet.Name = "MenuItmSet";
            this.MenuItmSet.Size = new System.Drawing.Size(87, 22);
            this.MenuItmSet.Text = "Set";
            // 
            // frmInsertSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(672, 382);
            this.Controls.Add(this.dgvInsSrc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmInsertSource";
            this.ShowInTaskbar = false;
            this.ShowOkCancel = false;
            this.Text = "Insert Source Select";
            this.Controls.SetChildIndex(this.pnlBaseFormBottom, 0);
            this.Controls.SetChildIndex(this.pnlBaseFormCenter, 0);
            this.Controls.SetChildIndex(this.dgvInsSrc, 0);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInsSrc)).EndInit();
            this.MenuSrcName.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MixingConsole.Controls.ExDataGridView dgvInsSrc;
        private System.Windows.Forms.ContextMenuStrip MenuSrcName;
        private System.Windows.Forms.ToolStripMenuItem MenuItmSet;
        private Controls.ExDataGridViewTextBoxColumn Column1;
        private Controls.ExDataGridViewTextBoxColumn Column2;
        private Controls.ExDataGridViewTextBoxColumn Column3;
        private Controls.ExDataGridViewTextBoxColumn Column4;
    }
}
