using MixingConsole.FrameWork;
using MixingConsole.HostApp.Common;
using MixingConsole.HostApp.Main;
using MixingConsole.SetupApp.SourceGroup;

namespace MixingConsole.HostApp
{
    /// <summary>
    /// The fader table and the pickers it starts.
    /// </summary>
    public static partial class HostAppRegistry
    {
        /// <summary>
        /// The fader table (HOSTAPP_ID.FADERTABLE), its source picker, its fader / visual group
        /// picker and the link function dialog. The insert source, set path and library dialogs
        /// register with the host dialogs; BUSASSIGN has no form.
        /// </summary>
        static partial void RegisterFaderTable(ApplicationConsole oConsole)
        {
            oConsole.Register(HOSTAPP_ID.FADERTABLE, () => new frmMain());
            oConsole.Register(HOSTAPP_ID.ASSIGNFADERSELECT, () => new frmAssignFaderSelect());
            oConsole.Register(HOSTAPP_ID.FADERVISUALGROUP, () => new frmFaderVisualGroupSelect());
            oConsole.RegisterDialog(HOSTAPP_ID.LINKFUNCTION, () => new frmLinkFunction());
        }
    }
}
