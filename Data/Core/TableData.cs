using System;

namespace MixingConsole.Data
{
    /// <summary>
    /// Central holder of the console data. The sections are nested static classes; their tables
    /// are static fields that start at the tables' defaults.
    /// - Setup: the setup tables being edited (setup file / console setup)
    /// - ComapreSetup: snapshot of the setup tables when they were loaded or fetched
    /// - MainProgramData / MainStatus / MainPresetProgram: host-side (edited) data
    /// - RouterProgramData / RouterStatus / RouterPresetProgram: last state known to be on the
    ///   router (DiffDetector compares them with the Main sections)
    /// - LibraryAppliedTable: library applied to each fader
    /// The static methods (setup file, copies to the router sections, table requests) are in
    /// TableDataSetupFile.cs.
    /// </summary>
    public static partial class TableData
    {
        /// <summary>
        /// Setup tables
        /// </summary>
        public static class Setup
        {
            /// <summary>system configuration</summary>
            public static ConfSysSetupTbl ConfSysTbl = ConfSysSetupTbl.GetDefault();
            /// <summary>console configuration</summary>
            public static ConfConsSetupTbl ConfConsTbl = ConfConsSetupTbl.GetDefault();
            /// <summary>system default parameters</summary>
            public static DefParamSysSetupTbl DefParamSysTbl = DefParamSysSetupTbl.GetDefault();
            /// <summary>console default parameters</summary>
            public static DefParamConsSetupTbl DefParamConsTbl = DefParamConsSetupTbl.GetDefault();
            /// <summary>system sources</summary>
            public static SrcSysSetupTbl SrcSysTbl = SrcSysSetupTbl.GetDefault();
            /// <summary>console sources</summary>
            public static SrcConsSetupTbl SrcConsTbl = SrcConsSetupTbl.GetDefault();
            /// <summary>NT110 setup table</summary>
            public static NT110SetupTbl SetupTable = NT110SetupTbl.GetDefault();
        }

        /// <summary>
        /// Snapshot of the six setup tables, taken when the setup data are loaded or fetched, so
        /// that a changed table can be told (frmSetupMenu.CompSetupData).
        /// </summary>
        public static class ComapreSetup
        {
            /// <summary>system configuration</summary>
            public static ConfSysSetupTbl ConfSysTbl = ConfSysSetupTbl.GetDefault();
            /// <summary>console configuration</summary>
            public static ConfConsSetupTbl ConfConsTbl = ConfConsSetupTbl.GetDefault();
            /// <summary>system default parameters</summary>
            public static DefParamSysSetupTbl DefParamSysTbl = DefParamSysSetupTbl.GetDefault();
            /// <summary>console default parameters</summary>
            public static DefParamConsSetupTbl DefParamConsTbl = DefParamConsSetupTbl.GetDefault();
            /// <summary>system sources</summary>
            public static SrcSysSetupTbl SrcSysTbl = SrcSysSetupTbl.GetDefault();
            /// <summary>console sources</summary>
            public static SrcConsSetupTbl SrcConsTbl = SrcConsSetupTbl.GetDefault();
        }

        /// <summary>
        /// Host-side program data
        /// </summary>
        public static class MainProgramData
        {
            /// <summary>scene tables</summary>
            public static Scene Scene = Scene.GetDefault();
            /// <summary>property tables</summary>
            public static PropertyTbls Property = PropertyTbls.GetDefault();
        }

        /// <summary>
        /// Program data last known to be on the router
        /// </summary>
        public static class RouterProgramData
        {
            /// <summary>scene tables</summary>
            public static Scene Scene = Scene.GetDefault();
            /// <summary>property tables</summary>
            public static PropertyTbls Property = PropertyTbls.GetDefault();
        }

        /// <summary>
        /// Host-side status tables
        /// </summary>
        public static class MainStatus
        {
            /// <summary>console status</summary>
            public static ConsoleStatTbl ConsStatTbl = ConsoleStatTbl.GetDefault();
            /// <summary>DAW audio channel control</summary>
            public static DawAudioChCtrlTblTag DawAudioChCtrlTbl = DawAudioChCtrlTblTag.GetDefault();
            /// <summary>DAW global control</summary>
            public static DawGlobalCtrlTblTag DawGlobalCtrlTbl = DawGlobalCtrlTblTag.GetDefault();
            /// <summary>NT110 system status</summary>
            public static NT110SystemStatusTable S_SystemStatusTable = NT110SystemStatusTable.GetDefault();
        }

        /// <summary>
        /// Status tables last known to be on the router
        /// </summary>
        public static class RouterStatus
        {
            /// <summary>console status</summary>
            public static ConsoleStatTbl ConsStatTbl = ConsoleStatTbl.GetDefault();
            /// <summary>DAW audio channel control</summary>
            public static DawAudioChCtrlTblTag DawAudioChCtrlTbl = DawAudioChCtrlTblTag.GetDefault();
            /// <summary>DAW global control</summary>
            public static DawGlobalCtrlTblTag DawGlobalCtrlTbl = DawGlobalCtrlTblTag.GetDefault();
        }

        /// <summary>
        /// Host-side preset program
        /// </summary>
        public static class MainPresetProgram
        {
            /// <summary>preset list</summary>
            public static PresetListTbl PresetListTbl = PresetListTbl.GetDefault();
            /// <summary>NT110 preset list</summary>
            public static NT110PresetListTbl PresetListTable = NT110PresetListTbl.GetDefault();
        }

        /// <summary>
        /// Preset program last known to be on the router
        /// </summary>
        public static class RouterPresetProgram
        {
            /// <summary>preset list</summary>
            public static PresetListTbl PresetListTbl = PresetListTbl.GetDefault();
        }

        /// <summary>
        /// Library applied to each fader
        /// </summary>
        public static class LibraryAppliedTable
        {
            /// <summary>number of faders (FaderMng entries)</summary>
            public const int FADER_COUNT = 1800;

            /// <summary>
            /// Library applied to each FaderMng entry ((int)LIBRARY_NO.NONE = none; otherwise a
            /// DataUtility.LibraryAppliedType value)
            /// </summary>
            public static int[] iLibraryAppliedTable = NewLibraryAppliedTable();

            /// <summary>
            /// Table with no library applied to any fader
            /// </summary>
            private static int[] NewLibraryAppliedTable()
            {
                int[] aiTable = new int[FADER_COUNT];
                for (int i = 0; i < FADER_COUNT; i++)
                {
                    aiTable[i] = (int)LIBRARY_NO.NONE;
                }
                return aiTable;
            }
        }
    }

    /// <summary>
    /// Property tables of a program (TableData.MainProgramData.Property,
    /// TableData.RouterProgramData.Property)
    /// </summary>
    [Serializable]
    public class PropertyTbls
    {
        /// <summary>program property</summary>
        public ProgramPropertyTbl ProgramPropertyTbl = new ProgramPropertyTbl();
        /// <summary>scene property</summary>
        public ScenePropertyTbl ScenePropertyTbl = new ScenePropertyTbl();

        /// <summary>
        /// Property tables at their defaults
        /// </summary>
        public static PropertyTbls GetDefault()
        {
            PropertyTbls oTbls = new PropertyTbls();
            oTbls.ProgramPropertyTbl = ProgramPropertyTbl.GetDefault();
            oTbls.ScenePropertyTbl = ScenePropertyTbl.GetDefault();
            return oTbls;
        }

        /// <summary>
        /// Copies both tables of aoSource into this holder through the tables' own
        /// ToByte/GetRecvData (a deep copy).
        /// </summary>
        public void CopyFrom(PropertyTbls aoSource)
        {
            int iOffset = 0;
            ProgramPropertyTbl.GetRecvData(aoSource.ProgramPropertyTbl.ToByte(), ref iOffset);
            iOffset = 0;
            ScenePropertyTbl.GetRecvData(aoSource.ScenePropertyTbl.ToByte(), ref iOffset);
        }
    }
}
