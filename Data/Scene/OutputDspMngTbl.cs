using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Output DSP management table (classic): the output buses.
    /// Layout (the order DiffDetector.CheckOutDspMng walks it): TblVersion(2),
    /// oOutputDspMaster1[8], oOutputDspMaster2[8], oOutputDspMaster3[8], oOutputDspAudioGroup[32],
    /// oOutputDspAux[48], oOutputDspN1[128], oOutputDspMt[128] (OutputDspTag.SIZE each).
    /// </summary>
    [Serializable()]
    public class OutputDspMngTbl : BaseTableData
    {
        //ロガー
        private Logger poLogger = Logger.GetInstance();

        /// <summary>Number of entries of each master group (M1, M2, M3)</summary>
        public const int MASTER_MAX = 8;
        /// <summary>Number of audio groups</summary>
        public const int AUDIO_GROUP_MAX = 32;
        /// <summary>Number of AUX buses</summary>
        public const int AUX_MAX = 48;
        /// <summary>Number of N-1 buses</summary>
        public const int N1_MAX = 128;
        /// <summary>Number of MT buses</summary>
        public const int MT_MAX = 128;

        /// <summary>Table size: 2 + (3 x 8 + 32 + 48 + 128 + 128) x 40 = 14402</summary>
        public static readonly int DEF_TBL_SIZE =
            2 + (MASTER_MAX * 3 + AUDIO_GROUP_MAX + AUX_MAX + N1_MAX + MT_MAX) * OutputDspTag.SIZE;

        //テーブルバージョン
        private ushort pushTblVersion = 0;
        public ushort TblVersion
        {
            get { return this.pushTblVersion; }
            set
            {
                this.poLogger.Info(string.Format("set OutputDspMngTbl.TblVersion={0}", value));
                this.pushTblVersion = value;
            }
        }

        /// <summary>Master 1 (M1) outputs</summary>
        public OutputDspTag[] oOutputDspMaster1 = Utiles.AryNewer<OutputDspTag>.NewArray(MASTER_MAX);
        /// <summary>Master 2 (M2) outputs</summary>
        public OutputDspTag[] oOutputDspMaster2 = Utiles.AryNewer<OutputDspTag>.NewArray(MASTER_MAX);
        /// <summary>Master 3 (M3) outputs</summary>
        public OutputDspTag[] oOutputDspMaster3 = Utiles.AryNewer<OutputDspTag>.NewArray(MASTER_MAX);
        /// <summary>Audio group outputs</summary>
        public OutputDspTag[] oOutputDspAudioGroup = Utiles.AryNewer<OutputDspTag>.NewArray(AUDIO_GROUP_MAX);
        /// <summary>AUX outputs</summary>
        public OutputDspTag[] oOutputDspAux = Utiles.AryNewer<OutputDspTag>.NewArray(AUX_MAX);
        /// <summary>N-1 outputs</summary>
        public OutputDspTag[] oOutputDspN1 = Utiles.AryNewer<OutputDspTag>.NewArray(N1_MAX);
        /// <summary>MT outputs</summary>
        public OutputDspTag[] oOutputDspMt = Utiles.AryNewer<OutputDspTag>.NewArray(MT_MAX);

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static OutputDspMngTbl GetDefault()
        {
            OutputDspMngTbl oTbl = new OutputDspMngTbl();
            oTbl.TblVersion = 0x0001;
            foreach (OutputDspTag[] aoGroup in oTbl.GetGroups())
            {
                for (int i = 0; i < aoGroup.Length; i++)
                {
                    aoGroup[i] = OutputDspTag.GetDefault();
                }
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
                Utiles.SetDataConv(buf, this.pushTblVersion, ref index);
                foreach (OutputDspTag[] aoGroup in this.GetGroups())
                {
                    for (int i = 0; i < aoGroup.Length; i++)
                    {
                        aoGroup[i].GetByte(ref buf, ref index);
                    }
                }
            }
            catch (Exception exp)
            {
                this.poLogger.Error("ERROR! OutputDspMngTbl.ToByte", exp);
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
                Utiles.GetDataConv(Recv, ref this.pushTblVersion, ref iOffset);
                foreach (OutputDspTag[] aoGroup in this.GetGroups())
                {
                    for (int i = 0; i < aoGroup.Length; i++)
                    {
                        aoGroup[i].SetRecvData(Recv, ref iOffset);
                    }
                }
            }
            catch (Exception exp)
            {
                this.poLogger.Error("ERROR! OutputDspMngTbl.GetRecvData", exp);
                throw;
            }
        }

        /// <summary>
        /// The bus groups in table order.
        /// </summary>
        private OutputDspTag[][] GetGroups()
        {
            return new OutputDspTag[][]
            {
                this.oOutputDspMaster1,
                this.oOutputDspMaster2,
                this.oOutputDspMaster3,
                this.oOutputDspAudioGroup,
                this.oOutputDspAux,
                this.oOutputDspN1,
                this.oOutputDspMt,
            };
        }
    }

    /// <summary>
    /// Output bus.
    /// Layout (40 bytes, in the order DiffDetector.CheckOutDspMng_Partial walks it):
    /// oDspProcNo(2), oInsExtSrcNo(2), oDynaKeyInInfo(3), byReserve(1), bus name(18),
    /// oOrgPath(10), byAltPathSel(1), byFaderGroupingNoIso(1), shGroupingOffsetLevel(2).
    /// </summary>
    [Serializable()]
    public class OutputDspTag
    {
        /// <summary>Length of the bus name</summary>
        public const int BUS_NAME_LEN = 18;

        /// <summary>Bytes written by GetByte</summary>
        public const int SIZE = Category2Tag.SIZE * 2 + DynaKeyInInfoTag.SIZE + 1 + BUS_NAME_LEN + AltPathTag.SIZE + 1 + 1 + 2;

        /// <summary>DSP process number (DSP table, channel)</summary>
        public Category2Tag oDspProcNo = new Category2Tag();

        /// <summary>Insert / external source number</summary>
        public Category2Tag oInsExtSrcNo = new Category2Tag();

        /// <summary>Dynamics key-in source</summary>
        public DynaKeyInInfoTag oDynaKeyInInfo = new DynaKeyInInfoTag();

        /// <summary>Unused byte before the bus name (DiffDetector skips it)</summary>
        public byte byReserve;

        //バス名
        private char[] pcBusName = new char[BUS_NAME_LEN];

        /// <summary>Path saved while the alternate path is selected</summary>
        public AltPathTag oOrgPath = new AltPathTag();

        /// <summary>Alternate path selected (1) or not (0)</summary>
        public byte byAltPathSel;

        /// <summary>Fader grouping number (isolate)</summary>
        public byte byFaderGroupingNoIso;

        /// <summary>Grouping offset level</summary>
        public short shGroupingOffsetLevel;

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static OutputDspTag GetDefault()
        {
            return new OutputDspTag();
        }

        /// <summary>
        /// Bus name
        /// </summary>
        public string GetBusName()
        {
            return DataUtility.ConvCharArayToString(this.pcBusName);
        }

        /// <summary>
        /// Writes all fields (SIZE bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                this.oDspProcNo.GetByte(ref buf, ref index);
                this.oInsExtSrcNo.GetByte(ref buf, ref index);
                this.oDynaKeyInInfo.GetByte(ref buf, ref index);
                Utiles.SetDataConv(buf, this.byReserve, ref index);
                Utiles.SetDataConv(buf, this.pcBusName, ref index);
                this.oOrgPath.GetByte(ref buf, ref index);
                Utiles.SetDataConv(buf, this.byAltPathSel, ref index);
                Utiles.SetDataConv(buf, this.byFaderGroupingNoIso, ref index);
                Utiles.SetDataConv(buf, this.shGroupingOffsetLevel, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! OutputDspTag.GetByte", oExc);
                throw;
            }
        }

        /// <summary>
        /// Reads all fields in the order of GetByte.
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                ushort ushValue = 0;
                this.oDspProcNo.SetRecvData(recv, ref index);
                this.oInsExtSrcNo.SetRecvData(recv, ref index);
                this.oDynaKeyInInfo.SetRecvData(recv, ref index);
                Utiles.GetDataConv(recv, ref this.byReserve, ref index);
                Utiles.GetDataConv(recv, ref this.pcBusName, ref index);
                this.oOrgPath.SetRecvData(recv, ref index);
                Utiles.GetDataConv(recv, ref this.byAltPathSel, ref index);
                Utiles.GetDataConv(recv, ref this.byFaderGroupingNoIso, ref index);
                Utiles.GetDataConv(recv, ref ushValue, ref index);
                this.shGroupingOffsetLevel = unchecked((short)ushValue);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! OutputDspTag.SetRecvData", oExc);
                throw;
            }
        }
    }
}
