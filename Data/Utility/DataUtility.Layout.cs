using System;
using System.Collections.Generic;

namespace MixingConsole.Data
{
    /// <summary>
    /// Layout editing support: the deleted-entry lists, the library-applied marks, the bus
    /// custom table and the steps run before a layout is sent.
    /// </summary>
    public partial class DataUtility
    {
        #region Deleted entry lists

        /// <summary>
        /// Entries reset by layout editing since the last send, per table: key = index * 65536 +
        /// sub index (both 0-based). Filled by <see cref="SetDelFaderList"/>.
        /// </summary>
        private static readonly Dictionary<enTableCode, HashSet<long>> poDelFaderList = new Dictionary<enTableCode, HashSet<long>>();

        /// <summary>Lock of <see cref="poDelFaderList"/>.</summary>
        private static readonly object poDelFaderLock = new object();

        /// <summary>
        /// Records that an entry of a table was reset to its default by deleting a fader, so the
        /// later steps (dynamics key-in clearing, bay base check) can find it.
        /// </summary>
        /// <param name="eTable">Table (fader management, console common, program property, DSP, input path, IO)</param>
        /// <param name="iIndex">0-based entry (fader management index - 1, DSP table, IO number - 1 ...)</param>
        /// <param name="iSubIndex">0-based sub entry (DSP channel, IO channel), 0 when the table has none</param>
        public static void SetDelFaderList(enTableCode eTable, int iIndex, int iSubIndex)
        {
            if (iIndex < 0 || iSubIndex < 0)
            {
                return;
            }
            lock (poDelFaderLock)
            {
                HashSet<long> oSet;
                if (!poDelFaderList.TryGetValue(eTable, out oSet))
                {
                    oSet = new HashSet<long>();
                    poDelFaderList[eTable] = oSet;
                }
                oSet.Add((long)iIndex * 65536 + iSubIndex);
            }
        }

        /// <summary>
        /// Flags of the entries of a table recorded with the given sub index: element i is true
        /// when entry i was recorded. The array ends at the highest recorded entry; null when
        /// nothing is recorded for the table.
        /// </summary>
        public static bool[] GetDelFaderList(enTableCode eTable, int iSubIndex)
        {
            lock (poDelFaderLock)
            {
                HashSet<long> oSet;
                if (!poDelFaderList.TryGetValue(eTable, out oSet) || oSet.Count == 0)
                {
                    return null;
                }
                int iMax = -1;
                foreach (long lKey in oSet)
                {
                    if ((int)(lKey % 65536) == iSubIndex)
                    {
                        iMax = Math.Max(iMax, (int)(lKey / 65536));
                    }
                }
                bool[] abList = new bool[iMax + 1];
                foreach (long lKey in oSet)
                {
                    if ((int)(lKey % 65536) == iSubIndex)
                    {
                        abList[(int)(lKey / 65536)] = true;
                    }
                }
                return abList;
            }
        }

        #endregion

        #region Before sending a layout

        /// <summary>
        /// Bay base mode: a bay whose selected fader (ConsStatTbl.oBayBaseSel[bay].byFaderSelect,
        /// a 1-based fader management index, 0 = none) was deleted in this layout edit loses the
        /// selection and its display page, so the console does not point at a fader that is gone.
        /// </summary>
        public static void CheckDeletedFaderInBayBaseMode()
        {
            bool[] abDeleted = GetDelFaderList(enTableCode.FaderMngTableTag, 0);
            ConsoleStatTbl oStat = TableData.MainStatus.ConsStatTbl;
            if (abDeleted == null || oStat == null || oStat.oBayBaseSel == null)
            {
                return;
            }
            for (int iBay = 0; iBay < oStat.oBayBaseSel.Length; iBay++)
            {
                var oSel = oStat.oBayBaseSel[iBay];
                if (oSel == null || oSel.byFaderSelect == 0 || oSel.byFaderSelect > abDeleted.Length)
                {
                    continue;
                }
                if (abDeleted[oSel.byFaderSelect - 1])
                {
                    poLogger.Info(string.Format("DataUtility.CheckDeletedFaderInBayBaseMode: bay {0} loses deleted fader {1}",
                        iBay + 1, oSel.byFaderSelect));
                    oSel.byFaderSelect = 0;
                    oSel.byDisplayPage = 0;
                }
            }
        }

        /// <summary>
        /// Last step before a layout is sent: detects the changes between the edited program and
        /// the one on the console (<see cref="DiffDetector.CheckDifferent"/>, whose result list
        /// the upload sends) and closes the edit: the deleted-entry lists have been used by the
        /// steps before and are cleared.
        /// </summary>
        public static void ChangeDetectInfo()
        {
            DiffDetector.CheckDifferent();
            lock (poDelFaderLock)
            {
                poDelFaderList.Clear();
            }
        }

        #endregion

        #region Library applied table

        /// <summary>
        /// Audio control blocks as they were when a library was applied: key = fader management
        /// index (1-based) * 16 + applied type bit.
        /// </summary>
        private static readonly Dictionary<int, byte[]> poAppliedLibData = new Dictionary<int, byte[]>();

        /// <summary>Audio control block (position, size) that a library type covers.</summary>
        private static bool GetLibraryBlock(LibraryAppliedType eType, out int iPos, out int iSize)
        {
            switch (eType)
            {
                case LibraryAppliedType.EQ: iPos = AC_EQ; iSize = AC_EQ_SIZE; return true;
                case LibraryAppliedType.DYNAMICS: iPos = AC_DYN; iSize = AC_DYN_SIZE; return true;
                case LibraryAppliedType.PATH: iPos = AC_PATH; iSize = AC_PATH_SIZE; return true;
                default: iPos = 0; iSize = 0; return false;
            }
        }

        /// <summary>
        /// Fader management indexes (1-based) of the NT110 faders that carry the same object as
        /// <paramref name="oAssignFader"/> (the same instance, or the same type, output type and
        /// entry).
        /// </summary>
        private static List<int> FindFaderMngIndexes(NT110AssignFaderTag oAssignFader)
        {
            List<int> oList = new List<int>();
            NT110FaderMngTag[] aoMng = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng;
            for (int i = 0; i < aoMng.Length; i++)
            {
                NT110AssignFaderTag oA = (aoMng[i] != null) ? aoMng[i].oAssignFader : null;
                if (oA == null || oA.byType == 0)
                {
                    continue;
                }
                if (ReferenceEquals(oA, oAssignFader)
                    || (oA.byType == oAssignFader.byType && oA.byOutputType == oAssignFader.byOutputType && oA.byEntryNo == oAssignFader.byEntryNo))
                {
                    oList.Add(i + 1);
                }
            }
            return oList;
        }

        /// <summary>
        /// First DSP channel of an NT110 fader, or null.
        /// </summary>
        private static Category2Tag GetFaderDsp(NT110AssignFaderTag oAssignFader)
        {
            object oData = GetFaderData(oAssignFader);
            if (oData is NT110InputPathMngTag)
            {
                return ((NT110InputPathMngTag)oData).oDspProcNo;
            }
            if (oData is NT110OutputDspTag)
            {
                return ((NT110OutputDspTag)oData).oDspProcNo;
            }
            return null;
        }

        /// <summary>
        /// Updates the library-applied marks (TableData.LibraryAppliedTable.iLibraryAppliedTable,
        /// indexed by fader management index - 1) of the faders that carry the given object.
        /// IN_FADER: a library of <paramref name="eType"/> (EQ, DYNAMICS or PATH) was applied, the
        /// mark is set and the applied block of the audio control data is remembered.
        /// CurrentSceneAndAppliedLibData: the fader's DSP data was edited (type ChDsp); each mark
        /// is kept only while the block in the current scene still equals the block the library
        /// applied, otherwise it is cleared.
        /// </summary>
        public static void UpdateLibraryAppliedTable(ProcTypeUpdateLibraryAppliedTable eProc, LibraryAppliedType eType, NT110AssignFaderTag oAssignFader)
        {
            if (oAssignFader == null)
            {
                return;
            }
            int[] aiTable = TableData.LibraryAppliedTable.iLibraryAppliedTable;
            Category2Tag oDsp = GetFaderDsp(oAssignFader);
            byte[] abyAc = GetAudioControlData(oDsp);
            LibraryAppliedType[] aeBlocks = { LibraryAppliedType.EQ, LibraryAppliedType.DYNAMICS, LibraryAppliedType.PATH };

            foreach (int iIndex in FindFaderMngIndexes(oAssignFader))
            {
                if (aiTable == null || iIndex > aiTable.Length)
                {
                    continue;
                }
                LibraryAppliedType eApplied = (LibraryAppliedType)aiTable[iIndex - 1];
                lock (poAppliedLibData)
                {
                    if (eProc == ProcTypeUpdateLibraryAppliedTable.IN_FADER)
                    {
                        int iPos, iSize;
                        if (!GetLibraryBlock(eType, out iPos, out iSize))
                        {
                            continue;
                        }
                        eApplied |= eType;
                        if (abyAc != null && abyAc.Length >= iPos + iSize)
                        {
                            byte[] abyBlock = new byte[iSize];
                            Array.Copy(abyAc, iPos, abyBlock, 0, iSize);
                            poAppliedLibData[iIndex * 16 + (int)eType] = abyBlock;
                        }
                    }
                    else
                    {
                        foreach (LibraryAppliedType eBlock in aeBlocks)
                        {
                            if ((eApplied & eBlock) != eBlock)
                            {
                                continue;
                            }
                            int iPos, iSize;
                            GetLibraryBlock(eBlock, out iPos, out iSize);
                            byte[] abyApplied;
                            bool bSame = abyAc != null && abyAc.Length >= iPos + iSize
                                && poAppliedLibData.TryGetValue(iIndex * 16 + (int)eBlock, out abyApplied)
                                && Utiles_Equal(abyAc, iPos, abyApplied);
                            if (!bSame)
                            {
                                eApplied &= ~eBlock;
                                poAppliedLibData.Remove(iIndex * 16 + (int)eBlock);
                            }
                        }
                    }
                }
                aiTable[iIndex - 1] = (int)eApplied;
            }
        }

        /// <summary>True if abyData[iPos..] starts with abyBlock.</summary>
        private static bool Utiles_Equal(byte[] abyData, int iPos, byte[] abyBlock)
        {
            return MixingConsole.Common.Utiles.CompareByteArrayAndByteArray(abyData, iPos, abyBlock, 0, abyBlock.Length);
        }

        #endregion

        #region Bus custom table

        /// <summary>
        /// Recalculates the bus custom table after <see cref="Custom.RegClipDetect"/> registered
        /// clip detect settings: see <see cref="Custom.Recalculate"/>.
        /// </summary>
        public static void CalcBusCustomTable()
        {
            Custom.Recalculate();
        }

        /// <summary>
        /// Blanks the input manager of a bus (the input sources listed in
        /// FaderMngTag.oInputMng.pstCompFaderEntry of the classic fader that carries the bus):
        /// every entry gets the given fader type and index 0. Called before the bus fader is
        /// removed from the layout.
        /// </summary>
        public static void SetInputMngBlank(BusDspID eBusType, short shBusIndex, DecisionPointFaderType eType)
        {
            FaderMngTag[] aoMng = TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng;
            for (int i = 0; i < aoMng.Length; i++)
            {
                FaderMngTag oMng = aoMng[i];
                if (oMng == null || oMng.oAssignFader == null || !IsOutputFaderType(oMng.oAssignFader.byType)
                    || GetBusKind((BusDspID)oMng.oAssignFader.byOutputType) != GetBusKind(eBusType)
                    || oMng.oAssignFader.shIndex != shBusIndex)
                {
                    continue;
                }
                vCompFaderEntry_TAG[] aoEntry = oMng.oInputMng.pstCompFaderEntry;
                for (int j = 0; j < aoEntry.Length; j++)
                {
                    aoEntry[j].byFdrType = (byte)eType;
                    aoEntry[j].shFdrIndex = 0;
                }
            }
        }

        #endregion
    }
}
