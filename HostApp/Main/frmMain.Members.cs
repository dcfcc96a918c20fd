/*
 * Keeps the fader table form's shared state and log formats, and turns a link function reply into
 * the argument shape that the matrix code reads. The command handling in this class reads the bank
 * number, last operated layer and grid-rewrite flag. The link function conversion is static and
 * uses none of these fields.
 */
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.HostApp.Common;
using MixingConsole.SetupApp;

namespace MixingConsole.HostApp.Main
{
    /// <summary>
    /// フェーダーテーブル画面の状態（表示中のバンク・操作中のレイヤー）とログ書式。
    /// </summary>
    public partial class frmMain : HostAppForm
    {
        #region 定数

        /// <summary>
        /// 設定成功のログ書式: {0} 設定内容, {1} バンク, {2} レイヤー, {3} フェーダー
        /// </summary>
        private const string FORMAT_LOG_SET = "Set {0} (Bank {1}, Layer {2}, FaderCh {3})";

        /// <summary>
        /// 設定失敗のログ書式: {0} 設定内容, {1} バンク, {2} レイヤー, {3} フェーダー
        /// </summary>
        private const string FORMAT_LOG_FAILE_SET = "Failed to set {0} (Bank {1}, Layer {2}, FaderCh {3})";

        /// <summary>
        /// グループフェーダーのソース表示: {0} グループ番号
        /// </summary>
        private const string FUNCTION_PREFIX = "GROUP {0}";

        #endregion

        #region private変数

        /// <summary>
        /// 表示中のバンク番号 (1-6, 0 = ALL 表示でバンク未選択)
        /// </summary>
        private int piCurrentBankNo = 0;

        /// <summary>
        /// 最後に操作したレイヤー（ダイアログの応答はこのレイヤーのグリッドに反映する）
        /// </summary>
        private FADER_LAYER poLayerType = FADER_LAYER.LAYER_A;

        /// <summary>
        /// コードからグリッドを書き換えている間 true: セル変更イベントでテーブルに書き戻さない
        /// </summary>
        private bool pbIsSwitch = false;

        #endregion

        #region リンクファンクション応答

        /// <summary>
        /// リンクファンクション行の応答を MultiSrcNoSelectArgs で返す。リンクファンクション画面
        /// (frmLinkFunction) は選んだボタンの名前 ("FU1"-"FU16", "REM1"-"REM32", "AVL1"-"AVL48")
        /// を ResourceIdArgs で返すので、種別 (1 = FU, 2 = REM, 3 = AVL) と番号に直す。
        /// 名前が無い・読めない場合は null。
        /// </summary>
        /// <param name="args">受信した引数</param>
        /// <returns>リンクファンクションの選択</returns>
        private static MultiSrcNoSelectArgs GetLinkFunctionArgs(SendCommandArgs args)
        {
            // A reply that already carries a multi-source selection is passed on unchanged.
            MultiSrcNoSelectArgs oMulti = args as MultiSrcNoSelectArgs;
            if (oMulti != null)
            {
                return oMulti;
            }

            // Any other argument type, or a resource reply without a name, gives null, which
            // callers must handle.
            ResourceIdArgs oResource = args as ResourceIdArgs;
            if (oResource == null || string.IsNullOrEmpty(oResource.Name))
            {
                return null;
            }

            // Array position plus one is the kind code, so reordering these prefixes changes the
            // kinds produced.
            string[] astrKinds = new string[] { "FU", "REM", "AVL" };
            for (int iKind = 0; iKind < astrKinds.Length; iKind++)
            {
                byte byNo;
                // The text after the prefix must parse as a byte above zero. For example, "REM12"
                // gives kind 2 and number 12, while "FU0" and "AVL300" match no kind.
                if (oResource.Name.StartsWith(astrKinds[iKind])
                    && byte.TryParse(oResource.Name.Substring(astrKinds[iKind].Length), out byNo)
                    && byNo != 0)
                {
                    Category3Tag oTag = new Category3Tag();
                    oTag.byType = (byte)(iKind + 1);
                    oTag.byDetails1 = byNo;

                    // The result holds exactly one name and one tag at the same index.
                    oMulti = new MultiSrcNoSelectArgs();
                    oMulti.Names = new string[] { oResource.Name };
                    oMulti.Category3All = new Category3Tag[] { oTag };
                    return oMulti;
                }
            }
            // Reached when no prefix matches with a valid number.
            return null;
        }

        #endregion
    }
}
