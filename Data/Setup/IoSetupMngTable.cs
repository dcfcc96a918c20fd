using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// I/O setup of every channel of every I/O unit (DefParamSysSetupTbl.oIoSetupMng):
    /// oIoSetup[I/O number - 1, channel - 1]. 20 I/O units (TR1..TR20, IoMngTbls[20]) of 512
    /// channels (frmSettingSource.cs stops at channel index 511).
    /// </summary>
    [Serializable]
    public class IoSetupMngTable
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Number of I/O units
        /// </summary>
        public const int IO_MAX = 20;

        /// <summary>
        /// Channels of one I/O unit
        /// </summary>
        public const int IO_CH_MAX = 512;

        /// <summary>
        /// Bytes written by GetByte
        /// </summary>
        public const int SIZE = IO_MAX * IO_CH_MAX * IoSetupDataTag.SIZE;

        /// <summary>
        /// Card kind of a channel (IoSetupDataTag.byIoCardId). The numbers are not visible in
        /// the code; 0 is the empty slot.
        /// </summary>
        public enum enIO_MODE : byte
        {
            /// <summary>no card</summary>
            IO_EMP = 0,
            /// <summary>HA (head amp) card</summary>
            HA = 1,
            /// <summary>MY card</summary>
            MY = 2,
            /// <summary>slot card</summary>
            SLOT = 3,
        }

        /// <summary>
        /// Setup of each channel
        /// </summary>
        public IoSetupDataTag[,] oIoSetup = Utiles.AryNewer<IoSetupDataTag>.NewArray(IO_MAX, IO_CH_MAX);

        /// <summary>
        /// 配列に展開
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                for (int i = 0; i < IO_MAX; i++)
                {
                    for (int j = 0; j < IO_CH_MAX; j++)
                    {
                        this.oIoSetup[i, j].GetByte(ref buf, ref index);
                    }
                }
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! IoSetupMngTable.GetByte", exp);
                throw;
            }
        }

        /// <summary>
        /// 受信データセット
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                for (int i = 0; i < IO_MAX; i++)
                {
                    for (int j = 0; j < IO_CH_MAX; j++)
                    {
                        this.oIoSetup[i, j].SetRecvData(recv, ref index);
                    }
                }
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! IoSetupMngTable.SetRecvData", exp);
                throw;
            }
        }
    }

    /// <summary>
    /// I/O setup of one channel
    /// </summary>
    [Serializable]
    public class IoSetupDataTag
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Bytes written by GetByte
        /// </summary>
        public const int SIZE = 1;

        /// <summary>
        /// Card id of the channel (IoSetupMngTable.enIO_MODE; DataUtility.GetIoCardID)
        /// </summary>
        public byte byIoCardId;

        /// <summary>
        /// 配列に展開
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.byIoCardId, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! IoSetupDataTag.GetByte", exp);
                throw;
            }
        }

        /// <summary>
        /// 受信データセット
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                Utiles.GetDataConv(recv, ref this.byIoCardId, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! IoSetupDataTag.SetRecvData", exp);
                throw;
            }
        }
    }
}
