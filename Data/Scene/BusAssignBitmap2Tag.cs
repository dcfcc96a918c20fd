using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Bus assign bitmap (one bit per bus channel), used by the AUTO N-1 settings of the setup
    /// tables (bus assign pattern, N-1 on/off setting, N-1 assign protect info).
    /// Layout (24 bytes, the size of the channel bus assign area of the audio control data;
    /// bit n = byte n/8, bit n%8):
    ///   bits   0 -   7 : Mix 1-8
    ///   bits   8 -  15 : Cue 1-8
    ///   bits  16 -  47 : Md 1-32
    ///   bits  48 -  63 : not used
    ///   bits  64 - 191 : N-1 1-128
    /// The bit positions of the fixed buses are not visible in the code; this order was chosen
    /// (N-1 starting at byte 8 follows MakeInputFader, which takes the N-1 bits after the first
    /// 8 bytes of the default bus assign word).
    /// </summary>
    [Serializable()]
    public class BusAssignBitmap2Tag
    {
        /// <summary>Bytes written by GetByte</summary>
        public const int SIZE = 24;

        /// <summary>Number of N-1 buses that the AUTO N-1 settings address (N-1 1..128)</summary>
        public const int AUTO_ON_OFF_SETTING_N1_MAX = 128;

        private const int MIX_BIT_TOP = 0;
        private const int MIX_MAX = 8;
        private const int CUE_BIT_TOP = 8;
        private const int CUE_MAX = 8;
        private const int MD_BIT_TOP = 16;
        private const int MD_MAX = 32;
        private const int N1_BIT_TOP = 64;

        /// <summary>The bitmap</summary>
        public byte[] byBitmap = new byte[SIZE];

        /// <summary>
        /// Sets the bit of channel aiCh (1-based) of the bus kind aeBusKind (Mix, Cue, Md, N-1).
        /// Another bus kind or a channel out of range is logged and ignored.
        /// </summary>
        public void BitOnByBusKindAndCh(BusDspID aeBusKind, int aiCh)
        {
            int iTop;
            int iMax;
            switch (aeBusKind)
            {
                case BusDspID.Mix:
                    iTop = MIX_BIT_TOP;
                    iMax = MIX_MAX;
                    break;
                case BusDspID.Cue:
                    iTop = CUE_BIT_TOP;
                    iMax = CUE_MAX;
                    break;
                case BusDspID.Md:
                    iTop = MD_BIT_TOP;
                    iMax = MD_MAX;
                    break;
                case BusDspID.N1:
                    iTop = N1_BIT_TOP;
                    iMax = AUTO_ON_OFF_SETTING_N1_MAX;
                    break;
                default:
                    Logger.GetInstance().Error(string.Format("BusAssignBitmap2Tag.BitOnByBusKindAndCh: bus kind {0} is not supported", (int)aeBusKind));
                    return;
            }
            if (aiCh < 1 || aiCh > iMax)
            {
                Logger.GetInstance().Error(string.Format("BusAssignBitmap2Tag.BitOnByBusKindAndCh: ch {0} is out of range (bus kind {1})", aiCh, (int)aeBusKind));
                return;
            }
            this.BitOn(iTop + aiCh - 1);
        }

        /// <summary>
        /// Sets the N-1 bits aiStart .. aiStart + aiCount - 1 (1-based). Start 0 and count 0 mean
        /// "none"; bits beyond N-1 AUTO_ON_OFF_SETTING_N1_MAX are not set.
        /// </summary>
        public void N1BitOnByStartAndCount(int aiStart, int aiCount)
        {
            if (aiStart <= 0 || aiCount <= 0)
            {
                return;
            }
            for (int iCh = aiStart; iCh < aiStart + aiCount && iCh <= AUTO_ON_OFF_SETTING_N1_MAX; iCh++)
            {
                this.BitOn(N1_BIT_TOP + iCh - 1);
            }
        }

        /// <summary>
        /// Clears every bit.
        /// </summary>
        public void ClearAllBits()
        {
            Array.Clear(this.byBitmap, 0, this.byBitmap.Length);
        }

        /// <summary>
        /// Returns an independent copy.
        /// </summary>
        public BusAssignBitmap2Tag Clone()
        {
            BusAssignBitmap2Tag oCopy = new BusAssignBitmap2Tag();
            Buffer.BlockCopy(this.byBitmap, 0, oCopy.byBitmap, 0, SIZE);
            return oCopy;
        }

        /// <summary>
        /// Writes the bitmap (SIZE bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.byBitmap, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! BusAssignBitmap2Tag.GetByte", oExc);
                throw;
            }
        }

        /// <summary>
        /// Reads the bitmap (mirror of GetByte).
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                Utiles.GetDataConv(recv, ref this.byBitmap, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! BusAssignBitmap2Tag.SetRecvData", oExc);
                throw;
            }
        }

        private void BitOn(int aiBit)
        {
            this.byBitmap[aiBit / 8] |= (byte)(1 << (aiBit % 8));
        }
    }
}
