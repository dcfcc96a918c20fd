/*
 * Edits the output settings of each TR link (system name, protect flag and source selection per
 * row) in a grid backed by a working copy of the setup table. OnStartup builds the grid rows,
 * copies the table into poTempData and fills the grid for the link picked in cboTrLink. Switching
 * links or validating first calls SaveToTemp, which writes the grid back into poTempData at the
 * link index held in piLinkLastSelectedIndex. A click on a SOURCE NO. cell starts a separate
 * selection application, and its reply comes back through OnProcessCommand to the remembered row.
 * OK validates, sets each byType from the I/O share in ApplySettings, and hands poTempData to
 * SrcSysTbl.SetFromSysOutput before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using MixingConsole.Common;
using MixingConsole.Common.Properties;
using MixingConsole.Controls;
using static MixingConsole.Data.TableData.Setup;
using MixingConsole.FrameWork;
using MixingConsole.Data;

namespace MixingConsole.SetupApp.SystemMenu
{
	public partial class frmSystemOutput : SetupAppForm
	{
		/// <summary>
		/// Holds the Name values given to the grid's five columns in InitializeComponent.
		/// </summary>
		private class DgvDetailClmName
		{
			public const string TR_LINK = "clmTrLink";
			public const string SYSTEM_NAME = "clmSystemName";
			public const string IO_SHARE = "clmIoShare";
			public const string SOURCE_NO = "clmSourceNo";
			public const string PROTECT = "clmProtect";
		}

		private Logger poLogger = Logger.GetInstance();

		private const string CONSOLE1 = "CONSOLE1";

		/// <summary>
		/// Working copy from SrcSysTbl.GetCopyForSysOutput, indexed [link, row]; grid edits land
		/// here and reach the table only through ApplySettings.
		/// </summary>
		private SrcSysSetupTbl poTempData;

		/// <summary>
		/// First index into poTempData.oDefaultOutputMtx for the link whose rows the grid currently
		/// holds; it is also the index into cboTrLink.Items used in the debug logs.
		/// </summary>
		private Int32 piLinkLastSelectedIndex;
		/// <summary>
		/// Row and column of the last SOURCE NO. click, read back when the selection reply arrives
		/// in OnProcessCommand.
		/// </summary>
		private Int32 piSelectedRowIndex;
		private Int32 piSelectedColumnIndex;

		private bool pbTrLinkChanged;
		/// <summary>
		/// Result of the link-level range check for the shown link, computed once per LoadFromTemp
		/// and read by both colouring methods.
		/// </summary>
		private bool pbIsEnableTrLink;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.GroupBox groupBox2;
		private MixingConsole.Controls.ExDataGridView dgvDetail;
		private System.Windows.Forms.Panel panel2;
		private MixingConsole.Controls.ExComboBox cboTrLink;
		private System.Windows.Forms.Label label2;
		private MixingConsole.Controls.ExDataGridViewTextBoxColumn clmTrLink;
		private MixingConsole.Controls.ExDataGridViewTextBoxColumn clmSystemName;
		private MixingConsole.Controls.ExDataGridViewTextBoxColumn clmIoShare;
		private MixingConsole.Controls.ExDataGridViewComboBoxColumn clmSourceNo;
		private System.Windows.Forms.DataGridViewCheckBoxColumn clmProtect;

		public frmSystemOutput()
		{
			InitializeComponent();
		}

		#region draw window-----------------------------------------------------

		/// <summary>
		/// InitControl runs first so the rows exist and a link is selected before LoadData fills
		/// them; any exception shows the init error and returns Failure instead of the base result.
		/// </summary>
		protected override ApplicationResult OnStartup()
		{
			try
			{
				InitControl();
				LoadData();
				Logger.GetInstance().Info("Startup setting is Success. @SYSTEM OUTPUT");
			}
            catch (Exception exp)
            {
                McMessageBox.Error(string.Format(Resources.MSG_ERR_INIT, "SYSTEM OUTPUT"), "Error", exp);
                return ApplicationResult.Failure;
            }
			return base.OnStartup();
		}

		private void cboTrLink_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Saves the grid into the slot of the previously shown link before LoadFromTemp
				// reads the new SelectedIndex; reversed, one link's edits would be written into
				// another link's slot.
				SaveToTemp();
				LoadFromTemp();
				dgvDetail.Focus();
			}
            catch (Exception ex)
            {
                McMessageBox.Error(Resources.MSG_ERR_DISPLAY_CHANGE, "Error", ex);
            }
		}
										
		/// <summary>
		/// Only the SOURCE NO. column acts on a click; negative indexes come from header clicks.
		/// </summary>
		private void dgvDetail_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				// 列または行が未選択の場合は、処理しない。
				if (e.RowIndex < 0 || e.ColumnIndex < 0)
				{
					return;
				}

				DataGridView grid = (DataGridView)sender;

				// 他画面で使用するポジションを記録
				if (e.ColumnIndex != clmTrLink.Index &&
					e.ColumnIndex != clmSystemName.Index &&
					e.ColumnIndex != clmIoShare.Index)
				{
					// SOURCE NO. ボタンの場合
					if (e.ColumnIndex == clmSourceNo.Index)
					{
						// The clicked position is kept because the chosen source comes back later
						// through OnProcessCommand, which writes it to this row of the link shown
						// now.
						piSelectedColumnIndex = e.ColumnIndex;
						piSelectedRowIndex = e.RowIndex;

						// ソースNo.作成
						Console.SendApplicationStartup(enInvokeId.SrcNoSelect);

						// 引数にソースNo.をcategoryの値を指定して使用する
						SrcNoSelectArgs args = new SrcNoSelectArgs();
						// The request carries the stored type and details of the clicked row, plus
						// the cell's current text as Name when there is one.
						args.CallerId = enInvokeId.SetupAppOutputMtx;
						args.Category3 = new Category3Tag()
						{
							byType = this.poTempData.oDefaultOutputMtx[this.piLinkLastSelectedIndex, piSelectedRowIndex].oOutputSrcNo.byType,
							byDetails1 = this.poTempData.oDefaultOutputMtx[this.piLinkLastSelectedIndex, piSelectedRowIndex].oOutputSrcNo.byDetails1,
							byDetails2 = this.poTempData.oDefaultOutputMtx[this.piLinkLastSelectedIndex, piSelectedRowIndex].oOutputSrcNo.byDetails2
						};
						// 直前指定したソースNo.
						if (grid[e.ColumnIndex, e.RowIndex].Value != null)
						{
							// An empty cell leaves args.Name unset.
							args.Name = grid[e.ColumnIndex, e.RowIndex].Value.ToString();
						}

						// ソースNo.作画面へ飛ぶ
						Console.SendApplicationCommand(enInvokeId.SrcNoSelect, args);
					}
				}
			}
            catch (Exception ex)
            {
                McMessageBox.Error(Resources.MSG_ERR_DISPLAY_CHANGE, "Error", ex);
            }
		}

		/// <summary>
		/// Only logs edits; the values reach poTempData later through SaveToTemp.
		/// </summary>
		private void dgvDetail_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (pbTrLinkChanged)
				{
					return;
				}

				// Row and link are shown 1-based: link index 0, row 4 gives "TR-LINK1-5".
				var lsTrLinkId = string.Format("TR-LINK{0}-{1}", piLinkLastSelectedIndex + 1, e.RowIndex + 1);

				// The column is looked up by name before its index is compared, so a missing
				// column skips the branch.
				if (dgvDetail.Columns["clmSystemName"] != null && e.ColumnIndex == clmSystemName.Index)
				{
					if (dgvDetail[e.ColumnIndex, e.RowIndex].Value != null)
					{
						poLogger.Info(lsTrLinkId + " SYSTEM NAME changed : " + dgvDetail[e.ColumnIndex, e.RowIndex].Value);
					}
				}
				else if (dgvDetail.Columns["clmProtect"] != null && e.ColumnIndex == clmProtect.Index)
				{
					// A checkbox value that is still null here would throw and show the
					// display-change error.
					poLogger.Info(lsTrLinkId + " PROTECT changed : " + dgvDetail[e.ColumnIndex, e.RowIndex].Value.ToString());
				}
			}
            catch (Exception ex)
            {
                McMessageBox.Error(Resources.MSG_ERR_DISPLAY_CHANGE, "Error", ex);
            }
		}

		/********************************************************************
		 *  OKボタンメソッド
		 *******************************************************************/
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Errors are only logged here, with no message box, and the finally block restores the
			// cursor on the early returns as well.
			try
			{
				Utiles.WaitCursor(true);
				// 入力チェック
				if (!this.CheckInput())
				{
					return;
				}

				// 保存
				if (!this.ApplySettings())
				{
					return;
				}
				// The form closes only when both the check and the save succeed; on failure it
				// stays open with the local edits kept.
				this.Close();
			}
			catch (Exception exp)
			{
				poLogger.Error(exp);
			}
			finally
			{
				Utiles.WaitCursor(false);
			}
		}

		/// <summary>
		/// Any exception gives false, so btnOK_Click stops before ApplySettings.
		/// </summary>
		protected override bool CheckInput()
		{
			try
			{
				// The grid is copied into the temp data first so that validation and the save both
				// see the edits of the link currently on screen.
				this.SaveToTemp();
				return this.InputValueChk();
			}
			catch (Exception exp)
			{
				poLogger.Error(exp);
				return false;
			}
		}


		#endregion


		#region configration backup---------------------------------------------

		protected override bool ApplySettings()
		{
			// Stays true unless an exception is caught, including one from SetFromSysOutput.
			bool lbRst = true;
			try
			{
				// リソースが"OFF"以外の場合は、I/O SHAREをINDEPENDにする
                Int32 iStartRackPortFirstIdx = DataUtility.GetIoRackFirstPortNo();
                Int32 iIoRackPortCount = DataUtility.GetIoRackPortCount();

                // GetIoRackFirstPortNo is 1-based, so with a first port of 3 and a count of 2 the
                // loop covers link indexes 2 and 3.
                for (int i = (iStartRackPortFirstIdx - 1); i < ((iStartRackPortFirstIdx - 1) + iIoRackPortCount); i++)
                {
                    // Every one of 512 entries per link is rewritten here, not only the rows the
                    // grid shows, so oDefaultOutputMtx needs a second dimension of at least 512.
                    for (int j = 0; j < 512; j++)
                    {
                        Byte byIoShare = this.poTempData.oDefaultOutputMtx[i, j].byIoShare;
                        Byte byIoShareIndependent = (int)IO_SHARE.INDEPENDENT;

                        // IO Shareが"OFF"の場合は、"OFF"とする
                        if (byIoShare == (Byte)IO_SHARE.OFF)
                            byIoShareIndependent = (int)IO_SHARE.OFF;

                        // byType becomes OFF when I/O share is OFF and INDEPENDENT otherwise,
                        // overriding whatever byType was loaded or sent with the source selection.
                        this.poTempData.oDefaultOutputMtx[i, j].oOutputSrcNo.byType = byIoShareIndependent;
                    }
                }

                // Tableに保存
                SrcSysTbl.SetFromSysOutput(this.poTempData);
            }
            catch (Exception oRareException)
			{
				McMessageBox.Error(string.Format(Resources.MSG_ERR_UPDATE, "SYSTEM OUTPUT"), "Error", oRareException);
				lbRst = false;
			}
			return lbRst;
		}

		#endregion


		#region received selected output source no message <SourceNoSelect>-----

		/// <summary>
		/// Arguments that are not SrcNoSelectArgs are logged and return Failure without touching
		/// the grid.
		/// </summary>
		protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
		{
			try
			{
				SrcNoSelectArgs ssArgs = args as SrcNoSelectArgs;
				if (ssArgs == null)
				{
					Logger.GetInstance().Error("Invalid Argument @ frmSystemOutput.OnProcessCommand : " + args);
					return ApplicationResult.Failure;
				}

				// A null Name leaves the row and the temp data as they were; only byDetails1 and
				// byDetails2 are taken from the reply, byType is not.
				if (ssArgs.Name != null)
				{
					this.poTempData.oDefaultOutputMtx[piLinkLastSelectedIndex, piSelectedRowIndex].oOutputSrcNo.byDetails1 = ssArgs.Category3.byDetails1;
					this.poTempData.oDefaultOutputMtx[piLinkLastSelectedIndex, piSelectedRowIndex].oOutputSrcNo.byDetails2 = ssArgs.Category3.byDetails2;
					
					// The temp data is already updated above, so if this cast gives null only the
					// on-screen cell is left unchanged and a warning is logged.
					ExDataGridViewComboBoxCell cell = dgvDetail[piSelectedColumnIndex, piSelectedRowIndex] as ExDataGridViewComboBoxCell;
					SelectComboBoxItem(cell, ssArgs.Name, ssArgs.Category3.byDetails1, ssArgs.Category3.byDetails2);

					string lsLocation = string.Format("TR-LINK{0}-{1} ", piLinkLastSelectedIndex + 1, piSelectedRowIndex + 1);
					// The placeholders are reordered so the log reads category, number, name;
					// category 3, number 7, name "X" gives "Category :3, No. :7, Name : X ".
					string lsSelectedrSource = string.Format("Category :{1}, No. :{2}, Name : {0} ", ssArgs.Name, ssArgs.Category3.byDetails1, ssArgs.Category3.byDetails2);
					Logger.GetInstance().Info("Update [SOURCE NO.] @SYSTEM OUTPUT(only local) : " + lsLocation + "{" + lsSelectedrSource + "}");
				}

				return ApplicationResult.Success;
			}
            catch (Exception ex)
            {
                McMessageBox.Error("Failed of process at receiving command.", "Error", ex);
                return ApplicationResult.Failure;
            }
		}

		#endregion


		#region private method
		/// <summary>
		/// The I/O share column is read-only and grey because its value only mirrors the table.
		/// </summary>
		private void InitControl()
		{
			this.clmIoShare.ReadOnly = true;
			this.clmIoShare.DefaultCellStyle.BackColor = Const.READONLY_COLOR;

			//--------------------------------------------------------------------
			//クロスポイント転送設定　コンボボックス
			// プロパティ画面でソースNo.を選択する為の追加　画面修正にて未選択時のパターンも追加

			//コンボボックス　リストの更新
			this.clmSourceNo.Items.Clear();
			// This list belongs to the column; each cell's own list is replaced by a single item
			// in SelectComboBoxItem.
			this.clmSourceNo.Items.AddRange(new object[] { "OFF", "OUT SRC CATE1-1", "別画面での選択", "OUT SRC CATE8-128" });

			//TRリンク設定　コンボボックス
			this.cboTrLink.RecommendedItems = DataUtility.GetTrLinkEnables();

			//デフォルトとして最初のTR-Linkを表示
			this.cboTrLink.SelectedIndex = 0;

			//行数作る前にする
			DataGridViewRow[] row = new DataGridViewRow[DataUtility.GetIoChMax()];
			// The row count comes from DataUtility.GetIoChMax, and all rows are created up front
			// and added in one AddRange call.
			for (int i = 0; i < row.Count(); i++)
			{
				row[i] = new DataGridViewRow();
			}
			// 事前に追加しておくと、色のフォントで指定する必要が無くなる
			this.dgvDetail.Rows.Clear();
			this.dgvDetail.Rows.AddRange(row);
		}

		/// <summary>
		/// Working on a copy means Cancel or a failed save leaves the table as it was.
		/// </summary>
		private void LoadData()
		{
			//テーブル情報を一時変数に退避
			this.poTempData = SrcSysTbl.GetCopyForSysOutput();
			Logger.GetInstance().Info("Load from TableData was complete. @SYSTEM OUTPUT");

			//一時領域よりロード
			LoadFromTemp();
		}

		/*************************************************
		 *   設定値をローカルに保持
		 * **********************************************/
		
		private void SaveToTemp()
		{
			// Only system name and protect are written back; source details are stored directly by
			// OnProcessCommand and I/O share is not edited here.
			foreach (DataGridViewRow iRow in this.dgvDetail.Rows)
			{
                string lsSystemName = string.Empty;
                if (iRow.Cells["clmSystemName"].Value != null)
                {
                    lsSystemName = iRow.Cells["clmSystemName"].Value.ToString();
                }
                // Convert.ToByte turns a null checkbox value into 0 and true into 1, so an
                // untouched cell is saved as not protected.
                Byte byProtect = Convert.ToByte(iRow.Cells["clmProtect"].Value);
                                
				// The row index is used as the second matrix index, so the grid row count from
				// GetIoChMax must fit that dimension.
				this.poTempData.oDefaultOutputMtx[this.piLinkLastSelectedIndex, iRow.Index].SetData(lsSystemName, byProtect);
			}
			Logger.GetInstance().Debug("Category " + cboTrLink.Items[piLinkLastSelectedIndex] + " data was saved to tempData Successfully. @SYSTEM OUTPUT");
		}

		/************************************************
		 *    ローカル変数に保持された情報を画面へロードを行います
		 * ***********************************************/
		
		private void LoadFromTemp()
		{
			// Set while the grid is refilled so dgvDetail_CellValueChanged returns early and logs
			// no user change for each cell loaded from the temp data.
			pbTrLinkChanged = true;

			// piLinkLastSelectedIndex is updated only here, so between loads it still names the
			// link the grid shows, which SaveToTemp and the source selection rely on.
			piLinkLastSelectedIndex = this.cboTrLink.SelectedIndex;
			// Link index 2 gives "3-", so row 0 shows "3-1" and its TR-LINK id becomes
			// "TR-LINK3-1".
			string lsDispParam = ((piLinkLastSelectedIndex + 1).ToString() + "-");

			// Takes the 1-based link number.
			this.pbIsEnableTrLink = DataUtility.ChkTrSettingRange(piLinkLastSelectedIndex + 1);

			foreach (DataGridViewRow row in this.dgvDetail.Rows)
			{
				row.Cells["clmTrLink"].Value = lsDispParam + (row.Index + 1).ToString();

				ChangeSysNameProtectCellEnable(row);

                row.Cells["clmSystemName"].Value = this.poTempData.oDefaultOutputMtx[piLinkLastSelectedIndex, row.Index].GetSystemName();        // システム名称バイト数 = Const.SYSTEM_IO_NAME_SIZE

				var lbyIoShare = this.poTempData.oDefaultOutputMtx[piLinkLastSelectedIndex, row.Index].byIoShare;
				// The enum name written here is the text SetSrcNoCellBackColor compares with
				// "OFF", so this cell must be set before SelectComboBoxItem runs on the same row.
				row.Cells["clmIoShare"].Value = ((IO_SHARE)lbyIoShare).ToString();

				//カテゴリ
				Int32 liCategory = this.poTempData.oDefaultOutputMtx[piLinkLastSelectedIndex, row.Index].oOutputSrcNo.byDetails1;
				Int32 llNumber = this.poTempData.oDefaultOutputMtx[piLinkLastSelectedIndex, row.Index].oOutputSrcNo.byDetails2;
				// Gives "OFF" for category 0, otherwise the name read from the console source
				// table.
				var SourceNo = GetSourceNoFromSrcConsSetupTbl(liCategory, llNumber);
				SelectComboBoxItem(row.Cells["clmSourceNo"] as ExDataGridViewComboBoxCell, SourceNo, liCategory, llNumber);

				//プロテクト
				row.Cells["clmProtect"].Value = this.poTempData.oDefaultOutputMtx[piLinkLastSelectedIndex, row.Index].byIoProtect != (byte)eIoProtect.OFF;
			}

			pbTrLinkChanged = false;
			Logger.GetInstance().Debug("Category " + cboTrLink.Items[piLinkLastSelectedIndex] + " data was load from tempData Successfully. @SYSTEM OUTPUT");
		}

		/// <summary>
		/// Only Style.BackColor is set here; ReadOnly is not changed.
		/// </summary>
		private void ChangeSysNameProtectCellEnable(DataGridViewRow row)
		{
			// A row is editable-coloured only if the whole link is in range and this row's TR-LINK
			// id passes the InOut range check.
			Color lsColor = this.pbIsEnableTrLink ? dgvDetail.DefaultCellStyle.BackColor : Const.DISABLE_COLOR;
			// clmTrLink must already hold "n-m" before this call, so in LoadFromTemp the TR-LINK
			// cell is filled first.
			string lsTrLink = "TR-LINK" + row.Cells["clmTrLink"].Value.ToString();
			if (!DataUtility.ChkTrSettingRange(lsTrLink, (int)eTrCheck.InOut))
			{
				lsColor = Const.DISABLE_COLOR;
			}
			row.Cells["clmSystemName"].Style.BackColor = lsColor;
			row.Cells["clmProtect"].Style.BackColor = lsColor;
		}

		/// <summary>
		/// ソースNo.コンボボックスに指定された文字列を選択
		/// </summary>
		private void SelectComboBoxItem(ExDataGridViewComboBoxCell cell, string item, int category, int number)
		{
			// The warning reports the last clicked row and column, not necessarily the row being
			// loaded.
			if (cell == null)
			{
				Logger.GetInstance().Warn("Failed to get ComboBoxCell. rowIndex = " + piSelectedRowIndex + " , columnIndex = " + piSelectedColumnIndex);
				return;
			}

			// The cell holds exactly one item, the current source name, so the dropdown only shows
			// the selection made on the separate screen.
			cell.Items.Clear();
			cell.Items.Add(item);
			cell.Value = item;

			SetSrcNoCellBackColor(cell, category, number);
		}

		/// <summary>
		/// ソースNo.へ対しての背景色の修正
		/// </summary>
		private void SetSrcNoCellBackColor(ExDataGridViewComboBoxCell cell, int category, int number)
		{
			string value = dgvDetail["clmIoShare", cell.RowIndex].Value.ToString();

			// dgvDetailのIO_SHAREが"OFF"の場合、他のIO_SHARE(INDEPENDENT OR MASTER OR SLAVE)と同じ色に変更しない
			bool lbIsEnable = (value == "OFF" ? false : true);

			if (pbIsEnableTrLink == true)
			{
				// IO_SHAREが"OFF"以外の場合だけ、処理を行う
				if (lbIsEnable)
				{
					string lstrTrLink = "TR-LINK" + dgvDetail["clmTrLink", cell.RowIndex].Value.ToString();
					if (DataUtility.ChkTrSettingRange(lstrTrLink, (int)eTrCheck.InOut) == false)
						lbIsEnable = false;
					else if (category == (int)eSourceNo.Off)
						lbIsEnable = true;
					else if (SrcConsTbl.oOutputSrcGrp[category - 1, number - 1].byResourceType == (int)eResourceType.OFF)
						lbIsEnable = false;
				}
			}

			// One flag per item, all set to the same result; with the single item from
			// SelectComboBoxItem this is a one-element array.
			bool[] lbRecommendeds = new bool[cell.Items.Count];
			for (int i = 0; i < lbRecommendeds.Count(); i++)
				lbRecommendeds[i] = lbIsEnable;

			cell.RecommendedItems = lbRecommendeds;
		}
				
		/// <summary>
		/// ソースNo.の最新文字列を取得
		/// </summary>
		private string GetSourceNoFromSrcConsSetupTbl(int grp, int data)
		{
			string sourceno = "OFF";

			// A group of 0 means no source and is shown as "OFF"; any other group is read with
			// both values less one.
			if (grp != 0)
			{
				sourceno = SrcConsTbl.oOutputSrcGrp[grp - 1, data - 1].GetSystemName();
			}

			return sourceno;
		}

		/// <summary>
		/// 変数の値を書き換えるだけで、ユーザーばデフォルト変数を見る事が出来ないように、簡潔する
		/// </summary>
		private bool SetDefaultValue(ref DefaultOutputMtxTag oTag)
		{
			// Returns false and changes nothing if any field already differs from the default, so
			// only a tag that is already all default is rewritten.
			if (oTag.GetSystemName() != String.Empty ||
				oTag.oOutputSrcNo.byDetails1 != (int)eSourceNo.Off ||
				oTag.oOutputSrcNo.byDetails2 != (int)eSourceNoFixedValue.Off ||
				oTag.byIoProtect != (byte)eIoProtect.OFF)
			{
				// データベースからの初期化では現状OFFをしないが
				// 今後、判定したい事もありそうなので、trueが返って来る条件も検討で来るようにしておく
				return false;
			}

			oTag.SetData(String.Empty, (byte)eIoProtect.OFF);

			// A new tag is filled and applied through Set rather than by changing the fields of
			// oTag.oOutputSrcNo one by one.
			Category3Tag outputSrcNo = new Category3Tag();
			outputSrcNo.byType = (Byte)eSourceNoFixedValue.Off;
			outputSrcNo.byDetails1 = (Byte)eSourceNoFixedValue.Off;
			outputSrcNo.byDetails2 = (Byte)eSourceNoFixedValue.Off;
			oTag.oOutputSrcNo.Set(outputSrcNo);

			return true;
		}
		#endregion

		/// <summary>
		/// Disposes the designer container before the base form's own disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the grid under a top bar holding the link combo and wires btnOK, the grid's
		/// CellValueChanged and CellClick, and cboTrLink's SelectedIndexChanged; the combo's twenty
		/// fixed items make its index the link index used for the first matrix dimension.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.dgvDetail = new MixingConsole.Controls.ExDataGridView();
			this.clmTrLink = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
			this.clmSystemName = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
			this.clmIoShare = new MixingConsole.Controls.ExDataGridViewTextBoxColumn();
			this.clmSourceNo = new MixingConsole.Controls.ExDataGridViewComboBoxColumn();
			this.clmProtect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.panel2 = new System.Windows.Forms.Panel();
			this.cboTrLink = new MixingConsole.Controls.ExComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlBaseFormBottom.SuspendLayout();
			this.pnlBaseFormCenter.SuspendLayout();
			this.pnlBaseFormBottomRight.SuspendLayout();
			this.panel3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// pnlBaseFormBottom
			// 
			this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 610);
			this.pnlBaseFormBottom.Size = new System.Drawing.Size(607, 35);
			this.pnlBaseFormBottom.TabIndex = 1;
			// 
			// pnlBaseFormCenter
			// 
			this.pnlBaseFormCenter.Controls.Add(this.panel3);
			this.pnlBaseFormCenter.Controls.Add(this.panel2);
			this.pnlBaseFormCenter.Size = new System.Drawing.Size(607, 610);
			// 
			// pnlBaseFormBottomRight
			// 
			this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(430, 0);
			this.pnlBaseFormBottomRight.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Controls.Add(this.groupBox2);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 32);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(12, 5, 12, 5);
			this.panel3.Size = new System.Drawing.Size(607, 578);
			this.panel3.TabIndex = 1;
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(593, 5);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(2, 568);
			this.panel4.TabIndex = 1;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.dgvDetail);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBox2.Location = new System.Drawing.Point(12, 5);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Padding = new System.Windows.Forms.Padding(10, 3, 10, 6);
			this.groupBox2.Size = new System.Drawing.Size(581, 568);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "DETAIL";
			// 
			// dgvDetail
			// 
			this.dgvDetail.AllowUserToAddRows = false;
			this.dgvDetail.AllowUserToDeleteRows = false;
			this.dgvDetail.AllowUserToResizeColumns = false;
			this.dgvDetail.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dgvDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmTrLink,
            this.clmSystemName,
            this.clmIoShare,
            this.clmSourceNo,
            this.clmProtect});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dgvDetail.DefaultCellStyle = dataGridViewCellStyle2;
			this.dgvDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgvDetail.EditingCellBackColor = System.Drawing.Color.Empty;
			this.dgvDetail.EditingCellForeColor = System.Drawing.Color.Empty;
			this.dgvDetail.Location = new System.Drawing.Point(10, 15);
			this.dgvDetail.MultiSelect = false;
			this.dgvDetail.Name = "dgvDetail";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgvDetail.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dgvDetail.RowHeadersVisible = false;
			this.dgvDetail.RowTemplate.Height = 21;
			this.dgvDetail.SelectedCellsVisible = true;
			this.dgvDetail.Size = new System.Drawing.Size(561, 547);
			this.dgvDetail.TabIndex = 0;
			this.dgvDetail.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellValueChanged);
			this.dgvDetail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDetail_CellClick);
			// 
			// clmTrLink
			// 
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightGray;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.LightGray;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			this.clmTrLink.DefaultCellStyle = dataGridViewCellStyle4;
			this.clmTrLink.HeaderText = "TR-LINK";
			this.clmTrLink.Name = "clmTrLink";
			this.clmTrLink.ReadOnly = true;
			this.clmTrLink.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.clmTrLink.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.clmTrLink.Width = 70;
			// 
			// clmSystemName
			// 
			this.clmSystemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.clmSystemName.HeaderText = "SYSTEM NAME";
			this.clmSystemName.Name = "clmSystemName";
			this.clmSystemName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.clmSystemName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// clmIoShare
			// 
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
			this.clmIoShare.DefaultCellStyle = dataGridViewCellStyle5;
			this.clmIoShare.HeaderText = "IO SHARE";
			this.clmIoShare.Name = "clmIoShare";
			this.clmIoShare.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.clmIoShare.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.clmIoShare.Width = 90;
			// 
			// clmSourceNo
			// 
			this.clmSourceNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.clmSourceNo.HeaderText = "SOURCE NO.";
			this.clmSourceNo.Name = "clmSourceNo";
			this.clmSourceNo.ReadOnly = true;
			this.clmSourceNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.clmSourceNo.Width = 160;
			// 
			// clmProtect
			// 
			this.clmProtect.HeaderText = "PROTECT";
			this.clmProtect.Name = "clmProtect";
			this.clmProtect.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.cboTrLink);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(607, 32);
			this.panel2.TabIndex = 0;
			// 
			// cboTrLink
			// 
			this.cboTrLink.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboTrLink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTrLink.FormattingEnabled = true;
			this.cboTrLink.Items.AddRange(new object[] {
            "TR-LINK1",
            "TR-LINK2",
            "TR-LINK3",
            "TR-LINK4",
            "TR-LINK5",
            "TR-LINK6",
            "TR-LINK7",
            "TR-LINK8",
            "TR-LINK9",
            "TR-LINK10",
            "TR-LINK11",
            "TR-LINK12",
            "TR-LINK13",
            "TR-LINK14",
            "TR-LINK15",
            "TR-LINK16",
            "TR-LINK17",
            "TR-LINK18",
            "TR-LINK19",
            "TR-LINK20"});
			this.cboTrLink.Location = new System.Drawing.Point(68, 6);
			this.cboTrLink.Name = "cboTrLink";
			this.cboTrLink.Size = new System.Drawing.Size(121, 20);
			this.cboTrLink.TabIndex = 1;
			this.cboTrLink.SelectedIndexChanged += new System.EventHandler(this.cboTrLink_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(50, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "TR-LINK";
			// 
			// frmSystemOutput
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(607, 645);
			this.Name = "frmSystemOutput";
			this.Text = "SETUP MENU > SYSTEM > SYSTEM OUTPUT";
			this.pnlBaseFormBottom.ResumeLayout(false);
			this.pnlBaseFormCenter.ResumeLayout(false);
			this.pnlBaseFormBottomRight.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvDetail)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
