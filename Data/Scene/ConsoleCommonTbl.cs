using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Console common table (classic; the NT110 variant is NT110ConsoleCommonTbl).
    /// Layout (the order DiffDetector.CheckConsoleCommon walks it): shTblVersion(2),
    /// oInputMatrixUser[3,128] (20 bytes each, row by row), oInsertMatrixUser[128] (18 each),
    /// oFaderName[1800] (18 each), oConsoleSetting (ConsoleSettingTag.SIZE).
    /// </summary>
    [Serializable()]
    public class ConsoleCommonTbl : ClassicTableData
    {
        /// <summary>Rows of the input matrix (as NT110ConsoleCommonTbl)</summary>
        public const int INPUT_MATRIX_ROW_MAX = 3;
        /// <summary>Columns of the input matrix (as NT110ConsoleCommonTbl)</summary>
        public const int INPUT_MATRIX_COLUMN_MAX = 128;
        /// <summary>Entries of the insert matrix (not visible in the code; one row of 128 as the NT110 table)</summary>
        public const int INSERT_MATRIX_MAX = 128;
        /// <summary>Fader names, one per fader management index</summary>
        public const int FADER_NAME_MAX = FaderMngTbl.FADER_MNG_MAX;
        /// <summary>Length of the names</summary>
        public const int NAME_LEN = 18;

        /// <summary>Table size: 2 + 384 x 20 + 128 x 18 + 1800 x 18 + 71 = 42457</summary>
        public static readonly int DEF_TBL_SIZE = 2
            + INPUT_MATRIX_ROW_MAX * INPUT_MATRIX_COLUMN_MAX * InputMatrixUserTag.SIZE
            + INSERT_MATRIX_MAX * InsertMatrixUserTag.SIZE
            + FADER_NAME_MAX * FaderNameTag.SIZE
            + ConsoleSettingTag.SIZE;

        /// <summary>User program names of the input matrix with their link function</summary>
        public InputMatrixUserTag[,] oInputMatrixUser = Utiles.AryNewer<InputMatrixUserTag>.NewArray(INPUT_MATRIX_ROW_MAX, INPUT_MATRIX_COLUMN_MAX);

        /// <summary>User program names of the insert matrix</summary>
        public InsertMatrixUserTag[] oInsertMatrixUser = Utiles.AryNewer<InsertMatrixUserTag>.NewArray(INSERT_MATRIX_MAX);

        /// <summary>Fader names (index = fader management index - 1)</summary>
        public FaderNameTag[] oFaderName = Utiles.AryNewer<FaderNameTag>.NewArray(FADER_NAME_MAX);

        /// <summary>Console settings</summary>
        public ConsoleSettingTag oConsoleSetting = new ConsoleSettingTag();

        #region Nested tags

        /// <summary>
        /// Input matrix entry: link function, one unused byte, program name (20 bytes).
        /// </summary>
        [Serializable()]
        public class InputMatrixUserTag
        {
            /// <summary>Bytes written by GetByte</summary>
            public const int SIZE = 1 + 1 + NAME_LEN;

            /// <summary>Link function</summary>
            public byte byLinkFunk;

            /// <summary>Unused byte between the link function and the name (DiffDetector skips it)</summary>
            public byte byReserve;

            private char[] pcProgramName = new char[NAME_LEN];

            /// <summary>
            /// Program name
            /// </summary>
            public string GetProgramName()
            {
                return DataUtility.ConvCharArayToString(this.pcProgramName);
            }

            /// <summary>
            /// Writes byLinkFunk, byReserve, the name (SIZE bytes).
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                try
                {
                    Utiles.SetDataConv(buf, this.byLinkFunk, ref index);
                    Utiles.SetDataConv(buf, this.byReserve, ref index);
                    Utiles.SetDataConv(buf, this.pcProgramName, ref index);
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! ConsoleCommonTbl.InputMatrixUserTag.GetByte", oExc);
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
                    Utiles.GetDataConv(recv, ref this.byLinkFunk, ref index);
                    Utiles.GetDataConv(recv, ref this.byReserve, ref index);
                    Utiles.GetDataConv(recv, ref this.pcProgramName, ref index);
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! ConsoleCommonTbl.InputMatrixUserTag.SetRecvData", oExc);
                    throw;
                }
            }
        }

        /// <summary>
        /// Insert matrix entry: program name (18 bytes).
        /// </summary>
        [Serializable()]
        public class InsertMatrixUserTag
        {
            /// <summary>Bytes written by GetByte</summary>
            public const int SIZE = NAME_LEN;

            private char[] pcProgramName = new char[NAME_LEN];

            /// <summary>
            /// Program name
            /// </summary>
            public string GetProgramName()
            {
                return DataUtility.ConvCharArayToString(this.pcProgramName);
            }

            /// <summary>
            /// Writes the name (SIZE bytes).
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                try
                {
                    Utiles.SetDataConv(buf, this.pcProgramName, ref index);
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! ConsoleCommonTbl.InsertMatrixUserTag.GetByte", oExc);
                    throw;
                }
            }

            /// <summary>
            /// Reads the name.
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                try
                {
                    Utiles.GetDataConv(recv, ref this.pcProgramName, ref index);
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! ConsoleCommonTbl.InsertMatrixUserTag.SetRecvData", oExc);
                    throw;
                }
            }
        }

        /// <summary>
        /// Fader name (18 bytes).
        /// </summary>
        [Serializable()]
        public class FaderNameTag
        {
            /// <summary>Bytes written by GetByte</summary>
            public const int SIZE = NAME_LEN;

            private char[] pcFaderName = new char[NAME_LEN];

            /// <summary>
            /// Fader name
            /// </summary>
            public string GetFaderName()
            {
                return DataUtility.ConvCharArayToString(this.pcFaderName);
            }

            /// <summary>
            /// Sets the fader name (cut or padded to 18 characters) and logs the change.
            /// </summary>
            public void SetFaderName(string asName)
            {
                Logger.GetInstance().Info(string.Format("set ConsoleCommonTbl.FaderName = {0}", asName));
                this.SetFaderNameWithoutLog(asName);
            }

            /// <summary>
            /// Sets the fader name (cut or padded to 18 characters) without logging, for bulk
            /// moves of fader entries.
            /// </summary>
            public void SetFaderNameWithoutLog(string asName)
            {
                this.pcFaderName = DataUtility.SetCharName(asName, NAME_LEN);
            }

            /// <summary>
            /// Writes the name (SIZE bytes).
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                try
                {
                    Utiles.SetDataConv(buf, this.pcFaderName, ref index);
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! ConsoleCommonTbl.FaderNameTag.GetByte", oExc);
                    throw;
                }
            }

            /// <summary>
            /// Reads the name.
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                try
                {
                    Utiles.GetDataConv(recv, ref this.pcFaderName, ref index);
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! ConsoleCommonTbl.FaderNameTag.SetRecvData", oExc);
                    throw;
                }
            }
        }

        /// <summary>
        /// Console settings.
        /// Layout (71 bytes, in the order DiffDetector.CheckConsoleCommon walks it):
        /// byConsoleLock, byMasterFaderLock, byToucuPanelLock, byDelayUnit, byInputFunkEncDisp[15],
        /// byInputPanPopupDisp, byMeterPeakVu, byPeakReleaseTime, byPeakHoldTime, byDualChMeter,
        /// byParameterWinEnable, byNomalGrWinEnable, bySpanSection[15], bySectionAflPfl[4],
        /// byAutoMuteBank[4], byColorOled, byBlackWhiteOled1, byBlackWhiteOled2, byMeterTft,
        /// byTouchTft, bySwitchLed, byEncoderLed, byFaderOledDisp, byCannelOledDisp,
        /// byTouchTopDisp, oAltPathTag(10), bySpillOwnSpan, bySpillSpanSel.
        /// </summary>
        [Serializable()]
        public class ConsoleSettingTag
        {
            /// <summary>Number of spans (one byte per span)</summary>
            public const int SPAN_MAX = CurConsoleTbl.SPAN_MAX;
            /// <summary>Number of sections (not visible in the code; 4 chosen)</summary>
            public const int SECTION_MAX = 4;
            /// <summary>Number of banks (as SpanFaderTbl)</summary>
            public const int BANK_MAX = SpanFaderTbl.BANK_MAX;

            /// <summary>Bytes written by GetByte</summary>
            public const int SIZE = 4 + SPAN_MAX + 7 + SPAN_MAX + SECTION_MAX + BANK_MAX + 10 + AltPathTag.SIZE + 2;

            /// <summary>Console lock</summary>
            public byte byConsoleLock;
            /// <summary>Master fader lock</summary>
            public byte byMasterFaderLock;
            /// <summary>Touch panel lock</summary>
            public byte byToucuPanelLock;
            /// <summary>Delay unit</summary>
            public byte byDelayUnit;
            /// <summary>Input function encoder display, one byte per span</summary>
            public InputFunkEncDisp byInputFunkEncDisp = new InputFunkEncDisp();
            /// <summary>Input pan popup display</summary>
            public byte byInputPanPopupDisp;
            /// <summary>Meter peak / VU (SystemConst.METER_VU_PEAK)</summary>
            public byte byMeterPeakVu;
            /// <summary>Peak release time</summary>
            public byte byPeakReleaseTime;
            /// <summary>Peak hold time</summary>
            public byte byPeakHoldTime;
            /// <summary>Dual channel meter</summary>
            public byte byDualChMeter;
            /// <summary>Parameter window enable</summary>
            public byte byParameterWinEnable;
            /// <summary>Normal GR window enable</summary>
            public byte byNomalGrWinEnable;
            /// <summary>Section of each span</summary>
            public SpanSection bySpanSection = new SpanSection();
            /// <summary>AFL/PFL of each section</summary>
            public SectionAflPfl bySectionAflPfl = new SectionAflPfl();
            /// <summary>Auto mute of each bank</summary>
            public AutoMuteBank byAutoMuteBank = new AutoMuteBank();
            /// <summary>Color OLED</summary>
            public byte byColorOled;
            /// <summary>Black/white OLED 1</summary>
            public byte byBlackWhiteOled1;
            /// <summary>Black/white OLED 2</summary>
            public byte byBlackWhiteOled2;
            /// <summary>Meter TFT</summary>
            public byte byMeterTft;
            /// <summary>Touch TFT</summary>
            public byte byTouchTft;
            /// <summary>Switch LED</summary>
            public byte bySwitchLed;
            /// <summary>Encoder LED</summary>
            public byte byEncoderLed;
            /// <summary>Fader OLED display</summary>
            public byte byFaderOledDisp;
            /// <summary>Channel OLED display</summary>
            public byte byCannelOledDisp;
            /// <summary>Touch top display</summary>
            public byte byTouchTopDisp;
            /// <summary>Console wide alternate path</summary>
            public AltPathTag oAltPathTag = new AltPathTag();
            /// <summary>Spill own span</summary>
            public byte bySpillOwnSpan;
            /// <summary>Spill span selection</summary>
            public byte bySpillSpanSel;

            /// <summary>Input function encoder display, one byte per span (15)</summary>
            [Serializable()]
            public class InputFunkEncDisp : ByteArrayTag
            {
                public InputFunkEncDisp() : base(SPAN_MAX) { }
            }

            /// <summary>Section of each span (15)</summary>
            [Serializable()]
            public class SpanSection : ByteArrayTag
            {
                public SpanSection() : base(SPAN_MAX) { }
            }

            /// <summary>AFL/PFL of each section (4)</summary>
            [Serializable()]
            public class SectionAflPfl : ByteArrayTag
            {
                public SectionAflPfl() : base(SECTION_MAX) { }
            }

            /// <summary>Auto mute of each bank (4)</summary>
            [Serializable()]
            public class AutoMuteBank : ByteArrayTag
            {
                public AutoMuteBank() : base(BANK_MAX) { }
            }

            /// <summary>
            /// Writes all fields (SIZE bytes).
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                try
                {
                    Utiles.SetDataConv(buf, this.byConsoleLock, ref index);
                    Utiles.SetDataConv(buf, this.byMasterFaderLock, ref index);
                    Utiles.SetDataConv(buf, this.byToucuPanelLock, ref index);
                    Utiles.SetDataConv(buf, this.byDelayUnit, ref index);
                    this.byInputFunkEncDisp.GetByte(ref buf, ref index);
                    Utiles.SetDataConv(buf, this.byInputPanPopupDisp, ref index);
                    Utiles.SetDataConv(buf, this.byMeterPeakVu, ref index);
                    Utiles.SetDataConv(buf, this.byPeakReleaseTime, ref index);
                    Utiles.SetDataConv(buf, this.byPeakHoldTime, ref index);
                    Utiles.SetDataConv(buf, this.byDualChMeter, ref index);
                    Utiles.SetDataConv(buf, this.byParameterWinEnable, ref index);
                    Utiles.SetDataConv(buf, this.byNomalGrWinEnable, ref index);
                    this.bySpanSection.GetByte(ref buf, ref index);
                    this.bySectionAflPfl.GetByte(ref buf, ref index);
                    this.byAutoMuteBank.GetByte(ref buf, ref index);
                    Utiles.SetDataConv(buf, this.byColorOled, ref index);
                    Utiles.SetDataConv(buf, this.byBlackWhiteOled1, ref index);
                    Utiles.SetDataConv(buf, this.byBlackWhiteOled2, ref index);
                    Utiles.SetDataConv(buf, this.byMeterTft, ref index);
                    Utiles.SetDataConv(buf, this.byTouchTft, ref index);
                    Utiles.SetDataConv(buf, this.bySwitchLed, ref index);
                    Utiles.SetDataConv(buf, this.byEncoderLed, ref index);
                    Utiles.SetDataConv(buf, this.byFaderOledDisp, ref index);
                    Utiles.SetDataConv(buf, this.byCannelOledDisp, ref index);
                    Utiles.SetDataConv(buf, this.byTouchTopDisp, ref index);
                    this.oAltPathTag.GetByte(ref buf, ref index);
                    Utiles.SetDataConv(buf, this.bySpillOwnSpan, ref index);
                    Utiles.SetDataConv(buf, this.bySpillSpanSel, ref index);
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! ConsoleCommonTbl.ConsoleSettingTag.GetByte", oExc);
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
                    Utiles.GetDataConv(recv, ref this.byConsoleLock, ref index);
                    Utiles.GetDataConv(recv, ref this.byMasterFaderLock, ref index);
                    Utiles.GetDataConv(recv, ref this.byToucuPanelLock, ref index);
                    Utiles.GetDataConv(recv, ref this.byDelayUnit, ref index);
                    this.byInputFunkEncDisp.SetRecvData(recv, ref index);
                    Utiles.GetDataConv(recv, ref this.byInputPanPopupDisp, ref index);
                    Utiles.GetDataConv(recv, ref this.byMeterPeakVu, ref index);
                    Utiles.GetDataConv(recv, ref this.byPeakReleaseTime, ref index);
                    Utiles.GetDataConv(recv, ref this.byPeakHoldTime, ref index);
                    Utiles.GetDataConv(recv, ref this.byDualChMeter, ref index);
                    Utiles.GetDataConv(recv, ref this.byParameterWinEnable, ref index);
                    Utiles.GetDataConv(recv, ref this.byNomalGrWinEnable, ref index);
                    this.bySpanSection.SetRecvData(recv, ref index);
                    this.bySectionAflPfl.SetRecvData(recv, ref index);
                    this.byAutoMuteBank.SetRecvData(recv, ref index);
                    Utiles.GetDataConv(recv, ref this.byColorOled, ref index);
                    Utiles.GetDataConv(recv, ref this.byBlackWhiteOled1, ref index);
                    Utiles.GetDataConv(recv, ref this.byBlackWhiteOled2, ref index);
                    Utiles.GetDataConv(recv, ref this.byMeterTft, ref index);
                    Utiles.GetDataConv(recv, ref this.byTouchTft, ref index);
                    Utiles.GetDataConv(recv, ref this.bySwitchLed, ref index);
                    Utiles.GetDataConv(recv, ref this.byEncoderLed, ref index);
                    Utiles.GetDataConv(recv, ref this.byFaderOledDisp, ref index);
                    Utiles.GetDataConv(recv, ref this.byCannelOledDisp, ref index);
                    Utiles.GetDataConv(recv, ref this.byTouchTopDisp, ref index);
                    this.oAltPathTag.SetRecvData(recv, ref index);
                    Utiles.GetDataConv(recv, ref this.bySpillOwnSpan, ref index);
                    Utiles.GetDataConv(recv, ref this.bySpillSpanSel, ref index);
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! ConsoleCommonTbl.ConsoleSettingTag.SetRecvData", oExc);
                    throw;
                }
            }
        }

        #endregion

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static ConsoleCommonTbl GetDefault()
        {
            ConsoleCommonTbl oTbl = new ConsoleCommonTbl();
            oTbl.shTblVersion = 0x0001;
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
            for (int i = 0; i < INPUT_MATRIX_ROW_MAX; i++)
            {
                for (int j = 0; j < INPUT_MATRIX_COLUMN_MAX; j++)
                {
                    this.oInputMatrixUser[i, j].GetByte(ref buf, ref index);
                }
            }
            for (int i = 0; i < INSERT_MATRIX_MAX; i++)
            {
                this.oInsertMatrixUser[i].GetByte(ref buf, ref index);
            }
            for (int i = 0; i < FADER_NAME_MAX; i++)
            {
                this.oFaderName[i].GetByte(ref buf, ref index);
            }
            this.oConsoleSetting.GetByte(ref buf, ref index);
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            for (int i = 0; i < INPUT_MATRIX_ROW_MAX; i++)
            {
                for (int j = 0; j < INPUT_MATRIX_COLUMN_MAX; j++)
                {
                    this.oInputMatrixUser[i, j].SetRecvData(Recv, ref iOffset);
                }
            }
            for (int i = 0; i < INSERT_MATRIX_MAX; i++)
            {
                this.oInsertMatrixUser[i].SetRecvData(Recv, ref iOffset);
            }
            for (int i = 0; i < FADER_NAME_MAX; i++)
            {
                this.oFaderName[i].SetRecvData(Recv, ref iOffset);
            }
            this.oConsoleSetting.SetRecvData(Recv, ref iOffset);
        }
    }
}
