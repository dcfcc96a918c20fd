using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Setup table of the NT110 protocol (TableData.Setup.SetupTable; enTableID.SetupTable,
    /// unique code "SETU", TableInfos takes its size from DEF_TBL_SIZE).
    /// Layout: ulong TblVersion, byFs. No other field is visible in the code.
    /// </summary>
    [Serializable]
    public class NT110SetupTbl : BaseTableData
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Table size
        /// </summary>
        public static readonly int DEF_TBL_SIZE = 8 + 1;

        /// <summary>
        /// Table version (compared with the console's in CMD_TableVersionGetResponse)
        /// </summary>
        public ulong TblVersion;

        /// <summary>
        /// Sampling rate: 0 = 48 kHz, 1 = 96 kHz (frmInsertSource greys out SLOT2 at 96 kHz)
        /// </summary>
        public byte byFs;

        /// <summary>
        /// Default table: version 1, 48 kHz.
        /// </summary>
        public static NT110SetupTbl GetDefault()
        {
            NT110SetupTbl oTbl = new NT110SetupTbl();
            oTbl.TblVersion = 1;
            oTbl.byFs = 0;
            return oTbl;
        }

        /// <summary>
        /// データクラスをバイト配列に変換
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] buf = new byte[DEF_TBL_SIZE];
            try
            {
                int index = 0;
                Utiles.SetDataConv(buf, this.TblVersion, ref index);
                Utiles.SetDataConv(buf, this.byFs, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! NT110SetupTbl.ToByte", exp);
                throw;
            }
            return buf;
        }

        /// <summary>
        /// 受信データセット
        /// </summary>
        /// <param name="Recv">受信配列</param>
        /// <param name="iOffset">位置</param>
        public void GetRecvData(byte[] Recv, ref int iOffset)
        {
            try
            {
                Utiles.GetDataConv(Recv, ref this.TblVersion, ref iOffset);
                Utiles.GetDataConv(Recv, ref this.byFs, ref iOffset);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! NT110SetupTbl.GetRecvData", exp);
                throw;
            }
        }
    }
}
