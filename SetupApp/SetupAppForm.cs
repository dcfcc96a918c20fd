/*
 * Base form for setup screens: it puts the window at a default setup position, shifted left so its
 * right edge stays inside the MDI client area. The Cancel button, the title-bar close command
 * (while Cancel is visible) and the framework's pre-shutdown step all go through ChkUseCloseMsg,
 * which decides from the set of currently open console forms whether a confirmation is asked.
 * Derived forms that call base.OnStartup get the positioning and the Cancel handler swap, and they
 * may override ApplySettings and CheckInput, which return true by default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.FrameWork;
using MixingConsole.Common;

namespace MixingConsole.SetupApp
{
    /// <summary>
    /// SetupAppFormクラスです。
    /// </summary>
    public class SetupAppForm : ApplicationForm
    {

        #region 定数

        /// <summary>WM_SYSCOMMAND</summary>
        private const int WM_SYSCOMMAND = 0x0112;
        /// <summary>SC_CLOSE</summary>
        private const int SC_CLOSE = 0xF060;

        #endregion

        #region 生成・破棄

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// SetupAppFormの破棄を行います。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースが破棄される場合 true、破棄されない場合は false
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SetupAppFormのInitializeComponentを行います。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(292, 231);
            // 
            // SetupAppForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "SetupAppForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SetupAppForm";
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// SetupAppFormのコンストラクタです。
        /// </summary>
        public SetupAppForm()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region フレームワークインターフェース実装

        /// <summary>
        /// フレームワーク起動時の処理を実行します。
        /// </summary>
        /// <returns>処理結果が返ります。</returns>
        protected override ApplicationResult OnStartup()
        {
            // Base startup runs first; the location set afterwards replaces any position it chose.
            ApplicationResult result = base.OnStartup();

            //ローカル独自処理
            // スタートアップ位置を決める
            this.Location = Const.DEFAULT_POS_SETUP_APP;
            // Without an MDI parent the default position is kept as it is.
            if (this.MdiParent != null)
            {
                foreach (System.Windows.Forms.Control objCtrl in this.MdiParent.Controls)
                {
                    MdiClient objClient = objCtrl as MdiClient;
                    if (objClient != null)
                    {
                        //配置したwindowが画面から見えなくなるとき、画面に配置する
                        Point pt = this.Location;
                        // Only the right edge is checked, against the first MdiClient found.
                        // Example: client width 800, form width 300 and default X 600 give 900 >
                        // 800, so X becomes 500; a form 900 wide would give -100, which is clamped
                        // to 0. Y is never changed.
                        if ((pt.X + this.Width) > objClient.ClientRectangle.Width)
                        {
                            int intX = objClient.ClientRectangle.Width - this.Width;
                            //初期化処理により、細工
                            if (intX < 0)
                            {
                                intX = 0; 
                            }
                            this.Location = new Point(intX, this.Location.Y);
                        }
                        // Stops at the first MdiClient so later controls are not examined.
                        break;
                    }
                }
            }
            
            //Closingイベントを明示的にセットする
            btnCancel.Click -= new EventHandler(btnCancel_Click);
            // Removing the base Cancel handler before adding this one keeps a single click from
            // running both; removing a handler that is not attached does nothing.
            btnCancel.Click += new EventHandler(btnCancel_Click_Setup);

            return result;
        }

        /// <summary>
        /// フレームワーク終了時の処理を実行します。
        /// </summary>
        /// <returns>処理結果が返ります。</returns>
        protected override ApplicationResult OnPreShutdown()
        {
            // Formをアクティブ化(抹消しない)
            this.Activate();

            // The question puts the form's title on its first line. When ChkUseCloseMsg is false,
            // no question is asked and shutdown goes ahead.
            if (ChkUseCloseMsg())
            {
                //ダイアログを表示する
                DialogResult drSelect = McMessageBox.Show(
                                            this.Text + System.Environment.NewLine + Common.Properties.Resources.MSG_QUESTION_APPLY_CHANGES_AT_CLOSING,
                                            Common.Properties.Resources.CAPTION_CONFIRM,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question);
                // Any answer other than Yes cancels the shutdown, so the form stays open.
                if (drSelect != DialogResult.Yes)
                {
                    //拒否
                    return ApplicationResult.CancelledError;
                }
            }

            return base.OnShutdown();
        }

        #endregion

        #region privateメソッド

        /// <summary>
        /// Applyボタンイベントハンドラで行う処理です。
        /// </summary>
        protected virtual bool ApplySettings()
        {
            // Returns true for any screen that does not override it.
            return true;
        }

        /// <summary>
        /// OKボタンイベントハンドラで行う処理です。
        /// </summary>
        protected virtual bool CheckInput()
        {
            return true;
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// Cancelボタンイベントハンドラです。
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <param name="e">EventArgs情報</param>
        private void btnCancel_Click_Setup(object sender, EventArgs e)
        {
            // Thanks to the short-circuit &&, ConfirmCancel is shown only when ChkUseCloseMsg is
            // true; any answer other than Yes leaves the form open.
            if ((ChkUseCloseMsg()) && (ConfirmCancel() != DialogResult.Yes))
            {
                return;
            }
            Close();
        }

        /// <summary>
        /// ウィンドウメッセージを横取りします。
        /// </summary>
        /// <param name="m">Windowsメッセージです。</param>
        protected override void WndProc(ref Message m)
        {
            //[x]を押下された場合
            if (m.Msg == WM_SYSCOMMAND)
            {
                // Only the close command is checked, and only while Cancel is visible, so forms
                // that hide Cancel close from the title bar without a question.
                if (m.WParam.ToInt32() == SC_CLOSE && btnCancel.Visible)
                {
                    if ((ChkUseCloseMsg()) && (ConfirmCancel() != DialogResult.Yes))
                    {
                        // Returning before base.WndProc drops the close command, so the window
                        // stays open.
                        return;
                    }
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Cancelボタン押された時にcloseメッセージを表示の使用を判断す
        /// </summary>
        private bool ChkUseCloseMsg()
        {
            // Asking is the default.
            bool blnResult = true;

            // Example: with ConfigInputParamSystemForm open and RestoreFromUsbForm not open, the
            // result is false and no question is shown. If RestoreFromUsbForm is open too, or none
            // of the five forms is open, the result stays true.
            if (Console.Exist(enInvokeId.ConfigInputParamSystemForm) //システム全体パラメータ
                || Console.Exist(enInvokeId.ConfigDefaultParamSystemForm) //Default System Parameter
                || Console.Exist(enInvokeId.ConfigDefaultParamConsoleForm) //Default Console Parameter
                || Console.Exist(enInvokeId.FunctionCredentialForm) //CREDENTIAL
                || Console.Exist(enInvokeId.FunctionCredentialConsoleForm))  //CREDENTIAL (CONSOLE)
            {
                if (!Console.Exist(enInvokeId.RestoreFromUsbForm)) //Restorefromusb/uploadtodbwindow以外
                {
                    blnResult = false;
                }
            }

            return blnResult;
        }

        #endregion

    }
}
