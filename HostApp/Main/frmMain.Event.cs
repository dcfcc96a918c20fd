/*
 * Keeps the main form's fader data in line with the router copy and handles the right-click menus
 * of the name and layer grids. ChkFaderGroup compares each input path's fader group number in the
 * main scene with the router scene. For each changed entry it calls SetFaderGroupForInput or
 * ClearFaderGroupForInput, then asks DataUtility to check every master, aux and matrix bus. The
 * menu handlers share one pattern: an Opening handler enables, hides or cancels items from the
 * selection and scene state, and the Click handler finds the grid through the menu's
 * SourceControl. The Click handlers edit the cells or the MainProgramData scene tables, then
 * reload the grid. Every handler catches its own exceptions and shows them in an error box instead
 * of letting them reach the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MixingConsole.Controls;
using MixingConsole.Common;
using MixingConsole.Data;

namespace MixingConsole.HostApp.Main
{
    //-----------------------------------------------------------------------
    // <summary>
    //      Main Form Class.</summary>
    //-----------------------------------------------------------------------
    public partial class frmMain : HostAppForm
    {
        /// <summary>
        /// Bus kind codes passed to DataUtility.ChkFaderGroupForBus, one per output table that
        /// ChkFaderGroup walks: master, aux and matrix.
        /// </summary>
        private const byte BUS_KIND_MASTER = 1;
        private const byte BUS_KIND_AUX = 2;
        private const byte BUS_KIND_MATRIX = 3;

        //-----------------------------------------------------------------------
        // <summary>
        //      Check Fader Group.</summary>
        //-----------------------------------------------------------------------
        public static void ChkFaderGroup()
        {
            // Main scene input table; the router table below is read at the same index, so both
            // must hold at least as many entries as the main one.
            NT110InputPathMngTbl oInputPath = TableData.MainProgramData.Scene.C1_InputPathMngTable;
            NT110InputPathMngTbl oInputPath_R = TableData.RouterProgramData.Scene.C1_InputPathMngTable;

            //Input Ch
            for (int i = 0; i < oInputPath.oInputPathMng.Length; i++)
            {
                // Only entries whose fader group number differs between the main and router scenes
                // are touched; equal entries are left alone.
                if (oInputPath.oInputPathMng[i].byFaderGroupNo != oInputPath_R.oInputPathMng[i].byFaderGroupNo)
                {
                    // Entries whose DSP process type is 0 are skipped even when the group numbers
                    // differ.
                    if (oInputPath.oInputPathMng[i].oDspProcNo.byType != 0)
                    {
                        // Router entry has no group but the main one has: the main entry has
                        // joined a group, so its offset is set up with the change flag false.
                        if (oInputPath_R.oInputPathMng[i].byFaderGroupNo == 0)
                        {
                            SetFaderGroupForInput(ref oInputPath.oInputPathMng[i], false);
                        }
                        else if (oInputPath.oInputPathMng[i].byFaderGroupNo == 0)
                        {
                            ClearFaderGroupForInput(ref oInputPath.oInputPathMng[i], oInputPath_R.oInputPathMng[i].byFaderGroupNo);
                        }
                        else
                        {
                            SetFaderGroupForInput(ref oInputPath.oInputPathMng[i], true);
                        }
                    }
                }
            }

            // Only the main table's array lengths are used below; each bus number is passed
            // 1-based, so a 4-entry array yields numbers 1 to 4.
            NT110OutputDspMngTbl oOutputDsp = TableData.MainProgramData.Scene.C2_OutputDspMngTable;
            NT110OutputDspMngTbl oOutputDsp_R = TableData.RouterProgramData.Scene.C2_OutputDspMngTable;

            //Output DSP CH,
            for (int i = 1; i <= oOutputDsp.oOutputDspMaster1.Length; i++)
            {
                // Every master bus is checked whether or not its group changed; the comparison
                // itself happens inside DataUtility.
                DataUtility.ChkFaderGroupForBus(BUS_KIND_MASTER, (short)i);
            }

            //Output DSP CH,
            for (int i = 1; i <= oOutputDsp.oOutputDspMaster2.Length; i++)
            {
                DataUtility.ChkFaderGroupForBus(BUS_KIND_AUX, (short)i);
            }

            //Output DSP CH,
            for (int i = 1; i <= oOutputDsp.oOutputDspSum.Length; i++)
            {
                DataUtility.ChkFaderGroupForBus(BUS_KIND_MATRIX, (short)i);
            }
        }

        //-----------------------------------------------------------------------
        // <summary>
        //      Set Fader Group for Input.</summary>
        // <param name="oInputPathMng">
        //      NT110InputPathMngTag</param>
        // <param name="bChgFlg">
        //      Change flag.</param>
        //-----------------------------------------------------------------------
        public static void SetFaderGroupForInput(ref NT110InputPathMngTag oInputPathMng, bool bChgFlg)
        {
            // The offset is copied to a local, handed to SetOffsetAndFaderLevel by ref and written
            // back afterwards, so any change that call makes reaches the table entry.
            short shGroupingOffsetLevel = oInputPathMng.shGroupingOffsetLevel;

            // The format ID is derived from the entry's input source and, with the scene-wide
            // moving-fader flag, decides how the offset and fader level are computed.
            byte byFormatID = DataUtility.GetFormatIDSetIntSrc(oInputPathMng.oInputSrcNo);
            byte byMovingFaderFlg = TableData.MainProgramData.Scene.FaderGrpMngTbl.byMovingFader;
            
            // The last argument is passed as a fixed 0; the group number and DSP process come from
            // the entry itself.
            DataUtility.SetOffsetAndFaderLevel(byMovingFaderFlg, oInputPathMng.byFaderGroupNo, oInputPathMng.oDspProcNo, byFormatID, ref shGroupingOffsetLevel, bChgFlg, (byte)0);
            oInputPathMng.shGroupingOffsetLevel = shGroupingOffsetLevel;
        }

        /// <summary>
        ///      Clear fader group.</summary>
        /// <param name="oInputPathMng">
        ///      NT110InputPathMngTag</param>
        /// <param name="byFaderGroupNo">
        ///      Fader group no.</param>
        public static void ClearFaderGroupForInput(ref NT110InputPathMngTag oInputPathMng, byte byFaderGroupNo)
        {
            // byFaderGroupNo is 1-based here: group 1 reads byCutGroup[0]. A value of 0 would
            // index -1 and throw, so callers pass a real group number, as ChkFaderGroup does with
            // the router value.
            if (TableData.MainProgramData.Scene.FaderGrpMngTbl.byCutGroup[byFaderGroupNo - 1] != 0
                || oInputPathMng.byFaderGroupNo != 0)
            {
                // If the old group has its cut flag set, or the entry still carries a group, only
                // the group number is zeroed and the offset is kept.
                oInputPathMng.byFaderGroupNo = 0;
            }
            else
            {
                // With moving faders off, the VCA fader level is checked for this DSP process
                // before the grouping offset is dropped to 0.
                if (TableData.MainProgramData.Scene.FaderGrpMngTbl.byMovingFader == 0)
                {
                    DataUtility.ChkVCAFaderLevel(oInputPathMng.oDspProcNo, DataUtility.GetFormatIDSetIntSrc(oInputPathMng.oInputSrcNo));
                }
                oInputPathMng.shGroupingOffsetLevel = 0;
            }
        }

        #region ContextMenuStrip
        /// <summary>
        /// Runs before the name grid menu appears; it may set e.Cancel to suppress the menu, and
        /// the later steps can override the enable state of earlier ones.
        /// </summary>
        private void MenuName_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ContextMenuStrip oMenu = sender as ContextMenuStrip;
                if (oMenu != null)
                {
                    // The menu is shared by the all-names grid and both layer grids, so the grid
                    // is recovered from SourceControl and compared by reference.
                    DataGridView oGrid = oMenu.SourceControl as DataGridView;
                    if (oGrid != null)
                    {
                        // Show No Menu when System Name is visible.
                        if (oGrid == dgvAll && chkShowSysName.Checked == true)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // Cell Not Selected, Not Show Menu.
                        if (oGrid.SelectedCells.Count <= 0 || oGrid.SelectedCells[0].IsInEditMode == true)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // Control Copy,Clear Menu by State.
                        if (oGrid == dgvAll && this.ChkSection0ChAtAllDgv() == true)
                        {
                            MenuItmCopy.Enabled = true;
                        }
                        else if ((oGrid == dgvLayerA || oGrid == dgvLayerB) && this.ChkSection0Ch(oGrid) == true)
                        {
                            MenuItmCopy.Enabled = true;
                        }
                        else
                        {
                            MenuItmCopy.Enabled = false;
                        }

                        // Control Paste Menu by Clipboard.
                        string oClipboardString = Clipboard.GetText();
                        if (string.IsNullOrEmpty(oClipboardString))
                        {
                            oMenu.Items[MenuItmPaste.Name].Enabled = false;
                        }
                        else
                        {
                            oMenu.Items[MenuItmPaste.Name].Enabled = true;
                        }

                        // Control Clear Menu by State.
                        if ((oGrid == dgvAll && this.ChkSection0ChAtAllDgv() == false)
                           || ((oGrid == dgvLayerA || oGrid == dgvLayerB) && this.ChkSection0Ch(oGrid) == false))
                        {
                            MenuItmCopy.Enabled = false;
                            MenuItmClear.Enabled = false;
                            MenuItmPaste.Enabled = false;
                        }
                        else
                        {
                            MenuItmClear.Enabled = true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                McMessageBox.Error("Failed to show Menu in UserName.", "Error", exp);
            }
        }

        /// <summary>
        /// Empties the name cells in the selection. Read-only cells and rows that do not hold a
        /// name are left unchanged.
        /// </summary>
        private void MenuItmClear_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem menu = sender as ToolStripMenuItem;
                if (menu != null)
                {
                    DataGridView grid = ((ContextMenuStrip)menu.Owner).SourceControl as DataGridView;
                    if (grid != null)
                    {
                        foreach (DataGridViewCell cell in grid.SelectedCells)
                        {
                            if (grid == dgvAll) //Show All Name
                            {
                                // On the all-names grid the row index is cast to AllRowIndex; only
                                // the twelve fader-name rows, A and B for banks 1 to 6, are
                                // cleared.
                                switch ((AllRowIndex)cell.RowIndex)
                                {
                                    case AllRowIndex.Bank1_A_FaderName:
                                    case AllRowIndex.Bank1_B_FaderName:
                                    case AllRowIndex.Bank2_A_FaderName:
                                    case AllRowIndex.Bank2_B_FaderName:
                                    case AllRowIndex.Bank3_A_FaderName:
                                    case AllRowIndex.Bank3_B_FaderName:
                                    case AllRowIndex.Bank4_A_FaderName:
                                    case AllRowIndex.Bank4_B_FaderName:
                                    case AllRowIndex.Bank5_A_FaderName:
                                    case AllRowIndex.Bank5_B_FaderName:
                                    case AllRowIndex.Bank6_A_FaderName:
                                    case AllRowIndex.Bank6_B_FaderName:
                                        if (!cell.ReadOnly)
                                        {
                                            cell.Value = string.Empty;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // On a layer grid the name lives in row 2, so only cells in that
                                // row are cleared.
                                if(!cell.ReadOnly && cell.RowIndex == 2)
                                {
                                    cell.Value = string.Empty;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                McMessageBox.Error("Failed to clear Names", "Error", exp);
            }
        }

        /// <summary>
        /// Copies the selected cells in the grid's own clipboard format; any exception from the
        /// clipboard is caught below and shown as an error.
        /// </summary>
        private void MenuItmCopy_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem menu = sender as ToolStripMenuItem;
                if (menu != null)
                {
                    DataGridView grid = ((ContextMenuStrip)menu.Owner).SourceControl as DataGridView;
                    if (grid != null)
                    {
                        Clipboard.SetDataObject(grid.GetClipboardContent());
                    }
                }
            }
            catch (Exception exp)
            {
                McMessageBox.Error("Failed to copy Names", "Error", exp);
            }
        }

        /// <summary>
        /// Pastes clipboard text as names. Text without a tab fills every selected cell with the
        /// same value; tab-separated text fills cells to the right, one piece per column.
        /// </summary>
        private void MenuItmPaste_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem menu = sender as ToolStripMenuItem;
                if (menu != null)
                {
                    DataGridView grid = ((ContextMenuStrip)menu.Owner).SourceControl as DataGridView;
                    if (grid != null)
                    {
                        //----------------------------------
                        // Not Edit Section
                        //----------------------------------
                        string strClipboard = Clipboard.GetText();

                        // Splitting on tabs gives at least one piece for any string, so an empty
                        // clipboard gives one empty piece and takes the single-value branch, which
                        // writes empty strings.
                        string[] splitStr = strClipboard.Split('\t');
                        if (splitStr.Length == 0)
                        {
                            return;
                        }

                        if (splitStr.Length == 1) //Paste To Multi Selected
                        {
                            // The selected cells are visited in the grid's collection order.
                            foreach (DataGridViewCell cell in grid.SelectedCells)
                            {
                                //Host Section
                                if (DataUtility.GetSection(GetBayNoFromColumnIndex(cell.ColumnIndex)) != AppStatus.HostSectionNo)
                                {
                                    break; //Not Writable
                                } 

                                if (grid == dgvAll) //Show All Name
                                {
                                    // Same row filter as Clear: on the all-names grid only the
                                    // fader-name rows receive the text.
                                    switch ((AllRowIndex)cell.RowIndex)
                                    {
                                        case AllRowIndex.Bank1_A_FaderName:
                                        case AllRowIndex.Bank1_B_FaderName:
                                        case AllRowIndex.Bank2_A_FaderName:
                                        case AllRowIndex.Bank2_B_FaderName:
                                        case AllRowIndex.Bank3_A_FaderName:
                                        case AllRowIndex.Bank3_B_FaderName:
                                        case AllRowIndex.Bank4_A_FaderName:
                                        case AllRowIndex.Bank4_B_FaderName:
                                        case AllRowIndex.Bank5_A_FaderName:
                                        case AllRowIndex.Bank5_B_FaderName:
                                        case AllRowIndex.Bank6_A_FaderName:
                                        case AllRowIndex.Bank6_B_FaderName:
                                            if (!cell.ReadOnly)
                                            {
                                                cell.Value = strClipboard;
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else
                                {
                                    // On a layer grid only row 2, the name row, receives the text.
                                    if (!cell.ReadOnly && cell.RowIndex == 2)
                                    {
                                        cell.Value = strClipboard;
                                    }
                                }
                            }
                        }
                        else //Paste To one Selected
                        {
                            // Pasting starts from the selected cell with the smallest column and
                            // row. For example, "A\tB\tC" with that cell at column 5 writes
                            // columns 5, 6 and 7.
                            DataGridViewCell c = this.GetSelectedMinCell(grid);//カラム＆行が最小のものを取得
                            int nBeginCol = c.ColumnIndex;
                            int nBeginRow = c.RowIndex;

                            for (int i = 0; i < splitStr.Length; i++)
                            {
                                //Host Section
                                if (DataUtility.GetSection(GetBayNoFromColumnIndex(nBeginCol + i)) != AppStatus.HostSectionNo)
                                {
                                    break; //Not Writable
                                }

                                // Pieces beyond the last column are dropped because of this bound
                                // check.
                                if (nBeginCol + i < grid.ColumnCount)
                                {
                                    if (grid == dgvAll) //Show All Name
                                    {
                                        // On the all-names grid the pieces go into the starting
                                        // cell's row, whatever that row holds.
                                        if (!grid[nBeginCol + i, nBeginRow].ReadOnly)
                                        {
                                            grid[nBeginCol + i, nBeginRow].Value = splitStr[i];
                                        }
                                    }
                                    else
                                    {
                                        // On a layer grid the pieces always go into row 2,
                                        // whichever row the starting cell was in.
                                        DataGridViewCell cell = grid[nBeginCol + i, 2];
                                        if (!cell.ReadOnly && cell.RowIndex == 2)
                                        {
                                            cell.Value = splitStr[i];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                McMessageBox.Error("Failed to paste Names.", "Error", exp);
            }
        }

        #endregion       

        #region ContextMenuStrip for Layer Column header
        /// <summary>
        /// Prepares the layer column header menu. Clear Faders is enabled when at least one
        /// selected column maps to an assigned fader; the cell-only items are hidden.
        /// </summary>
        private void MenuLayerClmnHdr_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ContextMenuStrip oMenu = sender as ContextMenuStrip;
                if (oMenu != null)
                {
                    ExDataGridView oGrid = oMenu.SourceControl as ExDataGridView;
                    if (oGrid != null)
                    {
                        // Cell Not Selected, Not Show Menu.
                        if (oGrid.SelectedColumns.Count == 0)
                        {
                            e.Cancel = true;
                            return;
                        }

                        // Control "Clear Faders" Menu by State.
                        bool bEnableClrFadersMenu = false;
                        // The layer index is 0 for layer A and 1 for any other grid, and goes with
                        // the current bank to look up the fader slot.
                        int nLayerIndex = (oGrid == dgvLayerA) ? 0 : 1;

                        foreach (ExDataGridViewTextBoxColumn col in oGrid.SelectedColumns)
                        {
                            // A column with index -1 cancels the menu and ends the scan.
                            if (col.Index == -1)
                            {
                                e.Cancel = true;
                                break;
                            }
                            
                            int nFaderNo = this.GetFaderNoFromColumnIndex(col.Index);
                            int nFaderMngIndex = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, nLayerIndex, nFaderNo);

                            // A fader index of 0 means the column has no slot; otherwise the index
                            // is 1-based into oFaderMng.
                            if (nFaderMngIndex != 0)
                            {
                                NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[nFaderMngIndex - 1].oAssignFader;

                                // The first column whose fader has a type other than None enables
                                // Clear Faders, and the scan stops there.
                                if (oAssignFader.byType != (byte)FADER_TYPE.None)
                                {
                                    bEnableClrFadersMenu = true;
                                    break;
                                }
                            }
                        }

                        this.MenuItmFaderClear.Enabled = bEnableClrFadersMenu;

                        // Hide the other menu.
                        this.MenuItmFaderDelete.Visible = false;
                        this.MenuItmFaderInsBlank.Visible = false;
                        this.MenuItmFaderUnLink.Visible = false;

                        this.MenuItmFaderDebug.Visible = false;
                    }
                }
            }
            catch (Exception exp)
            {
                McMessageBox.Error("Failed to show Menu.", "Error", exp);
            }
        }

        /// <summary>
        /// Clears every fader under the selected columns after a yes/no confirmation, then reloads
        /// the grid and refreshes the main status once.
        /// </summary>
        private void MenuItmFaderClear_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem oMenu = sender as ToolStripMenuItem;

                if (oMenu != null)
                {
                    ExDataGridView oGrid = ((ContextMenuStrip)oMenu.Owner).SourceControl as ExDataGridView;

                    if (oGrid != null)
                    {
                        // Any open dialog is closed before the confirmation box appears.
                        this.CloseDialog();

                        DialogResult dialogResult = McMessageBox.Show(MixingConsole.Common.Properties.Resources.MSG_CONFIRM_PERATION, MixingConsole.Common.Properties.Resources.CAPTION_CONFIRM, MessageBoxButtons.YesNo);

                        if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                        {
                            foreach (DataGridViewColumn col in oGrid.SelectedColumns)
                            {
                                int nFaderNo = this.GetFaderNoFromColumnIndex(col.Index);
                                // The slot is looked up with poLayerType, the form's current
                                // layer, not with the layer of the grid that opened the menu.
                                int nFaderMngIndex = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, (int)this.poLayerType, nFaderNo);

                                if (nFaderMngIndex != 0)
                                {
                                    NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[nFaderMngIndex - 1].oAssignFader;

                                    // DeleteFader receives the fader's assigned type with the
                                    // bank, layer and fader number; slots with index 0 are skipped
                                    // and not logged.
                                    this.DeleteFader(oAssignFader.byType, this.piCurrentBankNo, (int)this.poLayerType, nFaderNo);
                                    poLogger.Info(string.Format("Successfully clear Fader. ( BankNo.{0}, Layer{1}, Fader{2}", this.piCurrentBankNo, this.poLayerType, nFaderNo));
                                }
                            }
                            // The grid is rebuilt from the tables only after all selected faders
                            // are cleared.
                            this.LoadToLayerDGV(oGrid, this.poLayerType);
                            AppStatus.RefreshMainStatus();
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                McMessageBox.Error("Failed to clear Fader.", "Error", exp);
            }
        }
        #endregion 

        #region ContextMenuStrip for Fader Cell
        /// <summary>
        /// Deletes the selected fader columns after confirmation. It snapshots the faders and names
        /// that follow the selection, appends one blank entry per deleted column, and writes the
        /// list back from the first selected column.
        /// </summary>
        private void MenuItmFaderDelete_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem oMenu = sender as ToolStripMenuItem;
                if (oMenu != null)
                {
                    ExDataGridView oGrid = ((ContextMenuStrip)oMenu.Owner).SourceControl as ExDataGridView;
                    if (oGrid != null)
                    {
                        DialogResult dialogResult = McMessageBox.Show(MixingConsole.Common.Properties.Resources.MSG_CONFIRM_PERATION, MixingConsole.Common.Properties.Resources.CAPTION_CONFIRM, MessageBoxButtons.YesNo);
                        if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                        {
                            // In spite of its name, nSelectedColumnsCount holds the smallest
                            // selected column index.
                            int nSelectedColumnsCount =  GetSelectedColumnMinIndex(oGrid);

                            List<string> oColNameList = new List<string>();
                            List<FaderMngTag> oFaderMngList = new List<FaderMngTag>();

                            int nSelectedColNum = oGrid.SelectedColumns.Count;
                            
                            //数値を入れる前の候補として入れておく、これが実態となる
                            int nBayNo = GetBayNoFromColumnIndex(nSelectedColumnsCount + nSelectedColNum);
                            int nFaderNo = GetFaderNoFromColumnIndex(nSelectedColumnsCount + nSelectedColNum);

                            // Bays run up to 15 and faders up to 16; after the first bay the fader
                            // number restarts at 1.
                            for (int iBay = nBayNo; iBay <= 15; iBay++)
                            {
                                for (int iCh = nFaderNo; iCh <= 16; iCh++)
                                {
                                    // The slot index depends on the bank, layer and fader number
                                    // only; iBay is not passed.
                                    int nFaderMngIndex = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, (int)poLayerType, iCh);
                                    // A missing slot while snapshotting returns at once, before
                                    // anything has been written, so the tables stay unchanged.
                                    if (nFaderMngIndex == 0) return;

                                    // Copies are stored so that the write-back below cannot alter
                                    // the entries it is still reading from.
                                    oFaderMngList.Add(TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[nFaderMngIndex - 1].GetCopy());
                                    oColNameList.Add(TableData.MainProgramData.Scene.ConsComTbl.oFaderName[nFaderMngIndex - 1].GetFaderName());

                                }                                
                                nFaderNo = 1;
                            }
                            //空のものを追加
                            for (int k = 0; k < nSelectedColNum; k++ )
                            {
                                oFaderMngList.Add(new FaderMngTag());
                                oColNameList.Add(string.Empty);
                            }

                            // Writing starts at the first selected column, so the first snapshot
                            // entry lands there.
                            nBayNo = GetBayNoFromColumnIndex(nSelectedColumnsCount);
                            nFaderNo = GetFaderNoFromColumnIndex(nSelectedColumnsCount);
                            poLogger.Info(string.Format("BAY No {0} Fader CH {1} の位置から{2}CH分 Deleteします", nBayNo, nFaderNo, nSelectedColNum));

                            int m = 0;
                            for (int iBay = nBayNo; iBay <= 15; iBay++)
                            {
                                for (int iCh = nFaderNo; iCh <= 16; iCh++)
                                {
                                    int nFaderMngIndex = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, (int)poLayerType, iCh);
                                    // Slots with index 0 are skipped without advancing m, so the
                                    // list entries fill only slots that exist.
                                    if (nFaderMngIndex != 0)
                                    {
                                        TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[nFaderMngIndex - 1].Set(oFaderMngList[m]);
                                        // Names are written with SetFaderNameWithoutLog, and a
                                        // single summary log line is written afterwards.
                                        TableData.MainProgramData.Scene.ConsComTbl.oFaderName[nFaderMngIndex - 1].SetFaderNameWithoutLog(oColNameList[m]);
                                        m++;
                                    }
                                    
                                }
                                nFaderNo = 1;
                            }
                            this.LoadToLayerDGV(oGrid, this.poLayerType);
                            poLogger.Info("Successfully Fader was deleted.");
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                McMessageBox.Error("Failed to delete Fader.", "Error", exp);
            }
        }

        /// <summary>
        /// Inserts one blank fader per selected column at the selection, moving the existing faders
        /// from there onward later in the order. It is refused when any fader that would be pushed
        /// past 16 is assigned.
        /// </summary>
        private void MenuItmFaderInsBlank_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem oMenu = sender as ToolStripMenuItem;
                if (oMenu != null)
                {
                    ExDataGridView oGrid = ((ContextMenuStrip)oMenu.Owner).SourceControl as ExDataGridView;
                    if (oGrid != null)
                    {
                        int nSelectedColNum = oGrid.SelectedColumns.Count;                        
                        // The bay count bounds both loops below, unlike Delete, which uses a fixed
                        // 15.
                        int nBayNum = DataUtility.GetBayCount();

                        //この挿入と同時に消える状態にあるFaderがないか、チェックする。
                        bool bCanBeBlank = true;
                        // Checks the last nSelectedColNum faders; with 3 columns selected it
                        // checks faders 16, 15 and 14.
                        for (int iCh = 16; iCh > (16 - nSelectedColNum); iCh--)
                        {
                            int nFaderMngIndex = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, (int)poLayerType, iCh);
                            if (nFaderMngIndex != 0)
                            {
                                AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[nFaderMngIndex - 1].oAssignFader;

                                // Any assigned type other than None in that range blocks the
                                // insert and shows the error box; nothing is changed in that case.
                                if (oAssignFader.byType != (byte)FADER_TYPE.None)
                                {
                                    bCanBeBlank = false;
                                    break;
                                }
                            }
                        }

                        if(!bCanBeBlank)
                        {
                            McMessageBox.Show(MixingConsole.Common.Properties.Resources.MSG_ERR_INSERT_BLANK, MixingConsole.Common.Properties.Resources.CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // In spite of its name, nSelectedColumnsCount holds the smallest selected
                        // column index, which is where the blanks go.
                        int nSelectedColumnsCount = GetSelectedColumnMinIndex(oGrid);

                        int nBayNo = GetBayNoFromColumnIndex(nSelectedColumnsCount);
                        int nFaderNo = GetFaderNoFromColumnIndex(nSelectedColumnsCount);
                        poLogger.Info(string.Format("BAY No {0} Fader CH {1} の位置から{2}CH分 Blankを挿入します", nBayNo, nFaderNo, nSelectedColNum));

                        //数値を入れる前の候補として入れておく、これが実態となる
                        List<FaderMngTag> oFaderMngList = new List<FaderMngTag>();
                        List<string> oColNameList = new List<string>();

                        // The list begins with the blanks, so they are written first, into the
                        // selected positions.
                        for (int i = 0; i < nSelectedColNum; i++)
                        {
                            oFaderMngList.Add(new FaderMngTag());
                            oColNameList.Add(string.Empty);
                        }
                        for (int iBay = nBayNo; iBay <= nBayNum; iBay++)
                        {                            
                            for (int iCh = nFaderNo; iCh <= 16; iCh++)
                            {
                                int nFaderMngIndex = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, (int)poLayerType, iCh);
                                string strColName = string.Empty;
                                // A slot with index 0 still adds a new empty fader and an empty
                                // name, which keeps the list in step with the positions.
                                FaderMngTag upperCol = new FaderMngTag();
                                if (nFaderMngIndex != 0)
                                {
                                    strColName = TableData.MainProgramData.Scene.ConsComTbl.oFaderName[nFaderMngIndex - 1].GetFaderName();
                                    // Copies are stored so that the write-back cannot alter
                                    // entries that are still to be read.
                                    upperCol = TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[nFaderMngIndex - 1].GetCopy();
                                }
                                oFaderMngList.Add(upperCol);
                                oColNameList.Add(strColName);
                            }
                            nFaderNo = 1;
                        }

                        // The fader number is reset, since the snapshot loop left it at 1.
                        nFaderNo = GetFaderNoFromColumnIndex(nSelectedColumnsCount);
                        int n = 0;
                        for (int iBay = nBayNo; iBay <= nBayNum; iBay++)
                        {
                            for (int iCh = nFaderNo; iCh <= 16; iCh++)
                            {
                                int nFaderMngIndex = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, (int)poLayerType, iCh);
                                // Only slots that exist receive an entry and advance n; list
                                // entries past the last written slot are dropped.
                                if (nFaderMngIndex != 0)
                                {
                                    TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[nFaderMngIndex - 1].Set(oFaderMngList[n]);
                                    TableData.MainProgramData.Scene.ConsComTbl.oFaderName[nFaderMngIndex - 1].SetFaderNameWithoutLog(oColNameList[n]);
                                    n++;
                                }

                            }
                            nFaderNo = 1;
                        }
                        this.LoadToLayerDGV(oGrid, this.poLayerType);
                        poLogger.Info("Successfully Blanks was inserted.");
                    }
                }
            }
            catch (Exception exp)
            {
                McMessageBox.Error("Failed to insert blank.", "Error", exp);
            }
        }

        /// <summary>
        /// Gets the grid and shows a yes/no confirmation, but nothing is done with the answer.
        /// </summary>
        private void MenuItmFaderUnlink_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem oMenu = sender as ToolStripMenuItem;
                if (oMenu != null)
                {
                    DataGridView oGrid = ((ContextMenuStrip)oMenu.Owner).SourceControl as DataGridView;
                    if (oGrid != null)
                    {
                        DialogResult dialogResult = McMessageBox.Show(MixingConsole.Common.Properties.Resources.MSG_CONFIRM_PERATION, MixingConsole.Common.Properties.Resources.CAPTION_CONFIRM, MessageBoxButtons.YesNo);
                    }
                }
            }
            catch (Exception exp)
            {
                McMessageBox.Error("Failed to unlink Fader.", "Error", exp);
            }
        }

        /// <summary>
        /// Prepares the fader cell menu for clearing groups. The scan stops at the first selected
        /// cell with an assigned fader; no such cell cancels the menu.
        /// </summary>
        private void MenuFaderVisualGrp_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                ContextMenuStrip oMenu = sender as ContextMenuStrip;
                if (oMenu != null)
                {
                    ExDataGridView oGrid = oMenu.SourceControl as ExDataGridView;
                    if (oGrid != null)
                    {
                        // Any open dialog is closed before the menu is shown.
                        this.CloseDialog();

                        // Control "Clear Faders / VisualGroups" Menu by State.
                        bool bEnableClrFaderGrpMenu = false;
                        bool bEnableClrVisualGrpMenu = false;
                        // Layer A gives index 0 and any other grid 1; the bank comes from
                        // piCurrentBankNo.
                        int nLayerIndex = (oGrid == dgvLayerA) ? 0 : 1;

                        foreach (DataGridViewCell cell in oGrid.SelectedCells)
                        {
                            int nSelectedBayNo = GetBayNoFromColumnIndex(cell.ColumnIndex);
                            int nFaderNo = GetFaderNoFromColumnIndex(cell.ColumnIndex);

                            int nFaderMngIndex = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, nLayerIndex, nFaderNo);

                            if (nFaderMngIndex != 0)
                            {
                                NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[nFaderMngIndex - 1].oAssignFader;

                                // Any assigned type enables Clear Visual Group.
                                if (oAssignFader.byType != (byte)FADER_TYPE.None) 
                                {
                                    bEnableClrVisualGrpMenu = true;
                                    // VCA and cut group faders stop the scan with Clear Fader
                                    // Group still off; any other assigned type enables it too.
                                    if (oAssignFader.byType == (byte)FADER_TYPE.VCA_GROUP || oAssignFader.byType == (byte)FADER_TYPE.CUT_GOUP)
                                    {
                                        break;
                                    }
                                    bEnableClrFaderGrpMenu = true;
                                    break;
                                }
                            }
                        }
                        this.MenuItmClearFaderGrp.Enabled = bEnableClrFaderGrpMenu;
                        this.MenuItmClearVisualGrp.Enabled = bEnableClrVisualGrpMenu;

                        // Without an assigned fader in the selection the menu is cancelled rather
                        // than shown with both items disabled.
                        if (!bEnableClrVisualGrpMenu)
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                McMessageBox.Error("Failed to show Menu.", "Error", exp);
            }
        }

        /// <summary>
        /// After confirmation, sets the fader group number to 0 for each selected cell whose fader
        /// is an input or a bus, then reloads the form from the tables.
        /// </summary>
        private void MenuItmClearFaderGrp_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem oMenu = sender as ToolStripMenuItem;
                if (oMenu != null)
                {
                    ExDataGridView oGrid = ((ContextMenuStrip)oMenu.Owner).SourceControl as ExDataGridView;
                    if (oGrid != null)
                    {                        
                        DialogResult dialogResult = McMessageBox.Show(MixingConsole.Common.Properties.Resources.MSG_CONFIRM_PERATION, MixingConsole.Common.Properties.Resources.CAPTION_CONFIRM, MessageBoxButtons.YesNo);
                        if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                        {
                            int nLayerIndex = (oGrid == dgvLayerA) ? 0 : 1;

                            foreach (DataGridViewCell cell in oGrid.SelectedCells)
                            {
                                int nSelectedBayNo = GetBayNoFromColumnIndex(cell.ColumnIndex);
                                int nFaderNo = GetFaderNoFromColumnIndex(cell.ColumnIndex);

                                int nFaderMngIndex = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, nLayerIndex, nFaderNo);

                                if (nFaderMngIndex != 0)
                                {
                                    NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[nFaderMngIndex - 1].oAssignFader;                                    
                                    // GetFaderData returns the table entry behind the assigned
                                    // fader as an object, and the switch below casts it to the
                                    // type for that fader kind.
                                    object oAssignFaderData = DataUtility.GetFaderData(oAssignFader);

                                    // Only input and master, aux and matrix bus faders are
                                    // changed; other types fall through the switch untouched but
                                    // are still logged.
                                    switch ((FADER_TYPE)oAssignFader.byType)
                                    {
                                        case FADER_TYPE.Input:
                                            (oAssignFaderData as NT110InputPathMngTag).byFaderGroupNo = 0;
                                            break;

                                        case FADER_TYPE.Bus_MASTER:
                                        case FADER_TYPE.Bus_AUX:
                                        case FADER_TYPE.Bus_MATRIX:
                                            (oAssignFaderData as NT110OutputDspTag).byFaderGroupNo = 0;
                                            break;
                                    }
                                    // The main status is refreshed once per cleared cell, before
                                    // the next cell is handled.
                                    AppStatus.RefreshMainStatus();

                                    poLogger.Info(string.Format("Clear Fader Group. (BAY No.{0}, Bank No.{1}, Layer{2}, Fader{3}", nSelectedBayNo, this.piCurrentBankNo, (FADER_LAYER)nLayerIndex, nFaderNo));
                                }
                            }
                            // LoadFromTable runs once after the loop, so the form shows every
                            // cleared group together.
                            this.LoadFromTable();
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                McMessageBox.Error("Failed to Clear Fader Group.", MixingConsole.Common.Properties.Resources.CAPTION_ERROR, exp);
            }
        }
        #endregion       
    }
}
