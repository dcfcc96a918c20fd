using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Output matrix management table (classic; Scene.OutMtxMngTbls[20]).
    /// Layout: shTblVersion(2), oOutputMtxInfo[512] (OutputMtxInfo.SIZE each).
    /// </summary>
    [Serializable()]
    public class OutputMatrixMngTbl : ClassicTableData
    {
        /// <summary>Number of matrix entries (DiffDetector: i &lt; 512)</summary>
        public const int OUTPUT_MTX_MAX = 512;

        /// <summary>Table size: 2 + 512 x OutputMtxInfo.SIZE (10) = 5122</summary>
        public static readonly int DEF_TBL_SIZE = 2 + OUTPUT_MTX_MAX * OutputMtxInfo.SIZE;

        /// <summary>Matrix entries</summary>
        public OutputMtxInfo[] oOutputMtxInfo = Utiles.AryNewer<OutputMtxInfo>.NewArray(OUTPUT_MTX_MAX);

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static OutputMatrixMngTbl GetDefault()
        {
            OutputMatrixMngTbl oTbl = new OutputMatrixMngTbl();
            oTbl.shTblVersion = 0x0001;
            for (int i = 0; i < OUTPUT_MTX_MAX; i++)
            {
                oTbl.oOutputMtxInfo[i] = OutputMtxInfo.GetDefault();
            }
            return oTbl;
        }

        /// <summary>
        /// Bytes of the whole table
        /// </summary>
        protected override int TableSize
        {
            get { return DEF_TBL_SIZE; }
        }

        /// <summary>
        /// Writes the fields after the table version
        /// </summary>
        protected override void GetFieldsByte(ref byte[] buf, ref int index)
        {
            for (int i = 0; i < OUTPUT_MTX_MAX; i++)
            {
                this.oOutputMtxInfo[i].GetByte(ref buf, ref index);
            }
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            for (int i = 0; i < OUTPUT_MTX_MAX; i++)
            {
                this.oOutputMtxInfo[i].SetRecvData(Recv, ref iOffset);
            }
        }
    }
}
