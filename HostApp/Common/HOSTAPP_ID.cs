using MixingConsole.FrameWork;

namespace MixingConsole.HostApp.Common
{
    /// <summary>
    /// The ids under which the fader table starts its dialogs. Each one is the enInvokeId that
    /// frmMain.FaderCells.cs closes for the same grid row (bus assign, source, insert source, visual
    /// group, set path, library), so that both close paths reach the same dialog.
    /// </summary>
    public static class HOSTAPP_ID
    {
        /// <summary>The fader table itself (frmMain); the CallerId of its requests.</summary>
        public const enInvokeId FADERTABLE = enInvokeId.HostApp_Main;

        /// <summary>The bus / output assign dialog of the bus-assign row.</summary>
        public const enInvokeId BUSASSIGN = enInvokeId.BusAssignFader;

        /// <summary>The fader source picker of the source row (also used by the layout).</summary>
        public const enInvokeId ASSIGNFADERSELECT = enInvokeId.LpfLimitForm;

        /// <summary>The insert / external source dialog of the insert-source row.</summary>
        public const enInvokeId INSERTEXTERNALSELECT = enInvokeId.Dyn1Form;

        /// <summary>The fader / visual group picker of the visual-group row.</summary>
        public const enInvokeId FADERVISUALGROUP = enInvokeId.DspSelectForm;

        /// <summary>The set-path dialog of the set-path row.</summary>
        public const enInvokeId SETPATH = enInvokeId.NoiseGateForm;

        /// <summary>The parameter library dialog of the library row.</summary>
        public const enInvokeId LIBRARY = enInvokeId.Eq4BandForm;

        /// <summary>
        /// The link function dialog ("Set On Path"): frmMain.Designer.cs refreshes it when
        /// enInvokeId.LINK is open, so the two name one id.
        /// </summary>
        public const enInvokeId LINKFUNCTION = enInvokeId.LINK;

        /// <summary>The link function dialog, as CloseDialog closes it.</summary>
        public const enInvokeId SETONPATH = LINKFUNCTION;
    }
}
