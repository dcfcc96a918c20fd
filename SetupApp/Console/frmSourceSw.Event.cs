/*
 * Lets the user edit which source feeds each MONI1 switch and each of the five buttons of MONI2 to
 * MONI6. All work happens on pMoniSw, which OnStartup fills through CopyMonitorSwTag and which
 * SAVE hands back only after ChkSetting passes. On each change of the MONI combo, entries left at
 * OFF on the monitor being left are reset, then the grid is rebuilt and filled through one of two
 * SetTableInfo overloads. Format edits reach pMoniSw through CellEndEdit and names through
 * CellValueChanged, while a resource click hands the entry to the resource menu.
 */
namespace MixingConsole.SetupApp.Console
{
    using System;
    using System.Windows.Forms;
    using MixingConsole.Common;
    using MixingConsole.FrameWork;

    /// <summary>
    /// Source Sw.
    /// </summary>
    public partial class frmSourceSw : SetupAppForm
    {
        #region Constant value(s)
        /// <summary>
        /// Columns Index
        /// </summary>
        private enum CELL_INDEX
        {
            /// <summary>
            /// Grid column positions: 0 holds the row label, 1 the resource combo, 2 the format
            /// combo and 3 the name text, matching the order in which the designer adds the columns
            /// to dgSourceSw.
            /// </summary>
            CELL0 = 0,
            CELL1 = 1,
            CELL2 = 2,
            CELL3 = 3
        }
        #endregion

        #region "Private method(s)"

        /// <summary>
        /// Moniコンボボックス　変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbMoni_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            pLogger.Debug("Moni Selected Changed :" + this.cboMoni.SelectedItem);

            // The order matters: ClearInvalidResource still finds the previous monitor in
            // picmbIndex and cleans its entries before SetCmbIndexCng rebuilds the grid for the
            // new selection.
            this.ClearInvalidResource();
            this.SetCmbIndexCng();
        }

        /// <summary>
        /// ClearInvalidResource
        /// </summary>
        private void ClearInvalidResource()
        {
            // picmbIndex still holds the monitor shown before this change, so the cleanup touches
            // the entries the user just left, not the newly selected ones; it is moved to the new
            // index only at the end.
            switch (this.picmbIndex)
            {
                case 0:
                    // Each MONI1 entry whose resource text reads OFF is replaced by a new tag with
                    // resource type 0, format 0 and an empty name, the type and format pair that
                    // ChkSetting treats as an unused entry and skips.
                    for (int i = 0; i < this.MAX_MONITOR1_SWITCH; i++)
                    {
                        if (Data.DataUtility.GetResoceData(
                            this.pMoniSw.oMonitor1Sw[i]) == "OFF")
                        {
                            Data.SrcDataTag offSrcData = new Data.SrcDataTag();
                            offSrcData.byFoumat = (System.Byte)0;
                            offSrcData.byResourceType = (System.Byte)0;
                            offSrcData.SetSystemName(string.Empty);
                            offSrcData.SetResourceData();

                            this.pMoniSw.oMonitor1Sw[i] = offSrcData;
                        }
                    }
                    break;
                default:
                    // MONI2 to MONI6 always have five buttons, and combo index n maps to first
                    // dimension n - 1; for example, leaving MONI3 (index 2) cleans oMonitor26Sw[1,
                    // 0] to oMonitor26Sw[1, 4].
                    for (int Row = 0; Row < 5; Row++)
                    {
                        if (Data.DataUtility.GetResoceData(
                            this.pMoniSw.oMonitor26Sw[this.picmbIndex - 1, Row]) == "OFF")
                        {
                            Data.SrcDataTag offSrcData = new Data.SrcDataTag();
                            offSrcData.byFoumat = (System.Byte)0;
                            offSrcData.byResourceType = (System.Byte)0;
                            offSrcData.SetSystemName(string.Empty);
                            offSrcData.SetResourceData();

                            this.pMoniSw.oMonitor26Sw[this.picmbIndex - 1, Row] = offSrcData;
                        }
                    }
                    break;
            }

            // Remember the new selection so that the next change cleans this monitor.
            this.picmbIndex = this.cboMoni.SelectedIndex;
        }

        /// <summary>
        /// コンボボックス選択値の設定
        /// </summary>
        private void SetCmbIndexCng()
        {
            int Max = 0;
            string Title = "";

            // Combo index 0 is MONI1: MAX_MONITOR1_SWITCH rows (16 after the constructor) titled
            // SWITCH, with the NAME column hidden. Any other index gives five BUTTON rows with
            // NAME visible, since SetSystemNameToWorkTable stores names only for MONI2 to MONI6.
            switch (this.cboMoni.SelectedIndex)
            {
                case 0:
                    Title = "SWITCH";
                    Max = this.MAX_MONITOR1_SWITCH;
                    this.dgSourceSw.Columns[3].Visible = false;
                    break;
                default:
                    Title = "BUTTON";
                    Max = 5;
                    this.dgSourceSw.Columns[3].Visible = true;
                    break;
            }
            // Rows must exist before SetTableInfo casts their cells, so SettingGrid runs first.
            this.SettingGrid(Max, Title);

            // The row count picks the overload: a count equal to MAX_MONITOR1_SWITCH reads the
            // one-dimensional MONI1 array; otherwise row r under combo index n reads
            // oMonitor26Sw[n - 1, r].
            if (Max == this.MAX_MONITOR1_SWITCH)
            {
                this.SetTableInfo(this.pMoniSw.oMonitor1Sw, Max);
            }
            else
            {
                this.SetTableInfo(this.pMoniSw.oMonitor26Sw, this.cboMoni.SelectedIndex - 1, Max);
            }
        }

        /// <summary>
        /// Handles the CellEndEdit event of the dgSourceSw control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void dgSourceSw_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only a non-empty value in the FORMAT column is turned into a format id and stored in
            // the work entry of the edited row. A null cell value throws here and, like any other
            // failure, is only logged, leaving pMoniSw unchanged.
            try
            {
                // FORMATが変更された場合
                if (this.dgSourceSw.Columns[e.ColumnIndex].Index == this.cmbFormat.Index &&
                    !this.dgSourceSw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.Equals(""))
                {
                    // 変更後のFORMATを取得し、ワーク内に格納する
                    this.SetFormatID(
                        this.dgSourceSw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(),
                        e.RowIndex);
                }
            }
            catch (System.Exception excep)
            {
                pLogger.Error("dgSourceSw_CellEndEdit() Failed", excep);
            }
        }

        /// <summary>
        /// Handles the CellClick event of the dgSourceSw control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void dgSourceSw_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The designer makes the RESOURCE ID column read-only, so a click on it is the only
            // way to change a resource. The cell text, the work entry and the monitor index go
            // into pArgs for the resource menu. A click on that column's header or on a row header
            // gives an index of -1, which throws inside the try and is only logged.
            try
            {
                //RESOURCE IDが押された場合のみ
                if (this.dgSourceSw.Columns[e.ColumnIndex].Index == this.cmbResource.Index)
                {
                    pLogger.Info("dgSourceSw_CellClick(" +
                        this.cboMoni.SelectedItem + " Line:" + e.RowIndex + " Cell:" + e.ColumnIndex + ")");

                    // ResourceIdArgs 設定～ResourceId 呼び出し
                    this.pArgs.CallerId = enInvokeId.eSourceSw;
                    this.pArgs.Name = this.dgSourceSw.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();

                    //Moni SW の場合
                    if (this.cboMoni.SelectedIndex == 0)
                    {
                        this.pArgs.SrcData = this.pMoniSw.oMonitor1Sw[e.RowIndex];
                    }
                    else
                    {
                        this.pArgs.SrcData = this.pMoniSw.oMonitor26Sw[this.cboMoni.SelectedIndex - 1, e.RowIndex];
                    }

                    // Mode carries the combo index: 0 for MONI1, and 1 to 5 for MONI2 to MONI6.
                    this.pArgs.Mode = this.cboMoni.SelectedIndex;

                    // The resource menu is started before the command carrying pArgs is sent to
                    // it.
                    this.Console.SendApplicationStartup(enInvokeId.eResourceMenu);
                    this.Console.SendApplicationCommand(enInvokeId.eResourceMenu, this.pArgs);

                    // The clicked cell is recorded in pGridInfo only after both sends return; if
                    // either throws, the previously recorded position stays.
                    this.pGridInfo.iRow = e.RowIndex;
                    this.pGridInfo.iCol = e.ColumnIndex;
                }
            }
            catch (System.Exception excep)
            {
                pLogger.Error("dgSourceSw_CellClick Failed", excep);
            }
        }

        /// <summary>
        /// [SAVE]ボタンの押下
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Validation covers every monitor in pMoniSw, not just the one on screen, and the
            // first failure returns with the form still open. The finally block restores the
            // cursor on every exit, including the early returns.
            try
            {
                Common.Utiles.WaitCursor(true);

                pLogger.Info("btnOK_Click - Strat");

                // 入力値チェック
                if (!this.CheckInput())
                {
                    pLogger.Info("btnOK_Click ERR - END ChekSetting");
                    return;
                }

                // 入力データを適用する
                if (!this.ApplySettings())
                {
                    pLogger.Info("btnOK_Click ERR - END ApplySettings");
                    return;
                }

                pLogger.Info("btnOK_Click SUCCESS - END");

                // The form closes only after ApplySettings has returned true.
                this.Close();
            }
            catch (System.Exception excep)
            {
                pLogger.Error("btnOK_Click() Failed", excep);
            }
            finally
            {
                Common.Utiles.WaitCursor(false);
            }
        }

        /// <summary>
        /// 入力値チェック
        /// </summary>
        protected override bool CheckInput()
        {
            // CheckInput overrides the base-class validation hook and only forwards to ChkSetting.
            return this.ChkSetting();
        }

        /// <summary>
        /// frmSourceSw_FormClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSourceSw_FormClosed(object sender, FormClosedEventArgs e)
        {
            pLogger.Info("frmSourceSw FormClosed");

            // Every handler that reads pMoniSw or pArgs relies on the form still being open,
            // because both are set to null here.
            this.pMoniSw = null;
            this.pArgs = null;
        }

        /// <summary>
        /// 指定のMONI(SW）情報をテーブルに表示
        /// </summary>
        /// <param name="oMoni"></param>
        /// <param name="iMax"></param>
        private void SetTableInfo(Data.SrcDataTag[] oMoni, int iMax)
        {
            // While pbKindChanged is true, dgSourceSw_CellValueChanged returns at once, so the
            // writes below are not logged or handled as user edits; the flag is cleared after the
            // last row.
            this.pbKindChanged = true;    // 画面表示切替フラグをTrueにする

            // Each row's resource and format lists are emptied first. A row whose GetResoceData
            // gives null keeps both lists empty and its cell values are not written.
            for (int RowIndex = 0; RowIndex < iMax; RowIndex++)
            {
                Controls.ExDataGridViewComboBoxCell cmbResoce =
                    (Controls.ExDataGridViewComboBoxCell)this.dgSourceSw[(int)CELL_INDEX.CELL1, RowIndex];
                Controls.ExDataGridViewComboBoxCell cmbFormat =
                    (Controls.ExDataGridViewComboBoxCell)this.dgSourceSw[(int)CELL_INDEX.CELL2, RowIndex];

                cmbResoce.Items.Clear();
                cmbFormat.Items.Clear();

                string sResoceName = MixingConsole.Data.DataUtility.GetResoceData(oMoni[RowIndex]);

                //Resource以外 OFFから設定するとnullValueになる
                if (sResoceName != null)
                {
                    //登録済みでなければ追加する
                    if (!cmbResoce.Items.Contains(sResoceName))
                    {
                        // After Clear the list is empty, so the current resource name becomes the
                        // only item; other resources are picked through the resource menu.
                        cmbResoce.Items.Add(sResoceName);
                    }

                    Data.DataUtility.SetResorceMask(ref cmbResoce, sResoceName, 1, 3);
                    this.dgSourceSw.Rows[RowIndex].Cells[1].Value = sResoceName;

                    //フォーマットの設定
                    cmbFormat.Items.AddRange(this.argFormatMoni1);
                    // MONI1 rows get all four formats, 5.1 included. SetFormatItem must follow
                    // AddRange because it sizes its flag array from the current item count.
                    this.SetFormatItem(sResoceName, cmbFormat);

                    // The stored format id becomes a list position; for example, id 6 gives
                    // position 3 and shows 5.1. Array.IndexOf on that same string returns that
                    // position, so Value and SelectedIndex agree.
                    cmbFormat.Value = this.argFormatMoni1[this.GetFormatIdToCmbNo(oMoni[RowIndex].byFoumat)];
                    cmbFormat.SelectedIndex = Array.IndexOf(this.argFormatMoni1, this.argFormatMoni1[this.GetFormatIdToCmbNo(oMoni[RowIndex].byFoumat)]);
                }
            }
            this.pbKindChanged = false;   // 画面表示切替フラグをFalseにする
        }

        /// <summary>
        /// 指定のFORMATの追加を行う
        /// </summary>
        /// <param name="sResoceName">Resoce名.</param>
        /// <param name="oSet">セットするComboBox.</param>
        private void SetFormatItem(
            string sResoceName,
            Controls.ExDataGridViewComboBoxCell oSet)
        {
            // ChkRecoseSetName の条件に合うかどうかのフラグリスト
            bool[] bRecomendFormat = new bool[oSet.Items.Count];
            // Builds one flag per format item, in item order. A flag is true where
            // ChkRecoseSetName, called with 3, accepts that format text for the resource name. If
            // the cell has no items, the array is empty.
            for (int index = 0; index < oSet.Items.Count; index++ )
            {
                bRecomendFormat[index] = MixingConsole.Data.DataUtility.ChkRecoseSetName(
                    sResoceName, oSet.Items[index].ToString(), 3);
            }
            oSet.RecommendedItems = bRecomendFormat;
        }

        /// <summary>
        /// 指定のMONI(Buttonの値）情報をテーブルに表示
        /// </summary>
        /// <param name="oMoni"></param>
        /// <param name="iIndex"></param>
        /// <param name="iMax"></param>
        private void SetTableInfo(Data.SrcDataTag[,] oMoni, int iIndex, int iMax)
        {
            // Same fill as the MONI1 overload, but for oMoni[iIndex, row], with only OFF, MONO and
            // ST offered and the NAME cell filled as well. pbKindChanged is not raised here, so
            // each write reaches dgSourceSw_CellValueChanged. The name written there goes back
            // through SetSystemNameToWorkTable into the same entry, because the only caller passes
            // the combo index minus one as iIndex.
            for (int RowIndex = 0; RowIndex < iMax; RowIndex++)
            {
                Controls.ExDataGridViewComboBoxCell cmbResoce =
                    (Controls.ExDataGridViewComboBoxCell)this.dgSourceSw[(int)CELL_INDEX.CELL1, RowIndex];
                Controls.ExDataGridViewComboBoxCell cmbFormat =
                    (Controls.ExDataGridViewComboBoxCell)this.dgSourceSw[(int)CELL_INDEX.CELL2, RowIndex];
                System.Windows.Forms.DataGridViewTextBoxCell txtSystemName =
                    (System.Windows.Forms.DataGridViewTextBoxCell)this.dgSourceSw[(int)CELL_INDEX.CELL3, RowIndex];

                cmbResoce.Items.Clear();
                cmbFormat.Items.Clear();

                string sResoceName = MixingConsole.Data.DataUtility.GetResoceData(oMoni[iIndex, RowIndex]);

                //Resource以外　OFFから設定するとnullValueになる
                if (sResoceName != null)
                {
                    //登録済みでなければ追加する
                    if (!cmbResoce.Items.Contains(sResoceName))
                    {
                        cmbResoce.Items.Add(sResoceName);
                    }

                    Data.DataUtility.SetResorceMask(ref cmbResoce, sResoceName, 1, 3);
                    this.dgSourceSw.Rows[RowIndex].Cells[1].Value = sResoceName;

                    //フォーマットの設定
                    cmbFormat.Items.AddRange(this.argFormatMoni2);
                    this.SetFormatItem(sResoceName, cmbFormat);

                    // Any stored id other than 1, 2 or 6 shows as OFF through the default branch
                    // of GetFormatIdToCmbNo.
                    cmbFormat.Value = this.argFormatMoni2[this.GetFormatIdToCmbNo(oMoni[iIndex, RowIndex].byFoumat)];
                    cmbFormat.SelectedIndex = Array.IndexOf(this.argFormatMoni2, this.argFormatMoni2[this.GetFormatIdToCmbNo(oMoni[iIndex, RowIndex].byFoumat)]);
                    // The stored name is shown only for MONI2 to MONI6, the only monitors whose
                    // NAME column is visible.
                    txtSystemName.Value = oMoni[iIndex, RowIndex].GetSystemName();
                }
            }
        }

        /// <summary>
        /// FormatIdを画面表示用のcmbNo変更する
        /// </summary>
        /// <param name="byNo">The by no.</param>
        /// <returns></returns>
        private int GetFormatIdToCmbNo(byte byNo)
        {
            // Maps a stored format id to its position in the format lists: 0, 1 and 2 keep their
            // value, and 6 becomes 3 (5.1). Every other id falls back to 0, so an unknown id such
            // as 4 is shown as OFF.
            int iRet = 0;
            switch (byNo)
            {
                case 0:
                    iRet = 0;   // OFF
                    break;
                case 1:
                    iRet = 1;   // MONO
                    break;
                case 2:
                    iRet = 2;   // ST
                    break;
                case 6:
                    iRet = 3;   // 5.1
                    break;
                default:
                    iRet = 0;   // OFF
                    break;
            }

            return iRet;
        }

        /// <summary>
        /// グリッド(行数・先頭タイトル）設定
        /// </summary>
        /// <param name="iMax"></param>
        /// <param name="sTitle"></param>
        private void SettingGrid(int iMax, string sTitle)
        {
            // Clearing the rows discards every cell, including the combo lists filled by
            // SetTableInfo, so each caller must refill the grid afterwards.
            this.dgSourceSw.Columns[0].HeaderText = sTitle;
            this.dgSourceSw.Rows.Clear();

            for (int iCount = 1; iCount <= iMax; iCount++)
            {
                DataGridViewRow newDataRow = new System.Windows.Forms.DataGridViewRow();
                newDataRow.CreateCells(this.dgSourceSw);
                // Rows are numbered from 1, and numbers 9 and above get the NT880 suffix. With 16
                // MONI1 rows, the labels run 1 to 8 and then "9 (Only NT880)" to "16 (Only
                // NT880)". Five-button grids never reach the suffix.
                if (iCount >= 9)
                {
                    newDataRow.Cells[0].Value = iCount.ToString() + " (Only NT880)";
                }
                else
                {
                    newDataRow.Cells[0].Value = iCount.ToString();
                }
                this.dgSourceSw.Rows.Add(newDataRow);
            }
        }

        /// <summary>
        /// FormatIDをMONI_Bufに格納する
        /// </summary>
        /// <param name="sFormat"></param>
        /// <param name="iRowIndex"></param>
        private void SetFormatID(string sFormat, int iRowIndex)
        {
            // The format goes into the entry of the monitor on screen: oMonitor1Sw[row] for MONI1,
            // otherwise oMonitor26Sw[index - 1, row]. For example, row 2 on MONI5 (index 4) writes
            // oMonitor26Sw[3, 2].
            switch (this.cboMoni.SelectedIndex)
            {
                case 0:
                    this.pMoniSw.oMonitor1Sw[iRowIndex].byFoumat =
                        MixingConsole.Data.DataUtility.GetFormatNameToFormatId(sFormat);
                    break;
                default:
                    this.pMoniSw.oMonitor26Sw[this.cboMoni.SelectedIndex-1, iRowIndex].byFoumat =
                        MixingConsole.Data.DataUtility.GetFormatNameToFormatId(sFormat);
                    break;
            }
        }

        /// <summary>
        /// SourceSwにSystemNameを設定する
        /// </summary>
        /// <param name="sSystemName">SystemName.</param>
        /// <param name="iRowIndex">選択行.</param>
        private void SetSystemNameToWorkTable(string sSystemName, int iRowIndex)
        {
            // MONI1 entries keep no name, which matches its hidden NAME column. For MONI2 to
            // MONI6, the text replaces the stored name, even when it is empty.
            switch (this.cboMoni.SelectedIndex)
            {
                case 0:
                    break;
                default:
                    this.pMoniSw.oMonitor26Sw[this.cboMoni.SelectedIndex - 1, iRowIndex].SetSystemName(sSystemName);
                    break;
            }
        }

        /// <summary>
        /// 入力値のチェックを行う
        /// </summary>
        /// <returns></returns>
        private bool ChkSetting()
        {
            // Checks the whole work table, MONI1 first and then MONI2 to MONI6, and returns false
            // at the first bad entry after showing its message. An entry whose resource type and
            // format are both 0 is treated as unused and skipped. iResult is shared by every
            // ChkFormatID call.
            int iResult = 0;

            #region チェック１となる行(Moni1) for 16MIC/8MIC

            // Checks every MONI1 entry below MAX_MONITOR1_SWITCH (16 after the constructor),
            // including the rows labelled for NT880 only. Messages give the 1-based position, so
            // Row 2 reports SwitchNo:3.
            for (int Row = 0; Row < this.MAX_MONITOR1_SWITCH; Row++)
            {
                if (this.pMoniSw.oMonitor1Sw[Row].byResourceType != (Byte)0 ||
                    this.pMoniSw.oMonitor1Sw[Row].byFoumat != (Byte)0)
                {
                    // ResourceIdがOFF以外の場合
                    if (!MixingConsole.Data.DataUtility.ChkRecoseMode(this.pMoniSw.oMonitor1Sw[Row],
                        (Byte)3))
                    {
                        // Source Switからhになる場合
                        // リソース指定エラー
                        MixingConsole.Common.Utiles.ShowInputErrMsgBox(
                            MixingConsole.Common.Properties.Resources.MSG_ERR_CONSOLE_MONISORCESW_RESOCEID
                            + "(MONI1 SwitchNo:" + string.Format("{0}", (Row + 1)) + ")");
                        return false;
                    }

                    // ChkFormatByResourceId returns true for a bad pairing, so any resource other
                    // than 0 and 10 combined with format 0 fails here.
                    if (this.ChkFormatByResourceId(this.pMoniSw.oMonitor1Sw[Row].byResourceType, this.pMoniSw.oMonitor1Sw[Row].byFoumat))
                    {
                        // リソース指定エラー
                        MixingConsole.Common.Utiles.ShowInputErrMsgBox(
                            MixingConsole.Common.Properties.Resources.MSG_ERR_CONSOLE_MONISORCESW_RESOCEID_TOFORMAT
                            + "(MONI1 SwitchNo:" + string.Format("{0}", (Row + 1)) + ")");
                        return false;
                    }

                    // 出力先-CH検索
                    switch (this.pMoniSw.oMonitor1Sw[Row].byResourceType)
                    {
                        // Type 1 entries get only the two channel checks here; unlike the MONI2 to
                        // MONI6 branch, MONI1 runs no ChkFormatID for this type.
                        case 1:
                            // トラック番号の上限チェック
                            if (!Data.DataUtility.ChkTrSettingRange(this.pMoniSw.oMonitor1Sw[Row].stResourceData.oIoCh,
                                1
                                ))
                            {
                                // TR LINKエラー
                                MixingConsole.Common.Utiles.ShowInputErrMsgBox(
                                    MixingConsole.Common.Properties.Resources.MSG_ERR_CONSOLE_MONISORCESW_TRLINK_RANGE
                                    + "(MONI1 SwitchNo:" + string.Format("{0}", (Row + 1)) + ")");
                                return false;
                            }

                            // トラック番号チェック
                            if (!Data.DataUtility.ChkTrLimits(this.pMoniSw.oMonitor1Sw[Row].stResourceData.oIoCh.shChNo,
                                this.pMoniSw.oMonitor1Sw[Row].byFoumat
                                ))
                            {
                                // TR LINKエラー
                                MixingConsole.Common.Utiles.ShowInputErrMsgBox(
                                    MixingConsole.Common.Properties.Resources.MSG_ERR_CONSOLE_MONISORCESW_TRLINK
                                    + "(MONI1 SwitchNo:" + string.Format("{0}", (Row + 1)) + ")");
                                return false;
                            }
                            break;

                        // フォーマットチェック
                        case 2:
                        case 6:
                        case 8:
                        case 10:
                            // For types 2, 6, 8 and 10, the stored format is converted to a check
                            // id and tested against the restriction taken from the entry; a result
                            // of 0 rejects the entry.
                            iResult = Data.DataUtility.ChkFormatID(
                                    Data.DataUtility.GetFormatIDToCheckId(this.pMoniSw.oMonitor1Sw[Row].byFoumat),
                                    Data.DataUtility.GetFormatRestriction(this.pMoniSw.oMonitor1Sw[Row])
                                    );

                            if (iResult == 0)
                            {
                                MixingConsole.Common.Utiles.ShowInputErrMsgBox(
                                    MixingConsole.Common.Properties.Resources.MSG_ERR_CONSOLE_MONISORCESW_FORMAT
                                    + "(MONI1 SwitchNo:" + string.Format("{0}", (Row + 1)) + ")");
                                return false;
                            }
                            break;
                        // Any other resource type is rejected with the resource message. An entry
                        // with type 0 but a nonzero format always ends with this message, either
                        // here or at ChkRecoseMode above, since ChkFormatByResourceId lets it
                        // pass.
                        default:
                            // Source Switからhになる場合
                            // リソース指定エラー
                            MixingConsole.Common.Utiles.ShowInputErrMsgBox(
                                MixingConsole.Common.Properties.Resources.MSG_ERR_CONSOLE_MONISORCESW_RESOCEID
                                + "(MONI1 SwitchNo:" + string.Format("{0}", (Row + 1)) + ")");
                            return false;
                    }
                }
            }

            #endregion

            #region チェック２となる行(Moni2～6)

            // Checks all five buttons of all five monitors, whether or not they were shown.
            // Messages report the monitor as index + 2 and the button as index + 1, so Moni 2,
            // Button 0 reads MONI4 ButtonNo:1.
            for (int Moni = 0; Moni < 5; Moni++)
            {
                for (int Button = 0; Button < 5; Button++)
                {
                    if (this.pMoniSw.oMonitor26Sw[Moni, Button].byResourceType != (Byte)0 ||
                    this.pMoniSw.oMonitor26Sw[Moni, Button].byFoumat != (Byte)0)
                    {
                        //ResourceIdがOFF以外の場合
                        if (!MixingConsole.Data.DataUtility.ChkRecoseMode(this.pMoniSw.oMonitor26Sw[Moni, Button],
                            (Byte)3))
                        {
                            // Source Switからhになる場合
                            // リソース指定エラー
                            MixingConsole.Common.Utiles.ShowInputErrMsgBox(
                                MixingConsole.Common.Properties.Resources.MSG_ERR_CONSOLE_MONISORCESW_RESOCEID
                                + "(MONI" + string.Format("{0}", (Moni + 2))
                                + " ButtonNo:" + string.Format("{0}", (Button + 1)) + ")");
                            return false;
                        }

                        if (this.ChkFormatByResourceId(this.pMoniSw.oMonitor26Sw[Moni, Button].byResourceType,this.pMoniSw.oMonitor26Sw[Moni, Button].byFoumat))
                        {
                            // リソース指定エラー
                            MixingConsole.Common.Utiles.ShowInputErrMsgBox(
                                MixingConsole.Common.Properties.Resources.MSG_ERR_CONSOLE_MONISORCESW_RESOCEID_TOFORMAT
                                + "(MONI" + string.Format("{0}", (Moni + 2))
                                + " ButtonNo:" + string.Format("{0}", (Button + 1)) + ")");
                            return false;
                        }

                        // 出力先-CH検索
                        switch (this.pMoniSw.oMonitor26Sw[Moni, Button].byResourceType)
                        {
                            // Unlike MONI1, a type 1 button must also pass ChkFormatID after the
                            // two channel checks.
                            case 1:
                                // トラック番号の上限チェック
                                if (!Data.DataUtility.ChkTrSettingRange(
                                    this.pMoniSw.oMonitor26Sw[Moni, Button].stResourceData.oIoCh,
                                    1
                                    ))
                                {
                                    // TR LINKエラー
                                    MixingConsole.Common.Utiles.ShowInputErrMsgBox(
                                        MixingConsole.Common.Properties.Resources.MSG_ERR_CONSOLE_MONISORCESW_TRLINK_RANGE
                                        + "(MONI" + string.Format("{0}", (Moni + 2))
                                        + " ButtonNo:" + string.Format("{0}", (Button + 1)) + ")");
                                    return false;
                                }

                                // トラック番号チェック
                                if (!Data.DataUtility.ChkTrLimits(
                                    this.pMoniSw.oMonitor26Sw[Moni, Button].stResourceData.oIoCh.shChNo,
                                    this.pMoniSw.oMonitor26Sw[Moni, Button].byFoumat
                                    ))
                                {
                                    // TR LINKエラー
                                    MixingConsole.Common.Utiles.ShowInputErrMsgBox(
                                        MixingConsole.Common.Properties.Resources.MSG_ERR_CONSOLE_MONISORCESW_TRLINK
                                        + "(MONI" + string.Format("{0}", (Moni + 2))
                                        + " ButtonNo:" + string.Format("{0}", (Button + 1)) + ")");
                                    return false;
                                }

                                // フォーマットチェック
                                iResult = Data.DataUtility.ChkFormatID(
                                    Data.DataUtility.GetFormatIDToCheckId(this.pMoniSw.oMonitor26Sw[Moni, Button].byFoumat),
                                    Data.DataUtility.GetFormatRestriction(this.pMoniSw.oMonitor26Sw[Moni, Button])
                                    );

                                if (iResult == 0)
                                {
                                    MixingConsole.Common.Utiles.ShowInputErrMsgBox(
                                        MixingConsole.Common.Properties.Resources.MSG_ERR_CONSOLE_MONISORCESW_FORMAT
                                        + "(MONI" + string.Format("{0}", (Moni + 2))
                                        + " ButtonNo:" + string.Format("{0}", (Button + 1)) + ")");
                                    return false;
                                }
                                break;
                            // フォーマットチェック
                            case 2:
                            case 6:
                            case 8:
                            case 10:

                                // iResult is computed first, but type 10 with format 0 leaves the
                                // switch before the result is tested, so that pairing is accepted
                                // without a format check, just as ChkFormatByResourceId let it
                                // through above.
                                iResult = Data.DataUtility.ChkFormatID(
                                    Data.DataUtility.GetFormatIDToCheckId(this.pMoniSw.oMonitor26Sw[Moni, Button].byFoumat),
                                    Data.DataUtility.GetFormatRestriction(this.pMoniSw.oMonitor26Sw[Moni, Button])
                                    );

                                //フォーマットがNo Selectの場合
                                //チェックをスルーする (リソース種別10かつ、フォーマットOFF)
                                if (this.pMoniSw.oMonitor26Sw[Moni, Button].byResourceType ==
                                    (byte)10 && 
                                    this.pMoniSw.oMonitor26Sw[Moni, Button].byFoumat ==
                                    (byte)0)
                                {
                                    break;
                                }
                                
                                if (iResult == 0)
                                {
                                    MixingConsole.Common.Utiles.ShowInputErrMsgBox(
                                        MixingConsole.Common.Properties.Resources.MSG_ERR_CONSOLE_MONISORCESW_FORMAT
                                        + "(MONI" + string.Format("{0}", (Moni + 2))
                                        + " ButtonNo:" + string.Format("{0}", (Button + 1)) + ")");
                                    return false;
                                }
                                break;
                            // Unknown resource types fail with the same text as in the MONI1
                            // branch, but shown through McMessageBox.Show with an Error title
                            // instead of ShowInputErrMsgBox.
                            default:
                                // Source Switからhになる場合
                                // リソース指定エラー
                                MixingConsole.Common.McMessageBox.Show(
                                    MixingConsole.Common.Properties.Resources.MSG_ERR_CONSOLE_MONISORCESW_RESOCEID
                                    + "(MONI" + string.Format("{0}", (Moni + 2))
                                        + " ButtonNo:" + string.Format("{0}", (Button + 1)) + ")",
                                        "Error");
                                return false;
                        }
                    }
                }
            }
            #endregion

            // エラーが無かったの場合trueを戻す
            return true;
        }

        /// <summary>
        /// ResoceIDからフォーマットの指定可否チェック
        /// </summary>
        /// <param name="abyResourceId">リソースID</param>
        /// <param name="abyFoumat">フォーマットID</param> 
        /// <returns>False : OK　True : NG </returns>
        private bool ChkFormatByResourceId(byte abyResourceId, byte abyFoumat)
        {
            // フォーマット指定可否フラグ
            bool bResult = true;
            // Returns true, meaning not allowed, only when a resource is set, its format is 0 and
            // the resource is not 10. For example, (1, 0) gives true, while (10, 0), (2, 1) and
            // (0, 5) give false.
            if (abyResourceId  != 0 && abyFoumat == 0)
            {
                // abyFoumat is already known to be 0 here, so only the resource id decides.
                if (abyResourceId == 10 &&
                    abyFoumat == 0)
                {
                    bResult = false;
                }
                else
                {
                    bResult = true;
                }
            }
            else
            {
                bResult = false;
            }

            // 結果を返す
            return bResult;
        }

        /// <summary>
        /// 入力状態を適用する
        /// </summary>
        protected override bool ApplySettings()
        {
            // pMoniSw is passed to CopyMonitorSwTag with the shared SrcConsTbl.oMonitorSw as the
            // ref argument, the reverse of the order used in OnStartup.
            try
            {
                //MoniSWTagのコピー
                this.CopyMonitorSwTag(
                    ref MixingConsole.Data.TableData.Setup.SrcConsTbl.oMonitorSw, this.pMoniSw);
                return true;
            }
            catch (Exception excep)
            {
                // Any failure shows the update error and returns false, so btnOK_Click keeps the
                // form open.
                McMessageBox.Error(
                    string.Format(Common.Properties.Resources.MSG_ERR_UPDATE, "MONI1-6 SOURCE SW"),
                    "Error", excep);
                return false;
            }
        }
        #endregion

        #region "Protected method(s)"

        /// <summary>
        /// Executes the startup actions.
        /// </summary>
        protected override MixingConsole.FrameWork.ApplicationResult OnStartup()
        {
            try
            {
                // Both work objects are created before CopyMonitorSwTag receives pMoniSw by ref
                // together with the shared table. From here on, the grid reads pMoniSw and the
                // handlers write to it.
                this.pArgs = new ResourceIdArgs();
                this.pMoniSw = new MixingConsole.Data.MonitorSwTag();

                // シートの行数非表示
                this.dgSourceSw.RowHeadersVisible = false;
                // 行追加操作禁
                this.dgSourceSw.AllowUserToAddRows = false;

                pLogger.Info("frmSourceSw OnStartup");

                // ワーク側へテーブル情報のコピー
                this.CopyMonitorSwTag(
                    ref this.pMoniSw, MixingConsole.Data.TableData.Setup.SrcConsTbl.oMonitorSw);

                // MONI-1選択
                this.cboMoni.SelectedIndex = 0;
                // Setting SelectedIndex may also raise SelectedIndexChanged and build the grid
                // through the handler. These explicit calls build it again either way, ending with
                // MONI1 shown.
                this.SetCmbIndexCng();

                // MONI-1 の情報を表示
                this.SetTableInfo(this.pMoniSw.oMonitor1Sw, this.MAX_MONITOR1_SWITCH);

                     // Moniコンボボックスにフォーカスを当てる

                    this.cboMoni.Focus();
            }
            catch (Exception excep)
            {
                // A failure shows the init error and returns FaultStartupError without calling
                // base.OnStartup.
                McMessageBox.Error(
                        string.Format(Common.Properties.Resources.MSG_ERR_INIT, "MONI1-6 SOURCE SW"),
                        "Error", excep);
                return ApplicationResult.FaultStartupError;
            }

            return base.OnStartup();
        }

        #endregion

        /// <summary>
        /// Handles the CellValueChanged event of the dgSourceSw control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The event data.</param>
        private void dgSourceSw_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Writes made while the MONI1 overload of SetTableInfo fills the grid are ignored.
            if (this.pbKindChanged)
            {
                return;
            }

            //列挿入・行挿入の場合
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
            {
                return;
            }

            // Resource and format changes are only logged here: formats reach pMoniSw through
            // CellEndEdit and resources through the resource menu. The NAME column is the only one
            // whose changes this handler writes into pMoniSw.
            if (this.dgSourceSw.Columns[e.ColumnIndex] != null
                && this.dgSourceSw[e.ColumnIndex, e.RowIndex].Value != null
                && e.ColumnIndex == this.cmbResource.Index)
            {
                pLogger.Info("RESOURCE ID changed : " +
                    this.dgSourceSw[e.ColumnIndex, e.RowIndex].Value.ToString() + "(" +
                    this.cboMoni.SelectedItem + " Line:" + e.RowIndex + " Cell:" + e.ColumnIndex + ")");
            }
            else if (this.dgSourceSw.Columns[e.ColumnIndex] != null
                && this.dgSourceSw[e.ColumnIndex, e.RowIndex].Value != null
                && e.ColumnIndex == this.cmbFormat.Index)
            {
                pLogger.Info("FORMAT changed : " +
                    this.dgSourceSw[e.ColumnIndex, e.RowIndex].Value.ToString() + "(" +
                    this.cboMoni.SelectedItem + " Line:" + e.RowIndex + " Cell:" + e.ColumnIndex + ")");
            }
            else if (this.dgSourceSw.Columns[e.ColumnIndex] != null
                && e.ColumnIndex == this.txtSystemName.Index)
            {
                // A cleared name cell holds null and is stored as an empty string.
                string sSystemName = "";

                if (this.dgSourceSw[e.ColumnIndex, e.RowIndex].Value != null)
                {
                    sSystemName = this.dgSourceSw[e.ColumnIndex, e.RowIndex].Value.ToString();
                }
                this.SetSystemNameToWorkTable(sSystemName, e.RowIndex);

                pLogger.Info("SystemName changed : " + sSystemName + "(" +
                    this.cboMoni.SelectedItem + " Line:" + e.RowIndex + " Cell:" + e.ColumnIndex + ")");
            }
        }
    }
}
