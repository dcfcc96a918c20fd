using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace MixingConsole.Common
{
    /// <summary>
    /// Runs a request to the console on a worker thread while it shows that the program waits.
    /// ShowDlg gives OK when the request succeeded, Abort when it failed and Cancel when the user
    /// stopped it.
    /// </summary>
    public class dlgProgress : Form
    {
        #region フィールド

        private Func<bool> poThreadDelegate;
        private Action poStopDelegate;
        private bool pbStopped;
        private Label lblMessage;
        private ProgressBar prgBar;
        private Button btnStop;

        #endregion

        #region 生成

        /// <summary>
        /// dlgProgressのコンストラクタです。
        /// </summary>
        public dlgProgress()
        {
            this.lblMessage = new Label();
            this.prgBar = new ProgressBar();
            this.btnStop = new Button();

            this.lblMessage.Text = "Communicating with the console. Please wait.";
            this.lblMessage.Location = new Point(12, 12);
            this.lblMessage.Size = new Size(296, 20);
            this.prgBar.Style = ProgressBarStyle.Marquee;
            this.prgBar.Location = new Point(12, 38);
            this.prgBar.Size = new Size(296, 18);
            this.btnStop.Text = "Stop";
            this.btnStop.Location = new Point(233, 66);
            this.btnStop.Size = new Size(75, 23);
            this.btnStop.Visible = false;
            this.btnStop.Click += new EventHandler(btnStop_Click);

            this.Controls.AddRange(new Control[] { this.lblMessage, this.prgBar, this.btnStop });
            this.ClientSize = new Size(320, 100);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Progress";
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// Shows the Stop button, which calls the stop delegate.
        /// </summary>
        public bool ShowThreadStopBtn
        {
            get { return this.btnStop.Visible; }
            set { this.btnStop.Visible = value; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// The request to run; it returns true on success.
        /// </summary>
        public void SetThreadDelegate(Func<bool> oThreadDelegate)
        {
            this.poThreadDelegate = oThreadDelegate;
        }

        /// <summary>
        /// What the Stop button calls to stop the running request.
        /// </summary>
        public void SetStopDelegate(Action oStopDelegate)
        {
            this.poStopDelegate = oStopDelegate;
        }

        /// <summary>
        /// Runs the request and shows the dialog until it ends.
        /// </summary>
        public DialogResult ShowDlg()
        {
            return ShowDialog();
        }

        /// <summary>
        /// Starts the request once the dialog is up.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Thread oThread = new Thread(RunThread);
            oThread.IsBackground = true;
            oThread.Start();
        }

        private void RunThread()
        {
            bool bResult = false;
            try
            {
                bResult = (this.poThreadDelegate != null) && this.poThreadDelegate();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().Error("dlgProgress thread", ex);
            }
            BeginInvoke(new Action(delegate
            {
                this.DialogResult = this.pbStopped ? DialogResult.Cancel : (bResult ? DialogResult.OK : DialogResult.Abort);
            }));
        }

        #endregion

        #region イベントハンドラ

        private void btnStop_Click(object sender, EventArgs e)
        {
            this.pbStopped = true;
            this.btnStop.Enabled = false;
            if (this.poStopDelegate != null)
            {
                this.poStopDelegate();
            }
        }

        #endregion
    }
}
