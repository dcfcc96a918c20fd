/*
 * Draws combo box items itself so that items flagged in a per-item bool array are shown
 * underlined, and adds a variant that can be made read-only. The static DrawComboItem does all the
 * drawing and is shared with the grid's combo box editing control, so both paint items the same
 * way. Flags are matched to Items by position only. While ReadOnly is set, ReadOnlyComboBox turns
 * a left press into focus plus a Click event and drops the mouse and key messages that would open
 * the list or change the selection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MixingConsole.Controls
{
    /// <summary>
    /// 項目を自分で描画し、推奨項目（RecommendedItems）を下線付きで表示するComboBoxです。
    /// </summary>
    /// <remarks>
    /// DrawModeをOwnerDrawFixedにして使います。
    /// </remarks>
    public class ExComboBox : ComboBox
    {
        /// <summary>
        /// 項目ごとの推奨フラグ（Itemsと同じ並び、nullは指定なし）
        /// </summary>
        private bool[] pRecommendedItems;

        /// <summary>
        /// 項目ごとの推奨フラグ（Itemsと同じ並び）。trueの項目は下線付きで表示する。
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool[] RecommendedItems
        {
            get { return pRecommendedItems; }
            // Invalidate repaints the items with the new flags; the array is kept as given, so
            // later changes to its elements show only on the next repaint.
            set { pRecommendedItems = value; Invalidate(); }
        }

        /// <summary>
        /// 項目を描画します。
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // The item is drawn before base raises DrawItem, so a handler added by a form paints
            // over this output.
            DrawComboItem(this, e, pRecommendedItems);
            base.OnDrawItem(e);
        }

        /// <summary>
        /// ComboBoxの項目を、推奨項目は下線付きで描画します（グリッドのコンボボックスセルと共通）。
        /// </summary>
        /// <param name="box">描画するComboBox</param>
        /// <param name="e">描画の引数</param>
        /// <param name="recommended">項目ごとの推奨フラグ（nullは指定なし）</param>
        internal static void DrawComboItem(ComboBox box, DrawItemEventArgs e, bool[] recommended)
        {
            e.DrawBackground();
            // Index is -1 when there is no item to draw, for example the edit area with nothing
            // selected; then only the background and focus rectangle are drawn.
            if (e.Index >= 0 && e.Index < box.Items.Count)
            {
                string text = box.GetItemText(box.Items[e.Index]);
                // A missing or short flag array counts as not recommended: with flags {false,
                // true}, item 1 is underlined while items 0 and 2 are not.
                bool underline = recommended != null && e.Index < recommended.Length && recommended[e.Index];
                Color fore = box.Enabled ? e.ForeColor : SystemColors.GrayText;
                Font font = underline ? new Font(e.Font, e.Font.Style | FontStyle.Underline) : e.Font;
                TextRenderer.DrawText(e.Graphics, text, font, e.Bounds, fore,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine
                    | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
                // Only the font created here is disposed; e.Font belongs to the caller.
                if (underline) { font.Dispose(); }
            }
            e.DrawFocusRectangle();
        }
    }

    /// <summary>
    /// 読取専用にできるExComboBoxです。読取専用の間はマウスやキーで選択を変えられず、Clickだけを発生させます。
    /// </summary>
    public class ReadOnlyComboBox : ExComboBox
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_CHAR = 0x0102;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_MOUSEWHEEL = 0x020A;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int VK_TAB = 0x09;

        /// <summary>
        /// 読取専用か
        /// </summary>
        private bool pReadOnly;

        /// <summary>
        /// 読取専用か（選択はプログラムからのみ変えられる）
        /// </summary>
        [DefaultValue(false)]
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("読取専用か（選択はプログラムからのみ変えられる）")]
        public bool ReadOnly
        {
            get { return pReadOnly; }
            set { pReadOnly = value; }
        }

        /// <summary>
        /// 読取専用の間、ドロップダウンと選択を変えるマウス・キー操作を止めます。
        /// </summary>
        /// <remarks>
        /// 引数の型は System.Windows.Forms.Message と書く（MixingConsole.Controls.Message 名前空間と区別するため）。
        /// </remarks>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // When the box is not read-only, every message goes straight to the base class.
            if (pReadOnly)
            {
                switch (m.Msg)
                {
                    case WM_LBUTTONDOWN:
                    case WM_LBUTTONDBLCLK:
                        // The press would open the list; the box only takes the focus and reports
                        // the click, so the form can open its own picker.
                        if (CanFocus) { Focus(); }
                        OnClick(EventArgs.Empty);
                        return;
                    case WM_LBUTTONUP:
                    case WM_MOUSEWHEEL:
                    case WM_CHAR:
                    case WM_SYSKEYDOWN:
                        // Release, wheel, typed-character and system-key messages are dropped, so
                        // none of them can open the list or change the selection.
                        return;
                    case WM_KEYDOWN:
                    case WM_KEYUP:
                        // Tab still moves the focus on.
                        if ((m.WParam.ToInt64() & 0xFFFF) != VK_TAB) { return; }
                        break;
                }
            }
            base.WndProc(ref m);
        }
    }
}
