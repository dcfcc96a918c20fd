/*
 * Compares each console table held under the host roots of TableData (MainProgramData,
 * MainPresetProgram, MainStatus) with its counterpart under the router roots, and turns every
 * field that differs into an update record that carries the host value. The Check* table methods
 * walk one table each in its byte layout order. They move a shared cursor (piOffset, piSize)
 * through UtilOffset or the CheckOne overloads, so each record also carries the field's byte
 * offset inside its table. Every record goes into the shared poDiffResult, which is appended to
 * pResultList only when it holds at least one record. CheckDifferent, CheckDifferent_onlyCnsStat
 * and CheckDifferentForDaw clear the list and run their own set of table checks. ChangeByte and
 * TableSort can then rewrite or reorder the list, and ToByte flattens it into one byte array. All
 * of this state is static, so a detection pass and the calls that read its results have to finish
 * before another pass starts.
 */
using MixingConsole.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MixingConsole.Data
{
    /// <summary>
    /// 変化検出用格納クラス
    /// </summary>
    public static class DiffDetector
    {
        /// <summary>変化検出用格納リスト</summary>
        private static List<DiffResult> pResultList = new List<DiffResult>();
        /// <summary>オフセット値</summary>
        private static int piOffset = 0;
        /// <summary>サイズ</summary>
        private static int piSize = 0;

        /// <summary>
        /// 変化検出を行う
        /// </summary>
        public static void CheckDifferent()
        {
            //情報をクリアする
            pResultList.Clear();

            // The call order sets the order of results in the list. TableSort can reorder them by
            // table code and index before they are sent.
            CheckProgramProperty();
            // Each Check* method sets piOffset and piSize back to 0 and assigns a new poDiffResult
            // before its first comparison, so no cursor state carries from one table into the
            // next. Reordering these calls therefore changes only the order of results in
            // pResultList, not the offsets, codes or data inside them.
            CheckSceneProperty();
            // The preset list is read from MainPresetProgram and RouterPresetProgram, not from the
            // scene data that most of the other checks use. It still produces a single result with
            // Index 0x100.
            CheckPresetProgram();
            CheckConsMng();
            // Span faders can add up to 15 results in one call, one for each span table that
            // differs. Each of them carries its own Index.
            CheckSpanFader();
            CheckFaderMng();
            CheckInputPathMng();
            // The output DSP check produces at most one result, even though it covers masters,
            // audio groups, aux, N-1 and MT buses. Those groups are told apart by sub code and
            // column offsets, not by Index.
            CheckOutDspMng();
            CheckFaderGrpMng();
            // Output matrix, DSP management and I/O management each loop over several tables. They
            // can add up to 20, 10 and 20 results, with Index set to the 1-based table number.
            CheckOutputMatrix();
            CheckAuditionMng();
            // The DSP common table is the only table in this pass that is reported as bit items
            // rather than byte blocks, apart from the per-channel DSP control arrays and the
            // monitor DSP table.
            CheckDspCommon();
            CheckDspMng();
            CheckIOMng();
            CheckMoniDspMng();
            CheckUserSysCtrl();
            CheckMngSysCtrl();
            CheckConsoleCommon();
            CheckExpFuncMng();

            // Console status comes last. It is the one table that CheckDifferent_onlyCnsStat also
            // checks on its own.
            CheckConsStat();
        }

        /// <summary>
        /// 変化検出を行う
        /// </summary>
        public static void CheckDifferent_onlyCnsStat()
        {
            //情報をクリアする
            pResultList.Clear();

            // Only the status table is compared here, so results from any earlier full pass are
            // dropped by the Clear above.
            CheckConsStat();
        }

        /// <summary>
        /// 変化検出を行う（ＤＡＷ）
        /// </summary>
        public static void CheckDifferentForDaw()
        {
            //情報をクリアする
            pResultList.Clear();

            // The DAW tables are checked only by this entry point, never by CheckDifferent.
            CheckDawAudioChCtrl();
            // Both DAW tables are read from MainStatus and RouterStatus, the same roots as the
            // console status table. Each produces at most one result with Index 0x100.
            CheckDawGlobalCtrl();
        }

        /// <summary>
        /// 変化検出用格納リスト
        /// </summary>
        public static List<DiffResult> ResultList
        {
            // The list is returned as the same instance, not a copy, so a later CheckDifferent*
            // call clears what a caller is still holding.
            get { return pResultList; }
        }

        /// <summary>
        /// CurConsoleTblの変化検出を行う
        /// </summary>
        private static void CheckConsMng()
        {
            // Only the host side is ever written into a record. The router side only decides
            // whether a field is reported, so every update the list describes moves the router
            // copy toward the host copy.
            CurConsoleTbl oHostTbl = TableData.MainProgramData.Scene.CurConsTbl;
            // The router table must have the same shape as the host table, because every loop
            // below takes its bounds from the host side or from fixed counts and indexes the
            // router side with the same positions.
            CurConsoleTbl oRouterTbl = TableData.RouterProgramData.Scene.CurConsTbl;

            // Starting the cursor at 0 with size 0 makes the UtilOffset for the table version put
            // that version at offset 0 with size 2, so the first data field begins at offset 2.
            piOffset = 0;
            piSize = 0;

            // poDiffResult is the shared target that every CheckOne and AddOne call appends to. It
            // must be assigned before the first comparison of the table, or records would land in
            // the previous table's result.
            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            // The header version always comes from the host table. The router's version is never
            // compared, so a version mismatch alone produces no record.
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            // Every table method in this class marks its result as TempScene, including the status
            // and DAW tables, so TableKind never separates results from one another.
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.CurConsole;
            // 0x100 is the Index used for single-instance tables. Tables that repeat use 1-based
            // numbers or 0x100 plus the number instead.
            poDiffResult.Index = 0x100;

            // iIndex is the write position that GetByte advances through its ref parameter. It is
            // reset to 0 before each GetByte so that the serialised bytes always start at the
            // beginning of the buffer.
            int iIndex;
            byte[] abyHost;
            byte[] abyRouter;

            // The single-key arrays serve the meter selection, section and bank fields. The value
            // slot is overwritten with the current span number at the top of each pass.
            ushort[] aushKeyCode = { 3 };
            ushort[] aushKeyValue = new ushort[1];

            // The two-key arrays serve the fader layers. aushColumn[0] holds the span number and
            // aushColumn[1] the layer number, matching the codes 3 and 5 in aushLine by position.
            ushort[] aushLine = { 3, 5 };
            ushort[] aushColumn = new ushort[2];

            // Moves the cursor past the 2-byte table version. Every fixed-layout table check
            // starts this way.
            UtilOffset((short)oHostTbl.shTblVersion);
            // One pass per span (15 spans). The key value is the span number from the unit install
            // table, not the loop index.
            for (int i = 0; i < 15; ++i)
            {
                // Span numbers come from the unit install table at position i. A span is therefore
                // keyed by its configured number, which need not equal i + 1.
                aushKeyValue[0] = (ushort)TableData.Setup.ConfSysTbl.oUnitInstall.GetSpanNo(0, i);
                // The same span number also goes into the first slot of the layer key array, so
                // both key sets name the same span within one pass.
                aushColumn[0] = (ushort)TableData.Setup.ConfSysTbl.oUnitInstall.GetSpanNo(0, i);
                // New 3-byte buffers are made for each span. Their length is what the array
                // overload of CheckOne passes to UtilOffset, so the meter selection always
                // occupies three bytes of layout.
                abyHost = new byte[3];
                abyRouter = new byte[3];
                iIndex = 0;
                oHostTbl.oCurSpan[i].oMeterSel.GetByte(ref abyHost, ref iIndex);
                iIndex = 0;
                oRouterTbl.oCurSpan[i].oMeterSel.GetByte(ref abyRouter, ref iIndex);
                // The 3-byte array is compared as a whole and sent as one block under key 3 = span
                // number.
                CheckOne(abyHost, abyRouter, 2, 51380737, aushKeyCode, aushKeyValue);

                // Steps over one byte in the layout that is never compared, so the next field gets
                // the right offset.
                UtilOffset((byte)0);
                // Section and bank go through the single-byte overload right after the skipped
                // byte. In the layout they follow the meter selection at one byte each.
                CheckOne(oHostTbl.oCurSpan[i].bySection, oRouterTbl.oCurSpan[i].bySection, 2,
                        51380739, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oCurSpan[i].byBankNo, oRouterTbl.oCurSpan[i].byBankNo, 2,
                        51380740, aushKeyCode, aushKeyValue);

                // 16 fader layers per span. The key pair is (3 = span number, 5 = layer 1..16).
                for (int j = 0; j < 16; ++j)
                {
                    // Layer keys are 1-based: j = 0 is sent as layer 1 and j = 15 as layer 16.
                    aushColumn[1] = (ushort)(j + 1);
                    // Assuming one-byte section, bank and layer fields, each span walks 3 + 1 + 1
                    // + 1 + 16 = 22 bytes after the 2-byte version. Span index 2 would then start
                    // at offset 2 + 2·22 = 46.
                    CheckOne(oHostTbl.oCurSpan[i].byFaderLayer[j], oRouterTbl.oCurSpan[i].byFaderLayer[j], 2,
                            51380741, aushLine, aushColumn);
                }
            }

            // A result is added only when at least one field differed, so an unchanged table sends
            // nothing.
            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// ConsoleCommonTblの変化検出を行う
        /// </summary>
        private static void CheckConsoleCommon()
        {
            ConsoleCommonTbl oHostTbl = TableData.MainProgramData.Scene.ConsComTbl;
            ConsoleCommonTbl oRouterTbl = TableData.RouterProgramData.Scene.ConsComTbl;

            // The reset makes every offset recorded below relative to the start of the console
            // common table.
            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.ConsoleCommon;
            poDiffResult.Index = 0x100;

            byte[] abyHost;
            byte[] abyRouter;

            // Two-key arrays for the input matrix. Code 17 takes the row number and code 18 the
            // column number, and both are filled inside the nested loops.
            ushort[] aushLine = { 17, 18 };
            ushort[] aushColumn = new ushort[2];

            UtilOffset((short)oHostTbl.shTblVersion);
            // The matrix is walked row by row. Both keys are 1-based, (17 = row, 18 = column), so
            // cell [0,0] is sent as (1,1).
            for (ushort i = 0; i < oHostTbl.oInputMatrixUser.GetLength(0); ++i)
            {
                // The row key is set once per row and the column key once per cell, so the two
                // slots together always name the cell being compared.
                aushColumn[0] = (ushort)(i + 1);
                for (ushort j = 0; j < oHostTbl.oInputMatrixUser.GetLength(1); ++j)
                {
                    aushColumn[1] = (ushort)(j + 1);
                    // Link function and name share sub code 2, at columns 55575041 and 55575043.
                    // The skipped byte between them has no column code and never produces a
                    // record.
                    CheckOne(oHostTbl.oInputMatrixUser[i, j].byLinkFunk, oRouterTbl.oInputMatrixUser[i, j].byLinkFunk, 2,
                            55575041, aushLine, aushColumn);

                    // Skips one unused byte between the link function and the name.
                    UtilOffset((byte)0);
                    // Names take a fixed 18-byte slot. A changed name is written through
                    // SetCharName into exactly 18 bytes, whatever the string's length.
                    CheckOne(oHostTbl.oInputMatrixUser[i, j].GetProgramName(), oRouterTbl.oInputMatrixUser[i, j].GetProgramName(), 2, 55575043, aushLine, aushColumn, 18);
                }
            }

            // Insert matrix names run through the host array's length under sub code 3. Each name
            // is keyed by code 19 with a 1-based number and takes an 18-byte slot in the layout.
            for (ushort i = 0; i < oHostTbl.oInsertMatrixUser.GetLength(0); ++i)
            {
                string asHost = oHostTbl.oInsertMatrixUser[i].GetProgramName();
                string asRouter = oRouterTbl.oInsertMatrixUser[i].GetProgramName();
                CheckOne(asHost, asRouter, 3, 55575297,
                        new ushort[] { 19 }, new ushort[] { (ushort)(i + 1) }, 18);
            }

            // Fader names follow under sub code 4, keyed by code 27 with a 1-based number, again
            // in 18-byte slots. Fader names and the per-fader tables elsewhere both use code 27
            // for the fader number.
            for (ushort i = 0; i < oHostTbl.oFaderName.GetLength(0); ++i)
            {
                string asHost = oHostTbl.oFaderName[i].GetFaderName();
                string asRouter = oRouterTbl.oFaderName[i].GetFaderName();
                CheckOne(asHost, asRouter, 4, 55575553,
                        new ushort[] { 27 }, new ushort[] { (ushort)(i + 1) }, 18);

            }

            // From here the console settings are single-byte, keyless entries under sub code 5.
            // Their column codes rise by one in call order from 55575809.
            CheckOne(oHostTbl.oConsoleSetting.byConsoleLock, oRouterTbl.oConsoleSetting.byConsoleLock, 5,
                    55575809);
            CheckOne(oHostTbl.oConsoleSetting.byMasterFaderLock, oRouterTbl.oConsoleSetting.byMasterFaderLock, 5,
                    55575810);
            CheckOne(oHostTbl.oConsoleSetting.byToucuPanelLock, oRouterTbl.oConsoleSetting.byToucuPanelLock, 5,
                    55575811);
            CheckOne(oHostTbl.oConsoleSetting.byDelayUnit, oRouterTbl.oConsoleSetting.byDelayUnit, 5,
                    55575812);
            // ToArray yields separate arrays, so the per-element loop reads copies of both
            // settings arrays rather than the table fields themselves.
            byte[] abyHostValue = oHostTbl.oConsoleSetting.byInputFunkEncDisp.ToArray();
            byte[] abyRouterValue = oRouterTbl.oConsoleSetting.byInputFunkEncDisp.ToArray();
            // One byte per span, keyed by span number (key 3) instead of by array position.
            for (ushort k = 0; k < abyHostValue.GetLength(0); ++k)
            {
                // The loop bound is the host array's length and the router array is read at the
                // same positions. Element k is reported under key 3 as span GetSpanNo(0, k).
                CheckOne(abyHostValue[k], abyRouterValue[k], 5, 55575813, 3, TableData.Setup.ConfSysTbl.oUnitInstall.GetSpanNo(0, k));
            }
            // The pan popup display and the following meter and window settings continue the
            // keyless sub code 5 run at 55575814 to 55575820.
            CheckOne(oHostTbl.oConsoleSetting.byInputPanPopupDisp, oRouterTbl.oConsoleSetting.byInputPanPopupDisp, 5,
                     55575814);
            CheckOne(oHostTbl.oConsoleSetting.byMeterPeakVu, oRouterTbl.oConsoleSetting.byMeterPeakVu, 5,
                    55575815);
            CheckOne(oHostTbl.oConsoleSetting.byPeakReleaseTime, oRouterTbl.oConsoleSetting.byPeakReleaseTime, 5,
                    55575816);
            CheckOne(oHostTbl.oConsoleSetting.byPeakHoldTime, oRouterTbl.oConsoleSetting.byPeakHoldTime, 5,
                    55575817);
            CheckOne(oHostTbl.oConsoleSetting.byDualChMeter, oRouterTbl.oConsoleSetting.byDualChMeter, 5,
                    55575818);
            CheckOne(oHostTbl.oConsoleSetting.byParameterWinEnable, oRouterTbl.oConsoleSetting.byParameterWinEnable, 5,
                    55575819);
            CheckOne(oHostTbl.oConsoleSetting.byNomalGrWinEnable, oRouterTbl.oConsoleSetting.byNomalGrWinEnable, 5,
                    55575820);
            // The abyHostValue and abyRouterValue locals are reused for each settings array in
            // turn. Every reassignment replaces the previous copy before its loop runs.
            abyHostValue = oHostTbl.oConsoleSetting.bySpanSection.ToArray();
            abyRouterValue = oRouterTbl.oConsoleSetting.bySpanSection.ToArray();
            // As above: one byte per span, keyed by span number.
            for (ushort i = 0; i < abyHostValue.GetLength(0); ++i)
            {
                CheckOne(abyHostValue[i], abyRouterValue[i], 5, 55575821, 3, TableData.Setup.ConfSysTbl.oUnitInstall.GetSpanNo(0, i));
            }
            // Section AFL/PFL entries are the first settings here keyed by plain position rather
            // than by span number.
            abyHostValue = oHostTbl.oConsoleSetting.bySectionAflPfl.ToArray();
            abyRouterValue = oRouterTbl.oConsoleSetting.bySectionAflPfl.ToArray();
            for (ushort i = 0; i < abyHostValue.GetLength(0); ++i)
            {
                // Section entries are keyed 1-based under key 1.
                CheckOne(abyHostValue[i], abyRouterValue[i], 5, 55575822, 1, (ushort)(i + 1));
            }
            abyHostValue = oHostTbl.oConsoleSetting.byAutoMuteBank.ToArray();
            abyRouterValue = oRouterTbl.oConsoleSetting.byAutoMuteBank.ToArray();
            for (ushort i = 0; i < abyHostValue.GetLength(0); ++i)
            {
                // Auto-mute banks are keyed 1-based under key 4.
                CheckOne(abyHostValue[i], abyRouterValue[i], 5, 55575823, 4, (ushort)(i + 1));
            }

            // The OLED, TFT, LED and display settings keep the keyless sub code 5 sequence from
            // column 55575824 to 55575833.
            CheckOne(oHostTbl.oConsoleSetting.byColorOled, oRouterTbl.oConsoleSetting.byColorOled, 5,
                    55575824);
            CheckOne(oHostTbl.oConsoleSetting.byBlackWhiteOled1, oRouterTbl.oConsoleSetting.byBlackWhiteOled1, 5,
                    55575825);
            CheckOne(oHostTbl.oConsoleSetting.byBlackWhiteOled2, oRouterTbl.oConsoleSetting.byBlackWhiteOled2, 5,
                    55575826);
            CheckOne(oHostTbl.oConsoleSetting.byMeterTft, oRouterTbl.oConsoleSetting.byMeterTft, 5,
                    55575827);
            CheckOne(oHostTbl.oConsoleSetting.byTouchTft, oRouterTbl.oConsoleSetting.byTouchTft, 5,
                    55575828);
            CheckOne(oHostTbl.oConsoleSetting.bySwitchLed, oRouterTbl.oConsoleSetting.bySwitchLed, 5,
                    55575829);
            CheckOne(oHostTbl.oConsoleSetting.byEncoderLed, oRouterTbl.oConsoleSetting.byEncoderLed, 5,
                    55575830);
            CheckOne(oHostTbl.oConsoleSetting.byFaderOledDisp, oRouterTbl.oConsoleSetting.byFaderOledDisp, 5,
                    55575831);
            CheckOne(oHostTbl.oConsoleSetting.byCannelOledDisp, oRouterTbl.oConsoleSetting.byCannelOledDisp, 5,
                    55575832);
            CheckOne(oHostTbl.oConsoleSetting.byTouchTopDisp, oRouterTbl.oConsoleSetting.byTouchTopDisp, 5,
                    55575833);

            // The alternate path tag uses sub code 6, separate from the console settings around
            // it.
            CheckOne(oHostTbl.oConsoleSetting.oAltPathTag.byMeter, oRouterTbl.oConsoleSetting.oAltPathTag.byMeter, 6, 55576065);
            // Direct out and MT out follow the meter flag at columns 55576066 and 55576067, still
            // under sub code 6.
            CheckOne(oHostTbl.oConsoleSetting.oAltPathTag.byDirectOut, oRouterTbl.oConsoleSetting.oAltPathTag.byDirectOut, 6, 55576066);
            CheckOne(oHostTbl.oConsoleSetting.oAltPathTag.byMtOut, oRouterTbl.oConsoleSetting.oAltPathTag.byMtOut, 6, 55576067);
            // The effect bytes are compared and sent as one block, so a change in any element
            // resends the whole array.
            CheckOne(oHostTbl.oConsoleSetting.oAltPathTag.byEffect.ToArray(), oRouterTbl.oConsoleSetting.oAltPathTag.byEffect.ToArray(), 6, 55576068);

            // The two spill settings return to sub code 5 at columns 55575835 and 55575836, so in
            // the layout they sit after the alternate path tag. No field here uses column
            // 55575834.
            CheckOne(oHostTbl.oConsoleSetting.bySpillOwnSpan, oRouterTbl.oConsoleSetting.bySpillOwnSpan, 5,
                 55575835);
            CheckOne(oHostTbl.oConsoleSetting.bySpillSpanSel, oRouterTbl.oConsoleSetting.bySpillSpanSel, 5,
                 55575836);

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// FaderMngの変化検出を行う
        /// </summary>
        private static void CheckFaderMng()
        {
            FaderMngTbl oHostTbl = TableData.MainProgramData.Scene.FaderMngTbl;
            FaderMngTbl oRouterTbl = TableData.RouterProgramData.Scene.FaderMngTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.FaderMng;
            poDiffResult.Index = 0x100;

            int iIndex;
            // One pair of 2-byte buffers serves every fader pass. The array overload of CheckOne
            // takes its cursor step from their length, so the engine page selection always
            // occupies two bytes.
            byte[] abyHost = new byte[2];
            byte[] abyRouter = new byte[2];

            ushort[] aushKeyCode = { 27 };
            ushort[] aushKeyValue = new ushort[1];

            UtilOffset((short)oHostTbl.shTblVersion);
            // 1800 fader entries, keyed 27 = fader number 1..1800.
            for (int i = 0; i < 1800; ++i)
            {
                // Fader key values are 1-based, so oFaderMng[0] is sent as fader 1 and
                // oFaderMng[1799] as fader 1800.
                aushKeyValue[0] = (ushort)(i + 1);
                // The assign fader fields use sub code 3 while the rest of the entry uses sub code
                // 2. Both share the one cursor, so entries from the two sub codes interleave in
                // the layout fader by fader.
                CheckOne(oHostTbl.oFaderMng[i].oAssignFader.byType, oRouterTbl.oFaderMng[i].oAssignFader.byType, 3,
                        53478145, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oFaderMng[i].oAssignFader.byOutputType, oRouterTbl.oFaderMng[i].oAssignFader.byOutputType, 3,
                        53478146, aushKeyCode, aushKeyValue);
                // The assign index goes through whichever CheckOne overload matches its type. That
                // overload's UtilOffset call sets how many bytes it advances the cursor.
                CheckOne(oHostTbl.oFaderMng[i].oAssignFader.shIndex, oRouterTbl.oFaderMng[i].oAssignFader.shIndex, 3,
                        53478147, aushKeyCode, aushKeyValue);
                iIndex = 0;
                oHostTbl.oFaderMng[i].oEngPageSel.GetByte(ref abyHost, ref iIndex);
                iIndex = 0;
                oRouterTbl.oFaderMng[i].oEngPageSel.GetByte(ref abyRouter, ref iIndex);
                // The 2-byte engine page selection is serialised into abyHost and abyRouter. Both
                // buffers are reused on each pass, and GetByte overwrites them starting at index
                // 0.
                CheckOne(abyHost, abyRouter, 2, 53477889, aushKeyCode, aushKeyValue);
                // The ten per-fader selection and grouping fields continue under sub code 2 at
                // columns 53477890 to 53477899, in call order.
                CheckOne(oHostTbl.oFaderMng[i].byPanDefineSelect, oRouterTbl.oFaderMng[i].byPanDefineSelect, 2,
                        53477890, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oFaderMng[i].byPanDefineFSSelect, oRouterTbl.oFaderMng[i].byPanDefineFSSelect, 2,
                        53477891, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oFaderMng[i].byPanDefineDivWidSelect, oRouterTbl.oFaderMng[i].byPanDefineDivWidSelect, 2,
                        53477892, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oFaderMng[i].byDefineEncType, oRouterTbl.oFaderMng[i].byDefineEncType, 2,
                        53477893, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oFaderMng[i].byDefineEncPage, oRouterTbl.oFaderMng[i].byDefineEncPage, 2,
                        53477894, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oFaderMng[i].byDefineEncNo, oRouterTbl.oFaderMng[i].byDefineEncNo, 2,
                        53477895, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oFaderMng[i].byHaTrimSelect, oRouterTbl.oFaderMng[i].byHaTrimSelect, 2,
                        53477896, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oFaderMng[i].byHaTrimLRSelect, oRouterTbl.oFaderMng[i].byHaTrimLRSelect, 2,
                        53477897, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oFaderMng[i].byRemSelect, oRouterTbl.oFaderMng[i].byRemSelect, 2,
                        53477898, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oFaderMng[i].byVisualGroupingNo, oRouterTbl.oFaderMng[i].byVisualGroupingNo, 2,
                        53477899, aushKeyCode, aushKeyValue);
            }

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// InputPathMngの変化検出を行う
        /// </summary>
        private static void CheckInputPathMng()
        {
            InputPathMngTbl oHostTbl = TableData.MainProgramData.Scene.InPathMngTbl;
            InputPathMngTbl oRouterTbl = TableData.RouterProgramData.Scene.InPathMngTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            // This table exposes its version as TblVersion rather than shTblVersion. The same
            // value fills the header and takes the first two bytes of the cursor.
            poDiffResult.TableVersion = oHostTbl.TblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.InputPath;
            poDiffResult.Index = 0x100;

            int iIndex;
            // A single pair of 2-byte buffers is filled three times per path, once for each source
            // number. Each CheckOne reads the buffers before the next GetByte overwrites them.
            byte[] abyHost = new byte[2];
            byte[] abyRouter = new byte[2];

            ushort[] aushKeyCode = { 28 };
            ushort[] aushKeyValue = new ushort[1];

            UtilOffset((short)oHostTbl.TblVersion);
            // 1024 input paths, keyed 28 = path number 1..1024.
            for (int i = 0; i < 1024; ++i)
            {
                // Path numbers are 1-based under key 28, so oInputPathMng[1023] is sent as path
                // 1024.
                aushKeyValue[0] = (ushort)(i + 1);
                iIndex = 0;
                // DSP process number, input source and insert source are each compared as a 2-byte
                // block under sub code 2, at columns 53543425 to 53543427.
                oHostTbl.oInputPathMng[i].oDspProcNo.GetByte(ref abyHost, ref iIndex);
                iIndex = 0;
                oRouterTbl.oInputPathMng[i].oDspProcNo.GetByte(ref abyRouter, ref iIndex);
                CheckOne(abyHost, abyRouter, 2, 53543425,
                        aushKeyCode, aushKeyValue);
                iIndex = 0;
                oHostTbl.oInputPathMng[i].oInputSrcNo.GetByte(ref abyHost, ref iIndex);
                iIndex = 0;
                oRouterTbl.oInputPathMng[i].oInputSrcNo.GetByte(ref abyRouter, ref iIndex);
                CheckOne(abyHost, abyRouter, 2, 53543426,
                        aushKeyCode, aushKeyValue);
                iIndex = 0;
                oHostTbl.oInputPathMng[i].oInsertSrcNo.GetByte(ref abyHost, ref iIndex);
                iIndex = 0;
                oRouterTbl.oInputPathMng[i].oInsertSrcNo.GetByte(ref abyRouter, ref iIndex);
                CheckOne(abyHost, abyRouter, 2, 53543427,
                        aushKeyCode, aushKeyValue);
                // Dynamics key-in fields use sub code 3 at columns 53543681 and 53543682 and keep
                // the same path key.
                CheckOne(oHostTbl.oInputPathMng[i].oDynaKeyInInfo.shFaderChNo, oRouterTbl.oInputPathMng[i].oDynaKeyInInfo.shFaderChNo, 3,
                        53543681, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oInputPathMng[i].oDynaKeyInInfo.bySubChNo, oRouterTbl.oInputPathMng[i].oDynaKeyInInfo.bySubChNo, 3,
                        53543682, aushKeyCode, aushKeyValue);

                // Skips one unused byte after the dynamics key-in info.
                UtilOffset((byte)0);
                // Original path fields use sub code 4 at columns 53543937 to 53543940. The effect
                // array is the last of the four.
                CheckOne(oHostTbl.oInputPathMng[i].oOrgPath.byMeter, oRouterTbl.oInputPathMng[i].oOrgPath.byMeter, 4,
                        53543937, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oInputPathMng[i].oOrgPath.byDirectOut, oRouterTbl.oInputPathMng[i].oOrgPath.byDirectOut, 4,
                        53543938, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oInputPathMng[i].oOrgPath.byMtOut, oRouterTbl.oInputPathMng[i].oOrgPath.byMtOut, 4,
                        53543939, aushKeyCode, aushKeyValue);
                // The effect array is sent whole whenever any of its bytes differs.
                CheckOne(oHostTbl.oInputPathMng[i].oOrgPath.byEffect.ToArray(), oRouterTbl.oInputPathMng[i].oOrgPath.byEffect.ToArray(), 4,
                        53543940, aushKeyCode, aushKeyValue);
                // The remaining entry fields return to sub code 2 at column 53543429. No field
                // here uses column 53543428.
                CheckOne(oHostTbl.oInputPathMng[i].byAltPathSel, oRouterTbl.oInputPathMng[i].byAltPathSel, 2,
                        53543429, aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oInputPathMng[i].byFaderGroupingNoIso, oRouterTbl.oInputPathMng[i].byFaderGroupingNoIso, 2,
                        53543430, aushKeyCode, aushKeyValue);
                // Column 53543431 is not used between byFaderGroupingNoIso and
                // shGroupingOffsetLevel.
                CheckOne(oHostTbl.oInputPathMng[i].shGroupingOffsetLevel, oRouterTbl.oInputPathMng[i].shGroupingOffsetLevel, 2,
                        53543432, aushKeyCode, aushKeyValue);
            }

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// OutDspMngの変化検出を行う
        /// </summary>
        private static void CheckOutDspMng()
        {
            OutputDspMngTbl oHostTbl = TableData.MainProgramData.Scene.OutDspMngTbl;
            OutputDspMngTbl oRouterTbl = TableData.RouterProgramData.Scene.OutDspMngTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.TblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.OutputDsp;
            poDiffResult.Index = 0x100;

            // The two key values are rewritten before each entry and handed to
            // CheckOutDspMng_Partial, which pairs them with codes 7 and 8 by position.
            ushort[] aushKeyValueAry = new ushort[2];

            // The three master groups and every bus type below share one cursor, so their entries
            // must be compared in exactly this layout order.
            UtilOffset((short)oHostTbl.TblVersion);

            //OutputDspMaster1 - 3
            OutputDspTag[][] oHostOutputDspMasterArray = new OutputDspTag[3][];
            // Collecting the three master arrays lets one loop apply the offset formula to all
            // three groups, in the order master 1, master 2, master 3.
            oHostOutputDspMasterArray[0] = oHostTbl.oOutputDspMaster1;
            oHostOutputDspMasterArray[1] = oHostTbl.oOutputDspMaster2;
            oHostOutputDspMasterArray[2] = oHostTbl.oOutputDspMaster3;
            OutputDspTag[][] oRouterOutputDspMasterArray = new OutputDspTag[3][];
            oRouterOutputDspMasterArray[0] = oRouterTbl.oOutputDspMaster1;
            oRouterOutputDspMasterArray[1] = oRouterTbl.oOutputDspMaster2;
            oRouterOutputDspMasterArray[2] = oRouterTbl.oOutputDspMaster3;
            uint uiSubCodeOffset = 0;
            uint uiColumnCodeOffset = 0;
            for (int j = 0; j < 3; j++)
            {
                // Each master group moves the sub code by 2 and the column code by 512. For
                // example, master 3 (j = 2) uses sub code 2+4 = 6 and column 53608961+1024 for
                // oDspProcNo.
                uiSubCodeOffset = (uint)(2 * j);
                uiColumnCodeOffset = (uint)(512 * j);
                for (int i = 0; i < 8; i++)
                {
                    //キーデータ設定
                    aushKeyValueAry[0] = (ushort)(1 + j);
                    // Entry numbers are 1-based, so the last of the eight master entries is sent
                    // as 8.
                    aushKeyValueAry[1] = (ushort)(1 + i);

                    // Key pair is (7 = group kind 1..3, 8 = entry number 1..8).
                    CheckOutDspMng_Partial(oHostOutputDspMasterArray[j][i], oRouterOutputDspMasterArray[j][i], uiSubCodeOffset, uiColumnCodeOffset, aushKeyValueAry);
                }
            }

            //OutputDspAudioGroup
            uiSubCodeOffset = 6;
            // Audio groups continue the same pattern: 6 = 2*3 and 1536 = 512*3. Key 7 is set to 5.
            uiColumnCodeOffset = 1536;
            // Thirty-two audio groups. With offsets 6 and 1536, the DSP process number goes to sub
            // code 8 and column 53610497.
            for (int i = 0; i < 32; i++)
            {
                //キーデータ設定
                aushKeyValueAry[0] = 5;
                aushKeyValueAry[1] = (ushort)(i + 1);

                CheckOutDspMng_Partial(oHostTbl.oOutputDspAudioGroup[i], oRouterTbl.oOutputDspAudioGroup[i], uiSubCodeOffset, uiColumnCodeOffset, aushKeyValueAry);
            }

            //OutputDspAux
            uiSubCodeOffset = 8;
            // Aux: 8 = 2*4 and 2048 = 512*4. Key 7 is set to 6.
            uiColumnCodeOffset = 2048;
            // Forty-eight aux buses. With offsets 8 and 2048, the DSP process number goes to sub
            // code 10 and column 53611009.
            for (int i = 0; i < 48; i++)
            {
                //キーデータ設定
                aushKeyValueAry[0] = 6;
                aushKeyValueAry[1] = (ushort)(i + 1);

                CheckOutDspMng_Partial(oHostTbl.oOutputDspAux[i], oRouterTbl.oOutputDspAux[i], uiSubCodeOffset, uiColumnCodeOffset, aushKeyValueAry);
            }

            //OutputDspN1
            uiSubCodeOffset = 10;
            // N-1: 10 = 2*5 and 2560 = 512*5. Key 7 is set to 7.
            uiColumnCodeOffset = 2560;
            // 128 N-1 buses. With offsets 10 and 2560, the DSP process number goes to sub code 12
            // and column 53611521.
            for (int i = 0; i < 128; i++)
            {
                //キーデータ設定
                aushKeyValueAry[0] = 7;
                aushKeyValueAry[1] = (ushort)(i + 1);

                CheckOutDspMng_Partial(oHostTbl.oOutputDspN1[i], oRouterTbl.oOutputDspN1[i], uiSubCodeOffset, uiColumnCodeOffset, aushKeyValueAry);
            }

            //OutputDspMT
            uiSubCodeOffset = 12;
            // MT: 12 = 2*6 and 3072 = 512*6. Key 7 is set to 8.
            uiColumnCodeOffset = 3072;
            // 128 MT buses. With offsets 12 and 3072, the DSP process number goes to sub code 14
            // and column 53612033, and the bus name to column 53612036. No group here uses group
            // kind value 4 under key 7.
            for (int i = 0; i < 128; i++)
            {
                //キーデータ設定
                aushKeyValueAry[0] = 8;
                aushKeyValueAry[1] = (ushort)(i + 1);

                CheckOutDspMng_Partial(oHostTbl.oOutputDspMt[i], oRouterTbl.oOutputDspMt[i], uiSubCodeOffset, uiColumnCodeOffset, aushKeyValueAry);
            }

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// OutDspMngの変化検出を行う部分(チェック処理が同じ部分の使い回し)
        /// </summary>
        /// <param name="aoHostData"></param>
        /// <param name="aoRouterData"></param>
        /// <param name="aiSubCodeOffset"></param>
        /// <param name="aiColumnCodeOffset"></param>
        /// <param name="aushKeyValueAry"></param>
        private static void CheckOutDspMng_Partial(OutputDspTag aoHostData, OutputDspTag aoRouterData, uint aiSubCodeOffset, uint aiColumnCodeOffset, ushort[] aushKeyValueAry)
        {
            int iIndex;
            // Fresh 2-byte buffers are made on each call. Every entry is serialised into its own
            // buffers, which also fix the cursor step for the two source numbers at two bytes
            // each.
            byte[] abyHost = new byte[2];
            byte[] abyRouter = new byte[2];

            // Key codes are 7 (group kind) and 8 (entry number). Their values come from the caller
            // through aushKeyValueAry.
            ushort[] aushKeyCodeAry = { 7, 8 };

            // oDspProcNo and oInsExtSrcNo use the same buffers in turn. The second GetByte
            // overwrites the first result only after its CheckOne has already compared and copied
            // it.
            iIndex = 0;
            aoHostData.oDspProcNo.GetByte(ref abyHost, ref iIndex);
            iIndex = 0;
            aoRouterData.oDspProcNo.GetByte(ref abyRouter, ref iIndex);
            // For master 1 (offsets 0 and 0) this is sub code 2 and column 53608961. For master 2
            // (offsets 2 and 512) it becomes sub code 4 and column 53609473.
            CheckOne(abyHost, abyRouter, 2 + aiSubCodeOffset, 53608961 + aiColumnCodeOffset,
                    aushKeyCodeAry, aushKeyValueAry);
            iIndex = 0;
            aoHostData.oInsExtSrcNo.GetByte(ref abyHost, ref iIndex);
            iIndex = 0;
            aoRouterData.oInsExtSrcNo.GetByte(ref abyRouter, ref iIndex);
            CheckOne(abyHost, abyRouter, 2 + aiSubCodeOffset, 53608962 + aiColumnCodeOffset,
                    aushKeyCodeAry, aushKeyValueAry);
            // Dynamics key-in fields use half the offsets, so they step by 1 sub code and 256
            // columns per group. For the aux group (offsets 8, 2048) this gives sub code 20 and
            // column 53612545+1024.
            CheckOne(aoHostData.oDynaKeyInInfo.shFaderChNo, aoRouterData.oDynaKeyInInfo.shFaderChNo, 16 + aiSubCodeOffset / 2,
                    53612545 + aiColumnCodeOffset / 2, aushKeyCodeAry, aushKeyValueAry);
            CheckOne(aoHostData.oDynaKeyInInfo.bySubChNo, aoRouterData.oDynaKeyInInfo.bySubChNo, 16 + aiSubCodeOffset / 2,
                    53612546 + aiColumnCodeOffset / 2, aushKeyCodeAry, aushKeyValueAry);

            // Skips one unused byte before the bus name.
            UtilOffset((byte)0);
            // Bus name: fixed 18-byte slot.
            CheckOne(aoHostData.GetBusName(), aoRouterData.GetBusName(), 2 + aiSubCodeOffset,
                    53608964 + aiColumnCodeOffset, aushKeyCodeAry, aushKeyValueAry, 18);
            // Original path fields use sub code 3 plus the offset. For master 2 the meter goes to
            // sub code 5 and column 53609217 + 512 = 53609729.
            CheckOne(aoHostData.oOrgPath.byMeter, aoRouterData.oOrgPath.byMeter, 3 + aiSubCodeOffset,
                    53609217 + aiColumnCodeOffset, aushKeyCodeAry, aushKeyValueAry);
            CheckOne(aoHostData.oOrgPath.byDirectOut, aoRouterData.oOrgPath.byDirectOut, 3 + aiSubCodeOffset,
                    53609218 + aiColumnCodeOffset, aushKeyCodeAry, aushKeyValueAry);
            CheckOne(aoHostData.oOrgPath.byMtOut, aoRouterData.oOrgPath.byMtOut, 3 + aiSubCodeOffset,
                    53609219 + aiColumnCodeOffset, aushKeyCodeAry, aushKeyValueAry);
            CheckOne(aoHostData.oOrgPath.byEffect.ToArray(), aoRouterData.oOrgPath.byEffect.ToArray(), 3 + aiSubCodeOffset,
                    53609220 + aiColumnCodeOffset, aushKeyCodeAry, aushKeyValueAry);
            // The last three fields continue at sub code 2 plus the offset from column 53608965.
            // No field here uses column 53608963.
            CheckOne(aoHostData.byAltPathSel, aoRouterData.byAltPathSel, 2 + aiSubCodeOffset, 53608965 + aiColumnCodeOffset,
                    aushKeyCodeAry, aushKeyValueAry);
            CheckOne(aoHostData.byFaderGroupingNoIso, aoRouterData.byFaderGroupingNoIso, 2 + aiSubCodeOffset, 53608966 + aiColumnCodeOffset,
                    aushKeyCodeAry, aushKeyValueAry);
            CheckOne(aoHostData.shGroupingOffsetLevel, aoRouterData.shGroupingOffsetLevel, 2 + aiSubCodeOffset, 53608967 + aiColumnCodeOffset,
                    aushKeyCodeAry, aushKeyValueAry);
        }

        /// <summary>
        /// FaderGrpMngの変化検出を行う
        /// </summary>
        private static void CheckFaderGrpMng()
        {
            FaderGroupMngTbl oHostTbl = TableData.MainProgramData.Scene.FaderGrpMngTbl;
            FaderGroupMngTbl oRouterTbl = TableData.RouterProgramData.Scene.FaderGrpMngTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.TblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.FaderGroup;
            poDiffResult.Index = 0x100;

            // Code 9 carries the 1-based fader group number in all three group arrays.
            ushort[] aushKeyCode = { 9 };
            ushort[] aushKeyValue = new ushort[1];

            UtilOffset((short)oHostTbl.TblVersion);
            // Three arrays of 16 fader groups, each under its own sub code (2, 3, 4). The key is 9
            // = group number 1..16.
            for (int i = 0; i < 16; ++i)
            {
                aushKeyValue[0] = (ushort)(i + 1);
                // All 16 positions are compared before any cut flag, so in the layout the position
                // array comes first, then the cut array, then the cut group array.
                CheckOne(oHostTbl.shFaderPosition[i], oRouterTbl.shFaderPosition[i], 2,
                        53674497, aushKeyCode, aushKeyValue);
            }
            for (int i = 0; i < 16; ++i)
            {
                aushKeyValue[0] = (ushort)(i + 1);
                CheckOne(oHostTbl.byFaderGroupCut[i], oRouterTbl.byFaderGroupCut[i], 3,
                        53674753, aushKeyCode, aushKeyValue);
            }
            for (int i = 0; i < 16; ++i)
            {
                aushKeyValue[0] = (ushort)(i + 1);
                CheckOne(oHostTbl.byCutGroup[i], oRouterTbl.byCutGroup[i], 4,
                        53675009, aushKeyCode, aushKeyValue);
            }
            // The moving fader setting is a single keyless value under sub code 5, after the three
            // group arrays.
            CheckOne(oHostTbl.byMovingFader, oRouterTbl.byMovingFader, 5,
                    53675265);

            // Moves the cursor past one trailing byte. Nothing after it is compared, so this only
            // affects the cursor.
            UtilOffset((byte)0);

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// OutputMatrixの変化検出を行う
        /// </summary>
        private static void CheckOutputMatrix()
        {
            int iIndex;
            // One pair of 2-byte buffers serves all 20 tables. The source selection is serialised
            // into them for each entry.
            byte[] abyHost = new byte[2];
            byte[] abyRouter = new byte[2];

            ushort[] aushKeyCode = { 10, 11 };
            ushort[] aushKeyValueAry = new ushort[2];

            // Each of the 20 output matrix tables is a separate result with Index = table number
            // 1..20. That is why the cursor is reset inside the loop.
            for (int j = 0; j < 20; ++j)
            {
                piOffset = 0;
                piSize = 0;

                // Key 10 holds the table number and stays fixed for the whole table, while key 11
                // is rewritten for every entry.
                aushKeyValueAry[0] = (ushort)(j + 1);

                OutputMatrixMngTbl oHostTbl = TableData.MainProgramData.Scene.OutMtxMngTbls[j];
                OutputMatrixMngTbl oRouterTbl = TableData.RouterProgramData.Scene.OutMtxMngTbls[j];

                poDiffResult = new DiffResult();
                poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
                poDiffResult.TableVersion = oHostTbl.shTblVersion;
                poDiffResult.TableKind = enTableKind.TempScene;
                poDiffResult.TableCode = enTableCode.OutputMatrix;
                // Index here is the 1-based table number (1..20) rather than 0x100. TableSort can
                // therefore order these results by table.
                poDiffResult.Index = (ushort)(j + 1);

                UtilOffset((short)oHostTbl.shTblVersion);
                for (int i = 0; i < 512; ++i)
                {
                    aushKeyValueAry[1] = (ushort)(i + 1);
                    // Key pair is (10 = table number, 11 = entry number 1..512).
                    CheckOne(oHostTbl.oOutputMtxInfo[i].byResourceType, oRouterTbl.oOutputMtxInfo[i].byResourceType, 2,
                            53740033, aushKeyCode, aushKeyValueAry);
                    // The column codes for this entry do not follow layout order (…033, …037,
                    // …034). What decides the offset is the call order, not the column code.
                    CheckOne(oHostTbl.oOutputMtxInfo[i].byConsoleType, oRouterTbl.oOutputMtxInfo[i].byConsoleType, 2,
                            53740037, aushKeyCode, aushKeyValueAry);
                    iIndex = 0;
                    oHostTbl.oOutputMtxInfo[i].oOutputMtxSrcSel.GetByte(ref abyHost, ref iIndex);
                    iIndex = 0;
                    oRouterTbl.oOutputMtxInfo[i].oOutputMtxSrcSel.GetByte(ref abyRouter, ref iIndex);
                    CheckOne(abyHost, abyRouter, 2, 53740034, aushKeyCode, aushKeyValueAry);
                    // The direct out channel fields use sub code 3 at columns 53740289 and
                    // 53740290. Every other field of the entry is under sub code 2.
                    CheckOne(oHostTbl.oOutputMtxInfo[i].oInputChDirectOut.shFaderChNo, oRouterTbl.oOutputMtxInfo[i].oInputChDirectOut.shFaderChNo, 3,
                            53740289, aushKeyCode, aushKeyValueAry);
                    CheckOne(oHostTbl.oOutputMtxInfo[i].oInputChDirectOut.bySubChNo, oRouterTbl.oOutputMtxInfo[i].oInputChDirectOut.bySubChNo, 3,
                            53740290, aushKeyCode, aushKeyValueAry);

                    // Skips one unused byte before the share-lock flag.
                    UtilOffset((byte)0);
                    // The share-lock flag is at column 53740035. No field here uses column
                    // 53740036.
                    CheckOne(oHostTbl.oOutputMtxInfo[i].byIoShareLock, oRouterTbl.oOutputMtxInfo[i].byIoShareLock, 2,
                            53740035, aushKeyCode, aushKeyValueAry);

                    // Skips one trailing unused byte per entry, so the next entry starts at the
                    // right offset.
                    UtilOffset((byte)0);
                }

                // A table without differences adds nothing, so the list can hold results for only
                // some of the 20 indexes.
                if (poDiffResult.DiffSubList.Count > 0)
                {
                    pResultList.Add(poDiffResult);
                }
            }
        }

        /// <summary>
        /// AuditionMngの変化検出を行う
        /// </summary>
        private static void CheckAuditionMng()
        {
            AuditionMngTbl oHostTbl = TableData.MainProgramData.Scene.AuditionMngTbl;
            AuditionMngTbl oRouterTbl = TableData.RouterProgramData.Scene.AuditionMngTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.AuditionMng;
            poDiffResult.Index = 0x100;

            // The buffer size changes several times in this method. The array overload of CheckOne
            // takes its cursor step from the buffer length, so each resize also sets how many
            // bytes the next serialised field occupies.
            int iIndex;
            byte[] abyHost = new byte[2];
            byte[] abyRouter = new byte[2];

            UtilOffset((short)oHostTbl.shTblVersion);
            // Monitor level display settings are sub code 2 and carry no key.
            CheckOne(oHostTbl.oMonitorMng.byMoniLvDisplay, oRouterTbl.oMonitorMng.byMoniLvDisplay, 2,
                    53805569);
            CheckOne(oHostTbl.oMonitorMng.byMoniSplDefaultLv, oRouterTbl.oMonitorMng.byMoniSplDefaultLv, 2,
                    53805570);

            //Monitor1SrcSelList
            abyHost = new byte[3];
            // Three-byte buffers make each monitor 1 source selection occupy three bytes of
            // layout.
            abyRouter = new byte[3];
            // Six source selections for monitor 1, each 3 bytes, keyed 24 = 1..6.
            for (int i = 0; i < 6; ++i)
            {
                iIndex = 0;
                oHostTbl.oMonitorMng.oMonitor1Mng.oMoni1SrcSelList[i].GetByte(ref abyHost, ref iIndex);
                iIndex = 0;
                oRouterTbl.oMonitorMng.oMonitor1Mng.oMoni1SrcSelList[i].GetByte(ref abyRouter, ref iIndex);
                // Source selections are keyed by code 24 with values 1 to 6, under sub code 3 at
                // column 53805825.
                CheckOne(abyHost, abyRouter, 3, 53805825,
                        24, (ushort)(i + 1));
            }

            // Snap level and panel select are keyless sub code 3 fields between the source list
            // and the user switches.
            CheckOne(oHostTbl.oMonitorMng.oMonitor1Mng.bySnapLv, oRouterTbl.oMonitorMng.oMonitor1Mng.bySnapLv, 3,
                    53805826);
            CheckOne(oHostTbl.oMonitorMng.oMonitor1Mng.byMoniPanelSelect, oRouterTbl.oMonitorMng.oMonitor1Mng.byMoniPanelSelect, 3,
                    53805827);

            //Monitor1UserSw
            abyHost = new byte[2];
            // The buffers go back to two bytes for the user switches. The keyless insert source
            // after the loop reuses the same pair.
            abyRouter = new byte[2];
            // Four user switches, each 2 bytes, keyed 16 = 1..4.
            for (int i = 0; i < 4; ++i)
            {
                iIndex = 0;
                oHostTbl.oMonitorMng.oMonitor1Mng.oMoni1UserSw[i].GetByte(ref abyHost, ref iIndex);
                iIndex = 0;
                oRouterTbl.oMonitorMng.oMonitor1Mng.oMoni1UserSw[i].GetByte(ref abyRouter, ref iIndex);
                CheckOne(abyHost, abyRouter, 3, 53805828,
                        16, (ushort)(i + 1));
            }
            iIndex = 0;
            oHostTbl.oMonitorMng.oMonitor1Mng.oMoni1InsSrc.GetByte(ref abyHost, ref iIndex);
            iIndex = 0;
            oRouterTbl.oMonitorMng.oMonitor1Mng.oMoni1InsSrc.GetByte(ref abyRouter, ref iIndex);
            // The insert source has no key because monitor 1 is the only monitor in this block.
            CheckOne(abyHost, abyRouter, 3, 53805829);
            CheckOne(oHostTbl.oMonitorMng.oMonitor1Mng.byMoni1InsSrcOnOff, oRouterTbl.oMonitorMng.oMonitor1Mng.byMoni1InsSrcOnOff, 3,
                    53805830);

            // Steps over monitor 1's reserve block by its full length.
            UtilOffset(oHostTbl.oMonitorMng.oMonitor1Mng.byReserve);

            //Monitor26Mng
            ushort[] aushKeyCode = { 15, 24 };
            // Codes 15 and 24 carry the monitor number and the source number for monitors 2 to 6.
            ushort[] aushKeyValue = new ushort[2];
            abyHost = new byte[2];
            abyRouter = new byte[2];
            // Monitors 2 to 6. Both keys start at 2 (i + 2 and j + 2), so monitor 2 source 2 is
            // the first key pair.
            for (int i = 0; i < 5; ++i)
            {
                // The monitor number is i + 2, so oMonitor26Mng[0] is monitor 2 and
                // oMonitor26Mng[4] is monitor 6.
                aushKeyValue[0] = (ushort)(i + 2);
                for (int j = 0; j < 6; ++j)
                {
                    // For example, oMonitor26Mng[4].oMoni26SrcSel[5] is sent with key 15 = 6 and
                    // key 24 = 7.
                    aushKeyValue[1] = (ushort)(j + 2);
                    iIndex = 0;
                    oHostTbl.oMonitorMng.oMonitor26Mng[i].oMoni26SrcSel[j].GetByte(ref abyHost, ref iIndex);
                    iIndex = 0;
                    oRouterTbl.oMonitorMng.oMonitor26Mng[i].oMoni26SrcSel[j].GetByte(ref abyRouter, ref iIndex);
                    CheckOne(abyHost, abyRouter, 4, 53806081,
                            aushKeyCode, aushKeyValue);
                }
                iIndex = 0;
                oHostTbl.oMonitorMng.oMonitor26Mng[i].oMoni26UserSw.GetByte(ref abyHost, ref iIndex);
                iIndex = 0;
                oRouterTbl.oMonitorMng.oMonitor26Mng[i].oMoni26UserSw.GetByte(ref abyRouter, ref iIndex);
                // The user switch is keyed only by monitor number (key 15).
                CheckOne(abyHost, abyRouter, 4, 53806082, 15, aushKeyValue[0]);
                // The monitor name uses a 10-byte slot, not the 18 bytes used for other names.
                CheckOne(oHostTbl.oMonitorMng.oMonitor26Mng[i].GetMONI26Name(), oRouterTbl.oMonitorMng.oMonitor26Mng[i].GetMONI26Name(), 4,
                        53806083, new ushort[] { 15 }, new ushort[] { (ushort)(i + 2) }, 10);
                iIndex = 0;
                oHostTbl.oMonitorMng.oMonitor26Mng[i].oMoni26InsSrc.GetByte(ref abyHost, ref iIndex);
                iIndex = 0;
                oRouterTbl.oMonitorMng.oMonitor26Mng[i].oMoni26InsSrc.GetByte(ref abyRouter, ref iIndex);
                // The insert source and its on/off flag use key 15 alone, with the same monitor
                // number as the source selections.
                CheckOne(abyHost, abyRouter, 4, 53806084, 15, aushKeyValue[0]);
                CheckOne(oHostTbl.oMonitorMng.oMonitor26Mng[i].byMoni26InsSrcOnOff, oRouterTbl.oMonitorMng.oMonitor26Mng[i].byMoni26InsSrcOnOff, 4,
                        53806085, 15, aushKeyValue[0]);

                // Each monitor's reserve block is stepped over so the next monitor starts at the
                // right offset.
                UtilOffset(oHostTbl.oMonitorMng.oMonitor26Mng[i].byReserve);
            }

            //byOscPresetSet1
            CheckOne(oHostTbl.byOscPresetSet1.ToArray(), oRouterTbl.byOscPresetSet1.ToArray(), 5,
                    53806337);

            //byOscPresetSet2
            CheckOne(oHostTbl.byOscPresetSet2.ToArray(), oRouterTbl.byOscPresetSet2.ToArray(), 6,
                    53806593);

            //byOscSel
            CheckOne(oHostTbl.byOscSel.ToArray(), oRouterTbl.byOscSel.ToArray(), 7,
                    53806849);

            //byOscOnOff
            CheckOne(oHostTbl.byOscOnOff, oRouterTbl.byOscOnOff, 8,
                    53807105);

            // Skips one unused byte after the oscillator on/off flag.
            UtilOffset((byte)0);

            //UtlDownmixSrcSelList
            aushKeyCode = new ushort[] { 23, 25 };
            // Codes 23 and 25 carry the downmix block and the source number.
            aushKeyValue = new ushort[2];
            abyHost = new byte[2];
            abyRouter = new byte[2];
            // Two downmix blocks of 8 sources each. The key pair is (23 = block 1..2, 25 = source
            // 1..8).
            for (int i = 0; i < 2; ++i)
            {
                aushKeyValue[0] = (ushort)(i + 1);
                for (int j = 0; j < 8; ++j)
                {
                    aushKeyValue[1] = (ushort)(j + 1);
                    iIndex = 0;
                    oHostTbl.oUtlDownmixMng[i].oUtlDownmixSrcSelList[j].GetByte(ref abyHost, ref iIndex);
                    iIndex = 0;
                    oRouterTbl.oUtlDownmixMng[i].oUtlDownmixSrcSelList[j].GetByte(ref abyRouter, ref iIndex);
                    // Downmix sources use sub code 10 at column 53807617. No field in this method
                    // uses sub code 9.
                    CheckOne(abyHost, abyRouter, 10, 53807617,
                            aushKeyCode, aushKeyValue);
                }
            }

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// DspCommonMngの変化検出を行う
        /// </summary>
        private static void CheckDspCommon()
        {
            DspComMngTbl oHostTbl = TableData.MainProgramData.Scene.DspComMngTbl;
            DspComMngTbl oRouterTbl = TableData.RouterProgramData.Scene.DspComMngTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.DspCommon;
            poDiffResult.Index = 0x100;

            // The version takes bytes 0 and 1, so the audio common array starts at offset 2.
            UtilOffset((short)oHostTbl.shTblVersion);
            // The whole audio common array is compared. It is reported bit by bit through
            // CheckOneD1AudioCommon, not as a byte block.
            CheckOneD1AudioCommon(oHostTbl.oDspComData.byAudioCommon.ToArray(), oRouterTbl.oDspComData.byAudioCommon.ToArray(), 2,
                    54592001);

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// DspMngの変化検出を行う
        /// </summary>
        private static void CheckDspMng()
        {
            DspMngTbl oHostTbl;
            DspMngTbl oRouterTbl;

            ushort[] aushKeyCode = { 13, 14 };
            ushort[] aushKeyValue = new ushort[2];

            // Ten DSP tables, each its own result with Index 1..10. Key 14 carries the table
            // number and key 13 the channel.
            for (int j = 0; j < 10; ++j)
            {
                piOffset = 0;
                piSize = 0;

                // Key 14 stays fixed for the table and key 13 is rewritten for each channel.
                // ChangeByte depends on this order when it reads DiffKeyList[0] as the channel and
                // DiffKeyList[1] as the table.
                aushKeyValue[1] = (ushort)(j + 1);

                oHostTbl = TableData.MainProgramData.Scene.DspMngTbls[j];
                oRouterTbl = TableData.RouterProgramData.Scene.DspMngTbls[j];

                poDiffResult = new DiffResult();
                poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
                poDiffResult.TableVersion = oHostTbl.shTblVersion;
                poDiffResult.TableKind = enTableKind.TempScene;
                poDiffResult.TableCode = enTableCode.DspMng;
                // Index is the 1-based DSP table number, so TableSort orders the up to ten DSP
                // results by table.
                poDiffResult.Index = (ushort)(j + 1);

                UtilOffset((short)oHostTbl.shTblVersion);
                // 128 channels per table, each compared as its own audio control array under sub
                // code 2 and column 54657537.
                for (int i = 0; i < 128; ++i)
                {
                    aushKeyValue[0] = (ushort)(i + 1);
                    // Each channel's audio control array is compared, and only changed bits are
                    // reported.
                    CheckOneD2AudioControl(oHostTbl.poDspCtlData[i].byAudioControl.ToArray(), oRouterTbl.poDspCtlData[i].byAudioControl.ToArray(), 2,
                            54657537, aushKeyCode, aushKeyValue);
                }

                if (poDiffResult.DiffSubList.Count > 0)
                {
                    pResultList.Add(poDiffResult);
                }
            }
        }

        /// <summary>
        /// IoMngの変化検出を行う
        /// </summary>
        private static void CheckIOMng()
        {
            IoMngTbl oHostTbl;
            IoMngTbl oRouterTbl;

            // Codes 10 and 11 are the same codes the output matrix uses. The table code in the
            // result header keeps the two apart.
            ushort[] aushKeyCode = { 10, 11 };
            ushort[] aushKeyValue = new ushort[2];

            // Twenty I/O tables, each its own result with Index 1..20. The key pair is (10 =
            // table, 11 = channel 1..512).
            for (int j = 0; j < 20; ++j)
            {
                piOffset = 0;
                piSize = 0;

                aushKeyValue[0] = (ushort)(j + 1);

                oHostTbl = TableData.MainProgramData.Scene.IoMngTbls[j];
                oRouterTbl = TableData.RouterProgramData.Scene.IoMngTbls[j];

                poDiffResult = new DiffResult();
                poDiffResult.TableVersion = oHostTbl.shTblVersion;
                poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
                poDiffResult.TableKind = enTableKind.TempScene;
                poDiffResult.TableCode = enTableCode.IoMng;
                poDiffResult.Index = (ushort)(j + 1);

                UtilOffset((short)oHostTbl.shTblVersion);
                for (int i = 0; i < 512; ++i)
                {
                    aushKeyValue[1] = (ushort)(i + 1);
                    // Gain and phantom power are interleaved per channel under sub code 2. Channel
                    // n's pair therefore sits right after channel n-1's pair.
                    CheckOne(oHostTbl.poIoCtlData[i].byHaGain, oRouterTbl.poIoCtlData[i].byHaGain, 2,
                            54723073, aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.poIoCtlData[i].byP48, oRouterTbl.poIoCtlData[i].byP48, 2,
                            54723074, aushKeyCode, aushKeyValue);
                }
                // The protect flags sit in their own array after all 512 control entries.
                for (int i = 0; i < 512; ++i)
                {
                    aushKeyValue[1] = (ushort)(i + 1);
                    // The protect flags use sub code 3 and the same table and channel keys as the
                    // control entries.
                    CheckOne(oHostTbl.byHaProtect[i], oRouterTbl.byHaProtect[i], 3,
                            54723329, aushKeyCode, aushKeyValue);
                }

                if (poDiffResult.DiffSubList.Count > 0)
                {
                    pResultList.Add(poDiffResult);
                }
            }
        }

        /// <summary>
        /// MoniDspMngの変化検出を行う
        /// </summary>
        private static void CheckMoniDspMng()
        {
            MoniDspMngTbl oHostTbl = TableData.MainProgramData.Scene.MoniDspMngTbl;
            MoniDspMngTbl oRouterTbl = TableData.RouterProgramData.Scene.MoniDspMngTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.MoniDsp;
            poDiffResult.Index = 0x100;

            // The version takes bytes 0 and 1, so the monitor audio control array starts at offset
            // 2.
            UtilOffset((short)oHostTbl.shTblVersion);
            // The monitor audio control array is reported bit by bit through
            // CheckOneD4MoniAudioControl.
            CheckOneD4MoniAudioControl(oHostTbl.oMoniDslCtl.byMoniAudioControl.ToArray(), oRouterTbl.oMoniDslCtl.byMoniAudioControl.ToArray(), 2,
                    54788609);

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// SpanFaderの変化検出を行う
        /// </summary>
        private static void CheckSpanFader()
        {
            SpanFaderTbl oHostTbl;
            SpanFaderTbl oRouterTbl;

            // Codes 4, 5 and 6 carry bank, fader and layer. Only the layer value is 0-based.
            ushort[] aushKeyCode = { 4, 5, 6 };
            ushort[] aushKeyValue = new ushort[3];

            // Fifteen span fader tables, each a result with Index 0x100 + span number
            // (0x101..0x10F).
            for (int j = 0; j < 15; ++j)
            {
                piOffset = 0;
                piSize = 0;

                oHostTbl = TableData.MainProgramData.Scene.SpanFaderTbls[j];
                oRouterTbl = TableData.RouterProgramData.Scene.SpanFaderTbls[j];

                poDiffResult = new DiffResult();
                poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
                poDiffResult.TableKind = enTableKind.TempScene;
                poDiffResult.TableCode = enTableCode.SpanFader;
                poDiffResult.TableVersion = oHostTbl.shTblVersion;
                // This table is the only one here whose Index adds a number to 0x100. Its results
                // therefore sort after any result of the same table code with a smaller Index.
                poDiffResult.Index = (ushort)(0x100 + j + 1);

                UtilOffset((short)oHostTbl.shTblVersion);
                for (int i = 0; i < 4; ++i)
                {
                    // The bank key is set once per bank. The fader and layer slots are rewritten
                    // inside the inner loops.
                    aushKeyValue[0] = (ushort)(i + 1);
                    for (int k = 0; k < 2; ++k)
                    {
                        // Key 6 holds k without the +1, so its values are 0 and 1, unlike the
                        // other 1-based keys.
                        aushKeyValue[2] = (ushort)k;
                        for (int l = 0; l < 16; ++l)
                        {
                            aushKeyValue[1] = (ushort)(l + 1);
                            // The key triple is (4 = bank 1..4, 5 = fader 1..16, 6 = layer 0..1).
                            // The loops run bank, then layer, then fader, so the cursor follows
                            // the array's [i, k, l] order.
                            CheckOne(oHostTbl.shAssignFader[i, k, l], oRouterTbl.shAssignFader[i, k, l], 2,
                                    52429313, aushKeyCode, aushKeyValue);
                        }
                    }
                }
                for (int i = 0; i < 4; ++i)
                {
                    // The define-select entries come after all 4 × 2 × 16 = 128 assign values.
                    // They are keyed by bank alone under code 4 and sub code 3.
                    CheckOne(oHostTbl.oDefineSelect[i], oRouterTbl.oDefineSelect[i], 3,
                            52429569, 4, (ushort)(i + 1));
                }

                if (poDiffResult.DiffSubList.Count > 0)
                {
                    pResultList.Add(poDiffResult);
                }
            }
        }

        /// <summary>
        /// ProgramPropertyの変化検出を行う
        /// </summary>
        private static void CheckProgramProperty()
        {
            ProgramPropertyTbl oHostTbl = TableData.MainProgramData.Property.ProgramPropertyTbl;
            ProgramPropertyTbl oRouterTbl = TableData.RouterProgramData.Property.ProgramPropertyTbl;

            piOffset = 0;
            piSize = 0;


            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.ProgramProperty;
            poDiffResult.Index = 0x100;

            int iIndex;
            byte[] abyHost = new byte[2];
            byte[] abyRouter = new byte[2];

            UtilOffset((short)oHostTbl.shTblVersion);
            // The program property fields are keyless sub code 2 entries at columns 17826305 to
            // 17826314, in layout order.
            CheckOne(oHostTbl.oPrgProperty.byPrgFormatVersion, oRouterTbl.oPrgProperty.byPrgFormatVersion, 2,
                    17826305);
            CheckOne(oHostTbl.oPrgProperty.bySetupFormatVersion, oRouterTbl.oPrgProperty.bySetupFormatVersion, 2,
                    17826306);
            // The setup data version is an array compared as one block. A change in any element
            // resends the whole array.
            CheckOne(oHostTbl.oPrgProperty.shSetupDataVersion.ToArray(), oRouterTbl.oPrgProperty.shSetupDataVersion.ToArray(), 2,
                    17826307);
            CheckOne(oHostTbl.oPrgProperty.byPrgProtect, oRouterTbl.oPrgProperty.byPrgProtect, 2,
                    17826308);
            CheckOne(oHostTbl.oPrgProperty.bySwProtect, oRouterTbl.oPrgProperty.bySwProtect, 2,
                    17826309);
            // Password and title use 18-byte slots, the date fields 20 bytes and the comment 130
            // bytes.
            CheckOne(oHostTbl.oPrgProperty.GetProtectPassword(), oRouterTbl.oPrgProperty.GetProtectPassword(), 2,
                    17826310, 18);
            CheckOne(oHostTbl.oPrgProperty.GetTitle(), oRouterTbl.oPrgProperty.GetTitle(), 2,
                    17826311, 18);
            CheckOne(oHostTbl.oPrgProperty.GetCreationDateTime(), oRouterTbl.oPrgProperty.GetCreationDateTime(), 2,
                    17826312, 20);
            CheckOne(oHostTbl.oPrgProperty.GetSaveDateTime(), oRouterTbl.oPrgProperty.GetSaveDateTime(), 2,
                    17826313, 20);
            CheckOne(oHostTbl.oPrgProperty.GetComment(), oRouterTbl.oPrgProperty.GetComment(), 2,
                    17826314, 130);
            // Current scene, next scene, store mode and console mode each use their own sub code
            // from 3 to 6. Each column code is 257 above the previous one, for example 17826561 +
            // 257 = 17826818.
            CheckOne(oHostTbl.byCurrentSceneNo, oRouterTbl.byCurrentSceneNo, 3,
                    17826561);
            CheckOne(oHostTbl.byNextSceneNo, oRouterTbl.byNextSceneNo, 4,
                    17826818);
            CheckOne(oHostTbl.byStoreMode, oRouterTbl.byStoreMode, 5,
                    17827075);
            CheckOne(oHostTbl.byConsoleMode, oRouterTbl.byConsoleMode, 6,
                    17827332);
            // Eight-byte buffers make the resource block occupy eight bytes of layout before it is
            // split into single bytes.
            abyHost = new byte[8];
            abyRouter = new byte[8];
            iIndex = 0;
            oHostTbl.oPrgResource.GetByte(ref abyHost, ref iIndex);
            iIndex = 0;
            oRouterTbl.oPrgResource.GetByte(ref abyRouter, ref iIndex);
            // The 8 resource bytes are compared one by one. Column codes run consecutively from
            // 17827585, so byte 3 is column 17827588.
            for (int i = 0; i < abyHost.Length; ++i)
            {
                // Each resource byte passes through the single-byte overload, so the cursor moves
                // one byte at a time. Byte 7 is sent at column 17827592 under sub code 7.
                CheckOne(abyHost[i], abyRouter[i], 7,
                        17827585 + (uint)i);
            }

            //oUserMeterPtn
            ushort[] aushKeyCode = { 20, 21 };
            ushort[] aushKeyValue = new ushort[2];
            // Five user meter patterns, keyed 20 = 1..5. Normal meters inside them add key 21 =
            // 1..10.
            for (int k = 0; k < 5; ++k)
            {
                aushKeyValue[0] = (ushort)(k + 1);
                // The pattern-level fields use sub code 8 and key 20 alone.
                CheckOne(oHostTbl.oUserMeterPtn[k].byUserMeterType, oRouterTbl.oUserMeterPtn[k].byUserMeterType, 8,
                         17827841, 20, aushKeyValue[0]);
                CheckOne(oHostTbl.oUserMeterPtn[k].byDualBusMeterOnOff, oRouterTbl.oUserMeterPtn[k].byDualBusMeterOnOff, 8,
                         17827842, 20, aushKeyValue[0]);
                CheckOne(oHostTbl.oUserMeterPtn[k].oBusMeter.ToArray(), oRouterTbl.oUserMeterPtn[k].oBusMeter.ToArray(), 8,
                         17827843, 20, aushKeyValue[0]);
                for (int l = 0; l < 10; ++l)
                {
                    aushKeyValue[1] = (ushort)(l + 1);
                    // Normal meters use sub code 9 and the two-key form (20, 21). Meter l of
                    // pattern k is sent as (k + 1, l + 1).
                    CheckOne(oHostTbl.oUserMeterPtn[k].oNormalMeter[l].byMeterType, oRouterTbl.oUserMeterPtn[k].oNormalMeter[l].byMeterType, 9,
                            17828097, aushKeyCode, aushKeyValue);
                    // Skips one unused byte after the meter type.
                    UtilOffset((byte)0);
                    // The buffers are made again for each meter, first at four bytes for the input
                    // meter and then at two for the bus meter. These lengths fix the cursor steps
                    // of the two fields.
                    abyHost = new byte[4];
                    abyRouter = new byte[4];
                    iIndex = 0;
                    oHostTbl.oUserMeterPtn[k].oNormalMeter[l].oInputMeter.GetByte(ref abyHost, ref iIndex);
                    iIndex = 0;
                    oRouterTbl.oUserMeterPtn[k].oNormalMeter[l].oInputMeter.GetByte(ref abyRouter, ref iIndex);
                    CheckOne(abyHost, abyRouter, 9,
                            17828099, aushKeyCode, aushKeyValue);
                    abyHost = new byte[2];
                    abyRouter = new byte[2];
                    iIndex = 0;
                    oHostTbl.oUserMeterPtn[k].oNormalMeter[l].oBusMeter.GetByte(ref abyHost, ref iIndex);
                    iIndex = 0;
                    oRouterTbl.oUserMeterPtn[k].oNormalMeter[l].oBusMeter.GetByte(ref abyRouter, ref iIndex);
                    CheckOne(abyHost, abyRouter, 9,
                            17828100, aushKeyCode, aushKeyValue);
                    // Skips one unused byte before the "other meter" field.
                    UtilOffset((byte)0);
                    CheckOne(oHostTbl.oUserMeterPtn[k].oNormalMeter[l].byOtherMeter, oRouterTbl.oUserMeterPtn[k].oNormalMeter[l].byOtherMeter, 9,
                            17828102, aushKeyCode, aushKeyValue);
                }
                // The dual bus meter is compared after the normal meters. It is the last field of
                // the pattern, even though its column code (17827844) is lower.
                CheckOne(oHostTbl.oUserMeterPtn[k].oDualBusMeter.ToArray(), oRouterTbl.oUserMeterPtn[k].oDualBusMeter.ToArray(), 8,
                         17827844, 20, aushKeyValue[0]);
            }

            //byIsolate
            aushKeyCode = new ushort[] { 27 };
            aushKeyValue = new ushort[1];
            for (int i = 0; i < 1800; ++i)
            {
                // Isolate flags use sub code 10 and key 27 = 1..1800, the same code and range the
                // fader tables use for fader numbers.
                aushKeyValue[0] = (ushort)(i + 1);
                CheckOne(oHostTbl.byIsolate[i], oRouterTbl.byIsolate[i], 10,
                        17828353, aushKeyCode, aushKeyValue);
            }

            // The console lock is a keyless sub code 11 value, followed only by the trailing byte
            // stepped over below.
            CheckOne(oHostTbl.byConsoleLock, oRouterTbl.byConsoleLock, 11,
                    17828609);

            // Moves the cursor past one trailing byte. Nothing after it is compared.
            UtilOffset((byte)0);


            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// ScenePropertyの変化検出を行う
        /// </summary>
        private static void CheckSceneProperty()
        {
            ScenePropertyTbl oHostTbl = TableData.MainProgramData.Property.ScenePropertyTbl;
            ScenePropertyTbl oRouterTbl = TableData.RouterProgramData.Property.ScenePropertyTbl;

            piOffset = 0;
            piSize = 0;


            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.SceneProperty;
            poDiffResult.Index = 0x100;

            // Code 2 carries the display position of a scene in the router's entry table.
            ushort[] aushKeyCode = { 2 };
            ushort[] aushKeyValue = new ushort[1];

            UtilOffset((short)oHostTbl.shTblVersion);
            // The entry table is compared as one block, so any change in it resends the whole
            // table under sub code 2.
            CheckOne(oHostTbl.bySceneEntry.ToArray(), oRouterTbl.bySceneEntry.ToArray(), 2,
                    18874881);

            // Skips one unused byte after the entry table. The per-scene offsets below are counted
            // from the end of that byte.
            UtilOffset((byte)0);
            int iHostIndex;
            // Base of the scene property array. Each scene takes 190 bytes, so the scene at host
            // index 3 starts at iOffsetBase + 380.
            int iOffsetBase = piOffset + piSize;
            // 190 is the sum of the per-scene fields walked below: protect 1 + skipped 1 + title
            // 18 + creation 20 + save 20 + comment 130.
            int iEntrySize = 190;
            for (int i = 0; i < 99; ++i)
            {
                // The router's entry table maps each display position (the key) to a host scene
                // index from 1 to 99. A value of 0 or anything above 99 means no scene is stored,
                // and the position is skipped.
                iHostIndex = oRouterTbl.bySceneEntry[i];
                if (iHostIndex > 0 && iHostIndex <= 99)
                {
                    // The key is the display position, while the data come from host scene
                    // iHostIndex. For example, if router entry[4] is 7, the record is keyed 5 and
                    // the scene starts at iOffsetBase + 190·6 = iOffsetBase + 1140.
                    aushKeyValue[0] = (ushort)(i + 1);
                    // The cursor jumps to the start of the scene. piSize = 0 makes the next
                    // UtilOffset start exactly at that address.
                    piOffset = iOffsetBase + (iEntrySize) * (iHostIndex - 1);
                    piSize = 0;
                    // Within a scene, protect is at +0, the title at +2, the creation date at +20,
                    // the save date at +40 and the comment at +60. The scene count comes from the
                    // router's entry table, so host scenes that it does not list are never
                    // compared.
                    CheckOne(oHostTbl.oSceneProperty[iHostIndex - 1].bySceneProtect, oRouterTbl.oSceneProperty[iHostIndex - 1].bySceneProtect, 4,
                            18875393, aushKeyCode, aushKeyValue);
                    // Skips one unused byte after the protect flag.
                    UtilOffset((byte)0);
                    CheckOne(oHostTbl.oSceneProperty[iHostIndex - 1].GetTitle(), oRouterTbl.oSceneProperty[iHostIndex - 1].GetTitle(), 4,
                            18875395, aushKeyCode, aushKeyValue, 18);
                    CheckOne(oHostTbl.oSceneProperty[iHostIndex - 1].GetCreationDateTime(), oRouterTbl.oSceneProperty[iHostIndex - 1].GetCreationDateTime(), 4,
                            18875396, aushKeyCode, aushKeyValue, 20);
                    CheckOne(oHostTbl.oSceneProperty[iHostIndex - 1].GetSaveDateTime(), oRouterTbl.oSceneProperty[iHostIndex - 1].GetSaveDateTime(), 4,
                            18875397, aushKeyCode, aushKeyValue, 20);
                    CheckOne(oHostTbl.oSceneProperty[iHostIndex - 1].GetComment(), oRouterTbl.oSceneProperty[iHostIndex - 1].GetComment(), 4,
                            18875398, aushKeyCode, aushKeyValue, 130);
                }
            }

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// PresetProgramの変化検出を行う
        /// </summary>
        private static void CheckPresetProgram()
        {
            PresetListTbl oHostTbl = TableData.MainPresetProgram.PresetListTbl;
            PresetListTbl oRouterTbl = TableData.RouterPresetProgram.PresetListTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.PresetList;
            poDiffResult.Index = 0x100;

            int iIndex;
            // The 12-byte buffers set the cursor step for the setup data version to twelve bytes.
            // They are reused for every program, with iIndex reset before each fill.
            byte[] abyHost = new byte[12];
            byte[] abyRouter = new byte[12];

            // Code 22 carries the position at which the router's entry list holds the program.
            ushort[] aushKeyCode = { 22 };
            ushort[] aushKeyValue = new ushort[1];

            UtilOffset((short)oHostTbl.shTblVersion);
            // The entry list is compared as one block under sub code 2. The per-program offsets
            // below are counted from the end of it.
            CheckOne(oHostTbl.byEntryInfo.ToArray(), oRouterTbl.byEntryInfo.ToArray(), 2,
                    34603521);

            // The program properties follow the entry list, 222 bytes each.
            int iOffsetBase = piOffset + piSize;
            // Looks for where program i+1 sits in the router's entry list. The key value is that
            // 1-based position. If no position holds the program, the value stays 0 and the
            // program is skipped.
            for (int i = 0; i < 100; ++i)
            {
                // Programs are searched by number i + 1. The inner loop scans the router's list
                // and stops at the first position that holds that number.
                byte byFind = (byte)(i + 1);
                aushKeyValue[0] = 0;
                for (int j = 0; j < 100; ++j)
                {
                    if (oRouterTbl.byEntryInfo[j] == byFind)
                    {
                        aushKeyValue[0] = (ushort)(j + 1);
                        break;
                    }
                }
                // A program that the router's list does not hold is neither compared nor reported,
                // even if the host data differ.
                if (aushKeyValue[0] != 0)
                {
                    // The cursor jumps to the start of program i, as for the scenes.
                    piOffset = iOffsetBase + 222 * i;
                    piSize = 0;
                    // 222 is the sum of the per-program fields walked here: 1 + 1 + 12 + 1 + 1 +
                    // 18 + 18 + 20 + 20 + 130. For example, program 3 (i = 2) starts at
                    // iOffsetBase + 444.
                    CheckOne(oHostTbl.oPrgProperty[i].byPrgFormatVersion, oRouterTbl.oPrgProperty[i].byPrgFormatVersion, 3, 34603777, aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oPrgProperty[i].bySetupFormatVersion, oRouterTbl.oPrgProperty[i].bySetupFormatVersion, 3, 34603778, aushKeyCode, aushKeyValue);
                    iIndex = 0;
                    // The setup data version array is packed into the 12-byte buffers so it can be
                    // compared and sent as bytes.
                    Utiles.SetDataConv(abyHost, oHostTbl.oPrgProperty[i].shSetupDataVersion.ToArray(), ref iIndex);
                    iIndex = 0;
                    Utiles.SetDataConv(abyRouter, oRouterTbl.oPrgProperty[i].shSetupDataVersion.ToArray(), ref iIndex);
                    CheckOne(abyHost, abyRouter, 3, 34603779, aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oPrgProperty[i].byPrgProtect, oRouterTbl.oPrgProperty[i].byPrgProtect, 3, 34603780, aushKeyCode, aushKeyValue);
                    // Skips one unused byte before the password.
                    UtilOffset((byte)0);
                    // Password and title use 18-byte slots and the two dates 20-byte slots, under
                    // sub code 3 from column 34603782. No field here uses column 34603781.
                    CheckOne(oHostTbl.oPrgProperty[i].GetProtectPassword(), oRouterTbl.oPrgProperty[i].GetProtectPassword(), 3, 34603782, aushKeyCode, aushKeyValue, 18);
                    CheckOne(oHostTbl.oPrgProperty[i].GetTitle(), oRouterTbl.oPrgProperty[i].GetTitle(), 3, 34603783, aushKeyCode, aushKeyValue, 18);
                    CheckOne(oHostTbl.oPrgProperty[i].GetCreationDateTime(), oRouterTbl.oPrgProperty[i].GetCreationDateTime(), 3,
                            34603784, aushKeyCode, aushKeyValue, 20);
                    CheckOne(oHostTbl.oPrgProperty[i].GetSaveDateTime(), oRouterTbl.oPrgProperty[i].GetSaveDateTime(), 3,
                            34603785, aushKeyCode, aushKeyValue, 20);
                    CheckOne(oHostTbl.oPrgProperty[i].GetComment(), oRouterTbl.oPrgProperty[i].GetComment(), 3,
                            34603786, aushKeyCode, aushKeyValue, 130);
                }
            }

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// ConsStatの変化検出を行う
        /// </summary>
        private static void CheckConsStat()
        {
            ConsoleStatTbl oHostTbl = TableData.MainStatus.ConsStatTbl;
            ConsoleStatTbl oRouterTbl = TableData.RouterStatus.ConsStatTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.ConsoleStat;
            poDiffResult.Index = 0x100;

            int iIndex;
            byte[] abyHost = new byte[2];
            byte[] abyRouter = new byte[2];

            // The key code starts at 1 for the selection option. It is rewritten to 26 and later
            // to 3 for the other array-key fields below.
            ushort[] aushKeyCode = { 1 };
            ushort[] aushKeyValue = new ushort[1];

            UtilOffset((short)oHostTbl.shTblVersion);
            // Selection mode entries are keyed with key 1 and a 0-based value 0..3, unlike most
            // keys in this class.
            for (int i = 0; i < 4; i++)
            {
                // Selection mode and sub mode use the single-key byte overload and the option uses
                // the array key form. All three send key 1 with the same 0-based value.
                CheckOne(oHostTbl.oConsInterMode.oSelModeInfo[i].bySelMade, oRouterTbl.oConsInterMode.oSelModeInfo[i].bySelMade, 2,
                          68157953, (ushort)1, (ushort)i);
                CheckOne(oHostTbl.oConsInterMode.oSelModeInfo[i].bySubSelMode, oRouterTbl.oConsInterMode.oSelModeInfo[i].bySubSelMode, 2,
                          68157954, (ushort)1, (ushort)i);
                aushKeyValue[0] = (ushort)i;
                CheckOne(oHostTbl.oConsInterMode.oSelModeInfo[i].shOption, oRouterTbl.oConsInterMode.oSelModeInfo[i].shOption, 2,
                         68157955, aushKeyCode, aushKeyValue);
            }
            // The spill mode fields are keyless under sub code 3 at columns 68158209 to 68158211.
            CheckOne(oHostTbl.oConsInterMode.oSpillModeInfo.bySpillMade, oRouterTbl.oConsInterMode.oSpillModeInfo.bySpillMade, 3,
                     68158209);
            CheckOne(oHostTbl.oConsInterMode.oSpillModeInfo.bySpanId, oRouterTbl.oConsInterMode.oSpillModeInfo.bySpanId, 3,
                     68158210);
            CheckOne(oHostTbl.oConsInterMode.oSpillModeInfo.shFaderGroupNo, oRouterTbl.oConsInterMode.oSpillModeInfo.shFaderGroupNo, 3,
                     68158211);
            // The bay swap info is serialised into the 2-byte buffers and compared as one keyless
            // block under sub code 4.
            iIndex = 0;
            oHostTbl.oConsInterMode.oBayswapModeInfo.GetByte(ref abyHost, ref iIndex);
            iIndex = 0;
            oRouterTbl.oConsInterMode.oBayswapModeInfo.GetByte(ref abyRouter, ref iIndex);
            CheckOne(abyHost, abyRouter, 4, 68158465);

            // Bank preview for each span, keyed 3 = span number taken from the unit install table.
            for (int i = 0; i < 15; i++)
            {
                iIndex = 0;
                oHostTbl.oConsInterMode.oBankPreview[i].GetByte(ref abyHost, ref iIndex);
                iIndex = 0;
                oRouterTbl.oConsInterMode.oBankPreview[i].GetByte(ref abyRouter, ref iIndex);
                // The bank preview uses the same buffers and column 68158466 for every span. Only
                // key 3, the configured span number, tells the records apart.
                CheckOne(abyHost, abyRouter, 4, 68158466, (ushort)3,
                    (ushort)TableData.Setup.ConfSysTbl.oUnitInstall.GetSpanNo(0, i));
            }
            // The backlight mode is a keyless sub code 5 value at column 68158721. No field here
            // uses column 68158722.
            CheckOne(oHostTbl.oUnsceneParam.byBackLightMode, oRouterTbl.oUnsceneParam.byBackLightMode, 5, 68158721);
            // Skips one unused byte before the selection flags.
            UtilOffset((byte)0);
            // 1800 selection flags, keyed 27 = fader number.
            for (int i = 0; i < 1800; i++)
            {
                // Selection flags are keyed by fader number under code 27, like the fader
                // management table.
                CheckOne(oHostTbl.oUnsceneParam.bySel[i], oRouterTbl.oUnsceneParam.bySel[i], 5, 68158723, (ushort)27, (ushort)(i + 1));
            }
            CheckOne(oHostTbl.oUnsceneParam.shChanelSettingFaderNo, oRouterTbl.oUnsceneParam.shChanelSettingFaderNo, 5, 68158724);
            for (int i = 0; i < 10; i++)
            {
                // Parameter clip types use the single-key byte overload with code 26 and a 1-based
                // clip number.
                CheckOne(oHostTbl.oUnsceneParam.byParamClipType[i], oRouterTbl.oUnsceneParam.byParamClipType[i], 5, 68158725,
                    (ushort)26, (ushort)(i + 1));
            }
            for (int i = 0; i < 10; i++)
            {
                // The shared key code array is switched to 26 here for the array key form. It held
                // 1 for the selection option above.
                aushKeyCode[0] = 26;
                aushKeyValue[0] = (ushort)(i + 1);
                CheckOne(oHostTbl.oUnsceneParam.shParamClipFaderInfo[i], oRouterTbl.oUnsceneParam.shParamClipFaderInfo[i], 5, 68158726,
                         aushKeyCode, aushKeyValue);
            }
            for (int i = 0; i < 10; i++)
            {
                // Each parameter clip is a byte array compared as a whole. The arrays are assigned
                // directly, so abyHost refers to the table's own array here.
                abyHost = oHostTbl.oUnsceneParam.byParamClip[i];
                abyRouter = oRouterTbl.oUnsceneParam.byParamClip[i];
                // The cursor steps by the host clip array's length, so each clip occupies as many
                // bytes of layout as its host array holds.
                CheckOne(abyHost, abyRouter, 5, 68158727,
                    (ushort)26, (ushort)(i + 1));
            }
            for (int i = 0; i < 10; i++)
            {
                abyHost = oHostTbl.oUnsceneParam.byParamClipOrg[i];
                abyRouter = oRouterTbl.oUnsceneParam.byParamClipOrg[i];
                // The original clip arrays follow all ten clips, with the same key and the next
                // column, 68158728.
                CheckOne(abyHost, abyRouter, 5, 68158728,
                    (ushort)26, (ushort)(i + 1));
            }
            // Fresh 3-byte buffers are needed for the touch interlock, because the parameter clip
            // loops left abyHost pointing at table arrays.
            abyHost = new byte[3];
            abyRouter = new byte[3];
            iIndex = 0;
            oHostTbl.oCtlCmd.oTouchInterlock.GetByte(ref abyHost, ref iIndex);
            iIndex = 0;
            oRouterTbl.oCtlCmd.oTouchInterlock.GetByte(ref abyRouter, ref iIndex);
            // Touch interlock and the following command bytes are keyless fields under sub code 6.
            CheckOne(abyHost, abyRouter, 6, 68158977);
            CheckOne(oHostTbl.oCtlCmd.byPeakHoldClearCmd, oRouterTbl.oCtlCmd.byPeakHoldClearCmd, 6, 68158978);
            CheckOne(oHostTbl.oCtlCmd.byTempBaySwapPoint, oRouterTbl.oCtlCmd.byTempBaySwapPoint, 6, 68158979);
            CheckOne(oHostTbl.oCtlCmd.byTchDispSts, oRouterTbl.oCtlCmd.byTchDispSts, 6, 68158980);
            CheckOne(oHostTbl.oCtlCmd.byCspDispInf, oRouterTbl.oCtlCmd.byCspDispInf, 6, 68158981);
            // Skips one unused byte, then the reserve block, before the additional parameters.
            UtilOffset((byte)0);
            UtilOffset(oHostTbl.oCtlCmd.byReserve);
            for (int i = 0; i < 16; i++)
            {
                // Fader group AFL flags use sub code 7 and key 9 = group 1..16, the same code the
                // fader group table uses.
                CheckOne(oHostTbl.oAddParam.byFaderGroupAfl[i], oRouterTbl.oAddParam.byFaderGroupAfl[i], 7, 68159233,
                    (ushort)9, (ushort)(i + 1));
            }
            byte[] abyHostValue = new byte[2];
            byte[] abyRouterValue = new byte[2];
            for (int i = 0; i < 15; i++)
            {
                // Bay base selections are keyed 3 = i + 1 rather than by GetSpanNo like the bank
                // preview, so the same key code can carry a position here and a configured span
                // number there.
                CheckOne(oHostTbl.oBayBaseSel[i].byFaderSelect, oRouterTbl.oBayBaseSel[i].byFaderSelect, 8, 68159489,
                    (ushort)3, (ushort)(i + 1));
                CheckOne(oHostTbl.oBayBaseSel[i].byDisplayPage, oRouterTbl.oBayBaseSel[i].byDisplayPage, 8, 68159490,
                    (ushort)3, (ushort)(i + 1));
                iIndex = 0;
                oHostTbl.oBayBaseSel[i].oBusAssignInfo.GetByte(ref abyHostValue, ref iIndex);
                iIndex = 0;
                oRouterTbl.oBayBaseSel[i].oBusAssignInfo.GetByte(ref abyRouterValue, ref iIndex);
                // The bus assign info goes into its own 2-byte buffers (abyHostValue,
                // abyRouterValue), which fix its cursor step at two bytes.
                CheckOne(abyHostValue, abyRouterValue, 8, 68159491,
                    (ushort)3, (ushort)(i + 1));
                CheckOne(oHostTbl.oBayBaseSel[i].byAuxAssignInfo, oRouterTbl.oBayBaseSel[i].byAuxAssignInfo, 8, 68159492,
                    (ushort)3, (ushort)(i + 1));
                // Skips one trailing unused byte per bay entry.
                UtilOffset((byte)0);
            }
            for (int i = 0; i < 15; i++)
            {
                // The switch protect fields use sub code 9 and key 3 = i + 1, set in the shared
                // array before each entry.
                aushKeyCode[0] = 3;
                aushKeyValue[0] = (ushort)(i + 1);
                CheckOne(oHostTbl.oSwProtectSts[i].shFnSwStatus, oRouterTbl.oSwProtectSts[i].shFnSwStatus, 9, 68159745,
                    aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oSwProtectSts[i].shRemSwStatus, oRouterTbl.oSwProtectSts[i].shRemSwStatus, 9, 68159746,
                    aushKeyCode, aushKeyValue);
                CheckOne(oHostTbl.oSwProtectSts[i].shIsoSwStatus, oRouterTbl.oSwProtectSts[i].shIsoSwStatus, 9, 68159747,
                    aushKeyCode, aushKeyValue);
                // Skips two trailing unused bytes per switch-protect entry.
                UtilOffset((short)0);
            }

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// UserSysCtrlの変化検出を行う
        /// </summary>
        private static void CheckUserSysCtrl()
        {
            UserSysCtrlTbl oHostTbl = TableData.MainProgramData.Scene.UserSysCtrlTbl;
            UserSysCtrlTbl oRouterTbl = TableData.RouterProgramData.Scene.UserSysCtrlTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.UserSysCtrl;
            // Index is 0 here rather than the 0x100 that most single-instance tables use.
            poDiffResult.Index = 0x000000;

            // Codes 29 and 30 carry the external system number and the MADI entry number, both
            // 1-based.
            ushort[] aushKeyCode = { 29, 30 };
            ushort[] aushKeyValue = new ushort[2];

            UtilOffset((short)oHostTbl.shTblVersion);
            // 28 external systems × 64 MADI entries. The key pair is (29 = system, 30 = MADI
            // entry).
            for (int iSystem = 0; iSystem < 28; iSystem++)
            {
                aushKeyValue[0] = (ushort)(iSystem + 1);
                for (int iMadi = 0; iMadi < 64; iMadi++)
                {
                    aushKeyValue[1] = (ushort)(iMadi + 1);
                    // Each MADI entry compares seven fields under sub code 2 at columns 54854145
                    // to 54854151, then steps over one byte before the next entry.
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].bySeqNo,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].bySeqNo, 2,
                            54854145,
                            aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].bySystemId,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].bySystemId, 2,
                            54854146,
                            aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byMadiCardId,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byMadiCardId, 2,
                            54854147,
                            aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byMadiCardInfo,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byMadiCardInfo, 2,
                            54854148,
                            aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byHaGain,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byHaGain, 2,
                            54854149,
                            aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byP48,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byP48, 2,
                            54854150,
                            aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byHaLockSts,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byHaLockSts, 2,
                            54854151,
                            aushKeyCode, aushKeyValue);
                    // Skips one trailing unused byte per MADI entry.
                    UtilOffset((byte)0);
                }
            }

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// MngSysCtrlの変化検出を行う
        /// </summary>
        private static void CheckMngSysCtrl()
        {
            MngSysCtrlTbl oHostTbl = TableData.MainProgramData.Scene.MngSysCtrlTbl;
            MngSysCtrlTbl oRouterTbl = TableData.RouterProgramData.Scene.MngSysCtrlTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.MngSysCtrl;
            // Index is 0 here, as in the user system control table.
            poDiffResult.Index = 0x000000;

            ushort[] aushKeyCode = { 29, 30 };
            ushort[] aushKeyValue = new ushort[2];

            UtilOffset((short)oHostTbl.shTblVersion);
            // Same layout as CheckUserSysCtrl; only the column codes differ (549196xx).
            for (int iSystem = 0; iSystem < 28; iSystem++)
            {
                aushKeyValue[0] = (ushort)(iSystem + 1);
                for (int iMadi = 0; iMadi < 64; iMadi++)
                {
                    aushKeyValue[1] = (ushort)(iMadi + 1);
                    // These columns run from 54919681 to 54919687. The keys and step pattern match
                    // the user system control table exactly.
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].bySeqNo,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].bySeqNo, 2,
                            54919681,
                            aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].bySystemId,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].bySystemId, 2,
                            54919682,
                            aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byMadiCardId,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byMadiCardId, 2,
                            54919683,
                            aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byMadiCardInfo,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byMadiCardInfo, 2,
                            54919684,
                            aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byHaGain,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byHaGain, 2,
                            54919685,
                            aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byP48,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byP48, 2,
                            54919686,
                            aushKeyCode, aushKeyValue);
                    CheckOne(oHostTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byHaLockSts,
                            oRouterTbl.oExtSysMadi[iSystem].oExtSysIoCtrl[iMadi].byHaLockSts, 2,
                            54919687,
                            aushKeyCode, aushKeyValue);
                    // The trailing byte of each MADI entry is stepped over so that entry n + 1
                    // starts right after entry n.
                    UtilOffset((byte)0);
                }
            }

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }


        /// <summary>
        /// ExpFuncMngの変化検出を行う
        /// </summary>
        private static void CheckExpFuncMng()
        {
            ExpFuncMngTblTag oHostTbl = TableData.MainProgramData.Scene.ExpFuncMngTbl;
            ExpFuncMngTblTag oRouterTbl = TableData.RouterProgramData.Scene.ExpFuncMngTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.ExpFuncMng;
            poDiffResult.Index = 0x100;

            UtilOffset((short)oHostTbl.shTblVersion);

            // The DAW remote enable flag is a keyless sub code 2 value at column 56623617.
            CheckOne(oHostTbl.oRemoteFaderMngTbl.shDawRemoteEnable,
                oRouterTbl.oRemoteFaderMngTbl.shDawRemoteEnable, 2, 56623617);

            for (int i = 0; i < 32; i++)
            {
                // Remote fader grouping numbers use key 32 = entry 1..32, all at column 56623618.
                CheckOne(oHostTbl.oRemoteFaderMngTbl.oRemoteFaderInfo[i].byFaderGroupingNo,
                    oRouterTbl.oRemoteFaderMngTbl.oRemoteFaderInfo[i].byFaderGroupingNo,
                    2, 56623618, 32, (ushort)(i + 1));
                // The padding and reserve fields are stepped over but not compared.
                UtilOffset(oHostTbl.oRemoteFaderMngTbl.oRemoteFaderInfo[i].byDummy);
                UtilOffset(oHostTbl.oRemoteFaderMngTbl.oRemoteFaderInfo[i].byReserve);
            }
            // The remote fader reserve and the table reserve are stepped over at the end. No field
            // after them is compared, so they do not change any recorded offset.
            UtilOffset(oHostTbl.oRemoteFaderMngTbl.byReserve);


            UtilOffset(oHostTbl.byReserve);

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// DawAudioChCtrlの変化検出を行う
        /// </summary>
        private static void CheckDawAudioChCtrl()
        {
            DawAudioChCtrlTblTag oHostTbl = TableData.MainStatus.DawAudioChCtrlTbl;
            DawAudioChCtrlTblTag oRouterTbl = TableData.RouterStatus.DawAudioChCtrlTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.DawAudioChCtrl;
            poDiffResult.Index = 0x100;

            int iIndex;
            byte[] abyHost = new byte[2];
            byte[] abyRouter = new byte[2];

            // Code 32 carries the 1-based fader number in the two places below that use the array
            // key form.
            ushort[] aushKeyCode = { 32 };
            ushort[] aushKeyValue = new ushort[1];

            UtilOffset((short)oHostTbl.shTblVersion);

            // These offsets are 0 on the control pass and 16 and 4096 on the display pass. They
            // are added to every sub code and column code in the loop.
            uint uiSubOffset = 0;
            uint uiColumnOffset = 0;
            // oHostWork starts at the control block of the same host table as oHostTbl. It is
            // switched to the display block at the end of the first pass.
            DawAudioChTag oHostWork = TableData.MainStatus.DawAudioChCtrlTbl.oDawAudioChCtrl;
            DawAudioChTag oRouterWork = TableData.RouterStatus.DawAudioChCtrlTbl.oDawAudioChCtrl;
            //ch or disp
            for (int k = 0; k < 2; k++)
            {
                //oDawChCommonInfo
                Category2Tag oHostSelectParamInfo = oHostWork.oDawChCommonInfo.oChParamCommonInfo.oSelectParamInfo;
                // oSelectParamInfo is a two-byte type/details pair. Which of the four branches
                // below runs decides both what is sent and how the cursor moves over the pair.
                Category2Tag oRouterSelectParamInfo = oRouterWork.oDawChCommonInfo.oChParamCommonInfo.oSelectParamInfo;
                //byte[2]で比較したいけど、どっちがすでに更新されてるのかが不明なため、バイトごとに処理を分ける
                if (oHostSelectParamInfo.byType != oRouterSelectParamInfo.byType &&
                    oHostSelectParamInfo.byDetails != oRouterSelectParamInfo.byDetails)
                {
                    // When both bytes differ, the pair is serialised into the 2-byte buffers and
                    // sent as one block at the base column 101716224. That is one below the
                    // per-byte columns used by the next two branches.
                    iIndex = 0;
                    oHostWork.oDawChCommonInfo.oChParamCommonInfo.oSelectParamInfo.GetByte(ref abyHost, ref iIndex);
                    iIndex = 0;
                    oRouterWork.oDawChCommonInfo.oChParamCommonInfo.oSelectParamInfo.GetByte(ref abyRouter, ref iIndex);
                    CheckOne(abyHost, abyRouter, (uint)(17 + uiSubOffset), (uint)(101716224 + uiColumnOffset));
                }
                else if (oHostSelectParamInfo.byType != oRouterSelectParamInfo.byType &&
                        oHostSelectParamInfo.byDetails == oRouterSelectParamInfo.byDetails)
                {
                    // When only the type differs, the type is sent at column 101716225 and the
                    // details byte is stepped over, so the cursor still covers both bytes.
                    CheckOne(oHostSelectParamInfo.byType, oRouterSelectParamInfo.byType, (uint)(17 + uiSubOffset), (uint)(101716225 + uiColumnOffset));
                    UtilOffset(oHostSelectParamInfo.byDetails);
                }
                else if (oHostSelectParamInfo.byType == oRouterSelectParamInfo.byType &&
                        oHostSelectParamInfo.byDetails != oRouterSelectParamInfo.byDetails)
                {
                    // When only the details differ, the type is stepped over first and the details
                    // byte is sent at column 101716226. The recorded offset is one byte past the
                    // start of the pair.
                    UtilOffset(oHostSelectParamInfo.byType);
                    CheckOne(oHostSelectParamInfo.byDetails, oRouterSelectParamInfo.byDetails, (uint)(17 + uiSubOffset), (uint)(101716226 + uiColumnOffset));
                }
                else
                {
                    // If neither byte differs, both are still stepped over to keep the cursor in
                    // step.
                    UtilOffset(oHostSelectParamInfo.byType);
                    UtilOffset(oHostSelectParamInfo.byDetails);
                }

                // The send mute path and base level use column steps of 16 (…241, …257), not 1.
                CheckOne(oHostWork.oDawChCommonInfo.oChParamCommonInfo.bySendMutePathInfo,
                    oRouterWork.oDawChCommonInfo.oChParamCommonInfo.bySendMutePathInfo,
                    (uint)(17 + uiSubOffset), (uint)(101716241 + uiColumnOffset));
                CheckOne(oHostWork.oDawChCommonInfo.oChParamCommonInfo.byBaseLevel,
                    oRouterWork.oDawChCommonInfo.oChParamCommonInfo.byBaseLevel,
                    (uint)(17 + uiSubOffset), (uint)(101716257 + uiColumnOffset));
                UtilOffset(oHostWork.oDawChCommonInfo.oChParamCommonInfo.byReserve);

                UtilOffset(oHostWork.oDawChCommonInfo.byReserve);

                // Thirty-two fader entries per block. Each field is sent with key 32 = i + 1.
                for (int i = 0; i < 32; i++)
                {
                    // Fader entries are keyed 32 = fader 1..32.
                    CheckOne(oHostWork.oDawChFaderInfo[i].oAutoModeInfo.byGetCurrentInfo,
                        oRouterWork.oDawChFaderInfo[i].oAutoModeInfo.byGetCurrentInfo,
                        (uint)(18 + uiSubOffset), (uint)(101716481 + uiColumnOffset), 32, (ushort)(i + 1));

                    //oAutoModeInfo
                    oHostSelectParamInfo = oHostWork.oDawChFaderInfo[i].oAutoModeInfo.oAutoModeInfo;
                    oRouterSelectParamInfo = oRouterWork.oDawChFaderInfo[i].oAutoModeInfo.oAutoModeInfo;
                    //byte[2]で比較したいけど、どっちがすでに更新されてるのかが不明なため、バイトごとに処理を分ける
                    if (oHostSelectParamInfo.byType != oRouterSelectParamInfo.byType &&
                        oHostSelectParamInfo.byDetails != oRouterSelectParamInfo.byDetails)
                    {
                        iIndex = 0;
                        oHostSelectParamInfo.GetByte(ref abyHost, ref iIndex);
                        iIndex = 0;
                        oRouterSelectParamInfo.GetByte(ref abyRouter, ref iIndex);
                        // The auto mode pair follows the same four-way rule: block at column
                        // 101716496, type only at 101716497, details only at 101716498, under sub
                        // code 18.
                        CheckOne(abyHost, abyRouter, (uint)(18 + uiSubOffset), (uint)(101716496 + uiColumnOffset), 32, (ushort)(i + 1));
                    }
                    else if (oHostSelectParamInfo.byType != oRouterSelectParamInfo.byType &&
                        oHostSelectParamInfo.byDetails == oRouterSelectParamInfo.byDetails)
                    {
                        CheckOne(oHostSelectParamInfo.byType, oRouterSelectParamInfo.byType, (uint)(18 + uiSubOffset), (uint)(101716497 + uiColumnOffset), 32, (ushort)(i + 1));
                        UtilOffset(oHostSelectParamInfo.byDetails);
                    }
                    else if (oHostSelectParamInfo.byType == oRouterSelectParamInfo.byType &&
                        oHostSelectParamInfo.byDetails != oRouterSelectParamInfo.byDetails)
                    {
                        UtilOffset(oHostSelectParamInfo.byType);
                        CheckOne(oHostSelectParamInfo.byDetails, oRouterSelectParamInfo.byDetails, (uint)(18 + uiSubOffset), (uint)(101716498 + uiColumnOffset), 32, (ushort)(i + 1));
                    }
                    else
                    {
                        UtilOffset(oHostSelectParamInfo.byType);
                        UtilOffset(oHostSelectParamInfo.byDetails);
                    }

                    // The mode character info and the trim continue under sub code 18 at columns
                    // 101716513 and 101716529. The two padding fields after them are stepped over.
                    CheckOne(oHostWork.oDawChFaderInfo[i].oAutoModeInfo.byAutoModeCharaInfo,
                        oRouterWork.oDawChFaderInfo[i].oAutoModeInfo.byAutoModeCharaInfo,
                        (uint)(18 + uiSubOffset), (uint)(101716513 + uiColumnOffset), 32, (ushort)(i + 1));
                    CheckOne(oHostWork.oDawChFaderInfo[i].oAutoModeInfo.byTrim,
                        oRouterWork.oDawChFaderInfo[i].oAutoModeInfo.byTrim,
                        (uint)(18 + uiSubOffset), (uint)(101716529 + uiColumnOffset), 32, (ushort)(i + 1));
                    UtilOffset(oHostWork.oDawChFaderInfo[i].oAutoModeInfo.byDummy);
                    UtilOffset(oHostWork.oDawChFaderInfo[i].oAutoModeInfo.byReserve);

                    // The fader position uses the array key form, so the shared key value is
                    // refreshed before it. The other fields pass the fader number directly.
                    aushKeyValue[0] = (ushort)(i + 1);
                    CheckOne(
                        oHostWork.oDawChFaderInfo[i].oRemFdrInfo.shFaderPosition,
                        oRouterWork.oDawChFaderInfo[i].oRemFdrInfo.shFaderPosition,
                        (uint)(19 + uiSubOffset), (uint)(101716737 + uiColumnOffset), aushKeyCode, aushKeyValue);
                    CheckOne(oHostWork.oDawChFaderInfo[i].oRemFdrInfo.byFaderTouch,
                        oRouterWork.oDawChFaderInfo[i].oRemFdrInfo.byFaderTouch,
                        (uint)(19 + uiSubOffset), (uint)(101716753 + uiColumnOffset), 32, (ushort)(i + 1));
                    UtilOffset(oHostWork.oDawChFaderInfo[i].oRemFdrInfo.byDummy);

                    // Channel select uses sub code 20 at column 101716993 on the control pass.
                    CheckOne(
                        oHostWork.oDawChFaderInfo[i].byChannelSelect,
                        oRouterWork.oDawChFaderInfo[i].byChannelSelect,
                        (uint)(20 + uiSubOffset), (uint)(101716993 + uiColumnOffset), 32, (ushort)(i + 1));

                    //oMuteInfo
                    oHostSelectParamInfo = oHostWork.oDawChFaderInfo[i].oMuteInfo;
                    oRouterSelectParamInfo = oRouterWork.oDawChFaderInfo[i].oMuteInfo;
                    //byte[2]で比較したいけど、どっちがすでに更新されてるのかが不明なため、バイトごとに処理を分ける
                    if (oHostSelectParamInfo.byType != oRouterSelectParamInfo.byType &&
                        oHostSelectParamInfo.byDetails != oRouterSelectParamInfo.byDetails)
                    {
                        iIndex = 0;
                        oHostSelectParamInfo.GetByte(ref abyHost, ref iIndex);
                        iIndex = 0;
                        oRouterSelectParamInfo.GetByte(ref abyRouter, ref iIndex);
                        // The mute pair uses sub code 21: block at 101717248, type at 101717249,
                        // details at 101717250.
                        CheckOne(abyHost, abyRouter, (uint)(21 + uiSubOffset), (uint)(101717248 + uiColumnOffset), 32, (ushort)(i + 1));
                    }
                    else if (oHostSelectParamInfo.byType != oRouterSelectParamInfo.byType &&
                        oHostSelectParamInfo.byDetails == oRouterSelectParamInfo.byDetails)
                    {
                        CheckOne(oHostSelectParamInfo.byType, oRouterSelectParamInfo.byType, (uint)(21 + uiSubOffset), (uint)(101717249 + uiColumnOffset), 32, (ushort)(i + 1));
                        UtilOffset(oHostSelectParamInfo.byDetails);
                    }
                    else if (oHostSelectParamInfo.byType == oRouterSelectParamInfo.byType &&
                        oHostSelectParamInfo.byDetails != oRouterSelectParamInfo.byDetails)
                    {
                        UtilOffset(oHostSelectParamInfo.byType);
                        CheckOne(oHostSelectParamInfo.byDetails, oRouterSelectParamInfo.byDetails, (uint)(21 + uiSubOffset), (uint)(101717250 + uiColumnOffset), 32, (ushort)(i + 1));
                    }
                    else
                    {
                        UtilOffset(oHostSelectParamInfo.byType);
                        UtilOffset(oHostSelectParamInfo.byDetails);
                    }

                    // Solo uses sub code 22, between the mute pair and the record-ready pair.
                    CheckOne(oHostWork.oDawChFaderInfo[i].bySolo,
                        oRouterWork.oDawChFaderInfo[i].bySolo,
                        (uint)(22 + uiSubOffset), (uint)(101717505 + uiColumnOffset), 32, (ushort)(i + 1));

                    //oRecRdyInfo
                    oHostSelectParamInfo = oHostWork.oDawChFaderInfo[i].oRecRdyInfo;
                    oRouterSelectParamInfo = oRouterWork.oDawChFaderInfo[i].oRecRdyInfo;
                    //byte[2]で比較したいけど、どっちがすでに更新されてるのかが不明なため、バイトごとに処理を分ける
                    if (oHostSelectParamInfo.byType != oRouterSelectParamInfo.byType &&
                        oHostSelectParamInfo.byDetails != oRouterSelectParamInfo.byDetails)
                    {
                        iIndex = 0;
                        oHostSelectParamInfo.GetByte(ref abyHost, ref iIndex);
                        iIndex = 0;
                        oRouterSelectParamInfo.GetByte(ref abyRouter, ref iIndex);
                        // The record-ready pair uses sub code 23: block at 101717760, type at
                        // 101717761, details at 101717762.
                        CheckOne(abyHost, abyRouter, (uint)(23 + uiSubOffset), (uint)(101717760 + uiColumnOffset), 32, (ushort)(i + 1));
                    }
                    else if (oHostSelectParamInfo.byType != oRouterSelectParamInfo.byType &&
                        oHostSelectParamInfo.byDetails == oRouterSelectParamInfo.byDetails)
                    {
                        CheckOne(oHostSelectParamInfo.byType, oRouterSelectParamInfo.byType, (uint)(23 + uiSubOffset), (uint)(101717761 + uiColumnOffset), 32, (ushort)(i + 1));
                        UtilOffset(oHostSelectParamInfo.byDetails);
                    }
                    else if (oHostSelectParamInfo.byType == oRouterSelectParamInfo.byType &&
                        oHostSelectParamInfo.byDetails != oRouterSelectParamInfo.byDetails)
                    {
                        UtilOffset(oHostSelectParamInfo.byType);
                        CheckOne(oHostSelectParamInfo.byDetails, oRouterSelectParamInfo.byDetails, (uint)(23 + uiSubOffset), (uint)(101717762 + uiColumnOffset), 32, (ushort)(i + 1));
                    }
                    else
                    {
                        UtilOffset(oHostSelectParamInfo.byType);
                        UtilOffset(oHostSelectParamInfo.byDetails);
                    }

                    //oChParamFdrInfo
                    CheckOne(oHostWork.oDawChFaderInfo[i].oChParamFdrInfo.byParamEncData,
                        oRouterWork.oDawChFaderInfo[i].oChParamFdrInfo.byParamEncData,
                        (uint)(24 + uiSubOffset), (uint)(101718017 + uiColumnOffset), 32, (ushort)(i + 1));
                    // The parameter encoder data and the send path mute data share sub code 24, at
                    // columns 101718017 and 101718033.
                    CheckOne(oHostWork.oDawChFaderInfo[i].oChParamFdrInfo.bySendPathMuteData,
                        oRouterWork.oDawChFaderInfo[i].oChParamFdrInfo.bySendPathMuteData,
                        (uint)(24 + uiSubOffset), (uint)(101718033 + uiColumnOffset), 32, (ushort)(i + 1));
                    UtilOffset(oHostWork.oDawChFaderInfo[i].oChParamFdrInfo.byDummy);

                    aushKeyValue[0] = (ushort)(i + 1);
                    // The fader name takes an 18-byte slot under sub code 25. On the display pass
                    // it goes to sub code 41 and column 101722369.
                    CheckOne(oHostWork.oDawChFaderInfo[i].GetDawFaderName(),
                        oRouterWork.oDawChFaderInfo[i].GetDawFaderName(),
                            (uint)(25 + uiSubOffset), (uint)(101718273 + uiColumnOffset), aushKeyCode, aushKeyValue, 18);

                    aushKeyValue[0] = (ushort)(i + 1);
                    // The grouping offset level uses sub code 26. The per-fader reserve after it
                    // is stepped over so that the next fader starts right after it.
                    CheckOne(
                        oHostWork.oDawChFaderInfo[i].shGroupingOffsetLevel,
                        oRouterWork.oDawChFaderInfo[i].shGroupingOffsetLevel,
                        (uint)(26 + uiSubOffset), (uint)(101718529 + uiColumnOffset), aushKeyCode, aushKeyValue);

                    UtilOffset(oHostWork.oDawChFaderInfo[i].byReserve);
                }

                // The display block is walked with the same field order. The cursor is not reset,
                // so its offsets follow on from the end of the control block.
                oHostWork = TableData.MainStatus.DawAudioChCtrlTbl.oDawAudioChDisp;
                oRouterWork = TableData.RouterStatus.DawAudioChCtrlTbl.oDawAudioChDisp;

                // Moves the second pass (display block) to its own sub code and column code
                // ranges.
                uiSubOffset += 16;
                // On the second pass the first select pair goes to sub code 33 and column
                // 101720320, and the fader names to sub code 41.
                uiColumnOffset += 4096;
            }

            // The table's own reserve closes the walk. Nothing after it is compared.
            UtilOffset(oHostTbl.byReserve);

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// DawGlobalCtrlの変化検出を行う
        /// </summary>
        private static void CheckDawGlobalCtrl()
        {
            DawGlobalCtrlTblTag oHostTbl = TableData.MainStatus.DawGlobalCtrlTbl;
            DawGlobalCtrlTblTag oRouterTbl = TableData.RouterStatus.DawGlobalCtrlTbl;

            piOffset = 0;
            piSize = 0;

            poDiffResult = new DiffResult();
            poDiffResult.DiffSubList = new System.Collections.Generic.List<DiffResultSub>();
            poDiffResult.TableVersion = oHostTbl.shTblVersion;
            poDiffResult.TableKind = enTableKind.TempScene;
            poDiffResult.TableCode = enTableCode.DawGlobalCtrl;
            poDiffResult.Index = 0x100;

            UtilOffset((short)oHostTbl.shTblVersion);

            uint uiSubOffset = 0;
            uint uiColumnOffset = 0;
            //ch or disp

            DawGlobalTag oHostWork = TableData.MainStatus.DawGlobalCtrlTbl.oDawGlobalCtrl;
            // The control block is walked first. The display block is picked up at the end of the
            // first pass, with the cursor continuing.
            DawGlobalTag oRouterWork = TableData.RouterStatus.DawGlobalCtrlTbl.oDawGlobalCtrl;
            // Two passes, for the control block and then the display block, with the same +16 and
            // +4096 shifts as the channel table.
            for (int i = 0; i < 2; i++)
            {
                //oTransportInfo
                CheckOne(oHostWork.oTransportInfo.byPlay, oRouterWork.oTransportInfo.byPlay, (uint)(16 + uiSubOffset), (uint)(102764545 + uiColumnOffset));
                // Transport fields are keyless under sub code 16, columns 102764545 to 102764554.
                // On the display pass the first becomes sub code 32 and column 102768641.
                CheckOne(oHostWork.oTransportInfo.byStop, oRouterWork.oTransportInfo.byStop, (uint)(16 + uiSubOffset), (uint)(102764546 + uiColumnOffset));
                CheckOne(oHostWork.oTransportInfo.byRec, oRouterWork.oTransportInfo.byRec, (uint)(16 + uiSubOffset), (uint)(102764547 + uiColumnOffset));
                CheckOne(oHostWork.oTransportInfo.byRwd, oRouterWork.oTransportInfo.byRwd, (uint)(16 + uiSubOffset), (uint)(102764548 + uiColumnOffset));
                CheckOne(oHostWork.oTransportInfo.byFf, oRouterWork.oTransportInfo.byFf, (uint)(16 + uiSubOffset), (uint)(102764549 + uiColumnOffset));
                CheckOne(oHostWork.oTransportInfo.byRtz, oRouterWork.oTransportInfo.byRtz, (uint)(16 + uiSubOffset), (uint)(102764550 + uiColumnOffset));
                CheckOne(oHostWork.oTransportInfo.byEnd, oRouterWork.oTransportInfo.byEnd, (uint)(16 + uiSubOffset), (uint)(102764551 + uiColumnOffset));
                CheckOne(oHostWork.oTransportInfo.byLoop, oRouterWork.oTransportInfo.byLoop, (uint)(16 + uiSubOffset), (uint)(102764552 + uiColumnOffset));
                CheckOne(oHostWork.oTransportInfo.byInField, oRouterWork.oTransportInfo.byInField, (uint)(16 + uiSubOffset), (uint)(102764553 + uiColumnOffset));
                CheckOne(oHostWork.oTransportInfo.byOutField, oRouterWork.oTransportInfo.byOutField, (uint)(16 + uiSubOffset), (uint)(102764554 + uiColumnOffset));
                UtilOffset(oHostWork.oTransportInfo.byReserve);

                //oTenKeyInfo
                CheckOne(oHostWork.oTenKeyInfo.byKeyEsc, oRouterWork.oTenKeyInfo.byKeyEsc, (uint)(17 + uiSubOffset), (uint)(102764801 + uiColumnOffset));
                // The ten-key fields use sub code 17 at consecutive columns 102764801 to
                // 102764816, one per key.
                CheckOne(oHostWork.oTenKeyInfo.byKeyClear, oRouterWork.oTenKeyInfo.byKeyClear, (uint)(17 + uiSubOffset), (uint)(102764802 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKeyDec, oRouterWork.oTenKeyInfo.byKeyDec, (uint)(17 + uiSubOffset), (uint)(102764803 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKeyInc, oRouterWork.oTenKeyInfo.byKeyInc, (uint)(17 + uiSubOffset), (uint)(102764804 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKeyEnter, oRouterWork.oTenKeyInfo.byKeyEnter, (uint)(17 + uiSubOffset), (uint)(102764805 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKeyDot, oRouterWork.oTenKeyInfo.byKeyDot, (uint)(17 + uiSubOffset), (uint)(102764806 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKey0, oRouterWork.oTenKeyInfo.byKey0, (uint)(17 + uiSubOffset), (uint)(102764807 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKey1, oRouterWork.oTenKeyInfo.byKey1, (uint)(17 + uiSubOffset), (uint)(102764808 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKey2, oRouterWork.oTenKeyInfo.byKey2, (uint)(17 + uiSubOffset), (uint)(102764809 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKey3, oRouterWork.oTenKeyInfo.byKey3, (uint)(17 + uiSubOffset), (uint)(102764810 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKey4, oRouterWork.oTenKeyInfo.byKey4, (uint)(17 + uiSubOffset), (uint)(102764811 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKey5, oRouterWork.oTenKeyInfo.byKey5, (uint)(17 + uiSubOffset), (uint)(102764812 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKey6, oRouterWork.oTenKeyInfo.byKey6, (uint)(17 + uiSubOffset), (uint)(102764813 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKey7, oRouterWork.oTenKeyInfo.byKey7, (uint)(17 + uiSubOffset), (uint)(102764814 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKey8, oRouterWork.oTenKeyInfo.byKey8, (uint)(17 + uiSubOffset), (uint)(102764815 + uiColumnOffset));
                CheckOne(oHostWork.oTenKeyInfo.byKey9, oRouterWork.oTenKeyInfo.byKey9, (uint)(17 + uiSubOffset), (uint)(102764816 + uiColumnOffset));
                UtilOffset(oHostWork.oTenKeyInfo.byReserve);

                //oGlobalTmInfo
                CheckOne(oHostWork.oGlobalTmInfo.byDispMode, oRouterWork.oGlobalTmInfo.byDispMode, (uint)(18 + uiSubOffset), (uint)(102765057 + uiColumnOffset));
                // The timecode fields use column steps of 16, not 1.
                CheckOne(oHostWork.oGlobalTmInfo.byDispSts, oRouterWork.oGlobalTmInfo.byDispSts, (uint)(18 + uiSubOffset), (uint)(102765073 + uiColumnOffset));
                // The display status and data follow the display mode at columns 102765073 and
                // 102765089 under sub code 18.
                CheckOne(oHostWork.oGlobalTmInfo.byDispData, oRouterWork.oGlobalTmInfo.byDispData, (uint)(18 + uiSubOffset), (uint)(102765089 + uiColumnOffset));
                UtilOffset(oHostWork.oGlobalTmInfo.byReserve);

                //byDawConnectSts
                CheckOne(oHostWork.byDawConnectSts, oRouterWork.byDawConnectSts, (uint)(19 + uiSubOffset), (uint)(102765313 + uiColumnOffset));
                // The connection status sits alone under sub code 19. The padding and reserve
                // after it are stepped over.
                UtilOffset(oHostWork.byDummy);

                UtilOffset(oHostWork.byReserve);

                oHostWork = TableData.MainStatus.DawGlobalCtrlTbl.oDawGlobalDisp;
                oRouterWork = TableData.RouterStatus.DawGlobalCtrlTbl.oDawGlobalDisp;

                // The same +16 and +4096 shifts as the channel table move the display block to its
                // own code ranges.
                uiSubOffset += 16;
                uiColumnOffset += 4096;
            }

            UtilOffset(oHostTbl.byReserve);

            if (poDiffResult.DiffSubList.Count > 0)
            {
                pResultList.Add(poDiffResult);
            }
        }

        /// <summary>
        /// オフセット位置を更新する
        /// </summary>
        /// <param name="abyValue">更新データ</param>
        public static void UtilOffset(byte abyValue)
        {
            // Each UtilOffset first moves past the previous field, then records the size of the
            // current one. Example: version short at 0 (size 2) → next byte at offset 2 (size 1) →
            // next byte at offset 3.
            piOffset = piOffset + piSize;
            piSize = 1;
        }

        /// <summary>
        /// オフセット位置を更新する
        /// </summary>
        /// <param name="abyValue">更新データ</param>
        public static void UtilOffset(byte[] abyValue)
        {
            // For an array the step is its length in bytes. Callers often pass ToArray copies,
            // whose length equals that of the table field.
            piOffset = piOffset + piSize;
            // The size is the array length in bytes.
            piSize = abyValue.Length;
        }

        /// <summary>
        /// オフセット位置を更新する
        /// </summary>
        /// <param name="abyValue">更新データ</param>
        public static void UtilOffset(short[] abyValue)
        {
            // For example, a three-element short array advances the next field by six bytes.
            piOffset = piOffset + piSize;
            // Two bytes per element.
            piSize = 2 * abyValue.Length;
        }

        /// <summary>
        ///  オフセット位置を更新する
        /// </summary>
        /// <param name="abyValue">更新データ</param>
        public static void UtilOffset(ushort[] abyValue)
        {
            piOffset = piOffset + piSize;
            // Unsigned arrays use the same two-bytes-per-element step as the short overload.
            piSize = 2 * abyValue.Length;
        }

        /// <summary>
        ///  オフセット位置を更新する
        /// </summary>
        /// <param name="ashValue">更新データ</param>
        public static void UtilOffset(short ashValue)
        {
            piOffset = piOffset + piSize;
            // The short overload is also used as a plain two-byte skip, as with (short)0 in the
            // switch protect loop.
            piSize = 2;
        }

        /// <summary>
        /// 変化検出用格納オブジェクト
        /// </summary>
        private static DiffResult poDiffResult;

        /// <summary>
        /// 変化検出を行う
        /// </summary>
        /// <param name="abyHostValue">ホスト側のデータ</param>
        /// <param name="abyRouterValue">ルーター側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        private static void CheckOne(byte abyHostValue, byte abyRouterValue,
                uint auiTableSubCode, uint auiColumnCode)
        {
            // The cursor is advanced whether or not the values differ, so unchanged fields still
            // take up their space.
            UtilOffset(abyHostValue);
            if (abyHostValue != abyRouterValue)
            {
                // An empty key list is attached, so a keyless record is serialised with a key
                // count of 0 and no key bytes.
                AddOne(abyHostValue, auiTableSubCode, auiColumnCode, new List<DiffKey>());
            }
        }

        /// <summary>
        /// 変化リストを量産する
        /// </summary>
        /// <param name="abyHostValue">ホスト側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        /// <param name="aoDiffKeyList">キー情報のリスト</param>
        private static void AddOne(byte abyHostValue, uint auiTableSubCode, uint auiColumnCode,
            List<DiffKey> aoDiffKeyList)
        {
            // The record takes its offset and size from the cursor that the caller's UtilOffset
            // has just set. Calling AddOne without that step would record the previous field's
            // position.
            DiffResultSub oDiffResSub = new DiffResultSub();
            oDiffResSub.TableSubCode = auiTableSubCode;
            oDiffResSub.DiffKeyList = aoDiffKeyList;
            oDiffResSub.ColumnCode = auiColumnCode;
            DiffDataByte oDiffDataByte = new DiffDataByte();
            oDiffDataByte.Offset = (uint)piOffset;
            // The data buffer is sized from piSize, which UtilOffset has just set to 1 for a byte.
            byte[] abyData = new byte[piSize];
            int iIndex = 0;
            // SetDataConv writes the host byte at index 0 of the one-byte buffer.
            Utiles.SetDataConv(abyData, abyHostValue, ref iIndex);
            oDiffDataByte.Data = abyData;
            oDiffResSub.UpdateData = oDiffDataByte;
            poDiffResult.DiffSubList.Add(oDiffResSub);
        }

        /// <summary>
        /// 変化検出を行う
        /// </summary>
        /// <param name="abyHostValue">ホスト側のデータ</param>
        /// <param name="abyRouterValue">ルーター側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        private static void CheckOne(byte abyHostValue, byte abyRouterValue,
                uint auiTableSubCode, uint auiColumnCode, ushort[] aushKeyCodeAry, ushort[] aushKeyValueAry)
        {
            UtilOffset(abyHostValue);
            if (abyHostValue != abyRouterValue)
            {
                // One DiffKey is made per key code, paired with the value at the same index. The
                // value array must be at least as long as the code array.
                List<DiffKey> oDiffKeyList = new List<DiffKey>();
                for (int i = 0; i < aushKeyCodeAry.Length; i++)
                {
                    DiffKey oDiffKey = new DiffKey();
                    oDiffKey.KeyCode = aushKeyCodeAry[i];
                    oDiffKey.KeyValue = aushKeyValueAry[i];
                    oDiffKeyList.Add(oDiffKey);
                }
                AddOne(abyHostValue, auiTableSubCode, auiColumnCode, oDiffKeyList);
            }
        }

        /// <summary>
        /// 変化検出を行う
        /// </summary>
        /// <param name="abyHostValue">ホスト側のデータ</param>
        /// <param name="abyRouterValue">ルーター側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        private static void CheckOne(byte abyHostValue, byte abyRouterValue,
                uint auiTableSubCode, uint auiColumnCode, ushort aushKeyCodeAry, ushort aushKeyValueAry)
        {
            UtilOffset(abyHostValue);
            if (abyHostValue != abyRouterValue)
            {
                // Single-key form: one (code, value) pair.
                List<DiffKey> oDiffKeyList = new List<DiffKey> { new DiffKey {KeyCode = aushKeyCodeAry,
                        KeyValue = aushKeyValueAry } };
                // The record is built the same way as the keyless form, with the single key
                // attached.
                AddOne(abyHostValue, auiTableSubCode, auiColumnCode, oDiffKeyList);
            }
        }

        /// <summary>
        /// 変化検出を行う
        /// </summary>
        /// <param name="abyHostValue">ホスト側のデータ</param>
        /// <param name="abyRouterValue">ルーター側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        private static void CheckOne(byte[] abyHostValue, byte[] abyRouterValue,
                uint auiTableSubCode, uint auiColumnCode)
        {
            // The cursor steps by the host array's length, whether or not the arrays differ.
            UtilOffset(abyHostValue);
            // Arrays are compared element by element. Arrays of different lengths count as
            // different.
            if (!(abyHostValue.SequenceEqual(abyRouterValue)))
            {
                AddOne(abyHostValue, auiTableSubCode, auiColumnCode, new List<DiffKey>());
            }
        }

        /// <summary>
        /// 変化リストを量産する
        /// </summary>
        /// <param name="abyHostValue">ホスト側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        /// <param name="aoDiffKeyList">キー情報のリスト</param>
        private static void AddOne(byte[] abyHostValue, uint auiTableSubCode, uint auiColumnCode,
            List<DiffKey> aoDiffKeyList)
        {
            // Same record shape as the byte form, but the buffer size comes from the array length
            // that UtilOffset has just stored in piSize.
            DiffResultSub oDiffResSub = new DiffResultSub();
            oDiffResSub.TableSubCode = auiTableSubCode;
            oDiffResSub.DiffKeyList = aoDiffKeyList;
            oDiffResSub.ColumnCode = auiColumnCode;
            DiffDataByte oDiffDataByte = new DiffDataByte();
            oDiffDataByte.Offset = (uint)piOffset;
            byte[] abyData = new byte[piSize];
            // Host bytes are copied into a buffer of piSize bytes, which equals the host array
            // length set by the UtilOffset above.
            System.Buffer.BlockCopy(abyHostValue, 0, abyData, 0, abyHostValue.Length);
            oDiffDataByte.Data = abyData;
            oDiffResSub.UpdateData = oDiffDataByte;
            poDiffResult.DiffSubList.Add(oDiffResSub);
        }

        /// <summary>
        /// 変化検出を行う(オシレータ用)
        /// </summary>
        /// <param name="abyHostValue">ホスト側のデータ</param>
        /// <param name="abyRouterValue">ルーター側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        private static void CheckOneC5OscSel(byte[] abyHostValue, byte[] abyRouterValue,
                uint auiTableSubCode, uint auiColumnCode)
        {
            // This bit-level variant first moves the cursor over the whole array, then turns each
            // differing byte into one bit item whose offset is the byte index.
            UtilOffset(abyHostValue);
            if (!(abyHostValue.SequenceEqual(abyRouterValue)))
            {
                DiffResultSub oDiffResSub = new DiffResultSub();
                oDiffResSub.TableSubCode = auiTableSubCode;
                oDiffResSub.DiffKeyList = new List<DiffKey>();
                oDiffResSub.ColumnCode = auiColumnCode;
                DiffDataBit oDiffDataBit = new DiffDataBit();
                int BitItemCnt = 0;
                // Builds one bit item per differing byte. The offset is the byte index within the
                // array and the mask is host XOR router, so it marks exactly the bits that
                // changed.
                for (int iByteCnt = 0; iByteCnt < abyHostValue.Length; iByteCnt++)
                {
                    int gap = abyHostValue[iByteCnt] ^ abyRouterValue[iByteCnt];
                    if (gap != 0)
                    {
                        // Items are added in byte order and BitItemCnt follows Items.Count, so
                        // Items[BitItemCnt] is always the item just added.
                        oDiffDataBit.Items.Add(new DiffDataBitItem());
                        oDiffDataBit.Items[BitItemCnt].Offset = (byte)iByteCnt;
                        oDiffDataBit.Items[BitItemCnt].BitMask[0] = (byte)gap;
                        UtilOffset(abyHostValue[iByteCnt]);
                        byte[] abyData = new byte[piSize];
                        System.Buffer.BlockCopy(abyHostValue, iByteCnt, abyData, 0, abyHostValue.Length);
                        oDiffDataBit.Items[BitItemCnt].Data = abyData;
                        BitItemCnt++;
                    }
                }
                // The record carries no key and is added once for the whole array, holding all its
                // bit items.
                oDiffResSub.UpdateData = oDiffDataBit;
                poDiffResult.DiffSubList.Add(oDiffResSub);
            }
        }

        /// <summary>
        /// 変化検出を行う(テーブルＤ−１、オーディオ共通情報用)
        /// </summary>
        /// <param name="abyHostValue"></param>
        /// <param name="abyRouterValue"></param>
        /// <param name="auiTableSubCode"></param>
        /// <param name="auiColumnCode"></param>
        private static void CheckOneD1AudioCommon(byte[] abyHostValue, byte[] abyRouterValue,
                uint auiTableSubCode, uint auiColumnCode)
        {
            // The whole array moves the cursor first. Bit items carry offsets inside the array,
            // not table offsets.
            UtilOffset(abyHostValue);
            if (!(abyHostValue.SequenceEqual(abyRouterValue)))
            {
                // One record per differing array, with no key, at the caller's sub code and
                // column.
                DiffResultSub oDiffResSub = new DiffResultSub();
                oDiffResSub.TableSubCode = auiTableSubCode;
                oDiffResSub.DiffKeyList = new List<DiffKey>();
                oDiffResSub.ColumnCode = auiColumnCode;
                DiffDataBit oDiffDataBit = new DiffDataBit();
                int BitItemCnt = 0;
                // Same per-byte bit reporting. Byte ranges select the bitmap type, for example a
                // change at byte 30 is sent as type 0x203.
                for (int iByteCnt = 0; iByteCnt < abyHostValue.Length; iByteCnt++)
                {
                    int gap = abyHostValue[iByteCnt] ^ abyRouterValue[iByteCnt];
                    if (gap != 0)
                    {
                        oDiffDataBit.Items.Add(new DiffDataBitItem());
                        // Bytes 0 to 3 only produce a debug log, and their bit item carries no
                        // bitmap type.
                        if (iByteCnt >= 0 && iByteCnt < 4)
                        {
                            Logger.GetInstance().Debug("変化検出用が変更された(D-1)！ iByteCnt = " + iByteCnt);
                        }
                        else if (iByteCnt >= 4 && iByteCnt < 8)
                        {
                            // Bytes 4 to 7 are sent as bitmap type 0x201. Each later range starts
                            // where the previous one ends, up to byte 251.
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x201; //byDetectSystemAudioControl
                        }
                        else if (iByteCnt >= 8 && iByteCnt < 24)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x202; //byDetectInOutPathMngInfo
                        }
                        else if (iByteCnt >= 24 && iByteCnt < 224)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x203; //byDetectDspCtlInfo
                        }
                        else if (iByteCnt >= 224 && iByteCnt < 236)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x204; //byDetectMoniAudioControl
                        }
                        else if (iByteCnt >= 236 && iByteCnt < 252)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x205; //byDetectVisualGroupingNo
                        }
                        else
                        {
                            // A change at byte 252 or later is logged as an error, but its item is
                            // still filled in below without a bitmap type.
                            Logger.GetInstance().Error("It is an illegal value. iByteCnt = " + iByteCnt);
                        }

                        // Every item carries byte 0 of the host array as its detect info.
                        oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[0];
                        // The offset is the byte index within the array and the mask is host XOR
                        // router, so only the bits that differ are marked.
                        oDiffDataBit.Items[BitItemCnt].Offset = (byte)iByteCnt;
                        oDiffDataBit.Items[BitItemCnt].BitMask[0] = (byte)gap;
                        // Each item carries the single changed host byte as its data.
                        byte[] abyData = new byte[1];
                        System.Buffer.BlockCopy(abyHostValue, iByteCnt, abyData, 0, 1);
                        oDiffDataBit.Items[BitItemCnt].Data = abyData;
                        BitItemCnt++;
                    }
                }
                // The record is always added here, because SequenceEqual has already shown at
                // least one differing byte.
                oDiffResSub.UpdateData = oDiffDataBit;
                poDiffResult.DiffSubList.Add(oDiffResSub);
            }

        }

        /// <summary>
        /// 変化検出を行う(テーブルＤ−２、オーディオコントロール用)
        /// </summary>
        /// <param name="abyHostValue"></param>
        /// <param name="abyRouterValue"></param>
        /// <param name="auiTableSubCode"></param>
        /// <param name="auiColumnCode"></param>
        private static void CheckOneD2AudioControl(byte[] abyHostValue, byte[] abyRouterValue,
                uint auiTableSubCode, uint auiColumnCode, ushort[] aushKeyCodeAry, ushort[] aushKeyValueAry)
        {
            // The whole audio control array moves the cursor before any bit item is built.
            UtilOffset(abyHostValue);
            if (!(abyHostValue.SequenceEqual(abyRouterValue)))
            {
                //SubCode
                DiffResultSub oDiffResSub = new DiffResultSub();
                oDiffResSub.TableSubCode = auiTableSubCode;

                //List
                List<DiffKey> oDiffKeyList = new List<DiffKey>();
                // The keys are copied by position. CheckDspMng passes channel first and table
                // number second.
                for (int i = 0; i < aushKeyCodeAry.Length; i++)
                {
                    DiffKey oDiffKey = new DiffKey();
                    oDiffKey.KeyCode = aushKeyCodeAry[i];
                    oDiffKey.KeyValue = aushKeyValueAry[i];
                    oDiffKeyList.Add(oDiffKey);
                }
                oDiffResSub.DiffKeyList = oDiffKeyList;

                //ColumnCode
                oDiffResSub.ColumnCode = auiColumnCode;


                //更新情報
                DiffDataBit oDiffDataBit = new DiffDataBit();
                int BitItemCnt = 0;
                // One flag per multi-byte group. When several bytes of a group differ, only the
                // first of them produces an item and the others are dropped.
                bool bNoMixSpillOnOff = false;
                bool bSpillSkipSetting = false;
                bool bCueSendLevel = false;
                bool bCueSpreadLevel = false;
                // Starts at byte 16. Bytes 0 to 15 are the detect info bytes, and each range below
                // takes its detect info from one of them (for example, the range at 20..43 uses
                // byte 1).
                for (int iByteCnt = 16; iByteCnt < abyHostValue.Length; iByteCnt++)
                {
                    int gap = abyHostValue[iByteCnt] ^ abyRouterValue[iByteCnt];
                    if (gap != 0)
                    {
                        // The item is added before its range is known. Branches that decide to
                        // drop it remove it again before BitItemCnt moves on.
                        oDiffDataBit.Items.Add(new DiffDataBitItem());
                        if (iByteCnt >= 0 && iByteCnt < 16) { }                               //Reserved
                        else if (iByteCnt >= 16 && iByteCnt < 20)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x101;  //byDetectEngineControlInfo01
                            // The bytes 16 to 19 are sent as type 0x101 with byte 0 as detect
                            // info. For example, a change at byte 30 falls in the next range and
                            // is sent as type 0x102 with byte 1.
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[0];
                        }
                        else if (iByteCnt >= 20 && iByteCnt < 44)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x102;  //byDetectEngineControlInfo02
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[1];
                        }
                        else if (iByteCnt >= 44 && iByteCnt < 48)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x103;  //byDetectO1InfoSelect
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[2];
                        }
                        else if (iByteCnt >= 48 && iByteCnt < 52)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x104;  //byDetectAudioControlInfo01
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[3];
                        }
                        else if (iByteCnt >= 52 && iByteCnt < 56)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x105;  //byDetectAudioControlInfo02
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[4];
                        }
                        else if (iByteCnt >= 56 && iByteCnt < 64)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x106;  //byDetectAudioControlInfo03
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[5];
                        }
                        else if (iByteCnt >= 64 && iByteCnt < 72)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x107;  //byDetectAudioControlInfo04
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[6];
                        }
                        else if (iByteCnt >= 72 && iByteCnt < 92)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x108;  //byDetectSurroundControlInfo
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[7];
                        }
                        else if (iByteCnt >= 92 && iByteCnt < 100)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x109;  //byDetectAudioControlInfo05
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[8];
                        }
                        else if (iByteCnt >= 100 && iByteCnt < 128)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x10A;  //byDetectSpanAudioControlInfo
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[9];
                        }
                        else if (iByteCnt >= 128 && iByteCnt < 140)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x10B;  //byDetectAudioControlInfo06
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[10];
                        }
                        else if (iByteCnt >= 140 && iByteCnt < 188)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x10C;  //byDetectAudioControlInfo07
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[11];
                        }
                        else if (iByteCnt >= 188 && iByteCnt < 212)
                        {
                            // The spill on/off range covers bytes 188 to 211 and takes byte 12 as
                            // detect info.
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x10D;  //byDetectSpillOnOff
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[12];
                        }
                        else if (iByteCnt >= 212 && iByteCnt < 224)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x10E;  //byDetectSpillSkipSetting
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[13];
                        }
                        else if (iByteCnt >= 224 && iByteCnt < 236)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x10F;  //byDetectCueSendLevel
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[14];
                        }
                        else if (iByteCnt >= 236 && iByteCnt < 240)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x110;  //byDetectCueSpreadLevel
                            oDiffDataBit.Items[BitItemCnt].DetectInfo = abyHostValue[15];
                        }
                        else
                        {
                            // Bytes from 240 on are logged as errors. Their item keeps no bitmap
                            // type but is still filled in below.
                            Logger.GetInstance().Error("It is an illegal value. @CheckOneD2AudioControl  iByteCnt = " + iByteCnt);
                        }


                        ///////// ルーターのみ更新 /////////
                        if (iByteCnt >= 49 && iByteCnt < 52) //2.18 bit51
                        {
                            // If bytes 49 and 51 both differ, the item built at 49 already covers
                            // 51. The item added at 51 is removed and the loop moves on without
                            // counting it.
                            if (bNoMixSpillOnOff)
                            {
                                // BitItemCnt is not incremented on this path, so after RemoveAt it
                                // still points at the next free slot.
                                oDiffDataBit.Items.RemoveAt(BitItemCnt);
                                continue;
                            }
                            // The item covers bytes 49 to 51 whichever of them changed first. It
                            // keeps the bitmap type 0x104 set from the range test above.
                            oDiffDataBit.Items[BitItemCnt].Offset = 49;//bit49から3バイト
                            // The mask covers all three bytes 49 to 51, so the receiver gets every
                            // changed bit in the group.
                            oDiffDataBit.Items[BitItemCnt].BitMask[0] = (byte)(abyHostValue[49] ^ abyRouterValue[49]);
                            oDiffDataBit.Items[BitItemCnt].BitMask[1] = (byte)(abyHostValue[50] ^ abyRouterValue[50]);
                            oDiffDataBit.Items[BitItemCnt].BitMask[2] = (byte)(abyHostValue[51] ^ abyRouterValue[51]);
                            byte[] abyData = new byte[3];
                            System.Buffer.BlockCopy(abyHostValue, 49, abyData, 0, 3);
                            oDiffDataBit.Items[BitItemCnt].Data = abyData;
                            bNoMixSpillOnOff = true;
                        }
                        else if (iByteCnt >= 56 && iByteCnt < 58) //2.18 bit58
                        {
                            // Bytes 56 and 57 form one 2-byte group reported at offset 56. Its
                            // bitmap type comes from the 56..63 range, 0x106.
                            if (bSpillSkipSetting)
                            {
                                oDiffDataBit.Items.RemoveAt(BitItemCnt);
                                continue;
                            }
                            oDiffDataBit.Items[BitItemCnt].Offset = 56;//bit56から2バイト
                            oDiffDataBit.Items[BitItemCnt].BitMask[0] = (byte)(abyHostValue[56] ^ abyRouterValue[56]);
                            oDiffDataBit.Items[BitItemCnt].BitMask[1] = (byte)(abyHostValue[57] ^ abyRouterValue[57]);
                            byte[] abyData = new byte[2];
                            System.Buffer.BlockCopy(abyHostValue, 56, abyData, 0, 2);
                            oDiffDataBit.Items[BitItemCnt].Data = abyData;
                            bSpillSkipSetting = true;
                        }
                        else if (iByteCnt >= 58 && iByteCnt < 60) //2.18 bit60
                        {
                            if (bCueSendLevel)
                            {
                                oDiffDataBit.Items.RemoveAt(BitItemCnt);
                                continue;
                            }
                            // Bytes 58 and 59 form the next 2-byte group, reported at offset 58
                            // with both masks.
                            oDiffDataBit.Items[BitItemCnt].Offset = 58;//bit58から2バイト
                            oDiffDataBit.Items[BitItemCnt].BitMask[0] = (byte)(abyHostValue[58] ^ abyRouterValue[58]);
                            oDiffDataBit.Items[BitItemCnt].BitMask[1] = (byte)(abyHostValue[59] ^ abyRouterValue[59]);
                            byte[] abyData = new byte[2];
                            System.Buffer.BlockCopy(abyHostValue, 58, abyData, 0, 2);
                            oDiffDataBit.Items[BitItemCnt].Data = abyData;
                            bCueSendLevel = true;
                        }
                        else if (iByteCnt >= 60 && iByteCnt < 62) //2.18 bit62
                        {
                            if (bCueSpreadLevel)
                            {
                                oDiffDataBit.Items.RemoveAt(BitItemCnt);
                                continue;
                            }
                            // Bytes 60 and 61 form the last 2-byte group, reported at offset 60.
                            // Like the two before it, it keeps type 0x106.
                            oDiffDataBit.Items[BitItemCnt].Offset = 60;//bit60から2バイト
                            oDiffDataBit.Items[BitItemCnt].BitMask[0] = (byte)(abyHostValue[60] ^ abyRouterValue[60]);
                            oDiffDataBit.Items[BitItemCnt].BitMask[1] = (byte)(abyHostValue[61] ^ abyRouterValue[61]);
                            byte[] abyData = new byte[2];
                            System.Buffer.BlockCopy(abyHostValue, 60, abyData, 0, 2);
                            oDiffDataBit.Items[BitItemCnt].Data = abyData;
                            bCueSpreadLevel = true;
                        }
                        else
                        {
                            // Every other changed byte becomes its own one-byte item with the XOR
                            // mask.
                            oDiffDataBit.Items[BitItemCnt].Offset = (byte)iByteCnt;
                            oDiffDataBit.Items[BitItemCnt].BitMask[0] = (byte)gap;
                            byte[] abyData = new byte[1];
                            System.Buffer.BlockCopy(abyHostValue, iByteCnt, abyData, 0, 1);
                            oDiffDataBit.Items[BitItemCnt].Data = abyData;
                        }

                        // Counting happens only for kept items, so BitItemCnt always equals the
                        // number of items in the list.
                        BitItemCnt++;
                    }
                }
                // Count is checked again here; a result is added only when at least one bit item
                // was built.
                if (oDiffDataBit.Count > 0)
                {
                    oDiffResSub.UpdateData = oDiffDataBit;
                    poDiffResult.DiffSubList.Add(oDiffResSub);
                }
            }
        }

        /// <summary>
        /// 変化検出を行う(テーブルＤ−４、モニタオーディオコントロール用)
        /// </summary>
        /// <param name="abyHostValue"></param>
        /// <param name="abyRouterValue"></param>
        /// <param name="auiTableSubCode"></param>
        /// <param name="auiColumnCode"></param>
        private static void CheckOneD4MoniAudioControl(byte[] abyHostValue, byte[] abyRouterValue,
                uint auiTableSubCode, uint auiColumnCode)
        {
            // The whole monitor control array moves the cursor before any bit item is built.
            UtilOffset(abyHostValue);
            if (!(abyHostValue.SequenceEqual(abyRouterValue)))
            {
                DiffResultSub oDiffResSub = new DiffResultSub();
                oDiffResSub.TableSubCode = auiTableSubCode;
                oDiffResSub.DiffKeyList = new List<DiffKey>();
                oDiffResSub.ColumnCode = auiColumnCode;
                DiffDataBit oDiffDataBit = new DiffDataBit();
                int BitItemCnt = 0;
                // Same per-byte reporting as D-1, but bytes 0 to 3 fall to the error log, and no
                // detect info is set.
                for (int iByteCnt = 0; iByteCnt < abyHostValue.Length; iByteCnt++)
                {
                    int gap = abyHostValue[iByteCnt] ^ abyRouterValue[iByteCnt];
                    if (gap != 0)
                    {
                        oDiffDataBit.Items.Add(new DiffDataBitItem());
                        // Ranges run from byte 4 up to byte 183, from type 0x301 to 0x30A. No item
                        // in this method gets a detect info value.
                        if (iByteCnt >= 4 && iByteCnt < 8)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x301;  //byDetectAudioControlInfo01
                        }
                        else if (iByteCnt >= 8 && iByteCnt < 16)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x302;  //byDetectAudioControlInfo02
                        }
                        else if (iByteCnt >= 16 && iByteCnt < 84)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x303;  //byDetectMoniAudioControlInfo
                        }
                        else if (iByteCnt >= 84 && iByteCnt < 96)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x304;  //byDetectAudioControlInfo03
                        }
                        else if (iByteCnt >= 96 && iByteCnt < 108)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x305;  //byDetectAudioControlInfo04
                        }
                        else if (iByteCnt >= 108 && iByteCnt < 120)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x306;  //byDetectAudioControlInfo05
                        }
                        else if (iByteCnt >= 120 && iByteCnt < 132)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x307;  //byDetectAudioControlInfo06
                        }
                        else if (iByteCnt >= 132 && iByteCnt < 144)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x308;  //byDetectAudioControlInfo07
                        }
                        else if (iByteCnt >= 144 && iByteCnt < 164)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x309;  //byDetectAudioControlInfo08
                        }
                        else if (iByteCnt >= 164 && iByteCnt < 184)
                        {
                            oDiffDataBit.Items[BitItemCnt].BitmapType = 0x30A;  //byDetectAudioControlInfo09
                        }
                        else
                        {
                            // Bytes 0 to 3 and bytes from 184 on reach this error log. Their item
                            // is still filled in below without a bitmap type.
                            Logger.GetInstance().Error("It is an illegal value. @CheckOneD4MoniAudioControl  iByteCnt = " + iByteCnt);
                        }

                        // As in the other bit variants, each item is one byte with its XOR mask
                        // and the host byte as data.
                        oDiffDataBit.Items[BitItemCnt].Offset = (byte)iByteCnt;
                        oDiffDataBit.Items[BitItemCnt].BitMask[0] = (byte)gap;
                        byte[] abyData = new byte[1];
                        System.Buffer.BlockCopy(abyHostValue, iByteCnt, abyData, 0, 1);
                        oDiffDataBit.Items[BitItemCnt].Data = abyData;
                        BitItemCnt++;
                    }
                }
                // The record is added without keys, since the monitor control table is
                // single-instance.
                oDiffResSub.UpdateData = oDiffDataBit;
                poDiffResult.DiffSubList.Add(oDiffResSub);
            }
        }
        /// <summary>
        /// 変化検出を行う
        /// </summary>
        /// <param name="abyHostValue">ホスト側のデータ</param>
        /// <param name="abyRouterValue">ルーター側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        private static void CheckOne(byte[] abyHostValue, byte[] abyRouterValue,
                uint auiTableSubCode, uint auiColumnCode, ushort[] aushKeyCodeAry, ushort[] aushKeyValueAry)
        {
            UtilOffset(abyHostValue);
            if (!(abyHostValue.SequenceEqual(abyRouterValue)))
            {
                // One DiffKey is made per code, paired with the value at the same index.
                List<DiffKey> oDiffKeyList = new List<DiffKey>();
                for (int i = 0; i < aushKeyCodeAry.Length; i++)
                {
                    DiffKey oDiffKey = new DiffKey();
                    oDiffKey.KeyCode = aushKeyCodeAry[i];
                    oDiffKey.KeyValue = aushKeyValueAry[i];
                    oDiffKeyList.Add(oDiffKey);
                }
                AddOne(abyHostValue, auiTableSubCode, auiColumnCode, oDiffKeyList);
            }
        }

        /// <summary>
        /// 変化検出を行う
        /// </summary>
        /// <param name="abyHostValue">ホスト側のデータ</param>
        /// <param name="abyRouterValue">ルーター側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        private static void CheckOne(byte[] abyHostValue, byte[] abyRouterValue,
                uint auiTableSubCode, uint auiColumnCode, ushort auiKeyCode, ushort auiKeyValue)
        {
            UtilOffset(abyHostValue);
            if (!(abyHostValue.SequenceEqual(abyRouterValue)))
            {
                // The single-key form wraps the one pair in a one-element list.
                List<DiffKey> list = new List<DiffKey>();
                DiffKey key = new DiffKey();
                key.KeyCode = auiKeyCode;
                key.KeyValue = auiKeyValue;
                list.Add(key);
                AddOne(abyHostValue, auiTableSubCode, auiColumnCode, list);
            }
        }

        /// <summary>
        /// 変化検出を行う
        /// </summary>
        /// <param name="abyHostValue">ホスト側のデータ</param>
        /// <param name="abyRouterValue">ルーター側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        private static void CheckOne(ushort[] abyHostValue, ushort[] abyRouterValue,
                uint auiTableSubCode, uint auiColumnCode)
        {
            // The unsigned array moves the cursor by two bytes per element, as the ushort[]
            // UtilOffset overload does.
            UtilOffset(abyHostValue);
            if (!(abyHostValue.SequenceEqual(abyRouterValue)))
            {
                DiffResultSub oDiffResSub = new DiffResultSub();
                oDiffResSub.TableSubCode = auiTableSubCode;
                oDiffResSub.DiffKeyList = new List<DiffKey>();
                oDiffResSub.ColumnCode = auiColumnCode;
                DiffDataByte oDiffDataByte = new DiffDataByte();
                // The offset and size are read after UtilOffset, so they describe this array.
                oDiffDataByte.Offset = (uint)piOffset;
                byte[] abyData = new byte[piSize];
                // Two bytes per element are copied into the piSize-byte buffer.
                System.Buffer.BlockCopy(abyHostValue, 0, abyData, 0, abyHostValue.Length * 2);
                oDiffDataByte.Data = abyData;
                oDiffResSub.UpdateData = oDiffDataByte;
                poDiffResult.DiffSubList.Add(oDiffResSub);
            }
        }

        /// <summary>
        /// 変化検出を行う
        /// </summary>
        /// <param name="ashHostValue">ホスト側のデータ</param>
        /// <param name="ashRouterValue">ルーター側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        private static void CheckOne(short ashHostValue, short ashRouterValue,
                uint auiTableSubCode, uint auiColumnCode)
        {
            // The short moves the cursor by two bytes whether or not the values differ.
            UtilOffset(ashHostValue);
            if (ashHostValue != ashRouterValue)
            {
                DiffResultSub oDiffResSub = new DiffResultSub();
                oDiffResSub.TableSubCode = auiTableSubCode;
                oDiffResSub.DiffKeyList = new List<DiffKey>();
                oDiffResSub.ColumnCode = auiColumnCode;
                DiffDataByte oDiffDataByte = new DiffDataByte();
                oDiffDataByte.Offset = (uint)piOffset;
                byte[] abyData = new byte[piSize];
                int iIndex = 0;
                // SetDataConv writes the host short into the two-byte buffer from index 0.
                Utiles.SetDataConv(abyData, ashHostValue, ref iIndex);
                oDiffDataByte.Data = abyData;
                oDiffResSub.UpdateData = oDiffDataByte;
                poDiffResult.DiffSubList.Add(oDiffResSub);
            }
        }

        /// <summary>
        /// 変化検出を行う
        /// </summary>
        /// <param name="asHostValue">ホスト側のデータ</param>
        /// <param name="asRouterValue">ルーター側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        /// <param name="aiSize">サイズ制限付きの項目について</param>
        private static void CheckOne(string asHostValue, string asRouterValue,
                uint auiTableSubCode, uint auiColumnCode, int aiSize)
        {
            // Strings move the cursor by the fixed slot size given by the caller, not by the text
            // length. Comparison is on the strings, so a difference only in what lies past the
            // slot still counts as a change.
            piOffset = piOffset + piSize;
            piSize = aiSize;
            if (asHostValue != asRouterValue)
            {
                DiffResultSub oDiffResSub = new DiffResultSub();
                oDiffResSub.TableSubCode = auiTableSubCode;
                oDiffResSub.DiffKeyList = new List<DiffKey>();
                oDiffResSub.ColumnCode = auiColumnCode;
                DiffDataByte oDiffDataByte = new DiffDataByte();
                oDiffDataByte.Offset = (uint)piOffset;
                // The buffer is the full slot size even when the text is shorter.
                byte[] abyData = new byte[piSize];
                int iIndex = 0;
                // SetCharName fits the host text to the slot size before it is written.
                Utiles.SetDataConv(abyData, DataUtility.SetCharName(asHostValue, piSize), ref iIndex);
                oDiffDataByte.Data = abyData;
                oDiffResSub.UpdateData = oDiffDataByte;
                poDiffResult.DiffSubList.Add(oDiffResSub);
            }
        }

        /// <summary>
        /// 変化検出を行う
        /// </summary>
        /// <param name="asHostValue">ホスト側のデータ</param>
        /// <param name="asRouterValue">ルーター側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        /// <param name="aiSize">サイズ制限付きの項目について</param>
        private static void CheckOne(string asHostValue, string asRouterValue,
                uint auiTableSubCode, uint auiColumnCode, ushort[] aushKeyCodeAry, ushort[] aushKeyValueAry, int aiSize)
        {
            piOffset = piOffset + piSize;
            piSize = aiSize;
            if (asHostValue != asRouterValue)
            {
                DiffResultSub oDiffResSub = new DiffResultSub();
                oDiffResSub.TableSubCode = auiTableSubCode;
                oDiffResSub.DiffKeyList = new List<DiffKey>();
                // The keys are copied by position from the two arrays, as in the other key forms.
                for (int i = 0; i < aushKeyCodeAry.Length; i++)
                {
                    DiffKey oDiffKey = new DiffKey();
                    oDiffKey.KeyCode = aushKeyCodeAry[i];
                    oDiffKey.KeyValue = aushKeyValueAry[i];
                    oDiffResSub.DiffKeyList.Add(oDiffKey);
                }
                oDiffResSub.ColumnCode = auiColumnCode;
                DiffDataByte oDiffDataByte = new DiffDataByte();
                oDiffDataByte.Offset = (uint)piOffset;
                byte[] abyData = new byte[piSize];
                int iIndex = 0;
                // As in the keyless string form, the host text is fitted to the slot size with
                // SetCharName before it is written.
                Utiles.SetDataConv(abyData, DataUtility.SetCharName(asHostValue, piSize), ref iIndex);
                oDiffDataByte.Data = abyData;
                oDiffResSub.UpdateData = oDiffDataByte;
                poDiffResult.DiffSubList.Add(oDiffResSub);
            }
        }

        /// <summary>
        /// 変化検出を行う
        /// </summary>
        /// <param name="ashHostValue">ホスト側のデータ</param>
        /// <param name="ashRouterValue">ルーター側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        private static void CheckOne(short ashHostValue, short ashRouterValue,
                uint auiTableSubCode, uint auiColumnCode, ushort[] aushKeyCodeAry, ushort[] aushKeyValueAry)
        {
            // The short moves the cursor by two bytes before the values are compared.
            UtilOffset(ashHostValue);
            if (ashHostValue != ashRouterValue)
            {
                DiffResultSub oDiffResSub = new DiffResultSub();
                oDiffResSub.TableSubCode = auiTableSubCode;
                oDiffResSub.DiffKeyList = new List<DiffKey>();
                for (int i = 0; i < aushKeyCodeAry.Length; i++)
                {
                    DiffKey oDiffKey = new DiffKey();
                    oDiffKey.KeyCode = aushKeyCodeAry[i];
                    oDiffKey.KeyValue = aushKeyValueAry[i];
                    oDiffResSub.DiffKeyList.Add(oDiffKey);
                }
                oDiffResSub.ColumnCode = auiColumnCode;
                DiffDataByte oDiffDataByte = new DiffDataByte();
                oDiffDataByte.Offset = (uint)piOffset;
                byte[] abyData = new byte[piSize];
                int iIndex = 0;
                Utiles.SetDataConv(abyData, ashHostValue, ref iIndex);
                oDiffDataByte.Data = abyData;
                oDiffResSub.UpdateData = oDiffDataByte;
                poDiffResult.DiffSubList.Add(oDiffResSub);
            }
        }

        /// <summary>
        /// 変化検出を行う
        /// </summary>
        /// <param name="abyHostValue">ホスト側のデータ</param>
        /// <param name="abyRouterValue">ルーター側のデータ</param>
        /// <param name="auiTableSubCode">テーブルのサブコード</param>
        /// <param name="auiColumnCode">カラムコード</param>
        private static void CheckOne(short[] abyHostValue, short[] abyRouterValue,
                uint auiTableSubCode, uint auiColumnCode, ushort[] aushKeyCodeAry, ushort[] aushKeyValueAry)
        {
            // The short array moves the cursor by two bytes per element.
            UtilOffset(abyHostValue);
            if (!(abyHostValue.SequenceEqual(abyRouterValue)))
            {
                DiffResultSub oDiffResSub = new DiffResultSub();
                oDiffResSub.TableSubCode = auiTableSubCode;
                oDiffResSub.DiffKeyList = new List<DiffKey>();
                for (int i = 0; i < aushKeyCodeAry.Length; i++)
                {
                    DiffKey oDiffKey = new DiffKey();
                    oDiffKey.KeyCode = aushKeyCodeAry[i];
                    oDiffKey.KeyValue = aushKeyValueAry[i];
                    oDiffResSub.DiffKeyList.Add(oDiffKey);
                }
                oDiffResSub.ColumnCode = auiColumnCode;
                DiffDataByte oDiffDataByte = new DiffDataByte();
                oDiffDataByte.Offset = (uint)piOffset;
                // The buffer size equals the array's byte length set by UtilOffset just above.
                byte[] abyData = new byte[piSize];
                // Two bytes per element.
                System.Buffer.BlockCopy(abyHostValue, 0, abyData, 0, abyHostValue.Length * 2);
                oDiffDataByte.Data = abyData;
                oDiffResSub.UpdateData = oDiffDataByte;
                poDiffResult.DiffSubList.Add(oDiffResSub);
            }
        }

        /// <summary>
        /// D-2テーブルの変化検出結果を、オーディオコントロール全体のバイト単位の更新データに置き換える。
        /// </summary>
        public static void ChangeByte()
        {
            // The existing results are copied out and replaced. Every sub-entry is expected to
            // carry at least two keys (channel, DSP table number) from CheckDspMng.
            List<DiffResult> aoOldResults = new List<DiffResult>();
            // The old results are copied out so that the list can be rebuilt in place.
            aoOldResults.AddRange(pResultList);
            pResultList.Clear();

            for (int i = 0; i < aoOldResults.Count; i++)
            {
                DiffResult oResult = new DiffResult();
                // The header fields of each result are copied unchanged. Only the sub-entries are
                // rebuilt.
                oResult.TableVersion = aoOldResults[i].TableVersion;
                oResult.TableKind = aoOldResults[i].TableKind;
                oResult.TableCode = aoOldResults[i].TableCode;
                oResult.Index = aoOldResults[i].Index;
                oResult.DiffSubList = new List<DiffResultSub>();

                for (int j = 0; j < aoOldResults[i].DiffSubList.Count; j++)
                {
                    DiffResultSub target = aoOldResults[i].DiffSubList[j];
                    // The channel and table numbers come from the keys, not from the old bit
                    // items. The table arrays are read again at this point.
                    int iChNo = target.DiffKeyList[0].KeyValue;
                    int iIoCtrlNo = target.DiffKeyList[1].KeyValue;
                    // The key values are 1-based, so 1 is subtracted to index the tables.
                    byte[] hostByte = TableData.MainProgramData.Scene.DspMngTbls[iIoCtrlNo - 1].poDspCtlData[iChNo - 1].byAudioControl.ToArray();
                    byte[] routerByte = TableData.RouterProgramData.Scene.DspMngTbls[iIoCtrlNo - 1].poDspCtlData[iChNo - 1].byAudioControl.ToArray();
                    // UtilOffset here only sets piSize to the array length so that the buffer
                    // below holds the whole array. The offset is computed separately.
                    UtilOffset(hostByte);
                    // The check runs against the live tables, so a channel that now matches is
                    // dropped even though it was detected earlier.
                    if (!(hostByte.SequenceEqual(routerByte)))
                    {
                        DiffResultSub oDiffResSub = new DiffResultSub();
                        // The sub code and column are fixed at the DSP control values that
                        // CheckDspMng uses.
                        oDiffResSub.TableSubCode = 2;
                        // The key list object is shared with the old sub-entry, not copied.
                        oDiffResSub.DiffKeyList = target.DiffKeyList;
                        oDiffResSub.ColumnCode = 54657537;
                        DiffDataByte oDiffDataByte = new DiffDataByte();
                        // The offset is the start of the channel's block within the table, plus 2
                        // for the table version. For example, channel 3 with a 240-byte array is
                        // at offset 2·240 + 2 = 482.
                        oDiffDataByte.Offset = (uint)(oDiffResSub.DiffKeyList[0].KeyValue - 1) * (uint)hostByte.Length + 2;
                        // The buffer size equals the host array length, so the copy below fills it
                        // exactly.
                        byte[] abyData = new byte[piSize];
                        // The whole array is sent as a byte block. It replaces the bit items built
                        // by CheckOneD2AudioControl.
                        System.Buffer.BlockCopy(hostByte, 0, abyData, 0, hostByte.Length);
                        oDiffDataByte.Data = abyData;
                        oDiffResSub.UpdateData = oDiffDataByte;
                        oResult.DiffSubList.Add(oDiffResSub);
                    }
                }
                // A result whose channels all match again is dropped from the rebuilt list.
                if (oResult.DiffSubList.Count > 0)
                {
                    pResultList.Add(oResult);
                }
            }
        }

        /// <summary>
        /// Byte配列に変換する
        /// </summary>
        /// <returns>byte配列</returns>
        public static byte[] ToByte()
        {
            // Output layout: a 4-byte result count, then for each result a 12-byte header
            // (version, kind, code, index, sub count) followed by its sub-entries.
            int iByteCnt = 0;

            //byte配列全体の格納領域数 結果数＋１：個数＋各結果
            byte[][][] aaabyResultParts = new byte[pResultList.Count][][];
            // list_cnt and array_cnt index the ragged parts array: one row per result, one slot
            // per header or sub-entry.
            int list_cnt = 0;
            int array_cnt = 0;
            // Starts at 4 to leave room for the leading result count.
            int SumByteCnt = 4;

            byte[] abyData;

            // The first pass over the list builds every part and sums their lengths, so the final
            // array can be allocated once.
            foreach (DiffResult oDiffResult in pResultList)
            {
                //ヘッダ情報
                abyData = new byte[12];
                iByteCnt = 0;
                // The header fields are written in this order: version, kind, code, index,
                // sub-entry count.
                Utiles.SetDataConv(abyData, oDiffResult.TableVersion, ref iByteCnt);
                Utiles.SetDataConv(abyData, (ushort)oDiffResult.TableKind, ref iByteCnt);
                Utiles.SetDataConv(abyData, (ushort)oDiffResult.TableCode, ref iByteCnt);
                Utiles.SetDataConv(abyData, oDiffResult.Index, ref iByteCnt);
                Utiles.SetDataConv(abyData, oDiffResult.DiffSubList.Count, ref iByteCnt);

                //byte配列全体の格納領域数 結果数＋１：個数＋各結果
                aaabyResultParts[list_cnt] = new byte[oDiffResult.DiffSubList.Count + 1][];

                // Slot 0 of each row holds the header. Sub-entries fill slots 1 and up in list
                // order.
                aaabyResultParts[list_cnt][0] = abyData;
                SumByteCnt = SumByteCnt + abyData.Length;

                array_cnt = 1;
                foreach (DiffResultSub oDiffResSub in oDiffResult.DiffSubList)
                {
                    //キー情報
                    byte[] aKeyCodeAndValue = new byte[oDiffResSub.DiffKeyList.Count * 4];
                    iByteCnt = 0;
                    // Each key adds its code and then its value to the key bytes.
                    foreach (DiffKey oDiffKey in oDiffResSub.DiffKeyList)
                    {
                        Utiles.SetDataConv(aKeyCodeAndValue, oDiffKey.KeyCode, ref iByteCnt);
                        Utiles.SetDataConv(aKeyCodeAndValue, oDiffKey.KeyValue, ref iByteCnt);
                    }

                    //更新データ情報
                    byte[] aUpdateData = oDiffResSub.UpdateData.ToByte();

                    // Sub-entry layout: sub code (4 bytes), key count (4), 4 bytes per key (code
                    // and value), column code (4), then the update data bytes.
                    abyData = new byte[8 + aKeyCodeAndValue.Length + 4 + aUpdateData.Length];
                    // For example, a sub-entry with two keys whose UpdateData.ToByte gives 3 bytes
                    // takes 8 + 8 + 4 + 3 = 23 bytes. A list holding only that sub-entry
                    // serialises to 4 + 12 + 23 = 39 bytes.
                    iByteCnt = 0;
                    Utiles.SetDataConv(abyData, oDiffResSub.TableSubCode, ref iByteCnt);
                    Utiles.SetDataConv(abyData, oDiffResSub.DiffKeyList.Count, ref iByteCnt);
                    System.Buffer.BlockCopy(aKeyCodeAndValue, 0, abyData, iByteCnt, aKeyCodeAndValue.Length);
                    iByteCnt = iByteCnt + aKeyCodeAndValue.Length;
                    Utiles.SetDataConv(abyData, oDiffResSub.ColumnCode, ref iByteCnt);
                    System.Buffer.BlockCopy(aUpdateData, 0, abyData, iByteCnt, aUpdateData.Length);
                    iByteCnt = iByteCnt + aUpdateData.Length;
                    aaabyResultParts[list_cnt][array_cnt] = abyData;

                    SumByteCnt = SumByteCnt + abyData.Length;
                    array_cnt++;
                }
                list_cnt++;
            }

            //byte配列全体の作成
            byte[] allData = new byte[SumByteCnt];
            // The second pass writes the count and then copies every part in row and slot order.
            iByteCnt = 0;
            // Nested arrays are copied in list order, so the result order on the wire is the list
            // order. Call TableSort first when order matters.
            Utiles.SetDataConv(allData, pResultList.Count, ref iByteCnt);
            for (list_cnt = 0; list_cnt < aaabyResultParts.GetLength(0); list_cnt++)
            {
                for (array_cnt = 0; array_cnt < aaabyResultParts[list_cnt].GetLength(0); array_cnt++)
                {
                    //データ格納
                    System.Buffer.BlockCopy(aaabyResultParts[list_cnt][array_cnt], 0, allData,
                            iByteCnt, aaabyResultParts[list_cnt][array_cnt].Length);
                    iByteCnt = iByteCnt + aaabyResultParts[list_cnt][array_cnt].Length;
                }
            }

            // An empty list gives a 4-byte array that holds only the result count.
            return allData;
        }

        /// <summary>
        /// 表データの順番を送信も順番に合わせる
        /// </summary>
        public static void TableSort()
        {
            // Sorts by table code, then by index. For example, DSP tables 1..10 of the same code
            // end up in ascending index order.
            pResultList.Sort(delegate (DiffResult x, DiffResult y)
            {
                // Comparing a result with itself returns 0 at once.
                if (ReferenceEquals(x, y)) return 0;
                // Results are ordered by table code, then by Index. List.Sort does not keep the
                // prior order of results with equal code and Index.
                if (x.TableCode != y.TableCode) return Comparer<ushort>.Default.Compare((ushort)x.TableCode, (ushort)y.TableCode);
                else return Comparer<ushort>.Default.Compare(x.Index, y.Index);
            });
        }

        /// <summary>
        /// 変化検出結果を引数の差分検出結果で検出されたものだけに変更してバイトデータに変換する。
        /// </summary>
        /// <param name="oTargetResult">変化検出結果(引数用)</param>
        /// <returns>バイトデータ</returns>
        public static byte[] ToByte(List<DiffResult> oTargetResult)
        {
            byte[] abyData;
            // OrgList keeps the current results so they can be put back after the swap.
            List<DiffResult> OrgList = new List<DiffResult>();
            // The current results are saved, swapped out for the given list while it is
            // serialised, and then restored, so the stored results are left as they were.
            OrgList.AddRange(pResultList);

            pResultList.Clear();
            // The given results are serialised through the same ToByte as the stored list.
            pResultList.AddRange(oTargetResult);

            abyData = ToByte();
            pResultList.Clear();
            // The stored list is restored with the same result objects it held before the call.
            pResultList.AddRange(OrgList);
            return abyData;
        }

    }
}
