using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Turns off the bus assignments that an input fader cannot have.
    /// <para>
    /// MakeInputFader.MakeFaderAfterDspAssign builds the channel bus assign of a new input
    /// fader (audio control bytes 20 .. 43) from the default bitmap: the first 8 bytes (64 bits)
    /// for the fixed buses, then one bit per N-1 bus in use (DataUtility.GetN1Count()), then one
    /// bit per MT bus in use (DataUtility.GetMtCount()). It then calls AssignOFF before the
    /// auto N-1 settings and the N-1 protect information are applied, so that those two can set
    /// bits again. AssignOFF clears every bit after the MT buses in use, i.e. the assignments to
    /// buses that the console does not have, whatever the bitmap held there.
    /// </para>
    /// </summary>
    public static class AssignOffInputFader
    {
        private static Logger poLogger = Logger.GetInstance();

        /// <summary>First byte of the channel bus assign in the audio control data.</summary>
        private const int IDX_CH_BUS_ASSIGN = 20;

        /// <summary>Bits of the fixed buses at the head of the channel bus assign.</summary>
        private const int FIXED_BUS_BITS = 8 * 8;

        /// <summary>
        /// Turns off the assignment bits of the buses that do not exist.
        /// </summary>
        /// <param name="abyAudioControl">audio control data of the DSP channel (256 bytes)</param>
        public static void AssignOFF(ref byte[] abyAudioControl)
        {
            try
            {
                int iWordBits = (int)SystemConst_DspBus.ChannelBusAssignAddrMax.CH_BUS_ASSIGN_WORD_SIZE * 8;
                int iUsedBits = FIXED_BUS_BITS + DataUtility.GetN1Count() + DataUtility.GetMtCount();

                for (int iBit = Math.Max(0, iUsedBits); iBit < iWordBits; iBit++)
                {
                    int iIndex = IDX_CH_BUS_ASSIGN + iBit / 8;
                    abyAudioControl[iIndex] = (byte)(abyAudioControl[iIndex] & ~(1 << (iBit % 8)));
                }
            }
            catch (Exception oExc)
            {
                poLogger.Error("ERROR! AssignOffInputFader.AssignOFF", oExc);
                throw;
            }
        }
    }
}
