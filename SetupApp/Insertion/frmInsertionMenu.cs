/*
 * Shows a small second-level setup menu whose two buttons each ask the console framework, through
 * Console.SendApplicationStartup, to start another setup screen by invoke id, INSERTION_SOURCE or
 * FIXED_INSERTION. The form holds no settings of its own; startup only logs, runs the base startup
 * and then moves the window to a fixed menu position.
 */
using System;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp.Insertion
{
    public partial class frmInsertionMenu : ApplicationForm
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmInsertionMenu()
        {
            InitializeComponent();
        }
        #endregion

        #region オーバーライドメソッド
        /// <summary>
        /// 起動処理を行います。
        /// </summary>
        /// <returns>戻り値</returns>
        protected override ApplicationResult OnStartup()
        {
            Logger.GetInstance().Info("frmInsertionMenu.OnStartup");

            ApplicationResult res = base.OnStartup();

            // The position is set after base.OnStartup, so it replaces any placement made there;
            // the designer's Manual start position makes Windows use this Location as given.
            this.Location = Const.DEFAULT_POS_MENU_LV_2;

            return res;
        }

        /// <summary>
        /// 終了前処理を行います。
        /// </summary>
        /// <returns>戻り値</returns>
        protected override ApplicationResult OnPreShutdown()
        {
            return base.OnPreShutdown();
        }
        #endregion

        #region インサーションメニュー制御

        /// <summary>
        /// INSERTION SOURCEボタンが押されたときの処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントオブジェクト</param>
        private void btnInsertionSource_Click(object sender, EventArgs e)
        {
            // INSERTION SOURCEフォームを呼び出す
            Console.SendApplicationStartup(FrameWork.enInvokeId.INSERTION_SOURCE);
        }

        /// <summary>
        /// FIXED INSERTIONボタンが押されたときの処理
        /// </summary>
        /// <param name="sender">送信元</param>
        /// <param name="e">イベントオブジェクト</param>
        private void btnFixedInsertion_Click(object sender, EventArgs e)
        {
            // FIXED INSERTIONフォームを呼び出す
            Console.SendApplicationStartup(FrameWork.enInvokeId.FIXED_INSERTION);
        }
        #endregion
    }
}
