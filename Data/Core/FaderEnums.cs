using System;

namespace MixingConsole.Data
{
    /// <summary>
    /// Fader type (NT110AssignFaderTag.byType, Category3Tag.byType, library file fader type).
    /// The code names one value several ways; the aliases below were read off the use sites:
    /// - 0..3 follow the library file table "Off/Input/Output/Group" (LibraryData.cs, indexed by (int)FADER_TYPE);
    /// - byType 1 = input, 2 = output/bus (frmSetPath.cs, frmLibrary.Init.cs);
    /// - a deleted fader gets UNAVAIL and is then tested against None (frmMain.Event.cs), so UNAVAIL = NONE.
    /// Names that share a switch with each other (frmMain.FaderCells.cs, frmMain.RowsAndMenus.cs, frmLayout.cs, frmMain.Event.cs) keep distinct values.
    /// </summary>
    public enum FADER_TYPE
    {
        /// <summary>No fader (library "Off")</summary>
        NONE = 0,
        None = NONE,
        NOT_ASSIGN = NONE,
        FADER_NULL = NONE,
        NOTFADER = NONE,
        UNAVAIL = NONE,

        /// <summary>Input fader (library "Input")</summary>
        INPUT = 1,
        Input = INPUT,
        INPUT_FADER = INPUT,
        FADER_INPUT = INPUT,

        /// <summary>Output (bus) fader (library "Output")</summary>
        OUTPUT = 2,
        BUS = OUTPUT,
        OUTPUT_FADER = OUTPUT,
        FADER_BUS = OUTPUT,
        Bus_MASTER = OUTPUT,

        /// <summary>Group fader (library "Group"; Category3 entry = group number)</summary>
        GROUP = 3,
        FADER_GROUP = GROUP,
        CATEGORY3 = GROUP,

        /// <summary>DAW remote fader</summary>
        DAW_REMOTE = 4,
        FADER_DAWTIE = DAW_REMOTE,

        MASTER = 5,
        VCA = 6,
        VCA_GROUP = VCA,
        CUT_GOUP = 7,
        M1M2GRMST = 8,
        C51 = 9,
        LCRMST = 10,
        OTHERS = 11,
        HPF_LPF_FADER = 12,
        PATCH_FADER = 13,
        Bus_AUX = 14,
        Bus_MATRIX = 15,
    }

    /// <summary>
    /// Fader layer (A = 0, B = 1; cast from the layer index)
    /// </summary>
    public enum FADER_LAYER
    {
        LAYER_A = 0,
        FADER_LAYER_A = LAYER_A,
        A = LAYER_A,
        LAYER_B = 1,
        FADER_LAYER_B = LAYER_B,
        B = LAYER_B,
    }

    /// <summary>
    /// Bus (output system) ID: NT110AssignFaderTag.byOutputType, Category2Tag.byType of bus sources.
    /// 0..7 follow the library file table "Off/Master1/Master2/Master3/AudioGroup/AUX/N-1/MT"
    /// (LibraryData.cs casts the table position to BusDspID). Aliases read off the use sites:
    /// - MIX1/MIX2/MTRX and SUM address the Master1/Master2/Master3 output tables
    ///   (DeleteInputFader.cs, frmMain.DialogsAndAllView.cs GetBusChnlInsSrcEnable, frmMain.FaderCells.cs insert source);
    /// - Master1rnd + n (n = 0..2) runs over Master1..3 (frmFixedInsertion.cs);
    /// - MASTER_AUDITION, AG, Group, AudioGroup address the audio group table; Md is the 32-ch bus kind (= 32 groups);
    /// - Mix/Cue are the 8-ch bus kinds (= Master1/Master2) of the Auto N-1 file;
    /// - MIX_MINUS = N-1, MONITOR = MT (both excluded from insert sources with AUX);
    /// - 0 is "no bus / channel" (UNKNOWN in frmInsertSource.cs, Output_XLR for input faders in the library).
    /// LCR..StereoMonoX5 are the bus format values of the comments in frmLibrary.FileInfo.cs (0x01-0x08); they
    /// are compared with OutputFaderType only there and are never case labels beside the bus ids.
    /// The remaining names have no visible relation to the others and get values of their own.
    /// The underlying type stays int (Master1rnd + int is used).
    /// </summary>
    public enum BusDspID
    {
        NONE = 0,
        UNKNOWN = NONE,
        Output_XLR = NONE,

        MASTER1 = 1,
        Master = MASTER1,
        Master1rnd = MASTER1,
        MIX1 = MASTER1,
        Mix = MASTER1,

        MASTER2 = 2,
        Master2 = MASTER2,
        MIX2 = MASTER2,
        Cue = MASTER2,

        MASTER3 = 3,
        Master3 = MASTER3,
        MTRX = MASTER3,
        SUM = MASTER3,

        AUDIO_GROUP = 4,
        AudioGroup = AUDIO_GROUP,
        Group = AUDIO_GROUP,
        AG = AUDIO_GROUP,
        MASTER_AUDITION = AUDIO_GROUP,
        Md = AUDIO_GROUP,

        AUX = 5,
        Aux = AUX,

        N_MINUS_1 = 6,
        NM1 = N_MINUS_1,
        N1 = N_MINUS_1,
        MIX_MINUS = N_MINUS_1,

        MT = 7,
        Mt = MT,
        MONITOR = MT,

        /// <summary>Bus formats (values from the comments of frmLibrary.FileInfo.cs)</summary>
        StereoMatrix = 0x01,
        MonoMatrix = 0x02,
        MonoStereoX6 = 0x04,
        LCR = 0x06,
        Surround = 0x07,
        StereoMonoX5 = 0x08,

        /// <summary>Meter buses MTR4-1/5-1/6-1 (frmInsertSource.cs)</summary>
        METER41 = 9,
        METER51 = 10,
        METER61 = 11,

        Sub = 12,

        /// <summary>Output destinations of output faders (frmSetPath.cs)</summary>
        A_OUT = 13,
        B1_OUT = 14,
        B2_OUT = 15,
        MT_OUT = 16,
        SB_OUT = 17,
        ST_MASTER_OUT = 18,

        /// <summary>DSP bus ids (MakeBusFader.cs)</summary>
        DspIdMIX8 = 19,
        DspIdMIXS = 20,
        DspIdMIXm8 = 21,
    }

    /// <summary>
    /// Format ID. OFF/MONO/ST/SUR51 follow the library file table "OFF/MONO/ST/Triad/Quad/-/SUR51"
    /// (LibraryData.cs, indexed by (int)FormatID). FORMAT_xx_id, STEREO and SURROUND are aliases
    /// (frmMain.DialogsAndAllView.cs GetFormatIDByName: "MONO"/"ST"/"5.1"/off).
    /// </summary>
    public enum FormatID
    {
        OFF = 0,
        FORMAT_OFF_id = OFF,
        MONO = 1,
        FORMAT_MONO_id = MONO,
        ST = 2,
        STEREO = ST,
        FORMAT_ST_id = ST,
        SUR51 = 6,
        SURROUND = SUR51,
        FORMAT_5_1_id = SUR51,
        DWNMIX = 7,
        LRSURROUND = 8,
        BLR = 9,
        StereoOutCh = 10,
        /// <summary>No format given (DeleteBusFader: take the bus's own format)</summary>
        Invalid = 0xFF,
    }

    /// <summary>
    /// Channel count of a monitor insert (used as a loop count in frmInsertSource.cs)
    /// </summary>
    public enum FORMAT
    {
        FORMAT2 = 2,
        FORMAT6 = 6,
    }

    /// <summary>
    /// Console mode (ProgramPropertyTbl.byConsoleMode; 1 = 5.1 / 6 channels, frmInsertSource.cs)
    /// </summary>
    public enum CONSOLE_MODE
    {
        MODE_48000_02 = 0,
        MODE_48000_06 = 1,
    }

    /// <summary>
    /// Input source format
    /// </summary>
    public enum InputSourceFormat
    {
        MONO = 1,
    }

    /// <summary>
    /// Decision point fader type (vCompFaderEntry_TAG.byFdrType)
    /// </summary>
    public enum DecisionPointFaderType
    {
        BLANK = 0,
        USER = 1,
    }

    /// <summary>
    /// Output type of a deleted fader
    /// </summary>
    public enum OUTPUT_TYPE
    {
        UNAVAIL = 0,
    }

    /// <summary>
    /// Library number applied to a fader (TableData.LibraryAppliedTable)
    /// </summary>
    public enum LIBRARY_NO
    {
        NONE = 0,
    }

    /// <summary>
    /// Key-in fader number (0 = no key-in source, DeleteInputFader.cs)
    /// </summary>
    public enum KEYINFADER
    {
        NONE = 0,
    }

    /// <summary>
    /// Parameter clip type
    /// </summary>
    public enum CLIPBOARD
    {
        NONE = 0,
    }

    /// <summary>
    /// Unscene status values
    /// </summary>
    public enum CONSTATUS_UNSCN
    {
        CHANELSETTINGFADER_NONE = 0,
    }

    /// <summary>
    /// Structure counts of ConsoleStatTbl.oUnsceneParam
    /// </summary>
    public enum STRUCT_CNT
    {
        /// <summary>number of parameter clips (DiffDetector loops i &lt; 10)</summary>
        UNSCN_SND_PALAM_CLIP_COPY = 10,
        /// <summary>bytes of one parameter clip (no size visible in the code; one DSP control data block = 256)</summary>
        UNSCN_SND_PALAM_CLIP = 256,
    }

    /// <summary>
    /// DSP basic parameter
    /// </summary>
    public enum DSP_BASIC_PARAM
    {
        /// <summary>no free FaderMng slot (FaderMng indexes are 1-based, so 0 is never a valid one)</summary>
        FAILD_ADD = 0,
    }

    /// <summary>
    /// Pan width of a fader
    /// </summary>
    public enum FADER_PAN_DEFFINE_DIV_WID_TYPE
    {
        PAN_DIV_35 = 0,
    }

    /// <summary>
    /// HA trim select of a fader (MakeInputFader.cs writes 0 for HA trim usable, 1 otherwise)
    /// </summary>
    public enum FADER_HATRIM_TYPE
    {
        NOT_USE_PADSWICH = 1,
    }

    /// <summary>
    /// External in/out insert types of the Master1/2/3 and group outputs
    /// </summary>
    public enum EXT_IN_OUT
    {
        EXTIN23 = 1,
        EXTIN45 = 2,
        EXTIN67 = 3,
        EXTIN89 = 4,
    }

    /// <summary>
    /// Positions in the audio control data
    /// </summary>
    public enum POS_CONTRL
    {
        /// <summary>no position visible in the code; chosen inside the 256-byte block</summary>
        GPIO = 200,
    }

    /// <summary>
    /// DSP ids of meter sources
    /// </summary>
    public enum DspID
    {
        DspIdCRR = 1,
        DspIdBUS = 2,
    }

    /// <summary>
    /// Insert / external source group of the source dialog; also the type of the source tag it
    /// sets, where 0 means no source
    /// </summary>
    public enum InsExtSourceGrp
    {
        GROUP1 = 1,
        GROUP2 = 2,
        INSERT_SOURCE = GROUP1,
    }

    /// <summary>
    /// Bank select of the downmix helper
    /// </summary>
    public enum BANK_SELECT
    {
    }

    /// <summary>
    /// Background scene id of the downmix helper
    /// </summary>
    public enum enBGS_ID
    {
        BGS_0 = 0,
    }

    /// <summary>
    /// Bus select of the downmix helper
    /// </summary>
    public enum BUS_SELECT
    {
        Off = 0,
    }

    /// <summary>
    /// Bus select function of the downmix helper
    /// </summary>
    public enum BUS_SELECT_FUNCTION
    {
        BSF_FADER_LEVEL = 0,
    }

    /// <summary>
    /// OSC panel switch
    /// </summary>
    public enum OSC_PNL
    {
        ON = 1,
    }

    /// <summary>
    /// OSC GPIO switch
    /// </summary>
    public enum OSC_GPIO
    {
        ON = 1,
    }
}
