/*
 * Parses and builds a log-data response made of a 28-byte header of integer fields and a 1024-byte
 * log block. The first constructor stores a received buffer, and OnReceived parses it and reports
 * whether the buffer had exactly the expected size. The second constructor prepares a reply, and
 * ToByte writes the fields in the same order that GetRecvData reads them.
 */
using MixingConsole.Communicate;
using MixingConsole.Common;
using MixingConsole.Data;

namespace MixingConsole.Communicate
{
	public class CMD_LogDataGetResponse : BaseData, IConverableToObject
	{
		/// <summary>
		/// 28 is an 8-byte Reserve plus five 4-byte uint fields.
		/// </summary>
		private static readonly int HEADER_LENGTH = 28;

		private static readonly int LOG_DATA_LENGTH = 1024;

		private bool bValidProperty;

		public byte[] byDataArray;

		public int iOffset;

		public ulong Reserve;

		public uint ID;

		public uint OptionParam1;

		public uint OptionParam2;

		public uint NotifyID;

		public uint Reserve2;

		public enCommunicationCommandID ushCommandID { get; set; }

		public byte[] byLogDataArray = new byte[LOG_DATA_LENGTH];

		public override ushort CmdHeaderKind => (ushort)ushCommandID;

		public CMD_LogDataGetResponse(enCommunicationCommandID ushCmdHeaderKind, byte[] bRecvDataArray, int iOffset)
		{
			ushCommandID = ushCmdHeaderKind;
			this.iOffset = iOffset;
			byDataArray = bRecvDataArray;
		}

		public CMD_LogDataGetResponse(enCommunicationCommandID ushCmdHeaderKind, uint uiID, uint uiParam1, uint NotifyID, byte[] byLogDataArray)
		{
			ushCommandID = ushCmdHeaderKind;
			ID = uiID;
			OptionParam1 = uiParam1;
			OptionParam2 = 0u;
			this.NotifyID = NotifyID;
			this.byLogDataArray = byLogDataArray;
		}

		public override byte[] ToByte()
		{
			// The output size follows byLogDataArray.Length, not LOG_DATA_LENGTH, so it takes
			// whatever block the constructor was given.
			byte[] array = new byte[HEADER_LENGTH + byLogDataArray.Length];
			int offset = 0;
			Utiles.SetDataConv(array, Reserve, ref offset);
			Utiles.SetDataConv(array, ID, ref offset);
			Utiles.SetDataConv(array, OptionParam1, ref offset);
			Utiles.SetDataConv(array, OptionParam2, ref offset);
			Utiles.SetDataConv(array, NotifyID, ref offset);
			Utiles.SetDataConv(array, Reserve2, ref offset);
			Utiles.SetDataConv(array, byLogDataArray, ref offset);
			return array;
		}

		public void GetRecvData()
		{
			// Parsing uses a copy of the stored offset, so this.iOffset still marks the message
			// start after the call.
			int iOffset = this.iOffset;
			GetRecvData(byDataArray, ref iOffset);
		}

		public void GetRecvData(byte[] recv, ref int iOffset)
		{
			bValidProperty = false;
			// Only an exact size is accepted, offset + 28 + 1024. For offset 0 the buffer must be
			// 1052 bytes; otherwise nothing is read and the message stays invalid.
			if (recv.Length == iOffset + HEADER_LENGTH + LOG_DATA_LENGTH)
			{
				Utiles.GetDataConv(recv, ref Reserve, ref iOffset);
				Utiles.GetDataConv(recv, ref ID, ref iOffset);
				Utiles.GetDataConv(recv, ref OptionParam1, ref iOffset);
				Utiles.GetDataConv(recv, ref OptionParam2, ref iOffset);
				Utiles.GetDataConv(recv, ref NotifyID, ref iOffset);
				Utiles.GetDataConv(recv, ref Reserve2, ref iOffset);
				Utiles.GetDataConv(recv, ref byLogDataArray, ref iOffset);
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
