using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Output matrix management table (classic; Scene.OutMtxMngTbls[20]).
    /// Layout: shTblVersion(2), oOutputMtxInfo[512] (OutputMtxInfo.SIZE each).
    /// </summary>
    [Serializable()]
    public class OutputMatrixMngTbl : BaseTableData
    {
        //ロガー
        private Logger poLogger = Logger.GetInstance();

        /// <summary>Number of matrix entries (DiffDetector: i &lt; 512)</summary>
        public const int OUTPUT_MTX_MAX = 512;

        /// <summary>Table size: 2 + 512 x OutputMtxInfo.SIZE (10) = 5122</summary>
        public static readonly int DEF_TBL_SIZE = 2 + OUTPUT_MTX_MAX * OutputMtxInfo.SIZE;

        //テーブルバージョン
        private ushort pshTblVersion = 0;
        public ushort shTblVersion
        {
            get { return this.pshTblVersion; }
            set
            {
                this.poLogger.Info(string.Format("set OutputMatrixMngTbl.shTblVersion={0}", value));
                this.pshTblVersion = value;
            }
        }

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
        /// データクラスをバイト配列に変換
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] buf = new byte[DEF_TBL_SIZE];
            try
            {
                int index = 0;
                Utiles.SetDataConv(buf, this.pshTblVersion, ref index);
                for (int i = 0; i < OUTPUT_MTX_MAX; i++)
                {
                    this.oOutputMtxInfo[i].GetByte(ref buf, ref index);
                }
            }
            catch (Exception exp)
            {
                this.poLogger.Error("ERROR! OutputMatrixMngTbl.ToByte", exp);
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
                for (int i = 0; i < OUTPUT_MTX_MAX; i++)
                {
                    this.oOutputMtxInfo[i].SetRecvData(Recv, ref iOffset);
                }
            }
            catch (Exception exp)
            {
                this.poLogger.Error("ERROR! OutputMatrixMngTbl.GetRecvData", exp);
                throw;
            }
        }
    }
}
