/*
 * Draws one fader's level meter as a small pane of L/R peak bars and six indicator lights, and
 * redraws it from a shared array of peak values. showComponent places the pane and its bars and
 * must run first, because it creates the bar bitmaps that DrawBar paints; before that, UpdateMeter
 * draws no bars. An instance built with the empty constructor has no controls, so both methods
 * return at once. MeterViewParam supplies the format, which decides whether one or two bars show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Data;

namespace MixingConsole.HostApp
{
    /// <summary>
    /// メータービュー1つ分の表示情報
    /// </summary>
    public class MeterViewParam
    {
        /// <summary>
        /// フェーダーのDSP処理番号（シーンのタグの複製）
        /// </summary>
        public Category2Tag dspInfo;

        /// <summary>
        /// フェーダーのフォーマット（MONOはバー1本、それ以外は2本）
        /// </summary>
        public FormatID formatID;
    }

    /// <summary>
    /// フェーダー1本分のメーター表示です。L/Rのピークバー2本と、レベルを示す6つのインジケータを並べます。
    /// </summary>
    /// <remarks>
    /// ビュー番号 no（1から）のメーター値は、メーター配列の (no-1)×2（L）と (no-1)×2+1（R）です。
    /// 値は 0～65535 をバーの長さ 0～100% とします。
    /// </remarks>
    public class MeterView
    {
        /// <summary>
        /// ペイン1つの幅と間隔（ピクセル）
        /// </summary>
        private const int PANE_WIDTH = 30;
        private const int PANE_HEIGHT = 110;
        private const int PANE_SPACE = 2;

        /// <summary>
        /// ピークバーの大きさ（ピクセル）
        /// </summary>
        private const int BAR_WIDTH = 8;
        private const int BAR_HEIGHT = 100;

        /// <summary>
        /// インジケータが点灯するレベル（%、上から）
        /// </summary>
        private static readonly int[] SDI_LEVELS = { 95, 80, 60, 40, 20, 5 };

        private readonly int piNo;
        private readonly MeterViewParam poParam;
        private readonly Panel poRootPanel;
        private readonly Panel poPane;
        private readonly PictureBox[] poSdi;
        private readonly PictureBox[] poPeak;

        /// <summary>
        /// 空のメータービュー（配列の初期化用。表示も更新もしない）
        /// </summary>
        public MeterView()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="no">ビュー番号（1から）</param>
        /// <param name="param">表示情報</param>
        /// <param name="rootPanel">ペインを載せるパネル</param>
        /// <param name="pane">このビューのペイン</param>
        /// <param name="sdi">インジケータ（6個）</param>
        /// <param name="peak">L/Rのピークバー（2個）</param>
        public MeterView(int no, MeterViewParam param, Panel rootPanel, Panel pane, PictureBox[] sdi, PictureBox[] peak)
        {
            piNo = no;
            poParam = param;
            poRootPanel = rootPanel;
            poPane = pane;
            poSdi = sdi;
            poPeak = peak;
        }

        /// <summary>
        /// モノラルか（バー1本）
        /// </summary>
        private bool IsMono
        {
            // A missing param counts as stereo, so both bars show.
            get { return poParam != null && poParam.formatID == FormatID.MONO; }
        }

        /// <summary>
        /// ペインをパネルに載せ、バーとインジケータを配置して表示します。
        /// </summary>
        public void showComponent()
        {
            if (poPane == null || poRootPanel == null) { return; }
            poPane.SuspendLayout();
            poPane.BackColor = Color.FromArgb(40, 40, 40);
            // Panes sit side by side by view number: for view 3, x = 2 + 2 × 32 = 66.
            poPane.Bounds = new Rectangle(PANE_SPACE + (piNo - 1) * (PANE_WIDTH + PANE_SPACE), PANE_SPACE, PANE_WIDTH, PANE_HEIGHT);

            for (int i = 0; i < poPeak.Length; i++)
            {
                // Bar 0 sits at x 2 and bar 1 at x 12; the indicators take x 22 to 28 of the
                // 30-pixel pane.
                poPeak[i].Bounds = new Rectangle(2 + i * (BAR_WIDTH + 2), 2, BAR_WIDTH, BAR_HEIGHT);
                poPeak[i].Image = new Bitmap(BAR_WIDTH, BAR_HEIGHT);
                // On a MONO fader only the L bar shows; the R bar is still drawn but hidden.
                poPeak[i].Visible = !(IsMono && i > 0);
                poPane.Controls.Add(poPeak[i]);
            }
            for (int i = 0; i < poSdi.Length; i++)
            {
                poSdi[i].Bounds = new Rectangle(PANE_WIDTH - 8, 2 + i * 8, 6, 6);
                poSdi[i].BackColor = Color.FromArgb(30, 60, 30);
                poPane.Controls.Add(poSdi[i]);
            }
            poPane.ResumeLayout(false);

            poRootPanel.Controls.Add(poPane);
            poPane.BringToFront();
            // An empty array puts every index out of range, so all bars start at 0 and every light
            // off.
            UpdateMeter(new ushort[0]);
        }

        /// <summary>
        /// メーター配列からこのビューの値を取り出し、バーとインジケータを描き直します。
        /// </summary>
        /// <param name="meterPeak">全chのメーターピーク値</param>
        public void UpdateMeter(ushort[] meterPeak)
        {
            if (poPane == null || meterPeak == null) { return; }
            int maxLevel = 0;
            for (int i = 0; i < poPeak.Length; i++)
            {
                // View 3 reads indexes 4 (L) and 5 (R).
                int index = (piNo - 1) * 2 + i;
                // A value of 32768 scales to 32768 × 100 / 65535 = 50 percent; an index past the
                // array's end reads as 0.
                int level = index >= 0 && index < meterPeak.Length ? meterPeak[index] * 100 / ushort.MaxValue : 0;
                // Only visible bars feed the lights, so a hidden R bar on a MONO fader cannot
                // light them.
                if (poPeak[i].Visible) { maxLevel = Math.Max(maxLevel, level); }
                DrawBar(poPeak[i], level);
            }
            for (int i = 0; i < poSdi.Length && i < SDI_LEVELS.Length; i++)
            {
                // With a peak of 62, lights 2 to 5 (60, 40, 20, 5) come on; the red top light
                // needs 95.
                bool lit = maxLevel >= SDI_LEVELS[i];
                Color on = i == 0 ? Color.Red : i == 1 ? Color.Yellow : Color.LimeGreen;
                poSdi[i].BackColor = lit ? on : Color.FromArgb(30, 60, 30);
            }
        }

        /// <summary>
        /// ピークバーの画像に、下からレベル分の長さを描きます。
        /// </summary>
        private static void DrawBar(PictureBox box, int level)
        {
            Bitmap image = box.Image as Bitmap;
            if (image == null) { return; }
            // Level 50 on a 100-pixel bar fills 50 rows from the bottom; the Min keeps the fill
            // inside the image.
            int lit = image.Height * Math.Min(100, level) / 100;
            using (Graphics g = Graphics.FromImage(image))
            {
                g.Clear(Color.Black);
                g.FillRectangle(Brushes.LimeGreen, 0, image.Height - lit, image.Width, lit);
            }
            box.Invalidate();
        }
    }
}
