/*
 * Declares the fader-table form's controls and lays them out: a row of bank and ALL radio buttons
 * sits above a pane holding two stacked layer grids and a hidden all-faders grid. The three grids
 * are FaderGridView instances, whose row collection trims surplus cells from each row before the
 * row is added. Dispose releases the components container, which owns the context menus.
 */
namespace MixingConsole.HostApp.Main
{
    partial class frmMain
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
            // The context menus were created with components as their container, so disposing it
            // disposes them too. It stays null only if InitializeComponent never ran.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region FaderGridView

        /// <summary>
        /// The grids of the fader table. InitLayerDataGridView replaces cells of a new row by
        /// index (row.Cells[i] = cell); mono's DataGridViewCellCollection inserts at the index
        /// instead of replacing, so the row ends with its replacement cells followed by the
        /// template cells it had. The rows are cut back to one cell per column when they are
        /// added, which leaves the replacement cells, as .NET's indexer does; a row with one cell
        /// per column is not touched.
        /// </summary>
        private class FaderGridView : MixingConsole.Controls.ExDataGridView
        {
            /// <summary>
            /// The grid calls this to build its Rows collection, so Add and AddRange of
            /// DataGridViewRow objects on every grid of this type pass through TrimCells.
            /// </summary>
            protected override System.Windows.Forms.DataGridViewRowCollection CreateRowsInstance()
            {
                return new FaderRowCollection(this);
            }

            private class FaderRowCollection : System.Windows.Forms.DataGridViewRowCollection
            {
                public FaderRowCollection(System.Windows.Forms.DataGridView oGrid) : base(oGrid)
                {
                }

                public override int Add(System.Windows.Forms.DataGridViewRow dataGridViewRow)
                {
                    // Trimming before base.Add means the grid never holds the surplus cells.
                    TrimCells(dataGridViewRow);
                    return base.Add(dataGridViewRow);
                }

                public override void AddRange(params System.Windows.Forms.DataGridViewRow[] dataGridViewRows)
                {
                    foreach (System.Windows.Forms.DataGridViewRow oRow in dataGridViewRows)
                    {
                        // Every row in the batch is trimmed before the base call, so the whole
                        // batch is added already cut back.
                        TrimCells(oRow);
                    }
                    base.AddRange(dataGridViewRows);
                }

                private void TrimCells(System.Windows.Forms.DataGridViewRow oRow)
                {
                    // Cells are removed from the end, so the first ColumnCount cells, the
                    // replacements, remain. For example, with 3 columns and 6 cells, indices 5, 4
                    // and 3 are removed. A null row, or a collection not yet attached to a grid,
                    // is left unchanged.
                    while (oRow != null && this.DataGridView != null && oRow.Cells.Count > this.DataGridView.ColumnCount)
                    {
                        oRow.Cells.RemoveAt(oRow.Cells.Count - 1);
                    }
                }
            }
        }

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// The menu items' Click handlers of MenuName, MenuLayerClmnHdr and MenuFaderVisualGrp
        /// are attached by InitControl, so they are not attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.rbtBank1 = new System.Windows.Forms.RadioButton();
            this.rbtBank2 = new System.Windows.Forms.RadioButton();
            this.rbtBank3 = new System.Windows.Forms.RadioButton();
            this.rbtBank4 = new System.Windows.Forms.RadioButton();
            this.rbtBank5 = new System.Windows.Forms.RadioButton();
            this.rbtBank6 = new System.Windows.Forms.RadioButton();
            this.rbtAll = new System.Windows.Forms.RadioButton();
            this.chkShowSysName = new System.Windows.Forms.CheckBox();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dgvLayerA = new frmMain.FaderGridView();
            this.dgvLayerB = new frmMain.FaderGridView();
            this.dgvAll = new frmMain.FaderGridView();
            this.MenuName = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItmCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItmPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItmClear = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLayerClmnHdr = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItmFaderClear = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItmFaderDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItmFaderInsBlank = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItmFaderUnLink = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItmFaderDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuInsertSrc = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItmInsertSrcClear = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFaderVisualGrp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItmClearFaderGrp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItmClearVisualGrp = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBaseFormCenter.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayerA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayerB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAll)).BeginInit();
            this.MenuName.SuspendLayout();
            this.MenuLayerClmnHdr.SuspendLayout();
            this.MenuInsertSrc.SuspendLayout();
            this.MenuFaderVisualGrp.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.splitContainer1);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(1264, 711);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 711);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(1264, 35);
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(1087, 0);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(6, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.rbtBank1);
            this.splitContainer1.Panel1.Controls.Add(this.rbtBank2);
            this.splitContainer1.Panel1.Controls.Add(this.rbtBank3);
            this.splitContainer1.Panel1.Controls.Add(this.rbtBank4);
            this.splitContainer1.Panel1.Controls.Add(this.rbtBank5);
            this.splitContainer1.Panel1.Controls.Add(this.rbtBank6);
            this.splitContainer1.Panel1.Controls.Add(this.rbtAll);
            this.splitContainer1.Panel1.Controls.Add(this.chkShowSysName);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Panel2.Controls.Add(this.dgvAll);
            this.splitContainer1.Size = new System.Drawing.Size(1252, 705);
            this.splitContainer1.SplitterDistance = 34;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 0;
            // 
            // rbtBank1
            // 
            this.rbtBank1.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbtBank1.Location = new System.Drawing.Point(3, 3);
            this.rbtBank1.Name = "rbtBank1";
            this.rbtBank1.Size = new System.Drawing.Size(90, 28);
            this.rbtBank1.TabIndex = 0;
            this.rbtBank1.Text = "BANK 1";
            this.rbtBank1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbtBank1.UseVisualStyleBackColor = true;
            this.rbtBank1.CheckedChanged += new System.EventHandler(this.rbtBank_CheckedChanged);
            // 
            // rbtBank2
            // 
            this.rbtBank2.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbtBank2.Location = new System.Drawing.Point(96, 3);
            this.rbtBank2.Name = "rbtBank2";
            this.rbtBank2.Size = new System.Drawing.Size(90, 28);
            this.rbtBank2.TabIndex = 1;
            this.rbtBank2.Text = "BANK 2";
            this.rbtBank2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbtBank2.UseVisualStyleBackColor = true;
            this.rbtBank2.CheckedChanged += new System.EventHandler(this.rbtBank_CheckedChanged);
            // 
            // rbtBank3
            // 
            this.rbtBank3.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbtBank3.Location = new System.Drawing.Point(189, 3);
            this.rbtBank3.Name = "rbtBank3";
            this.rbtBank3.Size = new System.Drawing.Size(90, 28);
            this.rbtBank3.TabIndex = 2;
            this.rbtBank3.Text = "BANK 3";
            this.rbtBank3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbtBank3.UseVisualStyleBackColor = true;
            this.rbtBank3.CheckedChanged += new System.EventHandler(this.rbtBank_CheckedChanged);
            // 
            // rbtBank4
            // 
            this.rbtBank4.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbtBank4.Location = new System.Drawing.Point(282, 3);
            this.rbtBank4.Name = "rbtBank4";
            this.rbtBank4.Size = new System.Drawing.Size(90, 28);
            this.rbtBank4.TabIndex = 3;
            this.rbtBank4.Text = "BANK 4";
            this.rbtBank4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbtBank4.UseVisualStyleBackColor = true;
            this.rbtBank4.CheckedChanged += new System.EventHandler(this.rbtBank_CheckedChanged);
            // 
            // rbtBank5
            // 
            this.rbtBank5.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbtBank5.Location = new System.Drawing.Point(375, 3);
            this.rbtBank5.Name = "rbtBank5";
            this.rbtBank5.Size = new System.Drawing.Size(90, 28);
            this.rbtBank5.TabIndex = 4;
            this.rbtBank5.Text = "BANK 5";
            this.rbtBank5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbtBank5.UseVisualStyleBackColor = true;
            this.rbtBank5.CheckedChanged += new System.EventHandler(this.rbtBank_CheckedChanged);
            // 
            // rbtBank6
            // 
            this.rbtBank6.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbtBank6.Location = new System.Drawing.Point(468, 3);
            this.rbtBank6.Name = "rbtBank6";
            this.rbtBank6.Size = new System.Drawing.Size(90, 28);
            this.rbtBank6.TabIndex = 5;
            this.rbtBank6.Text = "BANK 6";
            this.rbtBank6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbtBank6.UseVisualStyleBackColor = true;
            this.rbtBank6.CheckedChanged += new System.EventHandler(this.rbtBank_CheckedChanged);
            // 
            // rbtAll
            // 
            this.rbtAll.Appearance = System.Windows.Forms.Appearance.Button;
            this.rbtAll.Location = new System.Drawing.Point(576, 3);
            this.rbtAll.Name = "rbtAll";
            this.rbtAll.Size = new System.Drawing.Size(90, 28);
            this.rbtAll.TabIndex = 6;
            this.rbtAll.Text = "ALL";
            this.rbtAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rbtAll.UseVisualStyleBackColor = true;
            this.rbtAll.CheckedChanged += new System.EventHandler(this.rbtAll_CheckedChanged);
            // 
            // chkShowSysName
            // 
            this.chkShowSysName.AutoSize = true;
            this.chkShowSysName.Location = new System.Drawing.Point(684, 9);
            this.chkShowSysName.Name = "chkShowSysName";
            this.chkShowSysName.Size = new System.Drawing.Size(121, 17);
            this.chkShowSysName.TabIndex = 7;
            this.chkShowSysName.Text = "Show System Name";
            this.chkShowSysName.UseVisualStyleBackColor = true;
            this.chkShowSysName.Visible = false;
            this.chkShowSysName.CheckedChanged += new System.EventHandler(this.chkShowSysName_CheckedChanged);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dgvLayerA);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.dgvLayerB);
            this.splitContainer2.Size = new System.Drawing.Size(1252, 669);
            this.splitContainer2.SplitterDistance = 333;
            this.splitContainer2.TabIndex = 0;
            // 
            // dgvLayerA
            // 
            this.dgvLayerA.AllowUserToAddRows = false;
            this.dgvLayerA.AllowUserToDeleteRows = false;
            this.dgvLayerA.AllowUserToResizeColumns = false;
            this.dgvLayerA.AllowUserToResizeRows = false;
            this.dgvLayerA.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvLayerA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLayerA.Location = new System.Drawing.Point(0, 0);
            this.dgvLayerA.Name = "dgvLayerA";
            this.dgvLayerA.RowHeadersWidth = 90;
            this.dgvLayerA.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvLayerA.Size = new System.Drawing.Size(1252, 333);
            this.dgvLayerA.TabIndex = 0;
            this.dgvLayerA.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.LayerDataGridView_CellClick);
            this.dgvLayerA.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.LayerDataGridView_CellMouseDown);
            this.dgvLayerA.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.LayerDataGridView_CellValueChanged);
            this.dgvLayerA.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.LayerDataGridView_RowEnter);
            this.dgvLayerA.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvLayerA_Scroll);
            // 
            // dgvLayerB
            // 
            this.dgvLayerB.AllowUserToAddRows = false;
            this.dgvLayerB.AllowUserToDeleteRows = false;
            this.dgvLayerB.AllowUserToResizeColumns = false;
            this.dgvLayerB.AllowUserToResizeRows = false;
            this.dgvLayerB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvLayerB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLayerB.Location = new System.Drawing.Point(0, 0);
            this.dgvLayerB.Name = "dgvLayerB";
            this.dgvLayerB.RowHeadersWidth = 90;
            this.dgvLayerB.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvLayerB.Size = new System.Drawing.Size(1252, 332);
            this.dgvLayerB.TabIndex = 0;
            this.dgvLayerB.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.LayerDataGridView_CellClick);
            this.dgvLayerB.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.LayerDataGridView_CellMouseDown);
            this.dgvLayerB.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.LayerDataGridView_CellValueChanged);
            this.dgvLayerB.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.LayerDataGridView_RowEnter);
            this.dgvLayerB.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvLayerB_Scroll);
            // 
            // dgvAll
            // 
            this.dgvAll.AllowUserToAddRows = false;
            this.dgvAll.AllowUserToDeleteRows = false;
            this.dgvAll.AllowUserToResizeColumns = false;
            this.dgvAll.AllowUserToResizeRows = false;
            this.dgvAll.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAll.Location = new System.Drawing.Point(0, 0);
            this.dgvAll.Name = "dgvAll";
            this.dgvAll.RowHeadersWidth = 90;
            this.dgvAll.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvAll.Size = new System.Drawing.Size(1252, 669);
            this.dgvAll.TabIndex = 1;
            this.dgvAll.Visible = false;
            this.dgvAll.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAll_CellValueChanged);
            // 
            // MenuName
            // 
            this.MenuName.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItmCopy,
            this.MenuItmPaste,
            this.MenuItmClear});
            this.MenuName.Name = "MenuName";
            this.MenuName.Size = new System.Drawing.Size(113, 70);
            this.MenuName.Opening += new System.ComponentModel.CancelEventHandler(this.MenuName_Opening);
            // 
            // MenuItmCopy
            // 
            this.MenuItmCopy.Name = "MenuItmCopy";
            this.MenuItmCopy.Size = new System.Drawing.Size(112, 22);
            this.MenuItmCopy.Text = "Copy";
            // 
            // MenuItmPaste
            // 
            this.MenuItmPaste.Name = "MenuItmPaste";
            this.MenuItmPaste.Size = new System.Drawing.Size(112, 22);
            this.MenuItmPaste.Text = "Paste";
            // 
            // MenuItmClear
            // 
            this.MenuItmClear.Name = "MenuItmClear";
            this.MenuItmClear.Size = new System.Drawing.Size(112, 22);
            this.MenuItmClear.Text = "Clear";
            // 
            // MenuLayerClmnHdr
            // 
            this.MenuLayerClmnHdr.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItmFaderClear,
            this.MenuItmFaderDelete,
            this.MenuItmFaderInsBlank,
            this.MenuItmFaderUnLink,
            this.MenuItmFaderDebug});
            this.MenuLayerClmnHdr.Name = "MenuLayerClmnHdr";
            this.MenuLayerClmnHdr.Size = new System.Drawing.Size(153, 114);
            this.MenuLayerClmnHdr.Opening += new System.ComponentModel.CancelEventHandler(this.MenuLayerClmnHdr_Opening);
            // 
            // MenuItmFaderClear
            // 
            this.MenuItmFaderClear.Name = "MenuItmFaderClear";
            this.MenuItmFaderClear.Size = new System.Drawing.Size(152, 22);
            this.MenuItmFaderClear.Text = "Clear Faders";
            // 
            // MenuItmFaderDelete
            // 
            this.MenuItmFaderDelete.Name = "MenuItmFaderDelete";
            this.MenuItmFaderDelete.Size = new System.Drawing.Size(152, 22);
            this.MenuItmFaderDelete.Text = "Delete Faders";
            // 
            // MenuItmFaderInsBlank
            // 
            this.MenuItmFaderInsBlank.Name = "MenuItmFaderInsBlank";
            this.MenuItmFaderInsBlank.Size = new System.Drawing.Size(152, 22);
            this.MenuItmFaderInsBlank.Text = "Insert Blank";
            // 
            // MenuItmFaderUnLink
            // 
            this.MenuItmFaderUnLink.Name = "MenuItmFaderUnLink";
            this.MenuItmFaderUnLink.Size = new System.Drawing.Size(152, 22);
            this.MenuItmFaderUnLink.Text = "Unlink";
            // 
            // MenuItmFaderDebug
            // 
            this.MenuItmFaderDebug.Name = "MenuItmFaderDebug";
            this.MenuItmFaderDebug.Size = new System.Drawing.Size(152, 22);
            this.MenuItmFaderDebug.Text = "Debug";
            // 
            // MenuInsertSrc
            // 
            this.MenuInsertSrc.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItmInsertSrcClear});
            this.MenuInsertSrc.Name = "MenuInsertSrc";
            this.MenuInsertSrc.Size = new System.Drawing.Size(113, 26);
            this.MenuInsertSrc.Opening += new System.ComponentModel.CancelEventHandler(this.MenuInsertSrc_Opening);
            // 
            // MenuItmInsertSrcClear
            // 
            this.MenuItmInsertSrcClear.Name = "MenuItmInsertSrcClear";
            this.MenuItmInsertSrcClear.Size = new System.Drawing.Size(112, 22);
            this.MenuItmInsertSrcClear.Text = "Clear";
            this.MenuItmInsertSrcClear.Click += new System.EventHandler(this.MenuItmInsertSrcClear_Click);
            // 
            // MenuFaderVisualGrp
            // 
            this.MenuFaderVisualGrp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItmClearFaderGrp,
            this.MenuItmClearVisualGrp});
            this.MenuFaderVisualGrp.Name = "MenuFaderVisualGrp";
            this.MenuFaderVisualGrp.Size = new System.Drawing.Size(183, 48);
            this.MenuFaderVisualGrp.Opening += new System.ComponentModel.CancelEventHandler(this.MenuFaderVisualGrp_Opening);
            // 
            // MenuItmClearFaderGrp
            // 
            this.MenuItmClearFaderGrp.Name = "MenuItmClearFaderGrp";
            this.MenuItmClearFaderGrp.Size = new System.Drawing.Size(182, 22);
            this.MenuItmClearFaderGrp.Text = "Clear Fader Group";
            // 
            // MenuItmClearVisualGrp
            // 
            this.MenuItmClearVisualGrp.Name = "MenuItmClearVisualGrp";
            this.MenuItmClearVisualGrp.Size = new System.Drawing.Size(182, 22);
            this.MenuItmClearVisualGrp.Text = "Clear Visual Group";
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 746);
            this.Name = "frmMain";
            this.ShowOkCancel = false;
            this.Text = "FADER TABLE";
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayerA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLayerB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAll)).EndInit();
            this.MenuName.ResumeLayout(false);
            this.MenuLayerClmnHdr.ResumeLayout(false);
            this.MenuInsertSrc.ResumeLayout(false);
            this.MenuFaderVisualGrp.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// All seven radio buttons share Panel1, so WinForms keeps at most one of them checked.
        /// rbtBank_CheckedChanged fires for the button that loses the check as well as for the one
        /// that gains it.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtBank1;
        private System.Windows.Forms.RadioButton rbtBank2;
        private System.Windows.Forms.RadioButton rbtBank3;
        private System.Windows.Forms.RadioButton rbtBank4;
        private System.Windows.Forms.RadioButton rbtBank5;
        private System.Windows.Forms.RadioButton rbtBank6;
        private System.Windows.Forms.RadioButton rbtAll;
        private System.Windows.Forms.CheckBox chkShowSysName;
        private System.Windows.Forms.SplitContainer splitContainer2;
        /// <summary>
        /// Declared as ExDataGridView but created as FaderGridView, so the row trimming applies
        /// while other code sees only the base type.
        /// </summary>
        private MixingConsole.Controls.ExDataGridView dgvLayerA;
        private MixingConsole.Controls.ExDataGridView dgvLayerB;
        /// <summary>
        /// Fills the same panel as splitContainer2 and starts hidden, so the two layer grids show
        /// first. Of the grid events, it wires only CellValueChanged.
        /// </summary>
        private MixingConsole.Controls.ExDataGridView dgvAll;
        private System.Windows.Forms.ContextMenuStrip MenuName;
        private System.Windows.Forms.ToolStripMenuItem MenuItmCopy;
        private System.Windows.Forms.ToolStripMenuItem MenuItmPaste;
        private System.Windows.Forms.ToolStripMenuItem MenuItmClear;
        private System.Windows.Forms.ContextMenuStrip MenuLayerClmnHdr;
        private System.Windows.Forms.ToolStripMenuItem MenuItmFaderClear;
        private System.Windows.Forms.ToolStripMenuItem MenuItmFaderDelete;
        private System.Windows.Forms.ToolStripMenuItem MenuItmFaderInsBlank;
        private System.Windows.Forms.ToolStripMenuItem MenuItmFaderUnLink;
        private System.Windows.Forms.ToolStripMenuItem MenuItmFaderDebug;
        /// <summary>
        /// This is the only context menu whose item Click handler is wired in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip MenuInsertSrc;
        private System.Windows.Forms.ToolStripMenuItem MenuItmInsertSrcClear;
        private System.Windows.Forms.ContextMenuStrip MenuFaderVisualGrp;
        private System.Windows.Forms.ToolStripMenuItem MenuItmClearFaderGrp;
        private System.Windows.Forms.ToolStripMenuItem MenuItmClearVisualGrp;
    }
}
