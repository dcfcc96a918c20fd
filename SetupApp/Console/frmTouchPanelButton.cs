/*
 * Edits ten touch-panel button rows, each with a button function, a name and a TB destination
 * bitmap, and writes them back to the shared setup table. OnStartup fills the working buffer
 * pTSetupMng from the table, gives each row its own entry in pTbPreset and loads the grid through
 * SetLoadInfo. A click in the function or TB DEST column starts another application, remembers the
 * cell in pGridInfo and sends it pArgs; its reply reaches OnProcessCommand and is written to that
 * remembered cell. On OK, ChkSetting must pass before ApplySettings maps row bitmaps onto key
 * presets and copies the buffer back to the table.
 */
using System;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Common.Properties;
using MixingConsole.Controls;
using MixingConsole.Data;
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp.Console
{
	/// <summary>
	/// タッチパネルボタン呼出し画面
	/// </summary>
	public partial class frmTouchPanelButton : SetupAppForm
	{
		private static Logger pLogger = Logger.GetInstance();

		/// <summary>
		/// タッチパネル設定の作業バッファ
		/// </summary>
		private TouchSetupMngTag pTSetupMng;

		private DataUtility pDataUtil;

		/// <summary>
		/// 画面間通信引数
		/// </summary>
		private ResourceIdArgs pArgs;

		/// <summary>
		/// 行ごとのTB設定
		/// </summary>
		private TbPresetTag[] pTbPreset;

		/// <summary>
		/// 選択中のセル位置
		/// </summary>
		private stDataGridCell pGridInfo;

		/// <summary>
		/// 画面表示中フラグ
		/// </summary>
		private bool pbKindChanged;



		#region システム定義

		/// <summary>
		/// グリッドデータのセル位置
		/// </summary>
		private enum CELL_INDEX
		{
			/// <summary>
			/// Positions follow the designer's column order: CELL0 touch number, CELL1 button
			/// function, CELL2 name, CELL3 TB DEST.
			/// </summary>
			CELL0 = 0,
			CELL1,
			CELL2,
			CELL3
		}


		#endregion


		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public frmTouchPanelButton()
		{
			InitializeComponent();
		}

		#endregion


		#region グリッド操作

		/// <summary>
		/// Cellを選択した際の処理
		/// 選択している、セルがボタンファンクション、TB機能鍵の場合は対応する画面を呼出す
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgTouchPanel_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Only these two columns open another application; other clicks do nothing, and
				// any exception is logged and swallowed.
				if (dgTouchPanel.Columns[e.ColumnIndex].Index == this.cmbButtonFunc.Index)
				{
					// The cell is stored because OnProcessCommand writes the reply into pGridInfo,
					// not into a row named by the reply.
					this.pGridInfo.iRow = e.RowIndex;
					this.pGridInfo.iCol = e.ColumnIndex;
					if (this.dgTouchPanel.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
					{
						// An empty cell leaves pArgs.Name as the previous click set it, since
						// pArgs is one shared object.
						this.pArgs.Name = this.dgTouchPanel.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
					}
					this.pArgs.CallerId = enInvokeId.TouchPanelButton_Setup;
					// The target is started before the command is sent; its reply comes back with
					// CallerId SystemButtonName.
					base.Console.SendApplicationStartup(enInvokeId.SystemButtonName);
					base.Console.SendApplicationCommand(enInvokeId.SystemButtonName, pArgs);
				}
				else if (dgTouchPanel.Columns[e.ColumnIndex].Index == this.cmbTbDest.Index)
				{
					this.pGridInfo.iRow = e.RowIndex;
					this.pGridInfo.iCol = e.ColumnIndex;
					// The target gets this row's bitmap, taken from pTbPreset by row index, not
					// from the key presets.
					this.pArgs.byBitMap = this.pTbPreset[e.RowIndex].byTbPresetSel.ToArray();
					this.pArgs.CallerId = enInvokeId.TouchPanelButton_Setup;
					// The reply arrives in OnProcessCommand with CallerId PanelTBAssignSelect and
					// the edited bitmap in byBitMap.
					base.Console.SendApplicationStartup(enInvokeId.PanelTBAssignSelect);
					base.Console.SendApplicationCommand(enInvokeId.PanelTBAssignSelect, pArgs);
				}
			}
			catch (Exception ex)
			{
				pLogger.Error("dgTouchPanel_CellClick() Failed", ex);
			}
		}


		/// <summary>
		/// Cellの編集が終了した際の処理
		/// 対象セルがボタンnameの場合に、バッファに格納する。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dgTouchPanel_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// Only NAME is stored here; function and TB DEST values reach the buffer through
				// OnProcessCommand, and a null cell is stored as an empty name.
				if (dgTouchPanel.Columns[e.ColumnIndex].Index == this.txtName.Index)
				{
					string strName = "";
					if (this.dgTouchPanel.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
					{
						strName = this.dgTouchPanel.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
					}
					pLogger.Debug("dgTouchPanel_CellEndEdit NAME:" + strName + " Line:" + e.RowIndex.ToString()
						 + " Cel:" + e.ColumnIndex.ToString());
					// The name goes into the working buffer only; the table changes when
					// ApplySettings runs.
					this.pTSetupMng.SetSystemBtnName(strName, e.RowIndex);
				}
			}
			catch (Exception ex)
			{
				pLogger.Error("dgTouchPanel_CellEndEdit() Failed", ex);
			}
		}

		#endregion


		#region プロパティ操作

		/// <summary>
		/// (Eventhander) : OKボタン-操作イベント
		/// </summary>
		/// <param name="sender">センダーオブジェクト</param>
		/// <param name="e">イベント引数</param>
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Validation runs before applying, so ApplySettings can rely on no key appearing
				// on two rows; the form closes only when both return true.
				Utiles.WaitCursor(true);
				// ログ採取
				pLogger.Info("btOK_Click - Strat");

				// 入力データチェック
				if (!CheckInput())
				{
					// ログ採取
					pLogger.Info("btOK_Click Err - END ChkSetting");
					// 処理終了
					return;
				}

				// 入力データを適用する 
				if (!ApplySettings())
				{
					// ログ採取
					pLogger.Info("btOK_Click Err - END ApplySettings");
					// 処理終了
					return;
				}

				// ログ採取
				pLogger.Info("btOK_Click Success - END");
				// Windowsを閉じる
				this.Close();
			}
			catch (Exception ex)
			{
				pLogger.Error("btnOK_Click() Failed", ex);
			}
			finally
			{
				// Runs on every path, including the early returns, so the wait cursor is always
				// turned off.
				Utiles.WaitCursor(false);
			}
		}


		/// <summary>
		/// (Override) : 入力データチェック
		/// </summary>
		/// <returns>true: 入力データOK / false: 入力データNG</returns>
		protected override Boolean CheckInput()
		{
			return ChkSetting();
		}


		/// <summary>
		/// (EventHandler) : ウィンドウ終了時イベント
		/// </summary>
		/// <param name="sender">センダーオブジェクト</param>
		/// <param name="e">ウィンドウ終了時イベント</param>
		private void frmTouchPanelButton_FormClosed(object sender, FormClosedEventArgs e)
		{
			// ログ採取
			pLogger.Info("frnTouchPanelButton FormClosed");
			// 各コントロールを解放			
			this.pTSetupMng = null;
			this.pDataUtil = null;
			this.pArgs = null;
		}

		#endregion


		#region オーバーライド定義

		/// <summary>
		/// メッセージが発生した際の処理
		/// [タッチボタンファンクション], [TB機能鍵]から値が送られてきた場合に、バッファに格納する。
		/// </summary>
		/// <param name="args">画面間通信引数(入力ー出力)</param>
		/// <returns>DLL内で定義したアプリケーションの戻り値(0：成功、0以外：失敗)</returns>
		protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
		{
			try
			{
				// A reply that is not a ResourceIdArgs is rejected with ERROR.
				ResourceIdArgs oData = args as ResourceIdArgs;
				if (oData == null)
				{
					Logger.GetInstance().Error("Invalid Argument @ frmInsertionSource.OnProcessCommand : " + args);
					return ApplicationResult.ERROR;
				}

				// 定義を追加する
				if (oData.Name != null && oData.CallerId == enInvokeId.SystemButtonName)
				{
					pLogger.Info("frmTochPanelButton OnProcessCommand Buttonfunc NAME:" + oData.Name);
					// The name is added to the function column's list if missing, because a combo
					// cell shows only values among its column's Items.
					DataGridViewComboBoxColumn slaveChCmb = (DataGridViewComboBoxColumn)this.dgTouchPanel.Columns[(int)CELL_INDEX.CELL1];
					if (!slaveChCmb.Items.Contains(oData.Name))
					{
						slaveChCmb.Items.Add(oData.Name);
					}

					// The cell remembered by the last click gets the name, and the row's
					// bySystemBtn gets the code converted from it.
					this.dgTouchPanel.Rows[this.pGridInfo.iRow].Cells[this.pGridInfo.iCol].Value = oData.Name;
					this.pTSetupMng.bySystemBtn[this.pGridInfo.iRow] = DataUtility.GetSysBtnNameToBit(oData.Name);
					// TB DEST is marked available only for a code from KEY_1 to KEY_10 whose row
					// bitmap passes ChkTbBitmap; the bitmap itself is kept, so a non-key row that
					// still has bits set is caught later by ChkSetting.
					Boolean lFlg = false;
					if (this.pTSetupMng.bySystemBtn[this.pGridInfo.iRow] < (byte)DataUtility.SysBtnUIStatus.KEY_1 || this.pTSetupMng.bySystemBtn[this.pGridInfo.iRow] > (byte)DataUtility.SysBtnUIStatus.KEY_10)
					{
						lFlg = false;
					}
					else
					{
						lFlg = this.ChkTbBitmap(this.pGridInfo.iRow);
					}
					this.SetTbDestAccess((ExDataGridViewComboBoxCell)this.dgTouchPanel.Rows[this.pGridInfo.iRow].Cells[(int)CELL_INDEX.CELL3], lFlg);


				}

				// 定義を追加する
				if (oData.byBitMap != null && oData.CallerId == enInvokeId.PanelTBAssignSelect)
				{
					pLogger.Info("frmTochPanelButton OnProcessCommand TB DEST NAME:" + oData.Name);
					// The cell shows ON when any byte of the new bitmap is nonzero, and the bitmap
					// replaces the row's pTbPreset entry.
					this.dgTouchPanel.Rows[this.pGridInfo.iRow].Cells[this.pGridInfo.iCol].Value = GetTbOnOff(oData.byBitMap);
					this.pTbPreset[this.pGridInfo.iRow].byTbPresetSel.SetArray(oData.byBitMap);

					this.dgTouchPanel.Rows[this.pGridInfo.iRow].Cells[(int)CELL_INDEX.CELL3].Value = GetTbOnOff(this.pTbPreset[pGridInfo.iRow].byTbPresetSel.ToArray());
					this.SetTbDestAccess((ExDataGridViewComboBoxCell)this.dgTouchPanel.Rows[this.pGridInfo.iRow].Cells[(int)CELL_INDEX.CELL3], this.ChkTbBitmap(this.pGridInfo.iRow));
				}
			}
			catch (Exception ex)
			{
				pLogger.Error("Set_TableInfo() Faild", ex);
				return ApplicationResult.ERROR;
			}

			return ApplicationResult.SUCCESS;
		}


		/// <summary>
		/// (Override) : 入力データ適応処理
		/// </summary>
		/// <returns>true: データ適応処理OK / false: データ適応処理NG</returns>
		override protected Boolean ApplySettings()
		{
			try
			{
				// Forty-eight zero bytes form an empty bitmap; each of the ten key presets is
				// cleared with its own clone, so a key no row uses ends up empty.
				Byte[] byBit = new Byte[48];

				for (int i = 0; i < 10; i++)
				{
					pTSetupMng.oTbPreset[i].byTbPresetSel.SetArray((byte[])byBit.Clone());
				}

				for (int i = 0; i < 10; i++)
				{
					// Only key rows copy their bitmap, into the preset at the key's offset from
					// KEY_1: a row whose code is KEY_1 plus 2 fills oTbPreset[2] whatever its row
					// number. Non-key rows' bitmaps are dropped.
					if (this.pTSetupMng.bySystemBtn[i] >= (byte)DataUtility.SysBtnUIStatus.KEY_1
					&& this.pTSetupMng.bySystemBtn[i] <= (byte)DataUtility.SysBtnUIStatus.KEY_10)
					{
						pTSetupMng.oTbPreset[this.pTSetupMng.bySystemBtn[i] - (byte)DataUtility.SysBtnUIStatus.KEY_1].byTbPresetSel.SetArray(this.pTbPreset[i].byTbPresetSel.ToArray());

					}

				}

				// The whole working buffer, names and functions included, is copied back into the
				// shared table.
				TouchSetupMngTag.CopyTouchSetupMngTag(ref TableData.Setup.DefParamConsTbl.oTouchSetupMng, this.pTSetupMng);


				return true;
			}
			catch (Exception e)
			{
				// Returning false keeps the form open after the error message.
				McMessageBox.Error(String.Format(Resources.MSG_ERR_UPDATE, "TOUCH PANEL BUTTON"), "Error", e);
				return false;
			}
		}

		/// <summary>
		/// (Override) : 起動処理
		/// </summary>
		/// <returns>アプリケーション終了値</returns>
		protected override ApplicationResult OnStartup()
		{
			try
			{

				pLogger.Info("frmTouchPanelButton OnStartup");
				// グリッドの行ヘッダーを消す
				this.dgTouchPanel.RowHeadersVisible = false;
				this.dgTouchPanel.AllowUserToAddRows = false;

				// 各メモリの割り当て
				this.pTSetupMng = new TouchSetupMngTag();
				this.pDataUtil = new DataUtility();
				this.pArgs = new ResourceIdArgs();
				pTbPreset = Utiles.AryNewer<TbPresetTag>.NewArray(10);


				// Edits go to this buffer until ApplySettings copies it back the same way.
				TouchSetupMngTag.CopyTouchSetupMngTag(ref this.pTSetupMng, TableData.Setup.DefParamConsTbl.oTouchSetupMng);
				// 画面への情報表示
				SetLoadInfo();
				dgTouchPanel.Focus();

			}
			catch (Exception e)
			{
				// On failure base.OnStartup is not called.
				McMessageBox.Error(String.Format(Resources.MSG_ERR_INIT, "TOUCH PANEL BUTTON"), "Error", e);
				return ApplicationResult.ERROR;
			}

			return base.OnStartup();
		}
	

		/// <summary>
		/// 現在値を画面へ表示する
		/// </summary>
		private void SetLoadInfo()
		{
			String strName = "";
			Boolean lFlg = false;
			// While true, dgTouchPanel_CellValueChanged ignores the values written during loading.
			this.pbKindChanged = true;

			for (int j = 1;j <= 10;j++)
			{
				DataGridViewRow dgRow = new DataGridViewRow();
				dgRow.CreateCells(this.dgTouchPanel);
				dgRow.Cells[(int)CELL_INDEX.CELL0].Value = j.ToString();
				this.dgTouchPanel.Rows.Add(dgRow);
			}

			DataGridViewComboBoxColumn cmbCombo = (DataGridViewComboBoxColumn)this.dgTouchPanel.Columns[(int)CELL_INDEX.CELL1];
			// The function list is rebuilt from the buffer's codes, each name once; a code whose
			// name is null leaves its cell empty.
			cmbCombo.Items.Clear();
			for (int i = 0; i < 10; i++)
			{
				strName = DataUtility.GetSysBtnBitToName(this.pTSetupMng.bySystemBtn[i]);
				if (strName != null)
				{
					if (!cmbCombo.Items.Contains(strName))
					{
						cmbCombo.Items.Add(strName);
					}
					this.dgTouchPanel.Rows[i].Cells[(int)CELL_INDEX.CELL1].Value = strName;
				}
				this.dgTouchPanel.Rows[i].Cells[(int)CELL_INDEX.CELL2].Value = this.pTSetupMng.GetSystemBtnName(i);
				// Non-key rows show OFF and get an all-zero bitmap; key rows take their key's
				// preset, found by offset from KEY_1, into the row's own pTbPreset entry.
				Byte[] byBit = new Byte[48];
				if (this.pTSetupMng.bySystemBtn[i] < (byte)DataUtility.SysBtnUIStatus.KEY_1 || this.pTSetupMng.bySystemBtn[i] > (byte)DataUtility.SysBtnUIStatus.KEY_10)
				{
					lFlg = false;
				}
				else
				{
					lFlg = true;
					byBit = pTSetupMng.oTbPreset[this.pTSetupMng.bySystemBtn[i] - (byte)DataUtility.SysBtnUIStatus.KEY_1].byTbPresetSel.ToArray();
				}
				this.dgTouchPanel.Rows[i].Cells[(int)CELL_INDEX.CELL3].Value = GetTbOnOff(byBit);
				this.pTbPreset[i].byTbPresetSel.SetArray(byBit);

				// For key rows access also needs the copied bitmap to pass ChkTbBitmap.
				if (lFlg)
				{
					lFlg = this.ChkTbBitmap(i);
				}
				this.SetTbDestAccess((ExDataGridViewComboBoxCell)this.dgTouchPanel.Rows[i].Cells[(int)CELL_INDEX.CELL3],lFlg);
				
			}

			this.pbKindChanged = false;
		}

		private void SetTbDestAccess(ExDataGridViewComboBoxCell oTb, Boolean bFlg)
		{
			// Every item of the cell, OFF and ON for TB DEST, gets the same flag through
			// RecommendedItems.
			Boolean[] bFlgs = new Boolean[oTb.Items.Count];
			for (int j = 0; j < oTb.Items.Count; j++)
			{
				bFlgs[j] = bFlg;
			}
			oTb.RecommendedItems = bFlgs;
		}

		#endregion

		private String GetTbOnOff(byte[] byBuff)
		{
			// Gives the TB DEST item text: ON when any byte is nonzero, OFF for all zeros or an
			// empty array.
			String strReturn = "OFF";
			if (this.ChkTbOnOff(byBuff))
			{
				strReturn = "ON";
			}
			return strReturn;
		}

 
		/// <summary>
		/// 入力データチェック処理
		/// </summary>
		/// <returns>true: 入力データOK / false: 入力データエラー</returns>
		private Boolean ChkSetting()
		{
			// Checks run in order: no key on two rows, no TB bits on non-key rows, every row
			// bitmap passing ChkTbBitmap, then balanced lock counts; the first failure shows one
			// message.
			Boolean lFlg = true;
	
			// 鍵設定重複チェック処理
			for (int i = 0; i < 10;i++)
			{
				// 鍵設定の場合
				if (this.pTSetupMng.bySystemBtn[i] >= (byte)DataUtility.SysBtnUIStatus.KEY_1 && this.pTSetupMng.bySystemBtn[i] <= (byte)DataUtility.SysBtnUIStatus.KEY_10)
				{
					// Any other row with the same key code fails at once; rows 2 and 7 both set to
					// one key stop the check.
					for (int j = 0;j < 10;j++)
					{
						if (j != i)
						{
							if (this.pTSetupMng.bySystemBtn[j] == this.pTSetupMng.bySystemBtn[i])
							{
								Utiles.ShowInputErrMsgBox(Resources.MSG_ERR_CONSOLE_TOUCHPANEL_DUPLICATE);
								return false;
							}
						}
					}
				}
			}

			// 鍵設定以外のTBチェック
			for (int i = 0; i < 10; i++)
			{
				// 鍵設定以外の場合
				if (this.pTSetupMng.bySystemBtn[i] < (byte)DataUtility.SysBtnUIStatus.KEY_1 || this.pTSetupMng.bySystemBtn[i] > (byte)DataUtility.SysBtnUIStatus.KEY_10)
				{
					// A non-key row with bits set fails; the loop stops and, as lFlg is false, the
					// lock check is skipped.
					if (this.ChkTbOnOff(pTbPreset[i].byTbPresetSel.ToArray()))
					{
						Utiles.ShowInputErrMsgBox(Resources.MSG_ERR_CONSOLE_TOCHPANEL_TB + String.Format("LINE:{0}", i + 1));
						lFlg = false;
						break;
					}
				}
				if (lFlg)
				{
					// Every row, key or not, must pass ChkTbBitmap; rows are checked in order, so
					// the message names the first bad line counted from 1.
					if (!this.ChkTbBitmap(i))
					{
						Utiles.ShowInputErrMsgBox("[TB DEST]" + MixingConsole.Common.Properties.Resources.MSG_ERR_DSPDEFAULT_ILLEGAL + "LINE:" + (i + 1));
						return false;
					}
				}
			}

			// 鍵設定　ロック整合性チェック
			if (lFlg)
			{
				if (!this.SearchLock())
				{
					Utiles.ShowInputErrMsgBox(Resources.MSG_ERR_CONSOLE_TOCHPANEL_LOCK);
					lFlg = false;
				}
			}


			return lFlg;
		}

		private Boolean SearchLock()
		{
			// True only when LockA rows equal LockGrp1A rows in number and LockB rows equal
			// LockGrp1B rows: two LockA with one LockGrp1A fails, no lock rows passes. Other codes
			// are not counted.
			Boolean isReturn = false;
			int iLockA = 0;
			int iLockGrp1A = 0;
			int iLockB = 0;
			int iLockGrp1B = 0;
			for (int i = 0; i <10; i++)
			{
				switch (this.pTSetupMng.bySystemBtn[i])
				{
					case (byte)DataUtility.SysBtnUIStatus.LockA:
						iLockA++;
						continue;
					case (byte)DataUtility.SysBtnUIStatus.LockGrp1A:
						iLockGrp1A++;
						continue;
					case (byte)DataUtility.SysBtnUIStatus.LockB:
						iLockB++;
						continue;
					case (byte)DataUtility.SysBtnUIStatus.LockGrp1B:
						iLockGrp1B++;
						continue;
				}
			}
			if (iLockA == iLockGrp1A && iLockB == iLockGrp1B )
			{
				isReturn = true;
			}
			return isReturn;
		}

		private Boolean ChkTbOnOff(byte[] byBuff)
		{
			// True once any byte is nonzero; the loop does not stop early, and an empty array
			// gives false.
			Boolean lFlg = false;

			for (int i = 0; i < byBuff.Length;i++)
			{
				if (byBuff[i] != 0)
				{
					lFlg = true;
				}
			}
			return lFlg;
		}

		private Boolean ChkTbBitmap(int iRowIdx)
		{
			
			// The new array is replaced at once by the row's bitmap; the result is that of
			// DataUtility.ChkBitmapDlgDspResource.
			Byte[] byBuff = new Byte[48];

			byBuff = this.pTbPreset[iRowIdx].byTbPresetSel.ToArray();
			if (!DataUtility.ChkBitmapDlgDspResource(byBuff))
			{
				return false;
			}
			return true;
		}

		private void dgTouchPanel_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Values written by SetLoadInfo are ignored, as are header cells with index -1.
			if (this.pbKindChanged)
			{
				return;
			}
			if (e.ColumnIndex == -1 || e.RowIndex == -1)
			{
				return;
			}

			// Only logs: each of the three editable columns logs its new value with row and
			// column; a null value is not logged.
			if (dgTouchPanel.Columns[e.ColumnIndex] != null && dgTouchPanel[e.ColumnIndex, e.RowIndex].Value != null
				&& dgTouchPanel.Columns[e.ColumnIndex].Index == this.cmbButtonFunc.Index)
			{			
				pLogger.Info("BUTTON FUNCTION changed : " + this.dgTouchPanel[e.ColumnIndex, e.RowIndex].Value.ToString() + "( Line:" + e.RowIndex.ToString() + " Cell:" + e.ColumnIndex.ToString() + ")");
				return;
			}
			if (dgTouchPanel.Columns[e.ColumnIndex] != null && dgTouchPanel[e.ColumnIndex, e.RowIndex].Value != null
				&& dgTouchPanel.Columns[e.ColumnIndex].Index == this.txtName.Index)
			{
				pLogger.Info("NAME changed : " + this.dgTouchPanel[e.ColumnIndex, e.RowIndex].Value.ToString() + "( Line:" + e.RowIndex.ToString() + " Cell:" + e.ColumnIndex.ToString() + ")");
				return;
			}
			if (dgTouchPanel.Columns[e.ColumnIndex] != null && dgTouchPanel[e.ColumnIndex, e.RowIndex].Value != null
				&& dgTouchPanel.Columns[e.ColumnIndex].Index == this.cmbTbDest.Index)
			{
				pLogger.Info("TB changed : " + this.dgTouchPanel[e.ColumnIndex, e.RowIndex].Value.ToString() + "( Line:" + e.RowIndex.ToString() + " Cell:" + e.ColumnIndex.ToString() + ")");
				return;
			}

		}


	}
}
