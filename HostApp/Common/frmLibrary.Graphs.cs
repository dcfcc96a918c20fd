/*
 * Fills the dynamics panel of the library dialog from one library entry and turns its response
 * curves into bitmaps. SetShowingDynamicsDataToDataGridView writes each parameter as text into the
 * grid and labels, then calls MakeGraphDataDynamics. That method packs the raw values into
 * LibraryGraph parameter structures, gets point tables back, and stores them with their counts in
 * the pointsDynamics and pointsComp2 fields. DrawGraphDynamics and DrawGraphComp2 read those
 * fields, so they show whatever the last successful calculation left there. DrawGraphEQAndFilter
 * draws the EQ and filter curves from the pointsEQ and pointsFilter fields in the same way, and
 * those fields must be filled before it runs; each draw method replaces the PictureBox image with
 * a fresh bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MixingConsole.Common;
using MixingConsole.Common.Properties;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.Controls;

namespace MixingConsole.HostApp.Common
{
    /// <summary>
    /// ライブラリ
    /// </summary>
    public partial class frmLibrary : ApplicationDialog
    {
        #region field & property

        /// <summary>
        /// Shows library entry index in the dynamics panel: columns 1, 2 and 3 of dgvDynamics hold
        /// Comp1, GE and Comp2 values, and each row is one parameter, with "-" where a block has no
        /// such parameter. Each value is formatted from the raw data at
        /// INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY through a DataConst list that maps the stored
        /// value to display text. The method ends by rebuilding both curve graphs for the same
        /// entry.
        /// </summary>
        public void SetShowingDynamicsDataToDataGridView(int index)
        {
            // The master dynamics on/off goes to a label rather than the grid; ToStringOnOffBit0
            // is given the value to read at bit 0.
            labelRowTotalOnOff_OnDynPanel.Text = LibraryDataTable[index][INDEX_DYNAMICS].ToStringOnOffBit0(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_DYNA_ON);
            dgvDynamics[1, 2].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringOnOffBit0(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP1_COMP1_ON);
            dgvDynamics[2, 2].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringOnOffBit0(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_GE_ON);
            dgvDynamics[3, 2].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringOnOffBit0(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP2_COMP2_ON);
            dgvDynamics[1, 3].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Comp1 Threshold", DataConst.ParameD6_3List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP1_THRESHOLD);
            dgvDynamics[2, 3].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("GE Threshold", DataConst.ParameD7_1List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_GE_THRESHOLD);
            dgvDynamics[3, 3].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Comp2 Threshold", DataConst.ParameD6_3List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP2_THRESHOLD);
            dgvDynamics[1, 4].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Comp1 Ratio", DataConst.ParameD6_4List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP1_RATIO);
            dgvDynamics[2, 4].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("GE Ratio", DataConst.ParameD7_2List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_GE_RATIO);
            dgvDynamics[3, 4].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Comp2 Ratio", DataConst.ParameD6_4List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP2_RATIO);
            // Comp1 and Comp2 have no range value here, so their cells get "-"; hysteresis and
            // hold rows below follow the same pattern.
            dgvDynamics[1, 5].Value = "-";
            dgvDynamics[2, 5].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("GE Range", DataConst.ParameD7_6List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_GE_RANGE);
            dgvDynamics[3, 5].Value = "-";
            dgvDynamics[1, 6].Value = "-";
            dgvDynamics[2, 6].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("GE Hysteresis", DataConst.ParameD7_5List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_GE_HYSTERISYS);
            dgvDynamics[3, 6].Value = "-";
            dgvDynamics[1, 7].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Comp1 Attack", DataConst.ParameD6_5List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP1_ATTACK);
            dgvDynamics[2, 7].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("GE Attack", DataConst.ParameD7_3List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_GE_ATTACK);
            dgvDynamics[3, 7].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Comp2 Attack", DataConst.ParameD6_5List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP2_ATTACK);
            dgvDynamics[1, 8].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Comp1 Release", DataConst.ParameD6_6List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP1_RELEASE);
            dgvDynamics[2, 8].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("GE Release", DataConst.ParameD7_4List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_GE_RELEASE);
            dgvDynamics[3, 8].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Comp2 Release", DataConst.ParameD6_6List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP2_RELEASE);
            dgvDynamics[1, 9].Value = "-";
            dgvDynamics[2, 9].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("GE Hold", DataConst.ParameD7_7List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_GE_HOLDTIME);
            dgvDynamics[3, 9].Value = "-";
            // Row PATH_COLUMN_NUMBER holds the knee values; GE has none, so its cell gets "-".
            dgvDynamics[1, PATH_COLUMN_NUMBER].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Comp1 Knee", DataConst.ParameD6_7List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP1_KNEE);
            dgvDynamics[2, PATH_COLUMN_NUMBER].Value = "-";
            dgvDynamics[3, PATH_COLUMN_NUMBER].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Comp2 Knee", DataConst.ParameD6_7List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP2_KNEE);
            // Comp1 make-up gain is shown on a label, while Comp2 make-up gain goes into row 11 of
            // the grid.
            labelRowMakeGain_OnDynPanel.Text = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Comp1 make up gain", DataConst.ParameD6_1List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP1_MAKE_UP_GAIN);
            dgvDynamics[3, 11].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Comp2 make up gain", DataConst.ParameD6_1List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP2_MAKE_UP_GAIN);
            // The side-chain filter frequency is shown only when bit 0 of its IN value is set; for
            // example, a stored value of 0x02 has bit 0 clear and shows "Off".
            if ((LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY][LibraryData.OFFSET_SCFIL1_IN] & 0x01) == 1)
            {
                labelRowSideHPF_OnDynPanel.Text = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Side HPF", DataConst.ParameD4_1List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_SCFIL1_FREQ);
            }
            else
            {
                labelRowSideHPF_OnDynPanel.Text = "Off";
            }
            dgvDynamics[3, 12].Value = "-";
            // The second side-chain filter follows the same rule, using its own IN value and
            // frequency offset.
            if ((LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY][LibraryData.OFFSET_SCFIL2_IN] & 0x01) == 1)
            {
                labelRowSideLPF_OnDynPanel.Text = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Side HPF", DataConst.ParameD4_1List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_SCFIL2_FREQ);
            }
            else
            {
                labelRowSideLPF_OnDynPanel.Text = "Off";
            }
            dgvDynamics[3, 13].Value = "-";
            // Channel-select (bypass) text applies only to StereoOutCh entries; any other format
            // shows "-" in both the label and row 14.
            if (LibraryDataTable[index][INDEX_DYNAMICS].FormatID == FormatID.StereoOutCh)
            {
                labelRowBypass_OnDynPanel.Text = LibraryDataTable[index][INDEX_DYNAMICS].ToStringBypass(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_DYN_CH_SEL);
                dgvDynamics[3, 14].Value = LibraryDataTable[index][INDEX_DYNAMICS].ToStringBypass(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP2_CH_SEL);
            }
            else
            {
                labelRowBypass_OnDynPanel.Text = "-";
                dgvDynamics[3, 14].Value = "-";
            }
            labelRowPeakRMS_OnDynPanel.Text = LibraryDataTable[index][INDEX_DYNAMICS].ToStringInList("Peak/RMS", DataConst.ParameD6_2List, INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_PEAK_RMS);
            // The curves are computed from the same entry whose values were just written as text.
            MakeGraphDataDynamics(index);
        }

        /// <summary>
        /// Refreshes only the bypass fields. When entries 0 and 1 are both StereoOutCh, it uses
        /// entry 1; otherwise it shows "-", so a format mismatch between the two blanks both
        /// fields. LibraryDataTable must hold at least two entries.
        /// </summary>
        private void ReshowBypass()
        {
            if (LibraryDataTable[0][INDEX_DYNAMICS].FormatID == FormatID.StereoOutCh
                && LibraryDataTable[1][INDEX_DYNAMICS].FormatID == FormatID.StereoOutCh)
            {

                labelRowBypass_OnDynPanel.Text = LibraryDataTable[1][INDEX_DYNAMICS].ToStringBypass(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_DYN_CH_SEL);
                dgvDynamics[3, 14].Value = LibraryDataTable[1][INDEX_DYNAMICS].ToStringBypass(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, LibraryData.OFFSET_COMP2_CH_SEL);
            }
            else
            {
                labelRowBypass_OnDynPanel.Text = "-";
                dgvDynamics[3, 14].Value = "-";
            }
        }

        /// <summary>
        /// カーブグラフを作成する
        /// </summary>
        /// <param name="index"></param>
        private void MakeGraphDataDynamics(int index)
        {
            // Counts are reset first; the out arguments of the LibraryGraph calls below then
            // replace both the arrays and the counts.
            pointCountDynamics = 0;
            pointsDynamics = new LibraryGraph.GST_POINT[1000];
            pointCountComp2 = 0;
            pointsComp2 = new LibraryGraph.GST_POINT[1000];

            // Comp1 parameters are packed into the structure LibraryGraph expects; the GE
            // parameters go into a separate structure that is passed with it.
            LibraryGraph.GST_DYNA_COMP_PARAMETER cmp = new LibraryGraph.GST_DYNA_COMP_PARAMETER();
            // Values come from entry 0 of AudioControlDataTable and are passed raw, without the
            // DataConst text mapping used for display.
            cmp.cThreshold = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP1_THRESHOLD];
            cmp.cRatio = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP1_RATIO];
            cmp.cRelease = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP1_RELEASE];
            cmp.cAttack = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP1_ATTACK];
            cmp.cKnee = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP1_KNEE];
            cmp.cMakeUpGain = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP1_MAKE_UP_GAIN];
            // The reserved field is not read from the library data and is set to zero.
            cmp.cReserve = 0;
            cmp.stCompOn = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP1_COMP1_ON];

            LibraryGraph.GST_DYNA_GE_PARAMETER ge = new LibraryGraph.GST_DYNA_GE_PARAMETER();
            ge.cThreshold = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_GE_THRESHOLD];
            ge.cRatio = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_GE_RATIO];
            ge.cHysterisys = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_GE_HYSTERISYS];
            ge.cRange = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_GE_RANGE];
            ge.cRelease = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_GE_RELEASE];
            ge.cAttack = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_GE_ATTACK];
            ge.cHoldTime = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_GE_HOLDTIME];
            ge.stGeOn = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_GE_ON];

            // A single call builds the main curve from both the Comp1 and GE parameters, at the
            // large graph size.
            LibraryGraph.GE_ERROR err = LibraryGraph.g_ch_get_calculate_dyna_graph(cmp, ge, LibraryGraph.GE_DYNA_GRAPH_SIZE.DYNA_GRAPH_SIZE_LARGE, out pointsDynamics, out pointCountDynamics);
            // On error the method shows a message and stops before any drawing, so both picture
            // boxes keep their previous images.
            if (err != LibraryGraph.GE_ERROR.GE_ERROR_NONE)
            {
                McMessageBox.Error(Resources.MSG_ERR_LIBRARY_DRAW_GRAPH, LOG_TITLE_LIBRARY);
                return;
            }

            // Comp2 is calculated on its own, into its own point table at the extra-large size,
            // and is drawn in its own picture box.
            LibraryGraph.GST_DYNA_COMP_PARAMETER cmp2 = new LibraryGraph.GST_DYNA_COMP_PARAMETER();
            cmp2.cThreshold = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP2_THRESHOLD];
            cmp2.cRatio = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP2_RATIO];
            cmp2.cRelease = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP2_RELEASE];
            cmp2.cAttack = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP2_ATTACK];
            cmp2.cKnee = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP2_KNEE];
            cmp2.cMakeUpGain = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP2_MAKE_UP_GAIN];
            cmp2.cReserve = 0;
            cmp2.stCompOn = LibraryDataTable[index][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP2_COMP2_ON];

            err = LibraryGraph.g_ch_get_calculate_comp2_graph(cmp2, LibraryGraph.GE_COMP2_GRAPH_SIZE.COMP2_GRAPH_SIZE_EXTLARGE, out pointsComp2, out pointCountComp2);
            // A Comp2 failure also skips redrawing the main curve, even though its points were
            // already computed above.
            if (err != LibraryGraph.GE_ERROR.GE_ERROR_NONE)
            {
                McMessageBox.Error(Resources.MSG_ERR_LIBRARY_DRAW_GRAPH, LOG_TITLE_LIBRARY);
                return;
            }
            //カーブグラフの描画
            DrawGraphDynamics(index, dynamicsPictureBox);
            //Comp2カーブグラフの描画
            DrawGraphComp2(index, comp2PictureBox);
        }
        /// <summary>
        /// EQカーブグラフの作成
        /// </summary>
        /// <param name="index"></param>
        private void DrawGraphEQAndFilter(int index, PictureBox pictureBox)
        {
            // The old bitmap is disposed before a new one is made, so repeated redraws do not pile
            // up images. The property is set to null right after, so the control drops its
            // reference to the disposed bitmap.
            if (pictureBox.Image != null)
            {
                pictureBox.Image.Dispose();
                pictureBox.Image = null;
            }
            // Drawing goes into an off-screen bitmap the size of the control, and the bitmap is
            // assigned to Image only after the Graphics is disposed.
            Bitmap tempPcturebox = new Bitmap(pictureBox.Width, pictureBox.Height);
            Graphics g = Graphics.FromImage(tempPcturebox);

            //チャンネルEQのオン・オフを取得
            int channelEqOn = LibraryDataTable[index][INDEX_EQ].AudioControlDataTable[0][LibraryData.OFFSET_EQ_ON] & 0x0001;

            // Bit 0 of each filter type value decides whether that filter counts as active; if
            // either one is active, the filter curve uses the filter colour.
            int bitFilterCH1Type = LibraryDataTable[index][INDEX_EQ].AudioControlDataTable[0][LibraryData.OFFSET_FILTER1_TYPE] & 0x01;
            int bitFilterCH2Type = LibraryDataTable[index][INDEX_EQ].AudioControlDataTable[0][LibraryData.OFFSET_FILTER2_TYPE] & 0x01;
            Color eqGraphColor = channelEqOn == 0 ? graphOffColor : graphEQColor;
            Color filterGraphColor = (bitFilterCH1Type == 1) || (bitFilterCH2Type == 1) ? graphFilterColor : graphOffColor;
            //EQ、フィルタのどちらかがオンの場合は上レイヤに、それ以外は下レイヤに表示する
            if (channelEqOn == 0 && (bitFilterCH1Type == 1 || bitFilterCH2Type == 1))
            {
                //フィルタレイヤが上、EQレイヤが下
                DrawGraphWithPointsTable(g, eqGraphColor, pointCountEQ, pointsEQ);
                // The filter curve is drawn second, so it lies over the EQ curve; this happens
                // only when EQ is off and at least one filter is active.
                DrawGraphWithPointsTable(g, filterGraphColor, pointCountFilter, pointsFilter);
            }
            else
            {
                //EQレイヤが上、フィルタレイヤが下
                DrawGraphWithPointsTable(g, filterGraphColor, pointCountFilter, pointsFilter);
                // In every other case the EQ curve is drawn last and sits on top; for example,
                // with EQ on and both filters active, the filter curve is underneath.
                DrawGraphWithPointsTable(g, eqGraphColor, pointCountEQ, pointsEQ);
            }
            g.Dispose();
            pictureBox.Image = tempPcturebox;
        }
        /// <summary>
        /// EQ、Filterのグラフを描画する
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="penColor"></param>
        /// <param name="pointsTable"></param>
        /// <param name="pointCount"></param>
        private void DrawGraphWithPointsTable(Graphics graphics, Color penColor, int pointCount, LibraryGraph.GST_POINT[] pointsTable)
        {
            // Fewer than two points make no segment, so nothing is drawn for that table.
            if (pointCount >= 2)
            {
                Pen pen = new Pen(penColor, 1);
                // Every y coordinate is moved down by 6 pixels; x is used as calculated.
                int offset = 6;

                // Consecutive points are joined, so N points give N-1 line segments; for example,
                // 4 points draw 3 lines.
                for (int i = 0; i < pointCount - 1; i++)
                {
                    graphics.DrawLine(pen, pointsTable[i].s_x,       pointsTable[i].s_y     + offset,
                                           pointsTable[i + 1].s_x,   pointsTable[i + 1].s_y + offset);
                }
                //ペンの解放
                pen.Dispose();
            }
        }
        /// <summary>
        /// ダイナミクスカーブグラフの作成
        /// </summary>
        /// <param name="sourceTableIndex"></param>
        private void DrawGraphDynamics(int sourceTableIndex, PictureBox pictureBox)
        {
            // Follows the same image replacement sequence as DrawGraphEQAndFilter.
            if (pictureBox.Image != null)
            {
                //以前のグラフイメージの解放
                pictureBox.Image.Dispose();
                pictureBox.Image = null;
            }
            Bitmap tempPcturebox = new Bitmap(pictureBox.Width, pictureBox.Height);
            Graphics g = Graphics.FromImage(tempPcturebox);

            // Uses the point table stored by the last successful MakeGraphDataDynamics call; with
            // fewer than two points, an empty bitmap is shown.
            if (pointCountDynamics >= 2)
            {
                //Penの作成
                Pen pen = new Pen(graphDynamicsColor, 1);

                //グラフの初期化
                int offsetLeft = 1;
                // Both offsets are one pixel: offsetLeft is added to x and offsetRight is added to
                // y.
                int offsetRight = 1;
                //ダイナミクスのオンを判定
                if ((LibraryDataTable[sourceTableIndex][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_DYNA_ON] & 0x0001) == 0)
                {
                    // When bit 0 of the dynamics on value is clear, the curve is drawn in the off
                    // colour.
                    pen = new Pen(graphOffColor, 1);
                }
                // Joins each pair of neighbouring points with a straight line, shifted by the
                // offsets above.
                for (int i = 0; i < pointCountDynamics - 1; i++)
                {
                    //直線描画
                    g.DrawLine(pen, pointsDynamics[i].s_x     + offsetLeft,
                                    pointsDynamics[i].s_y     + offsetRight,
                                    pointsDynamics[i + 1].s_x + offsetLeft,
                                    pointsDynamics[i + 1].s_y + offsetRight);
                }
                //ペンの解放
                pen.Dispose();
            }
            // The bitmap is assigned even when nothing was drawn, which clears the previous curve.
            g.Dispose();
            //ピクチャーボックスに反映
            pictureBox.Image = tempPcturebox;
        }
        /// <summary>
        /// Comp2カーブグラフの作成
        /// </summary>
        /// <param name="sourceTableIndex"></param>
        private void DrawGraphComp2(int sourceTableIndex, PictureBox pictureBox)
        {
            if (pictureBox.Image != null)
            {
                //以前のグラフイメージの解放
                pictureBox.Image.Dispose();
                pictureBox.Image = null;
            }
            Bitmap tempPcturebox = new Bitmap(pictureBox.Width, pictureBox.Height);
            Graphics g = Graphics.FromImage(tempPcturebox);

            // Reads the Comp2 table filled by MakeGraphDataDynamics; unlike the main curve, no
            // pixel offset is added.
            if (pointCountComp2 >= 2)
            {
                //Penの作成
                Pen pen = new Pen(graphComp2Color, 1);
                //ダイナミクス、Comp2のどちらかがオフの場合はグレー
                if ((LibraryDataTable[sourceTableIndex][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_DYNA_ON] & 0x0001) == 0
                        || (LibraryDataTable[sourceTableIndex][INDEX_DYNAMICS].AudioControlDataTable[0][LibraryData.OFFSET_COMP2_COMP2_ON] & 0x0001) == 0)
                {
                    // The off colour is used if either the dynamics block or Comp2 itself is off,
                    // judged by bit 0 of each value.
                    pen = new Pen(graphOffColor, 1);
                }

                for (int i = 0; i < pointCountComp2 - 1; i++)
                {
                    //直線描画
                    g.DrawLine(pen, pointsComp2[i].s_x,     pointsComp2[i].s_y,
                                    pointsComp2[i + 1].s_x, pointsComp2[i + 1].s_y);
                }
                //ペンの解放
                pen.Dispose();
            }
            // Whether or not it is empty, the new bitmap replaces the old image.
            g.Dispose();
            //ピクチャーボックスに反映
            pictureBox.Image = tempPcturebox;

        }
        #endregion

        #region private event

        /// <summary>
        /// This handler is empty because the curves reach the screen through the Image property set
        /// by the draw methods.
        /// </summary>
        private void dynamicsPictureBox_Paint(object sender, PaintEventArgs e)
        {
            //描画イベント

        }

        /// <summary>
        /// Empty for the same reason as dynamicsPictureBox_Paint.
        /// </summary>
        private void comp2PictureBox_Paint(object sender, PaintEventArgs e)
        {
            //描画イベント
        }
        #endregion

    }
}
