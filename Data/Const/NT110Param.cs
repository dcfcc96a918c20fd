using System;
using System.Collections.Generic;
using System.Globalization;

namespace MixingConsole.Data
{
    /// <summary>
    /// Display lists and tables of the NT110 console screens (host application).
    /// </summary>
    public static class NT110Param
    {
        /// <summary>
        /// D2-1: oscillator trim level. frmDownMix sets the OSC TRIM encoder to 0 .. Length-1, so
        /// the encoder value (and the 0x0B010007 parameter) is the index into this list.
        /// Values chosen: -20.0 dB to 0.0 dB in 0.5 dB steps, rising with the encoder.
        /// </summary>
        public static readonly string[] ParameD2_1List = MakeD2_1List();

        /// <summary>
        /// D2-3: level; the TB LEVEL encoder of frmDownMix runs over 0 .. Length-1. Same parameter
        /// (D2-3) as the downmix coefficient of the setup, so it is the same list as
        /// DataConst.ParameD2_3List.
        /// </summary>
        public static readonly string[] ParameD2_3List = DataConst.ParameD2_3List;

        /// <summary>Height in pixels of the toolbar bus meter bar (FaderMasterMeter: 72).</summary>
        private const int METER_HEIGHT = 72;

        /// <summary>
        /// Toolbar bus meters (UdpRecvThread.RecvMeterDataForToolBar): the ushort peak value of a
        /// channel is the index, the entry is what the meter is set to; a value past the end shows
        /// the last entry, the full-scale one.
        /// <para>
        /// The meter is the 72-pixel bar of FaderMasterMeter, whose scale labels "10, 0, 10 .. 60"
        /// sit 10 pixels apart: one pixel per dB, +10 dB at the top, -60 dB 2 pixels above the
        /// bottom. Chosen (the code does not give the unit of the peak value): the peak value
        /// counts 1 dB steps up from the bottom of the scale (0 = -62 dB or lower), and the
        /// entry is the lit height in pixels, 0 .. 72.
        /// </para>
        /// </summary>
        public static readonly int[] MeterPeakShowTable = MakeMeterPeakShowTable();

        private static string[] MakeD2_1List()
        {
            List<string> oList = new List<string>();
            for (int i = 0; i <= 40; i++)
            {
                double dDb = -20.0 + i * 0.5;
                oList.Add(dDb.ToString("0.0", CultureInfo.InvariantCulture) + "dB");
            }
            return oList.ToArray();
        }

        private static int[] MakeMeterPeakShowTable()
        {
            const int BOTTOM_DB = -62;   // level at the bottom edge of the bar
            const int TOP_DB = 10;       // level at the top edge of the bar
            int[] aiTable = new int[TOP_DB - BOTTOM_DB + 1];
            for (int i = 0; i < aiTable.Length; i++)
            {
                int iDb = BOTTOM_DB + i;
                // one pixel per dB above the bottom edge
                aiTable[i] = Math.Min(METER_HEIGHT, iDb - BOTTOM_DB);
            }
            return aiTable;
        }
    }
}
