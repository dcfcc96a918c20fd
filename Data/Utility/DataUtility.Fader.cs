using System;

namespace MixingConsole.Data
{
    /// <summary>
    /// Fader positions, fader data, formats, buses and DSP slots.
    /// </summary>
    public partial class DataUtility
    {
        #region Constants (fader surface)

        /// <summary>
        /// Banks of the fader surface. The host screens loop bank 1 to 4 (frmMain
        /// DelInputFaderMissAssign, frmInsertSource, ChangeDivWid).
        /// </summary>
        private const int BANK_MAX = 4;

        /// <summary>
        /// Layers per bank (FADER_LAYER A and B, passed 0-based as 0 and 1).
        /// </summary>
        private const int LAYER_MAX = 2;

        /// <summary>
        /// Faders per bank and layer, passed 1-based as 1 to 16.
        /// </summary>
        private const int FADER_MAX = 16;

        /// <summary>
        /// Faders shown per bay: frmMain colours 16 grid columns per bay and derives the bay of a
        /// column as column / 16 + 1.
        /// </summary>
        private const int FADERS_PER_BAY = 16;

        #endregion

        #region Bus kinds

        /// <summary>
        /// Bus families of the output DSP tables. BusDspID carries several names for the same
        /// bus (MASTER1 / Master / Master1rnd / MIX1 ...); <see cref="GetBusKind"/> folds them.
        /// </summary>
        private enum BusKind
        {
            None,
            Master1,
            Master2,
            Master3,
            AudioGroup,
            Aux,
            N1,
            Mt,
            Meter41,
            Meter51,
            Meter61,
        }

        /// <summary>
        /// Bus family of a bus type. The families follow the tables: MIX1 / MIX2 / MTRX address
        /// oOutputDspMaster1/2/3 (DeleteInputFader), the NT110 SUM bus is the third master
        /// (matrix) bus (frmMain.Event passes the matrix kind with oOutputDspSum), and the
        /// DspIdMIX8 / DspIdMIXS / DspIdMIXm8 buses of MakeBusFader are taken as the three
        /// master buses in that order.
        /// </summary>
        private static BusKind GetBusKind(BusDspID eBus)
        {
            if (IsOneOf(eBus, BusDspID.MASTER1, BusDspID.Master, BusDspID.Master1rnd, BusDspID.MIX1, BusDspID.DspIdMIX8))
            {
                return BusKind.Master1;
            }
            if (IsOneOf(eBus, BusDspID.MASTER2, BusDspID.Master2, BusDspID.MIX2, BusDspID.DspIdMIXS))
            {
                return BusKind.Master2;
            }
            if (IsOneOf(eBus, BusDspID.MASTER3, BusDspID.Master3, BusDspID.MTRX, BusDspID.SUM, BusDspID.DspIdMIXm8))
            {
                return BusKind.Master3;
            }
            if (IsOneOf(eBus, BusDspID.AUDIO_GROUP, BusDspID.Group, BusDspID.AudioGroup, BusDspID.AG))
            {
                return BusKind.AudioGroup;
            }
            if (IsOneOf(eBus, BusDspID.AUX, BusDspID.Aux))
            {
                return BusKind.Aux;
            }
            if (IsOneOf(eBus, BusDspID.N1, BusDspID.NM1, BusDspID.N_MINUS_1, BusDspID.MIX_MINUS))
            {
                return BusKind.N1;
            }
            if (IsOneOf(eBus, BusDspID.MT, BusDspID.Mt))
            {
                return BusKind.Mt;
            }
            if (eBus == BusDspID.METER41)
            {
                return BusKind.Meter41;
            }
            if (eBus == BusDspID.METER51)
            {
                return BusKind.Meter51;
            }
            if (eBus == BusDspID.METER61)
            {
                return BusKind.Meter61;
            }
            return BusKind.None;
        }

        /// <summary>
        /// The classic output DSP array of a bus family (Scene.OutDspMngTbl), or null when the
        /// family has no array there (meter buses, None).
        /// </summary>
        private static OutputDspTag[] GetClassicOutDspArray(Scene oScene, BusKind eKind)
        {
            if (oScene == null || oScene.OutDspMngTbl == null)
            {
                return null;
            }
            OutputDspMngTbl oTbl = oScene.OutDspMngTbl;
            switch (eKind)
            {
                case BusKind.Master1: return oTbl.oOutputDspMaster1;
                case BusKind.Master2: return oTbl.oOutputDspMaster2;
                case BusKind.Master3: return oTbl.oOutputDspMaster3;
                case BusKind.AudioGroup: return oTbl.oOutputDspAudioGroup;
                case BusKind.Aux: return oTbl.oOutputDspAux;
                case BusKind.N1: return oTbl.oOutputDspN1;
                case BusKind.Mt: return oTbl.oOutputDspMt;
                default: return null;
            }
        }

        /// <summary>
        /// The NT110 output DSP array of a bus family (Scene.C2_OutputDspMngTable): the three
        /// master buses only (Master1, Master2 and Sum); null for every other family.
        /// </summary>
        private static NT110OutputDspTag[] GetNT110OutDspArray(Scene oScene, BusKind eKind)
        {
            if (oScene == null || oScene.C2_OutputDspMngTable == null)
            {
                return null;
            }
            NT110OutputDspMngTbl oTbl = oScene.C2_OutputDspMngTable;
            switch (eKind)
            {
                case BusKind.Master1: return oTbl.oOutputDspMaster1;
                case BusKind.Master2: return oTbl.oOutputDspMaster2;
                case BusKind.Master3: return oTbl.oOutputDspSum;
                default: return null;
            }
        }

        /// <summary>
        /// Classic output DSP entry of a bus type and 1-based bus index, or null.
        /// </summary>
        private static OutputDspTag GetClassicOutDsp(Scene oScene, BusDspID eBus, int iIndex)
        {
            OutputDspTag[] aoDsp = GetClassicOutDspArray(oScene, GetBusKind(eBus));
            if (aoDsp == null || iIndex < 1 || iIndex > aoDsp.Length)
            {
                return null;
            }
            return aoDsp[iIndex - 1];
        }

        /// <summary>
        /// NT110 output DSP entry of a bus type and 1-based bus index, or null.
        /// </summary>
        private static NT110OutputDspTag GetNT110OutDsp(Scene oScene, BusDspID eBus, int iIndex)
        {
            NT110OutputDspTag[] aoDsp = GetNT110OutDspArray(oScene, GetBusKind(eBus));
            if (aoDsp == null || iIndex < 1 || iIndex > aoDsp.Length)
            {
                return null;
            }
            return aoDsp[iIndex - 1];
        }

        /// <summary>
        /// DSP processing number of a bus: that of the classic entry when it has one (type not 0),
        /// otherwise that of the NT110 entry; null when neither table holds the bus.
        /// </summary>
        private static Category2Tag GetBusDspProcNo(Scene oScene, BusDspID eBus, int iIndex)
        {
            OutputDspTag oClassic = GetClassicOutDsp(oScene, eBus, iIndex);
            if (oClassic != null && oClassic.oDspProcNo != null && oClassic.oDspProcNo.byType != 0)
            {
                return oClassic.oDspProcNo;
            }
            NT110OutputDspTag oNT110 = GetNT110OutDsp(oScene, eBus, iIndex);
            if (oNT110 != null && oNT110.oDspProcNo != null)
            {
                return oNT110.oDspProcNo;
            }
            return (oClassic != null) ? oClassic.oDspProcNo : null;
        }

        #endregion

        #region Fader positions

        /// <summary>
        /// Fader management index of a fader position: the 1-based entry of
        /// Scene.C0_FaderMngTable.oFaderMng (and Scene.FaderMngTbl.oFaderMng) that is placed
        /// there, or 0 when no fader is placed there.
        /// </summary>
        /// <remarks>
        /// The index is not a formula over the position: MakeInputFader / MakeBusFader take the
        /// first free entry and store its 1-based number in
        /// Scene.B_FaderConfigurationTable[bank - 1, layer, fader - 1], and DeleteFaderData
        /// clears it again; the callers treat 0 as "nothing placed" right after creating a
        /// fader. This reads that table. Bank and fader are 1-based (1..4, 1..16), the layer is
        /// 0-based (FADER_LAYER cast to int, 0..1); a position outside these ranges gives 0.
        /// </remarks>
        /// <param name="iBank">Bank, 1-based</param>
        /// <param name="iLayer">Layer, 0-based</param>
        /// <param name="iFader">Fader, 1-based</param>
        /// <returns>1-based fader management index, 0 = none</returns>
        public static int GetFaderMngIndex(int iBank, int iLayer, int iFader)
        {
            if (iBank < 1 || iBank > BANK_MAX || iLayer < 0 || iLayer >= LAYER_MAX || iFader < 1 || iFader > FADER_MAX)
            {
                return 0;
            }
            Scene oScene = TableData.MainProgramData.Scene;
            if (oScene == null || oScene.B_FaderConfigurationTable == null)
            {
                return 0;
            }

            int iIndex = oScene.B_FaderConfigurationTable[iBank - 1, iLayer, iFader - 1];

            // A stored number beyond the management table is treated as no fader rather than
            // handed to callers that index with it.
            if (oScene.C0_FaderMngTable != null && oScene.C0_FaderMngTable.oFaderMng != null
                && iIndex > oScene.C0_FaderMngTable.oFaderMng.Length)
            {
                poLogger.Warn(string.Format("DataUtility.GetFaderMngIndex: index {0} out of range (bank {1}, layer {2}, fader {3})",
                    iIndex, iBank, iLayer, iFader));
                return 0;
            }
            return iIndex;
        }

        /// <summary>
        /// Number of bays shown on the host screens. A bay is 16 faders and the fader surface of
        /// a bank is 16 faders wide (FADER_MAX), so this is 1: the grids of frmMain have exactly
        /// 16 columns per layer and are coloured bay by bay from this count.
        /// </summary>
        public static int GetBayCount()
        {
            return FADER_MAX / FADERS_PER_BAY;
        }

        /// <summary>
        /// Console section that a bay belongs to: the entry of
        /// Scene.ConsComTbl.oConsoleSetting.bySpanSection for the 1-based bay. A bay with no
        /// section set (0), or one beyond the table, counts as section 1, the default host
        /// section (AppStatus.HostSectionNo).
        /// </summary>
        /// <param name="iBayNo">Bay, 1-based</param>
        /// <returns>Section number, 1-based</returns>
        public static int GetSection(int iBayNo)
        {
            const int DEFAULT_SECTION = 1;
            Scene oScene = TableData.MainProgramData.Scene;
            if (iBayNo < 1 || oScene == null || oScene.ConsComTbl == null || oScene.ConsComTbl.oConsoleSetting == null)
            {
                return DEFAULT_SECTION;
            }
            byte[] abySection = oScene.ConsComTbl.oConsoleSetting.bySpanSection.ToArray();
            if (abySection == null || iBayNo > abySection.Length || abySection[iBayNo - 1] == 0)
            {
                return DEFAULT_SECTION;
            }
            return abySection[iBayNo - 1];
        }

        /// <summary>
        /// Console mode of the edited program (ProgramPropertyTbl.byConsoleMode).
        /// </summary>
        public static int GetConsoleMode()
        {
            ProgramPropertyTbl oProp = TableData.MainProgramData.Property.ProgramPropertyTbl;
            if (oProp == null)
            {
                return 0;
            }
            return oProp.byConsoleMode;
        }

        #endregion

        #region Fader data

        /// <summary>
        /// True if the fader type is one of the input fader types.
        /// </summary>
        private static bool IsInputFaderType(byte byType)
        {
            return byType != 0
                && (byType == (byte)FADER_TYPE.INPUT || byType == (byte)FADER_TYPE.INPUT_FADER
                    || byType == (byte)FADER_TYPE.FADER_INPUT || byType == (byte)FADER_TYPE.Input);
        }

        /// <summary>
        /// True if the fader type is one of the output (bus) fader types.
        /// </summary>
        private static bool IsOutputFaderType(byte byType)
        {
            return byType != 0
                && (byType == (byte)FADER_TYPE.OUTPUT || byType == (byte)FADER_TYPE.BUS
                    || byType == (byte)FADER_TYPE.OUTPUT_FADER || byType == (byte)FADER_TYPE.FADER_BUS);
        }

        /// <summary>
        /// Data object of a classic fader: the input path entry
        /// (Scene.InPathMngTbl.oInputPathMng[shIndex - 1], an <see cref="InputPathMngTag"/>) for
        /// an input fader, the bus entry of the classic output DSP table (an
        /// <see cref="OutputDspTag"/>) for an output fader, null for any other type or an index
        /// out of range.
        /// </summary>
        public static object GetFaderData(AssignFaderTag oAssignFader)
        {
            if (oAssignFader == null)
            {
                return null;
            }
            Scene oScene = TableData.MainProgramData.Scene;
            if (oScene == null)
            {
                return null;
            }
            if (IsInputFaderType(oAssignFader.byType))
            {
                InputPathMngTag[] aoIn = (oScene.InPathMngTbl != null) ? oScene.InPathMngTbl.oInputPathMng : null;
                if (aoIn == null || oAssignFader.shIndex < 1 || oAssignFader.shIndex > aoIn.Length)
                {
                    return null;
                }
                return aoIn[oAssignFader.shIndex - 1];
            }
            if (IsOutputFaderType(oAssignFader.byType))
            {
                return GetClassicOutDsp(oScene, (BusDspID)oAssignFader.byOutputType, oAssignFader.shIndex);
            }
            return null;
        }

        /// <summary>
        /// Data object of an NT110 fader: the input path entry
        /// (Scene.C1_InputPathMngTable.oInputPathMng[byEntryNo - 1], an
        /// <see cref="NT110InputPathMngTag"/>) for an input fader, the bus entry of the NT110
        /// output DSP table (an <see cref="NT110OutputDspTag"/>) for an output fader, null for any
        /// other type or an entry out of range.
        /// </summary>
        public static object GetFaderData(NT110AssignFaderTag oAssignFader)
        {
            if (oAssignFader == null)
            {
                return null;
            }
            Scene oScene = TableData.MainProgramData.Scene;
            if (oScene == null)
            {
                return null;
            }
            if (IsInputFaderType(oAssignFader.byType) || oAssignFader.byType == (byte)NT110AssignFaderTag.enumTYPE.NT110_INPUTFADER)
            {
                NT110InputPathMngTag[] aoIn = (oScene.C1_InputPathMngTable != null) ? oScene.C1_InputPathMngTable.oInputPathMng : null;
                if (aoIn == null || oAssignFader.byEntryNo < 1 || oAssignFader.byEntryNo > aoIn.Length)
                {
                    return null;
                }
                return aoIn[oAssignFader.byEntryNo - 1];
            }
            if (IsOutputFaderType(oAssignFader.byType))
            {
                return GetNT110OutDsp(oScene, (BusDspID)oAssignFader.byOutputType, oAssignFader.byEntryNo);
            }
            return null;
        }

        /// <summary>
        /// Format ID of a classic fader: that of its input source for an input fader, that of its
        /// bus for an output fader, 0 (OFF) otherwise.
        /// </summary>
        public static byte GetFormat(AssignFaderTag oAssignFader)
        {
            if (oAssignFader == null)
            {
                return 0;
            }
            if (IsInputFaderType(oAssignFader.byType))
            {
                InputPathMngTag oIn = GetFaderData(oAssignFader) as InputPathMngTag;
                return (oIn != null) ? (byte)GetFormatIDSetIntSrc(oIn.oInputSrcNo) : (byte)0;
            }
            if (IsOutputFaderType(oAssignFader.byType))
            {
                return GetBusFormat((BusDspID)oAssignFader.byOutputType, oAssignFader.shIndex);
            }
            return 0;
        }

        /// <summary>
        /// Format ID of an NT110 fader: that of its input source for an input fader, that of its
        /// bus for an output fader, 0 (OFF) otherwise.
        /// </summary>
        public static byte GetFormat(NT110AssignFaderTag oAssignFader)
        {
            if (oAssignFader == null)
            {
                return 0;
            }
            object oData = GetFaderData(oAssignFader);
            NT110InputPathMngTag oIn = oData as NT110InputPathMngTag;
            if (oIn != null)
            {
                return GetFormatIDSetIntSrc(oIn.oInputSrcNo);
            }
            if (IsOutputFaderType(oAssignFader.byType))
            {
                return GetBusFormat((BusDspID)oAssignFader.byOutputType, oAssignFader.byEntryNo);
            }
            return 0;
        }

        /// <summary>
        /// Format ID of an input source (category, number), taken from
        /// SystemConst.InputSource[byType - 1, byDetails - 1].enFormatID, the same source
        /// MakeInputFader uses to set the DSP format. Its value is the number of DSP channels the
        /// source occupies. A source with type 0 (none) or out of range gives 0 (OFF).
        /// </summary>
        public static FormatIdValue GetFormatIDSetIntSrc(Category2Tag oInputSrcNo)
        {
            if (oInputSrcNo == null || oInputSrcNo.byType == 0 || oInputSrcNo.byDetails == 0)
            {
                return new FormatIdValue(0);
            }
            InputSourceTag[,] aoSrc = SystemConst.InputSource;
            if (aoSrc == null || oInputSrcNo.byType > aoSrc.GetLength(0) || oInputSrcNo.byDetails > aoSrc.GetLength(1))
            {
                return new FormatIdValue(0);
            }
            InputSourceTag oSrc = aoSrc[oInputSrcNo.byType - 1, oInputSrcNo.byDetails - 1];
            return new FormatIdValue((oSrc != null) ? (byte)oSrc.enFormatID : (byte)0);
        }

        /// <summary>
        /// Setup entry (SrcConsTbl.oInputSrcGrp) of an input source, or null.
        /// </summary>
        private static InputSrcTag GetInputSrcSetup(Category2Tag oInputSrcNo)
        {
            if (oInputSrcNo == null || oInputSrcNo.byType == 0 || oInputSrcNo.byDetails == 0)
            {
                return null;
            }
            if (TableData.Setup.SrcConsTbl == null)
            {
                return null;
            }
            InputSrcTag[,] aoGrp = TableData.Setup.SrcConsTbl.oInputSrcGrp;
            if (aoGrp == null || oInputSrcNo.byType > aoGrp.GetLength(0) || oInputSrcNo.byDetails > aoGrp.GetLength(1))
            {
                return null;
            }
            return aoGrp[oInputSrcNo.byType - 1, oInputSrcNo.byDetails - 1];
        }

        /// <summary>
        /// Format of the device behind an input source: the format the setup gives its resource
        /// (SrcConsTbl.oInputSrcGrp[..].oResourceId.byFoumat), limited to what the console mode
        /// can carry (stereo in MODE_48000_02, 5.1 in MODE_48000_06, the same mapping frmMain
        /// uses to check a new source). Other console modes do not limit it.
        /// </summary>
        /// <param name="oInputSrcNo">Input source (category, number)</param>
        /// <param name="iConsoleMode">Console mode, see <see cref="GetConsoleMode"/></param>
        /// <returns>Format ID</returns>
        public static int GetInternalSourceFormat(Category2Tag oInputSrcNo, int iConsoleMode)
        {
            InputSrcTag oSetup = GetInputSrcSetup(oInputSrcNo);
            if (oSetup == null || oSetup.oResourceId == null)
            {
                return 0;
            }
            int iFormat = oSetup.oResourceId.byFoumat;
            int iLimit = int.MaxValue;
            if (iConsoleMode == (int)CONSOLE_MODE.MODE_48000_02)
            {
                iLimit = (int)FormatID.FORMAT_ST_id;
            }
            else if (iConsoleMode == (int)CONSOLE_MODE.MODE_48000_06)
            {
                iLimit = (int)FormatID.FORMAT_5_1_id;
            }
            return Math.Min(iFormat, iLimit);
        }

        /// <summary>
        /// IO (HA device) number that an input source comes from: the IO number of its setup
        /// resource when that resource is an IO channel, otherwise 0.
        /// </summary>
        public static byte GetIoCh_to_HaDevice2(Category2Tag oInputSrcNo)
        {
            InputSrcTag oSetup = GetInputSrcSetup(oInputSrcNo);
            if (oSetup == null || oSetup.oResourceId == null)
            {
                return 0;
            }
            if (oSetup.oResourceId.byResourceType != RSC_IO_CH || oSetup.oResourceId.stResourceData == null
                || oSetup.oResourceId.stResourceData.oIoCh == null)
            {
                return 0;
            }
            return oSetup.oResourceId.stResourceData.oIoCh.byIoNo;
        }

        #endregion

        #region Buses

        /// <summary>
        /// Raw DSP format stored for the DSP slot of a bus: the byDspFormat of its slot in the
        /// NT110 DSP table (Scene.D2_DspMngTable), or, when that is 0, the DSP-format byte (16) of
        /// the slot's audio control data in the classic DSP table. 0 when the bus has no DSP.
        /// </summary>
        private static byte GetBusRawFormat(BusDspID eBus, int iIndex)
        {
            Scene oScene = TableData.MainProgramData.Scene;
            Category2Tag oDsp = GetBusDspProcNo(oScene, eBus, iIndex);
            if (oDsp == null || oDsp.byType == 0 || oDsp.byDetails == 0)
            {
                return 0;
            }
            if (oScene.D2_DspMngTable != null && oScene.D2_DspMngTable.poDspCtlData != null
                && oDsp.byType <= oScene.D2_DspMngTable.poDspCtlData.GetLength(0)
                && oDsp.byDetails <= oScene.D2_DspMngTable.poDspCtlData.GetLength(1))
            {
                byte byFormat = oScene.D2_DspMngTable.poDspCtlData[oDsp.byType - 1, oDsp.byDetails - 1].byDspFormat;
                if (byFormat != 0)
                {
                    return byFormat;
                }
            }
            byte[] abyAc = GetAudioControlData(oDsp);
            return (abyAc != null && abyAc.Length > AC_DSP_FORMAT) ? abyAc[AC_DSP_FORMAT] : (byte)0;
        }

        /// <summary>
        /// Format ID of a bus (type, 1-based index), as a channel count: the format stored for the
        /// bus's DSP slot, with a downmix bus counted as stereo (its output is a stereo pair).
        /// 0 when the bus has no DSP.
        /// </summary>
        public static byte GetBusFormat(BusDspID eBus, int iIndex)
        {
            byte byRaw = GetBusRawFormat(eBus, iIndex);
            if (byRaw != 0 && byRaw == (byte)FormatID.DWNMIX)
            {
                return (byte)FormatID.STEREO;
            }
            return byRaw;
        }

        /// <summary>
        /// Format of a bus as stored ("raw"), without the folding <see cref="GetBusFormat"/> does:
        /// a downmix bus keeps the DWNMIX format, which the host screens name "DwnMx".
        /// </summary>
        public static byte GetBusFormatLaw(BusDspID eBus, int iIndex)
        {
            return GetBusRawFormat(eBus, iIndex);
        }

        /// <summary>
        /// Maximum number of channels of a bus type: the size of its array in the output DSP
        /// table (for example 8 for each master, 32 groups, 48 AUX, 128 N-1, 128 MT). The meter
        /// buses have no entries in the output DSP tables and give 0.
        /// </summary>
        public static int GetBusChMax(BusDspID eBus)
        {
            BusKind eKind = GetBusKind(eBus);
            OutputDspTag[] aoDsp = GetClassicOutDspArray(TableData.MainProgramData.Scene, eKind);
            if (aoDsp != null)
            {
                return aoDsp.Length;
            }
            NT110OutputDspTag[] aoNT110 = GetNT110OutDspArray(TableData.MainProgramData.Scene, eKind);
            return (aoNT110 != null) ? aoNT110.Length : 0;
        }

        /// <summary>
        /// Number of bus channels of a type that use DSP resources in the edited scene: the
        /// highest 1-based index whose entry has a DSP assigned (callers loop 1..count and enable
        /// a resource channel while it is not above the count). Buses without an output DSP table
        /// (the meters) give 0.
        /// </summary>
        public static int GetBusResourceCount(BusDspID eBus)
        {
            Scene oScene = TableData.MainProgramData.Scene;
            BusKind eKind = GetBusKind(eBus);
            int iCount = 0;
            OutputDspTag[] aoDsp = GetClassicOutDspArray(oScene, eKind);
            if (aoDsp != null)
            {
                for (int i = 0; i < aoDsp.Length; i++)
                {
                    if (aoDsp[i] != null && aoDsp[i].oDspProcNo != null && aoDsp[i].oDspProcNo.byType != 0)
                    {
                        iCount = i + 1;
                    }
                }
            }
            NT110OutputDspTag[] aoNT110 = GetNT110OutDspArray(oScene, eKind);
            if (aoNT110 != null)
            {
                for (int i = 0; i < aoNT110.Length; i++)
                {
                    if (aoNT110[i] != null && aoNT110[i].oDspProcNo != null && aoNT110[i].oDspProcNo.byType != 0)
                    {
                        iCount = Math.Max(iCount, i + 1);
                    }
                }
            }
            return iCount;
        }

        /// <summary>
        /// Number of N-1 buses in use (see <see cref="GetBusResourceCount"/>).
        /// </summary>
        public static int GetN1Count()
        {
            return GetBusResourceCount(BusDspID.N1);
        }

        /// <summary>
        /// Number of MT buses in use (see <see cref="GetBusResourceCount"/>).
        /// </summary>
        public static int GetMtCount()
        {
            return GetBusResourceCount(BusDspID.MT);
        }

        /// <summary>
        /// Reference to a bus entry of the edited scene: bus type, 1-based index and the DSP the
        /// bus uses. It converts to the classic <see cref="OutputDspTag"/> and to the
        /// <see cref="NT110OutputDspTag"/> of the same bus. Null when neither output DSP table has
        /// the bus.
        /// </summary>
        /// <param name="byBusType">Bus type (BusDspID)</param>
        /// <param name="shIndex">Bus index, 1-based</param>
        public static StINT_OUTDSP_TBLRef_TAG GetOutDspTag(byte byBusType, short shIndex)
        {
            Scene oScene = TableData.MainProgramData.Scene;
            BusDspID eBus = (BusDspID)byBusType;
            if (GetClassicOutDsp(oScene, eBus, shIndex) == null && GetNT110OutDsp(oScene, eBus, shIndex) == null)
            {
                return null;
            }

            StINT_OUTDSP_TBLRef_TAG oRef = new StINT_OUTDSP_TBLRef_TAG();
            oRef.eBusType = eBus;
            oRef.shBusIndex = shIndex;
            Category2Tag oDsp = GetBusDspProcNo(oScene, eBus, shIndex);
            if (oDsp != null)
            {
                oRef.oDspProcNo.byType = oDsp.byType;
                oRef.oDspProcNo.byDetails = oDsp.byDetails;
            }
            return oRef;
        }

        /// <summary>
        /// Classic output DSP entry (Scene.OutDspMngTbl) of a bus type and 1-based index, or null.
        /// </summary>
        public static OutputDspTag GetOutDspTag(byte byBusType, byte byIndex)
        {
            return GetClassicOutDsp(TableData.MainProgramData.Scene, (BusDspID)byBusType, byIndex);
        }

        /// <summary>
        /// NT110 output DSP entry of a bus as last sent to the console
        /// (RouterProgramData.Scene.C2_OutputDspMngTable), or null.
        /// </summary>
        public static NT110OutputDspTag GetOutDspTagFromRouter(byte byBusType, short shIndex)
        {
            return GetNT110OutDsp(TableData.RouterProgramData.Scene, (BusDspID)byBusType, shIndex);
        }

        #endregion

        #region DSP slots

        /// <summary>
        /// 1-based index of the classic DSP table (Scene.DspMngTbls) that a DSP processing number
        /// addresses: its type, when the type and the channel (details) both lie inside the
        /// tables; 0 when they do not (no DSP assigned).
        /// </summary>
        public static int GetDspMngTblIndex(Category2Tag oDsp)
        {
            if (oDsp == null || oDsp.byType == 0 || oDsp.byDetails == 0)
            {
                return 0;
            }
            DspMngTbl[] aoTbl = TableData.MainProgramData.Scene.DspMngTbls;
            if (aoTbl == null || oDsp.byType > aoTbl.Length || aoTbl[oDsp.byType - 1] == null)
            {
                return 0;
            }
            if (oDsp.byDetails > aoTbl[oDsp.byType - 1].poDspCtlData.Length)
            {
                return 0;
            }
            return oDsp.byType;
        }

        /// <summary>
        /// True if the input path entry <paramref name="iEntryNo"/> (1-based) is also used by a
        /// fader other than <paramref name="iC0Index"/>: such a "link channel" shares its input
        /// path and DSP with the other fader. Both fader management tables are searched: the NT110
        /// one by entry number, the classic one by index.
        /// </summary>
        /// <param name="iC0Index">1-based fader management index of the fader itself</param>
        /// <param name="iEntryNo">1-based input path entry of the fader</param>
        public static bool IsLinkChannel(int iC0Index, int iEntryNo)
        {
            if (iEntryNo <= 0)
            {
                return false;
            }
            Scene oScene = TableData.MainProgramData.Scene;
            if (oScene == null)
            {
                return false;
            }
            if (oScene.C0_FaderMngTable != null && oScene.C0_FaderMngTable.oFaderMng != null)
            {
                NT110FaderMngTag[] aoMng = oScene.C0_FaderMngTable.oFaderMng;
                for (int i = 0; i < aoMng.Length; i++)
                {
                    if (i + 1 == iC0Index || aoMng[i] == null || aoMng[i].oAssignFader == null)
                    {
                        continue;
                    }
                    NT110AssignFaderTag oAssign = aoMng[i].oAssignFader;
                    bool bInput = IsInputFaderType(oAssign.byType) || oAssign.byType == (byte)NT110AssignFaderTag.enumTYPE.NT110_INPUTFADER;
                    if (bInput && oAssign.byEntryNo == iEntryNo)
                    {
                        return true;
                    }
                }
            }
            if (oScene.FaderMngTbl != null && oScene.FaderMngTbl.oFaderMng != null)
            {
                FaderMngTag[] aoMng = oScene.FaderMngTbl.oFaderMng;
                for (int i = 0; i < aoMng.Length; i++)
                {
                    if (i + 1 == iC0Index || aoMng[i] == null || aoMng[i].oAssignFader == null)
                    {
                        continue;
                    }
                    if (IsInputFaderType(aoMng[i].oAssignFader.byType) && aoMng[i].oAssignFader.shIndex == iEntryNo)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks that enough DSP channels are free to change a channel from format
        /// <paramref name="iOldFormat"/> to <paramref name="iNewFormat"/> (format IDs count DSP
        /// channels). True when the new format needs no more channels than the old one, or when
        /// the NT110 DSP table (Scene.D2_DspMngTable) has at least the missing number of free
        /// slots (byDspFormat 0).
        /// </summary>
        /// <returns>true: enough DSP; false: DSP lacking</returns>
        public static bool ChkLackDSP(int iNewFormat, int iOldFormat)
        {
            int iNeed = iNewFormat - iOldFormat;
            if (iNeed <= 0)
            {
                return true;
            }
            Scene oScene = TableData.MainProgramData.Scene;
            if (oScene == null || oScene.D2_DspMngTable == null || oScene.D2_DspMngTable.poDspCtlData == null)
            {
                return false;
            }
            int iFree = 0;
            foreach (var oSlot in oScene.D2_DspMngTable.poDspCtlData)
            {
                if (oSlot != null && oSlot.byDspFormat == 0)
                {
                    iFree++;
                    if (iFree >= iNeed)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Number of spans of a DSP category in a span list
        /// (ConfSysTbl.oUnitInstall.bySpan holds one category per span).
        /// </summary>
        public static int GetInputSpanCount(DSP_CATEGORY eCategory, byte[] abySpans)
        {
            if (abySpans == null)
            {
                return 0;
            }
            int iCount = 0;
            foreach (byte by in abySpans)
            {
                if (by == (byte)eCategory)
                {
                    iCount++;
                }
            }
            return iCount;
        }

        /// <summary>
        /// Number of DSP core ports installed: the entries of ConfSysTbl.oUnitInstall.oDspList
        /// that are in use (category other than NO_USE). The customize screen requires its
        /// CONSOLE1 / GPD / BACKUP split to add up to exactly this number.
        /// </summary>
        public static int GetDspCorePortCount()
        {
            if (TableData.Setup.ConfSysTbl == null || TableData.Setup.ConfSysTbl.oUnitInstall == null
                || TableData.Setup.ConfSysTbl.oUnitInstall.oDspList == null)
            {
                return 0;
            }
            int iCount = 0;
            foreach (var oDsp in TableData.Setup.ConfSysTbl.oUnitInstall.oDspList)
            {
                if (oDsp != null && oDsp.oDspCategory != null && oDsp.oDspCategory.byType != (byte)EmDspType.NO_USE)
                {
                    iCount++;
                }
            }
            return iCount;
        }

        /// <summary>
        /// IO card type of the card ID stored in the IO setup table
        /// (DefParamSysTbl.oIoSetupMng.oIoSetup[..].byIoCardId); the stored ID is the enum value.
        /// </summary>
        public static IoCardID GetIoCardID(byte byCardId)
        {
            return (IoCardID)byCardId;
        }

        /// <summary>
        /// Version of a setup table as shown to the user. For the CONF SYS table the top bit of
        /// TblVersion records the sampling rate (frmCustomize sets it for 96 kHz), so it is
        /// masked off; other table codes have no such version here and give 0.
        /// </summary>
        public static ushort GetConfSysTblVersion(enTableCode eCode)
        {
            if (eCode == enTableCode.ConfSys || eCode == enTableCode.CONF_SYS)
            {
                if (TableData.Setup.ConfSysTbl == null)
                {
                    return 0;
                }
                return (ushort)(TableData.Setup.ConfSysTbl.TblVersion & 0x7FFF);
            }
            poLogger.Warn("DataUtility.GetConfSysTblVersion: unsupported table code " + eCode);
            return 0;
        }

        #endregion
    }
}
