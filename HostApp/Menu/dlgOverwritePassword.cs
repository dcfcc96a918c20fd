/*
 * Asks for a password in one of two modes chosen at construction. In new-password mode it shows
 * the lock message and a Without password button. OK then stores the typed text under protection
 * level 2, and Without password stores an empty password under level 1. In verify mode, OK accepts
 * either the program's protect password or the admin password, compared without regard to case.
 * Unless pbNotClearFlg is set, a match resets protection to 0 and clears the stored password. Only
 * a successful OK closes the dialog with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Data;

//************************************************************************
// <semantics>
//   上書き警告ダイアログ
// </semantics>
//************************************************************************
namespace MixingConsole.HostApp.Menu
{
    /// <summary>
    /// 上書き警告ダイアログクラス
    /// </summary>
    public partial class dlgOverwritePassword : BaseForm
    {
        #region Field
        /// <summary>
        /// パスワード新規設定フラグ
        /// </summary>
        private bool pbNewPasswordFlg;
        /// <summary>
        /// プロテクト解除抑止フラグ
        /// </summary>
        private bool pbNotClearFlg;
        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="bNewPasswordFlg">パスワード新規設定フラグ</param>
        public dlgOverwritePassword(bool bNewPasswordFlg)
        {
            InitializeComponent();
            // This overload leaves pbNotClearFlg false, so a correct password in verify mode also
            // clears protection.
            pbNewPasswordFlg = bNewPasswordFlg;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="bNewPasswordFlg">パスワード新規設定フラグ</param>
        /// <param name="bNotClearFlg">プロテクト解除抑止フラグ</param>
        public dlgOverwritePassword(bool bNewPasswordFlg, bool bNotClearFlg)
        {
            InitializeComponent();
            pbNewPasswordFlg = bNewPasswordFlg;
            pbNotClearFlg = bNotClearFlg;
        }
        #endregion

        #region Method
        /// <summary>
        /// フォームロード時
        /// </summary>
        private void dlgOverwritePassword_Load(object sender, EventArgs e)
        {
            // Errors while filling the dialog are logged, and the dialog still opens.
            try
            {
                LoadData();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().Error(ex);
            }
        }

        /// <summary>
        /// 表示内容の設定
        /// </summary>
        private void LoadData()
        {
            // Only verify mode sets AcceptButton, so Enter submits there. New-password mode offers
            // the Without password button instead.
            if (pbNewPasswordFlg)
            {
                lblDisplayText.Text = MixingConsole.Common.Properties.Resources.MSG_INFO_PROPERTY_LOCKPASS;
                btnWithoutPassword.Visible = true;
            }
            else
            {
                lblDisplayText.Text = MixingConsole.Common.Properties.Resources.MSG_INFO_PASSWORD_INPUT;
                this.AcceptButton = btnOK;
            }
        }

        /// <summary>
        /// OKボタンクリック時
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (pbNewPasswordFlg)
            {
                //パスワードを設定してプロテクトする
                string strPassword = (textBox1.Text == null) ? string.Empty : textBox1.Text.ToString();
                // An empty text box stores an empty password under protection level 2, which is
                // different from the level 1 set by Without password.
                TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.byPrgProtect = 2;
                TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.SetProtectPassword(strPassword);
            }
            else
            {
                //入力されたパスワードを照合する（大文字小文字を区別しない）
                string strAdminPassword = TableData.Setup.ConfSysTbl.GetAdminPassword().ToUpper();
                // Both stored passwords and the input are upper-cased, so "mix01" matches a stored
                // "MIX01". Either the program password or the admin password passes.
                string strProtectPassword = TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.GetProtectPassword().ToUpper();
                string strInput = textBox1.Text.ToUpper();
                if (strInput != strProtectPassword && strInput != strAdminPassword)
                {
                    // On a mismatch the dialog stays open without a DialogResult, so the user can
                    // try again.
                    Utiles.ShowInputErrMsgBox(MixingConsole.Common.Properties.Resources.MSG_ERR_PASSWORD);
                    return;
                }

                // With pbNotClearFlg true, the password is only checked and the protection is left
                // as it is.
                if (!pbNotClearFlg)
                {
                    //プロテクトを解除する
                    TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.byPrgProtect = 0;
                    TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.SetProtectPassword(string.Empty);
                }
            }

            // This handler is the only place that reports OK, after a password was set or
            // verified.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Without passwordボタンクリック時
        /// </summary>
        private void btnWithoutPassword_Click(object sender, EventArgs e)
        {
            // Errors while storing the setting are logged, and the dialog closes either way.
            try
            {
                //パスワードなしでプロテクトする
                TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.byPrgProtect = 1;
                TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.SetProtectPassword(string.Empty);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().Error(ex);
            }
            // No DialogResult is set here, so the caller does not receive OK for this choice.
            this.Close();
        }
        #endregion
    }
}
