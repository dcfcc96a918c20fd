using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MixingConsole.Common;

namespace MixingConsole.FrameWork
{
    /// <summary>
    /// The console that runs the program's screens: a registry from enInvokeId to the form class
    /// that serves it, and the table of the forms that are running, at most one per id.
    /// Forms reach it through ApplicationForm.Console, the console link through ComFacade.
    /// Requests from other threads are carried out on the main window's thread.
    /// </summary>
    public class ApplicationConsole
    {
        #region フィールド

        private static readonly ApplicationConsole poInstance = new ApplicationConsole();

        private readonly Dictionary<enInvokeId, Func<enInvokeId, ApplicationForm>> poRegistry = new Dictionary<enInvokeId, Func<enInvokeId, ApplicationForm>>();
        private readonly Dictionary<enInvokeId, ApplicationForm> poRunning = new Dictionary<enInvokeId, ApplicationForm>();
        private readonly HashSet<enInvokeId> poBusy = new HashSet<enInvokeId>();
        private Logger poLogger = Logger.GetInstance();

        #endregion

        #region 生成

        /// <summary>
        /// The program's one console.
        /// </summary>
        public static ApplicationConsole GetInstance()
        {
            return poInstance;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// The program's main window: the forms are its MDI children when it is an MDI container.
        /// </summary>
        public Form MainWindow { get; set; }

        /// <summary>
        /// The main window's menu bar, into which a running form's StaticMenuStrip is merged.
        /// </summary>
        public MenuStrip MainMenu { get; set; }

        /// <summary>
        /// Set while the main window closes: no form is started any more.
        /// </summary>
        public bool IsClosing { get; set; }

        #endregion

        #region 登録

        /// <summary>
        /// Registers the form class that serves id.
        /// </summary>
        public void Register(enInvokeId id, Func<ApplicationForm> factory)
        {
            this.poRegistry[id] = delegate (enInvokeId invokeId) { return factory(); };
        }

        /// <summary>
        /// Registers a form class whose constructor takes the id it is started under.
        /// </summary>
        public void Register(enInvokeId id, Func<enInvokeId, ApplicationForm> factory)
        {
            this.poRegistry[id] = factory;
        }

        /// <summary>
        /// True when a form class serves id.
        /// </summary>
        public bool IsRegistered(enInvokeId id)
        {
            return this.poRegistry.ContainsKey(id);
        }

        #endregion

        #region フレームワークインターフェース

        /// <summary>
        /// Starts the form for id: constructs it, runs its OnStartup and shows it only when that
        /// succeeds. A form that runs already is brought to the front.
        /// </summary>
        public ApplicationResult SendApplicationStartup(enInvokeId id)
        {
            return OnUiThread<ApplicationResult>(delegate
            {
                ApplicationForm oForm;
                if (this.poRunning.TryGetValue(id, out oForm))
                {
                    BringToFront(oForm);
                    return ApplicationResult.Succeeded;
                }
                if (this.poBusy.Contains(id)) return ApplicationResult.Busy;
                Func<enInvokeId, ApplicationForm> oFactory;
                if (!this.poRegistry.TryGetValue(id, out oFactory)) return ApplicationResult.NotFound;
                if (this.IsClosing) return ApplicationResult.Failed;

                this.poBusy.Add(id);
                try
                {
                    oForm = oFactory(id);
                    oForm.Console = this;
                    oForm.InvokeId = id;
                    if (this.MainWindow != null && this.MainWindow.IsMdiContainer)
                    {
                        oForm.MdiParent = this.MainWindow;
                    }

                    ApplicationResult oResult = oForm.DoStartup();
                    if (oResult != ApplicationResult.Succeeded)
                    {
                        this.poLogger.Info("Startup refused : " + id + " " + oResult);
                        oForm.Dispose();
                        return oResult;
                    }

                    this.poRunning[id] = oForm;
                    MenuStrip oStrip = oForm.StaticMenuStrip;
                    if (oStrip != null && this.MainMenu != null)
                    {
                        ToolStripManager.Merge(oStrip, this.MainMenu);
                    }
                    oForm.FormClosed += delegate
                    {
                        ApplicationForm oCurrent;
                        if (this.poRunning.TryGetValue(id, out oCurrent) && oCurrent == oForm)
                        {
                            this.poRunning.Remove(id);
                        }
                        if (oStrip != null && this.MainMenu != null)
                        {
                            ToolStripManager.RevertMerge(this.MainMenu, oStrip);
                        }
                    };
                    oForm.Show();
                    this.poLogger.Info("Startup : " + id);
                    return ApplicationResult.Succeeded;
                }
                catch (Exception ex)
                {
                    this.poLogger.Error("Startup failed : " + id, ex);
                    McMessageBox.Error(string.Format(MixingConsole.Common.Properties.Resources.MSG_ERR_FORM_OPEN, id),
                                       MixingConsole.Common.Properties.Resources.CAPTION_ERROR, ex);
                    if (oForm != null && !this.poRunning.ContainsKey(id)) oForm.Dispose();
                    return ApplicationResult.Failed;
                }
                finally
                {
                    this.poBusy.Remove(id);
                }
            });
        }

        /// <summary>
        /// Hands args to the OnProcessCommand of the form that runs under id.
        /// </summary>
        public ApplicationResult SendApplicationCommand(enInvokeId id, SendCommandArgs args)
        {
            return OnUiThread<ApplicationResult>(delegate
            {
                ApplicationForm oForm;
                if (!this.poRunning.TryGetValue(id, out oForm)) return ApplicationResult.NotFound;
                return oForm.DoProcessCommand(args);
            });
        }

        /// <summary>
        /// Asks the form under id whether it may close (its OnPreShutdown).
        /// </summary>
        public ApplicationResult SendApplicationPreShutdown(enInvokeId id)
        {
            return OnUiThread<ApplicationResult>(delegate
            {
                ApplicationForm oForm;
                if (!this.poRunning.TryGetValue(id, out oForm)) return ApplicationResult.NotFound;
                if (this.poBusy.Contains(id)) return ApplicationResult.Busy;
                return oForm.DoPreShutdown();
            });
        }

        /// <summary>
        /// Runs the OnShutdown of the form under id and closes it when that succeeds.
        /// </summary>
        public ApplicationResult SendApplicationShutdown(enInvokeId id)
        {
            return OnUiThread<ApplicationResult>(delegate
            {
                ApplicationForm oForm;
                if (!this.poRunning.TryGetValue(id, out oForm)) return ApplicationResult.NotFound;
                if (this.poBusy.Contains(id)) return ApplicationResult.Busy;

                this.poBusy.Add(id);
                try
                {
                    ApplicationResult oResult = oForm.DoShutdown();
                    if (oResult != ApplicationResult.Succeeded) return oResult;
                    oForm.Close();
                    // A form whose OnClosing refuses stays in the running table.
                    return this.poRunning.ContainsKey(id) ? ApplicationResult.Failed : ApplicationResult.Succeeded;
                }
                finally
                {
                    this.poBusy.Remove(id);
                }
            });
        }

        /// <summary>
        /// Brings the form under id to the front.
        /// </summary>
        public ApplicationResult SendApplicationActivate(enInvokeId id)
        {
            return OnUiThread<ApplicationResult>(delegate
            {
                ApplicationForm oForm;
                if (!this.poRunning.TryGetValue(id, out oForm)) return ApplicationResult.NotFound;
                BringToFront(oForm);
                return ApplicationResult.Succeeded;
            });
        }

        /// <summary>
        /// True while a form runs under id.
        /// </summary>
        public bool Exist(enInvokeId id)
        {
            return OnUiThread<bool>(delegate { return this.poRunning.ContainsKey(id); });
        }

        #endregion

        #region privateメソッド

        private static void BringToFront(Form oForm)
        {
            if (oForm.WindowState == FormWindowState.Minimized)
            {
                oForm.WindowState = FormWindowState.Normal;
            }
            oForm.Activate();
        }

        /// <summary>
        /// Runs a request on the main window's thread when it comes from another thread.
        /// </summary>
        private T OnUiThread<T>(Func<T> request)
        {
            Form oWindow = this.MainWindow;
            if (oWindow != null && oWindow.IsHandleCreated && oWindow.InvokeRequired)
            {
                return (T)oWindow.Invoke(request);
            }
            return request();
        }

        #endregion
    }
}
