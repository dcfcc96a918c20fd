/*
 * Edits the fixed insertion routing of masters 1 to 3 and the audio groups, where each bus channel
 * has a return source and a send destination held as I/O and channel numbers. LoadData copies the
 * live setup table into pTempData, and LoadFromTemp turns each shown channel into one grid row, in
 * master 1, 2, 3, then group order. Clicking a source or destination cell records its position in
 * stGridCell and starts the resource selector, and OnProcessCommand writes the chosen name back
 * into that cell through ChengeCellValue. On OK, SaveSettingValue parses the grid text back into
 * pTempData, InputValueChk validates the shown entries, and ApplySettings copies the whole working
 * copy into the live table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Common.Properties;
using MixingConsole.Controls;
using MixingConsole.Data;
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp.Insertion
{
    /// <summary>
    /// Setup form for the fixed insertion of each master and group bus. Edits go into a working
    /// copy, pTempData, and reach TableData.Setup.SrcConsTbl only through ApplySettings.
    /// </summary>
    public class frmFixedInsertion : SetupAppForm
    {
        /// <summary>
        /// Name used in the invalid-data and update error messages of SaveSettingValue and
        /// ApplySettings.
        /// </summary>
        private const string CLASS_NAME = "FIXED INSERTION";

        /// <summary>
        /// Cells are looked up by these names, so they must match the Name set on each column in
        /// InitializeComponent.
        /// </summary>
        private const string COL_NO = "clmNo";
        private const string COL_RETURN_SOURCE = "clmReturnSource";
        private const string COL_SEND_DEST = "clmSendDest";
        /// <summary>
        /// Header text put into the input error message, so the operator sees which column failed.
        /// </summary>
        private const string GRID_COL_NAME_RETURN_SOURCE = "RETURN SOURCE";
        private const string GRID_COL_SEND_DEST = "SEND DEST";
        /// <summary>
        /// The master table holds 8 channels for each of masters 1 to 3, and the group table holds
        /// 32. The grid shows only as many of these as GetBusChMax reports for each bus.
        /// </summary>
        private const int ROW_COUNT56 = 56;
        /// <summary>
        /// Storage sizes. The copy, save and apply loops walk all 8 master and 32 group entries,
        /// while the display and check loops stop at the counts in piMaterRowMax and piGrpRowMax.
        /// </summary>
        private const int ROW_M_COUNT8 = 8;
        private const int ROW_G_COUNT32 = 32;
        /// <summary>
        /// Display text of an unassigned entry, which ChkTrSettingData accepts without a range
        /// check.
        /// </summary>
        private const string VALUE_OFF = "OFF";
        /// <summary>
        /// Row label prefixes. LoadFromTemp appends the 1-based channel number, giving labels such
        /// as M3-8 and G12.
        /// </summary>
        private const string VALUE_M1 = "M1-";
        private const string VALUE_M2 = "M2-";
        private const string VALUE_M3 = "M3-";
        private const string VALUE_G = "G";
        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel panel2;
        private Panel panel3;
        private ExDataGridView dgvInsSet;
        private ExDataGridViewTextBoxColumn clmNo;
        private ExDataGridViewComboBoxColumn clmReturnSource;
        private ExDataGridViewComboBoxColumn clmSendDest;
        /// <summary>
        /// True while LoadData fills the grid, so that dgvInsSet_CellValueChanged does not log
        /// values that the program set rather than the operator.
        /// </summary>
        private bool pbKindChanged;
        /// <summary>
        /// The cell that ChengeCellValue writes into. CellClick and LoadFromTemp set it, and a
        /// value returned by the resource selector in OnProcessCommand lands in the cell that was
        /// clicked last.
        /// </summary>
        private stDataGridCell stGridCell;
        /// <summary>
        /// Working copy of the full master and group tables, including channels the grid hides.
        /// Each LoadData call replaces it, and ApplySettings reads it.
        /// </summary>
        private SrcConsSetupTbl pTempData;
        /// <summary>
        /// Shown group row count from GetBusChMax. The group rows start right after the last master
        /// row.
        /// </summary>
        private int piGrpRowMax;
        /// <summary>
        /// Shown row count for each of masters 1 to 3. The grid shows master 1 rows first, then
        /// master 2, master 3 and the groups, and every row walk in this class follows that order.
        /// </summary>
        private int[] piMaterRowMax = new int[3];
        /// <summary>
        /// Releases the designer components when disposing, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three-column grid inside two padded panels and wires the OK, cell click and
        /// value changed handlers. All three columns are read-only, so a combo cell is never edited
        /// in place. Its value changes only through ChengeCellValue, fed by LoadFromTemp or by the
        /// selector's reply.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            this.panel2 = new Panel();
            this.dgvInsSet = new ExDataGridView();
            this.clmNo = new ExDataGridViewTextBoxColumn();
            this.clmReturnSource = new ExDataGridViewComboBoxColumn();
            this.clmSendDest = new ExDataGridViewComboBoxColumn();
            this.panel3 = new Panel();
            base.pnlBaseFormBottom.SuspendLayout();
            base.pnlBaseFormCenter.SuspendLayout();
            base.pnlBaseFormBottomRight.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.dgvInsSet).BeginInit();
            this.panel3.SuspendLayout();
            base.SuspendLayout();
            base.btnOK.TabIndex = 1;
            base.btnOK.Click += new EventHandler(this.btnOK_Click);
            base.btnCancel.TabIndex = 2;
            base.pnlBaseFormBottom.Location = new Point(0, 0x263);
            base.pnlBaseFormBottom.Size = new Size(0x197, 0x23);
            base.pnlBaseFormBottom.TabIndex = 1;
            base.pnlBaseFormCenter.Controls.Add(this.panel3);
            base.pnlBaseFormCenter.Size = new Size(0x197, 0x263);
            base.pnlBaseFormCenter.TabIndex = 0;
            base.pnlBaseFormBottomRight.Location = new Point(230, 0);
            base.pnlBaseFormBottomRight.TabIndex = 0;
            base.btnClose.TabIndex = 1;
            this.panel2.Controls.Add(this.dgvInsSet);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(20, 15);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(0x16f, 0x240);
            this.panel2.TabIndex = 0;
            this.dgvInsSet.AllowUserToAddRows = false;
            this.dgvInsSet.AllowUserToDeleteRows = false;
            this.dgvInsSet.AllowUserToResizeColumns = false;
            this.dgvInsSet.AllowUserToResizeRows = false;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Control;
            cellStyle.Font = new Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            cellStyle.ForeColor = SystemColors.WindowText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvInsSet.ColumnHeadersDefaultCellStyle = cellStyle;
            this.dgvInsSet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInsSet.Columns.AddRange(new DataGridViewColumn[] { this.clmNo, this.clmReturnSource, this.clmSendDest });
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = SystemColors.Window;
            style2.Font = new Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            style2.ForeColor = SystemColors.ControlText;
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.False;
            this.dgvInsSet.DefaultCellStyle = style2;
            this.dgvInsSet.EditingCellBackColor = Color.Empty;
            this.dgvInsSet.EditingCellForeColor = Color.Empty;
            this.dgvInsSet.Location = new Point(0, 0);
            this.dgvInsSet.MultiSelect = false;
            this.dgvInsSet.Name = "dgvInsSet";
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = SystemColors.Control;
            style3.Font = new Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            style3.ForeColor = SystemColors.WindowText;
            style3.SelectionBackColor = SystemColors.Highlight;
            style3.SelectionForeColor = SystemColors.HighlightText;
            style3.WrapMode = DataGridViewTriState.True;
            this.dgvInsSet.RowHeadersDefaultCellStyle = style3;
            this.dgvInsSet.RowHeadersVisible = false;
            this.dgvInsSet.RowTemplate.Height = 0x15;
            this.dgvInsSet.SelectedCellsVisible = true;
            this.dgvInsSet.Size = new Size(0x16f, 0x238);
            this.dgvInsSet.TabIndex = 0;
            this.dgvInsSet.CellValueChanged += new DataGridViewCellEventHandler(this.dgvInsSet_CellValueChanged);
            this.dgvInsSet.CellClick += new DataGridViewCellEventHandler(this.dgvInsertionSetting_CellClick);
            this.clmNo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            style4.Alignment = DataGridViewContentAlignment.MiddleRight;
            style4.BackColor = Color.LightGray;
            style4.SelectionBackColor = Color.LightGray;
            style4.SelectionForeColor = SystemColors.ControlText;
            this.clmNo.DefaultCellStyle = style4;
            this.clmNo.HeaderText = "";
            this.clmNo.Name = "clmNo";
            this.clmNo.ReadOnly = true;
            this.clmNo.Resizable = DataGridViewTriState.False;
            this.clmNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.clmNo.Width = 50;
            this.clmReturnSource.FlatStyle = FlatStyle.Flat;
            this.clmReturnSource.HeaderText = "RETURN SOURCE";
            this.clmReturnSource.Name = "clmReturnSource";
            this.clmReturnSource.ReadOnly = true;
            this.clmReturnSource.Resizable = DataGridViewTriState.False;
            this.clmReturnSource.Width = 150;
            this.clmSendDest.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.clmSendDest.FlatStyle = FlatStyle.Flat;
            this.clmSendDest.HeaderText = "SEND DEST";
            this.clmSendDest.Name = "clmSendDest";
            this.clmSendDest.ReadOnly = true;
            this.clmSendDest.Resizable = DataGridViewTriState.False;
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(20, 15, 20, 20);
            this.panel3.Size = new Size(0x197, 0x263);
            this.panel3.TabIndex = 0;
            base.AcceptButton = base.btnOK;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x197, 0x286);
            base.Name = "frmFixedInsertion";
            base.Text = "SETUP MENU > INSERTION > FIXED INSERTION";
            base.pnlBaseFormBottom.ResumeLayout(false);
            base.pnlBaseFormCenter.ResumeLayout(false);
            base.pnlBaseFormBottomRight.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)this.dgvInsSet).EndInit();
            this.panel3.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Only builds the controls. The grid is filled later, when OnStartup calls LoadData.
        /// </summary>
        public frmFixedInsertion()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// A load failure returns Error and the base startup is skipped.
        /// </summary>
        protected override ApplicationResult OnStartup()
        {
            ApplicationResult result;
            try
            {
                // Fills the working copy and the grid before the base startup runs.
                this.LoadData();
            }
            catch (Exception ex)
            {
                McMessageBox.Error(string.Format(Resources.MSG_ERR_INIT, "FIXED INSERTION"), "Error", ex);
                result = ApplicationResult.Error;
                return result;
            }
            // Reached only after loading, and the base result is passed on unchanged.
            result = base.OnStartup();
            return result;
        }

        /// <summary>
        /// Copies the live setup table into a fresh working copy, so Cancel leaves the console
        /// table untouched.
        /// </summary>
        private void LoadData()
        {
            try
            {
                // A new, blank table. Every entry below is overwritten from the live table.
                pTempData = new SrcConsSetupTbl();

                // This flag must stay set until LoadFromTemp returns, or every seeded cell would
                // be logged as an operator change.
                pbKindChanged = true;

                // All 8 channels of each master are copied, not just the shown ones, so hidden
                // entries keep their live values in the working copy until SaveSettingValue zeroes
                // them.
                for (int iMixerNoIndex = 0; iMixerNoIndex < SrcConsSetupTbl.MASTER_MAX; iMixerNoIndex++)
                {
                    for (int iMixerChIndex = 0; iMixerChIndex < ROW_M_COUNT8; iMixerChIndex++)
                    {
                        // CopyIoChTag writes the given I/O number and channel number into the
                        // referenced tag. The live table is only read here.
                        IoChTag.CopyIoChTag(ref pTempData.oMaster123InsSetup[iMixerNoIndex, iMixerChIndex].oReturnSrc,
                            TableData.Setup.SrcConsTbl.oMaster123InsSetup[iMixerNoIndex, iMixerChIndex].oReturnSrc.byIoNo,
                            TableData.Setup.SrcConsTbl.oMaster123InsSetup[iMixerNoIndex, iMixerChIndex].oReturnSrc.shChNo);
                        IoChTag.CopyIoChTag(ref pTempData.oMaster123InsSetup[iMixerNoIndex, iMixerChIndex].oSendDest,
                        TableData.Setup.SrcConsTbl.oMaster123InsSetup[iMixerNoIndex, iMixerChIndex].oSendDest.byIoNo,
                        TableData.Setup.SrcConsTbl.oMaster123InsSetup[iMixerNoIndex, iMixerChIndex].oSendDest.shChNo);
                    }
                }

                // Same copy for all 32 group channels, whatever GetBusChMax later reports.
                for (int iGroupChIndex = 0; iGroupChIndex < ROW_G_COUNT32; iGroupChIndex++)
                {
                    IoChTag.CopyIoChTag(ref pTempData.oAudioGroupInsSetup[iGroupChIndex].oReturnSrc,
                        TableData.Setup.SrcConsTbl.oAudioGroupInsSetup[iGroupChIndex].oReturnSrc.byIoNo,
                        TableData.Setup.SrcConsTbl.oAudioGroupInsSetup[iGroupChIndex].oReturnSrc.shChNo);
                    IoChTag.CopyIoChTag(ref pTempData.oAudioGroupInsSetup[iGroupChIndex].oSendDest,
                        TableData.Setup.SrcConsTbl.oAudioGroupInsSetup[iGroupChIndex].oSendDest.byIoNo,
                        TableData.Setup.SrcConsTbl.oAudioGroupInsSetup[iGroupChIndex].oSendDest.shChNo);
                }

                // Runs after the copy, because the grid text is built from pTempData, not from the
                // live table.
                this.LoadFromTemp();

                // From here on, cell changes such as a selector reply are logged by
                // dgvInsSet_CellValueChanged.
                pbKindChanged = false;
            }
            catch (Exception ex)
            {
                // An exception is logged here and not rethrown.
                MixingConsole.Common.Logger.GetInstance().Error(ex);
            }
        }

        /// <summary>
        /// Builds the grid rows from pTempData. RowCount is added to, never reset, so the row total
        /// is the sum of the three master maxima and the group maximum.
        /// </summary>
        private void LoadFromTemp()
        {
            try
            {
                //表示行数設定
                for (int iMixerNoIndex = 0; iMixerNoIndex < SrcConsSetupTbl.MASTER_MAX; iMixerNoIndex++)
                {
                    // GetBusChMax gives the shown channel count for each master. The bus id passed
                    // is Master1rnd plus the master index.
                    piMaterRowMax[iMixerNoIndex] = DataUtility.GetBusChMax(BusDspID.Master1rnd + iMixerNoIndex);
                    // Example: counts of 8, 6 and 8 make the master rows 0 to 7, 8 to 13 and 14 to
                    // 21.
                    dgvInsSet.RowCount = dgvInsSet.RowCount + (piMaterRowMax[iMixerNoIndex]);
                }
                // The group rows follow. With the counts above and 32 groups, the grid ends with
                // 54 rows, and rows 22 to 53 hold G1 to G32.
                piGrpRowMax = DataUtility.GetBusChMax(BusDspID.AudioGroup);
                dgvInsSet.RowCount = dgvInsSet.RowCount + (piGrpRowMax);

                DataGridViewTextBoxCell cellText;
                DataGridViewComboBoxCell cellReturnSource;
                DataGridViewComboBoxCell cellSendDest;
                
                // Running grid row index, shared by the master loop and the group loop.
                int eDispIndex;
                eDispIndex = 0;

                for (int iMixerNoIndex = 0; iMixerNoIndex < SrcConsSetupTbl.MASTER_MAX; iMixerNoIndex++)
                {
                    for (int iMixerChIndex = 0; iMixerChIndex < piMaterRowMax[iMixerNoIndex]; iMixerChIndex++)
                    {
                        //行番号
                        cellText = (DataGridViewTextBoxCell)this.dgvInsSet.Rows[eDispIndex].Cells[COL_NO];
                        // Labels come from the master and channel index: master 1 channel 0
                        // becomes M1-1, master 2 channel 0 becomes M2-1, and so on.
                        if (iMixerNoIndex == 0)
                        {
                            cellText.Value = VALUE_M1 + (iMixerChIndex + 1).ToString();
                        }
                        else if (iMixerNoIndex == 1)
                        {
                            cellText.Value = VALUE_M2 + (iMixerChIndex + 1).ToString();
                        }
                        else if (iMixerNoIndex == 2)
                        {
                            cellText.Value = VALUE_M3 + (iMixerChIndex + 1).ToString();
                        }
                        //return source
                        cellReturnSource = (DataGridViewComboBoxCell)this.dgvInsSet.Rows[eDispIndex].Cells[COL_RETURN_SOURCE];
                        // A combo cell's value has to be one of its items. The list is cleared to
                        // hold only the current value, and the real choice comes from the resource
                        // selector.
                        cellReturnSource.Items.Clear();
                        // GetResoceDataTrLink turns the tag's I/O and channel numbers into the
                        // text shown in the grid. The same text is both the cell's single item and
                        // its value.
                        cellReturnSource.Items.Add(DataUtility.GetResoceDataTrLink(pTempData.oMaster123InsSetup[iMixerNoIndex, iMixerChIndex].oReturnSrc));
                        cellReturnSource.Value = DataUtility.GetResoceDataTrLink(pTempData.oMaster123InsSetup[iMixerNoIndex, iMixerChIndex].oReturnSrc);
                        // ChengeCellValue finds its target through stGridCell, so the row and
                        // column must be set before each call.
                        this.stGridCell.iRow = eDispIndex;
                        this.stGridCell.iCol = this.clmReturnSource.Index;
                        // ChengeCellValue writes the same value again and applies the resource
                        // mask for the return source column.
                        ChengeCellValue(cellReturnSource.Value.ToString());
                        //send dest
                        cellSendDest = (DataGridViewComboBoxCell)this.dgvInsSet.Rows[eDispIndex].Cells[COL_SEND_DEST];
                        cellSendDest.Items.Clear();
                        cellSendDest.Items.Add(DataUtility.GetResoceDataTrLink(pTempData.oMaster123InsSetup[iMixerNoIndex, iMixerChIndex].oSendDest));
                        cellSendDest.Value = DataUtility.GetResoceDataTrLink(pTempData.oMaster123InsSetup[iMixerNoIndex, iMixerChIndex].oSendDest);
                        this.stGridCell.iRow = eDispIndex;
                        this.stGridCell.iCol = this.clmSendDest.Index;
                        // Same step for the send column, whose mask uses the other kind.
                        ChengeCellValue(cellSendDest.Value.ToString());

                        // One grid row for each shown channel. Hidden channels get no row.
                        eDispIndex += 1;
                    }
                }

                // Group rows continue from the last master row. eDispIndex is deliberately not
                // reset here.
                for (int iGroupChIndex = 0; iGroupChIndex < piGrpRowMax; iGroupChIndex++)
                {
                    //行番号
                    cellText = (DataGridViewTextBoxCell)this.dgvInsSet.Rows[eDispIndex].Cells[COL_NO];
                    // Group labels have no dash: G1, G2 and so on.
                    cellText.Value = VALUE_G + (iGroupChIndex + 1).ToString();
                    //return source
                    cellReturnSource = (DataGridViewComboBoxCell)this.dgvInsSet.Rows[eDispIndex].Cells[COL_RETURN_SOURCE];
                    cellReturnSource.Items.Clear();
                    cellReturnSource.Items.Add(DataUtility.GetResoceDataTrLink(pTempData.oAudioGroupInsSetup[iGroupChIndex].oReturnSrc));
                    cellReturnSource.Value = DataUtility.GetResoceDataTrLink(pTempData.oAudioGroupInsSetup[iGroupChIndex].oReturnSrc);
                    this.stGridCell.iRow = eDispIndex;
                    this.stGridCell.iCol = this.clmReturnSource.Index;
                    ChengeCellValue(cellReturnSource.Value.ToString());
                    //send dest
                    cellSendDest = (DataGridViewComboBoxCell)this.dgvInsSet.Rows[eDispIndex].Cells[COL_SEND_DEST];
                    cellSendDest.Items.Clear();
                    cellSendDest.Items.Add(DataUtility.GetResoceDataTrLink(pTempData.oAudioGroupInsSetup[iGroupChIndex].oSendDest));
                    cellSendDest.Value = DataUtility.GetResoceDataTrLink(pTempData.oAudioGroupInsSetup[iGroupChIndex].oSendDest);
                    this.stGridCell.iRow = eDispIndex;
                    this.stGridCell.iCol = this.clmSendDest.Index;
                    ChengeCellValue(cellSendDest.Value.ToString());

                    eDispIndex += 1;
                }
            }
            catch (Exception ex)
            {
                // A failure here shows a message instead of throwing, and the grid can be left
                // partly filled.
                McMessageBox.Error(Resources.MSG_ERR_DISPLAY_CHANGE, "Error", ex);
            }
        }

        /// <summary>
        /// The clicked position is recorded first, and a later OnProcessCommand result is written
        /// to that cell. Clicks on headers and on the number column open nothing.
        /// </summary>
        private void dgvInsertionSetting_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.stGridCell.iRow = e.RowIndex;
                this.stGridCell.iCol = e.ColumnIndex;
                MixingConsole.Common.Logger.GetInstance().Debug(string.Format("ClickCell [{0},{1}]", this.stGridCell.iRow, this.stGridCell.iCol));

                // Header cells report -1 for the row or the column.
                if (e.RowIndex == -1 || e.ColumnIndex == -1)
                {
                    return;
                }
                DataGridView targetGrid = (DataGridView)sender;

                // The number column only shows labels, so a click there does nothing further.
                if (targetGrid.Columns[e.ColumnIndex].Index == this.clmNo.Index)
                {
                    return;
                }
                else if (targetGrid.Columns[e.ColumnIndex].Index == this.clmReturnSource.Index)
                {
                    // Arguments for the selector. CallerId names this form as the one asking.
                    ResourceIdArgs param = new ResourceIdArgs();
                    param.CallerId = enInvokeId.FixedInsertion;
                    // The cell's current text is passed so the selector can start at the present
                    // assignment.
                    param.Name = targetGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    MixingConsole.Common.Logger.GetInstance().Debug(string.Format("[SendApplicationCommand]CellName:{0}", param.Name));
                    // Starts the selector, then sends it the arguments built above.
                    this.Console.SendApplicationStartup(enInvokeId.ResourceIdSelect); //リソースＩＤアプリをスタートする。
                    this.Console.SendApplicationCommand(enInvokeId.ResourceIdSelect, param); //リソースＩＤアプリを使って、現在選択しているセルとリソース項目を結びつける。		
                }
                else if (targetGrid.Columns[e.ColumnIndex].Index == this.clmSendDest.Index)
                {
                    // Built the same way as for the return source, with Output added.
                    ResourceIdArgs param = new ResourceIdArgs();
                    param.CallerId = enInvokeId.FixedInsertion;
                    // Output marks a send destination. Return sources leave it at its default.
                    param.Output = true;
                    param.Name = targetGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    MixingConsole.Common.Logger.GetInstance().Debug(string.Format("[SendApplicationCommand]CellName:{0}", param.Name));
                    this.Console.SendApplicationStartup(enInvokeId.ResourceIdSelect); //リソースＩＤアプリをスタートする。
                    this.Console.SendApplicationCommand(enInvokeId.ResourceIdSelect, param); //リソースＩＤアプリを使って、現在選択しているセルとリソース項目を結びつける。		
                }

            }
            catch (Exception ex)
            {
                // Any failure while reading the cell or sending to the selector shows the display
                // error.
                MixingConsole.Common.McMessageBox.Error(MixingConsole.Common.Properties.Resources.MSG_ERR_DISPLAY_CHANGE, "Error", ex);
            }
        }

        /// <summary>
        /// Receives the selector's choice. Any other argument type is logged and refused with
        /// Error.
        /// </summary>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try
            {
                // Only ResourceIdArgs carries a chosen name. The as cast yields null for other
                // types instead of throwing.
                ResourceIdArgs param = args as ResourceIdArgs;
                if (param == null)
                {
                    MixingConsole.Common.Logger.GetInstance().Error(args);
                    return ApplicationResult.Error;
                }
                MixingConsole.Common.Logger.GetInstance().Debug(string.Format("[OnProcessCommand]CellName:{0}", param.Name));
                // The name goes into the cell recorded by the last CellClick. pTempData is not
                // touched until SaveSettingValue reads the grid.
                ChengeCellValue(param.Name);
            }
            catch (Exception ex)
            {
                MixingConsole.Common.McMessageBox.Error(MixingConsole.Common.Properties.Resources.MSG_ERR_DISPLAY_CHANGE, "Error", ex);
                return ApplicationResult.Error;
            }
            // Normal tells the caller that the name was applied to the grid.
            return ApplicationResult.Normal;
        }

        /// <summary>
        /// Replaces the cell's single item with the new value. A return source applies the resource
        /// mask with kind 1, and every other column uses kind 2.
        /// </summary>
        private void ChengeCellValue(string sChgValue)
        {
            // The target cell comes from stGridCell rather than a parameter, so every caller sets
            // the row and column first. The cast expects a combo cell at that position.
            ExDataGridViewComboBoxCell cell = (ExDataGridViewComboBoxCell)this.dgvInsSet.Rows[this.stGridCell.iRow].Cells[this.stGridCell.iCol];
            cell.Items.Clear();
            cell.Items.Add(sChgValue);
            cell.Value = sChgValue;

            // The mask kind depends only on the column index recorded in stGridCell.
            int iSortKind = 0;

            if (this.stGridCell.iCol == this.clmReturnSource.Index)
            {
                iSortKind = 1;
            }
            else
            {
                iSortKind = 2;
            }

            // SetResorceMask receives the cell by reference, together with the new text and the
            // kind.
            DataUtility.SetResorceMask(ref cell, sChgValue, iSortKind);

        }

        /// <summary>
        /// Save, then check, then apply, and the form closes only if all three succeed. A false
        /// result leaves the form open with the operator's edits intact. The wait cursor is cleared
        /// in finally on every path.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor stays up through the save, check and apply steps.
                Utiles.WaitCursor(true);

                //入力データの一時格納
                if (SaveSettingValue() != true)
                {
                    // SaveSettingValue has already shown its own message.
                    return;
                }
                //入力値チェック
                if (InputValueChk() != true)
                {
                    // ChkTrSettingData has already reported the failing row and column.
                    return;
                }

                //適用ボタン処理
                if (ApplySettings() != true)
                {
                    return;
                }

                // Reached only when all three steps return true.
                this.Close();
            }
            catch (Exception ex)
            {
                // An exception is logged and the form stays open.
                MixingConsole.Common.Logger.GetInstance().Error(ex);
            }
            finally { Utiles.WaitCursor(false); }

        }

        //入力値の範囲チェック
        private bool InputValueChk()
        {
            // Checks only the shown channels, in grid order, so iRowIndex matches each entry's
            // grid row. The first failing entry stops the walk. Example: with masters of 8, 8 and
            // 8 channels, group 1 is checked with iRowIndex 24 and reported as row 25.
            try
            {
                InsertSrcTag InsSrcData;


                //入力値範囲チェック
                int iRowIndex = 0;

                for (int iMixerNoIndex = 0; iMixerNoIndex < SrcConsSetupTbl.MASTER_MAX; iMixerNoIndex++)
                {
                    // Stops at the shown count. SaveSettingValue has zeroed the hidden channels,
                    // and they are not checked.
                    for (int iHwChIndex = 0; iHwChIndex < piMaterRowMax[iMixerNoIndex]; iHwChIndex++)
                    {
                        InsSrcData = pTempData.oMaster123InsSetup[iMixerNoIndex, iHwChIndex];
                        if (ChkTrSettingData(InsSrcData, iRowIndex) != true)
                        {
                            return false;
                        }

                        iRowIndex++;
                    }
                }
                // Group entries continue the same row count, so their reported rows follow the
                // last master row.
                for (int iGrpChIndex = 0; iGrpChIndex < piGrpRowMax; iGrpChIndex++)
                {
                    InsSrcData = pTempData.oAudioGroupInsSetup[iGrpChIndex];
                    if (ChkTrSettingData(InsSrcData, iRowIndex) != true)
                    {
                        return false;
                    }
                    iRowIndex++;
                }
            }
            catch (Exception ex)
            {
                MixingConsole.Common.Logger.GetInstance().Error(ex);
                // Any exception counts as a failed check.
                return false;
            }

            return true;
        }

        /// <summary>
        /// An entry of OFF is always accepted. Any other entry must pass ChkTrSettingRange and have
        /// a nonzero I/O number. Return sources use range kind 1 and send destinations kind 2. The
        /// reported row is 1-based.
        /// </summary>
        private bool ChkTrSettingData(InsertSrcTag InsSrcData, int iRow)
        {
            //return-source入力値範囲チェック
            if (DataUtility.GetResoceDataTrLink(InsSrcData.oReturnSrc) != VALUE_OFF)
            {
                // The text must pass the range check and the I/O number must be nonzero. An I/O
                // number of 0 fails even when the text passes.
                if (DataUtility.ChkTrSettingRange(DataUtility.GetResoceDataTrLink(InsSrcData.oReturnSrc), 1) != true || InsSrcData.oReturnSrc.byIoNo == 0)
                {
                    // The row is reported 1-based and the column by its header text.
                    MixingConsole.Common.Utiles.ShowInputErrMsgBox(string.Format(MixingConsole.Common.Properties.Resources.MSG_ERR_INSERTION_SETTING_DATA, iRow + 1, GRID_COL_NAME_RETURN_SOURCE));
                    MixingConsole.Common.Logger.GetInstance().Error(string.Format("RETURN SOURCE:{0}",DataUtility.GetResoceDataTrLink(InsSrcData.oReturnSrc)));
                    return false;
                }
            }

            //send dest入力値範囲チェック
            if (DataUtility.GetResoceDataTrLink(InsSrcData.oSendDest) != VALUE_OFF)
            {
                // Same test for the send destination, with range kind 2.
                if (DataUtility.ChkTrSettingRange(DataUtility.GetResoceDataTrLink(InsSrcData.oSendDest), 2) != true || InsSrcData.oSendDest.byIoNo == 0)
                {
                    MixingConsole.Common.Utiles.ShowInputErrMsgBox(string.Format(MixingConsole.Common.Properties.Resources.MSG_ERR_INSERTION_SETTING_DATA, iRow + 1, GRID_COL_SEND_DEST));
                    MixingConsole.Common.Logger.GetInstance().Error(string.Format("SEND DEST:{0}", DataUtility.GetResoceDataTrLink(InsSrcData.oSendDest)));
                    return false;
                }
            }

            // Reached when each of the two entries is OFF or passes its check.
            return true;

        }



        #region SetupCommonMethod メソッド(基底クラスから呼ばれるメソッド)
        /// <summary>
        /// グリッドの入力データを一時変数へ格納する。
        /// </summary>
        private bool SaveSettingValue()
        {
            // Grid row index. It falls behind the channel index once a master has hidden channels.
            int iRow;

            try
            {
                //表示番号
                iRow = 0;

                //8,16,24
                for (int iMixerNoIndex = 0; iMixerNoIndex < SrcConsSetupTbl.MASTER_MAX; iMixerNoIndex++)
                {
                    // Walks all 8 storage slots so that hidden slots are cleared, unlike the
                    // display loops.
                    for (int iHwChIndex = 0; iHwChIndex < ROW_M_COUNT8; iHwChIndex++)
                    {
                        // If a master shows 6 channels, channels 6 and 7 are set to 0/0 and the
                        // grid row is not advanced. Master 2 channel 0 then reads grid row 6.
                        if (iHwChIndex < piMaterRowMax[iMixerNoIndex])
                        {
                            //入力データの一時格納
                            DataUtility.SetResoceNameTrlink(ref pTempData.oMaster123InsSetup[iMixerNoIndex, iHwChIndex].oReturnSrc, this.dgvInsSet.Rows[iRow].Cells[COL_RETURN_SOURCE].Value.ToString(), 1);
                            // SetResoceNameTrlink parses the cell text back into the tag's I/O and
                            // channel numbers. Since loading, the edits live only in the grid
                            // text, so this is where pTempData picks them up.
                            DataUtility.SetResoceNameTrlink(ref pTempData.oMaster123InsSetup[iMixerNoIndex, iHwChIndex].oSendDest, this.dgvInsSet.Rows[iRow].Cells[COL_SEND_DEST].Value.ToString(), 1);
                        }
                        else
                        {
                            // Hidden channels are set to I/O 0 and channel 0, and ApplySettings
                            // then writes these to the live table.
                            IoChTag.CopyIoChTag(ref pTempData.oMaster123InsSetup[iMixerNoIndex, iHwChIndex].oReturnSrc, 0, 0);
                            IoChTag.CopyIoChTag(ref pTempData.oMaster123InsSetup[iMixerNoIndex, iHwChIndex].oSendDest, 0, 0);
                            // This cancels the increment below, so a hidden channel uses up no
                            // grid row.
                            iRow--;
                        }
                        iRow++;
                    }
                }
                //32
                for (int iGroupChIndex = 0; iGroupChIndex < ROW_G_COUNT32; iGroupChIndex++)
                {
                    // Group slots past the shown count are handled like hidden master channels.
                    if (iGroupChIndex < piGrpRowMax)
                    {
                        DataUtility.SetResoceNameTrlink(ref pTempData.oAudioGroupInsSetup[iGroupChIndex].oReturnSrc, this.dgvInsSet.Rows[iRow].Cells[COL_RETURN_SOURCE].Value.ToString(), 1);
                        DataUtility.SetResoceNameTrlink(ref pTempData.oAudioGroupInsSetup[iGroupChIndex].oSendDest, this.dgvInsSet.Rows[iRow].Cells[COL_SEND_DEST].Value.ToString(), 1);
                    }
                    else
                    {
                        IoChTag.CopyIoChTag(ref pTempData.oAudioGroupInsSetup[iGroupChIndex].oReturnSrc, 0, 0);
                        IoChTag.CopyIoChTag(ref pTempData.oAudioGroupInsSetup[iGroupChIndex].oSendDest, 0, 0);
                        // Same rule as the master loop: hidden group channels are zeroed and take
                        // no grid row.
                        iRow--;
                    }
                    iRow++;
                }
            }
            catch (Exception ex)
            {
                // An exception while parsing or reading a row shows an invalid-data message and
                // returns false, so the caller stops.
                MixingConsole.Common.McMessageBox.Error(string.Format(MixingConsole.Common.Properties.Resources.MSG_ERR_INVALID_DATA, CLASS_NAME), "Error", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// SaveSettingValue (入力データを一時変数へ格納する)
        /// InputValueChk (一時変数の中身をチェックする。)
        /// を実行して、入力値をチェックし、チェックが正しければtrueを、　チェックに失敗すると、falseを返す
        /// </summary>
        protected override bool CheckInput()
        {
            //入力データ読み込み
            if (SaveSettingValue() != true)
            {
                // SaveSettingValue may have updated part of pTempData before failing.
                return false;
            }
            //入力値チェック
            if (InputValueChk() != true)
            {
                // pTempData keeps the values saved from the grid even though the check failed.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 一時データをコピーして、設定領域に保存しなおす。
        /// </summary>
        protected override bool ApplySettings()
        {
            try
            {
                // Copies every slot, hidden ones included, so the live table receives the zeroes
                // that SaveSettingValue wrote for hidden channels.
                for (int iMainOutNumIndex = 0; iMainOutNumIndex < SrcConsSetupTbl.MASTER_MAX; iMainOutNumIndex++)
                {
                    for (int iMainOutIndex = 0; iMainOutIndex < ROW_M_COUNT8; iMainOutIndex++)
                    {
                        IoChTag.CopyIoChTag(ref TableData.Setup.SrcConsTbl.oMaster123InsSetup[iMainOutNumIndex, iMainOutIndex].oReturnSrc,
                                            pTempData.oMaster123InsSetup[iMainOutNumIndex, iMainOutIndex].oReturnSrc.byIoNo,
                                            pTempData.oMaster123InsSetup[iMainOutNumIndex, iMainOutIndex].oReturnSrc.shChNo);
                        IoChTag.CopyIoChTag(ref TableData.Setup.SrcConsTbl.oMaster123InsSetup[iMainOutNumIndex, iMainOutIndex].oSendDest,
                                            pTempData.oMaster123InsSetup[iMainOutNumIndex, iMainOutIndex].oSendDest.byIoNo,
                                            pTempData.oMaster123InsSetup[iMainOutNumIndex, iMainOutIndex].oSendDest.shChNo);
                    }
                }
                for (int iGrpIndex = 0; iGrpIndex < ROW_G_COUNT32; iGrpIndex++)
                {
                    IoChTag.CopyIoChTag(ref TableData.Setup.SrcConsTbl.oAudioGroupInsSetup[iGrpIndex].oReturnSrc,
                                        pTempData.oAudioGroupInsSetup[iGrpIndex].oReturnSrc.byIoNo,
                                        pTempData.oAudioGroupInsSetup[iGrpIndex].oReturnSrc.shChNo);
                    IoChTag.CopyIoChTag(ref TableData.Setup.SrcConsTbl.oAudioGroupInsSetup[iGrpIndex].oSendDest,
                                        pTempData.oAudioGroupInsSetup[iGrpIndex].oSendDest.byIoNo,
                                        pTempData.oAudioGroupInsSetup[iGrpIndex].oSendDest.shChNo);
                }
                // true lets btnOK_Click close the form.
                return true;
            }
            catch (Exception ex)
            {
                // A failure partway can leave the live table partly updated. The message names
                // this form.
                McMessageBox.Error(string.Format(Resources.MSG_ERR_UPDATE, CLASS_NAME), "Error", ex);
                return false;
            }

        }
        #endregion

        /// <summary>
        /// Logs only operator-made changes to the source and destination columns. Nothing is logged
        /// while pbKindChanged is set.
        /// </summary>
        private void dgvInsSet_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // pbKindChanged is true only while LoadData fills the grid, so values written after a
            // selector reply are logged.
            if (pbKindChanged == false)
            {//表示更新中以外、表示する。

                // -1 marks a header position.
                if (e.ColumnIndex == -1
                    || e.RowIndex == -1)
                {
                    //Columnヘダークリック
                    return;
                }
                else if (dgvInsSet.Columns[e.ColumnIndex] != null
                    && dgvInsSet[e.ColumnIndex, e.RowIndex].Value != null
                    && (e.ColumnIndex == this.clmReturnSource.Index))
                {
                    // The logged line and cell are 0-based grid indexes, unlike the 1-based row in
                    // input error messages.
                    MixingConsole.Common.Logger.GetInstance().Info("RETURN SORCE changed : " + dgvInsSet[e.ColumnIndex, e.RowIndex].Value.ToString()
                                                                + "( Line:" + (e.RowIndex).ToString() + " Cell:" + (e.ColumnIndex).ToString() + ")");
                }
                else if (dgvInsSet.Columns[e.ColumnIndex] != null
                    && dgvInsSet[e.ColumnIndex, e.RowIndex].Value != null
                    && (e.ColumnIndex == this.clmSendDest.Index))
                {
                    // Same log for the send destination column, with the same 0-based indexes.
                    MixingConsole.Common.Logger.GetInstance().Info("SEND DEST changed : " + dgvInsSet[e.ColumnIndex, e.RowIndex].Value.ToString()
                                                                + "( Line:" + (e.RowIndex).ToString() + " Cell:" + (e.ColumnIndex).ToString() + ")");
                }
            }
        }
    }
}
