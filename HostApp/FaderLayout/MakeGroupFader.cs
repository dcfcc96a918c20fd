using MixingConsole.Data;

namespace MixingConsole.HostApp.FaderLayout
{
    /// <summary>
    /// Group フェーダー作成クラス
    /// </summary>
    internal class MakeGroupFader : MakeFaderData
    {
        /// <summary>
        /// フェーダー作成処理を行います
        /// </summary>
        /// <param name="iBank">Bank（0始まり）</param>
        /// <param name="iLayer">Layer</param>
        /// <param name="iCh">Ch（0始まり）</param>
        /// <param name="oGroupSrc">byType = FADER_TYPE.GROUP, byDetails = グループ番号（1始まり）</param>
        /// <returns>true:OK / false:NG</returns>
        public static bool MakeFader(int iBank, int iLayer, int iCh, Category2Tag oGroupSrc)
        {
            // A group number of 0 selects no group, so no fader is taken.
            if (oGroupSrc == null || oGroupSrc.byDetails == 0)
            {
                return false;
            }

            short shFaderMngIdx = GetFaderMngIndex();
            // フェーダーが空いていない場合、フェーダー割当なし
            if (shFaderMngIdx == 0)
            {
                return false;
            }

            // The configuration table keeps the 1-based slot number, as for the other faders.
            TableData.MainProgramData.Scene.B_FaderConfigurationTable[iBank, iLayer, iCh] = (byte)shFaderMngIdx;
            NT110AssignFaderTag oAssign = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[shFaderMngIdx - 1].oAssignFader;
            oAssign.byType = (byte)FADER_TYPE.GROUP;
            oAssign.byOutputType = 0;
            oAssign.byEntryNo = oGroupSrc.byDetails;
            return true;
        }
    }
}
