/*
 * Loads the sampling rate, the DSP share counts and the system operation mode from
 * TableData.Setup.ConfSysTbl into the controls, lets the user change them, and writes them back.
 * OnStartup calls LoadData. rbtRate_CheckedChanged rebuilds the share lists for the chosen rate,
 * and cboConsole1_SelectedValueChanged pulls the other counts to zero. The OK button runs
 * SelectValueChk, then ApplySettings, which rewrites the DSP list and calls UpdateInsertionList,
 * and only then closes the form. UpdateInsertionList compares the edited table with
 * TableData.ComapreSetup to find where the GPD entry moved.
 */
using System;
using System.Windows.Forms;

using MixingConsole.Common;
using MixingConsole.Common.Properties;
using MixingConsole.Data;
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp.Customize
{
    /// <summary>
    /// 初期設定画面の処理。
    /// </summary>
    public class frmCustomize : SetupAppForm
    {
        /// <summary>
        /// CONSOLE1 0CH表示。
        /// </summary>
        private const Int32 CONS1_0CH = 0;
        /// <summary>
        /// BKUP_DSP 0CH表示。
        /// </summary>
        private const Int32 BKUP_DSP_0CH = 0;
        /// <summary>
        /// クラス名。
        /// </summary>
        private const String CLASS_NAME = "COSTOMIZE";
        /// <summary>
        /// GPD 0CH表示。
        /// </summary>
        private const Int32 GPD_0CH = 0;

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Its selected index is the number of backup DSPs; only indexes 0 to 2 exist.
        /// </summary>
        private MixingConsole.Controls.ExComboBox cboBkup;
        private MixingConsole.Controls.ExComboBox cmbConsole2;
        /// <summary>
        /// Its selected index is the number of CONSOLE1 DSPs; index n reads "n(...ch)".
        /// </summary>
        private MixingConsole.Controls.ExComboBox cboConsole1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grbFs;
        private System.Windows.Forms.RadioButton rbtRate96;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbtRate48;
        private System.Windows.Forms.Label lblDspCorePortCount;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Its selected index is the number of GPD DSPs; the designer gives it only "0" and "1".
        /// </summary>
        private MixingConsole.Controls.ExComboBox cboGpd;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox2;
        private MixingConsole.Controls.ExComboBox cboDsp3;
        private MixingConsole.Controls.ExComboBox cboDsp2;
        private MixingConsole.Controls.ExComboBox cboDsp1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private MixingConsole.Controls.ExComboBox cboDsp4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbtSystemModeRouter;
        private System.Windows.Forms.RadioButton rbtSystemModeNt;
        private System.Windows.Forms.Label label11;

        /// <summary>
        /// 48k時のDSP.Share配列。
        /// </summary>
        private readonly String[] pstrDSPShare48 = new String[] { "0(0ch)",
													   "1(128ch)", 
													   "2(256ch)", 
													   "3(384ch)", 
													   "4(512ch)",
                                                       "5(640ch)", 
													   "6(768ch)", 
													   "7(896ch)", 
													   "8(1024ch)" };
        /// <summary>
        /// 96k時のDSP.Share配列。
        /// </summary>
        private readonly String[] pstrDSPShare96 = new String[] { "0(0ch)",
													   "1(64ch)", 
													   "2(128ch)", 
													   "3(192ch)", 
													   "4(256ch)",
                                                       "5(320ch)", 
													   "6(384ch)", 
													   "7(448ch)",
                                                       "8(512ch)" };
        /// <summary>
        /// 48k時のバックアップDSP.Share配列。
        /// </summary>
        private readonly String[] pstrDSPBackupShare48 = new String[] { "0(0ch)",
													   "1(128ch)", 
													   "2(256ch)"
                                                       };
        /// <summary>
        /// 96k時のバックアップDSP.Share配列。
        /// </summary>
        private readonly String[] pstrDSPBackupShare96 = new String[] { "0(0ch)",
													   "1(64ch)", 
													   "2(128ch)"
                                                       };

        /// <summary>
        ///     初期化処理を行う。
        /// </summary>
        public frmCustomize()
        {
            // Builds the controls and wires the rate, CONSOLE1 and OK handlers; no table data is
            // read until OnStartup.
            InitializeComponent();
        }

        /// <summary>
        /// 起動時処理。
        /// 継承元で呼び出されます。
        /// </summary>
        /// <returns>
        /// 0 : 継続してフレームワークの起動時処理を行う。
        /// 0以外 : フレームワークの起動時処理を行わない。
        /// </returns>
        protected override ApplicationResult OnStartup()
        {
            // A failure in LoadData is reported here, and FAILD is returned so the base startup
            // processing is skipped.
            try
            {
                LoadData();
            }
            catch (Exception ex)
            {
                McMessageBox.Error(String.Format(Resources.MSG_ERR_INIT, CLASS_NAME), "Error", ex);
                return ApplicationResult.FAILD;
            }
            return base.OnStartup();
        }

        /// <summary>
        /// 画面に表示するデータを読み込みます。
        /// </summary>
        private void LoadData()
        {
            // fs
            Byte byFs = TableData.Setup.ConfSysTbl.oUnitInstall.byFs;
            // 0 selects 48k and 1 selects 96k. Setting Checked raises rbtRate_CheckedChanged,
            // which fills the cboConsole1 and cboBkup lists before their indexes are set below.
            // Any other value shows an error and leaves both buttons as the designer left them,
            // unchecked.
            switch (byFs)
            {
                case 0:
                    rbtRate48.Checked = true;
                    rbtRate96.Checked = false;
                    break;
                case 1:
                    rbtRate48.Checked = false;
                    rbtRate96.Checked = true;
                    break;
                default:
                    McMessageBox.Error(String.Format(Resources.MSG_ERR_INVALID_DATA, "FS"), "Error");
                    break;
            }

            // Only disables the 96k button. A stored byFs of 1 stays checked, and SelectValueChk
            // then rejects OK until 48k is chosen.
            if (Config.ENABLE_FS_96 != Const.CONFIG_ON)
            {
                rbtRate96.Enabled = false;
            }

            // Counts GPD entries despite its name; the total goes into cboGpd.
            Int32 iConsole2CH = 0; 
            Int32 iConsole1CH = 0; 
            Int32 iBkupDspCH = 0;
            Logger logger = Logger.GetInstance();
            logger.Debug("4.3.1.2[DSP LIST]count start!!!");
            // Tallies the first 10 DSP list entries by type. The positions are ignored, so only
            // how many there are of each type reaches the form.
            for (Int32 i = 0; i < 10; i++)
            {
                switch (TableData.Setup.ConfSysTbl.oUnitInstall.oDspList[i].oDspCategory.byType)
                {
                    case (Byte)EmDspType.CONSOLE1:
                        {
                            iConsole1CH++;
                            logger.Debug(String.Format("[{0}]:CONSOLE1", i));
                            break;
                        }
                    case (Byte)EmDspType.BACK_UP:
                        {
                            iBkupDspCH++;
                            logger.Debug(String.Format("[{0}]:BACKUP", i));
                            break;
                        }
                    case (Byte)EmDspType.GPD:
                        {
                            iConsole2CH++;
                            logger.Debug(String.Format("[{0}]:GPD", i));
                            break;
                        }
                    case (Byte)EmDspType.NO_USE:
                        {
                            logger.Debug(String.Format("[{0}]:NO USE", i));
                            break;
                        }
                    // An unknown type shows one error for each such entry, adds to no count, and
                    // the scan continues.
                    default:
                        McMessageBox.Error(String.Format(Resources.MSG_ERR_INVALID_DATA, "DSP SHARE"), "Error");
                        break;
                }
            }
            logger.Debug("4.3.1.2[DSP LIST]count end!!!");
            // CONSOLE1 is set first because its change event forces backup and GPD to 0 when the
            // count is 0. The next two lines then overwrite that. A count past the list end, such
            // as 2 GPD entries against 2 items, makes SelectedIndex throw, and OnStartup catches
            // it.
            cboConsole1.SelectedIndex = iConsole1CH;
            cboBkup.SelectedIndex = iBkupDspCH;
            cboGpd.SelectedIndex = iConsole2CH;

            // GPD
            cboDsp1.SelectedIndex = 0;
            // Each of cboDsp1 to cboDsp4 holds the single disabled item "Automix", so index 0 is
            // the only choice.
            cboDsp2.SelectedIndex = 0;
            cboDsp3.SelectedIndex = 0;
            cboDsp4.SelectedIndex = 0;

            // The ")" closes the "(DSP CORE PORT COUNT :" text that label5 opens.
            lblDspCorePortCount.Text = DataUtility.GetDspCorePortCount().ToString() + ")";

            // 0 means NT and any other value means Router. ApplySettings writes back only 0 or 16.
            if (TableData.Setup.ConfSysTbl.bySysytemOperationMode == 0)
            {
                rbtSystemModeNt.Checked = true;
                rbtSystemModeRouter.Checked = false;
            }
            else
            {
                rbtSystemModeNt.Checked = false;
                rbtSystemModeRouter.Checked = true;
            }
        }

        /// <summary>
        /// CONSOLE1.DSP.Share選択切り替えイベント
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Instance containing the event data.</param>
        private void cboConsole1_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the rule SelectValueChk enforces: with no CONSOLE1 DSP, backup and GPD
                // must also be 0.
                if (cboConsole1.SelectedIndex == CONS1_0CH)
                {
                    cboBkup.SelectedIndex = BKUP_DSP_0CH;
                    cboGpd.SelectedIndex = GPD_0CH;
                }
            }
            catch (Exception ex)
            {
                McMessageBox.Error(Resources.MSG_ERR_DISPLAY_CHANGE, "Error", ex);
            }
        }

        /// <summary>
        /// OKボタンを押されたときの処理
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // The finally block restores the cursor on every exit, including the early
                // returns.
                Utiles.WaitCursor(true);
                // 0x0cchチェック
                if (false == SelectValueChk())
                {
                    // SelectValueChk has already shown the reason, and the form stays open for
                    // correction.
                    return;
                }

                // 登録処理
                if (false == ApplySettings())
                {
                    // ApplySettings has already shown its error; the form stays open.
                    return;
                }
                // Reached only after validation and saving both succeed.
                Close();
            }
            catch (Exception ex)
            {
                // Exceptions that escape here are only logged, not shown.
                Logger.GetInstance().Error(ex);
            }
            finally
            {
                Utiles.WaitCursor(false);
            }
        }

        /// <summary>
        /// SelectIng Vauleは、有効かを確認
        /// </summary>
        private Boolean SelectValueChk()
        {
            // 入力チェック
            if (Config.ENABLE_FS_96 != Const.CONFIG_ON
                && (!rbtRate48.Checked || rbtRate96.Checked))
            {
                // When 96k is disabled, only 48k checked with 96k unchecked passes. This also
                // rejects the state where an invalid stored fs left both buttons unchecked.
                Utiles.ShowInputErrMsgBox(String.Format(Resources.MSG_ERR_INVALID_DATA, "FS"));
                return false;
            }

            // 0cchチェック1
            if (cboConsole1.SelectedIndex == CONS1_0CH)
            {
                // 1とbkup,gpdが0であること。
                if (cboBkup.SelectedIndex != BKUP_DSP_0CH)
                {
                    // Each rule violation shows its own message and stops at the first one found.
                    Utiles.ShowInputErrMsgBox(Resources.MSG_ERR_COSTOMIZE_0CH);
                    return false;
                }
                if (cboGpd.SelectedIndex != GPD_0CH)
                {
                    Utiles.ShowInputErrMsgBox(Resources.MSG_ERR_COSTOMIZE_GPD_0CH);
                    return false;
                }
            }

            // DSPCORE無いのPORT数を超えていないかのチェック
            Int32 iDSPCorePortCount = DataUtility.GetDspCorePortCount();
            // The three counts must add up to exactly the port count, not merely stay below it.
            // For example, a port count of 4 accepts 3+0+1 but rejects 2+1+0.
            if (iDSPCorePortCount != (cboConsole1.SelectedIndex + cboBkup.SelectedIndex + cboGpd.SelectedIndex))
            {
                Utiles.ShowInputErrMsgBox(Resources.MSG_ERR_COSTOMIZE_DSP_COREPORT_COUNT);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Check Input
        /// </summary>
        /// <returns>入力が有効な場合は、 <c>true</c>；それ以外は、<c>false</c>。</returns>
        protected override Boolean CheckInput()
        {
            // Lets the base framework run the same checks and messages as the OK button.
            if (false == SelectValueChk())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 入力された設定値を登録して、データベースへ保存します。
        /// </summary>
        /// <returns>
        /// 保存処理が成功した場合は、 <c>true</c>；それ以外は、<c>false</c>。
        /// </returns>
        protected override Boolean ApplySettings()
        {
            try
            {
                // FS

                Byte backupFs = TableData.Setup.ConfSysTbl.oUnitInstall.byFs;
                // The previous fs is kept above to detect a change. Anything other than 48k
                // checked, including neither button checked, stores 1.
                TableData.Setup.ConfSysTbl.oUnitInstall.byFs = rbtRate48.Checked ? (Byte)0 : (Byte)1;
                UInt16 version = TableData.Setup.ConfSysTbl.TblVersion;
                if (rbtRate48.Checked)
                {
                    // Bit 15 of TblVersion mirrors the rate: 48k clears it, so 0x8012 becomes
                    // 0x0012, and 96k sets it, so 0x0012 becomes 0x8012.
                    version = (UInt16)(version & ~0x8000);
                }
                else
                {
                    version |= 0x8000;
                }
                TableData.Setup.ConfSysTbl.TblVersion = version;

                // The selected indexes are the DSP counts.
                Int32 cons1Ch = cboConsole1.SelectedIndex;
                Int32 bkupDspCh = cboBkup.SelectedIndex;
                Int32 console2Ch = cboGpd.SelectedIndex;
                Logger logger = Logger.GetInstance();
                logger.Debug("4.3.1.2[DSP LIST]count start!!!");
                // Rewrites all 10 entries in a fixed order: CONSOLE1 first, then GPD, then
                // BACK_UP, then NO_USE. With 3, 1 and 2, entries 0 to 2 are CONSOLE1, 3 is GPD, 4
                // and 5 are BACK_UP, and 6 to 9 are NO_USE.
                for (Int32 i = 0; i < 10; i++)
                {
                    if (cons1Ch > i)
                    {
                        TableData.Setup.ConfSysTbl.oUnitInstall.oDspList[i].oDspCategory.byType = (Byte)EmDspType.CONSOLE1;
                        logger.Debug(String.Format("[{0}]:CONSOLE1", i));
                    }
                    else if (cons1Ch + console2Ch > i)
                    {
                        TableData.Setup.ConfSysTbl.oUnitInstall.oDspList[i].oDspCategory.byType = (Byte)EmDspType.GPD;
                        logger.Debug(String.Format("[{0}]:CONSOLE1", i));
                    }
                    else if ((cons1Ch + console2Ch + bkupDspCh) > i)
                    {
                        TableData.Setup.ConfSysTbl.oUnitInstall.oDspList[i].oDspCategory.byType = (Byte)EmDspType.BACK_UP;
                        logger.Debug(String.Format("[{0}]:BACKUP", i));
                    }
                    else
                    {
                        TableData.Setup.ConfSysTbl.oUnitInstall.oDspList[i].oDspCategory.byType = (Byte)EmDspType.NO_USE;
                        logger.Debug(String.Format("[{0}]:NO USE",i));
                    }
                }
                logger.Debug("4.3.1.2[DSP LIST]count end!!!");
                // GPD 関数ラベルリスト
                TableData.Setup.ConfSysTbl.oUnitInstall.byGpdFunctionList[(Int32)EmGpdFunction.USER_DEFINED_1] = (Byte)EmDspFunction.USER_DEFINED;
                TableData.Setup.ConfSysTbl.oUnitInstall.byGpdFunctionList[(Int32)EmGpdFunction.USER_DEFINED_2] = (Byte)EmDspFunction.USER_DEFINED;
                TableData.Setup.ConfSysTbl.oUnitInstall.byGpdFunctionList[(Int32)EmGpdFunction.AUTOMIX] = (Byte)EmDspFunction.USER_DEFINED;
                TableData.Setup.ConfSysTbl.oUnitInstall.byGpdFunctionList[(Int32)EmGpdFunction.GAIN_SHARING] = (Byte)EmDspFunction.USER_DEFINED;

                // Must run after the DSP list is rewritten, because it reads the new GPD position
                // from Setup.
                UpdateInsertionList();

                // NT stores 0 and Router stores 16.
                TableData.Setup.ConfSysTbl.bySysytemOperationMode = rbtSystemModeNt.Checked ? (Byte)0 : (Byte)16;

                // The warning is shown only when the rate actually changed. The values are already
                // written by then, and the method still returns true.
                if (backupFs != TableData.Setup.ConfSysTbl.oUnitInstall.byFs)
                {
                    McMessageBox.Show(Resources.MSG_WARN_SYSTEM_CHANGE_SAMPLING_RATE, "Warning", MessageBoxButtons.OK);
                }

            }

            catch (Exception ex)
            {
                // Fields assigned before the exception stay modified in TableData.Setup.
                McMessageBox.Error(String.Format(Resources.MSG_ERR_UPDATE, CLASS_NAME), "Error", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Insertionのリストを更新する。
        /// </summary>
        private void UpdateInsertionList()
        {
            // BEFORE
            Byte before = 0;
            // Each of before and after holds the 1-based position of the last GPD entry, or 0 when
            // there is none. For example, GPD at index 3 gives 4.
            Byte after = 0;
            for (Int32 i = 0; i < (Int32)EmDspInfo.DSP_NO_MAX; i++)
            {
                if ((Int32)EmDspType.GPD == TableData.ComapreSetup.ConfSysTbl.oUnitInstall.oDspList[i].oDspCategory.byType)
                {
                    before = (Byte)(i + 1);
                }
            }
            for (Int32 i = 0; i < (Int32)EmDspInfo.DSP_NO_MAX; i++)
            {
                if ((Int32)EmDspType.GPD == TableData.Setup.ConfSysTbl.oUnitInstall.oDspList[i].oDspCategory.byType)
                {
                    after = (Byte)(i + 1);
                }
            }
            // AFTER
            if (before == after)
            {
                // Same GPD position, or no GPD in either table, so the insertion routing stays as
                // it is.
                return;
            }

            // INSERTIONのルーティングをクリアする
            if (after == 0)
            {
                // GPD removed: every insertion entry that refers to a DSP on either side has both
                // its return and its send fully zeroed and its system name emptied.
                for (Int32 iIoNo = 0; iIoNo < (Int32)EmSrcConsLmt.SRC_CONS_SEL_MAX; iIoNo++)
                {
                    for (Int32 iChNo = 0; iChNo < (Int32)EmSrcConsLmt.SRC_CONS_CH_MAX; iChNo++)
                    {
                        if (TableData.Setup.SrcConsTbl.oInsertSrcGrp[iIoNo, iChNo].oReturnSrc.byDspNo != 0
                            || TableData.Setup.SrcConsTbl.oInsertSrcGrp[iIoNo, iChNo].oSendDest.byDspNo != 0)
                        {
                            // Clear
                            TableData.Setup.SrcConsTbl.oInsertSrcGrp[iIoNo, iChNo].oReturnSrc.byIoNo = 0;
                            TableData.Setup.SrcConsTbl.oInsertSrcGrp[iIoNo, iChNo].oReturnSrc.byDspNo = 0;
                            TableData.Setup.SrcConsTbl.oInsertSrcGrp[iIoNo, iChNo].oReturnSrc.shChNo = 0;
                            TableData.Setup.SrcConsTbl.oInsertSrcGrp[iIoNo, iChNo].oSendDest.byIoNo = 0;
                            TableData.Setup.SrcConsTbl.oInsertSrcGrp[iIoNo, iChNo].oSendDest.byDspNo = 0;
                            TableData.Setup.SrcConsTbl.oInsertSrcGrp[iIoNo, iChNo].oSendDest.shChNo = 0;
                            TableData.Setup.SrcConsTbl.oInsertSrcGrp[iIoNo, iChNo].SetSystemName( String.Empty );
                        }
                    }
                }
            }
            else // INSERTIONのルーティングのDSPを切り替える
            {
                // GPD added or moved: each nonzero DSP number is redirected to the new position.
                // IO and channel numbers are kept, and zero DSP numbers stay 0.
                for (Int32 iIoNo = 0; iIoNo < (Int32)EmSrcConsLmt.SRC_CONS_SEL_MAX; iIoNo++)
                {
                    for (Int32 iChNo = 0; iChNo < (Int32)EmSrcConsLmt.SRC_CONS_CH_MAX; iChNo++)
                    {
                        if (TableData.Setup.SrcConsTbl.oInsertSrcGrp[iIoNo, iChNo].oReturnSrc.byDspNo != 0)
                        {
                            // Update
                            TableData.Setup.SrcConsTbl.oInsertSrcGrp[iIoNo, iChNo].oReturnSrc.byDspNo = after;
                        }
                        if (TableData.Setup.SrcConsTbl.oInsertSrcGrp[iIoNo, iChNo].oSendDest.byDspNo != 0)
                        {
                            // Update
                            TableData.Setup.SrcConsTbl.oInsertSrcGrp[iIoNo, iChNo].oSendDest.byDspNo = after;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// サンプリングレートの選択が切り替わったイベント
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Instance containing the event data.</param>
        private void rbtRate_CheckedChanged(object sender, EventArgs e)
        {
            // Runs once for each button whose Checked changes, so a toggle rebuilds the lists
            // twice. The selections are saved first because clearing the items resets the
            // selection.
            Int32 iCh = cboConsole1.SelectedIndex;
            Int32 iCh2 = cboBkup.SelectedIndex;

            // Every list has 9 items and each backup list has 3, so the saved indexes stay valid
            // across rates. Only the channel labels change: 128 per DSP at 48k and 64 at 96k.
            cboConsole1.Items.Clear();
            if (rbtRate48.Checked)
            {
                cboConsole1.Items.AddRange( pstrDSPShare48 );
            }
            else
            {
                cboConsole1.Items.AddRange(pstrDSPShare96);
            }

            cboBkup.Items.Clear();
            if (rbtRate48.Checked)
            {
                cboBkup.Items.AddRange( pstrDSPBackupShare48 );
            }
            else
            {
                cboBkup.Items.AddRange( pstrDSPBackupShare96 );
            }

            // Restoring CONSOLE1 first may force cboBkup to 0 through its change event. The next
            // line then puts back the saved backup index.
            cboConsole1.SelectedIndex = iCh;
            cboBkup.SelectedIndex = iCh2;
        }

        /// Description: フォームの Dispose リソースを使用しているすべてのリソースをクリーンアップします。
        protected override void Dispose(bool disposing)
        {
            //---> Process Start >------------------------------------------------

            if (disposing && (components != null))
            {
                // Releases the container-owned components before the base form disposes itself.
                components.Dispose();
            }
            base.Dispose(disposing);
            //---< Process End <--------------------------------------------------

        }

        #region Designer generated code

        /// Description: デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// Note:        コード エディタで変更しないでください。
        private void InitializeComponent()
        {
            //---> Process Start >------------------------------------------------
            this.rbtRate48 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboGpd = new MixingConsole.Controls.ExComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblDspCorePortCount = new System.Windows.Forms.Label();
            this.cboBkup = new MixingConsole.Controls.ExComboBox();
            this.cmbConsole2 = new MixingConsole.Controls.ExComboBox();
            this.cboConsole1 = new MixingConsole.Controls.ExComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.grbFs = new System.Windows.Forms.GroupBox();
            this.rbtRate96 = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cboDsp4 = new MixingConsole.Controls.ExComboBox();
            this.cboDsp3 = new MixingConsole.Controls.ExComboBox();
            this.cboDsp2 = new MixingConsole.Controls.ExComboBox();
            this.cboDsp1 = new MixingConsole.Controls.ExComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.rbtSystemModeNt = new System.Windows.Forms.RadioButton();
            this.rbtSystemModeRouter = new System.Windows.Forms.RadioButton();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grbFs.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
			this.SuspendLayout();
            
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// pnlBaseFormBottom
			//              
			this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 374);
			this.pnlBaseFormBottom.Size = new System.Drawing.Size(336, 35);
			this.pnlBaseFormBottom.TabIndex = 1;
			// 
			// pnlBaseFormCenter
			// 
			this.pnlBaseFormCenter.Controls.Add(this.groupBox3);
			this.pnlBaseFormCenter.Controls.Add(this.groupBox2);
			this.pnlBaseFormCenter.Controls.Add(this.groupBox1);
			this.pnlBaseFormCenter.Controls.Add(this.grbFs);
			this.pnlBaseFormCenter.Size = new System.Drawing.Size(336, 374);
			this.pnlBaseFormCenter.TabIndex = 0;
			// 
			// pnlBaseFormBottomRight
			// 
			this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(160, 0);
			this.pnlBaseFormBottomRight.Size = new System.Drawing.Size(176, 35);
			// 
			// btnClose
			// 
			this.btnClose.TabIndex = 1;

			// 
			// rbtRate48
			// 
			this.rbtRate48.AutoSize = true;
			this.rbtRate48.Location = new System.Drawing.Point(145, 18);
			this.rbtRate48.Name = "rbtRate48";
			this.rbtRate48.Size = new System.Drawing.Size(54, 16);
			this.rbtRate48.TabIndex = 1;
			this.rbtRate48.Text = "48kHz";
			this.rbtRate48.UseVisualStyleBackColor = true;
            this.rbtRate48.CheckedChanged += new System.EventHandler(this.rbtRate_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cboGpd);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.lblDspCorePortCount);
			this.groupBox1.Controls.Add(this.cboBkup);
			this.groupBox1.Controls.Add(this.cmbConsole2);
			this.groupBox1.Controls.Add(this.cboConsole1);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Location = new System.Drawing.Point(12, 121);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(313, 114);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "DSP SHARE";
			// 
			// cboGpd
			// 
			this.cboGpd.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboGpd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGpd.FormattingEnabled = true;
			this.cboGpd.Items.AddRange(new object[] {
            "0",
            "1"});
			this.cboGpd.Location = new System.Drawing.Point(145, 55);
			this.cboGpd.Name = "cboGpd";
			this.cboGpd.Size = new System.Drawing.Size(121, 20);
			this.cboGpd.TabIndex = 4;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(51, 60);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(28, 12);
			this.label6.TabIndex = 6;
			this.label6.Text = "GPD";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(74, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(149, 12);
			this.label5.TabIndex = 0;
			this.label5.Text = "(DSP CORE PORT COUNT :";
			// 
			// lblDspCorePortCount
			// 
			this.lblDspCorePortCount.AutoSize = true;
			this.lblDspCorePortCount.Location = new System.Drawing.Point(221, 0);
			this.lblDspCorePortCount.Name = "lblDspCorePortCount";
			this.lblDspCorePortCount.Size = new System.Drawing.Size(23, 12);
			this.lblDspCorePortCount.TabIndex = 1;
			this.lblDspCorePortCount.Text = "xxx";
			// 
			// cboBkup
			// 
			this.cboBkup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboBkup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBkup.FormattingEnabled = true;
			this.cboBkup.Items.AddRange(new object[] {
            "0(0ch)",
            "1(128ch)",
            "2(256ch)"});
			this.cboBkup.Location = new System.Drawing.Point(145, 82);
			this.cboBkup.Name = "cboBkup";
			this.cboBkup.Size = new System.Drawing.Size(121, 20);
			this.cboBkup.TabIndex = 5;
			// 
			// cmbConsole2
			// 
			this.cmbConsole2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbConsole2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbConsole2.Enabled = false;
			this.cmbConsole2.FormattingEnabled = true;
			this.cmbConsole2.Items.AddRange(new object[] {
            "0(0ch)",
            "1(128ch)",
            "2(256ch)",
            "3(384ch)",
            "4(512ch)",
            "5(640ch)",
            "6(768ch)",
            "7(896ch)",
            "8(1024ch)"});
			this.cmbConsole2.Location = new System.Drawing.Point(143, 146);
			this.cmbConsole2.Name = "cmbConsole2";
			this.cmbConsole2.Size = new System.Drawing.Size(121, 20);
			this.cmbConsole2.TabIndex = 5;
			this.cmbConsole2.Visible = false;
			// 
			// cboConsole1
			// 
			this.cboConsole1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboConsole1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboConsole1.FormattingEnabled = true;
			this.cboConsole1.Items.AddRange(new object[] {
            "0(0ch)",
            "1(128ch)",
            "2(256ch)",
            "3(384ch)",
            "4(512ch)",
            "5(640ch)",
            "6(768ch)",
            "7(896ch)",
            "8(1024ch)"});
			this.cboConsole1.Location = new System.Drawing.Point(145, 29);
			this.cboConsole1.Name = "cboConsole1";
			this.cboConsole1.Size = new System.Drawing.Size(121, 20);
			this.cboConsole1.TabIndex = 3;
			this.cboConsole1.SelectedValueChanged += new System.EventHandler(this.cboConsole1_SelectedValueChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(51, 85);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(61, 12);
			this.label4.TabIndex = 4;
			this.label4.Text = "BKUP DSP";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Enabled = false;
			this.label3.Location = new System.Drawing.Point(49, 149);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(63, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "CONSOLE2";
			this.label3.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(51, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(63, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "CONSOLE1";
			// 
			// grbFs
			// 
			this.grbFs.Controls.Add(this.rbtRate96);
			this.grbFs.Controls.Add(this.rbtRate48);
			this.grbFs.Controls.Add(this.label1);
			this.grbFs.Location = new System.Drawing.Point(12, 12);
			this.grbFs.Name = "grbFs";
			this.grbFs.Size = new System.Drawing.Size(313, 49);
			this.grbFs.TabIndex = 0;
			this.grbFs.TabStop = false;
			this.grbFs.Text = "FS";
			// 
			// rbtRate96
			// 
			this.rbtRate96.AutoSize = true;
			this.rbtRate96.Location = new System.Drawing.Point(223, 18);
			this.rbtRate96.Name = "rbtRate96";
			this.rbtRate96.Size = new System.Drawing.Size(54, 16);
			this.rbtRate96.TabIndex = 2;
			this.rbtRate96.Text = "96kHz";
			this.rbtRate96.UseVisualStyleBackColor = false;
            this.rbtRate96.CheckedChanged += new System.EventHandler(this.rbtRate_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(19, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(95, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "SAMPLING RATE";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cboDsp4);
			this.groupBox2.Controls.Add(this.cboDsp3);
			this.groupBox2.Controls.Add(this.cboDsp2);
			this.groupBox2.Controls.Add(this.cboDsp1);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Location = new System.Drawing.Point(12, 241);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(312, 128);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "GPD FUNCTION";
			// 
			// cboDsp4
			// 
			this.cboDsp4.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDsp4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDsp4.Enabled = false;
			this.cboDsp4.FormattingEnabled = true;
			this.cboDsp4.Items.AddRange(new object[] {
            "Automix"});
			this.cboDsp4.Location = new System.Drawing.Point(143, 96);
			this.cboDsp4.Name = "cboDsp4";
			this.cboDsp4.Size = new System.Drawing.Size(121, 20);
			this.cboDsp4.TabIndex = 3;
			// 
			// cboDsp3
			// 
			this.cboDsp3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDsp3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDsp3.Enabled = false;
			this.cboDsp3.FormattingEnabled = true;
			this.cboDsp3.Items.AddRange(new object[] {
            "Automix"});
			this.cboDsp3.Location = new System.Drawing.Point(143, 70);
			this.cboDsp3.Name = "cboDsp3";
			this.cboDsp3.Size = new System.Drawing.Size(121, 20);
			this.cboDsp3.TabIndex = 2;
			// 
			// cboDsp2
			// 
			this.cboDsp2.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDsp2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDsp2.Enabled = false;
			this.cboDsp2.FormattingEnabled = true;
			this.cboDsp2.Items.AddRange(new object[] {
            "Automix"});
			this.cboDsp2.Location = new System.Drawing.Point(143, 44);
			this.cboDsp2.Name = "cboDsp2";
			this.cboDsp2.Size = new System.Drawing.Size(121, 20);
			this.cboDsp2.TabIndex = 1;
			// 
			// cboDsp1
			// 
			this.cboDsp1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboDsp1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDsp1.Enabled = false;
			this.cboDsp1.FormattingEnabled = true;
			this.cboDsp1.Items.AddRange(new object[] {
            "Automix"});
			this.cboDsp1.Location = new System.Drawing.Point(143, 18);
			this.cboDsp1.Name = "cboDsp1";
			this.cboDsp1.Size = new System.Drawing.Size(121, 20);
			this.cboDsp1.TabIndex = 0;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(51, 101);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(33, 12);
			this.label10.TabIndex = 6;
			this.label10.Text = "DSP4";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(51, 76);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(33, 12);
			this.label9.TabIndex = 5;
			this.label9.Text = "DSP3";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(51, 51);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(33, 12);
			this.label8.TabIndex = 4;
			this.label8.Text = "DSP2";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(51, 26);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(33, 12);
			this.label7.TabIndex = 3;
			this.label7.Text = "DSP1";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.rbtSystemModeRouter);
			this.groupBox3.Controls.Add(this.rbtSystemModeNt);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Location = new System.Drawing.Point(12, 67);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(312, 48);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "SYSTEM MODE";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(19, 22);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(85, 12);
			this.label11.TabIndex = 1;
			this.label11.Text = "SYSTEM MODE";
			// 
			// rbtSystemModeNt
			// 
			this.rbtSystemModeNt.AutoSize = true;
			this.rbtSystemModeNt.Checked = true;
			this.rbtSystemModeNt.Location = new System.Drawing.Point(124, 20);
			this.rbtSystemModeNt.Name = "rbtSystemModeNt";
			this.rbtSystemModeNt.Size = new System.Drawing.Size(95, 16);
			this.rbtSystemModeNt.TabIndex = 2;
			this.rbtSystemModeNt.TabStop = true;
			this.rbtSystemModeNt.Text = "NT660/NT880";
			this.rbtSystemModeNt.UseVisualStyleBackColor = true;
			// 
			// rbtSystemModeRouter
			// 
			this.rbtSystemModeRouter.AutoSize = true;
			this.rbtSystemModeRouter.Location = new System.Drawing.Point(225, 20);
			this.rbtSystemModeRouter.Name = "rbtSystemModeRouter";
			this.rbtSystemModeRouter.Size = new System.Drawing.Size(69, 16);
			this.rbtSystemModeRouter.TabIndex = 3;
			this.rbtSystemModeRouter.TabStop = true;
			this.rbtSystemModeRouter.Text = "ROUTER";
			this.rbtSystemModeRouter.UseVisualStyleBackColor = true;
			// 
			// frmCustomize
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(336, 409);
			this.Name = "frmCustomize";
			this.RightToLeftLayout = true;
			this.Text = "SETUP MENU > CUSTOMIZE";
			this.pnlBaseFormBottom.ResumeLayout(false);
			this.pnlBaseFormCenter.ResumeLayout(false);
			this.pnlBaseFormBottomRight.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.grbFs.ResumeLayout(false);
			this.grbFs.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
            
            //---< Process End <--------------------------------------------------
        }	// InitializeComponent
        #endregion
    }
}
