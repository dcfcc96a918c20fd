/*
 * Supplies the main form's fixed texts, the row layout of the all-banks grid, and the context-menu
 * and scroll handlers for the two layer grids. The all-banks grid gives each bank two format/name
 * row pairs plus a border row, so bank n starts at row 5×(n−1); bank 3, for example, starts at row
 * 10. Menu handlers find their grid through the owning ContextMenuStrip's SourceControl and map
 * each selected column to a bay and fader number. They resolve the fader manager entry for
 * piCurrentBankNo, change TableData scene tables, and then refresh status and redraw.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.IO;

using System.Timers;

using System.Windows.Forms;

using MixingConsole.Controls;
using MixingConsole.Data;
using MixingConsole.Common;


namespace MixingConsole.HostApp.Main
{
	/// <summary>
	/// メインフォーム.
	/// </summary>
	public partial class frmMain : HostAppForm
	{
		#region クラス定義
		#region BusSourcePrefix クラス
		/// <summary>
		/// チャンネルフェーダーのBuS割当ソースのプレフィックス文字列定義を提供するクラスです。
		/// </summary>
		private class BusSourcePrefix
		{
			/// <summary>
			/// Short prefix texts for the bus sources assigned to channel faders, used as string
			/// constants only.
			/// </summary>
			public const string M1 = "M1-";
			public const string M2 = "M2-";
			public const string GROUP = "Gr ";
			public const string SUM = "SUM ";
			public const string SUR51 = "5.1";
			public const string AFL_SUR = "SURR";
			public const string LEFT = "L";
			public const string RIGHT = "R";
			public const string DownMix = "DwnMx";

			/// <summary>
			/// The private constructor keeps this constants-only class from being instantiated.
			/// </summary>
			private BusSourcePrefix()
			{
			}
		}
		#endregion

		#region LayerRowHeaderText クラス
		/// <summary>
		/// フェーダーレイヤ用テーブルのヘッダーテキスト定義を提供するクラスです。
		/// </summary>
		private class LayerRowHeaderText
		{
			public const string FORMAT = "Format";
			public const string BUS_ASSIGN = "Assign";
			public const string FADER_NAME = "Fader Name";
			public const string INPUT_SRC = "Source";
			public const string INSERT_SRC = "Insert";
			public const string FADER_VISUAL_GRP = "Group";
			public const string SET_PATH = "Path";
			public const string LIBRARY = "Library";
			public const string LINK_FUNCTION = "Link";
			public const string DSP = "DSP";
			public const string BLANK = "";
		}
		#endregion

		#region AllRowHeaderText クラス
		/// <summary>
		/// ALL用テーブルのヘッダーテキスト定義を提供するクラスです。
		/// </summary>
		private class AllRowHeaderText
		{
			/// <summary>
			/// The all-banks grid needs only format and name header texts, matching its format/name
			/// row pairs.
			/// </summary>
			public const string FORMAT = "Format";
			public const string NAME = "Name";
		}
		#endregion
		#endregion

		#region 列挙定義
		#region AllRowIndex 列挙型
		/// <summary>
		/// ALL用テーブルのインデックス定義を提供する列挙型です。
		/// </summary>
		private enum AllRowIndex : int
		{
			/// <summary>スタンバイ1の上段フォーマット行</summary>
			Bank1_A_Format = 0,
			/// <summary>スタンバイ1の上段フェーダー名行</summary>
			Bank1_A_FaderName = 1,
			/// <summary>スタンバイ1の下段フォーマット行</summary>
			Bank1_B_Format = 2,
			/// <summary>スタンバイ1の下段フェーダー名行</summary>
			Bank1_B_FaderName = 3,
			/// <summary>ボーダーライン１(スタンバイ1とスタンバイ2の間)行</summary>
			BorderLine1 = 4,

			/// <summary>スタンバイ2の上段フォーマット行</summary>
			Bank2_A_Format = 5,
			/// <summary>スタンバイ2の上段フェーダー名行</summary>
			Bank2_A_FaderName = 6,
			/// <summary>スタンバイ2の下段フォーマット行</summary>
			Bank2_B_Format = 7,
			/// <summary>スタンバイ2の下段フェーダー名行</summary>
			Bank2_B_FaderName = 8,
			/// <summary>ボーダーライン２(スタンバイ2とスタンバイ3の間)行</summary>
			BorderLine2 = 9,

			/// <summary>スタンバイ3の上段フォーマット行</summary>
			Bank3_A_Format = 10,
			/// <summary>スタンバイ3の上段フェーダー名行</summary>
			Bank3_A_FaderName = 11,
			/// <summary>スタンバイ3の下段フォーマット行</summary>
			Bank3_B_Format = 12,
			/// <summary>スタンバイ3の下段フェーダー名行</summary>
			Bank3_B_FaderName = 13,
			/// <summary>ボーダーライン３(スタンバイ3とスタンバイ4の間)行</summary>
			BorderLine3 = 14,

			/// <summary>スタンバイ4の上段フォーマット行</summary>
			Bank4_A_Format = 15,
			/// <summary>スタンバイ4の上段フェーダー名行</summary>
			Bank4_A_FaderName = 16,
			/// <summary>スタンバイ4の下段フォーマット行</summary>
			Bank4_B_Format = 17,
			/// <summary>スタンバイ4の下段フェーダー名行</summary>
			Bank4_B_FaderName = 18,
			/// <summary>ボーダーライン４(スタンバイ4とスタンバイ5の間)行</summary>
			BorderLine4 = 19,

			/// <summary>スタンバイ5の上段フォーマット行</summary>
			Bank5_A_Format = 20,
			/// <summary>スタンバイ5の上段フェーダー名行</summary>
			Bank5_A_FaderName = 21,
			/// <summary>スタンバイ5の下段フォーマット行</summary>
			Bank5_B_Format = 22,
			/// <summary>スタンバイ5の下段フェーダー名行</summary>
			Bank5_B_FaderName = 23,
			/// <summary>ボーダーライン５(スタンバイ5とスタンバイ6の間)行</summary>
			BorderLine6 = 24,

			/// <summary>スタンバイ6の上段フォーマット行</summary>
			Bank6_A_Format = 25,
			/// <summary>スタンバイ6の上段フェーダー名行</summary>
			Bank6_A_FaderName = 26,
			/// <summary>スタンバイ6の下段フォーマット行</summary>
			Bank6_B_Format = 27,
			/// <summary>スタンバイ6の下段フェーダー名行</summary>
			Bank6_B_FaderName = 28

		}
		#endregion

		#region BankNo 列挙型
		/// <summary>
		/// ALL用テーブルのタグに設定しているバンク番号定義を提供する列挙型です。
		/// </summary>
		private enum BankNo : int
		{
			/// <summary>スタンバイ1</summary>
			Bank1 = 1,
			/// <summary>スタンバイ2</summary>
			Bank2,
			/// <summary>スタンバイ3</summary>
			Bank3,
			/// <summary>スタンバイ4</summary>
			Bank4,
			/// <summary>スタンバイ5</summary>
			Bank5,
			/// <summary>スタンバイ6</summary>
			Bank6,
		}
		#endregion
		#endregion

		#region プロパティ
		#endregion

		#region メソッド


		/// <summary>
		/// Resets visual grouping to 0 for each selected cell's fader in the current bank after a
		/// Yes confirmation, then redraws and logs each cell. Any exception from the casts or table
		/// access is reported through McMessageBox rather than propagated.
		/// </summary>
		private void MenuItmClearVisualGrp_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem oClearVisualGrp = sender as ToolStripMenuItem;
				if (oClearVisualGrp != null)
				{
					// The grid is whatever control opened the menu. A control of another type
					// yields null, and the command does nothing.
					ExDataGridView oTarget = ((ContextMenuStrip)oClearVisualGrp.Owner).SourceControl as ExDataGridView;
					if (oTarget != null)
					{
						DialogResult oResult = McMessageBox.Show(
							MixingConsole.Common.Properties.Resources.MSG_CONFIRM_PERATION,
							MixingConsole.Common.Properties.Resources.CAPTION_CONFIRM,
							MessageBoxButtons.YesNo);

						if (oResult == DialogResult.Yes)
						{
							// The layer follows which grid opened the menu: dgvLayerA means layer
							// A, and any other grid means layer B.
							int iLayer = (oTarget == this.dgvLayerA) ? (int)FADER_LAYER.LAYER_A : (int)FADER_LAYER.LAYER_B;

							int iBayNo;
							int iFaderNo;
							int iFaderMngIndex;
							NT110AssignFaderTag oFaderMngTag;
							foreach (DataGridViewCell oCell in oTarget.SelectedCells)
							{
								iBayNo = GetBayNoFromColumnIndex(oCell.ColumnIndex);
								iFaderNo = GetFaderNoFromColumnIndex(oCell.ColumnIndex);
								// A result of 0 means no fader is assigned at this bank, layer and
								// column. Such cells are skipped without refresh, redraw or log.
								iFaderMngIndex = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, iLayer, iFaderNo);

								if (iFaderMngIndex != 0)
								{
									oFaderMngTag = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;

									// Only these four fader types have their grouping reset. Other
									// types keep theirs but still go through the refresh, redraw
									// and log below.
									switch ((FADER_TYPE)oFaderMngTag.byType)
									{
										case FADER_TYPE.INPUT:			// [VSLINST-4204 : 2012/03/25] タイプが増えてもここで落ちないように定義追加
										case FADER_TYPE.M1M2GRMST:		// [VSLINST-4204 : 2012/03/25] タイプが増えてもここで落ちないように定義追加
										case FADER_TYPE.C51:			// [VSLINST-4204 : 2012/03/25] タイプが増えてもここで落ちないように定義追加
										case FADER_TYPE.LCRMST:			// [VSLINST-4204 : 2012/03/25] タイプが増えてもここで落ちないように定義追加
											TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].byVisualGroupingNo = (byte)0;
											break;
									}

									// Status refresh and redraw run per cell, so each selected
									// fader shows its new grouping.
									AppStatus.RefreshMainStatus();
									DispFaderInfo(oTarget, (FADER_LAYER)iLayer, iFaderNo, oCell.ColumnIndex);

									this.poLogger.Info(string.Format("Clear Visual Group. (BAY No.{0}, Bank No.{1}, Layer{2}, Fader{3})", iBayNo, this.piCurrentBankNo, (FADER_LAYER)iLayer, iFaderNo));
								}
							}

							// One repaint of the whole grid follows the loop.
							oTarget.Refresh();
						}
					}
				}
			}
			catch (Exception oEx)
			{
				McMessageBox.Error("Failed to Clear Visual Group.",
					MixingConsole.Common.Properties.Resources.CAPTION_ERROR,
					oEx);
			}
		}

		private void dgvLayerB_Scroll(object sender, ScrollEventArgs e)
		{
			try
			{
				// Copying the offset keeps the columns of both layer grids aligned when layer B
				// scrolls. The handler below does the same in the opposite direction.
				dgvLayerA.HorizontalScrollingOffset = dgvLayerB.HorizontalScrollingOffset;
			}
			catch (Exception oEx)
			{
				McMessageBox.Error("Failed to sync Horizontal Scroll.", "Error", oEx);
			}
		}

		private void dgvLayerA_Scroll(object sender, ScrollEventArgs e)
		{
			try
			{
				dgvLayerB.HorizontalScrollingOffset = dgvLayerA.HorizontalScrollingOffset;
			}
			catch (Exception oEx)
			{
				McMessageBox.Error("Failed to sync Horizontal Scroll.", "Error", oEx);
			}
		}

		/// <summary>
		/// インサートソースのクリア
		/// </summary>
		/// <param name="oTarget"></param>
		/// <param name="iColumn"></param>
		private void ClearInsertSrc(ExDataGridView oTarget, int iColumn)
		{
			int iBayNo = GetBayNoFromColumnIndex(iColumn);					// セルから列インデックスで号館番号を取得
			int iFaderNo = GetFaderNoFromColumnIndex(iColumn);				// セルから列インデックスでフェーダーNo.を取得
			// The layer here is taken from poLayerType, not from which grid oTarget is.
			int iFaderMngIndex = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, (int)this.poLayerType, iFaderNo);	// フェーダーマネージャのインデックスを取得

			if (iFaderMngIndex == 0)
			{
				return;
			}
			NT110AssignFaderTag oFaderMngTag = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;

			// フェーダーデータへの参照取得
			object oFaderData = DataUtility.GetFaderData(oFaderMngTag);

			// Both casts are tried on the same object. The switch below uses only the one that
			// matches the fader type.
			NT110InputPathMngTag oInPutPsMngTag = oFaderData as NT110InputPathMngTag;
			NT110OutputDspTag oOutPutDspTag = oFaderData as NT110OutputDspTag;
			Category2Tag oDspProcNo = null;

			// INPUT and OUTPUT zero their insert source and yield a DSP process number. MASTER,
			// UNAVAIL and any unlisted type leave oDspProcNo null, so no audio control change
			// follows.
			switch ((FADER_TYPE)oFaderMngTag.byType)
			{
				case FADER_TYPE.INPUT:			// [VSLINST-4204 : 2012/03/25] 追加で発生するエラーを回避
					oInPutPsMngTag.oInsertSrcNo.byType = 0;
					oInPutPsMngTag.oInsertSrcNo.byDetails = 0;
					oDspProcNo = oInPutPsMngTag.oDspProcNo;
					break;

				case FADER_TYPE.OUTPUT:
					oOutPutDspTag.oInsExtSrcNo.byType = 0;
					oOutPutDspTag.oInsExtSrcNo.byDetails = 0;
					oDspProcNo = oOutPutDspTag.oDspProcNo;
					break;

				case FADER_TYPE.MASTER:			// [VSLINST-4204 : 2012/03/25] 追加で発生するエラーを回避
					break;

				case FADER_TYPE.UNAVAIL:		// [VSLINST-4204 : 2012/03/25] 追加で発生するエラーを回避
					break;
			}

			if (oDspProcNo != null)
			{
				byte[] oAudioControl = DataUtility.GetAudioControlData(oDspProcNo);
				if (oAudioControl != null)
				{
					System.Console.WriteLine("AudioControl【更新前】GPIO = " + oAudioControl[(int)POS_CONTRL.GPIO]);
					// The 0xfd mask clears only bit 1 of the GPIO byte and keeps the others; for
					// example, 0x07 becomes 0x05. The modified array is then written back through
					// SetAudioControlData.
					oAudioControl[(int)POS_CONTRL.GPIO] &= 0xfd;
					System.Console.WriteLine("AudioControl★更新後★GPIO = " + oAudioControl[(int)POS_CONTRL.GPIO]);
					DataUtility.SetAudioControlData(oDspProcNo, oAudioControl);
				}

			}

			
		}

		/// <summary>
		/// Clears either the insert source or the link function of the selected cells, depending on
		/// which single row they are on. Errors are reported through McMessageBox.
		/// </summary>
		private void MenuItmInsertSrcClear_Click(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem oInsClrMenuItem = sender as ToolStripMenuItem;
				if (oInsClrMenuItem != null)
				{
					ExDataGridView oTarget = ((ContextMenuStrip)oInsClrMenuItem.Owner).SourceControl as ExDataGridView;
					if (oTarget != null)
					{
						// Selections that span rows are ignored, so every cell shares the row read
						// from the first selected cell.
						if (!IsSameRowsSelected(oTarget))
						{
							return;
						}

						int iSelectRow = oTarget.SelectedCells[0].RowIndex;

						foreach (ExDataGridViewButtonCell oCell in oTarget.SelectedCells)
						{
							if (oCell.Enabled)
							{
								int iColumn = oCell.ColumnIndex;
								// Any other row ends the handler at the first enabled cell and
								// skips the status refresh. This includes Source, which
								// IsSameRowsSelected accepts for a single cell.
								if (iSelectRow == (int)LayerRowIndex.InsertSrc)
								{
									ClearInsertSrc(oTarget, iColumn);
								}
								else if (iSelectRow == (int)LayerRowIndex.LinkFunction)
								{
									ClearLinkFunction(oTarget, iColumn, 0x00);
								}
								else
								{
									return;
								}
								// The cell text is emptied and the whole table reloaded once per
								// cleared cell, before the next cell is handled.
								oCell.Value = string.Empty;
								LoadFromTable();
							}
						}

						// Status is refreshed once, after all enabled cells are cleared.
						AppStatus.RefreshMainStatus();
					}
				}
			}
			catch (Exception oEx)
			{
				McMessageBox.Error("Failed to MenuItmInsertSrcClear_Click", "Error", oEx);
			}
		}
		/// <summary>
		/// 選択されてるセルは同じ行か？
		/// </summary>
		/// <param name="oView"></param>
		private bool IsSameRowsSelected(ExDataGridView oView)
		{
			// An empty selection never qualifies.
			if (oView.SelectedCells.Count <= 0)
			{
				return false;
			}

			// A single cell qualifies only on the InsertSrc, Source or LinkFunction rows.
			if (oView.SelectedCells.Count == 1)
			{
				if (((oView.SelectedCells[0].RowIndex != (int)LayerRowIndex.InsertSrc) && (oView.SelectedCells[0].RowIndex != (int)LayerRowIndex.Source)) && (oView.SelectedCells[0].RowIndex != (int)LayerRowIndex.LinkFunction))
				{
					return false;
				}
			}
			else
			{
				// Several cells qualify when all share the first cell's row, whichever row that
				// is. Two cells on one row pass; adding a cell on any other row fails.
				int iRow = oView.SelectedCells[0].RowIndex;

				for (int iCellIndex = 0; iCellIndex < oView.SelectedCells.Count; iCellIndex++)
				{
					if (oView.SelectedCells[iCellIndex].RowIndex != iRow)
					{
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// インサートメニューの有効／無効
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuInsertSrc_Opening(object sender, CancelEventArgs e)
		{
			// Stays false unless an enabled selected cell is found. A sender or source control of
			// another type therefore disables the item and cancels the opening.
			bool bExistsEnabledMenu = false;
			try
			{
				ContextMenuStrip oContextMenu = sender as ContextMenuStrip;
				if (oContextMenu != null)
				{
					ExDataGridView oTarget = oContextMenu.SourceControl as ExDataGridView;
					if (oTarget != null)
					{
                        if (!IsSameRowsSelected(oTarget))
                        {
                            // Cancelling here returns before MenuInsertSrc.Enabled is set, so the
                            // item keeps its previous state.
                            e.Cancel = true;
                            return;
                        }

						// One enabled cell is enough to offer the menu.
						foreach (ExDataGridViewButtonCell oCell in oTarget.SelectedCells)
						{
							if (oCell.Enabled)
							{
								bExistsEnabledMenu = true;
								break;
							}
						}
					}
				}

				// 「MenuInsertSrc」の有効／無効化
				MenuInsertSrc.Enabled = bExistsEnabledMenu;
				// The opening is cancelled when no selected cell is enabled, so the menu is not
				// shown at all.
				e.Cancel = !bExistsEnabledMenu;
			}
			catch (Exception oEx)
			{
				McMessageBox.Error("Failed to MenuInsertSrc_Opening", "Error", oEx);
			}
		}



		/// <summary>
		/// 選択中フェーダーの弐号機判定
		/// </summary>
		private bool ChkSection0Ch(DataGridView oTarget)
		{
			int iBayNo;
			// Returns false at the first selected cell whose bay maps to a section other than the
			// host's. An empty selection returns true.
			foreach (DataGridViewCell oCell in oTarget.SelectedCells)
			{
				iBayNo = GetBayNoFromColumnIndex(oCell.ColumnIndex);

				if (DataUtility.GetSection(iBayNo) != AppStatus.HostSectionNo)
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// フェーダ全体の壱号機判定
		/// </summary>
		private bool ChkSection0ChAtAllDgv()
		{
			int iBayNo;
			// Runs the same check over the all-banks grid's selection instead of a grid passed in.
			foreach (DataGridViewCell oCell in this.dgvAll.SelectedCells)
			{
				iBayNo = GetBayNoFromColumnIndex(oCell.ColumnIndex);

				if (DataUtility.GetSection(iBayNo) != AppStatus.HostSectionNo)
				{
					return false;
				}
			}
			return true;
		}
		#endregion

	}
}
