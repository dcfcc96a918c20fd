using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Data;

namespace MixingConsole.Stubs
{
    /// <summary>
    /// What the stand-in console holds. Its setup and program tables are the TableData tables of
    /// this process (they start at the tables' defaults); besides them it keeps an alarm log and a
    /// clock per router, the units it has installed with their firmware versions, its power
    /// supply readings and the parameter values it was sent.
    /// </summary>
    public class ConsoleMemory
    {
        #region constants
        /// <summary>Bytes of the log data block of a log reply (as CMD_LogDataGetResponse).</summary>
        private const int LOG_BLOCK_SIZE = 1024;

        /// <summary>Alarm code "STARTUP" of a router (information).</summary>
        private const ushort ALARM_STARTUP = 45539;

        /// <summary>Module number of router 1 / 2 in a log record: 10000 + router.</summary>
        private const uint ROUTER_MODULE_BASE = 10000;

        /// <summary>Meter datagram body: data header, 48 DSP entries of 8 bytes, reserve.</summary>
        private const int METER_ENTRIES = 48;
        private const int METER_BODY_SIZE = 4 + METER_ENTRIES * 8 + 16;

        /// <summary>Firmware parts of each unit kind (ids as listed by the firmware screen).</summary>
        private static readonly ushort[] ROUTER_PARTS = { 0x1101, 0x1102, 0x1202, 0x1301, 0x1401, 0x1501, 0x1503, 0x1601 };
        private static readonly ushort[] INPUT_PARTS = { 0x5101, 0x5102, 0x5501, 0x5502, 0x5503, 0x5504 };
        private static readonly ushort[] CENTER_PARTS = { 0x6101, 0x6102, 0x6501, 0x6502 };
        private static readonly ushort[] TOUCH_PARTS = { 0x7101, 0x7102, 0x7501, 0x7502, 0x7503 };
        private static readonly ushort[] DSP_PARTS = { 0x2202, 0x2301, 0x2302, 0x2303, 0x2311, 0x2312, 0x2313, 0x2401, 0x2502, 0x2601 };
        private static readonly ushort[] IO_PARTS = { 0x3203, 0x3503, 0x4201, 0x4501 };
        #endregion

        #region fields
        private readonly object poLock = new object();
        private readonly Dictionary<int, List<LOG_COMAND_DATA>> poLogs = new Dictionary<int, List<LOG_COMAND_DATA>>();
        private readonly Dictionary<int, TimeSpan> poClockOffsets = new Dictionary<int, TimeSpan>();
        private readonly Dictionary<ushort, ushort[]> poInstalledUnits = new Dictionary<ushort, ushort[]>();
        private readonly Dictionary<ushort, ushort> poPartVersions = new Dictionary<ushort, ushort>();
        private readonly Dictionary<string, string> poParameters = new Dictionary<string, string>();
        private readonly Dictionary<string, string> poBitUpdates = new Dictionary<string, string>();
        #endregion

        public ConsoleMemory()
        {
            // Installed units: both routers, input units 1-4, center and touch panel of console
            // row 1, two DSP modules with two units each, three I/O units.
            AddUnits(ROUTER_PARTS, 10001, 10002);
            AddUnits(INPUT_PARTS, 20101, 20102, 20103, 20104);
            AddUnits(CENTER_PARTS, 20115);
            AddUnits(TOUCH_PARTS, 20116);
            AddUnits(DSP_PARTS, 30101, 30102, 30201, 30202);
            AddUnits(IO_PARTS, 40101, 40102, 40201);

            // Firmware of the parts (high byte major, low byte minor in decimal: 0x0215 = Ver 2.21).
            ushort[] ausParts = { 0x1101, 0x1102, 0x1202, 0x1301, 0x1401, 0x1501, 0x1503, 0x1601,
                                  0x5101, 0x5102, 0x5501, 0x5502, 0x5503, 0x5504, 0x6101, 0x6102, 0x6501, 0x6502,
                                  0x7101, 0x7102, 0x7501, 0x7502, 0x7503,
                                  0x2202, 0x2301, 0x2302, 0x2303, 0x2401, 0x2502, 0x2601, 0x3203, 0x3503, 0x4201, 0x4501 };
            ushort[] ausVersions = { 0x0103, 0x0215, 0x0210, 0x0208, 0x0101, 0x0104, 0x0106, 0x0100,
                                     0x0102, 0x0212, 0x0105, 0x0103, 0x0103, 0x0104, 0x0102, 0x0212, 0x0105, 0x0104,
                                     0x0102, 0x0212, 0x0105, 0x0103, 0x0103,
                                     0x0207, 0x0204, 0x0204, 0x0111, 0x0101, 0x0109, 0x0100, 0x0110, 0x0108, 0x0111, 0x0107 };
            for (int i = 0; i < ausParts.Length; i++)
            {
                this.poPartVersions[ausParts[i]] = ausVersions[i];
            }

            for (int iRouter = 1; iRouter <= 2; iRouter++)
            {
                this.poClockOffsets[iRouter] = TimeSpan.Zero;
                this.poLogs[iRouter] = new List<LOG_COMAND_DATA>();
                this.AddLog(iRouter, ROUTER_MODULE_BASE + (uint)iRouter, ALARM_STARTUP, 1);
            }

            // Readings of the power supplies (A/D values), reported with the table versions.
            this.AcPower = 3312;
            this.DcPower = 2406;
        }

        /// <summary>AC power supply reading (A/D value).</summary>
        public ushort AcPower { get; private set; }

        /// <summary>DC power supply reading (A/D value).</summary>
        public ushort DcPower { get; private set; }

        private void AddUnits(ushort[] ausParts, params ushort[] ausUnits)
        {
            foreach (ushort usUnit in ausUnits)
            {
                this.poInstalledUnits[usUnit] = ausParts;
            }
        }

        #region alarm log and clock
        /// <summary>
        /// Adds a record to a router's log, stamped with that router's clock.
        /// </summary>
        public void AddLog(int aiRouter, uint auiModule, ushort ausCode, byte abyOnOff)
        {
            lock (this.poLock)
            {
                DateTime dtNow = DateTime.Now + this.poClockOffsets[aiRouter];
                LOG_COMAND_DATA oRecord = new LOG_COMAND_DATA();
                oRecord.ModuleNo = auiModule;
                oRecord.AlrmCode = ausCode;
                oRecord.OnOffFlg = abyOnOff;
                oRecord.Date.tm_year = (ushort)dtNow.Year;
                oRecord.Date.tm_mon = (byte)dtNow.Month;
                oRecord.Date.tm_mday = (byte)dtNow.Day;
                oRecord.Date.tm_hour = (byte)dtNow.Hour;
                oRecord.Date.tm_min = (byte)dtNow.Minute;
                oRecord.Date.tm_sec = (byte)dtNow.Second;
                this.poLogs[aiRouter].Insert(0, oRecord);
            }
        }

        /// <summary>
        /// The log data block of a router: its records, newest first, as many as fit.
        /// </summary>
        public byte[] MakeLogBlock(int aiRouter)
        {
            lock (this.poLock)
            {
                byte[] abyBlock = new byte[LOG_BLOCK_SIZE];
                int iIndex = 0;
                foreach (LOG_COMAND_DATA oRecord in this.poLogs[aiRouter])
                {
                    if (iIndex + LOG_COMAND_DATA.SIZE > LOG_BLOCK_SIZE)
                    {
                        break;
                    }
                    oRecord.GetByte(ref abyBlock, ref iIndex);
                }
                return abyBlock;
            }
        }

        public void ClearLog(int aiRouter)
        {
            lock (this.poLock)
            {
                this.poLogs[aiRouter].Clear();
            }
        }

        /// <summary>
        /// Sets a router's clock from a time set body (common block, uint year, ushort month, day,
        /// hour, minute, second); false for an invalid time.
        /// </summary>
        public bool SetClock(int aiRouter, byte[] abyBody)
        {
            try
            {
                int iOffset = CommonBlockTag.SIZE;
                uint uiYear = 0;
                ushort usMonth = 0, usDay = 0, usHour = 0, usMinute = 0, usSecond = 0;
                Utiles.GetDataConv(abyBody, ref uiYear, ref iOffset);
                Utiles.GetDataConv(abyBody, ref usMonth, ref iOffset);
                Utiles.GetDataConv(abyBody, ref usDay, ref iOffset);
                Utiles.GetDataConv(abyBody, ref usHour, ref iOffset);
                Utiles.GetDataConv(abyBody, ref usMinute, ref iOffset);
                Utiles.GetDataConv(abyBody, ref usSecond, ref iOffset);
                DateTime dtSet = new DateTime((int)uiYear, usMonth, usDay, usHour, usMinute, usSecond);
                lock (this.poLock)
                {
                    this.poClockOffsets[aiRouter] = dtSet - DateTime.Now;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region firmware
        /// <summary>
        /// Firmware reply for a unit: uint count, then (ushort part id, ushort version) per part;
        /// no parts for a unit that is not installed. The DSP sums are the 16-bit sums of the DSP
        /// tables the console holds.
        /// </summary>
        public byte[] MakeFirmVersions(ushort ausUnit)
        {
            ushort[] ausParts;
            if (!this.poInstalledUnits.TryGetValue(ausUnit, out ausParts))
            {
                ausParts = new ushort[0];
            }
            byte[] abyRes = new byte[4 + ausParts.Length * 4];
            int iOffset = 0;
            Utiles.SetDataConv(abyRes, (uint)ausParts.Length, ref iOffset);
            foreach (ushort usPart in ausParts)
            {
                Utiles.SetDataConv(abyRes, usPart, ref iOffset);
                Utiles.SetDataConv(abyRes, this.PartVersion(ausUnit, usPart), ref iOffset);
            }
            return abyRes;
        }

        private ushort PartVersion(ushort ausUnit, ushort ausPart)
        {
            lock (this.poLock)
            {
                Scene oScene = TableData.MainProgramData.Scene;
                // DSP unit id 3MMUU: module MM (1-5), unit UU (1-2)
                int iDsp = ((ausUnit / 100) % 100 - 1) * 2 + (ausUnit % 100 - 1);
                switch (ausPart)
                {
                    case 0x2311:
                        return Sum16(oScene.DspComMngTbl.ToByte());
                    case 0x2312:
                        return Sum16(oScene.DspMngTbls[iDsp].ToByte());
                    case 0x2313:
                        return Sum16(oScene.D2_DspMngTable.ToByte());
                    default:
                        return this.poPartVersions[ausPart];
                }
            }
        }

        private static ushort Sum16(byte[] abyData)
        {
            uint uiSum = 0;
            foreach (byte by in abyData)
            {
                uiSum += by;
            }
            return (ushort)uiSum;
        }
        #endregion

        #region layout diffs and parameters
        /// <summary>
        /// Applies a layout diff (DiffDetector's stream) to the tables: a byte block replaces the
        /// bytes at its offset of the table; bit items are recorded under their table, column and
        /// keys. Returns how many entries could not be applied (unknown table, offset outside the
        /// table, unreadable stream).
        /// </summary>
        public uint ApplyDiff(byte[] abyDiff)
        {
            lock (this.poLock)
            {
                uint uiFailed = 0;
                int iOffset = 0;
                try
                {
                    int iCount = 0;
                    Utiles.GetDataConv(abyDiff, ref iCount, ref iOffset);
                    for (int i = 0; i < iCount; i++)
                    {
                        ushort usVersion = 0, usKind = 0, usCode = 0, usIndex = 0;
                        int iSubCount = 0;
                        Utiles.GetDataConv(abyDiff, ref usVersion, ref iOffset);
                        Utiles.GetDataConv(abyDiff, ref usKind, ref iOffset);
                        Utiles.GetDataConv(abyDiff, ref usCode, ref iOffset);
                        Utiles.GetDataConv(abyDiff, ref usIndex, ref iOffset);
                        Utiles.GetDataConv(abyDiff, ref iSubCount, ref iOffset);
                        object oTable = FindTable((enTableCode)usCode, usIndex);
                        for (int j = 0; j < iSubCount; j++)
                        {
                            if (!this.ApplyEntry(oTable, usCode, usIndex, abyDiff, ref iOffset))
                            {
                                uiFailed++;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("layout diff unreadable at byte {0}: {1}", iOffset, ex.Message);
                    uiFailed++;
                }
                Console.WriteLine("layout diff of {0} bytes applied, {1} entries failed", abyDiff.Length, uiFailed);
                return uiFailed;
            }
        }

        private bool ApplyEntry(object aoTable, ushort ausCode, ushort ausIndex, byte[] abyDiff, ref int iOffset)
        {
            uint uiSubCode = 0, uiColumn = 0;
            int iKeyCount = 0;
            StringBuilder oKey = new StringBuilder();
            Utiles.GetDataConv(abyDiff, ref uiSubCode, ref iOffset);
            Utiles.GetDataConv(abyDiff, ref iKeyCount, ref iOffset);
            for (int k = 0; k < iKeyCount; k++)
            {
                ushort usKeyCode = 0, usKeyValue = 0;
                Utiles.GetDataConv(abyDiff, ref usKeyCode, ref iOffset);
                Utiles.GetDataConv(abyDiff, ref usKeyValue, ref iOffset);
                oKey.AppendFormat("{0}={1};", usKeyCode, usKeyValue);
            }
            Utiles.GetDataConv(abyDiff, ref uiColumn, ref iOffset);

            ushort usFormat = 0, usReserve = 0;
            Utiles.GetDataConv(abyDiff, ref usFormat, ref iOffset);
            Utiles.GetDataConv(abyDiff, ref usReserve, ref iOffset);
            if (usFormat == DiffUpdateData.FORMAT_BYTE)
            {
                uint uiAt = 0;
                byte[] abyData = ReadBlock(abyDiff, ref iOffset, ref uiAt, true);
                return PatchTable(aoTable, uiAt, abyData);
            }
            if (usFormat == DiffUpdateData.FORMAT_BIT)
            {
                uint uiItems = 0;
                Utiles.GetDataConv(abyDiff, ref uiItems, ref iOffset);
                for (uint n = 0; n < uiItems; n++)
                {
                    iOffset += 8; // bitmap type, detect info, offset, bit mask
                    uint uiUnused = 0;
                    byte[] abyData = ReadBlock(abyDiff, ref iOffset, ref uiUnused, false);
                    string sKey = string.Format("{0:X4}/{1:X4}/{2:X8}/{3:X8}/{4}/{5}", ausCode, ausIndex, uiSubCode, uiColumn, oKey, n);
                    this.poBitUpdates[sKey] = BitConverter.ToString(abyData);
                }
                return aoTable != null;
            }
            throw new InvalidOperationException("unknown update format " + usFormat);
        }

        /// <summary>
        /// Reads [uint offset,] uint size and that many bytes.
        /// </summary>
        private static byte[] ReadBlock(byte[] abyDiff, ref int iOffset, ref uint uiAt, bool abWithOffset)
        {
            if (abWithOffset)
            {
                Utiles.GetDataConv(abyDiff, ref uiAt, ref iOffset);
            }
            uint uiSize = 0;
            Utiles.GetDataConv(abyDiff, ref uiSize, ref iOffset);
            byte[] abyData = new byte[uiSize];
            Utiles.GetDataConv(abyDiff, ref abyData, ref iOffset);
            return abyData;
        }

        /// <summary>
        /// Replaces bytes of a table: its bytes are taken, patched and read back.
        /// </summary>
        private static bool PatchTable(object aoTable, uint auiAt, byte[] abyData)
        {
            if (aoTable == null)
            {
                return false;
            }
            MethodInfo oWrite = aoTable.GetType().GetMethod("ToByte", Type.EmptyTypes);
            MethodInfo oRead = aoTable.GetType().GetMethod("GetRecvData", new Type[] { typeof(byte[]), typeof(int).MakeByRefType() });
            if (oWrite == null || oRead == null)
            {
                return false;
            }
            byte[] abyTable = (byte[])oWrite.Invoke(aoTable, null);
            if (auiAt + abyData.Length > abyTable.Length)
            {
                return false;
            }
            Array.Copy(abyData, 0, abyTable, auiAt, abyData.Length);
            oRead.Invoke(aoTable, new object[] { abyTable, 0 });
            return true;
        }

        /// <summary>
        /// The table a diff names (single tables have index 0x100 or 0; repeated ones 1-based,
        /// the span faders 0x100 + number).
        /// </summary>
        private static object FindTable(enTableCode aenCode, ushort ausIndex)
        {
            Scene oScene = TableData.MainProgramData.Scene;
            int n = (ausIndex > 0x100 ? ausIndex - 0x100 : ausIndex) - 1;
            switch (aenCode)
            {
                case enTableCode.CurConsole: return oScene.CurConsTbl;
                case enTableCode.ConsoleCommon: return oScene.ConsComTbl;
                case enTableCode.FaderMng: return oScene.FaderMngTbl;
                case enTableCode.InputPath: return oScene.InPathMngTbl;
                case enTableCode.OutputDsp: return oScene.OutDspMngTbl;
                case enTableCode.FaderGroup: return oScene.FaderGrpMngTbl;
                case enTableCode.OutputMatrix: return Item(oScene.OutMtxMngTbls, n);
                case enTableCode.AuditionMng: return oScene.AuditionMngTbl;
                case enTableCode.DspCommon: return oScene.DspComMngTbl;
                case enTableCode.DspMng: return Item(oScene.DspMngTbls, n);
                case enTableCode.IoMng: return Item(oScene.IoMngTbls, n);
                case enTableCode.MoniDsp: return oScene.MoniDspMngTbl;
                case enTableCode.SpanFader: return Item(oScene.SpanFaderTbls, n);
                case enTableCode.ProgramProperty: return TableData.MainProgramData.Property.ProgramPropertyTbl;
                case enTableCode.SceneProperty: return TableData.MainProgramData.Property.ScenePropertyTbl;
                case enTableCode.PresetList: return TableData.MainPresetProgram.PresetListTbl;
                case enTableCode.ConsoleStat: return TableData.MainStatus.ConsStatTbl;
                case enTableCode.UserSysCtrl: return oScene.UserSysCtrlTbl;
                case enTableCode.MngSysCtrl: return oScene.MngSysCtrlTbl;
                case enTableCode.ExpFuncMng: return oScene.ExpFuncMngTbl;
                case enTableCode.DawAudioChCtrl: return TableData.MainStatus.DawAudioChCtrlTbl;
                case enTableCode.DawGlobalCtrl: return TableData.MainStatus.DawGlobalCtrlTbl;
                default: return null;
            }
        }

        private static object Item(object[] aoTables, int n)
        {
            return (n >= 0 && n < aoTables.Length) ? aoTables[n] : null;
        }

        /// <summary>
        /// A parameter the console changed: the console reports it to the programs connected to
        /// it (COMMON_PARAMETER_UPDATE), so that their screens show the value it now holds.
        /// </summary>
        public event Action<CommCommonParam> ParameterChanged;

        /// <summary>
        /// Keeps a parameter value the program sent (by column and keys) and reports the change.
        /// </summary>
        public void StoreParameter(CommCommonParam aoParam)
        {
            string sKey = string.Format("{0:X8} {1}={2} {3}={4} {5}={6}", aoParam.ColumnKind,
                aoParam.Key1, aoParam.KeyValue1, aoParam.Key2, aoParam.KeyValue2, aoParam.Key3, aoParam.KeyValue3);
            string sValue = aoParam.UpdateFormat == 2 ? aoParam.UpdateData.ToString() : BitConverter.ToString(aoParam.bUpdateArray);
            lock (this.poLock)
            {
                this.poParameters[sKey] = sValue;
            }
            Console.WriteLine("parameter {0} = {1}", sKey, sValue);
            Action<CommCommonParam> oChanged = this.ParameterChanged;
            if (oChanged != null)
            {
                oChanged(aoParam);
            }
        }
        #endregion

        #region meters
        /// <summary>Channel entries of the second DSP module in a meter notice.</summary>
        private const int METER_NOTICE_CHANNELS = 128;

        /// <summary>
        /// The DSP modules the console has installed (DSP unit id 3MMUU: module MM).
        /// </summary>
        public int DspModuleCount
        {
            get
            {
                List<int> oModules = new List<int>();
                foreach (ushort usUnit in this.poInstalledUnits.Keys)
                {
                    int iModule = (usUnit / 100) % 100;
                    if (usUnit / 10000 == 3 && !oModules.Contains(iModule))
                    {
                        oModules.Add(iModule);
                    }
                }
                return oModules.Count;
            }
        }

        /// <summary>
        /// Body of a meter notice (METER_DATA_NOTIFY, as CMD_MeterDataNotify reads it): int count
        /// of the DSP modules, the first module's block (uint module number, 128 four-byte slots,
        /// each a ushort level of the test signal and a reserve), then the second module's number
        /// and its 128 channel entries of 8 bytes with the peak of the channel in the last ushort
        /// (0 = silence, 65535 = full scale). A console with fewer than two modules reports its
        /// count only.
        /// </summary>
        public byte[] MakeMeterNotice(int aiTick)
        {
            int iModules = this.DspModuleCount;
            if (iModules < 2)
            {
                byte[] abyCount = new byte[4];
                int iAt = 0;
                Utiles.SetDataConv(abyCount, iModules, ref iAt);
                return abyCount;
            }
            byte[] abyBody = new byte[4 + 4 + METER_NOTICE_CHANNELS * 4 + 4 + METER_NOTICE_CHANNELS * 8];
            int iOffset = 0;
            Utiles.SetDataConv(abyBody, iModules, ref iOffset);
            Utiles.SetDataConv(abyBody, 1u, ref iOffset);
            for (int iCh = 0; iCh < METER_NOTICE_CHANNELS; iCh++)
            {
                Utiles.SetDataConv(abyBody, TestSignal(aiTick, iCh), ref iOffset);
                iOffset += 2;
            }
            Utiles.SetDataConv(abyBody, 2u, ref iOffset);
            for (int iCh = 0; iCh < METER_NOTICE_CHANNELS; iCh++)
            {
                iOffset += 6;
                Utiles.SetDataConv(abyBody, TestSignal(aiTick, METER_NOTICE_CHANNELS + iCh), ref iOffset);
            }
            return abyBody;
        }

        /// <summary>
        /// Peak of a meter of the console's test signal on the 16-bit scale: each meter moves up
        /// and down on its own phase.
        /// </summary>
        private static ushort TestSignal(int aiTick, int aiMeter)
        {
            double dPhase = aiTick / 700.0 + aiMeter * 0.6;
            return (ushort)(32767 + 30000 * Math.Sin(dPhase));
        }

        /// <summary>
        /// Body of a meter datagram: uint entry count, 48 entries of 8 bytes (two 4-byte slots,
        /// each a ushort peak in 1 dB steps above -62 dB and a reserve), 16 reserve bytes. The
        /// levels are the console's test signal: each slot moves up and down on its own phase.
        /// </summary>
        public byte[] MakeMeterData(int aiTick)
        {
            byte[] abyBody = new byte[METER_BODY_SIZE];
            int iOffset = 0;
            Utiles.SetDataConv(abyBody, (uint)METER_ENTRIES, ref iOffset);
            for (int iSlot = 0; iSlot < METER_ENTRIES * 2; iSlot++)
            {
                double dPhase = aiTick / 700.0 + iSlot * 0.6;
                ushort usPeak = (ushort)(36 + 26 * Math.Sin(dPhase));
                int iAt = 4 + iSlot * 4;
                Utiles.SetDataConv(abyBody, usPeak, ref iAt);
            }
            return abyBody;
        }
        #endregion
    }
}
