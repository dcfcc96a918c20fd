/*
 * Main host form for editing the fader layout through three grids (layer A, layer B and an
 * all-layer view), with startup and shutdown hooks, sending the layout to the console, and a
 * command receiver for other windows. OnProcessCommand first dispatches on the argument type
 * (send, undo, library reload, edit-mode colour, redraw). Any other command is treated as a matrix
 * edit: the row of the selected cell picks the edit, and the leftmost selected column is where
 * placement starts. Edits change TableData.MainProgramData.Scene tables directly. The edits share
 * piCurrentBankNo (1-based), poLayerType and the pbIsSwitch flag, which is raised around every
 * grid reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using MixingConsole.FrameWork;
using MixingConsole.Data;
using MixingConsole.Common;
using MixingConsole.Controls;
using MixingConsole.HostApp.Layout;
using MixingConsole.Common.Properties;
using MixingConsole.HostApp.Common;
using MixingConsole.HostApp.FaderLayout;
using MixingConsole.Communicate;
using System.Drawing;
using MixingConsole.SetupApp;

namespace MixingConsole.HostApp.Main
{
    /// <summary>
    ///  全体メインフォームクラスです。
    /// </summary>
    public partial class frmMain : HostAppForm
    {
        #region ログ
        /// <summary>
        /// ロガークラス
        /// </summary>
        private Logger poLogger = Logger.GetInstance();
        #endregion

        #region private変数
        private DisplaySubwindowParameter dispParam = new DisplaySubwindowParameter();
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmMain()
        {
            // The designer controls must exist before anything else touches the form; maximizing
            // afterwards makes the main form open full screen.
            InitializeComponent();

            //画面サイズの調整
            this.WindowState = FormWindowState.Maximized;
        }

        /// <summary>起動(オーバーライド)
        /// <returns></returns>
        /// </summary>
        protected override ApplicationResult OnStartup()
        {
            // Starts as Success and is replaced by the base class result, which is reached only
            // when local initialization did not throw.
            ApplicationResult result = ApplicationResult.Success;
            try
            {
                // The active flag and the window title are set before the controls are built;
                // OnShutdown clears the same flag.
                AppStatus.ActiveMain = true;
                DataUtility.SetHostFormText(this);

                // The bank default below runs only after InitControl returns, so the bank radio
                // and field are set on fully built controls.
                InitControl();

                //特に設定がないときはBank1
                rbtBank1.Checked = true;
                // Bank numbers are 1-based throughout this form (DelInputFaderMissAssign loops
                // banks 1..4), so the field matches the checked Bank1 radio button.
                this.piCurrentBankNo = 1;
            }
            catch (Exception e)
            {
                // Any exception during startup ends with ErrorEternal, and base.OnStartup is then
                // skipped.
                McMessageBox.Error("Failed to initialization of Main Form.", Resources.CAPTION_ERROR, e);
                return ApplicationResult.ErrorEternal;
            }


            //成功
            result = base.OnStartup();
            // Reached only on success, so the base class startup runs after this form's own setup.
            return result;
        }

        /// <summary>
        /// メインフォームの終了時処理
        /// </summary>
        /// <returns></returns>
        protected override ApplicationResult OnPreShutdown()
        {
            // Shutdown order matters: open dialogs are closed first, then each grid passes through
            // CheckEditMode, and only then is the stand-alone send made, so the send sees the
            // grids' final state.
            try
            {
                //ダイアログが有る場合は終了します。
                CloseDialog();

                // All three grids are checked because edits can be pending in any of them,
                // whichever layer is currently shown.
                CheckEditMode(dgvLayerA);
                CheckEditMode(dgvLayerB);
                CheckEditMode(dgvAll);

                // In stand-alone mode the tables are pushed at shutdown; the return value of
                // SendSettings is ignored, so a failed send does not block shutdown.
                if (Config.STAND_ALONE_MODE == Const.CONFIG_ON)
                {
                    this.SendSettings();
                }
            }
            catch (Exception e)
            {
                // Only an exception stops shutdown, returning ErrorEternal without calling the
                // base pre-shutdown.
                McMessageBox.Error("Failed to close dialog.", Resources.CAPTION_ERROR, e);
                return ApplicationResult.ErrorEternal;
            }

            // The base pre-shutdown runs only when the local steps did not throw.
            return base.OnPreShutdown();
        }

        /// <summary>
        ///終了処理(オーバーライド)
        /// <returns>終了結果</returns>
        /// </summary>
        protected override ApplicationResult OnShutdown()
        {
            ApplicationResult result = ApplicationResult.Success;

            try
            {
                // Mirrors OnStartup by clearing the flag that marks the main form as active.
                AppStatus.ActiveMain = false;
            }
            catch (Exception e)
            {
                McMessageBox.Error("Failed to close Main form.", "Error", e);
                return ApplicationResult.ErrorEternal;
            }


            //成功
            result = base.OnShutdown();
            return result;
        }

        #region 送信(コンソールに反映)

        /// <summary>
        /// SST送信
        /// </summary>
        /// <returns>送信結果</returns>
        protected override ApplicationResult SendSettings()
        {
            // Prepares the tables, then uploads the channel layout unless in stand-alone mode; the
            // return value tells callers whether the send failed.
            try
            {
                //設定
                CheckEditMode(dgvLayerA);
                // Each grid passes through CheckEditMode before the tables are prepared, so the
                // send works from the grids' current state.
                CheckEditMode(dgvLayerB);
                CheckEditMode(dgvAll);


                // These table passes (bank mute for every bank, clearing dynamics key-in, bay-base
                // deletion check, auto N1 assign protect on input faders) run before the upload so
                // the uploaded layout already carries their changes.
                DataUtility.SetBankMuteAllBank();
                DeleteFaderData.ClearDynamicsKeyIn();

                DataUtility.CheckDeletedFaderInBayBaseMode();
                DataUtility.ApplyAutoN1AssignProtectAtAllInputFader();

                //通信
                //プログレスダイアログの使用
                DialogResult result;
                // Stand-alone mode has no console to upload to, so the result is set to OK without
                // showing a dialog.
                if (Config.STAND_ALONE_MODE == Const.CONFIG_ON)
                {
                    result = DialogResult.OK;
                }
                else
                {
                    // The progress dialog runs ComFacade.UploadChannelLayout through its thread
                    // delegate and returns a DialogResult; the using block disposes the dialog
                    // once ShowDlg returns.
                    using (dlgProgress dlg = new dlgProgress())
                    {
                        dlg.SetThreadDelegate(ComFacade.GetInstance().UploadChannelLayout);
                        // The stop button is hidden, so the user cannot interrupt the upload from
                        // the dialog.
                        dlg.ShowThreadStopBtn = false;
                        result = dlg.ShowDlg();
                    }
                }


                // The dialog result is logged before it is evaluated, so both failed and
                // successful uploads leave a trace.
                Logger.GetInstance().Info("return dlgProgress.ShowDlg : " + result);

                // Only Abort counts as failure; every other DialogResult, including OK and Cancel,
                // falls through to Success.
                switch (result)
                {
                    case DialogResult.Abort:
                        return ApplicationResult.ErrorEternal;
                }

            }
            catch (Exception e)
            {
                // Exceptions from table preparation or the upload are reported here and turned
                // into ErrorEternal.
                McMessageBox.Error("Failed to SendSettings@HostMain", Resources.CAPTION_ERROR, e);
                return ApplicationResult.ErrorEternal;
            }


            //送信成功
            return ApplicationResult.Success;
        }
        #endregion


        #region コマンドを受信します

        /// <summary>
        /// コマンドレシーバー
        /// </summary>
        /// <param name="args">引数</param>
        /// <returns>成否</returns>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            // Dispatches on the runtime type of args; the order of the type checks decides which
            // branch handles a command.
            try
            {
                ExDataGridView oTarget;
                // The grid for matrix edits follows the current layer; any layer value other than
                // A, including unexpected ones, selects layer B.
                switch (poLayerType)
                {
                    case FADER_LAYER.FADER_LAYER_A:
                        {
                            oTarget = dgvLayerA;
                            break;
                        }
                    default:
                    case FADER_LAYER.FADER_LAYER_B:
                        {
                            oTarget = dgvLayerB;
                            break;
                        }
                }

                //送信
                SendSettingsArgs sendArg = args as SendSettingsArgs;
                if (sendArg != null)
                {
                    return SendSettings();
                }
                //undo
                else if (args is OneStepUndoArgs)
                {
                    // After a one-step undo, each grid is passed through CheckEditMode, and no
                    // reload happens here.
                    CheckEditMode(dgvLayerA);
                    CheckEditMode(dgvLayerB);
                    CheckEditMode(dgvAll);

                    return ApplicationResult.Success;
                }
                //ライブラリ
                else if (args is LibraryArgs)
                {
                    // A library load reloads the current layer grid, with pbIsSwitch held true
                    // while the grid is repopulated.
                    pbIsSwitch = true;
                    LoadFromTable();
                    pbIsSwitch = false;

                    return ApplicationResult.Success;
                }
                //編集中
                else if (args is RefleshDispBackColorArgs)
                {
                    // For the editing-state command, the current layer grid is reloaded first and
                    // then every container is painted with the same colour.
                    var oArg = args as RefleshDispBackColorArgs;
                    pbIsSwitch = true;

                    LoadToLayerDGV(oTarget, poLayerType);

                    pbIsSwitch = false;

                    // IsEditingFlg picks the edit background colour when true and the normal
                    // background colour when false.
                    Color CurrentColor = (oArg.IsEditingFlg) ? Const.DISPLAY_EDITBACK_COLOR : Const.DISPLAY_NORMALBACK_COLOR;

                    splitContainer1.BackColor = CurrentColor;
                    splitContainer1.Panel1.BackColor = CurrentColor;
                    splitContainer1.Panel2.BackColor = CurrentColor;
                    splitContainer2.Panel1.BackColor = CurrentColor;
                    splitContainer2.Panel2.BackColor = CurrentColor;
                    this.pnlBaseFormCenter.BackColor = CurrentColor;

                    return ApplicationResult.Success;
                }

                //画面の再描画
                if (args is RefleshDispArgs)
                {
                    // Redraw refreshes section colours, then reloads either the all-layer view
                    // (when the All radio is checked) or the current layer.
                    SetSectionColor();

                    pbIsSwitch = true;
                    if (rbtAll.Checked == true)
                    {
                        LoadFromTableAll();
                    }
                    else
                    {
                        LoadFromTable();
                    }

                    // The same args are forwarded to at most one sub window: the OutPort window if
                    // it exists, otherwise the Layout window, otherwise none.
                    if (Console.Exist(enInvokeId.HostApp_OutPort))
                    {
                        Console.SendApplicationCommand(enInvokeId.HostApp_OutPort, args);
                    }
                    else if (Console.Exist(enInvokeId.HostApp_Layout))
                    {
                        Console.SendApplicationCommand(enInvokeId.HostApp_Layout, args);
                    }

                    // The window title is set again after the redraw; pbIsSwitch is lowered only
                    // after the forwarding and title update finish.
                    DataUtility.SetHostFormText(this);

                    pbIsSwitch = false;
                    return ApplicationResult.Success;
                }

                //マトリクス操作
                int iBayNo = 0;
                // A matrix edit needs a selected cell; with none, the command fails with
                // ErrorEternal.
                if(oTarget.SelectedCells.Count <= 0){
                    return ApplicationResult.ErrorEternal;
                }
                
                // The row of the first selected cell decides which matrix row is edited.
                iBayNo = oTarget.SelectedCells[0].RowIndex;

                // Starting at ColumnCount ensures any real column is smaller. Example: cells in
                // columns 5, 3 and 7 are selected, giving minSelectColumn 3, so placement begins
                // at column 3.
                int minSelectColumn = oTarget.ColumnCount;
                foreach (DataGridViewCell oCell in oTarget.SelectedCells) {
                    if (oCell.ColumnIndex < minSelectColumn) {
                        minSelectColumn = oCell.ColumnIndex;
                    }
                }

                // Rows other than the four cases below change nothing, but still reach the
                // stand-alone send and the status refresh.
                switch ((LayerRowIndex)iBayNo)
                {
                    // 入力ソース
                    case LayerRowIndex.Source:
                        // After setting sources, the grid is reloaded here; SetInsertSrc reloads
                        // the grid itself.
                        SetSource(oTarget, args, minSelectColumn);

                        //DGV書き換え
                        pbIsSwitch = true;
                        LoadFromTable();
                        pbIsSwitch = false;
                        break;
                    // InsertSource
                    case LayerRowIndex.InsertSrc:
                        SetInsertSrc(oTarget, args, minSelectColumn);
                        break;
                    //Fader Visual Group
                    case LayerRowIndex.FaderVisualGrp:
                        SetFaderVisualGrp(oTarget, args, minSelectColumn);
                        break;
                    //Link Function
                    case LayerRowIndex.LinkFunction:
                        SetLinkFunction(oTarget, args, minSelectColumn);
                        break;
                }

                //スタンドアロンの場合は直ぐに送信する
                if (Config.STAND_ALONE_MODE == Const.CONFIG_ON)
                {
                    // In stand-alone mode each matrix edit is sent right away, and the tables are
                    // then copied to the router program and router status data.
                    this.SendSettings();

                    TableData.CopyToRouterPrgData();   // for V3
                    TableData.CopyToRouterStatTbls();  // for V3
                }

                // The main status is refreshed after every matrix edit that does not throw,
                // whether or not anything changed.
                AppStatus.RefreshMainStatus();

                return ApplicationResult.Success;
            }
            catch (Exception e)
            {
                // Any exception in the dispatch is shown to the user and reported as ErrorEternal.
                McMessageBox.Error("Failed of process at receiving command.", Resources.CAPTION_ERROR, e);
                return ApplicationResult.ErrorEternal;
            }
        }

        /// <summary>
        /// 指定のC0Indexを使っているInputFaderを削除し、InputPathMngを初期化
        /// </summary>
        /// <param name="iC0Index"></param>
        private void DelInputFaderMissAssign(int iC0Index)
        {
            //フェーダーから検索
            for (int iBankNo = 1; iBankNo <= 4; iBankNo++)
            {
                // Together with the bank loop and the fader loop, this scans 4 banks × 2 layers ×
                // 16 faders = 128 positions. Every position whose fader management index equals
                // iC0Index is handled, so duplicate assignments are all removed.
                for (int iLayerNo = 0; iLayerNo < 2; iLayerNo++)
                {
                    for (int iFaderCh = 1; iFaderCh <= 16; iFaderCh++)
                    {
                        // GetFaderMngIndex takes 1-based bank and fader numbers and a 0-based
                        // layer here.
                        int iC0Index_Compare = DataUtility.GetFaderMngIndex(iBankNo, iLayerNo, iFaderCh);

                        if (iC0Index_Compare == iC0Index)
                        {
                            // The fader management table is 1-based by index, so index N is read
                            // from element N-1.
                            NT110AssignFaderTag oAssign = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iC0Index - 1].oAssignFader;
                            
                            // For an input fader with a non-zero entry, the input path entry is
                            // reset to its default before the fader is deleted. Example: byEntryNo
                            // 5 resets oInputPathMng[4].
                            if ((byte)FADER_TYPE.INPUT == oAssign.byType)
                            {
                                if (oAssign.byEntryNo != 0)
                                {
                                    TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[oAssign.byEntryNo - 1] = NT110InputPathMngTag.GetDefault();
                                }
                            }

                            // DeleteInputFader.DeleteFader takes a 0-based bank and fader, so both
                            // loop values are reduced by one; the layer is passed as is.
                            DeleteInputFader.DeleteFader(iBankNo - 1, iLayerNo, iFaderCh - 1);
                        }
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Sourceの設定
        /// </summary>
        /// <param name="oTarget"></param>
        /// <param name="args"></param>
        private void SetSource(ExDataGridView oTarget, SendCommandArgs args, int iColumnMin)
        {
            // Only multi-source selections are handled; any other args type leaves the grid
            // unchanged.
            MultiSrcNoSelectArgs oArgs = args as MultiSrcNoSelectArgs;
            if (oArgs == null)
            {
                return; 
            }

            // Sources are placed one per column, starting at iColumnMin. Running past the last
            // column shows a warning and stops, and sources placed before that are kept.
            for (int iArrangeIndex = 0; iArrangeIndex < oArgs.Names.Length; ++iArrangeIndex) {
                if (oTarget.ColumnCount <= iColumnMin) {
                    McMessageBox.Show(Resources.MSG_ERR_MLT_INPUT_MTRX_SET, Resources.CAPTION_WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var bIsSetSource = false;
                // The category type picks the builder: INPUT uses SetInputSource, BUS and GROUP
                // use SetBusFncSource. Any other type is logged and leaves bIsSetSource false,
                // which ends the loop.
                switch ((FADER_TYPE)oArgs.Category3All[iArrangeIndex].byType) {
                    case FADER_TYPE.INPUT:
                        bIsSetSource = SetInputSource(oTarget, iColumnMin, oArgs.Names[iArrangeIndex], oArgs.Category3All[iArrangeIndex]);
                        break;
                    case FADER_TYPE.BUS:
                    case FADER_TYPE.GROUP:
                        bIsSetSource = SetBusFncSource(oTarget, iColumnMin, oArgs.Names[iArrangeIndex], oArgs.Category3All[iArrangeIndex]);
                        break;
                    default:
                        Logger.GetInstance().Error(
                            String.Format("Illegal data in oArgs.Category3All[{0}].byType = {1} at frmMain::SetSource()",
                            iArrangeIndex,
                            oArgs.Category3All[iArrangeIndex].byType));
                        break;
                }

                // The first failed placement stops the remaining sources. On success,
                // MoveNextColumn advances iColumnMin through its ref parameter before the next
                // source.
                if (!bIsSetSource) {
                    return;                 // SetXxxSourceでNGが返ってきた時点で終了
                }

                //陽は次のカラム
                MoveNextColumn(oTarget, ref iColumnMin, (int)LayerRowIndex.Source);
            }
        }

        /// <summary>
        /// InputSourceを設定
        /// </summary>
        /// <param name="oTarget"></param>
        /// <param name="oArgs"></param>
        /// <param name="iColumnIndex"></param>
        private bool SetInputSource(ExDataGridView oTarget, int iColumn, string strSrcName, Category3Tag oRcvInfo)
        {
            // The grid column is converted to a 1-based fader channel; it is reduced by one when
            // passed to MakeFader.
            int iFaderCh = GetFaderNoFromColumnIndex(iColumn);

            NT110AssignFaderTag oAssignFader = new NT110AssignFaderTag();
            byte byFormatId_New = 0;
            byte byFormatId_Old = 0;
            // A fader management index of 0 means no fader is assigned at this bank, layer and
            // channel.
            int iC0Index = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, (int)this.poLayerType, iFaderCh);

            //更新前のInputSource
            Category2Tag oTargetInSrcNo = new Category2Tag();
            Category2Tag oSendInSrcNo = new Category2Tag();
            // The received details1 and details2 become the type and details of the requested
            // input source.
            Category2Tag.CopyCategory2Tag(ref oSendInSrcNo, oRcvInfo.byDetails1, oRcvInfo.byDetails2);
            AppStatus.oCue_MonMbl = new Category2Tag();

            var SvbIOSetS = frmLayout.GetIoChUseStatus();

            // A zero type or zero details means no source was chosen, so nothing is changed.
            if (oSendInSrcNo.byType == 0 ||
                oSendInSrcNo.byDetails == 0)
            {
                return false;
            }
            // Types 1 to 3 are looked up in SystemConst.InputSource with 0-based indices. A blank
            // IO resource is rejected; otherwise its format becomes the new format ID. Higher
            // types leave the new format at 0.
            if (oSendInSrcNo.byType < 4)
            {
                InputSourceTag iSource = SystemConst.InputSource[oSendInSrcNo.byType - 1, oSendInSrcNo.byDetails - 1];
                
                if (iSource.ResourceID == RESOURCE_ID.IO_BLANK)
                {
                    return false;
                }
                //アディプション
                byFormatId_New = (byte)iSource.enFormatID;
            }

            if (iC0Index != 0)
            {
                // When a fader exists, its assignment is read; for an input fader, the format it
                // currently uses becomes the old format.
                oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iC0Index - 1].oAssignFader;

                if (oAssignFader.byType == (byte)FADER_TYPE.INPUT)
                {
                    NT110InputPathMngTag oInPathMngTag;
                    oInPathMngTag = DataUtility.GetFaderData(oAssignFader) as NT110InputPathMngTag;

                    // Without a link (oHaLinkDsp.byType 0), the old format comes from the fader's
                    // own input source; with a link, it comes from the internal source format for
                    // the current console mode.
                    if (oInPathMngTag.oHaLinkDsp.byType == 0)
                    {
                        //自分の情報
                        byFormatId_Old = DataUtility.GetFormatIDSetIntSrc(oInPathMngTag.oInputSrcNo);
                    }
                    else
                    {
                        //張り付いている情報
                        byFormatId_Old = (byte)DataUtility.GetInternalSourceFormat(oInPathMngTag.oInputSrcNo, DataUtility.GetConsoleMode());
                    }

                    //個人コンを持っているユーザーの処理
                    if (oInPathMngTag.oHaLinkDsp.byType != 0 && byFormatId_Old == byFormatId_New)
                    {
                        //自分の情報
                        byFormatId_Old = DataUtility.GetFormatIDSetIntSrc(oInPathMngTag.oInputSrcNo);

                        //張り付いている情報
                        byte byFormatId_Old2 = (byte)DataUtility.GetInternalSourceFormat(oInPathMngTag.oInputSrcNo, DataUtility.GetConsoleMode());

                        //自分のデバイスで作られているようであれば良し
                        if (byFormatId_New <= byFormatId_Old2)
                        {
                            byFormatId_Old = byFormatId_New;
                        }
                    }

                }

                // When connected, the target matrix entry is taken from the requested source
                // indices; otherwise it is taken from the IO channel number, converted to 0-based
                // unless it is already 0. Example: IoNo 3 reads row 2.
                if (AppStatus.Connection == enConnection.Connected)
                {
                    oTargetInSrcNo = (TableData.MainProgramData.Scene != null) ? TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oInputMatrixUser[oSendInSrcNo.byType - 1, oSendInSrcNo.byDetails - 1].oProcInSelect : new Category2Tag();
                }
                else
                {
                    byte IoNo = DataUtility.GetIoCh_to_HaDevice2(oSendInSrcNo);
                    
                    if (IoNo > 0) IoNo = (byte)(IoNo - 1);
                    oTargetInSrcNo = TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oInputMatrixUser[IoNo, 0].oProcInSelect;
                }
            }

            // ChkLackDSP compares the new and old format IDs; a false result shows the lack-of-DSP
            // message and nothing is changed.
            if (!DataUtility.ChkLackDSP(byFormatId_New, byFormatId_Old))
            {
                MixingConsole.Common.Utiles.ShowInputErrMsgBox(Resources.MSG_LACK_DSP);
                return false;
            }

            TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oInputMatrixUser[oSendInSrcNo.byType - 1, oSendInSrcNo.byDetails - 1].GetProgramName();


            // The reuse path applies when an input fader already exists and the format is
            // unchanged. Only the source number in its input path entry is rewritten (entry
            // numbers are 1-based), so its DSP and fader stay in place.
            if (iC0Index != 0
                && oAssignFader.byType == (byte)FADER_TYPE.INPUT
                && byFormatId_Old == byFormatId_New
                )
            {
                TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[oAssignFader.byEntryNo - 1].oInputSrcNo.byType = oSendInSrcNo.byType;
                TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[oAssignFader.byEntryNo - 1].oInputSrcNo.byDetails = oSendInSrcNo.byDetails;

                //PAGE有りのフィルタはかかっているのかの確認
                List<int> iFindList = new List<int>();
                // Fader management indices 1 to 128 are scanned, collecting each one assigned to
                // the same input entry, with no duplicates added.
                for (int iFader = 1; iFader < 129; iFader++)
                {
                    NT110FaderMngTag oFaderMng = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFader - 1];
                    if (oFaderMng.oAssignFader.byType == (byte)FADER_TYPE.INPUT &&
                        oFaderMng.oAssignFader.byEntryNo == oAssignFader.byEntryNo)
                    {
                        if (false == iFindList.Contains(iFader))
                        {
                            iFindList.Add(iFader);
                        }
                    }
                }
            }
            else
            {
                //フォーマットIDを取得する
                byte byFormat = (byte)DataUtility.GetConsoleMode();
                // The console mode is converted to the largest format ID the console supports; a
                // source needing a larger format is refused with a message naming the source.
                byFormat = ConvConsoleModeToFormatId(byFormat);

                if (byFormat < byFormatId_New)
                {
                    McMessageBox.Show(string.Format(Resources.MSG_ERR_CONSOLE_INPUTSOURCE, strSrcName),
                        Resources.CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return false;
                }

                //DSP割り当て
                int iDspNo = 0;
                // AssignDSP reserves DSP for the new format and returns the DSP number through
                // iDspNo; failure shows the lack-of-DSP message before any fader is removed.
                if (!MixingConsole.HostApp.FaderLayout.AssignDSPInputFader.AssignDSP(byFormatId_New, ref iDspNo))
                {
                    MixingConsole.Common.Utiles.ShowInputErrMsgBox(Resources.MSG_LACK_DSP);
                    return false;
                }

                // The existing fader, of whatever type, is deleted before the new input fader is
                // made at the same position.
                DeleteFader(oAssignFader.byType, this.piCurrentBankNo, (int)this.poLayerType, iFaderCh);
                Nullable<bool> bRet = MixingConsole.HostApp.FaderLayout.MakeInputFader.MakeFader(this.piCurrentBankNo - 1, (int)this.poLayerType, iFaderCh - 1, oSendInSrcNo, iDspNo);
                // Only a true result runs the post-DSP step; a null result passes neither check
                // and continues to the display update.
                if (bRet == true)
                {
                    MixingConsole.HostApp.FaderLayout.MakeInputFader.MakeFaderAfterDspAssign(iDspNo);

                    // The index is read again to confirm that a fader now exists; 0 turns the
                    // result into failure.
                    iC0Index = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, (int)this.poLayerType, iFaderCh);
                    if (iC0Index == 0) bRet = false;
                }
                if (bRet == false)
                {
                    // The failure log uses the type of the fader that was previously assigned.
                    this.poLogger.Error(string.Format(FORMAT_LOG_FAILE_SET, (FADER_TYPE)oAssignFader.byType + " Source", this.piCurrentBankNo, this.poLayerType, iFaderCh));
                    return false;
                }
            }

            // The grid column is redrawn from the tables with pbIsSwitch held true, then released.
            this.pbIsSwitch = true;

            DispFaderInfo(oTarget, this.poLayerType, iFaderCh, iColumn);
            this.pbIsSwitch = false;

            // The logged column is 1-based.
            this.poLogger.Info(string.Format(FORMAT_LOG_SET, "InputSource " + strSrcName, this.piCurrentBankNo, this.poLayerType, iColumn + 1));
            
            return true;
        }

        /// <summary>
        /// Fader削除
        /// </summary>
        /// <param name="byFaderType"></param>
        /// <param name="iBankNo">1空始まり</param>
        /// <param name="iLayer"></param>
        /// <param name="iFader">1始まり</param>
        private void DeleteFader(byte byFaderType, int iBankNo, int iLayer, int iFader)
        {
            // Deletion depends on the fader type; NOT_ASSIGN and any unknown type do nothing.
            this.poLogger.Debug("Fader削除バッチ実行 : " + (FADER_TYPE)byFaderType);
            switch ((FADER_TYPE)byFaderType)
            {
                default:
                case FADER_TYPE.NOT_ASSIGN:
                break;
                case FADER_TYPE.INPUT: 
                    // iBankNo and iFader arrive 1-based. An index of 0 or less means there is no
                    // fader to delete.
                    int iC0Index = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);
                    if (iC0Index <= 0) return;

                    NT110AssignFaderTag oAsign = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iC0Index - 1].oAssignFader;
                    object oObjectFaderData = DataUtility.GetFaderData(oAsign);

                    NT110InputPathMngTag oInPathMngTag = oObjectFaderData as NT110InputPathMngTag;

                    // When the fader data is not an input path record, the method returns without
                    // deleting anything.
                    if (oInPathMngTag == null)
                    {
                        // 不健全なエラーが重なった時の回避
                        return;
                    }

                    // A separate copy of the DSP number is passed, because SetOFFAudioContBit
                    // increments byDetails on the object it receives; the input path record keeps
                    // its own value.
                    Category2Tag oDsp = new Category2Tag();
                    Category2Tag.CopyCategory2Tag(ref oDsp, oInPathMngTag.oDspProcNo.byType, oInPathMngTag.oDspProcNo.byDetails);
                    byte byCurFormatId = DataUtility.GetFormatIDSetIntSrc(oInPathMngTag.oInputSrcNo);
                    // Bits are cleared for as many consecutive DSPs as the current format ID
                    // counts.
                    this.SetOFFAudioContBit(oDsp, byCurFormatId);

                    // Only the Disconnected state uses the stand-alone deletion, which takes
                    // 1-based numbers; every other state uses DeleteInputFader.DeleteFader with a
                    // 0-based bank and fader.
                    if (AppStatus.Connection == enConnection.Disconnected)
                    {
                        DeleteInputFader.DeleteFaderStandAlone(iBankNo, iLayer, iFader);
                    }
                    else
                    {
                        DeleteInputFader.DeleteFader(iBankNo - 1, iLayer, iFader - 1);
                    }
                    break;
                case FADER_TYPE.BUS:
                    // Bus, group and DAW remote deleters all take a 0-based bank and fader and the
                    // layer as is.
                    MixingConsole.HostApp.FaderLayout.DeleteBusFader.DeleteFader(iBankNo - 1, iLayer, iFader - 1);
                    break;

                case FADER_TYPE.GROUP:
                    MixingConsole.HostApp.FaderLayout.DeleteGroupFader.DeleteFader(iBankNo - 1, iLayer, iFader - 1);
                    break;
                case FADER_TYPE.DAW_REMOTE:
                    MixingConsole.HostApp.FaderLayout.DeleteDawRemoteFader.DeleteFader(iBankNo - 1, iLayer, iFader - 1);
                    break;
            }
        }

        /// <summary>
        /// FLAGを落とす
        /// </summary>
        /// <param name="oDsp"></param>
        /// <param name="byFormat"></param>
        private void SetOFFAudioContBit(Category2Tag oDsp, byte byFormat)
        {
            // Loops byFormat times, one DSP per pass, by incrementing oDsp.byDetails; a format of
            // 0 touches nothing. Example: byFormat 2 with details 5 edits DSP 5, then DSP 6, and
            // leaves oDsp.byDetails at 7.
            int iLp = 0;
            while (iLp < byFormat)
            {
                byte[] abyAudioControlData = DataUtility.GetAudioControlData(oDsp);
                // Each pass reads, masks and writes back the audio control data; when the data is
                // null, that DSP is skipped but the counter and DSP number still advance.
                if (abyAudioControlData != null)
                {
                    if (iLp == 0)
                    {
                        // Masks 0x01, 0x02 and 0x04 are cleared in byte 44 on the first DSP only.
                        abyAudioControlData[44] &= unchecked((byte)~(byte)(0x06 | 0x01));
                    }

                    // Masks 0x01 and 0x04 are cleared in byte 55 on every DSP in the range.
                    abyAudioControlData[55] &= unchecked((byte)~(byte)(0x05));
                    
                    DataUtility.SetAudioControlData(oDsp, abyAudioControlData);
                }

                iLp++;
                oDsp.byDetails++;
            }
        }

        /// <summary>
        /// BusFncSourceを設定
        /// </summary>
        /// <param name="oTarget"></param>
        /// <param name="oArgs"></param>
        /// <param name="iColumnIndex"></param>
        private bool SetBusFncSource(ExDataGridView oTarget, int iColumn, string strSrcName, Category3Tag oRcvInfo)
        {
            // Local log format, used instead of FORMAT_LOG_SET for a successful bus or group
            // placement.
            string strMessageFormat = "Set Bus Source {0} (Bank {1}, Layer {2}, FaderCh {3})";

            int iFaderCh = GetFaderNoFromColumnIndex(iColumn);


            int iC0Index = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, (int)this.poLayerType, iFaderCh);
            // Any fader already at this position is deleted, whatever its type, before the new one
            // is built.
            if (iC0Index != 0)
            {
                NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iC0Index - 1].oAssignFader;
                //異形バッチ対応
                DeleteFader(oAssignFader.byType, this.piCurrentBankNo, (int)this.poLayerType, iFaderCh);
            }

            bool bIsSuccessSet = false;
            // The received category type decides what is built; types other than BUS and GROUP
            // leave bIsSetSource false.
            FADER_TYPE fader_type = (FADER_TYPE)oRcvInfo.byType;

            switch (fader_type) {
                case FADER_TYPE.BUS:
                    Category2Tag oOutDspNo = new Category2Tag();
                    // For a bus, details1 and details2 form the output DSP number passed to
                    // MakeBusFader.
                    Category2Tag.CopyCategory2Tag(ref oOutDspNo, oRcvInfo.byDetails1, oRcvInfo.byDetails2);

                    bIsSuccessSet = MixingConsole.HostApp.FaderLayout.MakeBusFader.MakeFader(this.piCurrentBankNo - 1, (int)this.poLayerType, iFaderCh - 1, oOutDspNo);

                    //変更後のC0Indexを取得
                    if (bIsSuccessSet == true)
                    {
                        //変更後のC0Indexを取得
                        var busFncSource = oRcvInfo.byDetails2;
                        OutputDspTag oBusFunction = DataUtility.GetOutDspTag(oRcvInfo.byDetails1, busFncSource);
                        oBusFunction.GetBusName();
                        // After a successful build, the index is read again; 0 means no fader was
                        // created, which counts as failure.
                        iC0Index = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, (int)this.poLayerType, iFaderCh);
                        if (iC0Index == 0) bIsSuccessSet = false;
                    }

                    break;
                case FADER_TYPE.GROUP:
                    Category2Tag oDaiSouGroup = new Category2Tag();
                    // For a group, the received type and details2 form the group number; details1
                    // is not used.
                    Category2Tag.CopyCategory2Tag(ref oDaiSouGroup, oRcvInfo.byType, oRcvInfo.byDetails2);

                    bIsSuccessSet = MixingConsole.HostApp.FaderLayout.MakeGroupFader.MakeFader(this.piCurrentBankNo - 1, (int)this.poLayerType, iFaderCh - 1, oDaiSouGroup);
                    break;
                default:
                    break;
            }

            // A failure is logged with bank, layer and 1-based fader channel, and returns false,
            // which stops SetSource.
            if (bIsSuccessSet == false)
            {
                this.poLogger.Error(string.Format(FORMAT_LOG_FAILE_SET, (FADER_TYPE)oRcvInfo.byType + " Source", this.piCurrentBankNo, this.poLayerType, iFaderCh));
                return false;
            }

            this.pbIsSwitch = true;
            // On success, only this column is redrawn, with pbIsSwitch held true.
            DispFaderInfo(oTarget, this.poLayerType, iFaderCh, iColumn);
            
            this.pbIsSwitch = false;

            this.poLogger.Info(string.Format(strMessageFormat, strSrcName, this.piCurrentBankNo, this.poLayerType, iColumn + 1));

            return true;
        }


        /// <summary>
        /// InsertSourceを設定
        /// </summary>
        /// <param name="oTarget"></param>
        /// <param name="args"></param>
        /// <param name="iColumn"></param>
        private void SetInsertSrc(ExDataGridView oTarget, SendCommandArgs args, int iColumn)
        {
            // Only multi-source selections are handled. One insert source goes into each column to
            // the right, with a single reload after the loop.
            MultiSrcNoSelectArgs oArgs = args as MultiSrcNoSelectArgs;
            if (oArgs == null)
            {
                return;
            }
            // 件数分、右隣に貼り付け
            SetResultArgs result = new SetResultArgs();
            result.Success = true;

            // 複数選択かどうか
            var isContainNotMono = this.ContainNotMono(iColumn, oArgs.Names.Length);

            for (int iArrangeIndex = 0; iArrangeIndex < oArgs.Names.Length; ++iArrangeIndex) {
                // Placement stops at the first column whose bay belongs to another section than
                // the host's, or when the column runs past the grid.
                if (DataUtility.GetSection(GetBayNoFromColumnIndex(iColumn)) != AppStatus.HostSectionNo // SRC?
                    || oTarget.ColumnCount <= iColumn)
                {
                    break;
                }

                // ボタンが無効になっていたら(ライブラリ貼りン付け中とか)終了
                var cell = ((DataGridView)oTarget)[iColumn, (int)LayerRowIndex.InsertSrc] as ExDataGridViewButtonCell;
                if (cell == null || !cell.Enabled) {
                    break;
                }

                Category3Tag oRcvInfo = oArgs.Category3All[iArrangeIndex];
                Category2Tag oInsertSourceNo = new Category2Tag();
                // The insert source number is taken from the received type and details1.
                Category2Tag.CopyCategory2Tag(ref oInsertSourceNo, oRcvInfo.byType, oRcvInfo.byDetails1);
                string strSrcName = oArgs.Names[iArrangeIndex];

                int iBayNo = GetBayNoFromColumnIndex(iColumn);
                int iFaderCh = GetFaderNoFromColumnIndex(iColumn);

                int iC0Index = DataUtility.GetFaderMngIndex(piCurrentBankNo, (int)poLayerType, iFaderCh);
                // A column with no fader ends placement.
                if (iC0Index == 0) break;

                NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iC0Index - 1].oAssignFader;


                object oObjectFaderData = DataUtility.GetFaderData(oAssignFader);

                NT110InputPathMngTag oInPathMngTag = oObjectFaderData as NT110InputPathMngTag;
                // Only one of the two casts succeeds: input faders give an input path record, bus
                // faders an output DSP record.
                NT110OutputDspTag oOutDspTag = oObjectFaderData as NT110OutputDspTag;

                //内部ソースを使うときのフェーダーのフォーマット ここが０であって欲しい
                byte byFormatId_Old = DataUtility.GetFormat(oAssignFader);

                // Three checks run in order: the setting itself, TR link continuity with the
                // fader's format, then duplicates. The first two show an error here; the duplicate
                // check shows no message here. Any failure ends placement.
                if (!frmInsertSource.ChkInsertSourceSetting(oInsertSourceNo)) {
                    McMessageBox.Show(Resources.MSG_ERR_INS_SRC, Resources.CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result.Success = false;
                }
                else if (!frmInsertSource.ChkTrLinkContinuity(byFormatId_Old, oInsertSourceNo)) {
                    McMessageBox.Show(Resources.MSG_ERR_INS_SRC, Resources.CAPTION_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result.Success = false;
                }
                else if (!frmInsertSource.ChkInsSrcDuplicate(oInsertSourceNo, byFormatId_Old, (BusDspID)oAssignFader.byOutputType, oAssignFader.byEntryNo)) {
                    result.Success = false;
                }

                if (!result.Success) {
                    break;
                }

                Category2Tag oDspProcNo = null;
                int iType = 0;
                FADER_TYPE fader_type = (FADER_TYPE)oAssignFader.byType;
                // Input and bus faders get the insert source written into their record and supply
                // their DSP number. Other fader types leave oDspProcNo null, so no audio control
                // data is touched.
                switch (fader_type) {
                    case FADER_TYPE.INPUT:
                        oInPathMngTag.oInsertSrcNo.byType = oRcvInfo.byType;
                        oInPathMngTag.oInsertSrcNo.byDetails = oRcvInfo.byDetails1;

                        oDspProcNo = oInPathMngTag.oDspProcNo;
                        iType = oInPathMngTag.oInsertSrcNo.byType;
                        break;
                    case FADER_TYPE.BUS:
                        oOutDspTag.oInsExtSrcNo.byType = oRcvInfo.byType;
                        oOutDspTag.oInsExtSrcNo.byDetails = oRcvInfo.byDetails1;

                        oDspProcNo = oOutDspTag.oDspProcNo;
                        iType = oOutDspTag.oInsExtSrcNo.byType;
                        break;

                    case FADER_TYPE.NOT_ASSIGN:
                        break;
                    case FADER_TYPE.GROUP:
                        break;
                    case FADER_TYPE.DAW_REMOTE:
                        break;
                }

                // 内部インサートのみ
                if (oDspProcNo != null && iType == 0)
                {
                    byte[] abyAudioControlData = DataUtility.GetAudioControlData(oDspProcNo);
                    if (abyAudioControlData != null)
                    {
                        System.Console.WriteLine("AudioControl【更新前】GPIO = " + abyAudioControlData[236]);
                        abyAudioControlData[236] &= unchecked((byte)~2);
                        System.Console.WriteLine("AudioControl★更新後★GPIO = " + abyAudioControlData[236]);
                        DataUtility.SetAudioControlData(oDspProcNo, abyAudioControlData);
                    }
                }
                result.Success = true;
                poLogger.Info(string.Format(FORMAT_LOG_SET, "Insert Source " + strSrcName, piCurrentBankNo, this.poLayerType, iColumn + 1));

                // When any fader in the span is not mono, only one source is placed and the loop
                // stops after advancing; otherwise it advances and continues.
                if (isContainNotMono) {
                    MoveNextColumn(oTarget, ref iColumn, (int)LayerRowIndex.InsertSrc);
                    break;
                }
                else {
                    MoveNextColumn(oTarget, ref iColumn, (int)LayerRowIndex.InsertSrc);
                }
            }


            // 複数にしたので結果はまとめて通知
            LoadFromTable();

            // Success is set unconditionally, so the Layout window always receives Success, even
            // after a failed check.
            result.Success = true;
            // テーブルを戻すために実行
            Console.SendApplicationCommand(enInvokeId.HostApp_Layout, result);

        }

        /// <summary>
        /// モノラル以外のソースを含んでいるかどうか
        /// </summary>
        /// <param name="iColumn"></param>
        /// <param name="iSetSrcLength"></param>
        /// <returns></returns>
        private bool ContainNotMono(int iColumn, int iSetSrcLength) {
            // Walks iSetSrcLength columns from iColumn and returns true at the first fader whose
            // format is not MONO. An unassigned position stops the scan early. Example: length 3
            // with formats MONO then STEREO returns true at the second column.
            bool bMono = true;
            for (int iCt = 0; iCt < iSetSrcLength; ++iCt) {

                GetBayNoFromColumnIndex(iColumn);
                int iFaderCh = GetFaderNoFromColumnIndex(iColumn);

                int iC0Index = DataUtility.GetFaderMngIndex(piCurrentBankNo, (int)poLayerType, iFaderCh);
                if (iC0Index == 0) break;

                // This reads the fader through FaderMngTbl and AssignFaderTag, with the same
                // 1-based index convention as the other methods.
                AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[iC0Index - 1].oAssignFader;


                object oObjectFaderData = DataUtility.GetFaderData(oAssignFader);
                byte byFormatId_Old = DataUtility.GetFormat(oAssignFader);

                if (byFormatId_Old != (byte)InputSourceFormat.MONO) {
                    bMono = false;
                    break;
                }
                iColumn++;
            }
            // Returns false when every checked fader is mono, when the length is 0, or when the
            // scan stops at an empty position before any non-mono fader.
            return !bMono;
        }

        /// <summary>
        /// 指定のフェーダーのLinkFunctionを設定する
        /// </summary>
        /// <param name="oTarget"></param>
        /// <param name="iColumnIndex"></param>
        private void ClearLinkFunction(ExDataGridView oTarget, int iColumnIndex, byte byLinkFunction)
        {
            // A disabled link-function cell leaves the fader unchanged.
            ExDataGridViewButtonCell oExCell = ((DataGridView)oTarget)[iColumnIndex, (int)LayerRowIndex.LinkFunction] as ExDataGridViewButtonCell;
            if (!oExCell.Enabled)
            {
                return;
            }

            int iFaderCh = GetFaderNoFromColumnIndex(iColumnIndex);
            // No fader (index 0) or a non-input fader returns without change, because only input
            // path records carry a link function.
            int iC0Index = DataUtility.GetFaderMngIndex(this.piCurrentBankNo, (int)this.poLayerType, iFaderCh);
            if (iC0Index == 0)
            {
                return;
            }

            NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iC0Index - 1].oAssignFader;

            if (oAssignFader.byType != (byte)FADER_TYPE.INPUT)
            {
                return;
            }


            // The input path entry is chosen by the fader's 1-based entry number, and the link
            // function value is stored on it directly.
            NT110InputPathMngTag oInPathMngTag = TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[oAssignFader.byEntryNo - 1];
            oInPathMngTag.byLinkFunction = byLinkFunction;
        }
        #endregion
    }

}
