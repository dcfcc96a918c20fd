using MixingConsole.FrameWork;
using MixingConsole.HostApp.DownMix;
using MixingConsole.HostApp.Layout;

namespace MixingConsole.HostApp
{
    /// <summary>
    /// The layout window and the mixer panel.
    /// </summary>
    public static partial class HostAppRegistry
    {
        /// <summary>
        /// Registers the three-bank layout window under the id the fader table sends its results
        /// to (enInvokeId.HostApp_Layout) and the mixer panel under the id of the host menu's
        /// MIXER button.
        /// </summary>
        static partial void RegisterLayout(ApplicationConsole oConsole)
        {
            oConsole.Register(enInvokeId.HostApp_Layout, () => new frmLayout());
            oConsole.Register(enInvokeId.HostApp_DownMix, () => new frmDownMix());
        }
    }
}
