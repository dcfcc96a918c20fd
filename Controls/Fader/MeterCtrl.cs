/*
 * Turns level values written from another thread into a bar with a held, slowly falling peak, and
 * marks when a repaint is due. SetMeterValue clamps the value and updates the peak using the hold
 * and release times read from FaderStrip. It sets a dirty flag only when the value or the peak
 * changed. The owning control polls TakeDirty and invalidates the rectangle, and Draw later scales
 * both numbers to the bar's actual length. GrMeterCtrl only paints an empty black box with an
 * outline.
 */
using System;
using System.Drawing;

namespace MixingConsole.Controls.Fader
{
    /// <summary>
    /// レベルメーターの部品です。値の長さを点灯させ、ピークをホールドして表示します。
    /// </summary>
    /// <remarks>
    /// 値は72ピクセルのメーター（FaderMasterMeterのbm_meter）で点灯する長さ（0～72）で、
    /// 長さの違うメーターでは比例させて描きます。
    /// SetMeterValueは受信スレッドから呼ばれるため、描き直しはせず変化の印だけを付けます。
    /// 載せているコントロールがTakeDirtyで印を見て描き直させます。
    /// </remarks>
    public class MeterCtrl : FaderCtrl
    {
        /// <summary>
        /// 値の最大（振り切り、72ピクセルのメーターの長さ）
        /// </summary>
        public const int MAX_VALUE = 72;

        /// <summary>
        /// 横向きか（falseは下から上へ伸びる縦向き）
        /// </summary>
        private readonly bool pHorizontal;

        /// <summary>
        /// HA（ヘッドアンプ）のメーターか（色を変える）
        /// </summary>
        private readonly bool pHaFlag;

        /// <summary>
        /// 現在値とピーク値
        /// </summary>
        private volatile int pValue;
        private volatile int pPeak;

        /// <summary>
        /// ピークを付けた時刻（TickCount）
        /// </summary>
        private int pPeakTick;

        /// <summary>
        /// 描き直しが必要か
        /// </summary>
        private volatile bool pDirty;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">部品を載せるコントロール</param>
        /// <param name="panel">子として登録するパネル</param>
        /// <param name="name">部品の名前</param>
        /// <param name="rect">表示矩形</param>
        /// <param name="horizontal">横向きか</param>
        /// <param name="haFlag">HAのメーターか</param>
        public MeterCtrl(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect, bool horizontal, bool haFlag)
            : base(parent, panel, name, rect)
        {
            pHorizontal = horizontal;
            pHaFlag = haFlag;
        }

        /// <summary>
        /// メーターの値（0～72、範囲外は丸める）を設定し、FaderStripのピーク時間に従ってピークを更新します。
        /// </summary>
        /// <param name="value">メーターの値</param>
        public void SetMeterValue(int value)
        {
            // Out-of-range input is clamped, so -5 becomes 0 and 90 becomes 72.
            value = Math.Max(0, Math.Min(MAX_VALUE, value));
            int now = Environment.TickCount;
            int peak = pPeak;
            // A value equal to the peak also restarts the hold, so a steady level keeps the peak
            // line fixed.
            if (value >= peak)
            {
                peak = value;
                pPeakTick = now;
            }
            else
            {
                // After the hold time the peak falls at the release speed; with no hold it follows
                // the value.
                int elapsed = unchecked(now - pPeakTick) - FaderStrip.PeakHoldMilliseconds;
                if (FaderStrip.PeakHoldMilliseconds == 0) { peak = value; }
                else if (elapsed > 0)
                {
                    // Example: 1100 ms after the peak, with a 1000 ms hold and a 1500 ms release,
                    // elapsed is 100 and the peak drops 100 * 72 / 1500 = 4 pixels, but never
                    // below the current value; the long cast keeps the product from overflowing.
                    int fallen = (int)((long)elapsed * MAX_VALUE / FaderStrip.PeakReleaseMilliseconds);
                    peak = Math.Max(value, peak - fallen);
                    // Moving the peak time to now minus the hold makes the next call measure only
                    // the time since this drop. When the drop rounds to 0 the time is left alone,
                    // so a slow fall builds up until it reaches a whole pixel.
                    if (fallen > 0) { pPeakTick = now - FaderStrip.PeakHoldMilliseconds; }
                }
            }
            // The flag is set but never cleared here; only TakeDirty clears it.
            if (value != pValue || peak != pPeak) { pDirty = true; }
            pValue = value;
            pPeak = peak;
        }

        /// <summary>
        /// 値が変わって描き直しが必要かを返し、印を消します。
        /// </summary>
        internal bool TakeDirty()
        {
            bool dirty = pDirty;
            pDirty = false;
            return dirty;
        }

        /// <summary>
        /// 黒地に値の長さを点灯させ（上位20%は黄、上位5%は赤）、ピークを線で描画します。
        /// </summary>
        internal override void Draw(Graphics g, Rectangle clip)
        {
            g.FillRectangle(Brushes.Black, dispRect);
            int length = pHorizontal ? dispRect.Width : dispRect.Height;
            // Values are scaled to the drawn length: a 120-pixel horizontal meter lights 60 pixels
            // for a value of 36, with yellow from pixel 96 and red from pixel 114.
            int lit = length * pValue / MAX_VALUE;
            int yellow = length * 80 / 100;
            int red = length * 95 / 100;
            Color low = pHaFlag ? Color.DeepSkyBlue : Color.LimeGreen;

            FillPart(g, 0, Math.Min(lit, yellow), low);
            FillPart(g, yellow, Math.Min(lit, red), Color.Yellow);
            FillPart(g, red, lit, Color.Red);

            int peak = length * pPeak / MAX_VALUE;
            // The peak is a one-pixel line just inside its scaled position, red when it lies past
            // the red threshold and white otherwise; a peak of 0 draws nothing.
            if (peak > 0) { FillPart(g, peak - 1, peak, peak > red ? Color.Red : Color.White); }
        }

        /// <summary>
        /// 0からの位置 start～end の部分を塗ります（縦向きは下から）。
        /// </summary>
        private void FillPart(Graphics g, int start, int end, Color color)
        {
            if (end <= start) { return; }
            // Vertical parts are measured up from the bottom edge, so start 0 to end 10 covers the
            // lowest 10 pixels.
            Rectangle part = pHorizontal
                ? new Rectangle(dispRect.X + start, dispRect.Y, end - start, dispRect.Height)
                : new Rectangle(dispRect.X, dispRect.Bottom - end, dispRect.Width, end - start);
            using (SolidBrush brush = new SolidBrush(color)) { g.FillRectangle(brush, part); }
        }
    }

    /// <summary>
    /// ゲインリダクション（コンプレッサ、ゲート）量のメーターの部品です。上から下へ伸びる表示の枠を描きます。
    /// </summary>
    public class GrMeterCtrl : FaderCtrl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GrMeterCtrl(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect)
            : base(parent, panel, name, rect)
        {
        }

        /// <summary>
        /// 黒地と枠を描画します。
        /// </summary>
        internal override void Draw(Graphics g, Rectangle clip)
        {
            g.FillRectangle(Brushes.Black, dispRect);
            using (Pen pen = new Pen(Color.FromArgb(96, 96, 96)))
            {
                // One pixel is taken from the width and height because DrawRectangle outlines one
                // pixel beyond them, which would spill outside dispRect.
                g.DrawRectangle(pen, dispRect.X, dispRect.Y, dispRect.Width - 1, dispRect.Height - 1);
            }
        }
    }
}
