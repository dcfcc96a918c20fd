using System;
using System.Globalization;
using MixingConsole.Data;

namespace MixingConsole.HostApp.Common
{
    /// <summary>
    /// Curves of the library dialog's graphs: the EQ and filter frequency response and the static
    /// level curves of the dynamics (Comp1 with the gate/expander) and of Comp2, as points in the
    /// pixels of the dialog's picture boxes.
    /// <para>
    /// The parameters come as the raw bytes of the audio control data. Each byte is an index into
    /// the display list of its parameter (DataConst.ParameXx_yList, the lists the dialog's grid
    /// shows), and the value drawn is the one the list names, so that the curve always agrees with
    /// the numbers in the grid. A byte past the end of its list gives GE_ERROR_PARAMETER.
    /// </para>
    /// </summary>
    public static class LibraryGraph
    {
        #region 列挙・構造体

        /// <summary>
        /// Result of a curve calculation.
        /// </summary>
        public enum GE_ERROR
        {
            /// <summary>The points are valid.</summary>
            GE_SUCCESS = 0,
            /// <summary>The points are valid (the name the dynamics graphs test).</summary>
            GE_ERROR_NONE = GE_SUCCESS,
            /// <summary>A parameter byte is outside its list, or the graph size or number is unknown.</summary>
            GE_ERROR_PARAMETER,
        }

        /// <summary>Size of the EQ graph.</summary>
        public enum GE_EQ_GRAPH_SIZE
        {
            /// <summary>The library dialog's EQ/filter picture (290 x 200 points, drawn 6 pixels down).</summary>
            EQ_GRAPH_SIZE_LARGE = 0,
        }

        /// <summary>Size of the filter graph; it shares the picture of the EQ graph.</summary>
        public enum GE_FILT_GRAPH_SIZE
        {
            /// <summary>The library dialog's EQ/filter picture (290 x 200 points, drawn 6 pixels down).</summary>
            FILT_GRAPH_SIZE_LARGE = 0,
        }

        /// <summary>Size of the dynamics graph.</summary>
        public enum GE_DYNA_GRAPH_SIZE
        {
            /// <summary>The library dialog's dynamics picture (211 x 211 points, drawn 1 pixel right and down).</summary>
            DYNA_GRAPH_SIZE_LARGE = 0,
        }

        /// <summary>Size of the Comp2 graph.</summary>
        public enum GE_COMP2_GRAPH_SIZE
        {
            /// <summary>The library dialog's Comp2 picture (177 x 177 points).</summary>
            COMP2_GRAPH_SIZE_EXTLARGE = 0,
        }

        /// <summary>
        /// One point of a curve, in pixels of the picture: x to the right, y downwards.
        /// </summary>
        public struct GST_POINT
        {
            public short s_x;
            public short s_y;
        }

        /// <summary>
        /// One EQ band: frequency (ParameD4_1List), gain (ParameD3_1List), Q (ParameD3_2List) and
        /// the type byte, whose high nibble is the type (0 Peak, 1 Shelv, 2 Notch).
        /// </summary>
        public struct GST_EQ_PARAMETER
        {
            public byte cEqFreq;
            public byte cEqGain;
            public byte cEqQ;
            public byte stEqType;
        }

        /// <summary>
        /// One filter: frequency (ParameD4_1List; ParameD4_2List for the LFE filter), gain, Q of
        /// the notch (ParameD3_2List) and the type byte: high nibble = type (0 HPF, 1 LPF,
        /// 2 Notch, 3 LFE on filter 1 only), bit 0 = on.
        /// </summary>
        public struct GST_DSP_CONTROL_FIL
        {
            public byte cFiltFreq;
            public byte cFiltGain;
            public byte cFiltQ;
            public byte stFiltType;
        }

        /// <summary>
        /// One compressor: threshold (ParameD6_3List), ratio (ParameD6_4List), release and attack
        /// (timing, not part of a static curve), knee (ParameD6_7List), make-up gain
        /// (ParameD6_1List) and the on byte (bit 0).
        /// </summary>
        public struct GST_DYNA_COMP_PARAMETER
        {
            public byte cThreshold;
            public byte cRatio;
            public byte cRelease;
            public byte cAttack;
            public byte cKnee;
            public byte cMakeUpGain;
            public byte cReserve;
            public byte stCompOn;
        }

        /// <summary>
        /// The gate/expander: threshold (ParameD7_1List), ratio (ParameD7_2List: "Gate" or an
        /// expansion "1:n"), hysteresis, release, attack and hold (timing, not part of a static
        /// curve), range (ParameD7_6List) and the on byte (bit 0).
        /// </summary>
        public struct GST_DYNA_GE_PARAMETER
        {
            public byte cThreshold;
            public byte cRatio;
            public byte cHysterisys;
            public byte cRange;
            public byte cRelease;
            public byte cAttack;
            public byte cHoldTime;
            public byte stGeOn;
        }

        #endregion

        #region 定数

        /// <summary>Width and height of the EQ/filter graph in points.</summary>
        private const int EQ_GRAPH_WIDTH = 290;
        private const int EQ_GRAPH_HEIGHT = 200;

        /// <summary>Width and height of the dynamics graph in points.</summary>
        private const int DYNA_GRAPH_SIZE = 211;

        /// <summary>Width and height of the Comp2 graph in points.</summary>
        private const int COMP2_GRAPH_SIZE = 177;

        /// <summary>The frequency axis, logarithmic from 20 Hz to 20 kHz.</summary>
        private const double FREQ_AXIS_MIN = 20.0;
        private const double FREQ_AXIS_MAX = 20000.0;

        /// <summary>The level axes end at 0 dB (full scale).</summary>
        private const double LEVEL_AXIS_MAX = 0.0;

        /// <summary>The width in dB of one step of a soft knee ("Soft1" = 2 dB ... "Soft5" = 10 dB).</summary>
        private const double KNEE_STEP_DB = 2.0;

        /// <summary>Q of the HPF and LPF (Butterworth, 12 dB/oct).</summary>
        private const double FILTER_Q_BUTTERWORTH = 0.7071;

        /// <summary>The type nibbles of the EQ bands.</summary>
        private const int EQ_TYPE_PEAK = 0;
        private const int EQ_TYPE_SHELF = 1;
        private const int EQ_TYPE_NOTCH = 2;

        /// <summary>The type nibbles of the filters.</summary>
        private const int FILTER_TYPE_HPF = 0;
        private const int FILTER_TYPE_LPF = 1;

        #endregion

        #region 公開メソッド

        /// <summary>
        /// The EQ curve: the sum in dB of the four bands over the frequency axis (one point per
        /// pixel column), with the gain axis spanning the band gain list (±18 dB) and 0 dB in the
        /// middle. Band 1 is a low shelf and band 4 a high shelf when their type is Shelv; bands 2
        /// and 3 are always peaking, as the dialog shows no type for them. aoBandPoints holds the
        /// point of each band's frequency and gain.
        /// </summary>
        /// <param name="oEq1">band 1</param>
        /// <param name="oEq2">band 2</param>
        /// <param name="oEq3">band 3</param>
        /// <param name="oEq4">band 4</param>
        /// <param name="eSize">graph size</param>
        /// <param name="iGraphNum">number of the graph in the picture; the dialog has one (1)</param>
        /// <param name="aoPoints">the curve</param>
        /// <param name="iPointCount">number of points of the curve</param>
        /// <param name="aoBandPoints">the four band points</param>
        public static GE_ERROR g_ch_get_calculate_eq_graph(GST_EQ_PARAMETER oEq1, GST_EQ_PARAMETER oEq2,
                                                         GST_EQ_PARAMETER oEq3, GST_EQ_PARAMETER oEq4,
                                                         GE_EQ_GRAPH_SIZE eSize, int iGraphNum,
                                                         out GST_POINT[] aoPoints, out int iPointCount,
                                                         out GST_POINT[] aoBandPoints)
        {
            aoPoints = new GST_POINT[0];
            iPointCount = 0;
            aoBandPoints = new GST_POINT[0];
            if (eSize != GE_EQ_GRAPH_SIZE.EQ_GRAPH_SIZE_LARGE || iGraphNum != 1)
            {
                return GE_ERROR.GE_ERROR_PARAMETER;
            }

            GST_EQ_PARAMETER[] aoBands = { oEq1, oEq2, oEq3, oEq4 };
            EqBand[] aoEqBands = new EqBand[aoBands.Length];
            for (int i = 0; i < aoBands.Length; i++)
            {
                int iType = (aoBands[i].stEqType & 0xF0) >> 4;
                if (!TryListValue(DataConst.ParameD4_1List, aoBands[i].cEqFreq, ParseFrequency, out aoEqBands[i].dFreq)
                    || !TryListValue(DataConst.ParameD3_1List, aoBands[i].cEqGain, ParseLevel, out aoEqBands[i].dGain)
                    || !TryListValue(DataConst.ParameD3_2List, aoBands[i].cEqQ, ParseNumber, out aoEqBands[i].dQ)
                    || iType > EQ_TYPE_NOTCH)
                {
                    return GE_ERROR.GE_ERROR_PARAMETER;
                }
                if (i == 1 || i == 2)
                {
                    iType = EQ_TYPE_PEAK;
                }
                aoEqBands[i].iType = iType;
                aoEqBands[i].bHighShelf = (i == aoBands.Length - 1);
            }

            double dGainRange = GetEqGainRange();
            aoPoints = new GST_POINT[EQ_GRAPH_WIDTH];
            for (int x = 0; x < EQ_GRAPH_WIDTH; x++)
            {
                double dFreq = FrequencyAtColumn(x, EQ_GRAPH_WIDTH);
                double dGain = 0.0;
                foreach (EqBand oBand in aoEqBands)
                {
                    dGain += EqBandGain(oBand, dFreq);
                }
                aoPoints[x] = MakePoint(x, GainToRow(dGain, dGainRange, EQ_GRAPH_HEIGHT));
            }
            iPointCount = aoPoints.Length;

            aoBandPoints = new GST_POINT[aoEqBands.Length];
            for (int i = 0; i < aoEqBands.Length; i++)
            {
                aoBandPoints[i] = MakePoint(FrequencyToColumn(aoEqBands[i].dFreq, EQ_GRAPH_WIDTH),
                                            GainToRow(aoEqBands[i].dGain, dGainRange, EQ_GRAPH_HEIGHT));
            }
            return GE_ERROR.GE_SUCCESS;
        }

        /// <summary>
        /// The filter curve: the response in dB of the two filters together over the same axes as
        /// the EQ curve. A filter whose on bit is clear passes everything (0 dB). HPF and LPF are
        /// 12 dB/oct, the LFE filter a 24 dB/oct low-pass from the LFE frequency list, the notch
        /// uses its Q. When filter 1 is LFE, filter 2 is not used (the dialog shows it as "-").
        /// The gain byte of a filter is not shown by the dialog and not drawn.
        /// </summary>
        /// <param name="oFilter1">filter 1</param>
        /// <param name="oFilter2">filter 2</param>
        /// <param name="eSize">graph size</param>
        /// <param name="iGraphNum">number of the graph in the picture; the dialog has one (1)</param>
        /// <param name="aoPoints">the curve</param>
        /// <param name="iPointCount">number of points of the curve</param>
        public static GE_ERROR g_ch_get_calculate_filter_graph(GST_DSP_CONTROL_FIL oFilter1, GST_DSP_CONTROL_FIL oFilter2,
                                                             GE_FILT_GRAPH_SIZE eSize, int iGraphNum,
                                                             out GST_POINT[] aoPoints, out int iPointCount)
        {
            aoPoints = new GST_POINT[0];
            iPointCount = 0;
            if (eSize != GE_FILT_GRAPH_SIZE.FILT_GRAPH_SIZE_LARGE || iGraphNum != 1)
            {
                return GE_ERROR.GE_ERROR_PARAMETER;
            }

            Filter oFil1;
            Filter oFil2;
            if (!TryGetFilter(oFilter1, true, out oFil1) || !TryGetFilter(oFilter2, false, out oFil2))
            {
                return GE_ERROR.GE_ERROR_PARAMETER;
            }
            if (oFil1.iType == LibraryData.FILTER_TYPE_LFE)
            {
                oFil2.bOn = false;
            }

            double dGainRange = GetEqGainRange();
            aoPoints = new GST_POINT[EQ_GRAPH_WIDTH];
            for (int x = 0; x < EQ_GRAPH_WIDTH; x++)
            {
                double dFreq = FrequencyAtColumn(x, EQ_GRAPH_WIDTH);
                double dGain = FilterGain(oFil1, dFreq) + FilterGain(oFil2, dFreq);
                aoPoints[x] = MakePoint(x, GainToRow(dGain, dGainRange, EQ_GRAPH_HEIGHT));
            }
            iPointCount = aoPoints.Length;
            return GE_ERROR.GE_SUCCESS;
        }

        /// <summary>
        /// The dynamics curve: output level over input level (one point per pixel column), both
        /// axes from the lowest gate/expander threshold (-80 dB) to 0 dB, through the
        /// gate/expander and then Comp1. A section whose on bit is clear passes the level
        /// unchanged; the make-up gain belongs to the compressor. Levels above 0 dB are drawn at
        /// the top edge, levels below the axis at the bottom edge.
        /// </summary>
        /// <param name="oComp">Comp1</param>
        /// <param name="oGe">the gate/expander</param>
        /// <param name="eSize">graph size</param>
        /// <param name="aoPoints">the curve</param>
        /// <param name="iPointCount">number of points of the curve</param>
        public static GE_ERROR g_ch_get_calculate_dyna_graph(GST_DYNA_COMP_PARAMETER oComp, GST_DYNA_GE_PARAMETER oGe,
                                                           GE_DYNA_GRAPH_SIZE eSize,
                                                           out GST_POINT[] aoPoints, out int iPointCount)
        {
            aoPoints = new GST_POINT[0];
            iPointCount = 0;
            if (eSize != GE_DYNA_GRAPH_SIZE.DYNA_GRAPH_SIZE_LARGE)
            {
                return GE_ERROR.GE_ERROR_PARAMETER;
            }

            Compressor oCompressor;
            GateExpander oGateExpander;
            if (!TryGetCompressor(oComp, out oCompressor) || !TryGetGateExpander(oGe, out oGateExpander))
            {
                return GE_ERROR.GE_ERROR_PARAMETER;
            }

            double dLevelMin = ListMinimum(DataConst.ParameD7_1List, ParseLevel);
            aoPoints = LevelCurve(DYNA_GRAPH_SIZE, dLevelMin, delegate (double dIn)
            {
                return CompressorOutput(oCompressor, GateExpanderOutput(oGateExpander, dIn));
            });
            iPointCount = aoPoints.Length;
            return GE_ERROR.GE_ERROR_NONE;
        }

        /// <summary>
        /// The Comp2 curve: output level over input level through Comp2 alone, both axes from the
        /// lowest compressor threshold (-60 dB) to 0 dB. With Comp2 off the curve is the straight
        /// line of unity gain.
        /// </summary>
        /// <param name="oComp">Comp2</param>
        /// <param name="eSize">graph size</param>
        /// <param name="aoPoints">the curve</param>
        /// <param name="iPointCount">number of points of the curve</param>
        public static GE_ERROR g_ch_get_calculate_comp2_graph(GST_DYNA_COMP_PARAMETER oComp, GE_COMP2_GRAPH_SIZE eSize,
                                                            out GST_POINT[] aoPoints, out int iPointCount)
        {
            aoPoints = new GST_POINT[0];
            iPointCount = 0;
            if (eSize != GE_COMP2_GRAPH_SIZE.COMP2_GRAPH_SIZE_EXTLARGE)
            {
                return GE_ERROR.GE_ERROR_PARAMETER;
            }

            Compressor oCompressor;
            if (!TryGetCompressor(oComp, out oCompressor))
            {
                return GE_ERROR.GE_ERROR_PARAMETER;
            }

            double dLevelMin = ListMinimum(DataConst.ParameD6_3List, ParseLevel);
            aoPoints = LevelCurve(COMP2_GRAPH_SIZE, dLevelMin, delegate (double dIn)
            {
                return CompressorOutput(oCompressor, dIn);
            });
            iPointCount = aoPoints.Length;
            return GE_ERROR.GE_ERROR_NONE;
        }

        #endregion

        #region 周波数特性

        /// <summary>An EQ band with the values its bytes name.</summary>
        private struct EqBand
        {
            public double dFreq;
            public double dGain;
            public double dQ;
            public int iType;
            public bool bHighShelf;
        }

        /// <summary>A filter with the values its bytes name.</summary>
        private struct Filter
        {
            public bool bOn;
            public int iType;
            public double dFreq;
            public double dQ;
        }

        /// <summary>
        /// Reads a filter; filter 1 may be LFE (its frequency from the LFE list), filter 2 not.
        /// The Q counts only for a notch, as the dialog shows it only there.
        /// </summary>
        private static bool TryGetFilter(GST_DSP_CONTROL_FIL oParam, bool bFilter1, out Filter oFilter)
        {
            oFilter = new Filter();
            oFilter.iType = (oParam.stFiltType & 0xF0) >> 4;
            oFilter.bOn = (oParam.stFiltType & 0x01) == 0x01;
            oFilter.dQ = FILTER_Q_BUTTERWORTH;
            int iTypeMax = bFilter1 ? LibraryData.FILTER_TYPE_LFE : LibraryData.FILTER_TYPE_NOTCH;
            if (oFilter.iType > iTypeMax)
            {
                return false;
            }
            string[] asFreqList = (oFilter.iType == LibraryData.FILTER_TYPE_LFE) ? DataConst.ParameD4_2List : DataConst.ParameD4_1List;
            if (!TryListValue(asFreqList, oParam.cFiltFreq, ParseFrequency, out oFilter.dFreq))
            {
                return false;
            }
            if (oFilter.iType == LibraryData.FILTER_TYPE_NOTCH
                && !TryListValue(DataConst.ParameD3_2List, oParam.cFiltQ, ParseNumber, out oFilter.dQ))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gain in dB of one EQ band at a frequency (the analog prototypes of the peaking,
        /// shelving and notch sections).
        /// </summary>
        private static double EqBandGain(EqBand oBand, double dFreq)
        {
            double dW = dFreq / oBand.dFreq;
            double dA = Math.Pow(10.0, oBand.dGain / 40.0);
            Complex oS = new Complex(0.0, dW);
            Complex oH;
            switch (oBand.iType)
            {
                case EQ_TYPE_SHELF:
                    double dSqrtAQ = Math.Sqrt(dA) / oBand.dQ;
                    if (oBand.bHighShelf)
                    {
                        oH = dA * (dA * oS * oS + dSqrtAQ * oS + 1.0) / (oS * oS + dSqrtAQ * oS + dA);
                    }
                    else
                    {
                        oH = dA * (oS * oS + dSqrtAQ * oS + dA) / (dA * oS * oS + dSqrtAQ * oS + 1.0);
                    }
                    break;
                case EQ_TYPE_NOTCH:
                    oH = (oS * oS + 1.0) / (oS * oS + oS / oBand.dQ + 1.0);
                    break;
                default:
                    oH = (oS * oS + oS * (dA / oBand.dQ) + 1.0) / (oS * oS + oS / (dA * oBand.dQ) + 1.0);
                    break;
            }
            return ToDb(oH.Magnitude);
        }

        /// <summary>
        /// Gain in dB of one filter at a frequency.
        /// </summary>
        private static double FilterGain(Filter oFilter, double dFreq)
        {
            if (!oFilter.bOn)
            {
                return 0.0;
            }
            double dW = dFreq / oFilter.dFreq;
            Complex oS = new Complex(0.0, dW);
            Complex oH;
            switch (oFilter.iType)
            {
                case FILTER_TYPE_HPF:
                    oH = oS * oS / (oS * oS + oS / oFilter.dQ + 1.0);
                    break;
                case FILTER_TYPE_LPF:
                    oH = new Complex(1.0, 0.0) / (oS * oS + oS / oFilter.dQ + 1.0);
                    break;
                case LibraryData.FILTER_TYPE_NOTCH:
                    oH = (oS * oS + 1.0) / (oS * oS + oS / oFilter.dQ + 1.0);
                    break;
                default:
                    // LFE: two Butterworth sections, 24 dB/oct.
                    Complex oSection = new Complex(1.0, 0.0) / (oS * oS + oS / oFilter.dQ + 1.0);
                    oH = oSection * oSection;
                    break;
            }
            return ToDb(oH.Magnitude);
        }

        /// <summary>Half the span of the gain axis: the largest band gain of the list (18 dB).</summary>
        private static double GetEqGainRange()
        {
            double dMin = ListMinimum(DataConst.ParameD3_1List, ParseLevel);
            double dMax = ListMaximum(DataConst.ParameD3_1List, ParseLevel);
            return Math.Max(Math.Abs(dMin), Math.Abs(dMax));
        }

        /// <summary>Frequency of a pixel column on the logarithmic axis.</summary>
        private static double FrequencyAtColumn(int x, int iWidth)
        {
            double dRatio = (double)x / (iWidth - 1);
            return FREQ_AXIS_MIN * Math.Pow(FREQ_AXIS_MAX / FREQ_AXIS_MIN, dRatio);
        }

        /// <summary>Pixel column of a frequency on the logarithmic axis.</summary>
        private static int FrequencyToColumn(double dFreq, int iWidth)
        {
            double dRatio = Math.Log(dFreq / FREQ_AXIS_MIN) / Math.Log(FREQ_AXIS_MAX / FREQ_AXIS_MIN);
            return Clamp((int)Math.Round(dRatio * (iWidth - 1)), 0, iWidth - 1);
        }

        /// <summary>Pixel row of a gain: +range at the top, 0 dB in the middle, -range at the bottom.</summary>
        private static int GainToRow(double dGain, double dRange, int iHeight)
        {
            return LevelToRow(dGain, -dRange, dRange, iHeight);
        }

        #endregion

        #region レベル特性

        /// <summary>A compressor with the values its bytes name.</summary>
        private struct Compressor
        {
            public bool bOn;
            public double dThreshold;
            public double dRatio;
            public double dKnee;
            public double dMakeUpGain;
        }

        /// <summary>The gate/expander with the values its bytes name.</summary>
        private struct GateExpander
        {
            public bool bOn;
            public double dThreshold;
            public double dRatio;
            public double dRange;
        }

        private static bool TryGetCompressor(GST_DYNA_COMP_PARAMETER oParam, out Compressor oComp)
        {
            oComp = new Compressor();
            oComp.bOn = (oParam.stCompOn & 0x01) == 0x01;
            return TryListValue(DataConst.ParameD6_3List, oParam.cThreshold, ParseLevel, out oComp.dThreshold)
                && TryListValue(DataConst.ParameD6_4List, oParam.cRatio, ParseRatio, out oComp.dRatio)
                && TryListValue(DataConst.ParameD6_7List, oParam.cKnee, ParseKnee, out oComp.dKnee)
                && TryListValue(DataConst.ParameD6_1List, oParam.cMakeUpGain, ParseLevel, out oComp.dMakeUpGain);
        }

        private static bool TryGetGateExpander(GST_DYNA_GE_PARAMETER oParam, out GateExpander oGe)
        {
            oGe = new GateExpander();
            oGe.bOn = (oParam.stGeOn & 0x01) == 0x01;
            return TryListValue(DataConst.ParameD7_1List, oParam.cThreshold, ParseLevel, out oGe.dThreshold)
                && TryListValue(DataConst.ParameD7_2List, oParam.cRatio, ParseExpanderRatio, out oGe.dRatio)
                && TryListValue(DataConst.ParameD7_6List, oParam.cRange, ParseLevel, out oGe.dRange);
        }

        /// <summary>
        /// Output level of a compressor: unity below the knee, the threshold plus the excess
        /// divided by the ratio above it, a quadratic blend across a soft knee; then the make-up
        /// gain.
        /// </summary>
        private static double CompressorOutput(Compressor oComp, double dIn)
        {
            if (!oComp.bOn || double.IsNegativeInfinity(dIn))
            {
                return dIn;
            }
            double dSlope = double.IsPositiveInfinity(oComp.dRatio) ? -1.0 : (1.0 / oComp.dRatio - 1.0);
            double dOver = dIn - oComp.dThreshold;
            double dOut;
            if (2.0 * dOver < -oComp.dKnee)
            {
                dOut = dIn;
            }
            else if (oComp.dKnee > 0.0 && 2.0 * Math.Abs(dOver) <= oComp.dKnee)
            {
                double dInKnee = dOver + oComp.dKnee / 2.0;
                dOut = dIn + dSlope * dInKnee * dInKnee / (2.0 * oComp.dKnee);
            }
            else
            {
                dOut = dIn + dSlope * dOver;
            }
            return dOut + oComp.dMakeUpGain;
        }

        /// <summary>
        /// Output level of the gate/expander: unity above the threshold; below it the level falls
        /// by the ratio (a gate at once) down to at most the range.
        /// </summary>
        private static double GateExpanderOutput(GateExpander oGe, double dIn)
        {
            if (!oGe.bOn || dIn >= oGe.dThreshold)
            {
                return dIn;
            }
            double dReduction = double.IsPositiveInfinity(oGe.dRatio)
                ? double.NegativeInfinity
                : (dIn - oGe.dThreshold) * (oGe.dRatio - 1.0);
            return dIn + Math.Max(dReduction, oGe.dRange);
        }

        /// <summary>
        /// The points of a level curve over a square graph whose axes run from dLevelMin to 0 dB.
        /// </summary>
        private static GST_POINT[] LevelCurve(int iSize, double dLevelMin, Func<double, double> fnOutput)
        {
            GST_POINT[] aoPoints = new GST_POINT[iSize];
            for (int x = 0; x < iSize; x++)
            {
                double dIn = dLevelMin + (LEVEL_AXIS_MAX - dLevelMin) * x / (iSize - 1);
                aoPoints[x] = MakePoint(x, LevelToRow(fnOutput(dIn), dLevelMin, LEVEL_AXIS_MAX, iSize));
            }
            return aoPoints;
        }

        #endregion

        #region 共通

        /// <summary>Pixel row of a level on an axis from dMin (bottom) to dMax (top), kept inside the graph.</summary>
        private static int LevelToRow(double dLevel, double dMin, double dMax, int iHeight)
        {
            if (double.IsNegativeInfinity(dLevel) || double.IsNaN(dLevel))
            {
                return iHeight - 1;
            }
            double dRow = (dMax - dLevel) / (dMax - dMin) * (iHeight - 1);
            if (dRow < 0.0)
            {
                return 0;
            }
            if (dRow > iHeight - 1)
            {
                return iHeight - 1;
            }
            return (int)Math.Round(dRow);
        }

        private static GST_POINT MakePoint(int x, int y)
        {
            GST_POINT oPoint = new GST_POINT();
            oPoint.s_x = (short)x;
            oPoint.s_y = (short)y;
            return oPoint;
        }

        private static int Clamp(int iValue, int iMin, int iMax)
        {
            return Math.Max(iMin, Math.Min(iMax, iValue));
        }

        private static double ToDb(double dMagnitude)
        {
            return (dMagnitude <= 0.0) ? double.NegativeInfinity : 20.0 * Math.Log10(dMagnitude);
        }

        /// <summary>
        /// The value the list names for a parameter byte; false when the byte is past the end of
        /// the list or its text is not a value.
        /// </summary>
        private static bool TryListValue(string[] asList, byte byIndex, Func<string, double> fnParse, out double dValue)
        {
            dValue = 0.0;
            if (asList == null || byIndex >= asList.Length)
            {
                return false;
            }
            dValue = fnParse(asList[byIndex]);
            return !double.IsNaN(dValue);
        }

        private static double ListMinimum(string[] asList, Func<string, double> fnParse)
        {
            double dMin = double.PositiveInfinity;
            foreach (string sText in asList)
            {
                double dValue = fnParse(sText);
                if (!double.IsNaN(dValue) && !double.IsInfinity(dValue))
                {
                    dMin = Math.Min(dMin, dValue);
                }
            }
            return dMin;
        }

        private static double ListMaximum(string[] asList, Func<string, double> fnParse)
        {
            double dMax = double.NegativeInfinity;
            foreach (string sText in asList)
            {
                double dValue = fnParse(sText);
                if (!double.IsNaN(dValue) && !double.IsInfinity(dValue))
                {
                    dMax = Math.Max(dMax, dValue);
                }
            }
            return dMax;
        }

        /// <summary>A plain number ("0.70"); NaN when the text is none.</summary>
        private static double ParseNumber(string sText)
        {
            double dValue;
            if (double.TryParse(sText.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
            {
                return dValue;
            }
            return double.NaN;
        }

        /// <summary>A level in dB ("-1.5dB", "+6.0dB", "-∞dB").</summary>
        private static double ParseLevel(string sText)
        {
            string sValue = sText.Trim();
            if (sValue.EndsWith("dB", StringComparison.Ordinal))
            {
                sValue = sValue.Substring(0, sValue.Length - 2);
            }
            if (sValue == "-∞")
            {
                return double.NegativeInfinity;
            }
            return ParseNumber(sValue);
        }

        /// <summary>A frequency ("21.2Hz", "1.00kHz").</summary>
        private static double ParseFrequency(string sText)
        {
            string sValue = sText.Trim();
            if (sValue.EndsWith("kHz", StringComparison.Ordinal))
            {
                return ParseNumber(sValue.Substring(0, sValue.Length - 3)) * 1000.0;
            }
            if (sValue.EndsWith("Hz", StringComparison.Ordinal))
            {
                return ParseNumber(sValue.Substring(0, sValue.Length - 2));
            }
            return ParseNumber(sValue);
        }

        /// <summary>A compression ratio "n:1" ("∞:1" is infinite).</summary>
        private static double ParseRatio(string sText)
        {
            string[] asParts = sText.Trim().Split(':');
            if (asParts.Length != 2)
            {
                return double.NaN;
            }
            if (asParts[0] == "∞")
            {
                return double.PositiveInfinity;
            }
            return ParseNumber(asParts[0]) / ParseNumber(asParts[1]);
        }

        /// <summary>An expansion ratio "1:n" (n), or "Gate" (infinite).</summary>
        private static double ParseExpanderRatio(string sText)
        {
            string sValue = sText.Trim();
            if (string.Equals(sValue, "Gate", StringComparison.OrdinalIgnoreCase))
            {
                return double.PositiveInfinity;
            }
            string[] asParts = sValue.Split(':');
            if (asParts.Length != 2)
            {
                return double.NaN;
            }
            return ParseNumber(asParts[1]) / ParseNumber(asParts[0]);
        }

        /// <summary>A knee: "Hard" is 0 dB wide, "SoftN" N steps of KNEE_STEP_DB.</summary>
        private static double ParseKnee(string sText)
        {
            string sValue = sText.Trim();
            if (string.Equals(sValue, "Hard", StringComparison.OrdinalIgnoreCase))
            {
                return 0.0;
            }
            if (sValue.StartsWith("Soft", StringComparison.OrdinalIgnoreCase))
            {
                string sStep = sValue.Substring(4);
                return (sStep.Length == 0 ? 1.0 : ParseNumber(sStep)) * KNEE_STEP_DB;
            }
            return double.NaN;
        }

        #endregion

        #region 複素数

        /// <summary>
        /// The complex arithmetic of the transfer functions (System.Numerics is not referenced).
        /// </summary>
        private struct Complex
        {
            public readonly double Re;
            public readonly double Im;

            public Complex(double dRe, double dIm)
            {
                this.Re = dRe;
                this.Im = dIm;
            }

            public double Magnitude
            {
                get { return Math.Sqrt(this.Re * this.Re + this.Im * this.Im); }
            }

            public static Complex operator +(Complex a, Complex b)
            {
                return new Complex(a.Re + b.Re, a.Im + b.Im);
            }

            public static Complex operator +(Complex a, double b)
            {
                return new Complex(a.Re + b, a.Im);
            }

            public static Complex operator *(Complex a, Complex b)
            {
                return new Complex(a.Re * b.Re - a.Im * b.Im, a.Re * b.Im + a.Im * b.Re);
            }

            public static Complex operator *(double a, Complex b)
            {
                return new Complex(a * b.Re, a * b.Im);
            }

            public static Complex operator *(Complex a, double b)
            {
                return new Complex(a.Re * b, a.Im * b);
            }

            public static Complex operator /(Complex a, double b)
            {
                return new Complex(a.Re / b, a.Im / b);
            }

            public static Complex operator /(Complex a, Complex b)
            {
                double dDen = b.Re * b.Re + b.Im * b.Im;
                return new Complex((a.Re * b.Re + a.Im * b.Im) / dDen, (a.Im * b.Re - a.Re * b.Im) / dDen);
            }
        }

        #endregion
    }
}
