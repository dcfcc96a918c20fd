using System;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.HostApp;
using MixingConsole.SetupApp;

namespace MixingConsole
{
    /// <summary>
    /// The start of the program.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Creates the console, registers each screen under its id and runs the main window.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Logger.GetInstance().Info("Program start");

            // Without the console, the setup that SETUP MENU saved is the one the host screens use.
            if (Config.STAND_ALONE_MODE == Const.CONFIG_ON)
            {
                TableData.LoadSetup();
            }
            ApplicationConsole oConsole = ApplicationConsole.GetInstance();
            RegisterForms(oConsole);
            Application.Run(new ConsoleWindow(oConsole));

            Logger.GetInstance().Info("Program end");
        }

        /// <summary>
        /// Registers each form of the program under the id that starts it.
        /// </summary>
        public static void RegisterForms(ApplicationConsole oConsole)
        {
            HostAppRegistry.Register(oConsole);
            SetupAppRegistry.Register(oConsole);
        }
    }
}
