/*
 * Builds and parses a time message of exactly 48 bytes: a 28-byte header of integer fields, the
 * date and time, and 6 reserved bytes. ToByte stamps the current local clock into Year through
 * Second as it writes them, so those fields hold the moment of serialization and not any values
 * set earlier. A received message is stored by the first constructor, and OnReceived parses it and
 * reports whether the buffer had the exact length.
 */
using MixingConsole.Communicate;
using MixingConsole.Common;
using MixingConsole.Data;
using System;

namespace MixingConsole.Communicate
{
	public class CMD_Time : BaseData, IConverableToObject
	{
		/// <summary>
		/// 48 is the 28-byte header (an 8-byte Reserve and five 4-byte uints), a 4-byte Year, five
		/// 2-byte date and time parts and 6 reserved bytes: 28 + 4 + 10 + 6.
		/// </summary>
		private static readonly int TOTAL_LENGTH = 48;

		private bool bValidProperty;

		public byte[] byReserve3 = new byte[6];

		public byte[] byDataArray;

		public int iOffset;

		public ulong Reserve;

		public uint ID;

		public uint OptionParam1;

		public uint OptionParam2;

		public uint NotifyID;

		public uint Reserve2;

		public uint Year;

		public ushort Month;

		public ushort Day;

		public ushort Hour;

		public ushort Minute;

		public ushort Second;

		public enCommunicationCommandID ushCommandID { get; set; }

		public override ushort CmdHeaderKind => (ushort)ushCommandID;

		public CMD_Time(enCommunicationCommandID ushCmdHeaderKind, byte[] bRecvDataArray, int iOffset)
		{
			ushCommandID = ushCmdHeaderKind;
			this.iOffset = iOffset;
			byDataArray = bRecvDataArray;
		}

		/// <summary>
		/// Used for sending: the header fields stay at their defaults, and ToByte supplies the
		/// time.
		/// </summary>
		public CMD_Time(enCommunicationCommandID ushCmdHeaderKind)
		{
			ushCommandID = ushCmdHeaderKind;
		}

		public override byte[] ToByte()
		{
			byte[] array = new byte[TOTAL_LENGTH];
			int offset = 0;
			Utiles.SetDataConv(array, Reserve, ref offset);
			Utiles.SetDataConv(array, ID, ref offset);
			Utiles.SetDataConv(array, OptionParam1, ref offset);
			Utiles.SetDataConv(array, OptionParam2, ref offset);
			Utiles.SetDataConv(array, NotifyID, ref offset);
			Utiles.SetDataConv(array, Reserve2, ref offset);
			// DateTime.Now is read once, so every part comes from the same instant and the fields
			// cannot disagree across a rollover such as 23:59:59 to the next day.
			DateTime now = DateTime.Now;
			Year = (uint)now.Year;
			Utiles.SetDataConv(array, Year, ref offset);
			Month = (ushort)now.Month;
			Utiles.SetDataConv(array, Month, ref offset);
			Day = (ushort)now.Day;
			Utiles.SetDataConv(array, Day, ref offset);
			Hour = (ushort)now.Hour;
			Utiles.SetDataConv(array, Hour, ref offset);
			Minute = (ushort)now.Minute;
			Utiles.SetDataConv(array, Minute, ref offset);
			Second = (ushort)now.Second;
			Utiles.SetDataConv(array, Second, ref offset);
			Utiles.SetDataConv(array, byReserve3, ref offset);
			return array;
		}

		public void GetRecvData()
		{
			// Parsing uses a copy of the stored offset, so this.iOffset keeps pointing at the
			// message start.
			int iOffset = this.iOffset;
			GetRecvData(byDataArray, ref iOffset);
		}

		public void GetRecvData(byte[] recv, ref int iOffset)
		{
			bValidProperty = false;
			// Only an exact length is accepted; for offset 0 the buffer must be 48 bytes. The
			// trailing 6 reserved bytes are not read into byReserve3.
			if (recv.Length == iOffset + TOTAL_LENGTH)
			{
				Utiles.GetDataConv(recv, ref Reserve, ref iOffset);
				Utiles.GetDataConv(recv, ref ID, ref iOffset);
				Utiles.GetDataConv(recv, ref OptionParam1, ref iOffset);
				Utiles.GetDataConv(recv, ref OptionParam2, ref iOffset);
				Utiles.GetDataConv(recv, ref NotifyID, ref iOffset);
				Utiles.GetDataConv(recv, ref Reserve2, ref iOffset);
				Utiles.GetDataConv(recv, ref Year, ref iOffset);
				Utiles.GetDataConv(recv, ref Month, ref iOffset);
				Utiles.GetDataConv(recv, ref Day, ref iOffset);
				Utiles.GetDataConv(recv, ref Hour, ref iOffset);
				Utiles.GetDataConv(recv, ref Minute, ref iOffset);
				Utiles.GetDataConv(recv, ref Second, ref iOffset);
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
