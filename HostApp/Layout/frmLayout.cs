/*
 * Edits the console's channel layout through three grids, one per bank, where each cell is a fader
 * slot addressed by bank, layer (row) and fader channel (column). Source-assignment commands
 * arriving in OnProcessCommand go through SetSource to SetInputSource or SetBusFncSource. These
 * rewrite or replace the fader in the cell inside the shared TableData scene tables, then reload
 * that cell in the grid. Deleting an input fader also resets or restores the input path (C-1) and
 * DSP control (D-2) entries it used, depending on DataUtility.IsLinkChannel. SendSettings checks
 * the console modes, runs PreUploadChannelLayout, then uploads through a progress dialog, or skips
 * the upload in stand-alone mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MixingConsole.FrameWork;
using MixingConsole.Controls;
using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Data;
using MixingConsole.HostApp.Common;
using MixingConsole.HostApp.FaderLayout;
using MixingConsole.SetupApp;

namespace MixingConsole.HostApp.Layout
{
    using Properties = MixingConsole.Common.Properties;

    /// <summary>
    /// レイアウト情報
    /// </summary>
    public partial class frmLayout : HostAppForm
    {
        /// <summary>
        /// Shared logger used for the Info, Error and Debug lines written while faders are set and
        /// deleted.
        /// </summary>
        private Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// The three bank grids, filled in the constructor in bank order, so index 0 is bank 1.
        /// </summary>
        private ExDataGridView[] dgvList = new ExDataGridView[3];
        /// <summary>
        /// Bank selection buttons, filled in the same order as dgvList so that index n refers to
        /// the same bank in both arrays.
        /// </summary>
        private RadioButton[] oBankRadioButtonList = new RadioButton[3];

        /// <summary>
        /// InitializeComponent must run first because the grid and radio-button controls assigned
        /// below are created there; the form always opens maximized.
        /// </summary>
        public frmLayout()
        {
            this.InitializeComponent();
            this.WindowState = FormWindowState.Maximized;
            this.dgvList[0] = this.dgvBank;
            this.dgvList[1] = this.dgvBank2;
            this.dgvList[2] = this.dgvBank3;

            for (int idx = 0; idx < this.dgvList.Length; idx++)
            {
                // Each grid's Tag becomes its position plus one, so the grids carry 1, 2 and 3 as
                // their bank numbers.
                this.dgvList[idx].Tag = idx + 1;
            }

            this.oBankRadioButtonList[0] = this.rbtBank1;
            this.oBankRadioButtonList[1] = this.rbtBank2;
            this.oBankRadioButtonList[2] = this.rbtBank3;
        }

        #region HostAppFrom Function

        /// <summary>
        /// 起動時の処理
        /// </summary>
        /// <returns></returns>
        protected override ApplicationResult OnStartup()
        {
            try
            {
                // Marks the layout screen as active before any control is initialized; OnShutdown
                // clears the same flag.
                AppStatus.ActiveLayout = true;
                DataUtility.SetHostFormText(this);
                this.InitControl();
                
                // The first bank is selected last, after InitControl, so the form starts on bank
                // 1. Any exception in this block shows an error box and returns ERROR_RETRY
                // instead of the base result.
                this.rbtBank1.Checked = true;
            }
            catch (Exception ex)
            {
                McMessageBox.Error("Failed to initialization of Layout Form.",
                                    Properties.Resources.CAPTION_ERROR, ex);
                return ApplicationResult.ERROR_RETRY;
            }
            return base.OnStartup();
        }

        /// <summary>
        /// 終了前処理
        /// </summary>
        /// <returns></returns>
        protected override ApplicationResult OnPreShutdown()
        {
            try
            {
                this.CloseDialog();

                // Each of the three grids goes through CheckEditMode before the form closes.
                foreach (ExDataGridView dgv in this.dgvList)
                {
                    this.CheckEditMode(dgv);
                }
                // In stand-alone mode the layout is pushed through SendSettings on close, where
                // the console-mode checks and the progress dialog are skipped.
                if (Config.STAND_ALONE_MODE == Const.CONFIG_ON)
                {
                    this.SendSettings();
                }
            }
            catch (Exception ex)
            {
                McMessageBox.Error("Failed to close dialog.",
                    Properties.Resources.CAPTION_ERROR, ex);
                return ApplicationResult.ERROR_RETRY;
            }

            return base.OnPreShutdown();
        }

        /// <summary>
        /// 終了時の処理
        /// </summary>
        /// <returns></returns>
        protected override ApplicationResult OnShutdown()
        {
            try
            {
                // Clears the flag that OnStartup set.
                AppStatus.ActiveLayout = false;
            }
            catch (Exception ex)
            {
                McMessageBox.Error("Failed to close Layout form.",
                                     "Error", ex);
                return ApplicationResult.ERROR_RETRY;
            }
            return base.OnShutdown();
        }

        /// <summary>
        /// Static and needs no form instance. SendSettings runs it after the console-mode checks
        /// and just before the upload or the stand-alone OK, so the data prepared here is what gets
        /// sent.
        /// </summary>
        public static void PreUploadChannelLayout()
        {
            // ConsoleにバンクミュートON/OFF情報のメモリ移設
            DataUtility.SetBankMuteAllBank();
            // キーインソースにプロセスなしのチャネルが設定されていないかチェック
            DeleteFaderData.ClearDynamicsKeyIn();
            // モニタ・オーディオ・コンティニュアスビットをリセットする。
            DataUtility.SetOFFMoniAudioContBit();
            // remote_isolateから，remote_unisolateへの差分情報作成
            DataUtility.SetRemIso();
            // HA lock当たっていたら解除
            ChkHaLockSts();
            // ベイベースがONで削除ファーダが挿しているバンクの情報を設定
            DataUtility.CheckDeletedFaderInBayBaseMode();
            // チェンジ用にデータの保存
            DataUtility.ChangeDetectInfo();
        }

        /// <summary>
        /// 送信後の処理
        /// </summary>
        /// <returns></returns>
        protected override ApplicationResult SendSettings()
        {
            // Returns SUCCESS once the layout has been prepared and, outside stand-alone mode,
            // uploaded. Returns ERROR_RETRY when a mode check blocks it, when the upload is
            // aborted or when an exception occurs.
            try
            {
                // 編集中なら、全部編集状態を解除しておく。
                foreach (ExDataGridView dgv in this.dgvList)
                {
                    // EndEdit commits a cell that is still being typed into, so its value reaches
                    // the data before it is prepared and sent.
                    if (dgv.IsCurrentCellInEditMode)
                    {
                        dgv.EndEdit();
                    }
                }
                // The mode checks apply only when connected to a console; in stand-alone mode they
                // are skipped.
                if(Config.STAND_ALONE_MODE != Const.CONFIG_ON)
                {
                    // A nonzero bay swap type refuses the send with a warning.
                    if (TableData.MainStatus.ConsStatTbl.oConsInterMode.oBayswapModeInfo.byType != 0)
                    {
                        McMessageBox.Show(Properties.Resources.MSG_LAYOUT_OPE_BAYSWAP, Properties.Resources.CAPTION_WARNING,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return ApplicationResult.ERROR_RETRY;
                    }
                    // Spill mode value 1 blocks with the channel-spill message and value 2 with
                    // the fader-group-spill message; any other value passes.
                    if (TableData.MainStatus.ConsStatTbl.oConsInterMode.oSpillModeInfo.bySpillMade == 1)
                    {
                        McMessageBox.Show(Properties.Resources.MSG_LAYOUT_OPE_CHANNELSPILL, Properties.Resources.CAPTION_WARNING,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return ApplicationResult.ERROR_RETRY;
                    }
                    if (TableData.MainStatus.ConsStatTbl.oConsInterMode.oSpillModeInfo.bySpillMade == 2)
                    {
                        McMessageBox.Show(Properties.Resources.MSG_LAYOUT_OPE_FADERGROUPSPILL, Properties.Resources.CAPTION_WARNING,
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return ApplicationResult.ERROR_RETRY;
                    }
                }

                // ベイベースがONで削除ファーダが挿しているバンクの情報を設定
                PreUploadChannelLayout();

                DialogResult dialogResult;
                // Stand-alone mode has nothing to upload, so it is treated as if the dialog
                // returned OK.
                if (Config.STAND_ALONE_MODE == Const.CONFIG_ON)
                {
                    dialogResult = DialogResult.OK;
                }
                else
                {
                    using (dlgProgress dlgProgress = new dlgProgress())
                    {
                        // The progress dialog runs the console upload as its worker. Its stop
                        // button is hidden, so the upload cannot be interrupted from the dialog.
                        dlgProgress.SetThreadDelegate(ComFacade.GetInstance().UploadChannelLayout);
                        dlgProgress.ShowThreadStopBtn = false;
                        dialogResult = dlgProgress.ShowDlg();
                    }
                }
                Logger.GetInstance().Info("return dlgProgress.ShowDlg : " + dialogResult);
                // Only Abort counts as failure; any other dialog result ends in SUCCESS.
                if (dialogResult == System.Windows.Forms.DialogResult.Abort)
                {
                    return ApplicationResult.ERROR_RETRY;
                }
            }
            catch (Exception ex)
            {
                McMessageBox.Error("Failed to SendSettings@HostLayout",
                                    Properties.Resources.CAPTION_ERROR, ex);
                return ApplicationResult.ERROR_RETRY;
            }

            return ApplicationResult.SUCCESS;
        }

        /// <summary>
        /// Dispatches on the concrete args type. Send requests, one-step undo and display refreshes
        /// each return early. Every other command goes through SetSource and a reload of the
        /// current bank. Any exception becomes an error box and ERROR_RETRY.
        /// </summary>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try
            {
                SendSettingsArgs arg = args as SendSettingsArgs;
                if (arg != null)
                {
                    // Passes SendSettings' own result back, so the caller sees a blocked or
                    // aborted upload.
                    return this.SendSettings();
                }
                else if (args is OneStepUndoArgs)
                {
                    foreach (ExDataGridView dgv in this.dgvList)
                    {
                        this.CheckEditMode(dgv);
                    }
                    return ApplicationResult.SUCCESS;
                }
                else if (args is RefleshDispArgs)
                {
                    // pbIsSwitch is raised only for the duration of the reload. The whole current
                    // bank is reloaded, with layer and fader passed as 0.
                    this.pbIsSwitch = true;
                    this.LoadDgvData(true, this.GetCurrentBankNo(), 0, 0);
                    // The refresh is forwarded to the navigation app only if the console has it
                    // registered.
                    if (this.Console.Exist(enInvokeId.StartNavigation))
                    {
                        this.Console.SendApplicationCommand(enInvokeId.StartNavigation, args);
                    }
                    DataUtility.SetHostFormText(this);
                    this.pbIsSwitch = false;

                    return ApplicationResult.SUCCESS;
                }

                // SetSource returns at once unless args is a MultiSrcNoSelectArgs, so other
                // commands only reload the grid below.
                this.SetSource(args);
                this.pbIsSwitch = true;
                this.LoadDgvData(true, this.GetCurrentBankNo(), 0, 0);
                this.pbIsSwitch = false;

                // A background-colour refresh only recolours the two split panels and the centre
                // panel, using the editing colour when IsEditingFlg is set. It neither sends
                // settings nor refreshes the status.
                RefleshDispBackColorArgs backArgs = args as RefleshDispBackColorArgs;
                if (backArgs != null)
                {
                    var color = backArgs.IsEditingFlg ? Const.DISPLAY_EDITBACK_COLOR: Const.DISPLAY_NORMALBACK_COLOR;
                    this.splitContainer1.Panel1.BackColor = color;
                    this.splitContainer1.Panel2.BackColor = color;
                    this.pnlBaseFormCenter.BackColor = color;
                }
                else
                {
                    // In stand-alone mode every other command is sent straight away, and the local
                    // router program data and status tables are then updated from TableData.
                    if (Config.STAND_ALONE_MODE == Const.CONFIG_ON)
                    {
                        this.SendSettings();

                        // ローカルVWSデータの更新
                        TableData.CopyToRouterPrgData();
                        TableData.CopyToRouterStatTbls();
                    }
                    // ステータスのリフレッシュ
                    AppStatus.RefreshMainStatus();
                }
                return ApplicationResult.SUCCESS;
            }
            catch (Exception ex)
            {
                McMessageBox.Error("Failed of process at receiving command.@frmLayout",
                                    Properties.Resources.CAPTION_ERROR, ex);
                return ApplicationResult.ERROR_RETRY;
            }
        }

        #endregion

        /// <summary>
        /// ソースの割り当て
        /// </summary>
        /// <param name="args">受信テンポラリデータ</param>
        private void SetSource(SendCommandArgs args)
        {
            // Assigns several received sources to consecutive cells, starting at the cell from
            // GetHeadBtnCellPos and moving right after each one. It stops at the first source that
            // fails and at the first position where MoveRightCellPos reports no next cell.
            ExDataGridView dgvCurrentView = this.GetCurrentDataGridView();
            MultiSrcNoSelectArgs arg = args as MultiSrcNoSelectArgs;
            if (arg == null)
            {
                return;
            }
            List<DataGridViewCell> selectedCellList = new List<DataGridViewCell>();
            foreach (DataGridViewCell cellSelected in dgvCurrentView.SelectedCells)
            {
                selectedCellList.Add(cellSelected);
            }
            stDataGridCell currentCell = this.GetHeadBtnCellPos(dgvCurrentView);
            for (int rcvCnt = 0; rcvCnt < arg.Names.Length; rcvCnt++)
            {
                bool isSuccess = false;
                // Only input, bus and group sources are handled; any other type leaves isSuccess
                // false and ends the loop.
                switch ((FADER_TYPE)arg.Category3All[rcvCnt].byType)
                {
                    case FADER_TYPE.FADER_INPUT:
                        isSuccess = this.SetInputSource(currentCell, arg.Names[rcvCnt], arg.Category3All[rcvCnt]);
                        break;
                    case FADER_TYPE.FADER_BUS:
                    case FADER_TYPE.FADER_GROUP:
                        isSuccess = this.SetBusFncSource(currentCell, arg.Names[rcvCnt], arg.Category3All[rcvCnt]);
                        break;
                    default:
                        break;
                }
                // Sources already placed stay assigned when a later one fails.
                if (!isSuccess)
                {
                    return;
                }
                if (!this.MoveRightCellPos(ref currentCell))
                {
                    // The warning appears only if sources remain unplaced. For example, with 4
                    // names, running out of cells after the 4th (rcvCnt 3) gives 3 + 1 < 4, which
                    // is false, so no message is shown.
                    if (rcvCnt + 1 < arg.Names.Length)
                    {
                        McMessageBox.Show(Properties.Resources.MSG_ERR_MLT_INPUT_MTRX_SET, Properties.Resources.CAPTION_WARNING,
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
                }
                // The grid's current cell follows the next target only while that position lies
                // inside the grid; ResetOperationFromInfo(true) runs before the selection changes.
                if (currentCell.iRow < dgvCurrentView.RowCount && currentCell.iCol < dgvCurrentView.ColumnCount)
                {
                    this.ResetOperationFromInfo(true);
                    dgvCurrentView.ClearSelection();
                    dgvCurrentView.CurrentCell = dgvCurrentView[currentCell.iCol, currentCell.iRow];
                }
            }
        }

        /// <summary>
        /// 現在指定されているセルにINPUTソースを割当てる。
        /// </summary>
        /// <param name="oSetCellPos">割当て先セル</param>
        /// <param name="strSrcName">割当てるソースの名称</param>
        /// <param name="oRcvSrc">割当てるソースの情報</param>
        private bool SetInputSource(stDataGridCell oSetCellPos, string strSrcName, Category3Tag oRcvSrc)
        {
            // Rows map to layers and columns to fader channels, and the bank comes from the
            // visible grid. iTarClmMngIdx is a 1-based C0 fader management index, with 0 meaning
            // the cell holds no fader.
            int iBankNo = this.GetCurrentBankNo();
            int iLayer = GetLayer(oSetCellPos.iRow);
            int iFader = GetFaderCh(oSetCellPos.iCol);
            // These defaults hold when the cell is empty or holds a non-input fader. byFormat
            // stays 0 for source types 4 and up, which skip the format lookup below.
            NT110AssignFaderTag oCurSetFader = new NT110AssignFaderTag();
            byte byCurSetProgramType = 0;
            byte byFormat = 0;

            // 指定されたセルにファーダーが制作済みか確認しておく。
            Category2Tag oInSrc = new Category2Tag();
            // byDetails1 and byDetails2 of the received tag become the source type and details.
            Category2Tag.CopyCategory2Tag(ref oInSrc, oRcvSrc.byDetails1, oRcvSrc.byDetails2);
            int iTarClmMngIdx = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);
            Category2Tag oSetSrc = new Category2Tag();

            // 入力許可されているチャンネル情報を格納する。
            GetIoChUseStatus();

            // 引数データのチェック
            if (oInSrc.byType == 0 || oInSrc.byDetails == 0)
            {
                // A zero type or zero details is rejected before any table is indexed, since both
                // are used below as 1-based indexes.
                return false;
            }
            // 引数のソースが決まったので、そのフォーマットを把握しておく。
            if (oInSrc.byType < 4)
            {
                // Types 1 to 3 index SystemConst.InputSource by type and details, each minus one.
                // An entry whose ResourceID is still the default counts as no usable source.
                InputSourceTag oInputSource = SystemConst.InputSource[oInSrc.byType - 1, oInSrc.byDetails - 1];
                if (oInputSource.ResourceID == default(RESOURCE_ID))
                {
                    return false;
                }
                byFormat = (byte)oInputSource.enFormatID;
            }
            // 削除予定のファーダー
            if (iTarClmMngIdx != 0)
            {
                // Reads the fader currently in the cell. Only an input fader supplies its format
                // and source; a bus or group fader leaves byCurSetProgramType at 0.
                oCurSetFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iTarClmMngIdx - 1].oAssignFader;
                if ((FADER_TYPE)oCurSetFader.byType == FADER_TYPE.FADER_INPUT)
                {
                    NT110InputPathMngTag oInfoClm
                        = (NT110InputPathMngTag)DataUtility.GetFaderData(oCurSetFader);

                    byCurSetProgramType = DataUtility.GetFormatIDSetIntSrc(oInfoClm.oInputSrcNo);
                    Category2Tag.CopyCategory2Tag(ref oSetSrc, oInfoClm.oInputSrcNo.byType, oInfoClm.oInputSrcNo.byDetails);
                }
            }

            // DSP確認
            if (false == DataUtility.ChkLackDSP((int)byFormat, (int)byCurSetProgramType))
            {
                // ChkLackDSP weighs the format needed against the format held by the current
                // fader. A false result stops with the lack-of-DSP message before anything is
                // changed.
                Utiles.ShowInputErrMsgBox(Properties.Resources.MSG_LACK_DSP);
                return false;
            }

            // Programを返す
            TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oInputMatrixUser[oInSrc.byType - 1, oInSrc.byDetails - 1].GetProgramName();

            // DELSP処理を行わず、フォーマットIDが一致するファーダーならそのまま設定する。
            if ((iTarClmMngIdx != 0) 
                && (oCurSetFader.byType == (byte)FADER_TYPE.FADER_INPUT) 
                    && (byCurSetProgramType == byFormat))
            {
                // When the cell already holds an input fader of the same format, the fader and its
                // DSP are kept. Only the source type and details are rewritten in its C-1 entry,
                // addressed by the 1-based byEntryNo.
                TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[oCurSetFader.byEntryNo - 1].
                        oInputSrcNo.byType = oInSrc.byType;
                TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[oCurSetFader.byEntryNo - 1].
                        oInputSrcNo.byDetails = oInSrc.byDetails;
                List<int> iRelateIndexList = new List<int>();
                for (int index = 1; index < 129; index++)
                {
                    NT110FaderMngTag oFaderMng = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[index - 1];
                    if (oFaderMng.oAssignFader.byType == (byte)FADER_TYPE.FADER_INPUT
                        && oFaderMng.oAssignFader.byEntryNo == oCurSetFader.byEntryNo
                        && !iRelateIndexList.Contains(index))
                    {
                        iRelateIndexList.Add(index);
                    }
                }
            }
            // DSPの再割当てが必要な場合はここの処理になる。
            else
            {
                // コンソールモードとフォーマットIDが違っていたらエラー
                byte byConsoleMode = (byte)DataUtility.GetConsoleMode();
                // The console mode is converted to a format ID so it can be compared with
                // byFormat. A source wider than the console mode allows is refused with an error
                // naming the source.
                byConsoleMode = this.ConvConsoleModeToFormatId(byConsoleMode);
                // コンソールモード（２）よりフォーマットが大きい場合はＤＳＰ割当受付せず
                if (byConsoleMode < byFormat)
                {
                    McMessageBox.Show(String.Format(Properties.Resources.MSG_ERR_CONSOLE_INPUTSOURCE, strSrcName),
                                      Properties.Resources.CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                // DSPを確保しておく。
                int iAssignHostDSP = 0;
                // DSP is reserved before the old fader is deleted, so a failed reservation leaves
                // the cell unchanged. MakeFader then receives bank and fader 0-based and the layer
                // unchanged.
                if (!AssignDSPInputFader.AssignDSP(byFormat, ref iAssignHostDSP))
                {
                    Utiles.ShowInputErrMsgBox(Properties.Resources.MSG_LACK_DSP);
                    return false;
                }

                // 割り当てがあったら削除しておく。
                this.DeleteFader(iBankNo, iLayer, iFader);

                // ファーダー作成
                bool isMake = MakeInputFader.MakeFader(iBankNo - 1, iLayer, iFader - 1, oInSrc, iAssignHostDSP);
                // ファーダー制作
                if (isMake)
                {
                    // 制作されたかチェック
                    GetFaderEntryIndex(iBankNo, iLayer, iFader);

                    // ファーダ制作後処理
                    MakeInputFader.MakeFaderAfterDspAssign(iAssignHostDSP);

                    // 変わっていたらおかしい。
                    iTarClmMngIdx = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);
                    // After building, the management index is read again; 0 means no fader landed
                    // in the cell, and the attempt counts as failed.
                    if (iTarClmMngIdx == 0)
                    {
                        isMake = false;
                    }
                }
                if (!isMake)
                {
                        // Returning false here makes SetSource stop placing any further sources.
                        poLogger.Error(string.Format(
                            FORMAT_LOG_FAILE_SET, (FADER_TYPE)oCurSetFader.byType + " Source", (FADER_LAYER)iLayer, iFader));
                        return false;
                }
            }

            // スイッチ対象でない場合、スキップ処理のためスイッチチェックを行う。（設定したら返しておく）
            this.pbIsSwitch = true;
            // Reloads just this one cell rather than the whole bank, with pbIsSwitch raised only
            // for the call.
            this.LoadDgvData(false, iBankNo, iLayer, iFader);
            this.pbIsSwitch = false;

            poLogger.Info(string.Format(FORMAT_LOG_SET, "InputSource " + strSrcName, (FADER_LAYER)iLayer, iFader));
            return true;
        }

        /// <summary>
        /// 現在指定されているセルにBUS/FUNCソースを割当てる。
        /// </summary>
        /// <param name="oSetCellPos">割当て先セル</param>
        /// <param name="strSrcName">割当てるソースの名称</param>
        /// <param name="oRcvSrc">割当てるソースの情報</param>
        private bool SetBusFncSource(stDataGridCell oSetCellPos, string strSrcName, Category3Tag oRcvSrc)
        {
            // Unlike SetInputSource, this deletes any fader already in the cell first, whatever
            // its type, and makes no DSP or format check.
            string strLogFormat = "Set Bus Source {0} (Bank {1}, Layer {2}, FaderCh {3})";
            int iBankNo = this.GetCurrentBankNo();
            int iLayer = GetLayer(oSetCellPos.iRow);
            int iFader = GetFaderCh(oSetCellPos.iCol);
            int iTarClmMngIdx = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);
            if ((iTarClmMngIdx != 0))
            {
                NT110AssignFaderTag oCurSetFader = new NT110AssignFaderTag();
                oCurSetFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iTarClmMngIdx - 1].oAssignFader;
                this.DeleteFader(iBankNo, iLayer, iFader);
            }

            bool isMake = false;
            Category2Tag oSrc;
            // Bus sources take their category from byDetails1/byDetails2, while group sources take
            // theirs from byType/byDetails1. MakeFader receives bank and fader 0-based and the
            // layer unchanged.
            switch ((FADER_TYPE)oRcvSrc.byType)
            {
                case FADER_TYPE.FADER_BUS:
                    oSrc = new Category2Tag();
                    Category2Tag.CopyCategory2Tag(ref oSrc, oRcvSrc.byDetails1, oRcvSrc.byDetails2);
                    isMake = MakeBusFader.MakeFader(iBankNo - 1, iLayer, iFader - 1, oSrc);

                    if (isMake)
                    {
                        short shHostOut = oRcvSrc.byDetails2;
                        NT110OutputDspTag oInitialDsp
                                = DataUtility.GetOutDspTag(oRcvSrc.byDetails1, shHostOut);
                        string strBusName = oInitialDsp.GetBusName();

                        // As with input faders, a management index of 0 after building means the
                        // fader was not created.
                        iTarClmMngIdx = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);
                        if (iTarClmMngIdx == 0)
                        {
                            isMake = false;
                        }
                    }
                    break;
                case FADER_TYPE.FADER_GROUP:
                    Category2Tag oFSrc = new Category2Tag();
                    Category2Tag.CopyCategory2Tag(ref oFSrc, oRcvSrc.byType, oRcvSrc.byDetails1);
                    isMake = MakeGroupFader.MakeFader(iBankNo - 1, iLayer, iFader - 1, oFSrc);
                    break;
                default:
                    break;
            }
            // ファーダー制作に失敗したらエラーと見做す。
            if (!isMake)
            {
                // The old fader was already deleted above, so a failed build leaves the cell
                // empty.
                poLogger.Error(string.Format(FORMAT_LOG_FAILE_SET, (FADER_TYPE)oRcvSrc.byType + " Source", (FADER_LAYER)iLayer, iFader));
                return false;
            }

            // スイッチ対象でない場合、スキップ処理のためスイッチチェックを行う。（設定したら返しておく）
            this.pbIsSwitch = true;
            this.LoadDgvData(false, iBankNo, iLayer, iFader);
            this.pbIsSwitch = false;

            // Unlike the input-source log line, this one includes the bank number.
            poLogger.Info(string.Format(strLogFormat, strSrcName, iBankNo, (FADER_LAYER)iLayer, iFader));
            return true;
        }

        /// <summary>
        /// ファーダを削除
        /// </summary>
        /// <param name="iBankNo"></param>
        /// <param name="iLayer"></param>
        /// <param name="iFader"></param>
        private void DeleteFader(int iBankNo, int iLayer, int iFader)
        {
            // Removes whatever fader occupies the cell by dispatching on its type to the matching
            // delete routine, with 0-based bank and fader numbers. An empty cell (FADER_NULL) or
            // an unlisted type does nothing. Each delete runs with logging suppressed, and the
            // finally block re-enables logging even if the delete throws.
            FADER_TYPE enFaderType = this.GetFaderType(iBankNo, iLayer, iFader);
            poLogger.Debug("Fader削除バッチ実行 : " + enFaderType);
            if (enFaderType != FADER_TYPE.FADER_NULL)
            {
                poLogger.Info(string.Format("Delete Fader : BANK {0} {1} FADER {2}", iBankNo, (FADER_LAYER)iLayer, iFader));
            }
            switch (enFaderType)
            {
                case FADER_TYPE.FADER_NULL:
                default:
                    break;
                case FADER_TYPE.FADER_INPUT:
                    NT110InputPathMngTag oInTmpInPath = new NT110InputPathMngTag();
                    // The input path, its C-1 entry index and its C0 index are captured before
                    // DeleteInputFader runs, so InitInputChannel afterwards works from the fader
                    // as it was. Copying into a fresh tag keeps this snapshot apart from the table
                    // entry.
                    oInTmpInPath.Copy(GetFaderData(iBankNo, iLayer, iFader) as NT110InputPathMngTag);

                    int iInEntryIndex
                         = GetFaderEntryIndex(iBankNo, iLayer, iFader);

                    byte byInFormatId
                         = DataUtility.GetFormatIDSetIntSrc(oInTmpInPath.oInputSrcNo);

                    int iInClmMngIndex = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);

                    // 入力許可されているチャンネル情報を格納する。
                    GetIoChUseStatus();
                    Category2Tag oInTmpIoSrc = oInTmpInPath.oInputSrcNo.Clone();
                    Category2Tag oInTmpDsp = oInTmpInPath.oDspProcNo.Clone();
                    try
                    {
                        // StartProhibition sits inside the try, so the EndProhibition in finally
                        // always pairs with it.
                        Logger.StartProhibition();
                        // ログ禁止
                        DeleteInputFader.DeleteFader(iBankNo - 1, iLayer, iFader - 1);
                    }
                    finally
                    {
                        // ログを有効にする
                        Logger.EndProhibition();
                    }

                    // Resets or restores the input channel tables from the snapshot taken before
                    // the delete.
                    InitInputChannel(iInClmMngIndex, iInEntryIndex, oInTmpInPath);
                    break;
                case FADER_TYPE.FADER_BUS:
                    try
                    {
                        // ログ禁止
                        Logger.StartProhibition();
                        DeleteBusFader.DeleteFader(iBankNo - 1, iLayer, iFader - 1);
                    }
                    finally
                    {
                        // ログを有効にする
                        Logger.EndProhibition();
                    }
                    break;
                case FADER_TYPE.FADER_GROUP:
                    try
                    {
                        // ログ禁止
                        Logger.StartProhibition();
                        DeleteGroupFader.DeleteFader(iBankNo - 1, iLayer, iFader - 1);
                    }
                    finally
                    {
                        // ログを有効にする
                        Logger.EndProhibition();
                    }
                    break;
                case FADER_TYPE.FADER_DAWTIE:
                    try
                    {
                        // ログ禁止
                        Logger.StartProhibition();
                        DeleteDawRemoteFader.DeleteFader(iBankNo - 1, iLayer, iFader - 1);
                    }
                    finally
                    {
                        // ログを有効にする
                        Logger.EndProhibition();
                    }
                    break;
            }
        }

        /// <summary>
        /// インプットチャンネルの初期化を行う。
        /// </summary>
        /// <param name="iC0Index">チャンネルマネジメント上のインデックス</param>
        /// <param name="iC1Index">インプットパスマネジメント上のインデックス</param>
        /// <param name="oInput">インプットパスマネジメント上の情報</param>
        public static void InitInputChannel(int iC0Index, int iC1Index, NT110InputPathMngTag oInput)
        {
            // When IsLinkChannel reports no link for the C0 and C-1 indexes, the channel's D-2 DSP
            // control entries and its C-1 entry are reset. Otherwise the C-1 entry is restored
            // from oInput.
            if (!DataUtility.IsLinkChannel(iC0Index, iC1Index))
            {
                // D-2テーブルの初期化
                int iDspTableIndex = DataUtility.GetDspMngTblIndex(oInput.oDspProcNo);
                byte byFormat = DataUtility.GetFormatIDSetIntSrc(oInput.oInputSrcNo);
                // A DSP table index of 0 means there is no D-2 table to reset.
                if (0 < iDspTableIndex)
                {
                    byte[] byDspCtlData = TableData.Setup.DefParamSysTbl.oDspSetupMngTbl.oDspCtl[0].byAudioControl.ToArray();
                    // Resets byFormat consecutive D-2 entries starting at the 0-based position
                    // byDetails - 1. For example, byDetails 3 with format 2 resets entries 2 and
                    // 3. Each entry gets its own clone of the default audio-control bytes from
                    // oDspCtl[0], and each reset position is recorded with SetDelFaderList.
                    for (int i = 0; i < byFormat; i++)
                    {
                        TableData.MainProgramData.Scene.DspMngTbls[iDspTableIndex - 1].poDspCtlData[oInput.oDspProcNo.byDetails - 1 + i].byAudioControl.SetArray((byte[])byDspCtlData.Clone());
                        DataUtility.SetDelFaderList(enTableCode.CHMngPri, iDspTableIndex - 1, oInput.oDspProcNo.byDetails - 1 + i);
                        Logger.GetInstance().Info(string.Format("Initialize D-2 Table. Table Index is {0}, Data Index is {1}.", iDspTableIndex, oInput.oDspProcNo.byDetails + i));
                    }
                }

                // C-1テーブルの初期化
                /* RH850 CA方式化対応追加 Start */
                try
                {
                    Logger.StartProhibition();
                    // The DSP process number is saved before the C-1 entry is replaced by its
                    // default, then written back. The entry is cleared but keeps its DSP
                    // assignment, and the reset is recorded in the delete list with subindex 0.
                    Category2Tag oInputDspNo = TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[iC1Index - 1].oDspProcNo.Clone();
                    TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[iC1Index - 1] = NT110InputPathMngTag.GetDefault();
                    TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[iC1Index - 1].oDspProcNo = oInputDspNo;
                    DataUtility.SetDelFaderList(enTableCode.InChMngPri, iC1Index - 1, 0);
                }
                finally
                {
                    // ログを有効にする
                    Logger.EndProhibition();
                }
                /* RH850 CA方式化対応追加 End */
                Logger.GetInstance().Info(string.Format("Initialize C-1 Table. Target Input Channel Index is {0}.", iC1Index));
            }
            else
            {
                // C-1テーブルの復元
                TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[iC1Index - 1].Copy(oInput);
                Logger.GetInstance().Info("Restore C-1 Table. Target Input Channel Index is " + iC1Index);
            }
        }

        /// <summary>
        /// インプットチャンネルの初期化を行う。
        /// </summary>
        /// <param name="iFaderEntryIndex">インプットパスマネジメント上のインデックス</param>
        /// <param name="oDsp">DSPの情報</param>
        /// <param name="byFormat">フォーマット</param>
        private void InitInputChannel(int iFaderEntryIndex, Category2Tag oDsp, byte byFormat)
        {
            // 指定しようとしているＤＳＰ、Ｉ／Ｏが使用されていないことの確認
            if (ChkNoUseDSPOtherFader(oDsp, iFaderEntryIndex, byFormat))
            {
                // D-2テーブルの初期化
                int iDspTableIndex = DataUtility.GetDspMngTblIndex(oDsp);

                // Performs the same D-2 and C-1 reset as the static overload, but only if
                // ChkNoUseDSPOtherFader finds no other C-1 entry overlapping this DSP range. Here
                // the C-1 entry is replaced wholesale without keeping its DSP number, and nothing
                // is recorded in the delete list.
                if (0 < iDspTableIndex)
                {
                    byte[] byDspCtlData = TableData.Setup.DefParamSysTbl.oDspSetupMngTbl.oDspCtl[0].byAudioControl.ToArray();
                    for (int i = 0; i < byFormat; i++)
                    {
                        TableData.MainProgramData.Scene.DspMngTbls[iDspTableIndex - 1].poDspCtlData[oDsp.byDetails - 1 + i].byAudioControl.SetArray((byte[])byDspCtlData.Clone());
                        Logger.GetInstance().Info(string.Format("Initialize D-2 Table. Table Index is {0}, Data Index is {1}.", iDspTableIndex, oDsp.byDetails + i));
                    }
                }

                // C-1テーブルの初期化
                try
                {
                    Logger.StartProhibition();
                    TableData.MainProgramData.Scene.InPathMngTbl.oInputPathMng[iFaderEntryIndex - 1] = InputPathMngTag.GetDefault();
                }
                finally
                {
                    // ログを有効にする
                    Logger.EndProhibition();
                }
                Logger.GetInstance().Info(string.Format("Initialize C-1 Table. Target Input Channel Index is {0}.", iFaderEntryIndex));
            }
        }

        /// <summary>
        /// 同じインプットポイントを使用するインプットチャネルが
        /// 存在するかを確認します。
        /// </summary>
        /// <param name="oDspNo">DSP設定情報</param>
        /// <param name="iC1Index">対象となるインプットチャネルのC-1エントリ</param>
        /// <param name="byFormat">フォーマット</param>
        /// <returns>ある場合false</returns>
        private bool ChkNoUseDSPOtherFader(Category2Tag oDspNo, int iC1Index, byte byFormat)
        {
            // Scans C-1 entries 1 to 1024, skipping iC1Index itself, and returns false at the
            // first entry whose DSP range overlaps; true means no other input channel uses the
            // range.
            bool ret = true;
            for (int i = 1; i <= 1024; i++)
            {
                if (iC1Index != i)
                {
                    if (this.ChkDspUseInputSrc(oDspNo, i, byFormat))
                    {
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定されたC-1テーブルインデックスのDSP設定が
        /// 指定したDSP設定を使用しているか
        /// </summary>
        /// <param name="oDspNo">DSP設定情報</param>
        /// <param name="iTargetInputPathIndex">ターゲットのC-1の
        /// テーブルインデックス(1スタート)</param>
        /// <param name="byFormat">フォーマット</param>
        /// <returns>真＝衝突あり</returns>
        private bool ChkDspUseInputSrc(Category2Tag oDspNo, int iTargetInputPathIndex, byte byFormat)
        {
            // The target's DSP range starts at its byDetails and is as wide as the format ID of
            // its input source.
            Category2Tag targetInPath = TableData.MainProgramData.Scene.InPathMngTbl.oInputPathMng[iTargetInputPathIndex - 1].oDspProcNo;
            // Ranges of different DSP types never collide. For example, a target at 5 with width 2
            // covers 5-6. A candidate at 6 with width 2 meets the first test (5 <= 6 < 7). One at
            // 4 with width 2 meets the second (5 < 6 and 6 <= 7). One at 3 with width 2 fails both
            // and is free.
            byte targetFormat = DataUtility.GetFormatIDSetIntSrc(TableData.MainProgramData.Scene.InPathMngTbl.oInputPathMng[iTargetInputPathIndex - 1].oInputSrcNo);

            // DSP種別が同じか確認
            if (oDspNo.byType == targetInPath.byType)
            {
                // IN側が18chで、20chを使っていてかぶっていないかのチェック
                if ((targetInPath.byDetails <= oDspNo.byDetails 
                    && oDspNo.byDetails < targetInPath.byDetails + targetFormat)
                 || ((targetInPath.byDetails < oDspNo.byDetails + byFormat)
                    && (oDspNo.byDetails + byFormat <= targetInPath.byDetails + targetFormat)))
                {
                    // 使用されている
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 指定したバス種別のDSP設定が
        /// 指定したDSP設定を使用しているか
        /// </summary>
        /// <param name="oDspNo">DSP設定情報</param>
        /// <param name="byFormat">フォーマット</param>
        /// <param name="oBusType">バス種別</param>
        /// <param name="oOutputDsp">バスのDSP情報</param>
        /// <returns>真＝衝突あり</returns>
        private bool ChkDspUseBus(Category2Tag oDspNo, byte byFormat, BusDspID oBusType, OutputDspTag[] oOutputDsp)
        {

            // Applies the same overlap test as ChkDspUseInputSrc to each resource of the bus type
            // and returns true at the first collision. oOutputDsp is indexed 0-based, while
            // GetBusFormat takes the 1-based bus number.
            for (int i = 0, iMax = DataUtility.GetBusResourceCount(oBusType), iFormat; i < iMax; i++)
            {
                Category2Tag targetBusDsp = oOutputDsp[i].oDspProcNo;
                iFormat = DataUtility.GetBusFormat(oBusType, i + 1);

                // DSP種別が同じか確認
                if (oDspNo.byType == targetBusDsp.byType)
                {
                    // IN側が18chで、20chを使っていてかぶっていないかのチェック
                    if ((targetBusDsp.byDetails <= oDspNo.byDetails
                        && oDspNo.byDetails < targetBusDsp.byDetails + iFormat)
                     || ((targetBusDsp.byDetails < oDspNo.byDetails + byFormat)
                        && (oDspNo.byDetails + byFormat <= targetBusDsp.byDetails + iFormat)))
                    {
                        // 使用されている
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Input側のデータを初期化する。
        /// </summary>
        private static bool InitD3Table(Category2Tag oInputSrc, byte byFormat, int[,] iIoUsedStatus)
        {
            // InputSrcConsTblデータからD-3テーブルに割当てられているチャンネルを取得する。
            SrcDataTag oInputSrcConsTblRec
                        = TableData.Setup.SrcConsTbl.oInputSrcGrp[oInputSrc.byType - 1, oInputSrc.byDetails - 1].oResourceId;
            // Only sources backed by an IO channel touch the D-3 tables; any other resource type
            // returns true with no change.
            if (oInputSrcConsTblRec.byResourceType != (byte)EnumInputSourceType.IO_CH)
            {
                return true;
            }

            // データを格納する
            int iIoNo = oInputSrcConsTblRec.stResourceData.oIoCh.byIoNo;
            for (int i = 0; i < byFormat; i++)
            {
                // 制作されているデータの場合のみ初期化処理を行う。
                // ※違うフォーマットのInput側が挿されていてもケアする
                // 　こちらのInput側ファーダーで初期化するのはMLT側のInputは
                // 　IO_NOで初期化されるため、Stereo_LのCHで割り当てられているが
                // 　LとRのパターンが存在する。
                int iCh = oInputSrcConsTblRec.stResourceData.oIoCh.shChNo + i;
                // iIoUsedStatus holds a use count per IO and channel and is decremented in the
                // caller's array. The channel's D-3 data is reset and recorded for deletion only
                // when its count reaches 0. For example, a count of 2 becomes 1 and the channel is
                // kept, while a count of 1 becomes 0 and the channel is reset.
                if (0 == --iIoUsedStatus[iIoNo - 1, iCh - 1])
                {
                    TableData.MainProgramData.Scene.IoMngTbls[iIoNo - 1].poIoCtlData[iCh - 1] = IoCtlDataTag.GetDefault();
                    /* RH850 CA方式化対応追加 Start */
                    DataUtility.SetDelFaderList(enTableCode.IOMngPri, iIoNo - 1, iCh - 1);
                    /* RH850 CA方式化対応追加 End */
                    Logger.GetInstance().Info(string.Format("Initialize D-3 Table. Target IO CH is {0}/{1}(No/Ch)", iIoNo, iCh));
                }
            }
            return true;
        }

    }
}
