/*
 * Provides the static reset steps that fader-deletion subclasses call in sequence. The
 * configuration slot is marked unavailable, and the fader manager's assignment and applied library
 * are cleared. Fader name, grouping, trim and isolate are restored from default tables, and
 * setting-window and parameter-clip references are released. SetDefaultFaderData records each
 * reset index in DataUtility's deleted-fader lists per table. ClearDynamicsKeyIn later reads the
 * fader-manager list to unlink dynamics key-ins that point at those faders. All state lives in the
 * shared TableData tables.
 */
using System;
using System.Linq;

using MixingConsole.Data;

namespace MixingConsole.HostApp.FaderLayout
{
    /// <summary>
    /// フェーダーの削除処理をまとめたscs専用クラスです。
    /// </summary>
    class DeleteFaderData
    {
        #region 親から利用するフェーダー削除処理

        /// <summary>
        /// 各フェーダー情報の初期化をします。    ※DeleteFader()で呼び出し
        /// </summary>
        /// <param name="iBank"></param>
        /// <param name="iLayer"></param>
        /// <param name="iCh"></param>
        protected static void InitFaderEntryInfo(int iBank, int iLayer, int iCh)
        {
            // フェーダーコンフィグレーションにフェーダー削除を通知
            TableData.MainProgramData.Scene.B_FaderConfigurationTable[iBank, iLayer, iCh] = (byte)FADER_TYPE.UNAVAIL;
        }

        /// <summary>
        /// フェーダー削除処理内でも最低限のことは行う    ※DeleteFader()で呼び出し
        /// </summary>
        protected static bool _DeleteFader(int iFaderMngIndex)
        {
            // フェーダー属性情報をクリアします。
            TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex].oAssignFader.byType = (byte)FADER_TYPE.UNAVAIL;
            // Type, output type and entry number are cleared together, so the slot no longer names
            // any fader data. The index here is 0-based, one less than the value GetFaderMngIndex
            // returns.
            TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex].oAssignFader.byOutputType = (byte)OUTPUT_TYPE.UNAVAIL;
            TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex].oAssignFader.byEntryNo = (byte)0;

            TableData.LibraryAppliedTable.iLibraryAppliedTable[iFaderMngIndex] = (int)LIBRARY_NO.NONE;   // ライブラリ番号をNONEに戻す

            // Faderデータ初期化
            SetDefaultFaderData(iFaderMngIndex);

            // Every path shown returns true.
            return true;
        }

        /// <summary>
        /// フェーダー設定ウィンドウ情報を復帰させます。      ※_DeleteFader()で呼び出し
        /// </summary>
        /// <param name="iFaderIndex"></param>
        protected static void SetDefaultSettingFader(int iFaderIndex)
        {
            //-----------------------------------------------------------------
            // 設定フェーダー情報クリア(フェーダー設定ウィンドウ情報)
            //-----------------------------------------------------------------
            if (TableData.MainStatus.ConsStatTbl.oUnsceneParam.shChanelSettingFaderNo == (short)iFaderIndex)
            {
                // Only a setting window showing this exact fader number is reset. A window on
                // another fader keeps its selection.
                TableData.MainStatus.ConsStatTbl.oUnsceneParam.shChanelSettingFaderNo = (short)CONSTATUS_UNSCN.CHANELSETTINGFADER_NONE;
            }
        }
        /// <summary>
        /// パラメータクリップの削除    ※_DeleteFader()で呼び出し
        /// </summary>
        /// <param name="iFaderIndex"></param>
        protected static void SetDefaultPalamClip(int iFaderIndex)
        {
            //-----------------------------------------------------------------
            // パラメータクリップのクリア
            //-----------------------------------------------------------------
            int iParamClipCount = (int)STRUCT_CNT.UNSCN_SND_PALAM_CLIP_COPY;
            // Walks every clip slot and empties each one whose stored fader number matches. One
            // fader can clear several slots, and slots belonging to other faders are untouched.
            for (int i = 0; i < iParamClipCount; ++i)
            {

                if (TableData.MainStatus.ConsStatTbl.oUnsceneParam.shParamClipFaderInfo[i] == (short)iFaderIndex)
                {
                    TableData.MainStatus.ConsStatTbl.oUnsceneParam.byParamClipType[i] = (byte)CLIPBOARD.NONE;
                    TableData.MainStatus.ConsStatTbl.oUnsceneParam.shParamClipFaderInfo[i] = (short)0;

                    // Both the clip contents and their original copy are zeroed across the slot's
                    // whole row of the two-dimensional arrays.
                    for (int j = 0; j < (int)STRUCT_CNT.UNSCN_SND_PALAM_CLIP; ++j)
                    {

                        TableData.MainStatus.ConsStatTbl.oUnsceneParam.byParamClip[i, j] = (byte)0;
                        TableData.MainStatus.ConsStatTbl.oUnsceneParam.byParamClipOrg[i, j] = (byte)0;
                    }
                }
            }
        }

        /// <summary>
        /// フェーダーデータ初期化    ※_DeleteFader()  ※DeleteAllChannel()呼出し時でFaderが未初期化の
        /// </summary>
        /// <param name="iFaderIndex"></param>
        protected static void SetDefaultFaderData(int iFaderIndex)
        {
            FaderMngTag oDefFaderMngTag;
            ConsoleCommonTbl oConsComTbl;
            ProgramPropertyTbl oProgProp;

            // Fresh default tables supply the reset values. They are read at the same index as the
            // live entry being restored.
            oDefFaderMngTag = FaderMngTag.GetDefault();
            oConsComTbl = ConsoleCommonTbl.GetDefault();
            oProgProp = ProgramPropertyTbl.GetDefault();

            //フェーダー名変更バックアップ使用確認ダイアログ用データ取得
            TableData.MainProgramData.Scene.ConsComTbl.oFaderName[iFaderIndex] = oConsComTbl.oFaderName[iFaderIndex];

            // After each table is restored, the same index is reported to DataUtility's
            // deleted-fader list under that table's code. ClearDynamicsKeyIn later reads the
            // FaderMngTableTag list.
            DataUtility.SetDelFaderList(enTableCode.ConsoleCommonTbl, iFaderIndex, 0);

            // フェーダーマネージャ情報
            TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderIndex].byVisualGroupingNo = oDefFaderMngTag.byVisualGroupingNo;
            // Only visual grouping and HA trim selection are restored from the default here. The
            // assignment fields are cleared separately in _DeleteFader.
            TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderIndex].byHaTrimSelect = oDefFaderMngTag.byHaTrimSelect;
            DataUtility.SetDelFaderList(enTableCode.FaderMngTableTag, iFaderIndex, 0);

            //ISOLATE状態は、デフォルトバックアップを使用する
            TableData.MainProgramData.Property.ProgramPropertyTbl.byIsolate[iFaderIndex] = oProgProp.byIsolate[iFaderIndex];
            DataUtility.SetDelFaderList(enTableCode.ProgramPropertyTbl, iFaderIndex, 0);
        }
        #endregion

        #region クラス内で利用する計算処理
        /// <summary>
        /// オーディオコンタ処理のDSP制御データを不使用を設定します。
        /// </summary>
        /// <param name="oBaseDsp">起点となるDSPアドレス</param>
        /// <param name="byFormat">1ビット0チャンネル</param>
        protected static void BitOFFAudioContOwnDSP(Category2Tag oBaseDsp, byte byFormat)
        {
            // Clears byApfl for byFormat consecutive DSP entries starting at oBaseDsp. For
            // example, details 3 with byFormat 2 touches details 3 and 4, which land in array
            // columns 2 and 3 after the 1-based to 0-based shift. A byFormat of 0 clears nothing.
            for (int i = 0; i < byFormat; i++)
            {
                // A new tag per step is built from copied type and details values, so oBaseDsp
                // itself is not changed.
                Category2Tag oCategory2Tag = new Category2Tag();
                Category2Tag.CopyCategory2Tag(ref oCategory2Tag, oBaseDsp.byType, (byte)(oBaseDsp.byDetails + i));
                TableData.MainProgramData.Scene.D2_DspMngTable.poDspCtlData[oCategory2Tag.byType - 1, oCategory2Tag.byDetails - 1].byApfl = 0;
            }
        }
        #endregion

        #region メディアDAW用フェーダー削除でも使用する
        /// <summary>
        /// インプットフェーダーのキーインフェーダーに関する情報を初期化する。
        /// </summary>
        /// <param name="iFaderMngIndex"></param>
        protected static void SetDefaultInputMng(int iFaderMngIndex)
        {
            // Unlinks every input path whose dynamics key-in points at the given 1-based fader
            // number. For each match, the key-in is set to NONE and the sub-channel is reset to
            // the direct-out default. The side-chain source bits are also turned off for that
            // path's DSP process and input format.
            foreach (InputPathMngTag oInMng in TableData.MainProgramData.Scene.InPathMngTbl.oInputPathMng)
            {
                if (oInMng.oDynaKeyInInfo.shFaderChNo == iFaderMngIndex)
                {
                    oInMng.oDynaKeyInInfo.shFaderChNo = (short)KEYINFADER.NONE;
                    oInMng.oDynaKeyInInfo.bySubChNo = DirectOutInfoTag.GetDefault().bySubChNo;
                    DataUtility.BitOffAudioContSideChainSrcDel(oInMng.oDspProcNo, DataUtility.GetFormatIDSetIntSrc(oInMng.oInputSrcNo));
                }
            }
        }
        /// <summary>
        /// フェーダー追加時にキーインしたフェーダーをクリアする（キーインフェーダーがかかってたらクリアする）
        /// </summary>
        public static void ClearDynamicsKeyIn()
        {
            bool[] DeleteFaderList = DataUtility.GetDelFaderList(enTableCode.FaderMngTableTag, 0); // 削除フェーダー情報リストを全取得
            // Null means no deletions are recorded, so there is nothing to unlink.
            if (DeleteFaderList == null)
            {
                return;
            }

            for (int iListIndex = 0; iListIndex < DeleteFaderList.Count(); iListIndex++)
            {
                if (DeleteFaderList[iListIndex])
                {
                    // List positions are 0-based while fader numbers are 1-based, so position 4
                    // clears key-ins and bus-fader key-in info that point at fader 5.
                    SetDefaultInputMng(iListIndex + 1);             //要素番号とフェーダー番号と同じなので+1してます
                    DeleteInputFader.SetDefaultBusFader(iListIndex + 1); //PEAK行中のDynaKeyIn情報初期化関数
                }
            }
        }
        #endregion 

    }
}
