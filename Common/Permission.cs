using System;
using System.Drawing;
using System.Windows.Forms;

namespace MixingConsole.Common
{
    /// <summary>
    /// The rights of the person who entered SETUP MENU, given by the password entered:
    /// the SI password gives SETUP and SYSTEM, the administrator's gives SETUP, the user's
    /// gives neither.
    /// </summary>
    public static class Permission
    {
        /// <summary>
        /// The rights a password gives.
        /// </summary>
        public class Rights
        {
            public bool CanUseSystem { get; private set; }
            public bool CanUseSetup { get; private set; }

            public Rights(bool bCanUseSetup, bool bCanUseSystem)
            {
                this.CanUseSetup = bCanUseSetup;
                this.CanUseSystem = bCanUseSystem;
            }
        }

        private static Rights poNow = new Rights(false, false);

        /// <summary>
        /// The rights in force.
        /// </summary>
        public static Rights Now
        {
            get { return poNow; }
        }

        /// <summary>
        /// Drops every right.
        /// </summary>
        public static void Clear()
        {
            poNow = new Rights(false, false);
        }

        /// <summary>
        /// Gives the rights of the password that input matches; null when it matches none.
        /// </summary>
        public static Rights Check(string strInput, string strSiPassword, string strAdminPassword, string strUserPassword)
        {
            if (strInput == strSiPassword) return new Rights(true, true);
            if (strInput == strAdminPassword) return new Rights(true, false);
            if (strInput == strUserPassword) return new Rights(false, false);
            return null;
        }

        /// <summary>
        /// Asks for a password until one of the three matches or the user cancels.
        /// </summary>
        /// <returns>false when cancelled; otherwise Now holds the rights of the password.</returns>
        public static bool ShowPswdDialog(string strSiPassword, string strAdminPassword, string strUserPassword)
        {
            Clear();
            using (Form oDlg = new Form())
            {
                TextBox txtPassword = new TextBox();
                Button btnOK = new Button();
                Button btnCancel = new Button();
                Label lblPassword = new Label();

                lblPassword.Text = "Password";
                lblPassword.Location = new Point(12, 15);
                lblPassword.AutoSize = true;
                txtPassword.Location = new Point(80, 12);
                txtPassword.Size = new Size(180, 19);
                txtPassword.MaxLength = 16;
                txtPassword.UseSystemPasswordChar = true;
                btnOK.Text = "OK";
                btnOK.Location = new Point(104, 45);
                btnOK.Size = new Size(75, 23);
                btnCancel.Text = "Cancel";
                btnCancel.Location = new Point(185, 45);
                btnCancel.Size = new Size(75, 23);
                btnCancel.DialogResult = DialogResult.Cancel;
                btnOK.Click += delegate
                {
                    Rights oRights = Check(txtPassword.Text, strSiPassword, strAdminPassword, strUserPassword);
                    if (oRights == null)
                    {
                        Utiles.ShowInputErrMsgBox(MixingConsole.Common.Properties.Resources.MSG_ERR_PASSWORD);
                        txtPassword.SelectAll();
                        return;
                    }
                    poNow = oRights;
                    oDlg.DialogResult = DialogResult.OK;
                };

                oDlg.Text = "SETUP MENU";
                oDlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                oDlg.MaximizeBox = false;
                oDlg.MinimizeBox = false;
                oDlg.ShowInTaskbar = false;
                oDlg.StartPosition = FormStartPosition.CenterScreen;
                oDlg.ClientSize = new Size(274, 80);
                oDlg.Controls.AddRange(new Control[] { lblPassword, txtPassword, btnOK, btnCancel });
                oDlg.AcceptButton = btnOK;
                oDlg.CancelButton = btnCancel;
                return oDlg.ShowDialog() == DialogResult.OK;
            }
        }
    }
}
