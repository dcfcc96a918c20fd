/*
 * Shows the scene's fader layout in three grids, one per bank, and turns cell operations into
 * changes of that layout. InitControl builds 16 button columns and two layer rows in each grid.
 * LoadDgvData and DispFaderCell look up each position's slot in the fader management table and
 * paint the cell's source, name and type colour. Bank buttons, grid entry and mouse clicks all go
 * through SelectBankOf, so a checked bank button always matches the grid in use. A left click
 * opens the source picker with the fader's current source preselected, and the context menu
 * deletes the selected faders, redraws every grid and refreshes the main status.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Controls;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.HostApp.Common;
using MixingConsole.SetupApp;

namespace MixingConsole.HostApp.Layout
{
    using Properties = MixingConsole.Common.Properties;

    /// <summary>
    /// レイアウト情報：グリッドの表示、セル操作、フェーダー情報の取得
    /// </summary>
    /// <remarks>
    /// Each of the three grids shows one bank (its Tag holds the 1-based bank number): row 0 is
    /// layer A, row 1 layer B, column n is fader n + 1. The checked bank button names the current
    /// grid, the one the source picker's reply is placed in.
    /// </remarks>
    public partial class frmLayout
    {
        #region 定数

        /// <summary>
        /// 設定成功ログのフォーマット（{0}:設定内容、{1}:レイヤー、{2}:フェーダー）
        /// </summary>
        private const string FORMAT_LOG_SET = "Set {0} (Layer {1}, FaderCh {2})";

        /// <summary>
        /// 設定失敗ログのフォーマット（{0}:設定内容、{1}:レイヤー、{2}:フェーダー）
        /// </summary>
        private const string FORMAT_LOG_FAILE_SET = "Failed to set {0} (Layer {1}, FaderCh {2})";

        /// <summary>
        /// 1バンク1レイヤーのフェーダー数
        /// </summary>
        private const int FADER_COUNT = 16;

        /// <summary>
        /// 1バンクのレイヤー数（A, B）
        /// </summary>
        private const int LAYER_COUNT = 2;

        /// <summary>
        /// グループフェーダーのソース表示
        /// </summary>
        private const string GROUP_PREFIX = "GROUP {0}";

        /// <summary>
        /// フェーダー種別ごとのボタン色
        /// </summary>
        private static readonly Color INPUT_FADER_COLOR = Color.FromArgb(190, 220, 255);
        /// <summary>
        /// DispFaderCell paints input, bus and group faders in these three colours; empty cells and
        /// any other fader type keep SystemColors.Control.
        /// </summary>
        private static readonly Color BUS_FADER_COLOR = Color.FromArgb(255, 220, 170);
        private static readonly Color GROUP_FADER_COLOR = Color.FromArgb(200, 240, 190);

        #endregion

        #region フィールド

        /// <summary>
        /// True while the grids are reloaded from the tables, so that the reload is not taken for
        /// a user operation.
        /// </summary>
        private bool pbIsSwitch = false;

        /// <summary>
        /// True while this window has the source picker open, so that closing the window closes
        /// only a picker it opened.
        /// </summary>
        private bool pbSourcePickerOpened = false;

        #endregion

        #region 初期化

        /// <summary>
        /// グリッドの列と行を作ります。
        /// </summary>
        private void InitControl()
        {
            // Each grid's Tag must already hold its bank number as an int, or the cast below
            // throws.
            foreach (ExDataGridView dgv in this.dgvList)
            {
                int iBankNo = (int)dgv.Tag;
                dgv.Columns.Clear();
                for (int iFader = 1; iFader <= FADER_COUNT; iFader++)
                {
                    DataGridViewButtonColumn oColumn = new DataGridViewButtonColumn();
                    // MultiLine lets a cell show the source and the fader name on two lines, which
                    // is how DispFaderCell writes them.
                    oColumn.CellTemplate = new ExDataGridViewButtonCell { MultiLine = true, BtnBackColorEffect = true };
                    oColumn.HeaderText = iFader.ToString();
                    oColumn.Name = "clmFader" + iFader;
                    oColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    // The 16 faders share the grid's width.
                    oColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    oColumn.MinimumWidth = 40;
                    dgv.Columns.Add(oColumn);
                }
                // Both rows are added in one call, and because AllowUserToAddRows is off no extra
                // new-row line appears, so RowCount stays 2.
                dgv.Rows.Add(LAYER_COUNT);
                for (int iLayer = 0; iLayer < LAYER_COUNT; iLayer++)
                {
                    dgv.Rows[iLayer].Height = 52;
                    dgv.Rows[iLayer].HeaderCell.Value = string.Format("BANK {0}-{1}", iBankNo, (FADER_LAYER)iLayer == FADER_LAYER.LAYER_A ? "A" : "B");
                }
                dgv.EnableHeadersVisualStyles = false;
                dgv.RowHeadersDefaultCellStyle.Padding = new Padding(14, 0, 0, 0);
                dgv.ColumnHeadersHeight = 22;
                // The height fits the header and both rows with a small margin: 22 + 2 × 52 + 4 =
                // 130 pixels, so every cell is visible without a scroll bar.
                dgv.Height = dgv.ColumnHeadersHeight + LAYER_COUNT * 52 + 4;
                // No cell starts selected, so ResetOperationFromInfo leaves the label empty until
                // the user picks a cell.
                dgv.ClearSelection();
            }
        }

        #endregion

        #region 表示

        /// <summary>
        /// グリッドにテーブルの内容を表示します。
        /// </summary>
        /// <param name="bAll">true: every bank's grid; false: the one fader given</param>
        /// <param name="iBankNo">バンク（1始まり）</param>
        /// <param name="iLayer">レイヤー（0:A, 1:B）</param>
        /// <param name="iFader">フェーダー（1始まり）</param>
        private void LoadDgvData(bool bAll, int iBankNo, int iLayer, int iFader)
        {
            // With bAll, every cell of all three grids is redrawn and the other arguments are
            // ignored; callers pass the current bank and zeros.
            if (bAll)
            {
                foreach (ExDataGridView dgv in this.dgvList)
                {
                    for (int iRow = 0; iRow < dgv.RowCount; iRow++)
                    {
                        for (int iCol = 0; iCol < dgv.ColumnCount; iCol++)
                        {
                            this.DispFaderCell(dgv, (int)dgv.Tag, GetLayer(iRow), GetFaderCh(iCol));
                        }
                    }
                }
            }
            else if (1 <= iBankNo && iBankNo <= this.dgvList.Length)
            {
                // Reached only for a bank number from 1 to the number of grids; any other
                // single-cell update redraws nothing, but the label below is still refreshed.
                this.DispFaderCell(this.dgvList[iBankNo - 1], iBankNo, iLayer, iFader);
            }
            // Refreshing after the redraw keeps the info label in step with the current cell's new
            // text.
            this.ResetOperationFromInfo(false);
        }

        /// <summary>
        /// フェーダー1つ分のセルを表示します：ソース名とフェーダー名、フェーダー種別の色。
        /// </summary>
        private void DispFaderCell(ExDataGridView dgv, int iBankNo, int iLayer, int iFader)
        {
            // The indexer takes the column first and then the row, so fader n is column n − 1 and
            // the layer is the row; a cell that is not a button cell is left untouched.
            ExDataGridViewButtonCell oCell = dgv[iFader - 1, iLayer] as ExDataGridViewButtonCell;
            if (oCell == null)
            {
                return;
            }
            string strSource = string.Empty;
            string strName = string.Empty;
            Color oColor = SystemColors.Control;

            // The result is the 1-based slot in the fader management table, or 0 for no fader,
            // hence the − 1 below; with 0 the cell gets empty text and the control colour.
            int iFaderMngIndex = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);
            if (iFaderMngIndex != 0)
            {
                NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;
                // A fader name set on the console takes precedence; the fallbacks below fill the
                // name only when it is empty.
                strName = TableData.MainProgramData.Scene.ConsComTbl.oFaderName[iFaderMngIndex - 1].GetFaderName();
                switch ((FADER_TYPE)oAssignFader.byType)
                {
                    case FADER_TYPE.FADER_INPUT:
                        NT110InputPathMngTag oInput = DataUtility.GetFaderData(oAssignFader) as NT110InputPathMngTag;
                        // An input fader whose path has no source (type or details 0) shows only
                        // its colour and any console name.
                        if (oInput != null && oInput.oInputSrcNo.byType != 0 && oInput.oInputSrcNo.byDetails != 0)
                        {
                            Category2Tag oSrc = oInput.oInputSrcNo;
                            // Both parts are known to be non-zero here, so only the upper ends are
                            // checked; for example, type 3 and details 5 read entry [2, 4].
                            if (oSrc.byType <= SystemConst.InputSource.GetLength(0) && oSrc.byDetails <= SystemConst.InputSource.GetLength(1))
                            {
                                strSource = SystemConst.InputSource[oSrc.byType - 1, oSrc.byDetails - 1].SystemName1;
                            }
                            if (strName == string.Empty)
                            {
                                // With no console fader name, the program name of the matching
                                // input matrix entry is shown.
                                strName = TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oInputMatrixUser[oSrc.byType - 1, oSrc.byDetails - 1].GetProgramName();
                            }
                        }
                        oColor = INPUT_FADER_COLOR;
                        break;
                    case FADER_TYPE.FADER_BUS:
                        NT110OutputDspTag oOutput = DataUtility.GetFaderData(oAssignFader) as NT110OutputDspTag;
                        // The source text is the BusDspID name of byOutputType followed by the
                        // entry number; a byte that is not defined in the enum prints as its
                        // number.
                        strSource = string.Format("{0} {1}", (BusDspID)oAssignFader.byOutputType, oAssignFader.byEntryNo);
                        if (strName == string.Empty && oOutput != null)
                        {
                            strName = oOutput.GetBusName();
                        }
                        oColor = BUS_FADER_COLOR;
                        break;
                    case FADER_TYPE.FADER_GROUP:
                        // Group faders have no name fallback; for example, byEntryNo 2 shows as
                        // "GROUP 2".
                        strSource = string.Format(GROUP_PREFIX, oAssignFader.byEntryNo);
                        oColor = GROUP_FADER_COLOR;
                        break;
                    default:
                        break;
                }
            }
            // The source goes on the first line and the name on the second; with no name only the
            // source is shown, and an empty position shows empty text.
            oCell.Value = (strName == string.Empty) ? strSource : strSource + Environment.NewLine + strName;
            oCell.ButtonBackColor = oColor;
        }

        /// <summary>
        /// 操作対象（選択中のセル）の情報を表示し直します。
        /// </summary>
        /// <param name="bClear">true: the cell is about to change, so the shown information is cleared first</param>
        private void ResetOperationFromInfo(bool bClear)
        {
            if (bClear)
            {
                this.lblOperationInfo.Text = string.Empty;
                return;
            }
            ExDataGridView dgv = this.GetCurrentDataGridView();
            DataGridViewCell oCell = (dgv != null) ? dgv.CurrentCell : null;
            // The label is filled only when the current grid's current cell is also selected, so
            // after a bank switch has cleared the selection the label stays empty.
            if (oCell == null || !oCell.Selected)
            {
                this.lblOperationInfo.Text = string.Empty;
                return;
            }
            // The two-line cell text is joined with " / " so it fits the one-line label.
            string strValue = (oCell.Value == null) ? string.Empty : oCell.Value.ToString().Replace(Environment.NewLine, " / ");
            this.lblOperationInfo.Text = string.Format("BANK {0}  LAYER {1}  FADER {2}   {3}",
                (int)dgv.Tag, GetLayer(oCell.RowIndex) == (int)FADER_LAYER.LAYER_A ? "A" : "B", GetFaderCh(oCell.ColumnIndex), strValue);
        }

        #endregion

        #region セル位置

        /// <summary>
        /// 現在選択されているバンク（1始まり、選択なしは0）
        /// </summary>
        private int GetCurrentBankNo()
        {
            // The buttons are checked in list order and the first checked one wins; 0 means none
            // is checked yet.
            for (int idx = 0; idx < this.oBankRadioButtonList.Length; idx++)
            {
                if (this.oBankRadioButtonList[idx].Checked)
                {
                    return idx + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// 現在選択されているバンクのグリッド（選択なしはバンク1のグリッド）
        /// </summary>
        private ExDataGridView GetCurrentDataGridView()
        {
            int iBankNo = this.GetCurrentBankNo();
            // With no bank checked, the first grid is used, so callers always get a grid.
            return this.dgvList[(iBankNo == 0) ? 0 : iBankNo - 1];
        }

        /// <summary>
        /// 選択範囲の先頭（最も上、その中で最も左）のセル位置。選択が無ければカレントセル、それも無ければ左上。
        /// </summary>
        private stDataGridCell GetHeadBtnCellPos(ExDataGridView dgv)
        {
            stDataGridCell oHead = new stDataGridCell();
            bool bFound = false;
            // The lowest row wins, then the lowest column within that row: a selection of (row 1,
            // column 3) and (row 0, column 7) gives row 0, column 7.
            foreach (DataGridViewCell oCell in dgv.SelectedCells)
            {
                if (!bFound || oCell.RowIndex < oHead.iRow
                    || (oCell.RowIndex == oHead.iRow && oCell.ColumnIndex < oHead.iCol))
                {
                    oHead.iRow = oCell.RowIndex;
                    oHead.iCol = oCell.ColumnIndex;
                    bFound = true;
                }
            }
            // With no selection, the current cell is used; with neither, the position is returned
            // as newly created.
            if (!bFound && dgv.CurrentCell != null)
            {
                oHead.iRow = dgv.CurrentCell.RowIndex;
                oHead.iCol = dgv.CurrentCell.ColumnIndex;
            }
            return oHead;
        }

        /// <summary>
        /// セル位置を1つ右へ移します。
        /// </summary>
        /// <returns>false: the cell is the last fader of its layer; the position is unchanged</returns>
        private bool MoveRightCellPos(ref stDataGridCell oCellPos)
        {
            // Column 15 is the last of the 16 faders, so a move from there fails and the position
            // never wraps to the other layer.
            if (oCellPos.iCol + 1 >= FADER_COUNT)
            {
                return false;
            }
            oCellPos.iCol++;
            return true;
        }

        /// <summary>
        /// 行番号からレイヤー（0:A, 1:B）
        /// </summary>
        private static int GetLayer(int iRow)
        {
            // Every row other than 0 maps to layer B.
            return (iRow == 0) ? (int)FADER_LAYER.LAYER_A : (int)FADER_LAYER.LAYER_B;
        }

        /// <summary>
        /// 列番号からフェーダー番号（1始まり）
        /// </summary>
        private static int GetFaderCh(int iCol)
        {
            return iCol + 1;
        }

        #endregion

        #region フェーダー情報

        /// <summary>
        /// 指定位置のフェーダー種別（フェーダーが無ければ FADER_NULL）
        /// </summary>
        private FADER_TYPE GetFaderType(int iBankNo, int iLayer, int iFader)
        {
            int iFaderMngIndex = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);
            if (iFaderMngIndex == 0)
            {
                return FADER_TYPE.FADER_NULL;
            }
            // MenuLayout_Opening and ClearSelectedFaders only compare this result with FADER_NULL,
            // to tell occupied cells from empty ones.
            return (FADER_TYPE)TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader.byType;
        }

        /// <summary>
        /// 指定位置のフェーダーのデータ（インプットは入力パス、バスは出力DSP、それ以外・無しはnull）
        /// </summary>
        /// <param name="iBankNo">バンク（1始まり）</param>
        /// <param name="iLayer">レイヤー</param>
        /// <param name="iFader">フェーダー（1始まり）</param>
        public static object GetFaderData(int iBankNo, int iLayer, int iFader)
        {
            int iFaderMngIndex = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);
            if (iFaderMngIndex == 0)
            {
                return null;
            }
            // The kind of object returned follows the fader type as DataUtility.GetFaderData
            // chooses it, so callers test it with is or as.
            return DataUtility.GetFaderData(TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader);
        }

        /// <summary>
        /// 指定位置のフェーダーのエントリNo（インプットは入力パスNo、1始まり、フェーダーが無ければ0）
        /// </summary>
        /// <param name="iBankNo">バンク（1始まり）</param>
        /// <param name="iLayer">レイヤー</param>
        /// <param name="iFader">フェーダー（1始まり）</param>
        public static int GetFaderEntryIndex(int iBankNo, int iLayer, int iFader)
        {
            int iFaderMngIndex = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);
            if (iFaderMngIndex == 0)
            {
                return 0;
            }
            // For bus faders this is the bus entry and for group faders the group number, the same
            // byte DispFaderCell shows.
            return TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader.byEntryNo;
        }

        /// <summary>
        /// I/Oチャンネルの使用数：[I/O No - 1, Ch - 1] ごとに、そのチャンネルを入力ソースとするインプットフェーダーの数。
        /// </summary>
        /// <remarks>
        /// Every input fader of the fader management table counts each I/O channel its source
        /// takes (as many as its format counts); InitD3Table resets an I/O channel only when its
        /// count falls to 0.
        /// </remarks>
        public static int[,] GetIoChUseStatus()
        {
            // The channel count comes from the first I/O table, and every I/O table is counted up
            // to that length.
            int iChMax = TableData.MainProgramData.Scene.IoMngTbls[0].poIoCtlData.Length;
            int[,] iIoUsedStatus = new int[Scene.IO_MNG_TBL_COUNT, iChMax];
            foreach (NT110FaderMngTag oFaderMng in TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng)
            {
                NT110InputPathMngTag oInput = null;
                if (oFaderMng.oAssignFader.byType == (byte)FADER_TYPE.FADER_INPUT)
                {
                    oInput = DataUtility.GetFaderData(oFaderMng.oAssignFader) as NT110InputPathMngTag;
                }
                // Faders of other types, and input faders without a complete source, add nothing.
                if (oInput == null || oInput.oInputSrcNo.byType == 0 || oInput.oInputSrcNo.byDetails == 0)
                {
                    continue;
                }
                SrcDataTag oResource = TableData.Setup.SrcConsTbl.oInputSrcGrp[oInput.oInputSrcNo.byType - 1, oInput.oInputSrcNo.byDetails - 1].oResourceId;
                // Only sources whose resource is an I/O channel are counted.
                if (oResource.byResourceType != (byte)EnumInputSourceType.IO_CH)
                {
                    continue;
                }
                int iIoNo = oResource.stResourceData.oIoCh.byIoNo;
                // A source spanning byFormat channels counts from its first channel onward: first
                // channel 7 with format 2 adds 1 to channels 7 and 8 of that I/O.
                byte byFormat = DataUtility.GetFormatIDSetIntSrc(oInput.oInputSrcNo);
                for (int i = 0; i < byFormat; i++)
                {
                    int iCh = oResource.stResourceData.oIoCh.shChNo + i;
                    // An I/O number outside 1 to IO_MNG_TBL_COUNT, or a channel past the table
                    // end, is skipped, so a wide format that starts on the last channel counts
                    // only the channels that fit.
                    if (1 <= iIoNo && iIoNo <= Scene.IO_MNG_TBL_COUNT && 1 <= iCh && iCh <= iChMax)
                    {
                        iIoUsedStatus[iIoNo - 1, iCh - 1]++;
                    }
                }
            }
            // A channel used by two input faders ends with a count of 2, and an unused one stays
            // 0.
            return iIoUsedStatus;
        }

        /// <summary>
        /// HAロックが掛かっていたら解除します（外部システムのI/O制御のHAロック状態を戻す）。
        /// </summary>
        private static void ChkHaLockSts()
        {
            // Both the user and the management tables are walked, through every MADI entry of
            // every system.
            foreach (ExtSysCtrlTblBase oTbl in new ExtSysCtrlTblBase[] { TableData.MainProgramData.Scene.UserSysCtrlTbl, TableData.MainProgramData.Scene.MngSysCtrlTbl })
            {
                for (int iSystem = 0; iSystem < oTbl.oExtSysMadi.Length; iSystem++)
                {
                    ExtSysIoCtrlTag[] aoIoCtrl = oTbl.oExtSysMadi[iSystem].oExtSysIoCtrl;
                    for (int iMadi = 0; iMadi < aoIoCtrl.Length; iMadi++)
                    {
                        // Only entries that were locked are reset and logged, so a table with no
                        // lock writes no log.
                        if (aoIoCtrl[iMadi].byHaLockSts != 0)
                        {
                            aoIoCtrl[iMadi].byHaLockSts = 0;
                            Logger.GetInstance().Info(string.Format("Release HA lock. {0} System {1}, MADI {2}", oTbl.GetType().Name, iSystem + 1, iMadi + 1));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Console Modeを１ｂｙｔｅフォーマットに変換（フェーダーテーブルと同じ変換）
        /// </summary>
        /// <param name="byConsoleMode"></param>
        /// <returns>変換結果（対応しないモードは0）</returns>
        private byte ConvConsoleModeToFormatId(byte byConsoleMode)
        {
            // Delegates to the main window's conversion, so this window and the fader table use
            // one mapping.
            return MixingConsole.HostApp.Main.frmMain.ConvConsoleModeToFormatId(byConsoleMode);
        }

        #endregion

        #region ダイアログ

        /// <summary>
        /// このウィンドウが開いたソース選択ダイアログを閉じます。
        /// </summary>
        private void CloseDialog()
        {
            // Shutdown is sent only if this window opened the picker and the picker still exists;
            // the flag is cleared in either case, so a later call sends nothing.
            if (this.pbSourcePickerOpened && this.Console.Exist(HOSTAPP_ID.ASSIGNFADERSELECT))
            {
                this.Console.SendApplicationShutdown(HOSTAPP_ID.ASSIGNFADERSELECT);
            }
            this.pbSourcePickerOpened = false;
        }

        /// <summary>
        /// Gridの編集モードを確認して、Cell状態を終了させます。
        /// </summary>
        private void CheckEditMode(DataGridView oTarget)
        {
            // Ending the edit commits any pending cell value before the caller reads or changes
            // the grid.
            if (oTarget.IsCurrentCellInEditMode == true)
            {
                oTarget.EndEdit();
            }
        }

        /// <summary>
        /// ソース選択ダイアログを開きます。選択中のフェーダーのソースを初期選択にし、返答は OnProcessCommand の MultiSrcNoSelectArgs。
        /// </summary>
        private void ShowInputSrcDlg(int iBankNo, int iLayer, int iFader)
        {
            SrcNoSelectArgs oArgs = new SrcNoSelectArgs();
            oArgs.CallerId = this.InvokeId;

            int iFaderMngIndex = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);
            // For an empty position Category3 is left unset, so no source is preselected.
            if (iFaderMngIndex != 0)
            {
                NT110AssignFaderTag oFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;
                Category3Tag oTypeDetail = new Category3Tag();
                oTypeDetail.byType = oFader.byType;
                object oFaderData = DataUtility.GetFaderData(oFader);
                // Input faders pass their source type and details; bus faders pass the output type
                // and entry, and group faders pass the group number in both fields.
                if (oFaderData is NT110InputPathMngTag)
                {
                    oTypeDetail.byDetails1 = ((NT110InputPathMngTag)oFaderData).oInputSrcNo.byType;
                    oTypeDetail.byDetails2 = ((NT110InputPathMngTag)oFaderData).oInputSrcNo.byDetails;
                }
                else
                {
                    oTypeDetail.byDetails1 = (oFader.byType == (byte)FADER_TYPE.FADER_GROUP) ? oFader.byEntryNo : oFader.byOutputType;
                    oTypeDetail.byDetails2 = oFader.byEntryNo;
                }
                oArgs.Category3 = oTypeDetail;
            }

            // The picker's location is set before the picker is started.
            LocationArgs oLocation = new LocationArgs();
            // The grids fill the upper part of the window, so the picker stands over the lower half.
            oLocation.LocationY = WindowLocation.Lower;

            // The location and the preselection are sent only if the picker exists after startup;
            // if it did not start, the flag stays false and CloseDialog sends nothing.
            this.Console.SendApplicationStartup(HOSTAPP_ID.ASSIGNFADERSELECT);
            if (this.Console.Exist(HOSTAPP_ID.ASSIGNFADERSELECT))
            {
                this.pbSourcePickerOpened = true;
                this.Console.SendApplicationCommand(HOSTAPP_ID.ASSIGNFADERSELECT, oLocation);
                this.Console.SendApplicationCommand(HOSTAPP_ID.ASSIGNFADERSELECT, oArgs);
            }
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// バンク切替：そのバンクのグリッドを操作対象にします。
        /// </summary>
        private void rbtBank_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                RadioButton oRb = sender as RadioButton;
                // The handler also fires for the button that turns off; only the button turning on
                // goes on.
                if (oRb == null || !oRb.Checked)
                {
                    return;
                }
                ExDataGridView dgvCurrent = this.GetCurrentDataGridView();
                // Only the current grid keeps its selection, so the info label and any later
                // action follow the current bank alone.
                foreach (ExDataGridView dgv in this.dgvList)
                {
                    // The current bank's headers are marked.
                    Color oHeaderColor = (dgv == dgvCurrent) ? Color.LightSteelBlue : SystemColors.Control;
                    dgv.RowHeadersDefaultCellStyle.BackColor = oHeaderColor;
                    dgv.ColumnHeadersDefaultCellStyle.BackColor = oHeaderColor;
                    if (dgv != dgvCurrent)
                    {
                        dgv.ClearSelection();
                    }
                }
                // pbIsSwitch is held for the whole reload, so CurrentCellChanged and clicks raised
                // by the redraw are ignored.
                this.pbIsSwitch = true;
                this.LoadDgvData(true, this.GetCurrentBankNo(), 0, 0);
                this.pbIsSwitch = false;
            }
            catch (Exception ex)
            {
                McMessageBox.Error("Failed to switch Bank information.", Properties.Resources.CAPTION_ERROR, ex);
            }
        }

        /// <summary>
        /// グリッドに入ったら、そのバンクを操作対象にします。
        /// </summary>
        private void dgvBank_Enter(object sender, EventArgs e)
        {
            // Tabbing or clicking into a grid makes its bank current, which reloads the grids if
            // the bank changes.
            this.SelectBankOf(sender as ExDataGridView);
        }

        /// <summary>
        /// 右クリックしたセルが選択外なら、そのセルだけを選択します（コンテキストメニューの対象）。
        /// </summary>
        private void dgvBank_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            ExDataGridView dgv = sender as ExDataGridView;
            // The bank is switched for any mouse press; only a right press on a real cell, not on
            // a header (index −1), changes the selection.
            this.SelectBankOf(dgv);
            if (dgv == null || e.Button != MouseButtons.Right || e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // A right press inside an existing multi-cell selection keeps that selection, so Fader
            // Clear acts on all of its cells.
            if (!dgv[e.ColumnIndex, e.RowIndex].Selected)
            {
                dgv.ClearSelection();
                dgv.CurrentCell = dgv[e.ColumnIndex, e.RowIndex];
                dgv[e.ColumnIndex, e.RowIndex].Selected = true;
            }
        }

        /// <summary>
        /// フェーダーのセル（ボタン）の左クリック：ソース選択ダイアログを開きます。
        /// </summary>
        private void dgvBank_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                ExDataGridView dgv = sender as ExDataGridView;
                // Clicks during a reload, clicks on headers and clicks with other buttons do not
                // open the picker.
                if (dgv == null || this.pbIsSwitch || e.Button != MouseButtons.Left || e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                this.SelectBankOf(dgv);
                this.ShowInputSrcDlg((int)dgv.Tag, GetLayer(e.RowIndex), GetFaderCh(e.ColumnIndex));
            }
            catch (Exception ex)
            {
                McMessageBox.Error("Failed to show Source Select.", Properties.Resources.CAPTION_ERROR, ex);
            }
        }

        /// <summary>
        /// 列ヘッダー：そのフェーダー列（レイヤーA/B）を選択します。
        /// </summary>
        private void dgvBank_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            ExDataGridView dgv = sender as ExDataGridView;
            if (dgv == null || e.ColumnIndex < 0)
            {
                return;
            }
            this.SelectBankOf(dgv);
            // Holding Ctrl adds the column to the current selection; without Ctrl the column
            // replaces it.
            if ((Control.ModifierKeys & Keys.Control) == 0)
            {
                dgv.ClearSelection();
            }
            // The current cell moves to layer A of the column, so the info label names that fader.
            dgv.CurrentCell = dgv[e.ColumnIndex, 0];
            for (int iRow = 0; iRow < dgv.RowCount; iRow++)
            {
                dgv[e.ColumnIndex, iRow].Selected = true;
            }
        }

        /// <summary>
        /// 選択セルの情報を表示し直します。
        /// </summary>
        private void dgvBank_CurrentCellChanged(object sender, EventArgs e)
        {
            // Changes in grids other than the current bank's grid, and changes during a reload,
            // leave the label as it is.
            if (!this.pbIsSwitch && sender == this.GetCurrentDataGridView())
            {
                this.ResetOperationFromInfo(false);
            }
        }

        /// <summary>
        /// 選択したセルにフェーダーが1つも無ければメニューを出しません。
        /// </summary>
        private void MenuLayout_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // SourceControl is the grid the menu was opened on, and the cells are checked against
            // that grid's bank.
            ExDataGridView dgv = this.MenuLayout.SourceControl as ExDataGridView;
            if (dgv == null)
            {
                e.Cancel = true;
                return;
            }
            bool bHasFader = false;
            foreach (DataGridViewCell oCell in dgv.SelectedCells)
            {
                if (this.GetFaderType((int)dgv.Tag, GetLayer(oCell.RowIndex), GetFaderCh(oCell.ColumnIndex)) != FADER_TYPE.FADER_NULL)
                {
                    bHasFader = true;
                    break;
                }
            }
            this.MenuItmFaderClear.Enabled = bHasFader;
            // The menu opens only when at least one selected cell holds a fader; with an empty
            // selection it stays closed.
            e.Cancel = !bHasFader;
        }

        /// <summary>
        /// Fader Clear：確認の上、選択したセルのフェーダーを削除します。
        /// </summary>
        private void MenuItmFaderClear_Click(object sender, EventArgs e)
        {
            try
            {
                ExDataGridView dgv = this.MenuLayout.SourceControl as ExDataGridView;
                if (dgv == null)
                {
                    return;
                }
                // Any picker this window opened is closed before the question is asked, even if
                // the user then answers No.
                this.CloseDialog();
                DialogResult dialogResult = McMessageBox.Show(Properties.Resources.MSG_CONFIRM_PERATION, Properties.Resources.CAPTION_CONFIRM, MessageBoxButtons.YesNo);
                if (dialogResult == DialogResult.Yes)
                {
                    this.ClearSelectedFaders(dgv);
                }
            }
            catch (Exception ex)
            {
                McMessageBox.Error("Failed to clear Fader.", Properties.Resources.CAPTION_ERROR, ex);
            }
        }

        #endregion

        #region privateメソッド

        /// <summary>
        /// グリッドのバンクのボタンをチェックします（そのグリッドが操作対象になる）。
        /// </summary>
        private void SelectBankOf(ExDataGridView dgv)
        {
            // Grids whose Tag is not an int are ignored; a Tag outside 1 to the number of bank
            // buttons would throw on the index.
            if (dgv == null || !(dgv.Tag is int))
            {
                return;
            }
            RadioButton oRb = this.oBankRadioButtonList[(int)dgv.Tag - 1];
            // Checking a button raises rbtBank_CheckedChanged, which reloads every grid; a button
            // that is already checked is left alone, so no reload happens.
            if (!oRb.Checked)
            {
                oRb.Checked = true;
            }
        }

        /// <summary>
        /// 選択したセルのフェーダーを削除し、表示とステータスを更新します。
        /// </summary>
        private void ClearSelectedFaders(ExDataGridView dgv)
        {
            int iBankNo = (int)dgv.Tag;
            foreach (DataGridViewCell oCell in dgv.SelectedCells)
            {
                int iLayer = GetLayer(oCell.RowIndex);
                int iFader = GetFaderCh(oCell.ColumnIndex);
                // Empty selected cells are skipped, so only real faders are deleted and logged.
                if (this.GetFaderType(iBankNo, iLayer, iFader) == FADER_TYPE.FADER_NULL)
                {
                    continue;
                }
                this.DeleteFader(iBankNo, iLayer, iFader);
                poLogger.Info(string.Format("Successfully clear Fader. ( BankNo.{0}, Layer{1}, Fader{2}", iBankNo, (FADER_LAYER)iLayer, iFader));
            }
            // After all deletions every grid is redrawn once under pbIsSwitch, and then the main
            // status is refreshed once for the whole batch.
            this.pbIsSwitch = true;
            this.LoadDgvData(true, iBankNo, 0, 0);
            this.pbIsSwitch = false;
            AppStatus.RefreshMainStatus();
        }

        #endregion
    }
}
