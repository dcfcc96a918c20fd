using MixingConsole.FrameWork;
using MixingConsole.HostApp.Common;
using MixingConsole.HostApp.Menu;

namespace MixingConsole.HostApp
{
    /// <summary>
    /// The host dialogs the fader table starts and the menu screens of the host menu.
    /// </summary>
    public static partial class HostAppRegistry
    {
        /// <summary>
        /// Registers the insert source, set path and library dialogs under the ids the fader table
        /// starts them by, and the alarm log and firmware version screens under the ids of the
        /// host menu's buttons.
        /// </summary>
        static partial void RegisterDialogs(ApplicationConsole oConsole)
        {
            #region フェーダーテーブルのダイアログ

            oConsole.Register(HOSTAPP_ID.INSERTEXTERNALSELECT, () => new frmInsertSource());
            oConsole.Register(HOSTAPP_ID.SETPATH, () => new frmSetPath());
            oConsole.Register(HOSTAPP_ID.LIBRARY, () => new frmLibrary());

            #endregion

            #region メニュー画面

            // The log screen takes the id it is started under: the alarm log's id selects the
            // alarm log.
            oConsole.Register(enInvokeId.COMMUNICATE_LAUNCH_MONITORLOG, oId => new frmDisplayLog(oId));
            oConsole.Register(enInvokeId.HostApp_FirmVersion, () => new frmFirmVersion());

            #endregion
        }
    }
}
