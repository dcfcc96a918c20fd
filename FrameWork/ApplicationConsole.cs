using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;

namespace MixingConsole.FrameWork
{
    /// <summary>
    /// The console that runs the program's screens: a registry from enInvokeId to the form class
    /// that serves it, and the table of the forms that are running, at most one per id.
    /// Forms reach it through ApplicationForm.Console, the console link through ComFacade.
    /// Requests from other threads are carried out on the main window's thread.
    /// A screen runs as an MDI child of the main window; a dialog (an ApplicationDialog, a form
    /// with a FixedDialog border or one registered with RegisterDialog) runs as a window of its
    /// own that the main window owns, so that it keeps its size when a screen is maximized.
    /// </summary>
    public class ApplicationConsole
    {
        #region フィールド

        private static readonly ApplicationConsole poInstance = new ApplicationConsole();

        private readonly Dictionary<enInvokeId, Func<enInvokeId, ApplicationForm>> poRegistry = new Dictionary<enInvokeId, Func<enInvokeId, ApplicationForm>>();
        private readonly Dictionary<enInvokeId, ApplicationForm> poRunning = new Dictionary<enInvokeId, ApplicationForm>();
        private readonly HashSet<enInvokeId> poBusy = new HashSet<enInvokeId>();
        private readonly HashSet<enInvokeId> poDialogIds = new HashSet<enInvokeId>();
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
            this.poDialogIds.Remove(id);
        }

        /// <summary>
        /// Registers a form class whose constructor takes the id it is started under.
        /// </summary>
        public void Register(enInvokeId id, Func<enInvokeId, ApplicationForm> factory)
        {
            this.poRegistry[id] = factory;
            this.poDialogIds.Remove(id);
        }

        /// <summary>
        /// Registers a form class that serves id as a dialog over the main window, as an
        /// ApplicationDialog runs, though it derives from another class.
        /// </summary>
        public void RegisterDialog(enInvokeId id, Func<ApplicationForm> factory)
        {
            Register(id, factory);
            this.poDialogIds.Add(id);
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
                    bool bDialog = IsDialog(id, oForm);
                    if (this.MainWindow != null && this.MainWindow.IsMdiContainer)
                    {
                        // An MDI child is maximized as soon as another one is (the fader table and
                        // the layout maximize themselves), so a dialog is a window of its own.
                        if (bDialog)
                        {
                            oForm.Owner = this.MainWindow;
                        }
                        else
                        {
                            oForm.MdiParent = this.MainWindow;
                        }
                    }

                    ApplicationResult oResult = oForm.DoStartup();
                    if (oResult != ApplicationResult.Succeeded)
                    {
                        this.poLogger.Info("Startup refused : " + id + " " + oResult);
                        oForm.Dispose();
                        return oResult;
                    }

                    if (oForm.Owner != null && oForm.StartPosition == FormStartPosition.Manual)
                    {
                        // The form placed itself as in the main window's MDI area.
                        Rectangle oArea = GetHostArea();
                        oForm.Location = new Point(oArea.Left + oForm.Left, oArea.Top + oForm.Top);
                    }

                    this.poRunning[id] = oForm;
                    MenuStrip oStrip = oForm.StaticMenuStrip;
                    List<MergeStep> oMerged = null;
                    if (oStrip != null && this.MainMenu != null)
                    {
                        oMerged = new List<MergeStep>();
                        MergeItems(oStrip, this.MainMenu, oMerged);
                    }
                    oForm.FormClosed += delegate
                    {
                        ApplicationForm oCurrent;
                        if (this.poRunning.TryGetValue(id, out oCurrent) && oCurrent == oForm)
                        {
                            this.poRunning.Remove(id);
                        }
                        if (oMerged != null)
                        {
                            RevertMerge(oMerged);
                            oMerged = null;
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
        /// The main window's MDI area in screen coordinates, over which the dialogs are placed;
        /// the primary screen's working area while the main window is not on screen.
        /// </summary>
        public Rectangle GetHostArea()
        {
            Form oWindow = this.MainWindow;
            if (oWindow == null || !oWindow.IsHandleCreated)
            {
                return Screen.PrimaryScreen.WorkingArea;
            }
            foreach (Control oControl in oWindow.Controls)
            {
                MdiClient oClient = oControl as MdiClient;
                if (oClient != null)
                {
                    return oClient.RectangleToScreen(oClient.ClientRectangle);
                }
            }
            return oWindow.RectangleToScreen(oWindow.ClientRectangle);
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

        /// <summary>
        /// True for a form that runs as a dialog over the main window rather than as a screen in it.
        /// </summary>
        private bool IsDialog(enInvokeId id, Form oForm)
        {
            return oForm is ApplicationDialog
                   || oForm.FormBorderStyle == FormBorderStyle.FixedDialog
                   || this.poDialogIds.Contains(id);
        }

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

        #region メニューのマージ

        // The console merges a form's StaticMenuStrip itself, as the items' MergeAction and
        // MergeIndex say, and keeps what it changed to undo it: mono's ToolStripManager leaves the
        // main menu marked as merged, which mono's MDI activation then reverts, and its
        // RevertMerge does not put back an item replaced inside a submenu.

        /// <summary>
        /// One change of a merge: an item taken from the position FromIndex in From and put into
        /// To, or only removed from From when To is null.
        /// </summary>
        private class MergeStep
        {
            public ToolStripItem Item;
            public ToolStrip From;
            public int FromIndex;
            public ToolStrip To;
        }

        /// <summary>
        /// Merges the items of oSource into oTarget: Append adds an item at the end, Insert at its
        /// MergeIndex; MatchOnly merges its submenu into the matching item's, Replace puts it in
        /// place of the matching item, Remove takes the matching item out. An item matches by its
        /// text, else by its MergeIndex as a position; MatchOnly, Replace and Remove without a match
        /// do nothing.
        /// </summary>
        private static void MergeItems(ToolStrip oSource, ToolStrip oTarget, List<MergeStep> oSteps)
        {
            ToolStripItem[] aoItems = new ToolStripItem[oSource.Items.Count];
            oSource.Items.CopyTo(aoItems, 0);
            foreach (ToolStripItem oItem in aoItems)
            {
                switch (oItem.MergeAction)
                {
                    case MergeAction.Append:
                        MoveItem(oItem, oSource, oTarget, oTarget.Items.Count, oSteps);
                        break;

                    case MergeAction.Insert:
                        if (oItem.MergeIndex > -1)
                        {
                            MoveItem(oItem, oSource, oTarget, Math.Min(oItem.MergeIndex, oTarget.Items.Count), oSteps);
                        }
                        break;

                    default:
                        ToolStripItem oMatch = FindMatch(oItem, oTarget);
                        if (oMatch == null) break;
                        if (oItem.MergeAction == MergeAction.MatchOnly)
                        {
                            ToolStripDropDownItem oSourceMenu = oItem as ToolStripDropDownItem;
                            ToolStripDropDownItem oTargetMenu = oMatch as ToolStripDropDownItem;
                            if (oSourceMenu != null && oTargetMenu != null && oSourceMenu.HasDropDownItems)
                            {
                                MergeItems(oSourceMenu.DropDown, oTargetMenu.DropDown, oSteps);
                            }
                            break;
                        }
                        int iIndex = oTarget.Items.IndexOf(oMatch);
                        oTarget.Items.Remove(oMatch);
                        oSteps.Add(new MergeStep { Item = oMatch, From = oTarget, FromIndex = iIndex });
                        if (oItem.MergeAction == MergeAction.Replace)
                        {
                            MoveItem(oItem, oSource, oTarget, iIndex, oSteps);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// The item of oTarget that oItem matches: the one with its text, else the one at its
        /// MergeIndex.
        /// </summary>
        private static ToolStripItem FindMatch(ToolStripItem oItem, ToolStrip oTarget)
        {
            foreach (ToolStripItem oCandidate in oTarget.Items)
            {
                if (string.Equals(oItem.Text, oCandidate.Text, StringComparison.OrdinalIgnoreCase))
                {
                    return oCandidate;
                }
            }
            if (oItem.MergeIndex > -1 && oItem.MergeIndex < oTarget.Items.Count)
            {
                return oTarget.Items[oItem.MergeIndex];
            }
            return null;
        }

        private static void MoveItem(ToolStripItem oItem, ToolStrip oSource, ToolStrip oTarget, int iIndex, List<MergeStep> oSteps)
        {
            int iFromIndex = oSource.Items.IndexOf(oItem);
            oSource.Items.Remove(oItem);
            oTarget.Items.Insert(iIndex, oItem);
            oSteps.Add(new MergeStep { Item = oItem, From = oSource, FromIndex = iFromIndex, To = oTarget });
        }

        /// <summary>
        /// Undoes the steps of a merge, last first: each moved item goes back to its place in the
        /// form's strip (or is disposed with it when the form's strip is gone already), each
        /// removed item back to its place in the main menu.
        /// </summary>
        private static void RevertMerge(List<MergeStep> oSteps)
        {
            for (int i = oSteps.Count - 1; i >= 0; i--)
            {
                MergeStep oStep = oSteps[i];
                if (oStep.To != null)
                {
                    oStep.To.Items.Remove(oStep.Item);
                }
                if (oStep.From.IsDisposed)
                {
                    oStep.Item.Dispose();
                }
                else
                {
                    oStep.From.Items.Insert(Math.Min(oStep.FromIndex, oStep.From.Items.Count), oStep.Item);
                }
            }
        }

        #endregion
    }
}
