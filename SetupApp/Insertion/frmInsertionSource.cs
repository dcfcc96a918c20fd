/*
 * Lets the user edit 64 insertion rows, each holding a system name, a return source and a send
 * destination. The rows come from group 0 of TableData.Setup.SrcConsTbl. LoadData copies that
 * group into the working table pTempData, and LoadFromTemp fills the grid from it. Clicking a
 * source or destination cell records that cell in stGridCell and opens the resource selection app;
 * its reply arrives in OnProcessCommand, which writes the name into the recorded cell through
 * ChengeCellValue. On OK, SaveSettingValue copies the grid into pTempData, InputValueChk validates
 * it, and ApplySettings clones it back into the shared table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Resources;
using MixingConsole.FrameWork;
using MixingConsole.Data;
using MixingConsole.Common;
using MixingConsole.Common.Properties;
using MixingConsole.Controls;

namespace MixingConsole.SetupApp.Insertion
{
    public partial class frmInsertionSource : SetupAppForm
    {
        /// <summary>
        /// クラス名用の文字定数
        /// </summary>
        private const string CLASS_NAME = "INSERTION　SOURCE";

        /// <summary>
        /// ListNoに使用する文字定数
        /// </summary>
        private const string COL_NO = "clmNo";

        /// <summary>
        /// SystemNameに使用する文字定数
        /// </summary>
        private const string COL_SYSTEM_NAME = "clmSysName";

        /// <summary>
        /// Return Sourceに使用する文字定数
        /// </summary>
        private const string COL_RETURN_SOURCE = "clmReturnSource";

        /// <summary>
        /// Send Destに使用する文字定数
        /// </summary>
        private const string COL_SEND_DEST = "clmSendDest";

        /// <summary>
        /// Return Sourceセル用の文字定数
        /// </summary>
        private const string GRID_COL_NAME_RETURN_SOURCE = "RETURN SOURCE";

        /// <summary>
        /// Send Destセル用の文字定数
        /// </summary>
        private const string GRID_COL_SEND_DEST = "SEND DEST";

        /// <summary>
        /// 行数用の定数
        /// </summary>
        private const int ROW_COUNT = 64;
        /// <summary>
        /// InsertSrcGrpの最大インデックス
        /// </summary>
        private const int INSERT_SRC_COUNT = 0;

        /// <summary>
        /// OFFを表す設定値
        /// </summary>
        private const string VALUE_OFF = "OFF";

        /// <summary>
        /// ListNoに使用する文字
        /// </summary>
        private const string VALUE_LIST = "List";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmInsertionSource()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 起動時処理
        /// </summary>
        /// <returns></returns>
        protected override ApplicationResult OnStartup()
        {
            try {
                
                // LoadData catches its own exceptions, so a failed load is logged and startup
                // still continues.
                this.LoadData();
               

            } catch (Exception e) {
                McMessageBox.Error(String.Format(MixingConsole.Common.Properties.Resources.MSG_ERR_INIT, CLASS_NAME), "Error", e);
                // Startup failure ends the application instead of returning the base class result.
                return ApplicationResult.Terminate;
            }
            return base.OnStartup();
        }

        /// <summary>
        /// データ反映
        /// </summary>
        private void LoadData()
        {

            // pbKindChanged is held true for the whole copy and display, so the grid's
            // CellValueChanged handler returns at once while LoadFromTemp fills the cells.
            try {
                // 一時データの初期化
                pTempData = new SrcConsSetupTbl();
                // 反映前処理
                this.pbKindChanged = true;
                // InsertSrcGrp数
                for (int i = 0; i <= INSERT_SRC_COUNT; i++) {
                    // 画面表示
                    for (int j = 0; j < ROW_COUNT; j++) {
                        // INSERT_SRC_COUNT is 0, so the outer loop runs once and only group 0 is
                        // copied; the same extra argument is passed as in ApplySettings.
                        this.pTempData.oInsertSrcGrp[i, j].SetSystemName(TableData.Setup.SrcConsTbl.oInsertSrcGrp[i, j].GetSystemName(), new int[] { 1 });
                        // The working table gets clones, so edits on this form change pTempData
                        // and not the shared table until ApplySettings runs.
                        this.pTempData.oInsertSrcGrp[i, j].oReturnSrc = TableData.Setup.SrcConsTbl.oInsertSrcGrp[i, j].oReturnSrc.Clone();
                        this.pTempData.oInsertSrcGrp[i, j].oSendDest = TableData.Setup.SrcConsTbl.oInsertSrcGrp[i, j].oSendDest.Clone();
                    }
                }
                // 画面に反映
                this.LoadFromTemp();
                // 反映後処理
                this.pbKindChanged = false;

            } catch (Exception e) {
                // The error is only logged, and pbKindChanged is not reset on this path.
                Logger.GetInstance().Error(e);
            }

        }
        /// <summary>
        /// データ反映
        /// </summary>
        private void LoadFromTemp()
        {
            try {
                // The grid is always sized to 64 rows, matching the rows copied in LoadData.
                this.dgvInsSet.RowCount = ROW_COUNT;
                // The row count is read once into row, so the loop covers indexes 0 to 63.
                for (int row = this.dgvInsSet.RowCount, i = 0; i < row; i++) {
                    InsertSrcTag sSysTrName = this.pTempData.oInsertSrcGrp[0, i];

                    // No.
                    DataGridViewTextBoxCell clGridRowCell = (DataGridViewTextBoxCell)this.dgvInsSet.Rows[i].Cells[COL_NO];
                    // The label is 1-based: row index 0 shows "List1" and row index 63 shows
                    // "List64".
                    clGridRowCell.Value = VALUE_LIST + (i + 1);

                    // SYSTEM NAME
                    string sTranslationName = sSysTrName.GetSystemName();
                    // Trailing and leading NUL padding is stripped before display, so "ABC\0\0"
                    // shows as "ABC".
                    sTranslationName = sTranslationName.Trim(new char[] { '\0' });
                    DataGridViewTextBoxCell clGridEntryNoCell = (DataGridViewTextBoxCell)this.dgvInsSet.Rows[i].Cells[COL_SYSTEM_NAME];
                    clGridEntryNoCell.Value = sTranslationName;

                    ///////////////////////////// Return Source                     
                    // 表示を登録バッファから変更
                    DataGridViewComboBoxCell clGridReturnSourceCell = (DataGridViewComboBoxCell)this.dgvInsSet.Rows[i].Cells[COL_RETURN_SOURCE];
                    // アイテムのクリア
                    clGridReturnSourceCell.Items.Clear();
                    // アイテムの追加
                    clGridReturnSourceCell.Items.Add(DataUtility.GetResoceDataTrLink(sSysTrName.oReturnSrc));
                    // The combo gets a single item equal to its value, so the cell can only show
                    // the current resource and is changed only through the selection app.
                    clGridReturnSourceCell.Value = DataUtility.GetResoceDataTrLink(sSysTrName.oReturnSrc);

                    // セルの値わったんで、値をコンボの値に変更
                    this.stGridCell.iRow = i;
                    this.stGridCell.iCol = clmReturnSource.Index;
                    // ChengeCellValue finds its target cell through stGridCell, so row and column
                    // must be set first; the call also applies the resource mask with the return
                    // source setting.
                    this.ChengeCellValue(clGridReturnSourceCell.Value.ToString());


                    ///////////////////////////// Send Dest                     
                    // 表示を登録バッファから変更
                    DataGridViewComboBoxCell clSendDestCell = (DataGridViewComboBoxCell)this.dgvInsSet.Rows[i].Cells[COL_SEND_DEST];
                    // アイテムのクリア
                    clSendDestCell.Items.Clear();
                    // アイテムの追加
                    clSendDestCell.Items.Add(DataUtility.GetResoceDataTrLink(sSysTrName.oSendDest));
                    clSendDestCell.Value = DataUtility.GetResoceDataTrLink(sSysTrName.oSendDest);

                    // セルの値わったんで、値をコンボの値に変更
                    this.stGridCell.iRow = i;
                    this.stGridCell.iCol = clmSendDest.Index;
                    // After the loop ends, stGridCell is left pointing at the send destination
                    // cell of row 63 until the next click.
                    this.ChengeCellValue(clSendDestCell.Value.ToString());

                }

            } catch (Exception e) {
                // Display errors are shown to the user, and the rows filled before the failure
                // stay on screen.
                McMessageBox.Error(Resources.MSG_ERR_DISPLAY_CHANGE, "Error", e);
            }
        }

        /// <summary>
        /// DataGridViewのセルクリック処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void dgvInsSetg_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try {
                // どのcellをクリックしたかエラー判定に引っかかるかもしれないので
                // メンバ変数に入れておく
                this.stGridCell.iRow = e.RowIndex;
                // The clicked position is stored before any checks, because OnProcessCommand later
                // writes the selected resource into whatever cell stGridCell names when the reply
                // arrives.
                this.stGridCell.iCol = e.ColumnIndex;
                // This is logged before the -1 check, so header clicks are logged too.
                Logger.GetInstance().Debug(string.Format("ClickCell [{0},{1}]", stGridCell.iRow, stGridCell.iCol));
                // 無効な場所では無視
                if (e.RowIndex == -1 || e.ColumnIndex == -1) {
                    // A row or column index of -1 means a header was clicked.
                    return;
                }
                DataGridView dgv = (DataGridView)sender;
                // The number column is read-only, and the system name column is edited in place,
                // so neither opens the selection app.
                if (dgv.Columns[e.ColumnIndex].Index == clmNo.Index) {
                    return;
                }
                if (dgv.Columns[e.ColumnIndex].Index == clmSysName.Index) {
                    return;
                }

                if (dgv.Columns[e.ColumnIndex].Index == clmReturnSource.Index) {
                    // リソース選択画面表示
                    ResourceIdArgs args = new ResourceIdArgs();
                    args.CallerId = enInvokeId.SetupAppResourceId;
                    // The cell's current text is sent as Name, and the same Name field carries the
                    // chosen resource back in OnProcessCommand.
                    args.Name = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    Logger.GetInstance().Debug(string.Format("[SendApplicationCommand]CellName:{0}", args.Name));

                    // 画面を開いて
                    this.Console.SendApplicationStartup(enInvokeId.ResourcePartsSelectApp);
                    // 値送り
                    this.Console.SendApplicationCommand(enInvokeId.ResourcePartsSelectApp, args);
                    //リソース選択画面からの値返却処理はOnProcessCommand

                } else if (dgv.Columns[e.ColumnIndex].Index == clmSendDest.Index) {
                    // リソース選択画面表示
                    ResourceIdArgs args = new ResourceIdArgs();
                    args.CallerId = enInvokeId.SetupAppResourceId;
                    args.Name = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    // Only the send destination request sets Output; the return source request
                    // leaves it at its default.
                    args.Output = true; //先出しのセル情報に対する入出力情報を送る
                    Logger.GetInstance().Debug(string.Format("[SendApplicationCommand]CellName:{0}", args.Name));

                    // 画面を開いて
                    this.Console.SendApplicationStartup(enInvokeId.ResourcePartsSelectApp);
                    // 値送り
                    this.Console.SendApplicationCommand(enInvokeId.ResourcePartsSelectApp, args);
                    //リソース選択画面からの値返却処理はOnProcessCommand
                }

            } catch (Exception ex) {
                // Any failure while opening the selection app is shown with the display change
                // error message.
                McMessageBox.Error(Resources.MSG_ERR_DISPLAY_CHANGE, "Error", ex);
            }
        }

        /// <summary>
        /// リソース選択画面からの通知を受け取って処理する
        /// </summary>
        /// <param name="args"></param>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try {
                // Commands that are not ResourceIdArgs become null here; they are logged and the
                // application is terminated.
                ResourceIdArgs cRes = args as ResourceIdArgs;
                if (cRes == null) {
                    Logger.GetInstance().Error(args);
                    return ApplicationResult.Terminate;
                }
                //関数にして共通化した
                this.ChengeCellValue(cRes.Name);

            } catch (Exception e) {
                McMessageBox.Error(Resources.MSG_ERR_DISPLAY_CHANGE, "Error", e);
                return ApplicationResult.Terminate;
            }

            // Normal is returned only after the cell has been updated.
            return ApplicationResult.Normal;

        }

        /// <summary>
        /// ChengeCellValue
        /// </summary>
        /// <param name="sChgValue"></param>
        private void ChengeCellValue(string sChgValue)
        {
            //変更したい対象のセルを取得
            ExDataGridViewComboBoxCell chCell = (ExDataGridViewComboBoxCell)dgvInsSet.Rows[stGridCell.iRow].Cells[stGridCell.iCol];

            //いったん消して
            chCell.Items.Clear();

            //入力された内容をセルに入れる
            chCell.Items.Add(sChgValue);
            // The item list is replaced by the single new value, so the combo always holds exactly
            // the value it shows.
            chCell.Value = sChgValue;

            int iOutput = 0;
            // The mode is 1 for the return source column and 2 for any other column; InputValueChk
            // uses the same 1 and 2 for its range checks.
            if (stGridCell.iCol == clmReturnSource.Index) {
                iOutput = 1;
            } else {
                iOutput = 2; //2 Origin
            }

            //入出力の設定
            DataUtility.SetResorceMask(ref chCell, sChgValue, iOutput);

        }

        /// <summary>
        /// [OK]クリック処理
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try {
                // The wait cursor is turned off in finally, so it is restored even after an early
                // return or an exception.
                Utiles.WaitCursor(true);
              
                // 設定値の保持
                if (!this.SaveSettingValue()) {
                    // Saving must come before validation because InputValueChk reads pTempData,
                    // not the grid.
                    return;
                }
                // 入力値チェック
                if (!this.InputValueChk()) {
                    return;
                }

                // 設定値を反映
                if (!this.ApplySettings()) {
                    // If any step fails, the form stays open with its edits; it closes only after
                    // all three steps succeed.
                    return;
                }
                this.Close();

            } catch (Exception ex) {
                // Unexpected errors are only logged, and the form stays open.
                Logger.GetInstance().Error(ex);

            } finally {
                Utiles.WaitCursor(false);

            }
        }
        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <returns>true正常終了 false異常終了</returns>
        private bool InputValueChk()
        {
            try {
                // InsertSrcTag
                InsertSrcTag sInsertSrcTag;
                for (int i = 0; i < ROW_COUNT; i++) {
                    sInsertSrcTag = this.pTempData.oInsertSrcGrp[0, i];
                    // A value of "OFF" skips all checks for that column of the row.
                    if (DataUtility.GetResoceDataTrLink(sInsertSrcTag.oReturnSrc) != VALUE_OFF) {// OFFではない
                        //------- Return Source の入力チェック
                        if (!DataUtility.ChkTrSettingRange(DataUtility.GetResoceDataTrLink(sInsertSrcTag.oReturnSrc), 1) || (sInsertSrcTag.oReturnSrc.byIoNo == 0 && sInsertSrcTag.oReturnSrc.byDspNo == 0)) {
                            // The message shows the row 1-based, so row index 4 is reported as row
                            // 5.
                            Utiles.ShowInputErrMsgBox(string.Format(Resources.MSG_ERR_INSERTION_SETTING_DATA, i + 1, GRID_COL_NAME_RETURN_SOURCE));
                            Logger.GetInstance().Error(string.Format("RETURN SOURCE:{0}", DataUtility.GetResoceDataTrLink(sInsertSrcTag.oReturnSrc)));
                            // Checking stops at the first bad cell; return source is checked
                            // before send destination on each row.
                            return false;
                        }
                    }
                    if (DataUtility.GetResoceDataTrLink(sInsertSrcTag.oSendDest) != VALUE_OFF) {
                        //------- Send Dest の入力チェック
                        if (!DataUtility.ChkTrSettingRange(DataUtility.GetResoceDataTrLink(sInsertSrcTag.oSendDest), 2) || (sInsertSrcTag.oSendDest.byIoNo == 0 && sInsertSrcTag.oSendDest.byDspNo == 0)) {
                            Utiles.ShowInputErrMsgBox(string.Format(Resources.MSG_ERR_INSERTION_SETTING_DATA, i + 1, GRID_COL_SEND_DEST));
                            Logger.GetInstance().Error(string.Format("SEND DEST:{0}", DataUtility.GetResoceDataTrLink(sInsertSrcTag.oSendDest)));
                            return false;
                        }
                    }
                }
            } catch (Exception ex) {
                Logger.GetInstance().Error(ex);
                return false;
            }
            return true;
        }


        /// <summary>
        /// 設定値をフィールドに保持
        /// </summary>
        /// <returns>true正常終了 false異常終了</returns>
        private bool SaveSettingValue()
        {
            try {
                // 登録バッファに格納
                for (int i = 0; i < ROW_COUNT; i++) {
                    // SYSTEM NAME
                    DataGridViewTextBoxCell clmSysN = (DataGridViewTextBoxCell)this.dgvInsSet.Rows[i].Cells[COL_SYSTEM_NAME];
                    // An empty or null system name cell is saved as an empty string.
                    string systemName = clmSysN.Value as string ?? string.Empty;
                    this.pTempData.oInsertSrcGrp[0, i].SetSystemName(systemName);
                    // The displayed resource names are converted back into the return source and
                    // send destination of the working table; a null cell value throws here and is
                    // reported as invalid data.
                    DataUtility.SetResoceNameTrlink(ref  this.pTempData.oInsertSrcGrp[0, i].oReturnSrc, this.dgvInsSet.Rows[i].Cells[COL_RETURN_SOURCE].Value.ToString());
                    DataUtility.SetResoceNameTrlink(ref  this.pTempData.oInsertSrcGrp[0, i].oSendDest, this.dgvInsSet.Rows[i].Cells[COL_SEND_DEST].Value.ToString());
                }

            } catch (Exception ex) {
                McMessageBox.Error(String.Format(Resources.MSG_ERR_INVALID_DATA, CLASS_NAME), "Error", ex);
                // Returning false stops the OK sequence or CheckInput before validation.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 設定チェック
        /// </summary>
        /// <returns>Trueで正常動作</returns>
        protected override Boolean CheckInput()
        {
            // 設定値の保持
            if (!this.SaveSettingValue()) {
                return false;
            }
            // 入力値チェック
            if (!this.InputValueChk()) {
                return false;
            }
            // Runs the same save-then-validate order as OK, without writing to the shared table;
            // ApplySettings is a separate step.
            return true;
        }

        /// <summary>
        /// 設定モジュールデータを反映
        /// </summary>
        /// <returns>Trueで正常動作</returns>
        protected override Boolean ApplySettings()
        {
            try {
                // 設定モジュールデータに格納
                for (int i = 0; i <= INSERT_SRC_COUNT; i++) {
                    for (int j = 0; j < ROW_COUNT; j++) {
                        // Group 0 is written back with the same extra argument used when it was
                        // loaded.
                        TableData.Setup.SrcConsTbl.oInsertSrcGrp[i, j].SetSystemName(this.pTempData.oInsertSrcGrp[i, j].GetSystemName(), new int[] { 1 });
                        // Clones are assigned, so the shared table and pTempData do not end up
                        // holding the same objects.
                        TableData.Setup.SrcConsTbl.oInsertSrcGrp[i, j].oReturnSrc = this.pTempData.oInsertSrcGrp[i, j].oReturnSrc.Clone();
                        TableData.Setup.SrcConsTbl.oInsertSrcGrp[i, j].oSendDest = this.pTempData.oInsertSrcGrp[i, j].oSendDest.Clone();
                    }
                }

            } catch (Exception ex) {
                McMessageBox.Error(String.Format(MixingConsole.Common.Properties.Resources.MSG_ERR_UPDATE, CLASS_NAME), "Error", ex);
                // A failure partway leaves the rows before it already written to the shared table.
                return false;
            }
            return true;
        }

        /// <summary>
        /// セルの値が変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvInsSet_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Assignments made during LoadData are skipped, so only user and selection app changes
            // are logged.
            if (pbKindChanged) {
                return;
            }
            // Header rows and columns report -1 and are ignored.
            if (e.ColumnIndex == -1 || e.RowIndex == -1) {
                return;
            }
            // This handler only logs; grid values reach pTempData only when SaveSettingValue runs.
            if ((this.dgvInsSet.Columns[e.ColumnIndex] != null) && (this.dgvInsSet[e.ColumnIndex, e.RowIndex].Value != null) && (e.ColumnIndex == this.clmReturnSource.Index)) {
                Logger.GetInstance().Info("RETURN SORCE changed : " + this.dgvInsSet[e.ColumnIndex, e.RowIndex].Value.ToString()
                    + "( Line:" + e.RowIndex.ToString() + " Cell:" + e.ColumnIndex.ToString() + ")");
                return;
            } else if ((this.dgvInsSet.Columns[e.ColumnIndex] != null) && (this.dgvInsSet[e.ColumnIndex, e.RowIndex].Value != null) && (e.ColumnIndex == this.clmSysName.Index)) {
                Logger.GetInstance().Info("SYSTEM NAME changed : " + this.dgvInsSet[e.ColumnIndex, e.RowIndex].Value.ToString()
                    + "( Line:" + e.RowIndex.ToString() + " Cell:" + e.ColumnIndex.ToString() + ")");
                return;
            } else if ((this.dgvInsSet.Columns[e.ColumnIndex] != null) && (this.dgvInsSet[e.ColumnIndex, e.RowIndex].Value != null) && (e.ColumnIndex == this.clmSendDest.Index)) {
                Logger.GetInstance().Info("SEND DEST changed : " + this.dgvInsSet[e.ColumnIndex, e.RowIndex].Value.ToString()
                    + "( Line:" + e.RowIndex.ToString() + " Cell:" + e.ColumnIndex.ToString() + ")");
                return;
            }
        }
    }
}
