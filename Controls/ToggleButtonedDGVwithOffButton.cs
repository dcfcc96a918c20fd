/*
 * Combines a ToggleButtonedDataGridView of toggle buttons with an optional OFF button and a label
 * showing the current selection, all hosted in a Panel. Design-time properties are kept in fields
 * and pushed to the grid. The OFF button and label are created and added in OnCreateControl only
 * when visibleOffButton is true. Cell clicks and OFF clicks both go through SetSelValue, which
 * reads the grid's selected texts, writes them to the label and raises ValueChanged. The area,
 * selection and bitmap methods use linear indexes that run row by row from the top-left cell,
 * index = row * ColumnCount + column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace MixingConsole.Controls
{
    /// <summary>
    /// OFFボタンとDataGridViewによるToggleボタンリストのコントロール
    /// </summary>
    public class ToggleButtonedDGVwithOffButton : Panel
    {
        /// <summary>
        /// 無選択文字列
        /// </summary>
        public const string NO_SELECT_STRING = "OFF";
        /// <summary>
        /// コントロールサイズ
        /// </summary>
        private Size pControlDefaultSize;
        /// <summary>
        /// 「OFF」ボタン表示フラグ
        /// </summary>
        private bool pOffBtnFlg;
        /// <summary>
        /// トグルボタンＧＲＩＤのスタイル
        /// </summary>
        private ToggleButtonedDataGridView.GridStyle pGridStyle;
        /// <summary>
        /// 行数（公開プロパティ）
        /// 既定値:1
        /// </summary>
        [DefaultValue(1)]
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("行数")]
        public int RowCount
        {
            get
            {
                return pRowCnt;
            }
            set
            {
                // The grid gets the new row count at once and is resized, because more rows than
                // fit add a scrollbar allowance in SetGridSize.
                pRowCnt = value;
                ptglList.RowCount = pRowCnt;
                SetGridSize();
            }
        }

        /// <summary>
        /// スタイルの変更等によるリスト内容量からグリッドサイズを再設定する
        /// </summary>
        private void SetGridSize()
        {
            // The grid's width is button width times columns, plus a 3-pixel border and any
            // scrollbar allowance; its height is pControlDefaultSize minus the OFF row, not the
            // current Size.
            int offbtnOffset = 0;
            // With the OFF button shown, one button height at the top is reserved for it and the
            // selection label.
            if (pOffBtnFlg)
            { offbtnOffset = pBtnSize.Height; }

            int gridOffset = 3; //グリッドの境界線分

            //グリッドの行リストがコントロールサイズを超えているか
            //超えていれば、スクロールバーの幅分オフセットを加える
            int scrollOffset = 0;
            // listHeight is the full height all rows would need at the current button size.
            int listHeight = pBtnSize.Height * pRowCnt;

            // Example: 30-pixel buttons and 5 rows need 150; in a 120-pixel panel with the OFF row
            // shown only 90 remain, so the grid is widened by the scrollbar allowance.
            if (listHeight > this.Size.Height - offbtnOffset)
            {
                scrollOffset = SystemInformation.HorizontalScrollBarThumbWidth;
            }
            //表示設定
            ptglList.Size = new Size(
                (pBtnSize.Width * pColCnt) + gridOffset + scrollOffset,
                pControlDefaultSize.Height - offbtnOffset);

        }

        /// <summary>
        /// 列数（公開プロパティ）
        /// 既定値:1
        /// </summary>
        [Browsable(true)]
        [DefaultValue(1)]
        [Category("カスタムプロパティ")]
        [Description("列数")]
        public int ColumnCount
        {
            get
            {
                return pColCnt;
            }
            set
            {
                // Unlike RowCount, this does not call SetGridSize, so the grid width is recomputed
                // only when RowCount is set or the control is created.
                pColCnt = value;
                ptglList.ColumnCount = pColCnt;
            }

        }
        /// <summary>
        /// ボタンサイズ（公開プロパティ）
        /// 既定値:70,30
        /// </summary>
        [Description("ボタンサイズ")]
        [DefaultValue("70,20")]
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        public Size ButtonSize
        {
            get
            {
                return pBtnSize;
            }
            set
            {
                // Only stored; the grid cell size, OFF button and label take it up in
                // OnCreateControl.
                pBtnSize = value; 
            }

        }

        /// <summary>
        /// ｢OFF｣ボタン表示フラグ（公開プロパティ）
        /// 既定値:False（非表示）
        /// </summary>
        [Category("カスタムプロパティ")]
        [Description("「OFF」ボタン表示設定")]
        [DefaultValue(false)]
        [Browsable(true)]
        public bool visibleOffButton
        {
            get
            {
                return pOffBtnFlg; 
            }
            set
            {
                // Read only in OnCreateControl and SetGridSize, so changing it after creation does
                // not add or remove the OFF button.
                pOffBtnFlg = value; 
            }
        }

        /// <summary>
        /// トグルボタン表示用文字列リスト（公開プロパティ）
        /// 既定値：""
        /// </summary>
        [DefaultValue("")]
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("トグルボタンアイテム設定")]
        public string[] ButtonValueItem
        {
            get
            {
                return pBtnValItem;
            }
            set
            {
                // New texts go to the cells, every cell is unchecked, and then ButtonEnableSetting
                // is applied again together with the blank-button flag.
                pBtnValItem = value;
                ptglList.SetCellsText(pBtnValItem);
                ptglList.CheckedCancelAllCels();
                //非活性設定
                ptglList.SetSellsEnable(pBtnEnableSetting, pEnableBlankBtn);
            }
        }


        /// <summary>
        /// トグルボタンＧＲＩＤのスタイル（公開プロパティ）
        /// 既定値:GridStyle.CheckBoxType
        /// </summary>
        [Description("トグルボタンの形式を設定")]
        [DefaultValue("CheckBoxType")]
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        public ToggleButtonedDataGridView.GridStyle ToggleButtonStyle
        {
            get
            {
                return pGridStyle;
            }
            set
            {
                pGridStyle = value;
                ptglList.GridViewStyle = pGridStyle;
            }
        }
        /// <summary>
        /// 非活性とするボタン（公開プロパティ）
        /// 既定値:なし
        /// 連番で設定する場合は、数値の間に｢～｣又は｢－｣を入れる
        /// ※左上が先頭（０）
        /// </summary>
        [Browsable(true)]
        [DefaultValue("")]
        [Description("トグルボタンを非活性とする設定配列\n先頭は｢0｣とする\n連番で設定する場合は、数値の間に｢～｣又は｢－｣を入れる")]
        [Category("カスタムプロパティ")]
        public string[] ButtonEnableSetting
        {
            get
            {
                return pBtnEnableSetting; 
            }
            set 
            { 
                // The strings are applied to the grid at once, passed to SetSellsEnable as they
                // are with the current blank-button flag.
                pBtnEnableSetting = value;
                ptglList.SetSellsEnable(pBtnEnableSetting, pEnableBlankBtn);
            }
        }

        /// <summary>
        /// 空白ボタンは、必ず非活性とするか（公開プロパティ）
        /// 既定値：True（空白ボタンは非活性）
        /// </summary>
        [Category("カスタムプロパティ")]
        [Browsable(true)]
        [Description("空白のボタンは、非活性とする")]
        [DefaultValue(true)]
        public bool EnableBlankBtn
        {
            get
            {
                return pEnableBlankBtn;
            }
            set
            {
                // Only stored; it takes effect the next time ButtonValueItem or
                // ButtonEnableSetting is set.
                pEnableBlankBtn = value;
            }
        }

        /// <summary>
        /// 選択された際に発生するイベントです。
        /// </summary>
        [Description("選択された際に発生するイベントです。")]
        [Category("Action")]
        public event Action ValueChanged;

        /// <summary>
        /// ダブルクリック時に発生するイベントです。
        /// </summary>
        [Category("Action")]
        [Description("グリッドダブルクリック時に発生するイベントです。")]
        public event Action<Object, DataGridViewCellEventArgs> CellDoubleClick;

        /// <summary>
        /// 除外リストを設定する
        /// </summary>
        /// <param name="bUnwhish">除外Index配列</param>
        /// <returns></returns>
        public bool SetUnwhishList(bool[] bUnwhish)
        {
            // The array must hold exactly one flag per cell, RowCount * ColumnCount; null or any
            // other length returns false and changes nothing.
            if (bUnwhish == null || bUnwhish.Length != ptglList.RowCount * ptglList.ColumnCount)
            { return false; }
            int index = 0;
            
            // Flags are used row by row: with 3 columns, bUnwhish[4] lands on row 1, column 1.
            for (int row = 0; row < ptglList.RowCount; row++)
            {
                for (int column = 0; column < ptglList.ColumnCount; column++)
                {
                    ((DataGridViewToggleButtonCell)ptglList[column, row]).UnWished = 
                        bUnwhish[index];
                    index++;
                }

            }
            return true;
        }

        /// <summary>
        /// 指定エリアを除外とする
        /// </summary>
        /// <param name="aiStartIndex"></param>
        /// <param name="aiCount"></param>
        public void SetUnwhishArea(int aiStartIndex, int aiCount)
        {
            // Each linear index is split by the column count: start 5, count 3 with 4 columns
            // marks row 1 at columns 1, 2 and 3; start + count must not exceed the cell count.
            for (int index = 0; index < aiCount; index++)
            {
                int row = (aiStartIndex + index) / ptglList.ColumnCount;
                int column = (aiStartIndex + index) % ptglList.ColumnCount;

                ((DataGridViewToggleButtonCell)ptglList[column, row]).
                    UnWished = true;

            }
         }

        /// <summary>
        /// 使用不可エリアの設定
        /// </summary>
        /// <param name="aiStartIndex"></param>
        /// <param name="aiCount"></param>
        public void SetDisalbeArea(int aiStartIndex, int aiCount)
        {
            // Same index mapping as SetUnwhishArea, but the cells are disabled instead of marked
            // UnWished.
            for (int index = 0; index < aiCount; index++)
            {
                int row = (aiStartIndex + index) / ptglList.ColumnCount;
                int column = (aiStartIndex + index) % ptglList.ColumnCount;

                ((DataGridViewToggleButtonCell)ptglList[column, row]).
                    Enabled = false;

            }
        }

        /// <summary>
        /// Index 7 with 3 columns is row 2, column 1; that cell is checked and its row scrolled to
        /// the top. Other cells are not cleared, and the label and ValueChanged are not updated
        /// here.
        /// </summary>
        public void SetSelectedIndex(int aiSelectedIndex)
        {
            int row = aiSelectedIndex / ptglList.ColumnCount;
            int column = aiSelectedIndex % ptglList.ColumnCount;
            ((DataGridViewToggleButtonCell)ptglList[column, row]).Checked= true;
            ptglList.FirstDisplayedScrollingRowIndex = row;

        }

        /// <summary>
        /// 選択インデックスを取得する
        /// </summary>
        /// <returns></returns>
        public int GetSelectedIndex()
        {
            // Scans row by row and returns the first checked cell, so when several are checked the
            // lowest index wins; -1 means none is checked.
            int index = 0;
            for (int row = 0; row < ptglList.RowCount; row++)
            {
                for (int column = 0; column < ptglList.ColumnCount; column++)
                {
                    if (((DataGridViewToggleButtonCell)
                        ptglList[column, row]).Checked)
                    { return index; }
                    index++;
                }
            }
            return -1;
        }

        /// <summary>
        /// 行数-ダミー（アクセス用）
        /// </summary>
        private int pRowCnt = 1;
        /// <summary>
        /// 列数-ダミー（アクセス用）
        /// </summary>
        private int pColCnt = 1;

        /// <summary>
        /// ボタンサイズ-ダミー（アクセス用）
        /// </summary>
        private Size pBtnSize = new Size(70, 30);
        /// <summary>
        /// ボタン表示用文字ダミー配列（アクセス用）
        /// </summary>
        private string[] pBtnValItem = { "" };
        /// <summary>
        /// 非活性ボタンダミー（アクセス用）
        /// </summary>
        private string[] pBtnEnableSetting = { "" };
        /// <summary>
        /// 空白ボタン非活性フラグダミー（アクセス用）
        /// </summary>
        private bool pEnableBlankBtn = true;

        /// <summary>
        /// DataGridView（トグルボタンリスト）
        /// </summary>
        private ToggleButtonedDataGridView ptglList = new ToggleButtonedDataGridView();
        /// <summary>
        /// OFFボタン（CheckBoxであるが、AutoCheck＝False)
        /// </summary>
        private CheckBox pchkButton = new CheckBox();
        /// <summary>
        /// 選択表示
        /// </summary>
        private Label plblSelection = new Label();
        /// <summary>
        /// ツールチップ
        /// </summary>
        private ToolTip ptTip = new ToolTip();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ToggleButtonedDGVwithOffButton()
        {
            //サイズ初期化
            pControlDefaultSize = this.Size;
            //行/列、行ヘッダー追加/削除不許可の設定
            ptglList.AllowUserToAddRows = false;
            // Users cannot add or delete grid rows, so the row count stays whatever RowCount sets.
            ptglList.AllowUserToDeleteRows = false;
        }
        /// <summary>
        /// 生成時
        /// </summary>
        protected override void OnCreateControl()
        {
            // The OFF button and label exist only in this branch and share the top row: the label
            // spans columns 0 to ColumnCount-2 and the button sits in the last column.
            if (pOffBtnFlg)
            {
                //Button上のチェックボックス（Appearance = Button)の場合、押しっぱなしの表示となったため、AutoCheck = FalseにしてClickイベントで処理することとする
                pchkButton.Appearance = Appearance.Button;
                pchkButton.Text = NO_SELECT_STRING;
                pchkButton.Size = pBtnSize;
                // With AutoCheck off, Checked changes only where this class assigns it, never by
                // the click itself.
                pchkButton.AutoCheck = false;
                // Example: 70-pixel buttons and 4 columns put the button at x = 210, over the last
                // column.
                pchkButton.Location = new Point(pBtnSize.Width * (pColCnt - 1), 0);
                pchkButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                pchkButton.Click += new EventHandler(pchkButton_Click);
                this.Controls.Add(pchkButton);


                //表示ラベル設定
                plblSelection.AutoSize = false;
                // The label is 3 pixels shorter than a button and starts 2 pixels down so it fits
                // inside the top row.
                plblSelection.Size = new Size(pBtnSize.Width * (ColumnCount - 1), pBtnSize.Height - 3);
                plblSelection.Location = new Point(0, 2);
                plblSelection.BorderStyle = BorderStyle.FixedSingle;
                this.Controls.Add(plblSelection);
                // Tooltip delays are in milliseconds.
                ptTip.InitialDelay = 500;
                ptTip.ReshowDelay = 1000;
                ptTip.AutoPopDelay = 10000;
                ptTip.ShowAlways = true;
            }
            // ボタンList設定
            ptglList.GridViewStyle = pGridStyle;
            ptglList.ColumnCount = pColCnt;
            ptglList.RowCount = pRowCnt;
            ptglList.CellSize = pBtnSize;

            //コントロールサイズ取得
            pControlDefaultSize = this.Size;

            // pControlDefaultSize was just re-read, so the grid height follows the panel's size at
            // creation time.
            SetGridSize();

            //トグルボタンリスト設定
            if (pOffBtnFlg)
            {
                // The grid sits one button height down, below the OFF row.
                ptglList.Location = new Point(0, pBtnSize.Height);
            }
            else
            {
                ptglList.Location = new Point(0, 0);
            }
            //クリックイベント登録
            ptglList.CellClick += new DataGridViewCellEventHandler(ptglList_CellClick);
            //ダブルクリックイベント登録
            ptglList.CellDoubleClick += new DataGridViewCellEventHandler(ptglList_CellDoubleClick);
            this.Controls.Add(ptglList);

            base.OnCreateControl();
        }

        void ptglList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Forwards the grid's double-click with the grid as sender; nothing happens when no
            // handler is attached.
            if (CellDoubleClick != null)
            {
                CellDoubleClick(sender, e);
            }
        }

        void ptglList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Any cell click clears OFF first; SetSelValue checks it again if the grid ends up
            // with nothing selected.
            if (pchkButton.Checked)
            {
                pchkButton.Checked = false;
            }
            SetSelValue();
        }

        /// <summary>
        /// トグルリスト選択値
        /// </summary>
        /// <returns></returns>
        private List<string> GetSellectButtonValue()
        {
            return ptglList.GetSelectValue();
        }
        /// <summary>
        /// テキストボックスに、選択値をセットする
        /// </summary>
        private void SetSelValue()
        {
            // A null or empty selection writes OFF to the label and checks the OFF button.
            List<string> list = GetSellectButtonValue();
            string str = string.Empty;
            if (list == null || list.Count == 0)
            { str = NO_SELECT_STRING; pchkButton.Checked = true;}
            else
            {

                foreach (string Value in list)
                {
                    // In CheckBoxType style each selected value is appended followed by ' ,', so A
                    // and B give 'A ,B ,'; any other style shows only the first value.
                    if (ToggleButtonStyle == ToggleButtonedDataGridView.GridStyle.CheckBoxType)
                    {
                        str += string.Format("{0} ,", Value);
                    }
                    else
                    {
                        str = string.Format("{0}", Value);
                        break;
                    }
                }
            }
                // The label is updated and ValueChanged raised in every case, including OFF.
                plblSelection.Text = str;
                if (ValueChanged != null)
                {
                    ValueChanged();
                }
        }
      

       /// <summary>
       /// 値を返す
       /// </summary>
       /// <returns></returns>
       public string GetValue()
        {
            // Returns the label text, so it reflects the last SetSelValue or SetValue rather than
            // a fresh read of the grid.
            return plblSelection.Text;
        }
        /// <summary>
        /// 値をセットする
        /// </summary>
        /// <returns></returns>
        public void SetValue(string value)
        {
            // Only the label changes; the grid cells, the OFF button and ValueChanged are left
            // alone.
            plblSelection.Text = value;
        } 

       /// <summary>
        /// ビットマップ用バイト配列取得
        /// </summary>
        /// <returns></returns>
        public byte[] GetBitmapBytes()
        {
            //各行
            byte[] tblBitmapByte = new byte[ptglList.Rows.Count];
            // One byte per grid row, with columns 0 to 7 mapped to bits 0x80 down to 0x01, so the
            // grid needs at least eight columns; columns 0 and 7 checked give 0x81.
            for (int y = 0; y < tblBitmapByte.Length; y++)
            {
                //各カラム
                //先頭カラムが最上位ビットとなる
                tblBitmapByte[y] = (byte)(
                               (((DataGridViewToggleButtonCell)ptglList[0, y]).Checked ? 0x80 : 0) |   //1bit
                               (((DataGridViewToggleButtonCell)ptglList[1, y]).Checked ? 0x40 : 0) |   //2bit
                               (((DataGridViewToggleButtonCell)ptglList[2, y]).Checked ? 0x20 : 0) |   //3bit
                               (((DataGridViewToggleButtonCell)ptglList[3, y]).Checked ? 0x10 : 0) |   //4bit
                               (((DataGridViewToggleButtonCell)ptglList[4, y]).Checked ? 0x08 : 0) |   //5bit
                               (((DataGridViewToggleButtonCell)ptglList[5, y]).Checked ? 0x04 : 0) |   //6bit
                               (((DataGridViewToggleButtonCell)ptglList[6, y]).Checked ? 0x02 : 0) |   //7bit
                               (((DataGridViewToggleButtonCell)ptglList[7, y]).Checked ? 0x01 : 0));   //8bit
            }
            return tblBitmapByte;
        }

        public void SetBitmapBytes(byte[] byBitmap)
        {
            //各行
            int allBitSum = 0;
            // The reverse of GetBitmapBytes: row y takes byBitmap[y], so the array must not be
            // longer than the row count, and a byte of 0x81 checks columns 0 and 7.
            for (int y = 0; y < byBitmap.Length; y++)
            {
            //各カラム
                //先頭が１ｂｉｔとなる
                ((DataGridViewToggleButtonCell)ptglList[0, y]).Checked = (byBitmap[y] & 0x80) != 0;
                ((DataGridViewToggleButtonCell)ptglList[1, y]).Checked = (byBitmap[y] & 0x40) != 0;
                ((DataGridViewToggleButtonCell)ptglList[2, y]).Checked = (byBitmap[y] & 0x20) != 0;
                ((DataGridViewToggleButtonCell)ptglList[3, y]).Checked = (byBitmap[y] & 0x10) != 0;
                ((DataGridViewToggleButtonCell)ptglList[4, y]).Checked = (byBitmap[y] & 0x08) != 0;
                ((DataGridViewToggleButtonCell)ptglList[5, y]).Checked = (byBitmap[y] & 0x04) != 0;
                ((DataGridViewToggleButtonCell)ptglList[6, y]).Checked = (byBitmap[y] & 0x02) != 0;
                ((DataGridViewToggleButtonCell)ptglList[7, y]).Checked = (byBitmap[y] & 0x01) != 0;
                // The sum stays zero only when no bit is set in any row.
                allBitSum += byBitmap[y];
            }
            
            //OFF設定
            // OFF is cleared here when some bits are set; SetSelValue only ever sets it.
            pchkButton.Checked = (allBitSum == 0);
            //値セット
            SetSelValue();
        }
        /// <summary>
        /// 選択名称による設定
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool MatchValue(string value)
        {
            // OFF checks the OFF button and returns true without touching the grid; any other text
            // is handed to the grid's MatchValue, whose result is returned.
            if (value == NO_SELECT_STRING)
            {
                pchkButton.Checked = true;
                return true;
            }
            return ptglList.MatchValue(value);
        }
        /// <summary>
        /// クリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ptglList_Click(object sender, EventArgs e)
        {
            // Same handling as ptglList_CellClick.
            if (pchkButton.Checked)
            {
                pchkButton.Checked = false;
            }
            SetSelValue();
        }

        /// <summary>
        /// クリック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pchkButton_Click(object sender, EventArgs e)
        {
            // Clicking OFF while it is already checked does nothing; otherwise OFF is checked,
            // every grid cell is unchecked, and the label and ValueChanged are updated.
            if (pchkButton.Checked)
            {
                return;
            }
            pchkButton.Checked = true;
            ptglList.CheckedCancelAllCels();
            SetSelValue();
        }

        /// <summary>
        /// Lets callers refresh the label and raise ValueChanged after changing cells directly, for
        /// example after SetSelectedIndex, which does not do so itself.
        /// </summary>
        public void UpdateSelectText()
        {
            SetSelValue();
        }
    }

}
