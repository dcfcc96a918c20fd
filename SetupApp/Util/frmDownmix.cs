/*
 * Lets the user edit a working copy of the console's downmix settings: for each of
 * DownmixTag.DOWNMIX_PTN_MAX patterns, a name and two rows (Lt, Rt) of six level indices.
 * OnStartup calls SetLoad, which copies TableData.Setup.SrcConsTbl.oDownmix into pDownmix, builds
 * the pattern combo and the grid, and shows pattern 0. Clicking a level cell stores its position
 * in pGridInfo and sends the cell's text to the keyboard application. The chosen value comes back
 * through OnProcessCommand, which shows it and stores its list index in pDownmix. The table is
 * written only through ApplySettings, which btnOK_Click calls before closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using MixingConsole.FrameWork;
using MixingConsole.Data;
using MixingConsole.Common;
using MixingConsole.Controls;

namespace MixingConsole.SetupApp.Util
{
    /// <summary>
    /// ダウンミックス設定画面
    /// </summary>
    public partial class frmDownmix : SetupAppForm
    {
        /// <summary>
        /// logger
        /// </summary>
        private static Logger pLogger = Logger.GetInstance();
        /// <summary>
        /// 編集中のダウンミックス情報
        /// </summary>
        private DownmixTag pDownmix;
        /// <summary>
        /// キーボード呼出し引数
        /// </summary>
        private ResourceIdArgs pArgs;
        /// <summary>
        /// 選択中のセル情報
        /// </summary>
        private Common.stDataGridCell pGridInfo;
        /// <summary>
        /// 画面更新中フラグ
        /// </summary>
        private bool pbKindChanged;
        /// <summary>
        /// レベル列数
        /// </summary>
        private const int CELL_MAX = 6;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmDownmix()
        {
            // Only the controls are created here; the grid columns, the two rows and the pattern
            // items are added later by SetDefault when OnStartup runs.
            InitializeComponent();
        }

        /// <summary>
        /// セルマウスクリックイベント
        /// </summary>
        /// <param name="sender">サーダー</param>
        /// <param name="e">イベント引数</param>
        private void grdPattern_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks report -1 as the index, so the method returns before it indexes
                // Rows or Cells.
                if (e.RowIndex == -1
                 || e.ColumnIndex == -1)
                {
                    return;
                }
                // Column 0 is the TYPE label column (Lt/Rt), so only columns 1 to 6, the level
                // cells, open the keyboard.
                if (e.ColumnIndex > 0)
                {
                    pLogger.Debug("grdPattern_CellClick LINE:" + e.RowIndex.ToString() + " CEL:" + e.ColumnIndex.ToString());
                    // The keyboard reply does not say which cell it belongs to, so
                    // OnProcessCommand writes to whatever cell is stored here when the reply
                    // arrives. A later click overwrites this target.
                    pGridInfo.iRow = e.RowIndex;
                    pGridInfo.iCol = e.ColumnIndex;

                    pArgs.CallerId = enInvokeId.SETUP_DOWNMIX_LEVEL_SELECT_SF;
                    pLogger.Debug("grdPattern_CellClick Send_NAME:" + exGrdList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString());
                    // pArgs is the single instance created in SetLoad and reused on every click.
                    // Name carries the cell's current display text.
                    pArgs.Name = exGrdList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    pArgs.Mode = 1;
                    // The startup request is sent first, followed by the command that carries
                    // pArgs.
                    Console.SendApplicationStartup(FrameWork.enInvokeId.COM_KEYBOARD_SF);
                    Console.SendApplicationCommand(FrameWork.enInvokeId.COM_KEYBOARD_SF, pArgs);
                }
            }
            catch (Exception ex)
            {
                pLogger.Error("grdPattern_CellClick() Failed", ex);
            }
        }

        /// <summary>
        /// OKボタンクリックイベント
        /// </summary>
        /// <param name="sender">サーダー</param>
        /// <param name="e">イベント引数</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // 砂時計表示
                Utiles.WaitCursor( true );

                pLogger.Info("btnOK_Click - Strat");

                // When ApplySettings fails it has already shown an error box. The form stays open
                // so the user can try again.
                if (!ApplySettings())
                {
                    pLogger.Info("btnOK_Click - ERR ApplySettings");
                    return;
                }

                pLogger.Info("btnOK_Click - END Success");

                // The form closes only after the working copy has been written back to the table.
                Close();
            }
            catch (Exception ex)
            {
                pLogger.Error("btnOK_Click() Failed", ex);
            }
            finally
            {
                // 砂時計非表示
                Utiles.WaitCursor( false );
            }
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        protected override bool CheckInput()
        {
            // No check is needed here: the name is trimmed while it is typed, and level values can
            // only come from ParameD2_3List through OnProcessCommand.
            return true;
        }

        /// <summary>
        /// パターン名称の文字が変更された時
        /// </summary>
        private void txtPtnName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The handler unhooks itself because assigning Text inside the trim loop would
                // otherwise raise TextChanged again and re-enter this method. An exception before
                // the handler is hooked again skips the re-hook, leaving the name box detached from the pattern for
                // the rest of the session.
                this.txtPtnName.TextChanged -= new System.EventHandler(this.txtPtnName_TextChanged);

                // The length is measured in Shift_JIS bytes, so MaxLength 8 works as a byte limit
                // as well as a character limit. Full-width characters take 2 bytes, so at most
                // four of them fit.
                System.Text.Encoding targetEncoding = System.Text.Encoding.GetEncoding("Shift_JIS");

                // 最大バイト数を超えた場合、文字列を切り捨てる
                while ( targetEncoding.GetByteCount( txtPtnName.Text ) > txtPtnName.MaxLength )
                {
                    // The character just before the caret, normally the one just typed, is
                    // removed, or the first character when the caret is at 0. The loop repeats
                    // until the text fits. Example: "ABCDEFG" followed by a full-width character
                    // typed at position 7 gives 9 bytes; pos = 8 - 1 = 7, that character is
                    // removed, and the caret returns to 7.
                    int pos = txtPtnName.SelectionStart - 1;
                    if ( pos < 0 )
                    {
                        pos = 0;
                    }
                    txtPtnName.Text = txtPtnName.Text.Remove( pos, 1 );
                    txtPtnName.SelectionStart = pos;
                } 
                // Only the working copy of the pattern selected in the combo changes; the table
                // itself changes on OK.
                pDownmix.oDownmixName[cboPattern.SelectedIndex].SetPatternName(txtPtnName.Text);

                this.txtPtnName.TextChanged += new System.EventHandler(this.txtPtnName_TextChanged);
            }
            catch (Exception ex)
            {
                pLogger.Error("txtPtnName_TextChanged() Failed", ex);
            }
        }

        /// <summary>
        /// フォームクローズ時の処理
        /// </summary>
        /// <param name="sender">サーダー</param>
        /// <param name="e">イベント引数</param>
        private void frmDownmix_FormClosed(object sender, FormClosedEventArgs e)
        {
            pLogger.Info( "frmDownmix FormClosed" );
        }

        /// <summary>
        /// パターン番号コンボボックス インデックス変化後処理
        /// </summary>
        /// <param name="sender">サーダー</param>
        /// <param name="e">イベント引数</param>
        private void cmbPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                pLogger.Debug("cmbPattern_SelectedIndexChanged No:" + cboPattern.SelectedItem);
                // The flag stops the cell writes made by SetDownInfo from being logged by
                // exGrdList_CellValueChanged as user edits.
                pbKindChanged = true;
                SetDownInfo(cboPattern.SelectedIndex);
                pbKindChanged = false;
            }
            catch (Exception ex)
            {
                pLogger.Error("cmbPattern_SelectedIndexChanged() Failed", ex);
            }
        }

        /// <summary>
        /// 指定のグリッドの列構成に、テキスト列を追加
        /// </summary>
        /// <param name="stName">列名</param>
        /// <param name="nWidth">幅</param>
        /// <param name="bReadOnly">読取専用かどうか</param>
        private void AddColToTxt(string stName, int nWidth, bool bReadOnly)
        {
            //列定義を作成
            ExDataGridViewTextBoxColumn col = new ExDataGridViewTextBoxColumn();
            col.DataPropertyName = stName;
            col.Name = stName;
            col.HeaderText = stName;
            col.Width = nWidth;
            // Every level column is created read-only, so its drop-down cannot be used; cell
            // values change only through the keyboard reply.
            col.ReadOnly = bReadOnly;
            //列を追加
            exGrdList.Columns.Add(col);
        }

        /// <summary>
        /// 指定のグリッドの列構成に、コンボボックス列を追加
        /// </summary>
        /// <param name="stName">列名</param>
        /// <param name="nWidth">幅</param>
        /// <param name="lstCmb">項目リスト</param>
        /// <param name="bReadOnly">読取専用かどうか</param>
        private void AddColToCmb(string stName, int nWidth, String[] lstCmb, bool bReadOnly)
        {
            //コンボボックス列
            DataGridViewComboBoxColumn col = new DataGridViewComboBoxColumn();
            col.DataPropertyName = stName;
            col.Name = stName;
            col.HeaderText = stName;
            col.Width = nWidth;
            //項目を追加
            col.Items.AddRange(lstCmb);

            // The flat style applies to the combo cells of every level column.
            col.ReadOnly = bReadOnly;
            col.FlatStyle = FlatStyle.Flat;
            //列を追加
            exGrdList.Columns.Add(col);
        }

        /// <summary>
        /// 自身の変数初期化
        /// </summary>
        private void SetLoad() 
        {
            // The flag is raised during setup so that filling the grid is not logged as a change.
            pbKindChanged = true;

            pDownmix = new DownmixTag();
            pArgs = new ResourceIdArgs();

            // The form edits a separate object; the console table stays as it was until
            // ApplySettings copies pDownmix back.
            CopyDownmixTag(ref pDownmix, TableData.Setup.SrcConsTbl.oDownmix);

            // SetDefault adds columns, rows and combo items without clearing them first, so it
            // must run once per form.
            SetDefault();


            // The combo starts at -1 after its items are added, so selecting 0 raises
            // cmbPattern_SelectedIndexChanged, which shows pattern 0 and clears pbKindChanged. The
            // next line then redraws the same pattern.
            cboPattern.SelectedIndex = 0;
            SetDownInfo(cboPattern.SelectedIndex);

            pbKindChanged = false;
        }

        /// <summary>
        /// グリッドの初期状態を定義する
        /// </summary>
        private void SetDefault()
        {
            //パターン用コンボボックスに、パターン名を追加
            for(int i = 1; i <= DownmixTag.DOWNMIX_PTN_MAX; i ++ )
            {
                // The items are "1" to DOWNMIX_PTN_MAX, so combo index i is the array index i of
                // both oDownmixName and oDownmixParam.
                String stPattern = i.ToString();
                cboPattern.Items.Add( stPattern );
            }

            //列を追加
            string stName = "TYPE";
            int nWidth = 110;
            AddColToTxt(stName, nWidth, true);

            stName = "L";
            nWidth = 85;
            // Each level column starts with one empty item. SetCmbBox later replaces the items of
            // each cell with the single value it shows.
            string[] lstCmb = new string[] { "" };
            AddColToCmb(stName, nWidth, lstCmb, true);

            stName = "R";
            nWidth = 85;
            lstCmb = new string[] { "" };
            AddColToCmb(stName, nWidth, lstCmb, true);

            stName = "C";
            nWidth = 85;
            lstCmb = new string[] { "" };
            AddColToCmb(stName, nWidth, lstCmb, true);

            stName = "LFE";
            nWidth = 85;
            lstCmb = new string[] { "" };
            AddColToCmb(stName, nWidth, lstCmb, true);

            stName = "Ls1";
            nWidth = 85;
            lstCmb = new string[] { "" };
            AddColToCmb(stName, nWidth, lstCmb, true);

            stName = "Rs1";
            nWidth = 85;
            lstCmb = new string[] { "" };
            AddColToCmb(stName, nWidth, lstCmb, true);

            //行を追加
            int nRow = 2;
            // Row 0 is Lt and row 1 is Rt. OnProcessCommand treats row 0 as Lt and any other row
            // as Rt.
            DataGridViewRow[] rows = new DataGridViewRow[nRow];
            for (int i = 0; i < nRow; i++)
            {
                rows[i] = new DataGridViewRow();
            }
            exGrdList.Rows.AddRange(rows);

            exGrdList.Rows[0].Cells[0].Value = "Lt";
            exGrdList.Rows[1].Cells[0].Value = "Rt";

            // The TYPE labels keep their normal text colour when the row is selected.
            exGrdList.Columns[0].DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
        }

        /// <summary>
        /// 指定パターンの情報を画面に表示する
        /// </summary>
        /// <param name="iParam">インデックス番号</param>
        private void SetDownInfo(int iParam)
        {
            // Setting Text raises txtPtnName_TextChanged, which trims the name and stores it back
            // into the pattern selected in the combo.
            txtPtnName.Text = pDownmix.oDownmixName[iParam].GetPatternName();
            SetGridMixLevel(0, pDownmix.oDownmixParam[iParam].byDownMixLevelLt.ToArray());
            SetGridMixLevel(1, pDownmix.oDownmixParam[iParam].byDownMixLevelRt.ToArray());
        }

        /// <summary>
        /// グリッドの指定行に、値設定をする
        /// </summary>
        /// <param name="iRow">設定先行</param>
        /// <param name="byMixLevel">設定情報</param>
        private void SetGridMixLevel(int iRow, byte[] byMixLevel)
        {
            // Grid columns 1 to CELL_MAX map to array elements 0 to 5. byMixLevel needs at least
            // six entries, and each entry must be a valid index into ParameD2_3List.
            for (int i = 1; i <= CELL_MAX; i++) 
            {
                // Example: byMixLevel[2] = 5 puts ParameD2_3List[5] in column 3 (C).
                SetCmbBox(iRow, i, DataConst.ParameD2_3List[byMixLevel[i - 1]]);
            }
        }

        /// <summary>
        /// コンボボックスセルに値を設定する
        /// </summary>
        /// <param name="iRow">対象行</param>
        /// <param name="iCel">対象列</param>
        /// <param name="sValue">設定値</param>
        private void SetCmbBox(int iRow, int iCel, string sValue)
        {
            DataGridViewComboBoxCell cmb = (DataGridViewComboBoxCell)this.exGrdList.Rows[iRow].Cells[iCel];
            if (sValue != null)
            {
                // The items are reduced to just the value shown, because a combo cell's value has
                // to be one of its items. A null value leaves the cell as it is.
                cmb.Items.Clear();
                cmb.Items.Add(sValue);
                this.exGrdList.Rows[iRow].Cells[iCel].Value = sValue;
            }
        }

        /// <summary>
        /// 設定をテーブルデータへ反映
        /// </summary>
        protected override bool ApplySettings()
        {
            try
            {
                // The data is copied field by field into the table's existing object, so the table
                // reference itself is not replaced.
                CopyDownmixTag(ref TableData.Setup.SrcConsTbl.oDownmix, pDownmix);

                return true;
            }
            catch (Exception ex)
            {
                McMessageBox.Error(string.Format(Common.Properties.Resources.MSG_ERR_UPDATE, "Downmix"), "Error", ex);
                return false;
            }
        }

        /// <summary>
        /// 画面呼出し時の処理
        /// </summary>
        /// <returns>起動結果</returns>
        protected override ApplicationResult OnStartup()
        {
            try
            {
                pLogger.Info("frmDownmix OnStartup");

                SetLoad();
                cboPattern.Focus();
            }
            catch (Exception ex)
            {
                McMessageBox.Error(string.Format(Common.Properties.Resources.MSG_ERR_INIT, "Downmix"), "Error", ex);
                return ApplicationResult.Faliure;
            }

            // The base startup runs only when SetLoad has finished without an exception.
            return base.OnStartup();
        }

        /// <summary>
        /// コマンド受信時の処理定義
        /// </summary>
        /// <param name="args">受信時引数</param>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try
            {
                // This local hides the pArgs field; it holds the reply, not the arguments that
                // were sent.
                ResourceIdArgs pArgs = args as ResourceIdArgs;
                int iVal;

                if (pArgs == null)
                {
                    pLogger.Error("Invalid Argument @ frmInsertionSource.OnProcessCommand : " + args);
                    return ApplicationResult.Faliure;
                }
                if (pArgs.Name != null)
                {
                    pLogger.Info("OnProcessCommand NAME:" + pArgs.Name);
                    // The reply name must match an entry of ParameD2_3List exactly, and its index
                    // becomes the stored byte. A name that does not match is ignored, and the
                    // method still returns Success.
                    iVal = Array.IndexOf(DataConst.ParameD2_3List, pArgs.Name);
                    if (iVal != -1)
                    {
                        SetCmbBox(pGridInfo.iRow, pGridInfo.iCol, DataConst.ParameD2_3List[iVal]);
                        if (pGridInfo.iRow == 0)
                        {
                            // Grid column c is stored at element c - 1. Example: row 1, column 4
                            // (LFE) with index 9 sets byDownMixLevelRt[3] = 9 for the selected
                            // pattern.
                            pDownmix.oDownmixParam[cboPattern.SelectedIndex].byDownMixLevelLt[pGridInfo.iCol - 1] = (byte)iVal;
                        }
                        else
                        {
                            pDownmix.oDownmixParam[cboPattern.SelectedIndex].byDownMixLevelRt[pGridInfo.iCol - 1] = (byte)iVal;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                pLogger.Error("OnProcessCommand() Failed", ex);
                return ApplicationResult.Faliure;
            }

            return ApplicationResult.Success;
        }

        /// <summary>
        /// Downmix情報の複製
        /// </summary>
        /// <param name="oTarget">複製先Downmix情報</param>
        /// <param name="oOriginal">複製元Downmix情報</param>
        private void CopyDownmixTag(ref DownmixTag oTarget, DownmixTag oOriginal)
        {
            // Both objects must hold DOWNMIX_PTN_MAX patterns. For each pattern, the Lt and Rt
            // level arrays and the name are copied.
            for (int i = 0; i < DownmixTag.DOWNMIX_PTN_MAX; i++)
            {
                byte[] byData = oOriginal.oDownmixParam[i].byDownMixLevelLt.ToArray();
                oTarget.oDownmixParam[i].byDownMixLevelLt.SetArray(byData);

                byData = oOriginal.oDownmixParam[i].byDownMixLevelRt.ToArray();
                oTarget.oDownmixParam[i].byDownMixLevelRt.SetArray(byData);

                oTarget.oDownmixName[i].SetPatternName( oOriginal.oDownmixName[i].GetPatternName() );
            }
        }

        /// <summary>
        /// バイトコピーヘルパ
        /// </summary>
        /// <param name="byTarget">コピー元のbyte配列</param>
        /// <returns>byte配列のコピー先</returns>
        private byte[] GetByte(byte[] byTarget)
        {
            // Builds a new array with the same bytes in the same order; an empty input gives an
            // empty array.
            List<byte> temp_list = new List<byte>();
            int iMax = byTarget.Length;
            for (int i = 0; i < iMax; i++)
            {
                temp_list.Add(byTarget[i]);
            }
            return temp_list.ToArray();
        }

        /// <summary>
        /// セルの値が変更された
        /// </summary>
        /// <param name="sender">サーダー</param>
        /// <param name="e">イベント引数</param>
        private void exGrdList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changes made by SetLoad or by a pattern switch are not logged.
            if ( pbKindChanged == true )
            {
                return;
            }

            if ( e.ColumnIndex == -1
            ||   e.RowIndex == -1 )
            {
                return;
            }

            // This handler only logs. pDownmix is updated in OnProcessCommand, not here.
            if (((DataGridView)sender).Columns[e.ColumnIndex] != null
             && ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Value != null)
            {
                pLogger.Info( string.Format( "DOWN MIX {0} changed : {1} (Pattern：{2} Line：{3} Cell：{4})", 
                    ((DataGridView)sender).Columns[e.ColumnIndex].Name, ((DataGridView)sender)[e.ColumnIndex, e.RowIndex].Value.ToString(), cboPattern.SelectedItem, e.RowIndex.ToString(), e.ColumnIndex.ToString() ) );
            }
        }
    }
}
