/*
 * Shows which audio taps a library's path data selects, switches between the EQ, dynamics and path
 * panels, and saves or opens library files. LibraryDataTable holds two slots per panel: slot 0 is
 * the fader data and slot 1 is the file data, and indexOfCurrentShowingType says which slot the
 * view shows. Opening a file runs ReadLibraryFife, then DeleteComment, then CheckReadData, and
 * replaces slot 1 only if all three succeed. Saving writes the shown slot, and when saving from
 * fader mode it also builds slot 1 from slot 0. The panel switch, save and open first store the
 * memo box into the slot being left, and after a switch or open LibraryData.CanApply compares the
 * two slots to set the apply button and check boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Controls;
using MixingConsole.Data;

using MixingConsole.FrameWork;

namespace MixingConsole.HostApp.Common
{
	/// <summary>ライブラリの設定を行う共通ウィンドウです。</summary>
	public partial class frmLibrary : ApplicationDialog
	{
		#region ===== 共用メソッド =====
		//Pathタブ
		//PATH/DIRECT OUTの有効データをライブラリから取得し表示設定するメソッド
		public void SetShowingPathDataToDataGridView(int index)
		{
			//定数
			Color nowColor = Color.Black;
			// Both fonts come from the grid's default cell font: fontRegural resets the tap cells
			// to normal weight and fontBold marks the selected tap.
			Font fontRegural = new Font(dgvPath.DefaultCellStyle.Font, FontStyle.Regular);
			Font fontBold = new Font(dgvPath.DefaultCellStyle.Font, FontStyle.Bold);

			// Row 0 columns 5, 6, 7 and 9 are not trim taps, so each call greys and empties them,
			// overwriting whatever an earlier library left there.
			dgvPath[5, 0].Style.BackColor = Color.Gray;
			dgvPath[5, 0].Value = "";
			dgvPath[6, 0].Style.BackColor = Color.Gray;
			dgvPath[6, 0].Value = "";
			dgvPath[7, 0].Style.BackColor = Color.Gray;
			dgvPath[7, 0].Value = "";
			dgvPath[9, 0].Style.BackColor = Color.Gray;
			dgvPath[9, 0].Value = "";

			// Every candidate label in row 0 is first reset to grey regular text, so after the
			// switch below only the tap read from the data stands out.
			labelRow0_Column1_2_OnPathPanel.Text = "Input";
			dgvPath[3, 0].Value = "Pre\nEffect";
			dgvPath[4, 0].Value = "Pre\nCut";
			dgvPath[8, 0].Value = "Post\nEffect";

			labelRow0_Column1_2_OnPathPanel.ForeColor = Color.Gray;
			dgvPath[3, 0].Style.ForeColor = Color.Gray;
			dgvPath[4, 0].Style.ForeColor = Color.Gray;
			dgvPath[8, 0].Style.ForeColor = Color.Gray;

			labelRow0_Column1_2_OnPathPanel.Font = new Font(labelRow0_Column1_2_OnPathPanel.Font, FontStyle.Regular);
			dgvPath[3, 0].Style.Font = fontRegural;
			dgvPath[4, 0].Style.Font = fontRegural;
			dgvPath[8, 0].Style.Font = fontRegural;

			// The trim meter source is the upper nibble of its byte: a byte of 0x2A gives (0x2A &
			// 0xf0) >> 4 = 2, which bolds the Pre Cut cell at column 4; results above 3 fall to
			// default and leave every tap grey.
			int intTrimSource = ((LibraryDataTable[index][INDEX_PATH].AudioControlDataTable[INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY][LibraryData.OFFSET_MT_TRIM_METER_SOURCE] & 0xf0) >> 4);
			switch (intTrimSource)
			{
				case 0:		//source_ > _INPUT:						// 0(output PathIN)	
					labelRow0_Column1_2_OnPathPanel.ForeColor = nowColor;
					labelRow0_Column1_2_OnPathPanel.Font = new Font(labelRow0_Column1_2_OnPathPanel.Font, FontStyle.Bold);
					break;
				case 1:		//source_ > _PRE_PATCH_EFFECT:			// 1(output Effect下)
					dgvPath[3, 0].Style.ForeColor = nowColor;
					dgvPath[3, 0].Style.Font = fontBold;
					break;
				case 2:		//source_ > _POST_PATCH_EFFECT:			// 2(output Cut下)
					dgvPath[4, 0].Style.ForeColor = nowColor;
					dgvPath[4, 0].Style.Font = fontBold;
					break;
				case 3:		//source_ > _POST_CUT_FADER:			// 3(PostCutFader出力) [3]POST CUT 
					dgvPath[8, 0].Style.ForeColor = nowColor;
					dgvPath[8, 0].Style.Font = fontBold;
					break;
				default:
					//non show 不明値は何もしない
					break;
			}

			//出力先がLCR/Surround/SMX5/Matrix系の場合はDirectOutを表示しない
			if (	(LibraryDataTable[index][INDEX_PATH].OutputFaderType == BusDspID.LCR)						//0x06
				||	(LibraryDataTable[index][INDEX_PATH].OutputFaderType == BusDspID.Surround)				//0x07
				||	(LibraryDataTable[index][INDEX_PATH].OutputFaderType == BusDspID.StereoMonoX5)			//0x08
				||	(LibraryDataTable[index][INDEX_PATH].OutputFaderType == BusDspID.StereoMatrix)			//0x01
				||	(LibraryDataTable[index][INDEX_PATH].OutputFaderType == BusDspID.MonoMatrix)			//0x02
				||	(LibraryDataTable[index][INDEX_PATH].OutputFaderType == BusDspID.MonoStereoX6))			//0x04
			{
				// For these output types rows 2 and 3, direct out and out mix, are blanked from
				// column 1 to the last column, and the row 3 label is emptied as well.
				for (int i = 1; i < dgvPath.ColumnCount; i++)
				{
					dgvPath[i, 2].Style.BackColor = Color.Gray;
					dgvPath[i, 2].Value = "";
					dgvPath[i, 3].Style.BackColor = Color.Gray;
					dgvPath[i, 3].Value = "";
				}
				labelRow3_Column1_2_OnPathPanel.BackColor = Color.Gray;
				labelRow3_Column1_2_OnPathPanel.Text = "";
			}
			else
			{

				// Otherwise row 2 takes its direct out labels from pathDirectOutTable by column
				// number, all grey and regular until the selection below bolds one.
				for (int i = 1; i < dgvPath.ColumnCount; i++)
				{
					dgvPath[i, 2].Style.BackColor = SystemColors.Window;
					dgvPath[i, 2].Style.ForeColor = Color.Gray;
					dgvPath[i, 2].Style.Font = fontRegural;
					dgvPath[i, 2].Value = pathDirectOutTable[(i)];

					// Columns 4 and 7 of row 3 have no out mix tap and stay greyed; columns 3, 5,
					// 6, 8 and 9 receive their labels right after the loop.
					if (i == 4 || i == 7)
					{
						dgvPath[i, 3].Style.BackColor = Color.Gray;
						dgvPath[i, 3].Value = "";
					}
					else
					{
						dgvPath[i, 3].Style.BackColor = SystemColors.Window;
						dgvPath[i, 3].Style.ForeColor = Color.Gray;
					}
				}

				labelRow3_Column1_2_OnPathPanel.ForeColor = Color.Gray;
				labelRow3_Column1_2_OnPathPanel.BackColor = SystemColors.Window;
				labelRow3_Column1_2_OnPathPanel.Font = new Font(labelRow3_Column1_2_OnPathPanel.Font, FontStyle.Regular);
				labelRow3_Column1_2_OnPathPanel.Text = "Input";
				dgvPath[3, 3].Value = "Pre\nEffect";
				dgvPath[5, 3].Value = "Pre Cut";
				dgvPath[6, 3].Value = "Post Cut";
				dgvPath[8, 3].Value = "Post\nEffect";
				dgvPath[9, 3].Value = "Post Pan";

				//Direct Out : libraryData.source_or_stock_	TrimFaderSource						// 0..8 = (off/1/2/3/4/5/6/7/8/)
				int intDirectOutStockIndex = LibraryDataTable[index][INDEX_PATH].AudioControlDataTable[INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY][LibraryData.OFFSET_MT_TRIM_DIRECT_OUT_SOURCE];
				// The stored value 0..8 maps to columns 1..9 of row 2, so 0 bolds column 1 and 8
				// bolds column 9; larger values highlight nothing.
				if (intDirectOutStockIndex <= 8)		//stockおかしな入力はせずに、表示もしない
				{
					dgvPath[intDirectOutStockIndex + 1, 2].Style.ForeColor = nowColor;
					dgvPath[intDirectOutStockIndex + 1, 2].Style.Font = fontBold;
				}
				//OUT MIX — QT102-01-01-045
				int intOutMixIndex = LibraryDataTable[index][INDEX_PATH].AudioControlDataTable[INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY][LibraryData.OFFSET_MT_TRIM_MT_OUT_PATH];
				// The out mix byte picks one of six row 3 taps: 0 selects the Input label, and
				// 1..5 select columns 3, 5, 6, 8 and 9 in that order; any other value leaves the
				// row grey.
				switch (intOutMixIndex)
				{
					case 0:		// 0(Input)
						labelRow3_Column1_2_OnPathPanel.ForeColor = nowColor;
						labelRow3_Column1_2_OnPathPanel.Font = new Font(labelRow3_Column1_2_OnPathPanel.Font, FontStyle.Bold);
						break;
					case 1:		// 1(Pre Effect)
						dgvPath[3, 3].Style.ForeColor = nowColor;
						dgvPath[3, 3].Style.Font = fontBold;
						break;
					case 2:		// 2(Pre Cut)
						dgvPath[5, 3].Style.ForeColor = nowColor;
						dgvPath[5, 3].Style.Font = fontBold;
						break;
					case 3:		// 3(Post Cut)
						dgvPath[6, 3].Style.ForeColor = nowColor;
						dgvPath[6, 3].Style.Font = fontBold;
						break;
					case 4:		// 4(Post Effect)
						dgvPath[8, 3].Style.ForeColor = nowColor;
						dgvPath[8, 3].Style.Font = fontBold;
						break;
					case 5:		// 5(Post Pan)
						dgvPath[9, 3].Style.ForeColor = nowColor;
						dgvPath[9, 3].Style.Font = fontBold;
						break;
					default:
						//non show 不明値は何もしない
						break;
				}
			}
			//TrimレベルMT-stock を表示（DirectOutに垂れて設定があってもなくても）
			SetShowingChannelDataToDataGridView(index, nowColor);
			return;
		}

		//チャンネルMT-stock を表示（DirectOutに垂れて設定があってもなくても）
		public void SetShowingChannelDataToDataGridView(int index, Color showColor)
		{
			//定数
			Font fontBold = new Font(dgvPath.DefaultCellStyle.Font, FontStyle.Bold);

			//header
			dgvPath[1, 1].Style.BackColor = Color.Gray;
			dgvPath[1, 1].Style.ForeColor = Color.White;
			dgvPath[1, 1].Value = "Trim";
			dgvPath[2, 1].Style.BackColor = Color.Gray;
			dgvPath[2, 1].Style.ForeColor = Color.White;
			dgvPath[2, 1].Value = "DLY/Φ";	//QT102-01-01-101

			//MT表示禁止条件：HPF/LPFから垂れ垂れ中
			bool validInputMT = false;
			// validInputMT is true only for the HPF_LPF fader type, and in that case the loop
			// below leaves out source 6.
			if (LibraryDataTable[index][INDEX_PATH].FaderType == FADER_TYPE.HPF_LPF_FADER)
			{
				validInputMT = true;
			}

			//MT表示禁止条件：Ch/St出力先タブを除外：ここから&LCR/SURROUND/SM-5だけ
			bool invalidOutChStMT = false;
			// invalidOutChStMT marks LCR, Surround and StereoMonoX5 outputs, which leave out
			// source 4 below; the matrix outputs that blank direct out in
			// SetShowingPathDataToDataGridView are not in this list.
			if (	(LibraryDataTable[index][INDEX_PATH].OutputFaderType == BusDspID.LCR)						//0x06
				||	(LibraryDataTable[index][INDEX_PATH].OutputFaderType == BusDspID.Surround)				//0x07
				||	(LibraryDataTable[index][INDEX_PATH].OutputFaderType == BusDspID.StereoMonoX5) )		//0x08
			{
				invalidOutChStMT = true;
			}
			
			//選択された入力の色を限定
			List<int> editOutputMTList = new List<int>();
			//元データにnoneをふくむ機能が同じ場合出力リストは？
			int[] PathMTModelIndex = new int[7];
			// Seven 4-bit sources are packed two per byte, upper nibble first, across four bytes,
			// and the EF7 byte supplies only its upper nibble; for example, an EF1/EF2 byte of
			// 0x31 yields sources 3 and 1.
			PathMTModelIndex[0] = ((LibraryDataTable[index][INDEX_PATH].AudioControlDataTable[INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY][LibraryData.OFFSET_MT_TRIM_EF1_EF2_SOURCE] & 0xf0) >> 4);
			PathMTModelIndex[1] = (LibraryDataTable[index][INDEX_PATH].AudioControlDataTable[INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY][LibraryData.OFFSET_MT_TRIM_EF1_EF2_SOURCE] & 0x0f);
			PathMTModelIndex[2] = ((LibraryDataTable[index][INDEX_PATH].AudioControlDataTable[INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY][LibraryData.OFFSET_MT_TRIM_EF3_EF4_SOURCE] & 0xf0) >> 4);
			PathMTModelIndex[3] = (LibraryDataTable[index][INDEX_PATH].AudioControlDataTable[INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY][LibraryData.OFFSET_MT_TRIM_EF3_EF4_SOURCE] & 0x0f);
			PathMTModelIndex[4] = ((LibraryDataTable[index][INDEX_PATH].AudioControlDataTable[INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY][LibraryData.OFFSET_MT_TRIM_EF5_EF6_SOURCE] & 0xf0) >> 4);
			PathMTModelIndex[5] = (LibraryDataTable[index][INDEX_PATH].AudioControlDataTable[INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY][LibraryData.OFFSET_MT_TRIM_EF5_EF6_SOURCE] & 0x0f);
			PathMTModelIndex[6] = ((LibraryDataTable[index][INDEX_PATH].AudioControlDataTable[INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY][LibraryData.OFFSET_MT_TRIM_EF7_SOURCE] & 0xf0) >> 4);
			// Each source is kept once, in first-seen order, so sources 2, 0, 2, 5, 0 give the
			// list 2, 0, 5; the suppressed values 6 and 4 never enter the list.
			foreach (int intEleSrcIndex in PathMTModelIndex)
			{
				//[PATH]Trim [PATH]TrimDelay の表示禁止
				//＊＊＊a.HPF LPF入力は表示しない＊＊＊
				if ((intEleSrcIndex == 6) && (validInputMT == true))
				{
				}
				//[PATH]Stereo MON taper 表示禁止
				//＊＊＊b.出力がLCR/SURROUND/SMX5だったら、Stereoは非表示にする＊＊＊(StereoはLch/Rchしか信号受けていないから)
				else if ((intEleSrcIndex == 4) && (invalidOutChStMT == true))
				{
				}
				//同一機能のMT-stockをリスト追加
				else if (!editOutputMTList.Contains(intEleSrcIndex))
				{
					editOutputMTList.Add(intEleSrcIndex);
				}
			}

			//MTソースの表示
			//set default into all cell
			for (int i = 3; i <  dgvPath.ColumnCount; i++)
			{
				// Row 1 is greyed and emptied from column 3 onward on each call, so columns left
				// unfilled below stay blank instead of showing an earlier library's sources.
				dgvPath[i, 1].Style.BackColor = Color.Gray;
				dgvPath[i, 1].Value = "";
			}

			//Input FaderModeによってスタートカラムを変更する
			int GUIaddress = 3;		//MT/"Trim"は3カラム目から
			// For PATCH_FADER the list is right-aligned so that its last entry lands in the last
			// column: with 10 columns and three sources, cells 7, 8 and 9 are filled. Other fader
			// types start at column 3.
			if (LibraryDataTable[index][INDEX_PATH].FaderType == FADER_TYPE.PATCH_FADER)
			{
				//select columnI
				GUIaddress = dgvPath.ColumnCount - editOutputMTList.Count;
			}

			for (int i = 0; i < editOutputMTList.Count; i++)
			{
					//set data into dgv
					dgvPath[GUIaddress, 1].Style.BackColor = SystemColors.Window;
					dgvPath[GUIaddress, 1].Style.ForeColor = showColor;
					dgvPath[GUIaddress, 1].Style.Font = fontBold;
					// Each filled cell shows the pathChannelTable label for its source number,
					// bold in showColor.
					dgvPath[GUIaddress, 1].Value = pathChannelTable[editOutputMTList[i]];
					GUIaddress++;
			}
			return;
		}

		#endregion

		#region ===== 基本イベント =====
		//baseパネルタブ切替のラジオボタン変更時イベント
		private void radioBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Nothing happens until panelTable holds panels, because the loop at the end indexes
			// it by the new panel number.
			if (panelTable == null || panelTable.Length == 0)
			{
				return;
			}
			RadioButton rb = sender as RadioButton;
			if (rb == null)
			{
				return;
			}
			// CheckedChanged fires both for the button being cleared and for the one being set,
			// and only the newly checked button is acted on.
			if (!rb.Checked)
			{
				return;
			}
			int newIndex = INDEX_EQ;
			// The target panel is chosen by whether the sender's text contains the EQ, Dynamics or
			// Path button text, tested in that order; text that matches none of them leaves
			// everything unchanged.
			if (rb.Text.IndexOf(rbtEQ.Text) != -1)
			{
				newIndex = INDEX_EQ;
			}
			else if (rb.Text.IndexOf(rbtDynamics.Text) != -1)
			{
				newIndex = INDEX_DYNAMICS;
			}
			else if (rb.Text.IndexOf(rbtPath.Text) != -1)
			{
				newIndex = INDEX_PATH;
			}
			else
			{
				return;			//undefind
			}
			// Reselecting the panel already shown returns here. Past this point the memo box is
			// written into the slot and panel being left, and this must happen before
			// indexOfCurrentShowingPanel and indexOfCurrentShowingType change below.
			if (indexOfCurrentShowingPanel == newIndex)
			{
				return;			//nochange
			}
			
			//元になった種別のコメント入力設定値を書き込み
			if (indexOfCurrentShowingType == 0)
			{
				//組み立て中データ作業用procEditAreaData（固定データ + Path込みChTable）[fader(0)]
				LibraryDataTable[0][indexOfCurrentShowingPanel].FileMemo = tbFileInfoMemo.Text.Trim();
			}
			else
			{
				//組み立て中データ作業用procEditAreaData（固定データ + Path込みChTable）[file(1)]
				LibraryDataTable[1][indexOfCurrentShowingPanel].FileMemo = tbFileInfoMemo.Text.Trim();
			}

			//型データ切替でデータの取得と表示
			if (validFileData[newIndex])
			{
				// With valid file data the view switches to slot 1, and CanApply compares the file
				// data with the fader data; a mismatch disables apply and the check boxes and
				// reports an error.
				indexOfCurrentShowingType = 1;

				//hardware data-file
				ShowFileInfomationInFile(newIndex);

				//【固定】表示中タブのapplyButton設定（check済みで、ボタンはdisableが初期状態）
				enableApplyArray[newIndex] = LibraryData.CanApply(LibraryDataTable[1][newIndex], LibraryDataTable[0][newIndex]);
				if (enableApplyArray[newIndex])
				{
					SetEnableApplyButtonAndCheckBoxes(newIndex);
				}
				else
				{
					SetDisableApplyButtonAndCheckBoxes(newIndex, false);
					McMessageBox.Error(MixingConsole.Common.Properties.Resources.MSG_ERR_LIBRARY_RESOUCE_UNMATCHED, LOG_TITLE_LIBRARY);
				}
			}
			else
			{
				// Without file data the panel shows slot 0, and apply stays off with every check
				// box disabled but checked.
				indexOfCurrentShowingType = 0;

				//fader data
				ShowFileInfomationInFader(newIndex);

				//【固定】applyButton+check→disable状態に
				btnApplyToCh.Enabled = false;
				foreach (CheckBox cb in checkBoxTable[newIndex])
				{
					cb.Enabled = false;
					cb.Checked = true;	//check状態も復活冗長
				}
			}

			//全てのタブを調整する
			for (int i = 0; i < panelTable.Length; i++)
			{
				// Only the chosen panel and its graph panel are made visible, and
				// indexOfCurrentShowingPanel changes here, after the old panel's memo has been
				// stored.
				if (i == newIndex)
				{
					//新しいパネルを表示
					panelTable[i].Visible = true;
					graphPanelTable[i].Visible = true;
					indexOfCurrentShowingPanel = newIndex;
				}
				else
				{
					panelTable[i].Visible = false;
					graphPanelTable[i].Visible = false;
				}
			}
			return;
		}

		//ファイル型情報入力（hard file）
		private void ShowFileInfomationInFile(int indexNewPanel)
		{
			// The caption adds slot 1's resource string, the grid shows the file name and dates
			// from that same slot, and the Preview label replaces the Library label; the memo
			// box's ReadOnly state is not touched here.
			this.Text = LOG_TITLE_LIBRARY + LibraryDataTable[1][indexNewPanel].GetResourceString();
			dgvFileInfomation[1,0].Value = LibraryDataTable[1][indexNewPanel].FilenameForShow;
			dgvFileInfomation[1,1].Value = LibraryDataTable[1][indexNewPanel].FileCreatedDateTime;
			dgvFileInfomation[1,2].Value = LibraryDataTable[1][indexNewPanel].FileLastUpdatedDateTime;

			tbFileInfoMemo.ForeColor = Color.Black;
			tbFileInfoMemo.BackColor = SystemColors.Window;
			tbFileInfoMemo.Text = LibraryDataTable[1][indexNewPanel].FileMemo;
			lblLibrary.Visible = false;
			lblPreview.Visible = true;
			return;
		}

		//フェーダ情報入力（free fader）
		private void ShowFileInfomationInFader(int indexNewPanel)
		{
			// Fader mode has no file, so the grid shows a placeholder name and dashes, and the
			// memo box is made editable and loaded from slot 0.
			this.Text = LOG_TITLE_LIBRARY;
			dgvFileInfomation[1,0].Value = "untitled";
			dgvFileInfomation[1,1].Value = "-";
			dgvFileInfomation[1,2].Value = "-";

			tbFileInfoMemo.ReadOnly = false;
			tbFileInfoMemo.ForeColor = Color.Black;
			tbFileInfoMemo.BackColor = SystemColors.Window;
			tbFileInfoMemo.Text = LibraryDataTable[0][indexNewPanel].FileMemo;
			lblLibrary.Visible = true;
			lblPreview.Visible = false;
			return;
		}

		//メモ欄で改行を入力させない
		private void tbFileInfoMemo_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Swallowing both carriage return and line feed keeps Enter and Ctrl+Enter from
			// putting line breaks into the memo.
			if ((e.KeyChar == '\n') || (e.KeyChar == '\r'))
			{
				e.Handled = true;
			}
		}
		#endregion

		#region ===== ButtonイベントSave/Open =====
		//Fileを保存
		private void btnFileSave_Click(object sender, EventArgs e)
		{
			//取得したファイルのみ
			//＊＊＊ファイルをStore(保存)するだけなので、ファイルからの反映は「なし」＊＊＊
			saveFileDialog1.InitialDirectory = UserConfig.Settings.LastCommonFileFullPath;
			// The title, default file name, extension and filter all come from tables indexed by
			// the shown panel, so each panel saves its own file type.
			saveFileDialog1.Title = "Library - Save library file(" + librayFileTypeTable[indexOfCurrentShowingPanel] + ")";
			//拡張子付の初期ファイル名
			saveFileDialog1.FileName = "newLibraryFile." + librayFileExtentionTable[indexOfCurrentShowingPanel];
			saveFileDialog1.Filter = librayFileFilterTable[indexOfCurrentShowingPanel];
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.OverwritePrompt = true;
			saveFileDialog1.CheckPathExists = true;
			if (saveFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return;				//Cancel
			}
			// The chosen folder is remembered as soon as the dialog is confirmed, even if the
			// write below fails; the memo is then stored so the slot being saved carries the
			// current memo text.
			UserConfig.Settings.LastCommonFileFullPath = System.IO.Path.GetDirectoryName(saveFileDialog1.FileName);

			//Fileライブラリ保存関連処理
			string strFullPathFileName = saveFileDialog1.FileName;

			//★★★前のライブラリ表示モードのメモ設定を取得しておく（装置と異なるので）★★★
			//<<< 組み立て中データ作業用procEditAreaData（固定データ + Path込みChTable）
			if (indexOfCurrentShowingType == 0)
			{
				//<<< 組み立て中データ作業用procEditAreaData（固定データ + Path込みChTable）[fader(0)]
				LibraryDataTable[0][indexOfCurrentShowingPanel].FileMemo = tbFileInfoMemo.Text.Trim();
			}
			else
			{
				//<<< 組み立て中データ作業用procEditAreaData（固定データ + Path込みChTable）[file(1)]
				LibraryDataTable[1][indexOfCurrentShowingPanel].FileMemo = tbFileInfoMemo.Text.Trim();
			}

			//ファイルに保存
			if (LibraryDataTable[indexOfCurrentShowingType][indexOfCurrentShowingPanel].SaveLibraryFile(indexOfCurrentShowingPanel, strFullPathFileName) == false)
			{
				//エラーログ
				string strMessage = MixingConsole.Common.Properties.Resources.MSG_ERR_LIBRARY_WRITE_FILE;
				// A failed write is logged and shown, and leaves the slots, flags and file info
				// untouched.
				poLogger.Error(LOG_TITLE_LIBRARY + strMessage);
				//エラーメッセージ
				McMessageBox.Error(strMessage, LOG_TITLE_LIBRARY);
				return;			//write error
			}

			//fader(0)表示中のSave（fader 0 -> file 1）時だけの処理
			if (indexOfCurrentShowingType == 0)
			{
				//ファイル設定（有効データ）に切り替えする
				LibraryDataTable[1][indexOfCurrentShowingPanel] = new LibraryData(LibraryDataTable[0][indexOfCurrentShowingPanel]);
				// After slot 1 is built from slot 0, the view moves to file mode and the panel is
				// marked valid and appliable without a CanApply check; then every check box is
				// ticked and enabled.
				indexOfCurrentShowingType = 1;
				validFileData[indexOfCurrentShowingPanel] = true;
				enableApplyArray[indexOfCurrentShowingPanel] = true;

				//【固定】全check+applyボタン有効状態に
				btnApplyToCh.Enabled = true;
				foreach (CheckBox cb in checkBoxTable[indexOfCurrentShowingPanel])
				{
					cb.Checked = true;
					cb.Enabled = true;
				}
			}

			//無条件でライブラリ情報を最新化・更新
			UpdateFileInfomation(LibraryDataTable[1][indexOfCurrentShowingPanel], strFullPathFileName);
			return;
		}

		//保存したファイルの情報を更新
		private void UpdateFileInfomation(LibraryData libraryData, string filenameFullPath)
		{
			string filenameOnly = "";
			// A backslash or a slash (the separator under mono) ends the folder part; with none
			// present the name stays empty and FilenameForShow is not updated. A name with no dot
			// also leaves FilenameForShow unchanged.
			int indexOfText = filenameFullPath.LastIndexOfAny(new char[] { '\\', '/' });
			if (indexOfText != -1)
			{
				filenameOnly = filenameFullPath.Substring(indexOfText+1);
			}

			// For C:\lib\eq01.leq the folder part is cut, leaving eq01.leq, and the last dot then
			// gives eq01; a name such as a.b.leq keeps a.b.
			indexOfText = filenameOnly.LastIndexOf('.');
			if (indexOfText != -1)
			{
				//ライブラリ一覧表示
				libraryData.FilenameForShow = filenameOnly.Substring(0, indexOfText);
			}

			//作成日時
			try
			{
				// Each timestamp is read on its own and formatted as year.month.day
				// hour:minute:second, and a failure sets "(unknown)" for that field only. The
				// refresh at the end reads slot 1 of the shown panel, not libraryData, so both
				// callers pass exactly that slot.
				libraryData.FileCreatedDateTime = System.IO.File.GetCreationTime(filenameFullPath).ToString("yyyy.MM.dd HH:mm:ss");
			}
			catch (Exception)
			{
				libraryData.FileCreatedDateTime = "(unknown)";
			}
			//最終更新日時
			try
			{
				libraryData.FileLastUpdatedDateTime = System.IO.File.GetLastWriteTime(filenameFullPath).ToString("yyyy.MM.dd HH:mm:ss");
			}
			catch (Exception)
			{
				libraryData.FileLastUpdatedDateTime = "(unknown)";
			}

			//情報更新
			ShowFileInfomationInFile(indexOfCurrentShowingPanel);
		}

		//Fileを開く
		private void btnFileOpen_Click(object sender, EventArgs e)
		{
			//取得したファイルのみ
			openFileDialog1.InitialDirectory = UserConfig.Settings.LastCommonFileFullPath;
			openFileDialog1.Title = "Library - Open library file(" + librayFileTypeTable[indexOfCurrentShowingPanel] + ")";
			//拡張子付の初期ファイル名
			openFileDialog1.FileName = "*." + librayFileExtentionTable[indexOfCurrentShowingPanel];
			openFileDialog1.Filter =  librayFileFilterTable[indexOfCurrentShowingPanel];
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.CheckPathExists = true;
			if (openFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return;				//Cancel
			}
			UserConfig.Settings.LastCommonFileFullPath = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);

			//fader表示中であればコメント入力設定値を書き込み
			//<<< 組み立て中データ作業用procEditAreaData（固定データ + Path込みChTable）[fader(0)]
			if (indexOfCurrentShowingType == 0)
			{
				// Only fader mode stores the memo box here; in file mode the box text is not
				// stored before a successful open replaces slot 1 and the display.
				LibraryDataTable[0][indexOfCurrentShowingPanel].FileMemo = tbFileInfoMemo.Text.Trim();
			}

			//Fileライブラリ読込関連処理
			string strFullPathFileName = openFileDialog1.FileName;

			//read file
			List<string> tmpAllReadDataList = new List<string>();
			// Reading, comment stripping and CheckReadData each return false on failure, and this
			// method then returns before changing any slot or flag, so a bad file leaves the
			// current view as it was.
			if (ReadLibraryFife(strFullPathFileName, out tmpAllReadDataList) == false)
			{
				//do nothing : error log and message box
				return;
			}

			//remove comments
			List<string> tmpValidReadDataList = new List<string>();
			if (DeleteComment(tmpAllReadDataList, out tmpValidReadDataList) == false)
			{
				//do nothing : error log and message box
				return;
			}

			//プロトコル単位で固定データを分けるが、割りこませるEQ/DynamicsのPATH単位のエレメントを解析して、各エレメント単位の設定値に分ける
			LibraryData tmpCheckedReadEditAreaData = new LibraryData();

			//具体化したエレメントまで解析してルール違反を出力
			if (CheckReadData(indexOfCurrentShowingPanel, tmpValidReadDataList, out tmpCheckedReadEditAreaData) == false)
			{
				//do nothing : error log and message box
				return;
			}

			//ファイル設定（有効データ）に切り替えする
			LibraryDataTable[1][indexOfCurrentShowingPanel] = tmpCheckedReadEditAreaData;
			// Slot 1 takes the checked data only after all three stages pass, and then the view
			// switches to file mode.
			indexOfCurrentShowingType = 1;
			validFileData[indexOfCurrentShowingPanel] = true;
			//ファイル情報を表示
			UpdateFileInfomation(LibraryDataTable[1][indexOfCurrentShowingPanel], strFullPathFileName);

			//立ち上げタブを描画
			if (indexOfCurrentShowingPanel == INDEX_EQ)
			{
				//EQ入力
				SetShowingEQDataToDataGridView(1);		//file mode
			}
			else if (indexOfCurrentShowingPanel == INDEX_DYNAMICS)
			{
				//DYNAMICS入力＋Bypass再更新
				SetShowingDynamicsDataToDataGridView(1);		//file mode
				// The argument 1 passed to each redraw selects slot 1, the data just loaded; the
				// dynamics panel also redraws its bypass state after its grid.
				ReshowBypass();
			}
			else if (indexOfCurrentShowingPanel == INDEX_PATH)
			{
				//PATH入力
				SetShowingPathDataToDataGridView(1);		//file mode
			}

			//【固定】表示中タブのapplyButton設定（check済みで、ボタンはdisableが初期状態）
			enableApplyArray[indexOfCurrentShowingPanel] = LibraryData.CanApply(LibraryDataTable[1][indexOfCurrentShowingPanel], LibraryDataTable[0][indexOfCurrentShowingPanel]);
			// As in the panel switch, CanApply decides whether the loaded file fits the fader
			// data; if it does not, apply and the check boxes are disabled and an error is shown,
			// but the file stays loaded.
			if (enableApplyArray[indexOfCurrentShowingPanel])
			{
				SetEnableApplyButtonAndCheckBoxes(indexOfCurrentShowingPanel);
			}
			else
			{
				SetDisableApplyButtonAndCheckBoxes(indexOfCurrentShowingPanel, false);
				McMessageBox.Error(MixingConsole.Common.Properties.Resources.MSG_ERR_LIBRARY_RESOUCE_UNMATCHED, LOG_TITLE_LIBRARY);
			}
			return;
		}

		//ボタン＋チェック/ボタンとcheckを有効
		private void SetEnableApplyButtonAndCheckBoxes(int indexOfCurrentShowingPanel)
		{
			int totalOfChecked = 0;
			// The parameter hides the field of the same name, so the panel passed in is used.
			// Starting at 1 skips entry 0, the Check All box, and apply is enabled only when at
			// least one other box is checked; every box is enabled either way.
			for (int i = 1; i < checkBoxTable[indexOfCurrentShowingPanel].Length; i++)
			{
				//"[0]Check All" は数えない
				if (checkBoxTable[indexOfCurrentShowingPanel][i].Checked)
				{
					totalOfChecked++;
				}
			}
			btnApplyToCh.Enabled = (totalOfChecked != 0);
			foreach (CheckBox cb in checkBoxTable[indexOfCurrentShowingPanel])
			{
				cb.Enabled = true;
			}
			return;
		}

		//ボタン＋チェック/ボタンとcheckをdisable
		private void SetDisableApplyButtonAndCheckBoxes(int indexOfCurrentShowingPanel, bool requestCheckBoxChecked)
		{
			// Apply and every box are disabled. When requestCheckBoxChecked is true each box is
			// also ticked; the callers here pass false, so the ticks stay as they were.
			btnApplyToCh.Enabled = false;
			foreach (CheckBox cb in checkBoxTable[indexOfCurrentShowingPanel])
			{
				if (requestCheckBoxChecked)
				{
					cb.Checked = true;
				}
				cb.Enabled = false;
			}
			return;
		}

		//EQ/Dynamicsファイル読込
		bool ReadLibraryFife(string filenameFullPath, out List<string> readLineDataList)
		{
			//reset
			FileInfo opLibFile = null;
			StreamReader srReadText = null;
			readLineDataList = new List<string>();
			try
			{
				opLibFile = new FileInfo(filenameFullPath);
				srReadText = opLibFile.OpenText();
				string tmpLine;
				// ReadLine returns null at end of file, and the do-while still adds that null, so
				// the list ends with a null entry that DeleteComment drops. Because of this, a
				// 98-line file reads fully with 99 entries, while a 99-line file reaches the limit
				// of 100 on its final null and fails.
				do
				{
					tmpLine = srReadText.ReadLine();
					readLineDataList.Add(tmpLine);
					//行追加終了
					if (readLineDataList.Count >= 100)		//一般的なライブラリサイズの20倍位残して対処
					{
						McMessageBox.Error(MixingConsole.Common.Properties.Resources.MSG_ERR_LIBRARY_READ_DATA, LOG_TITLE_LIBRARY);
						return false;
					}
				} while (tmpLine != null);	//EOF
				//complete read
				return true;
			}
			catch (Exception)
			{
				// Any exception while opening or reading goes through
				// ShowMessageBoxAfterErrorLogging and returns false, whereas the line-limit case
				// shows its box through McMessageBox directly.
				ShowMessageBoxAfterErrorLogging(MixingConsole.Common.Properties.Resources.MSG_ERR_LIBRARY_READ_FILE);
				//do not read
				return false;
			}
			finally
			{
				// The finally block closes the reader on every exit, including the early return at
				// the line limit.
				if (srReadText != null)
				{
					srReadText.Close();
				}
			}
		}

		//read forderコメントアウトを消す
		bool DeleteComment(List<string> readLineDataList, out List<string> validDataList)
		{
			// validDataList is created first, so callers get a non-null list even when this method
			// fails.
			validDataList = new List<string>();
			//読み込んだデータがnullか空データだったら反映なし
			if (readLineDataList == null || readLineDataList.Count == 0)
			{
				McMessageBox.Error(MixingConsole.Common.Properties.Resources.MSG_ERR_LIBRARY_READ_DATA, LOG_TITLE_LIBRARY);
				return false;	//do not make valid data
			}

			//消し取る行ごとのコメントを消す（//〇か空白）
			string tmpValidData;
			int indexOfCommentBegin;
			foreach (string line in readLineDataList)
			{
				tmpValidData = "";
				// Null and empty lines are dropped, while a line holding only spaces trims to ""
				// and is kept as an empty entry.
				if (line == null || line.Length == 0)
				{
				}
				else
				{
					//文字の切り取りはトリムから
					tmpValidData = line.Trim();


					//「//」で始まる行は除外する
					if (tmpValidData.StartsWith("//"))
					{
					}
					else
					{
						// A line that starts with "//" after trimming is dropped; otherwise the
						// text from the first "//" on is cut without trimming again, so "EQ 1 //
						// low" becomes "EQ 1 " with its trailing space.
						indexOfCommentBegin = tmpValidData.IndexOf("//");
						if (indexOfCommentBegin != -1)
						{
							tmpValidData = tmpValidData.Substring(0, indexOfCommentBegin);
						}

						validDataList.Add(tmpValidData);
					}
				}
			}
			// A file made of nothing but comments and empty lines fails here with the read data
			// error.
			if (validDataList.Count == 0)
			{
				//有効データなし
				McMessageBox.Error(MixingConsole.Common.Properties.Resources.MSG_ERR_LIBRARY_READ_DATA, LOG_TITLE_LIBRARY);
				//read null 
				return false;
			}
			//complete
			return true;	//making valid data
		}
		#endregion
	}
}
