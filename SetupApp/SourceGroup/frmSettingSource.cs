/*
 * Edits one of five source-group tables held in SrcConsTbl through a grid. A SourceIdArgs command
 * picks the group, and InitForm then builds the columns for that group and copies its table rows
 * into the pSettingData array. The grid shows one category of that array at a time. Grid edits and
 * category-name edits are copied back into pSettingData as they happen, while resource IDs and
 * link functions are picked in other applications whose ResourceIdArgs reply is written into the
 * last clicked cell. The pbInitFlg field stops that copy-back while the code itself fills the
 * grid, and on OK checkSettingData validates every category before PreserveSettingData replaces
 * the group in SrcConsTbl.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MixingConsole.FrameWork;
using MixingConsole.Controls;
using MixingConsole.Common;
using MixingConsole.Data;
using static MixingConsole.Data.TableData.Setup;

namespace MixingConsole.SetupApp.SourceGroup
{
    /// <summary>
    /// branch003　表示画面　(個別の設定を標準化する場合は、本クラスの修正を行うこと)
    /// </summary>
    public partial class frmSettingSource : SetupAppForm
    {
        /// <summary>
        /// カテゴリ値の構造体
        /// </summary>
        private struct CATEGORY_DATA {
            /// <summary>
            /// One grid row as kept in memory: resource ID, system name, format and link function
            /// as the strings the grid shows (for example "OFF", "ST" or "FU3"), plus the protect
            /// flag as a bool.
            /// </summary>
            public string ResourceID;
            public string SystemName;
            public string Format;
            public string LinkFunction;
            public bool Protect;
        }

        /// <summary>
        /// 設定値の構造体
        /// </summary>
        private struct SETTING_DATA {
            /// <summary>
            /// One category: its label and its rows, the row array sized to the group's row count
            /// by InitForm; pSettingData holds one of these per category.
            /// </summary>
            public string CategoryName;
            public CATEGORY_DATA[] CategoryData;
        }

        /// <summary>
        /// グリッド列幅定数
        /// </summary>
        private enum GRID_COL_WIDTH : int {
            /// <summary>
            /// 番号
            /// </summary>
            NUM = 50,
            /// <summary>
            /// リソースＩＤ
            /// </summary>
            RESOURCE_ID = 130,
            /// <summary>
            /// システム名
            /// </summary>
            SYSTEM_NAME = 180,
            /// <summary>
            /// フォーマット
            /// </summary>
            FORMAT = 100,
            /// <summary>
            /// HA
            /// </summary>
            HA = 50,
            /// <summary>
            /// リンクファンクション
            /// </summary>
            LINK_FUNCTION = 100,
            /// <summary>
            /// プロテクト
            /// </summary>
            PROTECT = 80,
        }

        /// <summary>
        /// グリッド列名定数
        /// </summary>
        const string GRID_COL_NAME_NO = "No.";
        /// <summary>
        /// Each column name here is also that column's header text and DataPropertyName, and the
        /// switch statements in ChangeSettingValue and SaveSettingValue pick their action by it, so
        /// a new or renamed column must be handled there or both loops throw.
        /// </summary>
        const string GRID_COL_NAME_RESOURCE_ID = "RESOURCE ID";
        const string GRID_COL_NAME_SYSTEM_NAME = "SYSTEM NAME";
        const string GRID_COL_NAME_FORMAT = "FORMAT";
        const string GRID_COL_NAME_HA = "HA";
        const string GRID_COL_NAME_LINK_FUNCTION = "LINK FUNCTION";
        const string GRID_COL_NAME_PROTECT = "PROTECT";

        /// <summary>
        /// タイトル名
        /// </summary>
        const string TITLE_NAME_TRANSITION = "SETUP MENU > SOURCE GROUP > ";
        /// <summary>
        /// The group title is appended to TITLE_NAME_TRANSITION to form the window caption, and
        /// GetDisplayTitleName also adds it in brackets to every log and message line.
        /// </summary>
        const string TITLE_NAME_INPUT = "INPUT SOURCE";
        const string TITLE_NAME_OUTPUT = "OUT SOURCE";
        const string TITLE_NAME_MONI = "MONI USER SOURCE";
        const string TITLE_NAME_EXT_INT = "EXT INT SOURCE";
        const string TITLE_NAME_EXT_CONT = "EXT CONT SOURCE";

        /// <summary>
        /// カテゴリー名定数
        /// </summary>
        const string CATEGORY_CMB_BASE_NAME = "CATEGORY";

        /// <summary>
        /// リソースＩＤ/ リンクファンクション設定時の専用文字列
        /// </summary>
        const string SETTING_STRING_TR_LINK = "TR-LINK";
        /// <summary>
        /// Prefixes of the link-function strings: ConvLinkFunctionString writes them and
        /// ConvLinkFunctionValue strips them to parse the number back, while TR-LINK marks resource
        /// IDs that get the HA lookup and the range check.
        /// </summary>
        const string SETTING_STRING_LINK_FUNC_FU = "FU";
        const string SETTING_STRING_LINK_FUNC_REM = "REM";
        const string SETTING_STRING_LINK_FUNC_AVL = "AVL";

        /// <summary>
        /// フォーマットリストの設定値
        /// </summary>
        const string GRID_FORMAT_LIST_OFF = "OFF";
        /// <summary>
        /// The order here is the order of plstFormat and so of the format combo items; item 0,
        /// "OFF", is what createGridItem puts in every new row.
        /// </summary>
        const string GRID_FORMAT_LIST_MONO = "MONO";
        const string GRID_FORMAT_LIST_ST = "ST";
        const string GRID_FORMAT_LIST_5_1 = "5.1";

        /// <summary>
        /// 共通の設定文字列
        /// </summary>
        const string SETTING_STRING_OFF = "OFF";

        /// <summary>
        /// 共通の数値
        /// </summary>
        private const byte LINK_FUNCTION_OFF = 0;
        //リンクファンクション数値範囲
        private enum LINK_FUNC_LIM : byte {
            /// <summary>
            /// Inclusive ranges of the stored link-function byte: 0x01 to 0x10 are FU, 0x11 to 0x30
            /// are REM, 0x31 to 0x60 are AVL, and any other value is shown as OFF.
            /// </summary>
            FU_MIN = 0x01,
            FU_MAX = 0x10,
            REM_MIN = 0x11,
            REM_MAX = 0x30,
            AVL_MIN = 0x31,
            AVL_MAX = 0x60,
        }
        //リンクファンクション変換オフセット
        private enum LINK_FUNC_CONV_OFFSET : int {
            /// <summary>
            /// Subtracted from the stored byte to get the displayed number and added back when
            /// saving: 0x11 (17) minus 16 gives REM1, 0x30 (48) minus 16 gives REM32, and 0x60 (96)
            /// minus 48 gives AVL48.
            /// </summary>
            FU = 0,     //FU1-FU16: FUの値そのまま
            REM = 16,   //REM1-REM32: REMの値は付加のみ
            AVL = 48,   //AVL1-AVL48: AVLの値は付加のみ
        }

        //スクロールバー幅追加値
        private const int SCROLL_BAR_WIDTH_OFFSET = 3;

        /// <summary>
        /// Stored protect byte: OFF is 0 and ON takes the next value, 1; ConvProtectBool throws on
        /// anything else.
        /// </summary>
        private enum LINK_FUNC_PROTECT : byte {
            OFF = 0x00,
            ON
        }

        /// <summary>
        /// グリッド列名定数
        /// </summary>
        private const string HA_COLUMN_NON      = "";
        /// <summary>
        /// Text of the HA cell: the asterisk when updateValue_HARow finds an HA card in the row's
        /// TR-LINK channel range, empty otherwise; the empty string also seeds the one-item lists
        /// of the resource-ID and link-function combos.
        /// </summary>
        private const string HA_COLUMN_ASTER    = "*";

        /// <summary>
        /// 例外メッセージ
        /// </summary>
        private const string EXCP_MSG_SCREEN_ILLEGAL    = "The argument when the screen is called is illegal.";  //画面呼び出し時の引数が不正です。
        /// <summary>
        /// These messages are shown in a message box by the LogOutput overloads when a switch meets
        /// a group, format or protect value it does not handle.
        /// </summary>
        private const string EXCP_MSG_ITEM_ILLEGAL      = "The item is illegal.";
        private const string EXCP_MSG_NO_ROW            = "There is no pertinent row.";                           //該当する行がありません。

        /// <summary>
        /// ０詰め文字
        /// </summary>
        private const char PADDING_CHARACTOR = '\0' ;

        /// <summary>
        /// 内部変数
        /// </summary>
        private Common.stDataGridCell poGridInfo;
        /// <summary>
        /// Items of the format combo column, handed to AddColToCmb by createGridItem for every
        /// group that has a format column.
        /// </summary>
        private String[] plstFormat = { GRID_FORMAT_LIST_OFF, GRID_FORMAT_LIST_MONO, GRID_FORMAT_LIST_ST, GRID_FORMAT_LIST_5_1 };
        /// <summary>
        /// True while the code itself writes the grid or the name box; CellValueChanged and
        /// TextChanged then skip saving into pSettingData, so a half-loaded grid is never copied
        /// back over stored rows.
        /// </summary>
        private bool pbInitFlg = false;
        /// <summary>
        /// Backing store indexed [category][row]. The grid only mirrors the selected category, and
        /// checkSettingData and PreserveSettingData read every category from here rather than from
        /// the grid.
        /// </summary>
        private SETTING_DATA[] pSettingData;
        /// <summary>
        /// Group being edited, set only by OnProcessCommand before InitForm runs; almost every
        /// method switches on it.
        /// </summary>
        private enSourceGroup pSetType;
        /// <summary>
        /// Designer position and size of pnlCategory, kept so InitForm can restore or enlarge the
        /// panel from the same base each time it runs, whichever group was shown before.
        /// </summary>
        private Point ppDefLocation_GridPnl;
        private Size psDefSize_GridPnl;

        /// <summary>
        /// Constructor
        /// </summary>
        public frmSettingSource()
        {
            // Only builds the designer controls; the grid has no columns until a SourceIdArgs
            // command runs InitForm.
            InitializeComponent();
        }

        /// <summary>
        /// Runs before any command arrives, so the panel geometry is captured while it still has
        /// its designer values.
        /// </summary>
        protected override ApplicationResult OnStartup()
        {
            LogOutput( LogLevelConstants.INFO, "frmSettingSource->OnStartup" );

            // Saved here because InitForm later moves and resizes pnlCategory and needs the
            // original values to compute from.
            ppDefLocation_GridPnl = pnlCategory.Location;
            psDefSize_GridPnl = pnlCategory.Size;

            return base.OnStartup();
        }

        /// <summary>
        /// 画面の初期化
        /// </summary>
        /// <returns>処理結果</returns>
        private bool InitForm()
        {
            // Raised first so that the combo and cell events fired while the grid is rebuilt do
            // not save partial data into pSettingData.
            pbInitFlg = true;
            try
            {
                //ログ出力
                LogOutput(LogLevelConstants.DEBUG, "frmSettingSource->InitForm");
                //データリセット
                exGrdList.RowCount = 0;
                exGrdList.ColumnCount = 0;

                //タイトルを表示
                this.Text = TITLE_NAME_TRANSITION + GetDisplayTitleName();

                //カテゴリー数およびリスト件数
                Int32 nCtgCnt = 0;
                Int32 nListCnt = 0;

                //カテゴリー有無
                Int32 nCtgFlg = (Int32)CHK_TRI_FLG.USE ;
                //フォーマット有無
                Int32 nFormatFlg = (Int32)CHK_TRI_FLG.USE ;
                //リンクファンクション有無
                Int32 nLinkFncFlg = (Int32)CHK_TRI_FLG.USE ;
                //プロテクト有無
                Int32 nProtectFlg = (Int32)CHK_TRI_FLG.USE ;
                //HA有無
                Int32 nHAFlg = (Int32)CHK_TRI_FLG.USE ;
                // Per group: INPUT shows every column with 3 categories of 128 rows; OUTPUT drops
                // format, HA, link function and protect, 24 x 128; MONI_USER keeps format only, 8
                // x 128; EXT_INT and EXT_CONT hide the category selector and use one category of
                // 64 and 128 rows.
                switch( pSetType )
                {
                    case enSourceGroup.INPUT:
                        nCtgFlg         = (Int32)CHK_TRI_FLG.USE ;
                        nCtgCnt         = 3;
                        nListCnt        = 128;
                        break;
                    case enSourceGroup.OUTPUT:
                        nCtgFlg         = (Int32)CHK_TRI_FLG.USE ;
                        nFormatFlg      = (Int32)CHK_TRI_FLG.NOT ;
                        nLinkFncFlg     = (Int32)CHK_TRI_FLG.NOT ;
                        nProtectFlg     = (Int32)CHK_TRI_FLG.NOT ;
                        nHAFlg          = (Int32)CHK_TRI_FLG.NOT ;
                        nCtgCnt         = 24;
                        nListCnt        = 128;
                        break;
                    case enSourceGroup.MONI_USER:
                        nCtgFlg         = (Int32)CHK_TRI_FLG.USE ;
                        nLinkFncFlg     = (Int32)CHK_TRI_FLG.NOT ;
                        nProtectFlg     = (Int32)CHK_TRI_FLG.NOT ;
                        nHAFlg          = (Int32)CHK_TRI_FLG.NOT ;
                        nCtgCnt         = 8;
                        nListCnt        = 128;
                        break;
                    case enSourceGroup.EXT_INT:
                        nCtgFlg         = (Int32)CHK_TRI_FLG.NOT ;
                        nLinkFncFlg     = (Int32)CHK_TRI_FLG.NOT ;
                        nProtectFlg     = (Int32)CHK_TRI_FLG.NOT ;
                        nHAFlg          = (Int32)CHK_TRI_FLG.NOT ;
                        nCtgCnt         = 1;
                        nListCnt        = 64;
                        break;
                    case enSourceGroup.EXT_CONT:
                        nCtgFlg         = (Int32)CHK_TRI_FLG.NOT ;
                        nLinkFncFlg     = (Int32)CHK_TRI_FLG.NOT ;
                        nProtectFlg     = (Int32)CHK_TRI_FLG.NOT ;
                        nHAFlg          = (Int32)CHK_TRI_FLG.NOT ;
                        nCtgCnt         = 1;
                        nListCnt        = 128;
                        break;
                    // An unknown group shows a message and throws; the catch below reports it
                    // again and InitForm returns false, which makes OnProcessCommand close the
                    // form.
                    default: LogOutput(LogLevelConstants.ERROR, EXCP_MSG_SCREEN_ILLEGAL, true); throw new Exception("Excetion : illegal");
                }
                // Allocated fresh on every call, so edits made under a previous group are dropped;
                // SetDispData then fills it from SrcConsTbl, or with OFF defaults if reading
                // fails, and its result is not checked, so the form still opens with the defaults.
                pSettingData = new SETTING_DATA[nCtgCnt];
                for (Int32 i = 0; i < pSettingData.Length; i++)
                    pSettingData[i].CategoryData = new CATEGORY_DATA[nListCnt];
                //表示内容の取得
                SetDispData();

                //コンボボックスおよびBoxの内容を変更
                pnlSelCtg.Visible = (Int32)CHK_TRI_FLG.USE==nCtgFlg ? true : false;
                if ((Int32)CHK_TRI_FLG.USE == nCtgFlg)                   //カテゴリありの場合は
                {
                    cmbCategory.Items.Clear();
                    for (Int32 i = 0; i < nCtgCnt; i++)
                    {
                        string strCtg = string.Format("{0}{1}", CATEGORY_CMB_BASE_NAME, i + 1);
                        cmbCategory.Items.Add(strCtg);
                    }
                    // Setting the selection raises SelectedIndexChanged; because pbInitFlg is
                    // already true that handler only runs ChangeSettingValue, which here sets the
                    // category name but finds no grid columns yet, so the rows are loaded by the
                    // explicit ChangeSettingValue call at the end.
                    cmbCategory.SelectedIndex = 0;
                    // Restores the designer placement, undoing the enlargement a previous
                    // category-less group may have applied.
                    pnlCategory.Height = psDefSize_GridPnl.Height;
                    pnlCategory.Location = ppDefLocation_GridPnl;
                }
                else                                        //カテゴリなしの場合は
                {
                    // Without the selector, the grid panel moves up by the selector's height and
                    // grows by the same amount, so its bottom edge stays where it was and the
                    // freed space goes to the grid.
                    pnlCategory.Height = psDefSize_GridPnl.Height + pnlSelCtg.Height;
                    pnlCategory.Location = new System.Drawing.Point( ppDefLocation_GridPnl.X, ppDefLocation_GridPnl.Y - pnlSelCtg.Height );
                }
                //グリッドアイテム作成
                if ( createGridItem(nListCnt, (Int32)CHK_TRI_FLG.USE==nFormatFlg, (Int32)CHK_TRI_FLG.USE==nLinkFncFlg, (Int32)CHK_TRI_FLG.USE==nProtectFlg, (Int32)CHK_TRI_FLG.USE==nHAFlg) != true)
                {
                    // createGridItem has already shown its error; returning false makes
                    // OnProcessCommand close the form.
                    return false;
                }

                //グリッド情報を更新
                if (ChangeSettingValue() != true)
                {
                    // Reached when a row could not be loaded; the error box was already shown by
                    // ChangeSettingValue.
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user, and pbInitFlg is cleared so later user edits are
                // saved again.
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->InitForm", ex, true);
                pbInitFlg = false;
                return false;
            }

            pbInitFlg = false;
            return true;
        }

        /// <summary>
        /// グリッドアイテムの作成
        /// </summary>
        /// <param name="nListCnt">リスト件数</param>
        private bool createGridItem(Int32 nListCnt, bool bFormatFlg, bool bLinkFncFlg, bool bProtectFlg, bool bHAFlg)
        {
            // Columns are appended in display order and named by the GRID_COL_NAME constants: No.
            // as read-only text, resource ID as a read-only combo, system name as editable text,
            // then the optional format, HA, link-function and protect columns.
            try{

                //NO アイテムの作成
                string stName = GRID_COL_NAME_NO;
                AddColToTxt(stName, (int)GRID_COL_WIDTH.NUM, true);

                //リソースＩＤ アイテムの作成
                string[] lstCmb = { HA_COLUMN_NON };             //初期値としてリストを設定ⅰ
                stName = GRID_COL_NAME_RESOURCE_ID;
                // Read-only because the value is picked in another application started from
                // exGrdList_CellClick; the empty item is only a placeholder until
                // ChangeSettingValue replaces the list with the stored ID.
                AddColToCmb(stName, (int)GRID_COL_WIDTH.RESOURCE_ID, lstCmb, true);

                //システム名
                stName = GRID_COL_NAME_SYSTEM_NAME;
                AddColToTxt(stName, (int)GRID_COL_WIDTH.SYSTEM_NAME, false);

                //フォーマット アイテムの作成
                if (bFormatFlg)
                {
                    // Format is the only combo the user edits directly in the grid; its items are
                    // the four plstFormat strings.
                    lstCmb = plstFormat;
                    stName = GRID_COL_NAME_FORMAT;
                    AddColToCmb(stName, (int)GRID_COL_WIDTH.FORMAT, lstCmb, false);
                }

                //HA アイテムの作成
                if (bHAFlg)
                {
                    stName = GRID_COL_NAME_HA;
                    // HA is read-only text, filled only by updateValue_HARow from the IO setup
                    // table.
                    AddColToTxt(stName, (int)GRID_COL_WIDTH.HA, true);
                }

                //リンクファンクション アイテムの作成
                if (bLinkFncFlg)
                {
                    // A new one-item array is built here instead of reusing lstCmb, which at this
                    // point may refer to plstFormat and would give the link-function combo the
                    // format items.
                    lstCmb = new string[] { HA_COLUMN_NON };     //初期値としてリストを設定
                    stName = GRID_COL_NAME_LINK_FUNCTION;
                    AddColToCmb(stName, (int)GRID_COL_WIDTH.LINK_FUNCTION, lstCmb, true);
                }

                //プロテクト アイテムの作成
                if (bProtectFlg)
                {
                    stName = GRID_COL_NAME_PROTECT;
                    // Protect is a check box column, so its cells hold bool values that
                    // SaveSettingValue unboxes directly.
                    AddColToChk(stName, (int)GRID_COL_WIDTH.PROTECT);
                }

                //グリッド幅を修正
                Int32 nTotalWidth = 0;
                // Resizes the form so the columns just fit, since the grid and its panels are
                // anchored on all four sides and follow the form. With all seven INPUT columns the
                // widths add to 690, so against the designer grid width of 590 the form grows by
                // 100 plus the scroll allowance; with OUTPUT's three columns (360) it shrinks by
                // 230 less that allowance.
                for (int i = 0; i < this.exGrdList.Columns.Count; i++)
                    nTotalWidth += this.exGrdList.Columns[i].Width;
                Int32 nFormWidth = this.exGrdList.Width - nTotalWidth;
                // Room for a scroll bar: the system thumb width plus SCROLL_BAR_WIDTH_OFFSET
                // pixels. Because the change is relative to the current grid width, a second
                // InitForm with another group also lands on an exact fit.
                Int32 nScrollWidth = (SystemInformation.HorizontalScrollBarThumbWidth + SCROLL_BAR_WIDTH_OFFSET);
                this.Width = this.Width + nScrollWidth - nFormWidth;

                //No.列およびHA列の色を指定
                this.exGrdList.Columns[GRID_COL_NAME_NO].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
                if (this.exGrdList.Columns.Contains(GRID_COL_NAME_HA)) 
                    this.exGrdList.Columns[GRID_COL_NAME_HA].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;

                //リスト項目作成
                this.exGrdList.RowCountNum = nListCnt;
                for (int i = 0; i < nListCnt; i++)
                {
                    //No 値の設定
                    this.exGrdList.Rows[i].Cells[0].Value = (i + 1).ToString();

                    //フォーマット 値の設定
                    if (bFormatFlg)
                    {
                        DataGridViewComboBoxCell poCmbBox = (DataGridViewComboBoxCell)this.exGrdList.Rows[i].Cells[GRID_COL_NAME_FORMAT];
                        poCmbBox.Value = poCmbBox.Items[0];
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown and reported as false, and InitForm then returns false as
                // well.
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->createGridItem", ex, true);
                return false;
            }
            return true;
        }

        #region チェックボックス項目追加

        /// <summary>
        /// チェックボックスのアイテム作成
        /// </summary>
        /// <param name="stName">列名／ヘッダ名／データプロパティ名(以下のパラメータも同じ)</param>
        /// <param name="nWidth">列幅</param>
        private void AddColToChk(string stName, int nWidth)
        {
            // Name, header and DataPropertyName all take stName, so lookups such as
            // Cells[GRID_COL_NAME_PROTECT] find the column by the constant.
            DataGridViewCheckBoxColumn cell = new DataGridViewCheckBoxColumn();

            cell.DataPropertyName = stName;
            cell.Name = stName;
            cell.HeaderText = stName;
            cell.Width = nWidth;
            this.exGrdList.Columns.Add(cell);
        }
        #endregion

        #region テキスト項目追加
        /// <summary>
        /// テキストボックスのアイテム作成
        /// </summary>
        /// <param name="stName">列名／ヘッダ名／データプロパティ名(以下のパラメータも同じ)</param>
        /// <param name="nWidth">列幅</param>
        /// <param name="bReadOnly">リードオンリー</param>
        private void AddColToTxt(string stName, int nWidth, bool bReadOnly)
        {
            // The custom text column takes MaxInputByte, here 16, the same number the designer
            // gives the category-name box as MaxByteLength.
            ExDataGridViewTextBoxColumn cell = new ExDataGridViewTextBoxColumn();

            cell.DataPropertyName = stName;
            cell.Name = stName;
            cell.HeaderText = stName;
            cell.Width = nWidth;
            cell.ReadOnly = bReadOnly;
            cell.MaxInputByte = 16;
            this.exGrdList.Columns.Add(cell);
        }
        #endregion

        #region コンボボックス項目追加
        /// <summary>
        /// コンボボックスのアイテム作成
        /// </summary>
        /// <param name="stName">列名／ヘッダ名／データプロパティ名(以下のパラメータも同じ)</param>
        /// <param name="nWidth">列幅</param>
        /// <param name="lstCmb">コンボボックスリスト</param>
        /// <param name="bReadOnly">リードオンリー</param>
        private void AddColToCmb(string stName, int nWidth, string[] lstCmb, bool bReadOnly)
        {
            // Flat combo column whose items come from lstCmb; when read-only, it only shows the
            // value the code places in it.
            ExDataGridViewComboBoxColumn cell = new ExDataGridViewComboBoxColumn();

            cell.DataPropertyName = stName;
            cell.Name = stName;
            cell.HeaderText = stName;
            cell.Width = nWidth;
            cell.Items.AddRange(lstCmb);
            cell.ReadOnly = bReadOnly;
            cell.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exGrdList.Columns.Add(cell);
        }
        #endregion

        /// <summary>
        /// グリッドを押下された場合
        /// </summary>
        /// <param name="sender">イベントの送信先</param>
        /// <param name="e">イベント引数</param>
        private void exGrdList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks carry a negative row or column index and are ignored.
            try
            {
                //ヘッダ表示の場合は終わり
                if ((e.RowIndex < 0) || (e.ColumnIndex < 0))
                    return;

                //ログ出力
                string stR = string.Format("frmSettingSource->exGrdList_CellClick：[RowIndex={0}][ColumnIndex={1}]", e.RowIndex, e.ColumnIndex);
                LogOutput(LogLevelConstants.INFO, stR);

                // Remembered so the ResourceIdArgs reply that OnProcessCommand receives later can
                // be written back; the reply goes to whichever cell was clicked last.
                poGridInfo.iCol = e.ColumnIndex;                                                    //どの列か(0オリジン)
                poGridInfo.iRow = e.RowIndex;                                                       //どの行か(0オリジン)

                // Starts the resource-ID application and sends it the cell's current ID together
                // with a caller ID telling which source group is asking.
                if (this.exGrdList.Columns[e.ColumnIndex].Name == GRID_COL_NAME_RESOURCE_ID)	    //リソースID列
                {
                    //ResourceID でタイプ毎の画面を呼ぶ
                    ResourceIdArgs poArg = new ResourceIdArgs();
                    poArg.Name = this.exGrdList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    switch (pSetType)
                    {
                        case enSourceGroup.INPUT:       poArg.CallerId = enInvokeId.RESOURCE_ID_INPUT;   break;
                        case enSourceGroup.OUTPUT:      poArg.CallerId = enInvokeId.RESOURCE_ID_OUTPUT;  break;
                        case enSourceGroup.MONI_USER:   poArg.CallerId = enInvokeId.RESOURCE_ID_MONI;    break;
                        case enSourceGroup.EXT_INT:     poArg.CallerId = enInvokeId.RESOURCE_ID_EXT_IN;  break;
                        case enSourceGroup.EXT_CONT:    poArg.CallerId = enInvokeId.RESOURCE_ID_EXT_CONT;break;
                        default: LogOutput(LogLevelConstants.ERROR, EXCP_MSG_SCREEN_ILLEGAL, true); throw new Exception("Excetion : illegal");
                    }
                    base.Console.SendApplicationStartup(enInvokeId.RESOURCE_ID);
                    base.Console.SendApplicationCommand(enInvokeId.RESOURCE_ID, poArg);
                }
                else if (this.exGrdList.Columns[e.ColumnIndex].Name == GRID_COL_NAME_LINK_FUNCTION)	   //リンクファンクション列
                {
                    // The link-function column opens the SELECT application instead, sent the
                    // current link function with the INPUT caller ID, since only INPUT has this
                    // column.
                    ResourceIdArgs poArg = new ResourceIdArgs();
                    poArg.Name = this.exGrdList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    poArg.CallerId = enInvokeId.RESOURCE_ID_INPUT;
                    base.Console.SendApplicationStartup(enInvokeId.SELECT);
                    base.Console.SendApplicationCommand(enInvokeId.SELECT, poArg);
                }
            }
            catch (Exception ex)
            {
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->exGrdList_CellClick", ex, true);
            }
        }

        /// <summary>
        /// 外部アプリケーションからモデルレスコマンドを受信します。
        /// </summary>
        /// <param name="args">外部アプリケーションからのコマンド内容</param>
        /// <returns>処理結果</returns>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try
            {
                //ログ出力
                LogOutput(LogLevelConstants.INFO, "frmSettingSource->OnProcessCommand");
                // A SourceIdArgs opens the screen for a group; a ResourceIdArgs is the answer from
                // the application opened by exGrdList_CellClick.
                SourceIdArgs poSourceArg = args as SourceIdArgs;
                if (poSourceArg != null)                                                //表示設定の場合
                {
                    // Copies the requested group; an unlisted value leaves pSetType unchanged.
                    switch ( poSourceArg.GroupType )
                    {
                        case enSourceGroup.INPUT:       pSetType = enSourceGroup.INPUT;      break;
                        case enSourceGroup.OUTPUT:      pSetType = enSourceGroup.OUTPUT;     break;
                        case enSourceGroup.MONI_USER:   pSetType = enSourceGroup.MONI_USER;  break;
                        case enSourceGroup.EXT_INT:     pSetType = enSourceGroup.EXT_INT;    break;
                        case enSourceGroup.EXT_CONT:    pSetType = enSourceGroup.EXT_CONT;   break;
                        default:                                                                                        break;
                    }
                    // A failed initialisation closes the form, yet the command is still answered
                    // with SUCCEEDED.
                    if (InitForm() == false)
                        this.Close();
                    return ApplicationResult.SUCCEEDED;
                }
                else
                {
                    ResourceIdArgs resourceArg = args as ResourceIdArgs;			    //SelectResource で返答がHIT(見つかった)場合
                    if (resourceArg != null)
                    {
                        string stRullResoId  = resourceArg.Name;                            //返ってきた値を元に表示値を作成
                        // The combo's list is replaced by the returned value alone before
                        // assigning it, so the value is always one of the cell's items; assigning
                        // raises CellValueChanged, which refreshes HA, saves the rows and narrows
                        // the allowed items.
                        DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)this.exGrdList.Rows[this.poGridInfo.iRow].Cells[this.poGridInfo.iCol];
                        cell.Items.Clear();
                        cell.Items.Add(stRullResoId);
                        cell.Value = stRullResoId;
                        return ApplicationResult.SUCCEEDED;
                    }

                    //その他は終了
                    string strMsg = string.Format("Invalid Argument @ frmSettingSource.OnProcessCommand : {0}", args); 
                    // Any other argument type is only logged and answered with ERROR_NG.
                    LogOutput(LogLevelConstants.ERROR, strMsg);
                }
            }
            catch (Exception ex)
            {
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->OnProcessCommand", ex, true);
                return ApplicationResult.ERROR_NG;
            }
            return ApplicationResult.ERROR_NG;					
        }

        /// <summary>
        /// タブが変更された時
        /// </summary>
        /// <param name="sender">送信されて来た値</param>
        /// <param name="e">送信された値</param>
        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // False means the user picked another category. The flag is raised while the grid
                // is refilled so that the name and cell events do not save the previous category's
                // cells under the newly selected index, and then focus moves to the name box. True
                // means InitForm is running and already holds the flag.
                if (pbInitFlg == false)
                {
                    LogOutput(LogLevelConstants.DEBUG, "frmSettingSource->SelectedIndexChanged : Selection change by initial prosessing");
                    pbInitFlg = true;
                    ChangeSettingValue();
                    pbInitFlg = false;
                    txtCategoryName.Focus();
                }
                else
                {
                    LogOutput(LogLevelConstants.DEBUG, "frmSettingSource->SelectedIndexChanged : Selection change excluding initial prosessing");
                    ChangeSettingValue();
                }
            }
            catch (Exception ex)
            {
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->cmbCategory_SelectedIndexChanged", ex, true);
            }
        }

        /// <summary>
        /// セルの再設定
        /// タブ、画面の変更時に動作する
        /// </summary>
        private bool ChangeSettingValue()
        {
            try
            {
                // Chooses the category to show: the combo selection while the selector is visible
                // (with -1, no selection, reported as false), otherwise category 0, the only one
                // of EXT_INT and EXT_CONT.
                int nCtgIdx;
                //カテゴリーの選択肢があるときは当該肢からカテゴリーIDを取得
                if (pnlSelCtg.Visible == true)
                {
                    nCtgIdx = cmbCategory.SelectedIndex;
                    if (nCtgIdx == -1) 
                        return false;
                }
                else
                    nCtgIdx = 0;

                string stCtgName = pSettingData[nCtgIdx].CategoryName;
                // Setting the text raises TextChanged, which saves the name unless the caller has
                // raised pbInitFlg.
                txtCategoryName.Text = stCtgName;
                int nRow = this.exGrdList.RowCount;
                int nCol = this.exGrdList.ColumnCount;
                // Walks every cell and loads the matching field of pSettingData[nCtgIdx] by column
                // name. No. and HA are skipped; HA is recomputed after both resource ID and
                // format, and the call after the format is the one that sees both new values.
                for (int i = 0; i < nRow; i++)
                {
                    for (int j = 0; j < nCol; j++)
                    {
                        string stCol = this.exGrdList.Columns[j].Name;
                        switch (stCol)
                        {
                            case GRID_COL_NAME_HA:
                                continue;
                            case GRID_COL_NAME_NO:
                                continue;
                            case GRID_COL_NAME_RESOURCE_ID:
                                string stResourceID = pSettingData[nCtgIdx].CategoryData[i].ResourceID;
                                DataGridViewComboBoxCell cellRes = (DataGridViewComboBoxCell)this.exGrdList.Rows[i].Cells[j];
                                // The list is cut down to the stored ID alone, so the assigned
                                // value is always among the cell's items.
                                cellRes.Items.Clear();
                                cellRes.Items.Add(stResourceID);
                                cellRes.Value = stResourceID;
                                updateValue_HARow(j, i);
                                break;
                            case GRID_COL_NAME_SYSTEM_NAME:
                                string stSystemName = pSettingData[nCtgIdx].CategoryData[i].SystemName;
                                DataGridViewTextBoxCell cellTxt = (DataGridViewTextBoxCell)this.exGrdList.Rows[i].Cells[j];
                                cellTxt.Value = stSystemName;
                                break;
                            case GRID_COL_NAME_FORMAT:
                                string stFormat = pSettingData[nCtgIdx].CategoryData[i].Format;
                                DataGridViewComboBoxCell cellFrm = (DataGridViewComboBoxCell)this.exGrdList.Rows[i].Cells[j];
                                // Selects the item whose text equals the stored format, setting
                                // both the custom cell's SelectedIndex and its Value; a format
                                // string not in the list leaves the cell as it was.
                                for ( int k = 0; k < cellFrm.Items.Count; k++ )
                                {
                                    if ( cellFrm.Items[k].ToString() == stFormat )
                                    {
                                        ((ExDataGridViewComboBoxCell)cellFrm).SelectedIndex = k;
                                        cellFrm.Value = stFormat;
                                        break;
                                    }
                                }
                                updateValue_HARow(j, i);
                                break;
                            case GRID_COL_NAME_LINK_FUNCTION:
                                string stLinkFnc = pSettingData[nCtgIdx].CategoryData[i].LinkFunction;
                                DataGridViewComboBoxCell cellLk = (DataGridViewComboBoxCell)this.exGrdList.Rows[i].Cells[j];
                                cellLk.Items.Clear();
                                cellLk.Items.Add(stLinkFnc);
                                cellLk.Value = stLinkFnc;
                                break;
                            case GRID_COL_NAME_PROTECT:
                                // Protect exists only for INPUT, where SetDispData read it with
                                // ConvProtectBool; the other groups store false.
                                bool bProtect = pSettingData[nCtgIdx].CategoryData[i].Protect;
                                DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)this.exGrdList.Rows[i].Cells[j];
                                chk.Value = bProtect;
                                break;
                            // Any column not listed here throws, which ends the whole load with a
                            // message and false.
                            default: LogOutput(LogLevelConstants.ERROR, EXCP_MSG_NO_ROW, true); throw new Exception("Excetion : illegal");
                        }
                    }
                }
                // Repaints the grid once after the bulk update.
                this.exGrdList.Refresh();
            }
            catch (Exception ex)
            {
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->ChangeSettingValue", ex, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 設定値の保存
        /// </summary>
        /// <param name="nChgType">呼出し元区別(0:カテゴリーテキストボックス／1:グリッド)</param>
        private bool SaveSettingValue(int nChgType)
        {
            try
            {
                //タブidを取得
                Int32 nCtgIdx;
                // EXT_INT and EXT_CONT always write category 0 with an empty name. The other
                // groups use the combo index, and only a call from the name box (nChgType 0) takes
                // the name from the text box.
                string stCtgName = string.Empty;
                nCtgIdx = cmbCategory.SelectedIndex;
                if (pSetType == enSourceGroup.EXT_INT || pSetType == enSourceGroup.EXT_CONT)
                {
                    nCtgIdx = 0;
                    stCtgName = "";
                    pSettingData[nCtgIdx].CategoryName = stCtgName;
                }
                else
                { 
                    if (nCtgIdx == -1) return false;
                    if (nChgType == 0)
                    {
                        stCtgName = txtCategoryName.Text;
                        pSettingData[nCtgIdx].CategoryName = stCtgName;
                    }
                }
                //グリッド幅を調べる
                Int32 nRow = this.exGrdList.RowCount;
                Int32 nCol = this.exGrdList.ColumnCount;
                for (int i = 0; i < nRow; i++)
                {
                    for (int j = 0; j < nCol; j++)
                    {
                        string stCol = this.exGrdList.Columns[j].Name;
                        switch (stCol)
                        {
                            case GRID_COL_NAME_HA:
                                continue;
                            case GRID_COL_NAME_NO:
                                continue;
                            case GRID_COL_NAME_RESOURCE_ID:
                                DataGridViewComboBoxCell cellRes = (DataGridViewComboBoxCell)this.exGrdList.Rows[i].Cells[j];
                                string stResourceID = (string)cellRes.Value;
                                // An empty resource ID is replaced by the cell's first item and
                                // written back with pbInitFlg raised, so the assignment does not
                                // run the save branch of CellValueChanged again.
                                if (stResourceID == "") 
                                {
                                    stResourceID = cellRes.Items[0].ToString();
                                    pbInitFlg = true;
                                    cellRes.Value = stResourceID;
                                    pbInitFlg = false;
                                }

                                pSettingData[nCtgIdx].CategoryData[i].ResourceID = stResourceID;
                                break;
                            case GRID_COL_NAME_SYSTEM_NAME:
                                DataGridViewTextBoxCell cellTxt = (DataGridViewTextBoxCell)this.exGrdList.Rows[i].Cells[j];
                                // A null text cell is stored as an empty string.
                                string stSystemName = cellTxt.Value as string ?? string.Empty;
                                pSettingData[nCtgIdx].CategoryData[i].SystemName = stSystemName;
                                break;
                            case GRID_COL_NAME_FORMAT:
                                DataGridViewComboBoxCell cellFrm = (DataGridViewComboBoxCell)this.exGrdList.Rows[i].Cells[j];
                                // Kept as the combo text; ConvFormatValue turns it into the
                                // numeric format only when OK is pressed.
                                string stFormat = (string)cellFrm.Value;
                                pSettingData[nCtgIdx].CategoryData[i].Format = stFormat;
                                break;
                            case GRID_COL_NAME_LINK_FUNCTION:
                                DataGridViewComboBoxCell cellLk = (DataGridViewComboBoxCell)this.exGrdList.Rows[i].Cells[j];
                                string stLinkFnc = (string)cellLk.Value;
                                // An emptied link function is stored as OFF, which
                                // ConvLinkFunctionValue later maps to 0.
                                if (stLinkFnc == "")
                                {
                                    stLinkFnc = SETTING_STRING_OFF;
                                }  
                                pSettingData[nCtgIdx].CategoryData[i].LinkFunction = stLinkFnc;
                                break;
                            case GRID_COL_NAME_PROTECT:
                                DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)this.exGrdList.Rows[i].Cells[j];
                                // Unboxed directly; ChangeSettingValue loads a bool into each
                                // protect cell, and a null would throw here and end the save with
                                // false.
                                bool bProtect = (bool)chk.Value;
                                pSettingData[nCtgIdx].CategoryData[i].Protect = bProtect;
                                break;
                            default: LogOutput(LogLevelConstants.ERROR, EXCP_MSG_NO_ROW, true); throw new Exception("Excetion : illegal");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->SaveSettingValue", ex, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// セルの値が変更された場合
        /// </summary>
        /// <param name="sender">送信されて来た値</param>
        /// <param name="e">送信された値</param>
        private void exGrdList_CellValueChanged(object sender,DataGridViewCellEventArgs e)
        {
            try
            {
                int nCellValue = e.ColumnIndex;         //カラム
                int nRowValue = e.RowIndex;         //行
                //初期処理でなければバインドを変更
                if (pbInitFlg == false)
                {
                    // Only changes made by the user are logged, checked for HA and saved; a null
                    // value is not logged but is still saved.
                    if (this.exGrdList[e.ColumnIndex, e.RowIndex].Value != null)
                    {
                        //ログ出力
                        string stR = string.Format("{0} {1} CellValueChanged ：{2} (Line：{3} Cell：{4})", 
                                                    this.cmbCategory.SelectedItem, this.exGrdList.Columns[e.ColumnIndex].Name, 
                                                    this.exGrdList[e.ColumnIndex, e.RowIndex].Value.ToString(),
                                                    nRowValue, nCellValue);
                        LogOutput(LogLevelConstants.INFO, stR);
                    }

                    //値の変更が起こったのがHA列だったら、それ以外は更新しない
                    if (this.exGrdList.Columns[nCellValue].Name == GRID_COL_NAME_HA) return;

                    //フォーマット／リソースＩＤが設定されて切羽、HA値を更新
                    updateValue_HARow(nCellValue, nRowValue);
                    // Called with 1 so the name is not re-read from the box; HA edits returned
                    // just above because HA is derived from the IO setup, not stored.
                    if (SaveSettingValue(1) == false) return;       //指定値を設定値に保管
                }
                // Runs whether or not pbInitFlg is set, so the allowed-item marks are refreshed
                // also when the code loads values.
                updateLimitSettingItem(nCellValue, nRowValue);          //セルの値が変更された場合、入力可能値を絞込む
            }
            catch (Exception ex)
            {
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->exGrdList_CellValueChanged", ex, true);
            }
            return;
        }

        
        /// <summary>
        /// 入力可能値を絞込む
        /// </summary>
        /// <param name="nColIndex"></param>
        /// <param name="nRowIndex"></param>
        private bool updateLimitSettingItem(int nColIndex, int nRowIndex)
        {
            // Only a change in the resource-ID column narrows choices; other columns return true
            // untouched.
            try{
                //リソースID(選択肢そのもの)が変更された場合
                if (this.exGrdList.Columns[nColIndex].Name == GRID_COL_NAME_RESOURCE_ID)
                {
                    //入力可能値の取得
                    if (pSetType != enSourceGroup.OUTPUT)
                    { 
                        // OUTPUT has no format column, so this block is skipped for it. For the
                        // other groups each format item gets a flag from ChkRecoseSetName saying
                        // whether it fits the new resource ID in this group's resource mode, and
                        // the flags go to the format cell as RecommendedItems.
                        DataGridViewComboBoxCell poFrmCell = (DataGridViewComboBoxCell)this.exGrdList.Rows[nRowIndex].Cells[GRID_COL_NAME_FORMAT];
                        int nFrmCnt = poFrmCell.Items.Count;
                        bool[] pbChkOk = new bool[nFrmCnt];
                        string stRsrc = this.exGrdList.Rows[nRowIndex].Cells[GRID_COL_NAME_RESOURCE_ID].Value.ToString();
                        for (int i = 0; i < nFrmCnt; i++)
                        {
                            pbChkOk[i] = DataUtility.ChkRecoseSetName(stRsrc, poFrmCell.Items[i].ToString(), GetResourceMode()) ;
                        }

                        //フォーマットに入力可能値を指定
                        ((ExDataGridViewComboBoxCell)poFrmCell).RecommendedItems = pbChkOk;
                    }
                    
                    //リソースＩＤの入力可能値を更新
                    ExDataGridViewComboBoxCell poResourceIdCell = (ExDataGridViewComboBoxCell)this.exGrdList.Rows[nRowIndex].Cells[GRID_COL_NAME_RESOURCE_ID];
                    // The resource cell holds one item, its current ID, at index LINK_FUNCTION_OFF
                    // (0). That flag starts true and is cleared when a TR-LINK ID fails
                    // ChkTrSettingRange or any other non-OFF ID fails ChkRecoseMode, the same two
                    // tests checkSettingData applies on OK.
                    Boolean[] pbRsrcOK = new Boolean[poResourceIdCell.Items.Count];
                    pbRsrcOK[LINK_FUNCTION_OFF] = true;
                    string strResource = poResourceIdCell.Value.ToString();
                    if ( strResource.IndexOf(SETTING_STRING_TR_LINK) >= 0 )     //「TR-LINK」を含む場合
                    {
                        if (DataUtility.ChkTrSettingRange(strResource, 1) == false)     //L-CHレンジを超えるような設定となる場合
                            pbRsrcOK[LINK_FUNCTION_OFF] = false;
                    } else if (strResource != SETTING_STRING_OFF)
                    {
                        SrcDataTag data = new SrcDataTag();
                        DataUtility.SetResoceName(ref data, strResource, (Int32)CHK_TRI_FLG.NOT );
                        if(DataUtility.ChkRecoseMode(data, GetResourceMode()) == false){
                            pbRsrcOK[LINK_FUNCTION_OFF] = false;
                        }
                    }
                    poResourceIdCell.RecommendedItems = pbRsrcOK;
                }
            }
            catch (Exception ex)
            {
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->updateLimitSettingItem", ex, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 変更があった場合は、HA列の値を更新する
        /// </summary>
        private bool updateValue_HARow(int nColIndex, int nRowIndex)
        {
            // HA exists only for INPUT; every other group returns true at once.
            try
            {
                //INPUT以外はHA列はなし
                if (pSetType != enSourceGroup.INPUT)
                    return true; 

                // Only resource-ID and format edits can change the HA mark.
                string stColName = this.exGrdList.Columns[nColIndex].Name;
                //値の変更が起こったのがリソースID／フォーマットだったら更新
                if (stColName == GRID_COL_NAME_RESOURCE_ID || stColName == GRID_COL_NAME_FORMAT)
                {
                    //変更された行のリソースIDの値を取り出し
                    string stResourceID = this.exGrdList.Rows[nRowIndex].Cells[GRID_COL_NAME_RESOURCE_ID].Value.ToString();
                    string stFormat     = this.exGrdList.Rows[nRowIndex].Cells[GRID_COL_NAME_FORMAT].Value.ToString(); 
                    // A TR-LINK ID is parsed as TR-LINKn-m: for "TR-LINK2-10" the remainder "2-10"
                    // gives link 2 and zero-based channel 9, and GetIoNoByTrLink turns link 2 into
                    // an IO number, also made zero-based for the oIoSetup array.
                    if (stResourceID.IndexOf(SETTING_STRING_TR_LINK) >= 0)     //「TR-LINK」を含む場合のみ、HAカラムを更新する
                    {
                        // The numeric format value is used as the count of consecutive channels to
                        // inspect, starting at the row's channel.
                        int nRange = ConvFormatValue(stFormat);
                        //本処理を流用するため「TR-LINKn-m」の入力値を「IOn.m」もしくは「ILn.m」に置き換える
                        string stTmp = stResourceID.Replace(SETTING_STRING_TR_LINK, "");         //「TR-LINK」を置き換える
                        string[] stIOCh = stTmp.Split('-');
                        int nIoNo = int.Parse(stIOCh[0]) - 1;                                 //二次元配列管理用に1引いておく
                        int nChNo = int.Parse(stIOCh[1]) - 1;                                 //二次元配列管理用に1引いておく
                        nIoNo = DataUtility.GetIoNoByTrLink(nIoNo + 1) - 1;
                        //レンジ内にHAの入力があるかチェック
                        string tmp = "";
                        for (int i = 0; i < nRange; i++)
                        {
                            // Channel indices above 511 are not read, so a range near that end is
                            // cut short.
                            if (nChNo + i > 511) break;
                            // One HA card anywhere in the range sets the asterisk; otherwise the
                            // cell is set empty.
                            if (DefParamSysTbl.oIoSetupMng.oIoSetup[nIoNo, nChNo + i].byIoCardId == (Byte)IoSetupMngTable.enIO_MODE.HA)
                            {
                                tmp = HA_COLUMN_ASTER;
                                break;
                            }
                        }
                        // Writing the HA cell raises CellValueChanged, whose save branch returns
                        // early for the HA column.
                        this.exGrdList.Rows[nRowIndex].Cells[GRID_COL_NAME_HA].Value = tmp;
                    }
                    else
                        this.exGrdList.Rows[nRowIndex].Cells[GRID_COL_NAME_HA].Value = HA_COLUMN_NON;
                }
            }
            catch (Exception ex)
            {
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->updateValue_HARow", ex, true);
                return false;
            }
            return true;
        }
        /// <summary>
        /// カテゴリー名テキストボックスが変更された場合
        /// </summary>
        /// <param name="sender">送信されて来た値</param>
        /// <param name="e">送信された値</param>
        private void txtCategoryName_TextChanged(object sender, EventArgs e)
        {
            // Saves the typed name into the selected category unless the code itself is setting
            // the text.
            if (pbInitFlg == false)
            {
                //ログ出力
                LogOutput(LogLevelConstants.INFO, "frmSettingSource->txtCategoryName_TextChanged"); //ｺﾝﾎﾞﾎﾞｯｸｽ再設定を知らせるメッセージ
                SaveSettingValue(0);
            }
        }

        /// <summary>
        /// 設定値チェック
        /// </summary>
        /// <returns>チェック結果 TRUE(OK)/FALSE(NG)</returns>
        private bool checkSettingData()
        {
            try
            {
                // Checks every row of every category in pSettingData, not just the one on screen,
                // and stops at the first bad row with a message naming its category and 1-based
                // row.
                int iGridMode = GetResourceMode();
                int nCtg = 0;
                foreach (SETTING_DATA poCtg in this.pSettingData)
                {
                    string stCtgName = "";
                    int iRow = 1;
                    foreach (CATEGORY_DATA poRow in poCtg.CategoryData)
                    {
                        bool bCheck = true;

                        //①リソースID／フォーマットチェックは抽出のみにできるか否かを確認
                        string stResourceId = poRow.ResourceID;
                        string stFormat = poRow.Format;
                        // OUTPUT skips the resource/format match. Every group then gets the range
                        // or mode check, which runs only if the first check passed.
                        if (pSetType != enSourceGroup.OUTPUT)   //OUTPUTはHAユニットを読まないので、ﾁｪｯｸしない
                        {
                            if (!DataUtility.ChkRecoseSetName(stResourceId, stFormat, iGridMode))
                                bCheck = false;
                        }

                        //②リソースIDがレンジに収まっているか否かを確認
                        if (bCheck)
                        {
                            // TR-LINK IDs must fit ChkTrSettingRange; other IDs except OFF must
                            // suit this group's resource mode.
                            if (stResourceId.IndexOf(SETTING_STRING_TR_LINK) >= 0)     //「TR-LINK」を含む場合
                            {
                                if (!DataUtility.ChkTrSettingRange(stResourceId, 1))
                                    bCheck = false;
                            }
                            else if (stResourceId != SETTING_STRING_OFF)
                            {
                                //追加チェック①：リソースＩＤと要求パネルの種別対応
                                SrcDataTag tmpData = new SrcDataTag();
                                DataUtility.SetResoceName(ref tmpData, stResourceId, (Int32)CHK_TRI_FLG.NOT);
                                if (DataUtility.ChkRecoseMode(tmpData, iGridMode) == false)
                                    bCheck = false;
                            }
                        }

                        //③チェックエラー時
                        if (!bCheck)
                        {
                            // The message depends on the group: INPUT and MONI_USER name category,
                            // row and both columns, OUTPUT names only the resource-ID column, and
                            // the EXT groups have no category label.
                            switch(this.pSetType)
                            {
                                case enSourceGroup.INPUT:
                                case enSourceGroup.MONI_USER:
                                    // Category labels come from the combo items (CATEGORY1,
                                    // CATEGORY2, …), whose order matches pSettingData.
                                    stCtgName = this.cmbCategory.Items[nCtg].ToString();
                                    MessageBox.Show(string.Format(Common.Properties.Resources.MSG_ERR_SOURCEGROUP_RESOURCEID_FORMAT_CHECK1, stCtgName, iRow, GRID_COL_NAME_RESOURCE_ID, GRID_COL_NAME_FORMAT));
                                    break;
                                case enSourceGroup.OUTPUT:
                                    stCtgName = this.cmbCategory.Items[nCtg].ToString();
                                    MessageBox.Show(string.Format(Common.Properties.Resources.MSG_ERR_SOURCEGROUP_RESOURCEID_CHECK1.ToString(), stCtgName, iRow, GRID_COL_NAME_RESOURCE_ID));  
                                    break;
                                case enSourceGroup.EXT_INT:
                                case enSourceGroup.EXT_CONT:
                                    MessageBox.Show(string.Format(Common.Properties.Resources.MSG_ERR_SOURCEGROUP_RESOURCEID_FORMAT_CHECK2, iRow, GRID_COL_NAME_RESOURCE_ID, GRID_COL_NAME_FORMAT));
                                    break ;
                                default:
                                    LogOutput(LogLevelConstants.ERROR, EXCP_MSG_SCREEN_ILLEGAL, true); throw new Exception("Excetion : illegal");
                            }
                            return false;
                        }
                        iRow++;
                    }
                    nCtg++;
                }

                // Only for INPUT, and only after every row has passed, CheckIoInputContinuity also
                // runs.
                if (this.pSetType == enSourceGroup.INPUT)
                {
                    if (CheckIoInputContinuity() == false)
                        return false;
                }
            }
            catch (Exception ex)
            {
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->checkSettingData", ex, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// リソースモードの取得
        /// </summary>
        /// <returns>mode</returns>
        private int GetResourceMode()
        {
            // Maps the group to the DataUtility resource mode taken by ChkRecoseSetName and
            // ChkRecoseMode.
            int mode = 0;
            switch (pSetType)
            {
                case enSourceGroup.INPUT: mode = (int)DataUtility.RESORCE_MODE.INPUT; break;
                case enSourceGroup.OUTPUT: mode = (int)DataUtility.RESORCE_MODE.OUTPUT; break;
                case enSourceGroup.MONI_USER: mode = (int)DataUtility.RESORCE_MODE.MONI_USER; break;
                case enSourceGroup.EXT_INT: mode = (int)DataUtility.RESORCE_MODE.EXT_IN; break;
                case enSourceGroup.EXT_CONT: mode = (int)DataUtility.RESORCE_MODE.EXT_CONT; break;
                default: LogOutput(LogLevelConstants.ERROR, EXCP_MSG_SCREEN_ILLEGAL, true); throw new Exception("Excetion : illegal");
            }
            return mode;
        }
        /// <summary>
        /// ダミーデータの設定
        /// </summary>
        private void SetDummyData()
        {
            // Fallback after a failed table read: every category gets an empty name and every row
            // OFF for resource, format and link function, an empty system name and no protect,
            // overwriting whatever SetDispData had already copied.
            int nCtg = pSettingData.Length;
            for (int i = 0; i < nCtg; i++)
            {
                string sCtg = "";
                pSettingData[i].CategoryName = sCtg;
                int nRow = pSettingData[i].CategoryData.Length;
                for (int j = 0; j < nRow; j++)
                {
                    CATEGORY_DATA poData;
                    poData.ResourceID = SETTING_STRING_OFF;
                    poData.SystemName = "";
                    poData.Format = SETTING_STRING_OFF;
                    poData.LinkFunction = SETTING_STRING_OFF;
                    poData.Protect = false;

                    pSettingData[i].CategoryData[j] = poData;
                }
            }
        }
        /// <summary>
        /// データ表示値を作成
        /// </summary>
        /// <returns>処理結果</returns>
        private bool SetDispData()
        {
            try
            {
                // Fills pSettingData from SrcConsTbl, one category at a time, into arrays already
                // sized by InitForm.
                int nCtg = pSettingData.Length;

                //テーブルより各ラベルを取得
                string stLabel = "";
                for (int idxC = 0; idxC < nCtg; idxC++)
                {
                    // Labels come from the table for the three grouped types; the EXT groups have
                    // none.
                    switch (pSetType)
                    {
                        case enSourceGroup.INPUT:       stLabel = SrcConsTbl.GetInputSrcGrpName(idxC);   break;
                        case enSourceGroup.OUTPUT:      stLabel = SrcConsTbl.GetOutputSrcGrpName(idxC);  break;
                        case enSourceGroup.MONI_USER:   stLabel = SrcConsTbl.GetMonitorSrcGrpName(idxC); break;
                        case enSourceGroup.EXT_INT:     stLabel = "";       break;
                        case enSourceGroup.EXT_CONT:     stLabel = "";       break;
                        default: LogOutput(LogLevelConstants.ERROR, EXCP_MSG_SCREEN_ILLEGAL, true); throw new Exception("Excetion : illegal");
                    }
                    //設定値の保存
                    pSettingData[idxC].CategoryName = stLabel;

                    int nPort = pSettingData[idxC].CategoryData.Length;
                    for (int idxP = 0; idxP < nPort; idxP++)
                    {
                        CATEGORY_DATA poData;
                        // INPUT reads all five fields. The other groups take resource ID, system
                        // name and format from the table (OUTPUT's format fixed to MONO) and fix
                        // link function to OFF and protect to false.
                        switch (pSetType)
                        {
                            case enSourceGroup.INPUT:
                                // Each row reads SrcConsTbl at [category, row], so an index beyond
                                // the table's size throws and switches the whole load to dummy
                                // data.
                                poData.ResourceID = DataUtility.GetResoceData((SrcConsTbl.oInputSrcGrp[idxC, idxP]).oResourceId);
                                poData.SystemName = (SrcConsTbl.oInputSrcGrp[idxC, idxP]).oResourceId.GetSystemName();
                                poData.Format = ConvFormatString((SrcConsTbl.oInputSrcGrp[idxC, idxP]).oResourceId.byFoumat);
                                poData.LinkFunction = ConvLinkFunctionString((SrcConsTbl.oInputSrcGrp[idxC, idxP]).byLinkFunc);
                                poData.Protect = ConvProtectBool((SrcConsTbl.oInputSrcGrp[idxC, idxP]).byLinkFuncProt);
                                break;
                            case enSourceGroup.OUTPUT:
                                poData.ResourceID = DataUtility.GetResoceData(SrcConsTbl.oOutputSrcGrp[idxC, idxP]);
                                poData.SystemName = SrcConsTbl.oOutputSrcGrp[idxC, idxP].GetSystemName();
                                poData.Format = GRID_FORMAT_LIST_MONO;      //OUTPUT固定
                                poData.LinkFunction = SETTING_STRING_OFF;   //OUTPUT固定
                                poData.Protect = false;                     //OUTPUT固定
                                break;
                            case enSourceGroup.MONI_USER:
                                poData.ResourceID = DataUtility.GetResoceData(SrcConsTbl.oMonitorSrcGrp[idxC, idxP]);
                                poData.SystemName = SrcConsTbl.oMonitorSrcGrp[idxC, idxP].GetSystemName();
                                poData.Format = ConvFormatString((SrcConsTbl.oMonitorSrcGrp[idxC, idxP]).byFoumat);
                                poData.LinkFunction = SETTING_STRING_OFF;   //MONI固定
                                poData.Protect = false;                     //MONI固定
                                break;
                            case enSourceGroup.EXT_INT:
                                poData.ResourceID = DataUtility.GetResoceData(SrcConsTbl.oSendExtSrcGrp[idxC, idxP]);
                                poData.SystemName = SrcConsTbl.oSendExtSrcGrp[idxC, idxP].GetSystemName();
                                poData.Format = ConvFormatString((SrcConsTbl.oSendExtSrcGrp[idxC, idxP]).byFoumat);
                                poData.Protect = false;                                 //EXT_IN固定
                                poData.LinkFunction = SETTING_STRING_OFF;               //EXT_IN固定
                                break;
                            case enSourceGroup.EXT_CONT:
                                poData.ResourceID = DataUtility.GetResoceData(SrcConsTbl.oSendExtContSrcGrp[idxC, idxP]);
                                poData.SystemName = SrcConsTbl.oSendExtContSrcGrp[idxC, idxP].GetSystemName();
                                poData.Format = ConvFormatString((SrcConsTbl.oSendExtContSrcGrp[idxC, idxP]).byFoumat);
                                poData.LinkFunction = SETTING_STRING_OFF;       //EXT_CONT固定
                                poData.Protect = false;                         //EXT_CONT固定
                                break;
                            default: LogOutput(LogLevelConstants.ERROR, EXCP_MSG_SCREEN_ILLEGAL, true); throw new Exception("Excetion : illegal");
                        }
                        pSettingData[idxC].CategoryData[idxP] = poData;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including an unknown format or protect byte, shows the error and
                // replaces all loaded data through SetDummyData.
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->SetDispData", ex, true);
                SetDummyData();
                return false;
            }
            return true;
        }

        /// <summary>
        /// フォーマット数値を文字列へ変換
        /// </summary>
        /// <param name="byFormat">フォーマット数値</param>
        /// <returns>フォーマット文字列</returns>
        private string ConvFormatString(byte byFormat)
        {
            // Maps the stored format byte to its combo text; an unknown byte shows a message and
            // throws, which SetDispData turns into dummy data.
            string stFormat = SETTING_STRING_OFF;
            switch (byFormat)
            {
                case (byte)SrcDataTag.ENUM_FOMAT.OFF: stFormat = GRID_FORMAT_LIST_OFF; break;
                case (byte)SrcDataTag.ENUM_FOMAT.MONO: stFormat = GRID_FORMAT_LIST_MONO; break;
                case (byte)SrcDataTag.ENUM_FOMAT.ST: stFormat = GRID_FORMAT_LIST_ST; break;
                case (byte)SrcDataTag.ENUM_FOMAT.SURROUND: stFormat = GRID_FORMAT_LIST_5_1; break;
                default: LogOutput(LogLevelConstants.ERROR, EXCP_MSG_ITEM_ILLEGAL, true); throw new Exception("Excetion : illegal");
            }
            return stFormat;
        }

        /// <summary>
        /// リンクファンクション数値を文字列へ変換
        /// </summary>
        /// <param name="byLinkFnc"></param>
        /// <returns></returns>
        private static string ConvLinkFunctionString(byte byLinkFnc)
        {
            // Examples: 0x07 gives "FU7", 0x20 (32) gives "REM16", 0x40 (64) gives "AVL16"; 0 and
            // anything above 0x60 give "OFF".
            string stLinkFnc = "";
            if (((byte)LINK_FUNC_LIM.FU_MIN <= byLinkFnc) && (byLinkFnc <= (byte)LINK_FUNC_LIM.FU_MAX))
            {
                stLinkFnc = string.Format("{0}{1}", SETTING_STRING_LINK_FUNC_FU, (byLinkFnc - (int)LINK_FUNC_CONV_OFFSET.FU));
            }
            else if (((byte)LINK_FUNC_LIM.REM_MIN <= byLinkFnc) && (byLinkFnc <= (byte)LINK_FUNC_LIM.REM_MAX))
            {
                stLinkFnc = string.Format("{0}{1}", SETTING_STRING_LINK_FUNC_REM, (byLinkFnc - (int)LINK_FUNC_CONV_OFFSET.REM));
            }
            else if (((byte)LINK_FUNC_LIM.AVL_MIN <= byLinkFnc) && (byLinkFnc <= (byte)LINK_FUNC_LIM.AVL_MAX))
            {
                stLinkFnc = string.Format("{0}{1}", SETTING_STRING_LINK_FUNC_AVL, (byLinkFnc - (int)LINK_FUNC_CONV_OFFSET.AVL));
            }
            else
            {
                stLinkFnc = SETTING_STRING_OFF;
            }
            return stLinkFnc;
        }

        /// <summary>
        /// プロテクトフラグ数値を真偽値へ変換
        /// </summary>
        /// <param name="byProtect">プロテクトフラグ</param>
        /// <returns>プロテクトフラグ{ON(TRUE)/OFF(FALSE)}</returns>
        private bool ConvProtectBool(byte byProtect)
        {
            // Maps 0 to false and 1 to true; other bytes show a message and throw, which
            // SetDispData turns into dummy data.
            bool bProtect = false;
            switch (byProtect)
            {
                case (byte)LINK_FUNC_PROTECT.OFF: bProtect = false; break;
                case (byte)LINK_FUNC_PROTECT.ON: bProtect = true; break;
                default: LogOutput(LogLevelConstants.ERROR, EXCP_MSG_ITEM_ILLEGAL, true); throw new Exception("Excetion : illegal");
            }
            return bProtect;
        }

        /// <summary>
        /// OKボタン押下時の処理
        /// </summary>
        /// <param name="sender">イベントの送信先</param>
        /// <param name="e">イベント引数</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the wait cursor for the whole save; the finally block restores it on every
                // exit, including the early returns.
                Common.Utiles.WaitCursor(true);
                //ログ出力
                LogOutput(LogLevelConstants.INFO, "frmSettingSource->btnOK_Click");
                // Validation runs first; checkSettingData has already shown the reason, so a
                // failure only logs and keeps the form open.
                if (CheckInput() == false)
                {
                    //ログ出力
                    LogOutput(LogLevelConstants.ERROR, "frmSettingSource->btnOK_Click : Set Value is illegal");
                    return;
                }
                // A failed save keeps the form open too, with an error box.
                if (ApplySettings() != true)                //設定値をメモリへ反映
                {
                    LogOutput(LogLevelConstants.ERROR, "frmSettingSource->btnOK_Click : Reflection failure in memory");
                    McMessageBox.Show(Common.Properties.Resources.MSG_ERR_SOURCEGROUP_SAVE_TO_MEMORY, "Error");
                    return;        
                }
                // Reached only after the group was written into SrcConsTbl.
                this.Close();
            }
            catch (Exception ex)
            {
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->btnOK_Click", ex, true);
            }
            finally
            {
                Common.Utiles.WaitCursor(false);
            }
        }

        /// <summary>
        /// パブリック設定値取得メソッド
        /// </summary>
        /// <returns>設定値取得結果(TRUE／FALSE)：TRUE(正常)／FALSE(エラー)</returns>
        protected override bool ApplySettings()
        {
            //ログ出力
            LogOutput(LogLevelConstants.INFO, "frmSettingSource->btnOK_Click：Set preservation"); //設定値を保存
            // Override of the base class's save step, called by btnOK_Click after CheckInput
            // passes.
            bool bRet = true;

            //表示内容から設定値保存用テーブル作成＆保存処理
            bRet = PreserveSettingData();

            return bRet;
        }
        
        /// <summary>
        /// データの保管(入出力共通)
        /// ①表示内容から設定値保存用テーブルを作成
        /// ②テーブル更新
        /// </summary>
        /// <returns>TRUE：成功／FALSE：失敗</returns>
        private bool PreserveSettingData()
        {
            bool bRet = true;
            try
            {
                // コンボボックスの件数
                int nCtgCnt = (pSetType == enSourceGroup.EXT_INT || pSetType == enSourceGroup.EXT_CONT) ? 0 : cmbCategory.Items.Count;
                // The EXT groups do not use the combo box, so their count is taken as 0. They still
                // have one category, so the count is raised to 1.
                if (nCtgCnt == 0) nCtgCnt = 1; // コンボボックスが0件の場合は1件とする。
                // Row count comes from the grid and equals the per-category row count set in
                // InitForm.
                int nLstCnt = this.exGrdList.Rows.Count;

                //表示内容から設定値保存用テーブルを作成
                SrcConsSetupTbl setupData = new SrcConsSetupTbl();
                // The whole new table is built first and SrcConsTbl is written only after it
                // returns, so a conversion error leaves the live table untouched.
                setupData = ConvSrcConsSetupTblFromDisplayData(nCtgCnt, nLstCnt);

                switch ( pSetType )
                {
                    case enSourceGroup.INPUT:
                        // The loop counts 3, 24 and 8 repeat the category counts set in InitForm
                        // and must change together with them.
                        for (int i = 0; i < 3; i++)
                        { 
                            SrcConsTbl.SetInputSrcGrpName(setupData.GetInputSrcGrpName(i), i, 1);
                        }
                        // The whole group array of the live table is replaced by the new table's
                        // array.
                        SrcConsTbl.oInputSrcGrp = setupData.oInputSrcGrp;
                        break;
                    case enSourceGroup.OUTPUT:
                        for (int i = 0; i < 24; i++)
                        { 
                            SrcConsTbl.SetOutputSrcGrpName(setupData.GetOutputSrcGrpName(i), i, 1);
                        }
                        SrcConsTbl.oOutputSrcGrp = setupData.oOutputSrcGrp;
                        break;
                    case enSourceGroup.MONI_USER:
                        for (int i = 0; i < 8; i++)
                        { 
                            SrcConsTbl.SetMonitorSrcGrpName(setupData.GetMonitorSrcGrpName(i), i, 1);
                        }
                        SrcConsTbl.oMonitorSrcGrp = setupData.oMonitorSrcGrp;
                        break;
                    case enSourceGroup.EXT_INT:
                        SrcConsTbl.oSendExtSrcGrp = setupData.oSendExtSrcGrp;
                        break;
                    case enSourceGroup.EXT_CONT:
                        SrcConsTbl.oSendExtContSrcGrp = setupData.oSendExtContSrcGrp;
                        break;
                    default: LogOutput(LogLevelConstants.ERROR, EXCP_MSG_SCREEN_ILLEGAL, true); throw new Exception("Excetion : illegal");
                }

                bRet = true;
            }
            catch (Exception ex)
            {
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->PreseveSettingData", ex, true);
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// ＳｒｃＣｏｎｓＳｅｔｕｐＴｂｌ型(設定値保持テーブル)を表示内容から設定
        /// </summary>
        /// <param name="nCtgCnt">カテゴリー数</param>
        /// <param name="nLstCnt">リスト件数</param>
        /// <returns>設定値保持テーブル</returns>
        private SrcConsSetupTbl ConvSrcConsSetupTblFromDisplayData(int nCtgCnt, int nLstCnt)
        {
            // Builds a new SrcConsSetupTbl from pSettingData: each category's name first, then one
            // SrcDataTag per row from the resource name, the numeric format and the system name.
            SrcConsSetupTbl setSetting = new SrcConsSetupTbl();
            try
            {
                for (int idxC = 0; idxC < nCtgCnt; idxC++)
                {
                    switch (pSetType)
                    {
                        case enSourceGroup.INPUT:       setSetting.SetInputSrcGrpName(pSettingData[idxC].CategoryName, idxC, 1);   break;
                        case enSourceGroup.OUTPUT:      setSetting.SetOutputSrcGrpName(pSettingData[idxC].CategoryName, idxC, 1);  break;
                        case enSourceGroup.MONI_USER:   setSetting.SetMonitorSrcGrpName(pSettingData[idxC].CategoryName, idxC, 1); break;
                        case enSourceGroup.EXT_INT:     break;
                        case enSourceGroup.EXT_CONT:    break;
                        default: LogOutput(LogLevelConstants.ERROR, EXCP_MSG_SCREEN_ILLEGAL, true); throw new Exception("Excetion : illegal");
                    }
                    for (int idxP = 0; idxP < nLstCnt; idxP++)
                    {
                        InputSrcTag setData = new InputSrcTag();
                        CATEGORY_DATA poData = pSettingData[idxC].CategoryData[idxP];
                        SrcDataTag poSrc = new SrcDataTag();
                        switch (pSetType)
                        {
                            case enSourceGroup.INPUT:
                                DataUtility.SetResoceName(ref poSrc, poData.ResourceID, 1);
                                // INPUT rows also wrap the source in an InputSrcTag together with
                                // the link-function byte and the protect byte.
                                SrcDataTag.SetSrcDataTag(ref poSrc, (SrcDataTag.ENUM_FOMAT)ConvFormatValue(poData.Format), poData.SystemName);
                                InputSrcTag.CopyInputSrcTag(ref setData, poSrc, ConvLinkFunctionValue(poData.LinkFunction), ConvProtectValue(poData.Protect));
                                setSetting.oInputSrcGrp[idxC, idxP] = setData;
                                break;
                            case enSourceGroup.OUTPUT:
                                DataUtility.SetResoceName(ref poSrc, poData.ResourceID, 1);
                                // OUTPUT is always saved as MONO, whatever format string is
                                // stored.
                                SrcDataTag.SetSrcDataTag(ref poSrc, (SrcDataTag.ENUM_FOMAT)ConvFormatValue(GRID_FORMAT_LIST_MONO), poData.SystemName);
                                setSetting.oOutputSrcGrp[idxC, idxP] = poSrc;
                                break;
                            case enSourceGroup.MONI_USER:
                                DataUtility.SetResoceName(ref poSrc, poData.ResourceID, 1);
                                SrcDataTag.SetSrcDataTag(ref poSrc, (SrcDataTag.ENUM_FOMAT)ConvFormatValue(poData.Format), poData.SystemName);
                                setSetting.oMonitorSrcGrp[idxC, idxP] = poSrc;
                                break;
                            case enSourceGroup.EXT_INT:
                                DataUtility.SetResoceName(ref poSrc, poData.ResourceID, 1);
                                SrcDataTag.SetSrcDataTag(ref poSrc, (SrcDataTag.ENUM_FOMAT)ConvFormatValue(poData.Format), poData.SystemName);
                                setSetting.oSendExtSrcGrp[idxC, idxP] = poSrc;
                                break;
                            case enSourceGroup.EXT_CONT:
                                DataUtility.SetResoceName(ref poSrc, poData.ResourceID, 1);
                                SrcDataTag.SetSrcDataTag(ref poSrc, (SrcDataTag.ENUM_FOMAT)ConvFormatValue(poData.Format), poData.SystemName);
                                setSetting.oSendExtContSrcGrp[idxC, idxP] = poSrc;
                                break;
                            default: LogOutput(LogLevelConstants.ERROR, EXCP_MSG_SCREEN_ILLEGAL, true); throw new Exception("Excetion : illegal");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->ConvSrcConsSetupTblFromDisplayData", ex, true);
                // Rethrown after the message so that the catch in PreserveSettingData reports
                // false.
                throw;
            }
            return setSetting;
        }

        /// <summary>
        /// プロテクトフラグを数値へ変換
        /// </summary>
        /// <param name="bProtect">プロテクトフラグ</param>
        /// <returns>プロテクトフラグ数値</returns>
        private static byte ConvProtectValue(bool bProtect)
        {
            // true becomes ON (1) and false becomes OFF (0).
            byte byProtect = (byte)LINK_FUNC_PROTECT.OFF;
            if (bProtect)
            {
                byProtect = (byte)LINK_FUNC_PROTECT.ON;
            }
            else
            {
                byProtect = (byte)LINK_FUNC_PROTECT.OFF;
            }
            return byProtect;
        }

        /// <summary>
        /// リンクファンクション文字列を数値へ変換
        /// </summary>
        /// <param name="sLinkFnc"></param>
        /// <returns></returns>
        private static byte ConvLinkFunctionValue(string sLinkFnc)
        {
            byte byRet;
            // Reverses ConvLinkFunctionString: "REM3" gives 16 + 3 = 19 (0x13) and "AVL48" gives
            // 48 + 48 = 96 (0x60). "OFF" and any string without a known prefix leave nLinkFnc at
            // 0, and text after a prefix that is not a number makes int.Parse throw, failing the
            // whole save.
            int nLinkFnc = 0;
            if (sLinkFnc.IndexOf(SETTING_STRING_LINK_FUNC_FU) != -1)                        //FU1-FU16対応
            {
                sLinkFnc = sLinkFnc.Replace(SETTING_STRING_LINK_FUNC_FU, "");
                nLinkFnc = int.Parse(sLinkFnc);
                nLinkFnc = (int)LINK_FUNC_CONV_OFFSET.FU + nLinkFnc;
            }
            else if (sLinkFnc.IndexOf(SETTING_STRING_LINK_FUNC_REM) != -1)                  //REM1-REM32対応
            {
                sLinkFnc = sLinkFnc.Replace(SETTING_STRING_LINK_FUNC_REM, "");
                nLinkFnc = int.Parse(sLinkFnc);
                nLinkFnc = (int)LINK_FUNC_CONV_OFFSET.REM + nLinkFnc;
            }
            else if (sLinkFnc.IndexOf(SETTING_STRING_LINK_FUNC_AVL) != -1)                  //AVL1-AVL48対応
            {
                sLinkFnc = sLinkFnc.Replace(SETTING_STRING_LINK_FUNC_AVL, "");
                nLinkFnc = int.Parse(sLinkFnc);
                nLinkFnc = (int)LINK_FUNC_CONV_OFFSET.AVL + nLinkFnc;
            }
            else
            {
                byRet = (byte)LINK_FUNCTION_OFF;                           //(設定不可)
            }
            byRet = (byte)nLinkFnc;
            return byRet;
        }

        /// <summary>
        /// フォーマット文字列を数値へ変換
        /// </summary>
        /// <param name="sFormat"></param>
        /// <returns></returns>
        private static byte ConvFormatValue(string sFormat)
        {
            // Unrecognised text, including "OFF", an empty string or null, gives the OFF value.
            byte byRet = (byte)SrcDataTag.ENUM_FOMAT.OFF;
            if (sFormat == GRID_FORMAT_LIST_MONO)
            {
                byRet = (byte)SrcDataTag.ENUM_FOMAT.MONO;
            }
            else if (sFormat == GRID_FORMAT_LIST_ST)
            {
                byRet = (byte)SrcDataTag.ENUM_FOMAT.ST;
            }
            else if (sFormat == GRID_FORMAT_LIST_5_1)
            {
                byRet = (byte)SrcDataTag.ENUM_FOMAT.SURROUND;
            }
            return byRet;
        }

        /// <summary>
        /// この画面が閉じられる前に発生するイベント
        /// </summary>
        /// <param name="sender">イベントの送信先</param>
        /// <param name="e">FormClosingイベント引数</param>
        private void frmSettingSource_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only logs; if even the logging throws, the close is cancelled.
            try
            {
                //ログ出力
                LogOutput(LogLevelConstants.INFO, "frmSettingSource->frmSettingSource_FormClosing");
            }
            catch (Exception ex)
            {
                LogOutput(LogLevelConstants.ERROR, "frmSettingSource->frmSettingSource_FormClosing", ex, true);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// CLOSEボタンが押下された場合の動作
        /// </summary>
        /// <param name="sender">イベント引数</param>
        /// <param name="e">送信先のオブジェクト</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Only logs the click.
            LogOutput(LogLevelConstants.INFO, "frmSettingSource->btnClose_Click");
        }

        /// <summary>
        /// 指定レベルでメッセージをログ出力します（MessageBox付き）
        /// </summary>
        /// <param name="oLv">ログレベル</param>
        /// <param name="sMsg">メッセージ</param>
        /// <param name="bShowMsg">メッセージを表示する場合はTRUE。表示しない場合はFALSE。</param>
        private void LogOutput(LogLevelConstants oLv, string sMsg, bool bShowMsg)
        {
            // With bShowMsg set, the message goes only to a message box and not to the log: DEBUG
            // and INFO as a plain box, WARN, ERROR and FATAL as an error box.
            if (bShowMsg)
            {
                string sTitleName = GetDisplayTitleName();
                string strMsg = string.Format("{0}・・・[{1}]", sMsg, sTitleName);
                switch (oLv)
                {
                    case LogLevelConstants.DEBUG:
                    case LogLevelConstants.INFO: McMessageBox.Show(strMsg); break;
                    case LogLevelConstants.WARN:
                    case LogLevelConstants.ERROR:
                    case LogLevelConstants.FATAL: McMessageBox.Error(strMsg, "Error"); break;
                    default: break;
                }
            }
            else
            {
                // Without bShowMsg it passes on to the overload that writes to the logger.
                LogOutput(oLv, sMsg);
            }
        }

        /// <summary>
        /// 指定レベルでメッセージをログ出力します
        /// </summary>
        /// <param name="oLv">ログレベル</param>
        /// <param name="sMsg">メッセージ</param>
        private void LogOutput(LogLevelConstants oLv, string sMsg)
        {
            // Each entry gets the group title appended in brackets, e.g.
            // "frmSettingSource->InitForm・・・[INPUT SOURCE]".
            string sTitleName = GetDisplayTitleName();
            string strMsg = string.Format("{0}・・・[{1}]", sMsg, sTitleName);
            switch (oLv)
            {
                case LogLevelConstants.DEBUG: Logger.GetInstance().Debug(strMsg);   break;
                case LogLevelConstants.ERROR: Logger.GetInstance().Error(strMsg);   break;
                case LogLevelConstants.FATAL: Logger.GetInstance().Fatal(strMsg);   break;
                case LogLevelConstants.INFO:  Logger.GetInstance().Info(strMsg);    break;
                case LogLevelConstants.WARN:  Logger.GetInstance().Warn(strMsg);    break;
                default: break;
            }
        }

        /// <summary>
        /// 指定レベルでメッセージをログ出力します（MessageBox付き）
        /// </summary>
        /// <param name="oLv">ログレベル</param>
        /// <param name="sMsg">メッセージ</param>
        /// <param name="ex">例外</param>
        /// <param name="bShowMsg">メッセージを表示する場合はTRUE。表示しない場合はFALSE。</param>
        private void LogOutput(LogLevelConstants oLv, string sMsg, Exception ex, bool bShowMsg)
        {
            // Shown as an error box with the exception whatever oLv is; the logger is used only
            // when bShowMsg is false.
            if (bShowMsg)
            {
                string sTitleName = GetDisplayTitleName();
                string strMsg = string.Format("{0}・・・[{1}]", sMsg, sTitleName);
                McMessageBox.Error(strMsg, "Error", ex);
            }
            else
            {
                LogOutput(oLv, sMsg, ex);
            }
        }

        /// <summary>
        /// 指定レベルでメッセージをログ出力します
        /// </summary>
        /// <param name="oLv">ログレベル</param>
        /// <param name="sMsg">メッセージ</param>
        /// <param name="ex">例外</param>
        private void LogOutput(LogLevelConstants oLv, string sMsg, Exception ex)
        {
            // Same as the overload without an exception, but the exception is handed to the logger
            // together with the message.
            string sTitleName = GetDisplayTitleName();
            string strMsg = string.Format("{0}・・・[{1}]", sMsg, sTitleName);
            switch (oLv)
            {
                case LogLevelConstants.DEBUG: Logger.GetInstance().Debug(strMsg, ex);   break;
                case LogLevelConstants.ERROR: Logger.GetInstance().Error(strMsg, ex);   break;
                case LogLevelConstants.FATAL: Logger.GetInstance().Fatal(strMsg, ex);   break;
                case LogLevelConstants.INFO:  Logger.GetInstance().Info(strMsg, ex);    break;
                case LogLevelConstants.WARN:  Logger.GetInstance().Warn(strMsg, ex);    break;
                default: break;
            }
        }

        /// <summary>
        /// タイトル名のゲット
        /// </summary>
        /// <returns>タイトル名</returns>
        private string GetDisplayTitleName()
        {
            string sTitleName;
            // Maps pSetType to the title constant of its group.
            switch (pSetType)
            {
                case enSourceGroup.INPUT:       sTitleName = TITLE_NAME_INPUT;      break;
                case enSourceGroup.OUTPUT:      sTitleName = TITLE_NAME_OUTPUT;     break;
                case enSourceGroup.MONI_USER:   sTitleName = TITLE_NAME_MONI;       break;
                case enSourceGroup.EXT_INT:     sTitleName = TITLE_NAME_EXT_INT;    break;
                case enSourceGroup.EXT_CONT:    sTitleName = TITLE_NAME_EXT_CONT;   break;
                default: LogOutput(LogLevelConstants.ERROR, EXCP_MSG_SCREEN_ILLEGAL, true); sTitleName = null; break;
            }
            return sTitleName;
        }

        /// <summary>
        /// Called by btnOK_Click before ApplySettings; all the checks live in checkSettingData.
        /// </summary>
        protected override bool CheckInput()
        {
            if (checkSettingData() != true)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// IO INPUTの連続性チェック
        /// </summary>
        /// <returns>true:正常 false:異常</returns>
        private bool CheckIoInputContinuity()
        {
            // For each INPUT category and port, a row whose resource ID parses to an IO channel
            // has every channel its format spans checked against the IO setup table.
            for (int iCtg = 0; iCtg < (int)GROUP_NUM.I_GRPMAX; iCtg++)
            {
                for (int iCh = 0; iCh < UIDefine.IO_PORT_MAX; iCh++)
                {
                    CATEGORY_DATA poData = pSettingData[iCtg].CategoryData[iCh];
                    SrcDataTag poSrc = new SrcDataTag();
                    DataUtility.SetResoceName(ref poSrc, poData.ResourceID, (int)CHK_TRI_FLG.USE);
                    // Only IO channel resources are checked; TR-LINK and other resource types
                    // pass.
                    if (poSrc.byResourceType == (byte)SrcDataTag.ENUM_RESORCE_TYPE.IO_CH)
                    {
                        byte byByte = ConvFormatValue(poData.Format);
                        IoChTag iochset = poSrc.stResourceData.oIoCh;

                        // The numeric format value is the number of consecutive channels checked,
                        // starting at shChNo.
                        for (int idxFrm = 0; idxFrm < byByte; idxFrm++)
                        {
                            // Fails when the channel number plus the offset exceeds IO_PORT_MAX
                            // times the HA port count, with a message giving the 1-based category
                            // and row.
                            if ((UIDefine.IO_PORT_MAX * (int)DefSysParamST.enMAX_NUM.HAPORT) < (iochset.shChNo + idxFrm))
                            {
                                McMessageBox.Show(string.Format(Common.Properties.Resources.MSG_ERR_SOURCEGROUP_IOINPUT, (iCtg+1), (iCh+1)), 
                                    "Error");
                                return false;
                            }

                            // 設定されているIO_INPUT値が空状態もしくはＨＡ以外のカードを割り当てた場合は
                            // 連続エラーとする
                            IoSetupDataTag poIoTag = DefParamSysTbl.oIoSetupMng.oIoSetup[iochset.byIoNo - 1,
                                iochset.shChNo - 1 + idxFrm];
                            // byIoNo and shChNo are 1-based, hence the minus 1 when indexing
                            // oIoSetup; a channel that is empty or set to an MY or SLOT card
                            // breaks the run and gives the same message.
                            if ((poIoTag.byIoCardId == (byte)IoSetupMngTable.enIO_MODE.IO_EMP) ||
                                (poIoTag.byIoCardId == (byte)IoSetupMngTable.enIO_MODE.MY) ||
                                (poIoTag.byIoCardId == (byte)IoSetupMngTable.enIO_MODE.SLOT))
                            {
                                McMessageBox.Show(string.Format(Common.Properties.Resources.MSG_ERR_SOURCEGROUP_IOINPUT, (iCtg+1), (iCh+1)), 
                                    "Error");
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

    }
}
