/*
 * Shows six DSP core settings, held in bytes 8 to 13 of the shared byAudioSetup array, in two
 * drop-downs and four radio-button pairs, and writes them back when OK is pressed. OnStartup calls
 * LoadData to fill the controls from the table. btnOK_Click calls ApplySettings and closes the
 * form only if it returns true. Each radio pair stores 1 for one option and 0 for the other. Byte
 * 8 maps through DataConst.MonoMixDim_List, while byte 9 is the PFL drop-down index itself.
 */
using System;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.FrameWork;
using MixingConsole.Common.Properties;
using MixingConsole.Controls;
using MixingConsole.Data;
using static MixingConsole.Data.TableData.Setup;

namespace MixingConsole.SetupApp.DspSetup
{
    /// <summary>
    /// DSPコアセットアップ画面
    /// </summary>
    public partial class frmDspCoreSetup : SetupAppForm
    {
        #region Constractor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmDspCoreSetup()
        {
            // コンストラクタ
            // 本画面のコンポーネントの初期化を行う
            InitializeComponent();
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// 起動時処理
        /// </summary>
        protected override ApplicationResult OnStartup()
        {
            // Any exception from LoadData lands in the catch below, so reading the table and
            // setting controls either completes or aborts startup.
            try
            {
                // データ読込
                LoadData();
                // Reached only after every control has been filled from the table.
                Logger.GetInstance().Info("Startup setting is success. @DSP CORE SETUP");
            }
            catch (Exception ex)
            {
                // 以下の条件でMCメッセージダイアログを表示して
                // 自画面を閉じる
                // ・以下、起動時処理のいずれかの処理エラーが発生した場合
                //   ① ファイル関連エラー(アクセス不可、ファイルが存在しない、
                //      ファイルに問題がある など)
                //   ② エラー(例外エラー等)
                //   ③ その他、TableDataの値の不統一不整合

                // ●MCメッセージダイアログ表示
                // ・MessageType.Error
                // ・Message: 起動処理でエラーが発生した旨のメッセージを作る
                // ・ex:发生异常的情况下
                McMessageBox.Error(string.Format(Resources.MSG_ERR_INIT, "DSP CORE SETUP"),
                    "Error", ex);

                // Returning here skips base.OnStartup, so the base startup steps run only when
                // loading succeeded.
                return ApplicationResult.StartupError;
            }

            // 基本クラスの実装どおり、処理終了
            return base.OnStartup();
        }
        #endregion

        #region メニューボタン押下時の処理
        /// <summary>
        /// "OK"ボタン押下時処理
        /// </summary>
        /// <param name="sender">イベント発生起源</param>
        /// <param name="e">イベント発生時の引数</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The finally block restores the cursor on every path, including the early return and
            // the catch.
            try
            {
                // 砂時計カーソル
                Utiles.WaitCursor(true);

                // Paired with one of the END log lines below, so each click leaves a start and an
                // outcome entry.
                Logger.GetInstance().Info("btnOK_Click STR");

                // 設定値反映
                if (!ApplySettings())
                {
                    // ApplySettings has already shown its own error dialog by this point, so only
                    // a log line is added here.
                    Logger.GetInstance().Info("btnOK_Click END ERROR");
                    // Leaves the form open with the user's selections intact so they can retry or
                    // cancel.
                    return;
                }
                // Close runs only after all six table bytes were written.
                Logger.GetInstance().Info("btnOK_Click END SUCCESS");
                
                // 最後に本画面を閉じる
                Close();
            }
            catch (Exception ex)
            {
                // 設定値がパラメータ制限外、不正な場合はここに来る。
                McMessageBox.Error("", "Error", ex);
            }
            finally
            {
                // マウスカーソル解除
                Utiles.WaitCursor(false);
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// 入力値チェック
        /// </summary>
        protected override bool CheckInput()
        {
            // 本画面では必要ない。
            return true;
        }

        /// <summary>
        /// 該当テーブルデータを読み込み、画面に表示する
        /// </summary>
        private void LoadData()
        {
            // "MONO MIX DIM LEVEL" プルダウンメニューの初期化
            // テーブルから、該当項目の値を取り出す
            int iIndex = (byte)Array.IndexOf(DataConst.MonoMixDim_List,
                DefParamSysTbl.oDspSetupMngTbl.oDspSetup.byAudioSetup[8]);            
            // The position of byte 8 within MonoMixDim_List becomes the drop-down index, so a byte
            // found at position 5 selects item 5, "6dB + L/R 3dB", and ApplySettings reverses this
            // by indexing the same list.
            cboMixLv.SelectedIndex = iIndex;

            // "PFL SOURCE" プルダウンメニューの初期化
            // テーブルから、該当項目の値を取り出す
            int iIndex2 = (DefParamSysTbl.oDspSetupMngTbl.oDspSetup.byAudioSetup[9]);
            // Byte 9 is used unchanged as the index, so 0, 1 and 2 select the three PFL items in
            // order.
            cboPFL.SelectedIndex = iIndex2;

            // "AUX PRE SOURCE" ラジオボタン2項目の初期化
            // テーブルから、該当項目の値を取り出す ポストミュート(PostAuxMute)は 0x00=プリミュート、0x01=ポストミュート 
            int iData = (DefParamSysTbl.oDspSetupMngTbl.oDspSetup.byAudioSetup[10]);
            // Convert.ToBoolean treats any nonzero byte as true, so 1 or 2 both select POST MUTE,
            // and ApplySettings then writes 1 back.
            if ( Convert.ToBoolean(iData))
            {
                // ポストミュート
                rbtPostMute.Checked = true;
            }
            else
            {
                // プリミュート
                rbtPreMute.Checked = true;
            }

            // "MT ST->MONO ASSIGN MODE" ラジオボタン2項目の初期化
            // テーブルから、該当項目の値を取り出す
            int iData2 = (DefParamSysTbl.oDspSetupMngTbl.oDspSetup.byAudioSetup[11]);
            // Nonzero selects L->ODD R->EVEN, and zero selects LR MIX.
            if (Convert.ToBoolean(iData2) )
            {
                //  L->ODD R->EVEN アサイン にチェック
                rbtLOddAssign.Checked = true;
            }
            else
            {
                //  LR混合 にチェック
                rbtLRMixAssign.Checked = true;

            }

            
            // "EXT INT MODE" ラジオボタン2項目の初期化
            // テーブルから、該当項目の値を取り出す   ミックス（ExtInt）はミックスの方が1
            int iData3 = (DefParamSysTbl.oDspSetupMngTbl.oDspSetup.byAudioSetup[12]);
            // Nonzero selects MIX, and zero selects INT.
            if (Convert.ToBoolean(iData3))
            {
                //   ミックス にチェック
                rbtMix.Checked = true;
            }
            else
            {
                //   INT にチェック
                rbtInt.Checked = true;
            }


            // "BT CUT" ラジオボタン2項目の初期化
            // テーブルから、該当項目の値を取り出す  ビーチカット(BeachCut)はDisableが1
            int iData4 = (DefParamSysTbl.oDspSetupMngTbl.oDspSetup.byAudioSetup[13]);
            // In this pair a nonzero byte means DISABLE, so the meaning is the reverse of the
            // button's position in the panel.
            if (Convert.ToBoolean( iData4 ) )
            {
                // disable
                rbtDisable.Checked = true;
            }
            else
            {
                // enable
                rbtEnable.Checked = true;
            }

            
            // Logged only when every byte read and every control assignment succeeded.
            Logger.GetInstance().Info("Load from TableData was complete. @DSP CORE SETUP");
        }

        /// <summary>
        /// テーブルへ値の反映
        /// </summary>
        protected override bool ApplySettings()
        {
            // Exceptions from the writes below are caught here and turned into a false return, so
            // btnOK_Click's own catch does not see them.
            try
            {
                // "MONO MIX DIM LEVEL" 
                // テーブルへ値の反映                
                int iIndex = cboMixLv.SelectedIndex;
                // An index of -1, meaning nothing selected, throws on this array access and lands
                // in the catch below. The bytes are written one after another, so a throw part way
                // leaves the earlier bytes already changed.
                DefParamSysTbl.oDspSetupMngTbl.oDspSetup.byAudioSetup[8] 
                    = DataConst.MonoMixDim_List[iIndex];

                // "PFL SOURCE" 
                // テーブルへ値の反映                
                int iIndex2 = cboPFL.SelectedIndex;                
                // The drop-down index goes straight into the byte, matching how LoadData reads it.
                DefParamSysTbl.oDspSetupMngTbl.oDspSetup.byAudioSetup[9] = (byte)iIndex2;

                // "AUX PRE SOURCE" 
                // テーブルへ値の反映              
                byte bData = 0;
                // Only the POST MUTE button sets 1, and PRE MUTE leaves the default 0.
                if (rbtPostMute.Checked)
                {
                    // ポストミュート
                    bData = 1;
                }

                // Always writes 0 or 1, whatever nonzero value was loaded.
                DefParamSysTbl.oDspSetupMngTbl.oDspSetup.byAudioSetup[10] = bData;

                // "MT ST->MONO ASSIGN MODE" 
                // テーブルへ値の反映                
                byte bData2 = 0;
                // L->ODD R->EVEN gives 1, and LR MIX keeps 0.
                if (rbtLOddAssign.Checked)
                {
                    //  1; L->ODD R->EVEN アサイン
                    bData2 = 1;
                }
                // Stores the normalized 0 or 1 for the assign mode.
                DefParamSysTbl.oDspSetupMngTbl.oDspSetup.byAudioSetup[11] = bData2;

                // "EXT INT MODE" 
                // テーブルへ値の反映                
                byte bData3 = 0;
                // MIX gives 1, and INT keeps 0.
                if (rbtMix.Checked)
                {
                    //  1; ミックス
                    bData3 = 1;
                }
                // Stores the normalized 0 or 1 for EXT INT MODE.
                DefParamSysTbl.oDspSetupMngTbl.oDspSetup.byAudioSetup[12] = bData3;


                // "BT CUT" 
                // テーブルへ値の反映                
                byte bData4 = 0;
                // DISABLE gives 1, matching the inverted reading in LoadData.
                if (rbtDisable.Checked)
                {
                    // 1; disable
                    bData4 = 1;
                }
                // Last of the six writes, so the success log below implies that all six were
                // stored.
                DefParamSysTbl.oDspSetupMngTbl.oDspSetup.byAudioSetup[13] = bData4;

                // TableData更新の成功ログを出力
                Logger.GetInstance().Info(
                    "Table[oDspSetupMngTbl(oDspSetup)] updated successfully. @DSP CORE SETUP");
            }
            catch (Exception ex)
            {
                // DBへの設定値反映でエラー

                // ●MCメッセージダイアログ表示
                // ・MessageType.Error
                // ・Message: 更新処理の失敗を知らせる旨のメッセージを作る
                // ・ex:发生异常的情况下
                McMessageBox.Error(string.Format(Resources.MSG_ERR_UPDATE, "DSP CORE SETUP"),
                    "Error", ex);
                // False keeps the form open, because btnOK_Click skips Close on this result.
                return false;
            }
            // 処理成功
            return true;
        }

        #endregion

        /// <summary>
        /// Hooked to FormClosed in InitializeComponent, and it only logs.
        /// </summary>
        private void frmDspCoreSetup_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Logged for every close, whether it came from OK or from other close paths.
            Logger.GetInstance().Info("frmDspCoreSetup_FormClosed");
        }
    }
}
