using System.Windows.Forms;
using MixingConsole.Common;

namespace MixingConsole.FrameWork
{
    /// <summary>
    /// A screen that ApplicationConsole starts, commands and closes by its enInvokeId.
    /// The console constructs it, runs OnStartup and shows it only when that succeeds.
    /// </summary>
    public class ApplicationForm : BaseForm
    {
        #region フィールド

        private ApplicationConsole poConsole;
        private enInvokeId poInvokeId = enInvokeId.Invalid;

        #endregion

        #region プロパティ

        /// <summary>
        /// The console that runs this form; through it the form starts and commands the others.
        /// </summary>
        public ApplicationConsole Console
        {
            get { return this.poConsole ?? ApplicationConsole.GetInstance(); }
            internal set { this.poConsole = value; }
        }

        /// <summary>
        /// The id under which the console runs this form.
        /// </summary>
        public enInvokeId InvokeId
        {
            get { return this.poInvokeId; }
            internal set { this.poInvokeId = value; }
        }

        /// <summary>
        /// Menu items that the console merges into the main window's menu bar while this form
        /// runs; none by default.
        /// </summary>
        public virtual MenuStrip StaticMenuStrip
        {
            get { return null; }
        }

        #endregion

        #region フレームワークインターフェース

        /// <summary>
        /// フレームワーク起動時の処理を実行します。
        /// </summary>
        protected virtual ApplicationResult OnStartup()
        {
            return ApplicationResult.Succeeded;
        }

        /// <summary>
        /// Asks the form whether it may close; a result other than Succeeded keeps it open.
        /// </summary>
        protected virtual ApplicationResult OnPreShutdown()
        {
            return ApplicationResult.Succeeded;
        }

        /// <summary>
        /// フレームワーク終了時の処理を実行します。
        /// </summary>
        protected virtual ApplicationResult OnShutdown()
        {
            return ApplicationResult.Succeeded;
        }

        /// <summary>
        /// Receives a command that another form sent with SendApplicationCommand.
        /// </summary>
        protected virtual ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            return ApplicationResult.Succeeded;
        }

        internal ApplicationResult DoStartup()
        {
            return OnStartup();
        }

        internal ApplicationResult DoPreShutdown()
        {
            return OnPreShutdown();
        }

        internal ApplicationResult DoShutdown()
        {
            return OnShutdown();
        }

        internal ApplicationResult DoProcessCommand(SendCommandArgs args)
        {
            return OnProcessCommand(args);
        }

        #endregion
    }
}
