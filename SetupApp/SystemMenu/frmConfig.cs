/*
 * Lets the user edit the system CONFIG settings: change-over modes, sync reference and sources,
 * switch-back mode and the TB MIC INPUT resource. OnStartup calls LoadData, which copies values
 * from DefParamSysTbl and SrcConsTbl into the controls and copies the TB MIC resource into the
 * staged fields pbyIoNo and pshrtChNo. Clicking the TB MIC combo sends a command to the setup
 * menu, and a reply handled by OnProcessCommand replaces the combo's single item and the staged
 * fields. OK runs CheckInput and then ApplySettings, and closes the form only when both succeed.
 * In this form, only ApplySettings writes to the tables.
 */
using System;
using System.Windows.Forms;

using MixingConsole.Common;
using MixingConsole.Data;
using static MixingConsole.Data.TableData.Setup;
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp.SystemMenu
{
    /// <summary>
    /// CONFIG 
    /// <para>81-15-0</para> 
    /// </summary>
    public partial class frmConfig : SetupAppForm
    {
        #region Define

        /// <summary>TR LINK表示フォーマット</summary>
        private const string FORMAT_MIC = "TR-LINK{0}-{1}";

        #endregion

        #region Field

        /// <summary>TB MIC INPUT IO</summary>
        /// <remarks>81-15-1用追加フィールド</remarks>
        private byte pbyIoNo = 0;

        /// <summary>TB MIC INPUT CH</summary>
        /// <remarks>81-15-1用追加フィールド</remarks>
        private Int16 pshrtChNo = 0;
        #endregion

        #region 初期化処理

        /// <summary>
        /// Constructor
        /// </summary>
        public frmConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// <para>Application開始後、本処理を行います。</para>  
        /// </summary>
        /// <returns>起動処理結果[ApplicationResult]</returns>
        protected override ApplicationResult OnStartup()
        {
            try
            {
                // Any exception while reading the tables skips base.OnStartup, shows the init
                // error and returns FAILED_STARTUP.
                LoadData();

                //起動成功ログ出力  
                Logger.GetInstance().Info("Startup setting is Success. @CONFIG");

            }
            catch (Exception e)
            {
                McMessageBox.Error(string.Format(MixingConsole.Common.Properties.Resources.MSG_ERR_INIT, "CONFIG"), "Error", e);
                return ApplicationResult.FAILED_STARTUP;
            }

            //基底処理呼び出し
            return base.OnStartup();
        }

        #endregion

        #region Event Hander

        /// <summary>
        /// TB MIC INPUTクリック時に選択要求を送信します。  
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        /// <remarks>81-15-1用追加メソッド</remarks>
        private void cboConsole1_Click(object sender, EventArgs e)
        {
            //アプリ起動トレース送信
            this.Console.SendApplicationStartup(enInvokeId.SetupMenu);
            //引数生成
            ResourceIdArgs resIdArgs = new ResourceIdArgs();
            //発生元を指定
            resIdArgs.CallerId = enInvokeId.TbMicInput;
            // An empty combo sends an empty name rather than null. A reply with CallerId
            // SetupMenu, handled in OnProcessCommand, is what changes the combo and the staged
            // IoNo/ChNo.
            resIdArgs.Name = this.cboConsole1.SelectedItem == null ? string.Empty : this.cboConsole1.SelectedItem.ToString();
            //コマンド送信
            this.Console.SendApplicationCommand(enInvokeId.SetupMenu, resIdArgs);
        }

        /// <summary>
        /// <para>OKボタンクリック時に呼び出され、入力チェック後に設定を反映してフォームを閉じます。  
        /// 問題があればShowInputErrMsgBoxを表示し、フォームに制御を返します。</para>
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベント引数</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The early returns below still pass through finally, so the wait cursor is always
            // reset. Exceptions are only logged, and the form stays open.
            try
            {
                Utiles.WaitCursor(true);    //カーソルを「WAITカーソル」にする
                //入力チェックの場合
                if (!CheckInput())
                {
                    // Invalid input leaves the tables untouched and keeps the form open.
                    return;
                }

                //入力チェックが「OK」の時の場合
                if (!ApplySettings())
                {
                    // A failed apply keeps the form open. ApplySettings has already shown its own
                    // error.
                    return;
                }

                //このフォームを閉じる
                this.Close();
            }
            catch (Exception ex)
            {
                Logger.GetInstance().Error("ERROR @ " + this.Name + " > btnOK_Click", ex);
            }
            finally
            {
                //マウスカーソルをデフォルトの矢印カーソルに戻す
                Utiles.WaitCursor(false);
            }
        }

        #endregion

        #region private Method

        /// <summary>
        /// 入力値チェックを行います。
        /// </summary>
        /// <returns>True: OK、False:入力エラー</returns>
        protected override bool CheckInput()
        {
            try
            {
                // An exception during the check counts as invalid input, so OK neither applies nor
                // closes.
                return this.InputValueChk();
            }
            catch (Exception e)
            {
                Logger.GetInstance().Error(e);
                return false;
            }
        }


        /// <summary>
        /// 入力した値で対応するデータを変更する。
        /// </summary>
        /// <returns>True: 正常、False:異常</returns>
        protected override bool ApplySettings()
        {
            // Writes go straight into the shared tables one after another. If an exception occurs
            // partway, the fields written before it keep their new values, and false is returned.
            try
            {
                //システムモード変更
                DefParamSysTbl.oRouterSetupMng.oRouterUtlity.byRouterAct = (byte)((rbtConsoleSystemManu.Checked) ? 0 : 1);
                DefParamSysTbl.oRouterSetupMng.oRouterUtlity.byBackupDsp = (byte)((rbtConsoleBkupManu.Checked) ? 0 : 1);

                //SYNC（リファレンス）変更
                int syncSel = DefParamSysTbl.oRouterSetupMng.oExtSyncInfo.bySyncSel;
                // Only the two low reference bits are replaced and the upper bits are kept. For
                // example, stored 0x0E becomes 0x0C, then 0x0D for INTERNAL or 0x0E for EXTERNAL.
                // LoadData reads bit 0x01 first, so the two choices never coexist after saving.
                syncSel &= ~0x03;
                if (rbtSyncInternal.Checked)
                {
                    syncSel |= 0x01;
                }
                else
                {
                    syncSel |= 0x02;
                }
                DefParamSysTbl.oRouterSetupMng.oExtSyncInfo.bySyncSel = (byte)syncSel;

                //SYNC（SYNC1）変更
                int sync1Prm = DefParamSysTbl.oRouterSetupMng.oExtSyncInfo.bySync1Prm;
                // The low three bits hold the source as the combo index 0–4, and the upper bits
                // are preserved. For example, stored 0x13 with WORD (index 2) gives 0x10 | 2 =
                // 0x12. GetSyncSourceSelectedIndex maps these values back to the same index.
                sync1Prm &= ~0x07;
                sync1Prm |= cboSync1.SelectedIndex;
                DefParamSysTbl.oRouterSetupMng.oExtSyncInfo.bySync1Prm = (byte)sync1Prm;

                //SYNC2 SOURCE 変更
                int sync2Prm = DefParamSysTbl.oRouterSetupMng.oExtSyncInfo.bySync2Prm;
                // Uses the same three-bit layout as SYNC1, applied to the SYNC2 parameter.
                sync2Prm &= ~0x07;
                sync2Prm |= cboSync2.SelectedIndex;
                DefParamSysTbl.oRouterSetupMng.oExtSyncInfo.bySync2Prm = (byte)sync2Prm;

                //TbMicInput変更(IoNo,ChNoを更新)
                SrcConsTbl.oTbSrc.byIoNo = this.pbyIoNo;
                // Writes the staged resource, which is either the value loaded at startup or the
                // last one received in OnProcessCommand.
                SrcConsTbl.oTbSrc.shChNo = this.pshrtChNo;

                //SWITCH BACK MODE 変更
                if (rbtSwitchbackMode1.Checked)
                {
                    // MODE 1 is stored as 0 and MODE 2 as 1, the same mapping LoadData reads back.
                    DefParamSysTbl.oRouterSetupMng.oExtSyncInfo.byManualSyncCtrl = (byte)0;
                }
                else
                {
                    DefParamSysTbl.oRouterSetupMng.oExtSyncInfo.byManualSyncCtrl = (byte)1;
                }

                Logger.GetInstance().Info("Table[DefParamSysTbl and SrcConsTbl] updated successfully. @CONFIG");
                return true;
            }
            catch (Exception e)
            {
                McMessageBox.Error(string.Format(MixingConsole.Common.Properties.Resources.MSG_ERR_UPDATE, "CONFIG"), "Error", e);
                return false;
            }
        }

        /// <summary>
        /// アプリケーションコマンドを処理します。
        /// </summary>
        /// <param name="args">処理対象のコマンド</param>
        /// <returns>処理結果</returns>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try
            {
                // Any argument type other than ResourceIdArgs is logged and reported as
                // FAILED_STARTUP without touching the controls.
                ResourceIdArgs resIdArgs = args as ResourceIdArgs;
                if (resIdArgs == null)
                {
                    Logger.GetInstance().Error("Invalid Argument @ " + this.Name + ".OnProcessCommand : " + args);
                    return ApplicationResult.FAILED_STARTUP;
                }

                //Tb Mic Input
                if (resIdArgs.CallerId == enInvokeId.SetupMenu && resIdArgs.Name != null)
                {
                    //Controlをセットする
                    this.SelectComboBoxItem(resIdArgs.Name);

                    //選択したResourceをfieldに記録
                    this.pbyIoNo = resIdArgs.SrcData.stResourceData.oIoCh.byIoNo;
                    // These values are staged only. SrcConsTbl is not changed until OK succeeds in
                    // ApplySettings.
                    this.pshrtChNo = resIdArgs.SrcData.stResourceData.oIoCh.shChNo;
                    Logger.GetInstance().Debug("Update [TB MIC INPUT] @CONFIG(only local) : " + pbyIoNo + ", " + pshrtChNo);
                }

                // Replies with another CallerId or a null Name are accepted without any change.
                return ApplicationResult.Generic;
            }
            catch (Exception ex)
            {
                McMessageBox.Error(MixingConsole.Common.Properties.Resources.MSG_ERR_DISPLAY_CHANGE, "Error", ex);
                return ApplicationResult.FAILED_STARTUP;
            }
        }

        /// <summary>
        /// Load Data
        /// </summary>
        private void LoadData()
        {
            //System Priority <Manual>
            if (DefParamSysTbl.oRouterSetupMng.oRouterUtlity.byRouterAct == 0)
            {
                // A value of 0 means MANUAL, and any non-zero value selects AUTO. The same rule
                // applies to the backup DSP below.
                this.rbtConsoleSystemManu.Checked = true;
            }
            //System Priority <Auto>
            else
            {
                this.rbtConsoleSystemAuto.Checked = true;
            }

            //Backup DSP <Manual>
            if (DefParamSysTbl.oRouterSetupMng.oRouterUtlity.byBackupDsp == 0)
            {
                this.rbtConsoleBkupManu.Checked = true;
            }
            //Bakcup DSP <Auto>
            else
            {
                this.rbtConsoleBkupAuto.Checked = true;
            }

            //SYNC <Internal/External> 
            if (Convert.ToBoolean(DefParamSysTbl.oRouterSetupMng.oExtSyncInfo.bySyncSel & 0x01))
            {
                // The designer already checks INTERNAL, so this assignment raises no
                // CheckedChanged. If neither bit 0x01 nor 0x02 is set, INTERNAL simply stays
                // checked.
                this.rbtSyncInternal.Checked = true;
            }
            else if (Convert.ToBoolean(DefParamSysTbl.oRouterSetupMng.oExtSyncInfo.bySyncSel & 0x02))
            {
                // Checking EXTERNAL raises rbtSyncExternal_CheckedChanged, which enables both sync
                // combos.
                this.rbtSyncExternal.Checked = true;
            }

            // This explicit disable is needed because the designer-checked INTERNAL never raised
            // its handler. The source indexes are loaded after the radios are settled, so a
            // handler resetting them to OFF cannot overwrite the table values.
            if (this.rbtSyncInternal.Checked)
            {
                this.cboSync1.Enabled = false;
                this.cboSync2.Enabled = false;
            }

            //SYNC <SYNC1>
            this.cboSync1.SelectedIndex = GetSyncSourceSelectedIndex(DefParamSysTbl.oRouterSetupMng.oExtSyncInfo.bySync1Prm);
            //SYNC <SYNC2 SOURCE>
            this.cboSync2.SelectedIndex = GetSyncSourceSelectedIndex(DefParamSysTbl.oRouterSetupMng.oExtSyncInfo.bySync2Prm);

            //TB MIC INPUT
            this.pbyIoNo = SrcConsTbl.oTbSrc.byIoNo;
            // The staged copy ensures that pressing OK without choosing a new resource writes the
            // original IoNo/ChNo back unchanged.
            this.pshrtChNo = SrcConsTbl.oTbSrc.shChNo;

            //TB MIC INPUT-ドロップダウン選択値
            string micValue = DataUtility.GetResoceDataTrLink(SrcConsTbl.oTbSrc);
            //ドロップダウンリストセット
            this.SelectComboBoxItem(micValue);

            //SWITCH BACK MODE
            if (DefParamSysTbl.oRouterSetupMng.oExtSyncInfo.byManualSyncCtrl == 0)
            {
                // Both radios are set explicitly so that each stored value yields exactly one
                // checked mode. Zero gives MODE 1, and any other value gives MODE 2.
                this.rbtSwitchbackMode1.Checked = true;
                this.rbtSwitchbackMode2.Checked = false;
            }
            else
            {
                this.rbtSwitchbackMode1.Checked = false;
                this.rbtSwitchbackMode2.Checked = true;
            }

            Logger.GetInstance().Info("Load from TableData was complete. @CONFIG");
        }

        /// <summary>
        /// Input Value Range Check
        /// </summary>
        /// <returns></returns>
        private bool InputValueChk()
        {

            // Checks the displayed text of the single combo item against the TR setting range,
            // using the same test as the recommended-item flag in SelectComboBoxItem.
            string micValue = this.cboConsole1.Text;

            if (!DataUtility.ChkTrSettingRange(micValue, 1))
            {
                Utiles.ShowInputErrMsgBox(MixingConsole.Common.Properties.Resources.MSG_ERR_SYSTEM_TR_LINK_RANGE_OVER);
                // Returning false here makes btnOK_Click stop before ApplySettings.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get Sync Source Selected Index
        /// </summary>
        /// <param name="syncPrm"></param>
        /// <returns></returns>
        private int GetSyncSourceSelectedIndex(byte syncPrm)
        {
            // Bits are tested in priority order and only the low three bits matter. For example,
            // 0x05 gives 4, 0x03 gives 3, 0x02 gives 2, 0x01 gives 1, and 0x00 or 0x08 gives 0.
            // This matches the order of the combo items from OFF to AES3.
            int selectedIndex = 0;
            
            //台数リンク
            if ((syncPrm & 0x04) == 0x04)
            {
                selectedIndex = 4;
            }
            //AESid
            else if ((syncPrm & 0x03) == 0x03)
            {
                selectedIndex = 3;
            }
            //WORD 
            else if ((syncPrm & 0x02) == 0x02)
            {
                selectedIndex = 2;
            }
            //VIDEO
            else if ((syncPrm & 0x01) == 0x01)
            {
                selectedIndex = 1;
            }
            else
            {
                selectedIndex = 0;
            }

            return selectedIndex;
        }

        /// <summary>
        /// コンボボックスの選択値をセットする。
        /// </summary>
        /// <remarks>
        /// TB MIC INPUT用
        /// </remarks>
        /// <param name="item">アイテム文字列</param>
        private void SelectComboBoxItem(string item)
        {
            //固定文字列名に設定する
            this.cboConsole1.Items.Clear();
            // The list always holds exactly one entry, the given string, so SelectedItem and Text
            // equal it.
            this.cboConsole1.Items.Add(item);
            this.cboConsole1.SelectedItem = item;
            //下線付き表示
            bool[] trRanges = { DataUtility.ChkTrSettingRange(item, 1) };
            // The flag array is parallel to Items and has one element for the single entry, set
            // from the same range check that InputValueChk uses.
            this.cboConsole1.RecommendedItems = trRanges;
        }

        /// <summary>
        /// EXTERNAL選択時にSYNC1、SYNC2のコンボボックスを有効化する。
        /// </summary>
        /// <param name="sender">イベントを生成したオブジェクト</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void rbtSyncExternal_CheckedChanged(object sender, EventArgs e)
        {
            // Re-enables the combos but keeps their current indexes. If INTERNAL's handler ran
            // first, they may already have been reset to OFF.
            this.cboSync1.Enabled = true;
            this.cboSync2.Enabled = true;
        }

        /// <summary>
        /// INTERNAL選択時にSYNC1、SYNC2のコンボボックスを無効化する。
        /// INTERNAL選択時の制御設定は[OFF]に実施する。
        /// </summary>
        /// <param name="sender">イベントを生成したオブジェクト</param>
        /// <param name="e">発生したイベントのデータ</param>
        private void rbtSyncInternal_CheckedChanged(object sender, EventArgs e)
        {
            //コントロール無効化
            this.cboSync1.Enabled = false;
            // This handler runs on every change of INTERNAL's Checked state. Each run forces both
            // sources to index 0 (OFF), which ApplySettings then writes as a low-bit value of 0.
            this.cboSync1.SelectedIndex = 0;
            this.cboSync2.Enabled = false;
            this.cboSync2.SelectedIndex = 0;
        }
        #endregion
    }
}
