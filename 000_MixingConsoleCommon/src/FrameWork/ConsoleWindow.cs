using System;
using System.Drawing;
using System.Windows.Forms;

namespace MixingConsole.FrameWork
{
    /// <summary>
    /// The program's main window: it belongs to the console, holds the running forms as MDI
    /// children and a menu bar into which a running form's StaticMenuStrip is merged.
    /// Closing it ends the program.
    /// </summary>
    public class ConsoleWindow : Form
    {
        private MenuStrip menuStrip;
        private ToolStripMenuItem MenuItemFile;
        private ToolStripMenuItem MenuItemFile_Exit;
        private ToolStripMenuItem MenuItemSetup;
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

            this.MenuItemFile_Exit.MergeIndex = 1099;
            this.MenuItemFile_Exit.Click += delegate { Close(); };
            this.MenuItemFile.DropDownItems.Add(this.MenuItemFile_Exit);
            // The Setup menu is only a slot for the items a running form merges in.
            this.MenuItemSetup.Visible = false;
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.MenuItemFile, this.MenuItemSetup });
            this.MenuItemSetup.DropDown.ItemAdded += delegate { UpdateSetupMenu(); };
            this.MenuItemSetup.DropDown.ItemRemoved += delegate { UpdateSetupMenu(); };

            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Controls.Add(this.menuStrip);
            this.ClientSize = new Size(1024, 700);
            this.StartPosition = FormStartPosition.CenterScreen;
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

        private void UpdateSetupMenu()
        {
            this.MenuItemSetup.Visible = this.MenuItemSetup.DropDownItems.Count > 0;
        }
    }
}
