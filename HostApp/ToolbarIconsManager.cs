/*
 * Drives the status icons of a fader toolbar control from the console's status table and current
 * program scene. ToolbarIcons_Init hooks the control's refresh and button callbacks, so
 * CheckRefreshIcons runs on each refresh and needs Init to have run first. Each refresh rebuilds
 * the alarm, APFL, lock, OSC, TB, sync, DSP and cascade indicators. It also steps the AC and DC
 * power levels through threshold tables in cmn_battery_chk. Alarm bits captured by AlarmClear are
 * kept in bySavedAlarmStatus, and any bit not captured there makes the alarm icon flash until the
 * next AlarmClear.
 */
using MixingConsole.Data;
using MixingConsole.Controls.Fader;
using MixingConsole.Communicate;
using System;
using System.Windows.Forms;
namespace MixingConsole.HostApp
{
    public class ToolbarIconsManager
    {
        private const byte GC_CHK_MODE_DC148 = 0;
        private const byte GC_CHK_MODE_DC12 = 1;
        private const byte GC_CHK_MODE_AC = 2;
        private FaderToolBarIcons faderToolBarIcons;
        /// <summary>
        /// Alarm bits captured at the last AlarmClear; refreshes only remove bits that have since
        /// cleared, so an alarm that returns counts as new again.
        /// </summary>
        private byte[] bySavedAlarmStatus = new byte[8];
        private int intervalTick;
        /// <summary>
        /// Callback and button given to ToolbarIcons_Init; clicks on the toolbar control are
        /// forwarded to this callback with that button as sender.
        /// </summary>
        private Action<object, EventArgs> MixStatusNotifyAction;
        private ToolStripButton senderMixStatus;
        /// <summary>
        /// Last AC reading handled; the AC display only updates when a reading differs from it, and
        /// the start value lets the first reading through unless it is exactly equal.
        /// </summary>
        private ushort prevAcPower = 0xff00;
        private ushort prevDcPower = 0xff00;
        /// <summary>
        /// Set by any new alarm bit and held until AlarmClear, even after the alarm itself goes
        /// away.
        /// </summary>
        private bool alarmFlashing;
        /// <summary>
        /// Level indices kept between calls; cmn_battery_chk moves them from their previous value,
        /// so the result depends on the last level as well as the reading.
        /// </summary>
        private byte lc_AC_now_level;
        private byte lc_DC_now_level;
        /// <summary>
        /// Starts with nothing captured, so every active alarm bit counts as new on the first
        /// refresh and flashes.
        /// </summary>
        public ToolbarIconsManager()
        {
            for (int i = 0; i < bySavedAlarmStatus.Length; i++)
            {
                bySavedAlarmStatus[i] = 0;
            }
        }
        public void ToolbarIcons_Init(Action<object, EventArgs> func, ToolStripButton sender)
        {
            faderToolBarIcons = FaderToolBarIcons.GetFaderToolBarCtrl();
            faderToolBarIcons.SetRefreshAction(CheckRefreshIcons);
            faderToolBarIcons.SetButtonChangeAction(OnButtonChange);
            MixStatusNotifyAction = func;
            senderMixStatus = sender;
        }
        /// <summary>
        /// Copies the raw status, so bits that refreshes mask out through the AC/DC alarm settings
        /// are captured too.
        /// </summary>
        public void AlarmClear()
        {
            NT110SystemStatusTable SSTbl = TableData.MainStatus.S_SystemStatusTable;
            for (int i = 0; i < bySavedAlarmStatus.Length; i++)
            {
                bySavedAlarmStatus[i] = SSTbl.byAlarmStatus[i];
            }
            alarmFlashing = false;
        }
        /// <summary>
        /// Only OnClicked events are forwarded; index and onOff are not used.
        /// </summary>
        private void OnButtonChange(EEventCode evtCode, int index, byte onOff)
        {
            if (evtCode == EEventCode.OnClicked && MixStatusNotifyAction != null)
            {
                MixStatusNotifyAction(senderMixStatus, EventArgs.Empty);
            }
        }
        private void CheckRefreshIcons(ushort acpower, ushort dcpower)
        {
            byte alarmIcon = 0;
            byte apflIcon = 0;
            byte lockIcon = 0;
            byte oscIcon = 0;
            byte tbIcon = 0;
            intervalTick = Environment.TickCount;
            Scene scene = TableData.MainProgramData.Scene;
            NT110SystemStatusTable SSTbl = TableData.MainStatus.S_SystemStatusTable;
            byte newAlarm = 0;
            byte alarm = 0;
            byte[] btNewAlm = new byte[8];
            byte[] btMonitorAlm = new byte[8];
            // Works on a copy so that masking the AC and DC alarms leaves the status table
            // unchanged.
            for (int i = 0; i < btMonitorAlm.Length; i++)
            {
                btMonitorAlm[i] = SSTbl.byAlarmStatus[i];
            }
            // Bit 0 of byte 0 is ignored when the AC power alarm setting is 0, and bit 1 when the
            // DC setting is 0.
            if (scene.P_ProgramPropertyTable.byAcPowerAlarm == 0)
            {
                btMonitorAlm[0] &= 0xFE;
            }
            if (scene.P_ProgramPropertyTable.byDcPowerAlarm == 0)
            {
                btMonitorAlm[0] &= 0xFD;
            }
            for (int j = 0; j < btNewAlm.Length; j++)
            {
                // New bits are those set now but not captured; for example, saved 0x01 and current
                // 0x03 give new 0x02, and saved stays 0x01. Dropping cleared bits from the saved
                // copy makes a bit that goes off and on again count as new.
                btNewAlm[j] = (byte)(~bySavedAlarmStatus[j] & btMonitorAlm[j]);
                bySavedAlarmStatus[j] = (byte)(bySavedAlarmStatus[j] & btMonitorAlm[j]);
            }
            // Only bytes 0 to 4 count, each through its own mask; they are ORed into one byte just
            // to test for any set bit, so bit positions are not kept apart.
            newAlarm |= (byte)(btNewAlm[0] & 0x1F);
            newAlarm |= (byte)(btNewAlm[1] & 0x07);
            newAlarm |= (byte)(btNewAlm[2] & 0x3F);
            newAlarm |= (byte)(btNewAlm[3] & 0x07);
            newAlarm |= (byte)(btNewAlm[4] & 0x3F);
            if (newAlarm != 0)
            {
                alarmFlashing = true;
            }
            alarm |= (byte)(btMonitorAlm[0] & 0x1F);
            alarm |= (byte)(btMonitorAlm[1] & 0x07);
            alarm |= (byte)(btMonitorAlm[2] & 0x3F);
            alarm |= (byte)(btMonitorAlm[3] & 0x07);
            alarm |= (byte)(btMonitorAlm[4] & 0x3F);
            // The icon shows only while a masked alarm is active; alarmFlashing alone lights
            // nothing.
            if (alarm != 0)
            {
                alarmIcon = 1;
                // Blanks the icon when the low 16 bits of the tick count, modulo 1000, exceed 700,
                // which is about 300 ms of each second. For example, tick 0x12345 gives 0x2345 =
                // 9029, and 9029 % 1000 = 29, so the icon stays on.
                if (alarmFlashing && (intervalTick & 0xffff) % 1000 > 700) alarmIcon = 0;
            }
            faderToolBarIcons.bar_alarm.SetOnOffValue_WithRefresh(alarmIcon);
            byte apfl = scene.D1_DspComMngTable.byApflTotalStatus;
            if (apfl != 0)
            {
                // Any APFL bit gives state 2, and bit 0 set gives state 1 instead.
                apflIcon = 2;
                if ((apfl & 0x01) == 0x01) apflIcon = 1;
            }
            // APFL blinks in the same window whenever it is on, with no capture step.
            if ((intervalTick & 0xffff) % 1000 > 700) apflIcon = 0;
            faderToolBarIcons.bar_apfl.SetOnOffValue_WithRefresh(apflIcon);
            byte panelLock = SSTbl.oPanelStatus.byPanelLock;
            if (panelLock != 0) lockIcon = 1;
            faderToolBarIcons.bar_lock.SetOnOffValue(lockIcon);
            byte osc = scene.D1_DspComMngTable.byOscTotalStatus;
            if (osc != 0) oscIcon = 1;
            faderToolBarIcons.bar_osc.SetOnOffValue(oscIcon);
            byte tb = scene.D1_DspComMngTable.byTbTotalStatus;
            if (tb != 0) tbIcon = 1;
            faderToolBarIcons.bar_tb.SetOnOffValue(tbIcon);
            if (acpower != prevAcPower)
            {
                prevAcPower = acpower;
                string acMonitor = "";
                cmn_battery_chk(GC_CHK_MODE_AC, acpower, ref lc_AC_now_level);
                // With the two-row AC table the level is only 0 or 1, so this shows either --- or
                // OK.
                if (lc_AC_now_level == 0)
                {
                    acMonitor = "---";
                }
                else
                {
                    acMonitor = "OK";
                }
                faderToolBarIcons.bar_AcPower.SetDisplayString(acMonitor);
            }
            if (dcpower != prevDcPower)
            {
                // The program's byDcInputVoltage byte is passed as the table mode: 0 or 1 pick the
                // two DC tables, and values above 2 return without changing the level.
                byte btrt_mode = scene.P_ProgramPropertyTable.byDcInputVoltage;
                cmn_battery_chk(btrt_mode, dcpower, ref lc_DC_now_level);
                faderToolBarIcons.bar_DcPower.SetOnOffValue(0);
                // The level index, 0 to 8 for the DC tables, is shown as the power value.
                faderToolBarIcons.bar_DcPower.SetPowerValue(lc_DC_now_level);
            }
            byte syncParam = scene.P_ProgramPropertyTable.bySyncParam;
            // Uses the raw alarm byte, not the masked copy; while bit 3 or 4 is set the label
            // stays INT whatever syncParam holds.
            byte isSyncError = (byte)(SSTbl.byAlarmStatus[0] & 0x18);
            string syncName = "INT";
            if (isSyncError == 0)
            {
                switch (syncParam)
                {
                    case 0:
                        syncName = "INT";
                        break;
                    case 1:
                        syncName = "VIDEO";
                        break;
                    case 2:
                        syncName = "WORD";
                        break;
                    case 3:
                        syncName = "AES3";
                        break;
                    case 4:
                        syncName = "SLOT1";
                        break;
                    case 5:
                        syncName = "SLOT2";
                        break;
                    default:
                        syncName = "INT";
                        break;
                }
            }
            faderToolBarIcons.bar_sync.SetDisplayString(syncName);
            string isActiveDsp = "";
            // If neither router is active, the DSP label is empty.
            if (ComStatusManager.GetInstance().ActiveRouter == enRouter.PRIMARY)
            {
                isActiveDsp = "Primary";
            }
            else if (ComStatusManager.GetInstance().ActiveRouter == enRouter.SECONDARY)
            {
                isActiveDsp = "Secondary";
            }
            faderToolBarIcons.bar_dsp.SetDisplayString(isActiveDsp);
            string cascadeMode = "";
            byte cascadeParam = scene.P_ProgramPropertyTable.byCascade;
            // Values other than 1 and 2 leave the label empty.
            if (cascadeParam == 1)
            {
                cascadeMode = "Slave";
            }
            else if (cascadeParam == 2)
            {
                cascadeMode = "Master";
            }
            faderToolBarIcons.bar_cascade.SetDisplayString(cascadeMode);
        }
        /// <summary>
        /// Each row holds an up and a down threshold for one level. A row's down value sits a
        /// little below the previous row's up value, so a reading near a boundary does not flip
        /// levels back and forth. The first down of 0 and the last up of 0xffff can never be
        /// crossed by a ushort, which caps the range.
        /// </summary>
        private static readonly ushort[,] gst_cmn_dc_148_chk_tbl = {
{	  0x0a69,      0x0000		 },
{	  0x0ac4,      0x0a65		 },
{	  0x0b0a,      0x0ac0		 },
{	  0x0b84,      0x0b06		 },
{	  0x0c0d,      0x0b80		 },
{	  0x0c46,      0x0c09		 },
{	  0x0c74,      0x0c42		 },
{	  0x0cf1,      0x0c70		 },
{	  0xffff,      0x0ced		 },
		};
        private static readonly ushort[,] gst_cmn_dc_12_chk_tbl = {
{	  0x07e0,      0x0000		 },
{	  0x07fb,      0x07dc		 },
{	  0x0817,      0x07f7		 },
{	  0x0832,      0x0813		 },
{	  0x084e,      0x082e		 },
{	  0x086a,      0x084a		 },
{	  0x0885,      0x0866		 },
{	  0x08a1,      0x0881		 },
{	  0xffff,      0x089d		 },
		};
        private static readonly ushort[,] gst_cmn_ac_chk_tbl = {
{	  0x0aaf,      0x0000		 },
{	  0xffff,      0x0aaa		 },
		};
        /// <summary>
        /// Moves lc_now_level one row per pass: above the row's up threshold it rises, below its
        /// down threshold it falls, and otherwise it has settled and returns true. Passes are
        /// capped at the row count, so a large jump can cross several levels in one call, and true
        /// is also returned when the cap is reached. It returns false with no change for an unknown
        /// mode or an out-of-range level.
        /// </summary>
        private bool cmn_battery_chk(byte lc_btrt_mode, ushort ls_ad, ref byte lc_now_level)
        {
            byte wk;
            byte wk_usr;
            ushort ls_a_ad_up;
            ushort ls_a_ad_dw;
            ls_a_ad_up = 0;
            ls_a_ad_dw = 0;
            if (lc_btrt_mode == GC_CHK_MODE_DC148 || lc_btrt_mode == GC_CHK_MODE_DC12)
            {
                // Guards the table index: the DC tables have 9 rows and the AC table 2.
                if (lc_now_level >= 9) return false;
                wk_usr = 9;
            }
            else if (lc_btrt_mode == GC_CHK_MODE_AC)
            {
                if (lc_now_level >= 2) return false;
                wk_usr = 2;
            }
            else
            {
                return false;
            }
            for (wk = 0; wk < wk_usr; wk++)
            {
                if (lc_btrt_mode == GC_CHK_MODE_DC148)
                {
                    ls_a_ad_up = gst_cmn_dc_148_chk_tbl[(int)lc_now_level, 0];
                    ls_a_ad_dw = gst_cmn_dc_148_chk_tbl[(int)lc_now_level, 1];
                }
                else if (lc_btrt_mode == GC_CHK_MODE_DC12)
                {
                    ls_a_ad_up = gst_cmn_dc_12_chk_tbl[(int)lc_now_level, 0];
                    ls_a_ad_dw = gst_cmn_dc_12_chk_tbl[(int)lc_now_level , 1];
                }
                else if (lc_btrt_mode == GC_CHK_MODE_AC)
                {
                    ls_a_ad_up = gst_cmn_ac_chk_tbl[(int)lc_now_level, 0];
                    ls_a_ad_dw = gst_cmn_ac_chk_tbl[(int)lc_now_level, 1];
                }
                // For example, with the AC table at level 0, reading 0x0b00 exceeds 0x0aaf, so the
                // level becomes 1. Row 1 has bounds 0x0aaa to 0xffff, so the next pass returns
                // true.
                if (ls_ad > ls_a_ad_up)
                {
                    lc_now_level += 1;
                }
                else if (ls_ad < ls_a_ad_dw)
                {
                    lc_now_level -= 1;
                }
                else
                {
                    return true;
                }
            }
            return true;
        }
    }
}
