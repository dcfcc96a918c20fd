/*
 * Shows two rows of six horizontal bus meters, labelled M1 and M2, and keeps them repainted as
 * levels change. The constructor builds both panels, starts a 50 ms UI-thread timer and then
 * publishes itself as the instance that GetFaderToolBarCtrl returns. The receiving side writes
 * levels into the MeterCtrl parts, which only mark themselves changed. Each tick takes those marks
 * and invalidates just the rectangles of the meters that changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Controls.Message;

namespace MixingConsole.Controls.Fader
{
    /// <summary>
    /// ツールバーのM1/M2バスメーター（各6ch）です。作られたものがアプリで1つのインスタンスになります。
    /// </summary>
    /// <remarks>
    /// メーター値は受信スレッドから設定され、UIスレッドのタイマーが変化したメーターを描き直させます。
    /// </remarks>
    public class FaderToolBarMaster : FaderCtrlHost
    {
        /// <summary>
        /// メーターを描き直す間隔（ミリ秒）
        /// </summary>
        private const int METER_INTERVAL = 50;

        /// <summary>
        /// 唯一のインスタンス（作られるまではnull）
        /// </summary>
        private static volatile FaderToolBarMaster poInstance;

        /// <summary>
        /// M1、M2のメーター
        /// </summary>
        public MasterMeterPanel[] bar_master = new MasterMeterPanel[2];

        /// <summary>
        /// 描き直しタイマー
        /// </summary>
        private Timer poMeterTimer;

        /// <summary>
        /// インスタンスを取得します（まだ作られていなければnull）。
        /// </summary>
        public static FaderToolBarMaster GetFaderToolBarCtrl()
        {
            // Nothing is created here: callers get null before the constructor has run and after
            // the published instance is disposed.
            return poInstance;
        }

        /// <summary>
        /// コンストラクタ。作ったものがGetFaderToolBarCtrlで返るインスタンスになります（UIスレッドで作る）。
        /// </summary>
        public FaderToolBarMaster()
        {
            Size = new Size(300, 24);
            rootPanel = new RootPanelCtrl(this, null, "FaderToolBarMaster", new Rectangle(0, 0, 300, 24), EUserControlID.UCI_FaderToolBarMaster);
            for (int i = 0; i < bar_master.Length; i++)
            {
                // Panel 0 covers x 0 to 149 and panel 1 covers x 150 to 299, filling the 300-pixel
                // width.
                bar_master[i] = new MasterMeterPanel(this, rootPanel, "bar_master[" + i + "]", new Rectangle(i * 150, 0, 150, 24), i);
            }

            poMeterTimer = new Timer();
            poMeterTimer.Interval = METER_INTERVAL;
            poMeterTimer.Tick += (sender, e) =>
            {
                foreach (MasterMeterPanel panel in bar_master)
                {
                    foreach (MeterCtrl meter in panel.tb_busMeter)
                    {
                        // TakeDirty clears the mark as it reads it, so a meter is invalidated once
                        // for each batch of changes rather than on every tick.
                        if (meter.TakeDirty()) { Invalidate(meter.dispRect); }
                    }
                }
            };
            poMeterTimer.Start();
            // The instance is assigned only after the panels and timer exist, so a caller that
            // gets it finds bar_master already filled.
            poInstance = this;
        }

        /// <summary>
        /// 破棄時にタイマーを止め、インスタンスを外します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                poMeterTimer.Dispose();
                // The field is cleared only if it still points here, so disposing an older strip
                // after a newer one was built leaves the newer one published.
                if (poInstance == this) { poInstance = null; }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// M1またはM2の6chの横向きメーター
        /// </summary>
        public class MasterMeterPanel : PanelCtrl
        {
            /// <summary>
            /// メーターの数
            /// </summary>
            public const int BUS_METER_NUM = 6;

            /// <summary>
            /// 名前（M1/M2）
            /// </summary>
            public ValueCtrl tb_name;

            /// <summary>
            /// 各chのメーター（上から1ch）
            /// </summary>
            public MeterCtrl[] tb_busMeter = new MeterCtrl[BUS_METER_NUM];

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="parent">部品を載せるコントロール</param>
            /// <param name="panel">親パネル</param>
            /// <param name="name">部品の名前</param>
            /// <param name="rect">表示矩形</param>
            /// <param name="index">0:M1、1:M2</param>
            public MasterMeterPanel(IParentOfFaderCtrl parent, PanelCtrl panel, string name, Rectangle rect, int index)
                : base(parent, panel, name, rect)
            {
                // The name box takes the left 22 pixels; meters start at x + 26 and are rect.Width
                // - 30 wide, which is 120 pixels for a 150-pixel panel, leaving 4 pixels at the
                // right.
                tb_name = new ValueCtrl(parent, this, "tb_name", new Rectangle(rect.X + 2, rect.Y, 22, rect.Height),
                    EStyleCode.SC_MeterLabelGray, EStyleCode.SC_MeterLabelGray, "M" + (index + 1));
                // Six 2-pixel bars, 3 pixels apart, from y = 3 to y = 20.
                for (int i = 0; i < BUS_METER_NUM; i++)
                {
                    // Each meter is horizontal and not an HA meter, so it fills from the left in
                    // the green scale.
                    tb_busMeter[i] = new MeterCtrl(parent, this, "tb_busMeter[" + i + "]",
                        new Rectangle(rect.X + 26, rect.Y + 3 + i * 3, rect.Width - 30, 2), true, false);
                }
            }
        }
    }
}
