/*
 * Limits what a TextBox accepts by byte count, counted in Shift-JIS (code page 932), and chooses
 * how the text is selected when the box gets focus. ByteLengthLimiter does the counting and
 * cutting and hooks two events on any TextBox. KeyPress refuses a typed character that would go
 * over the limit. TextChanged cuts text that arrives by other routes, such as a paste or setting
 * Text. The limit comes from a delegate on every event, so FormedTextBox can change MaxByteLength
 * at any time without hooking the events again.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace MixingConsole.Controls
{
    /// <summary>
    /// 入力をバイト数（Shift-JIS換算）で制限するTextBoxです。
    /// </summary>
    public class FormedTextBox : TextBox
    {
        #region 列挙型

        /// <summary>
        /// フォーカスを得た時の動作
        /// </summary>
        public enum ForcusGetMotion
        {
            /// <summary>テキストをすべて選択する</summary>
            SelectAll = 0,
            /// <summary>キャレットを末尾に置く</summary>
            CaretToEnd,
        }

        #endregion

        /// <summary>
        /// 最大バイト数（0は制限なし）
        /// </summary>
        private int pMaxByteLength;

        /// <summary>
        /// フォーカスを得た時の動作
        /// </summary>
        private ForcusGetMotion pGetFocusMotion;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FormedTextBox()
        {
            // The lambda reads the field each time it runs, so later changes to MaxByteLength take
            // effect at once.
            ByteLengthLimiter.Attach(this, () => pMaxByteLength);
        }

        #region プロパティ

        /// <summary>
        /// 入力できる最大バイト数（Shift-JIS換算、0は制限なし）
        /// </summary>
        [DefaultValue(0)]
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("入力できる最大バイト数（0は制限なし）")]
        public int MaxByteLength
        {
            get { return pMaxByteLength; }
            set
            {
                // A negative value is stored as 0, which means no limit.
                pMaxByteLength = Math.Max(0, value);
                // A text already longer than the new limit is cut at once.
                ByteLengthLimiter.Cut(this, pMaxByteLength);
            }
        }

        /// <summary>
        /// フォーカスを得た時の動作
        /// </summary>
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("フォーカスを得た時の動作")]
        public ForcusGetMotion GetFocusMotion
        {
            get { return pGetFocusMotion; }
            set { pGetFocusMotion = value; }
        }

        #endregion

        /// <summary>
        /// フォーカスを得た時、GetFocusMotionに従って選択範囲を決めます。
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (pGetFocusMotion == ForcusGetMotion.SelectAll)
            {
                SelectAll();
            }
            else
            {
                // An empty selection at TextLength puts the caret after the last character.
                Select(TextLength, 0);
            }
        }
    }

    /// <summary>
    /// TextBoxの入力をバイト数（Shift-JIS換算）で制限する処理です。
    /// </summary>
    /// <remarks>
    /// FormedTextBoxと、ExDataGridViewTextBoxColumn.MaxInputByteの編集コントロールが使います。
    /// 打鍵はKeyPressで止め、貼り付けなどで超えた分はTextChangedで切り詰めます。
    /// </remarks>
    internal static class ByteLengthLimiter
    {
        /// <summary>
        /// バイト数を数える文字コード（Shift-JIS、使えない環境では全角を2バイトとして数える）
        /// </summary>
        private static readonly Encoding poEncoding = GetEncoding();

        private static Encoding GetEncoding()
        {
            try
            {
                return Encoding.GetEncoding(932);
            }
            catch (Exception)
            {
                // Null makes Count fall back to its own per-character rule.
                return null;
            }
        }

        /// <summary>
        /// 文字列のバイト数
        /// </summary>
        public static int Count(string text)
        {
            if (string.IsNullOrEmpty(text)) { return 0; }
            if (poEncoding != null) { return poEncoding.GetByteCount(text); }
            int count = 0;
            // ASCII characters and half-width katakana (FF61–FF9F) count 1 and everything else
            // counts 2, so "aｱあ" counts 1+1+2 = 4. A surrogate pair counts 4, because each half
            // counts 2.
            foreach (char c in text) { count += c < 0x80 || (c >= 0xFF61 && c <= 0xFF9F) ? 1 : 2; }
            return count;
        }

        /// <summary>
        /// 最大バイト数に収まる先頭部分を返します（文字の途中では切りません）。
        /// </summary>
        public static string Truncate(string text, int maxByte)
        {
            // With no limit, or with text that already fits, the same string is returned, null
            // included.
            if (maxByte <= 0 || Count(text) <= maxByte) { return text; }
            int length = 0;
            while (length < text.Length)
            {
                // A surrogate pair is taken whole.
                int step = char.IsHighSurrogate(text[length]) && length + 1 < text.Length ? 2 : 1;
                // The prefix is counted again at every step. With "abあ" and a limit of 3, "a"
                // gives 1 and "ab" gives 2, but "abあ" gives 4, so the loop stops and returns "ab".
                if (Count(text.Substring(0, length + step)) > maxByte) { break; }
                length += step;
            }
            return text.Substring(0, length);
        }

        /// <summary>
        /// TextBoxのテキストが最大バイト数を超えていれば切り詰めます。キャレットは残った範囲に置きます。
        /// </summary>
        public static void Cut(TextBox box, int maxByte)
        {
            string text = box.Text;
            string cut = Truncate(text, maxByte);
            // An equal length means nothing was cut. Setting Text raises TextChanged, which calls
            // Cut again, and this return ends that second call.
            if (cut.Length == text.Length) { return; }
            // The caret keeps its place but is pulled back into the text that is left.
            int caret = Math.Min(box.SelectionStart, cut.Length);
            box.Text = cut;
            box.Select(caret, 0);
        }

        /// <summary>
        /// TextBoxにバイト数制限を付けます。制限値は入力のたびに取得します（0以下は制限なし）。
        /// </summary>
        public static void Attach(TextBox box, Func<int> maxByte)
        {
            box.KeyPress += (sender, e) =>
            {
                int max = maxByte();
                // Control characters such as Backspace always pass, so text can still be deleted
                // when the box is full.
                if (max <= 0 || char.IsControl(e.KeyChar)) { return; }
                // The typed character replaces the selection, so the selection is left out.
                string rest = box.Text.Remove(box.SelectionStart, box.SelectionLength);
                // With a limit of 4, the text "abc" and no selection, typing "あ" gives 3+2 = 5,
                // which is over 4, so the key is dropped.
                if (Count(rest) + Count(e.KeyChar.ToString()) > max) { e.Handled = true; }
            };
            // This catches text that KeyPress never sees, such as pastes and Text set from code.
            box.TextChanged += (sender, e) => Cut(box, maxByte());
        }
    }
}
