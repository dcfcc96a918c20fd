/*
 * Base class for fader-creation code. GetFaderMngIndex scans the scene's 128-entry fader
 * management table for the first entry whose assigned fader type is 0. It returns that entry's
 * 1-based index, or 0 when every entry is in use.
 */
using MixingConsole.Data;

namespace MixingConsole.HostApp.FaderLayout
{
    /// <summary>
    /// StageBox機能追加対応
    /// </summary>
    abstract class MakeFaderData
    {
        #region 仮想関数
        /// <summary>
        /// フェーダー割当処理
        /// </summary>
        /// <param name="iBay">Bay</param>
        /// <param name="iBank">Bank</param>
        /// <param name="iLayer">Layer</param>
        /// <param name="iCh">Ch</param>
        /// <returns></returns>
        protected virtual bool _MakeFader(int iBay, int iBank, int iLayer, int iCh)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// 空フェーダー管理Indexを取得する
        /// </summary>
        /// <returns></returns>
        protected static short GetFaderMngIndex()
        {
            short shRet = 0;
            // The index runs from 1 so that 0 can mean no free entry. For example, if entries 1
            // and 2 have a nonzero type and entry 3 has type 0, the loop stops and returns 3.
            for (short i = 1; i <= 128; i++)
            {
                NT110AssignFaderTag stAssFdr =
                    TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[i - 1].oAssignFader;
                if (0 == stAssFdr.byType)
                {
                    shRet = i;
                    break;
                }
            }
            return shRet;
        }
    }
}
