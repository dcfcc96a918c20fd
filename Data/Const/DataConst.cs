using System;
using System.Collections.Generic;
using System.Globalization;

namespace MixingConsole.Data
{
    /// <summary>
    /// Display lists of the DSP parameters.
    /// <para>
    /// Each ParameXx_yList is indexed by the raw byte of the parameter, exactly as the audio
    /// control data stores it: LibraryData.ToStringInList shows list[byte] (a byte past the end
    /// shows "---"), LibraryData.Check*DataInFile rejects a byte &gt;= Length, and the setup
    /// screens (frmSelectPattern, frmDownmix) show the list and store Array.IndexOf(list, text).
    /// Every list is therefore ordered by its byte value, from the lowest setting upwards, and
    /// its texts must be unique.
    /// </para>
    /// <para>
    /// Which parameter each list belongs to comes from the callers (LibraryData offsets and the
    /// row labels of frmLibrary.Graphs.cs). The code does not tell the ranges and steps of the
    /// values; the ones below are plain choices for the parameter and are marked as such.
    /// </para>
    /// </summary>
    public static class DataConst
    {
        #region helpers

        /// <summary>"-1.5dB" style, one decimal, sign only below zero.</summary>
        private static string Db(double dValue)
        {
            return dValue.ToString("0.0", CultureInfo.InvariantCulture) + "dB";
        }

        /// <summary>"+1.5dB" style, one decimal, sign on both sides of zero.</summary>
        private static string DbSigned(double dValue)
        {
            if (dValue > 0)
            {
                return "+" + Db(dValue);
            }
            return Db(dValue);
        }

        /// <summary>
        /// Level steps from dFrom to dTo (both included) by dStep, each written by the formatter.
        /// Steps are counted in integers so that rounding never drops or repeats an end point.
        /// </summary>
        private static List<string> DbRange(double dFrom, double dTo, double dStep, Func<double, string> oFormat)
        {
            List<string> oList = new List<string>();
            int iCount = (int)Math.Round((dTo - dFrom) / dStep);
            for (int i = 0; i <= iCount; i++)
            {
                oList.Add(oFormat(dFrom + i * dStep));
            }
            return oList;
        }

        /// <summary>
        /// Frequency text: below 1 kHz in Hz ("20Hz", "21.2Hz", "106Hz"), from 1 kHz in kHz with
        /// three significant digits ("1.00kHz", "10.6kHz").
        /// </summary>
        private static string Hz(double dHz)
        {
            if (dHz < 1000)
            {
                return dHz.ToString("0.#", CultureInfo.InvariantCulture) + "Hz";
            }
            double dKHz = dHz / 1000;
            string sFormat = dKHz < 10 ? "0.00" : "0.0";
            return dKHz.ToString(sFormat, CultureInfo.InvariantCulture) + "kHz";
        }

        /// <summary>
        /// The 40 steps of one decade of the R40 preferred-number series (ISO 3), about 1/12
        /// octave apart.
        /// </summary>
        private static readonly double[] R40_DECADE =
        {
            1.00, 1.06, 1.12, 1.18, 1.25, 1.32, 1.40, 1.50, 1.60, 1.70,
            1.80, 1.90, 2.00, 2.12, 2.24, 2.36, 2.50, 2.65, 2.80, 3.00,
            3.15, 3.35, 3.55, 3.75, 4.00, 4.25, 4.50, 4.75, 5.00, 5.30,
            5.60, 6.00, 6.30, 6.70, 7.10, 7.50, 8.00, 8.50, 9.00, 9.50,
        };

        /// <summary>R40 frequencies from dFromHz to dToHz, both included.</summary>
        private static string[] FreqList(double dFromHz, double dToHz)
        {
            List<string> oList = new List<string>();
            for (double dDecade = 10; dDecade <= 10000; dDecade *= 10)
            {
                foreach (double dStep in R40_DECADE)
                {
                    double dHz = Math.Round(dStep * dDecade, 1);
                    if (dHz >= dFromHz && dHz <= dToHz)
                    {
                        oList.Add(Hz(dHz));
                    }
                }
            }
            return oList.ToArray();
        }

        private static string[] Concat(params IEnumerable<string>[] aoParts)
        {
            List<string> oList = new List<string>();
            foreach (IEnumerable<string> oPart in aoParts)
            {
                oList.AddRange(oPart);
            }
            return oList.ToArray();
        }

        #endregion

        #region D2: levels

        /// <summary>
        /// D2-3: level. Downmix coefficient of the Lt/Rt patterns (frmDownmix stores the index in
        /// byDownMixLevelLt/Rt) and, through NT110Param.ParameD2_3List, the talkback level encoder
        /// (0 .. Length-1).
        /// Values chosen: "-∞", then -60.0 dB to 0.0 dB in 0.5 dB steps (122 entries), so the
        /// encoder turns the level up and the usual downmix factors (-1.5/-3/-4.5/-6 dB) exist.
        /// </summary>
        public static readonly string[] ParameD2_3List =
            Concat(new[] { "-∞dB" }, DbRange(-60.0, 0.0, 0.5, Db));

        #endregion

        #region D3: EQ gain / Q

        /// <summary>
        /// D3-1: EQ band gain (LibraryData.ToStringEQGain, offset OFFSET_EQ_GAIN of each band).
        /// Values chosen: -18.0 dB to +18.0 dB in 0.5 dB steps (73 entries, 0.0 dB at index 36).
        /// </summary>
        public static readonly string[] ParameD3_1List = DbRange(-18.0, 18.0, 0.5, DbSigned).ToArray();

        /// <summary>
        /// D3-2: Q of the EQ bands and of a notch filter (LibraryData.ToStringEQQ /
        /// ToStringFilterQ). Values chosen: a rising Q series from 0.10 to 16.0.
        /// </summary>
        public static readonly string[] ParameD3_2List =
        {
            "0.10", "0.12", "0.14", "0.16", "0.18", "0.20", "0.25", "0.30", "0.35", "0.40",
            "0.45", "0.50", "0.60", "0.70", "0.80", "0.90", "1.0", "1.2", "1.4", "1.6",
            "1.8", "2.0", "2.5", "3.0", "3.5", "4.0", "4.5", "5.0", "6.0", "7.0",
            "8.0", "9.0", "10.0", "12.0", "14.0", "16.0",
        };

        #endregion

        #region D4: frequencies

        /// <summary>
        /// D4-1: frequency of the EQ bands, of the filters and of the side-chain HPF/LPF
        /// (LibraryData.ToStringEQFreq / ToStringFilterFreq, frmLibrary.Graphs.cs "Side HPF").
        /// Values chosen: 20 Hz to 20 kHz in the R40 series (about 1/12 octave, 121 entries).
        /// </summary>
        public static readonly string[] ParameD4_1List = FreqList(20, 20000);

        /// <summary>
        /// D4-2: frequency of filter 1 when its type is LFE (LibraryData.ToStringFilterFreq,
        /// CheckEQDataInFile). Values chosen: the low end of the same series, 20 Hz to 250 Hz.
        /// </summary>
        public static readonly string[] ParameD4_2List = FreqList(20, 250);

        #endregion

        #region D6: compressor

        /// <summary>
        /// D6-1: compressor make-up gain (OFFSET_COMP1/2_MAKE_UP_GAIN).
        /// Values chosen: 0.0 dB to +18.0 dB in 0.5 dB steps.
        /// </summary>
        public static readonly string[] ParameD6_1List = DbRange(0.0, 18.0, 0.5, DbSigned).ToArray();

        /// <summary>
        /// D6-2: detection of the dynamics (OFFSET_PEAK_RMS, row "Peak/RMS" of frmLibrary).
        /// </summary>
        public static readonly string[] ParameD6_2List = { "Peak", "RMS" };

        /// <summary>
        /// D6-3: compressor threshold (OFFSET_COMP1/2_THRESHOLD).
        /// Values chosen: -60.0 dB to 0.0 dB in 0.5 dB steps.
        /// </summary>
        public static readonly string[] ParameD6_3List = DbRange(-60.0, 0.0, 0.5, Db).ToArray();

        /// <summary>
        /// D6-4: compressor ratio (OFFSET_COMP1/2_RATIO). Values chosen: 1:1 to ∞:1.
        /// </summary>
        public static readonly string[] ParameD6_4List =
        {
            "1:1", "1.1:1", "1.3:1", "1.5:1", "1.7:1", "2:1", "2.5:1", "3:1",
            "3.5:1", "4:1", "5:1", "6:1", "8:1", "10:1", "20:1", "∞:1",
        };

        /// <summary>
        /// D6-5: compressor attack time (OFFSET_COMP1/2_ATTACK). Values chosen: 0.1 ms to 120 ms.
        /// </summary>
        public static readonly string[] ParameD6_5List =
        {
            "0.1ms", "0.2ms", "0.5ms", "1ms", "2ms", "3ms", "5ms", "7ms",
            "10ms", "15ms", "20ms", "30ms", "50ms", "70ms", "100ms", "120ms",
        };

        /// <summary>Byte value of "No Enforce" in ParameD6_6List.</summary>
        private const int D6_6_NO_ENFORCE = 248;

        /// <summary>
        /// D6-6: compressor release time (OFFSET_COMP1/2_RELEASE).
        /// <para>
        /// The code fixes the shape: frmSelectPattern.MakeStringArrayForDynaRelieseTime counts the
        /// entries that are not "---" and copies that many entries starting at index 248 and
        /// wrapping after 255 ("& 255"), so that "No Enforce" heads the selection list. The list
        /// therefore has 256 entries (one per byte value), "---" marks unused byte values, and
        /// the used ones are 248..255 followed by 0, 1, 2 ...: 248 = "No Enforce".
        /// </para>
        /// <para>
        /// Values chosen: 249..255 = the automatic (programme-dependent) releases "Auto1".."Auto7"
        /// (the code only shows that seven more settings sit there), 0.. = release times from
        /// 5 ms to 5.0 s.
        /// </para>
        /// </summary>
        public static readonly string[] ParameD6_6List = MakeD6_6List();

        private static string[] MakeD6_6List()
        {
            string[] asList = new string[256];
            for (int i = 0; i < asList.Length; i++)
            {
                asList[i] = "---";
            }

            string[] asTimes =
            {
                "5ms", "10ms", "20ms", "30ms", "50ms", "70ms", "100ms", "150ms", "200ms",
                "300ms", "500ms", "700ms", "1.0s", "1.5s", "2.0s", "3.0s", "5.0s",
            };
            Array.Copy(asTimes, 0, asList, 0, asTimes.Length);

            asList[D6_6_NO_ENFORCE] = "No Enforce";
            for (int i = D6_6_NO_ENFORCE + 1; i < asList.Length; i++)
            {
                asList[i] = "Auto" + (i - D6_6_NO_ENFORCE);
            }
            return asList;
        }

        /// <summary>
        /// D6-7: compressor knee (OFFSET_COMP1/2_KNEE). Values chosen: hard knee and five soft
        /// knees.
        /// </summary>
        public static readonly string[] ParameD6_7List = { "Hard", "Soft1", "Soft2", "Soft3", "Soft4", "Soft5" };

        #endregion

        #region D7: gate / expander

        /// <summary>
        /// D7-1: gate/expander threshold (OFFSET_GE_THRESHOLD).
        /// Values chosen: -80 dB to 0 dB in 1 dB steps.
        /// </summary>
        public static readonly string[] ParameD7_1List = DbRange(-80.0, 0.0, 1.0, Db).ToArray();

        /// <summary>
        /// D7-2: gate/expander ratio (OFFSET_GE_RATIO), indexed by the byte.
        /// Values chosen: byte 0 is the gate (ratio ∞), 1.. are the expander ratios.
        /// </summary>
        public static readonly string[] ParameD7_2List =
        {
            "Gate", "1:1.1", "1:1.3", "1:1.5", "1:2", "1:3", "1:4", "1:6", "1:8",
        };

        /// <summary>
        /// D7-2 in the order the selection list shows it (frmSelectPattern uses this one for
        /// D7_2, while the library display uses ParameD7_2List by byte): the same texts, the
        /// expander ratios rising and the gate (the steepest setting) last. A caller maps a chosen
        /// text back to the byte with Array.IndexOf(ParameD7_2List, text).
        /// </summary>
        public static readonly string[] ParameD7_2Map =
        {
            "1:1.1", "1:1.3", "1:1.5", "1:2", "1:3", "1:4", "1:6", "1:8", "Gate",
        };

        /// <summary>
        /// D7-3: gate/expander attack time (OFFSET_GE_ATTACK). Values chosen: 0.1 ms to 100 ms.
        /// </summary>
        public static readonly string[] ParameD7_3List =
        {
            "0.1ms", "0.2ms", "0.5ms", "1ms", "2ms", "5ms", "10ms", "20ms", "50ms", "100ms",
        };

        /// <summary>
        /// D7-4: gate/expander release time (OFFSET_GE_RELEASE). Values chosen: 5 ms to 5.0 s.
        /// </summary>
        public static readonly string[] ParameD7_4List =
        {
            "5ms", "10ms", "20ms", "50ms", "100ms", "200ms", "500ms", "1.0s", "2.0s", "5.0s",
        };

        /// <summary>
        /// D7-5: gate/expander hysteresis (OFFSET_GE_HYSTERISYS).
        /// Values chosen: 0 dB to 20 dB in 1 dB steps.
        /// </summary>
        public static readonly string[] ParameD7_5List = DbRange(0.0, 20.0, 1.0, Db).ToArray();

        /// <summary>
        /// D7-6: gate/expander range, the attenuation below the threshold (OFFSET_GE_RANGE).
        /// Values chosen: "-∞", then -80 dB to 0 dB in 1 dB steps.
        /// </summary>
        public static readonly string[] ParameD7_6List =
            Concat(new[] { "-∞dB" }, DbRange(-80.0, 0.0, 1.0, Db));

        /// <summary>
        /// D7-7: gate/expander hold time (OFFSET_GE_HOLDTIME). Values chosen: 0 ms to 2.0 s.
        /// </summary>
        public static readonly string[] ParameD7_7List =
        {
            "0ms", "1ms", "2ms", "5ms", "10ms", "20ms", "50ms", "100ms", "200ms", "500ms", "1.0s", "2.0s",
        };

        #endregion

        #region M1

        /// <summary>
        /// M1-3: a monitor level (only frmSelectPattern shows it; nothing in the code names the
        /// parameter). Values chosen: a dim level, "-∞" then -40 dB to 0 dB in 1 dB steps.
        /// </summary>
        public static readonly string[] ParameM1_3List =
            Concat(new[] { "-∞dB" }, DbRange(-40.0, 0.0, 1.0, Db));

        #endregion

        #region DSP core setup

        /// <summary>
        /// Byte values of "MONO MIX DIM LEVEL" (DefParamSysTbl.oDspSetupMngTbl.oDspSetup
        /// .byAudioSetup[8]), in the order of the 20 items of frmDspCoreSetup.cboMixLv: the
        /// combo index is Array.IndexOf(MonoMixDim_List, byte) and the byte written back is
        /// MonoMixDim_List[index]. The items combine a mono dim (3/6/9/12 dB, varying fastest)
        /// with an L/R setting (interlock, 3/6/9/12 dB).
        /// Values chosen: low nibble = mono dim step (0..3 = 3/6/9/12 dB), high nibble = L/R
        /// setting (0 = interlock, 1..4 = 3/6/9/12 dB).
        /// </summary>
        public static readonly byte[] MonoMixDim_List =
        {
            0x00, 0x01, 0x02, 0x03,
            0x10, 0x11, 0x12, 0x13,
            0x20, 0x21, 0x22, 0x23,
            0x30, 0x31, 0x32, 0x33,
            0x40, 0x41, 0x42, 0x43,
        };

        #endregion
    }
}
