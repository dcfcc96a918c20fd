/*
 * Presents a menu of channel-type buttons that load, hand off and store default DSP bitmaps. Six
 * buttons each read one row of the default-parameter bitmap table and send it to the MENU_SETUP
 * application. Each of those clicks records its own menu id in poInvokeId. When a ResourceIdArgs
 * command later arrives in OnProcessCommand, that recorded id decides which row SetBitMap
 * overwrites, and the id is then cleared. A reply is only stored if a channel click came first.
 * The seventh button starts a separate application and takes no part in this exchange.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Common.Properties;
using static MixingConsole.Data.TableData.Setup;
using MixingConsole.FrameWork;


namespace MixingConsole.SetupApp.DspSetup
{
    public partial class frmDspDefaultMenu : ApplicationForm
    {
        /// <summary>
        /// Remembers which channel button is waiting for a bitmap to come back; MENU_NONE means
        /// nothing is pending. Only one request is tracked at a time, so a second channel click
        /// before the reply overwrites it and the reply is stored under the later channel type.
        /// </summary>
        private enInvokeId poInvokeId = enInvokeId.MENU_NONE;

        /// <summary>
        /// Each value is used directly as the second index into byDspCtlBuxAssign, e.g. AUX = 3
        /// reads and writes GetArray(0, 3). NONE = -1 means no pending request and is never used as
        /// an index, because OnProcessCommand skips the write for it.
        /// </summary>
        private enum CHANNEL_TYPE
        {
            NONE = -1,
            INPUT = 0,
            MASTER = 1,
            GROUP = 2,
            AUX = 3,
            N1 = 4,
            MT = 5,
        }

        //--------------------------------------------------------------------------------
        #region public method

        public frmDspDefaultMenu()
            : base()
        {
            // Creates the buttons and wires each Click event to its handler below.
            InitializeComponent();
        }
        #endregion

        //--------------------------------------------------------------------------------
        #region protected method

        protected override ApplicationResult OnStartup()
        {
            // If positioning or logging throws, the user sees an error and COMPLETED_NG is
            // returned without calling the base startup.
            try
            {
                Location = Const.DEFAULT_POS_MENU_LV_3;
                Logger.GetInstance().Info("Startup setting is Success. @DSP DEFAULT MENU");
            }
            catch (Exception ex)
            {
                McMessageBox.Error(
                    string.Format(Resources.MSG_ERR_INIT, "DSP DEFAULT MENU"),
                    "Error", ex);

                return ApplicationResult.COMPLETED_NG;
            }

            // Reached only when positioning and logging succeeded.
            return base.OnStartup();
        }

        protected override ApplicationResult OnPreShutdown()
        {
            // Adds nothing to the base shutdown; a pending poInvokeId is left as it is.
            return base.OnPreShutdown();
        }

        /// <summary>
        /// [INPUTチャンネル パラメータデフォルト]ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInputChannel_Click(object sender, EventArgs e)
        {
            try
            {
                // Set before anything is sent, so a reply handled by OnProcessCommand is mapped
                // back to the INPUT row.
                poInvokeId = enInvokeId.MENU_DEF_PARAM_IN;

                // Reads table row 0, column 0 (INPUT = 0).
                byte[] byBitMap = GetBitMap(CHANNEL_TYPE.INPUT);

                Logger.GetInstance().Info("btnInputChannel_Click");
                // The setup application is started first, then sent the command carrying the
                // caller id and the bitmap; the caller id lets it tell which menu entry opened it.
                Console.SendApplicationStartup(enInvokeId.MENU_SETUP);

                //表示するスロット・ビットマップを渡す
                Console.SendApplicationCommand(
                    enInvokeId.MENU_SETUP,
                    new ResourceIdArgs()
                    {
                        CallerId = enInvokeId.MENU_DEF_PARAM_IN,
                        byBitMap = byBitMap
                    }
                );
            }
            catch (Exception ex)
            {
                // Cleared so that no later reply is written into the table for a request that
                // failed here.
                poInvokeId = enInvokeId.MENU_NONE;	// 正常又は異常で制御完了

                McMessageBox.Error(
                    string.Format(Resources.MSG_ERR_FORM_OPEN, "INPUT CHANNEL PARAMETER DEFAULT"),
                    "Error", ex);
            }
        }

        /// <summary>
        /// [MASTERチャンネル パラメータデフォルト]ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMasterChannel_Click(object sender, EventArgs e)
        {
            try
            {
                // Same sequence as the INPUT handler, using the MASTER column (index 1).
                poInvokeId = enInvokeId.MENU_DEF_PARAM_MA;

                byte[] byBitMap = GetBitMap(CHANNEL_TYPE.MASTER);

                Logger.GetInstance().Info("btnMasterChannel_Click");
                Console.SendApplicationStartup(enInvokeId.MENU_SETUP);

                //表示するスロット・ビットマップを渡す
                Console.SendApplicationCommand(
                    enInvokeId.MENU_SETUP,
                    new ResourceIdArgs()
                    {
                        CallerId = enInvokeId.MENU_DEF_PARAM_MA,
                        byBitMap = byBitMap
                    }
                );
            }
            catch (Exception ex)
            {
                // Cleared on failure so a stray reply does not overwrite the MASTER row.
                poInvokeId = enInvokeId.MENU_NONE;	// 正常又は異常で制御完了

                McMessageBox.Error(
                    string.Format(Resources.MSG_ERR_FORM_OPEN, "MASTER CHANNEL PARAMETER DEFAULT"),
                    "Error", ex);
            }
        }

        /// <summary>
        /// [GROUPチャンネル パラメータデフォルト]ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGroupChannel_Click(object sender, EventArgs e)
        {
            try
            {
                // Same sequence as the INPUT handler, using the GROUP column (index 2).
                poInvokeId = enInvokeId.MENU_DEF_PARAM_GP;

                byte[] byBitMap = GetBitMap(CHANNEL_TYPE.GROUP);

                Logger.GetInstance().Info("btnGroupChannel_Click");
                Console.SendApplicationStartup(enInvokeId.MENU_SETUP);

                //表示するスロット・ビットマップを渡す
                Console.SendApplicationCommand(
                    enInvokeId.MENU_SETUP,
                    new ResourceIdArgs()
                    {
                        CallerId = enInvokeId.MENU_DEF_PARAM_GP,
                        byBitMap = byBitMap
                    }
                );
            }
            catch (Exception ex)
            {
                // Cleared on failure so a stray reply does not overwrite the GROUP row.
                poInvokeId = enInvokeId.MENU_NONE;	// 正常又は異常で制御完了

                McMessageBox.Error(
                    string.Format(Resources.MSG_ERR_FORM_OPEN, "GROUP CHANNEL PARAMETER DEFAULT"),
                    "Error", ex);
            }
        }

        /// <summary>
        /// [AUXチャンネル パラメータデフォルト]ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAuxChannel_Click(object sender, EventArgs e)
        {
            try
            {
                // Same sequence as the INPUT handler, using the AUX column (index 3).
                poInvokeId = enInvokeId.MENU_DEF_PARAM_AX;

                byte[] byBitMap = GetBitMap(CHANNEL_TYPE.AUX);

                Logger.GetInstance().Info("btnAuxChannel_Click");
                Console.SendApplicationStartup(enInvokeId.MENU_SETUP);

                //表示するスロット・ビットマップを渡す
                Console.SendApplicationCommand(
                    enInvokeId.MENU_SETUP,
                    new ResourceIdArgs()
                    {
                        CallerId = enInvokeId.MENU_DEF_PARAM_AX,
                        byBitMap = byBitMap
                    }
                );
            }
            catch (Exception ex)
            {
                // Cleared on failure so a stray reply does not overwrite the AUX row.
                poInvokeId = enInvokeId.MENU_NONE;	// 正常又は異常で制御完了

                McMessageBox.Error(
                    string.Format(Resources.MSG_ERR_FORM_OPEN, "AUX CHANNEL PARAMETER DEFAULT"),
                    "Error", ex);
            }
        }

        /// <summary>
        /// [N-1チャンネル パラメータデフォルト]ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnN1Channel_Click(object sender, EventArgs e)
        {
            try
            {
                // Same sequence as the INPUT handler, using the N1 column (index 4).
                poInvokeId = enInvokeId.MENU_DEF_PARAM_N1;

                byte[] byBitMap = GetBitMap(CHANNEL_TYPE.N1);

                Logger.GetInstance().Info("btnN1Channel_Click");
                Console.SendApplicationStartup(enInvokeId.MENU_SETUP);

                //表示するスロット・ビットマップを渡す
                Console.SendApplicationCommand(
                    enInvokeId.MENU_SETUP,
                    new ResourceIdArgs()
                    {
                        CallerId = enInvokeId.MENU_DEF_PARAM_N1,
                        byBitMap = byBitMap
                    }
                );
            }
            catch (Exception ex)
            {
                // Cleared on failure so a stray reply does not overwrite the N1 row.
                poInvokeId = enInvokeId.MENU_NONE;	// 正常又は異常で制御完了

                McMessageBox.Error(
                    string.Format(Resources.MSG_ERR_FORM_OPEN, "N-1 CHANNEL PARAMETER DEFAULT"),
                    "Error", ex);
            }
        }

        /// <summary>
        /// [MTチャンネル パラメータデフォルト]ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMtChannel_Click(object sender, EventArgs e)
        {
            try
            {
                // Same sequence as the INPUT handler, using the MT column (index 5).
                poInvokeId = enInvokeId.MENU_DEF_PARAM_MT;

                byte[] byBitMap = GetBitMap(CHANNEL_TYPE.MT);

                Logger.GetInstance().Info("btnMtChannel_Click");
                Console.SendApplicationStartup(enInvokeId.MENU_SETUP);

                //表示するスロット・ビットマップを渡す
                Console.SendApplicationCommand(
                    enInvokeId.MENU_SETUP,
                    new ResourceIdArgs()
                    {
                        CallerId = enInvokeId.MENU_DEF_PARAM_MT,
                        byBitMap = byBitMap
                    }
                );
            }
            catch (Exception ex)
            {
                // Cleared on failure so a stray reply does not overwrite the MT row.
                poInvokeId = enInvokeId.MENU_NONE;	// 正常又は異常で制御完了

                McMessageBox.Error(
                    string.Format(Resources.MSG_ERR_FORM_OPEN, "MT CHANNEL PARAMETER DEFAULT"),
                    "Error", ex);
            }
        }

        /// <summary>
        /// [INPUT/BUSチャンネル パラメータデフォルト]ボタン押下時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnInputBusChannel_Click(object sender, EventArgs e)
        {
            try
            {
                Logger.GetInstance().Info("btnInputBusChannel_Click");
                
                // Unlike the six channel buttons, this sends no bitmap and leaves poInvokeId
                // untouched, so a request from an earlier channel button stays pending.
                Console.SendApplicationStartup(enInvokeId.MENU_DEF_PARAM_IO_BU);
            }
            catch (Exception ex)
            {
                McMessageBox.Error(
                    string.Format(Resources.MSG_ERR_FORM_OPEN, "INPUT/BUS CHANNEL PARAMETER DEFAULT"),
                    "Error", ex);
            }
        }
        #endregion

        //--------------------------------------------------------------------------------
        #region 受信メソッド

        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try
            {
                // Only ResourceIdArgs carries a bitmap; any other argument type, including null,
                // is logged and rejected with COMPLETED_NG.
                ResourceIdArgs cArg = args as ResourceIdArgs;
                if (null == cArg)
                {
                    Logger.GetInstance().Error("Invalid Argument @ frmDspDefaultMenu.OnProcessCommand : " +
                        args);
                    return ApplicationResult.COMPLETED_NG;
                }

                Logger.GetInstance().Info("OnProcessCommand enInvokeId:" + poInvokeId);

                // Starts as NONE so that an unmatched invoke id leads to no write.
                CHANNEL_TYPE type = CHANNEL_TYPE.NONE;

                // Maps the pending request back to its channel type; any other id, including
                // MENU_NONE, leaves type as NONE. In that case the method still returns
                // COMPLETED_OK while writing nothing.
                switch (poInvokeId)
                {
                    case enInvokeId.MENU_DEF_PARAM_IN: type = CHANNEL_TYPE.INPUT; break;
                    case enInvokeId.MENU_DEF_PARAM_AX: type = CHANNEL_TYPE.AUX; break;
                    case enInvokeId.MENU_DEF_PARAM_MA: type = CHANNEL_TYPE.MASTER; break;
                    case enInvokeId.MENU_DEF_PARAM_N1: type = CHANNEL_TYPE.N1; break;
                    case enInvokeId.MENU_DEF_PARAM_GP: type = CHANNEL_TYPE.GROUP; break;
                    case enInvokeId.MENU_DEF_PARAM_MT: type = CHANNEL_TYPE.MT; break;
                }

                if (CHANNEL_TYPE.NONE != type)
                {
                    // The table row is overwritten first; the pending id is cleared only
                    // afterwards. If SetBitMap throws, poInvokeId stays set and the catch returns
                    // NG.
                    SetBitMap(type, cArg.byBitMap);
                    poInvokeId = enInvokeId.MENU_NONE;

                    Logger.GetInstance().Info(type + " item on the table has been successfully updated.");
                }
            }
            catch (Exception ex)
            {
                // Any exception in mapping or writing is logged rather than shown, and reported to
                // the caller as COMPLETED_NG.
                Logger.GetInstance().Error("OnProcessCommand() Faild", ex);
                return ApplicationResult.COMPLETED_NG;
            }

            return ApplicationResult.COMPLETED_OK;
        }

        private byte[] GetBitMap(CHANNEL_TYPE type)
        {
            // The first index is always 0; the returned array goes straight into the outgoing
            // ResourceIdArgs.
            return DefParamSysTbl.oDspSetupMngTbl.byDspCtlBuxAssign.GetArray(0, (int)type);
        }

        private void SetBitMap(CHANNEL_TYPE type, byte[] bitmap)
        {
            // The six real channel types write their column. NONE falls to the default case and is
            // ignored, which adds a second guard to the caller's own check.
            switch (type)
            {
                case CHANNEL_TYPE.INPUT:
                case CHANNEL_TYPE.GROUP:
                case CHANNEL_TYPE.MT:
                case CHANNEL_TYPE.MASTER:
                case CHANNEL_TYPE.AUX:
                case CHANNEL_TYPE.N1:
                    // The edited bitmap is stored as returned; its length and content are taken
                    // as given here.
                    DefParamSysTbl.oDspSetupMngTbl.byDspCtlBuxAssign.SetArray(0, (int)type, bitmap);
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, then always lets the base
            // class release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: three columns at x 12, 156 and 300 and rows at y 12, 56 and 100. Tab
        /// order runs INPUT 0, MASTER 1, GROUP 2, AUX 3, N-1 4, MT 5 and INPUT/BUS 6. The OK/Cancel
        /// pair is hidden while btnClose is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnInputChannel = new System.Windows.Forms.Button();
            this.btnMasterChannel = new System.Windows.Forms.Button();
            this.btnGroupChannel = new System.Windows.Forms.Button();
            this.btnMtChannel = new System.Windows.Forms.Button();
            this.btnN1Channel = new System.Windows.Forms.Button();
            this.btnAuxChannel = new System.Windows.Forms.Button();
            this.btnInputBusChannel = new System.Windows.Forms.Button();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 138);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(457, 35);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.btnInputBusChannel);
            this.pnlBaseFormCenter.Controls.Add(this.btnInputChannel);
            this.pnlBaseFormCenter.Controls.Add(this.btnN1Channel);
            this.pnlBaseFormCenter.Controls.Add(this.btnMtChannel);
            this.pnlBaseFormCenter.Controls.Add(this.btnGroupChannel);
            this.pnlBaseFormCenter.Controls.Add(this.btnAuxChannel);
            this.pnlBaseFormCenter.Controls.Add(this.btnMasterChannel);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(457, 138);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(280, 0);
            // 
            // btnClose
            // 
            this.btnClose.Visible = true;
            // 
            // btnInputChannel
            // 
            this.btnInputChannel.Location = new System.Drawing.Point(12, 12);
            this.btnInputChannel.Name = "btnInputChannel";
            this.btnInputChannel.Size = new System.Drawing.Size(138, 38);
            this.btnInputChannel.TabIndex = 0;
            this.btnInputChannel.Text = "INPUT CHANNEL\r\nPARAMETER DEFAULT";
            this.btnInputChannel.UseVisualStyleBackColor = true;
            this.btnInputChannel.Click += new System.EventHandler(this.btnInputChannel_Click);
            // 
            // btnMasterChannel
            // 
            this.btnMasterChannel.Location = new System.Drawing.Point(156, 12);
            this.btnMasterChannel.Name = "btnMasterChannel";
            this.btnMasterChannel.Size = new System.Drawing.Size(138, 38);
            this.btnMasterChannel.TabIndex = 1;
            this.btnMasterChannel.Text = "MASTER CHANNEL\r\nPARAMETER DEFAULT";
            this.btnMasterChannel.UseVisualStyleBackColor = true;
            this.btnMasterChannel.Click += new System.EventHandler(this.btnMasterChannel_Click);
            // 
            // btnGroupChannel
            // 
            this.btnGroupChannel.Location = new System.Drawing.Point(300, 12);
            this.btnGroupChannel.Name = "btnGroupChannel";
            this.btnGroupChannel.Size = new System.Drawing.Size(138, 38);
            this.btnGroupChannel.TabIndex = 2;
            this.btnGroupChannel.Text = "GROUP CHANNEL\r\nPARAMETER DEFAULT";
            this.btnGroupChannel.UseVisualStyleBackColor = true;
            this.btnGroupChannel.Click += new System.EventHandler(this.btnGroupChannel_Click);
            // 
            // btnMtChannel
            // 
            this.btnMtChannel.Location = new System.Drawing.Point(300, 56);
            this.btnMtChannel.Name = "btnMtChannel";
            this.btnMtChannel.Size = new System.Drawing.Size(138, 38);
            this.btnMtChannel.TabIndex = 5;
            this.btnMtChannel.Text = "MT CHANNEL\r\nPARAMETER DEFAULT";
            this.btnMtChannel.UseVisualStyleBackColor = true;
            this.btnMtChannel.Click += new System.EventHandler(this.btnMtChannel_Click);
            // 
            // btnN1Channel
            // 
            this.btnN1Channel.Location = new System.Drawing.Point(156, 56);
            this.btnN1Channel.Name = "btnN1Channel";
            this.btnN1Channel.Size = new System.Drawing.Size(138, 38);
            this.btnN1Channel.TabIndex = 4;
            this.btnN1Channel.Text = "N-1 CHANNEL\r\nPARAMETER DEFAULT";
            this.btnN1Channel.UseVisualStyleBackColor = true;
            this.btnN1Channel.Click += new System.EventHandler(this.btnN1Channel_Click);
            // 
            // btnAuxChannel
            // 
            this.btnAuxChannel.Location = new System.Drawing.Point(12, 56);
            this.btnAuxChannel.Name = "btnAuxChannel";
            this.btnAuxChannel.Size = new System.Drawing.Size(138, 38);
            this.btnAuxChannel.TabIndex = 3;
            this.btnAuxChannel.Text = "AUX CHANNEL\r\nPARAMETER DEFAULT";
            this.btnAuxChannel.UseVisualStyleBackColor = true;
            this.btnAuxChannel.Click += new System.EventHandler(this.btnAuxChannel_Click);
            // 
            // btnInputBusChannel
            // 
            this.btnInputBusChannel.Location = new System.Drawing.Point(12, 100);
            this.btnInputBusChannel.Name = "btnInputBusChannel";
            this.btnInputBusChannel.Size = new System.Drawing.Size(138, 38);
            this.btnInputBusChannel.TabIndex = 6;
            this.btnInputBusChannel.Text = "INPUT/BUS CHANNEL\r\nPARAMETER DEFAULT";
            this.btnInputBusChannel.UseVisualStyleBackColor = true;
            this.btnInputBusChannel.Click += new System.EventHandler(this.btnInputBusChannel_Click);
            // 
            // frmDspDefaultMenu
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 173);
            this.Name = "frmDspDefaultMenu";
            this.ShowOkCancel = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SETUP MENU > DSP SETUP > DSP DEFAULT";
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Each button field is created and placed in InitializeComponent, and its Click event is
        /// bound there to the matching handler.
        /// </summary>
        private System.Windows.Forms.Button btnInputChannel;
        private System.Windows.Forms.Button btnMasterChannel;
        private System.Windows.Forms.Button btnGroupChannel;
        private System.Windows.Forms.Button btnMtChannel;
        private System.Windows.Forms.Button btnN1Channel;
        private System.Windows.Forms.Button btnAuxChannel;
        private System.Windows.Forms.Button btnInputBusChannel;
    }
}
