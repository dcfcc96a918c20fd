/*
 * Removes a bus fader from the layout. It first resolves the fader's manager entry and resets its
 * user label. When the assigned bus has an output DSP table, it clears that DSP's bits for the
 * given format, or for the bus's own format. For buses other than Master or Sub, it then registers
 * ClipDetect off for the bus and all its inputs, recalculates the bus custom table and requests a
 * restart. The bus's input manager is set to BLANK, the fader entry is deleted, and default
 * settings are restored. The result is false when no entry exists or the deletion fails.
 */
using MixingConsole.Data;

namespace MixingConsole.HostApp.FaderLayout
{
    /// <summary>
    /// BusFaderを配置から外すクラス
    /// </summary>
    class DeleteBusFader : DeleteFaderData
    {
        #region Method
        /// <summary>
        /// BusFaderを配置から外すメソッド
        /// </summary>
        /// <param name="iBank">バンク</param>
        /// <param name="iLayer">レイヤ</param>
        /// <param name="iCh">チャンネル</param>
        /// <returns>true:配置から外せた/false:外せなかった</returns>
        public static bool DeleteFader(int iBank, int iLayer, int iCh)
        {
            // FormatID.Invalid tells the overload to read the format from the bus itself instead
            // of using a caller's value.
            return DeleteFader(iBank, iLayer, iCh, FormatID.Invalid);
        }

        /// <summary>
        /// BusFaderを配置から外すメソッド
        /// </summary>
        /// <param name="iBank">バンク</param>
        /// <param name="iLayer">レイヤ</param>
        /// <param name="iCh">チャンネル</param>
        /// <param name="pFormatID">FormatID</param>
        /// <returns>true:配置から外せた/false:外せなかった</returns>
        public static bool DeleteFader(int iBank, int iLayer, int iCh, FormatID pFormatID)
        {
            // フェーダーマネージャ取得
            int nFaderMngIndex = DataUtility.GetFaderMngIndex(iBank + 1, iLayer, iCh + 1);
            // Bank and channel arrive 0-based and are shifted to the 1-based form GetFaderMngIndex
            // takes, while layer is passed unchanged. A result of 0 means no entry, so nothing is
            // changed and false is returned.
            if (nFaderMngIndex == 0)
            {
                return false;
            }

            // ユーザラベルの初期化
            InitFaderEntryInfo(iBank, iLayer, iCh);

            // AssignFaderより、IO-DSPを割り出す
            byte nAssignFader_byOutputType = TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[nFaderMngIndex - 1].oAssignFader.byOutputType;
            short nAssignFader_shIndex = TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[nFaderMngIndex - 1].oAssignFader.shIndex;
            // IO-DSPのIndexから、テーブルを取得する
            DataUtility.StINT_OUTDSP_TBLRef_TAG tblRef = DataUtility.GetOutDspTag(nAssignFader_byOutputType, nAssignFader_shIndex);
              

            // When no output DSP table matches the assigned bus, the DSP bit, ClipDetect and
            // input-manager steps are skipped, but the fader is still removed below.
            if (tblRef != null)
            {
                vDspNo_DspIndex_TAG tmpProc;    // 対象のProcNo

                byte nFormat = (byte)pFormatID;
                if (pFormatID == FormatID.Invalid)
                {
                    nFormat = DataUtility.GetBusFormat((BusDspID)nAssignFader_byOutputType, nAssignFader_shIndex);
                }
                tmpProc = tblRef.oDspProcNo;
                BitOFFAudioContOwnDSP(tmpProc, nFormat);

                #region ClipDetect Off
                // 配置から外されるフェーダー格納
                vBusCustomEntry_TAG tmpBusCustomEntry = new vBusCustomEntry_TAG();
                tmpBusCustomEntry.byBusType = nAssignFader_byOutputType;
                tmpBusCustomEntry.shBusIndex = nAssignFader_shIndex;

                // MasterまたはSubかどうか
                if (tmpBusCustomEntry.byBusType != (byte)BusDspID.Master
                    && tmpBusCustomEntry.byBusType != (byte)BusDspID.Sub)
                {
                    // 作ったデータ登録用
                    vBusCustomEntry_TAG[] tmpBusCustomEntryList;
                    // 自バスのInputManagerから、Type-Indexの取得
                    vCompFaderEntry_TAG[] tmpCompFadEntry = TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[nFaderMngIndex - 1].oInputMng.pstCompFaderEntry;
                    int tmpSrcCnt = 0;  // 入力元数
                    // Counts the 32 input slots that are neither BLANK nor USER, and the list gets
                    // one extra slot for this bus. Example: 3 such sources give a 4-element list,
                    // with the sources in 0 to 2 and this bus in 3.
                    for (int i = 0; i < 32; ++i)
                    {
                        if (tmpCompFadEntry[i].byFdrType != (byte)DecisionPointFaderType.BLANK &&
                            tmpCompFadEntry[i].byFdrType != (byte)DecisionPointFaderType.USER)
                        {
                            tmpSrcCnt++;
                        }
                    }
                    tmpBusCustomEntryList = new vBusCustomEntry_TAG[tmpSrcCnt + 1];
                    // Copies the entries counted above, skipping entries that are BLANK or USER.
                    for (int i = 0, j = 0; i < 32; ++i)
                    {
                        if (tmpCompFadEntry[i].byFdrType == (byte)DecisionPointFaderType.BLANK ||
                            tmpCompFadEntry[i].byFdrType == (byte)DecisionPointFaderType.USER)
                        {
                            continue;
                        }
                        // 登録するデータの元を（自バスの入力元）セットする
                        tmpBusCustomEntryList[j].byBusType = tmpCompFadEntry[i].byFdrType;
                        // j advances only for copied entries, so this filter must match the
                        // counting loop above. Otherwise j would run past the list or leave a gap
                        // before the last slot.
                        tmpBusCustomEntryList[j++].shBusIndex = tmpCompFadEntry[i].shFdrIndex;
                    }
                    // 登録するデータの先を（自バス）セットして
                    tmpBusCustomEntryList[tmpBusCustomEntryList.Length - 1] = tmpBusCustomEntry;


                    // 通常Busの場合は自バスに対してClipDetect=Offの登録
                    Custom.RegClipDetect(tmpBusCustomEntryList, 0);
                    // 再計算
                    DataUtility.CalcBusCustomTable();
                    // These steps run after the ClipDetect registration and the recalculation, and
                    // only for buses other than Master and Sub.
                    ProgEditDataUtility.SetRestart();
                }
                #endregion

                // Resets the input manager of the bus named in the DSP table to BLANK, including
                // for Master and Sub.
                DataUtility.SetInputMngBlank(tblRef.eBusType, tblRef.shBusIndex, DecisionPointFaderType.BLANK);
            }

            // 配置から外す
            if (_DeleteFader(nFaderMngIndex - 1) == false)
            {
                return false;
            }

            // その他の設定値を初期化
            SetDefaultSettingFader(nFaderMngIndex);

            // 外したらDウェイ、Gペア変更もしちゃう感じ
            SetDefaultPalamClip(nFaderMngIndex);

            return true;
        }
        #endregion
    }
}
