using System;
using System.Drawing;
using System.Windows.Forms;

namespace MixingConsole.FrameWork
{
    /// <summary>
    /// The program's main window: it belongs to the console, holds the running forms as MDI
    /// children and a menu bar into which the console merges a running form's StaticMenuStrip.
    /// Closing it ends the program.
    /// </summary>
    public class ConsoleWindow : Form
    {
        private MenuStrip menuStrip;
        private ToolStripMenuItem MenuItemFile;
        private ToolStripMenuItem MenuItemFile_Exit;
        private ToolStripMenuItem MenuItemSetup;
        private ToolStripMenuItem MenuItemSetup_SetupMenu;
        private ApplicationConsole poConsole;

        /// <summary>
        /// ConsoleWindowのコンストラクタです。
        /// </summary>
        public ConsoleWindow(ApplicationConsole oConsole)
        {
            this.poConsole = oConsole;
            this.menuStrip = new MenuStrip();
            this.MenuItemFile = new ToolStripMenuItem("File(&F)");
            this.MenuItemFile_Exit = new ToolStripMenuItem("E&xit");
            this.MenuItemSetup = new ToolStripMenuItem("Setup(&S)");
            this.MenuItemSetup_SetupMenu = new ToolStripMenuItem("SetupMenu");

            this.MenuItemFile_Exit.MergeIndex = 1099;
            this.MenuItemFile_Exit.Click += delegate { Close(); };
            this.MenuItemFile.DropDownItems.Add(this.MenuItemFile_Exit);
            // The slot that SETUP MENU replaces with its own SetupMenu submenu while it runs
            // (MergeAction.Replace finds it by its text); clicked, it starts SETUP MENU.
            this.MenuItemSetup_SetupMenu.Enabled = oConsole.IsRegistered(enInvokeId.HostApp_SetupMenu);
            this.MenuItemSetup_SetupMenu.Click += delegate { this.poConsole.SendApplicationStartup(enInvokeId.HostApp_SetupMenu); };
            this.MenuItemSetup.DropDownItems.Add(this.MenuItemSetup_SetupMenu);
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.MenuItemFile, this.MenuItemSetup });
            // Only the console merges into this menu: mono merges an MDI child's first MenuStrip
            // into the MainMenuStrip each time the child is activated, after reverting the merge
            // before; a menu that allows no merge keeps that automatic merge out.
            this.menuStrip.AllowMerge = false;

            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Controls.Add(this.menuStrip);
            // The host screens are laid out for the whole screen (frmMain centres its panel on it);
            // the bounds serve where no window manager maximizes.
            this.StartPosition = FormStartPosition.Manual;
            this.Bounds = Screen.PrimaryScreen.WorkingArea;
            this.WindowState = FormWindowState.Maximized;
            this.Text = "MixingConsole";

            oConsole.MainWindow = this;
            oConsole.MainMenu = this.menuStrip;
        }

        /// <summary>
        /// Starts the host's main screen once the window is up.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.poConsole.SendApplicationStartup(enInvokeId.System);
        }

        /// <summary>
        /// Once no running form has refused to close, the console starts no form any more.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            this.poConsole.IsClosing = !e.Cancel;
        }
    }
}
