using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;

namespace MixingConsole.Controls
{
    /// <summary>
    /// バイト数制限の入力と読取専用セルの背景色を持つテキストボックス列です。セルはExDataGridViewTextBoxCellになります。
    /// </summary>
    public class ExDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
        /// <summary>
        /// 入力できる最大バイト数（0は制限なし）
        /// </summary>
        private int pMaxInputByte;

        /// <summary>
        /// 読取専用セルを読取専用の背景色で描画するか
        /// </summary>
        private bool pReadOnlyBackColorEffectFlg = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExDataGridViewTextBoxColumn()
        {
            // Every cell of this column is cast to ExDataGridViewTextBoxCell by the forms.
            CellTemplate = new ExDataGridViewTextBoxCell();
            // Not sortable, so the grids may use column-header selection.
            SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// 入力できる最大バイト数（Shift-JIS換算、0は制限なし）
        /// </summary>
        [DefaultValue(0)]
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("入力できる最大バイト数（0は制限なし）")]
        public int MaxInputByte
        {
            get { return pMaxInputByte; }
            set { pMaxInputByte = Math.Max(0, value); }
        }

        /// <summary>
        /// 読取専用セルを読取専用の背景色で描画するか
        /// </summary>
        [DefaultValue(true)]
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("読取専用セルを読取専用の背景色で描画するか")]
        public bool ReadOnlyBackColorEffectFlg
        {
            get { return pReadOnlyBackColorEffectFlg; }
            set
            {
                pReadOnlyBackColorEffectFlg = value;
                if (DataGridView != null) { DataGridView.InvalidateColumn(Index); }
            }
        }

        /// <summary>
        /// 列の複製（独自プロパティも写す）
        /// </summary>
        public override object Clone()
        {
            ExDataGridViewTextBoxColumn column = (ExDataGridViewTextBoxColumn)base.Clone();
            column.pMaxInputByte = pMaxInputByte;
            column.pReadOnlyBackColorEffectFlg = pReadOnlyBackColorEffectFlg;
            return column;
        }
    }

    /// <summary>
    /// 文字単位の折り返し描画と、読取専用の背景色を持つテキストボックスセルです。
    /// </summary>
    public class ExDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// 独自の折り返し描画をするか
        /// </summary>
        private bool pOwnWrapMode;

        /// <summary>
        /// 独自の折り返し描画（単語の途中でも文字単位で折り返す）をするか
        /// </summary>
        [DefaultValue(false)]
        public bool OwnWrapMode
        {
            get { return pOwnWrapMode; }
            set { pOwnWrapMode = value; }
        }

        /// <summary>
        /// セルの複製（独自プロパティも写す）
        /// </summary>
        public override object Clone()
        {
            ExDataGridViewTextBoxCell cell = (ExDataGridViewTextBoxCell)base.Clone();
            cell.pOwnWrapMode = pOwnWrapMode;
            return cell;
        }

        /// <summary>
        /// 読取専用の背景色と、独自の折り返しでセルを描画します。
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            ExDataGridViewTextBoxColumn column = OwningColumn as ExDataGridViewTextBoxColumn;
            if (column != null && column.ReadOnlyBackColorEffectFlg && DataGridView != null
                && (cellState & DataGridViewElementStates.ReadOnly) != 0
                && cellStyle.BackColor == DataGridView.DefaultCellStyle.BackColor)
            {
                // Only cells still in the grid's default colour are greyed; a colour the form set
                // on the row or cell wins.
                cellStyle = new DataGridViewCellStyle(cellStyle);
                cellStyle.BackColor = Const.READONLY_COLOR;
            }

            // A row lower than a line of the font and 5 px gets its text drawn here too: mono's grid
            // draws whole lines only, into a box 5 px lower than the cell, and would leave it empty.
            bool shortRow = cellBounds.Height < cellStyle.Font.Height + 5;
            if (!pOwnWrapMode && !shortRow)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts & ~DataGridViewPaintParts.ContentForeground);
            string text = formattedValue as string;
            if ((paintParts & DataGridViewPaintParts.ContentForeground) == 0 || string.IsNullOrEmpty(text)) { return; }

            Rectangle border = BorderWidths(advancedBorderStyle);
            Rectangle textRect = new Rectangle(
                cellBounds.X + border.X + cellStyle.Padding.Left + 1,
                cellBounds.Y + border.Y + cellStyle.Padding.Top + 1,
                cellBounds.Width - border.X - border.Width - cellStyle.Padding.Horizontal - 2,
                cellBounds.Height - border.Y - border.Height - cellStyle.Padding.Vertical - 2);
            bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
            using (SolidBrush brush = new SolidBrush(selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor))
            using (StringFormat format = new StringFormat())
            {
                // DrawString breaks a word that does not fit by characters, which TextRenderer's
                // word break does not do.
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = StringTrimming.Character;
                if (!pOwnWrapMode)
                {
                    int align = (int)cellStyle.Alignment;
                    format.Alignment = (align & 0x444) != 0 ? StringAlignment.Far
                        : (align & 0x222) != 0 ? StringAlignment.Center : StringAlignment.Near;
                    format.FormatFlags = StringFormatFlags.NoWrap;
                    format.Trimming = StringTrimming.EllipsisCharacter;
                }
                graphics.DrawString(text, cellStyle.Font, brush, textRect, format);
            }
        }
    }
}
