/*
 * Builds and runs a mixer control form with four sub-screens, and switches which panel is visible
 * and which receive list handles incoming console parameters. OnStartup builds the receive lists,
 * the OSC/TB controls and the meter manager, then shows the mixer page. OnShutdown and OnClosed
 * both stop meter notifications through the shared AppStatus values. A received parameter goes
 * through OnReceivedParam to the handler keyed by its column kind in the dictionary of the page
 * being shown. The group/meter handlers redraw that whole page from the scene tables on the UI
 * thread. User changes to OSC frequency, OSC trim and TB level are shown locally and sent as
 * single-value update commands unless the connection is offline.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Controls.Fader;
using MixingConsole.Data;
using MixingConsole.FrameWork;

namespace MixingConsole.HostApp.DownMix
{
    /// <summary>
    /// DownMixコントロールパネル：生成、サブ画面の切替、受信パラメータの表示更新、OSC/TBの操作
    /// </summary>
    /// <remarks>
    /// The panel has the sub-screens of MixMenuIndex: the mixer page with the fader meters of the
    /// local and rack faders (MeterViewManager), the group / meter page (fader cut groups, VCA
    /// moving fader, meter peak hold) and the OSC/TB page. Each page is drawn from the tables;
    /// a parameter update from the console is handed to OnReceivedParam, which runs the handler
    /// its page's receive list registers for the parameter's column kind.
    /// </remarks>
    public partial class frmDownMix
    {
        #region 定数

        /// <summary>
        /// ボタン行の数（OSC/TBの各ボタン種別、受信のオフセット0～7）
        /// </summary>
        private const int OSC_TB_ROW_MAX = 8;

        /// <summary>
        /// 1行のボタン数（受信データの1ビットに1つ）
        /// </summary>
        private const int OSC_TB_BIT_MAX = 8;

        /// <summary>
        /// ボタン種別ごとの見出し
        /// </summary>
        private static readonly string[] OSC_TB_GROUP_NAME = { "OSC DESTINATION SELECT", "OSC PRESET", "TB PRESET 1", "TB PRESET 2" };

        /// <summary>
        /// ボタン行の見出し（受信のオフセット順）。空の行は受信されないので作らない。
        /// </summary>
        private static readonly string[] OSC_TB_ROW_NAME = { "M1", "M2", "", "", "SUM", "MONI", "ROW 7", "R" };

        /// <summary>
        /// パラメータの列種別：OSCトリム、TBレベル
        /// </summary>
        private const uint COLUMN_OSC_TRIM = 0x0B010007u;
        /// <summary>
        /// Both column kinds are used in two directions: as keys in the OSC/TB receive list, and as
        /// the column kind SendParam puts in the outgoing update. Changing one here changes both.
        /// </summary>
        private const uint COLUMN_TB_LEVEL = 0x0B020001u;

        #endregion

        #region フィールド

        /// <summary>
        /// 受信データで表示を更新している間true（ラジオボタンの変更をユーザー操作として扱わない）
        /// </summary>
        private bool bMenu_GroupMeter_EventMask = false;

        /// <summary>
        /// 受信データでOSC/TBの表示を更新している間true
        /// </summary>
        private bool bMenu_OscTb_EventMask = false;

        /// <summary>
        /// フェーダーカットグループのラジオボタン [グループ - 1][値（0:OFF, 1:ON）]
        /// </summary>
        private RadioButton[][] oRb_Menu_GroupMeter_Fader_Cut;

        /// <summary>
        /// VCAムービングフェーダーのラジオボタン [値（0:OFF, 1:ON）]
        /// </summary>
        private RadioButton[] oRb_Menu_GroupMeter_VCA_Moving;

        /// <summary>
        /// OSC周波数のコンボボックス（OSC 1～6）
        /// </summary>
        private ComboBox[] oCb_Menu_OscTb_FreqList = new ComboBox[NT110DspComMngTbl.OscFrequency.SIZE];

        /// <summary>
        /// OSC周波数の列種別（oCb_Menu_OscTb_FreqList と同じ並び）
        /// </summary>
        private uint[] uiMenu_OscTb_Freq_ColumIDList = new uint[NT110DspComMngTbl.OscFrequency.SIZE];

        /// <summary>
        /// OSC/TBのボタン [OSC_TB_ButtonID][行（受信のオフセット）][ビット]
        /// </summary>
        private Button[][][] btnMenu_OscTbList;

        /// <summary>
        /// エンコーダー操作中はtrue（操作中に受信した値でつまみを動かさない）
        /// </summary>
        private bool bMenu_OscTb_EncOscTrimMoving = false;
        /// <summary>
        /// Same rule as the trim flag, for the TB level encoder. Its start-moving event sets it,
        /// its finish-moving event clears it, and it is checked before a console value may move the
        /// knob.
        /// </summary>
        private bool bMenu_OscTb_EncTBLevelMoving = false;

        /// <summary>
        /// 表示中のサブ画面
        /// </summary>
        private MixMenuIndex enShowingMenu = MixMenuIndex.Mixer;

        /// <summary>
        /// ミキサー画面のフェーダーメーター
        /// </summary>
        private MeterViewManager poMeterViewManager;

        /// <summary>
        /// サブ画面のパネル（MixMenuIndex順）
        /// </summary>
        private Panel[] pnlSubScreenList;

        #endregion

        #region 生成

        /// <summary>
        /// frmDownMixのコンストラクタです。
        /// </summary>
        public frmDownMix()
        {
            // The designer controls must exist first, because every following step takes
            // references to them.
            InitializeComponent();
            // ShowSubScreen relies on this order: panel i is shown when the menu index cast to int
            // equals i. Mixer, Monitor, GroupMeter and OscTb must keep these positions.
            this.pnlSubScreenList = new Panel[] { this.pnlMixer, this.pnlMonitor, this.pnlGroupMeter, this.pnlOscTb };
            // Index 0 is OFF and 1 is ON, matching the value SetChecked receives from the
            // moving-fader byte of the fader group table.
            this.oRb_Menu_GroupMeter_VCA_Moving = new RadioButton[] { this.rbtVcaMovingOff, this.rbtVcaMovingOn };
            // The cut-group radio rows are built in the constructor, so the array exists before
            // any page can be shown.
            Menu_GroupMeter_init();
        }

        #endregion

        #region フレームワークインターフェース実装

        /// <summary>
        /// 起動時の処理：受信リストとページを作り、ミキサー画面を表示します。
        /// </summary>
        protected override ApplicationResult OnStartup()
        {
            try
            {
                // Receive lists are built before any page is shown, so OnReceivedParam can find a
                // dictionary for the page that becomes visible.
                Menu_GroupMete_InitParamRecvList();
                Menu_OscTb_init();
                // This runs after Menu_OscTb_init because the frequency combo array starts out
                // with null entries. This step reads Items on each entry, so the combo boxes must
                // already be in place.
                Menu_OscTb_init_FreqItems();

                // The meter manager draws into the mixer page's meter panel. It is created and
                // initialised before ActiveMix turns meter notifications on.
                this.poMeterViewManager = new MeterViewManager(this.pnlMixerMeter);
                this.poMeterViewManager.Init();
                // Meter notifications are passed on only while a mix screen runs.
                AppStatus.ActiveMix = true;

                // Showing the mixer page also sets enShowingMenu, which picks the receive list for
                // every later parameter update.
                ShowSubScreen(MixMenuIndex.Mixer);
            }
            catch (Exception ex)
            {
                // Any failure in the steps above ends up here. The base startup is skipped and
                // ERROR_RETRY is returned, and whatever part of the set-up already ran stays in
                // place.
                McMessageBox.Error("Failed to initialization of Mixer Form.",
                                    MixingConsole.Common.Properties.Resources.CAPTION_ERROR, ex);
                return ApplicationResult.ERROR_RETRY;
            }
            return base.OnStartup();
        }

        /// <summary>
        /// 終了時の処理：メーター通知を止めます。
        /// </summary>
        protected override ApplicationResult OnShutdown()
        {
            // Shutdown and closing both call StopMeter, so meter notifications stop whichever way
            // the form ends. Running it twice only writes the same values again.
            StopMeter();
            return base.OnShutdown();
        }

        /// <summary>
        /// 閉じられた時もメーター通知を止めます（×ボタン・Closeボタン）。
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            StopMeter();
            base.OnClosed(e);
        }

        #endregion

        #region サブ画面

        /// <summary>
        /// サブ画面を切り替え、そのページをテーブルから表示し直します。
        /// </summary>
        private void ShowSubScreen(MixMenuIndex enIndex)
        {
            // This is stored first because OnReceivedParam reads it to choose the handler
            // dictionary.
            this.enShowingMenu = enIndex;
            // Exactly one panel stays visible, chosen by its position in pnlSubScreenList.
            for (int i = 0; i < this.pnlSubScreenList.Length; i++)
            {
                this.pnlSubScreenList[i].Visible = (i == (int)enIndex);
            }
            // Only three menu buttons are highlighted, and each Tag must hold a MixMenuIndex or
            // the cast throws. With enIndex Monitor, all three show the OFF colour.
            foreach (Button oButton in new Button[] { this.btnMenu_Mixer, this.btnMenu_GroupMeter, this.btnMenu_OscTb })
            {
                oButton.BackColor = ((MixMenuIndex)oButton.Tag == enIndex) ? ButtonBackColor_ON : ButtonBackColor_OFF;
            }
            // The group/meter and OSC/TB pages are redrawn from the tables on every switch. While
            // another page was showing, their updates went to a different receive list and were
            // not displayed.
            switch (enIndex)
            {
                case MixMenuIndex.GroupMeter:
                    Menu_GroupMeter_Show_Group();
                    Menu_GroupMeter_Show_Meter();
                    break;
                case MixMenuIndex.OscTb:
                    Menu_OscTb_Show_All();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// コンソールから受けたパラメータ更新を、表示中のページの受信リストの処理へ渡します。
        /// </summary>
        /// <param name="oParam">受信したパラメータ</param>
        public void OnReceivedParam(CommCommonParam oParam)
        {
            Dictionary<uint, Action<CommCommonParam>> oList;
            // The page being shown decides which dictionary is searched. Mixer, and any value not
            // listed, uses the general list.
            switch (this.enShowingMenu)
            {
                case MixMenuIndex.GroupMeter:
                    oList = Menu_GroupMeter_OnReceivedParamDestributeList;
                    break;
                case MixMenuIndex.OscTb:
                    oList = Menu_OscTb_OnReceivedParamDestributeList;
                    break;
                case MixMenuIndex.Monitor:
                    oList = Menu_Monitor_OnReceivedParamDestributeList;
                    break;
                default:
                    oList = OnReceivedParamDestributeList;
                    break;
            }
            Action<CommCommonParam> oHandler;
            // Nothing happens for a null parameter, a list not yet built, or a column kind the
            // list does not hold. A known kind runs its handler directly on the calling thread.
            if (oParam != null && oList != null && oList.TryGetValue(oParam.ColumnKind, out oHandler))
            {
                oHandler(oParam);
            }
        }

        /// <summary>
        /// メーター通知を止めます。
        /// </summary>
        private void StopMeter()
        {
            // Turning ActiveMix off stops meter notifications from being passed on, and the meter
            // view notify callback is cleared as well.
            AppStatus.ActiveMix = false;
            AppStatus.meterViewNotifyOp = null;
        }

        #endregion

        #region GROUP / METER

        /// <summary>
        /// フェーダーカットグループの行（グループ1～16、OFF/ON）を作ります。
        /// The buttons show the console's state; they are set from the tables only.
        /// </summary>
        private void Menu_GroupMeter_init()
        {
            // The number of cut-group rows comes from the fader group table constant. Show_Group
            // later reads the table's byCutGroup array with the same indexes.
            int iGroupMax = NT110FaderGroupMngTbl.FADER_GROUP_MAX;
            this.oRb_Menu_GroupMeter_Fader_Cut = new RadioButton[iGroupMax][];
            // Layout is suspended while the rows are added, then resumed without forcing a layout
            // pass.
            this.grpFaderCut.SuspendLayout();
            for (int iGroup = 0; iGroup < iGroupMax; iGroup++)
            {
                // Each group gets its own panel because radio buttons in one container uncheck
                // each other; otherwise checking one group's button would clear every other group.
                // Rows are 32 pixels apart, so iGroup 2 sits at y = 20 + 64 = 84.
                Panel oRow = new Panel();
                oRow.Location = new Point(10, 20 + iGroup * 32);
                oRow.Size = new Size(280, 30);
                oRow.Name = "pnlFaderCut" + (iGroup + 1);

                Label oName = new Label();
                oName.Location = new Point(0, 6);
                oName.Size = new Size(100, 20);
                oName.Text = "GROUP " + (iGroup + 1);
                oRow.Controls.Add(oName);

                // Index 0 is the OFF button and index 1 the CUT button, so a table byte of 0 or 1
                // selects the button directly in SetChecked.
                this.oRb_Menu_GroupMeter_Fader_Cut[iGroup] = new RadioButton[2];
                for (int iValue = 0; iValue < 2; iValue++)
                {
                    RadioButton oRb = new RadioButton();
                    // Within the row, OFF sits at x = 110 and CUT at x = 190.
                    oRb.Location = new Point(110 + iValue * 80, 3);
                    oRb.Size = new Size(70, 24);
                    oRb.Text = (iValue == 0) ? "OFF" : "CUT";
                    oRb.Name = string.Format("rbtFaderCut{0}_{1}", iGroup + 1, iValue);
                    oRow.Controls.Add(oRb);
                    this.oRb_Menu_GroupMeter_Fader_Cut[iGroup][iValue] = oRb;
                }
                this.grpFaderCut.Controls.Add(oRow);
            }
            this.grpFaderCut.ResumeLayout(false);
        }

        /// <summary>
        /// フェーダーカットグループとVCAムービングフェーダーをテーブルから表示します。
        /// </summary>
        private void Menu_GroupMeter_Show_Group()
        {
            // The finally block clears the mask even if reading the table throws, so later user
            // changes are not ignored.
            this.bMenu_GroupMeter_EventMask = true;
            try
            {
                NT110FaderGroupMngTbl oTbl = TableData.MainProgramData.Scene.C3_FaderGroupMngTable;
                // Each row reads the cut-group byte at the same index. 0 checks OFF, 1 checks CUT,
                // and any other value leaves both unchecked.
                for (int iGroup = 0; iGroup < this.oRb_Menu_GroupMeter_Fader_Cut.Length; iGroup++)
                {
                    SetChecked(this.oRb_Menu_GroupMeter_Fader_Cut[iGroup], oTbl.byCutGroup[iGroup]);
                }
                // The moving-fader byte selects OFF (0) or ON (1) in the same way.
                SetChecked(this.oRb_Menu_GroupMeter_VCA_Moving, oTbl.byMovingFader);
            }
            finally
            {
                this.bMenu_GroupMeter_EventMask = false;
            }
        }

        /// <summary>
        /// メーターのピークホールド時間とリリース時間をテーブルから表示し、メーターに反映します。
        /// </summary>
        private void Menu_GroupMeter_Show_Meter()
        {
            this.bMenu_GroupMeter_EventMask = true;
            try
            {
                byte byHold = TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oConsoleSetting.byPeakHoldTime;
                byte byRelease = TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oConsoleSetting.byPeakReleaseTime;
                foreach (RadioButton oRb in new RadioButton[] { this.rbtPeakHoldTime0, this.rbtPeakHoldTime1, this.rbtPeakHoldTime2,
                                                                 this.rbtPeakHoldTime3, this.rbtPeakHoldTime4, this.rbtPeakHoldTime5 })
                {
                    // Each hold-time button carries its value as a string Tag. With byHold 3, only
                    // the button tagged "3" is checked; a value with no matching Tag leaves all
                    // six unchecked.
                    oRb.Checked = ((string)oRb.Tag == byHold.ToString());
                }
                // FaderStrip takes the release time as (value + 1) x 0.5 s.
                this.lblPeakRelease.Text = string.Format("PEAK RELEASE : {0:0.0} sec", (byRelease + 1) * 0.5);
                // Release comes first and hold second in this call. The label above shows, for
                // byRelease 3, (3 + 1) x 0.5 = "2.0 sec".
                FaderStrip.SetMeterPeakTime(byRelease, byHold);
            }
            finally
            {
                this.bMenu_GroupMeter_EventMask = false;
            }
        }

        /// <summary>
        /// 値に当たるラジオボタンだけをチェックします（範囲外の値ならどれもチェックしない）。
        /// </summary>
        private static void SetChecked(RadioButton[] aoRb, byte byValue)
        {
            // Button i is checked only when i equals byValue, and setting the others to false
            // clears any old check. With two buttons and byValue 2, none is checked.
            for (int i = 0; i < aoRb.Length; i++)
            {
                aoRb[i].Checked = (i == byValue);
            }
        }

        /// <summary>
        /// サブ画面メニューボタン
        /// </summary>
        private void btnMenu_Click(object sender, EventArgs e)
        {
            Button oButton = sender as Button;
            // A sender that is not a button, or whose Tag is not a MixMenuIndex, is ignored.
            if (oButton != null && oButton.Tag is MixMenuIndex)
            {
                ShowSubScreen((MixMenuIndex)oButton.Tag);
            }
        }

        #region 受信時のGroupMeter各要素の表示更新

        // The parameters below are shown on the group / meter page; the page is drawn again from
        // the tables, which the console's update has already changed.

        /// <summary>ParamID=0x01000007受信時の通知</summary>
        public void OnRecvParam_0x01000007(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_0x01000007); }
        /// <summary>ParamID=0x0A010001受信時の通知</summary>
        public void OnRecvParam_0A010001(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_0A010001); }
        /// <summary>ParamID=0x0E010004受信時の通知</summary>
        public void OnRecvParam_0E010004(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_0E010004); }
        /// <summary>ParamID=0x0E01000D受信時の通知</summary>
        public void OnRecvParam_0E01000D(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_0E01000D); }
        /// <summary>ParamID=0x0E01000E受信時の通知</summary>
        public void OnRecvParam_0E01000E(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_0E01000E); }
        /// <summary>ParamID=0x0E01000F受信時の通知</summary>
        public void OnRecvParam_0E01000F(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_0E01000F); }
        /// <summary>ParamID=0x0E010014受信時の通知</summary>
        public void OnRecvParam_0E010014(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_0E010014); }
        /// <summary>ParamID=0x0F03000B受信時の通知</summary>
        public void OnRecvParam_0F03000B(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_0F03000B); }
        /// <summary>ParamID=0xFF010001受信時の通知</summary>
        public void OnRecvParam_FF010001(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_FF010001); }
        /// <summary>ParamID=0xFF010002受信時の通知</summary>
        public void OnRecvParam_FF010002(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_FF010002); }
        /// <summary>ParamID=0xFF010003受信時の通知</summary>
        public void OnRecvParam_FF010003(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_FF010003); }
        /// <summary>ParamID=0xFF010004受信時の通知</summary>
        public void OnRecvParam_FF010004(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_FF010004); }
        /// <summary>ParamID=0xFF010005受信時の通知</summary>
        public void OnRecvParam_FF010005(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_FF010005); }
        /// <summary>ParamID=0xFF010006受信時の通知</summary>
        public void OnRecvParam_FF010006(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_FF010006); }
        /// <summary>ParamID=0xFF010007受信時の通知</summary>
        public void OnRecvParam_FF010007(CommCommonParam oParam) { Menu_GroupMeter_Refresh(oParam, this.OnRecvParam_FF010007); }

        /// <summary>
        /// グループ/メーター画面をテーブルから表示し直します（UIスレッドで）。
        /// </summary>
        private void Menu_GroupMeter_Refresh(CommCommonParam oParam, Action<CommCommonParam> oSelf)
        {
            // Receive handlers may run off the UI thread. Each one passes itself as oSelf, so
            // Invoke runs that same handler again on the UI thread, where this check is false.
            // Invoke waits until that run ends.
            if (this.InvokeRequired)
            {
                this.Invoke(oSelf, new object[] { oParam });
                return;
            }
            // The parameter itself is not read: any of the listed kinds redraws both the group
            // part and the meter part from the tables.
            Menu_GroupMeter_Show_Group();
            Menu_GroupMeter_Show_Meter();
        }

        #endregion

        #endregion

        #region OSC / TB

        /// <summary>
        /// OSC/TB 用 受信配信リスト初期化
        /// </summary>
        private void Menu_OscTb_InitParamRecvList()
        {
            // Each call replaces any earlier dictionary with a new one. Dictionary.Add throws on a
            // repeated key, so each column kind may appear only once below.
            Menu_OscTb_OnReceivedParamDestributeList = new Dictionary<uint, Action<CommCommonParam>>();

            // Each key is a received column kind, and each value is the handler OnReceivedParam
            // runs for it while the OSC/TB page is shown.
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000001u, this.Menu_OscTb_OnRecvParam_0x0A000001);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000002u, this.Menu_OscTb_OnRecvParam_0x0A000002);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000003u, this.Menu_OscTb_OnRecvParam_0x0A000003);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000004u, this.Menu_OscTb_OnRecvParam_0x0A000004);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000009u, this.Menu_OscTb_OnRecvParam_0x0A000009);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A00000Au, this.Menu_OscTb_OnRecvParam_0x0A00000A);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A00000Bu, this.Menu_OscTb_OnRecvParam_0x0A00000B);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A00000Cu, this.Menu_OscTb_OnRecvParam_0x0A00000C);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A00000Du, this.Menu_OscTb_OnRecvParam_0x0A00000D);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A00000Eu, this.Menu_OscTb_OnRecvParam_0x0A00000E);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A00000Fu, this.Menu_OscTb_OnRecvParam_0x0A00000F);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000010u, this.Menu_OscTb_OnRecvParam_0x0A000010);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000011u, this.Menu_OscTb_OnRecvParam_0x0A000011);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000012u, this.Menu_OscTb_OnRecvParam_0x0A000012);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000013u, this.Menu_OscTb_OnRecvParam_0x0A000013);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000014u, this.Menu_OscTb_OnRecvParam_0x0A000014);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000015u, this.Menu_OscTb_OnRecvParam_0x0A000015);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000016u, this.Menu_OscTb_OnRecvParam_0x0A000016);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000017u, this.Menu_OscTb_OnRecvParam_0x0A000017);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0A000018u, this.Menu_OscTb_OnRecvParam_0x0A000018);

            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0B010001u, this.Menu_OscTb_OnRecvParam_0B010001);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0B010002u, this.Menu_OscTb_OnRecvParam_0B010002);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0B010003u, this.Menu_OscTb_OnRecvParam_0B010003);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0B010004u, this.Menu_OscTb_OnRecvParam_0B010004);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0B010005u, this.Menu_OscTb_OnRecvParam_0B010005);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0B010006u, this.Menu_OscTb_OnRecvParam_0B010006);
            Menu_OscTb_OnReceivedParamDestributeList.Add(COLUMN_OSC_TRIM, this.Menu_OscTb_OnRecvParam_0B010007);
            Menu_OscTb_OnReceivedParamDestributeList.Add(COLUMN_TB_LEVEL, this.Menu_OscTb_OnRecvParam_0B020001);

            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0C030008u, this.Menu_OscTb_OnRecvParam_0x0C030008);
            Menu_OscTb_OnReceivedParamDestributeList.Add(0x0C030009u, this.Menu_OscTb_OnRecvParam_0x0C030009);
        }

        /// <summary>
        /// ボタン初期化(OSC/TB)：ボタン種別ごとに、行（M1, M2, SUM, MONI ...）ごとに8ビット分のボタンを作ります。
        /// The buttons show the console's state; the TB preset rows 7 and R exist only for the
        /// talkback presets, as only those are received.
        /// </summary>
        private void Menu_OscTb_init_Button()
        {
            // This runs only once: when the buttons already exist, later calls leave them and
            // their colours as they are.
            if (this.btnMenu_OscTbList != null)
            {
                return;
            }
            // There is one group box per OSC_TB_ButtonID value. The loop uses the group index both
            // as the enum value cast to int and as the index into OSC_TB_GROUP_NAME, so the enum
            // values must run from 0 without gaps and the name array needs an entry for each.
            int iGroupMax = Enum.GetValues(typeof(OSC_TB_ButtonID)).Length;
            this.btnMenu_OscTbList = new Button[iGroupMax][][];
            this.pnlOscTbButtons.SuspendLayout();
            for (int iGroup = 0; iGroup < iGroupMax; iGroup++)
            {
                // Only the two TB preset groups get rows 7 and R.
                bool bTb = (iGroup == (int)OSC_TB_ButtonID.TB_Preset1 || iGroup == (int)OSC_TB_ButtonID.TB_Preset2);
                GroupBox oBox = new GroupBox();
                oBox.Text = OSC_TB_GROUP_NAME[iGroup];
                oBox.Name = "grpOscTb" + iGroup;
                oBox.Width = 400;

                this.btnMenu_OscTbList[iGroup] = new Button[OSC_TB_ROW_MAX][];
                int iTop = 18;
                for (int iRow = 0; iRow < OSC_TB_ROW_MAX; iRow++)
                {
                    // Rows 2 and 3 have empty names and are never built, and OSC groups also skip
                    // rows 6 and 7. So OSC groups get M1, M2, SUM and MONI, and TB groups add ROW
                    // 7 and R.
                    bool bUsed = OSC_TB_ROW_NAME[iRow] != string.Empty && (bTb || iRow < 6);
                    // An unused row still gets an array, of length zero. Indexing any received
                    // offset from 0 to 7 therefore finds no null row, and loops over an unused row
                    // do nothing.
                    this.btnMenu_OscTbList[iGroup][iRow] = new Button[bUsed ? OSC_TB_BIT_MAX : 0];
                    if (!bUsed)
                    {
                        continue;
                    }
                    Label oName = new Label();
                    oName.Location = new Point(8, iTop + 5);
                    oName.Size = new Size(40, 18);
                    oName.Text = OSC_TB_ROW_NAME[iRow];
                    oBox.Controls.Add(oName);
                    for (int iBit = 0; iBit < OSC_TB_BIT_MAX; iBit++)
                    {
                        Button oButton = new Button();
                        // The buttons are disabled: they only display state and take no clicks.
                        oButton.Enabled = false;
                        oButton.FlatStyle = FlatStyle.Flat;
                        oButton.BackColor = OSC_TB_ButtonBackColor_OFF;
                        // Bit buttons are 43 pixels apart, so iBit 7 starts at x = 48 + 301 = 349.
                        oButton.Location = new Point(48 + iBit * 43, iTop);
                        oButton.Size = new Size(40, 26);
                        oButton.Text = (iBit + 1).ToString();
                        oButton.Name = string.Format("btnOscTb{0}_{1}_{2}", iGroup, iRow, iBit);
                        // The Tag holds the single bit this button reflects: iBit 0 gives 0x01 and
                        // iBit 7 gives 0x80. The display code tests received bytes against it.
                        oButton.Tag = new MIX_Menu_OscTb_Button { BitPattern = (byte)(1 << iBit) };
                        oBox.Controls.Add(oButton);
                        this.btnMenu_OscTbList[iGroup][iRow][iBit] = oButton;
                    }
                    // iTop moves down only for rows that are built, so unused rows leave no gap.
                    iTop += 30;
                }
                // Box height follows the built rows. Four rows give iTop = 18 + 4 x 30 = 138 and a
                // height of 144, while the TB boxes with six rows get 204.
                oBox.Height = iTop + 6;
                this.pnlOscTbButtons.Controls.Add(oBox);
            }
            this.pnlOscTbButtons.ResumeLayout(false);
        }

        /// <summary>
        /// OSC周波数のコンボボックスに選択肢（周波数の設定値）を入れます。
        /// </summary>
        private void Menu_OscTb_init_FreqItems()
        {
            // Each combo's position in this array is its OSC number. Its items are added in
            // iFrequencyValueArray order, so the item index equals the array index, which
            // cbOSCFreq_SelectedIndexChanged relies on.
            foreach (ComboBox oCb in this.oCb_Menu_OscTb_FreqList)
            {
                // A combo that already has items is skipped, so calling this twice adds no
                // duplicates.
                if (oCb.Items.Count != 0)
                {
                    continue;
                }
                foreach (int iValue in iFrequencyValueArray)
                {
                    oCb.Items.Add(iValue.ToString());
                }
            }
        }

        /// <summary>
        /// OSC/TBページ全体をテーブルから表示します。
        /// </summary>
        private void Menu_OscTb_Show_All()
        {
            // Each button group is drawn from its own byte array in the audition table, with byte
            // i going to button row i.
            NT110AuditionMngTbl oAudition = TableData.MainProgramData.Scene.C5_AuditionMngTable;
            Menu_OscTb_Show_Button_Sub(OSC_TB_ButtonID.OSC_DestinationSelect, oAudition.byOscSel.ToArray());
            Menu_OscTb_Show_Button_Sub(OSC_TB_ButtonID.OSC_PresetSetting, oAudition.byOscPresetSet1.ToArray());
            Menu_OscTb_Show_Button_Sub(OSC_TB_ButtonID.TB_Preset1, oAudition.byTbPresetSet1.ToArray());
            Menu_OscTb_Show_Button_Sub(OSC_TB_ButtonID.TB_Preset2, oAudition.byTbPresetSet2.ToArray());
            // There is one call per frequency combo, by position.
            for (int i = 0; i < this.oCb_Menu_OscTb_FreqList.Length; i++)
            {
                Menu_OscTb_OnRecvParam_0B010001_0B010006(i);
            }
            Menu_OscTb_OnRecvParam_0x0C030008(null);
            // Trim and TB level are redisplayed from the value their label already shows, with
            // bSend false, so nothing is sent. A label text not found in the list gives position
            // 0.
            Menu_OscTb_EncOscTrim_SetValue(false, this.encOSCTrim.enc_encoder == null ? 0 : GetEncoderValue(this.lblOscTrimValue, NT110Param.ParameD2_1List));
            Menu_OscTb_EncTBLevel_SetValue(false, GetEncoderValue(this.lblTbLevelValue, NT110Param.ParameD2_3List));
        }

        /// <summary>
        /// 表示中の値の位置（未表示なら0）
        /// </summary>
        private static int GetEncoderValue(Label oLabel, string[] asList)
        {
            // Looks up the label text in the list. With the label showing asList[4] the result is
            // 4, and an empty or unknown text gives 0 rather than -1.
            int iIndex = Array.IndexOf(asList, oLabel.Text);
            return (iIndex < 0) ? 0 : iIndex;
        }

        /// <summary>
        /// ボタン種別の全行を表示します：行 i のボタンは、そのビットが abyRows[i] で立っていれば点灯。
        /// </summary>
        private void Menu_OscTb_Show_Button_Sub(OSC_TB_ButtonID enOSC_TB_ButtonID, byte[] abyRows)
        {
            // Row i of the group's buttons takes byte i of abyRows. The loop stops at the shorter
            // of the two, so extra bytes or extra rows are left untouched.
            Button[][] aoRows = this.btnMenu_OscTbList[(int)enOSC_TB_ButtonID];
            for (int iRow = 0; iRow < aoRows.Length && iRow < abyRows.Length; iRow++)
            {
                foreach (Button x in aoRows[iRow])
                {
                    // Zero-length rows give no buttons, and entries without a bit Tag are passed
                    // over.
                    if (x == null || !(x.Tag is MIX_Menu_OscTb_Button)) continue;
                    byte byBitPattern = ((MIX_Menu_OscTb_Button)x.Tag).BitPattern;
                    // A button lights when its bit is set in the row byte. With abyRows[iRow] =
                    // 0x05, buttons 1 and 3 are ON and the rest OFF.
                    x.BackColor = ((byBitPattern & abyRows[iRow]) == 0) ? OSC_TB_ButtonBackColor_OFF : OSC_TB_ButtonBackColor_ON;
                }
            }
        }

        /// <summary>
        /// 1行分の受信（M1, M2 など）：DataSize の下位8ビットが更新するビット、UpdateData の下位8ビットがその値。
        /// </summary>
        /// <param name="enOSC_TB_ButtonID">ボタン種別</param>
        /// <param name="oParam">受信データ</param>
        /// <param name="iOffset">行</param>
        private void Menu_OscTb_OnRecvParam_Button_M1_M2(OSC_TB_ButtonID enOSC_TB_ButtonID, CommCommonParam oParam, int iOffset)
        {
            // Example: mask 0x05 with data 0x04 turns button 1 OFF and button 3 ON, and leaves
            // button 2 and the others as they were.
            byte byData = (byte)oParam.DataSize;
            byte byUpdateData = (byte)oParam.UpdateData;
            // iOffset picks the row directly, so it must be 0 to 7. Rows that were never built are
            // empty arrays and change nothing.
            foreach (Button x in btnMenu_OscTbList[(int)enOSC_TB_ButtonID][iOffset])
            {
                if (x == null || x.Tag == null || !(x.Tag is MIX_Menu_OscTb_Button)) continue;
                byte byBitPattern = ((MIX_Menu_OscTb_Button)x.Tag).BitPattern;
                // Buttons whose bit is not in the mask keep their colour.
                if ((byBitPattern & byData) != 0)
                {
                    x.BackColor = ((byBitPattern & byUpdateData) == 0) ? OSC_TB_ButtonBackColor_OFF : OSC_TB_ButtonBackColor_ON;
                }
            }
        }

        /// <summary>
        /// OSCトリムの値を表示し、操作による変更ならコンソールへ送ります。
        /// </summary>
        /// <param name="bSend">true: the user moved the encoder; false: the value came from the console</param>
        /// <param name="iValue">NT110Param.ParameD2_1List の位置</param>
        private void Menu_OscTb_EncOscTrim_SetValue(bool bSend, int iValue)
        {
            int iMax = NT110Param.ParameD2_1List.Length - 1;
            // The value is clamped to the list's range: with 10 entries, 12 becomes 9 and -1
            // becomes 0. This keeps the label lookup below inside the list.
            iValue = Math.Max(0, Math.Min(iMax, iValue));
            // For a console value, the encoder is set up again with range 0 to iMax at the new
            // position. For a user move it is left alone, because the encoder already reports that
            // position.
            if (!bSend)
            {
                // A value from the console does not move the knob while the user turns it.
                if (this.bMenu_OscTb_EncOscTrimMoving) return;
                this.encOSCTrim.enc_encoder.Setup(EEventCode.OscTrimLevel, 0, iMax, iValue);
            }
            // The label is updated in both cases, and GetEncoderValue later reads this text back
            // to recover the position.
            this.lblOscTrimValue.Text = NT110Param.ParameD2_1List[iValue];
            // Only user moves are sent, and SendParam drops them when offline.
            if (bSend)
            {
                SendParam(COLUMN_OSC_TRIM, (uint)iValue);
            }
        }

        /// <summary>
        /// TBレベルの値を表示し、操作による変更ならコンソールへ送ります。
        /// </summary>
        /// <param name="bSend">true: the user moved the encoder; false: the value came from the console</param>
        /// <param name="iValue">NT110Param.ParameD2_3List の位置</param>
        private void Menu_OscTb_EncTBLevel_SetValue(bool bSend, int iValue)
        {
            // Follows the same clamp, early return while moving, label update and send rule as the
            // OSC trim method, using the TB level list and column kind.
            int iMax = NT110Param.ParameD2_3List.Length - 1;
            iValue = Math.Max(0, Math.Min(iMax, iValue));
            if (!bSend)
            {
                if (this.bMenu_OscTb_EncTBLevelMoving) return;
                this.encTB_Level.enc_encoder.Setup(EEventCode.OscTrimLevel, 0, iMax, iValue);
            }
            this.lblTbLevelValue.Text = NT110Param.ParameD2_3List[iValue];
            if (bSend)
            {
                SendParam(COLUMN_TB_LEVEL, (uint)iValue);
            }
        }

        /// <summary>
        /// Encoder move event for OSC trim: the new position is shown and sent to the console.
        /// </summary>
        private void OnEncMove_Menu_OscTb_EncOscTrim(EEventCode evt, int pos, int diff)
        {
            Menu_OscTb_EncOscTrim_SetValue(true, pos);
        }

        /// <summary>
        /// Start of a trim drag: from here on, values from the console no longer move the knob.
        /// </summary>
        private void OnEncStartMoving_Menu_OscTb_EncOscTrim(EEventCode evt)
        {
            this.bMenu_OscTb_EncOscTrimMoving = true;
        }

        /// <summary>
        /// End of a trim drag: console values move the knob again.
        /// </summary>
        private void OnEncFinishMoving_Menu_OscTb_EncOscTrim(EEventCode evt)
        {
            this.bMenu_OscTb_EncOscTrimMoving = false;
        }

        /// <summary>
        /// Encoder move event for TB level: the new position is shown and sent to the console.
        /// </summary>
        private void OnEncMove_Menu_OscTb_EncTBLevel(EEventCode evt, int pos, int diff)
        {
            Menu_OscTb_EncTBLevel_SetValue(true, pos);
        }

        /// <summary>
        /// Start of a TB level drag: console values stop moving the knob.
        /// </summary>
        private void OnEncStartMoving_Menu_OscTb_EncTBLevel(EEventCode evt)
        {
            this.bMenu_OscTb_EncTBLevelMoving = true;
        }

        /// <summary>
        /// End of a TB level drag: console values move the knob again.
        /// </summary>
        private void OnEncFinishMoving_Menu_OscTb_EncTBLevel(EEventCode evt)
        {
            this.bMenu_OscTb_EncTBLevelMoving = false;
        }

        /// <summary>
        /// OSC周波数の変更：テーブル（本体とルーター側）に書き、コンソールへ送ります。
        /// </summary>
        private void cbOSCFreq_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes are ignored while the page is being filled from received data.
            if (this.bMenu_OscTb_EventMask)
            {
                return;
            }
            ComboBox oCb = sender as ComboBox;
            // The sender's position in the combo array is its OSC number. An unknown sender, or no
            // selection, ends the handler here.
            int iFreqIndex = Array.IndexOf(this.oCb_Menu_OscTb_FreqList, oCb);
            if (oCb == null || iFreqIndex < 0 || oCb.SelectedIndex < 0)
            {
                return;
            }
            // The selected item index maps back into iFrequencyValueArray, and the value is
            // narrowed to a byte for both the table and the update.
            byte byValue = (byte)iFrequencyValueArray[oCb.SelectedIndex];
            // The main scene and the router scene both get the new value. Each copies its array,
            // changes one entry and writes the whole array back.
            foreach (Scene oScene in new Scene[] { TableData.MainProgramData.Scene, TableData.RouterProgramData.Scene })
            {
                byte[] abyOsc = oScene.D1_DspComMngTable.byOsc.ToArray();
                abyOsc[iFreqIndex] = byValue;
                oScene.D1_DspComMngTable.byOsc.SetArray(abyOsc);
            }
            // The update is sent with the column kind stored at the same index as the combo.
            SendParam(this.uiMenu_OscTb_Freq_ColumIDList[iFreqIndex], byValue);
        }

        /// <summary>
        /// パラメータ1つをコンソールへ送ります（オフライン時は送らない）。
        /// </summary>
        private static void SendParam(uint uiColumnKind, uint uiValue)
        {
            // Builds a single-value update with one data item that carries uiValue under the given
            // column kind; the other fields stay 0.
            CommCommonParam oParam = new CommCommonParam(uiColumnKind, 0, 0, 0, 0, 0, 0, enUpdateFormat.SIGNLE_DATA, 1, uiValue);
            CMD_ParamerUpdateCommon oCmd = new CMD_ParamerUpdateCommon(enCommunicationCommandID.CMD_REQ_PARAMERUPDATE_COMMON, oParam);
            // When offline, the command is built but not sent, so table changes made by the caller
            // stay local.
            if (AppStatus.Connection == enConnection.OffeLine)
            {//オフライン時は送信しない
                return;
            }
            ComFacade.GetInstance().Send(oCmd);
        }

        #endregion
    }
}
