/*
 * Builds the scene data for an input fader. MakeFader claims a free fader management entry, links
 * it to a bank/layer/channel slot and to an input path, and stores the input source there;
 * SetHaTrimSelect then sets the HA trim flag from the source's IO cards. After a DSP port has been
 * given to the input path, MakeFaderAfterDspAssign stores the DSP format on the covered ports and
 * rebuilds the bus-assign bytes of the port's audio control data from the default assign map and
 * the current N1 and MT counts. It then applies further assign rules, compacts the effect path
 * through SetPathEffect and sets the peak meter bit. All state is shared through the TableData
 * tables.
 */
using System;
using System.Collections.Generic;
using MixingConsole.Data;
using System.Collections;

namespace MixingConsole.HostApp.FaderLayout
{
    /// <summary>
    /// Input フェーダー作成クラス
    /// </summary>
    class MakeInputFader : MakeFaderData
    {
        /// <summary>
        /// These are byte offsets within a DSP port's audio control data. Offsets 20 through 43
        /// inclusive are the 24 bus-assign bytes that are cleared before rebuilding.
        /// </summary>
        const int IDX_AUDIOCONT_DSPFORMAT = 16;
        const int IDX_AUDIOCONT_DSPFUNC = 17;
        const int IDX_AUDIOCONT_BANKMUTE = 19;
        const int IDX_AUDIOCONT_BUSASS_ST = 20;
        const int IDX_AUDIOCONT_BUSASS_EN = 43;
        const int IDX_AUDIOCONT_METER_VU = 230;

        /// <summary>
        /// フェーダー作成処理を行います
        /// </summary>
        /// <param name="iBank">Bank</param>
        /// <param name="iLayer">Layer</param>
        /// <param name="iCh">Ch</param>
        /// <param name="oInSrc">入力ソースタグ</param>
        /// <param name="iC1No">入力パスNo</param>
        /// <returns>true:OK / false:NG</returns>
        public static bool MakeFader(int iBank, int iLayer, int iCh, 
            Category2Tag oInSrc, int iC1No)
        {
            #region Input Source Noが無指定の場合、フェーダー割当なし
            // A source type of 0 means no input source, so no fader is claimed and no table is
            // changed.
            if (oInSrc.byType == 0)
            {
                return false;
            }
            #endregion

            // This runs before any write, so when the table is full (index 0) the scene is left
            // unchanged.
            short shFaderMngIdx = GetFaderMngIndex();
            #region フェーダーが空いていない場合、フェーダー割当なし
            if (shFaderMngIdx == 0)
            {
                return false;
            }
            #endregion

            #region フェーダー管理設定
            // The slot table holds the 1-based management index, while the management and input
            // path arrays are indexed with the value minus 1. For that reason iC1No must be 1 or
            // more.
            TableData.MainProgramData.Scene.B_FaderConfigurationTable[iBank, iLayer, iCh] = (byte)shFaderMngIdx;
            TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[shFaderMngIdx - 1].oAssignFader.byType =
                (byte)NT110AssignFaderTag.enumTYPE.NT110_INPUTFADER;
            TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[shFaderMngIdx - 1].oAssignFader.byEntryNo =
                (byte)iC1No;
            #endregion
            #region 入力パス管理設定
            TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[iC1No - 1].oInputSrcNo = oInSrc;
            #endregion

            // Outside DCP2 control mode, the pan width selection is set to 1 when the source's
            // format value is 6 or more; otherwise it is left as it was.
            if (DataUtility.GetConsoleMode() != ConsoleMode.DCP2_CTRL)
            {
                #region IoのHudobit 16=AVB、24=Danteに対応。
                byte btWordLength =
                    TableData.Setup.SrcConsTbl.oInputSrcGrp[oInSrc.byType - 1, oInSrc.byDetails - 1].oResourceId.byFoumat;
                if (btWordLength >= 6)
                {
                    TableData.MainProgramData.Scene.FaderMngTbl.
                        oFaderMng[shFaderMngIdx - 1].byPanDefineDivWidSelect = 1;
                }
                #endregion
            }

            #region 周波数特性のHA TRIM可否判定
            // This must come after the slot assignment above, because SetHaTrimSelect looks the
            // fader up through the slot table.
            SetHaTrimSelect(iBank, iLayer, iCh, oInSrc);
            #endregion

            return true;
        }

        /// <summary>
        /// 周波数特性のHA TRIM可否判定設定
        /// </summary>
        /// <param name="iBank"></param>
        /// <param name="iLayer"></param>
        /// <param name="iCh"></param>
        /// <param name="oInSrc"></param>
        public static void SetHaTrimSelect(int iBank, int iLayer, int iCh, Category2Tag oInSrc)
        {
            // The slot must already hold a nonzero management index, as written by MakeFader,
            // because the value is used minus 1.
            short shFaderInfoIdx =
                TableData.MainProgramData.Scene.B_FaderConfigurationTable[iBank, iLayer, iCh];
            InputSrcTag stInSrc =
                TableData.Setup.SrcConsTbl.oInputSrcGrp[oInSrc.byType - 1, oInSrc.byDetails - 1];
            #region IOだったら、ChTypeを参照してMicまたは、8ch IO
            if (stInSrc.oResourceId.byResourceType == (byte)InputSrcTag.enumResourceType.IO)
            {
                IoChTag stIoCh = stInSrc.oResourceId.stResourceData.oIoCh;
                // IO sources start with trim set to 1, and it is cleared to 0 as soon as one
                // covered IO channel sits on a qualifying card.
                TableData.MainProgramData.Scene.FaderMngTbl.
                    oFaderMng[shFaderInfoIdx - 1].byHaTrimSelect = 1;
                #region Micの場合はHATRIM可
                byte btWordLength =
                    TableData.Setup.SrcConsTbl.oInputSrcGrp[oInSrc.byType - 1, oInSrc.byDetails - 1].oResourceId.byFoumat;
                // The format value is used as the count of consecutive IO channels starting at
                // shChNo. For example, shChNo 5 with a format of 2 checks zero-based channel rows
                // 4 and 5. Rows at 512 or above are skipped.
                for (int i = 0; i < btWordLength; i++)
                {
                    if (stIoCh.shChNo + i - 1 < 512)
                    {
                        byte btCardID = TableData.Setup.DefParamSysTbl.
                            oIoSetupMng.oIoSetup[stIoCh.byIoNo - 1, stIoCh.shChNo + i - 1].byIoCardId;
                        IoCardID enIoCardId = DataUtility.GetIoCardID(btCardID);
                        if (enIoCardId == IoCardID.MIC8CH ||
                            (enIoCardId == IoCardID.DANTE16CH && (btCardID % 2) == 1))
                        {	//Dante:No.1、No3、No5...のみ
                            TableData.MainProgramData.Scene.FaderMngTbl.
                                oFaderMng[shFaderInfoIdx - 1].byHaTrimSelect = 0;
                            // The first qualifying card settles the result, so the remaining
                            // channels are not checked.
                            break;
                        }
                    }
                }
                #endregion
            }
            #endregion
            #region IO以外の場合
            else
            {
                // Any source that is not IO always gets trim set to 1.
                TableData.MainProgramData.Scene.FaderMngTbl.
                    oFaderMng[shFaderInfoIdx - 1].byHaTrimSelect = 1;
            }
            #endregion
        }

        /// <summary>
        /// エフェクトパスの設定
        /// </summary>
        /// <param name="oDsp"></param>
        public static void SetPathEffect(Category2Tag oDsp)
        {
            // Removes every PATH_EFCT21 entry from the seven-slot effect list, packing the other
            // entries toward the front in their original order. For each removed slot that lies
            // before the post-effect position stored at the bus-assign offset, that position is
            // moved down by one.
            byte[] abyAudioCon = DataUtility.GetAudioControlData(oDsp);
            byte[] abyEfct = DataUtility.GetEFFECT(abyAudioCon);
            byte[] abyPathEfct = new byte[7];
            int iPathEfctCnt = 0;
            for (int iEfctIdx = 0; iEfctIdx < 7; iEfctIdx++)
            {
                if (abyEfct[iEfctIdx] == SystemConst.PATH_EFCT21)
                {
                    byte btPostIdx = abyAudioCon[PostConst.Ch1PostEffectPortInfo.BusAssign];
                    // For example, with PATH_EFCT21 at slot 1 and a stored position of 3, the test
                    // 3 >= 1 + 2 holds, so the position becomes 2. A position of 2 or less is
                    // kept.
                    if (btPostIdx >= (iEfctIdx + 2))
                    {
                        abyAudioCon[PostConst.Ch1PostEffectPortInfo.BusAssign] = (byte)(btPostIdx - 1);             
                    }
                }
                else
                {
                    abyPathEfct[iPathEfctCnt] = abyEfct[iEfctIdx];
                    iPathEfctCnt++;
                }
            }
            // Slots after the kept effects stay 0 from the array's creation. The last slot is
            // always set to PATH_EFCT_NO, even when seven effects were kept.
            abyPathEfct[6] = SystemConst.PATH_EFCT_NO;
            DataUtility.SetEFFECT(ref abyAudioCon, abyPathEfct);

            #region DSP管理テーブルに反映
            // The edited bytes are stored only when a DSP management index greater than 0 is
            // found; otherwise they are discarded.
            int iDspMngIdx = DataUtility.GetDspMngTblIndex(oDsp);
            if (0 < iDspMngIdx)
            {
                TableData.MainProgramData.Scene.DspMngTbls[iDspMngIdx - 1].
                        poDspCtlData[oDsp.byDetails - 1].byAudioControl.SetArray(abyAudioCon);
            }
            #endregion
        }

        /// <summary>
        /// DSP Port割当後に行うフェーダー設定処理
        /// </summary>
        /// <param name="iInputChIndex">設定する入力Ch</param>
        /// <returns></returns>
        public static bool MakeFaderAfterDspAssign(int iInputChIndex)
        {
            Category2Tag oInSrc = TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[iInputChIndex - 1].oInputSrcNo;
            Category2Tag oDspPortNo = TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[iInputChIndex - 1].oDspProcNo.Clone();

            // The port's type selects the 1-based DSP management table, and its details give the
            // 1-based first port.
            int iDspConIdx = oDspPortNo.byType;

            #region フォーマットの設定
            FormatID enFormatId =
                    SystemConst.InputSource[oInSrc.byType - 1, oInSrc.byDetails - 1].enFormatID;
            // The numeric value of the format ID is both the value stored and the number of
            // consecutive ports written. For example, a format of 2 at port details 5 writes ports
            // with indices 4 and 5.
            for (int iFormatIdx = 0; iFormatIdx < (byte)enFormatId; iFormatIdx++)
			{
				TableData.MainProgramData.Scene.D2_DspMngTable.poDspCtlData[iDspConIdx - 1,
					oDspPortNo.byDetails + iFormatIdx - 1].byDspFormat = (byte)enFormatId;
			}
            #endregion

            #region Bus Assign (22-45bit)をクリアする
            for (int i = IDX_AUDIOCONT_BUSASS_ST; i <= IDX_AUDIOCONT_BUSASS_EN; i++)
            {
                byte btAudioCon = TableData.MainProgramData.Scene.DspMngTbls[iDspConIdx - 1].
                        poDspCtlData[oDspPortNo.byDetails - 1].byAudioControl[i];
                byte btMask = 0x01;
                byte btNotMask = 0xFF;
                // Each set bit is cleared by ANDing with its inverted mask, so every byte at
                // offsets 20 to 43 ends as 0.
                for (int j = 0; j < 8; j++)
                {
                    btMask = (byte)(Math.Pow(2,j));
                    if ((btAudioCon & btMask) != 0)
                    {
                        btAudioCon &= (byte)(btMask ^ btNotMask);
                    }
                }
                TableData.MainProgramData.Scene.DspMngTbls[iDspConIdx - 1].
                        poDspCtlData[oDspPortNo.byDetails - 1].byAudioControl[i] = btAudioCon;
            }
            #endregion

            #region デフォルトのN1 or MTが割り当て可能な先と、初期ロード後のN1 or MTが割り当て可能な先をマージする
            int iN1Count = DataUtility.GetN1Count();
            int iMtCount = DataUtility.GetMtCount();
            int iBit = 8;
            byte[] defWord = TableData.Setup.DefParamSysTbl.
                                oDspSetupMngTbl.byDspCtlBuxAssign.GetArray(0, 0);
            BitArray defBit = new BitArray(defWord);                                 // 320 bit
            BitArray newBit = new BitArray(((int)SystemConst_DspBus.ChannelBusAssignAddrKind.MT_BUS) * iBit);    // 240 bit

            int iNewBitIndex = 0;
            // Builds a packed assign map from the default bits, with iBit 8. Bits below 64+N1Count
            // are copied, bits from there to 191 are dropped, bits 192 to 192+MtCount-1 are
            // copied, zeros are written up to 320-N1Count, bits from 320-N1Count to 319 are
            // dropped, and bits from 320 on are copied. For example, N1 8 and MT 4 copies 0–71,
            // writes zeros for 196–311 and drops 312–319.
            for (int i = 0; i < defBit.Length; i++)
            {
                if (i < 8 * iBit + iN1Count)
                {
                    newBit[iNewBitIndex] = defBit[i];
                    iNewBitIndex++;
                }
                else if (i >= 24 * iBit)
                {
                    if (i < 24 * iBit + iMtCount)
                    {
                        newBit[iNewBitIndex] = defBit[i];
                        iNewBitIndex++;
                    }
                    else if (i < 40 * iBit - iN1Count)
                    {
                        newBit[iNewBitIndex] = false;
                        iNewBitIndex++;
                    }
                    else if (i >= 40 * iBit)
                    {
                        newBit[iNewBitIndex] = defBit[i];
                        iNewBitIndex++;
                    }
                }
            }
            #endregion

            #region マージしたビット列をATOM_MONO_CARD_VOL_IDXに入るようにByteに変換し、byDspCtlBuxAssignを置き換える
            // BitArray.CopyTo puts bit 0 in the lowest bit of byte 0. The channel part is copied
            // to offset 20 and the following network part to NETWORK_BUS_ASSIGN_ADDR, both in a
            // copy of the port's audio control bytes.
            byte[] tempWord = new byte[newBit.Length / iBit];
            newBit.CopyTo(tempWord, 0);
            byte[] getWord = TableData.MainProgramData.Scene.
                DspMngTbls[iDspConIdx - 1].poDspCtlData[oDspPortNo.byDetails - 1].byAudioControl.ToArray();
            Buffer.BlockCopy(tempWord, 0, getWord, IDX_AUDIOCONT_BUSASS_ST, (int)SystemConst_DspBus.ChannelBusAssignAddrMax.CH_BUS_ASSIGN_WORD_SIZE);
            Buffer.BlockCopy(tempWord, (int)SystemConst_DspBus.ChannelBusAssignAddrMax.CH_BUS_ASSIGN_WORD_SIZE, getWord,
                (int)SystemConst_DspBus.DspControl.NETWORK_BUS_ASSIGN_ADDR,
                (int)SystemConst_DspBus.ChannelBusAssignAddrMax.NETWORK_BUS_ASSIGN_WORD_SIZE);
            #endregion

            // The next three steps edit the same buffer in order, and it is stored back with one
            // SetArray call afterwards.
            AssignOffInputFader.AssignOFF(ref getWord);

            #region アクセサリーデータのAUTO-N1設定項目の反映
            DataUtility.ApplyAutoN1AutoAssign(ref getWord);
            #endregion

            #region N1の保護情報の反映
            DataUtility.ApplyAutoN1AssignProtectInfo(iInputChIndex, ref getWord);
            #endregion

            TableData.MainProgramData.Scene.DspMngTbls[iDspConIdx - 1].poDspCtlData[oDspPortNo.byDetails - 1].
                byAudioControl.SetArray(getWord);

            #region エフェクトパスの設定
            // This is called with the same port category after the rebuilt bus-assign bytes have
            // been stored.
            SetPathEffect(oDspPortNo);
            #endregion

            #region set peak VU
            // The peak bit is ORed into offset 230 only when the console meter setting is peak.
            // The other bits there are kept, and nothing is cleared when the setting is not peak.
            if (TableData.MainProgramData.Scene.ConsComTbl.oConsoleSetting.byMeterPeakVu == SystemConst.METER_VU_PEAK) {
                byte btAudioCon = TableData.MainProgramData.Scene.DspMngTbls[iDspConIdx - 1].
                    poDspCtlData[oDspPortNo.byDetails - 1].byAudioControl[IDX_AUDIOCONT_METER_VU];

                btAudioCon |= SystemConst.METER_VU_BIT_PEAK;

                TableData.MainProgramData.Scene.DspMngTbls[iDspConIdx - 1].
                    poDspCtlData[oDspPortNo.byDetails - 1].byAudioControl[IDX_AUDIOCONT_METER_VU] = btAudioCon;
            }
            #endregion

            // Every path through this method returns true.
            return true;
        }
    }

}
