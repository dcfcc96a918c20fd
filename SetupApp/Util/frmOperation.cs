/*
 * Edits the console's operation and display-mode utility settings through a three-column grid with
 * one row per setting: a fixed number, a name and a drop-down of allowed modes. On startup SetLoad
 * builds the rows from the parallel arrays pAryList and pAryModeCmb, then SetGrid selects each
 * row's entry from the bytes in Data.TableData.Setup.ConfConsTbl.oUtlity, while pbKindChanged
 * keeps those changes out of the log. OK runs ApplySettings, whose CopyUtlityTag turns each
 * selection back into its list index and writes it to the same fields, and the form closes only if
 * that succeeds. Row order, array order and field order must match, because both copy methods walk
 * rows and option lists with paired counters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Common.Properties;
using MixingConsole.Controls;

namespace MixingConsole.SetupApp.Util
{
    public partial class frmOperation : SetupAppForm
    {
        /** ロガーインスタンス */
        private static Logger pLogger = Logger.GetInstance();

        #region DEFINE

        /// <summary>
        /// グリッドリスト
        /// </summary>
        private enum GridList
        {
            /// <summary>FUNC No.</summary>
            FUNC_NO = 0,
            /// <summary>SET UP NAME</summary>
            SET_UP_NAME,
            /// <summary>リスト</summary>
            LIST,
        }

        #endregion

        #region 定数

        /// <summary>リスト内容</summary>
        private string[] pAryList = new String[]
        {
            "PFL - L/R SWITCH OPERATION",
            "PFL SWITCH OPERATION",
            "AFL SWITCH OPERATION",
            "CUT SWITCH OPERATION",
            "CLIP SWITCH OPERATION",
            "FUNC SWITCH FUNCTION",
            "INPUT PANEL - AUX LAYOUT",
            "MONITOR HOLD FUNCTION",
            "ALM POP UP"
        };

        /// <summary>リスト値</summary>
        private string[][] pAryModeCmb = new String[][]
        {
            new String[] { "LR LINK", "LR SPLIT" },
            new String[] { "NON-LOCK", "LOCK", "HYBRID" },
            new String[] { "NON-LOCK", "LOCK", "HYBRID" },
            new String[] { "NORMAL", "OFF FIXED" },
            new String[] { "NORMAL", "OFF FIXED" },
            new String[] { "SPILL" },
            new String[] { "DOWN-COUNT", "UP-COUNT" },
            new String[] { "DISABLE", "ENABLE" },
            new String[] { "OFF", "ON" }
        };

        /// <summary>NT660時表示フラグ</summary>
        private readonly bool[] bAryNT660Flag = new bool[] { false, true, true, true, false, true, true, true, true };
        #endregion

        #region 変数

        /// <summary>値を変更するかどうか</summary>
        bool pbKindChanged = false;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmOperation()
        {
            InitializeComponent();
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// OKボタンクリック
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントオブジェクト</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The wait cursor is switched on inside the try so the finally block turns it off
            // again on the early return and on the exception path too.
            try
            {
                Utiles.WaitCursor(true);
                pLogger.Info("btnOK_Click - Strart");

                // ApplySettings has already shown the error message when it returns false;
                // returning here leaves the form open so the user can retry or cancel.
                if (!ApplySettings())
                {
                    pLogger.Info("btnOK_Click - END ERR ApplySettings");
                    return;
                }

                pLogger.Info("btnOK_Click - END SUCCESS");

                // The form closes only after the table fields have been written.
                this.Close();
            }
            catch (Exception ex)
            {
                // Exceptions are only logged here, and the form stays open.
                pLogger.Error("btnOK_Click() Failed", ex);
            }
            finally
            {
                Utiles.WaitCursor(false);
            }
        }

        #endregion

        #region オーバーライドメソッド

        /// <summary>
        /// 設定値の妥当性を確認します.
        /// 各コントロールから入力された値が妥当であるか確認します.
        /// </summary>
        /// <returns>True:妥当性あり、False:不正な値が混じっている</returns>
        protected override bool CheckInput()
        {
            // No per-cell check is needed, since the only editable cells are drop-downs holding
            // their row's listed modes.
            return true;
        }

        /// <summary>
        /// フォームが閉じられたときの処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントオブジェクト</param>
        private void frmOperation_FormClosed(object sender, FormClosedEventArgs e)
        {
            pLogger.Info("frmOperation FormClosed");
        }

        /// <summary>
        /// 設定値を適用します.
        /// </summary>
        /// <returns>True:新たに適用された, False:更新対象が無い</returns>
        protected override bool ApplySettings()
        {
            // Any exception from CopyUtlityTag is reported with the update error text for this
            // screen and turned into false, which btnOK_Click uses to keep the form open.
            try
            {
                // ユーティリティタグのテーブルをコピーします
                CopyUtlityTag();

                return true;
            }
            catch (Exception ex)
            {
                McMessageBox.Error(string.Format(Resources.MSG_ERR_UPDATE, "OPERATION/DISPLAYMODE"), "Error", ex);
                return false;
            }
        }

        /// <summary>
        /// 起動処理を行います。
        /// </summary>
        /// <returns>戻り値</returns>
        protected override FrameWork.ApplicationResult OnStartup()
        {
            // A failure while building or filling the grid, such as a stored byte past the end of
            // its row's option list in SetGrid, is shown as an initialisation error and the form
            // reports Failed without running the base startup.
            try
            {
                pLogger.Info("frmOperation OnStartup");
                
                this.SetLoad();

                exGrdList.Focus();
            }
            catch (Exception ex)
            {
                McMessageBox.Error(string.Format(Resources.MSG_ERR_INIT,"OPERATION/DISPLAYMODE"), "Error", ex);
                return FrameWork.ApplicationResult.Failed;
            }

            // The base startup runs only once the grid is populated.
            return base.OnStartup();
        }
        #endregion

        #region グリッド 操作

        /// <summary>
        ///  グリッド読込み(初期状態)
        /// </summary>
        private void SetGridLoad()
        {


            // 「fncNo」列を追加
            ExDataGridViewTextBoxColumn tbx = new ExDataGridViewTextBoxColumn();

            // Columns are added in the order of the GridList values, so FUNC_NO, SET_UP_NAME and
            // LIST can be used directly as column indices.
            tbx.DataPropertyName = "FUNC No";//バインドするデータメンバ名	
            tbx.Name = "FUNC No";//列の名前
            tbx.HeaderText = "FUNC No";
            tbx.Width = 100;
            tbx.MaxInputByte = tbx.MaxInputLength;

            this.exGrdList.Columns.Add(tbx);

            // 「fncSetUpName」列を追加
            tbx = new ExDataGridViewTextBoxColumn();
            tbx.DataPropertyName = "SET UP NAME";//バインドするデータメンバ名	
            tbx.Name = "SET UP NAME";//列の名前
            tbx.HeaderText = "SET UP NAME";
            tbx.Width = 200;
            tbx.MaxInputByte = tbx.MaxInputLength;

            this.exGrdList.Columns.Add(tbx);

            // 「comList」列を追加
            DataGridViewComboBoxColumn cmb = new DataGridViewComboBoxColumn();
            cmb.DataPropertyName = "";//バインドするデータメンバ名	
            cmb.Name = "";//列の名前
            cmb.HeaderText = "";
            cmb.Width = 110;
            cmb.FlatStyle = FlatStyle.Flat;

            cmb.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;

            this.exGrdList.Columns.Add(cmb);

            // Only the LIST column stays editable; number and name are display-only.
            exGrdList.Columns[(int)GridList.FUNC_NO].ReadOnly = true;
            exGrdList.Columns[(int)GridList.SET_UP_NAME].ReadOnly = true;

            // One row per entry of pAryList, nine in all; pAryModeCmb has the same length and
            // order, which the loop below relies on.
            int iCnt = pAryList.Length;
            int nRtn = 0;

            // The panel is given the grid's designer height of 212 and the grid is docked to fill
            // it.
            panel1.Size = new Size(panel1.Width, 212);
            exGrdList.Dock = DockStyle.Fill;


            //行列数を指定。
            DataGridViewRow[] DgRow = new DataGridViewRow[iCnt];
            // Rows are created empty and added in one AddRange call; their cells take the column
            // types, so the third cell of each row is a combo box cell.
            for (int i = 0; i < iCnt; i++)
            {
                DgRow[i] = new DataGridViewRow();
            }
            this.exGrdList.Rows.AddRange(DgRow);
            nRtn = 0;

            // row always equals i, since both start at 0 and advance once per pass.
            int row = 0;

            for (int i = 0; i < pAryList.Length; i++)
            {
                
                
                // FUNC No.セット
                if (row == 0 || row == 4)
                {
                    // Numbers are shown 1-based: rows 0 and 4 read "1 (Only NT880)" and "5 (Only
                    // NT880)", and row 8 below reads "9 (Only NT660)".
                    exGrdList.Rows[row].Cells[(int)GridList.FUNC_NO].Value = (row + 1).ToString() + " (Only NT880)";
                }
                else if (row == 8)
                {
                    exGrdList.Rows[row].Cells[(int)GridList.FUNC_NO].Value = (row + 1).ToString() + " (Only NT660)";
                }
                else
                {
                    exGrdList.Rows[row].Cells[(int)GridList.FUNC_NO].Value = (row + 1).ToString();
                }

                // パラメータ名セット
                exGrdList.Rows[row].Cells[(int)GridList.SET_UP_NAME].Value = pAryList[i].ToString();

                // リストセット
                DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)exGrdList.Rows[row].Cells[(int)GridList.LIST];
                // Each combo cell gets only its own row's options; row 1, for example, gets
                // NON-LOCK, LOCK and HYBRID.
                cb.Items.AddRange(pAryModeCmb[i]);
                // The first option is a starting selection that SetGrid replaces with the stored
                // value right after.
                cb.Value = cb.Items[0];
                row++;
            }
            
        }

        /// <summary>
        /// ユーティリティタグのテーブルをコピーします
        /// </summary>
        private void CopyUtlityTag()
        {
            // iRow and iidx advance together, so the n-th grid row is read with the n-th option
            // list and written to the n-th field below.
            int iRow = 0; 
            int iidx = 0;
            byte bVal;

            // PFL-L/R SWITCH OPERATION
            bVal = (byte)Array.IndexOf(this.pAryModeCmb[iidx++], this.exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value);
            // The stored PFL L/R mode is the inverse of the list index: LR LINK (index 0) is
            // stored as 1 and LR SPLIT (index 1) as 0; SetGrid applies the same XOR to read it
            // back.
            bVal ^= 1;

            Data.TableData.Setup.ConfConsTbl.oUtlity.byPflSwMode = bVal;

            // PFL SWITCH OPERATION
            Data.TableData.Setup.ConfConsTbl.oUtlity.byPflSw = (byte)Array.IndexOf(this.pAryModeCmb[iidx++], this.exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value);

            // AFL SWITCH OPERATION
            Data.TableData.Setup.ConfConsTbl.oUtlity.byAflSw = (byte)Array.IndexOf(this.pAryModeCmb[iidx++], this.exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value);

            // CUT SWITCH OPERATION
            Data.TableData.Setup.ConfConsTbl.oUtlity.byCutSw = (byte)Array.IndexOf(this.pAryModeCmb[iidx++], this.exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value);

            // CLIP SWITCH OPERATION
            Data.TableData.Setup.ConfConsTbl.oUtlity.byClipSw = (byte)Array.IndexOf(this.pAryModeCmb[iidx++], this.exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value);

            // FUNC SWITCH FUNCTION
            int Value = 0;
            // The function switch field is stored one above the list index, so SPILL, index 0, is
            // written as 1.
            Value = Array.IndexOf(this.pAryModeCmb[iidx++], this.exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value) + 1;

            Data.TableData.Setup.ConfConsTbl.oUtlity.byFunctionSw = (byte)Value;

            // INPUT PANEL-AUX LAYOUT
            Data.TableData.Setup.ConfConsTbl.oUtlity.byAux = (byte)Array.IndexOf(this.pAryModeCmb[iidx++], this.exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value);

            // MONITOR HOLD FUNCTION
            Data.TableData.Setup.ConfConsTbl.oUtlity.byMoniHold = (byte)Array.IndexOf(this.pAryModeCmb[iidx++], this.exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value);

            // ALM POP UP
            Data.TableData.Setup.ConfConsTbl.oUtlity.byAlmPopUp = (byte)Array.IndexOf(this.pAryModeCmb[iidx++], this.exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value);
        }

        /// <summary>
        /// 表示値を設定する
        /// </summary>
        private void SetLoad()
        {
            // Raised while the grid is built and filled so that exGrdList_CellValueChanged skips
            // these programmatic value changes and logs only user edits.
            this.pbKindChanged = true;
            this.SetGridLoad();
            // SetGrid needs the rows and combo items that SetGridLoad creates, so these two calls
            // must run in this order.
            this.SetGrid();

            this.pbKindChanged = false;
        }

        /// <summary>
        /// 現在値を表示します。
        /// </summary>
        private void SetGrid()
        {
            // 初期リストを表示します
            int Value = 0;

            // Each stored byte is used directly as an index into its row's option list; a value
            // past the end throws, which OnStartup turns into a startup error.
            int iRow = 0;
            int iidx = 0;

            // PFL-L/R SWITCH OPERATION
            Value = Data.TableData.Setup.ConfConsTbl.oUtlity.byPflSwMode;
            // A stored 0 becomes index 1, so the row shows LR SPLIT; a stored 1 shows LR LINK.
            Value ^= 1;
            exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value = this.pAryModeCmb[iidx++][Value];

            // PFL SWITCH OPERATION
            exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value = this.pAryModeCmb[iidx++][Data.TableData.Setup.ConfConsTbl.oUtlity.byPflSw];

            // AFL SWITCH OPERATION
            exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value = this.pAryModeCmb[iidx++][Data.TableData.Setup.ConfConsTbl.oUtlity.byAflSw];

            // CUT SWITCH OPERATION
            exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value = this.pAryModeCmb[iidx++][Data.TableData.Setup.ConfConsTbl.oUtlity.byCutSw];

            // CLIP SWITCH OPERATION
            exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value = this.pAryModeCmb[iidx++][Data.TableData.Setup.ConfConsTbl.oUtlity.byClipSw];

            // FUNC SWITCH FUNCTION
            Value = 0;
            Value = Data.TableData.Setup.ConfConsTbl.oUtlity.byFunctionSw > 0 ? 0 : 0;

            exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value = this.pAryModeCmb[iidx++][Value];

            // INPUT PANEL-AUX LAYOUT
            exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value = this.pAryModeCmb[iidx++][Data.TableData.Setup.ConfConsTbl.oUtlity.byAux];

            // MONITOR HOLD FUNCTION
            exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value = this.pAryModeCmb[iidx++][Data.TableData.Setup.ConfConsTbl.oUtlity.byMoniHold];

            // ALM POP UP
            exGrdList.Rows[iRow++].Cells[(int)GridList.LIST].Value = this.pAryModeCmb[iidx++][Data.TableData.Setup.ConfConsTbl.oUtlity.byAlmPopUp];
        }

        /// <summary>
        /// グリッドのセル値が変更されたときの処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントオブジェクト</param>
        private void exGrdList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // 初期表示の場合は取らない
            if (this.pbKindChanged)
            {
                // Skips the changes made while SetLoad fills the grid.
                return;
            }

            /// イベントの例外を防ぐ
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
            {
                // A row or column index of -1 means a header cell, which has no value to log.
                return;
            }

            if (this.exGrdList.Columns[e.ColumnIndex] != null)
            {
                // Logs the setting's name, the newly selected mode, and the row and column indexes
                // of the edited cell.
                pLogger.Info(string.Format("{0} changed : {1} (Line：{2} Cell：{3})",
                    this.exGrdList[(int)GridList.SET_UP_NAME, e.RowIndex].Value.ToString(), this.exGrdList[e.ColumnIndex, e.RowIndex].Value.ToString(), e.RowIndex.ToString(), e.ColumnIndex.ToString()));
            }
        }
        #endregion
    }
}
