/*
 * Deletes one fader slot given its bank, layer and channel. It resolves the fader manager entry,
 * marks the configuration slot unavailable and clears DAW audio-channel info tied to the assigned
 * fader. It then resets the assignment, the default fader data and the setting-window selection
 * through the base class.
 */
using MixingConsole.Data;
using MixingConsole.Common;

namespace MixingConsole.HostApp.FaderLayout
{
    /// <summary>
    /// フェーダーの削除処理をまとめたscs専用クラスです。
    /// </summary>
    class DeleteDawRemoteFader : DeleteFaderData
    {
        /// <summary>
        /// フェーダーを削除する。
        /// </summary>
        /// <param name="iBank"></param>
        /// <param name="iLayer"></param>
        /// <param name="iCh"></param>
        public static bool DeleteFader(int iBank, int iLayer, int iCh)
        {
            // Bank and channel arrive 0-based and are shifted to 1-based for the lookup. The
            // result is 1-based, with 0 meaning no fader, so the array accesses below subtract
            // one.
            int iFaderMngIndex = DataUtility.GetFaderMngIndex(iBank + 1, iLayer, iCh + 1);
            if (iFaderMngIndex == 0)
            {
                return false;
            }

            // 初期化
            InitFaderEntryInfo(iBank, iLayer, iCh);

            int iIndex = TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[iFaderMngIndex - 1].oAssignFader.shIndex;
            // Only a positive assigned index is cleared, shifted to 0-based for the channel
            // control table.
            if (iIndex > 0)
            {   // ver1.4.1:フェーダー削除時の追加処理を修正
                TableData.MainStatus.DawAudioChCtrlTbl.oDawAudioChCtrl.ClearNonLockInfoWhenFaderDeleted(iIndex - 1);
            }

            if (!_DeleteFader(iFaderMngIndex - 1))
            {
                return false;
            }

            // Faderデータ初期化
            SetDefaultFaderData(iFaderMngIndex - 1);

            // 設定フェーダー情報クリア
            SetDefaultSettingFader(iFaderMngIndex);

            return true;
        }
    }
}
