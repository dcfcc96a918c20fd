/*
 * Builds the one toolbar strip of status icons and value boxes, and passes data between it and
 * outside code through two delegates. GetFaderToolBarCtrl creates the instance under a lock, and
 * the constructor lays out every part on one root panel. AC/DC readings arrive from any thread
 * through SetAcDcPowerValue into two volatile fields. A UI-thread timer starts only once
 * SetRefreshAction receives a non-null delegate, and then hands the latest pair to that delegate
 * every 100 ms. Clicks on the icon parts reach OnButtonChange, which forwards them to the delegate
 * set by SetButtonChangeAction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Controls.Message;

namespace MixingConsole.Controls.Fader
{
    /// <summary>
    /// ツールバーの状態アイコン（アラーム、AFL/PFL、ロック、OSC、TB、AC/DC電源、同期、DSP、カスケード）です。アプリに1つだけです。
    /// </summary>
    /// <remarks>
    /// 一定間隔で更新アクションに最新のAC/DC電源値を渡し、アクション側がアイコンの表示を決めます。
    /// アイコンのクリックはボタン変化アクションへ EEventCode.OnClicked で通知します。
    /// </remarks>
    public class FaderToolBarIcons : FaderCtrlHost
    {
        /// <summary>
        /// 更新間隔（ミリ秒）
        /// </summary>
        private const int REFRESH_INTERVAL = 100;

        /// <summary>
        /// 唯一のインスタンス
        /// </summary>
        private static FaderToolBarIcons poInstance;

        /// <summary>
        /// インスタンス生成の排他
        /// </summary>
        private static readonly object poLock = new object();

        #region アイコン

        /// <summary>アラーム</summary>
        public IconCtrl bar_alarm;
        /// <summary>AFL/PFL</summary>
        public IconCtrl bar_apfl;
        /// <summary>パネルロック</summary>
        public IconCtrl bar_lock;
        /// <summary>オシレーター</summary>
        public IconCtrl bar_osc;
        /// <summary>トークバック</summary>
        public IconCtrl bar_tb;
        /// <summary>AC電源</summary>
        public ValueCtrl bar_AcPower;
        /// <summary>DC電源（電池残量）</summary>
        public PowerCtrl bar_DcPower;
        /// <summary>同期</summary>
        public ValueCtrl bar_sync;
        /// <summary>稼働中のDSP</summary>
        public ValueCtrl bar_dsp;
        /// <summary>カスケード</summary>
        public ValueCtrl bar_cascade;

        #endregion

        /// <summary>
        /// 更新アクション（AC電源値、DC電源値）
        /// </summary>
        private Action<ushort, ushort> poRefreshAction;

        /// <summary>
        /// ボタン変化アクション（イベント、アイコンの番号、状態）
        /// </summary>
        private Action<EEventCode, int, byte> poButtonChangeAction;

        /// <summary>
        /// 最新のAC/DC電源値（通信スレッドから書かれる）
        /// </summary>
        private volatile ushort pusAcPower;
        private volatile ushort pusDcPower;

        /// <summary>
        /// 更新タイマー
        /// </summary>
        private Timer poRefreshTimer;

        /// <summary>
        /// 唯一のインスタンスを取得します（無ければ作る）。
        /// </summary>
        public static FaderToolBarIcons GetFaderToolBarCtrl()
        {
            // The lock stops two threads that call at once from each building an instance. A
            // disposed instance is replaced, so a caller after disposal gets a new strip rather
            // than a disposed control.
            lock (poLock)
            {
                if (poInstance == null || poInstance.IsDisposed) { poInstance = new FaderToolBarIcons(); }
                return poInstance;
            }
        }

        /// <summary>
        /// コンストラクタ（GetFaderToolBarCtrlから）
        /// </summary>
        private FaderToolBarIcons()
        {
            Size = new Size(680, 24);
            // Every part below is created with rootPanel as its panel, which registers it as a
            // child; the root panel draws them in creation order and hit-tests them in reverse.
            rootPanel = new RootPanelCtrl(this, null, "FaderToolBarIcons", new Rectangle(0, 0, 680, 24), EUserControlID.UCI_FaderToolBarIcons);

            // The numbers 0 to 4 here, and 5 for the DC battery, are the indexes these parts pass
            // to OnButtonChange when clicked; the plain value boxes take no index and report no
            // clicks.
            bar_alarm = new IconCtrl(this, rootPanel, "bar_alarm", new Rectangle(2, 2, 52, 20), 0, "ALARM");
            bar_apfl = new IconCtrl(this, rootPanel, "bar_apfl", new Rectangle(58, 2, 52, 20), 1, "A/PFL");
            bar_lock = new IconCtrl(this, rootPanel, "bar_lock", new Rectangle(114, 2, 44, 20), 2, "LOCK");
            bar_osc = new IconCtrl(this, rootPanel, "bar_osc", new Rectangle(162, 2, 40, 20), 3, "OSC");
            bar_tb = new IconCtrl(this, rootPanel, "bar_tb", new Rectangle(206, 2, 36, 20), 4, "TB");

            // Each caption sits just left of its value box, and the row ends at x = 678, inside
            // the 680-pixel width.
            Caption("AC", new Rectangle(248, 2, 20, 20));
            bar_AcPower = new ValueCtrl(this, rootPanel, "bar_AcPower", new Rectangle(268, 2, 32, 20), EStyleCode.SC_StaticWhite, EStyleCode.SC_StaticWhite, "---");
            Caption("DC", new Rectangle(304, 2, 20, 20));
            bar_DcPower = new PowerCtrl(this, rootPanel, "bar_DcPower", new Rectangle(326, 2, 48, 20), 5);
            Caption("SYNC", new Rectangle(380, 2, 34, 20));
            bar_sync = new ValueCtrl(this, rootPanel, "bar_sync", new Rectangle(414, 2, 50, 20), EStyleCode.SC_StaticWhite, EStyleCode.SC_StaticWhite, "INT");
            Caption("DSP", new Rectangle(468, 2, 28, 20));
            bar_dsp = new ValueCtrl(this, rootPanel, "bar_dsp", new Rectangle(496, 2, 66, 20), EStyleCode.SC_StaticWhite, EStyleCode.SC_StaticWhite, "");
            Caption("CASCADE", new Rectangle(566, 2, 56, 20));
            bar_cascade = new ValueCtrl(this, rootPanel, "bar_cascade", new Rectangle(622, 2, 56, 20), EStyleCode.SC_StaticWhite, EStyleCode.SC_StaticWhite, "");

            // This is the Windows Forms timer, so Tick runs on the UI thread; it stays stopped
            // until SetRefreshAction passes a delegate.
            poRefreshTimer = new Timer();
            poRefreshTimer.Interval = REFRESH_INTERVAL;
            poRefreshTimer.Tick += (sender, e) =>
            {
                // The field is read once into a local, so the null check and the call use the same
                // delegate even if it is replaced in between.
                Action<ushort, ushort> action = poRefreshAction;
                if (action != null) { action(pusAcPower, pusDcPower); }
            };
        }

        /// <summary>
        /// 灰色の見出し文字を置きます。
        /// </summary>
        private void Caption(string text, Rectangle rect)
        {
            // The caption is kept in no field; the root panel's child list holds it, so it is
            // drawn like any other part.
            new ValueCtrl(this, rootPanel, "caption", rect, EStyleCode.SC_MeterLabelGray, EStyleCode.SC_MeterLabelGray, text);
        }

        /// <summary>
        /// 更新アクションを設定し、定期更新を始めます（UIスレッドから呼ぶ）。
        /// </summary>
        /// <param name="action">更新アクション（AC電源値、DC電源値）</param>
        public void SetRefreshAction(Action<ushort, ushort> action)
        {
            poRefreshAction = action;
            // A null delegate stops the timer, so ticks never run with nothing to call; a non-null
            // one starts it, or keeps it running, at 100 ms.
            poRefreshTimer.Enabled = action != null;
        }

        /// <summary>
        /// アイコンがクリックされた時のアクションを設定します。
        /// </summary>
        /// <param name="action">ボタン変化アクション（イベント、アイコンの番号、状態）</param>
        public void SetButtonChangeAction(Action<EEventCode, int, byte> action)
        {
            poButtonChangeAction = action;
        }

        /// <summary>
        /// コンソールから受けたAC/DC電源値を覚えます（次の更新で更新アクションへ渡す）。どのスレッドからも呼べます。
        /// </summary>
        /// <param name="acPower">AC電源のA/D値</param>
        /// <param name="dcPower">DC電源のA/D値</param>
        public void SetAcDcPowerValue(ushort acPower, ushort dcPower)
        {
            // The values are only stored and nothing is drawn here; the next tick passes whatever
            // pair is stored then, so several calls between ticks leave only the last.
            pusAcPower = acPower;
            pusDcPower = dcPower;
        }

        /// <summary>
        /// アイコンのクリックをボタン変化アクションへ渡します。
        /// </summary>
        public override void OnButtonChange(EEventCode evt, int index, byte onOff)
        {
            // The delegate is read once, as in the timer; with no delegate set, clicks are
            // dropped.
            Action<EEventCode, int, byte> action = poButtonChangeAction;
            if (action != null) { action(evt, index, onOff); }
        }

        /// <summary>
        /// 破棄時に更新タイマーを止めます。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Stopping the timer on dispose keeps Tick from calling the refresh delegate for a
            // disposed control.
            if (disposing) { poRefreshTimer.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
