using MixingConsole.FrameWork;
using MixingConsole.SetupApp.Console;
using MixingConsole.SetupApp.DspSetup;
using MixingConsole.SetupApp.SourceGroup;
using MixingConsole.SetupApp.Util;

namespace MixingConsole.SetupApp
{
    /// <summary>
    /// CONSOLE, UTIL and DSP SETUP of SETUP MENU: the menus, their screens and the pickers
    /// those screens start.
    /// </summary>
    public static partial class SetupAppRegistry
    {
        /// <summary>
        /// Registers the CONSOLE, UTIL and DSP SETUP screens and their pickers under the ids that
        /// start them (SETUP MENU > DSP SETUP itself is registered in Register).
        /// </summary>
        static partial void RegisterConsoleAndUtil(ApplicationConsole oConsole)
        {
            #region CONSOLE

            oConsole.Register(enInvokeId.Setup_Console, () => new frmConsoleMenu());
            // MONI SOURCE SW, TOUCH PANEL BUTTON, DEFINE KEY
            oConsole.Register(enInvokeId.ConsoleMonitorSourceSelectForm, () => new frmSourceSw());
            oConsole.Register(enInvokeId.ConsoleTouchPanelAssignForm, () => new frmTouchPanelButton());
            oConsole.Register(enInvokeId.ConsoleUserDefineKeyForm, () => new frmDefineKey());

            // Pickers: the resource of a monitor switch (frmSourceSw), the button function and the
            // TB destination bitmap of a touch panel button (frmTouchPanelButton), the TB
            // destination bitmap of a define key (frmDefineKey).
            oConsole.Register(enInvokeId.eResourceMenu, () => new frmOutputDspResource());
            oConsole.Register(enInvokeId.SystemButtonName, () => new frmButtonFunction());
            oConsole.Register(enInvokeId.PanelTBAssignSelect, () => new frmOutputDspResource());
            oConsole.Register(enInvokeId.SetupApp, () => new frmOutputDspResource());

            #endregion

            #region UTIL

            oConsole.Register(enInvokeId.Setup_Util, () => new frmUtilMenu());
            // DOWNMIX, OPERATION/DISPLAY MODE, OSC INHIBIT, TB INHIBIT, ADMIN LOCK
            oConsole.Register(enInvokeId.PROMPT_DOWNMIX, () => new frmDownmix());
            oConsole.Register(enInvokeId.PROMPT_OPERATION_DISPLAYMODE, () => new frmOperation());
            oConsole.Register(enInvokeId.PROMPT_OSC_INHIBIT, () => new frmInhibit());
            oConsole.Register(enInvokeId.PROMPT_TB_INHIBIT, () => new frmInhibit());
            oConsole.Register(enInvokeId.PROMPT_ADMIN_LOCK, () => new frmAdminLock());

            // Picker: the Lt/Rt level of a down-mix pattern (frmDownmix).
            oConsole.Register(enInvokeId.COM_KEYBOARD_SF, () => new frmSelectPattern());

            #endregion

            #region DSP SETUP

            // DSP CORE SETUP, DSP DEFAULT (MONITOR DSP SETUP and the INPUT/BUS default form are
            // not in the tree).
            oConsole.Register(enInvokeId.Dsp_Setup_Extend_DSP, () => new frmDspCoreSetup());
            oConsole.Register(enInvokeId.DSP_Setup_Extend_Default, () => new frmDspDefaultMenu());

            // Picker: the default bitmap of a channel type (frmDspDefaultMenu).
            oConsole.Register(enInvokeId.MENU_SETUP, () => new frmOutputDspResource());

            #endregion
        }
    }
}
