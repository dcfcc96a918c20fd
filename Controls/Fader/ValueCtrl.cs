/*
 * Provides the parts that show text, along with a clickable icon and a battery variant. ValueCtrl
 * takes its colors from FaderStyle for its on or off style and draws centred text through DrawBox.
 * DrawBox fills the background, measures the text and shrinks the font when the text would not
 * fit. IconCtrl reuses DrawBox with its own three-state colouring and reports mouse presses to the
 * host through OnButtonChange. PowerCtrl replaces the drawing with a battery outline and level
 * cells. Every setter compares first and invalidates only on a change, except
 * SetOnOffValue_WithRefresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Controls.Message;

namespace MixingConsole.Controls.Fader
{
    /// <summary>
    /// 文字を表示する部品です。オン/オフの状態ごとの表示スタイル（背景色と文字色）で描画します。
    /// </summary>
    public class ValueCtrl : FaderCtrl
    {
        /// <summary>
        /// オンの時の表示スタイル
        /// </summary>
        protected EStyleCode onStyle;

        /// <summary>
        /// オフの時の表示スタイル
        /// </summary>
        protected EStyleCode offStyle;

        /// <summary>
        /// 状態（0はオフ、それ以外はオン）
        /// </summary>
        protected byte onOffValue;

        /// <summary>
        /// 表示文字
        /// </summary>
        private string pText;

        /// <summary>
        /// 文字の大きさ（ピクセル）
        /// </summary>
        private int pFontSize = 10;

        /// <summary>
        /// 描画フォント（FontSizeを変えると作り直す）
        /// </summary>
        private Font pFont;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">部品を載せるコントロール</param>
        /// <param name="panel">子として登録するパネル</param>
        /// <param name="name">部品の名前</param>
        /// <param name="rect">表示矩形</param>
        /// <param name="onStyle">オンの時の表示スタイル</param>
        /// <param name="offStyle">オフの時の表示スタイル</param>
        /// <param name="text">表示文字</param>
        public ValueCtrl(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect,
            EStyleCode onStyle, EStyleCode offStyle, string text)
            : base(parent, panel, name, rect)
        {
            this.onStyle = onStyle;
            this.offStyle = offStyle;
            // A null text is stored as an empty string, so DrawBox can read its length without a
            // null check.
            pText = text ?? string.Empty;
        }

        /// <summary>
        /// 文字の大きさ（ピクセル）
        /// </summary>
        public int FontSize
        {
            get { return pFontSize; }
            set
            {
                if (pFontSize == value) { return; }
                pFontSize = value;
                // Dropping the cached font makes DrawBox build one in the new size on its next
                // call.
                pFont = null;
                Invalidate();
            }
        }

        /// <summary>
        /// 表示文字を変えます。変わった時だけ描き直させます。
        /// </summary>
        /// <param name="text">表示文字</param>
        public void SetDisplayString(string text)
        {
            text = text ?? string.Empty;
            // Equal text, including null against an empty string, leaves the part alone without a
            // repaint.
            if (pText == text) { return; }
            pText = text;
            Invalidate();
        }

        /// <summary>
        /// 今の状態の表示スタイル
        /// </summary>
        protected EStyleCode CurrentStyle
        {
            // Any nonzero state selects the on style.
            get { return onOffValue != 0 ? onStyle : offStyle; }
        }

        /// <summary>
        /// 背景（スタイルに背景色があれば）と、中央揃えの文字を描画します。
        /// </summary>
        internal override void Draw(Graphics g, Rectangle clip)
        {
            DrawBox(g, FaderStyle.BackColor(CurrentStyle), FaderStyle.ForeColor(CurrentStyle));
        }

        /// <summary>
        /// 指定の色で背景と文字を描画します。
        /// </summary>
        protected void DrawBox(Graphics g, Color back, Color fore)
        {
            // An empty colour means no fill, which leaves whatever the panel painted beneath;
            // IconCtrl uses this for its off state.
            if (!back.IsEmpty)
            {
                using (SolidBrush brush = new SolidBrush(back)) { g.FillRectangle(brush, dispRect); }
            }
            // With empty text, drawing stops after the background, so no font is created.
            if (pText.Length == 0) { return; }
            const TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
                | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix;
            if (pFont == null) { pFont = new Font(FontFamily.GenericSansSerif, pFontSize, GraphicsUnit.Pixel); }
            // Measuring against Size.Empty gives the natural single-line width, which decides
            // whether the cached font fits.
            int width = TextRenderer.MeasureText(g, pText, pFont, Size.Empty, flags).Width;
            if (width <= dispRect.Width)
            {
                TextRenderer.DrawText(g, pText, pFont, dispRect, fore, flags);
                return;
            }
            // A text wider than the box is drawn in a font shrunk to fit it.
            float size = Math.Max(6F, pFontSize * (float)dispRect.Width / width);
            // This smaller font is created and disposed on each draw; only the normal-size font is
            // cached.
            using (Font small = new Font(FontFamily.GenericSansSerif, size, GraphicsUnit.Pixel))
            {
                TextRenderer.DrawText(g, pText, small, dispRect, fore, flags);
            }
        }
    }

    /// <summary>
    /// 他の部品（メーターなど）に付いたラベルです。その部品が表示されている時だけ描画されます。
    /// </summary>
    public class ValueCtrl_EX : ValueCtrl
    {
        /// <summary>
        /// このラベルが付いている部品
        /// </summary>
        public FaderCtrl pExCtrl;

        /// <summary>
        /// コンストラクタ（引数はValueCtrlと同じ）
        /// </summary>
        public ValueCtrl_EX(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect,
            EStyleCode onStyle, EStyleCode offStyle, string text)
            : base(parent, panel, name, rect, onStyle, offStyle, text)
        {
        }

        /// <summary>
        /// 付いている部品が非表示なら描画しません。
        /// </summary>
        internal override void Draw(Graphics g, Rectangle clip)
        {
            // Without a linked part, the label always draws like a plain ValueCtrl.
            if (pExCtrl != null && !pExCtrl.Visible) { return; }
            base.Draw(g, clip);
        }
    }

    /// <summary>
    /// 状態を持つアイコンです。状態0はオフ、1はオン、2は反転（背景色と文字色を入れ替えたオン）で描画します。
    /// クリックされると親コントロールへ EEventCode.OnClicked を通知します。
    /// </summary>
    public class IconCtrl : ValueCtrl
    {
        /// <summary>
        /// 親へ通知する時の部品の番号
        /// </summary>
        private readonly int pIndex;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">部品を載せるコントロール</param>
        /// <param name="panel">子として登録するパネル</param>
        /// <param name="name">部品の名前</param>
        /// <param name="rect">表示矩形</param>
        /// <param name="index">親へ通知する時の部品の番号</param>
        /// <param name="text">表示文字</param>
        public IconCtrl(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect, int index, string text)
            : base(parent, panel, name, rect, EStyleCode.SC_IconCyan_ON, EStyleCode.SC_StaticBlack, text)
        {
            // The base call fixes the icon's on style and the black static off style; only the
            // text and the index vary.
            pIndex = index;
        }

        /// <summary>
        /// 状態を変えます。変わった時だけ描き直させます。
        /// </summary>
        /// <param name="value">0:オフ、1:オン、2:反転</param>
        public void SetOnOffValue(byte value)
        {
            if (onOffValue == value) { return; }
            onOffValue = value;
            Invalidate();
        }

        /// <summary>
        /// 状態を変え、変化が無くても描き直させます（点滅など毎回の表示に使う）。
        /// </summary>
        /// <param name="value">0:オフ、1:オン、2:反転</param>
        public void SetOnOffValue_WithRefresh(byte value)
        {
            onOffValue = value;
            Invalidate();
        }

        /// <summary>
        /// 状態に応じて描画します。オフの時は枠だけを描きます。
        /// </summary>
        internal override void Draw(Graphics g, Rectangle clip)
        {
            // Both colours come from the on style in every state; state 2 swaps them, and any
            // other nonzero state, such as 1, uses them as they are.
            Color back = FaderStyle.BackColor(onStyle);
            Color fore = FaderStyle.ForeColor(onStyle);
            if (onOffValue == 0)
            {
                // The off state draws a gray outline and gray text with no fill; the off style is
                // not consulted.
                using (Pen pen = new Pen(Color.FromArgb(100, 100, 100)))
                {
                    g.DrawRectangle(pen, dispRect.X, dispRect.Y, dispRect.Width - 1, dispRect.Height - 1);
                }
                DrawBox(g, Color.Empty, Color.FromArgb(120, 120, 120));
            }
            else if (onOffValue == 2) { DrawBox(g, fore, back); }
            else { DrawBox(g, back, fore); }
        }

        /// <summary>
        /// クリックを親コントロールへ通知します。
        /// </summary>
        internal override void MouseDown(Point p)
        {
            // The state is not changed here. A click on a disabled host is ignored, and the host
            // receives the index and the state currently shown.
            if (parentCtrl != null && parentCtrl.Enabled) { parentCtrl.OnButtonChange(EEventCode.OnClicked, pIndex, onOffValue); }
        }
    }

    /// <summary>
    /// 電池残量のアイコンです。8つの目盛りのうち残量分を点灯させます。
    /// </summary>
    public class PowerCtrl : IconCtrl
    {
        /// <summary>
        /// 目盛りの数
        /// </summary>
        private const int LEVEL_MAX = 8;

        /// <summary>
        /// 残量（0～8）
        /// </summary>
        private byte pPower;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PowerCtrl(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect, int index)
            : base(parent, panel, name, rect, index, string.Empty)
        {
        }

        /// <summary>
        /// 残量を変えます（8を超える値は8）。変わった時だけ描き直させます。
        /// </summary>
        /// <param name="level">残量（0～8）</param>
        public void SetPowerValue(byte level)
        {
            // Levels above 8 are clamped, so 12 shows as 8 full cells.
            level = (byte)Math.Min((int)level, LEVEL_MAX);
            if (pPower == level) { return; }
            pPower = level;
            Invalidate();
        }

        /// <summary>
        /// 電池の外形と、残量分の目盛り（2以下は赤、それ以上は緑）を描画します。
        /// </summary>
        internal override void Draw(Graphics g, Rectangle clip)
        {
            // The body leaves 4 pixels on the right for the terminal nub and 3 above and below. A
            // 48 by 20 part gets a 44 by 14 body, and its nub is 2 wide and 4 tall, starting 4
            // pixels down.
            Rectangle body = new Rectangle(dispRect.X, dispRect.Y + 3, dispRect.Width - 4, dispRect.Height - 6);
            // With state 0 the outline is light gray; any other state uses the background colour
            // of the on style.
            using (Pen pen = new Pen(onOffValue != 0 ? FaderStyle.BackColor(onStyle) : Color.FromArgb(160, 160, 160)))
            {
                g.DrawRectangle(pen, body);
                g.DrawRectangle(pen, body.Right, body.Y + body.Height / 3, 2, body.Height / 3);
            }
            // The cells share the body width less 2 pixels of inset: 42 / 8 gives 5-pixel steps,
            // each filled 4 wide, leaving 1-pixel gaps.
            int cell = (body.Width - 2) / LEVEL_MAX;
            // All cells take one colour: 2 or fewer lit cells are red and more are green; at 0 the
            // loop draws nothing.
            using (SolidBrush brush = new SolidBrush(pPower <= 2 ? Color.Red : Color.LimeGreen))
            {
                for (int i = 0; i < pPower; i++)
                {
                    g.FillRectangle(brush, body.X + 2 + i * cell, body.Y + 2, cell - 1, body.Height - 3);
                }
            }
        }
    }
}
