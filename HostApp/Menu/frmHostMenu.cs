using System;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Controls.Fader;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.HostApp.Common;

namespace MixingConsole.HostApp.Menu
{
    /// <summary>
    /// The host's main screen (enInvokeId.System): it starts each host screen by its id, sends
    /// the edited layout to the console and sets or clears the program protect. A button whose
    /// screen is not registered stays disabled.
    /// While it runs it holds the console link (unless STAND_ALONE_MODE is on) and shows the main
    /// window's toolbar: the status icons (ToolbarIconsManager), the M1/M2 bus meters and the
    /// MIX STATUS button that opens the mixer panel. SETUP MENU shuts it down before it opens its
    /// own link and starts it again when it closes.
    /// </summary>
    public class frmHostMenu : ApplicationForm
    {
        #region フィールド

        private FlowLayoutPanel pnlButtons;
        private Button btnSendSettings;
        private Button btnProgramProtect;
        private Button btnProtectClear;
        private ToolStrip tsToolbar;
        private ToolStripButton btnMixStatus;
        private ToolbarIconsManager poToolbarIconsManager;

        /// <summary>
        /// True while this screen holds the console link it opened in OnStartup.
        /// </summary>
        private bool pbLinkStarted = false;

        #endregion

        #region 生成

        /// <summary>
        /// frmHostMenuのコンストラクタです。
        /// </summary>
        public frmHostMenu()
        {
            this.pnlButtons = new FlowLayoutPanel();
            this.pnlButtons.Dock = DockStyle.Fill;
            this.pnlButtons.FlowDirection = FlowDirection.LeftToRight;
            this.pnlButtons.WrapContents = true;
            this.pnlButtons.Padding = new Padding(12);
            this.pnlBaseFormCenter.Controls.Add(this.pnlButtons);
            this.tsToolbar = new ToolStrip();
            this.tsToolbar.Dock = DockStyle.Top;
            this.tsToolbar.GripStyle = ToolStripGripStyle.Hidden;
            this.tsToolbar.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.tsToolbar.Name = "tsToolbar";
            this.btnMixStatus = new ToolStripButton("MIX STATUS");
            this.btnMixStatus.Name = "btnMixStatus";
            this.btnMixStatus.Click += new EventHandler(btnMixStatus_Click);
            this.tsToolbar.Items.Add(this.btnMixStatus);
            this.pnlBaseFormCenter.Controls.Add(this.tsToolbar);

            AddStartButton("FADER TABLE", enInvokeId.HostApp_Main);
            AddStartButton("CHANNEL LAYOUT", enInvokeId.HostApp_Layout);
            AddStartButton("MIXER", enInvokeId.HostApp_DownMix);
            AddStartButton("ALARM LOG", enInvokeId.COMMUNICATE_LAUNCH_MONITORLOG);
            AddStartButton("FIRMWARE VERSION", enInvokeId.HostApp_FirmVersion);
            AddStartButton("SETUP MENU", enInvokeId.HostApp_SetupMenu);
            this.btnSendSettings = AddButton("SEND TO CONSOLE");
            this.btnSendSettings.Click += new EventHandler(btnSendSettings_Click);
            this.btnProgramProtect = AddButton("PROGRAM PROTECT");
            this.btnProgramProtect.Click += new EventHandler(btnProgramProtect_Click);
            this.btnProtectClear = AddButton("PROTECT CLEAR");
            this.btnProtectClear.Click += new EventHandler(btnProtectClear_Click);

            this.pnlBaseFormBottom.Visible = false;
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(0, 0);
            this.ClientSize = new Size(1000, 170);
            this.Name = "frmHostMenu";
            this.Text = "MENU";
        }

        #endregion

        #region フレームワークインターフェース実装

        /// <summary>
        /// Enables each button whose screen the console can start.
        /// </summary>
        protected override ApplicationResult OnStartup()
        {
            foreach (Control oButton in this.pnlButtons.Controls)
            {
                if (oButton.Tag is enInvokeId)
                {
                    oButton.Enabled = Console.IsRegistered((enInvokeId)oButton.Tag);
                }
            }
            this.btnSendSettings.Enabled = Console.IsRegistered(enInvokeId.HostApp_Main)
                                           || Console.IsRegistered(enInvokeId.HostApp_Layout);
            ShowProgramProtect();

            // The console link runs while the host screens are open, so that the meters and the
            // toolbar are fed; a console that does not answer leaves the screens usable offline.
            if (Config.STAND_ALONE_MODE != Const.CONFIG_ON)
            {
                Utiles.WaitCursor(true);
                try
                {
                    this.pbLinkStarted = ComFacade.GetInstance().CommunicateStart();
                }
                finally
                {
                    Utiles.WaitCursor(false);
                }
                if (!this.pbLinkStarted)
                {
                    McMessageBox.Error("The console did not answer. The host screens work offline; nothing is sent to the console.",
                                       MixingConsole.Common.Properties.Resources.CAPTION_ERROR);
                }
            }
            InitToolbar();
            return base.OnStartup();
        }

        /// <summary>
        /// Ends the console link this screen opened (SETUP MENU opens its own).
        /// </summary>
        protected override ApplicationResult OnShutdown()
        {
            EndLink();
            return base.OnShutdown();
        }

        /// <summary>
        /// Ends the console link also when the screen is closed with the main window.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            EndLink();
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Shows the program protect state again when the screen comes to the front (another
        /// screen may have loaded a program).
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            ShowProgramProtect();
        }

        #endregion

        #region privateメソッド

        /// <summary>
        /// Places the status icons and the M1/M2 bus meters on the toolbar and lets the icons be
        /// driven by ToolbarIconsManager; a click on an icon works as MIX STATUS.
        /// </summary>
        private void InitToolbar()
        {
            if (this.poToolbarIconsManager != null)
            {
                return;
            }
            FaderToolBarIcons oIcons = FaderToolBarIcons.GetFaderToolBarCtrl();
            FaderToolBarMaster oMaster = new FaderToolBarMaster();
            this.tsToolbar.Items.Add(new ToolStripSeparator());
            this.tsToolbar.Items.Add(new ToolStripControlHost(oIcons) { AutoSize = false, Size = oIcons.Size });
            this.tsToolbar.Items.Add(new ToolStripSeparator());
            this.tsToolbar.Items.Add(new ToolStripControlHost(oMaster) { AutoSize = false, Size = oMaster.Size });
            this.poToolbarIconsManager = new ToolbarIconsManager();
            this.poToolbarIconsManager.ToolbarIcons_Init(btnMixStatus_Click, this.btnMixStatus);
        }

        /// <summary>
        /// Enables PROGRAM PROTECT while the program is not protected and PROTECT CLEAR while it is.
        /// </summary>
        private void ShowProgramProtect()
        {
            PROGRAM_PROTECT enProtect = (PROGRAM_PROTECT)TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.byPrgProtect;
            this.btnProgramProtect.Enabled = (enProtect == PROGRAM_PROTECT.OFF);
            this.btnProtectClear.Enabled = (enProtect != PROGRAM_PROTECT.OFF);
        }

        /// <summary>
        /// Shows the password dialog modally: bNewPassword sets the protect, otherwise the
        /// password is checked and the protect cleared.
        /// </summary>
        private void ShowProtectDialog(bool bNewPassword)
        {
            using (dlgOverwritePassword oDlg = new dlgOverwritePassword(bNewPassword))
            {
                oDlg.StartPosition = FormStartPosition.CenterScreen;
                oDlg.ShowDialog();
            }
            Logger.GetInstance().Ope("Host menu : program protect = " + (PROGRAM_PROTECT)TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.byPrgProtect);
            ShowProgramProtect();
        }

        /// <summary>
        /// Ends the console link when this screen opened it.
        /// </summary>
        private void EndLink()
        {
            if (this.pbLinkStarted)
            {
                this.pbLinkStarted = false;
                ComFacade.GetInstance().CommunicateEnd();
            }
        }

        private Button AddButton(string strText)
        {
            Button oButton = new Button();
            oButton.Size = new Size(150, 34);
            oButton.Text = strText;
            oButton.UseVisualStyleBackColor = true;
            this.pnlButtons.Controls.Add(oButton);
            return oButton;
        }

        private void AddStartButton(string strText, enInvokeId oId)
        {
            Button oButton = AddButton(strText);
            oButton.Tag = oId;
            oButton.Click += delegate
            {
                Logger.GetInstance().Ope("Host menu : " + strText);
                // Opening the alarm log takes the alarms shown so far as seen: the toolbar's
                // alarm icon stops flashing until a new alarm comes.
                if (oId == enInvokeId.COMMUNICATE_LAUNCH_MONITORLOG && this.poToolbarIconsManager != null)
                {
                    this.poToolbarIconsManager.AlarmClear();
                }
                Console.SendApplicationStartup(oId);
            };
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// Sends "send to console" to the open fader table and layout.
        /// </summary>
        private void btnSendSettings_Click(object sender, EventArgs e)
        {
            foreach (enInvokeId oId in new enInvokeId[] { enInvokeId.HostApp_Main, enInvokeId.HostApp_Layout })
            {
                if (Console.Exist(oId))
                {
                    Console.SendApplicationCommand(oId, new SendSettingsArgs());
                }
            }
        }

        /// <summary>
        /// PROGRAM PROTECT: sets the protect with a password (or without one).
        /// </summary>
        private void btnProgramProtect_Click(object sender, EventArgs e)
        {
            Logger.GetInstance().Ope("Host menu : PROGRAM PROTECT");
            ShowProtectDialog(true);
        }

        /// <summary>
        /// PROTECT CLEAR: clears the protect after the protect (or admin) password is given.
        /// </summary>
        private void btnProtectClear_Click(object sender, EventArgs e)
        {
            Logger.GetInstance().Ope("Host menu : PROTECT CLEAR");
            ShowProtectDialog(false);
        }

        /// <summary>
        /// MIX STATUS (and a click on a toolbar icon): opens the mixer panel.
        /// </summary>
        private void btnMixStatus_Click(object sender, EventArgs e)
        {
            Logger.GetInstance().Ope("Host menu : MIX STATUS");
            Console.SendApplicationStartup(enInvokeId.HostApp_DownMix);
        }

        #endregion
    }
}
