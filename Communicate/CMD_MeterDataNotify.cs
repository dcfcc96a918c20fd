/*
 * Handles a meter-data notification. GetRecvData reads a module count and keeps every byte after
 * it as MainData, and GetMeterPeak takes 128 peak values from that block. OnReceived passes the
 * peaks to the meter view callback, but only while a mix is active and a callback is set. It reads
 * DspModuleNum and MainData as they stand, so the peaks are non-zero only after GetRecvData has
 * run on this instance.
 */
using MixingConsole.Communicate;
using MixingConsole.Common;
using MixingConsole.Data;
using System;

namespace MixingConsole.Communicate
{
	public class CMD_MeterDataNotify : BaseData, IConverableToObject
	{
		public byte[] bDataArray;

		public int iOffsetData;

		public enCommunicationCommandID ushCommandID { get; set; }

		public int DspModuleNum { get; set; }

		public byte[] MainData { get; set; }

		public CMD_MeterDataNotify(enCommunicationCommandID ushCmdHeaderKind, byte[] bRecvDataArray, int iOffsetData)
		{
			ushCommandID = ushCmdHeaderKind;
			this.iOffsetData = iOffsetData;
			bDataArray = bRecvDataArray;
		}

		public void GetRecvData(byte[] Recv, ref int iOffset)
		{
			// The read advances a local copy, so the caller's offset does not move.
			int iOffsetSize = iOffset;
			int iModuleNum = 0;
			Utiles.GetDataConv(Recv, ref iModuleNum, ref iOffsetSize);
			DspModuleNum = iModuleNum;
			MainData = new byte[Recv.Length - iOffsetSize];
			Buffer.BlockCopy(Recv, iOffsetSize, MainData, 0, MainData.Length);
		}

		public override byte[] ToByte()
		{
			return new byte[10];
		}

		public override ushort CmdHeaderKind => (ushort)ushCommandID;

		public ushort[] GetMeterPeak()
		{
			int iFirstModuleEntrySize = 4;
			// With an entry size of 4 this gives 4*128+4 = 516, and the peaks start 4 bytes later,
			// at 520.
			int iSecondModuleOffset = iFirstModuleEntrySize * 128 + 4;
			int iPeakOffset = iSecondModuleOffset + 4;
			ushort[] ausPeak = new ushort[128];
			if (DspModuleNum < 2)
			{
				return ausPeak;
			}
			// Each peak slot is 8 bytes, so at least 520 + 128*8 = 1544 bytes are needed. A
			// shorter block, or fewer than two modules, yields all zeros.
			if (MainData.Length < iPeakOffset + ausPeak.Length * 8)
			{
				return ausPeak;
			}
			for (int i = 0; i < ausPeak.Length; i++)
			{
				// Each peak sits in the last two bytes of its 8-byte slot: index 0 is read at 526
				// and index 1 at 534.
				int iOffset = iPeakOffset + i * 8 + 6;
				ushort oValue = 0;
				Utiles.GetDataConv(MainData, ref oValue, ref iOffset);
				ausPeak[i] = oValue;
			}
			return ausPeak;
		}

		public bool OnReceived(CmdReceiver oCmdReceiver)
		{
			if (AppStatus.ActiveMix)
			{
				if (AppStatus.meterViewNotifyOp != null)
				{
					ushort[] meterPeak = GetMeterPeak();
					if (meterPeak != null && meterPeak.Length > 0)
					{
						AppStatus.meterViewNotifyOp(meterPeak);
					}
					return true;
				}
				return false;
			}
			return false;
		}
	}
}
