using MixingConsole.Data;
using MixingConsole.FrameWork;

namespace MixingConsole.HostApp.Common
{
    /// <summary>
    /// Opens the set-path dialog for one fader: its path settings, its fader assignment and
    /// which of the alternative paths is selected.
    /// </summary>
    public class PathSettingArgs : SendCommandArgs
    {
        /// <summary>The screen that asks, to which the dialog replies.</summary>
        public enInvokeId CallerId { get; set; }

        /// <summary>The fader's path settings (meter, direct out, MT out, effect); null when the fader has none.</summary>
        public AltPathTag PathSetting { get; set; }

        /// <summary>The fader's assignment (type, entry, output type).</summary>
        public NT110AssignFaderTag AssingFader { get; set; }

        /// <summary>The selected alternative path (1 = ALT).</summary>
        public byte AltPathSel { get; set; }
    }

    /// <summary>
    /// The reply of a source dialog that may set several faders at once: one name and one
    /// source number per chosen source, in order.
    /// </summary>
    public class MultiSrcNoSelectArgs : SendCommandArgs
    {
        /// <summary>The display names of the chosen sources.</summary>
        public string[] Names { get; set; }

        /// <summary>The source numbers of the chosen sources.</summary>
        public Category3Tag[] Category3All { get; set; }
    }

    /// <summary>
    /// Opens the library dialog for one fader (bank, layer, fader); the dialog answers with an
    /// empty LibraryArgs when it has applied a library to the channel.
    /// </summary>
    public class LibraryArgs : SendCommandArgs
    {
        /// <summary>The screen that asks, to which the dialog replies.</summary>
        public enInvokeId CallerId { get; set; }

        /// <summary>The bank, 1-based.</summary>
        public int iBankNo { get; set; }

        /// <summary>The layer (0 = A, 1 = B).</summary>
        public int iLayer { get; set; }

        /// <summary>The fader, 1-based.</summary>
        public int iFader { get; set; }
    }

    /// <summary>
    /// Tells the insert / external source dialog which source group it lists.
    /// </summary>
    public class InsExtSrcGrpArgs : SendCommandArgs
    {
        /// <summary>The source group to list.</summary>
        public InsExtSourceGrp SrcGrpType { get; set; }
    }

    /// <summary>
    /// Tells the fader table or the layout whether the program is being edited, so that it shows
    /// the editing background colour.
    /// </summary>
    public class RefleshDispBackColorArgs : SendCommandArgs
    {
        /// <summary>True while editing.</summary>
        public bool IsEditingFlg { get; set; }
    }

    /// <summary>
    /// Tells a source dialog whether the setting it replied with was taken.
    /// </summary>
    public class SetResultArgs : SendCommandArgs
    {
        /// <summary>True when the setting was taken.</summary>
        public bool Success { get; set; }
    }

    /// <summary>
    /// Opens the bus / output assign dialog for one fader.
    /// </summary>
    public class BusAssignArgs : SendCommandArgs
    {
        /// <summary>The screen that asks, to which the dialog replies.</summary>
        public enInvokeId CallerId { get; set; }

        /// <summary>INPUT or BUS.</summary>
        public FADER_TYPE enFADER_TYPE { get; set; }

        /// <summary>The bus of a BUS fader.</summary>
        public BusDspID enBusDspID { get; set; }

        /// <summary>The fader's DSP process number.</summary>
        public Category2Tag oDspProcNo { get; set; }

        /// <summary>The fader's entry number.</summary>
        public int iChNo { get; set; }
    }

    /// <summary>
    /// Asks the fader table or the layout to take back its last edit.
    /// </summary>
    public class OneStepUndoArgs : SendCommandArgs
    {
    }
}
