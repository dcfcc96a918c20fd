using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Monitor source switches (SrcConsSetupTbl.oMonitorSw; frmSourceSw): 16 switches of MONI1
    /// (MONI_1_SWITCH_MAX_NT880) and 5 switches each of MONI2..MONI6.
    /// Layout: oMonitor1Sw[16], then oMonitor26Sw[5, 5] row by row.
    /// </summary>
    [Serializable]
    public class MonitorSwTag
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Switches of MONI1
        /// </summary>
        public const int MONITOR1_SW_MAX = 16;

        /// <summary>
        /// Monitors MONI2..MONI6
        /// </summary>
        public const int MONITOR26_MAX = 5;

        /// <summary>
        /// Switches of each of MONI2..MONI6
        /// </summary>
        public const int MONITOR26_SW_MAX = 5;

        /// <summary>
        /// Bytes written by GetByte
        /// </summary>
        public const int SIZE = (MONITOR1_SW_MAX + MONITOR26_MAX * MONITOR26_SW_MAX) * SrcDataTag.SIZE;

        /// <summary>
        /// MONI1 switches
        /// </summary>
        public SrcDataTag[] oMonitor1Sw = Utiles.AryNewer<SrcDataTag>.NewArray(MONITOR1_SW_MAX);

        /// <summary>
        /// MONI2..MONI6 switches: [monitor - 2, switch]
        /// </summary>
        public SrcDataTag[,] oMonitor26Sw = Utiles.AryNewer<SrcDataTag>.NewArray(MONITOR26_MAX, MONITOR26_SW_MAX);

        /// <summary>
        /// 配列に展開
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                for (int i = 0; i < MONITOR1_SW_MAX; i++)
                {
                    this.oMonitor1Sw[i].GetByte(ref buf, ref index);
                }
                for (int i = 0; i < MONITOR26_MAX; i++)
                {
                    for (int j = 0; j < MONITOR26_SW_MAX; j++)
                    {
                        this.oMonitor26Sw[i, j].GetByte(ref buf, ref index);
                    }
                }
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! MonitorSwTag.GetByte", exp);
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
                for (int i = 0; i < MONITOR1_SW_MAX; i++)
                {
                    this.oMonitor1Sw[i].SetRecvData(recv, ref index);
                }
                for (int i = 0; i < MONITOR26_MAX; i++)
                {
                    for (int j = 0; j < MONITOR26_SW_MAX; j++)
                    {
                        this.oMonitor26Sw[i, j].SetRecvData(recv, ref index);
                    }
                }
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! MonitorSwTag.SetRecvData", exp);
                throw;
            }
        }
    }
}
