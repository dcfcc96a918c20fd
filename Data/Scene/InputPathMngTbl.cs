using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Input path management table (classic): one InputPathMngTag per input path 1..1024.
    /// Layout: TblVersion(2), oInputPathMng[1024] (InputPathMngTag.SIZE each).
    /// </summary>
    [Serializable()]
    public class InputPathMngTbl : BaseTableData
    {
        //ロガー
        private Logger poLogger = Logger.GetInstance();

        /// <summary>Number of input paths (DiffDetector: i &lt; 1024)</summary>
        public const int INPUT_PATH_MAX = 1024;

        /// <summary>Table size: 2 + 1024 x 24 = 24578</summary>
        public static readonly int DEF_TBL_SIZE = 2 + INPUT_PATH_MAX * InputPathMngTag.SIZE;

        //テーブルバージョン
        private ushort pushTblVersion = 0;
        public ushort TblVersion
        {
            get { return this.pushTblVersion; }
            set
            {
                this.poLogger.Info(string.Format("set InputPathMngTbl.TblVersion={0}", value));
                this.pushTblVersion = value;
            }
        }

        /// <summary>Input paths (index = input path number - 1)</summary>
        public InputPathMngTag[] oInputPathMng = Utiles.AryNewer<InputPathMngTag>.NewArray(INPUT_PATH_MAX);

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static InputPathMngTbl GetDefault()
        {
            InputPathMngTbl oTbl = new InputPathMngTbl();
            oTbl.TblVersion = 0x0001;
            for (int i = 0; i < INPUT_PATH_MAX; i++)
            {
                oTbl.oInputPathMng[i] = InputPathMngTag.GetDefault();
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
                for (int i = 0; i < INPUT_PATH_MAX; i++)
                {
                    this.oInputPathMng[i].GetByte(ref buf, ref index);
                }
            }
            catch (Exception exp)
            {
                this.poLogger.Error("ERROR! InputPathMngTbl.ToByte", exp);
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
                for (int i = 0; i < INPUT_PATH_MAX; i++)
                {
                    this.oInputPathMng[i].SetRecvData(Recv, ref iOffset);
                }
            }
            catch (Exception exp)
            {
                this.poLogger.Error("ERROR! InputPathMngTbl.GetRecvData", exp);
                throw;
            }
        }
    }

    /// <summary>
    /// Input path (input channel).
    /// Layout (24 bytes, in the order DiffDetector.CheckInputPathMng walks it): oDspProcNo(2),
    /// oInputSrcNo(2), oInsertSrcNo(2), oDynaKeyInInfo(3), byReserve(1), oOrgPath(10),
    /// byAltPathSel(1), byFaderGroupingNoIso(1), shGroupingOffsetLevel(2).
    /// </summary>
    [Serializable()]
    public class InputPathMngTag
    {
        /// <summary>Bytes written by GetByte</summary>
        public const int SIZE = Category2Tag.SIZE * 3 + DynaKeyInInfoTag.SIZE + 1 + AltPathTag.SIZE + 1 + 1 + 2;

        /// <summary>DSP process number (DSP table, channel)</summary>
        public Category2Tag oDspProcNo = new Category2Tag();

        /// <summary>Input source number</summary>
        public Category2Tag oInputSrcNo = new Category2Tag();

        /// <summary>Insert source number</summary>
        public Category2Tag oInsertSrcNo = new Category2Tag();

        /// <summary>Dynamics key-in source</summary>
        public DynaKeyInInfoTag oDynaKeyInInfo = new DynaKeyInInfoTag();

        /// <summary>Unused byte after the key-in info (DiffDetector skips it)</summary>
        public byte byReserve;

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
        public static InputPathMngTag GetDefault()
        {
            return new InputPathMngTag();
        }

        /// <summary>
        /// Sets the alternate path selection (1: alternate path, 0: original path).
        /// </summary>
        public void SetAltPathSel(int aiAltPathSel)
        {
            Logger.GetInstance().Info(string.Format("set InputPathMngTag.byAltPathSel = {0}", aiAltPathSel));
            this.byAltPathSel = unchecked((byte)aiAltPathSel);
        }

        /// <summary>
        /// Copies all values of aoSrc (sub-tags by value). A null aoSrc is logged and ignored.
        /// </summary>
        public void Copy(InputPathMngTag aoSrc)
        {
            if (aoSrc == null)
            {
                Logger.GetInstance().Error("InputPathMngTag.Copy: source is null");
                return;
            }
            this.oDspProcNo.byType = aoSrc.oDspProcNo.byType;
            this.oDspProcNo.byDetails = aoSrc.oDspProcNo.byDetails;
            this.oInputSrcNo.byType = aoSrc.oInputSrcNo.byType;
            this.oInputSrcNo.byDetails = aoSrc.oInputSrcNo.byDetails;
            this.oInsertSrcNo.byType = aoSrc.oInsertSrcNo.byType;
            this.oInsertSrcNo.byDetails = aoSrc.oInsertSrcNo.byDetails;
            this.oDynaKeyInInfo.shFaderChNo = aoSrc.oDynaKeyInInfo.shFaderChNo;
            this.oDynaKeyInInfo.bySubChNo = aoSrc.oDynaKeyInInfo.bySubChNo;
            this.byReserve = aoSrc.byReserve;
            this.oOrgPath.Set(aoSrc.oOrgPath);
            this.byAltPathSel = aoSrc.byAltPathSel;
            this.byFaderGroupingNoIso = aoSrc.byFaderGroupingNoIso;
            this.shGroupingOffsetLevel = aoSrc.shGroupingOffsetLevel;
        }

        /// <summary>
        /// Writes all fields (SIZE bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                this.oDspProcNo.GetByte(ref buf, ref index);
                this.oInputSrcNo.GetByte(ref buf, ref index);
                this.oInsertSrcNo.GetByte(ref buf, ref index);
                this.oDynaKeyInInfo.GetByte(ref buf, ref index);
                Utiles.SetDataConv(buf, this.byReserve, ref index);
                this.oOrgPath.GetByte(ref buf, ref index);
                Utiles.SetDataConv(buf, this.byAltPathSel, ref index);
                Utiles.SetDataConv(buf, this.byFaderGroupingNoIso, ref index);
                Utiles.SetDataConv(buf, this.shGroupingOffsetLevel, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! InputPathMngTag.GetByte", oExc);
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
                this.oInputSrcNo.SetRecvData(recv, ref index);
                this.oInsertSrcNo.SetRecvData(recv, ref index);
                this.oDynaKeyInInfo.SetRecvData(recv, ref index);
                Utiles.GetDataConv(recv, ref this.byReserve, ref index);
                this.oOrgPath.SetRecvData(recv, ref index);
                Utiles.GetDataConv(recv, ref this.byAltPathSel, ref index);
                Utiles.GetDataConv(recv, ref this.byFaderGroupingNoIso, ref index);
                Utiles.GetDataConv(recv, ref ushValue, ref index);
                this.shGroupingOffsetLevel = unchecked((short)ushValue);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! InputPathMngTag.SetRecvData", oExc);
                throw;
            }
        }
    }

    /// <summary>
    /// Dynamics key-in source of an input path or output: key-in fader (fader management number,
    /// 0 = none) and its sub channel. Used by InputPathMngTag and OutputDspTag.
    /// </summary>
    [Serializable()]
    public class DynaKeyInInfoTag
    {
        /// <summary>Bytes written by GetByte: shFaderChNo(2) + bySubChNo(1)</summary>
        public const int SIZE = 3;

        /// <summary>Key-in fader (0 = none)</summary>
        public short shFaderChNo;

        /// <summary>Sub channel of the key-in fader</summary>
        public byte bySubChNo;

        /// <summary>
        /// Writes shFaderChNo, bySubChNo (SIZE bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.shFaderChNo, ref index);
                Utiles.SetDataConv(buf, this.bySubChNo, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! DynaKeyInInfoTag.GetByte", oExc);
                throw;
            }
        }

        /// <summary>
        /// Reads the fields in the order of GetByte.
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                ushort ushValue = 0;
                Utiles.GetDataConv(recv, ref ushValue, ref index);
                this.shFaderChNo = unchecked((short)ushValue);
                Utiles.GetDataConv(recv, ref this.bySubChNo, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! DynaKeyInInfoTag.SetRecvData", oExc);
                throw;
            }
        }
    }
}
