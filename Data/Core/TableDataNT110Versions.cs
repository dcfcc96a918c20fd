using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Versions of the NT110 program tables (the A_ .. P_ tables of a Scene). The console tells
    /// a table that changed by its 64-bit version (CMD_TableVersionGetResponse compares them one
    /// by one), so an edited table must carry a new version before it is sent. As the setup
    /// screen does with its tables (a table whose bytes differ from the snapshot gets the next
    /// version before it is saved or sent), a program table whose bytes differ from the copy last
    /// known to be on the router (RouterProgramData) gets a new version before the layout is sent.
    /// </summary>
    public static partial class TableData
    {
        #region NT110 program tables
        /// <summary>
        /// The NT110 tables of a program (Scene A_ .. P_), as table ids of the version list.
        /// </summary>
        public const enTableID NT110_PROGRAM_TABLES =
            enTableID.ConsoleMng | enTableID.FaderConfiguration | enTableID.FaderMng | enTableID.InputPathMng
            | enTableID.OutputDspMng | enTableID.FaderGroupMng | enTableID.OutputMatrixMng | enTableID.AuditionMng
            | enTableID.DspComMng | enTableID.DspMng | enTableID.IoMng | enTableID.MoniMng
            | enTableID.ConsoleCommon | enTableID.ProgramProperty | enTableID.IoSlot;

        /// <summary>
        /// Gives each NT110 program table of MainProgramData whose bytes (after its version)
        /// differ from RouterProgramData's a new version: one above both its own and the router
        /// copy's, so that it differs from every version the console may hold of it (also after a
        /// send that failed). The tables that hold nothing but their version are never edited.
        /// </summary>
        /// <returns>the tables that got a new version</returns>
        public static enTableID IncrementEditedNT110Versions()
        {
            Scene oMain = MainProgramData.Scene;
            Scene oRouter = RouterProgramData.Scene;
            enTableID enEdited = (enTableID)0L;
            try
            {
                enEdited |= NewVersion(enTableID.FaderConfiguration, oMain.B_FaderConfigurationTable, oRouter.B_FaderConfigurationTable,
                    oMain.B_FaderConfigurationTable.ulTblVersion, oRouter.B_FaderConfigurationTable.ulTblVersion, delegate (ulong ul) { oMain.B_FaderConfigurationTable.ulTblVersion = ul; });
                enEdited |= NewVersion(enTableID.FaderMng, oMain.C0_FaderMngTable, oRouter.C0_FaderMngTable,
                    oMain.C0_FaderMngTable.ulTblVersion, oRouter.C0_FaderMngTable.ulTblVersion, delegate (ulong ul) { oMain.C0_FaderMngTable.ulTblVersion = ul; });
                enEdited |= NewVersion(enTableID.InputPathMng, oMain.C1_InputPathMngTable, oRouter.C1_InputPathMngTable,
                    oMain.C1_InputPathMngTable.ulTblVersion, oRouter.C1_InputPathMngTable.ulTblVersion, delegate (ulong ul) { oMain.C1_InputPathMngTable.ulTblVersion = ul; });
                enEdited |= NewVersion(enTableID.OutputDspMng, oMain.C2_OutputDspMngTable, oRouter.C2_OutputDspMngTable,
                    oMain.C2_OutputDspMngTable.ulTblVersion, oRouter.C2_OutputDspMngTable.ulTblVersion, delegate (ulong ul) { oMain.C2_OutputDspMngTable.ulTblVersion = ul; });
                enEdited |= NewVersion(enTableID.FaderGroupMng, oMain.C3_FaderGroupMngTable, oRouter.C3_FaderGroupMngTable,
                    oMain.C3_FaderGroupMngTable.ulTblVersion, oRouter.C3_FaderGroupMngTable.ulTblVersion, delegate (ulong ul) { oMain.C3_FaderGroupMngTable.ulTblVersion = ul; });
                enEdited |= NewVersion(enTableID.AuditionMng, oMain.C5_AuditionMngTable, oRouter.C5_AuditionMngTable,
                    oMain.C5_AuditionMngTable.ulTblVersion, oRouter.C5_AuditionMngTable.ulTblVersion, delegate (ulong ul) { oMain.C5_AuditionMngTable.ulTblVersion = ul; });
                enEdited |= NewVersion(enTableID.DspComMng, oMain.D1_DspComMngTable, oRouter.D1_DspComMngTable,
                    oMain.D1_DspComMngTable.ulTblVersion, oRouter.D1_DspComMngTable.ulTblVersion, delegate (ulong ul) { oMain.D1_DspComMngTable.ulTblVersion = ul; });
                enEdited |= NewVersion(enTableID.DspMng, oMain.D2_DspMngTable, oRouter.D2_DspMngTable,
                    oMain.D2_DspMngTable.ulTblVersion, oRouter.D2_DspMngTable.ulTblVersion, delegate (ulong ul) { oMain.D2_DspMngTable.ulTblVersion = ul; });
                enEdited |= NewVersion(enTableID.ConsoleCommon, oMain.E_ConsoleCommonTablel, oRouter.E_ConsoleCommonTablel,
                    oMain.E_ConsoleCommonTablel.ulTblVersion, oRouter.E_ConsoleCommonTablel.ulTblVersion, delegate (ulong ul) { oMain.E_ConsoleCommonTablel.ulTblVersion = ul; });
                enEdited |= NewVersion(enTableID.ProgramProperty, oMain.P_ProgramPropertyTable, oRouter.P_ProgramPropertyTable,
                    oMain.P_ProgramPropertyTable.ulTblVersion, oRouter.P_ProgramPropertyTable.ulTblVersion, delegate (ulong ul) { oMain.P_ProgramPropertyTable.ulTblVersion = ul; });
            }
            catch (Exception exp)
            {
                Logger.GetInstance().Error("ERROR! TableData.IncrementEditedNT110Versions", exp);
                throw;
            }
            if (enEdited != (enTableID)0L)
            {
                Logger.GetInstance().Info(string.Format("TableData.IncrementEditedNT110Versions : new versions for {0:X8}", (ulong)enEdited));
            }
            return enEdited;
        }

        /// <summary>
        /// aenID when the table bytes after the 8-byte version differ; the table then gets the
        /// next version through aoSetVersion (never 0). 0 when they are the same.
        /// </summary>
        private static enTableID NewVersion(enTableID aenID, BaseTableData aoMain, BaseTableData aoRouter,
            ulong aulMain, ulong aulRouter, Action<ulong> aoSetVersion)
        {
            byte[] abyMain = aoMain.ToByte();
            byte[] abyRouter = aoRouter.ToByte();
            if (abyMain.Length == abyRouter.Length
                && Utiles.CompareByteArrayAndByteArray(abyMain, 8, abyRouter, 8, abyMain.Length - 8))
            {
                return (enTableID)0L;
            }
            ulong ulNext = Math.Max(aulMain, aulRouter) + 1;
            aoSetVersion((ulNext == 0) ? 1 : ulNext);
            return aenID;
        }
        #endregion
    }
}
