using System;
using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Program (scene) data: the classic tables, compared by DiffDetector, and the NT110 protocol
    /// tables (A_ .. P_), exchanged with the console by table id (TableInfos).
    /// TableData.MainProgramData.Scene and TableData.RouterProgramData.Scene hold one each.
    /// </summary>
    [Serializable]
    public class Scene
    {
        #region Sizes
        /// <summary>DSP management tables (one per DSP of ConfSysTbl.oUnitInstall.oDspList)</summary>
        public const int DSP_MNG_TBL_COUNT = 10;
        /// <summary>I/O management tables</summary>
        public const int IO_MNG_TBL_COUNT = 20;
        /// <summary>output matrix management tables</summary>
        public const int OUT_MTX_MNG_TBL_COUNT = 20;
        /// <summary>span fader tables</summary>
        public const int SPAN_FADER_TBL_COUNT = 15;
        /// <summary>NT110 output matrix management tables (TableInfos: size x 3)</summary>
        public const int NT110_OUT_MTX_MNG_TBL_COUNT = 3;
        /// <summary>NT110 I/O management tables (TableInfos: size x 3)</summary>
        public const int NT110_IO_MNG_TBL_COUNT = 3;
        #endregion

        #region Classic tables
        /// <summary>current console table</summary>
        public CurConsoleTbl CurConsTbl = new CurConsoleTbl();
        /// <summary>console common table</summary>
        public ConsoleCommonTbl ConsComTbl = new ConsoleCommonTbl();
        /// <summary>fader management table (1800 faders)</summary>
        public FaderMngTbl FaderMngTbl = new FaderMngTbl();
        /// <summary>input path management table</summary>
        public InputPathMngTbl InPathMngTbl = new InputPathMngTbl();
        /// <summary>output DSP management table</summary>
        public OutputDspMngTbl OutDspMngTbl = new OutputDspMngTbl();
        /// <summary>fader group management table</summary>
        public FaderGroupMngTbl FaderGrpMngTbl = new FaderGroupMngTbl();
        /// <summary>output matrix management tables</summary>
        public OutputMatrixMngTbl[] OutMtxMngTbls = Utiles.AryNewer<OutputMatrixMngTbl>.NewArray(OUT_MTX_MNG_TBL_COUNT);
        /// <summary>audition management table</summary>
        public AuditionMngTbl AuditionMngTbl = new AuditionMngTbl();
        /// <summary>DSP common management table</summary>
        public DspComMngTbl DspComMngTbl = new DspComMngTbl();
        /// <summary>DSP management tables</summary>
        public DspMngTbl[] DspMngTbls = Utiles.AryNewer<DspMngTbl>.NewArray(DSP_MNG_TBL_COUNT);
        /// <summary>I/O management tables</summary>
        public IoMngTbl[] IoMngTbls = Utiles.AryNewer<IoMngTbl>.NewArray(IO_MNG_TBL_COUNT);
        /// <summary>monitor DSP management table</summary>
        public MoniDspMngTbl MoniDspMngTbl = new MoniDspMngTbl();
        /// <summary>user system control table</summary>
        public UserSysCtrlTbl UserSysCtrlTbl = new UserSysCtrlTbl();
        /// <summary>management system control table</summary>
        public MngSysCtrlTbl MngSysCtrlTbl = new MngSysCtrlTbl();
        /// <summary>expansion function management table</summary>
        public ExpFuncMngTblTag ExpFuncMngTbl = new ExpFuncMngTblTag();
        /// <summary>span fader tables</summary>
        public SpanFaderTbl[] SpanFaderTbls = Utiles.AryNewer<SpanFaderTbl>.NewArray(SPAN_FADER_TBL_COUNT);
        #endregion

        #region NT110 tables
        /// <summary>A: console management</summary>
        public NT110ConsoleMngTag A_ConsoleMngTable = new NT110ConsoleMngTag();
        /// <summary>B: fader configuration</summary>
        public NT110FaderConfigurationTbl B_FaderConfigurationTable = new NT110FaderConfigurationTbl();
        /// <summary>C-0: fader management</summary>
        public NT110FaderMngTbl C0_FaderMngTable = new NT110FaderMngTbl();
        /// <summary>C-1: input path management</summary>
        public NT110InputPathMngTbl C1_InputPathMngTable = new NT110InputPathMngTbl();
        /// <summary>C-2: output DSP management</summary>
        public NT110OutputDspMngTbl C2_OutputDspMngTable = new NT110OutputDspMngTbl();
        /// <summary>C-3: fader group management</summary>
        public NT110FaderGroupMngTbl C3_FaderGroupMngTable = new NT110FaderGroupMngTbl();
        /// <summary>C-4: output matrix management (3 tables)</summary>
        public NT110OutputMatrixMngTbl[] C4_OutputMatrixMngTable = Utiles.AryNewer<NT110OutputMatrixMngTbl>.NewArray(NT110_OUT_MTX_MNG_TBL_COUNT);
        /// <summary>C-5: audition management</summary>
        public NT110AuditionMngTbl C5_AuditionMngTable = new NT110AuditionMngTbl();
        /// <summary>D-1: DSP common management</summary>
        public NT110DspComMngTbl D1_DspComMngTable = new NT110DspComMngTbl();
        /// <summary>D-2: DSP management</summary>
        public NT110DspMngTbl D2_DspMngTable = new NT110DspMngTbl();
        /// <summary>D-3: I/O management (3 tables)</summary>
        public NT110IoMngTbl[] D3_IoMngTable = Utiles.AryNewer<NT110IoMngTbl>.NewArray(NT110_IO_MNG_TBL_COUNT);
        /// <summary>D-4: monitor management</summary>
        public NT110MoniMngTbl D4_MoniMngTable = new NT110MoniMngTbl();
        /// <summary>E: console common</summary>
        public NT110ConsoleCommonTbl E_ConsoleCommonTablel = new NT110ConsoleCommonTbl();
        /// <summary>F: I/O slot</summary>
        public NT110IoSlotTbl F_IoSlotTable = new NT110IoSlotTbl();
        /// <summary>P: program property</summary>
        public NT110ProgramPropertyTbl P_ProgramPropertyTable = new NT110ProgramPropertyTbl();
        #endregion

        /// <summary>
        /// Scene with every table at its default.
        /// </summary>
        public static Scene GetDefault()
        {
            Scene oScene = new Scene();

            oScene.CurConsTbl = CurConsoleTbl.GetDefault();
            oScene.ConsComTbl = ConsoleCommonTbl.GetDefault();
            oScene.FaderMngTbl = FaderMngTbl.GetDefault();
            oScene.InPathMngTbl = InputPathMngTbl.GetDefault();
            oScene.OutDspMngTbl = OutputDspMngTbl.GetDefault();
            oScene.FaderGrpMngTbl = FaderGroupMngTbl.GetDefault();
            for (int i = 0; i < OUT_MTX_MNG_TBL_COUNT; i++)
            {
                oScene.OutMtxMngTbls[i] = OutputMatrixMngTbl.GetDefault();
            }
            oScene.AuditionMngTbl = AuditionMngTbl.GetDefault();
            oScene.DspComMngTbl = DspComMngTbl.GetDefault();

            // DspMngTbls[i] belongs to DSP i of ConfSysTbl.oUnitInstall.oDspList. The GPD check of
            // DspMngTbl.GetDefault (second and later GPD units start at -20 dB) is requested for
            // every DSP that follows the first GPD unit of the list.
            bool bFirstGpdFound = false;
            for (int i = 0; i < DSP_MNG_TBL_COUNT; i++)
            {
                oScene.DspMngTbls[i] = DspMngTbl.GetDefault(bFirstGpdFound, i);
                if (TableData.Setup.ConfSysTbl.oUnitInstall.oDspList[i].oDspCategory.byType == (int)EnumDGPType.G_PE1B)
                {
                    bFirstGpdFound = true;
                }
            }

            for (int i = 0; i < IO_MNG_TBL_COUNT; i++)
            {
                oScene.IoMngTbls[i] = IoMngTbl.GetDefault();
            }
            oScene.MoniDspMngTbl = MoniDspMngTbl.GetDefault();
            oScene.UserSysCtrlTbl = UserSysCtrlTbl.GetDefault();
            oScene.MngSysCtrlTbl = MngSysCtrlTbl.GetDefault();
            oScene.ExpFuncMngTbl = ExpFuncMngTblTag.GetDefault();
            for (int i = 0; i < SPAN_FADER_TBL_COUNT; i++)
            {
                oScene.SpanFaderTbls[i] = SpanFaderTbl.GetDefault();
            }

            oScene.A_ConsoleMngTable = NT110ConsoleMngTag.GetDefault();
            oScene.B_FaderConfigurationTable = NT110FaderConfigurationTbl.GetDefault();
            oScene.C0_FaderMngTable = NT110FaderMngTbl.GetDefault();
            oScene.C1_InputPathMngTable = NT110InputPathMngTbl.GetDefault();
            oScene.C2_OutputDspMngTable = NT110OutputDspMngTbl.GetDefault();
            oScene.C3_FaderGroupMngTable = NT110FaderGroupMngTbl.GetDefault();
            for (int i = 0; i < NT110_OUT_MTX_MNG_TBL_COUNT; i++)
            {
                oScene.C4_OutputMatrixMngTable[i] = NT110OutputMatrixMngTbl.GetDefault();
            }
            oScene.C5_AuditionMngTable = NT110AuditionMngTbl.GetDefault();
            oScene.D1_DspComMngTable = NT110DspComMngTbl.GetDefault();
            oScene.D2_DspMngTable = NT110DspMngTbl.GetDefault();
            for (int i = 0; i < NT110_IO_MNG_TBL_COUNT; i++)
            {
                oScene.D3_IoMngTable[i] = NT110IoMngTbl.GetDefault();
            }
            oScene.D4_MoniMngTable = NT110MoniMngTbl.GetDefault();
            oScene.E_ConsoleCommonTablel = NT110ConsoleCommonTbl.GetDefault();
            oScene.F_IoSlotTable = NT110IoSlotTbl.GetDefault();
            oScene.P_ProgramPropertyTable = NT110ProgramPropertyTbl.GetDefault();

            return oScene;
        }

        /// <summary>
        /// Copies every table of aoSource into this scene through the tables' own
        /// ToByte/GetRecvData (a deep copy; the tables of this scene are kept).
        /// </summary>
        public void CopyFrom(Scene aoSource)
        {
            int iOffset;

            iOffset = 0; CurConsTbl.GetRecvData(aoSource.CurConsTbl.ToByte(), ref iOffset);
            iOffset = 0; ConsComTbl.GetRecvData(aoSource.ConsComTbl.ToByte(), ref iOffset);
            iOffset = 0; FaderMngTbl.GetRecvData(aoSource.FaderMngTbl.ToByte(), ref iOffset);
            iOffset = 0; InPathMngTbl.GetRecvData(aoSource.InPathMngTbl.ToByte(), ref iOffset);
            iOffset = 0; OutDspMngTbl.GetRecvData(aoSource.OutDspMngTbl.ToByte(), ref iOffset);
            iOffset = 0; FaderGrpMngTbl.GetRecvData(aoSource.FaderGrpMngTbl.ToByte(), ref iOffset);
            for (int i = 0; i < OUT_MTX_MNG_TBL_COUNT; i++)
            {
                iOffset = 0; OutMtxMngTbls[i].GetRecvData(aoSource.OutMtxMngTbls[i].ToByte(), ref iOffset);
            }
            iOffset = 0; AuditionMngTbl.GetRecvData(aoSource.AuditionMngTbl.ToByte(), ref iOffset);
            iOffset = 0; DspComMngTbl.GetRecvData(aoSource.DspComMngTbl.ToByte(), ref iOffset);
            for (int i = 0; i < DSP_MNG_TBL_COUNT; i++)
            {
                iOffset = 0; DspMngTbls[i].GetRecvData(aoSource.DspMngTbls[i].ToByte(), ref iOffset);
            }
            for (int i = 0; i < IO_MNG_TBL_COUNT; i++)
            {
                iOffset = 0; IoMngTbls[i].GetRecvData(aoSource.IoMngTbls[i].ToByte(), ref iOffset);
            }
            iOffset = 0; MoniDspMngTbl.GetRecvData(aoSource.MoniDspMngTbl.ToByte(), ref iOffset);
            iOffset = 0; UserSysCtrlTbl.GetRecvData(aoSource.UserSysCtrlTbl.ToByte(), ref iOffset);
            iOffset = 0; MngSysCtrlTbl.GetRecvData(aoSource.MngSysCtrlTbl.ToByte(), ref iOffset);
            iOffset = 0; ExpFuncMngTbl.GetRecvData(aoSource.ExpFuncMngTbl.ToByte(), ref iOffset);
            for (int i = 0; i < SPAN_FADER_TBL_COUNT; i++)
            {
                iOffset = 0; SpanFaderTbls[i].GetRecvData(aoSource.SpanFaderTbls[i].ToByte(), ref iOffset);
            }

            iOffset = 0; A_ConsoleMngTable.GetRecvData(aoSource.A_ConsoleMngTable.ToByte(), ref iOffset);
            iOffset = 0; B_FaderConfigurationTable.GetRecvData(aoSource.B_FaderConfigurationTable.ToByte(), ref iOffset);
            iOffset = 0; C0_FaderMngTable.GetRecvData(aoSource.C0_FaderMngTable.ToByte(), ref iOffset);
            iOffset = 0; C1_InputPathMngTable.GetRecvData(aoSource.C1_InputPathMngTable.ToByte(), ref iOffset);
            iOffset = 0; C2_OutputDspMngTable.GetRecvData(aoSource.C2_OutputDspMngTable.ToByte(), ref iOffset);
            iOffset = 0; C3_FaderGroupMngTable.GetRecvData(aoSource.C3_FaderGroupMngTable.ToByte(), ref iOffset);
            for (int i = 0; i < NT110_OUT_MTX_MNG_TBL_COUNT; i++)
            {
                iOffset = 0; C4_OutputMatrixMngTable[i].GetRecvData(aoSource.C4_OutputMatrixMngTable[i].ToByte(), ref iOffset);
            }
            iOffset = 0; C5_AuditionMngTable.GetRecvData(aoSource.C5_AuditionMngTable.ToByte(), ref iOffset);
            iOffset = 0; D1_DspComMngTable.GetRecvData(aoSource.D1_DspComMngTable.ToByte(), ref iOffset);
            iOffset = 0; D2_DspMngTable.GetRecvData(aoSource.D2_DspMngTable.ToByte(), ref iOffset);
            for (int i = 0; i < NT110_IO_MNG_TBL_COUNT; i++)
            {
                iOffset = 0; D3_IoMngTable[i].GetRecvData(aoSource.D3_IoMngTable[i].ToByte(), ref iOffset);
            }
            iOffset = 0; D4_MoniMngTable.GetRecvData(aoSource.D4_MoniMngTable.ToByte(), ref iOffset);
            iOffset = 0; E_ConsoleCommonTablel.GetRecvData(aoSource.E_ConsoleCommonTablel.ToByte(), ref iOffset);
            iOffset = 0; F_IoSlotTable.GetRecvData(aoSource.F_IoSlotTable.ToByte(), ref iOffset);
            iOffset = 0; P_ProgramPropertyTable.GetRecvData(aoSource.P_ProgramPropertyTable.ToByte(), ref iOffset);
        }
    }
}
