/*
 * Refreshes the OSC/TB panel of the DownMix form when parameter notifications arrive, and holds
 * static state and constants shared by the form. Each public OnRecvParam handler that takes a
 * CommCommonParam first re-invokes itself on the UI thread when needed. It then decodes the bit
 * masks in the received parameter, re-reads the matching table in MainProgramData.Scene, or
 * recomputes a button colour from the DSP control table. Button groups are addressed as
 * btnMenu_OscTbList[group][row], where the group is an OSC_TB_ButtonID and each parameter ID fixes
 * the row. Frequency combos are set through iFrequencyValueArray, with bMenu_OscTb_EventMask
 * raised around the update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using MixingConsole.Data;
using MixingConsole.Common;
using static MixingConsole.Data.TableData;
using MixingConsole.Communicate;


namespace MixingConsole.HostApp.DownMix
{
	/// <summary>
	/// DownMixコントロールパネルの処理をまとめたclass partialです。
	/// </summary>
	public partial class frmDownMix : HostAppForm
	{
		#region Menu_GroupMeter_OnReceivedParamDestributeList
		/// <summary>
		/// Handler table keyed by a uint, each entry taking the received CommCommonParam. It starts
		/// null and must be assigned before any lookup, or the lookup throws
		/// NullReferenceException.
		/// </summary>
		static Dictionary<uint, Action<CommCommonParam>> Menu_GroupMeter_OnReceivedParamDestributeList = null;

		/// <summary>
		/// Entry i holds the number of set bits in the 4-bit value i, so index 11 (binary 1011)
		/// gives 3. A byte's count is bitmapNum[b &amp; 0x0F] + bitmapNum[b &gt;&gt; 4], so 0xB3
		/// gives 2 + 3 = 5.
		/// </summary>
		static readonly int[] bitmapNum = new int[] {
			0,1,1,2, 1,2,2,3, 1,2,2,3, 2,3,3,4,
		};
		#endregion
		#region Menu_Monitor_OnReceivedParamDestributeList
		/// <summary>
		/// Same shape as the GroupMeter table: keyed by uint and null until assigned.
		/// </summary>
		static Dictionary<uint, Action<CommCommonParam>> Menu_Monitor_OnReceivedParamDestributeList = null;
		#endregion
		#region OnReceivedParamDestributeList
		/// <summary>
		/// Same shape again, and also null until assigned.
		/// </summary>
		static Dictionary<uint, Action<CommCommonParam>> OnReceivedParamDestributeList = null;
		#endregion
		#region Menu_OscTb_OnReceivedParamDestributeList
		/// <summary>
		/// The OscTb table; every handler below that takes a CommCommonParam matches its
		/// Action&lt;CommCommonParam&gt; value type.
		/// </summary>
		static Dictionary<uint, Action<CommCommonParam>> Menu_OscTb_OnReceivedParamDestributeList = null;
		#endregion
		#region Mixerタブが表示されたときに表示する内容
		/// <summary>
		/// 現在選択中のバンク
		/// </summary>
		public static BANK_SELECT enCurrentBank = default(BANK_SELECT);
		/// <summary>
		/// 現在選択中のGROUPボタン（バンク切替）
		/// </summary>
		public static FADER_LAYER[] enFaderLayerList = MixingConsole.Common.Utiles.AryNewer<FADER_LAYER>.NewArray(16);
		/// <summary>
		/// 現在選択中のBGSボタン
		/// </summary>
		public static enBGS_ID enCurrentBGS = enBGS_ID.BGS_0;
		/// <summary>
		/// 現在BUS SELECTで選択中のバス番号（デフォルトはOff)
		/// </summary>
		public static BUS_SELECT enBUS_SELECT = BUS_SELECT.Off;
		/// <summary>
		/// 現在BUS SELECT FUNCTIONで選択中のバス機能
		/// （デフォルトはBUS_SELECT_FUNCTION.BSF_FADER_LEVEL）
		/// </summary>
		public static BUS_SELECT_FUNCTION enBUS_SELECT_FUNCTION = BUS_SELECT_FUNCTION.BSF_FADER_LEVEL;

		/// <summary>
		/// Monitorパネルで選択中のインデックス
		/// </summary>
		public static int iMoniPanelSelectIndex = 0;

		private static readonly int WIDTH_FADER = 60;
		private static readonly int FADER_Y = 15;

		/// <summary>
		/// The off state reuses the system control colour, so an unlit button looks like a default
		/// WinForms button. The ON colours differ by function: orange in general, red for OSC, CUT,
		/// DCO and ON AIR.
		/// </summary>
		public static readonly Color ButtonBackColor_OFF = SystemColors.Control;
		public static readonly Color ButtonBackColor_ON = Color.Orange;
		public static readonly Color OSC_ButtonBackColor_ON = Color.Red;
		public static readonly Color CUT_ButtonBackColor_ON = Color.Red;
		public static readonly Color DCO_ButtonBackColor_ON = Color.Red;
		public static readonly Color ONAIR_ButtonBackColor_ON = Color.Red;

		private static readonly int SUB_SCREEN_WIDTH = 970;
		private static readonly int SUB_SCREEN_HEIGHT = 657;




		/// <summary>
		/// The lengths below are summed in TOTAL_LENGTH, so changing any of them moves the total,
		/// and changing the first two also moves the data offset.
		/// </summary>
		private static readonly int HEAD_LENGTH = 32;
		private static readonly int DATA_HEADER_LENGTH = 4;
		private static readonly int RESERVE_LENGTH = 16;
		/// <summary>
		/// 32 + 4 + 48 * 8 + 16 = 32 + 4 + 384 + 16 = 436.
		/// </summary>
		private static readonly int TOTAL_LENGTH = HEAD_LENGTH + DATA_HEADER_LENGTH + 48 * 8 + RESERVE_LENGTH;
		/// <summary>
		/// 32 + 4 = 36, the position right after both headers.
		/// </summary>
		private static readonly int FIRST_DSP_DATA_OFFSET = HEAD_LENGTH + DATA_HEADER_LENGTH;

		/// <summary>
		/// MixerパネルのFader Bankが選択されているかどうか。
		/// </summary>
		public static bool bShowingBusMeter = false;
		#endregion
		#region Menuの種別
		/// <summary>
		/// The values are fixed explicitly, so anything that stores or compares them as integers
		/// keeps working if members are reordered.
		/// </summary>
		public enum MixMenuIndex
		{
			Mixer = 0,
			Monitor = 1,
			GroupMeter = 2,
			OscTb = 3,
		}
		#endregion
		#region Menu_OscTbパネルのGUI
		#region btnOSC_ON
		/// <summary>
		/// OSC/TB panel buttons use orange for on, unlike btnOSC_ON, which the
		/// 0x0C030008/0x0C030009 handlers colour red.
		/// </summary>
		public static readonly Color OSC_TB_ButtonBackColor_OFF = SystemColors.Control;
		public static readonly Color OSC_TB_ButtonBackColor_ON = Color.Orange;
		#endregion

		#region Menu_OscTbパネルのComBox
		/// <summary>
		/// OSC_TBパネルのボタン種別
		/// </summary>
		public enum OSC_TB_ButtonID
		{
			/// <summary>
			/// Cast to int, this is the first index into btnMenu_OscTbList in
			/// Menu_OscTb_OnRecvParam_Button_SUM_MONI, so the values must stay 0-3 and match that
			/// list's layout.
			/// </summary>
			OSC_DestinationSelect = 0,
			OSC_PresetSetting = 1,
			TB_Preset1 = 2,
			TB_Preset2 = 3,
		}
		/// <summary>
		/// A position in this array is the SelectedIndex applied to a frequency combo, and the
		/// value is the byte stored in the scene table. The reverse lookup uses Array.IndexOf, so a
		/// stored 13 selects index 9, while 9, 11 and 12 are absent and leave the combo as it was.
		/// </summary>
		private static readonly int[] iFrequencyValueArray = new int[] {
			0, 1, 2, 3, 4, 5, 6, 7, 8, 10, 13, 14, 15, 16, 17, 18, 19, 20
		};
		#endregion

		#region Menu_OscTbパネルのComBox用メソッド

		/// <summary>
		/// PRESET1/PRESET2/DESTINATION SELECTのSUM/MONI用の共通メソッド
		/// </summary>
		/// <param name="enOSC_TB_ButtonID">キーを指定</param>
		/// <param name="oParam">キーに応じたデータ</param>
		/// <param name="iOffset">オフセット</param>
		private void Menu_OscTb_OnRecvParam_Button_SUM_MONI(OSC_TB_ButtonID enOSC_TB_ButtonID, CommCommonParam oParam, int iOffset)
		{
			// DataSize acts as a mask of the buttons the message covers, and UpdateData as their
			// new on/off bits. Both are cut to 16 bits: the low byte serves row iOffset and the
			// high byte row iOffset + 1.
			ushort data = (ushort)oParam.DataSize;
			ushort updateData = (ushort)oParam.UpdateData;
			byte byData = (byte)data;
			byte byUpdateData = (byte)updateData;

			// Example: with DataSize 0x0103 and UpdateData 0x0001, pass 0 lights the bit-0x01
			// button and unlights the bit-0x02 button in row iOffset. Pass 1 unlights the bit-0x01
			// button in row iOffset + 1, and every other button keeps its colour.
			for (int index1 = 0; index1 < 2; index1++) {
				foreach (Button x in btnMenu_OscTbList[(int)enOSC_TB_ButtonID][iOffset + index1]) {
					// Null slots are skipped, as are buttons without a MIX_Menu_OscTb_Button tag,
					// since they carry no bit pattern.
					if (x == null || x.Tag == null || !(x.Tag is MIX_Menu_OscTb_Button)) continue;
					byte byBitPattern = ((MIX_Menu_OscTb_Button)x.Tag).BitPattern;
					// A button is changed only when its pattern overlaps the mask; if the pattern
					// has several bits, any one of them set in UpdateData turns it on.
					if ((byBitPattern & byData) != 0) {
						if((byBitPattern & byUpdateData) == 0) x.BackColor = OSC_TB_ButtonBackColor_OFF;
						else x.BackColor = OSC_TB_ButtonBackColor_ON;
					}
				}
				// Shift to the high byte for the second row.
				byData = (byte)(data >> 8);
				byUpdateData = (byte)(updateData >> 8);
			}
		}
		#endregion

		#region 受信時のMenuOscTb各要素の表示更新

		/// <summary>
		/// ParamID=0x0A000001受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000001(CommCommonParam oParam)
		{
			// Off the UI thread, Invoke runs this same method synchronously on the UI thread with
			// the same parameter, and the return keeps the body from also running on the calling
			// thread. Every handler below follows this pattern.
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000001), oParam);
				return;
			}
			// The received parameter is not read; the whole group is redrawn from an array copy of
			// the scene table, so the table must already hold the new values when this runs.
			Menu_OscTb_Show_Button_Sub(OSC_TB_ButtonID.OSC_PresetSetting, MainProgramData.Scene.C5_AuditionMngTable.byOscPresetSet1.ToArray());
		}
		/// <summary>
		/// ParamID=0x0A000002受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000002(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000002), oParam);
				return;
			}
			// Row 0 of the preset setting group; 0x0A000003 decodes row 1 the same way.
			Menu_OscTb_OnRecvParam_Button_M1_M2(OSC_TB_ButtonID.OSC_PresetSetting, oParam, 0);
		}
		/// <summary>
		/// ParamID=0x0A000003受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000003(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000003), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_Button_M1_M2(OSC_TB_ButtonID.OSC_PresetSetting, oParam, 1);
		}
		/// <summary>
		/// ParamID=0x0A000004受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000004(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000004), oParam);
				return;
			}
			// Offset 4 makes SUM_MONI cover rows 4 and 5 of the group: the low byte goes to row 4
			// and the high byte to row 5.
			Menu_OscTb_OnRecvParam_Button_SUM_MONI(OSC_TB_ButtonID.OSC_PresetSetting, oParam, 4);
		}

		/// <summary>
		/// ParamID=0x0A000009受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000009(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000009), oParam);
				return;
			}
			// The same table-driven redraw as 0x0A000001, here for the destination select group.
			Menu_OscTb_Show_Button_Sub(OSC_TB_ButtonID.OSC_DestinationSelect, MainProgramData.Scene.C5_AuditionMngTable.byOscSel.ToArray());
		}
		/// <summary>
		/// ParamID=0x0A00000A受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A00000A(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A00000A), oParam);
				return;
			}
			// IDs 0x0A000009-0x0A00000C repeat the preset setting layout for the destination
			// group: a full redraw, then rows 0 and 1, then rows 4 and 5.
			Menu_OscTb_OnRecvParam_Button_M1_M2(OSC_TB_ButtonID.OSC_DestinationSelect, oParam, 0);
		}
		/// <summary>
		/// ParamID=0x0A00000B受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A00000B(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A00000B), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_Button_M1_M2(OSC_TB_ButtonID.OSC_DestinationSelect, oParam, 1);
		}
		/// <summary>
		/// ParamID=0x0A00000C受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A00000C(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A00000C), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_Button_SUM_MONI(OSC_TB_ButtonID.OSC_DestinationSelect, oParam, 4);
		}
		/// <summary>
		/// ParamID=0x0A00000D受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A00000D(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A00000D), oParam);
				return;
			}
			// TB preset 1 follows the same ID pattern from 0x0A00000D, plus row 6 from 0x0A000011
			// and row 7 from 0x0A000017.
			Menu_OscTb_Show_Button_Sub(OSC_TB_ButtonID.TB_Preset1, MainProgramData.Scene.C5_AuditionMngTable.byTbPresetSet1.ToArray());
		}
		/// <summary>
		/// ParamID=0x0A00000E受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A00000E(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A00000E), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_Button_M1_M2(OSC_TB_ButtonID.TB_Preset1, oParam, 0);
		}
		/// <summary>
		/// ParamID=0x0A00000F受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A00000F(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A00000F), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_Button_M1_M2(OSC_TB_ButtonID.TB_Preset1, oParam, 1);
		}
		/// <summary>
		/// ParamID=0x0A000010受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000010(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000010), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_Button_SUM_MONI(OSC_TB_ButtonID.TB_Preset1, oParam, 4);

		}
		/// <summary>
		/// ParamID=0x0A000011受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000011(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000011), oParam);
				return;
			}
			// Row 6 goes through the M1/M2 path rather than SUM_MONI, so rows 4 and 5 are not
			// touched here.
			Menu_OscTb_OnRecvParam_Button_M1_M2(OSC_TB_ButtonID.TB_Preset1, oParam, 6);
		}
		/// <summary>
		/// ParamID=0x0A000012受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000012(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000012), oParam);
				return;
			}
			// TB preset 2 mirrors TB preset 1 from 0x0A000012, with rows 6 and 7 coming from
			// 0x0A000016 and 0x0A000018.
			Menu_OscTb_Show_Button_Sub(OSC_TB_ButtonID.TB_Preset2, MainProgramData.Scene.C5_AuditionMngTable.byTbPresetSet2.ToArray());
		}
		/// <summary>
		/// ParamID=0x0A000013受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000013(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000013), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_Button_M1_M2(OSC_TB_ButtonID.TB_Preset2, oParam, 0);
		}
		/// <summary>
		/// ParamID=0x0A000014受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000014(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000014), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_Button_M1_M2(OSC_TB_ButtonID.TB_Preset2, oParam, 1);
		}
		/// <summary>
		/// ParamID=0x0A000015受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000015(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000015), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_Button_SUM_MONI(OSC_TB_ButtonID.TB_Preset2, oParam, 4);
		}
		/// <summary>
		/// ParamID=0x0A000016受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000016(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000016), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_Button_M1_M2(OSC_TB_ButtonID.TB_Preset2, oParam, 6);
		}
		/// <summary>
		/// ParamID=0x0A000017受信時の通知（PRESET1 Rボタン)
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000017(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000017), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_Button_M1_M2(OSC_TB_ButtonID.TB_Preset1, oParam, 7);
		}
		/// <summary>
		/// ParamID=0x0A000018受信時の通知（PRESET2 Rボタン)
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0A000018(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0A000018), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_Button_M1_M2(OSC_TB_ButtonID.TB_Preset2, oParam, 7);
		}
		/// <summary>
		/// ParamID=0x0B010001受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0B010001(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0B010001), oParam);
				return;
			}
			// IDs 0x0B010001-0x0B010006 map to frequency slots 0-5, and each slot indexes both
			// byOsc and oCb_Menu_OscTb_FreqList.
			Menu_OscTb_OnRecvParam_0B010001_0B010006(0);
		}
		/// <summary>
		/// ParamID=0x0B010002受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0B010002(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0B010002), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_0B010001_0B010006(1);
		}
		/// <summary>
		/// ParamID=0x0B010003受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0B010003(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0B010003), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_0B010001_0B010006(2);
		}
		/// <summary>
		/// ParamID=0x0B010004受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0B010004(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0B010004), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_0B010001_0B010006(3);
		}
		/// <summary>
		/// ParamID=0x0B010005受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0B010005(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0B010005), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_0B010001_0B010006(4);
		}
		/// <summary>
		/// ParamID=0x0B010006受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0B010006(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0B010006), oParam);
				return;
			}
			Menu_OscTb_OnRecvParam_0B010001_0B010006(5);
		}

		/// <summary>
		/// ParamID=0x0B010001〜0x0B010006受信時の通知なのでここで共通処理をまとめる。
		/// </summary>
		public void Menu_OscTb_OnRecvParam_0B010001_0B010006(int iFreqIndex)
		{
			// This method has no InvokeRequired check, so it must run on the UI thread, which the
			// six wrappers ensure. The flag marks the SelectedIndex assignment below, which can
			// raise the combo's selection-change event, as coming from received data.
			bMenu_OscTb_EventMask = true;//再入対応

			byte byOscFeq = MainProgramData.Scene.D1_DspComMngTable.byOsc.GetValue(iFreqIndex);
			// Array.IndexOf returns -1 when the stored byte is not in the table.
			int idx = Array.IndexOf(iFrequencyValueArray, (int)byOscFeq);
			
			// An unknown value leaves the current selection alone instead of clearing it, since
			// SelectedIndex -1 means no selection.
			if (idx != -1) {
				oCb_Menu_OscTb_FreqList[iFreqIndex].SelectedIndex = idx;
			}

			bMenu_OscTb_EventMask = false;
		}

		/// <summary>
		/// ParamID=0x0B010007受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0B010007(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0B010007), oParam);
				return;
			}
			// Unlike the table-driven handlers, trim and level take their value straight from
			// UpdateData.
			int iOscTrim = (int)oParam.UpdateData;

			Menu_OscTb_EncOscTrim_SetValue(false, iOscTrim);
		}
		/// <summary>
		/// ParamID=0x0B020001受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0B020001(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0B020001), oParam);
				return;
			}
			int iTbLevel = (int)oParam.UpdateData;

			Menu_OscTb_EncTBLevel_SetValue(false, iTbLevel);

		}
		/// <summary>
		/// ParamID=0x0C030008受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0C030008(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0C030008), oParam);
				return;
			}
			// This test runs over the whole DSP control table, so the notification recomputes the
			// button from scratch. It turns red if any entry has OSC on from the panel or from
			// GPIO, and gets the off colour otherwise, including for an empty table. Cast throws
			// InvalidCastException if an element is not an NT110DspCtlDataTag.
			if (MainProgramData.Scene.D2_DspMngTable.poDspCtlData.Cast<NT110DspCtlDataTag>().Any(x =>
				x.poInput.byOscPnl == (int)OSC_PNL.ON
				|| x.poInput.byOscGpio == (int)OSC_GPIO.ON)) {
				btnOSC_ON.BackColor = OSC_ButtonBackColor_ON;
			} else {
				btnOSC_ON.BackColor = ButtonBackColor_OFF;
			}
		}
		/// <summary>
		/// ParamID=0x0C030009受信時の通知
		/// </summary>
		/// <param name="oParam"></param>
		public void Menu_OscTb_OnRecvParam_0x0C030009(CommCommonParam oParam)
		{
			if (InvokeRequired) {
				Invoke(new Action<CommCommonParam>(Menu_OscTb_OnRecvParam_0x0C030009), oParam);
				return;
			}
			// Same rule as 0x0C030008, and the two must stay in step so that either notification
			// gives the same colour.
			if (MainProgramData.Scene.D2_DspMngTable.poDspCtlData.Cast<NT110DspCtlDataTag>().Any(
				x => x.poInput.byOscPnl == (int)OSC_PNL.ON || x.poInput.byOscGpio == (int)OSC_GPIO.ON)) {
				btnOSC_ON.BackColor = OSC_ButtonBackColor_ON;
			} else {
				btnOSC_ON.BackColor = ButtonBackColor_OFF;
			}
		}

		#endregion

		#endregion
	}
}
