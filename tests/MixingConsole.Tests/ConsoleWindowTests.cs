/*
 * Tests ConsoleWindow against the ApplicationConsole singleton. WithMainWindow shows a new window,
 * runs a test body and then shuts down the screens it names, so the console's registrations, main
 * window and menu are as before for other tests. Small forms defined here supply a menu strip to
 * merge, a maximized screen, and a dialog that places itself. The assertions read the menu as text
 * through Describe and check the parent, owner and position of the forms.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MixingConsole.FrameWork;
using MixingConsole.HostApp.Common;
using Xunit;

namespace MixingConsole.Tests
{
    /// <summary>
    /// The main window: the console merges a running form's StaticMenuStrip into its menu and
    /// undoes it when the form closes; a dialog opens over it at its own size while a screen in it
    /// is maximized.
    /// </summary>
    public class ConsoleWindowTests
    {
        /// <summary>A screen without menus; maximized when asked.</summary>
        private class ScreenForm : ApplicationForm
        {
            public ScreenForm(bool bMaximized)
            {
                // A maximized screen is used to check that dialogs still open at their own size
                // alongside it.
                if (bMaximized) this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>A form whose hidden static strip carries SETUP MENU's merge actions.</summary>
        private class MenuForm : ApplicationForm
        {
            public readonly MenuStrip Strip = new MenuStrip();
            /// <summary>
            /// SetupMenu has MergeAction.Replace, so it takes the place of the main menu's
            /// SetupMenu item when merged.
            /// </summary>
            public readonly ToolStripMenuItem SetupMenu = Item("SetupMenu", MergeAction.Replace, 9100,
                Item("SYSTEM", MergeAction.Replace, 9001),
                Item("MAINTENANCE", MergeAction.Append, -1, Item("Restore Setup data", MergeAction.Append, -1)));

            public MenuForm()
            {
                this.Strip.Items.AddRange(new ToolStripItem[]
                {
                    Item("File(&F)", MergeAction.MatchOnly, 1000,
                         Item("&Save Setup File", MergeAction.Insert, 1001),
                         Item("&Load Setup File", MergeAction.Insert, 1002),
                         Item("del 1", MergeAction.Remove, 1011)),
                    Item("Setup(&S)", MergeAction.MatchOnly, 9000, this.SetupMenu),
                    Item("Maintenance", MergeAction.Replace, 2000),
                });
                // The strip is hidden and added to the form's controls; its items reach the main
                // menu only through StaticMenuStrip.
                this.Strip.Visible = false;
                this.Controls.Add(this.Strip);
            }

            public override MenuStrip StaticMenuStrip
            {
                get { return this.Strip; }
            }
        }

        /// <summary>A host dialog that places itself over the lower half of the host.</summary>
        private class HostDialog : ApplicationDialog
        {
            public HostDialog()
            {
                this.ClientSize = new Size(300, 200);
                // InitDialog runs after ClientSize is set, and the later test expects 300 by 200
                // to remain.
                InitDialog();
            }

            protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
            {
                // Called when the console sends this dialog a command, which places it over the
                // lower half of the host area.
                GetHostDialogLocation(0, WindowLocation.Lower);
                return ApplicationResult.Succeeded;
            }
        }

        /// <summary>
        /// Builds a menu item with the given merge action, merge index and child items.
        /// </summary>
        private static ToolStripMenuItem Item(string strText, MergeAction enAction, int iIndex, params ToolStripItem[] aoChildren)
        {
            ToolStripMenuItem oItem = new ToolStripMenuItem(strText);
            oItem.MergeAction = enAction;
            oItem.MergeIndex = iIndex;
            oItem.DropDownItems.AddRange(aoChildren);
            return oItem;
        }

        /// <summary>
        /// Renders items as comma-separated text, with children in brackets after an item that has
        /// any, for example "File(&amp;F)[E&amp;xit]".
        /// </summary>
        private static string Describe(ToolStripItemCollection aoItems)
        {
            return string.Join(",", aoItems.Cast<ToolStripItem>().Select(oItem =>
            {
                ToolStripDropDownItem oMenu = oItem as ToolStripDropDownItem;
                return (oMenu != null && oMenu.HasDropDownItems) ? oItem.Text + "[" + Describe(oMenu.DropDownItems) + "]" : oItem.Text;
            }));
        }

        /// <summary>
        /// Runs body with a shown main window and puts the console back as the other tests use it.
        /// </summary>
        private static void WithMainWindow(System.Action<ApplicationConsole, ConsoleWindow> body, params enInvokeId[] aoIds)
        {
            // The current MainWindow and MainMenu are kept so that the finally block can put them
            // back.
            ApplicationConsole oConsole = ApplicationConsole.GetInstance();
            Form oMainWindow = oConsole.MainWindow;
            MenuStrip oMainMenu = oConsole.MainMenu;
            oConsole.Register(enInvokeId.System, () => new ScreenForm(false));
            ConsoleWindow oWindow = new ConsoleWindow(oConsole);
            try
            {
                oWindow.Show();
                body(oConsole, oWindow);
            }
            finally
            {
                // Each screen the test started is shut down, then System, so that none stays
                // registered as running.
                foreach (enInvokeId id in aoIds.Concat(new[] { enInvokeId.System }))
                {
                    oConsole.SendApplicationShutdown(id);
                }
                oWindow.Dispose();
                oConsole.MainWindow = oMainWindow;
                oConsole.MainMenu = oMainMenu;
                // IsClosing is cleared and the forms re-registered, giving the next test the
                // program's usual setup.
                oConsole.IsClosing = false;
                Program.RegisterForms(oConsole);
            }
        }

        [Fact]
        public void StaticMenuStripIsMergedWhileTheFormRunsAndTheMenuIsAsBeforeWhenItCloses()
        {
            MenuForm oForm = null;
            ApplicationConsole.GetInstance().Register(enInvokeId.HostApp_SetupMenu, () => oForm = new MenuForm());
            WithMainWindow((oConsole, oWindow) =>
            {
                oConsole.Register(enInvokeId.StartNavigation, () => new ScreenForm(false));
                string strBefore = Describe(oConsole.MainMenu.Items);
                // Before the merge the main menu holds only Exit under File and the SetupMenu slot
                // under Setup.
                Assert.Equal("File(&F)[E&xit],Setup(&S)[SetupMenu]", strBefore);

                // Running the cycle twice shows that, after the form closes, the menu can be
                // merged again the same way.
                for (int i = 0; i < 2; i++)
                {
                    // Started by the main menu's slot, which the form's SetupMenu then replaces.
                    ToolStripMenuItem oSetup = (ToolStripMenuItem)oConsole.MainMenu.Items[1];
                    oSetup.DropDownItems[0].PerformClick();
                    Assert.True(oConsole.Exist(enInvokeId.HostApp_SetupMenu));

                    // The expected text shows the Insert items added after Exit, the Replace items
                    // taking their slots, and the Remove item and top-level Maintenance with no
                    // match leaving nothing.
                    string strMerged = "File(&F)[E&xit,&Save Setup File,&Load Setup File],Setup(&S)[SetupMenu[SYSTEM,MAINTENANCE[Restore Setup data]]]";
                    Assert.Equal(strMerged, Describe(oConsole.MainMenu.Items));
                    Assert.Same(oForm.SetupMenu, oSetup.DropDownItems[0]);

                    // Another screen activated and closed leaves the merge as it is.
                    oConsole.SendApplicationStartup(enInvokeId.StartNavigation);
                    // DoEvents handles the queued window messages, so the activation has taken
                    // place before the menu is read.
                    Application.DoEvents();
                    Assert.Equal(strMerged, Describe(oConsole.MainMenu.Items));
                    oConsole.SendApplicationShutdown(enInvokeId.StartNavigation);
                    Assert.Equal(strMerged, Describe(oConsole.MainMenu.Items));

                    oConsole.SendApplicationShutdown(enInvokeId.HostApp_SetupMenu);
                    Assert.Equal(strBefore, Describe(oConsole.MainMenu.Items));
                }
            }, enInvokeId.HostApp_SetupMenu, enInvokeId.StartNavigation);
        }

        [Fact]
        public void DialogOpensOverTheMainWindowAtItsOwnSizeWhileAScreenIsMaximized()
        {
            WithMainWindow((oConsole, oWindow) =>
            {
                ScreenForm oScreen = null;
                HostDialog oDialog = null;
                ScreenForm oRegisteredDialog = null;
                oConsole.Register(enInvokeId.StartNavigation, () => oScreen = new ScreenForm(true));
                oConsole.Register(enInvokeId.COMMUNICATE_LAUNCH_OPERATIONLOG, () => oDialog = new HostDialog());
                oConsole.RegisterDialog(enInvokeId.frmSetup, () => oRegisteredDialog = new ScreenForm(false));

                oConsole.SendApplicationStartup(enInvokeId.StartNavigation);
                oConsole.SendApplicationStartup(enInvokeId.COMMUNICATE_LAUNCH_OPERATIONLOG);
                oConsole.SendApplicationCommand(enInvokeId.COMMUNICATE_LAUNCH_OPERATIONLOG, new SendCommandArgs());
                oConsole.SendApplicationStartup(enInvokeId.frmSetup);
                // DoEvents lets the pending show and layout messages run before positions are
                // read.
                Application.DoEvents();

                Assert.Same(oWindow, oScreen.MdiParent);
                Assert.Equal(FormWindowState.Maximized, oScreen.WindowState);
                foreach (Form oOwned in new Form[] { oDialog, oRegisteredDialog })
                {
                    // Both the command-driven dialog and the one registered through RegisterDialog
                    // are owned windows rather than MDI children, so the maximized screen does not
                    // maximize them.
                    Assert.Null(oOwned.MdiParent);
                    Assert.Same(oWindow, oOwned.Owner);
                    Assert.Equal(FormWindowState.Normal, oOwned.WindowState);
                }
                Assert.Equal(new Size(300, 200), oDialog.ClientSize);

                // Over the lower half of the host area, inside it.
                Rectangle oArea = oConsole.GetHostArea();
                // With an area of top 0 and height 600 and a dialog about 230 high, min(0 + 300,
                // 600 - 230) gives a top of 300; the second term keeps a tall dialog inside the
                // area.
                Assert.Equal(System.Math.Min(oArea.Top + oArea.Height / 2, oArea.Bottom - oDialog.Height), oDialog.Top);
                Assert.Equal(oArea.Left, oDialog.Left);
            }, enInvokeId.StartNavigation, enInvokeId.COMMUNICATE_LAUNCH_OPERATIONLOG, enInvokeId.frmSetup);
        }
    }
}
