/*
 * Lets the user pick an output source from 24 categories of 128 slots each, whose names come from
 * TableData.Setup.SrcConsTbl. OnStartup fills the category combo box, builds the per-category name
 * table and attaches the grid events. OnProcessCommand then receives the caller id and the current
 * 1-based category/slot pair and preselects it. Changing the category swaps the grid's button
 * values, and choosing a button updates the pair held in poCategory3. OK, or a double-click on a
 * cell with a value, sends the pair and the selected name back to the caller, activates it and
 * closes the form.
 */
using System;
using System.Windows.Forms;
using MixingConsole.Controls;
using MixingConsole.FrameWork;
using MixingConsole.Data;
using System.Linq;
using MixingConsole.Common;

namespace MixingConsole.SetupApp.SystemMenu
{
    public partial class frmSystemOutputSourceNoSelect : SetupAppForm
    {
        /// <summary>
        /// combobox項目名を表示するために使います
        /// 表示：BANK1(CATEGORY 1)
        /// </summary>
        private const string CATEGORY_CMB_BASE_NAME = "{0}(CATEGORY {1})";

        /// <summary>
        /// 再生波形パターンの選択肢を２次元配列で格納するマネージャ
        /// 例：arySelList[0][0]でのデータには再生信号パターンを格納する
        /// 0 はOFF
        /// </summary>
        private string[][] arySelList = new string[24][];

        /// <summary>送信元の呼び出しID</summary>
        enInvokeId penCallerId = enInvokeId.Invalid;

        /// <summary>
        /// クリック時に、情報をセットする変数
        /// </summary>
        private Category3Tag poCategory3 = new Category3Tag();

        /// <summary>
        /// frmSystemOutputSourceNoSelect.Designer
        /// </summary>
        /// 
        public frmSystemOutputSourceNoSelect() : base()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 選択可能なリストを作成
        /// </summary>
        private void CreateSelList()
        {
            // The 24 rows match the 24 combo items added in OnStartup, so combo index i addresses
            // row i here.
            for (int intCategoryCount = 0; intCategoryCount < 24; intCategoryCount++)
            {
                this.arySelList[intCategoryCount] = new string[128];
                for (int intSelectCount = 0; intSelectCount < this.arySelList[intCategoryCount].Count(); intSelectCount++)
                {
                    // Slots whose resource type is Off are stored as an empty string; every other
                    // slot stores its system name.
                    if (TableData.Setup.SrcConsTbl.oOutputSrcGrp[intCategoryCount, intSelectCount].byResourceType == (byte)SetupResourceSourceType.Off)
                    {
                        this.arySelList[intCategoryCount][intSelectCount] = string.Empty;
                    }
                    else
                    {
                        this.arySelList[intCategoryCount][intSelectCount] = TableData.Setup.SrcConsTbl.oOutputSrcGrp[intCategoryCount, intSelectCount].GetSystemName();
                    }
                }
            }
        }

        /// <summary>
        /// OnStartupが呼びされる時、実行する
        /// </summary>
        /// <returns>結果</returns>
        protected override ApplicationResult OnStartup()
        {
            try {
                // コンボボックスに入っている全ての項目をクリアする
                this.cmbCate.Items.Clear();
                // コンボボックスにCATEGORY項目を追加する
                for (int intCategoryCount = 0; intCategoryCount < 24; intCategoryCount++)
                {
                    // Item i is labelled with the group name for category i and the 1-based number
                    // i + 1, so index 23 ends in "(CATEGORY 24)".
                    this.cmbCate.Items.Add(string.Format(CATEGORY_CMB_BASE_NAME, TableData.Setup.SrcConsTbl.GetOutputSrcGrpName(intCategoryCount), intCategoryCount + 1));
                }

                // 選択可能なリスト
                CreateSelList();

                // 選択値更新イベント追加
                this.tbn.ValueChanged += new Action(tbn_ValueChanged);

                // ダブルクリック時のイベント
                this.tbn.CellDoubleClick += new Action<object, DataGridViewCellEventArgs>(tbn_CellDoubleClick);

            }
            catch (Exception ex) {
                // Any exception aborts startup with ErrorImplement, and base.OnStartup is skipped.
                Logger.GetInstance().Error("Error happen @ frmSystemOutputSourceNoSelect.OnStartup", ex);
                return ApplicationResult.ErrorImplement;
            }

            return base.OnStartup();
        }
        
        /// <summary>
        /// クリック時に値をセットすする
        /// </summary>
        private void tbn_ValueChanged()
        {
            // A negative index means no button is selected. The pair is then reset to 0/0, which
            // OnProcessCommand treats as OFF.
            if (this.tbn.GetSelectedIndex() >= 0)
            {
                // Both values are stored 1-based. For example, combo index 2 and button index 5
                // give byDetails1 = 3 and byDetails2 = 6, and both fit in a byte because they are
                // at most 24 and 128.
                this.poCategory3.byDetails1 = (byte)(this.cmbCate.SelectedIndex + 1);
                this.poCategory3.byDetails2 = (byte)(this.tbn.GetSelectedIndex() + 1);
            }
            else
            {
                this.poCategory3.byDetails1 = 0;
                this.poCategory3.byDetails2 = 0;
            }
        }

        /// <summary>
        /// ApplicationCommandによりメニューから遷移してきた時の処理
        /// </summary>
        /// <param name="args">パイロット番号を格納したArgs</param>
        /// <returns>結果</returns>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args) {
            // キャストが成功すれば、ApplicationCommandにより親フォームから遷移してきた
            // キャストに失敗したならば、予期せぬやり方でここに処理が降りてきたので、エラー
            SrcNoSelectArgs srcSelectArgs = args as SrcNoSelectArgs;
            // A null argument or one of another type is logged and rejected before any state on
            // this form changes.
            if (srcSelectArgs == null) {
                Logger.GetInstance().Error("Invalid Argument @ frmSystemOutputSourceNoSelect.OnProcessCommand : " + args);
                return ApplicationResult.ErrorImplement;
            }

            // ApplicationCommandにより親フォームから遷移してきた場合、呼び出し元からパイロット番号を受け取り、挙動の切替を行う
            this.penCallerId = srcSelectArgs.CallerId;
            
            // The byte fields are copied into this form's own poCategory3 rather than replacing
            // that object.
            this.poCategory3.byDetails1 = srcSelectArgs.Category3.byDetails1;
            this.poCategory3.byDetails2 = srcSelectArgs.Category3.byDetails2;

            if (this.poCategory3.byDetails1 == 0 && this.poCategory3.byDetails2 == 0)
            {
                // A 0/0 pair means OFF: the grid is matched to "OFF" and the first category is
                // shown.
                this.tbn.MatchValue("OFF");
                this.cmbCate.SelectedIndex = 0;
            }
            else
            {
                // Setting the index raises cmbCate_SelectedIndexChanged only when the value
                // changes. The explicit SetSelectedIndex below is therefore still needed when the
                // combo already shows this category. For the pair (3, 6), this selects combo index
                // 2 and button index 5.
                this.cmbCate.SelectedIndex = this.poCategory3.byDetails1 - 1;
                this.tbn.SetSelectedIndex(this.poCategory3.byDetails2 - 1);
            }

            this.tbn.UpdateSelectText();

            // 無事にここまで実行されていたら、コマンド処理は成功となる
            return ApplicationResult.Success;
        }

        /// <summary>
        /// 二次元配列から値を探し、そのカテゴリ名を返す
        /// </summary>
        /// <param name="value">探すものの名前</param>
        /// <returns>名前</returns>
        private string FindArray(string value)
        {
            string strName = null;
            // 二次元配列の値を解析
            for (int i = 0; i < this.arySelList.Length; i++)
            {
                for (int j = 0; j < this.arySelList[i].Length; j++)
                {
                    if (this.arySelList[i][j] == value)
                    {
                        strName = this.cmbCate.Items[i].ToString();
                    }
                }
            }

            return strName;
        }

        /// <summary>
        /// 決定ボタンを押したときの動作
        /// </summary>
        /// <param name="sender">イベントオブジェクト</param>
        /// <param name="e">イベントハンドラ</param>
        private void btnOK_Click(object sender, EventArgs e) {
            SrcNoSelectArgs args = new SrcNoSelectArgs();
            // Name is the grid's current value, and Category3 is the pair kept up to date by
            // tbn_ValueChanged.
            args.Name = this.tbn.GetValue();
            args.Category3 = this.poCategory3;

            // penCallerId is the id received in OnProcessCommand. The result is sent to the caller
            // before the caller is activated and this form closes.
            Console.SendApplicationCommand(penCallerId, args);
            Console.SendApplicationActivate(this.penCallerId);
            this.Close();
        }

        /// <summary>
        /// CATEGORY選択
        /// ToggleButtonDataGridViewのボタン配置を随意に変更
        /// </summary>
        /// <param name="sender">コントロール</param>
        /// <param name="e">event</param>
        private void cmbCate_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmb = sender as ComboBox;
            // The combo index selects the matching row of arySelList as the set of button values
            // shown in the grid.
            this.tbn.ButtonValueItem = this.arySelList[cmb.SelectedIndex];

            // The saved slot is reselected only when the saved category is shown again. For
            // example, with the pair (3, 6), switching to index 2 reselects button 5, while other
            // categories leave the selection to the grid.
            if (this.cmbCate.SelectedIndex == this.poCategory3.byDetails1 - 1)
            {
                this.tbn.SetSelectedIndex(this.poCategory3.byDetails2 - 1);
            }
        }

        /// <summary>
        /// トグルボタンをダブルクリックしたとき
        /// もう一回押すのめんどくさいので
        /// </summary>
        /// <param name="sender">ダブルクリックを押したコントロール</param>
        /// <param name="e">ダブルクリックの引数</param>
        private void tbn_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ToggleButtonedDataGridView dgv = (ToggleButtonedDataGridView)sender;
            // Only a cell that holds a value confirms. Double-clicking it acts as pressing OK, and
            // btnOK_Click does not use the null sender and event arguments it is given.
            if (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                this.btnOK_Click(null, null);
            }
        }
    }
}
