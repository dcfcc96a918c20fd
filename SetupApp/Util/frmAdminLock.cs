/*
 * Setup dialog that lists 21 admin-lock functions as grid rows, each with an OFF/ON combo box, and
 * keeps them in step with the fields of TableData.Setup.ConfConsTbl.oAdminLock. OnStartup calls
 * SetLoad, which builds the columns and rows and then loads each stored byte by using it as an
 * index into the OFF/ON text array. The pbChangingCellValueFlag field is shared with both grid
 * handlers and silences them while SetLoad fills the grid. During editing, each combo change is
 * committed at once, and turning MINIMUM OPERATION to ON forces every other row to OFF. Pressing
 * OK runs ApplySettings, which repeats that forcing, writes each row back as the position of its
 * text in the array, and then lets the form close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Data;

namespace MixingConsole.SetupApp.Util
{
    public partial class frmAdminLock : SetupAppForm
    {
        /// <summary>
        /// One logger instance, fetched through GetInstance and shared by every instance of this
        /// form; all the Info and Error traces below go through it.
        /// </summary>
        private static Logger pLogger = Logger.GetInstance();

        #region 列挙定義

        /// <summary>
        /// Values are grid column indexes. They must stay in the same order in which
        /// InitializeDataGridView adds the columns, because every cell access below indexes Cells
        /// by these values.
        /// </summary>
        private enum enColumnList
        {
            /// <summary>
            /// Column 0 is read-only and shows the 1-based function number.
            /// </summary>
            FUNC_NO = 0,                 //!< FUNC No
            /// <summary>
            /// Column 1 is read-only and shows the text from pAdminLockNameArray. The change log in
            /// dgvAdminLock_CellValueChanged reads this column as index 1.
            /// </summary>
            ADMIN_LOCK_NAME,             //!< ADMIN LOCK NAME
            /// <summary>
            /// Column 2 is the only editable column, a combo box holding an OFF or ON text.
            /// </summary>
            SELECTION_ITEM,              //!< 選択アイテム
        }

        /// <summary>
        /// Values are grid row indexes. The order must match pAdminLockNameArray, because row i
        /// shows name i, and it must match the row-to-field pairs in ShowValueFromSetupTable and
        /// SetSelectedValueIntoSetupTable. MINIMUM_OPERATION is 20, the last row.
        /// </summary>
        private enum enAdminLockList
        {
            TOUCH_SYSTEM_MENU = 0,
            TOUCH_STATUS_MENU,
            TOUCH_BANK_SELECT,
            TOUCH_SCENE_STORE,
            TOUCH_PRESET_PRG_SAVE,
            ENCODER_BANK_SELECT,
            ENCODER_BAY_ISOLATE,
            ENCODER_BAY_SWAP,
            ENCODER__1_ASSIGN,
            ENCODER_REV_ASSIGN,
            ENCODER_ENCODER_PANEL,
            CENTER_BANK_SELECT,
            CENTER_SCENE_STORE,
            CENTER_SCENE_PREVIEW,
            CENTER_PRESET_PRG_SAVE,
            CENTER_BAY_SWAP,
            CENTER__1_ASSIGN,
            CENTER_REV_ASSIGN,
            FADER_FADER_ISOLATE,
            FADER_FN_KEY,
            MINIMUM_OPERATION
        }

        #endregion

        #region メンバ変数

        /// <summary>
        /// One display name per row, in enAdminLockList order. Its Length (21) sets how many rows
        /// InitializeDataGridView creates, and its last entry must stay MINIMUM OPERATION, because
        /// that row gets the extra suffix on its number.
        /// </summary>
        private string[] pAdminLockNameArray =
                {
                    "TOUCH - SYSTEM MENU",      //!< TOUCH - SYSTEM MENU
                    "TOUCH - STATUS MENU",      //!< TOUCH - STATUS MENU
                    "TOUCH - BANK SELECT",      //!< TOUCH - BANK SELECT
                    "TOUCH - SCENE STORE",      //!< TOUCH - SCENE STORE
                    "TOUCH - PRESET PRG SAVE",  //!< TOUCH - PRESET PRG SAVE
                    "ENCODER - BANK SELECT",    //!< ENCODER - BANK SELECT
                    "ENCODER - BAY ISOLATE",    //!< ENCODER - BAY ISOLATE
                    "ENCODER - BAY SWAP",       //!< ENCODER - BAY SWAP
                    "ENCODER - -1 ASSIGN",      //!< ENCODER - -1 ASSIGN
                    "ENCODER - Rev ASSIGN",     //!< ENCODER - Rev ASSIGN
                    "ENCODER - ENCODER PANEL",  //!< ENCODER - ENCODER PANEL
                    "CENTER - BANK SELECT",     //!< CENTER - BANK SELECT
                    "CENTER - SCENE STORE",     //!< CENTER - SCENE STORE
                    "CENTER - SCENE PREVIEW",   //!< CENTER - SCENE PREVIEW
                    "CENTER - PRESET PRG SAVE", //!< CENTER - PRESET PRG SAVE
                    "CENTER - BAY SWAP",        //!< CENTER - BAY SWAP
                    "CENTER - -1 ASSIGN",       //!< CENTER - -1 ASSIGN
                    "CENTER - Rev ASSIGN",      //!< CENTER - Rev ASSIGN
                    "FADER - FADER ISOLATE",    //!< FADER - FADER ISOLATE
                    "FADER - FN KEY",           //!< FADER - FN KEY
                    "MINIMUM OPERATION",        //!< MINIMUM OPERATION
                };

        /// <summary>
        /// A row's stored byte is an index into this array, so "OFF" is 0 and "ON" is 1. The same
        /// texts become the items of every combo cell, and the values written back to the table are
        /// positions found in this array.
        /// </summary>
        private string[] pArySelectionItemArray =
                {
                    "OFF",          //!< OFF
                    "ON"            //!< ON
                };

        /// <summary>
        /// True only while SetLoad builds and fills the grid. Both grid handlers return at once
        /// while it is set. Without it, loading a stored ON for MINIMUM OPERATION would run
        /// SetAllOffExceptMinimumOparetion and wipe the values just loaded for the other rows.
        /// </summary>
        bool pbChangingCellValueFlag = false;

        #endregion

        #region 公開メソッド

        //---------------------------------------------------------------
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        //---------------------------------------------------------------
        public frmAdminLock()
        {
            // Builds only the panel and the empty grid from the designer part. Columns, rows and
            // values are added later, when OnStartup calls SetLoad.
            InitializeComponent();
        }

        //---------------------------------------------------------------
        /// <summary>
        /// OKボタン押下時
        /// </summary>
        //---------------------------------------------------------------
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Any exception escaping ApplySettings or Close is only logged below, and the form
            // stays open.
            try
            {
                // The wait cursor is turned off again in finally, on every exit path, including
                // the early return.
                Utiles.WaitCursor(true);

                // Start and end traces bracket the apply step, so a failed apply shows up in the
                // log as an ERR end line.
                pLogger.Info("btnOK_Click - Strart");

                //設定適用処理
                if (ApplySettings() == false)
                {
                    // ApplySettings has already shown its own error message when it returns false;
                    // this path only logs.
                    pLogger.Info("btnOK_Click - END ERR ApplySettings");

                    // Returning without Close keeps the dialog open, so the user can retry or
                    // cancel.
                    return;
                }
                pLogger.Info("btnOK_Click - END SUCCESS");
                // Reached only after ApplySettings has written every row into the setup table.
                Close();
            }
            catch (Exception exp)
            {
                // The failure is logged only; no message box is shown on this path.
                pLogger.Error("btnOK_Click() Failed",exp);
            }
            finally
            {
                // Runs after both the success path and the early return, so the cursor is never
                // left waiting.
                Utiles.WaitCursor(false);
            }
        }
        #endregion

        #region プロテクトメソッド

        //-----------------------------------------------------------------
        /// <summary>
        /// 個別フォームから見直しを行いたい項目を見直すために
        /// オーバーライドして使ってください。
        /// </summary>
        /// <returns>使用する項目かどうか true:使用する</returns>
        /// <remarks>使用しない場合はずして問題なし</remarks>
        //-----------------------------------------------------------------
        protected override bool CheckInput()
        {
            //-----------------------------------------------
            // 表示項目内容チェック
            //-----------------------------------------------

            // エラーなければ true 。
            return true;
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// Only records in the log that the form has closed; it changes no state.
        /// </summary>
        private void frmOperation_FormClosed(object sender, FormClosedEventArgs e)
        {
            pLogger.Info("frmAdminLock FormClosed");
        }
        #endregion
        #region プロテクトメソッド

        //---------------------------------------------------------------
        /// <summary>
        /// 設定の適用
        /// </summary>
        //---------------------------------------------------------------
        protected override bool ApplySettings()
        {

                // Any exception while reading cells or writing the table is turned into an error
                // dialog and a false result, which btnOK_Click uses to keep the form open.
                try
                {
                    // Reads the MINIMUM OPERATION row's combo text. The cast assumes the cell
                    // holds one of the strings from pArySelectionItemArray.
                    string str = (string)dgvAdminLock.Rows[(int)enAdminLockList.MINIMUM_OPERATION].Cells[(int)enColumnList.SELECTION_ITEM].Value;
                    // Compares text, not index: the selection counts as ON when it equals the
                    // array entry at SFC_ADMIN_LOCK.ON.
                    if (str.Equals(pArySelectionItemArray[(int)SFC_ADMIN_LOCK.ON]))
                    {
                        //MINIMUM OPERATIONをONにしている場合はメッセージ表示
                        McMessageBox.Show(global::MixingConsole.Common.Properties.Resources.MSG_INFO_ADMIN_LOCK_FORCED_OFF.ToString(), global::MixingConsole.Common.Properties.Resources.CAPTION_CONFIRM, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Forces the other 20 rows to OFF before saving, repeating what the
                        // cell-change handler does. This way a saved table with MINIMUM OPERATION
                        // set to ON also has every other lock at the OFF position.
                        SetAllOffExceptMinimumOparetion();
                    }
                    // Runs for both outcomes of the check above, so the grid as it now stands is
                    // always what gets written to the setup table.
                    SetSelectedValueIntoSetupTable();
                    // True tells btnOK_Click that it may close the form.
                    return true;
                }
                catch (Exception ex)
                {
                    // The resource message is formatted with "ADMIN LOCK" as its argument, and the
                    // exception is passed along with it.
                    McMessageBox.Error(string.Format(global::MixingConsole.Common.Properties.Resources.MSG_ERR_UPDATE, "ADMIN LOCK"), "Error", ex);
                    // A false result leaves the grid and the form as they are.
                    return false;
                }
        }

        //---------------------------------------------------------------
        /// <summary>
        /// フォーム初期化処理
        /// </summary>
        //---------------------------------------------------------------
        protected override FrameWork.ApplicationResult OnStartup()
        {

                // A failure anywhere in grid building or value loading is reported here instead of
                // being thrown.
                try
                {
                    // Logged before the grid exists, so the trace appears even when loading fails.
                    pLogger.Info("frmAdminLock OnStartup");

                    //画面初期化
                    SetLoad();

                    // フォーカス
                    dgvAdminLock.Focus();
                }
                catch (Exception ex)
                {
                    // Covers, for example, a stored byte outside 0..1, which makes
                    // ShowValueFromSetupTable index past pArySelectionItemArray.
                    McMessageBox.Error(string.Format(global::MixingConsole.Common.Properties.Resources.MSG_ERR_INIT, "ADMIN LOCK"), "Error", ex);
                    // Returns Failed without calling the base OnStartup.
                    return FrameWork.ApplicationResult.Failed;
                }
            

            // Reached only after the grid has been built and filled successfully.
            return base.OnStartup();
        }

        #endregion
        #region 非公開メソッド

        //-----------------------------------------------------------------
        /// <summary>
        /// DataGridView初期化
        /// </summary>
        //-----------------------------------------------------------------
        private void InitializeDataGridView()
        {
            // 列生成

            //-------------------
            //FUNC No          
            //-------------------   
            MixingConsole.Controls.ExDataGridViewTextBoxColumn txtFUNCNo = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
            // The name, data property name and header text all use the same text.
            txtFUNCNo.DataPropertyName = "FUNC No";
            txtFUNCNo.Name = "FUNC No";
            txtFUNCNo.HeaderText = "FUNC No";
            txtFUNCNo.Width = 100;
            // The byte input limit is made equal to the column's character length limit.
            txtFUNCNo.MaxInputByte = txtFUNCNo.MaxInputLength;
            // Added first, so it gets index 0, matching enColumnList.FUNC_NO.
            dgvAdminLock.Columns.Add(txtFUNCNo);
            //-------------------
            //ADMIN LOCK NAME        
            //-------------------
            MixingConsole.Controls.ExDataGridViewTextBoxColumn txtADMIN_LOCK_NAME = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
            txtADMIN_LOCK_NAME.DataPropertyName = "LOCK NAME";
            txtADMIN_LOCK_NAME.Name = "LOCK NAME";
            txtADMIN_LOCK_NAME.HeaderText = "LOCK NAME";
            txtADMIN_LOCK_NAME.Width = 200;
            txtADMIN_LOCK_NAME.MaxInputByte = txtADMIN_LOCK_NAME.MaxInputLength;
            // Added second, so it gets index 1, matching enColumnList.ADMIN_LOCK_NAME.
            dgvAdminLock.Columns.Add(txtADMIN_LOCK_NAME);
            //-------------------
            //LOCK        
            //-------------------
            DataGridViewComboBoxColumn txtLOCK = new DataGridViewComboBoxColumn();
            // The column itself has no items. Each cell receives the OFF/ON items separately in
            // the row loop below.
            txtLOCK.DataPropertyName = "LOCK";
            txtLOCK.Name = "LOCK";
            txtLOCK.HeaderText = "LOCK";
            txtLOCK.Width = 75;
            // A flat style is set on the combo column, and SelectionForeColor is set on its
            // default cell style.
            txtLOCK.FlatStyle = FlatStyle.Flat;
            txtLOCK.DefaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            // Added third, so it gets index 2, matching enColumnList.SELECTION_ITEM. Its cells are
            // therefore combo cells, which the cast in the row loop relies on.
            dgvAdminLock.Columns.Add(txtLOCK);

            // Only the lock column stays editable, so the handlers only ever see changes in column
            // 2.
            dgvAdminLock.Columns[(int)enColumnList.FUNC_NO].ReadOnly = true;
            dgvAdminLock.Columns[(int)enColumnList.ADMIN_LOCK_NAME].ReadOnly = true;

            // The row count comes from the name array, currently 21, so adding a name adds a row.
            int MAX_ADMIN_LOCK_NUM = pAdminLockNameArray.Length;


            //行生成
            DataGridViewRow[] dgvRow = new DataGridViewRow[MAX_ADMIN_LOCK_NUM];

            // 行分作成
            for (int i = 0; i < MAX_ADMIN_LOCK_NUM; i++)       
            {
                // The rows start without cells. When they are added to the grid they get cells
                // from the three column templates, which is why the combo cell cast below works.
                dgvRow[i] = new DataGridViewRow();
            }

            // 行に追加
            dgvAdminLock.Rows.AddRange(dgvRow);

            // 各行のコントロール追加
            for (int no = 0; no < MAX_ADMIN_LOCK_NUM; no++)
            {
                // True only for the last row, index 20, which is MINIMUM OPERATION.
                if (no == (pAdminLockNameArray.Length - 1))
                {
                    // Row index 20 shows "21" followed by the suffix text.
                    dgvAdminLock.Rows[no].Cells[(int)(enColumnList.FUNC_NO)].Value = (no + 1).ToString() + " (Only NT660)";
                }
                else
                {
                    // Numbers are 1-based for display: row 0 shows "1" and row 19 shows "20".
                    dgvAdminLock.Rows[no].Cells[(int)(enColumnList.FUNC_NO)].Value = (no + 1).ToString();
                }
                // Row no shows pAdminLockNameArray[no], which lines up with enAdminLockList only
                // as long as both keep the same order.
                dgvAdminLock.Rows[no].Cells[(int)(enColumnList.ADMIN_LOCK_NAME)].Value = pAdminLockNameArray[no].ToString();

                // The cast holds because the SELECTION_ITEM column was created as a
                // DataGridViewComboBoxColumn.
                DataGridViewComboBoxCell dgvComboBoxCell = (DataGridViewComboBoxCell)dgvAdminLock.Rows[no].Cells[(int)(enColumnList.SELECTION_ITEM)];

                // A combo cell only accepts values present in its Items, so the OFF/ON texts must
                // be added before any Value is set.
                dgvComboBoxCell.Items.AddRange(pArySelectionItemArray);
                // A placeholder selection, the item at enSelectionItem.SELECTION_ITEM0.
                // ShowValueFromSetupTable replaces it right after.
                dgvComboBoxCell.Value = dgvComboBoxCell.Items[(int)enSelectionItem.SELECTION_ITEM0];
            }
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// 選択した値をSETUPテーブルにセット
        /// </summary>
        //-----------------------------------------------------------------
        private void SetSelectedValueIntoSetupTable()
        {
            //クラス変数にセット
            TableData.Setup.ConfConsTbl.oAdminLock.byTouch_SystemMenu       = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_SYSTEM_MENU].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            // Each line maps one row to its table field. Array.IndexOf finds the cell's text in
            // pArySelectionItemArray, so "OFF" stores 0 and "ON" stores 1, and the int result is
            // cast to byte.
            TableData.Setup.ConfConsTbl.oAdminLock.byTouch_StatusMenu       = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_STATUS_MENU].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byTouch_BankSelect       = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_BANK_SELECT].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byTouch_SceneStore       = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_SCENE_STORE].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byTouch_PresetPrgSave    = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_PRESET_PRG_SAVE].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byEncoder_BankSelect     = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_BANK_SELECT].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byEncoder_BayIsolate     = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_BAY_ISOLATE].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byEncoder_BaySwap        = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_BAY_SWAP].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byEncoder__1Assign       = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.ENCODER__1_ASSIGN].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byEncoder_RevAssign      = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_REV_ASSIGN].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byEncoder_EncoderPanel   = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_ENCODER_PANEL].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byCenter_BankSelect      = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.CENTER_BANK_SELECT].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byCenter_SceneStore      = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.CENTER_SCENE_STORE].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byCenter_ScenePreview    = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.CENTER_SCENE_PREVIEW].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byCenter_PresetPrgSave   = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.CENTER_PRESET_PRG_SAVE].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byCenter_BaySwap         = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.CENTER_BAY_SWAP].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byCenter__1Assign        = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.CENTER__1_ASSIGN].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byCenter_RevAssign       = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.CENTER_REV_ASSIGN].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byFader_FaderIsolate     = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.FADER_FADER_ISOLATE].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            TableData.Setup.ConfConsTbl.oAdminLock.byFader_FnKey            = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.FADER_FN_KEY].Cells[(int)enColumnList.SELECTION_ITEM].Value);
            // Written last, with the same mapping. By this point ApplySettings has already set the
            // other rows to OFF if this row is ON.
            TableData.Setup.ConfConsTbl.oAdminLock.byMinimumOperation       = (byte)Array.IndexOf(pArySelectionItemArray, dgvAdminLock.Rows[(int)enAdminLockList.MINIMUM_OPERATION].Cells[(int)enColumnList.SELECTION_ITEM].Value);
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// 画面の初期化
        /// </summary>
        //-----------------------------------------------------------------
        private void SetLoad()
        {
            // Set before the grid is built, so values written during building and loading do not
            // trigger logging, forced OFFs or commits.
            pbChangingCellValueFlag = true;
            //グリッドの初期化
            this.InitializeDataGridView();
            //画面初期化
            ShowValueFromSetupTable();
            // Cleared only after every row holds its stored value. From here on, user edits are
            // handled normally.
            pbChangingCellValueFlag = false;
        }

        //-----------------------------------------------------------------
        /// <summary>
        /// SETUPテーブルの内容を画面で表示
        /// </summary>
        //-----------------------------------------------------------------
        private void ShowValueFromSetupTable()
        {

            // Each stored byte is used directly as an array index: 0 shows "OFF" and 1 shows "ON".
            // Any other value throws, and OnStartup turns that into an error message and a Failed
            // result.
            dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_SYSTEM_MENU].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byTouch_SystemMenu];
            dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_STATUS_MENU].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byTouch_StatusMenu];
            dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_BANK_SELECT].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byTouch_BankSelect];
            dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_SCENE_STORE].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byTouch_SceneStore];
            dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_PRESET_PRG_SAVE].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byTouch_PresetPrgSave];
            dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_BANK_SELECT].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byEncoder_BankSelect];
            dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_BAY_ISOLATE].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byEncoder_BayIsolate];
            dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_BAY_SWAP].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byEncoder_BaySwap];
            dgvAdminLock.Rows[(int)enAdminLockList.ENCODER__1_ASSIGN].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byEncoder__1Assign];
            dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_REV_ASSIGN].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byEncoder_RevAssign];
            dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_ENCODER_PANEL].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byEncoder_EncoderPanel];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER_BANK_SELECT].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byCenter_BankSelect];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER_SCENE_STORE].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byCenter_SceneStore];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER_SCENE_PREVIEW].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byCenter_ScenePreview];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER_PRESET_PRG_SAVE].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byCenter_PresetPrgSave];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER_BAY_SWAP].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byCenter_BaySwap];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER__1_ASSIGN].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byCenter__1Assign];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER_REV_ASSIGN].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byCenter_RevAssign]; ;
            dgvAdminLock.Rows[(int)enAdminLockList.FADER_FADER_ISOLATE].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byFader_FaderIsolate];
            dgvAdminLock.Rows[(int)enAdminLockList.FADER_FN_KEY].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byFader_FnKey];
            // Loaded the same way as the other rows. Because the flag is set, a stored ON here
            // does not clear the rows loaded above it.
            dgvAdminLock.Rows[(int)enAdminLockList.MINIMUM_OPERATION].Cells[(int)enColumnList.SELECTION_ITEM].Value        = pArySelectionItemArray[TableData.Setup.ConfConsTbl.oAdminLock.byMinimumOperation];
        }

        /// <summary>
        /// Runs after a change is committed. For combo cells the commit happens immediately,
        /// through dgvAdminLock_CurrentCellDirtyStateChanged.
        /// </summary>
        private void dgvAdminLock_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Ignores the values written by SetLoad.
            if (pbChangingCellValueFlag == true)
            {
                return;
            }

            // An index of -1 means a header cell, which holds no lock value.
            if ((e.ColumnIndex == -1) ||
                (e.RowIndex == -1))
            {
                return;
            }

            if (dgvAdminLock.Columns[e.ColumnIndex] != null)
            {
                // The log uses column 1 for the function name. For example, changing row 19 gives
                // "FADER - FN KEY changed : ON (Line：19 Cell：2)".
                pLogger.Info(string.Format("{0} changed : {1} (Line：{2} Cell：{3})", dgvAdminLock[1, e.RowIndex].Value.ToString(), dgvAdminLock[e.ColumnIndex, e.RowIndex].Value.ToString(), e.RowIndex.ToString(), e.ColumnIndex.ToString()));
            }

            // Only the MINIMUM OPERATION row triggers the forcing. Changes to other rows,
            // including those made by SetAllOffExceptMinimumOparetion, stop here, so the handler
            // never re-enters itself.
            if (e.RowIndex != (int)enAdminLockList.MINIMUM_OPERATION)
            { 
                return;
            }
            
            // Reads the committed text of the MINIMUM OPERATION row.
            string str = (string)dgvAdminLock.Rows[(int)enAdminLockList.MINIMUM_OPERATION].Cells[(int)enColumnList.SELECTION_ITEM].Value;
            // Switching this row to OFF leaves the other rows as they are. Only ON clears them.
            if (str.Equals(pArySelectionItemArray[(int)SFC_ADMIN_LOCK.ON]))
            {
                // The user can still set other rows back to ON afterwards. ApplySettings clears
                // them again on OK.
                SetAllOffExceptMinimumOparetion();
            }
        }

        /// <summary>
        /// Sets rows 0 through 19 to the text at SFC_ADMIN_LOCK.OFF and leaves the MINIMUM
        /// OPERATION row untouched. Each assignment raises CellValueChanged, which logs the change
        /// and returns at the row check. The grid is changed here, but the setup table is not.
        /// </summary>
        private void SetAllOffExceptMinimumOparetion()
        {
            dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_SYSTEM_MENU].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_STATUS_MENU].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_BANK_SELECT].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_SCENE_STORE].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.TOUCH_PRESET_PRG_SAVE].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_BANK_SELECT].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_BAY_ISOLATE].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_BAY_SWAP].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.ENCODER__1_ASSIGN].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_REV_ASSIGN].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.ENCODER_ENCODER_PANEL].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER_BANK_SELECT].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER_SCENE_STORE].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER_SCENE_PREVIEW].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER_PRESET_PRG_SAVE].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER_BAY_SWAP].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER__1_ASSIGN].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.CENTER_REV_ASSIGN].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.FADER_FADER_ISOLATE].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
            dgvAdminLock.Rows[(int)enAdminLockList.FADER_FN_KEY].Cells[(int)enColumnList.SELECTION_ITEM].Value = pArySelectionItemArray[(int)SFC_ADMIN_LOCK.OFF];
        }

        /// <summary>
        /// A combo cell normally reports its new value only when the edit ends. Committing on the
        /// dirty state makes CellValueChanged run as soon as a selection is made.
        /// </summary>
        private void dgvAdminLock_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Skips commits while SetLoad is filling the grid.
            if (pbChangingCellValueFlag == true)
            {
                return;
            }

            // Only commits while an edit is actually pending, so the commit does not trigger a
            // second pass that commits again.
            if (dgvAdminLock.IsCurrentCellDirty)
            {
                // After the commit, the new text is the cell's Value, which both CellValueChanged
                // and ApplySettings read.
                dgvAdminLock.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        #endregion

    }
}
