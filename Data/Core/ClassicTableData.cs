using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Base of the classic tables (CurConsoleTbl, ConsoleCommonTbl, FaderMngTbl, ...,
    /// ProgramPropertyTbl, PresetListTbl, ConsoleStatTbl, the DAW control tables): each starts with
    /// its ushort version shTblVersion, followed by its own fields. The version, ToByte (a table of
    /// TableSize bytes) and GetRecvData are here; a table writes and reads its fields after the
    /// version in GetFieldsByte / SetFieldsRecvData, in the same order.
    /// </summary>
    [Serializable()]
    public abstract class ClassicTableData : BaseTableData
    {
        //ロガー
        protected Logger poLogger = Logger.GetInstance();

        //テーブルバージョン
        protected ushort pshTblVersion = 0;

        /// <summary>
        /// Table version. Setting it is logged (it changes once per edit, not per entry).
        /// </summary>
        public ushort shTblVersion
        {
            get { return this.pshTblVersion; }
            set
            {
                this.poLogger.Info(string.Format("set {0}.shTblVersion={1}", this.GetType().Name, value));
                this.pshTblVersion = value;
            }
        }

        /// <summary>
        /// Bytes of the whole table (the table's DEF_TBL_SIZE)
        /// </summary>
        protected abstract int TableSize { get; }

        /// <summary>
        /// Writes the table's fields after the version
        /// </summary>
        protected abstract void GetFieldsByte(ref byte[] buf, ref int index);

        /// <summary>
        /// Reads the table's fields after the version (mirror of GetFieldsByte)
        /// </summary>
        protected abstract void SetFieldsRecvData(byte[] Recv, ref int iOffset);

        /// <summary>
        /// データクラスをバイト配列に変換
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] buf = new byte[this.TableSize];
            try
            {
                int index = 0;
                Utiles.SetDataConv(buf, this.pshTblVersion, ref index);
                this.GetFieldsByte(ref buf, ref index);
            }
            catch (Exception exp)
            {
                this.poLogger.Error("ERROR! " + this.GetType().Name + ".ToByte", exp);
                throw;
            }
            return buf;
        }

        /// <summary>
        /// 受信データセット (mirror of ToByte)
        /// </summary>
        /// <param name="Recv">受信配列</param>
        /// <param name="iOffset">位置</param>
        public void GetRecvData(byte[] Recv, ref int iOffset)
        {
            try
            {
                Utiles.GetDataConv(Recv, ref this.pshTblVersion, ref iOffset);
                this.SetFieldsRecvData(Recv, ref iOffset);
            }
            catch (Exception exp)
            {
                this.poLogger.Error("ERROR! " + this.GetType().Name + ".GetRecvData", exp);
                throw;
            }
        }
    }
}
