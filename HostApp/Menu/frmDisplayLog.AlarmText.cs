/*
 * Turns an array of raw log records into a grid of display strings, one row per record and six
 * columns. Each call first builds two local lookup tables. One pairs numeric alarm codes with a
 * name and an alarm-or-warning flag; the other pairs module numbers with a display name. It then
 * walks the records in order, resolves each record's AlrmCode and ModuleNo through those tables
 * with List.Find, and falls back to hexadecimal text when a number is not listed. Date, time and
 * On/Off text come from the record's own fields, and codes whose top four bits equal 0xB are
 * forced to the information type with a dash in the On/Off column. Nothing outside the method
 * changes except one Logger warning per record whose alarm code is not listed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Controls;
using MixingConsole.Data;
using MixingConsole.FrameWork;

namespace MixingConsole.HostApp.Menu
{
    public partial class frmDisplayLog : ApplicationForm
    {
        /// <summary>
        /// 出力するログのデータを作成します。
        /// </summary>
        /// <param name="oLogData">ログデータ</param>
        private string[,] GetOutputLogData(LOG_COMAND_DATA[] oLogData)
        {
            // This list is a local filled anew on every call, so an edit here takes effect on the
            // next conversion with no cache to clear. Lookups later scan it front to back with
            // Find. If a code were ever added twice, the first entry would be the one used and the
            // later one would never be reached. Adding a code needs only one more Add with a code,
            // a flag and a name.
            List<ALARM_CODE> oAlarmCode = new List<ALARM_CODE>();

            #region Set Alarm Code
            // bAlarmFlg decides the type column: true selects pTypeAlarm and false selects
            // pTypeWarning, unless the 0xB check in the loop overrides both. For example, 4353 is
            // 0x1101 in hex; 0x1101 & 0xF000 is 0x1000, not 0xB000, so a record with this code
            // shows as the alarm type and keeps its On or Off text.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4353, bAlarmFlg = true, sAlarmName = "POWER 1 ALARM" });
            // Each entry is matched only on usAlarmCode. The name text is never parsed, so two
            // entries may share a name, and a name may contain any characters, without affecting
            // the lookup.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4354, bAlarmFlg = true, sAlarmName = "POWER 2 ALARM" });
            // These three entries carry bAlarmFlg false, so a record with code 259, 260 or 261
            // gets pTypeWarning. The entries around them carry true and get pTypeAlarm. 259 is
            // 0x0103, whose top four bits are 0, so the information override never applies to
            // them.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 259, bAlarmFlg = false, sAlarmName = "FAN 1 ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 260, bAlarmFlg = false, sAlarmName = "FAN 2 ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 261, bAlarmFlg = false, sAlarmName = "TEMP. ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4358, bAlarmFlg = true, sAlarmName = "NIOS RUN ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4359, bAlarmFlg = true, sAlarmName = "DSP 1 RUN ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4360, bAlarmFlg = true, sAlarmName = "DSP 2 RUN ALARM" });
            // The entries need not be in numeric order: 4579 sits between 4360 and 4361. Find
            // compares entries one by one until a code matches, so position only matters if a code
            // appears twice.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4579, bAlarmFlg = true, sAlarmName = "SYNC MAIN PLL ALARM" });
            // The two SYNC REF IN / PLL pairs run on consecutive codes 4361 to 4364, all flagged
            // true. The names carry the numbering as plain text, and the code does no arithmetic
            // to derive it.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4361, bAlarmFlg = true, sAlarmName = "SYNC 1 REF IN ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4362, bAlarmFlg = true, sAlarmName = "SYNC 1 PLL ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4363, bAlarmFlg = true, sAlarmName = "SYNC 2 REF IN ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4364, bAlarmFlg = true, sAlarmName = "SYNC 2 PLL ALARM" });
            // The SFP port entries use the consecutive codes 269 to 288, one per port from PORT 1
            // to PORT 20, and every one has bAlarmFlg false, so they show as warnings. A port that
            // has no entry here still produces a row, but its name appears only as hex text in the
            // fallback form.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 269, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 270, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 271, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 272, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 273, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 5" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 274, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 6" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 275, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 7" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 276, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 8" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 277, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 9" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 278, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 10" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 279, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 11" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 280, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 12" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 281, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 13" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 282, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 14" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 283, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 15" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 284, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 16" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 285, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 17" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 286, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 18" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 287, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 19" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 288, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PORT 20" });
            // The LINK entries use 20769 to 20788, all with bAlarmFlg true. For example, 20775 is
            // 0x5127; 0x5127 & 0xF000 is 0x5000, so its row is typed as an alarm, named 'TR-LINK
            // LINK ALARM - PORT 7', and shows On or Off from OnOffFlg.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20769, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20770, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20771, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20772, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20773, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 5" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20774, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 6" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20775, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 7" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20776, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 8" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20777, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 9" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20778, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 10" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20779, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 11" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20780, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 12" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20781, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 13" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20782, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 14" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20783, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 15" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20784, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 16" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20785, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 17" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20786, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 18" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20787, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 19" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20788, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - PORT 20" });
            // The FS run starts at 20789, directly after the LINK run ends at 20788, so the two
            // groups share no code. If they overlapped, the shared code would resolve to whichever
            // entry was added first.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20789, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20790, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20791, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20792, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20793, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 5" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20794, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 6" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20795, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 7" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20796, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 8" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20797, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 9" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20798, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 10" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20799, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 11" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20800, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 12" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20801, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 13" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20802, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 14" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20803, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 15" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20804, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 16" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20805, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 17" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20806, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 18" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20807, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 19" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20808, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - PORT 20" });
            // The two LAN entries sit at 20829 and 20830, apart from the FS run that ends at
            // 20808. The codes between 20809 and 20828 have no entry and would show in the hex
            // fallback form.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20829, bAlarmFlg = true, sAlarmName = "LAN 1 LINK ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 20830, bAlarmFlg = true, sAlarmName = "LAN 2 LINK ALARM" });
            // A continuous run of communication entries starts here at 12639, each flagged true.
            // 12639 is 0x315F, and 0x315F & 0xF000 is 0x3000, so rows in this run keep the alarm
            // type and their On/Off text.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12639, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - ROUTER PRIMARY <-> SECONDARY" });
            // The DSP communication codes pair up in the order n-1, n-2 for n from 1 to 5, on
            // 12640 to 12649. The pairing exists only in the name strings.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12640, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - DSP 1-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12641, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - DSP 1-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12642, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - DSP 2-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12643, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - DSP 2-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12644, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - DSP 3-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12645, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - DSP 3-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12646, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - DSP 4-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12647, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - DSP 4-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12648, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - DSP 5-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12649, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - DSP 5-2" });
            // The IO FRAME entries cover frames 1 to 20 with four sub-entries each, on the 80
            // consecutive codes 12650 to 12729. Code 12650 + 4×(frame−1) + (sub−1) matches the
            // listed name in every case here; for example, 12650 + 4×6 + 2 = 12676 is 'IO FRAME
            // 7-3'. Each entry is still spelled out, so a new frame needs its own lines.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12650, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 1-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12651, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 1-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12652, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 1-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12653, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 1-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12654, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 2-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12655, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 2-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12656, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 2-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12657, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 2-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12658, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 3-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12659, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 3-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12660, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 3-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12661, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 3-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12662, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 4-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12663, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 4-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12664, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 4-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12665, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 4-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12666, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 5-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12667, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 5-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12668, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 5-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12669, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 5-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12670, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 6-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12671, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 6-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12672, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 6-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12673, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 6-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12674, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 7-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12675, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 7-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12676, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 7-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12677, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 7-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12678, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 8-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12679, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 8-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12680, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 8-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12681, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 8-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12682, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 9-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12683, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 9-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12684, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 9-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12685, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 9-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12686, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 10-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12687, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 10-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12688, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 10-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12689, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 10-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12690, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 11-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12691, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 11-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12692, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 11-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12693, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 11-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12694, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 12-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12695, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 12-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12696, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 12-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12697, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 12-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12698, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 13-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12699, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 13-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12700, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 13-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12701, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 13-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12702, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 14-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12703, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 14-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12704, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 14-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12705, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 14-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12706, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 15-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12707, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 15-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12708, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 15-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12709, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 15-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12710, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 16-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12711, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 16-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12712, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 16-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12713, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 16-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12714, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 17-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12715, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 17-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12716, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 17-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12717, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 17-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12718, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 18-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12719, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 18-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12720, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 18-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12721, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 18-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12722, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 19-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12723, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 19-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12724, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 19-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12725, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 19-4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12726, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 20-1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12727, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 20-2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12728, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 20-3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12729, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IO FRAME 20-4" });
            // ROUTER NW 1 to 8 take 12730 to 12737, continuing the run without a gap after IO
            // FRAME 20-4 at 12729.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12730, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - ROUTER NW 1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12731, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - ROUTER NW 2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12732, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - ROUTER NW 3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12733, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - ROUTER NW 4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12734, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - ROUTER NW 5" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12735, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - ROUTER NW 6" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12736, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - ROUTER NW 7" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12737, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - ROUTER NW 8" });
            // Console 1 takes 12738 to 12753: fourteen input spans, then the center span, then the
            // touch panel. Console 2 repeats that layout on 12754 to 12769, so the second
            // console's codes are the first console's plus 16.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12738, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12739, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12740, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12741, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12742, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 5" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12743, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 6" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12744, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 7" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12745, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 8" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12746, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 9" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12747, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 10" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12748, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 11" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12749, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 12" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12750, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 13" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12751, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - INPUT SPAN 14" });
            // CENTER SPAN and TOUCH PANEL follow the fourteen input spans in the same run. A
            // record from either shows as an alarm because the entries are flagged true.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12752, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - CENTER SPAN" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12753, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 1 - TOUCH PANEL" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12754, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12755, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12756, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12757, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12758, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 5" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12759, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 6" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12760, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 7" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12761, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 8" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12762, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 9" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12763, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 10" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12764, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 11" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12765, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 12" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12766, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 13" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12767, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - INPUT SPAN 14" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12768, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - CENTER SPAN" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12769, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - CONSOLE 2 - TOUCH PANEL" });
            // Codes 12770 and 12771 carry the same display name, so the alarm name column cannot
            // tell them apart. Only the module name column, or the raw data, separates their rows.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12770, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - DAW REMOTE" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 12771, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - DAW REMOTE" });
            // 29154 is 0x71E2; masked with 0xF000 it is 0x7000, so EXTERNAL ALARM rows stay
            // alarm-typed and show On or Off.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 29154, bAlarmFlg = true, sAlarmName = "EXTERNAL ALARM" });
            // Through 45548, these entries are startup and switching events with bAlarmFlg false.
            // Their flag never reaches the grid: 45539 is 0xB1E3, and 0xB1E3 & 0xF000 is 0xB000.
            // The loop therefore replaces the type with pTypeInformation and the On/Off text with
            // '-', whatever the flag or OnOffFlg holds.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 45539, bAlarmFlg = false, sAlarmName = "STARTUP" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 45540, bAlarmFlg = false, sAlarmName = "SYSTEM SWITCHING - ACT" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 45541, bAlarmFlg = false, sAlarmName = "SYSTEM SWITCHING - STB" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 45542, bAlarmFlg = false, sAlarmName = "DSP SWITCHING - BK01" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 45543, bAlarmFlg = false, sAlarmName = "DSP SWITCHING - BK02" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 45544, bAlarmFlg = false, sAlarmName = "DSP SWITCHING - ORIGINAL" });
            // The '(Auto)' entries differ from the plain ones only in code and name. The grid
            // treats them the same way, as information rows, because 45545 to 45548 all have 0xB
            // as their top four bits.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 45545, bAlarmFlg = false, sAlarmName = "SYSTEM SWITCHING - ACT(Auto)" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 45546, bAlarmFlg = false, sAlarmName = "SYSTEM SWITCHING - STB(Auto)" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 45547, bAlarmFlg = false, sAlarmName = "DSP SWITCHING - BK01(Auto)" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 45548, bAlarmFlg = false, sAlarmName = "DSP SWITCHING - BK02(Auto)" });

            // A further block starts here and reuses names already listed, such as 'POWER 1
            // ALARM', under different codes. The table is keyed only by code, so repeated names do
            // not conflict, but a name alone in the grid does not identify which code produced the
            // row.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4609, bAlarmFlg = true, sAlarmName = "POWER 1 ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4610, bAlarmFlg = true, sAlarmName = "POWER 2 ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 515, bAlarmFlg = false, sAlarmName = "FAN 1 ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 516, bAlarmFlg = false, sAlarmName = "FAN 2 ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 517, bAlarmFlg = false, sAlarmName = "TEMP. ALARM" });
            // The DSP RUN names here continue to 'DSP A' and 'DSP B' on 4618 and 4619. These are
            // plain label text; the code only compares the numeric code.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4614, bAlarmFlg = true, sAlarmName = "DSP 1 RUN ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4615, bAlarmFlg = true, sAlarmName = "DSP 2 RUN ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4616, bAlarmFlg = true, sAlarmName = "DSP 3 RUN ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4617, bAlarmFlg = true, sAlarmName = "DSP 4 RUN ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4618, bAlarmFlg = true, sAlarmName = "DSP A RUN ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4619, bAlarmFlg = true, sAlarmName = "DSP B RUN ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4620, bAlarmFlg = true, sAlarmName = "SYNC PLL ALARM" });
            // 525 and 526 are flagged false, so these SFP rows are warnings, like the SFP port
            // entries above.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 525, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - PRIMARY" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 526, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - SECONDARY" });
            // 16911 is 0x420F, and masked it is 0x4000, so these cross-connection rows keep their
            // warning type from bAlarmFlg false and show On or Off.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 16911, bAlarmFlg = false, sAlarmName = "TR-LINK PRI/SEC CROSS CONNECTION ALARM - PRIMARY" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 16912, bAlarmFlg = false, sAlarmName = "TR-LINK PRI/SEC CROSS CONNECTION ALARM - SECONDARY" });
            // 45795 is 0xB2E3, which has the 0xB top bits, so this STARTUP row becomes information
            // with '-' in the On/Off column. Its false flag is never used for the type.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 45795, bAlarmFlg = false, sAlarmName = "STARTUP" });

            // Another block starts at 4865. As before, its names overlap earlier blocks, and the
            // type of each row comes from its own entry's flag.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4865, bAlarmFlg = true, sAlarmName = "POWER 1 ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4866, bAlarmFlg = true, sAlarmName = "POWER 2 ALARM" });
            // 'FAN UNIT ALARM' and 'TEMP. ALARM' here are flagged false, so 771 and 772 appear as
            // warnings. 'SYNC PLL ALARM' at 4869 is flagged true and appears as an alarm.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 771, bAlarmFlg = false, sAlarmName = "FAN UNIT ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 772, bAlarmFlg = false, sAlarmName = "TEMP. ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4869, bAlarmFlg = true, sAlarmName = "SYNC PLL ALARM" });
            // The four SFP entries, 774 to 777, are all warnings. The UP/LW and PRIMARY/SECONDARY
            // parts of each name are plain text the code does not inspect.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 774, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - UP PRIMARY" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 775, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - UP SECONDARY" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 776, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - LW PRIMARY" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 777, bAlarmFlg = false, sAlarmName = "TR-LINK SFP ALARM - LW SECONDARY" });
            // 21258 is 0x530A, masked 0x5000, so these LINK and FS rows, flagged true, are typed
            // as alarms with On/Off shown.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21258, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - LW PRIMARY" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21259, bAlarmFlg = true, sAlarmName = "TR-LINK LINK ALARM - LW SECONDARY" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21260, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - LW PRIMARY" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21261, bAlarmFlg = true, sAlarmName = "TR-LINK FS ALARM - LW SECONDARY" });
            // 17166 to 17169 are all flagged false and appear as warnings. 17166 is 0x430E, so the
            // information override does not apply.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 17166, bAlarmFlg = false, sAlarmName = "TR-LINK PRI/SEC CROSS CONNECTION ALARM - UP PRIMARY" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 17167, bAlarmFlg = false, sAlarmName = "TR-LINK PRI/SEC CROSS CONNECTION ALARM - UP SECONDARY" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 17168, bAlarmFlg = false, sAlarmName = "TR-LINK CASCADE ERROR CONNECTION ALARM - LW PRIMARY" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 17169, bAlarmFlg = false, sAlarmName = "TR-LINK CASCADE ERROR CONNECTION ALARM - LW SECONDARY" });
            // The IO card temperature entries cover slots 1 to 14 on 786 to 799, all flagged
            // false. Slot n is code 785 + n in every entry listed; for example, slot 9 is 794.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 786, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 787, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 788, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 789, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 790, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 5" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 791, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 6" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 792, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 7" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 793, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 8" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 794, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 9" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 795, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 10" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 796, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 11" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 797, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 12" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 798, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 13" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 799, bAlarmFlg = false, sAlarmName = "IO CARD TEMP ALARM - SLOT 14" });
            // The sync PLL entries for the same fourteen slots use 4896 to 4909 and are flagged
            // true. Slot n is 4895 + n here.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4896, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4897, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4898, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4899, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4900, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 5" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4901, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 6" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4902, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 7" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4903, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 8" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4904, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 9" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4905, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 10" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4906, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 11" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4907, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 12" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4908, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 13" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 4909, bAlarmFlg = true, sAlarmName = "IO CARD SYNC PLL ALARM - SLOT 14" });
            // PRIMARY and SECONDARY alternate for each slot, so slot n's PRIMARY is 21294 +
            // 2×(n−1) and its SECONDARY is one more. For example, slot 3 gives 21298 and 21299,
            // matching the listed names. The code never computes this; the pattern holds only
            // because each pair is written out.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21294, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21295, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21296, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21297, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21298, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21299, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21300, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21301, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21302, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 5" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21303, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 5" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21304, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 6" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21305, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 6" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21306, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 7" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21307, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 7" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21308, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 8" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21309, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 8" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21310, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 9" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21311, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 9" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21312, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 10" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21313, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 10" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21314, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 11" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21315, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 11" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21316, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 12" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21317, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 12" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21318, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 13" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21319, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 13" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21320, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - PRIMARY - SLOT 14" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 21321, bAlarmFlg = true, sAlarmName = "IO CARD IO-LINK FS ALARM - SECONDARY - SLOT 14" });
            // The IO card communication entries use 13130 to 13143 for slots 1 to 14, and 13144,
            // the IF CARD entry just below, continues the run. 13130 is 0x334A, so these rows are
            // alarms.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13130, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13131, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13132, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13133, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13134, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 5" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13135, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 6" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13136, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 7" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13137, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 8" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13138, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 9" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13139, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 10" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13140, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 11" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13141, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 12" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13142, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 13" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13143, bAlarmFlg = true, sAlarmName = "IO CARD COMMUNICATION ALARM - SLOT 14" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13144, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - IF CARD" });
            // 46051 is 0xB3E3, so like the other STARTUP codes it becomes an information row with
            // a dash instead of On or Off.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 46051, bAlarmFlg = false, sAlarmName = "STARTUP" });

            // 41817 is 0xA359. Its top four bits are 0xA, one short of 0xB, so these MADI rows
            // keep the alarm type from bAlarmFlg and show On or Off. A code counts as information
            // only when those four bits equal exactly 0xB, not when they are at or above it.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41817, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41818, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41819, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41820, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41821, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 5" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41822, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 6" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41823, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 7" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41824, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 8" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41825, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 9" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41826, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 10" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41827, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 11" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41828, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 12" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41829, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 13" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41830, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW MADI LINK ALARM - SLOT 14" });
            // The NET entries follow the LINK entries with no gap, 41831 to 41844 for slots 1 to
            // 14. The slot in each name is text only.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41831, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 1" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41832, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 2" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41833, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 3" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41834, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 4" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41835, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 5" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41836, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 6" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41837, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 7" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41838, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 8" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41839, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 9" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41840, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 10" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41841, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 11" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41842, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 12" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41843, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 13" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 41844, bAlarmFlg = true, sAlarmName = "MADI CARD (NW MADI = ON) NW TR NET ALARM - SLOT 14" });

            //Ver.1.1 外部割り込みアラームももはLOG表示
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5121, bAlarmFlg = true, sAlarmName = "POWER 1 ALARM" });
            // 1027 is the only entry flagged false in this group, so a temperature record from it
            // appears as a warning among alarm-typed power and panel link rows. 5121 is 0x1401,
            // well clear of the 0xB override.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5122, bAlarmFlg = true, sAlarmName = "POWER 2 ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 1027, bAlarmFlg = false, sAlarmName = "TEMP. ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5124, bAlarmFlg = true, sAlarmName = "PANEL LINK ALARM - INPUT PANEL LEFT" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5125, bAlarmFlg = true, sAlarmName = "PANEL LINK ALARM - INPUT PANEL RIGHT" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5126, bAlarmFlg = true, sAlarmName = "PANEL LINK ALARM - INPUT FADER PANEL UPPER" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5127, bAlarmFlg = true, sAlarmName = "PANEL LINK ALARM - INPUT FADER PANEL LOWER" });
            // The power entries 5384/5385 and 5646/5647 carry identical names. Rows from either
            // pair look the same in the alarm name column and differ only by code and module.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5384, bAlarmFlg = true, sAlarmName = "POWER 1 ALARM - CENTER SPAN / UTILITY SPAN" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5385, bAlarmFlg = true, sAlarmName = "POWER 2 ALARM - CENTER SPAN / UTILITY SPAN" });
            // 1290 and 1552 are further 'TEMP. ALARM' entries flagged false, so they appear as
            // warnings like 1027.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 1290, bAlarmFlg = false, sAlarmName = "TEMP. ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5387, bAlarmFlg = true, sAlarmName = "PANEL LINK ALARM - CENTER FADER PANEL UPPER" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5388, bAlarmFlg = true, sAlarmName = "PANEL LINK ALARM - CENTER FADER PANEL LOWER" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13581, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - ROUTER" });
            // 5646 to 5650 form the next group. The touch panel link entry and the touch
            // controller entry are both flagged true and appear as alarms.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5646, bAlarmFlg = true, sAlarmName = "POWER 1 ALARM - CENTER SPAN / UTILITY SPAN" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5647, bAlarmFlg = true, sAlarmName = "POWER 2 ALARM - CENTER SPAN / UTILITY SPAN" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 1552, bAlarmFlg = false, sAlarmName = "TEMP. ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5649, bAlarmFlg = true, sAlarmName = "PANEL LINK ALARM - TOUCH PANEL (SW/ENC/OLED/LED)" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 5650, bAlarmFlg = true, sAlarmName = "TOUCH CONTROLLER COMUNICATION ALARM" });
            // 13843 and 13332 share the name used for 13581. 13332 is listed after 13843 although
            // it is smaller, which makes no difference to Find.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13843, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - ROUTER" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 13332, bAlarmFlg = true, sAlarmName = "COMMUNICATION ALARM - ROUTER" });
            // 46307, 46563, 46819, 47075 and, a few entries below, 47331 are 0xB4E3, 0xB5E3,
            // 0xB6E3, 0xB7E3 and 0xB8E3. All five have 0xB as their top four bits and so become
            // information rows with '-' in the On/Off column.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 46307, bAlarmFlg = false, sAlarmName = "STARTUP" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 46563, bAlarmFlg = false, sAlarmName = "STARTUP" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 46819, bAlarmFlg = false, sAlarmName = "STARTUP" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 47075, bAlarmFlg = false, sAlarmName = "STARTUP" });
            // 6145 and 6146 are flagged true, and 2051 is flagged false, so a DAW REMOTE
            // temperature record appears as a warning.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 6145, bAlarmFlg = true, sAlarmName = "POWER 1 ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 6146, bAlarmFlg = true, sAlarmName = "POWER 2 ALARM" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 2051, bAlarmFlg = false, sAlarmName = "TEMP ALARM - DAW REMOTE" });
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 47331, bAlarmFlg = false, sAlarmName = "STARTUP" });
            // Code 0 is listed so that a record whose AlrmCode is 0 resolves here instead of
            // taking the unknown-code branch. It shows 'Not ALARM CODE!' typed as an alarm, with
            // On/Off from OnOffFlg, and no warning is logged for it.
            oAlarmCode.Add(new ALARM_CODE { usAlarmCode = 0, bAlarmFlg = true, sAlarmName = "Not ALARM CODE!" });

            #endregion

            #region Set Module No
            // This table is built fresh on each call and searched the same way as the alarm table,
            // with the first matching uiModuleNo winning. Only sModuleName reaches the output. The
            // number is used solely for matching against the record's ModuleNo with ==.
            List<MODULE_NO> oModuleNo = new List<MODULE_NO>();
            // The two ROUTER entries are 10001 and 10002. A record from either shows 'ROUTER#Pri'
            // or 'ROUTER#Sec' in the module column.
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 10001, sModuleName = "ROUTER#Pri" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 10002, sModuleName = "ROUTER#Sec" });
            // The console modules run from 20101 to 20116: fourteen 'CONSOLE#INP' entries, then
            // 'CONSOLE#CNT' and 'CONSOLE#TCH'. The names are used as written, with no formatting
            // added.
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20101, sModuleName = "CONSOLE#INP1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20102, sModuleName = "CONSOLE#INP2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20103, sModuleName = "CONSOLE#INP3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20104, sModuleName = "CONSOLE#INP4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20105, sModuleName = "CONSOLE#INP5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20106, sModuleName = "CONSOLE#INP6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20107, sModuleName = "CONSOLE#INP7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20108, sModuleName = "CONSOLE#INP8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20109, sModuleName = "CONSOLE#INP9" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20110, sModuleName = "CONSOLE#INP10" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20111, sModuleName = "CONSOLE#INP11" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20112, sModuleName = "CONSOLE#INP12" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20113, sModuleName = "CONSOLE#INP13" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20114, sModuleName = "CONSOLE#INP14" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20115, sModuleName = "CONSOLE#CNT" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 20116, sModuleName = "CONSOLE#TCH" });
            // DSP module numbers come in pairs, 30101/30102 up to 30501/30502, named 'DSP#1-1' to
            // 'DSP#5-2'. Numbers in between, such as 30103, are not listed and would show in the
            // hex fallback form, '(7597)'.
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 30101, sModuleName = "DSP#1-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 30102, sModuleName = "DSP#1-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 30201, sModuleName = "DSP#2-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 30202, sModuleName = "DSP#2-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 30301, sModuleName = "DSP#3-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 30302, sModuleName = "DSP#3-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 30401, sModuleName = "DSP#4-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 30402, sModuleName = "DSP#4-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 30501, sModuleName = "DSP#5-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 30502, sModuleName = "DSP#5-2" });
            // The IO entries cover groups 1 to 20 with eight members each, 40101 to 42008. For
            // example, 40708 is listed as 'IO#7-8'. Nothing derives the name from the number, so
            // every new member needs its own line.
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40101, sModuleName = "IO#1-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40102, sModuleName = "IO#1-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40103, sModuleName = "IO#1-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40104, sModuleName = "IO#1-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40105, sModuleName = "IO#1-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40106, sModuleName = "IO#1-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40107, sModuleName = "IO#1-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40108, sModuleName = "IO#1-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40201, sModuleName = "IO#2-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40202, sModuleName = "IO#2-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40203, sModuleName = "IO#2-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40204, sModuleName = "IO#2-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40205, sModuleName = "IO#2-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40206, sModuleName = "IO#2-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40207, sModuleName = "IO#2-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40208, sModuleName = "IO#2-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40301, sModuleName = "IO#3-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40302, sModuleName = "IO#3-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40303, sModuleName = "IO#3-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40304, sModuleName = "IO#3-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40305, sModuleName = "IO#3-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40306, sModuleName = "IO#3-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40307, sModuleName = "IO#3-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40308, sModuleName = "IO#3-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40401, sModuleName = "IO#4-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40402, sModuleName = "IO#4-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40403, sModuleName = "IO#4-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40404, sModuleName = "IO#4-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40405, sModuleName = "IO#4-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40406, sModuleName = "IO#4-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40407, sModuleName = "IO#4-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40408, sModuleName = "IO#4-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40501, sModuleName = "IO#5-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40502, sModuleName = "IO#5-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40503, sModuleName = "IO#5-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40504, sModuleName = "IO#5-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40505, sModuleName = "IO#5-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40506, sModuleName = "IO#5-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40507, sModuleName = "IO#5-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40508, sModuleName = "IO#5-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40601, sModuleName = "IO#6-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40602, sModuleName = "IO#6-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40603, sModuleName = "IO#6-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40604, sModuleName = "IO#6-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40605, sModuleName = "IO#6-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40606, sModuleName = "IO#6-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40607, sModuleName = "IO#6-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40608, sModuleName = "IO#6-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40701, sModuleName = "IO#7-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40702, sModuleName = "IO#7-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40703, sModuleName = "IO#7-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40704, sModuleName = "IO#7-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40705, sModuleName = "IO#7-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40706, sModuleName = "IO#7-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40707, sModuleName = "IO#7-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40708, sModuleName = "IO#7-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40801, sModuleName = "IO#8-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40802, sModuleName = "IO#8-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40803, sModuleName = "IO#8-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40804, sModuleName = "IO#8-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40805, sModuleName = "IO#8-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40806, sModuleName = "IO#8-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40807, sModuleName = "IO#8-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40808, sModuleName = "IO#8-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40901, sModuleName = "IO#9-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40902, sModuleName = "IO#9-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40903, sModuleName = "IO#9-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40904, sModuleName = "IO#9-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40905, sModuleName = "IO#9-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40906, sModuleName = "IO#9-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40907, sModuleName = "IO#9-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 40908, sModuleName = "IO#9-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41001, sModuleName = "IO#10-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41002, sModuleName = "IO#10-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41003, sModuleName = "IO#10-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41004, sModuleName = "IO#10-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41005, sModuleName = "IO#10-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41006, sModuleName = "IO#10-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41007, sModuleName = "IO#10-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41008, sModuleName = "IO#10-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41101, sModuleName = "IO#11-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41102, sModuleName = "IO#11-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41103, sModuleName = "IO#11-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41104, sModuleName = "IO#11-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41105, sModuleName = "IO#11-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41106, sModuleName = "IO#11-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41107, sModuleName = "IO#11-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41108, sModuleName = "IO#11-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41201, sModuleName = "IO#12-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41202, sModuleName = "IO#12-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41203, sModuleName = "IO#12-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41204, sModuleName = "IO#12-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41205, sModuleName = "IO#12-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41206, sModuleName = "IO#12-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41207, sModuleName = "IO#12-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41208, sModuleName = "IO#12-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41301, sModuleName = "IO#13-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41302, sModuleName = "IO#13-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41303, sModuleName = "IO#13-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41304, sModuleName = "IO#13-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41305, sModuleName = "IO#13-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41306, sModuleName = "IO#13-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41307, sModuleName = "IO#13-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41308, sModuleName = "IO#13-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41401, sModuleName = "IO#14-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41402, sModuleName = "IO#14-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41403, sModuleName = "IO#14-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41404, sModuleName = "IO#14-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41405, sModuleName = "IO#14-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41406, sModuleName = "IO#14-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41407, sModuleName = "IO#14-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41408, sModuleName = "IO#14-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41501, sModuleName = "IO#15-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41502, sModuleName = "IO#15-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41503, sModuleName = "IO#15-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41504, sModuleName = "IO#15-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41505, sModuleName = "IO#15-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41506, sModuleName = "IO#15-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41507, sModuleName = "IO#15-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41508, sModuleName = "IO#15-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41601, sModuleName = "IO#16-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41602, sModuleName = "IO#16-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41603, sModuleName = "IO#16-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41604, sModuleName = "IO#16-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41605, sModuleName = "IO#16-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41606, sModuleName = "IO#16-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41607, sModuleName = "IO#16-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41608, sModuleName = "IO#16-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41701, sModuleName = "IO#17-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41702, sModuleName = "IO#17-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41703, sModuleName = "IO#17-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41704, sModuleName = "IO#17-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41705, sModuleName = "IO#17-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41706, sModuleName = "IO#17-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41707, sModuleName = "IO#17-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41708, sModuleName = "IO#17-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41801, sModuleName = "IO#18-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41802, sModuleName = "IO#18-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41803, sModuleName = "IO#18-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41804, sModuleName = "IO#18-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41805, sModuleName = "IO#18-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41806, sModuleName = "IO#18-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41807, sModuleName = "IO#18-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41808, sModuleName = "IO#18-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41901, sModuleName = "IO#19-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41902, sModuleName = "IO#19-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41903, sModuleName = "IO#19-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41904, sModuleName = "IO#19-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41905, sModuleName = "IO#19-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41906, sModuleName = "IO#19-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41907, sModuleName = "IO#19-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 41908, sModuleName = "IO#19-8" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 42001, sModuleName = "IO#20-1" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 42002, sModuleName = "IO#20-2" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 42003, sModuleName = "IO#20-3" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 42004, sModuleName = "IO#20-4" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 42005, sModuleName = "IO#20-5" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 42006, sModuleName = "IO#20-6" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 42007, sModuleName = "IO#20-7" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 42008, sModuleName = "IO#20-8" });
            // The host PC's number comes from Config.MY_HOST_PC_ID at call time, cast to uint,
            // rather than from a literal. Because this entry follows all the fixed ones above, a
            // setting equal to any of those numbers would resolve to the earlier entry's name
            // instead of 'HOST PC'.
            oModuleNo.Add(new MODULE_NO { uiModuleNo = (uint)Config.MY_HOST_PC_ID, sModuleName = "HOST PC" });
            // 60101 and 60201 both map to 'DAW REMOTE', so the module column does not distinguish
            // rows from these two numbers.
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 60101, sModuleName = "DAW REMOTE" });
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 60201, sModuleName = "DAW REMOTE" });
            // A record whose ModuleNo is 65535 shows 'SYS' in the module column.
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 65535, sModuleName = "SYS" });
            // Module number 0 has its own entry, so a record with ModuleNo 0 shows 'Not MODULE
            // No.!' instead of the fallback text '(0000)'.
            oModuleNo.Add(new MODULE_NO { uiModuleNo = 0, sModuleName = "Not MODULE No.!" });
            #endregion

            #region set OutputLogData
            // The counter is both the loop index and the row index of the result, so row n of the
            // grid always holds oLogData[n]. No sorting, filtering or merging happens, and every
            // record, listed or not, produces exactly one row.
            int iLogCnt = 0;

            string[,] outputlog;

            // The grid is sized from the input: one row per record and six columns, filled in this
            // order: type, date, time, On/Off, module name, alarm name. If oLogData is null,
            // reading Length throws before any row is built. If it is empty, a 0-by-6 array is
            // returned and the loop body never runs.
            outputlog = new string[oLogData.Length, 6];

            // Each iteration fills all six cells of its row, so no cell of a row for a valid index
            // is left null except where a looked-up name itself is null.
            for (iLogCnt = 0; iLogCnt < oLogData.Length; iLogCnt++)
            {
                // The lambda reads iLogCnt while Find runs, which is inside the same iteration, so
                // each lookup sees the current record. Each search is linear over the alarm table,
                // so total work grows with the number of records times the table size.
                ALARM_CODE x = oAlarmCode.Find(p => p.usAlarmCode == oLogData[iLogCnt].AlrmCode);
                // Find returns null when no entry matches, which is the only case that takes this
                // branch. A listed code, including 0, never reaches it.
                if (x == null)
                {
                    // The substitute keeps bAlarmFlg true, so an unlisted code is typed as an
                    // alarm unless the 0xB check below applies. Its usAlarmCode of 0 is never read
                    // afterwards, and the object is not added to the table.
                    x = new ALARM_CODE { usAlarmCode = 0, bAlarmFlg = true, sAlarmName = null };
                    // X4 pads to at least four upper-case hex digits. A code of 255 gives 'ALARM
                    // CODE (00FF)', and 4660 gives 'ALARM CODE (1234)'.
                    x.sAlarmName = "ALARM CODE (" + oLogData[iLogCnt].AlrmCode.ToString("X4") + ")";
                    // The warning uses 'X' with no padding, so code 255 is logged as '0xFF' while
                    // the grid shows '00FF'. Because the substitute is never stored, one warning
                    // is written per unmatched record, not per distinct code, so a repeated
                    // unknown code produces one warning per row.
                    Logger.GetInstance().Warn("Not exist AlarmCode. code = 0x" + oLogData[iLogCnt].AlrmCode.ToString("X"));
                }
                // This is the same linear first-match search as the alarm lookup, this time over
                // the module table, comparing the record's ModuleNo with uiModuleNo.
                MODULE_NO y = oModuleNo.Find(p => p.uiModuleNo == oLogData[iLogCnt].ModuleNo);
                if (y == null)
                {
                    // Only sModuleName of this substitute is used later. Its uiModuleNo of 0 has
                    // no effect on the row, and, unlike the alarm branch, nothing is logged for an
                    // unknown module.
                    y = new MODULE_NO { uiModuleNo = 0, sModuleName = null };
                    // X4 sets a minimum width, not a maximum. 30103 becomes '(7597)', and if
                    // ModuleNo can hold a value above 0xFFFF, such as 70000, it prints as
                    // '(11170)' with five digits.
                    y.sModuleName = "(" + oLogData[iLogCnt].ModuleNo.ToString("X4") + ")";
                }
                // The year, month and day are printed exactly as stored, with no offset added to
                // any of them. The year is padded to four digits and month and day to two, so a
                // month of 3 and a day of 7 print as '03' and '07'; a value wider than its pattern
                // prints in full.
                string sDate = string.Format("{0:0000}/{1:00}/{2:00}", oLogData[iLogCnt].Date.tm_year, oLogData[iLogCnt].Date.tm_mon, oLogData[iLogCnt].Date.tm_mday);
                // Hour, minute and second are padded to two digits each, so hour 9, minute 5 and
                // second 0 print as '09:05:00'. No range check is made, so any stored value is
                // shown as it is.
                string sTime = string.Format("{0:00}:{1:00}:{2:00}", oLogData[iLogCnt].Date.tm_hour, oLogData[iLogCnt].Date.tm_min, oLogData[iLogCnt].Date.tm_sec);

                // This assignment must stay before the 0xB check below, because that check
                // overwrites the cell. Reversed, information rows would show the alarm or warning
                // type instead.
                outputlog[iLogCnt, 0] = x.bAlarmFlg ? pTypeAlarm : pTypeWarning;

                //Ver.1.1 外部割り込みアラームも表示
                if ((oLogData[iLogCnt].AlrmCode & 0xF000) == 0xB000)
                {
                    // 0xF000 keeps only the top four bits of the code. 45540 is 0xB1E4, and masked
                    // it is 0xB000, so the row is information even though its table entry is
                    // flagged false. An unlisted code with those bits, such as 0xB999, also
                    // becomes information, overriding the fallback's alarm flag.
                    outputlog[iLogCnt, 0] = pTypeInformation;
                }

                // The date and time go into separate columns as the strings built above, so a
                // consumer sorting on them compares text, not numbers.
                outputlog[iLogCnt, 1] = sDate;
                outputlog[iLogCnt, 2] = sTime;

                // OnOffFlg is compared with 1 only: 1 gives 'On', and every other value, 0 or
                // anything else, gives 'Off'.
                outputlog[iLogCnt, 3] = (oLogData[iLogCnt].OnOffFlg == 1) ? "On" : "Off";

                //Ver.1.1 内部対割り込みログはON/OFFを表示しない
                if ((oLogData[iLogCnt].AlrmCode & 0xF000) == 0xB000)
                {
                    // This uses the same mask as the type check. The dash replaces the On/Off text
                    // just written, so again the assignment must come before the check. For
                    // example, 45539 with OnOffFlg 1 yields pTypeInformation and '-' rather than
                    // 'On'.
                    outputlog[iLogCnt, 3] = "-";
                }

                // The module cell is either the listed name or the parenthesised hex fallback, so
                // it is never empty for a module number that is not listed.
                outputlog[iLogCnt, 4] = y.sModuleName;
                // The alarm cell is either the listed name or 'ALARM CODE (XXXX)' for a code that
                // is not listed. For code 0 it is the 'Not ALARM CODE!' entry.
                outputlog[iLogCnt, 5] = x.sAlarmName;
            }
            #endregion

            // The caller receives the finished grid in one piece. The two tables are locals and
            // are not reachable after the return, so nothing built here persists between calls.
            return outputlog;
        }
    }
}
