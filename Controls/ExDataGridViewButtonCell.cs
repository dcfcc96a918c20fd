/*
 * Paints a grid button cell that can look disabled, carry a custom colour on the whole cell or
 * only on the button face, wrap its text, or draw its text left-aligned with an ellipsis. Paint
 * hands an enabled plain cell to the base class. Otherwise it paints background, border, face and
 * text in that order, each only when its paint part is requested. Each property that affects
 * painting calls Repaint, which invalidates the cell only once it sits in a real grid row, and
 * Clone copies every extra field so cells copied by the grid keep their settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MixingConsole.Controls
{
    /// <summary>
    /// 有効/無効の表示、ボタン色、複数行表示、独自のテキスト描画を持つボタンセルです。
    /// </summary>
    /// <remarks>
    /// Enabledがfalseでもクリックは止めません（CellClickで呼び出し側がEnabledを見て判断します）。
    /// </remarks>
    public class ExDataGridViewButtonCell : DataGridViewButtonCell
    {
        private bool pEnabled = true;
        private Color pButtonBackColor = SystemColors.Control;
        private bool pButtonBackColorEffect;
        private bool pBtnBackColorEffect;
        private bool pMultiLine;
        private bool pDrawTextOwn;
        private bool pLibraryFlag;

        #region プロパティ

        /// <summary>
        /// 有効か（falseの時はボタンを灰色で描画する）
        /// </summary>
        [DefaultValue(true)]
        public bool Enabled
        {
            get { return pEnabled; }
            set { pEnabled = value; Repaint(); }
        }

        /// <summary>
        /// ボタンの色（ButtonBackColorEffect、BtnBackColorEffectがtrueの時に使う）
        /// </summary>
        public Color ButtonBackColor
        {
            get { return pButtonBackColor; }
            set { pButtonBackColor = value; Repaint(); }
        }

        /// <summary>
        /// セル全体をButtonBackColorで塗るか
        /// </summary>
        [DefaultValue(false)]
        public bool ButtonBackColorEffect
        {
            get { return pButtonBackColorEffect; }
            set { pButtonBackColorEffect = value; Repaint(); }
        }

        /// <summary>
        /// ボタンの面だけをButtonBackColorで塗るか
        /// </summary>
        [DefaultValue(false)]
        public bool BtnBackColorEffect
        {
            get { return pBtnBackColorEffect; }
            set { pBtnBackColorEffect = value; Repaint(); }
        }

        /// <summary>
        /// テキストを複数行（改行と折り返し）で表示するか
        /// </summary>
        [DefaultValue(false)]
        public bool MultiLine
        {
            get { return pMultiLine; }
            set { pMultiLine = value; Repaint(); }
        }

        /// <summary>
        /// テキストを独自に描画するか（左寄せ、はみ出しは省略記号）
        /// </summary>
        [DefaultValue(false)]
        public bool DrawTextOwn
        {
            get { return pDrawTextOwn; }
            set { pDrawTextOwn = value; Repaint(); }
        }

        /// <summary>
        /// ライブラリ行のセルか
        /// </summary>
        [DefaultValue(false)]
        public bool LibraryFlag
        {
            get { return pLibraryFlag; }
            // There is no Repaint here because Paint does not read this flag.
            set { pLibraryFlag = value; }
        }

        #endregion

        /// <summary>
        /// セルの複製（独自プロパティも写す）
        /// </summary>
        public override object Clone()
        {
            // base.Clone creates an object of this same type, so the cast holds; the extra fields
            // must be copied by hand or the copy would fall back to their defaults.
            ExDataGridViewButtonCell cell = (ExDataGridViewButtonCell)base.Clone();
            cell.pEnabled = pEnabled;
            cell.pButtonBackColor = pButtonBackColor;
            cell.pButtonBackColorEffect = pButtonBackColorEffect;
            cell.pBtnBackColorEffect = pBtnBackColorEffect;
            cell.pMultiLine = pMultiLine;
            cell.pDrawTextOwn = pDrawTextOwn;
            cell.pLibraryFlag = pLibraryFlag;
            return cell;
        }

        /// <summary>
        /// ボタンを描画します。色も複数行も独自描画もない有効なセルは標準の描画です。
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            bool bColoredFace = pBtnBackColorEffect || pButtonBackColorEffect;
            if (pEnabled && !bColoredFace && !pMultiLine && !pDrawTextOwn)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                    cellStyle, advancedBorderStyle, paintParts);
                return;
            }

            // Cell background: the button colour when the whole cell is coloured.
            Color back = pButtonBackColorEffect ? pButtonBackColor : cellStyle.BackColor;
            // With ButtonBackColorEffect the whole cell, including the area under the border, is
            // filled with the button colour; otherwise the cell style's back colour is used.
            if ((paintParts & DataGridViewPaintParts.Background) != 0)
            {
                using (SolidBrush brush = new SolidBrush(back)) { graphics.FillRectangle(brush, cellBounds); }
            }
            if ((paintParts & DataGridViewPaintParts.Border) != 0)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // BorderWidths gives the left, top, right and bottom widths in X, Y, Width and Height.
            Rectangle border = BorderWidths(advancedBorderStyle);
            Rectangle face = new Rectangle(cellBounds.X + border.X, cellBounds.Y + border.Y,
                cellBounds.Width - border.X - border.Width, cellBounds.Height - border.Y - border.Height);
            // Example: a 100x24 cell with a 1-pixel right and bottom border and a padding of 2 on
            // every side gives a face at offset 2,2 with size 95x19.
            face = new Rectangle(face.X + cellStyle.Padding.Left, face.Y + cellStyle.Padding.Top,
                face.Width - cellStyle.Padding.Horizontal, face.Height - cellStyle.Padding.Vertical);
            // A face this small gets no face and no text, only the background and border already
            // painted.
            if (face.Width <= 2 || face.Height <= 2) { return; }

            if ((paintParts & DataGridViewPaintParts.ContentBackground) != 0)
            {
                // A disabled button always uses the plain control colour, even with a colour
                // effect on; either effect colours an enabled face.
                Color faceBack = !pEnabled ? SystemColors.Control : bColoredFace ? pButtonBackColor : SystemColors.Control;
                using (SolidBrush brush = new SolidBrush(faceBack)) { graphics.FillRectangle(brush, face); }
                // A disabled button is drawn flat, an enabled one raised.
                if (pEnabled) { ControlPaint.DrawBorder3D(graphics, face, Border3DStyle.Raised); }
                else { ControlPaint.DrawBorder(graphics, face, SystemColors.ControlDark, ButtonBorderStyle.Solid); }
            }

            string text = formattedValue as string;
            // Text is drawn only when the foreground is requested and the formatted value is a
            // non-empty string.
            if ((paintParts & DataGridViewPaintParts.ContentForeground) == 0 || string.IsNullOrEmpty(text)) { return; }

            // NoPrefix keeps an ampersand in the text from being shown as a mnemonic underline.
            TextFormatFlags flags = TextFormatFlags.NoPrefix;
            if (pDrawTextOwn) { flags |= TextFormatFlags.Left | TextFormatFlags.EndEllipsis; }
            else { flags |= TextFormatFlags.HorizontalCenter; }
            // WordBreak wraps long text and honours line breaks, while SingleLine keeps the text
            // to one line; both are centred vertically.
            if (pMultiLine) { flags |= TextFormatFlags.WordBreak | TextFormatFlags.VerticalCenter; }
            else { flags |= TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter; }
            // The text keeps a 2-pixel margin inside the face, and a disabled cell uses the grey
            // text colour.
            Rectangle textRect = Rectangle.Inflate(face, -2, -2);
            Color fore = pEnabled ? cellStyle.ForeColor : SystemColors.GrayText;
            TextRenderer.DrawText(graphics, text, cellStyle.Font, textRect, fore, flags);
        }

        /// <summary>
        /// グリッド上にあるセルを描き直させます。
        /// </summary>
        private void Repaint()
        {
            // A cell not yet in a grid, or one in a shared row whose RowIndex is -1, is not
            // invalidated; it shows the new values whenever it is next painted.
            if (DataGridView != null && RowIndex >= 0 && ColumnIndex >= 0)
            {
                DataGridView.InvalidateCell(this);
            }
        }
    }
}
