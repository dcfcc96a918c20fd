using MixingConsole.FrameWork;
using MixingConsole.SetupApp.DspSetup;
using MixingConsole.SetupApp.Insertion;

namespace MixingConsole.SetupApp
{
    /// <summary>
    /// Registers the SETUP MENU screens with the console under the ids that start them. Each group
    /// of screens registers in its own part of this class.
    /// </summary>
    public static partial class SetupAppRegistry
    {
        /// <summary>
        /// Registers every setup screen that is in the build.
        /// </summary>
        public static void Register(ApplicationConsole oConsole)
        {
            oConsole.Register(enInvokeId.Setup_Insertion, () => new frmInsertionMenu());
            oConsole.Register(enInvokeId.Setup_DspSetUp, () => new frmDspSetupMenu());
            RegisterSystemAndSource(oConsole);
            RegisterConsoleAndUtil(oConsole);
        }

        /// <summary>SETUP MENU itself, SYSTEM, CUSTOMIZE, SOURCE GROUP, INSERTION and their pickers.</summary>
        static partial void RegisterSystemAndSource(ApplicationConsole oConsole);

        /// <summary>CONSOLE, UTIL, DSP SETUP and their pickers.</summary>
        static partial void RegisterConsoleAndUtil(ApplicationConsole oConsole);
    }
}
