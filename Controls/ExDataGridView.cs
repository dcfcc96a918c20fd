/*
 * Extends the grid with optional hiding of the selection colour, row numbers in empty row headers,
 * colours for the cell being edited and a byte-count limit on text input, and evens out behaviour
 * of the Mono runtime. The paint overrides read fields that are set through the properties. When
 * editing starts, OnEditingControlShowing reads the limit from the current column and stores it in
 * a field. It also attaches a limiter once to the reused edit box, and the limiter reads that
 * field through a delegate. On Mono only, the cell indexer, OnMouseDown and OnMouseUp replace a
 * cell in place, raise CellMouseDown for header clicks and show cell, row and header context
 * menus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MixingConsole.Controls
{
    /// <summary>
    /// 選択セルの表示、行番号、編集中セルの色、バイト数制限の入力を持つDataGridViewです。
    /// </summary>
    public class ExDataGridView : DataGridView
    {
        #region 列挙型

        /// <summary>
        /// セルの選択単位
        /// </summary>
        public enum CellSelectMode
        {
            /// <summary>SelectionModeをそのまま使う</summary>
            Default = 0,
            /// <summary>セル単位で選択する</summary>
            Cell,
        }

        #endregion

        /// <summary>
        /// 選択セルを選択色で表示するか
        /// </summary>
        private bool pSelectedCellsVisible;

        /// <summary>
        /// 行ヘッダーに行番号を描画するか
        /// </summary>
        private bool pDrawRowNumber = true;

        /// <summary>
        /// 編集中セルの背景色（Emptyは既定の色）
        /// </summary>
        private Color pEditingCellBackColor = Color.Empty;

        /// <summary>
        /// 編集中セルの文字色（Emptyは既定の色）
        /// </summary>
        private Color pEditingCellForeColor = Color.Empty;

        /// <summary>
        /// セルの選択単位
        /// </summary>
        private CellSelectMode pCellSelectMode;

        /// <summary>
        /// バイト数制限を付けた編集コントロール（編集コントロールは使い回されるので一度だけ付ける）
        /// </summary>
        private TextBox pLimitedEditBox;

        /// <summary>
        /// 編集中の列の最大バイト数（0は制限なし）
        /// </summary>
        private int pEditMaxInputByte;

        /// <summary>
        /// monoで動いているか（monoのグリッドが.NETと違う所を補う）
        /// </summary>
        private static readonly bool OnMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// DataGridViewがCellMouseDownのハンドラを登録するキー（monoの非公開フィールド、無ければnull）
        /// </summary>
        private static readonly System.Reflection.FieldInfo CellMouseDownKey = typeof(DataGridView).GetField("CellMouseDownEvent",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

        #region プロパティ

        /// <summary>
        /// 選択セルを選択色で表示するか（falseの時は選択されても通常の色で表示する）
        /// </summary>
        [DefaultValue(false)]
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("選択セルを選択色で表示するか")]
        public bool SelectedCellsVisible
        {
            get { return pSelectedCellsVisible; }
            set { pSelectedCellsVisible = value; Invalidate(); }
        }

        /// <summary>
        /// 編集中セルの背景色（Emptyは既定の色）
        /// </summary>
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("編集中セルの背景色（Emptyは既定の色）")]
        public Color EditingCellBackColor
        {
            get { return pEditingCellBackColor; }
            set { pEditingCellBackColor = value; }
        }

        /// <summary>
        /// 編集中セルの文字色（Emptyは既定の色）
        /// </summary>
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("編集中セルの文字色（Emptyは既定の色）")]
        public Color EditingCellForeColor
        {
            get { return pEditingCellForeColor; }
            set { pEditingCellForeColor = value; }
        }

        /// <summary>
        /// 列ヘッダーの表示（ColumnHeadersVisibleと同じ）
        /// </summary>
        [DefaultValue(true)]
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("列ヘッダーの表示")]
        public bool ColumnHeaderVisible
        {
            get { return ColumnHeadersVisible; }
            set { ColumnHeadersVisible = value; }
        }

        /// <summary>
        /// 行ヘッダーの表示（RowHeadersVisibleと同じ）
        /// </summary>
        [DefaultValue(true)]
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("行ヘッダーの表示")]
        public bool RowHeaderVisible
        {
            get { return RowHeadersVisible; }
            set { RowHeadersVisible = value; }
        }

        /// <summary>
        /// 行ヘッダーに行番号（1から）を描画するか。ヘッダーに値がある行には描画しない。
        /// </summary>
        [DefaultValue(true)]
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("行ヘッダーに行番号を描画するか")]
        public bool DrawRowNumber
        {
            get { return pDrawRowNumber; }
            set { pDrawRowNumber = value; Invalidate(); }
        }

        /// <summary>
        /// セルの選択単位（Cellの時はSelectionModeをCellSelectにする）
        /// </summary>
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("セルの選択単位")]
        public CellSelectMode oCellSelectMode
        {
            get { return pCellSelectMode; }
            set
            {
                pCellSelectMode = value;
                // Setting Default leaves SelectionMode as it is, so switching back from Cell does
                // not restore an earlier mode.
                if (value == CellSelectMode.Cell) { SelectionMode = DataGridViewSelectionMode.CellSelect; }
            }
        }

        /// <summary>
        /// 行数（新規行を除く）。設定すると行を作り直す。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int RowCountNum
        {
            // With AllowUserToAddRows true and 5 data rows, Rows.Count is 6 and this returns 5.
            get { return Rows.Count - (AllowUserToAddRows ? 1 : 0); }
            set
            {
                // Clear leaves only the new row, if any, so setting 5 gives five empty rows plus
                // that new row and the getter returns 5 again; zero or a negative value leaves no
                // data rows.
                Rows.Clear();
                if (value > 0) { Rows.Add(value); }
            }
        }

        /// <summary>
        /// セル（設定すると、その位置のセルを置き換える）
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new DataGridViewCell this[int columnIndex, int rowIndex]
        {
            get { return base[columnIndex, rowIndex]; }
            set
            {
                // mono's cell collection inserts the cell it is given instead of replacing the one
                // there, which moves the row's later cells one column to the right.
                if (OnMono) { Rows[rowIndex].Cells.RemoveAt(columnIndex); }
                // On other runtimes the base setter replaces the cell directly.
                base[columnIndex, rowIndex] = value;
            }
        }

        #endregion

        #region 描画

        /// <summary>
        /// SelectedCellsVisibleがfalseの時、選択中のセルも通常の色で描画させます。
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            // Copying the normal colours into the selection colours before base paints makes a
            // selected cell look unselected; cells that have no style or are not selected are
            // painted unchanged.
            if (!pSelectedCellsVisible && e.CellStyle != null && (e.State & DataGridViewElementStates.Selected) != 0)
            {
                e.CellStyle.SelectionBackColor = e.CellStyle.BackColor;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor;
            }
            base.OnCellPainting(e);
        }

        /// <summary>
        /// DrawRowNumberがtrueの時、値の無い行ヘッダーに行番号を描画します。
        /// </summary>
        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            // Base paints the row first, so the number is drawn over the header background.
            base.OnRowPostPaint(e);
            // Nothing is drawn when numbering is off, when headers are hidden, or when the index
            // is outside the rows.
            if (!pDrawRowNumber || !RowHeadersVisible || e.RowIndex < 0 || e.RowIndex >= Rows.Count) { return; }
            // The new row at the end gets no number.
            if (AllowUserToAddRows && e.RowIndex == Rows.Count - 1) { return; }

            object header = Rows[e.RowIndex].HeaderCell.Value;
            // A header with non-empty text keeps that text instead of a number.
            if (header != null && header.ToString().Length > 0) { return; }

            Rectangle bounds = new Rectangle(e.RowBounds.Left, e.RowBounds.Top, RowHeadersWidth, e.RowBounds.Height);
            // Row index 0 is drawn as 1, right-aligned in a rectangle as wide as the row header;
            // the header style's font is used, or the grid's font when that style has none.
            TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), RowHeadersDefaultCellStyle.Font ?? Font, bounds,
                RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right | TextFormatFlags.SingleLine);
        }

        #endregion

        #region メニュー

        /// <summary>
        /// ヘッダーのクリックでもCellMouseDownを発生させます（.NETと同じく、選択とメニューの前に）。
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // mono raises CellMouseDown for a cell only, and its OnCellMouseDown looks up a cell at
            // the index -1 with which .NET reports a header: the handlers get the header click here.
            HitTestInfo hit = OnMono ? HitTest(e.X, e.Y) : HitTestInfo.Nowhere;
            // On .NET the hit is Nowhere, whose type is None, so this block is skipped; on Mono it
            // runs only for headers and other non-cell parts, and only when the private event key
            // field was found.
            if (CellMouseDownKey != null && hit.Type != DataGridViewHitTestType.Cell && hit.Type != DataGridViewHitTestType.None)
            {
                // The handlers registered for CellMouseDown are read from the Events list under
                // that key; when there are none, nothing is raised.
                DataGridViewCellMouseEventHandler handler = Events[CellMouseDownKey.GetValue(null)] as DataGridViewCellMouseEventHandler;
                if (handler != null)
                {
                    Rectangle bounds = GetCellDisplayRectangle(hit.ColumnIndex, hit.RowIndex, false);
                    // Coordinates are made relative to the hit element's display rectangle; a
                    // header passes -1 for its missing row or column index, as .NET does.
                    handler(this, new DataGridViewCellMouseEventArgs(hit.ColumnIndex, hit.RowIndex, e.X - bounds.X, e.Y - bounds.Y, e));
                }
            }
            // Base runs after the handlers, so they see the click before the selection changes.
            base.OnMouseDown(e);
        }

        /// <summary>
        /// 右クリックしたセル（行・列・ヘッダー）のコンテキストメニューを、グリッドを呼出し元として表示します。
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // mono's grid shows only its own menu, none of a cell, row or header, and Show leaves the
            // menu's SourceControl, which the menus' handlers read, unset (mono keeps it in source_control).
            HitTestInfo hit = HitTest(e.X, e.Y);
            // Only a right click on Mono that hits some part of the grid goes on to the menu step.
            if (e.Button != MouseButtons.Right || !OnMono || hit.Type == DataGridViewHitTestType.None) { return; }
            // A row index below 0 means a column header, or the top-left header when the column
            // index is also below 0; a column index below 0 with a row means that row's header;
            // otherwise it is the data cell.
            DataGridViewCell cell = (hit.RowIndex < 0)
                ? ((hit.ColumnIndex < 0) ? (DataGridViewCell)TopLeftHeaderCell : Columns[hit.ColumnIndex].HeaderCell)
                : ((hit.ColumnIndex < 0) ? (DataGridViewCell)Rows[hit.RowIndex].HeaderCell : this[hit.ColumnIndex, hit.RowIndex]);
            ContextMenuStrip menu = cell.GetInheritedContextMenuStrip(hit.RowIndex);
            // A null menu leaves nothing to show, and the grid's own ContextMenuStrip is left to
            // the grid.
            if (menu == null || menu == ContextMenuStrip) { return; }
            System.Reflection.FieldInfo source = typeof(ContextMenuStrip).GetField("source_control",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // The private field is set only if it exists; without it the menu is still shown, with
            // SourceControl left as it was.
            if (source != null) { source.SetValue(menu, this); }
            menu.Show(this, e.Location);
        }

        #endregion

        #region 編集

        /// <summary>
        /// 編集コントロールに編集中セルの色と、列のバイト数制限（MaxInputByte）を付けます。
        /// </summary>
        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            // Each non-empty colour is set on both the cell style and the editing control itself.
            if (!pEditingCellBackColor.IsEmpty)
            {
                e.CellStyle.BackColor = pEditingCellBackColor;
                e.Control.BackColor = pEditingCellBackColor;
            }
            if (!pEditingCellForeColor.IsEmpty)
            {
                e.CellStyle.ForeColor = pEditingCellForeColor;
                e.Control.ForeColor = pEditingCellForeColor;
            }

            // A missing current cell, or a column that is not ExDataGridViewTextBoxColumn, gives a
            // limit of 0.
            ExDataGridViewTextBoxColumn column = CurrentCell == null ? null : CurrentCell.OwningColumn as ExDataGridViewTextBoxColumn;
            // The field must hold this column's limit before the limiter is attached and Cut is
            // called, since both use it.
            pEditMaxInputByte = column == null ? 0 : column.MaxInputByte;
            TextBox box = e.Control as TextBox;
            if (box != null && box != pLimitedEditBox)
            {
                // The grid reuses one editing text box, so the limiter is attached to it once and
                // reads the limit of the column being edited.
                ByteLengthLimiter.Attach(box, () => pEditMaxInputByte);
                pLimitedEditBox = box;
            }
            // Cut is called on every show with the current column's limit, including for a box
            // that already has the limiter attached.
            if (box != null) { ByteLengthLimiter.Cut(box, pEditMaxInputByte); }

            // Base raises EditingControlShowing after the colours and limit are in place, so form
            // handlers see them.
            base.OnEditingControlShowing(e);
        }

        #endregion
    }
}
