using MixingConsole.FrameWork;
using MixingConsole.SetupApp.Customize;
using MixingConsole.SetupApp.Insertion;
using MixingConsole.SetupApp.SetupFileVersion;
using MixingConsole.SetupApp.SourceGroup;
using MixingConsole.SetupApp.SystemMenu;

namespace MixingConsole.SetupApp
{
    /// <summary>
    /// SETUP MENU itself, SYSTEM, CUSTOMIZE, SOURCE GROUP, INSERTION, SETUP FILE VERSION and the
    /// pickers these screens start.
    /// </summary>
    public static partial class SetupAppRegistry
    {
        /// <summary>
        /// Registers each screen under the id its opener starts. A picker is registered under
        /// the id its caller starts; its reply goes to the caller's CallerId, which names the
        /// caller's own id (enInvokeId aliases).
        /// </summary>
        static partial void RegisterSystemAndSource(ApplicationConsole oConsole)
        {
            #region SETUP MENU

            // The host menu's SETUP MENU button.
            oConsole.Register(enInvokeId.HostApp_SetupMenu, () => new frmSetupMenu());
            oConsole.Register(enInvokeId.SetUpFileVer, () => new dlgSetupFileVersion());

            #endregion

            #region SYSTEM

            oConsole.Register(enInvokeId.Setup_System, () => new frmSystemMenu());
            oConsole.Register(enInvokeId.SetupConfigForm, () => new frmConfig());
            oConsole.Register(enInvokeId.SetupSystemOutputForm, () => new frmSystemOutput());
            // SOURCE NO. of SYSTEM OUTPUT: SrcNoSelectArgs in, SrcNoSelectArgs back.
            oConsole.Register(enInvokeId.SrcNoSelect, () => new frmSystemOutputSourceNoSelect());
            // TB MIC INPUT of CONFIG: a resource (TR-LINK channel) whose SrcData comes back.
            oConsole.Register(enInvokeId.SetupMenu, () => new frmOutputDspResource());

            #endregion

            #region CUSTOMIZE

            oConsole.Register(enInvokeId.Customize, () => new frmCustomize());

            #endregion

            #region SOURCE GROUP

            oConsole.Register(enInvokeId.Setup_Source, () => new frmSourceGroupMenu());
            // One source group screen per group, each under the id its resource picks reply to.
            oConsole.Register(enInvokeId.RESOURCE_ID_INPUT, () => new frmSettingSource());
            oConsole.Register(enInvokeId.RESOURCE_ID_OUTPUT, () => new frmSettingSource());
            oConsole.Register(enInvokeId.RESOURCE_ID_MONI, () => new frmSettingSource());
            oConsole.Register(enInvokeId.RESOURCE_ID_EXT_IN, () => new frmSettingSource());
            oConsole.Register(enInvokeId.RESOURCE_ID_EXT_CONT, () => new frmSettingSource());
            // RESOURCE ID column: the resource picker; LINK FUNCTION column: FU/REM/AVL picker.
            oConsole.Register(enInvokeId.RESOURCE_ID, () => new frmOutputDspResource());
            oConsole.Register(enInvokeId.SELECT, () => new frmLinkFunction());

            #endregion

            #region INSERTION

            // frmInsertionMenu itself is registered under Setup_Insertion by Register.
            oConsole.Register(enInvokeId.INSERTION_SOURCE, () => new frmInsertionSource());
            oConsole.Register(enInvokeId.FIXED_INSERTION, () => new frmFixedInsertion());
            // RETURN SOURCE / SEND DEST of both screens: the resource picker.
            oConsole.Register(enInvokeId.ResourcePartsSelectApp, () => new frmOutputDspResource());
            oConsole.Register(enInvokeId.ResourceIdSelect, () => new frmOutputDspResource());

            #endregion
        }
    }
}
