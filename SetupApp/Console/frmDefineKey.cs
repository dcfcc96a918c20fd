/*
 * Runs a setup form that maps each of four touch panels' UPPER and LOWER function keys to a
 * FUNCTION (OFF, TB1/TB2, MONI2–6 or DAW1–4), and sets per-button TB DEST or DAW FUNCTION values
 * for the five buttons under that key. OnStartup builds a 48-row grid and loads it from the shared
 * define-key table, and the CellValueChanged handler re-enables or greys out the five button rows
 * whenever a key's FUNCTION changes. A TB DEST click sends the row's bitmap to another
 * application; OnProcessCommand later writes the returned bitmap back to the row recorded at click
 * time. The OK button runs the duplicate checks before ApplySettings and closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using MixingConsole.Common;
using MixingConsole.Common.Properties;
using MixingConsole.Controls;
using MixingConsole.FrameWork;
using MixingConsole.Data;

namespace MixingConsole.SetupApp.Console
{
    /// <summary>
    /// TouchPanel Button設定画面
    /// </summary>
    public partial class frmDefineKey : SetupAppForm
    {
        #region 定数

        //Gridの列一覧
        private static readonly int COLUMN_PANEL         = 0;               //Panel
        /// <summary>
        /// Column indexes follow the order in which InitializeComponent adds ColumnPanel,
        /// ColumnFunction, ColumnTbDest and ColumnDawFunction to the grid.
        /// </summary>
        private static readonly int COLUMN_FUNCTION      = 1;               //Function
        private static readonly int COLUMN_TB_DEST       = 2;               //Tb Dest
        private static readonly int COLUMN_DAW_FUNCTION  = 3;               //DAW Function

        #endregion

        #region メンバ変数
        //テーブル初期化用
        private static readonly string[] pstFunctionList  = new string[]{ "OFF", "TB1", "TB2", "MONI2", "MONI3", "MONI4", "MONI5", "MONI6", "DAW1", "DAW2", "DAW3", "DAW4" };        //Function一覧
        /// <summary>
        /// Matches the first eight entries of pstFunctionList, so a combo index from 0 to 7 names
        /// the same function whichever list was loaded.
        /// </summary>
        private static readonly string[] pstFunctionList_DAWDisable = new string[] {"OFF", "TB1", "TB2", "MONI2", "MONI3", "MONI4", "MONI5", "MONI6"};
        private static readonly string[] pstTbDest        = new string[]{ "OFF", "ON" };             //Tb Dest一覧
        /// <summary>
        /// A button's DAW combo index is stored in the table as byDetails and read back as an index
        /// into this array, so the order must stay fixed.
        /// </summary>
        private static readonly string[] pstDawFunction   = new string[]{ "OFF", "RETURN TO ZERO", "END", "LOOP", "FAST REWIND", "STOP", "START", "FAST FORWARD", "RECORDING" };      //Daw Fuction一覧

        private static Logger pLogger            = Logger.GetInstance();            //ログ
        /// <summary>
        /// Set only by CellClickTbDest and read by OnProcessCommand, so a TB DEST reply lands on
        /// the most recently clicked TB DEST cell.
        /// </summary>
        private stDataGridCell pGridInfo;             //Gridのカレントセルのアドレス

        private ResourceIdArgs pResourceIdArgs = new ResourceIdArgs();                  //応答メッセージ
        /// <summary>
        /// While true, CellValueChanged and CurrentCellDirtyStateChanged return at once, so the
        /// form's own value writes don't re-run the enable/disable logic.
        /// </summary>
        private bool pbInhibitProcessingEventHandler;                // ユーザ操作以外でのEvent処理禁止
        /// <summary>
        /// Indexed by grid row; only button rows under a TB1/TB2 key get their bitmaps filled, by
        /// ShowTbDest or OnProcessCommand.
        /// </summary>
        private TbPresetTag[] pTbPreset = new TbPresetTag[48];   // TB DEST用
        /// <summary>
        /// Indexed by grid row; false means the TB DEST cell is active, so a click opens the
        /// external TB DEST editor.
        /// </summary>
        private bool[] tbDestReadOnlyTable = new bool[48];
        #endregion

        #region コンストラクタ

        /// <summary>
        /// TouchPanel Button設定画面
        /// </summary>
        public frmDefineKey()
        {
            InitializeComponent();
        }

        #endregion

        #region イベント

        /// <summary>
        /// セルをクリックしたとき
        /// </summary>
        /// <see cref="System.Windows.DataGridView.CellClick"/>
        private void dgvDefineKey_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // 行番号か列番号が-1の場合は処理しない
                if (e.ColumnIndex == -1 || e.RowIndex == -1)
                {
                    return;
                }

                // TB DEST Modeのとき
                if (e.ColumnIndex == COLUMN_TB_DEST)
                {
                    // TB DEST cells stay ReadOnly in the grid, so this flag, not the cell state,
                    // decides whether a click does anything.
                    if (tbDestReadOnlyTable[e.RowIndex] == false)   // 非連動の場合
                    {
                        CellClickTbDest(e.RowIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                pLogger.Error("dgvDefineKey_CellClick() Failed", ex);
            }
        }

        /// <summary>
        /// Records the clicked cell in pGridInfo, then sends a copy of the row's bitmap to SetupApp
        /// with this form's caller id, so the result can come back through OnProcessCommand.
        /// </summary>
        private void CellClickTbDest(int iRowIndex)
        {
            pGridInfo.iRow = iRowIndex;
            pGridInfo.iCol = COLUMN_TB_DEST;
            pResourceIdArgs.byBitMap = pTbPreset[iRowIndex].byTbPresetSel.ToArray();
            pResourceIdArgs.CallerId = enInvokeId.ConsoleResourceEdit;			//コンソール/リソース/編集
            // The startup message goes out before the command carrying the bitmap.
            Console.SendApplicationStartup(enInvokeId.SetupApp);
            Console.SendApplicationCommand(enInvokeId.SetupApp, pResourceIdArgs);
        }

        /// <summary>
        /// DataGridView内の入力が完了したとき
        /// </summary>
        /// <see cref="System.Windows.Forms.DataGridViewControl_CurrentCellDirtyStateChanged"/>
        private void dgvDefineKey_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                // Skips programmatic edits made during startup or while CellValueChanged itself is
                // running.
                if (pbInhibitProcessingEventHandler)
                {
                    return;
                }

                //Functionの列じゃないなら処理はいらない
                if (dgvDefineKey.CurrentCellAddress.X != COLUMN_FUNCTION)
                {
                    return;
                }

                // A header row or an unset current cell gives -1.
                if (dgvDefineKey.CurrentCellAddress.Y == -1)
                {
                    return;
                }

                //Functionの値をコンボボックスで変更したときだけRowが0(=能動)
                if (dgvDefineKey.CurrentCellAddress.Y % 6 != 0)
                {
                    return;
                }

                // Committing right away makes CellValueChanged fire as soon as a combo item is
                // picked, rather than only when the cell loses focus.
                if (dgvDefineKey.IsCurrentCellDirty)
                {
                    //コンボボックスならこれで変更内容をすぐに反映できる
                    dgvDefineKey.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            }
            catch (Exception ex)
            {
                pLogger.Error("dgvDefineKey_CurrentCellDirtyStateChanged() Failed", ex);
            }
        }

        /// <summary>
        /// セル修正
        /// </summary>
        /// <see cref="System.Windows.DataGridView.CellValueChanged"/>
        private void dgvDefineKey_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (pbInhibitProcessingEventHandler)
                {
                    return;
                }

                //Functionの列じゃないなら処理はいらない
                if (e.ColumnIndex != COLUMN_FUNCTION)
                {
                    return;
                }

                //ヘッダーの列番号は-1
                if (e.RowIndex == -1)
                {
                    return;
                }

                //連動している列ならほかの列の処理はしない
                if (e.RowIndex % 6 != 0)
                {
                    return;
                }

                //選択値情報
                var strFunctionName = (string)dgvDefineKey[e.ColumnIndex, e.RowIndex].Value;

                // Set before the Show/Disable calls, which assign many cell values; the finally
                // block clears it even if one of them throws.
                pbInhibitProcessingEventHandler = true;

                //Functionの設定値の並びは画面とテーブル、定数で同じにすること(名前は違っても可)
                //Tbの場合
                if (strFunctionName.StartsWith("TB"))
                {
                    // Only TB1 and TB2 exist in the list, so any TB name other than TB2 is treated
                    // as table index 1.
                    int iIndex = 1;

                    if (strFunctionName.Equals("TB2"))
                    {
                        iIndex = 2;
                    }

                    // The five button rows follow the key row; e.g. a change on row 18 (Panel#2
                    // LOWER) updates rows 19–23.
                    ShowTbDest(iIndex, e.RowIndex + 1);
                    DisableTbDestAndDawFunction(COLUMN_DAW_FUNCTION, e.RowIndex + 1);
                }
                //Dawの場合
                else if (strFunctionName.StartsWith("DAW"))
                {
                    DisableTbDestAndDawFunction(COLUMN_TB_DEST, e.RowIndex + 1);

                    // Converts the name to the table's DAW code; e.g. "DAW3" gives 34, and
                    // ShowDawFunction subtracts 32 to reach the oDawKey row.
                    int iIndex = 32;

                    switch (strFunctionName)
                    {
                        case "DAW1":
                            iIndex = 32;
                            break;
                        case "DAW2":
                            iIndex = 33;
                            break;
                        case "DAW3":
                            iIndex = 34;
                            break;
                        default:
                            iIndex = 35;
                            break;
                    }

                    //DAW Functionを表示
                    ShowDawFunction(iIndex, e.RowIndex + 1);
                }
                else
                {
                    // OFF and MONI2–6 use neither column, so both are greyed out and reset to OFF
                    // on the button rows.
                    DisableTbDestAndDawFunction(COLUMN_TB_DEST, e.RowIndex + 1);
                    DisableTbDestAndDawFunction(COLUMN_DAW_FUNCTION, e.RowIndex + 1);
                }
            }
            catch (Exception ex)
            {
                pLogger.Error("dgvDefineKey_CellEndEdit() Failed", ex);
            }
            finally
            {
                // Restores normal event handling after this handler's own writes, whether they
                // succeeded or threw.
                pbInhibitProcessingEventHandler = false;
            }
        }

        #endregion

        #region ボタン押下

        /// <summary>
        /// OKボタン押下時
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Utiles.WaitCursor(true);
                pLogger.Info("btOK_Click - Strat");

                // Validation runs before ApplySettings, and the form closes only when both return
                // true; on failure it stays open for correction.
                if (!CheckInput())
                {
                    pLogger.Info("btOK_Click Err - END ChkSetting");
                    return;
                }

                if (!ApplySettings())
                {
                    pLogger.Info("btOK_Click Err - END ApplySettings");
                    return;
                }

                pLogger.Info("btOK_Click Success - END");

                this.Close();
            }
            catch (Exception ex)
            {
                pLogger.Error("btnOK_Click() Failed", ex);
            }
            finally
            {
                Utiles.WaitCursor(false);
            }
        }

        /// <summary>
        /// 入力チェックを行う
        /// </summary>
        /// <returns>true:INPUT OK / false:INPUT ERROR</returns>
        protected override bool CheckInput()
        {
            return ChkSetting();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // Resets every key to OFF and greys out all button rows on screen only; nothing is
            // written to the table here.
            this.ShowAllOff();
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// 初期化処理
        /// </summary>
        protected override ApplicationResult OnStartup()
        {
            try
            {
                pLogger.Info("frmTouchPanelButton OnStartup");
                // Suppresses the grid handlers while the grid is built and filled.
                pbInhibitProcessingEventHandler = true;

                this.InitializeDgvDefineKey();
                // Replaces the field's array with 48 newly created entries so every grid row has a
                // preset object to copy into.
                pTbPreset = Utiles.AryNewer<TbPresetTag>.NewArray(48);

                // Must run after InitializeDgvDefineKey and before loading the table, so only rows
                // re-enabled by ShowTbDest end up clickable.
                for (int i = 0; i < tbDestReadOnlyTable.Length; i++)
                {
                    tbDestReadOnlyTable[i] = true;

                }

                this.ShowDataFromDefineKeyInfoTable();

                //DAW Functionを表示しない場合は画面上から消す
                if (Config.DEFINE_KEY_DAW_FUNC == 0)
                {
                    // Hidden rather than removed, so the column indexes above still hold.
                    dgvDefineKey.Columns[COLUMN_DAW_FUNCTION].Visible = false;
                }
                else
                {
                    dgvDefineKey.Columns[COLUMN_DAW_FUNCTION].Visible = true;
                }

                //Focusをいらない所に当てないように明示的にGridにFocusをあてる
                dgvDefineKey.Focus();

                pbInhibitProcessingEventHandler = false;

            }
            catch (Exception ex)
            {
                // On a failed load the user gets a message and startup returns InitializeError
                // without calling the base startup.
                McMessageBox.Error(string.Format(Resources.MSG_ERR_INIT, "DEFINE KEY"), "Error", ex);    //画面表示失敗エラー
                return ApplicationResult.InitializeError;
            }

            return base.OnStartup();
        }

        /// <summary>
        /// 外部操作を受け付けた時の処理
        /// </summary>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try
            {
                // Anything other than ResourceIdArgs is logged and rejected with InitializeError.
                ResourceIdArgs resourceIdArgs = args as ResourceIdArgs;            //受け取ったパラメータを取得

                if (resourceIdArgs == null)
                {
                    Logger.GetInstance().Error("Invalid Argument @ frmIDefineKey.OnProcessCommand : " + args);
                    return ApplicationResult.InitializeError;
                }

                if (resourceIdArgs.byBitMap != null)
                {
                    // Only replies coming back from SetupApp with a bitmap are applied; other
                    // ResourceIdArgs fall through and return Success with no change.
                    if (resourceIdArgs.CallerId == enInvokeId.SetupApp)
                    {
                        pLogger.Info("frmTochPanelButton OnProcessCommand TB DEST NAME:" + resourceIdArgs.Name);
                        // The grid shows only whether any bit is set ("ON"/"OFF"), while the full
                        // bitmap is kept in pTbPreset for that row.
                        dgvDefineKey.Rows[pGridInfo.iRow].Cells[pGridInfo.iCol].Value = GetTbOnOff(resourceIdArgs.byBitMap);
                        pTbPreset[pGridInfo.iRow].byTbPresetSel.SetArray(resourceIdArgs.byBitMap);
                    }
                }
            }
            catch (Exception ex)
            {
                pLogger.Error("Set_TableInfo() Faild", ex);
                return ApplicationResult.InitializeError;
            }
            return ApplicationResult.Success;
        }

        /// <summary>
        /// 画面インスタンスの破棄時の処理
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region 機　能

        /// <summary>
        /// DataGridViewを初期化する
        /// </summary>
        private void InitializeDgvDefineKey()
        {
            //DAW Functionを表示しない場合CFG(SYSTEM.ini)から設定する
            if (Config.DEFINE_KEY_DAW_FUNC == 0)
            {
                // The FUNCTION choices depend on the config flag; the DAW entries are left out
                // when it is 0.
                ColumnFunction.Items.AddRange((object[])pstFunctionList_DAWDisable);     //Functionの設定値を代入
            }
            else
            {
                ColumnFunction.Items.AddRange((object[])pstFunctionList);     //Functionの設定値を代入
            }

            ColumnTbDest.Items.AddRange((object[])pstTbDest);           //Tb Destの設定値を代入
            ColumnDawFunction.Items.AddRange((object[])pstDawFunction); //Daw Functionの設定値を代入
            // 4 panels × 2 keys × 6 rows (one key row and five button rows) gives 48 rows.
            dgvDefineKey.RowCount = 48;

            var iRow = 0;
            string str = "";

            // Key rows fall on every sixth row; e.g. panel 3, LOWER is key row (2×2+1)×6 = 30,
            // with buttons on rows 31–35.
            for (int i = 1; i <= 4; i++)          //Panel1 ~ Panel4
            {
                string strPanel = "Panel#" + Convert.ToString(i) + " - ";

                for (int j = 0; j < 2; j++)       //Upper　～ Lower
                {
                    string strUL = "UPPER ";

                    if (j != 0)
                    {
                        strUL = "LOWER ";
                    }

                    str = strPanel + strUL;

                    //最初の行は連動(値設定)
                    dgvDefineKey[COLUMN_PANEL, iRow].Value = str;
                    dgvDefineKey[COLUMN_FUNCTION, iRow].Value = pstFunctionList[0];
                    dgvDefineKey[COLUMN_FUNCTION, iRow].ReadOnly = false;
                    // Key rows have no TB DEST or DAW value of their own, so these combo cells are
                    // swapped for read-only text cells showing "-".
                    dgvDefineKey[COLUMN_TB_DEST, iRow] = new ExDataGridViewTextBoxCell();
                    dgvDefineKey[COLUMN_TB_DEST, iRow].ReadOnly = true;
                    dgvDefineKey[COLUMN_TB_DEST, iRow].Value = "-";
                    dgvDefineKey[COLUMN_DAW_FUNCTION, iRow] = new ExDataGridViewTextBoxCell();
                    dgvDefineKey[COLUMN_DAW_FUNCTION, iRow].ReadOnly = true;
                    dgvDefineKey[COLUMN_DAW_FUNCTION, iRow].Value = "-";
                    iRow++;

                    //ボタンの行は非連動
                    for (int k = 1; k <= 5; k++)       //Button1 ～ Button5
                    {
                        string strRow = str + "BTN" + Convert.ToString(k);
                        dgvDefineKey[COLUMN_PANEL, iRow].Value = strRow;
                        // Button rows take their function from the key row above, so their
                        // FUNCTION combo becomes a read-only "-" text cell.
                        dgvDefineKey[COLUMN_FUNCTION, iRow] = new ExDataGridViewTextBoxCell();
                        dgvDefineKey[COLUMN_FUNCTION, iRow].ReadOnly = true;
                        dgvDefineKey[COLUMN_FUNCTION, iRow].Value = "-";
                        // Button rows keep the column's combo cells, starting at OFF and read-only
                        // until their key selects TB or DAW.
                        dgvDefineKey[COLUMN_TB_DEST, iRow].Value = pstTbDest[0];
                        dgvDefineKey[COLUMN_TB_DEST, iRow].ReadOnly = true;
                        dgvDefineKey[COLUMN_DAW_FUNCTION, iRow].Value = pstDawFunction[0];
                        dgvDefineKey[COLUMN_DAW_FUNCTION, iRow].ReadOnly = true;
                        iRow++;
                    }
                }
            }

            //DEFAULTはOFF(一部可能なときはOFF行は値ON)
            this.ShowAllOff();

            //Gridを画面いっぱいに表示するように指定
            dgvDefineKey.Dock = DockStyle.Fill;
        }

        //初期値は連動OFFを表示、非連動OFFは非表示(INVIDIBLE)
        private void ShowAllOff()
        {
            // Walks the eight key rows (0, 6, …, 42), setting each to OFF and greying out the five
            // button rows below it in both columns.
            var iRow = 0;

            for (int iPnl = 1; iPnl <= 4; iPnl++)
            {
                for (int iUpLow = 0; iUpLow < 2; iUpLow++)
                {
                    //連動前の値変更のための準備
                    dgvDefineKey[COLUMN_FUNCTION, iRow].Value = pstFunctionList[0];
                    // Key rows keep the combo cell created by the column, so this cast only works
                    // on rows where iRow is a multiple of 6.
                    var cell = (ExDataGridViewComboBoxCell)dgvDefineKey[COLUMN_FUNCTION, iRow];
                    cell.SelectedIndex = 0;

                    // After stepping past the key row, iRow is the first button row; adding 5 then
                    // lands on the next key row.
                    iRow++;

                    //非連動のグリッドを初期化
                    DisableTbDestAndDawFunction(COLUMN_TB_DEST, iRow);
                    DisableTbDestAndDawFunction(COLUMN_DAW_FUNCTION, iRow);

                    iRow = iRow + 5;
                }
            }
        }

        /// <summary>
        /// キー定義テーブルの値をグリッドに設定するメソッド。
        /// </summary>
        private void ShowDataFromDefineKeyInfoTable()
        {
            //Gridの初期行は1つ目のPanelのUpperの連動行
            var iRow = 0;

            // Reads each panel and UPPER/LOWER code from the table and selects the matching
            // FUNCTION, loading the button rows for TB and DAW keys.
            for (int iPanel = 0; iPanel < 4; iPanel++)
            {
                for (int iUpLow = 0; iUpLow < 2; iUpLow++, iRow = iRow + 6)
                {
                    //キー定義管理テーブルに登録されているFunction内容を取り出し、選択されているFunctionを装飾する
                    int iFunctionIndex = MixingConsole.Data.TableData.Setup.DefParamConsTbl.oDefineKeyMngTag.oDefineKeyPanel[iPanel, iUpLow];

                    // Table codes differ from combo indexes: 1–2 are TB1–TB2, 16–20 are
                    // MONI2–MONI6, 32–35 are DAW1–DAW4; any other code shows OFF.
                    switch (iFunctionIndex)
                    {
                        //TB1 or TB2の場合、Tb Destの値を読み込む
                        case 1:
                        case 2:
                            dgvDefineKey[COLUMN_FUNCTION, iRow].Value = pstFunctionList[iFunctionIndex];      //選択したFunctionのマークを入れる
                            var cell = (ExDataGridViewComboBoxCell)dgvDefineKey[COLUMN_FUNCTION, iRow];
                            cell.SelectedIndex = iFunctionIndex;
                            this.ShowTbDest(iFunctionIndex, iRow + 1);
                            break;
                        //MONI2 ~ MONI6 のFunctionの場合、b Destの値はOFFなので値は変えない
                        case 16:
                        case 17:
                        case 18:
                        case 19:
                        case 20:
                            // Maps the code to its combo index; e.g. code 18 gives 18 − 16 + 3 =
                            // 5, which is "MONI4".
                            dgvDefineKey[COLUMN_FUNCTION, iRow].Value = pstFunctionList[iFunctionIndex - 16 + 3];
                            cell = (ExDataGridViewComboBoxCell)dgvDefineKey[COLUMN_FUNCTION, iRow];
                            cell.SelectedIndex = iFunctionIndex - 16 + 3;
                            break;
                        //DAW1 ~4 のFunctionの場合、Daw Functionの値を読み込む
                        case 32:
                        case 33:
                        case 34:
                        case 35:

                            //DAWなしの場合は連動OFFに表示変更
                            if (Config.DEFINE_KEY_DAW_FUNC == 0)
                            {
                                // With DAW disabled, a stored DAW code shows OFF, because the DAW
                                // entries are not in the combo's list.
                                cell = (ExDataGridViewComboBoxCell)dgvDefineKey[COLUMN_FUNCTION, iRow];
                                cell.SelectedIndex = 0;
                                dgvDefineKey[COLUMN_FUNCTION, iRow].Value = pstFunctionList[0];
                            }
                            else
                            {
                                // e.g. code 34 gives 34 − 32 + 8 = 10, which is "DAW3", and the
                                // button rows are loaded from the third oDawKey row.
                                dgvDefineKey[COLUMN_FUNCTION, iRow].Value = pstFunctionList[iFunctionIndex - 32 + 8];
                                cell = (ExDataGridViewComboBoxCell)dgvDefineKey[COLUMN_FUNCTION, iRow];
                                cell.SelectedIndex = iFunctionIndex - 32 + 8;
                                this.ShowDawFunction(iFunctionIndex, iRow + 1);
                            }
                            break;
                        // The button rows keep the greyed OFF state that ShowAllOff set during
                        // grid setup.
                        default:
                            cell = (ExDataGridViewComboBoxCell)dgvDefineKey[COLUMN_FUNCTION, iRow];
                            cell.SelectedIndex = 0;
                            dgvDefineKey[COLUMN_FUNCTION, iRow].Value = pstFunctionList[0];
                            break;
                    }
                }
            }
        }

        /// <summary>指定したTbのテーブルに登録されているTB DEST内容を取り出し、選択されているTB DEST欄を装飾する</summary>
        /// <param name="tbID">表示したいTbID</param>
        /// <param name="buttonStartRowIndex">ボタンの連動行ではない、Pnl1.Btn1行の行番号</param>
        private void ShowTbDest(int tbID, int buttonStartRowIndex)
        {
            //tbID-1 => Tb1:0, Tb2:1
            var iTbId = tbID - 1;
            //連動列だがボタンの位置がちがうためEnable(Disable)からやりなおす
            this.EnableTbDestAndDawFunction(COLUMN_TB_DEST, buttonStartRowIndex);

            // Enabling first resets the five cells to OFF, and this loop then replaces each value
            // with the state read from the table.
            for (int i = 0; i < 5; i++)           //Button1 ~ 5
            {
                // Copies the table entry for this TB and button into the row's preset; the index
                // is not advanced until the value assignment below.
                TbPresetTag.CopyTbPresetTag(ref pTbPreset[buttonStartRowIndex], MixingConsole.Data.TableData.Setup.DefParamConsTbl.oDefineKeyMngTag.oTbKey[iTbId, i]);

                byte[] byArray = pTbPreset[buttonStartRowIndex].byTbPresetSel.ToArray();
                // The post-increment moves to the next button row after the cell is written, so
                // preset i and cell i share a row.
                dgvDefineKey[COLUMN_TB_DEST, buttonStartRowIndex++].Value = GetTbOnOff(byArray);
                byArray = null;
            }
        }

        /// <summary>指定したDawのテーブルに登録されているDAW FUNCTION内容を取り出し、選択されているDAW FUNCTION欄を装飾する</summary>
        /// <param name="dawFunctionID">表示したいDaw FunctionID</param>
        /// <param name="buttonStartRowIndex">ボタンの連動行ではない、Pnl1.Btn1行の行番号</param>
        private void ShowDawFunction(int dawFunctionID, int buttonStartRowIndex)
        {
            // Turns a table code 32–35 into the oDawKey row 0–3.
            var dawIndex = dawFunctionID - 32;
            this.EnableTbDestAndDawFunction(COLUMN_DAW_FUNCTION, buttonStartRowIndex);

            for (int button = 0; button < 5; button++)           //Button1 ~ 5
            {
                // The stored byDetails serves directly as the combo index and as the index into
                // pstDawFunction.
                var iDawFunctionIndex = MixingConsole.Data.TableData.Setup.DefParamConsTbl.oDefineKeyMngTag.oDawKey[dawIndex, button].byDetails;
                var cell = (ExDataGridViewComboBoxCell)dgvDefineKey[COLUMN_DAW_FUNCTION, buttonStartRowIndex];
                // SelectedIndex and Value are both set so the custom combo cell and the displayed
                // text stay in step.
                cell.SelectedIndex = iDawFunctionIndex;
                dgvDefineKey[COLUMN_DAW_FUNCTION, buttonStartRowIndex++].Value = pstDawFunction[iDawFunctionIndex];
            }
        }

        /// <summary>指定したDawのDAW FUNCTION欄の選択内容をテーブルに設定する</summary>
        /// <param name="dawIndex">設定したいDawIndex</param>
        /// <param name="buttonStartRowIndex">ボタンの連動行ではない、Pnl1.Btn1行の行番号</param>
        private void ApplyDawFunction(int dawIndex, int buttonStartRowIndex)
        {
            // Writes back the five button rows under a DAW key, storing each combo index as
            // byDetails with byType 0; e.g. dawIndex 2 from rows 19–23 fills oDawKey[2, 0..4].
            for (int i = 0; i < 5; i++)           //Button1 ~ 5
            {
                var cell = (ExDataGridViewComboBoxCell)dgvDefineKey[COLUMN_DAW_FUNCTION, buttonStartRowIndex];

                // Relies on SelectedIndex being a valid pstDawFunction index, which fits in a
                // byte.
                var dawFuncNo = (byte)cell.SelectedIndex;
                MixingConsole.Data.TableData.Setup.DefParamConsTbl.oDefineKeyMngTag.oDawKey[dawIndex, i].byType    = 0;
                MixingConsole.Data.TableData.Setup.DefParamConsTbl.oDefineKeyMngTag.oDawKey[dawIndex, i].byDetails = dawFuncNo;
                buttonStartRowIndex++;
            }
        }

        /// <summary>指定した列の非連動行をすべて入力禁止にする</summary>
        /// <param name="iColumnIndex">操作したい列</param>
        /// <param name="iStartRowIndex">OFF状態になっている非連動行の先頭行</param>
        private void DisableTbDestAndDawFunction(int iColumnIndex, int iStartRowIndex)
        {
            // Greys out and resets five consecutive button rows of one column, starting at
            // iStartRowIndex.
            for (int i = 0; i < 5; i++)           //Button1 ~ 5
            {
                //現在の状態によりコンボボックスにより項目を選択できないように制御する
                var cell = (ExDataGridViewComboBoxCell)dgvDefineKey[iColumnIndex, iStartRowIndex];

                // Marks every combo item as not recommended, so the custom cell shows none of them
                // as selectable.
                bool[] bList = new bool[cell.Items.Count];

                for (int index = 0; index < cell.Items.Count; index++)
                {
                    bList[index] = false;
                }

                cell.RecommendedItems = bList;

                if (iColumnIndex == COLUMN_TB_DEST)
                {
                    // TB DEST cells are already ReadOnly, so disabling them only clears the click
                    // flag that CellClick checks.
                    tbDestReadOnlyTable[iStartRowIndex] = true;
                }
                else
                {
                    dgvDefineKey[iColumnIndex, iStartRowIndex].ReadOnly = true;
                }

                // pstDawFunction[0] and pstTbDest[0] are both "OFF", so the same reset value suits
                // either column.
                dgvDefineKey[iColumnIndex, iStartRowIndex].Value = pstDawFunction[0];
                cell.SelectedIndex = 0;
                //ReadOnlyを装飾する背景色
                dgvDefineKey[iColumnIndex, iStartRowIndex].Style.BackColor = Const.DISABLE_COLOR;
                dgvDefineKey[iColumnIndex, iStartRowIndex].Style.SelectionBackColor = Const.DISABLE_COLOR;
                iStartRowIndex++;
            }
        }

        /// <summary>指定した列の非連動行をすべて入力可能にする</summary>
        /// <param name="iColumnIndex">操作したい列</param>
        /// <param name="iStartRowIndex">OFF状態になっている非連動行の先頭行</param>
        private void EnableTbDestAndDawFunction(int iColumnIndex, int iStartRowIndex)
        {
            // Mirror of DisableTbDestAndDawFunction: makes the five button rows usable and resets
            // each to OFF before the caller loads stored values.
            for (int i = 0; i < 5; i++)           //Button1 ~ 5
            {
                //現在の状態によりコンボボックスにより項目を選択できないように制御する
                var cell = (ExDataGridViewComboBoxCell)dgvDefineKey[iColumnIndex, iStartRowIndex];

                bool[] bList = new bool[cell.Items.Count];

                for (int index = 0; index < cell.Items.Count; index++)
                {
                    bList[index] = true;
                }

                cell.RecommendedItems = bList;

                if (iColumnIndex == COLUMN_TB_DEST)
                {
                    // TB DEST stays ReadOnly in the grid and is edited through the external
                    // editor, so only the click flag is cleared.
                    tbDestReadOnlyTable[iStartRowIndex] = false;
                }
                else
                {
                    dgvDefineKey[iColumnIndex, iStartRowIndex].ReadOnly = false;
                }

                // Starting from OFF keeps a row that the caller doesn't overwrite from showing a
                // stale value.
                dgvDefineKey[iColumnIndex, iStartRowIndex].Value = pstDawFunction[0];
                cell.SelectedIndex = 0;
                //背景色を入力可能時の色にもどす
                dgvDefineKey[iColumnIndex, iStartRowIndex].Style.BackColor = Const.DISPLAY_NORMALBACK_COLOR;
                dgvDefineKey[iColumnIndex, iStartRowIndex].Style.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                iStartRowIndex++;
            }
        }

        /// <summary>Function名は、BitMap内のOFF or ONを取り出す。</summary>
        /// <returns>"ON":選択あり / "OFF":選択なし</returns>
        private string GetTbOnOff(byte[] byBuff)
        {
            // e.g. a bitmap of {0, 0, 4} has a nonzero byte and gives "ON"; all zeros or an empty
            // array gives "OFF".
            string strFunctionName = "OFF";

            if (ChkTbOnOff(byBuff))
            {
                strFunctionName = "ON";
            }

            return strFunctionName;
        }

        /// <summary>
        /// BitMap内を調べ、選択されているならTrue、されていないならFalseをかえす。
        /// </summary>
        private bool ChkTbOnOff(byte[] byBuff)
        {
            bool bFlag = false;

            // Scans the whole array with no early exit; the result is true if any byte is nonzero.
            for (int i = 0; i < byBuff.Length; ++i)
            {
                if (byBuff[i] != 0)
                {
                    bFlag = true;
                }
            }
            return bFlag;
        }

        /// <summary>
        /// ユーザが入力した値が正しいか判定を行う。
        /// </summary>
        /// <returns></returns>
        private bool ChkSetting()
        {
            // FUNCTION duplicates are checked first, so only one error box is shown even if both
            // checks would fail.
            if (!this.CheckFunction())
            {
                return false;
            }

            if (!this.CheckDawFunction())
            {
                return false;
            }

            // 問題ない場合、trueを返す
            return true;
        }

        /// <summary>
        /// Compares the combo index of each pair of the eight key rows; two keys set to the same
        /// non-OFF function show an error naming both panels and return false.
        /// </summary>
        private bool CheckFunction()
        {
            //Gridの初期行は1つ目のPanelのUpperの連動行
            int iRowStep = 6;
            int iChkIndex = 0;

            // iChkIndex moves 0, 6, …, 42; for each key, iRow2 starts one key row lower, e.g. from
            // row 12 it checks rows 18–42.
            for (int iRow1 = 1; iRow1 <= 8; iRow1++, iChkIndex = iChkIndex + iRowStep)
            {
                //iRow1回繰り返されていないことを確認
                int iRow2 = iChkIndex + iRowStep;
                //設定流行をセレクト
                var cell1 = (ExDataGridViewComboBoxCell)dgvDefineKey[COLUMN_FUNCTION, iChkIndex];
                var iComboBox1 = cell1.SelectedIndex;

                //0OFFはOFFラインなのでチェックしない
                if (iComboBox1 == 0)
                {
                    continue;
                }

                // iRow3 only counts the remaining keys; iRow2 is the grid row actually compared.
                for (int iRow3 = iRow1 + 1; iRow3 <= 8; iRow3++, iRow2 = iRow2 + iRowStep)
                {
                    //設定行をセレクト
                    var cell2 = (ExDataGridViewComboBoxCell)dgvDefineKey[COLUMN_FUNCTION, iRow2];
                    var iComboBox2 = cell2.SelectedIndex;

                    //0OFFはOFFラインなのでチェックしない
                    if (iComboBox2 == 0)
                    {
                        continue;
                    }

                    //比較して設定値が同じならエラー
                    if (iComboBox1 == iComboBox2)
                    {
                        string strSetFunctionName1 = (string)dgvDefineKey[COLUMN_PANEL, iChkIndex].Value;
                        string strSetFunctionName2 = (string)dgvDefineKey[COLUMN_PANEL, iRow2].Value;
                        Utiles.ShowInputErrMsgBox(Resources.MSG_ERR_CONSOLE_DEFINE_KEY_DUPLICATE
                            + string.Format("\n [{0}] : [{1}]", strSetFunctionName1, strSetFunctionName2));
                        return false;
                    }
                }
            }

            return true;
        }
        
        /// <summary>
        /// Checks all 40 button rows in pairs; the same non-OFF DAW FUNCTION on two buttons
        /// anywhere in the grid is reported as a duplicate.
        /// </summary>
        private bool CheckDawFunction()
        {
            for (int baseRowIndex = 0; baseRowIndex < dgvDefineKey.RowCount; baseRowIndex++)
            {
                // Key rows hold a text cell in this column, not a combo, so they are skipped
                // before the cast below.
                if (baseRowIndex % 6 == 0)         // TB DEST連動列は除外する
                {
                    continue;
                }

                var baseCell = (ExDataGridViewComboBoxCell)dgvDefineKey[COLUMN_DAW_FUNCTION, baseRowIndex];
                int iBaseRowIndex = baseCell.SelectedIndex;

                if (iBaseRowIndex == 0)  // OFFラインなのでチェックしない
                {
                    continue;
                }

                // Only later rows are compared, so each pair is tested once; rows greyed out or
                // not under a DAW key sit at index 0 and are skipped.
                for (int currentRowIndex = baseRowIndex + 1; currentRowIndex < dgvDefineKey.RowCount; currentRowIndex++)
                {
                    if (currentRowIndex % 6 == 0)         // TB DEST連動列は除外する
                    {
                        continue;
                    }

                    var currentCell = (ExDataGridViewComboBoxCell)dgvDefineKey[COLUMN_DAW_FUNCTION, currentRowIndex];
                    int iCurrentIndex = currentCell.SelectedIndex;

                    if (iCurrentIndex == 0)   // OFFライなのでチェックしない
                    {
                        continue;
                    }

                    if (iBaseRowIndex != iCurrentIndex)
                    {
                        continue;
                    }

                    string strSetFunctionName1 = (string)dgvDefineKey[COLUMN_PANEL, baseRowIndex].Value;
                    string strSetFunctionName2 = (string)dgvDefineKey[COLUMN_PANEL, currentRowIndex].Value;
                    Utiles.ShowInputErrMsgBox(Resources.MSG_ERR_CONSOLE_DEFINE_KEY_DUPLICATE
                        + string.Format("\n [{0}] : [{1}]", strSetFunctionName1, strSetFunctionName2));
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region 画面レイアウト

        /// <summary>
        /// Disposed in Dispose(bool) when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The 48-row key grid; InitializeComponent connects its CellValueChanged, CellClick and
        /// CurrentCellDirtyStateChanged events to the handlers above.
        /// </summary>
        private MixingConsole.Controls.ExDataGridView dgvDefineKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPanel;
        private MixingConsole.Controls.ExDataGridViewComboBoxColumn ColumnFunction;
        private MixingConsole.Controls.ExDataGridViewComboBoxColumn ColumnTbDest;
        private MixingConsole.Controls.ExDataGridViewComboBoxColumn ColumnDawFunction;

        /// <summary>
        /// 画面部品の初期化
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvDefineKey = new MixingConsole.Controls.ExDataGridView();
            this.ColumnPanel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFunction = new MixingConsole.Controls.ExDataGridViewComboBoxColumn();
            this.ColumnTbDest = new MixingConsole.Controls.ExDataGridViewComboBoxColumn();
            this.ColumnDawFunction = new MixingConsole.Controls.ExDataGridViewComboBoxColumn();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDefineKey)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(3, 6);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(90, 6);
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 591);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(549, 35);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.dgvDefineKey);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(549, 591);
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(372, 0);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(90, 6);
            // 
            // dgvDefineKey
            // 
            this.dgvDefineKey.AllowUserToAddRows = false;
            this.dgvDefineKey.AllowUserToDeleteRows = false;
            this.dgvDefineKey.AllowUserToResizeColumns = false;
            this.dgvDefineKey.AllowUserToResizeRows = false;
            this.dgvDefineKey.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDefineKey.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnPanel,
            this.ColumnFunction,
            this.ColumnTbDest,
            this.ColumnDawFunction});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDefineKey.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvDefineKey.EditingCellBackColor = System.Drawing.Color.Empty;
            this.dgvDefineKey.EditingCellForeColor = System.Drawing.Color.Empty;
            this.dgvDefineKey.Location = new System.Drawing.Point(29, 29);
            this.dgvDefineKey.Margin = new System.Windows.Forms.Padding(20);
            this.dgvDefineKey.MultiSelect = false;
            this.dgvDefineKey.Name = "dgvDefineKey";
            this.dgvDefineKey.RowHeadersVisible = false;
            this.dgvDefineKey.RowTemplate.Height = 21;
            this.dgvDefineKey.SelectedCellsVisible = true;
            this.dgvDefineKey.Size = new System.Drawing.Size(514, 384);
            this.dgvDefineKey.TabIndex = 0;
            this.dgvDefineKey.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDefineKey_CellValueChanged);
            this.dgvDefineKey.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDefineKey_CellClick);
            this.dgvDefineKey.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvDefineKey_CurrentCellDirtyStateChanged);
            // 
            // ColumnPanel
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            this.ColumnPanel.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColumnPanel.HeaderText = "Panel";
            this.ColumnPanel.Name = "ColumnPanel";
            this.ColumnPanel.ReadOnly = true;
            this.ColumnPanel.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnPanel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnPanel.Width = 150;
            // 
            // ColumnFunction
            // 
            this.ColumnFunction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColumnFunction.HeaderText = "FUNCTION";
            this.ColumnFunction.MaxDropDownItems = 12;
            this.ColumnFunction.Name = "ColumnFunction";
            this.ColumnFunction.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnFunction.Width = 120;
            // 
            // ColumnTbDest
            // 
            this.ColumnTbDest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColumnTbDest.HeaderText = "TB DEST";
            this.ColumnTbDest.Name = "ColumnTbDest";
            this.ColumnTbDest.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // ColumnDawFunction
            // 
            this.ColumnDawFunction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColumnDawFunction.HeaderText = "DAW FUNCTION";
            this.ColumnDawFunction.MaxDropDownItems = 24;
            this.ColumnDawFunction.Name = "ColumnDawFunction";
            this.ColumnDawFunction.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnDawFunction.Width = 150;
            // 
            // frmDefineKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(549, 626);
            this.Name = "frmDefineKey";
            this.Text = "SETUP MENU > CONSOLE > DEFINE KEY";
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDefineKey)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
