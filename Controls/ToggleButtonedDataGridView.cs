/*
 * Turns a DataGridView into a grid of toggle buttons, where each cell keeps its own Checked,
 * Enabled and UnWished state and draws itself. Clicks go through OnCellClick, and GridViewStyle
 * decides there whether a click flips one cell or checks only that cell. The public methods find
 * cells by a row-major number through EnumCells, which skips any cell that is not a toggle cell.
 * ColumnCount and RowCount are replaced so that new columns are toggle-button columns. CellSize
 * sets widths and heights on what exists now, and RowTemplate and OnColumnAdded apply it to what
 * is added later.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MixingConsole.Controls
{
    /// <summary>
    /// セルをトグルボタンとして並べるDataGridViewです。すべてのセルがDataGridViewToggleButtonCellになります。
    /// </summary>
    /// <remarks>
    /// セルの位置は左上を0とする行優先の通し番号で扱います（列数8なら行1列2は10）。
    /// 列はColumnCount、RowCountで作ります（どちらもトグルボタン列を作る）。
    /// </remarks>
    public class ToggleButtonedDataGridView : DataGridView
    {
        #region 列挙型

        /// <summary>
        /// トグルボタンの形式（0は名前なし：1つだけ選ぶボタン）
        /// </summary>
        public enum GridStyle
        {
            /// <summary>チェック記号付き、いくつでも選べる</summary>
            CheckBoxType = 1,
            /// <summary>押すたびにオン/オフ、いくつでも選べる</summary>
            Toggle,
            /// <summary>押したボタン1つだけを選ぶ</summary>
            OneClickToggle,
            /// <summary>文字のボタン1つだけを選ぶ</summary>
            Char,
            /// <summary>ビットマップ（1ボタン1ビット）、いくつでも選べる</summary>
            Bitmap,
        }

        #endregion

        /// <summary>
        /// トグルボタンの形式
        /// </summary>
        private GridStyle pGridViewStyle;

        /// <summary>
        /// セルのサイズ（0の辺は変えない）
        /// </summary>
        private Size pCellSize;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ToggleButtonedDataGridView()
        {
            // These settings leave clicks on single cells as the only way to interact: no added or
            // deleted rows, no resizing, no headers, and no editing.
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToResizeColumns = false;
            AllowUserToResizeRows = false;
            ColumnHeadersVisible = false;
            RowHeadersVisible = false;
            MultiSelect = false;
            ReadOnly = true;
            SelectionMode = DataGridViewSelectionMode.CellSelect;
        }

        #region プロパティ

        /// <summary>
        /// トグルボタンの形式。CheckBoxType、Toggle、Bitmapはいくつでも、それ以外は1つだけ選べる。
        /// </summary>
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("トグルボタンの形式")]
        public GridStyle GridViewStyle
        {
            get { return pGridViewStyle; }
            // Paint reads GridViewStyle to choose between check boxes and pressed faces, so every
            // cell must be drawn again.
            set { pGridViewStyle = value; Invalidate(); }
        }

        /// <summary>
        /// セル（ボタン）のサイズ。幅は全列、高さは全行に使う（0の辺は変えない）。
        /// </summary>
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("セル（ボタン）のサイズ")]
        public Size CellSize
        {
            get { return pCellSize; }
            set
            {
                pCellSize = value;
                // A side of 0 or less leaves the current sizes alone, but the whole value is still
                // stored.
                if (value.Width > 0)
                {
                    foreach (DataGridViewColumn column in Columns) { column.Width = value.Width; }
                }
                if (value.Height > 0)
                {
                    // Setting RowTemplate gives the height to rows that RowCount creates later.
                    // Columns added later get their width in OnColumnAdded.
                    RowTemplate.Height = value.Height;
                    foreach (DataGridViewRow row in Rows) { row.Height = value.Height; }
                }
            }
        }

        /// <summary>
        /// いくつでも選べる形式か
        /// </summary>
        private bool IsMultiSelectStyle
        {
            get
            {
                // The default value 0, OneClickToggle and Char count as one-of styles.
                return pGridViewStyle == GridStyle.CheckBoxType || pGridViewStyle == GridStyle.Toggle || pGridViewStyle == GridStyle.Bitmap;
            }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// セルの文字を行優先で設定します。配列が足りないセルとnullの場合は空文字にします。
        /// </summary>
        /// <param name="texts">セルの文字</param>
        public void SetCellsText(string[] texts)
        {
            int index = 0;
            foreach (DataGridViewToggleButtonCell cell in EnumCells())
            {
                // If there are three cells and the array is {"A", null}, the cells get "A", "" and
                // "".
                cell.Value = texts != null && index < texts.Length ? (texts[index] ?? string.Empty) : string.Empty;
                index++;
            }
        }

        /// <summary>
        /// すべてのセルの選択を解除します。
        /// </summary>
        public void CheckedCancelAllCels()
        {
            foreach (DataGridViewToggleButtonCell cell in EnumCells()) { cell.Checked = false; }
        }

        /// <summary>
        /// 指定のセルを使用不可にし、それ以外を使用可にします。
        /// </summary>
        /// <param name="settings">セル番号（"3"）か範囲（"3～7"、"3－7"）の並び</param>
        /// <param name="disableBlank">空白のセルも使用不可にするか</param>
        public void SetSellsEnable(string[] settings, bool disableBlank)
        {
            // The cells are copied into a list so that a row-major number can index them directly.
            List<DataGridViewToggleButtonCell> cells = new List<DataGridViewToggleButtonCell>(EnumCells());
            foreach (DataGridViewToggleButtonCell cell in cells)
            {
                // Every cell is first set back to enabled, or disabled if disableBlank is set and
                // the cell is blank, so cells disabled by an earlier call are enabled again.
                cell.Enabled = !(disableBlank && (cell.Value == null || cell.Value.ToString().Length == 0));
            }
            if (settings == null) { return; }

            foreach (string setting in settings)
            {
                if (string.IsNullOrEmpty(setting)) { continue; }
                // Full-width and ASCII tildes and hyphens all split the range. A range written as
                // "7-3" disables nothing, because the loop never starts.
                string[] range = setting.Split(new char[] { '～', '－', '~', '-' }, StringSplitOptions.RemoveEmptyEntries);
                int first, last;
                if (range.Length == 0 || !int.TryParse(range[0].Trim(), out first)) { continue; }
                // When there is no second number or it cannot be parsed, the setting covers one
                // cell only.
                if (range.Length < 2 || !int.TryParse(range[1].Trim(), out last)) { last = first; }
                // Numbers past the last cell are ignored.
                for (int index = Math.Max(0, first); index <= last && index < cells.Count; index++)
                {
                    cells[index].Enabled = false;
                }
            }
        }

        /// <summary>
        /// 選択中のセルの文字を行優先で取得します。
        /// </summary>
        /// <returns>選択中のセルの文字</returns>
        public List<string> GetSelectValue()
        {
            List<string> values = new List<string>();
            foreach (DataGridViewToggleButtonCell cell in EnumCells())
            {
                // A checked cell with a null value adds an empty string.
                if (cell.Checked) { values.Add(cell.Value == null ? string.Empty : cell.Value.ToString()); }
            }
            return values;
        }

        /// <summary>
        /// 文字が一致する最初のセルを選択します（1つだけ選ぶ形式では他を解除）。
        /// </summary>
        /// <param name="value">セルの文字</param>
        /// <returns>一致するセルがあったか</returns>
        public bool MatchValue(string value)
        {
            foreach (DataGridViewToggleButtonCell cell in EnumCells())
            {
                // The first match found in row-major order wins. In multi-select styles, the cells
                // already checked stay checked.
                if (cell.Value != null && cell.Value.ToString() == value)
                {
                    if (!IsMultiSelectStyle) { CheckedCancelAllCels(); }
                    cell.Checked = true;
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region セルの型とクリック

        /// <summary>
        /// 列数。増やす列はトグルボタン列です（基底のColumnCountはテキストボックス列を作るため置き換える）。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int ColumnCount
        {
            get { return base.ColumnCount; }
            set
            {
                // Columns are removed from the end, which keeps the row-major numbers of the
                // remaining cells the same.
                while (Columns.Count > value) { Columns.RemoveAt(Columns.Count - 1); }
                while (Columns.Count < value) { Columns.Add(new DataGridViewToggleButtonColumn()); }
            }
        }

        /// <summary>
        /// 行数。列が無い時は先にトグルボタン列を1つ作ります。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new int RowCount
        {
            get { return base.RowCount; }
            set
            {
                // The base RowCount setter adds a text box column when there are no columns, so a
                // toggle column is made first.
                if (value > 0 && Columns.Count == 0) { ColumnCount = 1; }
                base.RowCount = value;
            }
        }

        /// <summary>
        /// 追加された列を並べ替え不可にし、セルの幅を合わせます。
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            // No sorting means rows keep their order, so the row-major cell numbers stay the same.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
            if (pCellSize.Width > 0) { e.Column.Width = pCellSize.Width; }
            base.OnColumnAdded(e);
        }

        /// <summary>
        /// 使用可能なセルのクリックで、形式に従って選択を切り替えてからCellClickを発生させます。
        /// 使用不可のセルではCellClickを発生させません。
        /// </summary>
        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            DataGridViewToggleButtonCell cell = CellAt(e);
            // Header cells, cells out of range and cells of other column types get the normal
            // behaviour.
            if (cell == null) { base.OnCellClick(e); return; }
            // Returning without calling base means CellClick subscribers never hear of clicks on
            // disabled cells.
            if (!cell.Enabled) { return; }

            if (IsMultiSelectStyle)
            {
                cell.Checked = !cell.Checked;
            }
            else
            {
                // One-of styles: the pressed cell stays checked and every other is released.
                foreach (DataGridViewToggleButtonCell other in EnumCells())
                {
                    if (other != cell) { other.Checked = false; }
                }
                // In one-of styles, clicking the cell that is already checked leaves it checked.
                cell.Checked = true;
            }
            // Base runs last, so CellClick handlers already see the new Checked value.
            base.OnCellClick(e);
        }

        /// <summary>
        /// 使用不可のセルではCellDoubleClickを発生させません。
        /// </summary>
        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            DataGridViewToggleButtonCell cell = CellAt(e);
            if (cell != null && !cell.Enabled) { return; }
            base.OnCellDoubleClick(e);
        }

        /// <summary>
        /// イベント引数の位置のトグルボタンセル（見出しや範囲外はnull）
        /// </summary>
        private DataGridViewToggleButtonCell CellAt(DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with an index of -1, which the indexer would not accept, so the
            // bounds are checked first.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= Rows.Count || e.ColumnIndex >= Columns.Count) { return null; }
            return this[e.ColumnIndex, e.RowIndex] as DataGridViewToggleButtonCell;
        }

        /// <summary>
        /// トグルボタンセルを行優先で列挙します。
        /// </summary>
        private IEnumerable<DataGridViewToggleButtonCell> EnumCells()
        {
            for (int row = 0; row < Rows.Count; row++)
            {
                for (int column = 0; column < Columns.Count; column++)
                {
                    // Cells of other column types are skipped and take no number, so any such
                    // column shifts the numbers of the cells after it.
                    DataGridViewToggleButtonCell cell = this[column, row] as DataGridViewToggleButtonCell;
                    if (cell != null) { yield return cell; }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// トグルボタンの列です。セルはDataGridViewToggleButtonCellになります。
    /// </summary>
    internal class DataGridViewToggleButtonColumn : DataGridViewButtonColumn
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataGridViewToggleButtonColumn()
        {
            // Cells of new rows in this column are cloned from this template.
            CellTemplate = new DataGridViewToggleButtonCell();
        }
    }

    /// <summary>
    /// トグルボタンのセルです。選択（Checked）、使用可否（Enabled）、除外（UnWished）の表示を持ちます。
    /// </summary>
    public class DataGridViewToggleButtonCell : DataGridViewButtonCell
    {
        /// <summary>
        /// The state lives in the cell itself, so it stays with the cell and not with its value.
        /// </summary>
        private bool pChecked;
        private bool pEnabled = true;
        private bool pUnWished;

        /// <summary>
        /// 選択されているか（押し込まれた表示）
        /// </summary>
        [DefaultValue(false)]
        public bool Checked
        {
            get { return pChecked; }
            set { pChecked = value; Repaint(); }
        }

        /// <summary>
        /// 使用できるか（falseの時は平らな灰色で表示し、クリックでも選択されない）
        /// </summary>
        [DefaultValue(true)]
        public bool Enabled
        {
            get { return pEnabled; }
            set { pEnabled = value; Repaint(); }
        }

        /// <summary>
        /// 除外（非推奨）か（選択はできるが、暗い面で表示する）
        /// </summary>
        [DefaultValue(false)]
        public bool UnWished
        {
            get { return pUnWished; }
            set { pUnWished = value; Repaint(); }
        }

        /// <summary>
        /// セルの複製（独自プロパティも写す）
        /// </summary>
        public override object Clone()
        {
            // The base clone copies only the button cell's own properties, so the three states are
            // copied here. Without this, cells made from a template would lose them.
            DataGridViewToggleButtonCell cell = (DataGridViewToggleButtonCell)base.Clone();
            cell.pChecked = pChecked;
            cell.pEnabled = pEnabled;
            cell.pUnWished = pUnWished;
            return cell;
        }

        /// <summary>
        /// トグルボタンを描画します。CheckBoxType形式はチェック記号、それ以外は押し込みで選択を表します。
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The background is filled first so that the border drawn next and the face drawn
            // after it sit on top.
            using (SolidBrush brush = new SolidBrush(cellStyle.BackColor)) { graphics.FillRectangle(brush, cellBounds); }
            if ((paintParts & DataGridViewPaintParts.Border) != 0)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // The face is one pixel inside the cell. A cell too small for it shows only its
            // background.
            Rectangle face = Rectangle.Inflate(cellBounds, -1, -1);
            if (face.Width <= 2 || face.Height <= 2) { return; }

            ToggleButtonedDataGridView grid = DataGridView as ToggleButtonedDataGridView;
            bool checkBoxType = grid != null && grid.GridViewStyle == ToggleButtonedDataGridView.GridStyle.CheckBoxType;
            // In CheckBoxType the check box shows the checked state, so the face is never drawn
            // pressed.
            bool pressed = pChecked && !checkBoxType;

            // The face color follows this order: disabled, then pressed, then UnWished, then
            // normal. A checked UnWished cell is drawn in the highlight color.
            Color faceColor = !pEnabled ? SystemColors.ControlLight
                : pressed ? SystemColors.Highlight
                : pUnWished ? SystemColors.ControlDark
                : SystemColors.Control;
            using (SolidBrush brush = new SolidBrush(faceColor)) { graphics.FillRectangle(brush, face); }
            if (!pEnabled) { ControlPaint.DrawBorder(graphics, face, SystemColors.ControlDark, ButtonBorderStyle.Solid); }
            else { ControlPaint.DrawBorder3D(graphics, face, pressed ? Border3DStyle.Sunken : Border3DStyle.Raised); }

            Rectangle textRect = Rectangle.Inflate(face, -2, -2);
            if (checkBoxType)
            {
                // A 13-pixel check box sits 2 pixels from the left, centred from top to bottom.
                // The text area then starts 3 pixels to the right of it.
                Rectangle box = new Rectangle(textRect.X + 2, textRect.Y + (textRect.Height - 13) / 2, 13, 13);
                ButtonState state = pChecked ? ButtonState.Checked : ButtonState.Normal;
                if (!pEnabled) { state |= ButtonState.Inactive; }
                ControlPaint.DrawCheckBox(graphics, box, state);
                textRect = new Rectangle(box.Right + 3, textRect.Y, textRect.Right - box.Right - 3, textRect.Height);
            }

            string text = formattedValue as string;
            // A cell with no text stops after the face and the check box are drawn.
            if (string.IsNullOrEmpty(text)) { return; }
            Color fore = !pEnabled ? SystemColors.GrayText : pressed ? SystemColors.HighlightText : cellStyle.ForeColor;
            // NoPrefix draws '&' as a plain character. WordBreak wraps long text, and EndEllipsis
            // shortens whatever still does not fit.
            TextRenderer.DrawText(graphics, text, cellStyle.Font, textRect, fore,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak
                | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
        }

        /// <summary>
        /// グリッド上にあるセルを描き直させます。
        /// </summary>
        private void Repaint()
        {
            // A cell that is not yet in a grid, or a template with a -1 index, has nothing to
            // invalidate.
            if (DataGridView != null && RowIndex >= 0 && ColumnIndex >= 0)
            {
                DataGridView.InvalidateCell(this);
            }
        }
    }
}
