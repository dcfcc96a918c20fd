/*
 * Fills and reacts to the main form's fader grids. DispFaderInfo reads one fader's assignment from
 * the scene tables in TableData and writes a column of display strings into a layer grid. It then
 * calls SetFaderItemEnable, which turns that column's row buttons and cell colours on or off by
 * fader type. The cell-value-changed handlers save edited fader names to the scene's fader-name
 * table unless the shared pbIsSwitch flag is set, and they recolour Format cells from the stored
 * format. Click handlers record in poLayerType which layer grid was used and open the dialog for
 * the clicked row, while RowEnter shuts down sub-windows that belong to other rows. The
 * fader-management index from DataUtility.GetFaderMngIndex is 1-based everywhere here, and 0 means
 * the slot holds no fader.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Controls;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.HostApp.Common;

namespace MixingConsole.HostApp.Main
{
    /// <summary>
    /// Main画面
    /// </summary>
    public partial class frmMain : HostAppForm
    {
        /// <summary>
        /// Rows of a layer grid. Each member's integer value is used directly as the row index when
        /// cells are read, written or matched in event handlers, so the member order must match the
        /// row order in dgvLayerA and dgvLayerB. Format is 0, BusAssign is 1, and so on up to Dsp
        /// at 9.
        /// </summary>
        private enum LayerRowIndex
        {
            Format,
            BusAssign,
            FaderName,
            Source,
            InsertSrc,
            FaderVisualGrp,
            SetPath,
            Library,
            LinkFunction,
            Dsp
        }

        /// <summary>
        /// DisplaySubWindow のパラメータ
        /// </summary>
        public struct DisplaySubwindowParameter
        {
            /// <summary>
            /// DisplaySubWindow を直接グローバルバンクにつける
            /// </summary>
            public bool isFixed;

            /// <summary>
            /// DisplaySubWindow に表示するグローバルバンク番号
            /// </summary>
            public int iBankNo;

            /// <summary>
            /// DisplaySubWindow に表示するレイヤー番号
            /// </summary>
            public int iLayer;

            /// <summary>
            /// DisplaySubWindow に表示するフェーダー番号
            /// （Layer 内でのフェーダー番号）
            /// </summary>
            public int iFader;
        }

        /// <summary>
        /// フェーダ情報表示
        /// </summary>
        /// <param name="oTarget">操作対象の DataGridView</param>
        /// <param name="oLayerType">レイヤー</param>
        /// <param name="iFader">グローバルバンク内のフェーダ番号</param>
        /// <param name="iColumnIndex">表示対象の列番号(0～11)</param>
        private void DispFaderInfo(ExDataGridView oTarget, FADER_LAYER oLayerType, int iFader, int iColumnIndex)
        {
            // The index is 1-based into oFaderMng and oFaderName, hence the "- 1" when those
            // arrays are read. When it is 0, nothing is looked up, every string stays empty, and
            // the column is cleared to blanks.
            int iFaderMngIndex = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, (int)oLayerType, iFader);
            // Every value below keeps its default when the slot is empty, so the display step
            // still writes one value to each row and overwrites what a previous fader left there.
            byte visualGroup = 0;
            string sFaderName = string.Empty;
            string sFormat = string.Empty;
            string sBusAssign = string.Empty;
            string sSrc = string.Empty;
            string sInserta = string.Empty;
            string sFaderGroup = string.Empty;
            string sAudioPath = string.Empty;
            string sLibraryApplied = string.Empty;
            string sLinkFunction = string.Empty;
            string sDsp = string.Empty;
            // byType, byOutType and shEntry are declared outside the if so that SetFaderItemEnable
            // at the end receives them; for an empty slot it receives zeros.
            byte byType = 0;//モード
            byte byOutType = 0;//バスタイプ
            short shEntry = 0;//フェーダーエントリ番号
            bool bIsLinkChannel = false;

            // フェーダー情報を持っているか
            if (iFaderMngIndex != 0)
            {
                // アサインフェーダー情報の取得
                NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;
                // byType picks the branch of the switch below. byOutputType and byEntryNo identify
                // the bus for output faders.
                byType = oAssignFader.byType;
                byOutType = oAssignFader.byOutputType;
                shEntry = oAssignFader.byEntryNo;
                
                // フェーダーに割り当てられたチャンネル情報
                object oFader = DataUtility.GetFaderData(oAssignFader);
                NT110InputPathMngTag oInput = oFader as NT110InputPathMngTag;
                NT110OutputDspTag oOutput = oFader as NT110OutputDspTag;

                // フェーダー名
                sFaderName = TableData.MainProgramData.Scene.ConsComTbl.oFaderName[iFaderMngIndex - 1].GetFaderName();
                // フォーマット
                byte format = DataUtility.GetFormat(oAssignFader);
                sFormat = GetFormatString(oAssignFader);
                // バンクのビジュアルグルーピング
                visualGroup = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].byVisualGroupingNo;

                // Only INPUT, OUTPUT and CATEGORY3 fill in strings. Any other type leaves them
                // empty but still reaches the display and enable steps below.
                switch ((FADER_TYPE)oAssignFader.byType)
                {
                    case FADER_TYPE.INPUT:
                        if (oInput != null)
                        {
                            // The bus-assign text is built from the channel's DSP processing
                            // numbers. The same numbers are reused below for audio control data
                            // and the DSP string.
                            sBusAssign = DataUtility.GetAssignStatString(oInput.oDspProcNo);

                            // When no name is stored, the Fader Name row shows the program name of
                            // the input-matrix entry chosen by the source. byType and byDetails
                            // are 1-based, and a 0 in either means no source is chosen.
                            if (sFaderName == string.Empty && oInput.oInputSrcNo.byType != 0 && oInput.oInputSrcNo.byDetails != 0)
                            {
                                // Example: byType 2 and byDetails 3 read oInputMatrixUser[1, 2].
                                Category2Tag oTag = oInput.oInputSrcNo;
                                sFaderName = TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oInputMatrixUser[oTag.byType - 1, oTag.byDetails - 1].GetProgramName();
                            }

                            // Shows the system name of the chosen input source, or empty when no
                            // source type is set.
                            sSrc = GetInputSrcName(oInput.oInputSrcNo);
                            sInserta = DataUtility.GetInsertSrcName(oInput.oInsertSrcNo);
                            // A group number of 0 leaves the Fader Visual Group text blank, but
                            // setFaderGrpForeColor is still called with 0 on the next line.
                            if (oInput.byFaderGroupNo != 0)
                            {
                                sFaderGroup = oInput.byFaderGroupNo.ToString();
                            }
                            setFaderGrpForeColor(oTarget, iColumnIndex, oInput.byFaderGroupNo);

                            // When no audio control data comes back, the Set Path row stays empty
                            // for input faders.
                            byte[] audioCrlData = DataUtility.GetAudioControlData(oInput.oDspProcNo);
                            if (audioCrlData != null)
                            {
                                AltPathTag oAltPathData = DataUtility.GetAltPath(audioCrlData);

                                sAudioPath = DataUtility.GetAudioPathStatusString(oAltPathData, 0x00, oAssignFader);
                            }

                            // sLinkFunc receives a second string through ref that is not used
                            // here; only the returned string is displayed.
                            string sLinkFunc = string.Empty;
                            sLinkFunction = NT110DataUtility.GetLinkFunctionString(oInput.byLinkFunction, ref sLinkFunc);

                            sDsp = DataUtility.GetDspString(oInput.oDspProcNo, format);

                            // リンクチャンネルとして設定されているか
                            bIsLinkChannel = DataUtility.IsLinkChannel(iFaderMngIndex, oAssignFader.byEntryNo);

                            // Library applied
                            if (Config.PARAMETER_LIBRARY == (byte)UseParameter.USE)
                            {
                                // The library string is built only when the parameter-library
                                // feature is on. The Library row is also written only in that
                                // case.
                                sLibraryApplied = frmLibrary.GetLibraryAppliedString(this.piCurrentBankNo, (int)oLayerType, iFader, iFaderMngIndex, oAssignFader, oInput, oOutput);
                            }
                        }

                        break;

                    case FADER_TYPE.OUTPUT:
                        if (oOutput != null)
                        {
                            sBusAssign = DataUtility.GetAssignStatString(oOutput.oDspProcNo);

                            // The bus's format is read from its type and entry number.
                            // GetBusSrcName uses it to choose the mono, stereo, surround or
                            // downmix suffix.
                            byte formatLaw = DataUtility.GetBusFormatLaw((BusDspID)oAssignFader.byOutputType, oAssignFader.byEntryNo);
                            sSrc = GetBusSrcName(oAssignFader.byOutputType, oAssignFader.byEntryNo, formatLaw);

                            // An output fader with no stored name shows the bus's own name.
                            if (sFaderName == string.Empty)
                            {
                                sFaderName = oOutput.GetBusName();
                            }

                            // Only MIX1, MIX2 and SUM buses show an insert source. Every other bus
                            // type leaves the Insert Source row empty.
                            switch ((BusDspID)oAssignFader.byOutputType)
                            {
                                case BusDspID.MIX1:
                                case BusDspID.MIX2:
                                case BusDspID.SUM:
                                    sInserta = DataUtility.GetInsertSrcName(oOutput.oInsExtSrcNo);
                                    break;

                                case BusDspID.NONE:
                                    break;
                            }

                            if (oOutput.byFaderGroupNo != 0)
                            {
                                sFaderGroup = oOutput.byFaderGroupNo.ToString();
                            }
                            // As for inputs, the colour call runs even when the group number is 0
                            // and the text stays blank.
                            setFaderGrpForeColor(oTarget, iColumnIndex, oOutput.byFaderGroupNo);

                            byte[] audioCrlData = DataUtility.GetAudioControlData(oOutput.oDspProcNo);
                            AltPathTag oAltPathData = DataUtility.GetAltPath(audioCrlData);

                            sAudioPath = DataUtility.GetAudioPathStatusString(oAltPathData, 0x00, oAssignFader);

                            sDsp = DataUtility.GetDspString(oOutput.oDspProcNo, format);

                            // Library applied
                            if (Config.PARAMETER_LIBRARY == (byte)UseParameter.USE)
                            {
                                sLibraryApplied = frmLibrary.GetLibraryAppliedString(this.piCurrentBankNo, (int)oLayerType, iFader, iFaderMngIndex, oAssignFader, oInput, oOutput);
                            }
                        }

                        break;

                    // A CATEGORY3 fader has no channel data. Row 0 (Format) gets the plain window
                    // colour. Source shows FUNCTION_PREFIX formatted with the entry number, and
                    // the visual-group row shows and colours by that same entry number instead of
                    // a group number.
                    case FADER_TYPE.CATEGORY3:
                        this.SetCellNotReadOnlyBackColor(oTarget, iColumnIndex, 0, SystemColors.Window);
                        sSrc = string.Format(FUNCTION_PREFIX, oAssignFader.byEntryNo);
                        sFaderGroup = oAssignFader.byEntryNo.ToString();
                        setFaderGrpForeColor(oTarget, iColumnIndex, oAssignFader.byEntryNo);

                        break;
                }
            }

            // 表示
            oTarget[iColumnIndex, (int)LayerRowIndex.Format].Value = sFormat;
            // Rows are written by LayerRowIndex, so an empty slot blanks every row listed here.
            oTarget[iColumnIndex, (int)LayerRowIndex.BusAssign].Value = sBusAssign;
            // Showing a name is no edit: the name shown (maybe the source's program name) is not
            // saved as the fader's own.
            bool bWasSwitch = this.pbIsSwitch;
            this.pbIsSwitch = true;
            oTarget[iColumnIndex, (int)LayerRowIndex.FaderName].Value = sFaderName;
            this.pbIsSwitch = bWasSwitch;
            oTarget[iColumnIndex, (int)LayerRowIndex.Source].Value = sSrc;
            oTarget[iColumnIndex, (int)LayerRowIndex.InsertSrc].Value = sInserta;
            oTarget[iColumnIndex, (int)LayerRowIndex.FaderVisualGrp].Value = sFaderGroup;
            // The visual-group button colour comes from the bank's grouping number read above,
            // separately from the group text.
            SetVisualGrpColor(oTarget, iColumnIndex, visualGroup);
            oTarget[iColumnIndex, (int)LayerRowIndex.SetPath].Value = sAudioPath;
            oTarget[iColumnIndex, (int)LayerRowIndex.LinkFunction].Value = sLinkFunction;
            oTarget[iColumnIndex, (int)LayerRowIndex.Dsp].Value = sDsp;
            // With the library feature off, the Library row's value is left untouched.
            if (Config.PARAMETER_LIBRARY == (byte)UseParameter.USE)
            {
                oTarget[iColumnIndex, (int)LayerRowIndex.Library].Value = sLibraryApplied;
            }

            // The Source row may not be a button cell, and then its colour is not changed.
            // Otherwise the link state sets the colour every time, so a fader that stops being a
            // link channel returns to the Control colour.
            ExDataGridViewButtonCell cell = oTarget[iColumnIndex, (int)LayerRowIndex.Source] as ExDataGridViewButtonCell;
            if (cell != null)
            {
                // リンクチャンネルとして設定されているか
                if (bIsLinkChannel)
                {
                    cell.ButtonBackColor = Color.Khaki;
                }
                else
                {
                    cell.ButtonBackColor = SystemColors.Control;
                }
            }

            // The enable state is applied last, so it matches the type that was just read. An
            // empty slot passes all zeros.
            SetFaderItemEnable(oTarget, iColumnIndex, byType, byOutType, shEntry);
        }

        /// <summary>
        /// ボタン表示の初期化
        /// </summary>
        /// <param name="oTarget">操作対象の DataGridView</param>
        /// <param name="iColumn">列番号</param>
        /// <param name="byFaderType">アサインフェーダーのフェーダー使用種別</param>
        /// <param name="byOutFaderType">バスの場合のDSP接続先フェーダーのアサインフェーダー使用種別</param>
        /// <param name="shFaderEntryIndex">バスの場合のDSP接続先フェーダーのファーダーエントリー番号</param>
        private void SetFaderItemEnable(ExDataGridView oTarget, int iColumn, byte byFaderType, byte byOutFaderType, short shFaderEntryIndex)
        {
            // バスアサイン
            ExDataGridViewButtonCell oCellFormat = oTarget[iColumn, (int)LayerRowIndex.BusAssign] as ExDataGridViewButtonCell;
            // フェーダービジュアルグループ
            ExDataGridViewButtonCell oCelFaderVGrp = oTarget[iColumn, (int)LayerRowIndex.FaderVisualGrp] as ExDataGridViewButtonCell;
            // インサートソース
            ExDataGridViewButtonCell oCelSrc = oTarget[iColumn, (int)LayerRowIndex.InsertSrc] as ExDataGridViewButtonCell;
            // Library
            ExDataGridViewButtonCell oCellLibrary = oTarget[iColumn, (int)LayerRowIndex.Library] as ExDataGridViewButtonCell;
            // リンクファンクション
            ExDataGridViewButtonCell oCellLinkFunction = oTarget[iColumn, (int)LayerRowIndex.LinkFunction] as ExDataGridViewButtonCell;
            // セットパス
            ExDataGridViewButtonCell oCellSetPath = oTarget[iColumn, (int)LayerRowIndex.SetPath] as ExDataGridViewButtonCell;

            // Each case sets the FaderName read-only state and the colours, and enables or
            // disables the six button rows. A type with no case here, such as MASTER, leaves the
            // column exactly as it was. A null cast means that row is not a button cell, and it is
            // skipped.
            switch ((FADER_TYPE)byFaderType)
            {
                case FADER_TYPE.NONE:
                    // For an empty slot, Format, FaderName and Dsp are greyed, FaderName becomes
                    // read-only so no name can be typed, and every button is disabled.
                    this.SetCellReadOnlyBackColor(oTarget, iColumn, (int)LayerRowIndex.Format, Const.DISABLE_COLOR);
                    oTarget[iColumn, (int)LayerRowIndex.FaderName].ReadOnly = true;
                    this.SetCellReadOnlyBackColor(oTarget, iColumn, (int)LayerRowIndex.FaderName, Const.DISABLE_COLOR);
                    if (oCellFormat != null) oCellFormat.Enabled = false;
                    if (oCellLibrary != null) oCellLibrary.Enabled = false;
                    if (oCelFaderVGrp != null) oCelFaderVGrp.Enabled = false;
                    if (oCellLinkFunction != null) oCellLinkFunction.Enabled = false;
                    if (oCelSrc != null) oCelSrc.Enabled = false;
                    if (oCellSetPath != null) oCellSetPath.Enabled = false;
                    this.SetCellReadOnlyBackColor(oTarget, iColumn, (int)LayerRowIndex.Dsp, Const.DISABLE_COLOR);
                    // With the library feature off, the Library row only gets a background colour
                    // here. It is grey for an empty slot and the window colour for the other
                    // types.
                    if (Config.PARAMETER_LIBRARY == (byte)UseParameter.NOT_USE)
                    {
                        this.SetCellReadOnlyBackColor(oTarget, iColumn, (int)LayerRowIndex.Library, Const.DISABLE_COLOR);
                    }
                    break;

                case FADER_TYPE.INPUT:
                    // An input fader gets an editable name and all six buttons, including Link
                    // Function. Only the Dsp row stays read-only.
                    oTarget[iColumn, (int)LayerRowIndex.FaderName].ReadOnly = false;
                    this.SetCellNotReadOnlyBackColor(oTarget, iColumn, (int)LayerRowIndex.FaderName, oTarget.DefaultCellStyle.BackColor);
                    if (oCellFormat != null) oCellFormat.Enabled = true;
                    if (oCellLibrary != null) oCellLibrary.Enabled = true;
                    if (oCelFaderVGrp != null) oCelFaderVGrp.Enabled = true;
                    if (oCelSrc != null) oCelSrc.Enabled = true;
                    if (oCellLinkFunction != null) oCellLinkFunction.Enabled = true;
                    if (oCellSetPath != null) oCellSetPath.Enabled = true;
                    this.SetCellReadOnlyBackColor(oTarget, iColumn, (int)LayerRowIndex.Dsp, Const.READONLY_COLOR);
                    if (Config.PARAMETER_LIBRARY == (byte)UseParameter.NOT_USE)
                    {
                        this.SetCellNotReadOnlyBackColor(oTarget, iColumn, (int)LayerRowIndex.Library, SystemColors.Window);
                    }
                    break;

                case FADER_TYPE.OUTPUT:
                    oTarget[iColumn, (int)LayerRowIndex.FaderName].ReadOnly = false;
                    this.SetCellNotReadOnlyBackColor(oTarget, iColumn, (int)LayerRowIndex.FaderName, oTarget.DefaultCellStyle.BackColor);
                    // For MIX1 or MIX2 buses the Bus Assign button is off. Every other bus type
                    // turns it on.
                    if (byOutFaderType == (byte)BusDspID.MIX1 || byOutFaderType == (byte)BusDspID.MIX2)
                    {
                        if (oCellFormat != null) oCellFormat.Enabled = false;
                    }
                    else
                    {
                        if (oCellFormat != null) oCellFormat.Enabled = true;
                    }
                    if (oCelSrc != null) oCelSrc.Enabled = true;
                    // The Insert Source button's final state comes from GetBusChnlInsSrcEnable for
                    // this bus type and entry number.
                    oCelSrc.Enabled = GetBusChnlInsSrcEnable((BusDspID)byOutFaderType, shFaderEntryIndex);
                    if (oCelFaderVGrp != null) oCelFaderVGrp.Enabled = true;
                    if (oCellLibrary != null) oCellLibrary.Enabled = true;
                    if (oCellSetPath != null) oCellSetPath.Enabled = true;
                    // Link Function is enabled only for input faders.
                    if (oCellLinkFunction != null) oCellLinkFunction.Enabled = false;
                    this.SetCellReadOnlyBackColor(oTarget, iColumn, (int)LayerRowIndex.Dsp, Const.READONLY_COLOR);
                    if (Config.PARAMETER_LIBRARY == (byte)UseParameter.NOT_USE)
                    {
                        this.SetCellNotReadOnlyBackColor(oTarget, iColumn, (int)LayerRowIndex.Library, SystemColors.Window);
                    }

                    break;

                // A CATEGORY3 fader gets an editable name, but the Fader Visual Group row is its
                // only enabled button.
                case FADER_TYPE.CATEGORY3:
                    oTarget[iColumn, (int)LayerRowIndex.FaderName].ReadOnly = false;
                    this.SetCellNotReadOnlyBackColor(oTarget, iColumn, (int)LayerRowIndex.FaderName, oTarget.DefaultCellStyle.BackColor);
                    if (oCellFormat != null) oCellFormat.Enabled = false;
                    if (oCelSrc != null) oCelSrc.Enabled = false;
                    if (oCellLibrary != null) oCellLibrary.Enabled = false;
                    if (oCelFaderVGrp != null) oCelFaderVGrp.Enabled = true;
                    if (oCellSetPath != null) oCellSetPath.Enabled = false;
                    if (oCellLinkFunction != null) oCellLinkFunction.Enabled = false;
                    this.SetCellReadOnlyBackColor(oTarget, iColumn, (int)LayerRowIndex.Dsp, Const.READONLY_COLOR);
                    if (Config.PARAMETER_LIBRARY == (byte)UseParameter.NOT_USE)
                    {
                        this.SetCellNotReadOnlyBackColor(oTarget, iColumn, (int)LayerRowIndex.Library, SystemColors.Window);
                    }

                    break;
            }
        }

        /// <summary>
        /// ソース情報の取得
        /// </summary>
        /// <param name="oAssignFader">アサインフェーダー情報</param>
        /// <returns>ソース名</returns>
        private string GetSourceName(NT110AssignFaderTag oAssignFader)
        {
            // Produces the same Source text that DispFaderInfo shows, but from an assignment
            // alone. It returns empty for other fader types and when the channel data does not
            // have the expected type.
            string sSrc = string.Empty;

            NT110InputPathMngTag oInput = null;
            NT110OutputDspTag oOutput = null;
            object oFader = DataUtility.GetFaderData(oAssignFader);

            switch ((FADER_TYPE)oAssignFader.byType)
            {
                case FADER_TYPE.INPUT:
                    if ((oInput = oFader as NT110InputPathMngTag) != null)
                    {
                        sSrc = this.GetInputSrcName(oInput.oInputSrcNo);
                    }
                    break;

                case FADER_TYPE.OUTPUT:
                    if ((oOutput = oFader as NT110OutputDspTag) != null)
                    {
                        // Same bus-format lookup as in DispFaderInfo, so both places give the same
                        // text for the same bus.
                        byte formatLaw = DataUtility.GetBusFormatLaw((BusDspID)oAssignFader.byOutputType, oAssignFader.byEntryNo);
                        sSrc = this.GetBusSrcName(oAssignFader.byOutputType, oAssignFader.byEntryNo, formatLaw);
                    }
                    break;

                case FADER_TYPE.CATEGORY3:
                    sSrc = string.Format(FUNCTION_PREFIX, oAssignFader.byEntryNo);
                    break;

                default:
                    break;
            }

            return sSrc;
        }

        /// <summary>
        /// 名前を取得
        /// </summary>
        /// <param name="oIntSrc">入力系統設定</param>
        /// <returns>名前</returns>
        private string GetInputSrcName(Category2Tag oIntSrc)
        {
            // A source type of 0 means no source is chosen, and the name is empty. Otherwise both
            // 1-based numbers index the system table. For example, byType 1 and byDetails 4 read
            // InputSource[0, 3].SystemName1.
            if (oIntSrc.byType == 0) return string.Empty;

            string result = string.Empty;
            if (result == string.Empty)
            {
                result = SystemConst.InputSource[oIntSrc.byType - 1, oIntSrc.byDetails - 1].SystemName1;
            }
            return result;
        }

        /// <summary>
        /// バスのソース設定for GUI表示
        /// </summary>
        /// <param name="byOutFaderType">バスタイプ</param>
        /// <param name="iFaderEntryIndex">バスエントリー番号</param>
        /// <param name="byFormat">フォーマット</param>
        /// <returns>表示文字列</returns>
        private string GetBusSrcName(byte byOutFaderType, int iFaderEntryIndex, byte byFormat)
        {
            // The prefix depends on the bus type. Any type other than MIX1, MIX2 or SUM gets no
            // prefix.
            string result = string.Empty;
            switch ((BusDspID)byOutFaderType)
            {
                case BusDspID.MIX1: result = "M1-"; break;
                case BusDspID.MIX2: result = "M2-"; break;
                case BusDspID.SUM: result = "SUM "; break;
            }

            // Examples: MIX1 stereo entry 3 gives "M1-3/4", SUM mono entry 2 gives "SUM 2", MIX2
            // surround gives "M2-SURR" without a number, and SUM surround entry 1 gives "SUM 1
            // SURR".
            switch ((FormatID)byFormat)
            {
                case FormatID.MONO:
                    result += iFaderEntryIndex.ToString();
                    break;
                case FormatID.STEREO:
                    result += string.Format("{0}/{1}", iFaderEntryIndex, (iFaderEntryIndex + 1));
                    break;
                case FormatID.SURROUND:
                    if (byOutFaderType == (byte)BusDspID.MIX1 || byOutFaderType == (byte)BusDspID.MIX2)
                    {
                        result += string.Format("{0}", "SURR");
                    }
                    else
                    {
                        result += string.Format("{0} {1}", iFaderEntryIndex, "SURR");
                    }
                    break;
                case FormatID.DWNMIX:
                    result += "DwnMx";
                    break;

                default:
                    // An unknown format also discards the prefix, so the whole result is empty,
                    // and an error is logged.
                    result = string.Empty;
                    poLogger.Error("Bus Format is illegal!!");
                    break;
            }

            return result;
        }

        /// <summary>
        /// フェーダービジュアルグループカラー変更
        /// </summary>
        /// <param name="oTarget">操作対象の DataGridView</param>
        /// <param name="iColumn">列番号</param>
        /// <param name="byVisualGrp">フェーダービジュアルグループ</param>
        private void SetVisualGrpColor(ExDataGridView oTarget, int iColumn, byte byVisualGrp)
        {
            // フェーダービジュアルグループ
            ExDataGridViewButtonCell oCelFaderVGrp = oTarget[iColumn, (int)LayerRowIndex.FaderVisualGrp] as ExDataGridViewButtonCell;

            // Nothing happens when the visual-group row is not a button cell.
            if (oCelFaderVGrp != null)
            {
                var color = DataUtility.GetVisualGroupColor(byVisualGrp);
                // GetVisualGroupColor returning Control means no group colour. The colour effect
                // is switched off, and ButtonBackColor keeps its old value.
                if (color == SystemColors.Control)
                {
                    oCelFaderVGrp.ButtonBackColorEffect = false;
                }
                else
                {
                    oCelFaderVGrp.ButtonBackColorEffect = true;
                    oCelFaderVGrp.ButtonBackColor = color;
                }
                // Asks the grid to repaint only this cell so the new button colour appears.
                oTarget.InvalidateCell(iColumn, (int)LayerRowIndex.FaderVisualGrp);
            }
        }

        /// <summary>
        /// DataGridViewの セルの値が変更されたイベントの処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時に発行されたデータ</param>
        private void dgvAll_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A header cell has index -1 and is ignored.
                if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

                // frmt starts true. Any row not listed in the switch below therefore goes down the
                // format-colour path with layer 0.
                bool frmt = true;
                // Each bank takes five rows: rows 0–4 give bank 1, rows 5–9 give bank 2, and row
                // 12 gives 12 / 5 + 1 = 3.
                int iBankNo = e.RowIndex / 5 + 1;
                int iLayerType = 0;
                int iColBayNo = this.GetBayNoFromColumnIndex(e.ColumnIndex);
                int iFader = this.GetFaderNoFromColumnIndex(e.ColumnIndex);

                // Maps the row to layer A (0) or B (1) and to either the format path or the name
                // path.
                switch ((AllRowIndex)e.RowIndex)
                {
                    case AllRowIndex.Bank1_A_Format:
                    case AllRowIndex.Bank2_A_Format:
                    case AllRowIndex.Bank3_A_Format:
                    case AllRowIndex.Bank4_A_Format:
                    case AllRowIndex.Bank5_A_Format:
                    case AllRowIndex.Bank6_A_Format:
                        iLayerType = 0;
                        frmt = true;
                        break;

                    case AllRowIndex.Bank1_B_Format:
                    case AllRowIndex.Bank2_B_Format:
                    case AllRowIndex.Bank3_B_Format:
                    case AllRowIndex.Bank4_B_Format:
                    case AllRowIndex.Bank5_B_Format:
                    case AllRowIndex.Bank6_B_Format:
                        iLayerType = 1;
                        frmt = true;
                        break;

                    case AllRowIndex.Bank1_A_FaderName:
                    case AllRowIndex.Bank2_A_FaderName:
                    case AllRowIndex.Bank3_A_FaderName:
                    case AllRowIndex.Bank4_A_FaderName:
                    case AllRowIndex.Bank5_A_FaderName:
                    case AllRowIndex.Bank6_A_FaderName:
                        iLayerType = 0;
                        frmt = false;
                        break;

                    case AllRowIndex.Bank1_B_FaderName:
                    case AllRowIndex.Bank2_B_FaderName:
                    case AllRowIndex.Bank3_B_FaderName:
                    case AllRowIndex.Bank4_B_FaderName:
                    case AllRowIndex.Bank5_B_FaderName:
                    case AllRowIndex.Bank6_B_FaderName:
                        iLayerType = 1;
                        frmt = false;
                        break;
                }

                if (frmt)
                {
                    object oVal = dgvAll[e.ColumnIndex, e.RowIndex].Value;
                    string data = oVal == null ? string.Empty : oVal.ToString();
                    // Only the text before the first space is taken as the format name. A value "A
                    // B" is looked up as "A", and an empty value stays empty.
                    data = data.Split(' ')[0];

                    FormatID formID = this.GetFormatIDByName(data);
                    Color color = DataUtility.GetFormatColor(formID);
                    int iFaderMngIndex = DataUtility.GetFaderMngIndex(iBankNo, iLayerType, iFader);
                    // With no fader in that slot, the grey disable colour replaces the format
                    // colour.
                    if (iFaderMngIndex <= 0)
                    {
                        color = Const.DISABLE_COLOR;
                    }

                    // 背景色が白(もしくは無色)の場合は、色を無しにする
                    if (color == Color.White)
                    {
                        color = this.dgvAll.DefaultCellStyle.BackColor;
                    }
                    this.SetCellReadOnlyBackColor(this.dgvAll, e.ColumnIndex, e.RowIndex, color);
                }
                else
                {
                    // スクロールビューの場合は、画面切り替えで表示更新するため、DB反映しない
                    if ((chkShowSysName.Checked == false) && (this.pbIsSwitch == false) && (iBankNo != 0))
                    {
                        object oVal = dgvAll[e.ColumnIndex, e.RowIndex].Value;
                        string text = oVal == null ? string.Empty : oVal.ToString();

                        int iFaderMngIndex = DataUtility.GetFaderMngIndex(iBankNo, iLayerType, iFader);
                        // With no fader in the slot the name is not stored, but the main status is
                        // refreshed anyway.
                        if (iFaderMngIndex != 0)
                        {
                            // フェーダー名
                            TableData.MainProgramData.Scene.ConsComTbl.oFaderName[iFaderMngIndex - 1].SetFaderName(text);
                        }

                        AppStatus.RefreshMainStatus();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box and not rethrown, so the grid keeps
                // working.
                McMessageBox.Error("Failed to set Format Cell BackColor.", "Error", ex);
            }
        }

        /// <summary>
        /// セルバックカラー設定
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント引数</param>
        private void LayerDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Only ExDataGridView senders are handled. Any grid other than dgvLayerA counts as
                // layer B.
                ExDataGridView oTarget = sender as ExDataGridView;
                if (oTarget == null) return;

                // どちらのレイヤーに対する操作かを記憶する
                if (oTarget == this.dgvLayerA)
                {
                    this.poLayerType = FADER_LAYER.LAYER_A;
                }
                else
                {
                    this.poLayerType = FADER_LAYER.LAYER_B;
                }

                // 列ヘッダーがクリックされた場合
                if (e.RowIndex == -1 && e.ColumnIndex != -1)
                {
                    // 列の選択
                    if (e.Button == System.Windows.Forms.MouseButtons.Right &&
                        oTarget.Columns[e.ColumnIndex].Selected == false)
                    {
                        oTarget.ClearSelection();
                        oTarget.Columns[e.ColumnIndex].Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                McMessageBox.Error("Failed to select column.", "Error", ex);
            }
        }

        /// <summary>
        /// DataGridView のセルのクリック処理
        /// </summary>
        /// <remarks>
        /// DataGridView のセルがクリックされると発生
        /// </remarks>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">クリックしたセルの位置を格納した値</param>
        private void LayerDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Header clicks are ignored before poLayerType is updated, unlike in the
                // mouse-down handler.
                if (e.ColumnIndex == -1 || e.RowIndex == -1) return;

                ExDataGridView oTarget = sender as ExDataGridView;
                if (oTarget == null) return;

                if (oTarget == this.dgvLayerA)
                {
                    this.poLayerType = FADER_LAYER.LAYER_A;
                }
                else
                {
                    this.poLayerType = FADER_LAYER.LAYER_B;
                }

                // Only button cells open dialogs. Clicks on text cells such as Format or FaderName
                // stop here.
                ExDataGridViewButtonCell cell = oTarget[e.ColumnIndex, e.RowIndex] as ExDataGridViewButtonCell;
                if (cell == null) return;

                // グローバルバンク内のフェーダー番号
                int iFader = GetFaderNoFromColumnIndex(e.ColumnIndex);

                // 表示名
                object oVal = oTarget[e.ColumnIndex, e.RowIndex].Value;
                string txt = oVal == null ? string.Empty : oVal.ToString();

                // サブウィンドウ表示情報
                this.dispParam.iBankNo = this.piCurrentBankNo;
                this.dispParam.iLayer = (int)this.poLayerType;
                this.dispParam.iFader = iFader;

                // Every dialog gets the current bank, the layer just recorded and the fader number
                // from the column. The Source dialog also gets the cell's text and is opened
                // without checking Enabled. The other rows need the button enabled, and Library
                // also needs the library feature on.
                switch ((LayerRowIndex)e.RowIndex)
                {
                    case LayerRowIndex.BusAssign://バスアサイン
                        if (cell.Enabled)
                        {
                            this.ShowBusAssign(this.piCurrentBankNo, (int)this.poLayerType, iFader, false);
                        }
                        break;

                    case LayerRowIndex.Source://ソース
                        this.ShowInputSrcDlg(this.piCurrentBankNo, (int)this.poLayerType, iFader, txt);
                        break;

                    case LayerRowIndex.InsertSrc://インサートソース
                        if (cell.Enabled)
                        {
                            this.ShowInsertSrcDlg(this.piCurrentBankNo, (int)this.poLayerType, iFader, txt);
                        }
                        break;

                    case LayerRowIndex.FaderVisualGrp://フェーダービジュアルグループ
                        if (cell.Enabled)
                        {
                            this.ShowFaderVisualGrpDlg(this.piCurrentBankNo, (int)this.poLayerType, iFader);
                        }
                        break;

                    case LayerRowIndex.SetPath://セットパス
                        if (cell.Enabled)
                        {
                            this.ShowSetPathDialog(this.piCurrentBankNo, (int)this.poLayerType, iFader, false);
                        }
                        break;

                    case LayerRowIndex.Library://Library Applied
                        if (Config.PARAMETER_LIBRARY == (byte)UseParameter.USE && cell.Enabled)
                        {
                            this.ShowLibraryDialog(this.piCurrentBankNo, (int)this.poLayerType, iFader, false);
                        }
                        break;

                    case LayerRowIndex.LinkFunction://リンクファンクション
                        if (cell.Enabled)
                        {
                            this.ShowSetLinkFunctionDialog(this.piCurrentBankNo, (int)this.poLayerType, iFader, false);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                McMessageBox.Error("Failed to show dialog.", "Error", ex);
            }
        }

        /// <summary>
        /// DataGridView の セルの値が変更されたイベントの処理
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時に発行されたデータ</param>
        private void LayerDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                ExDataGridView dgv = sender as ExDataGridView;
                // Events from a non-ExDataGridView sender, from a header column or while no bank
                // is current are ignored. A row index of -1 matches no case below.
                if (dgv == null || e.ColumnIndex == -1 || this.piCurrentBankNo == 0) return;

                object oVal = null;
                int iCol = this.GetBayNoFromColumnIndex(e.ColumnIndex);
                int iFader = this.GetFaderNoFromColumnIndex(e.ColumnIndex);
                // Layer A is 0 when the sender is dgvLayerA, and any other grid is 1. This must
                // agree with the numbers used by GetFaderMngIndex.
                int iLayerType = (dgv == this.dgvLayerA) ? 0 : 1;

                int iFaderMngIndex = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, iLayerType, iFader);

                switch ((LayerRowIndex)e.RowIndex)
                {
                    case LayerRowIndex.FaderName: // フェーダー名
                        // スクロールビューの場合は、画面切り替えで表示更新するため、DB反映しない
                        if (this.pbIsSwitch == false)
                        {
                            oVal = dgv[e.ColumnIndex, e.RowIndex].Value;
                            string text = oVal == null ? string.Empty : oVal.ToString();

                            // フェーダーマネージャインデックスが 0 の場合はフェーダーアサイン情報なし
                            if (iFaderMngIndex == 0) break;

                            // フェーダー名
                            TableData.MainProgramData.Scene.ConsComTbl.oFaderName[iFaderMngIndex - 1].SetFaderName(text);

                            AppStatus.RefreshMainStatus();
                        }
                        break;

                    // The colour starts as the grey disable colour, which stays for an empty slot,
                    // for a type with no case, and for an input fader whose channel data is
                    // missing.
                    case LayerRowIndex.Format:
                        byte type = 0;
                        Color color = Const.DISABLE_COLOR;
                        object oFader = null;
                        NT110AssignFaderTag oAssignFader = null;
                        if (iFaderMngIndex != 0)
                        {
                            oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;
                            type = oAssignFader.byType;
                            oFader = DataUtility.GetFaderData(oAssignFader);
                        }

                        switch ((FADER_TYPE)type)
                        {
                            case FADER_TYPE.INPUT:
                                if (oFader != null)
                                {
                                    // An input fader's format comes from its input source setting
                                    // and uses the input colour table.
                                    FormatID format = (FormatID)(DataUtility.GetFormatIDSetIntSrc(((NT110InputPathMngTag)oFader).oInputSrcNo));
                                    color = DataUtility.GetFormatColor(format);
                                }
                                break;
                            case FADER_TYPE.OUTPUT:
                                if (oAssignFader != null)
                                {
                                    // An output fader's format comes from its bus type and entry
                                    // number and uses the bus colour table.
                                    FormatID format = (FormatID)(DataUtility.GetBusFormat((BusDspID)oAssignFader.byOutputType, oAssignFader.byEntryNo));
                                    color = DataUtility.GetBusFormatColor(format);
                                }
                                break;

                            // CATEGORY3 and MASTER faders have no format colour and use the plain
                            // window background.
                            case FADER_TYPE.CATEGORY3:
                                color = SystemColors.Window;
                                break;
                            case FADER_TYPE.MASTER:
                                color = SystemColors.Window;
                                break;
                        }

                        this.SetCellReadOnlyBackColor(dgv, e.ColumnIndex, e.RowIndex, color);
                        break;
                }
            }
            catch (Exception ex)
            {
                McMessageBox.Error("Failed to change Format Cell BackColor.", "Error", ex);
            }
        }

        /// <summary>
        /// DataGridView の選択セルが変更される場合の処理
        /// </summary>
        /// <remarks>
        /// 選択セルの変更がコードベースの場合を含む
        /// </remarks>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">変更前のセルと変更後のセルの位置を格納した値</param>
        private void LayerDataGridView_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Each flag starts true and is cleared only when the entered row owns that sub-window.
            // Every sub-window that is open and owned by a different row is then shut down.
            // Entering Link Function or any other row with no flag closes all six.
            try
            {
                // バスアサイン行
                bool bBusAssign = true;
                // ソース行
                bool bSource = true;
                // インサートソース行
                bool bInsertSrc = true;
                // フェーダービジュアルグループ行
                bool bFaderVisualGroup = true;
                // セットパス行
                bool bSetPath = true;
                // Library行
                bool bLibrary = true;
                // 行がバスアサイン
                if (e.RowIndex == (int)LayerRowIndex.BusAssign)
                {
                    // This check is separate from the else-if chain below, but only one row index
                    // can match, so the result is the same.
                    bBusAssign = false;
                }
                // 行がソース
                if (e.RowIndex == (int)LayerRowIndex.Source)
                {
                    bSource = false;
                }
                // 行がインサートソース
                else if (e.RowIndex == (int)LayerRowIndex.InsertSrc)
                {
                    bInsertSrc = false;
                }
                // 行がフェーダービジュアルグループ
                else if (e.RowIndex == (int)LayerRowIndex.FaderVisualGrp)
                {
                    bFaderVisualGroup = false;
                }
                // 行がセットパス
                else if (e.RowIndex == (int)LayerRowIndex.SetPath)
                {
                    bSetPath = false;
                }
                // 行がLibrary
                else if (e.RowIndex == (int)LayerRowIndex.Library)
                {
                    bLibrary = false;
                }

                // バスアサイン起動中で、バスアサイン以外の行が選択された場合
                if (bBusAssign && base.Console.Exist(enInvokeId.BusAssignFader))
                {
                    base.Console.SendApplicationShutdown(enInvokeId.BusAssignFader);
                }

                // 入力ソース起動中で、入力ソース以外の行が選択された場合
                if (bSource && base.Console.Exist(enInvokeId.LpfLimitForm))
                {
                    base.Console.SendApplicationShutdown(enInvokeId.LpfLimitForm);
                }

                // インサートソース起動中で、インサートソース以外の行が選択された場合
                if (bInsertSrc && base.Console.Exist(enInvokeId.Dyn1Form))
                {
                    base.Console.SendApplicationShutdown(enInvokeId.Dyn1Form);
                }

                // フェーダービジュアルグループ起動中で、フェーダービジュアルグループ以外の行が選択された場合
                if (bFaderVisualGroup && base.Console.Exist(enInvokeId.DspSelectForm))
                {
                    base.Console.SendApplicationShutdown(enInvokeId.DspSelectForm);
                }

                // セットパス起動中で、セットパス以外の行が選択された場合
                if (bSetPath && base.Console.Exist(enInvokeId.NoiseGateForm))
                {
                    base.Console.SendApplicationShutdown(enInvokeId.NoiseGateForm);
                }

                // ライブラリ起動中で、ライブラリ以外の行が選択された場合
                if (bLibrary && base.Console.Exist(enInvokeId.Eq4BandForm))
                {
                    base.Console.SendApplicationShutdown(enInvokeId.Eq4BandForm);
                }
            }
            catch (Exception ex)
            {
                // A failure in any shutdown is reported in a message box, and the later checks in
                // the try block are skipped.
                McMessageBox.Error("Failed to shut down Common Dialog.", "Error", ex);
            }
        }
    }
}
