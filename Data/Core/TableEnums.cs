using System;

namespace MixingConsole.Data
{
    /// <summary>
    /// NT110 table ids, one bit per table in the table order of the version list
    /// (CMD_TableVersionGetResponse: bit mask in OptionParam1). The long names are the keys of
    /// TableInfos.TableInfoList and alias the short names (each a different one, so they stay
    /// distinct keys).
    /// </summary>
    [Flags]
    public enum enTableID : ulong
    {
        Setup = 0x00001,
        PresetList = 0x00002,
        ConsoleMng = 0x00004,
        FaderConfiguration = 0x00008,
        FaderMng = 0x00010,
        InputPathMng = 0x00020,
        OutputDspMng = 0x00040,
        FaderGroupMng = 0x00080,
        OutputMatrixMng = 0x00100,
        AuditionMng = 0x00200,
        DspComMng = 0x00400,
        DspMng = 0x00800,
        IoMng = 0x01000,
        MoniMng = 0x02000,
        ConsoleCommon = 0x04000,
        ProgramProperty = 0x08000,
        SystemStatus = 0x10000,
        IoSlot = 0x20000,

        SetupTable = Setup,
        PresetListTable = PresetList,
        ConsoleMngTag = ConsoleMng,
        FaderConfigurationTable = FaderConfiguration,
        FaderMngTable = FaderMng,
        InputPathMngTable = InputPathMng,
        OutputDspMngTable = OutputDspMng,
        FaderGroupMngTable = FaderGroupMng,
        OutputMatrixMngTable = OutputMatrixMng,
        AuditionMngTable = AuditionMng,
        DspComMngTable = DspComMng,
        DspMngTable = DspMng,
        IoMngTable = IoMng,
        MoniMngTable = MoniMng,
        ConsoleCommonTable = ConsoleCommon,
        ProgramPropertyTable = ProgramProperty,
        SystemStatusTable = SystemStatus,
        IoSlotTable = IoSlot,

        /// <summary>all 18 tables</summary>
        All = 0x3FFFF,
    }

    /// <summary>
    /// Table code of a classic table (DiffResult.TableCode, written as ushort by DiffDetector.ToByte;
    /// DataUtility delete-fader lists and setup table versions). The names from the delete-fader
    /// lists and the setup screens alias the table they name.
    /// </summary>
    public enum enTableCode : ushort
    {
        CurConsole = 1,
        ConsoleCommon = 2,
        ConsoleCommonTbl = ConsoleCommon,
        FaderMng = 3,
        FaderMngTableTag = FaderMng,
        InputPath = 4,
        InChMngPri = InputPath,
        OutputDsp = 5,
        FaderGroup = 6,
        OutputMatrix = 7,
        AuditionMng = 8,
        DspCommon = 9,
        DspMng = 10,
        CHMngPri = DspMng,
        IoMng = 11,
        IOMngPri = IoMng,
        MoniDsp = 12,
        SpanFader = 13,
        ProgramProperty = 14,
        ProgramPropertyTbl = ProgramProperty,
        SceneProperty = 15,
        PresetList = 16,
        ConsoleStat = 17,
        UserSysCtrl = 18,
        MngSysCtrl = 19,
        ExpFuncMng = 20,
        DawAudioChCtrl = 21,
        DawGlobalCtrl = 22,

        /// <summary>setup table ConfSys</summary>
        ConfSys = 0x0101,
        CONF_SYS = ConfSys,
    }

    /// <summary>
    /// Table kind of a DiffResult (written as ushort by DiffDetector.ToByte)
    /// </summary>
    public enum enTableKind : ushort
    {
        /// <summary>temporary (current) scene</summary>
        TempScene = 1,
    }

    /// <summary>
    /// Console mode code (ComStatusManager.Mode, CMD_Common.ModeID). 65535 (INIT) is the idle
    /// state in which the PC may send (Communicate.cs tests (enModeCode)65535); Undefine, the
    /// state set after a router switch and after a standby start-operation request, is the same
    /// idle state. The other values are distinct.
    /// </summary>
    public enum enModeCode : uint
    {
        INIT = 0xFFFF,
        Undefine = INIT,

        SETUP_START = 0x0001,
        SETUP_DATA_CONFIRM = 0x0002,
        SETUP_COMPLETE = 0x0003,
        PRESET_SAVE_START = 0x0010,
        INITIALIZE_START = 0x0011,
        STARTUP_INITIALIZE = 0x0012,
        ETC_LOAD_START = 0x0020,
        ETC_SAVE_START = 0x0021,
        ETC_ALLDATALOAD_START = 0x0022,
        ETC_ALLDATASAVE_START = 0x0023,
        AUDITION_START = 0x0030,
        CUR_VAL_SAVE_START = 0x0040,

        /// <summary>PC-side states</summary>
        ModeChanging = 0xFF00,
        ExceptionalHandling = 0xFF01,
        RTR_Switching = 0xFF02,
        Offline = 0xFF03,
    }

    /// <summary>
    /// Control code of ReproIndicationCmd (written as ushort; no member is named by the code)
    /// </summary>
    public enum enControlCode : ushort
    {
    }
}
