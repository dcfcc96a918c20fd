using System;
using System.Windows.Forms;

namespace MixingConsole.Common
{
    /// <summary>
    /// Message boxes of the application.
    /// Wraps MessageBox.Show and logs what is shown. May be called from worker threads.
    /// If the box cannot be shown (e.g. no display), the failure is logged and
    /// DialogResult.None is returned instead of throwing.
    /// </summary>
    public static class McMessageBox
    {
        #region Constants

        /// <summary>
        /// Caption used when the caller gives none and the product name cannot be read.
        /// </summary>
        private const string DEFAULT_CAPTION = "MixingConsole";

        #endregion

        #region Error

        /// <summary>
        /// Shows an error message (OK button, error icon) and logs it.
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="caption">Caption</param>
        /// <returns>Result of the box</returns>
        public static DialogResult Error(string msg, string caption)
        {
            Logger.GetInstance().Error(string.Format("MessageBox [{0}] {1}", caption, msg));
            return ShowBox(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shows an error message with the exception's message appended, and logs the message
        /// with the exception.
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="caption">Caption</param>
        /// <param name="ex">Exception that caused the error (may be null)</param>
        /// <returns>Result of the box</returns>
        public static DialogResult Error(string msg, string caption, Exception ex)
        {
            Logger.GetInstance().Error(string.Format("MessageBox [{0}] {1}", caption, msg), ex);

            string sText = msg;
            if (ex != null && !string.IsNullOrEmpty(ex.Message))
            {
                sText = string.Format("{0}{1}{1}{2}", msg, Environment.NewLine, ex.Message);
            }
            return ShowBox(sText, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion

        #region Show

        /// <summary>
        /// Shows a message (OK button, no icon, default caption).
        /// </summary>
        /// <param name="msg">Message</param>
        /// <returns>Result of the box</returns>
        public static DialogResult Show(string msg)
        {
            return Show(msg, GetDefaultCaption(), MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Shows a message (OK button, no icon).
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="caption">Caption</param>
        /// <returns>Result of the box</returns>
        public static DialogResult Show(string msg, string caption)
        {
            return Show(msg, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Shows a message with the given buttons (no icon).
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="caption">Caption</param>
        /// <param name="buttons">Buttons</param>
        /// <returns>Result of the box</returns>
        public static DialogResult Show(string msg, string caption, MessageBoxButtons buttons)
        {
            return Show(msg, caption, buttons, MessageBoxIcon.None);
        }

        /// <summary>
        /// Shows a message with the given buttons and icon.
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="caption">Caption</param>
        /// <param name="buttons">Buttons</param>
        /// <param name="icon">Icon</param>
        /// <returns>Result of the box</returns>
        public static DialogResult Show(string msg, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            DialogResult oResult = ShowBox(msg, caption, buttons, icon);
            Logger.GetInstance().Info(string.Format("MessageBox [{0}] {1} -> {2}", caption, msg, oResult));
            return oResult;
        }

        #endregion

        #region Question

        /// <summary>
        /// Asks a Yes/No question.
        /// </summary>
        /// <param name="msg">Question</param>
        /// <param name="caption">Caption</param>
        /// <returns>DialogResult.Yes or DialogResult.No</returns>
        public static DialogResult Question(string msg, string caption)
        {
            return Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Asks a Yes/No/Cancel question.
        /// </summary>
        /// <param name="msg">Question</param>
        /// <param name="caption">Caption</param>
        /// <returns>DialogResult.Yes, DialogResult.No or DialogResult.Cancel</returns>
        public static DialogResult QuestionTri(string msg, string caption)
        {
            return Show(msg, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Shows the box. A failure to show it is logged and gives DialogResult.None.
        /// </summary>
        private static DialogResult ShowBox(string msg, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            try
            {
                return MessageBox.Show(msg ?? string.Empty, caption ?? string.Empty, buttons, icon);
            }
            catch (Exception e)
            {
                Logger.GetInstance().Error(string.Format("McMessageBox: the message box could not be shown [{0}] {1}", caption, msg), e);
                return DialogResult.None;
            }
        }

        /// <summary>
        /// Caption for boxes shown without one: the product name of the program.
        /// </summary>
        private static string GetDefaultCaption()
        {
            try
            {
                string sName = Application.ProductName;
                return string.IsNullOrEmpty(sName) ? DEFAULT_CAPTION : sName;
            }
            catch (Exception)
            {
                return DEFAULT_CAPTION;
            }
        }

        #endregion
    }
}
