/*
 * Parses and builds a firmware-version message. The message is a 36-byte header of integer fields
 * followed by TotalNumber records of 12 bytes each. The first constructor stores a received buffer
 * and its start offset, and OnReceived parses it through GetRecvData. The second constructor fills
 * the fields for sending, and ToByte writes them in the same order that GetRecvData reads them.
 */
using MixingConsole.Communicate;
using MixingConsole.Common;
using MixingConsole.Data;
using System;

namespace MixingConsole.Communicate
{
	public class CMD_FirmwareVersion : BaseData, IConverableToObject
	{
		/// <summary>
		/// 36 is the sum of an 8-byte ulong Reserve and seven 4-byte uint fields, ID through
		/// TotalNumber.
		/// </summary>
		private static readonly int HEADER_LENGTH = 36;

		private static readonly int DATA_LENGTH = 12;

		private bool bValidProperty;

		public byte[] byDataArray;

		public int iOffset;

		public ulong Reserve;

		public uint ID;

		public uint OptionParam1;

		public uint OptionParam2;

		public uint NotifyID;

		public uint Reserve2;

		public uint VersionInfo;

		public uint TotalNumber;

		public byte[] VersionDataArray;

		public enCommunicationCommandID ushCommandID { get; set; }

		public override ushort CmdHeaderKind => (ushort)ushCommandID;

		public CMD_FirmwareVersion(enCommunicationCommandID ushCmdHeaderKind, byte[] bRecvDataArray, int iOffset)
		{
			ushCommandID = ushCmdHeaderKind;
			this.iOffset = iOffset;
			byDataArray = bRecvDataArray;
		}

		public CMD_FirmwareVersion(enCommunicationCommandID ushCmdHeaderKind, uint uiVersionInfo, uint uiTotalNumber, byte[] byDataArray)
		{
			ushCommandID = ushCmdHeaderKind;
			VersionInfo = uiVersionInfo;
			TotalNumber = uiTotalNumber;
			VersionDataArray = new byte[(ulong)TotalNumber * (ulong)DATA_LENGTH];
			VersionDataArray = byDataArray;
		}

		public override byte[] ToByte()
		{
			byte[] array = new byte[HEADER_LENGTH + VersionDataArray.Length];
			int offset = 0;
			Utiles.SetDataConv(array, Reserve, ref offset);
			Utiles.SetDataConv(array, ID, ref offset);
			Utiles.SetDataConv(array, OptionParam1, ref offset);
			Utiles.SetDataConv(array, OptionParam2, ref offset);
			Utiles.SetDataConv(array, NotifyID, ref offset);
			Utiles.SetDataConv(array, Reserve2, ref offset);
			Utiles.SetDataConv(array, VersionInfo, ref offset);
			Utiles.SetDataConv(array, TotalNumber, ref offset);
			// The version bytes go in raw after the header, and their length comes from
			// VersionDataArray itself, not from TotalNumber.
			Array.Copy(VersionDataArray, 0, array, offset, VersionDataArray.Length);
			return array;
		}

		public void GetRecvData()
		{
			// Parsing uses a copy of the stored offset, so this.iOffset keeps pointing at the
			// message start and repeated calls reread the same bytes.
			int iOffset = this.iOffset;
			GetRecvData(byDataArray, ref iOffset);
		}

		public void GetRecvData(byte[] recv, ref int iOffset)
		{
			bValidProperty = false;
			// A buffer too short for the header leaves every field unchanged and the message
			// invalid.
			if (recv.Length < iOffset + HEADER_LENGTH)
			{
				return;
			}
			Utiles.GetDataConv(recv, ref Reserve, ref iOffset);
			Utiles.GetDataConv(recv, ref ID, ref iOffset);
			Utiles.GetDataConv(recv, ref OptionParam1, ref iOffset);
			Utiles.GetDataConv(recv, ref OptionParam2, ref iOffset);
			Utiles.GetDataConv(recv, ref NotifyID, ref iOffset);
			Utiles.GetDataConv(recv, ref Reserve2, ref iOffset);
			Utiles.GetDataConv(recv, ref VersionInfo, ref iOffset);
			Utiles.GetDataConv(recv, ref TotalNumber, ref iOffset);
			// The records must end exactly at the end of the buffer. With TotalNumber 3, for
			// example, exactly 36 bytes must follow the header; any other remainder leaves the
			// message invalid.
			if (recv.Length == iOffset + TotalNumber * DATA_LENGTH)
			{
				VersionDataArray = new byte[TotalNumber * DATA_LENGTH];
				Array.Copy(recv, iOffset, VersionDataArray, 0, VersionDataArray.Length);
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
			return true;
		}
	}
}
