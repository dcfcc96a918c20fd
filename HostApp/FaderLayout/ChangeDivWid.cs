/*
 * Walks every fader slot over layers 1 to 4, the two after-layer values 0 (F/F) and 1 (S/F), and
 * channels 1 to 16, which is 128 slots per pass. On each slot whose assigned fader type is not
 * BLANK, it sets the pan Div/Wid selector. SetOnDivWid writes 1. SetOffDivWid writes 0 and also
 * zeroes the F/S selector. Slots with no table index and BLANK slots are left as they are. The
 * outer loop repeats the pass once for each bay counted by DataUtility.GetBayCount.
 */
using System.Windows.Forms;
using MixingConsole.Data;

namespace MixingConsole.HostApp.FaderLayout
{
    /// <summary>
    /// チャンネル数のDiv情報を切り替えるクラス
    /// </summary>
    public class ChangeDivWid
    {
        #region Method
        /// <summary>
        /// チャンネル数のDiv情報を切り替えるメソッド(ON)
        /// </summary>
        public static void SetOnDivWid()
        {
            // 有効なバンクの数を取得
            int tmpBayCount = DataUtility.GetBayCount();

            // バンク1より有効なバンクを取得、その数だけ回る
            for (int iBank = 1; iBank <= tmpBayCount; iBank++)
            {
                // レイヤー1から4回る
                for (int iLayer = 1; iLayer <= 4; iLayer++)
                {
                    // 後レイヤー0:F/F,1:S/F
                    for (int iAart = 0; iAart <= 1; iAart++)
                    {
                        // Ch1から16回る
                        for (int iCh = 1; iCh <= 16; iCh++)
                        {

                            //FaderMngTblにこれからアクセスする
                            int tmpFaderMngIndex = DataUtility.GetFaderMngIndex(iLayer, iAart, iCh);
                            // The index is 1-based because the table is read at index - 1, so 0 is
                            // skipped as having no table element.
                            if (tmpFaderMngIndex != 0)
                            {
                                FaderMngTag tmpFaderMngElem = TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[tmpFaderMngIndex - 1];
                                AssignFaderTag tmpAssignFader = tmpFaderMngElem.oAssignFader;
                                // Only assigned faders change; BLANK entries keep whatever
                                // selector value they already had.
                                if (tmpAssignFader.byType != (byte)DecisionPointFaderType.BLANK)
                                {
                                    // ONの場合(Div:1)
                                    tmpFaderMngElem.byPanDefineDivWidSelect = 1;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// チャンネル数のDiv情報を切り替えるメソッド(Off)
        /// </summary>
        public static void SetOffDivWid()
        {
            // 有効なバンクの数を取得
            int tmpBayCount = DataUtility.GetBayCount();

            // バンク1より有効なバンクを取得、その数だけ回る
            for (int iBank = 1; iBank <= tmpBayCount; iBank++)
            {
                // レイヤー1から4回る
                for (int iLayer = 1; iLayer <= 4; iLayer++)
                {
                    // 後レイヤー0:F/F,1:S/F
                    for (int iAart = 0; iAart <= 1; iAart++)
                    {
                        // Ch1から16回る
                        for (int iCh = 1; iCh <= 16; iCh++)
                        {

                            //FaderMngTblにこれからアクセスする
                            int tmpFaderMngIndex = DataUtility.GetFaderMngIndex(iLayer, iAart, iCh);
                            // This uses the same 1-based lookup and BLANK filter as SetOnDivWid,
                            // so On and Off affect exactly the same slots.
                            if (tmpFaderMngIndex != 0)
                            {
                                FaderMngTag tmpFaderMngElem = TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[tmpFaderMngIndex - 1];
                                AssignFaderTag tmpAssignFader = tmpFaderMngElem.oAssignFader;
                                if (tmpAssignFader.byType != (byte)DecisionPointFaderType.BLANK)
                                {
                                    // Offの場合(Wid:0)
                                    tmpFaderMngElem.byPanDefineDivWidSelect = 0;
                                    // Off also clears the F/S selector, which SetOnDivWid never
                                    // sets back. Turning On after Off therefore leaves
                                    // byPanDefineFSSelect at 0.
                                    tmpFaderMngElem.byPanDefineFSSelect = 0;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
