/*
 * Removes an input channel from its fader slot and clears the scene data that pointed at it.
 * DeleteFader turns zero-based bank and channel numbers into a one-based fader-management index,
 * resets the slot entry, deletes the fader and zeroes the DSP formats the channel held. It then
 * restores the input path entry from the router program data and passes the same one-based index
 * to the SetDefault helpers. The helpers shown here scan the output matrix tables and the bus
 * key-in settings for that index and reset each match. DeleteFaderStandAlone takes one-based
 * numbers, pauses logging around the deletion and rebuilds the channel from a copy saved
 * beforehand.
 */
using System;
using MixingConsole.Data;
using MixingConsole.Common;

namespace MixingConsole.HostApp.FaderLayout
{
    /// --------------------------------------------------
    /// <summary>
    /// 削除処理(INPUT)クラス
    /// </summary>
    /// --------------------------------------------------
    class DeleteInputFader : DeleteFaderData
    {
        /// --------------------------------------------------
        /// <summary>
        /// 削除
        /// </summary>
        /// 
        /// <returns>true:成功,false:失敗</returns>
        /// --------------------------------------------------
        public static Boolean DeleteFader(int iBank, int iLayer, int iCh)
        {
            Boolean blRes = true;
            int iFaderMngIdx = 0;
            // Bank and channel arrive zero-based and are passed one-based. The index that comes
            // back is one-based, and 0 means no fader is managed at that position.
            iFaderMngIdx = DataUtility.GetFaderMngIndex(iBank + 1, iLayer, iCh + 1);
            if (iFaderMngIdx == 0)
            {
                return false;
            }
            // 初期化
            InitFaderEntryInfo(iBank, iLayer, iCh);
            // The entry number is one-based, and 0 means the fader has no input path assigned.
            // InitFaderEntryInfo has already run by this point, so returning false here still
            // leaves the slot entry initialized.
            int iEntryNo = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIdx - 1].oAssignFader.byEntryNo;
            if (iEntryNo == 0)
            {
                return false;
            }
            // 削除
            if (!_DeleteFader(iFaderMngIdx - 1))
            {
                return false;
            }
            // 削除Ch先のDSPを初期化
            Category2Tag oDspProcNo = TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[iEntryNo - 1].oDspProcNo;
            // The format byte of the first DSP slot gives the number of consecutive slots the
            // channel occupies. eFormatID is read once before the loop, so zeroing the first
            // slot's format at i = 0 does not shorten the loop.
            FormatID eFormatID = (FormatID)TableData.MainProgramData.Scene.D2_DspMngTable.poDspCtlData[oDspProcNo.byType - 1, oDspProcNo.byDetails - 1].byDspFormat;
            for (int i = 0; i < (Byte)eFormatID; ++i)
            {
                // For example, if byDetails is 5 and the format byte is 2, the slots at column 4
                // and column 5 in row byType - 1 are set to 0.
                TableData.MainProgramData.Scene.D2_DspMngTable.poDspCtlData[oDspProcNo.byType - 1, oDspProcNo.byDetails - 1 + i].byDspFormat = 0;
            }

            // This must run before the entry is overwritten below, because it reads the entry's
            // current DSP and input source.
            BitOFFAudioContOwnDSP(
                TableData.MainProgramData.Scene.InPathMngTbl.oInputPathMng[iEntryNo - 1].oDspProcNo,
                DataUtility.GetFormatIDSetIntSrc(
                    TableData.MainProgramData.Scene.InPathMngTbl.oInputPathMng[iEntryNo - 1].oInputSrcNo));
            // 初期化
            SetDefaultInputMng(iFaderMngIdx);

            // Overwrites the scene's input path entry with the same entry from the router program
            // data. This is why the DSP and input source had to be read before this point.
            TableData.MainProgramData.Scene.InPathMngTbl.oInputPathMng[iEntryNo - 1].Copy(TableData.RouterProgramData.Scene.InPathMngTbl.oInputPathMng[iEntryNo - 1]);

            // Out_Mtrxテーブルを初期化
            SetDefaultOutMtrx(iFaderMngIdx);
            // BUSの入力Ch選択を初期化
            SetDefaultBusCh(iFaderMngIdx);
            // Settingスクリーンのフェーダー設定を初期化
            SetDefaultSettingFader(iFaderMngIdx);

            // FX3RecallSafe対応_No.122
            SetDefaultPalamClip(iFaderMngIdx);

            // blRes is never changed, so reaching this point returns true.
            return blRes;
        }

        /// --------------------------------------------------
        /// <summary>
        /// BUSの入力Ch選択を初期化する
        /// </summary>
        /// 
        /// <param name="iFaderMngIdx">
        /// FaderMngのインデックス
        /// </param>
        /// --------------------------------------------------
        private static void SetDefaultBusCh(int iFaderMngIdx)
        {
            // Holds the bus format of the current match, and each match overwrites it before the
            // side-chain bits are cleared.
            byte eUseDsp = 0;
            // MIX/MATRIXのMASTER
            for (int i = 0; i < 8; i++)
            {
                // Each of the three master arrays holds 8 buses. A master whose dynamics key-in
                // comes from the deleted fader gets its fader and sub-channel numbers set to 0.
                if (TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster1[i].oDynaKeyInInfo.shFaderChNo == iFaderMngIdx)
                {
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster1[i].oDynaKeyInInfo.shFaderChNo = 0;
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster1[i].oDynaKeyInInfo.bySubChNo = 0;
                    // The bus number is passed one-based (i + 1). The format returned here tells
                    // BitOffAudioContSideChainSrcDel which audio-control bits to clear for this
                    // bus's DSP.
                    eUseDsp = DataUtility.GetBusFormat(BusDspID.MIX1, i + 1);
                    DataUtility.BitOffAudioContSideChainSrcDel(TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster1[i].oDspProcNo, eUseDsp);
                }
                if (TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster2[i].oDynaKeyInInfo.shFaderChNo == iFaderMngIdx)
                {
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster2[i].oDynaKeyInInfo.shFaderChNo = 0;
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster2[i].oDynaKeyInInfo.bySubChNo = 0;
                    eUseDsp = DataUtility.GetBusFormat(BusDspID.MIX2, i + 1);
                    DataUtility.BitOffAudioContSideChainSrcDel(TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster2[i].oDspProcNo, eUseDsp);
                }
                if (TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster3[i].oDynaKeyInInfo.shFaderChNo == iFaderMngIdx)
                {
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster3[i].oDynaKeyInInfo.shFaderChNo = 0;
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster3[i].oDynaKeyInInfo.bySubChNo = 0;
                    eUseDsp = DataUtility.GetBusFormat(BusDspID.MTRX, i + 1);
                    DataUtility.BitOffAudioContSideChainSrcDel(TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster3[i].oDspProcNo, eUseDsp);
                }
            }
            // AG
            for (int i = 0; i < 32; i++)
            {
                // The audio group, AUX, N1 and MT arrays are scanned the same way, with 32, 48,
                // 128 and 128 buses. An index of 0 would match every key-in that is already
                // cleared.
                if (TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspAudioGroup[i].oDynaKeyInInfo.shFaderChNo == iFaderMngIdx)
                {
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspAudioGroup[i].oDynaKeyInInfo.shFaderChNo = 0;
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspAudioGroup[i].oDynaKeyInInfo.bySubChNo = 0;
                    eUseDsp = DataUtility.GetBusFormat(BusDspID.AG, i + 1);
                    DataUtility.BitOffAudioContSideChainSrcDel(TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspAudioGroup[i].oDspProcNo, eUseDsp);
                }
            }
            // AUX
            for (int i = 0; i < 48; i++)
            {
                if (TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspAux[i].oDynaKeyInInfo.shFaderChNo == iFaderMngIdx)
                {
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspAux[i].oDynaKeyInInfo.shFaderChNo = 0;
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspAux[i].oDynaKeyInInfo.bySubChNo = 0;
                    eUseDsp = DataUtility.GetBusFormat(BusDspID.AUX, i + 1);
                    DataUtility.BitOffAudioContSideChainSrcDel(TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspAux[i].oDspProcNo, eUseDsp);
                }
            }
            // N1
            for (int i = 0; i < 128; i++)
            {
                if (TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspN1[i].oDynaKeyInInfo.shFaderChNo == iFaderMngIdx)
                {
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspN1[i].oDynaKeyInInfo.shFaderChNo = 0;
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspN1[i].oDynaKeyInInfo.bySubChNo = 0;
                    eUseDsp = DataUtility.GetBusFormat(BusDspID.N1, i + 1);
                    DataUtility.BitOffAudioContSideChainSrcDel(TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspN1[i].oDspProcNo, eUseDsp);
                }
            }
            // MT
            for (int i = 0; i < 128; i++)
            {
                if (TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMt[i].oDynaKeyInInfo.shFaderChNo == iFaderMngIdx)
                {
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMt[i].oDynaKeyInInfo.shFaderChNo = 0;
                    TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMt[i].oDynaKeyInInfo.bySubChNo = 0;
                    eUseDsp = DataUtility.GetBusFormat(BusDspID.MT, i + 1);
                    DataUtility.BitOffAudioContSideChainSrcDel(TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMt[i].oDspProcNo, eUseDsp);
                }
            }
        }

        /// --------------------------------------------------
        /// <summary>
        /// Out_Mtrxテーブルを初期化する
        /// </summary>
        /// 
        /// <param name="iFaderMngIdx">
        /// FaderMngのインデックス
        /// </param>
        /// --------------------------------------------------
        private static void SetDefaultOutMtrx(int iFaderMngIdx)
        {
            // The default is fetched once and used as the source of reset values for every
            // matching entry.
            OutputMtxInfo oDefaultOutputMtxInfo = OutputMtxInfo.GetDefault();

            // Scans 20 matrix tables of 512 entries each, for 10,240 checks per call.
            for (int i = 0; i < 20; i++)
            {
                for (int j = 0; j < 512; j++)
                {
                    OutputMtxInfo oOutputMtxInfo = TableData.MainProgramData.Scene.OutMtxMngTbls[i].oOutputMtxInfo[j];
                    // Any entry whose direct-out source is the deleted fader has that source reset
                    // to the default.
                    if (oOutputMtxInfo.oInputChDirectOut.shFaderChNo == iFaderMngIdx)
                    {
                        oOutputMtxInfo.oInputChDirectOut.shFaderChNo = oDefaultOutputMtxInfo.oInputChDirectOut.shFaderChNo;
                        oOutputMtxInfo.oInputChDirectOut.bySubChNo = oDefaultOutputMtxInfo.oInputChDirectOut.bySubChNo;

                        // The resource type, console type and source selection are reset only when
                        // the entry's resource is an input. For other resource types, only the
                        // direct-out link is cleared.
                        if (oOutputMtxInfo.byResourceType == (Byte)ResourceType.INPUT)
                        {
                            oOutputMtxInfo.byResourceType = oDefaultOutputMtxInfo.byResourceType;
                            oOutputMtxInfo.byConsoleType = oDefaultOutputMtxInfo.byConsoleType;
                            oOutputMtxInfo.oOutputMtxSrcSel.byType = oDefaultOutputMtxInfo.oOutputMtxSrcSel.byType;
                            oOutputMtxInfo.oOutputMtxSrcSel.byDetails = oDefaultOutputMtxInfo.oOutputMtxSrcSel.byDetails;
                        }
                    }
                }
            }
        }

        /// --------------------------------------------------
        /// <summary>
        /// トータル/ソロ/マルチモニタリングのバスフェーダー
        /// 初期化
        /// </summary>
        /// 
        /// <param name="iFaderMngIdx">
        /// FaderMngのインデックス
        /// </param>
        /// --------------------------------------------------
        public static void SetDefaultBusFader(int iFaderMngIdx)
        {
            // Does the same work as SetDefaultBusCh and gives code outside the class access to it.
            SetDefaultBusCh(iFaderMngIdx);
        }

        /// --------------------------------------------------
        /// <summary>
        /// ソロ/マルチモニタリングフェーダーを削除します。
        /// </summary>
        /// --------------------------------------------------
        public static void DeleteFaderStandAlone(int iBankNo, int iLayer, int iFader)
        {
            // This copy is taken before the deletion, because the deletion resets the layout data.
            // The copy is then used to rebuild the channel after the deletion.
            NT110InputPathMngTag oInputPathMngTag = new NT110InputPathMngTag();
            // The result of GetFaderData goes through an "as" cast to NT110InputPathMngTag, and
            // Copy takes its values into a new object, so later changes to the layout data do not
            // reach this copy.
            oInputPathMngTag.Copy(MixingConsole.HostApp.Layout.frmLayout.GetFaderData(iBankNo, iLayer, iFader) as NT110InputPathMngTag);
            // The entry index and the fader-management index are read before the deletion, because
            // InitInputChannel needs them to rebuild the channel afterwards.
            int entryIndex = MixingConsole.HostApp.Layout.frmLayout.GetFaderEntryIndex(iBankNo, iLayer, iFader);
            FormatID enFormatId = DataUtility.GetFormatIDSetIntSrc(oInputPathMngTag.oInputSrcNo);
            // The caller passes one-based bank and fader numbers here, which DeleteFader expects
            // zero-based, hence the -1 in that call.
            int faderMngIndex = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);
            int[,] ioChUseStatus = MixingConsole.HostApp.Layout.frmLayout.GetIoChUseStatus();
            // The two DSP process tags are separate clones, so they do not share state with the
            // saved input path copy.
            DspProcessNoTag oInDspProcTag = oInputPathMngTag.oDspProcNo.Clone();
            DspProcessNoTag oOutDspProcTag = oInputPathMngTag.oDspProcNo.Clone();
            try
            {
                // Logging is suspended for the deletion. The finally block resumes it even
                // when DeleteFader throws.
                Logger.StartProhibition();
                // Converts bank and fader back to zero-based, while the layer is passed unchanged.
                DeleteFader(iBankNo - 1, iLayer, iFader - 1);
            }
            finally
            {
                Logger.EndProhibition();
            }
            // Runs after logging has resumed and whatever DeleteFader returned. It refills the
            // fader slot from the saved copy, using the index and entry captured before the
            // deletion.
            MixingConsole.HostApp.Layout.frmLayout.InitInputChannel(faderMngIndex, entryIndex, oInputPathMngTag);
        }
    }
}
