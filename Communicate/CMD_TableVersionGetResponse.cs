/*
 * Exchanges table version numbers with the peer and checks them against the tables held locally.
 * To reply, the code collects the versions of the tables selected by an enTableID flag set into
 * DataVersionArray, and ToByte writes them after a 32-byte header. A received message is parsed by
 * GetRecvData into the same array. OnReceived then updates the AC/DC power display. Only in
 * exceptional-handling mode with no sequence running does it compare the versions in a fixed table
 * order, and any mismatch switches the mode and sends a data-acquisition request.
 */
using MixingConsole.Communicate;
using MixingConsole.Common;
using MixingConsole.Controls.Fader;
using MixingConsole.Data;
using System;
using System.Collections.Generic;

namespace MixingConsole.Communicate
{
	public class CMD_TableVersionGetResponse : BaseData, IConverableToObject
	{
		/// <summary>
		/// 32 is an 8-byte Reserve, five 4-byte uint fields and the two 2-byte battery values.
		/// </summary>
		private static readonly int HEADER_LENGTH = 32;

		private bool bValidProperty;

		public byte[] byDataArray;

		public int iOffset;

		public ulong Reserve;

		public uint ID;

		public uint OptionParam1;

		public uint OptionParam2;

		public uint NotifyID;

		public uint Reserve2;

		public ushort ACBattery;

		public ushort DCBattery;

		public ulong[] DataVersionArray;

		public enCommunicationCommandID ushCommandID { get; set; }

		/// <summary>
		/// Reports the fixed TableVersionGetResponse kind, whatever ushCommandID holds.
		/// </summary>
		public override ushort CmdHeaderKind => (ushort)enCmdHeaderKind.TableVersionGetResponse;

		public CMD_TableVersionGetResponse(enCommunicationCommandID ushCmdHeaderKind, byte[] bRecvDataArray, int iOffset)
		{
			ushCommandID = ushCmdHeaderKind;
			this.iOffset = iOffset;
			byDataArray = bRecvDataArray;
		}

		public CMD_TableVersionGetResponse(enCommunicationCommandID ushCmdHeaderKind, uint uiID, uint uiParam1, ushort ushAC, ushort ushDC, ulong ulData1)
		{
			ushCommandID = ushCmdHeaderKind;
			ID = uiID;
			OptionParam1 = uiParam1;
			OptionParam2 = 0u;
			NotifyID = 0u;
			ACBattery = ushAC;
			DCBattery = ushDC;
			// An ID of 0 selects every table; any other ID makes OptionParam1 the enTableID flag
			// set.
			enTableID oTableID = ((uiID != 0) ? ((enTableID)((ulong)uiParam1)) : enTableID.All);
			DataVersionArray = GetTavleVersion(oTableID);
		}

		/// <summary>
		/// Adds one version for each selected flag, always in the table order that
		/// TavleVersionCheackSub indexes, so a reply for all tables matches that check entry for
		/// entry. Unselected tables are skipped, so a partial selection gives a shorter array with
		/// no gaps.
		/// </summary>
		public ulong[] GetTavleVersion(enTableID oTableID)
		{
			Scene scene = TableData.MainProgramData.Scene;
			List<ulong> list = new List<ulong>();
			if ((oTableID & enTableID.Setup) == enTableID.Setup)
			{
				list.Add(TableData.Setup.SetupTable.TblVersion);
			}
			if ((oTableID & enTableID.PresetList) == enTableID.PresetList)
			{
				list.Add(TableData.MainPresetProgram.PresetListTable.ulTblVersion);
			}
			if ((oTableID & enTableID.ConsoleMng) == enTableID.ConsoleMng)
			{
				list.Add(scene.A_ConsoleMngTable.ulTblVersion);
			}
			if ((oTableID & enTableID.FaderConfiguration) == enTableID.FaderConfiguration)
			{
				list.Add(scene.B_FaderConfigurationTable.ulTblVersion);
			}
			if ((oTableID & enTableID.FaderMng) == enTableID.FaderMng)
			{
				list.Add(scene.C0_FaderMngTable.ulTblVersion);
			}
			if ((oTableID & enTableID.InputPathMng) == enTableID.InputPathMng)
			{
				list.Add(scene.C1_InputPathMngTable.ulTblVersion);
			}
			if ((oTableID & enTableID.OutputDspMng) == enTableID.OutputDspMng)
			{
				list.Add(scene.C2_OutputDspMngTable.ulTblVersion);
			}
			if ((oTableID & enTableID.FaderGroupMng) == enTableID.FaderGroupMng)
			{
				list.Add(scene.C3_FaderGroupMngTable.ulTblVersion);
			}
			if ((oTableID & enTableID.OutputMatrixMng) == enTableID.OutputMatrixMng)
			{
				// The output-matrix table is an array, and only its first element's version is
				// reported; the IO table below is handled the same way.
				list.Add(scene.C4_OutputMatrixMngTable[0].ulTblVersion);
			}
			if ((oTableID & enTableID.AuditionMng) == enTableID.AuditionMng)
			{
				list.Add(scene.C5_AuditionMngTable.ulTblVersion);
			}
			if ((oTableID & enTableID.DspComMng) == enTableID.DspComMng)
			{
				list.Add(scene.D1_DspComMngTable.ulTblVersion);
			}
			if ((oTableID & enTableID.DspMng) == enTableID.DspMng)
			{
				list.Add(scene.D2_DspMngTable.ulTblVersion);
			}
			if ((oTableID & enTableID.IoMng) == enTableID.IoMng)
			{
				list.Add(scene.D3_IoMngTable[0].ulTblVersion);
			}
			if ((oTableID & enTableID.MoniMng) == enTableID.MoniMng)
			{
				list.Add(scene.D4_MoniMngTable.ulTblVersion);
			}
			if ((oTableID & enTableID.ConsoleCommon) == enTableID.ConsoleCommon)
			{
				list.Add(scene.E_ConsoleCommonTablel.ulTblVersion);
			}
			if ((oTableID & enTableID.ProgramProperty) == enTableID.ProgramProperty)
			{
				list.Add(scene.P_ProgramPropertyTable.ulTblVersion);
			}
			if ((oTableID & enTableID.IoSlot) == enTableID.IoSlot)
			{
				list.Add(scene.F_IoSlotTable.ulTblVersion);
			}
			if ((oTableID & enTableID.SystemStatus) == enTableID.SystemStatus)
			{
				list.Add(TableData.MainStatus.S_SystemStatusTable.ulTblVersion);
			}
			return list.ToArray();
		}

		public override byte[] ToByte()
		{
			// Each version is a ulong written as 8 bytes, so with all 18 tables the message is 32
			// + 144 = 176 bytes.
			byte[] array = new byte[HEADER_LENGTH + DataVersionArray.Length * 8];
			int offset = 0;
			Utiles.SetDataConv(array, Reserve, ref offset);
			Utiles.SetDataConv(array, ID, ref offset);
			Utiles.SetDataConv(array, OptionParam1, ref offset);
			Utiles.SetDataConv(array, OptionParam2, ref offset);
			Utiles.SetDataConv(array, NotifyID, ref offset);
			Utiles.SetDataConv(array, Reserve2, ref offset);
			Utiles.SetDataConv(array, ACBattery, ref offset);
			Utiles.SetDataConv(array, DCBattery, ref offset);
			for (int i = 0; i < DataVersionArray.Length; i++)
			{
				Utiles.SetDataConv(array, DataVersionArray[i], ref offset);
			}
			return array;
		}

		public void GetRecvData()
		{
			int iOffset = this.iOffset;
			GetRecvData(byDataArray, ref iOffset);
		}

		public void GetRecvData(byte[] recv, ref int iOffset)
		{
			bValidProperty = false;
			// The bytes after the header must be whole 8-byte versions. A remainder of 144 reads
			// 18 versions, while 0, a negative remainder or 20 leaves the message invalid.
			int iVersionBytes = recv.Length - iOffset - HEADER_LENGTH;
			if (iVersionBytes > 0)
			{
				if (iVersionBytes % 8 != 0)
				{
					return;
				}
				// The array length comes only from the buffer size, not from any header field.
				DataVersionArray = new ulong[iVersionBytes / 8];
				Utiles.GetDataConv(recv, ref Reserve, ref iOffset);
				Utiles.GetDataConv(recv, ref ID, ref iOffset);
				Utiles.GetDataConv(recv, ref OptionParam1, ref iOffset);
				Utiles.GetDataConv(recv, ref OptionParam2, ref iOffset);
				Utiles.GetDataConv(recv, ref NotifyID, ref iOffset);
				Utiles.GetDataConv(recv, ref Reserve2, ref iOffset);
				Utiles.GetDataConv(recv, ref ACBattery, ref iOffset);
				Utiles.GetDataConv(recv, ref DCBattery, ref iOffset);
				for (int i = 0; i < DataVersionArray.Length; i++)
				{
					Utiles.GetDataConv(recv, ref DataVersionArray[i], ref iOffset);
				}
				bValidProperty = true;
			}
		}

		public bool OnReceived(CmdReceiver oCmdReceiver)
		{
			GetRecvData();
			if (!bValidProperty)
			{
				return false;
			}
			// The power display is updated for every valid response, before the mode check.
			FaderToolBarIcons.GetFaderToolBarCtrl().SetAcDcPowerValue(ACBattery, DCBattery);
			// In any state other than ExceptionalHandling with no sequence running, a valid
			// message is accepted without the version check.
			if (ComStatusManager.GetInstance().NowInSequece || ComStatusManager.Mode != enModeCode.ExceptionalHandling)
			{
				return true;
			}
			return TavleVersionCheack();
		}

		private bool TavleVersionCheack()
		{
			if (DataVersionArray == null)
			{
				Logger.GetInstance().Error($"Table version response error (No version data).");
				return false;
			}
			enTableID oOut = (enTableID)0L;
			if (!TavleVersionCheackSub(ref oOut))
			{
				return false;
			}
			// Every version matched, so no acquisition is started.
			if (oOut == (enTableID)0L)
			{
				return true;
			}
			// The mismatch flags are left on ComFacade. NowInSequece is set before the request is
			// sent, so later version responses skip this check while the sequence runs.
			ComFacade.GetInstance().enUnmatchTableFlag = oOut;
			ComStatusManager.GetInstance().NowInSequece = true;
			ComStatusManager.Mode = enModeCode.ModeChanging;
			ComFacade.GetInstance().ShowAsyncDialog();
			CMD_Common data = new CMD_Common(enCommunicationCommandID.EXECUTION_ACQUISITION_CSC_DATA_REQ, enModeCode.ModeChanging, 0u, 0u, 0u);
			ComFacade.GetInstance().Send(data);
			return true;
		}

		/// <summary>
		/// Compares entries 0 to 17 with the local versions, Setup through SystemStatus, in the
		/// order GetTavleVersion emits them. The flag of each table that differs is OR-ed into
		/// enVersionNG, and any entries after the 18th are ignored.
		/// </summary>
		private bool TavleVersionCheackSub(ref enTableID enVersionNG)
		{
			enVersionNG = (enTableID)0L;
			Scene scene = TableData.MainProgramData.Scene;
			int iIndex = 0;
			try
			{
				// Because iIndex++ walks the array, a reply with fewer than 18 entries throws on
				// the first missing one, and the catch turns that into a false result.
				if (DataVersionArray[iIndex++] != TableData.Setup.SetupTable.TblVersion)
				{
					enVersionNG |= enTableID.Setup;
				}
				if (DataVersionArray[iIndex++] != TableData.MainPresetProgram.PresetListTable.ulTblVersion)
				{
					enVersionNG |= enTableID.PresetList;
				}
				if (DataVersionArray[iIndex++] != scene.A_ConsoleMngTable.ulTblVersion)
				{
					enVersionNG |= enTableID.ConsoleMng;
				}
				if (DataVersionArray[iIndex++] != scene.B_FaderConfigurationTable.ulTblVersion)
				{
					enVersionNG |= enTableID.FaderConfiguration;
				}
				if (DataVersionArray[iIndex++] != scene.C0_FaderMngTable.ulTblVersion)
				{
					enVersionNG |= enTableID.FaderMng;
				}
				if (DataVersionArray[iIndex++] != scene.C1_InputPathMngTable.ulTblVersion)
				{
					enVersionNG |= enTableID.InputPathMng;
				}
				if (DataVersionArray[iIndex++] != scene.C2_OutputDspMngTable.ulTblVersion)
				{
					enVersionNG |= enTableID.OutputDspMng;
				}
				if (DataVersionArray[iIndex++] != scene.C3_FaderGroupMngTable.ulTblVersion)
				{
					enVersionNG |= enTableID.FaderGroupMng;
				}
				if (DataVersionArray[iIndex++] != scene.C4_OutputMatrixMngTable[0].ulTblVersion)
				{
					enVersionNG |= enTableID.OutputMatrixMng;
				}
				if (DataVersionArray[iIndex++] != scene.C5_AuditionMngTable.ulTblVersion)
				{
					enVersionNG |= enTableID.AuditionMng;
				}
				if (DataVersionArray[iIndex++] != scene.D1_DspComMngTable.ulTblVersion)
				{
					enVersionNG |= enTableID.DspComMng;
				}
				if (DataVersionArray[iIndex++] != scene.D2_DspMngTable.ulTblVersion)
				{
					enVersionNG |= enTableID.DspMng;
				}
				if (DataVersionArray[iIndex++] != scene.D3_IoMngTable[0].ulTblVersion)
				{
					enVersionNG |= enTableID.IoMng;
				}
				if (DataVersionArray[iIndex++] != scene.D4_MoniMngTable.ulTblVersion)
				{
					enVersionNG |= enTableID.MoniMng;
				}
				if (DataVersionArray[iIndex++] != scene.E_ConsoleCommonTablel.ulTblVersion)
				{
					enVersionNG |= enTableID.ConsoleCommon;
				}
				if (DataVersionArray[iIndex++] != scene.P_ProgramPropertyTable.ulTblVersion)
				{
					enVersionNG |= enTableID.ProgramProperty;
				}
				if (DataVersionArray[iIndex++] != scene.F_IoSlotTable.ulTblVersion)
				{
					enVersionNG |= enTableID.IoSlot;
				}
				if (DataVersionArray[iIndex++] != TableData.MainStatus.S_SystemStatusTable.ulTblVersion)
				{
					enVersionNG |= enTableID.SystemStatus;
				}
				// If only entries 1 and 4 differ, for example, enVersionNG is PresetList |
				// FaderMng, and it is logged as a hexadecimal code.
				if (enVersionNG != (enTableID)0L)
				{
					Logger.GetInstance().Error($"Table version unmatch (Table code - {(ulong)enVersionNG:X8} ).");
				}
				return true;
			}
			catch (Exception)
			{
				Logger.GetInstance().Error($"Table version response error (Version data number error).");
				return false;
			}
		}
	}
}
