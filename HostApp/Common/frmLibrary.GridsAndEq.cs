/*
 * Lays out the Dynamics and Path grids of the library dialog, builds the Path panel's apply
 * checkboxes and keeps them in step with the apply button, and fills the EQ grid and its response
 * graph for one library entry. Each init method sizes a grid from its width and height tables,
 * then places thin labels over it as bold separator lines and as merged-cell overlays, at offsets
 * that are multiples of the fixed row height. InitPathPanel creates checkBoxTable[INDEX_PATH] and
 * then calls InitPathDataGridView, which needs the first checkbox to place the grid. The two
 * CheckedChanged handlers share checkBoxTable, with slot 0 as apply-all and the other slots per
 * row. SetShowingEQDataToDataGridView writes the display strings first, then
 * MakeGraphDataEQAndFilter reads values from the entry's first audio control table, computes the
 * EQ and filter curves and draws them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using MixingConsole.Common;
using static MixingConsole.Common.Utiles;
using MixingConsole.Controls;
using MixingConsole.FrameWork;
using MixingConsole.SetupApp;
using MixingConsole.Common.Properties;

namespace MixingConsole.HostApp.Common
{
	public   partial class frmLibrary : ApplicationDialog
	{
		#region メソッド

		/// <summary>
		/// DynamicsグリッドVIewの初期化メソッド
		/// </summary>
		private void InitDynamicsDataGridView()
		{
			// All Hardcode!  (´・ω・｀)

			ExDataGridViewTextBoxColumn[] tmpExCols = AryNewer<ExDataGridViewTextBoxColumn>.NewArray(dynamicsColumnWidthTable.Length);
			// Clearing before AddRange lets this run again without duplicating columns; there is
			// one column per entry of dynamicsColumnWidthTable.
			dgvDynamics.Columns.Clear();
			dgvDynamics.Columns.AddRange(tmpExCols);

			// Row 0 also receives column headers in the next loop, so cell [0,0] is written twice
			// and ends up holding dynamicsRowHeaderTable[0].
			DataGridViewRow[] dgvRows = AryNewer<DataGridViewRow>.NewArray(dynamicsRowHeaderTable.Length);
			dgvDynamics.Rows.Clear();
			dgvDynamics.Rows.AddRange(dgvRows);

			// The summed width sizes the control to fit its columns; dynamicsColumnHeaderTable
			// needs at least as many entries as there are columns.
			int tableWidth = 0;
			for (int i = 0; i < dgvDynamics.ColumnCount; i++)
			{
				tableWidth += dynamicsColumnWidthTable[i];
				dgvDynamics.Columns[i].Width = dynamicsColumnWidthTable[i];
				dgvDynamics[i, 0].Value = dynamicsColumnHeaderTable[i];
			}

			int tableHeight = 0;
			// All overlay Y positions below are multiples of this height, e.g. row 11 starts 11 *
			// 16 = 176 pixels below the grid top.
			const int DGV_ROW_HEIGHT = 16;
			for (int i = 0; i < dgvDynamics.RowCount; i++)
			{
				tableHeight += DGV_ROW_HEIGHT;
				dgvDynamics.Rows[i].Height = DGV_ROW_HEIGHT;
				dgvDynamics[0, i].Value = dynamicsRowHeaderTable[i];
			}

			dgvDynamics.Location = new Point(9, 28);
			dgvDynamics.Size = new Size(tableWidth + 3, tableHeight + 3);

			// A one-pixel-high label across the whole table, placed at the bottom of the header
			// row, acts as a bold horizontal line.
			this.labelDynBoldLineToko.Size = new System.Drawing.Size(tableWidth + 3, 1);
			this.labelDynBoldLineToko.Location = new Point(dgvDynamics.Location.X, dgvDynamics.Location.Y + DGV_ROW_HEIGHT);

			// A one-pixel-wide label at the right edge of column 0 separates the row headers from
			// the data.
			this.labelDynBoldLineTate.Size = new System.Drawing.Size(1, tableHeight + 3);
			this.labelDynBoldLineTate.Location = new Point(dgvDynamics.Location.X + dynamicsColumnWidthTable[0], dgvDynamics.Location.Y);

			// Combined width of columns 1 to 3; each overlay is inset 4 pixels and 6 pixels
			// narrower, so the three cells look like one merged cell.
			int dynLabelLeftPoint = dynamicsColumnWidthTable[1] + dynamicsColumnWidthTable[2] + dynamicsColumnWidthTable[3];

			labelRowTotalOnOff_OnDynPanel.BorderStyle = BorderStyle.None;
			// One pixel shorter than the row and shifted 2 pixels down, this sits inside row 1.
			labelRowTotalOnOff_OnDynPanel.Size = new Size(dynLabelLeftPoint - 6, dgvDynamics.Rows[1].Height - 1);
			labelRowTotalOnOff_OnDynPanel.Location = new Point(dgvDynamics.Location.X + dynamicsColumnWidthTable[0] + 4, dgvDynamics.Location.Y + DGV_ROW_HEIGHT + 2);

			labelRowPeakRMS_OnDynPanel.BorderStyle = BorderStyle.None;
			// Row 15 starts 15 * 16 = 240 pixels down; indexing Rows[15] requires at least 16
			// rows.
			labelRowPeakRMS_OnDynPanel.Size = new Size(dynLabelLeftPoint - 6, dgvDynamics.Rows[15].Height - 1);
			labelRowPeakRMS_OnDynPanel.Location = new Point(dgvDynamics.Location.X + dynamicsColumnWidthTable[0] + 4, dgvDynamics.Location.Y + 15 * DGV_ROW_HEIGHT + 2);

			// Rows 11 to 14 merge only columns 1 and 2.
			dynLabelLeftPoint = dynamicsColumnWidthTable[1] + dynamicsColumnWidthTable[2];

			labelRowMakeGain_OnDynPanel.BorderStyle = BorderStyle.None;
			// Rows 11 to 14 all take their height from Rows[11], which matches the others since
			// every row is 16.
			labelRowMakeGain_OnDynPanel.Size = new Size(dynLabelLeftPoint - 6, dgvDynamics.Rows[11].Height - 1);
			labelRowMakeGain_OnDynPanel.Location = new Point(dgvDynamics.Location.X + dynamicsColumnWidthTable[0] + 4, dgvDynamics.Location.Y + 11 * DGV_ROW_HEIGHT + 2);

			labelRowSideHPF_OnDynPanel.BorderStyle = BorderStyle.None;
			labelRowSideHPF_OnDynPanel.Size = new Size(dynLabelLeftPoint - 6, dgvDynamics.Rows[11].Height - 1);
			labelRowSideHPF_OnDynPanel.Location = new Point(dgvDynamics.Location.X + dynamicsColumnWidthTable[0] + 4, dgvDynamics.Location.Y + 12 * DGV_ROW_HEIGHT + 2);

			labelRowSideLPF_OnDynPanel.BorderStyle = BorderStyle.None;
			labelRowSideLPF_OnDynPanel.Size = new Size(dynLabelLeftPoint - 6, dgvDynamics.Rows[11].Height - 1);
			labelRowSideLPF_OnDynPanel.Location = new Point(dgvDynamics.Location.X + dynamicsColumnWidthTable[0] + 4, dgvDynamics.Location.Y + 13 * DGV_ROW_HEIGHT + 2);

			labelRowBypass_OnDynPanel.BorderStyle = BorderStyle.None;
			labelRowBypass_OnDynPanel.Size = new Size(dynLabelLeftPoint - 6, dgvDynamics.Rows[11].Height - 1);
			labelRowBypass_OnDynPanel.Location = new Point(dgvDynamics.Location.X + dynamicsColumnWidthTable[0] + 4, dgvDynamics.Location.Y + 14 * DGV_ROW_HEIGHT + 2);
		}

		/// <summary>
		/// pathパネルの初期化メソッド
		/// </summary>
		private void InitPathPanel()
		{
			//パスパネルのチェックボックスは設計しないでハードコーディングで生成してしまう

			int pos_x = 40;

			// One extra slot: index 0 is the apply-all box and indexes 1 to n are one per path row
			// header.
			checkBoxTable[INDEX_PATH] = new CheckBox[pathRowHeaderTable.Length + 1];
			for (int i = 0; i < checkBoxTable[INDEX_PATH].Length; ++i)
			{
				checkBoxTable[INDEX_PATH][i] = new CheckBox();
				panelPath.Controls.Add(checkBoxTable[INDEX_PATH][i]);
			}

			// Checked is set before the handler is attached, so no handler runs during setup.
			checkBoxTable[INDEX_PATH][0].AutoSize = true;
			checkBoxTable[INDEX_PATH][0].Location = new System.Drawing.Point(pos_x, 12);
			checkBoxTable[INDEX_PATH][0].Name = "ApplyAllCheckBoxOnPathPanel";
			checkBoxTable[INDEX_PATH][0].Size = new System.Drawing.Size(40, 16);
			checkBoxTable[INDEX_PATH][0].TabIndex = 4;
			checkBoxTable[INDEX_PATH][0].Text = TEXT_APPLY_ALL;
			checkBoxTable[INDEX_PATH][0].UseVisualStyleBackColor = true;
			checkBoxTable[INDEX_PATH][0].Checked = true;
			checkBoxTable[INDEX_PATH][0].CheckedChanged += new EventHandler(this.checkBoxApplyAll_CheckedChanged);
			
			// The first per-row box sits one row height below the apply-all box's height, and each
			// later box steps down one PATH_ROW_HEIGHT.
			int pos_y = checkBoxTable[INDEX_PATH][0].Height + PATH_ROW_HEIGHT;
			for (int i = 1; i < checkBoxTable[INDEX_PATH].Length; ++i)
			{
				checkBoxTable[INDEX_PATH][i].AutoSize = true;
				checkBoxTable[INDEX_PATH][i].Location = new System.Drawing.Point(pos_x, pos_y);
				// The name contains "Path", which the handlers use to pick INDEX_PATH.
				checkBoxTable[INDEX_PATH][i].Name = "ApplyllCheckBoxOnPathPanel" + i;
				checkBoxTable[INDEX_PATH][i].Size = new System.Drawing.Size(40, 16);
				checkBoxTable[INDEX_PATH][i].TabIndex = 4 + i;
				checkBoxTable[INDEX_PATH][i].Text = TEXT_APPLY;
				checkBoxTable[INDEX_PATH][i].UseVisualStyleBackColor = true;
				checkBoxTable[INDEX_PATH][i].Checked = true;
				checkBoxTable[INDEX_PATH][i].CheckedChanged += new EventHandler(this.checkBoxApply_CheckedChanged);
				pos_y += PATH_ROW_HEIGHT;
			}

			// Must follow checkbox creation, because the grid's Y position reads
			// checkBoxTable[INDEX_PATH][0].
			InitPathDataGridView();
		}

		private void InitPathDataGridView()
		{
			// Fixed column count, and every column gets PATH_COLUMN_WIDTH.
			ExDataGridViewTextBoxColumn[] tmpExCols = AryNewer<ExDataGridViewTextBoxColumn>.NewArray(PATH_COLUMN_NUMBER);
			dgvPath.Columns.Clear();
			dgvPath.Columns.AddRange(tmpExCols);

			DataGridViewRow[] dgvRows = AryNewer<DataGridViewRow>.NewArray(pathRowHeaderTable.Length);
			dgvPath.Rows.Clear();
			dgvPath.Rows.AddRange(dgvRows);

			int _width = 0;
			for (int i = 0; i < dgvPath.ColumnCount; i++)
			{
				_width += PATH_COLUMN_WIDTH;
				dgvPath.Columns[i].Width = PATH_COLUMN_WIDTH;
			}

			int _height = 0;
			for (int i = 0; i < dgvPath.RowCount; i++)
			{
				_height += PATH_ROW_HEIGHT;
				dgvPath.Rows[i].Height = PATH_ROW_HEIGHT;
				// Only column 0 gets text here; the other cells are filled elsewhere.
				dgvPath[0, i].Value = pathRowHeaderTable[i];
			}

			// Anchored to the apply-all box: one row below it, less 8 pixels.
			dgvPath.Location = new Point(100, checkBoxTable[INDEX_PATH][0].Location.Y + PATH_ROW_HEIGHT - 8);
			dgvPath.Size = new System.Drawing.Size(_width + 3, _height + 3);
			
			labelPathBoldLineTate.Size = new System.Drawing.Size(1, _height + 2);
			labelPathBoldLineTate.Location = new Point(dgvPath.Location.X + PATH_COLUMN_WIDTH, dgvPath.Location.Y);

			// A fixed 122-pixel overlay merges columns 1 and 2 of row 0.
			labelRow0_Column1_2_OnPathPanel.BorderStyle = BorderStyle.None;
			labelRow0_Column1_2_OnPathPanel.Size = new Size(122, dgvPath.Rows[0].Height - 1);
			labelRow0_Column1_2_OnPathPanel.Location = new Point(dgvPath.Location.X + PATH_COLUMN_WIDTH + 4, dgvPath.Location.Y + 2);

			// Row 2 gets no overlay, so its cells show normally.
			labelRow2_Column1_2_OnPathPanel.Visible = false;

			labelRow3_Column1_2_OnPathPanel.BorderStyle = BorderStyle.None;
			labelRow3_Column1_2_OnPathPanel.Size = new Size(122, dgvPath.Rows[3].Height - 1);
			// Row 3 starts PATH_ROW_HEIGHT * 3 below the grid top, plus the 2-pixel inset.
			labelRow3_Column1_2_OnPathPanel.Location = new Point(dgvPath.Location.X + PATH_COLUMN_WIDTH + 4, dgvPath.Location.Y + PATH_ROW_HEIGHT * 3 + 2);
		}

		/// <summary>
		/// Acts only when apply-all becomes checked; unchecking it leaves the per-row boxes
		/// unchanged.
		/// </summary>
		private void checkBoxApplyAll_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = sender as CheckBox;

			if (null == checkBox)
			{
				return;
			}

			// If the shown panel's file data is invalid or applying is disabled, the controls are
			// disabled and nothing else changes.
			if (!validFileData[indexOfCurrentShowingPanel] || !enableApplyArray[indexOfCurrentShowingPanel])
			{
				SetDisableApplyButtonAndCheckBoxes(indexOfCurrentShowingPanel, false);
				return;
			}

			// The table is picked by a substring of the sender's name, tested in order "EQ",
			// "Dyn", "Path"; any other name returns with no change.
			int index = INDEX_EQ;
			if (checkBox.Name.IndexOf("EQ") != -1)
			{
				index = INDEX_EQ;
			}
			else if (checkBox.Name.IndexOf("Dyn") != -1)
			{
				index = INDEX_DYNAMICS;
			}
			else if (checkBox.Name.IndexOf("Path") != -1)
			{
				index = INDEX_PATH;
			}
			else
			{
				return;
			}

			if (true == checkBox.Checked)
			{
				// Each row box changed here fires checkBoxApply_CheckedChanged, which may set slot
				// 0 again, but it is already checked, so no loop follows.
				for (int i = 1; i < checkBoxTable[index].Length; i++)
				{
					if (false == checkBoxTable[index][i].Checked)
					{
						checkBoxTable[index][i].Checked = true;
					}
				}
				btnApplyToCh.Enabled = true;
			}
		}

		/// <summary>
		/// Keeps the apply-all box and the apply button consistent with the per-row boxes.
		/// </summary>
		private void checkBoxApply_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = sender as CheckBox;
			
			if (null == checkBox)
			{
				return;
			}

			if (!validFileData[indexOfCurrentShowingPanel] || !enableApplyArray[indexOfCurrentShowingPanel])
			{
				SetDisableApplyButtonAndCheckBoxes(indexOfCurrentShowingPanel, false);
				return;
			}

			int index = INDEX_EQ;
			if (checkBox.Name.IndexOf("EQ") != -1)
			{
				index = INDEX_EQ;
			}
			else if (checkBox.Name.IndexOf("Dyn") != -1)
			{
				index = INDEX_DYNAMICS;
			}
			else if (checkBox.Name.IndexOf("Path") != -1)
			{
				index = INDEX_PATH;
			}
			else
			{
				return;
			}

			if (true == checkBox.Checked)
			{
				btnApplyToCh.Enabled = true;
				int checkNumber = 0;
				for (int i = 1; i < checkBoxTable[index].Length; i++)
				{
					if (true == checkBoxTable[index][i].Checked)
					{
						checkNumber++;
					}
				}
				// Length - 1 is the number of per-row boxes, e.g. a length of 5 with all 4 rows
				// checked gives 4 >= 4, which checks apply-all.
				if (checkNumber >= checkBoxTable[index].Length - 1)
				{
					checkBoxTable[index][0].Checked = true;
				}
			}
			else
			{
				// Unchecking any row clears apply-all; that fires checkBoxApplyAll_CheckedChanged,
				// which does nothing on uncheck.
				checkBoxTable[index][0].Checked = false;

				int checkNumber = 0;
				for (int i = 1; i < checkBoxTable[index].Length; i++)
				{
					if (true == checkBoxTable[index][i].Checked)
					{
						checkNumber++;
					}
				}
				// With no row box left checked there is nothing to apply, so the button is
				// disabled.
				if (0 == checkNumber)
				{
					btnApplyToCh.Enabled = false;
				}
			}
		}

		#endregion

		/// <summary>
		/// Columns 1 to 4 hold EQ1 to EQ4, with rows 2, 3 and 4 for frequency, Q and gain and row 5
		/// for type; the loop assumes INDEX_EQ1 to INDEX_EQ4 are consecutive.
		/// </summary>
		public void SetShowingEQDataToDataGridView(int index)
		{
			this.labelEQ1_EQ4_OnOff.Text = LibraryDataTable[index][INDEX_EQ].ToStringEQOnOff(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY);

			int position_Column = 1;

			for(int i = INDEX_EQ1; i <= INDEX_EQ4;i++)
			{
				dgvEQ[position_Column, 2].Value = this.LibraryDataTable[index][INDEX_EQ].ToStringEQFreq(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, i);
				dgvEQ[position_Column, 3].Value = this.LibraryDataTable[index][INDEX_EQ].ToStringEQQ(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, i);
				dgvEQ[position_Column, 4].Value = this.LibraryDataTable[index][INDEX_EQ].ToStringEQGain(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, i);
				position_Column ++ ;
			}
			
			// Filter 1 uses column 5 and filter 2 uses column 6.
			int position_FilterColumn1 = 5; //EQの後、コラムの位置

			//EQ テーブルへのデータの設定
			dgvEQ[1, 5].Value = this.LibraryDataTable[index][INDEX_EQ].ToStringEQType(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, INDEX_EQ1);
			// Only EQ1 and EQ4 show a type; EQ2 and EQ3 show "-".
			dgvEQ[2, 5].Value = "-";
			dgvEQ[3 ,5].Value = "-";
			dgvEQ[4, 5].Value = this.LibraryDataTable[index][INDEX_EQ].ToStringEQType(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, INDEX_EQ4);

			// The filter columns have no gain, so row 4 is dashed.
			dgvEQ[5, 4].Value = "-";
			dgvEQ[6, 4].Value = "-";

			//FIL テーブルへのデータの設定
			dgvEQ[position_FilterColumn1 ,5].Value = this.LibraryDataTable[index][INDEX_EQ].ToStringFilterType(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, 0);
			dgvEQ[position_FilterColumn1 ,1].Value = this.LibraryDataTable[index][INDEX_EQ].ToStringFilterOnOff(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, 0);
			dgvEQ[position_FilterColumn1 ,2].Value = this.LibraryDataTable[index][INDEX_EQ].ToStringFilterFreq(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, 0);
			dgvEQ[position_FilterColumn1 ,3].Value = this.LibraryDataTable[index][INDEX_EQ].ToStringFilterQ(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, 0);

			// When filter 1 is the LFE type, every cell of the second filter column is dashed
			// instead of read.
			if(LibraryDataTable[index][INDEX_EQ].IsFilter1TypeLFE)
			{
				dgvEQ[position_FilterColumn1 + 1, 1].Value = "-";
				dgvEQ[position_FilterColumn1 + 1, 2].Value = "-";
				dgvEQ[position_FilterColumn1 + 1, 3].Value = "-";
				dgvEQ[position_FilterColumn1 + 1, 5].Value = "-";
			}
			else
			{
				dgvEQ[position_FilterColumn1 + 1 ,5].Value = this.LibraryDataTable[index][INDEX_EQ].ToStringFilterType(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, 1);
				dgvEQ[position_FilterColumn1 + 1 ,1].Value = this.LibraryDataTable[index][INDEX_EQ].ToStringFilterOnOff(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, 1);
				dgvEQ[position_FilterColumn1 + 1 ,2].Value = this.LibraryDataTable[index][INDEX_EQ].ToStringFilterFreq(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, 1);
				dgvEQ[position_FilterColumn1 + 1 ,3].Value = this.LibraryDataTable[index][INDEX_EQ].ToStringFilterQ(INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY, 1);
			}
			// The graph is rebuilt each time the grid is filled for a new entry.
			MakeGraphDataEQAndFilter(index);
		}


		private void MakeGraphDataEQAndFilter(int index)
		{	
			// Bands are indexed by i, so INDEX_EQ4 must be below COUNT_EQ; each band's fields sit
			// SIZE_EQ apart, e.g. band 2 frequency is at OFFSET_EQ_FREQ + 2 * SIZE_EQ.
			LibraryGraph.GST_EQ_PARAMETER[] targetEqParameters = new LibraryGraph.GST_EQ_PARAMETER[COUNT_EQ];

			for(int i = INDEX_EQ1; i <= INDEX_EQ4; i++)
			{
				int offset = i * LibraryData.SIZE_EQ;
				targetEqParameters[i].cEqFreq = LibraryDataTable[index][INDEX_EQ].AudioControlDataTable[0][LibraryData.OFFSET_EQ_FREQ + offset];
				targetEqParameters[i].cEqGain = LibraryDataTable[index][INDEX_EQ].AudioControlDataTable[0][LibraryData.OFFSET_EQ_GAIN + offset];
				targetEqParameters[i].cEqQ = LibraryDataTable[index][INDEX_EQ].AudioControlDataTable[0][LibraryData.OFFSET_EQ_Q + offset];
				targetEqParameters[i].stEqType = LibraryDataTable[index][INDEX_EQ].AudioControlDataTable[0][LibraryData.OFFSET_EQ_TYPE + offset];
			}
			
			// These fields are reset here, but the out arguments below replace them with the
			// library's results.
			this.pointCountEQ =0;
			this.pointsEQ = new LibraryGraph.GST_POINT[1000];
			this.eq_pointers = new LibraryGraph.GST_POINT[PATH_COLUMN_NUMBER];

			// The four bands are passed by position, with one graph requested at the large size.
			LibraryGraph.GE_ERROR lib_ret =  LibraryGraph.g_ch_get_calculate_eq_graph(targetEqParameters[0],
																				targetEqParameters[1],
																				targetEqParameters[2],
																				targetEqParameters[3],
																				LibraryGraph.GE_EQ_GRAPH_SIZE.EQ_GRAPH_SIZE_LARGE,
																				1, //graph_num,
																				out pointsEQ,
																				out pointCountEQ,
																				out eq_pointers);

			// On failure an error is shown and drawing is skipped; the filter curve is then not
			// computed, so pointsFilter keeps its earlier contents.
			if (LibraryGraph.GE_ERROR.GE_SUCCESS != lib_ret)
			{
				McMessageBox.Error(Resources.MSG_ERR_LIBRARY_DRAW_GRAPH, LOG_TITLE_LIBRARY);
				return;
			}
			
			LibraryGraph.GST_DSP_CONTROL_FIL[] parameters_For_Filter = new LibraryGraph.GST_DSP_CONTROL_FIL[COUNT_FILTER];

			// Two filters are read with stride SIZE_FILTER from filter 1's offsets, e.g. filter
			// 2's Q is at OFFSET_FILTER1_Q + SIZE_FILTER.
			for (int i = 0; i <= 1; ++i)
			{

				int offset = i * LibraryData.SIZE_FILTER;
				parameters_For_Filter[i].cFiltFreq = LibraryDataTable[index][INDEX_EQ].AudioControlDataTable[0][LibraryData.OFFSET_FILTER1_FREQ + offset];
				parameters_For_Filter[i].cFiltGain = LibraryDataTable[index][INDEX_EQ].AudioControlDataTable[0][LibraryData.OFFSET_FILTER1_GAIN + offset];
				parameters_For_Filter[i].cFiltQ = LibraryDataTable[index][INDEX_EQ].AudioControlDataTable[0][LibraryData.OFFSET_FILTER1_Q + offset];
				parameters_For_Filter[i].stFiltType = LibraryDataTable[index][INDEX_EQ].AudioControlDataTable[0][LibraryData.OFFSET_FILTER1_TYPE + offset];
			}


			this.pointCountFilter = 0;
			this.pointsFilter = new LibraryGraph.GST_POINT[1000];

			 // The filter curve is computed separately from the EQ curve, at the large size.
			 lib_ret = LibraryGraph.g_ch_get_calculate_filter_graph(parameters_For_Filter[0],
			                                                 parameters_For_Filter[1],
			                                                 LibraryGraph.GE_FILT_GRAPH_SIZE.FILT_GRAPH_SIZE_LARGE,
			                                                 1, out pointsFilter, out pointCountFilter);

			 if (LibraryGraph.GE_ERROR.GE_SUCCESS != lib_ret)
			 {
				 McMessageBox.Error(Resources.MSG_ERR_LIBRARY_DRAW_GRAPH, LOG_TITLE_LIBRARY);
				 return;
			 }

			// Drawing happens only after both curves succeed.
			DrawGraphEQAndFilter(index, this.eqFilterPictureBox);
		}
	}
}
