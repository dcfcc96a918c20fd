/*
 * Runs the setup menu window of the mixing console: it checks passwords and permissions, shuts
 * down the host System application and, unless in stand-alone mode, initialises communication
 * before the menu appears. The buttons and the Setup menu items launch the individual setup
 * applications through Console.SendApplicationStartup, and File items save or load setup tables.
 * All setup data lives in the shared TMP tables: TMP.Setup is the working copy and
 * TMP.ComapreSetup the reference it is compared against. On closing, child setup apps are shut
 * down first, then changes are optionally sent, their table versions stamped and bumped, and the
 * tables saved locally; after close the System application is started again.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using MixingConsole.FrameWork;
using MixingConsole.Communicate;
using MixingConsole.Data;
using MixingConsole.Common;

#region エイリアス
using CONST		= MixingConsole.Common.Const;
using TMP		= MixingConsole.Data.TableData;
using LOG		= MixingConsole.Common.Logger;
#endregion

namespace MixingConsole.SetupApp
{
	public partial class frmSetupMenu : ApplicationForm
	{
		public frmSetupMenu()
		{
			InitializeComponent();
		}

		#region オーバーライドメソッド

		protected override void OnLoad(EventArgs e)
		{
			LOG.GetInstance().Info("frmSetupMenu.OnLoad -Start-");
			base.OnLoad(e);
			LOG.GetInstance().Info("frmSetupMenu.OnLoad --End--");
		}

		/// <summary>
		/// Keeps the menu items in step with the form's Enabled state; when the form becomes
		/// enabled again, the SYSTEM button and menu item, and the visibility of the Maintenance
		/// submenu, are re-derived from the current permission, the same way PreStartupCheck sets
		/// them.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);

			MenuItemSetupMenu.Enabled	= Enabled;
			MenuItemFile_Load.Enabled	= Enabled;
			MenuItemFile_Save.Enabled	= Enabled;
			if (Enabled)
			{
				this.btnSystem.Enabled									= Permission.Now.CanUseSystem;
				this.MenuItemSetup_System.Enabled						= Permission.Now.CanUseSystem;
				this.MenuItemSetup_Maintenance.Visible					= Permission.Now.CanUseSystem;
			}
		}

		protected override ApplicationResult OnStartup()
		{
			LOG.GetInstance().Info("frmSetupMenu.OnStartup -Start-");
			// The base startup runs first; any result other than Succeeded is passed straight back
			// before setup data or communication are touched.
			ApplicationResult Result = base.OnStartup();

			if (Result != ApplicationResult.Succeeded) return Result;

			/* セットアップデータテーブル Local読み込み */
			if (TMP.LoadSetup() != true)
			{
				// A failed local load is only reported; startup still goes on to the password
				// check with whatever the tables hold.
				McMessageBox.Error(Common.Properties.Resources.MSG_ERR_SETUP_FILE_READ.ToString(), "Error");
				LOG.GetInstance().Error("frmSetupMenu->OnStart : " + Common.Properties.Resources.MSG_ERR_SETUP_FILE_READ.ToString());
			}

			if (PreStartupCheck() != true) return ApplicationResult.Failed;

			// In stand-alone mode the whole communication block is skipped and the form goes
			// straight to positioning.
			if (Config.STAND_ALONE_MODE != CONST.CONFIG_ON)
			{
				ComFacade pComFacade = ComFacade.GetInstance();

				try
				{
					// A connection is opened only for the initialisation step and is closed on
					// every exit path below, whether the step succeeds, is stopped or fails.
					if (pComFacade.CommunicateStart() != true)
					{
						pComFacade.CommunicateEnd();
						return ApplicationResult.Failed;
					}

					// The progress dialog runs InitAsSetupApp on its worker and wires its stop
					// button to StopInit; any result other than OK, including a user stop, ends
					// startup as Failed.
					using (dlgProgress dlg = pDlg = new Common.dlgProgress())
					{
						pDlg.ShowThreadStopBtn = true;
						pDlg.SetThreadDelegate(pComFacade.InitAsSetupApp);
						pDlg.SetStopDelegate(pComFacade.StopInit);
						if (pDlg.ShowDlg() != DialogResult.OK)
						{
							pComFacade.CommunicateEnd();
							return ApplicationResult.Failed;
						}
					}

					pComFacade.CommunicateEnd();
				}
				catch (Exception ex)
				{
					// Any exception while starting or initialising shows an error with the
					// exception and fails startup.
					McMessageBox.Error(Common.Properties.Resources.MSG_ERR_SETUP_STARTUP_FAILED, Common.Properties.Resources.CAPTION_ERROR, ex);
					return ApplicationResult.Failed;
				}
			}

			this.Location = CONST.DEFAULT_POS_MENU_LV_1;

			LOG.GetInstance().Info("frmSetupMenu.OnStartup --End--");
			return Result;
		}

		/// <summary>
		/// Returns false to abort startup in three cases: the password dialog is cancelled, the
		/// chosen permission does not allow SETUP, or the host System application cannot be shut
		/// down.
		/// </summary>
		private bool PreStartupCheck()
		{
			/* パスワード判定 */
			string Password	= TMP.Setup.ConfSysTbl.GetSiPassword();			// SI専用
			string pwAdmin		= TMP.Setup.ConfSysTbl.GetAdminPassword();		// 管理者
			string pwUser		= TMP.Setup.ConfSysTbl.GetUserPassword();		// ユーザ
			// The three passwords read from the system setup table are handed to the dialog, which
			// sets Permission.Now for the later checks.
			if (Permission.ShowPswdDialog(Password, pwAdmin, pwUser) != true)
			{
				LOG.GetInstance().Info("Permmision Change Canceled @ frmSetupMenu.OnStartup");
				// Because startup is abandoned here, the System application is asked to start so
				// the user is not left without it.
				Console.SendApplicationStartup(enInvokeId.System);
				return false;
			}

			/* SETUP起動判定 */
			if (Permission.Now.CanUseSetup != true)
			{
				McMessageBox.Error(Common.Properties.Resources.MSG_ERR_PERMISSION_DENIED, Common.Properties.Resources.CAPTION_ERROR);
				Permission.Clear();
				return false;
			}


			/* メインメニュー起動判定 */
			ApplicationResult Result = Console.SendApplicationShutdown(enInvokeId.System);
			// Only Failed and Busy block startup; any other shutdown result, such as NotFound, is
			// treated as fine.
			if (Result == ApplicationResult.Failed || Result == ApplicationResult.Busy)
			{
				LOG.GetInstance().Warn("HostApp Shutdown Failed/Busy !! @ frmSetupMenu.OnStartup");
				Permission.Clear();
				return false;
			}

			// Only users allowed to use SYSTEM get the SYSTEM button and menu item enabled and see
			// the Maintenance submenu.
			this.btnSystem.Enabled									= Permission.Now.CanUseSystem;
			this.MenuItemSetup_System.Enabled					= Permission.Now.CanUseSystem;
			this.MenuItemSetup_Maintenance.Visible				= Permission.Now.CanUseSystem;

			return true;
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Child setup apps must all close first, with their pre-shutdown confirmation; if any
			// refuses, the form stays open and nothing is asked.
			if (AutoCloseChild(true) != true)
			{
				e.Cancel = true;
				return;
			}

			DialogResult SelectResult;
			// A three-way question (Yes, No, Cancel) whose wording depends on whether the tables
			// will be sent or only saved.
			if (Config.STAND_ALONE_MODE != CONST.CONFIG_ON)  { SelectResult = McMessageBox.QuestionTri(Common.Properties.Resources.MSG_QUESTION_SEND_SAVE_SETUP_FILE, Common.Properties.Resources.CAPTION_CONFIRM); }
			else															 { SelectResult = McMessageBox.QuestionTri(Common.Properties.Resources.MSG_QUESTION_SAVE_SETUP_FILE, Common.Properties.Resources.CAPTION_CONFIRM); }

			if (SelectResult == DialogResult.Yes)
			{
				/* 枯れ機能削除したので、仮設置 */
				if(Config.USABLE_ON_BUTTON_FUNCTION == 1)
				{
					TMP.Setup.DefParamConsTbl.byOnButton = 1;
				}
				else
				{
					TMP.Setup.DefParamConsTbl.byOnButton = 0;
				}

				/* Auto N-1読込みと反映 */
				AutoN1ConfigManager Manager = new AutoN1ConfigManager();
				int AutoN1ReadResult = Manager.SetAutoN1ConfigDataIntoSetupTable();
				// Only a successful Auto N-1 read lets the save go on; CompSetupData may then
				// replace the Yes with the user's answer to a change confirmation, which the chain
				// below handles like the first answer.
				if (AutoN1ReadResult == AutoN1ConfigManager.AUTO_N1_CONFIG_FILE_READ_RESULT_OK)
				{
					CompSetupData(ref SelectResult);
				}
				else
				{
					/* N-1情報が取得出来ない場合はセットアップファイルを上書きしないように修正 */
					LOG.GetInstance().Info("Auto N-1 read error @ frmSetupMenu.OnClosing"); // 情報レベルで
					// Turning the answer into Cancel keeps the form open so the setup file is not
					// overwritten without N-1 data.
					SelectResult = DialogResult.Cancel;
				}
			}

			if (SelectResult == DialogResult.Cancel)
			{
				LOG.GetInstance().Info("Form Close Canceled @ frmSetupMenu.OnClosing");
				e.Cancel = true;
			}
			else if (SelectResult == DialogResult.Yes)
			{
				try
				{
					// The connection start is tried only outside stand-alone mode; if it fails the
					// connection is ended and closing is cancelled.
					if (Config.STAND_ALONE_MODE != CONST.CONFIG_ON &&
						 ComFacade.GetInstance().CommunicateStart() != true)
					{
						ComFacade.GetInstance().CommunicateEnd();
						// A failed connection start keeps the form open instead of sending.
						e.Cancel = true;
						return;
					}

					// A failed mode check also keeps the form open without sending anything.
					if (ComFacade.GetInstance().CheckMode() != true)
					{
						e.Cancel = true;
						return;
					}

					//---- 日付を変換して、SetTimeStampを作成 ----
					TMP.Setup.ConfConsTbl.oSetupDataInfo.SetTimeStamp(DateTime.Now.ToString("yyyy/MM/dd / HH:mm"));

					//---- セットアップ最上位バージョンのビット15クリアと、オリジナルFs情報の記憶 ----
					UInt16 TblVersin = TMP.Setup.ConfSysTbl.TblVersion;
					// Bit 15 of the system table version records whether byFs is set: for example
					// version 0x0005 with a nonzero byFs becomes 0x8005, and 0x8005 with byFs 0
					// becomes 0x0005.
					if( TMP.Setup.ConfSysTbl.oUnitInstall.byFs == 0)
					{
						TblVersin = (UInt16)(TblVersin & ~0x8000);
					}
					else
					{
						TblVersin = (UInt16)(TblVersin | 0x8000);
					}
					TMP.Setup.ConfSysTbl.TblVersion = TblVersin;

					//---- 送信 ----
					using (dlgProgress dlg = pDlg = new Common.dlgProgress())
					{
						// The send runs with no stop button, and SelfTrigger is set before the
						// dialog opens; the dialog's result replaces SelectResult and decides the
						// save step below.
						pDlg.SetThreadDelegate(ComFacade.GetInstance().SendSetupTables);
						pDlg.ShowThreadStopBtn = false;
						ComStatusManager.GetInstance().SelfTrigger = true;

						SelectResult = pDlg.ShowDlg();
						LOG.GetInstance().Info("return dlgProgress.ShowDlg : " + SelectResult);
					}
				}
				catch (Exception ex)
				{
					// Any exception during sending shows an error and keeps the form open.
					McMessageBox.Error(Common.Properties.Resources.MSG_ERR_SETUP_SHUTDOWN_FAILED, Common.Properties.Resources.CAPTION_ERROR, ex);
					e.Cancel = true;
				}
			}
			else if (SelectResult == DialogResult.No)
			{
				/* セットアップデータテーブル 読み込み */
				TMP.LoadSetup(false);
			}

			// 通信エラーなどが起こらないかぎりここは通る
			if (SelectResult == DialogResult.OK)
			{
				/* セットアップデータテーブルを保存 */
				if (TMP.DataMatch == true)
				{
					// 保存前にテーブルバージョンをインクリメント
					PrgPropertyTag.SetupDataVersion Temp = new PrgPropertyTag.SetupDataVersion();
					// Only in stand-alone mode are the changed tables' versions bumped here; Temp
					// keeps the previous six versions so they can be put back.
					if (Config.STAND_ALONE_MODE == CONST.CONFIG_ON)
					{
						TableVersionIncrement(ref Temp);
					}

					if (TMP.SaveSetup() != true)
					{
						// 保存失敗の際はテーブルバージョンを戻す
						if (Config.STAND_ALONE_MODE == CONST.CONFIG_ON)
						{
							// If the save fails, the bumped versions are restored from Temp so
							// that a later save bumps from the same starting point.
							ResaveTableVersion(Temp);
						}

						McMessageBox.Error(Common.Properties.Resources.MSG_ERR_SETUP_FILE_SAVE.ToString(), Common.Properties.Resources.CAPTION_ERROR);
						LOG.GetInstance().Info("fails in preservation of setup data @ frmSetupMenu.OnClosing");
						e.Cancel = true;
					}
				}
				else
				{
					LOG.GetInstance().Info("Data Unmatch(Local<->Router SetupFiles). Not save local files.");
					e.Cancel = true;
				}
			}
			else if (SelectResult == DialogResult.Abort)
			{
				// データ送信失敗 Local保存もしない
				LOG.GetInstance().Info("Data send Failed. Not save local files.");

				e.Cancel = true;
			}

			base.OnClosing(e);
		}

		/// <summary>
		/// Shuts down every running application whose enInvokeId value lies strictly between 1 and
		/// 91, that is 2 to 90, returning false at the first one that refuses and leaving the
		/// remaining ones untouched. With bConfirm true, each id first gets a pre-shutdown request;
		/// NotFound and Succeeded are the only accepted answers to either request.
		/// </summary>
		private bool AutoCloseChild(bool bConfirm)
		{
			foreach (enInvokeId invokeId in Enum.GetValues(typeof(enInvokeId)))
			{
				if (1 < (int)invokeId && (int)invokeId < 91)
				{
					if (bConfirm == true)
					{
						LOG.GetInstance().Info("Shutdown Setup Apps (pre) : " + invokeId);
						ApplicationResult Result = Console.SendApplicationPreShutdown(invokeId);

						if (Result != ApplicationResult.NotFound && Result != ApplicationResult.Succeeded)
						{
							LOG.GetInstance().Error("Shutdown Failed (pre) : " + Result);

							return false;
						}
					}

					ApplicationResult Result2 = Console.SendApplicationShutdown(invokeId);
					if (Result2 != ApplicationResult.NotFound && Result2 != ApplicationResult.Succeeded)
					{
						LOG.GetInstance().Error("Shutdown Failed : " +　Result2);

						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Compares each of the six working tables with its reference copy byte for byte through
		/// ToByteForComp, collecting short names of the differing ones for the log. If none differ,
		/// result is left as it came in; otherwise it becomes the user's answer to the change
		/// confirmation.
		/// </summary>
		private void CompSetupData(ref DialogResult result)
		{
			bool bComp = false;
			string compingTables = string.Empty;

			/* システム設定テーブル */
			if (TMP.Setup.ConfSysTbl.ToByteForComp().SequenceEqual(TMP.ComapreSetup.ConfSysTbl.ToByteForComp()) != true)
			{
				bComp = true;
				compingTables += "CnfSys ";
			}
			/* コンソール共通定義テーブル */
			if (TMP.Setup.ConfConsTbl.ToByteForComp().SequenceEqual(TMP.ComapreSetup.ConfConsTbl.ToByteForComp()) != true)
			{
				bComp = true;
				compingTables += "CnfCsl ";
			}
			/* 信号系情報テーブル */
			if (TMP.Setup.SrcSysTbl.ToByteForComp().SequenceEqual(TMP.ComapreSetup.SrcSysTbl.ToByteForComp()) != true)
			{
				bComp = true;
				compingTables += "SrcSys ";
			}
			/* 制御素子情報テーブル */
			if (TMP.Setup.SrcConsTbl.ToByteForComp().SequenceEqual(TMP.ComapreSetup.SrcConsTbl.ToByteForComp()) != true)
			{
				bComp = true;
				compingTables += "SrcCsl ";
			}
			/* その他パラメータ情報テーブル(ｼｽﾃﾑ) */
			if (TMP.Setup.DefParamSysTbl.ToByteForComp().SequenceEqual(TMP.ComapreSetup.DefParamSysTbl.ToByteForComp()) != true)
			{
				bComp = true;
				compingTables += "DefSys ";
			}
			/* その他パラメータ情報テーブル(ｺﾝｿｰﾙ) */
			if (TMP.Setup.DefParamConsTbl.ToByteForComp().SequenceEqual(TMP.ComapreSetup.DefParamConsTbl.ToByteForComp()) != true)
			{
				bComp = true;
				compingTables += "DefCsl ";
			}

			if (bComp == true)
			{
				LOG.GetInstance().Ope("Uncomp Setup Table = " + compingTables);
				result = McMessageBox.Question(Common.Properties.Resources.MSG_QUESTION_CHG_SETUP_FILE, Common.Properties.Resources.CAPTION_CONFIRM);
			}
		}

		/// <summary>
		/// Closing the setup menu always restarts the System application, matching the shutdown
		/// done in PreStartupCheck.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			Console.SendApplicationStartup(enInvokeId.System);

			base.OnClosed(e);
		}

		protected override ApplicationResult OnShutdown()
		{
			#region Local保存出来るかの判定

			// Shutdown succeeds only when the local and router setup files match; in that case the
			// connection is also ended outside stand-alone mode.
			if (TMP.DataMatch == true)
			{
				if (Config.STAND_ALONE_MODE != CONST.CONFIG_ON)
				{
					ComFacade.GetInstance().CommunicateEnd();
				}
				return ApplicationResult.Succeeded;
			}
			return ApplicationResult.Failed;
		}
		#endregion

		#region 設定変更命令の受取　（ルータ⇔DSP通信部からの信号受取）

		/// <summary>
		/// Accepts only ComToDispArgs; any other argument type is logged and answered with Failed,
		/// while a matching one is acknowledged without further action.
		/// </summary>
		protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
      {
         ComToDispArgs myArgs = args as ComToDispArgs;
         if (myArgs == null)
         {
				LOG.GetInstance().Error("Invalid Argument @ frmSetupMenu.OnProcessCommand : " + args);
				return ApplicationResult.Failed;
         }
         return ApplicationResult.Succeeded;      
      }
		#endregion

		#endregion

		/// <summary>
		/// Returns the hidden static strip whose items carry MergeAction and MergeIndex settings,
		/// such as File at 1000 and Setup at 9000.
		/// </summary>
		public override MenuStrip StaticMenuStrip
		{
			get
			{
				return this.menuStrip_Static;
			}
		}

		/// <summary>
		/// クリックイベント（カスタマイズ）
		/// </summary>
		private void btnCustomize_Click(object sender, EventArgs e)
		{
			// Each button and its Setup menu counterpart send the same enInvokeId; CUSTOMIZE uses
			// Customize rather than a Setup_ id.
			Console.SendApplicationStartup(enInvokeId.Customize);
		}

		/// <summary>
		/// クリックイベント（コンソール）
		/// </summary>
		private void btnConsole_Click(object sender, EventArgs e)
		{
			Console.SendApplicationStartup(enInvokeId.Setup_Console);
		}

		/// <summary>
		/// クリックイベント（ユーティリティー）
		/// </summary>
		private void btnUtil_Click(object sender, EventArgs e)
		{
			Console.SendApplicationStartup(enInvokeId.Setup_Util);
		}

		/// <summary>
		/// クリックイベント（ソースグループ）
		/// </summary>
		private void btnSorceGroup_Click(object sender, EventArgs e)
		{
			Console.SendApplicationStartup(enInvokeId.Setup_Source);
		}

		/// <summary>
		/// クリックイベント（インサート）
		/// </summary>
		private void btnInsertion_Click(object sender, EventArgs e)
		{
			Console.SendApplicationStartup(enInvokeId.Setup_Insertion);
		}

		/// <summary>
		/// クリックイベント（システム）
		/// </summary>
		private void btnSystem_Click(object sender, EventArgs e)
		{
			Console.SendApplicationStartup(enInvokeId.Setup_System);
		}

		/// <summary>
		/// クリックイベント（ＤＳＰセットアップ）
		/// </summary>
		private void btnDspSetup_Click(object sender, EventArgs e)
		{
			Console.SendApplicationStartup(enInvokeId.Setup_DspSetUp);
		}

        /// <summary>
        /// Menu and button entries for saving and loading both go through FileSave and FileOpen, so
        /// their behaviour stays identical.
        /// </summary>
        private void MenuItemFile_Save_Click(object sender, EventArgs e)
        {
            LOG.GetInstance().Info("Open [Save File] dialog From MenuStrip");
            FileSave();
        }

        private void MenuItemFile_Load_Click(object sender, EventArgs e)
        {
            LOG.GetInstance().Info("Open [Load File] dialog From MenuStrip");
            FileOpen();
        }
        private void btnFileSave_Click(object sender, EventArgs e)
        {
            FileSave();
        }

        /// <summary>
        /// シーンリコールファイルをロードします。
        /// </summary>
        private void FileOpen()
        {
            System.Windows.Forms.OpenFileDialog fileDlg = new OpenFileDialog();
            // The dialog starts from the last loaded file's path as stored in the user settings.
            fileDlg.InitialDirectory = UserConfig.Settings.LastLoadSetupFileFullPath;
            fileDlg.Filter = "Setup File(*.bin)|*.bin";
            fileDlg.FilterIndex = 2;
            fileDlg.Title = "SetupFile Load";
            fileDlg.RestoreDirectory = true;

            if (fileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Child apps are closed without the pre-shutdown confirmation before the tables
                // are replaced from the file; if one refuses, nothing is loaded and the path is
                // not remembered.
                if (AutoCloseChild(false) != true)
                {
                    LOG.GetInstance().Info("Auto Close Failed @ frmSetupMenu.FileOpen");
                    fileDlg.Dispose();
                    return;
                }
                /* セットアップデータテーブル ファイル読み込み */
                if (TMP.LoadSetup(fileDlg.FileName, true, false) != true)
                {
                    McMessageBox.Error(Common.Properties.Resources.MSG_ERR_SETUP_FILE_READ.ToString(), "Error");
                    LOG.GetInstance().Error("frmSetupMenu->FileOpen : " + Common.Properties.Resources.MSG_ERR_SETUP_FILE_READ.ToString());
                }
                else
                {
                    McMessageBox.Show(Common.Properties.Resources.MSG_INFO_SETUP_FILE_READ.ToString());
                    LOG.GetInstance().Info("frmSetupMenu->FileOpen : " + Common.Properties.Resources.MSG_INFO_SETUP_FILE_READ.ToString());
                }

                // The chosen path is remembered whether or not the load succeeded.
                UserConfig.Settings.LastLoadSetupFileFullPath = fileDlg.FileName;
            }
            fileDlg.Dispose();
        }
        /// <summary>
        /// 設定ファイルを保存します。
        /// </summary>
        private void FileSave()
        {
            // Unlike loading, saving closes child apps with confirmation before the file dialog
            // even opens, so their edits are settled first.
            if (AutoCloseChild(true) != true)
            {
                LOG.GetInstance().Info("Auto Close Failed @ frmSetupMenu.FileSave");
                return;
            }

            System.Windows.Forms.SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.Title = "SetupFile Save";
            fileDlg.InitialDirectory = UserConfig.Settings.LastSaveSetupFileFullPath;
            fileDlg.Filter = "Setup File(*.bin)|*.bin";
            fileDlg.FilterIndex = 2;
            fileDlg.RestoreDirectory = true;
            fileDlg.ShowHelp = true;
            fileDlg.CreatePrompt = true;

            if (fileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                if (TMP.SaveSetup(fileDlg.FileName) != true)
                {
                    McMessageBox.Error(Common.Properties.Resources.MSG_ERR_SETUP_FILE_SAVE.ToString(), "Error");
                    LOG.GetInstance().Error("frmSetupMenu->FileSave : " + Common.Properties.Resources.MSG_ERR_SETUP_FILE_SAVE.ToString());
                }
                else
                {
                    McMessageBox.Show(Common.Properties.Resources.MSG_INFO_SETUP_FILE_SAVE.ToString());
                    LOG.GetInstance().Info("frmSetupMenu->FileSave : " + Common.Properties.Resources.MSG_INFO_SETUP_FILE_SAVE.ToString());
                }
                // As with loading, the path is stored even when the save failed.
                UserConfig.Settings.LastSaveSetupFileFullPath = fileDlg.FileName;
            }
            fileDlg.Dispose();
        }
        private void btnFileLoad_Click(object sender, EventArgs e)
        {
            FileOpen();
        }

        /// <summary>
        /// セットアップメニュー⇒system
        /// </summary>
        private void MenuItemSetup_System_Click(object sender, EventArgs e)
        {
            Console.SendApplicationStartup(enInvokeId.Setup_System);
        }

        /// <summary>
        /// セットアップメニュー⇒customize
        /// </summary>
        private void MenuItemSetup_Customize_Click(object sender, EventArgs e)
        {
            Console.SendApplicationStartup(enInvokeId.Customize);
        }

        /// <summary>
        /// セットアップメニュー⇒sourcegroup
        /// </summary>
        private void MenuItemSetup_SourceGroup_Click(object sender, EventArgs e)
        {
            Console.SendApplicationStartup(enInvokeId.Setup_Source);
        }

        /// <summary>
        /// セットアップメニュー⇒insertion
        /// </summary>
        private void MenuItemSetup_Insertion_Click(object sender, EventArgs e)
        {
            Console.SendApplicationStartup(enInvokeId.Setup_Insertion);
        }

        /// <summary>
        /// セットアップメニュー⇒console
        /// </summary>
        private void MenuItemSetup_Console_Click(object sender, EventArgs e)
        {
            Console.SendApplicationStartup(enInvokeId.Setup_Console);
        }

        /// <summary>
        /// セットアップメニュー⇒util
        /// </summary>
        private void MenuItemSetup_Util_Click(object sender, EventArgs e)
        {
            Console.SendApplicationStartup(enInvokeId.Setup_Util);
        }

        /// <summary>
        /// セットアップメニュー⇒DSPsetup
        /// </summary>
        private void MenuItemSetup_DspSetup_Click(object sender, EventArgs e)
        {
            Console.SendApplicationStartup(enInvokeId.Setup_DspSetUp);
        }

        /// <summary>
        /// ボタン⇒セットアップファイルバージョン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetUpFileVer_Click(object sender, EventArgs e)
        {
            Console.SendApplicationStartup(enInvokeId.SetUpFileVer);
        }

        /// <summary>
        /// メニュー⇒セットアップファイルバージョン
        /// </summary>
        private void MenuItemSetup_SetupFileVersion_Click(object sender, EventArgs e)
        {
            Console.SendApplicationStartup(enInvokeId.SetUpFileVer);
        }

        /// <summary>
        /// SETUP FILE VERSION.
        /// </summary>
        private void ShowSetupFileVersionDialog()
        {
            using (SetupFileVersion.dlgSetupFileVersion dlg = new SetupFileVersion.dlgSetupFileVersion())
            {
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Loads a setup file with different LoadSetup flags from FileOpen, and on success calls
        /// TMP.BackupSetup so the loaded data is kept as the current backup.
        /// </summary>
        private void MenuItemSetup_Maintenance_RestoreSetupData_Click(object sender, EventArgs e)
        {
            using (System.Windows.Forms.OpenFileDialog fileDlg = new OpenFileDialog())
            {
                fileDlg.InitialDirectory = UserConfig.Settings.LastLoadSetupFileFullPath;
                fileDlg.Filter = "Setup File(*.bin)|*.bin";
                fileDlg.FilterIndex = 2;
                fileDlg.Title = "SetupFile Load";
                fileDlg.RestoreDirectory = true;

                if (fileDlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                // The file is picked first; child apps are then closed without confirmation, and a
                // refusal leaves the data and the remembered path unchanged.
                if (AutoCloseChild(false) != true)
                {
                    LOG.GetInstance().Info("Auto Close Failed @ frmSetupMenu.MenuItemSetup_Maintenance_RestoreSetupData_Click");
                    return;
                }

                // Here the path is saved before the load, so it is remembered even if the read
                // fails.
                UserConfig.Settings.LastLoadSetupFileFullPath = fileDlg.FileName;

                /* セットアップデータテーブル ファイル読み込み */
                if (TMP.LoadSetup(fileDlg.FileName, false, true) != true)
                {
                    McMessageBox.Error(Common.Properties.Resources.MSG_ERR_SETUP_FILE_READ.ToString(), "Error");
                    LOG.GetInstance().Error("frmSetupMenu->MenuItemSetup_Maintenance_RestoreSetupData_Click : " + Common.Properties.Resources.MSG_ERR_SETUP_FILE_READ.ToString());
                    return;
                }

                /* BackupSetupに現ファイルを記憶させる */
                TMP.BackupSetup();
            }
            McMessageBox.Show(Common.Properties.Resources.MSG_INFO_SETUP_FILE_READ.ToString());
            LOG.GetInstance().Info("frmSetupMenu->MenuItemSetup_Maintenance_RestoreSetupData_Click : " + Common.Properties.Resources.MSG_INFO_SETUP_FILE_READ.ToString());
        }

        /// <summary>
        /// Copies all six current versions into slots 0 to 5 of the given object, then bumps the
        /// version of each table that differs from its reference copy. The system table is compared
        /// with EqualExceptFs instead of bytes and is bumped with IncrementConfSysTbl; unchanged
        /// tables keep their version.
        /// </summary>
        private void TableVersionIncrement(ref PrgPropertyTag.SetupDataVersion poSetupVersinTable)
        {
            // 保存の前にテーブルバージョンをインクリメント
            poSetupVersinTable[0] = TMP.Setup.ConfSysTbl.TblVersion;
            poSetupVersinTable[1] = TMP.Setup.ConfConsTbl.TblVersion;
            poSetupVersinTable[2] = TMP.Setup.SrcSysTbl.TblVersion;
            poSetupVersinTable[3] = TMP.Setup.SrcConsTbl.TblVersion;
            poSetupVersinTable[4] = TMP.Setup.DefParamSysTbl.TblVersion;
            poSetupVersinTable[5] = TMP.Setup.DefParamConsTbl.TblVersion;

            UInt16 u16TmpVersion = 0;
            /* システム設定テーブル */

            /* SetupVerとオプションFsを取り出し、Fs情報を除いた比較に変更する */
            if (TMP.Setup.ConfSysTbl.EqualExceptFs(TMP.ComapreSetup.ConfSysTbl) != true)
            {
                u16TmpVersion = TMP.Setup.ConfSysTbl.TblVersion;
                IncrementConfSysTbl(ref u16TmpVersion);
                TMP.Setup.ConfSysTbl.TblVersion = u16TmpVersion;
            }
            /* コンソール共通定義テーブル */
            if (TMP.Setup.ConfConsTbl.ToByteForComp().SequenceEqual(TMP.ComapreSetup.ConfConsTbl.ToByteForComp()) != true)
            {
                u16TmpVersion = TMP.Setup.ConfConsTbl.TblVersion;
                Increment(ref u16TmpVersion);
                TMP.Setup.ConfConsTbl.TblVersion = u16TmpVersion;
            }
            /* 信号系情報テーブル */
            if (TMP.Setup.SrcSysTbl.ToByteForComp().SequenceEqual(TMP.ComapreSetup.SrcSysTbl.ToByteForComp()) != true)
            {
                u16TmpVersion = TMP.Setup.SrcSysTbl.TblVersion;
                Increment(ref u16TmpVersion);
                TMP.Setup.SrcSysTbl.TblVersion = u16TmpVersion;
            }
            /* 制御素子情報テーブル */
            if (TMP.Setup.SrcConsTbl.ToByteForComp().SequenceEqual(TMP.ComapreSetup.SrcConsTbl.ToByteForComp()) != true)
            {
                u16TmpVersion = TMP.Setup.SrcConsTbl.TblVersion;
                Increment(ref u16TmpVersion);
                TMP.Setup.SrcConsTbl.TblVersion = u16TmpVersion;
            }
            /* その他パラメータ情報テーブル(ｼｽﾃﾑ) */
            if (TMP.Setup.DefParamSysTbl.ToByteForComp().SequenceEqual(TMP.ComapreSetup.DefParamSysTbl.ToByteForComp()) != true)
            {
                u16TmpVersion = TMP.Setup.DefParamSysTbl.TblVersion;
                Increment(ref u16TmpVersion);
                TMP.Setup.DefParamSysTbl.TblVersion = u16TmpVersion;
            }
            /* その他パラメータ情報テーブル(ｺﾝｿｰﾙ) */
            if (TMP.Setup.DefParamConsTbl.ToByteForComp().SequenceEqual(TMP.ComapreSetup.DefParamConsTbl.ToByteForComp()) != true)
            {
                u16TmpVersion = TMP.Setup.DefParamConsTbl.TblVersion;
                Increment(ref u16TmpVersion);
                TMP.Setup.DefParamConsTbl.TblVersion = u16TmpVersion;
            }
        }

        /// <summary>
        /// Puts back the six versions captured by TableVersionIncrement, in the same slot order.
        /// </summary>
        private void ResaveTableVersion(PrgPropertyTag.SetupDataVersion poSetupVersinTable)
        {
            TMP.Setup.ConfSysTbl.TblVersion = poSetupVersinTable[0];
            TMP.Setup.ConfConsTbl.TblVersion = poSetupVersinTable[1];
            TMP.Setup.SrcSysTbl.TblVersion = poSetupVersinTable[2];
            TMP.Setup.SrcConsTbl.TblVersion = poSetupVersinTable[3];
            TMP.Setup.DefParamSysTbl.TblVersion = poSetupVersinTable[4];
            TMP.Setup.DefParamConsTbl.TblVersion = poSetupVersinTable[5];
        }
        /// <summary>
        /// Wraps from 65535 to 1, so 0 is never produced: 65534 becomes 65535, and 65535 becomes 1.
        /// </summary>
        private void Increment(ref UInt16 value)
        {
            if (value == 65535)
            {
                value = 1;
            }
            else
            {
                value++;
            }
        }
        /// <summary>
        /// Wraps at 32767 instead: 32766 becomes 32767 and 32767 becomes 1; other values, including
        /// ones with bit 15 set such as 0x8005, are simply incremented.
        /// </summary>
        private void IncrementConfSysTbl(ref UInt16 value)
        {
            if (value == 32767)
            {
                value = 1;
            }
            else
            {
                value++;
            }
        }
    }
}
