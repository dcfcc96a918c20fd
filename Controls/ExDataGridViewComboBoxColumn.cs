/*
 * Provides a grid combo box column whose cells remember a selected index and a per-item
 * recommended flag array, and whose editing control underlines recommended items. The column sets
 * a template cell of the custom type, and the grid builds new cells from it. When a cell starts
 * editing, InitializeEditingControl switches the editing control to owner drawing and gives it the
 * cell's flags. The control's OnDrawItem then passes those flags to ExComboBox.DrawComboItem.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MixingConsole.Controls
{
    /// <summary>
    /// コンボボックス列です。セルはExDataGridViewComboBoxCellになります。
    /// </summary>
    public class ExDataGridViewComboBoxColumn : DataGridViewComboBoxColumn
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExDataGridViewComboBoxColumn()
        {
            // Every cell of this column is cast to ExDataGridViewComboBoxCell by the forms.
            CellTemplate = new ExDataGridViewComboBoxCell();
        }
    }

    /// <summary>
    /// 選択インデックスと推奨項目を持つコンボボックスセルです。
    /// </summary>
    public class ExDataGridViewComboBoxCell : DataGridViewComboBoxCell
    {
        /// <summary>
        /// 選択インデックス（-1は未選択）
        /// </summary>
        private int pSelectedIndex = -1;

        /// <summary>
        /// 項目ごとの推奨フラグ
        /// </summary>
        private bool[] pRecommendedItems;

        /// <summary>
        /// 選択中の項目のインデックス（-1は未選択）。Valueを設定すると、その値の項目の位置に合わせる。
        /// </summary>
        [Browsable(false)]
        public int SelectedIndex
        {
            get { return pSelectedIndex; }
            // The setter stores any value as given; nothing here checks it against Items.
            set { pSelectedIndex = value; }
        }

        /// <summary>
        /// 項目ごとの推奨フラグ（Itemsと同じ並び）。ドロップダウンではtrueの項目を下線付きで表示する。
        /// </summary>
        [Browsable(false)]
        public bool[] RecommendedItems
        {
            get { return pRecommendedItems; }
            // The array is stored by reference; Clone is the only place it is copied.
            set { pRecommendedItems = value; }
        }

        /// <summary>
        /// 編集コントロールの型（推奨項目を描画するコンボボックス）
        /// </summary>
        public override Type EditType
        {
            get { return typeof(ExDataGridViewComboBoxEditingControl); }
        }

        /// <summary>
        /// 編集コントロールを項目の自分描画にし、推奨フラグを渡します。
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            ExDataGridViewComboBoxEditingControl control = DataGridView.EditingControl as ExDataGridViewComboBoxEditingControl;
            if (control != null)
            {
                // This is set on every edit because the grid reuses one editing control across
                // cells; passing the flags each time also clears the previous cell's flags when
                // this cell has none.
                control.DrawMode = DrawMode.OwnerDrawFixed;
                control.RecommendedItems = pRecommendedItems;
            }
        }

        /// <summary>
        /// 値を設定し、その値の項目の位置を選択インデックスにします（項目に無い値は変えない）。
        /// </summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            bool result = base.SetValue(rowIndex, value);
            if (result && value != null)
            {
                // IndexOf compares by equality: with Items {"Low", "Mid", "High"} and the value
                // "Mid", the index becomes 1, while a value not in Items, a null value or a failed
                // set keeps the old index.
                int index = Items.IndexOf(value);
                if (index >= 0) { pSelectedIndex = index; }
            }
            return result;
        }

        /// <summary>
        /// セルの複製（独自プロパティも写す）
        /// </summary>
        public override object Clone()
        {
            ExDataGridViewComboBoxCell cell = (ExDataGridViewComboBoxCell)base.Clone();
            cell.pSelectedIndex = pSelectedIndex;
            // The flag array is copied so the clone and the original do not share it.
            cell.pRecommendedItems = pRecommendedItems == null ? null : (bool[])pRecommendedItems.Clone();
            return cell;
        }
    }

    /// <summary>
    /// ExDataGridViewComboBoxCellの編集コントロール（推奨項目を下線付きで描画する）
    /// </summary>
    public class ExDataGridViewComboBoxEditingControl : DataGridViewComboBoxEditingControl
    {
        /// <summary>
        /// 項目ごとの推奨フラグ
        /// </summary>
        internal bool[] RecommendedItems { get; set; }

        /// <summary>
        /// 項目を描画します。
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // This uses the same drawing as ExComboBox, so the grid's dropdown and standalone
            // boxes show recommended items alike.
            ExComboBox.DrawComboItem(this, e, RecommendedItems);
            base.OnDrawItem(e);
        }
    }
}
