using System;
using MixingConsole.Data;

namespace MixingConsole.Common
{
    /// <summary>
    /// Run-time state that depends on the data layer: the cue monitor source picked last and the
    /// refresh of the host-side status tables after an edit of the program data.
    /// </summary>
    public static partial class AppStatus
    {
        #region Cue monitor

        /// <summary>
        /// Source of the cue monitor (type and number), reset when a fader's input source is
        /// changed in the fader table.
        /// </summary>
        public static Category2Tag oCue_MonMbl = new Category2Tag();

        #endregion

        #region Main status

        /// <summary>
        /// Brings the host-side console status (TableData.MainStatus.ConsStatTbl) back in line
        /// with the program data after an edit: every status entry that points at a fader
        /// (1-based fader management number) whose fader is unassigned in
        /// C0_FaderMngTable is cleared, as the fader deletion does for the fader it deletes:
        /// the fader selections, the fader of the channel setting window, the parameter clips
        /// taken from that fader and the selected fader of each bay.
        /// </summary>
        public static void RefreshMainStatus()
        {
            try
            {
                NT110FaderMngTag[] aoFaderMng = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng;
                ConsoleStatTbl oStat = TableData.MainStatus.ConsStatTbl;
                if (aoFaderMng == null || oStat == null)
                {
                    return;
                }

                // A fader number outside the table is left as it is: only a fader that the
                // table holds and that is unassigned is known to be gone.
                Func<int, bool> fnAssigned = delegate (int iFaderNo)
                {
                    return iFaderNo <= 0 || aoFaderMng.Length < iFaderNo
                        || aoFaderMng[iFaderNo - 1].oAssignFader.byType != (byte)FADER_TYPE.NONE;
                };

                // フェーダーセレクト
                ConsoleStatTbl.UnsceneParamTag oUnscene = oStat.oUnsceneParam;
                for (int i = 0; i < oUnscene.bySel.Length; i++)
                {
                    if (oUnscene.bySel[i] != 0 && !fnAssigned(i + 1))
                    {
                        oUnscene.bySel[i] = 0;
                    }
                }

                // 設定フェーダー(フェーダー設定ウィンドウ)
                if (oUnscene.shChanelSettingFaderNo != (short)CONSTATUS_UNSCN.CHANELSETTINGFADER_NONE
                    && !fnAssigned(oUnscene.shChanelSettingFaderNo))
                {
                    oUnscene.shChanelSettingFaderNo = (short)CONSTATUS_UNSCN.CHANELSETTINGFADER_NONE;
                }

                // パラメータクリップ
                for (int i = 0; i < oUnscene.shParamClipFaderInfo.Length; i++)
                {
                    if (oUnscene.shParamClipFaderInfo[i] == 0 || fnAssigned(oUnscene.shParamClipFaderInfo[i]))
                    {
                        continue;
                    }
                    oUnscene.byParamClipType[i] = (byte)CLIPBOARD.NONE;
                    oUnscene.shParamClipFaderInfo[i] = 0;
                    for (int j = 0; j < (int)STRUCT_CNT.UNSCN_SND_PALAM_CLIP; j++)
                    {
                        oUnscene.byParamClip[i, j] = 0;
                        oUnscene.byParamClipOrg[i, j] = 0;
                    }
                }

                // ベイベース選択
                foreach (ConsoleStatTbl.BayBaseSelTag oSel in oStat.oBayBaseSel)
                {
                    if (oSel != null && oSel.byFaderSelect != 0 && !fnAssigned(oSel.byFaderSelect))
                    {
                        oSel.byFaderSelect = 0;
                        oSel.byDisplayPage = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().Error("AppStatus.RefreshMainStatus", ex);
            }
        }

        #endregion
    }
}
