/*
 * Handles the group-meter menu and sets up the OSC/TB menu of the down-mix form. When the user
 * picks a peak hold time, the value is stored in both the main and router scene tables, the fader
 * strip meters are updated, and a common-parameter update is sent unless the console is offline.
 * Received parameters are routed through a dictionary keyed by parameter ID. The group-meter
 * receive handlers first move to the UI thread, then set radio buttons while
 * bMenu_GroupMeter_EventMask is raised, so a handler such as rbtPeakHoldTime_CheckedChanged
 * returns early.
 */
namespace MixingConsole.HostApp.DownMix
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using MixingConsole.Common;
    using MixingConsole.Communicate;
    using MixingConsole.Controls.Fader;
    using MixingConsole.Data;

    public partial class frmDownMix : HostAppForm
    {
        private void rbtPeakHoldTime_CheckedChanged(object sender, EventArgs e)
        {
            // While a receive handler holds this flag, Checked changes come from code rather than
            // the user, so nothing is stored or sent.
            if (this.bMenu_GroupMeter_EventMask)
            {
                return;
            }

            if (!(sender is System.Windows.Forms.RadioButton))
            {
                return;
            }

            System.Windows.Forms.RadioButton oRb = (System.Windows.Forms.RadioButton)sender;

            // CheckedChanged fires for both the button being cleared and the one being checked, so
            // only the newly checked button goes on, giving one update per selection.
            if (!(oRb.Checked))
            {
                return;
            }

            byte byPeakTime = 0;
            // Tag holds the hold time as text, so a Tag of "3" gives 3. A null Tag, non-numeric
            // text or a value outside 0 to 255 fails the parse and leaves everything unchanged.
            if (!byte.TryParse((string)oRb.Tag, out byPeakTime))
            {
                return;
            }

            // Main and router scene tables get the same value so they stay in step.
            TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oConsoleSetting.byPeakHoldTime = byPeakTime;
            TableData.RouterProgramData.Scene.E_ConsoleCommonTablel.oConsoleSetting.byPeakHoldTime = byPeakTime;

            // The release time is read back from the main table and passed together with the new
            // hold time.
            FaderStrip.SetMeterPeakTime(TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oConsoleSetting.byPeakReleaseTime, byPeakTime);

            // Single-data update of parameter 0x0F030005 with a count of 1, carrying the hold time
            // as its value. The same ID is registered in the receive list, so an echoed update
            // reaches Menu_GroupMeter_OnRecvParam_0F030005.
            CommCommonParam oParam = new CommCommonParam(
                0x0F030005u,
                0,
                0,
                0,
                0,
                0,
                0,
                enUpdateFormat.SIGNLE_DATA,
                1,
                (uint)byPeakTime);
            CMD_ParamerUpdateCommon oCmd = new CMD_ParamerUpdateCommon(enCommunicationCommandID.CMD_REQ_PARAMERUPDATE_COMMON, oParam);

            // Tables and meters are already updated above, so offline changes take effect locally
            // and only the send is skipped.
            if (AppStatus.Connection == enConnection.OffeLine)
            {//オフライン時は送信しない
                return;
            }

            ComFacade.GetInstance().Send(oCmd);
        }

        private void btnGroupMeter_Close_Click(object sender, EventArgs e)
        {
            ShowSubScreen(MixMenuIndex.Mixer);
        }

        private void Menu_GroupMete_InitParamRecvList()
        {
            // A new dictionary is built on each call, so repeated calls don't clash. Add throws on
            // a duplicate key, so each ID may appear only once below.
            Menu_GroupMeter_OnReceivedParamDestributeList = new Dictionary<uint, Action<CommCommonParam>>();

            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x01000007u, this.OnRecvParam_0x01000007);

            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x0A010001u, this.OnRecvParam_0A010001);

            // OSC/TB handlers are reused here so these IDs are also handled while this list is in
            // use.
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x0C030008u, this.Menu_OscTb_OnRecvParam_0x0C030008);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x0C030009u, this.Menu_OscTb_OnRecvParam_0x0C030009);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x0E010004u, this.OnRecvParam_0E010004);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x0E01000Du, this.OnRecvParam_0E01000D);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x0E01000Eu, this.OnRecvParam_0E01000E);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x0E01000Fu, this.OnRecvParam_0E01000F);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x0E010014u, this.OnRecvParam_0E010014);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x0F03000Bu, this.OnRecvParam_0F03000B);

            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0xFF010001u, this.OnRecvParam_FF010001);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0xFF010002u, this.OnRecvParam_FF010002);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0xFF010003u, this.OnRecvParam_FF010003);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0xFF010004u, this.OnRecvParam_FF010004);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0xFF010005u, this.OnRecvParam_FF010005);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0xFF010006u, this.OnRecvParam_FF010006);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0xFF010007u, this.OnRecvParam_FF010007);

            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x08000003u, this.Menu_GroupMeter_OnRecvParam_08000003);
            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x08000004u, this.Menu_GroupMeter_OnRecvParam_08000004);

            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x0F030004u, this.Menu_GroupMeter_OnRecvParam_0F030004);

            Menu_GroupMeter_OnReceivedParamDestributeList.Add(0x0F030005u, this.Menu_GroupMeter_OnRecvParam_0F030005);
        }

        public void Menu_GroupMeter_OnRecvParam_08000003(CommCommonParam oParam)
        {
            // Invoke runs this same method again on the UI thread and waits. On that second pass
            // InvokeRequired is false, so the body runs once.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<CommCommonParam>(this.Menu_GroupMeter_OnRecvParam_08000003), new object[] { oParam });
                return;
            }

            ushort dataID = 0;
            // dataID is 1-based. For dataID 2, byCutGroup[1] is read and row 1 of the cut radio
            // buttons is used. A dataID of 0 would index -1 and throw.
            if (!oParam.GetKeyValue(enKeyKind.dataID, ref dataID))
            {
                return;
            }

            this.bMenu_GroupMeter_EventMask = true;
            // The stored byte is used directly as the button index in that row, so it must be less
            // than the row's length.
            byte byDataVal = TableData.MainProgramData.Scene.C3_FaderGroupMngTable.byCutGroup[dataID - 1];
            this.oRb_Menu_GroupMeter_Fader_Cut[dataID - 1][byDataVal].Checked = true;
            this.bMenu_GroupMeter_EventMask = false;
        }

        public void Menu_GroupMeter_OnRecvParam_08000004(CommCommonParam oParam)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<CommCommonParam>(this.Menu_GroupMeter_OnRecvParam_08000004), new object[] { oParam });
                return;
            }

            this.bMenu_GroupMeter_EventMask = true;
            byte byDataVal = TableData.MainProgramData.Scene.C3_FaderGroupMngTable.byMovingFader;
            // byMovingFader selects which of the VCA moving radio buttons is checked.
            this.oRb_Menu_GroupMeter_VCA_Moving[byDataVal].Checked = true;
            this.bMenu_GroupMeter_EventMask = false;
        }

        public void Menu_GroupMeter_OnRecvParam_0F030004(CommCommonParam oParam)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<CommCommonParam>(this.Menu_GroupMeter_OnRecvParam_0F030004), new object[] { oParam });
                return;
            }
            // Ignores oParam and redraws the meter settings from the scene tables. 0x0F030005
            // below does the same.
            Menu_GroupMeter_Show_Meter();
        }

        public void Menu_GroupMeter_OnRecvParam_0F030005(CommCommonParam oParam)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<CommCommonParam>(this.Menu_GroupMeter_OnRecvParam_0F030005), new object[] { oParam });
                return;
            }
            Menu_GroupMeter_Show_Meter();
        }

        /// <summary>
        /// The receive list is built first, then the buttons, encoders and combo boxes.
        /// </summary>
        public void Menu_OscTb_init()
        {
            // ---------------------------------
            // OSC/TB 用 受信配信リスト初期化
            // ---------------------------------
            Menu_OscTb_InitParamRecvList();

            // ---------------------------------
            // ボタン初期化(OSC/TB)
            // ---------------------------------
            Menu_OscTb_init_Button();

            // ---------------------------------
            // エンコーダー初期化（OSCトリム）
            // ---------------------------------
            this.encOSCTrim.SetBounds(this.encOSCTrim.Location.X, this.encOSCTrim.Location.Y, 55, 55);
            this.encOSCTrim.Initialize(55, 55);
            // The encoder range runs from 0 to the last index of ParameD2_1List, so its position
            // is an index into that list.
            this.encOSCTrim.enc_encoder.Setup(EEventCode.OscTrimLevel, 0, (NT110Param.ParameD2_1List.Length - 1), 0);
            this.encOSCTrim.enc_name.Text = "OSC TRIM";
            this.encOSCTrim.SetMovedEncoderAction(OnEncMove_Menu_OscTb_EncOscTrim);
            this.encOSCTrim.SetStartMovingEncoderAction(OnEncStartMoving_Menu_OscTb_EncOscTrim);
            this.encOSCTrim.SetFinishMovingEncoderAction(OnEncFinishMoving_Menu_OscTb_EncOscTrim);

            // ---------------------------------
            // エンコーダー初期化（TBレベル）
            // ---------------------------------
            this.encTB_Level.SetBounds(this.encTB_Level.Location.X, this.encTB_Level.Location.Y, 55, 55);
            this.encTB_Level.Initialize(55, 55);
            // Uses the same event code as OSC TRIM but takes its range from ParameD2_3List.
            this.encTB_Level.enc_encoder.Setup(EEventCode.OscTrimLevel, 0, (NT110Param.ParameD2_3List.Length - 1), 0);
            this.encTB_Level.enc_name.Text = "TB LEVEL";
            this.encTB_Level.SetMovedEncoderAction(OnEncMove_Menu_OscTb_EncTBLevel);
            this.encTB_Level.SetStartMovingEncoderAction(OnEncStartMoving_Menu_OscTb_EncTBLevel);
            this.encTB_Level.SetFinishMovingEncoderAction(OnEncFinishMoving_Menu_OscTb_EncTBLevel);

            // ---------------------------------
            // コンボボックス初期化
            // ---------------------------------
            this.oCb_Menu_OscTb_FreqList[0] = cbOSCFreq_1;
            // The six frequency combo boxes pair by index with the six column IDs set below, so
            // entry i of one array belongs to entry i of the other.
            this.oCb_Menu_OscTb_FreqList[1] = cbOSCFreq_2;
            this.oCb_Menu_OscTb_FreqList[2] = cbOSCFreq_3;
            this.oCb_Menu_OscTb_FreqList[3] = cbOSCFreq_4;
            this.oCb_Menu_OscTb_FreqList[4] = cbOSCFreq_5;
            this.oCb_Menu_OscTb_FreqList[5] = cbOSCFreq_6;

            // Column IDs 0x0B010001 to 0x0B010006 follow the combo box order, one ID for each box.
            this.uiMenu_OscTb_Freq_ColumIDList[0] = 0x0B010001u;
            this.uiMenu_OscTb_Freq_ColumIDList[1] = 0x0B010002u;
            this.uiMenu_OscTb_Freq_ColumIDList[2] = 0x0B010003u;
            this.uiMenu_OscTb_Freq_ColumIDList[3] = 0x0B010004u;
            this.uiMenu_OscTb_Freq_ColumIDList[4] = 0x0B010005u;
            this.uiMenu_OscTb_Freq_ColumIDList[5] = 0x0B010006u;

        }
    }
}
