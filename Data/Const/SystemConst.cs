using System;

namespace MixingConsole.Data
{
    /// <summary>
    /// Fixed data of the console system: the ports behind the input sources and the insertion
    /// returns, and constants of the DSP audio control data.
    /// </summary>
    public static class SystemConst
    {
        #region audio control data

        /// <summary>
        /// Effect code that MakeInputFader.SetPathEffect takes out of the effect order of an
        /// input channel (the remaining effects move up, the bus-assign tap follows them) and
        /// PATH_EFCT_NO the code it writes into the freed last slot.
        /// <para>
        /// The effect codes are 0 Filter, 1 EQ, 2 Dynamics, 3 Comp, 4 Insert, 5 Fader + Cut,
        /// 6 OSC/TB (frmSetPath.SetEfxString), seven codes for the seven slots. Chosen: the
        /// effect taken out is OSC/TB, which has no function on an input channel, and it goes to
        /// the last slot (PATH_EFCT_NO = the same code), so that the order stays a set of seven
        /// distinct codes 0..6 as frmSetPath.SwapEffect (match by value) and the library path
        /// check (EF source 0..6, LibraryData.CheckPathDataInFile) need.
        /// </para>
        /// </summary>
        public const byte PATH_EFCT21 = 6;

        /// <summary>
        /// Effect code written to the last slot of the effect order (see PATH_EFCT21).
        /// </summary>
        public const byte PATH_EFCT_NO = PATH_EFCT21;

        /// <summary>
        /// Value of ConsoleCommonTbl.oConsoleSetting.byMeterPeakVu that selects peak metering
        /// (0 = VU, 1 = PEAK).
        /// </summary>
        public const byte METER_VU_PEAK = 1;

        /// <summary>
        /// Peak bit of the meter byte (audio control 230). The high nibble of that byte is the
        /// meter source (frmSetPath keeps the low nibble when it writes the meter path), so the
        /// peak flag is bit 0 of the low nibble.
        /// </summary>
        public const byte METER_VU_BIT_PEAK = 0x01;

        #endregion

        #region port tables

        /// <summary>Number of port groups (I/O units, insertion return columns).</summary>
        private const int GROUP_MAX = 3;

        /// <summary>Ports of a group (rows of the input matrix / insertion return screen).</summary>
        private const int PORT_MAX = 128;

        /// <summary>
        /// Resource id of the ports of I/O unit 1; unit n has this + n - 1. RESOURCE_ID names no
        /// I/O unit and 0 means "no resource" (IO_BLANK), so the values are chosen, after the
        /// insertion return ids 1..3.
        /// </summary>
        private const int RSC_IO_UNIT1 = 4;

        /// <summary>
        /// Input sources, [category - 1, number - 1] of an input source number (Category2Tag
        /// byType, byDetails): category = I/O unit 1..3 (frmMain reads the input matrix row
        /// [IO number - 1, ..] for a source), number = port 1..128 (the 3 x 128 of
        /// E_ConsoleCommonTablel.oInputMatrixUser and of the setup's INPUT source groups).
        /// enFormatID is the number of DSP channels the source takes (MakeInputFader,
        /// DataUtility.GetFormatIDSetIntSrc). Chosen: every port present and mono (one port,
        /// one channel), with a head amplifier (the I/O channels are HA ports,
        /// DefSysParamST.enMAX_NUM.HAPORT), system name "IO&lt;unit&gt;-&lt;nnn&gt;" (e.g. "IO1-001").
        /// </summary>
        public static readonly InputSourceTag[,] InputSource = MakeInputSource();

        private static InputSourceTag[,] MakeInputSource()
        {
            InputSourceTag[,] aoTable = new InputSourceTag[GROUP_MAX, PORT_MAX];
            for (int c = 0; c < GROUP_MAX; c++)
            {
                for (int r = 0; r < PORT_MAX; r++)
                {
                    aoTable[c, r] = new InputSourceTag((RESOURCE_ID)(RSC_IO_UNIT1 + c), FormatID.MONO, HA.ON,
                        "IO" + (c + 1) + "-" + (r + 1).ToString("000"));
                }
            }
            return aoTable;
        }

        /// <summary>
        /// Resource ids of the insertion return columns. RESOURCE_ID names only CSLOT2 (2) and
        /// the "no device" value 0; SLOT1 takes 1 and the rear connector 3 (chosen).
        /// </summary>
        private static readonly RESOURCE_ID[] INS_RETURN_RESOURCE =
        {
            (RESOURCE_ID)3,         // REAR CN
            (RESOURCE_ID)1,         // SLOT1
            RESOURCE_ID.CSLOT2,     // SLOT2
        };

        /// <summary>Column titles of frmInsertSource: REAR CN, SLOT1, SLOT2.</summary>
        private static readonly string[] INS_RETURN_NAME = { "REAR CN", "SLOT1", "SLOT2" };

        /// <summary>
        /// Insertion returns, [column, row] as frmInsertSource shows them: columns REAR CN, SLOT1
        /// and SLOT2 (its column titles), 128 rows each (c &lt; 3, r &lt; 128; the same shape as
        /// E_ConsoleCommonTablel.oInsertMatrixUser). A port with the "no device" id is shown
        /// blank; a SLOT2 port is greyed at 96 kHz. Chosen: every port present, system name
        /// "&lt;column&gt;-&lt;nnn&gt;" (e.g. "SLOT1-001"), two-line name "&lt;column&gt;" / "&lt;nnn&gt;".
        /// </summary>
        public static readonly InsertionReturnTag[,] InsertionReturn = MakeInsertionReturn();

        private static InsertionReturnTag[,] MakeInsertionReturn()
        {
            InsertionReturnTag[,] aoTable = new InsertionReturnTag[GROUP_MAX, PORT_MAX];
            for (int c = 0; c < GROUP_MAX; c++)
            {
                for (int r = 0; r < PORT_MAX; r++)
                {
                    string sNo = (r + 1).ToString("000");
                    aoTable[c, r] = new InsertionReturnTag(INS_RETURN_RESOURCE[c], (byte)(r + 1),
                        INS_RETURN_NAME[c] + "-" + sNo, INS_RETURN_NAME[c], sNo);
                }
            }
            return aoTable;
        }

        #endregion
    }
}
