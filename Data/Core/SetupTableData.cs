using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Base of the six setup tables (ConfSysSetupTbl, ConfConsSetupTbl, DefParamSysSetupTbl,
    /// DefParamConsSetupTbl, SrcSysSetupTbl, SrcConsSetupTbl): each starts with its ushort version
    /// TblVersion, followed by its own fields. The version, ToByte (a table of TableSize bytes),
    /// ToByteForComp (the image frmSetupMenu.CompSetupData compares: the version and what a table
    /// leaves out of the comparison written as zeros) and GetRecvData are here; a table writes and
    /// reads its fields after the version in GetFieldsByte / SetFieldsRecvData, in the same order.
    /// </summary>
    [Serializable]
    public abstract class SetupTableData : BaseTableData
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Table version
        /// </summary>
        public ushort TblVersion;

        /// <summary>
        /// Bytes of the whole table (the table's DEF_TBL_SIZE)
        /// </summary>
        protected abstract int TableSize { get; }

        /// <summary>
        /// Writes the table's fields after the version; bForComp: for the comparison image
        /// </summary>
        protected abstract void GetFieldsByte(ref byte[] buf, ref int index, bool bForComp);

        /// <summary>
        /// Reads the table's fields after the version (mirror of GetFieldsByte)
        /// </summary>
        protected abstract void SetFieldsRecvData(byte[] Recv, ref int iOffset);

        /// <summary>
        /// データクラスをバイト配列に変換
        /// </summary>
        public override byte[] ToByte()
        {
            return WriteBytes(false, "ToByte");
        }

        /// <summary>
        /// Byte image for comparison: as ToByte, but the table version (and what the table leaves
        /// out of the comparison) is written as zeros.
        /// </summary>
        public byte[] ToByteForComp()
        {
            return WriteBytes(true, "ToByteForComp");
        }

        private byte[] WriteBytes(bool bForComp, string sWhat)
        {
            byte[] buf = new byte[this.TableSize];
            try
            {
                int index = 0;
                Utiles.SetDataConv(buf, bForComp ? (ushort)0 : this.TblVersion, ref index);
                this.GetFieldsByte(ref buf, ref index, bForComp);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! " + this.GetType().Name + "." + sWhat, exp);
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
                this.SetFieldsRecvData(Recv, ref iOffset);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! " + this.GetType().Name + ".GetRecvData", exp);
                throw;
            }
        }
    }
}
