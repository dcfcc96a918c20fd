using System;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.FrameWork;
using MixingConsole.HostApp.Common;

namespace MixingConsole.HostApp.Menu
{
    /// <summary>
    /// The host's main screen (enInvokeId.System): it starts each host screen by its id and sends
    /// the edited layout to the console. A button whose screen is not registered stays disabled.
    /// </summary>
    public class frmHostMenu : ApplicationForm
    {
        #region フィールド

        private FlowLayoutPanel pnlButtons;
        private Button btnSendSettings;

        #endregion

        #region 生成

        /// <summary>
        /// frmHostMenuのコンストラクタです。
        /// </summary>
        public frmHostMenu()
        {
            this.pnlButtons = new FlowLayoutPanel();
            this.pnlButtons.Dock = DockStyle.Fill;
            this.pnlButtons.FlowDirection = FlowDirection.TopDown;
            this.pnlButtons.WrapContents = false;
            this.pnlButtons.Padding = new Padding(12);
            this.pnlBaseFormCenter.Controls.Add(this.pnlButtons);

            AddStartButton("FADER TABLE", enInvokeId.HostApp_Main);
            AddStartButton("CHANNEL LAYOUT", enInvokeId.HostApp_Layout);
            AddStartButton("MIXER", enInvokeId.HostApp_DownMix);
            AddStartButton("ALARM LOG", enInvokeId.COMMUNICATE_LAUNCH_MONITORLOG);
            AddStartButton("FIRMWARE VERSION", enInvokeId.HostApp_FirmVersion);
            AddStartButton("SETUP MENU", enInvokeId.HostApp_SetupMenu);
            this.btnSendSettings = AddButton("SEND TO CONSOLE");
            this.btnSendSettings.Click += new EventHandler(btnSendSettings_Click);

            this.pnlBaseFormBottom.Visible = false;
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(0, 0);
            this.ClientSize = new Size(230, 8 * 40);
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
            return base.OnStartup();
        }

        #endregion

        #region privateメソッド

        private Button AddButton(string strText)
        {
            Button oButton = new Button();
            oButton.Size = new Size(190, 34);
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

        #endregion
    }
}
