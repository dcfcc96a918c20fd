/*
 * Serves as a second-level DSP setup menu: startup places the form at a fixed menu position and
 * focuses the core setup button, and each of its three buttons asks the console to start another
 * application chosen by an invoke id.
 */
using System;
using MixingConsole.Common;
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp.DspSetup
{
 
    public partial class frmDspSetupMenu : ApplicationForm
    {

        public frmDspSetupMenu()
        {
            InitializeComponent();
        }

        protected override ApplicationResult OnStartup()
        {
            Logger.GetInstance().Info("frmDspSetupMenu.OnStartup");

            // The base startup runs first, and its result is passed back unchanged after the form
            // is placed and focused.
            ApplicationResult result = base.OnStartup();

            this.Location = Const.DEFAULT_POS_MENU_LV_2;

            btnDspCoreSetup.Focus();

            return result;
        }

        protected override ApplicationResult OnPreShutdown()
        {
            return base.OnPreShutdown();
        }

        private void btnDspCoreSetup_Click(object sender, EventArgs e)
        {
            Console.SendApplicationStartup(enInvokeId.Dsp_Setup_Extend_DSP);
        }

        private void btnMonitorDspSetup_Click(object sender, EventArgs e)
        {
            Console.SendApplicationStartup(enInvokeId.Dsp_Setup_Extend_MONITOR_DSP);
        }

        private void btnDspDefault_Click(object sender, EventArgs e)
        {
            Console.SendApplicationStartup(enInvokeId.DSP_Setup_Extend_Default);
        }
    }
}
