namespace MixingConsole.Data
{
    /// <summary>
    /// General definitions.
    /// </summary>
    public static class Def
    {
        /// <summary>
        /// Format id (as DataUtility.GetFormat returns it) of a fader without a format: such a
        /// fader's path screen shows "Delay", any other format "Dly/φ" (frmSetPath.InitDelay).
        /// Chosen as FormatID.OFF (0), the value the format tables use for "no format".
        /// </summary>
        public const byte UF = (byte)FormatID.OFF;
    }

    /// <summary>
    /// Mixing interface definitions.
    /// </summary>
    public static class MixIntarfaceDef
    {
        /// <summary>
        /// Type of a TR port (ConfSysTbl.oUnitInstall.byTrPort[]). AutoN1ConfigManager takes a
        /// type from MIC_1PAN_ANALOG to MIC_BLANK as valid and gets the mix module (the I/O unit
        /// number) as (type - MIC_1PAN_ANALOG) / 8 + 1, so the types come in blocks of 8 per
        /// module. Chosen: 0 = no port, one block for each of the 3 I/O units of the console
        /// (the input matrix is 3 x 128), MIC_BLANK the last type of the last block.
        /// </summary>
        public enum TRPort
        {
            MIC_1PAN_ANALOG = 1,
            MIC_BLANK = MIC_1PAN_ANALOG + 3 * 8 - 1,
        }
    }

    /// <summary>
    /// Definitions of the system parameters of the setup.
    /// </summary>
    public static class DefSysParamST
    {
        /// <summary>
        /// Maximum counts.
        /// </summary>
        public enum enMAX_NUM
        {
            /// <summary>
            /// HA ports of an I/O unit. frmSettingSource bounds an I/O channel number by
            /// UIDefine.IO_PORT_MAX * HAPORT before it indexes the I/O setup, whose channels per
            /// I/O unit are 512 (MakeInputFader skips channel indexes from 512 on):
            /// 128 * 4 = 512.
            /// </summary>
            HAPORT = 4,
        }
    }

    /// <summary>
    /// Screen definitions of the setup application.
    /// </summary>
    public static class UIDefine
    {
        /// <summary>
        /// Ports (rows) of an input source category: frmSettingSource loops over
        /// CategoryData[0 .. IO_PORT_MAX-1], which it allocates with 128 rows for INPUT.
        /// </summary>
        public const int IO_PORT_MAX = 128;
    }

    /// <summary>
    /// Constants shared by the console screens.
    /// </summary>
    public static class CommonConst
    {
        /// <summary>
        /// Lowest console mode (DataUtility.GetConsoleMode) from which a bus fader of format MIX6
        /// or wider gets the stereo pan width (MakeBusFader). Chosen: the 6-channel mode
        /// (CONSOLE_MODE.MODE_48000_06 = 1; frmInsertSource gives the monitor 6 channels when
        /// the console mode is 1); the stereo mode 0 keeps the width.
        /// </summary>
        public const int CONSOLE_MODE_NEW = (int)CONSOLE_MODE.MODE_48000_06;

        /// <summary>
        /// Bus format of a 6-channel (5.1) bus: DataUtility.GetBusFormat returns the format id,
        /// whose value is the channel count (FormatID.SUR51 = 6, LibraryData's format table).
        /// </summary>
        public const byte NT110_BUS_FORMAT_MIX6 = (byte)FormatID.SUR51;
    }

    /// <summary>
    /// Console modes besides CONSOLE_MODE, compared with the int of DataUtility.GetConsoleMode().
    /// </summary>
    public static class ConsoleMode
    {
        /// <summary>
        /// Console controlled as a DCP2 (MakeInputFader skips the pan width of wide I/O sources
        /// in this mode). Chosen: 4, after the stereo / 5.1 / 6.1 / 7.1 modes of the console
        /// mode selector (MenuEnum.stConsoleMode).
        /// </summary>
        public const int DCP2_CTRL = 4;
    }

    /// <summary>
    /// Positions in the audio control data (256 bytes) of a DSP channel, post-effect part.
    /// </summary>
    public static class PostConst
    {
        /// <summary>
        /// Post-effect port of channel 1.
        /// </summary>
        public static class Ch1PostEffectPortInfo
        {
            /// <summary>
            /// Byte that holds where the bus assign is taken: 0/1 before the effects, n + 1 after
            /// effect n (MakeInputFader.SetPathEffect lowers it by one when an effect before it
            /// is removed; the direct out byte 231 uses the same numbering, 0..8).
            /// Chosen: 224, the first byte of the path block 224..235 (MT out 226, meter 230,
            /// direct out 231 and effect order 232..235 are the named ones).
            /// </summary>
            public const int BusAssign = 224;
        }
    }

    /// <summary>
    /// Layout of the bus assign of a DSP channel in its audio control data.
    /// </summary>
    public static class SystemConst_DspBus
    {
        /// <summary>
        /// Areas of the bus assign word.
        /// </summary>
        public enum ChannelBusAssignAddrKind
        {
            /// <summary>
            /// End (in bytes) of the MT bus area, the last area of the bus assign word:
            /// MakeInputFader builds the word as MT_BUS * 8 bits ("240 bit").
            /// </summary>
            MT_BUS = 30,
        }

        /// <summary>
        /// Sizes of the parts of the bus assign word.
        /// </summary>
        public enum ChannelBusAssignAddrMax
        {
            /// <summary>
            /// Channel bus assign: audio control bytes 20 .. 43 (MakeInputFader
            /// IDX_AUDIOCONT_BUSASS_ST / _EN, "22-45bit") = 24 bytes.
            /// </summary>
            CH_BUS_ASSIGN_WORD_SIZE = 24,

            /// <summary>
            /// Network bus assign: the rest of the 30-byte word (MT_BUS - 24).
            /// </summary>
            NETWORK_BUS_ASSIGN_WORD_SIZE = (int)ChannelBusAssignAddrKind.MT_BUS - (int)CH_BUS_ASSIGN_WORD_SIZE,
        }

        /// <summary>
        /// Addresses in the audio control data.
        /// </summary>
        public enum DspControl
        {
            /// <summary>
            /// Start of the network bus assign. Chosen: 44, right after the channel bus assign
            /// (20 .. 43); bytes 44 .. 63 are free up to the EQ block at 64 (frmLibrary).
            /// </summary>
            NETWORK_BUS_ASSIGN_ADDR = 44,
        }
    }
}
