using MixingConsole.Common;
using MixingConsole.Data;

namespace MixingConsole.HostApp.FaderLayout
{
    /// <summary>
    /// Input フェーダー用DSP確保クラス
    /// </summary>
    /// <remarks>
    /// An input fader needs an input path entry (C-1) and as many consecutive DSP channels as its
    /// format counts (D-2 byDspFormat 0 = free, the pool DataUtility.ChkLackDSP counts). The
    /// reservation writes the DSP processing number into the entry; MakeInputFader then takes the
    /// entry and marks the DSP channels with the format (MakeFaderAfterDspAssign), and
    /// DeleteInputFader frees them again.
    /// </remarks>
    internal static class AssignDSPInputFader
    {
        /// <summary>
        /// Reserves a free input path entry and byFormat consecutive free DSP channels of one DSP.
        /// </summary>
        /// <param name="byFormat">フォーマットID（使用するDSPチャンネル数、0は1として扱う）</param>
        /// <param name="iC1No">確保した入力パスNo（1始まり）</param>
        /// <returns>true:確保できた / false:空きが無い（何も変更しない）</returns>
        public static bool AssignDSP(byte byFormat, ref int iC1No)
        {
            Scene oScene = TableData.MainProgramData.Scene;
            int iCount = (byFormat == 0) ? 1 : byFormat;

            int iEntry = GetFreeInputPathEntry(oScene);
            if (iEntry == 0)
            {
                Logger.GetInstance().Info("AssignDSP : no free input path entry.");
                return false;
            }

            for (int iDsp = 0; iDsp < NT110DspMngTbl.DSP_MAX; iDsp++)
            {
                for (int iPort = 0; iPort + iCount <= NT110DspMngTbl.PORT_MAX; iPort++)
                {
                    if (!IsFreeRun(oScene, iDsp, iPort, iCount))
                    {
                        continue;
                    }
                    Category2Tag oDspProcNo = new Category2Tag();
                    Category2Tag.CopyCategory2Tag(ref oDspProcNo, iDsp + 1, iPort + 1);
                    oScene.C1_InputPathMngTable.oInputPathMng[iEntry - 1].oDspProcNo = oDspProcNo;
                    iC1No = iEntry;
                    Logger.GetInstance().Info(string.Format("AssignDSP : input path {0}, DSP {1} ch {2} x {3}", iEntry, iDsp + 1, iPort + 1, iCount));
                    return true;
                }
            }
            Logger.GetInstance().Info("AssignDSP : no free DSP channel for format " + byFormat);
            return false;
        }

        /// <summary>
        /// 空き入力パスNo（1始まり、無ければ0）：入力ソースが無く、どのインプットフェーダーも指していないエントリ
        /// </summary>
        private static int GetFreeInputPathEntry(Scene oScene)
        {
            NT110InputPathMngTag[] aoInPath = oScene.C1_InputPathMngTable.oInputPathMng;
            NT110FaderMngTag[] aoFaderMng = oScene.C0_FaderMngTable.oFaderMng;
            for (int iEntry = 1; iEntry <= aoInPath.Length; iEntry++)
            {
                if (aoInPath[iEntry - 1].oInputSrcNo.byType != 0)
                {
                    continue;
                }
                bool bUsed = false;
                foreach (NT110FaderMngTag oFaderMng in aoFaderMng)
                {
                    if (oFaderMng.oAssignFader.byType == (byte)FADER_TYPE.INPUT && oFaderMng.oAssignFader.byEntryNo == iEntry)
                    {
                        bUsed = true;
                        break;
                    }
                }
                if (!bUsed)
                {
                    return iEntry;
                }
            }
            return 0;
        }

        /// <summary>
        /// DSP iDsp の iPort から iCount チャンネルが全て空いているか
        /// </summary>
        private static bool IsFreeRun(Scene oScene, int iDsp, int iPort, int iCount)
        {
            for (int i = 0; i < iCount; i++)
            {
                if (oScene.D2_DspMngTable.poDspCtlData[iDsp, iPort + i].byDspFormat != 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
