using System;
using System.Reflection;
using System.Windows.Forms;

namespace MixingConsole.Data
{
    /// <summary>
    /// Resources of the setup tables: TR links and IO channels, resource names as the setup
    /// screens show them ("TR-LINK3-17", "M1-2", "G5", "AUX12", "N-1 4", "MT9", "MONI1-L",
    /// "OSC 1K/400", "FOLLOW", "OFF"), formats and touch panel system buttons.
    /// </summary>
    public partial class DataUtility
    {
        #region Resource types and names

        // SrcDataTag.byResourceType values. IO channel and bus DSP are the values of
        // Resource_Type (DEVICE, BUS_DSP); the monitor outputs, the other (utility) outputs and
        // FOLLOW take 6, 8 and 10, the remaining resource types the source switch screen checks
        // (frmSourceSw: types 2, 6, 8 and 10 get a format check, type 10 may have format OFF).

        /// <summary>No resource (OFF).</summary>
        private const byte RSC_OFF = 0;
        /// <summary>IO channel on a TR link; stResourceData.oIoCh = (IO number, channel).</summary>
        private const byte RSC_IO_CH = (byte)SrcDataTag.ENUM_RESORCE_TYPE.IO_CH;
        /// <summary>Bus DSP output; stResourceData.oBusDsp = (BusDspID, channel).</summary>
        private const byte RSC_BUS = (byte)Resource_Type.BUS_DSP;
        /// <summary>Monitor output; oBusDsp.byDetails = 1-based position in MONI_NAMES.</summary>
        private const byte RSC_MONI = 6;
        /// <summary>Other (utility) output; oBusDsp.byDetails = 1-based position in OTHER_NAMES.</summary>
        private const byte RSC_OTHER = 8;
        /// <summary>FOLLOW (no own source; may have format OFF).</summary>
        private const byte RSC_FOLLOW = 10;

        /// <summary>Name of "no resource".</summary>
        private const string NAME_OFF = "OFF";
        /// <summary>Prefix of an IO channel name: TR-LINK{link}-{channel}.</summary>
        private const string NAME_TR_LINK = "TR-LINK";
        /// <summary>Name of the FOLLOW resource.</summary>
        private const string NAME_FOLLOW = "FOLLOW";

        /// <summary>Monitor outputs, in the order of the resource selection dialog.</summary>
        private static readonly string[] MONI_NAMES = {
            "MONI1-L", "MONI1-R", "MONI1-C", "MONI1-LFE", "MONI1-Ls1", "MONI1-Rs1", "MONI1-Ls2", "MONI1-Rs2",
            "MONI1FIX-L", "MONI1FIX-R", "MONI1FIX-C", "MONI1FIX-LFE", "MONI1FIX-Ls1", "MONI1FIX-Rs1", "MONI1FIX-Ls2", "MONI1FIX-Rs2",
            "MONI1 LARGE-L", "MONI1 LARGE-R", "MONI1 SMALL-L", "MONI1 SMALL-R",
            "MONI2-L", "MONI2-R", "MONI2FIX-L", "MONI2FIX-R", "MONI3-L", "MONI3-R", "MONI3FIX-L", "MONI3FIX-R",
            "MONI4-L", "MONI4-R", "MONI5-L", "MONI5-R", "MONI6-L", "MONI6-R",
        };

        /// <summary>Other (utility) outputs, in the order of the resource selection dialog.</summary>
        private static readonly string[] OTHER_NAMES = {
            "UTL DOWNMIX1-L", "UTL DOWNMIX1-R", "UTL DOWNMIX2-L", "UTL DOWNMIX2-R", "OSC 1K/400",
            "AFL1", "AFL2", "AFL3", "AFL4", "AFL5", "AFL6", "AFL7", "AFL8", "PFL-L", "PFL-R",
            "AF/PF1-L", "AF/PF1-R", "AF/PF2-L", "AF/PF2-R", "AF/PF3-L", "AF/PF3-R", "BT", "TB OUT",
        };

        #endregion

        #region TR links and IO channels

        /// <summary>Number of TR links (TR-LINK1..20, ConfSysTbl.oUnitInstall.byTrPort).</summary>
        private const int TR_LINK_MAX = 20;

        /// <summary>Unit types installed at the TR ports, index = link - 1 (empty array if none).</summary>
        private static byte[] GetTrPorts()
        {
            if (TableData.Setup.ConfSysTbl == null || TableData.Setup.ConfSysTbl.oUnitInstall == null
                || TableData.Setup.ConfSysTbl.oUnitInstall.byTrPort == null)
            {
                return new byte[0];
            }
            return TableData.Setup.ConfSysTbl.oUnitInstall.byTrPort;
        }

        /// <summary>
        /// True if a valid unit is installed at a TR port: a unit type in the range
        /// MixIntarfaceDef.TRPort.MIC_1PAN_ANALOG .. MIC_BLANK (the range AutoN1ConfigManager
        /// accepts).
        /// </summary>
        private static bool IsTrPortValid(int iLink)
        {
            byte[] abyPorts = GetTrPorts();
            if (iLink < 1 || iLink > abyPorts.Length)
            {
                return false;
            }
            int iType = abyPorts[iLink - 1];
            return iType >= (int)MixIntarfaceDef.TRPort.MIC_1PAN_ANALOG && iType <= (int)MixIntarfaceDef.TRPort.MIC_BLANK;
        }

        /// <summary>
        /// Enabled flag of each TR link (TR-LINK1..20, element = link - 1): true when a valid
        /// unit is installed at the port.
        /// </summary>
        public static bool[] GetTrLinkEnables()
        {
            bool[] abEnable = new bool[TR_LINK_MAX];
            for (int i = 0; i < TR_LINK_MAX; i++)
            {
                abEnable[i] = IsTrPortValid(i + 1);
            }
            return abEnable;
        }

        /// <summary>
        /// IO (equipment) number behind a TR link: the mix module number of the unit at the port,
        /// (type - MIC_1PAN_ANALOG) / 8 + 1, as AutoN1ConfigManager computes it. A link with no
        /// valid unit keeps its own number.
        /// </summary>
        /// <param name="iTrLink">TR link, 1-based</param>
        /// <returns>IO number, 1-based</returns>
        public static int GetIoNoByTrLink(int iTrLink)
        {
            if (!IsTrPortValid(iTrLink))
            {
                return iTrLink;
            }
            int iType = GetTrPorts()[iTrLink - 1];
            return (iType - (int)MixIntarfaceDef.TRPort.MIC_1PAN_ANALOG) / 8 + 1;
        }

        /// <summary>
        /// TR link of an IO number, the inverse of <see cref="GetIoNoByTrLink"/>: the first link
        /// whose unit is that IO; otherwise the link of the same number when it has no valid unit
        /// (such a link keeps its own number); 0 when none.
        /// </summary>
        private static int GetTrLinkByIoNo(int iIoNo)
        {
            if (iIoNo <= 0)
            {
                return 0;
            }
            for (int iLink = 1; iLink <= TR_LINK_MAX; iLink++)
            {
                if (IsTrPortValid(iLink) && GetIoNoByTrLink(iLink) == iIoNo)
                {
                    return iLink;
                }
            }
            if (iIoNo <= TR_LINK_MAX && !IsTrPortValid(iIoNo))
            {
                return iIoNo;
            }
            return 0;
        }

        /// <summary>
        /// First TR port (1-based) with an IO rack (a valid unit) installed; 1 when there is none.
        /// </summary>
        public static int GetIoRackFirstPortNo()
        {
            for (int iLink = 1; iLink <= TR_LINK_MAX; iLink++)
            {
                if (IsTrPortValid(iLink))
                {
                    return iLink;
                }
            }
            return 1;
        }

        /// <summary>
        /// Number of TR ports from the first to the last one with an IO rack installed (the
        /// ports the system output screen rewrites); 0 when no rack is installed.
        /// </summary>
        public static int GetIoRackPortCount()
        {
            int iFirst = 0;
            int iLast = 0;
            for (int iLink = 1; iLink <= TR_LINK_MAX; iLink++)
            {
                if (IsTrPortValid(iLink))
                {
                    if (iFirst == 0)
                    {
                        iFirst = iLink;
                    }
                    iLast = iLink;
                }
            }
            return (iFirst == 0) ? 0 : iLast - iFirst + 1;
        }

        /// <summary>
        /// Channels per IO unit: the second dimension of the IO setup table
        /// (DefParamSysTbl.oIoSetupMng.oIoSetup, 512).
        /// </summary>
        public static int GetIoChMax()
        {
            if (TableData.Setup.DefParamSysTbl != null && TableData.Setup.DefParamSysTbl.oIoSetupMng != null
                && TableData.Setup.DefParamSysTbl.oIoSetupMng.oIoSetup != null)
            {
                return TableData.Setup.DefParamSysTbl.oIoSetupMng.oIoSetup.GetLength(1);
            }
            return IoSetupMngTable.IO_CH_MAX;
        }

        /// <summary>
        /// Parses "TR-LINK{link}-{channel}" (also accepts "TR-LINK{link}" alone, channel 0).
        /// </summary>
        private static bool ParseTrLink(string sName, out int iLink, out int iCh)
        {
            iLink = 0;
            iCh = 0;
            if (sName == null)
            {
                return false;
            }
            string s = sName.Trim();
            if (!s.StartsWith(NAME_TR_LINK, StringComparison.Ordinal))
            {
                return false;
            }
            string[] asPart = s.Substring(NAME_TR_LINK.Length).Split('-');
            if (asPart.Length < 1 || asPart.Length > 2 || !int.TryParse(asPart[0], out iLink))
            {
                return false;
            }
            if (asPart.Length == 2 && !int.TryParse(asPart[1], out iCh))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Highest channel a TR link carries: the channels of an IO unit
        /// (<see cref="GetIoChMax"/>, 512) at 48 kHz, half of them at 96 kHz
        /// (ConfSysTbl.oUnitInstall.byFs = 1), because each channel then takes two time slots.
        /// </summary>
        private static int GetTrChLimit()
        {
            int iMax = GetIoChMax();
            if (TableData.Setup.ConfSysTbl != null && TableData.Setup.ConfSysTbl.oUnitInstall != null
                && TableData.Setup.ConfSysTbl.oUnitInstall.byFs == 1)
            {
                iMax /= 2;
            }
            return iMax;
        }

        /// <summary>
        /// True if a TR link and channel lie in the range the links carry: link 1..20 and channel
        /// 1 .. <see cref="GetTrChLimit"/>. Whether a unit is installed at the link is a separate
        /// question (<see cref="GetTrLinkEnables"/>; the screens check it on their own). The check
        /// kind (1 input / return, 2 output / send, eTrCheck.InOut both) is accepted for every
        /// kind the same way: the tables hold no per-direction channel range.
        /// </summary>
        private static bool ChkTrRange(int iLink, int iCh, int iKind)
        {
            if (iLink < 1 || iLink > TR_LINK_MAX)
            {
                return false;
            }
            return iCh >= 1 && iCh <= GetTrChLimit();
        }

        /// <summary>
        /// Range check of a resource name "TR-LINK{link}-{channel}". "OFF" is always in range; any
        /// other name is not.
        /// </summary>
        /// <param name="sName">Resource name</param>
        /// <param name="iKind">1 input / return source, 2 output / send destination, eTrCheck.InOut</param>
        public static bool ChkTrSettingRange(string sName, int iKind)
        {
            if (sName != null && sName.Trim() == NAME_OFF)
            {
                return true;
            }
            int iLink, iCh;
            if (!ParseTrLink(sName, out iLink, out iCh))
            {
                return false;
            }
            return ChkTrRange(iLink, iCh, iKind);
        }

        /// <summary>
        /// Range check of an IO channel: no IO (OFF) is in range; otherwise its TR link and
        /// channel must be in range.
        /// </summary>
        public static bool ChkTrSettingRange(IoChTag oIoCh, int iKind)
        {
            if (oIoCh == null || oIoCh.byIoNo == 0)
            {
                return true;
            }
            return ChkTrRange(GetTrLinkByIoNo(oIoCh.byIoNo), oIoCh.shChNo, iKind);
        }

        /// <summary>
        /// True if a TR link number (1-based) is one of the links (1..20).
        /// </summary>
        public static bool ChkTrSettingRange(int iTrLink)
        {
            return iTrLink >= 1 && iTrLink <= TR_LINK_MAX;
        }

        /// <summary>
        /// True if a source of the given format starting at channel <paramref name="iChNo"/> fits
        /// in the channels of its TR link: channels iChNo .. iChNo + format - 1 up to
        /// <see cref="GetTrChLimit"/> (the format ID is the channel count; OFF counts as one).
        /// </summary>
        public static bool ChkTrLimits(int iChNo, byte byFormat)
        {
            int iCount = Math.Max(1, (int)byFormat);
            return iChNo >= 1 && iChNo + iCount - 1 <= GetTrChLimit();
        }

        /// <summary>
        /// Resource name of an IO channel: "TR-LINK{link}-{channel}", or "OFF" when no IO is set.
        /// </summary>
        public static string GetResoceDataTrLink(IoChTag oIoCh)
        {
            if (oIoCh == null || oIoCh.byIoNo == 0)
            {
                return NAME_OFF;
            }
            int iLink = GetTrLinkByIoNo(oIoCh.byIoNo);
            if (iLink == 0)
            {
                iLink = oIoCh.byIoNo;
            }
            return string.Format("{0}{1}-{2}", NAME_TR_LINK, iLink, oIoCh.shChNo);
        }

        /// <summary>
        /// Sets an IO channel from its resource name; "OFF" or a name that is not a TR link
        /// clears it. With CHK_TRI_FLG.USE (the default) the TR link is turned into its IO
        /// number; with NOT the link number is stored as it is.
        /// </summary>
        public static void SetResoceNameTrlink(ref IoChTag oIoCh, string sName, int iChkTri)
        {
            if (oIoCh == null)
            {
                oIoCh = new IoChTag();
            }
            int iLink, iCh;
            if (!ParseTrLink(sName, out iLink, out iCh) || iLink <= 0)
            {
                oIoCh.byIoNo = 0;
                oIoCh.shChNo = 0;
                oIoCh.byDspNo = 0;
                return;
            }
            int iIoNo = (iChkTri == (int)CHK_TRI_FLG.NOT) ? iLink : GetIoNoByTrLink(iLink);
            oIoCh.byIoNo = (byte)iIoNo;
            oIoCh.shChNo = (short)iCh;
            oIoCh.byDspNo = 0;
        }

        /// <summary>
        /// <see cref="SetResoceNameTrlink(ref IoChTag, string, int)"/> with CHK_TRI_FLG.USE.
        /// </summary>
        public static void SetResoceNameTrlink(ref IoChTag oIoCh, string sName)
        {
            SetResoceNameTrlink(ref oIoCh, sName, (int)CHK_TRI_FLG.USE);
        }

        #endregion

        #region Resource names of SrcDataTag

        /// <summary>Bus name prefixes: (prefix, bus type), longest / most specific first.</summary>
        private static readonly object[,] BUS_PREFIXES = {
            { "N-1 ", BusDspID.N1 },
            { "AUX", BusDspID.AUX },
            { "MT", BusDspID.MT },
            { "M1-", BusDspID.MASTER1 },
            { "M2-", BusDspID.MASTER2 },
            { "M3-", BusDspID.MASTER3 },
            { "G", BusDspID.AUDIO_GROUP },
        };

        /// <summary>Suffix of the paired master channel names ("M1-1+2").</summary>
        private const string PAIR_SUFFIX = "+2";

        /// <summary>
        /// Resource name of a source setting: TR link name for an IO channel, bus name for a bus
        /// DSP, the dialog name for a monitor / other output, "FOLLOW", or "OFF". A paired master
        /// channel (master 1 or 2, channel 1, stereo) is named "M1-1+2" / "M2-1+2".
        /// </summary>
        public static string GetResoceData(SrcDataTag oSrc)
        {
            if (oSrc == null)
            {
                return NAME_OFF;
            }
            SrcDataTag.ResourceDataTag oData = oSrc.stResourceData;
            switch (oSrc.byResourceType)
            {
                case RSC_IO_CH:
                    return GetResoceDataTrLink((oData != null) ? oData.oIoCh : null);
                case RSC_BUS:
                    if (oData == null || oData.oBusDsp == null)
                    {
                        return NAME_OFF;
                    }
                    BusDspID eBus = (BusDspID)oData.oBusDsp.byType;
                    int iCh = oData.oBusDsp.byDetails;
                    for (int i = 0; i < BUS_PREFIXES.GetLength(0); i++)
                    {
                        if (GetBusKind((BusDspID)BUS_PREFIXES[i, 1]) == GetBusKind(eBus) && GetBusKind(eBus) != BusKind.None)
                        {
                            string sName = (string)BUS_PREFIXES[i, 0] + iCh;
                            if (iCh == 1 && oSrc.byFoumat == (byte)FormatID.STEREO
                                && (GetBusKind(eBus) == BusKind.Master1 || GetBusKind(eBus) == BusKind.Master2))
                            {
                                sName += PAIR_SUFFIX;
                            }
                            return sName;
                        }
                    }
                    return NAME_OFF;
                case RSC_MONI:
                    return NameOfList(MONI_NAMES, (oData != null && oData.oBusDsp != null) ? oData.oBusDsp.byDetails : 0);
                case RSC_OTHER:
                    return NameOfList(OTHER_NAMES, (oData != null && oData.oBusDsp != null) ? oData.oBusDsp.byDetails : 0);
                case RSC_FOLLOW:
                    return NAME_FOLLOW;
                default:
                    return NAME_OFF;
            }
        }

        /// <summary>Entry iNo (1-based) of a name list, or "OFF".</summary>
        private static string NameOfList(string[] asNames, int iNo)
        {
            return (iNo >= 1 && iNo <= asNames.Length) ? asNames[iNo - 1] : NAME_OFF;
        }

        /// <summary>
        /// Sets the resource of a source setting from its name (see <see cref="GetResoceData"/>);
        /// format and system name are left to the caller. An unknown name is logged and stored as
        /// OFF. With CHK_TRI_FLG.USE a TR link is stored as its IO number
        /// (<see cref="GetIoNoByTrLink"/>), with NOT as the link number.
        /// </summary>
        /// <param name="oSrc">Source setting (created when null)</param>
        /// <param name="sName">Resource name</param>
        /// <param name="iChkTri">CHK_TRI_FLG</param>
        public static void SetResoceName(ref SrcDataTag oSrc, string sName, int iChkTri)
        {
            if (oSrc == null)
            {
                oSrc = new SrcDataTag();
            }
            oSrc.SetResourceData();
            oSrc.byResourceType = RSC_OFF;

            string s = (sName == null) ? string.Empty : sName.Trim();
            if (s.Length == 0 || s == NAME_OFF)
            {
                return;
            }
            if (s.StartsWith(NAME_TR_LINK, StringComparison.Ordinal))
            {
                IoChTag oIoCh = oSrc.stResourceData.oIoCh;
                SetResoceNameTrlink(ref oIoCh, s, iChkTri);
                oSrc.stResourceData.oIoCh = oIoCh;
                oSrc.byResourceType = (oIoCh.byIoNo != 0) ? RSC_IO_CH : RSC_OFF;
                return;
            }
            if (s == NAME_FOLLOW)
            {
                oSrc.byResourceType = RSC_FOLLOW;
                return;
            }
            int iPos = Array.IndexOf(MONI_NAMES, s);
            if (iPos >= 0)
            {
                oSrc.byResourceType = RSC_MONI;
                oSrc.stResourceData.oBusDsp.byDetails = (byte)(iPos + 1);
                return;
            }
            iPos = Array.IndexOf(OTHER_NAMES, s);
            if (iPos >= 0)
            {
                oSrc.byResourceType = RSC_OTHER;
                oSrc.stResourceData.oBusDsp.byDetails = (byte)(iPos + 1);
                return;
            }
            BusDspID eBus;
            int iCh;
            if (ParseBusName(s, out eBus, out iCh))
            {
                oSrc.byResourceType = RSC_BUS;
                oSrc.stResourceData.oBusDsp.byType = (byte)eBus;
                oSrc.stResourceData.oBusDsp.byDetails = (byte)iCh;
                return;
            }
            poLogger.Warn("DataUtility.SetResoceName: unknown resource name '" + s + "', stored as OFF");
        }

        /// <summary>
        /// <see cref="SetResoceName(ref SrcDataTag, string, int)"/> with CHK_TRI_FLG.USE.
        /// </summary>
        public static void SetResoceName(ref SrcDataTag oSrc, string sName)
        {
            SetResoceName(ref oSrc, sName, (int)CHK_TRI_FLG.USE);
        }

        /// <summary>
        /// Parses a bus name ("M1-3", "M2-1+2", "G12", "AUX7", "N-1 40", "MT100"); the channel must
        /// lie inside the bus (<see cref="GetBusChMax"/>).
        /// </summary>
        private static bool ParseBusName(string sName, out BusDspID eBus, out int iCh)
        {
            eBus = BusDspID.NONE;
            iCh = 0;
            for (int i = 0; i < BUS_PREFIXES.GetLength(0); i++)
            {
                string sPrefix = (string)BUS_PREFIXES[i, 0];
                if (!sName.StartsWith(sPrefix, StringComparison.Ordinal))
                {
                    continue;
                }
                string sNo = sName.Substring(sPrefix.Length);
                if (sNo.EndsWith(PAIR_SUFFIX, StringComparison.Ordinal))
                {
                    sNo = sNo.Substring(0, sNo.Length - PAIR_SUFFIX.Length);
                }
                if (!int.TryParse(sNo, out iCh))
                {
                    return false;
                }
                eBus = (BusDspID)BUS_PREFIXES[i, 1];
                int iMax = GetBusChMax(eBus);
                return iCh >= 1 && (iMax == 0 || iCh <= iMax);
            }
            return false;
        }

        /// <summary>
        /// True if a resource may be used in the given source group (RESORCE_MODE). OFF is always
        /// allowed. INPUT: IO channels, buses and other (utility) outputs; OUTPUT and MONI_USER:
        /// every resource; EXT_IN and EXT_CONT: IO channels and buses (the external sources are
        /// devices or bus DSPs, frmInsertSource).
        /// </summary>
        public static bool ChkRecoseMode(SrcDataTag oSrc, int iMode)
        {
            if (oSrc == null || oSrc.byResourceType == RSC_OFF)
            {
                return true;
            }
            byte byType = oSrc.byResourceType;
            switch ((RESORCE_MODE)iMode)
            {
                case RESORCE_MODE.INPUT:
                    return byType == RSC_IO_CH || byType == RSC_BUS || byType == RSC_OTHER;
                case RESORCE_MODE.OUTPUT:
                case RESORCE_MODE.MONI_USER:
                    return byType == RSC_IO_CH || byType == RSC_BUS || byType == RSC_MONI || byType == RSC_OTHER || byType == RSC_FOLLOW;
                case RESORCE_MODE.EXT_IN:
                case RESORCE_MODE.EXT_CONT:
                    return byType == RSC_IO_CH || byType == RSC_BUS;
                default:
                    poLogger.Warn("DataUtility.ChkRecoseMode: unknown mode " + iMode);
                    return false;
            }
        }

        /// <summary>
        /// Mask of the formats (<see cref="GetFormatIDToCheckId"/> bits) a resource can carry:
        /// an IO channel every format that fits in its unit from its channel on, a bus / monitor /
        /// other output mono and stereo (a paired master only stereo), FOLLOW every format and
        /// OFF none.
        /// </summary>
        public static int GetFormatRestriction(SrcDataTag oSrc)
        {
            if (oSrc == null)
            {
                return 0;
            }
            switch (oSrc.byResourceType)
            {
                case RSC_IO_CH:
                    int iMask = 0;
                    short shCh = (oSrc.stResourceData != null && oSrc.stResourceData.oIoCh != null) ? oSrc.stResourceData.oIoCh.shChNo : (short)0;
                    foreach (byte byFmt in new byte[] { FMT_MONO, FMT_ST, FMT_51 })
                    {
                        if (ChkTrLimits(shCh, byFmt))
                        {
                            iMask |= GetFormatIDToCheckId(byFmt);
                        }
                    }
                    return iMask;
                case RSC_BUS:
                case RSC_MONI:
                case RSC_OTHER:
                    return GetFormatIDToCheckId(FMT_MONO) | GetFormatIDToCheckId(FMT_ST);
                case RSC_FOLLOW:
                    return GetFormatIDToCheckId(FMT_OFF) | GetFormatIDToCheckId(FMT_MONO) | GetFormatIDToCheckId(FMT_ST) | GetFormatIDToCheckId(FMT_51);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// True if a resource name and a format name go together in a source group: the resource
        /// must be allowed in the group (<see cref="ChkRecoseMode"/>) and the format must be one
        /// the resource can carry (<see cref="GetFormatRestriction"/>); OFF goes with format OFF
        /// only, and a paired master name ("M1-1+2") with stereo only.
        /// </summary>
        public static bool ChkRecoseSetName(string sResourceName, string sFormatName, int iMode)
        {
            byte byFormat = GetFormatNameToFormatId(sFormatName);
            string sRes = (sResourceName == null) ? string.Empty : sResourceName.Trim();
            if (sRes.Length == 0 || sRes == NAME_OFF)
            {
                return byFormat == FMT_OFF && IsFormatName(sFormatName);
            }
            SrcDataTag oSrc = new SrcDataTag();
            SetResoceName(ref oSrc, sRes, (int)CHK_TRI_FLG.NOT);
            if (oSrc.byResourceType == RSC_OFF || !ChkRecoseMode(oSrc, iMode) || !IsFormatName(sFormatName))
            {
                return false;
            }
            if (oSrc.byResourceType == RSC_BUS && sRes.EndsWith(PAIR_SUFFIX, StringComparison.Ordinal))
            {
                return byFormat == FMT_ST;
            }
            if (oSrc.byResourceType == RSC_IO_CH)
            {
                return byFormat != FMT_OFF && ChkTrLimits(oSrc.stResourceData.oIoCh.shChNo, byFormat);
            }
            return ChkFormatID(GetFormatIDToCheckId(byFormat), GetFormatRestriction(oSrc)) != 0;
        }

        /// <summary>
        /// Marks the items of a resource combo cell that may be chosen (its RecommendedItems; the
        /// others are drawn as not recommended): "OFF" always, a TR link name when it passes
        /// <see cref="ChkTrSettingRange(string, int)"/> with the given kind, any other name when
        /// it is a known resource.
        /// </summary>
        /// <param name="oCell">Combo cell (an ExDataGridViewComboBoxCell)</param>
        /// <param name="sName">Resource name just set in the cell</param>
        /// <param name="iKind">TR check kind: 1 input / return, 2 output / send</param>
        public static void SetResorceMask<T>(ref T oCell, string sName, int iKind) where T : DataGridViewComboBoxCell
        {
            SetResorceMask(ref oCell, sName, iKind, 0);
        }

        /// <summary>
        /// As <see cref="SetResorceMask{T}(ref T, string, int)"/>; with a resource mode (not 0)
        /// the other names must also be allowed in that source group
        /// (<see cref="ChkRecoseMode"/>).
        /// </summary>
        /// <param name="oCell">Combo cell (an ExDataGridViewComboBoxCell)</param>
        /// <param name="sName">Resource name just set in the cell</param>
        /// <param name="iKind">TR check kind: 1 input / return, 2 output / send</param>
        /// <param name="iMode">RESORCE_MODE, 0 = none</param>
        public static void SetResorceMask<T>(ref T oCell, string sName, int iKind, int iMode) where T : DataGridViewComboBoxCell
        {
            if (oCell == null)
            {
                return;
            }
            bool[] abOk = new bool[oCell.Items.Count];
            for (int i = 0; i < abOk.Length; i++)
            {
                string sItem = (oCell.Items[i] != null) ? oCell.Items[i].ToString() : string.Empty;
                if (sItem == NAME_OFF)
                {
                    abOk[i] = true;
                }
                else if (sItem.StartsWith(NAME_TR_LINK, StringComparison.Ordinal))
                {
                    abOk[i] = ChkTrSettingRange(sItem, iKind);
                }
                else
                {
                    SrcDataTag oSrc = new SrcDataTag();
                    SetResoceName(ref oSrc, sItem, (int)CHK_TRI_FLG.NOT);
                    abOk[i] = oSrc.byResourceType != RSC_OFF && (iMode == 0 || ChkRecoseMode(oSrc, iMode));
                }
            }
            // The flags belong to the cell class of the controls layer; it is set through its
            // RecommendedItems property so this layer needs no reference to that class.
            PropertyInfo oProp = oCell.GetType().GetProperty("RecommendedItems", BindingFlags.Public | BindingFlags.Instance);
            if (oProp != null && oProp.CanWrite)
            {
                oProp.SetValue(oCell, abOk, null);
            }
            else
            {
                poLogger.Warn("DataUtility.SetResorceMask: the cell has no RecommendedItems (" + sName + ")");
            }
        }

        #endregion

        #region Formats

        // Format IDs of the setup tables (SrcDataTag.byFoumat; the source switch screen maps
        // 0, 1, 2, 6 to OFF, MONO, ST, 5.1); they equal FormatID.OFF / MONO / ST / SUR51.
        private const byte FMT_OFF = (byte)FormatID.OFF;
        private const byte FMT_MONO = (byte)FormatID.MONO;
        private const byte FMT_ST = (byte)FormatID.ST;
        private const byte FMT_51 = (byte)FormatID.SUR51;

        /// <summary>True if the text is one of the format names OFF, MONO, ST, 5.1.</summary>
        private static bool IsFormatName(string sName)
        {
            return sName == "OFF" || sName == "MONO" || sName == "ST" || sName == "5.1";
        }

        /// <summary>
        /// Format ID of a format name: "MONO" 1, "ST" 2, "5.1" 6; "OFF" and anything else 0.
        /// </summary>
        public static byte GetFormatNameToFormatId(string sName)
        {
            switch ((sName == null) ? string.Empty : sName.Trim())
            {
                case "MONO": return FMT_MONO;
                case "ST": return FMT_ST;
                case "5.1": return FMT_51;
                default: return FMT_OFF;
            }
        }

        /// <summary>
        /// Format name of a format ID: 1 "MONO", 2 "ST", 6 "5.1", 7 "DWNMIX"; anything else "OFF".
        /// </summary>
        public static string GetFormatNameByFormatId(byte byFormat)
        {
            switch (byFormat)
            {
                case FMT_MONO: return "MONO";
                case FMT_ST: return "ST";
                case FMT_51: return "5.1";
                case (byte)FormatID.DWNMIX: return "DWNMIX";
                default: return "OFF";
            }
        }

        /// <summary>
        /// Check bit of a format ID: MONO 0x01, ST 0x02, 5.1 0x04, OFF 0x08; any other ID 0.
        /// </summary>
        public static int GetFormatIDToCheckId(byte byFormat)
        {
            switch (byFormat)
            {
                case FMT_MONO: return 0x01;
                case FMT_ST: return 0x02;
                case FMT_51: return 0x04;
                case FMT_OFF: return 0x08;
                default: return 0;
            }
        }

        /// <summary>
        /// Checks a format check bit against a restriction mask
        /// (<see cref="GetFormatRestriction"/>): the common bits, 0 when the format is not
        /// allowed.
        /// </summary>
        public static int ChkFormatID(int iCheckId, int iRestriction)
        {
            return iCheckId & iRestriction;
        }

        #endregion

        #region Touch panel system buttons

        /// <summary>Names of the system button functions, index = SysBtnUIStatus value.</summary>
        private static readonly string[] SYS_BTN_NAMES = NewSysBtnNames();

        private static string[] NewSysBtnNames()
        {
            System.Collections.Generic.List<string> oNames = new System.Collections.Generic.List<string>();
            oNames.Add("OFF");
            for (int i = 1; i <= 10; i++) oNames.Add("TB" + i);
            oNames.Add("TFT(TOUCH) LOCK TYPE#1(1)");
            oNames.Add("TFT(TOUCH) LOCK TYPE#2(1)");
            oNames.Add("TFT(TOUCH) LOCK TYPE#1(2)");
            oNames.Add("TFT(TOUCH) LOCK TYPE#2(2)");
            for (int i = 1; i <= 32; i++) oNames.Add(string.Format("F.GRP{0} MAS(CUT)", i));
            return oNames.ToArray();
        }

        /// <summary>
        /// Name of a system button function (TouchSetupMngTag.bySystemBtn), or null for a value
        /// that is no function.
        /// </summary>
        public static string GetSysBtnBitToName(byte byFunction)
        {
            return (byFunction < SYS_BTN_NAMES.Length) ? SYS_BTN_NAMES[byFunction] : null;
        }

        /// <summary>
        /// System button function of a name, the inverse of <see cref="GetSysBtnBitToName"/>;
        /// an unknown name gives NONE (0).
        /// </summary>
        public static byte GetSysBtnNameToBit(string sName)
        {
            int iPos = Array.IndexOf(SYS_BTN_NAMES, (sName == null) ? string.Empty : sName.Trim());
            return (iPos < 0) ? (byte)SysBtnUIStatus.NONE : (byte)iPos;
        }

        #endregion

        #region DSP resource bitmap

        /// <summary>
        /// Checks a DSP resource bitmap (the BITMAP(ON/OFF) layout of the resource dialog, one bit
        /// per cell: cell c = byte c / 8, bit c % 8): the unused cells 24-31 must be off, and in
        /// each bus block (M1 0-7, M2 8-15, M3 16-23, groups 32-63, N-1 64-191, MT 192-319,
        /// AUX 320-367) a bit may be on only for a channel the bus has
        /// (<see cref="GetBusChMax"/>). Within each run of eight cells the highest channel comes
        /// first, so cell c holds channel (c / 8) * 8 + 8 - c % 8 of its block.
        /// </summary>
        /// <returns>true: the bitmap is valid</returns>
        public static bool ChkBitmapDlgDspResource(byte[] abyBitmap)
        {
            if (abyBitmap == null)
            {
                return false;
            }
            for (int iCell = 24; iCell < 32; iCell++)
            {
                if (GetBit(abyBitmap, iCell))
                {
                    return false;
                }
            }
            object[,] aoBlocks = {
                { 0, 8, BusDspID.MASTER1 }, { 8, 8, BusDspID.MASTER2 }, { 16, 8, BusDspID.MASTER3 },
                { 32, 32, BusDspID.AUDIO_GROUP }, { 64, 128, BusDspID.N1 }, { 192, 128, BusDspID.MT },
                { 320, 48, BusDspID.AUX },
            };
            for (int b = 0; b < aoBlocks.GetLength(0); b++)
            {
                int iBase = (int)aoBlocks[b, 0];
                int iWidth = (int)aoBlocks[b, 1];
                int iMax = GetBusChMax((BusDspID)aoBlocks[b, 2]);
                for (int i = 0; i < iWidth; i++)
                {
                    int iChannel = (i / 8) * 8 + 8 - (i % 8);
                    if (iChannel > iMax && GetBit(abyBitmap, iBase + i))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
