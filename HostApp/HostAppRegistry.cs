using MixingConsole.FrameWork;
using MixingConsole.HostApp.Menu;

namespace MixingConsole.HostApp
{
    /// <summary>
    /// Registers the host screens with the console under the ids that start them. Each group of
    /// screens registers in its own part of this class.
    /// </summary>
    public static partial class HostAppRegistry
    {
        /// <summary>
        /// Registers every host screen that is in the build.
        /// </summary>
        public static void Register(ApplicationConsole oConsole)
        {
            oConsole.Register(enInvokeId.System, () => new frmHostMenu());
            RegisterFaderTable(oConsole);
            RegisterLayout(oConsole);
            RegisterDialogs(oConsole);
        }

        /// <summary>The fader table and the pickers it starts.</summary>
        static partial void RegisterFaderTable(ApplicationConsole oConsole);

        /// <summary>The layout window and the mixer panel.</summary>
        static partial void RegisterLayout(ApplicationConsole oConsole);

        /// <summary>The host dialogs and the menu screens (logs, versions).</summary>
        static partial void RegisterDialogs(ApplicationConsole oConsole);
    }
}
