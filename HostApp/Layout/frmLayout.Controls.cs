/*
 * Builds the channel layout window. A fixed 34-pixel top strip holds three button-style bank radio
 * buttons and the operation info label. The lower panel stacks three read-only grids docked to the
 * top and scrolls as a whole, since the grids have no scroll bars of their own. All three grids
 * share one set of event handlers and one context menu, whose single Fader Clear item acts on the
 * grid it was opened on.
 */
namespace MixingConsole.HostApp.Layout
{
    partial class frmLayout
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
            // Only the designer container, which owns the context menu, is disposed here; the
            // grids and buttons are child controls and are disposed through the base form.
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
        /// The grids' columns and rows are built by InitControl.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.rbtBank1 = new System.Windows.Forms.RadioButton();
            this.rbtBank2 = new System.Windows.Forms.RadioButton();
            this.rbtBank3 = new System.Windows.Forms.RadioButton();
            this.lblOperationInfo = new System.Windows.Forms.Label();
            this.dgvBank = new MixingConsole.Controls.ExDataGridView();
            this.dgvBank2 = new MixingConsole.Controls.ExDataGridView();
            this.dgvBank3 = new MixingConsole.Controls.ExDataGridView();
            this.MenuLayout = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuItmFaderClear = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlBaseFormCenter.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBank2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBank3)).BeginInit();
            this.MenuLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.splitContainer1);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(1264, 456);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 456);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(1264, 35);
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(1087, 0);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.rbtBank1);
            this.splitContainer1.Panel1.Controls.Add(this.rbtBank2);
            this.splitContainer1.Panel1.Controls.Add(this.rbtBank3);
            this.splitContainer1.Panel1.Controls.Add(this.lblOperationInfo);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.dgvBank3);
            this.splitContainer1.Panel2.Controls.Add(this.dgvBank2);
            this.splitContainer1.Panel2.Controls.Add(this.dgvBank);
            this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(3);
            this.splitContainer1.Size = new System.Drawing.Size(1264, 456);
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
            // lblOperationInfo
            // 
            this.lblOperationInfo.Location = new System.Drawing.Point(300, 3);
            this.lblOperationInfo.Name = "lblOperationInfo";
            this.lblOperationInfo.Size = new System.Drawing.Size(600, 28);
            this.lblOperationInfo.TabIndex = 3;
            this.lblOperationInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dgvBank
            // 
            this.dgvBank.AllowUserToAddRows = false;
            this.dgvBank.AllowUserToDeleteRows = false;
            this.dgvBank.AllowUserToResizeColumns = false;
            this.dgvBank.AllowUserToResizeRows = false;
            this.dgvBank.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvBank.ContextMenuStrip = this.MenuLayout;
            this.dgvBank.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvBank.Location = new System.Drawing.Point(3, 3);
            this.dgvBank.MultiSelect = true;
            this.dgvBank.Name = "dgvBank";
            this.dgvBank.ReadOnly = true;
            this.dgvBank.RowHeadersWidth = 90;
            this.dgvBank.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvBank.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvBank.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvBank.Size = new System.Drawing.Size(1258, 136);
            this.dgvBank.TabIndex = 0;
            this.dgvBank.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvBank_CellMouseClick);
            this.dgvBank.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvBank_CellMouseDown);
            this.dgvBank.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvBank_ColumnHeaderMouseClick);
            this.dgvBank.CurrentCellChanged += new System.EventHandler(this.dgvBank_CurrentCellChanged);
            this.dgvBank.Enter += new System.EventHandler(this.dgvBank_Enter);
            // 
            // dgvBank2
            // 
            this.dgvBank2.AllowUserToAddRows = false;
            this.dgvBank2.AllowUserToDeleteRows = false;
            this.dgvBank2.AllowUserToResizeColumns = false;
            this.dgvBank2.AllowUserToResizeRows = false;
            this.dgvBank2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvBank2.ContextMenuStrip = this.MenuLayout;
            this.dgvBank2.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvBank2.Location = new System.Drawing.Point(3, 139);
            this.dgvBank2.MultiSelect = true;
            this.dgvBank2.Name = "dgvBank2";
            this.dgvBank2.ReadOnly = true;
            this.dgvBank2.RowHeadersWidth = 90;
            this.dgvBank2.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvBank2.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvBank2.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvBank2.Size = new System.Drawing.Size(1258, 136);
            this.dgvBank2.TabIndex = 1;
            this.dgvBank2.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvBank_CellMouseClick);
            this.dgvBank2.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvBank_CellMouseDown);
            this.dgvBank2.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvBank_ColumnHeaderMouseClick);
            this.dgvBank2.CurrentCellChanged += new System.EventHandler(this.dgvBank_CurrentCellChanged);
            this.dgvBank2.Enter += new System.EventHandler(this.dgvBank_Enter);
            // 
            // dgvBank3
            // 
            this.dgvBank3.AllowUserToAddRows = false;
            this.dgvBank3.AllowUserToDeleteRows = false;
            this.dgvBank3.AllowUserToResizeColumns = false;
            this.dgvBank3.AllowUserToResizeRows = false;
            this.dgvBank3.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvBank3.ContextMenuStrip = this.MenuLayout;
            this.dgvBank3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvBank3.Location = new System.Drawing.Point(3, 275);
            this.dgvBank3.MultiSelect = true;
            this.dgvBank3.Name = "dgvBank3";
            this.dgvBank3.ReadOnly = true;
            this.dgvBank3.RowHeadersWidth = 90;
            this.dgvBank3.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvBank3.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvBank3.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvBank3.Size = new System.Drawing.Size(1258, 136);
            this.dgvBank3.TabIndex = 2;
            this.dgvBank3.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvBank_CellMouseClick);
            this.dgvBank3.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvBank_CellMouseDown);
            this.dgvBank3.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvBank_ColumnHeaderMouseClick);
            this.dgvBank3.CurrentCellChanged += new System.EventHandler(this.dgvBank_CurrentCellChanged);
            this.dgvBank3.Enter += new System.EventHandler(this.dgvBank_Enter);
            // 
            // MenuLayout
            // 
            this.MenuLayout.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItmFaderClear});
            this.MenuLayout.Name = "MenuLayout";
            this.MenuLayout.Size = new System.Drawing.Size(143, 26);
            this.MenuLayout.Opening += new System.ComponentModel.CancelEventHandler(this.MenuLayout_Opening);
            // 
            // MenuItmFaderClear
            // 
            this.MenuItmFaderClear.Name = "MenuItmFaderClear";
            this.MenuItmFaderClear.Size = new System.Drawing.Size(142, 22);
            this.MenuItmFaderClear.Text = "Fader Clear";
            this.MenuItmFaderClear.Click += new System.EventHandler(this.MenuItmFaderClear_Click);
            // 
            // frmLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1264, 491);
            this.Name = "frmLayout";
            this.ShowOkCancel = false;
            this.Text = "CHANNEL LAYOUT";
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBank2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBank3)).EndInit();
            this.MenuLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.RadioButton rbtBank1;
        private System.Windows.Forms.RadioButton rbtBank2;
        private System.Windows.Forms.RadioButton rbtBank3;
        private System.Windows.Forms.Label lblOperationInfo;
        private MixingConsole.Controls.ExDataGridView dgvBank;
        private MixingConsole.Controls.ExDataGridView dgvBank2;
        private MixingConsole.Controls.ExDataGridView dgvBank3;
        private System.Windows.Forms.ContextMenuStrip MenuLayout;
        private System.Windows.Forms.ToolStripMenuItem MenuItmFaderClear;
    }
}
