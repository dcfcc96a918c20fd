/*
 * Opens, refreshes and closes the per-fader editor applications on the console, and fills the
 * all-banks grid. Each Show method turns a bank, layer and fader into a 1-based fader management
 * index, where 0 means the slot is empty, and closes its editor in that case. Otherwise it reads
 * the assigned fader's input path or output DSP data from the scene tables, builds argument
 * objects, and sends startup, then location, then arguments to the console. The all-bank view is
 * rebuilt by LoadFromTableAll, which closes the editors and then writes format and name cells bank
 * by bank. The view-switch handlers raise pbIsSwitch around each reload.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Data;
using MixingConsole.HostApp.Common;
using MixingConsole.SetupApp;

namespace MixingConsole.HostApp.Main
{
	public partial class frmMain : HostAppForm
	{
		#region private method

		/// <summary>
		/// Shuts down each of the seven editor applications this form can open, checking each one
		/// with Exist first so that only running editors are sent a shutdown.
		/// </summary>
		private void CloseDialog()
		{
			if (this.Console.Exist(HOSTAPP_ID.BUSASSIGN))
			{	// BUS / OUTPUT PATCHING
				this.Console.SendApplicationShutdown(HOSTAPP_ID.BUSASSIGN);
			}
			if (this.Console.Exist(HOSTAPP_ID.ASSIGNFADERSELECT))
			{	// INPUT PATHING
				this.Console.SendApplicationShutdown(HOSTAPP_ID.ASSIGNFADERSELECT);
			}
			if (this.Console.Exist(HOSTAPP_ID.INSERTEXTERNALSELECT))
			{	// INSERT SOURCE
				this.Console.SendApplicationShutdown(HOSTAPP_ID.INSERTEXTERNALSELECT);
			}
			if (this.Console.Exist(HOSTAPP_ID.FADERVISUALGROUP))
			{	// FADER VISUAL GROUP
				this.Console.SendApplicationShutdown(HOSTAPP_ID.FADERVISUALGROUP);
			}
			if (this.Console.Exist(HOSTAPP_ID.SETPATH))
			{	// FADER PATHING
				this.Console.SendApplicationShutdown(HOSTAPP_ID.SETPATH);
			}
			if (this.Console.Exist(HOSTAPP_ID.SETONPATH))
			{	// SET ON THE PATH
				this.Console.SendApplicationShutdown(HOSTAPP_ID.SETONPATH);
			}
			if (this.Console.Exist(HOSTAPP_ID.LIBRARY))
			{	// INSERT LIBRARY
				this.Console.SendApplicationShutdown(HOSTAPP_ID.LIBRARY);
			}
		}
		//--------------------------------
		private void ShowInputSrcDlg(int iBank, int iLayer, int iFader, string strSrcName)
		{
			//---------------------------
			// Source Settings
			//---------------------------
			int iFaderMngIndex = DataUtility.GetFaderMngIndex(iBank, iLayer, iFader);

			// CallerId tells the selector that the fader table opened it. When the slot is empty,
			// Category3 is left unset and the selector still opens with no default row.
			SrcNoSelectArgs poArgs = new SrcNoSelectArgs();
			poArgs.CallerId = HOSTAPP_ID.FADERTABLE;

			//ＦａｄｅｒＭｎｇに値があれば、デフォルトの行を選択
			if (iFaderMngIndex != 0)
			{
				// GetFaderMngIndex is 1-based with 0 meaning unassigned, so the table entry is at
				// index minus one.
				NT110AssignFaderTag oFader =
					TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;
				Category3Tag typeDetail = new Category3Tag();

				object FaderData = DataUtility.GetFaderData(oFader);
				typeDetail.byType = oFader.byType;

				// For an input fader the preselected row comes from the input source number. For
				// an output fader it comes from the output type and entry number on the assign
				// record itself.
				if (FaderData is NT110InputPathMngTag)
				{
					typeDetail.byDetails1 = ((NT110InputPathMngTag)FaderData).oInputSrcNo.byType;
					typeDetail.byDetails2 = ((NT110InputPathMngTag)FaderData).oInputSrcNo.byDetails;
				}
				else if (FaderData is NT110OutputDspTag)
				{
					typeDetail.byDetails1 = oFader.byOutputType;
					typeDetail.byDetails2 = oFader.byEntryNo;
				}

				poArgs.Category3 = typeDetail;
			}

			LocationArgs poLocation = MakeLocationArgs(iLayer);

			//------------------
			this.Console.SendApplicationStartup(HOSTAPP_ID.ASSIGNFADERSELECT);
			this.Console.SendApplicationCommand(HOSTAPP_ID.ASSIGNFADERSELECT, poLocation);
			this.Console.SendApplicationCommand(HOSTAPP_ID.ASSIGNFADERSELECT, poArgs);
		}
		//--------------------------------
		private void ShowInsertSrcDlg(int iBank, int iLayer, int iFader, string strInsSrcName)
		{
			//------------------------
			// Insert Source
			//------------------------

			//ＦａｄｅｒＭｎｇに値があるか判別
			int iFaderMngIndex = DataUtility.GetFaderMngIndex(iBank, iLayer, iFader);
			// With no fader in this slot there is nothing to edit, so an open insert selector is
			// closed rather than left showing another fader's data.
			if (iFaderMngIndex == 0)
			{
				//既にElement Editorが表示されていたら、閉じる。
				if (this.Console.Exist(HOSTAPP_ID.INSERTEXTERNALSELECT))
				{
					this.Console.SendApplicationShutdown(HOSTAPP_ID.INSERTEXTERNALSELECT);
				}
				return;
			}

			//選択値取得
			NT110AssignFaderTag oFader =
					TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;
			object FaderData = DataUtility.GetFaderData(oFader);
			NT110InputPathMngTag poInput = null;
			NT110OutputDspTag poOutput = null;


			// poExtSrcGrpArgs tells the selector whether the chosen value is stored as an insert
			// source or an external source. It is only set explicitly for input faders and MASTER1
			// to MASTER3 outputs. Other outputs keep whatever value a new InsExtSrcGrpArgs holds.
			InsExtSrcGrpArgs poExtSrcGrpArgs = new InsExtSrcGrpArgs();
			SrcNoSelectArgs poArgs = new SrcNoSelectArgs();
			poArgs.CallerId = HOSTAPP_ID.FADERTABLE;
			poArgs.Name = strInsSrcName;
			Category3Tag stSrcDetail = new Category3Tag();

			//Input pathと Output Bus dataで異なる情報を設定
			if ((poInput = FaderData as NT110InputPathMngTag) != null)
			{
				//選択値による格納箇所の変更（External Source or Insert Source）
				poExtSrcGrpArgs.SrcGrpType = InsExtSourceGrp.INSERT_SOURCE;

				// An input fader takes its insert source number, and an output fader takes its
				// insert/external source number. The type goes into byType and the detail into
				// byDetails1.
				stSrcDetail.byType = poInput.oInsertSrcNo.byType;
				stSrcDetail.byDetails1 = poInput.oInsertSrcNo.byDetails;
			}
			else if ((poOutput = FaderData as NT110OutputDspTag) != null)
			{
				//選択値による格納箇所の変更（External Source or Insert Source）
				switch ((BusDspID)oFader.byOutputType)
				{
					case BusDspID.MASTER1:
					case BusDspID.MASTER2:
					case BusDspID.MASTER3:
						poExtSrcGrpArgs.SrcGrpType = InsExtSourceGrp.INSERT_SOURCE;
						break;
				}

				stSrcDetail.byType = poOutput.oInsExtSrcNo.byType;
				stSrcDetail.byDetails1 = poOutput.oInsExtSrcNo.byDetails;
			}

			poArgs.Category3 = stSrcDetail;

			LocationArgs poLocation = MakeLocationArgs(iLayer);

			//------------------
			this.Console.SendApplicationStartup(HOSTAPP_ID.INSERTEXTERNALSELECT);
			// Commands go in the order location, source group, then selection, each after startup,
			// so the window is placed before its contents are set.
			this.Console.SendApplicationCommand(HOSTAPP_ID.INSERTEXTERNALSELECT, poLocation);
			this.Console.SendApplicationCommand(HOSTAPP_ID.INSERTEXTERNALSELECT, poExtSrcGrpArgs);
			this.Console.SendApplicationCommand(HOSTAPP_ID.INSERTEXTERNALSELECT, poArgs);
		}
		//--------------------------------
		private void ShowFaderVisualGrpDlg(int iBankNo, int iLayer, int iFader)
		{
			//----------------------------
			//Channel Visual
			//----------------------------

			//ＦａｄｅｒＭｎｇに値があるか判別
			int iFaderMngIndex = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);
			if (iFaderMngIndex == 0)
			{
				//既にElement Editorが表示されていたら、閉じる。
				if (this.Console.Exist(HOSTAPP_ID.FADERVISUALGROUP))
				{
					this.Console.SendApplicationShutdown(HOSTAPP_ID.FADERVISUALGROUP);
				}
				return;
			}

			//選択情報格納
			NT110AssignFaderTag oAssignFader =
				TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;
			// The visual grouping number comes from the fader management entry, not from the path
			// data, and is sent as byDetails2 for every fader type.
			byte byFaderGroupNo = 
				TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].byVisualGroupingNo;
			NT110InputPathMngTag poInput = null;
			NT110OutputDspTag poOutput = null;
			object FaderData = DataUtility.GetFaderData(oAssignFader);
			SrcNoSelectArgs poArgs = new SrcNoSelectArgs();
			poArgs.CallerId = HOSTAPP_ID.FADERTABLE;
			Category3Tag stSrcDetail = new Category3Tag();

			//Input pathと Output Bus dataで異なる情報を設定
			if ((poInput = FaderData as NT110InputPathMngTag) != null)
			{
				stSrcDetail.byDetails1 = poInput.byFaderGroupNo;
			}
			else if ((poOutput = FaderData as NT110OutputDspTag) != null)
			{
				stSrcDetail.byDetails1 = poOutput.byFaderGroupNo;
			}
			else
			{
				stSrcDetail.byType = (byte)FaderGroup.OUTPUT;
				stSrcDetail.byDetails1 = oAssignFader.byEntryNo;
			}

			//Visual groupは共通化して、検索時は小群で行う
			stSrcDetail.byDetails2 = byFaderGroupNo;

			poArgs.Category3 = stSrcDetail;

			LocationArgs poLocation = MakeLocationArgs(iLayer);

			//------------------------
			this.Console.SendApplicationStartup(HOSTAPP_ID.FADERVISUALGROUP);
			this.Console.SendApplicationCommand(HOSTAPP_ID.FADERVISUALGROUP, poLocation);
			this.Console.SendApplicationCommand(HOSTAPP_ID.FADERVISUALGROUP, poArgs);
		}
		//--------------------------------
		private void ShowBusAssign(int iBankNo, int iLayer, int iFader, bool bRefresh)
		{
			//----------------------
			// BUS/OUTPUT ASSIGN known as "Options>DSP Assign"

			//ＦａｄｅｒＭｎｇに値があるか判別
			int iFaderMngIndex = DataUtility.GetFaderMngIndex(iBankNo, iLayer, iFader);
			if (iFaderMngIndex == 0)
			{
				//既にElement Editorが表示されていたら、閉じる。
				if (this.Console.Exist(HOSTAPP_ID.BUSASSIGN))
				{
					this.Console.SendApplicationShutdown(HOSTAPP_ID.BUSASSIGN);
				}
				return;
			}

			//選択情報格納
			NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;
			// Only one of poInput and poOutput can be non-null, because the fader data is a single
			// object of one type.
			object FaderData = DataUtility.GetFaderData(oAssignFader);
			NT110InputPathMngTag poInput = FaderData as NT110InputPathMngTag;
			NT110OutputDspTag poOutput = FaderData as NT110OutputDspTag;
			Category2Tag oDspProc = null;

			if (poInput != null)
			{
				oDspProc = poInput.oDspProcNo;
			}
			else if (poOutput != null)
			{
				oDspProc = poOutput.oDspProcNo;
			}

			//DSP_PROC_NOが設定されていない場合、BUS/OUTPUT ASSIGNを起動しない
			if (oDspProc == null || oDspProc.byType == (byte)0 || oDspProc.byDetails == (byte)0)
			{
				poLogger.Warn("DSP Proc No. is not set. " + string.Format("BANK {0}, Layer {1}, FADER {2}", iBankNo, (FADER_LAYER)iLayer, iFader));
				return;
			}

			//BUS/OUTPUT ASSIGN変数代入
			BusAssignArgs poArgs = new BusAssignArgs();
			poArgs.CallerId = HOSTAPP_ID.FADERTABLE;

			// A fader with output DSP data is sent as a BUS fader with its output type as the bus
			// ID. Anything else is sent as INPUT, and both carry the entry number as the channel.
			if (poOutput != null)
			{
				poArgs.enFADER_TYPE = FADER_TYPE.BUS;
				poArgs.enBusDspID = (BusDspID)oAssignFader.byOutputType;
			}
			else
			{
				poArgs.enFADER_TYPE = FADER_TYPE.INPUT;
			}
			poArgs.oDspProcNo = oDspProc;
			poArgs.iChNo = oAssignFader.byEntryNo;

			LocationArgs poLocation = MakeLocationArgs(iLayer);

			//------------------
			//表示状態確認
			if (this.Console.Exist(HOSTAPP_ID.BUSASSIGN) == false)
			{	//非表示時
				this.Console.SendApplicationStartup(HOSTAPP_ID.BUSASSIGN);

				//非表示時は、Refreshとは関係なく、常に座標計算。
				bRefresh = false;
			}
			// When bRefresh is true on an open editor, only the arguments are resent, so the
			// window keeps its current place.
			if (bRefresh == false)
			{	//即時呼び出し時座標計算
				this.Console.SendApplicationCommand(HOSTAPP_ID.BUSASSIGN, poLocation);
			}
			this.Console.SendApplicationCommand(HOSTAPP_ID.BUSASSIGN, poArgs);
		}
		//--------------------------------
		private void ShowSetPathDialog(int ibankNo, int iLayer, int iFader, bool bRefresh)
		{
			//----------------------------------
			//Fader Setting known as "Fader Settings"

			//ＦａｄｅｒＭｎｇに値があるか判別
			int iFaderMngIndex = DataUtility.GetFaderMngIndex(ibankNo, iLayer, iFader);
			if (iFaderMngIndex == 0)
			{
				//既にElement Editorが表示されていたら、閉じる。
				if (this.Console.Exist(HOSTAPP_ID.SETPATH))
				{
					this.Console.SendApplicationShutdown(HOSTAPP_ID.SETPATH);
				}
				return;
			}
			//選択情報取得
			NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;
			object FaderData = DataUtility.GetFaderData(oAssignFader);

			//変数代入
			PathSettingArgs poArgs = new PathSettingArgs();
			poArgs.CallerId = HOSTAPP_ID.FADERTABLE;

			// Only INPUT and BUS faders fill PathSetting from their DSP audio-control data. Other
			// types send an args object with just the assign record.
			switch ((FADER_TYPE)oAssignFader.byType)
			{
				case FADER_TYPE.INPUT:	// １入力ＦＡＤＥＲ
					NT110InputPathMngTag poInput = FaderData as NT110InputPathMngTag;
					if (poInput != null)
					{
						byte[] poTargetData = DataUtility.GetAudioControlData(poInput.oDspProcNo);

						// When no audio-control data exists for the DSP processing number, the
						// method returns without opening or updating the dialog.
						if (poTargetData == null)
						{
							return;
						}

						poArgs.PathSetting = DataUtility.GetAltPath(poTargetData);
					}
					break;
				case FADER_TYPE.BUS:	// BUS / OUTPUT
					NT110OutputDspTag poOutput = FaderData as NT110OutputDspTag;
					if (poOutput != null)
					{
						byte[] poTargetData = DataUtility.GetAudioControlData(poOutput.oDspProcNo);

						if (poTargetData == null)
						{
							return;
						}

						poArgs.PathSetting = DataUtility.GetAltPath(poTargetData);
					}
					break;
			}

			// The whole assign record is passed so the dialog can see the fader type and entry
			// number.
			poArgs.AssingFader = oAssignFader;

			LocationArgs poLocation = MakeLocationArgs(iLayer);

			//------------------
			if (this.Console.Exist(HOSTAPP_ID.SETPATH) == false)
			{
				this.Console.SendApplicationStartup(HOSTAPP_ID.SETPATH);

				//非表示時は、Refreshとは関係なく、常に座標計算。
				bRefresh = false;
			}
			if (bRefresh == false)
			{
				this.Console.SendApplicationCommand(HOSTAPP_ID.SETPATH, poLocation);
			}
			this.Console.SendApplicationCommand(HOSTAPP_ID.SETPATH, poArgs);
		}
		//--------------------------
		private void ShowSetLinkFunctionDialog(int ibankNo, int iLayer, int iFader, bool bRefresh)
		{
			//--------------------------------------------
			// Source Selector known as "Set On Path"

			//ＦａｄｅｒＭｎｇに値があるか判別
			int iFaderMngIndex = DataUtility.GetFaderMngIndex(ibankNo, iLayer, iFader);
			if (iFaderMngIndex == 0)
			{
				//既にElement Editorが表示されていたら、閉じる。
				if (this.Console.Exist(HOSTAPP_ID.LINKFUNCTION))
				{
					this.Console.SendApplicationShutdown(HOSTAPP_ID.LINKFUNCTION);
				}
				return;
			}

			//選択情報取得
			NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;

			// Link functions exist only for single-input faders. Other types return without
			// changing an open dialog.
			if (oAssignFader.byType != (byte)FADER_TYPE.INPUT)
			{
				return;
			}

			// byEntryNo is 1-based into the input path table, so entry 1 reads element 0.
			NT110InputPathMngTag poInput =
				TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[oAssignFader.byEntryNo - 1];

			SrcDataTag oSrcData = new SrcDataTag();
			oSrcData.byResourceType = poInput.byLinkFunction;

			//変数格納
			ResourceIdArgs poArgs = new ResourceIdArgs();
			poArgs.CallerId = HOSTAPP_ID.FADERTABLE;
			string poLinkData = string.Empty;
			// The display name comes from GetLinkFunctionString. Its ref output is not used here,
			// and the raw link-function value travels separately as the resource type.
			poArgs.Name = NT110DataUtility.GetLinkFunctionString((int)poInput.byLinkFunction, ref poLinkData);
			poArgs.SrcData = oSrcData;

			//------------------
			if (this.Console.Exist(HOSTAPP_ID.LINKFUNCTION) == false)
			{
				this.Console.SendApplicationStartup(HOSTAPP_ID.LINKFUNCTION);

				//非表示時は、Refreshとは関係なく、常に座標計算。
				bRefresh = false;
			}
			if (bRefresh == false)
			{
				// Same placement rule as MakeLocationArgs: layer 0 opens the window in the upper
				// half, any other layer in the lower half.
				LocationArgs poLocation = new LocationArgs();
				poLocation.LocationY = iLayer == 0 ? (WindowLocation.Upper) : (WindowLocation.Lower);
				this.Console.SendApplicationCommand(HOSTAPP_ID.LINKFUNCTION, poLocation);
			}
			this.Console.SendApplicationCommand(HOSTAPP_ID.LINKFUNCTION, poArgs);
		}
		//--------------------------
		private void ShowLibraryDialog(int ibankNo, int iLayer, int iFader, bool bRefresh)
		{
			//------------------------
			// Library

			//用意するのは｛CallerId, Bank,Layer,Fader, LocationArgs｝
			LibraryArgs poLibArgs = new LibraryArgs();
			poLibArgs.CallerId = HOSTAPP_ID.FADERTABLE;

			// The library takes the raw bank, layer and fader rather than table data, so these are
			// filled before the empty-slot check.
			poLibArgs.iBankNo = ibankNo;
			poLibArgs.iLayer = iLayer;
			poLibArgs.iFader = iFader;

			//ＦａｄｅｒＭｎｇに値があるか判別
			int iFaderMngIndex = DataUtility.GetFaderMngIndex(ibankNo, iLayer, iFader);
			if (iFaderMngIndex == 0)
			{
				//既にElement Editorが表示されていたら、閉じる。
				if (this.Console.Exist(HOSTAPP_ID.LIBRARY))
				{
					this.Console.SendApplicationShutdown(HOSTAPP_ID.LIBRARY);
				}
				return;
			}

			//FADER情報から値を追加
			NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;
			object FaderData = DataUtility.GetFaderData(oAssignFader);
			NT110InputPathMngTag poInput;
			// Only input faders are checked for a usable DSP processing number. Faders of any
			// other type open the library without that check.
			if (oAssignFader.byType == (byte)FADER_TYPE.INPUT)
			{
				poInput = FaderData as NT110InputPathMngTag;
				if (poInput == null)
				{
					return;
				}

				//設定可否判定
				if (poInput.oDspProcNo.byType == (byte)0 || poInput.oDspProcNo.byDetails == (byte)0)
				{
					return;
				}
			}

			//座標情報
			LocationArgs poLocation = MakeLocationArgs(iLayer);

			//----------------------
			if (this.Console.Exist(HOSTAPP_ID.LIBRARY) == false)
			{
				this.Console.SendApplicationStartup(HOSTAPP_ID.LIBRARY);
				//非表示時は、Refreshとは関係なく、常に座標計算。
				bRefresh = false;
			}
			if (bRefresh == false)
			{
				this.Console.SendApplicationCommand(HOSTAPP_ID.LIBRARY, poLocation);
			}
			this.Console.SendApplicationCommand(HOSTAPP_ID.LIBRARY, poLibArgs);
		}
		//--------------------------
		private void LoadFromTableAll()
		{
			// Editors are closed first so none stays open for a selection from before the grid was
			// rebuilt.
			CloseDialog();

			for (int iColumn = 0; iColumn < this.dgvAll.ColumnCount; iColumn++)
			{
				int iBank = 0;
				// Each bank uses a block of five rows. Layer 0 writes rows 0 and 1, layer 1 writes
				// rows 2 and 3, and row 4 is left alone. Rows 0, 5 and 10 therefore belong to
				// banks 1, 2 and 3.
				for (int iRow = 0; iRow < this.dgvAll.RowCount; iRow += 5)
				{
					// The fader number repeats every 16 columns, so column 17 is fader 2 and the
					// bay is not passed here.
					int iFader = GetFaderNoFromColumnIndex(iColumn);
					DispFaderInfoToAllDgv(iColumn, iRow, iBank, 0, iFader);
					DispFaderInfoToAllDgv(iColumn, iRow + 2, iBank, 1, iFader);
					iBank++;
				}
			}
		}
		//--------------------------
		private void DispFaderInfoToAllDgv(int iColumn, int iRowFormat, int iBank, int iLayer, int iFader)
		{
			// iBank is 0-based in the loop, so one is added to get the bank number the table
			// lookup expects.
			int iFaderMngIndex = DataUtility.GetFaderMngIndex(iBank + 1, iLayer, iFader);
			string strFormat = string.Empty;
			string strName = string.Empty;
			bool bReadOnly = true;
			// Defaults describe an empty slot: blank texts, a read-only name cell and the disabled
			// colour.
			System.Drawing.Color oBackColor = Const.DISABLE_COLOR;

			if (iFaderMngIndex != 0)
			{
				NT110AssignFaderTag oAssignFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex - 1].oAssignFader;
				strFormat = GetFormatString(oAssignFader);
				if (strFormat == "OFF")
				{
					strFormat = string.Empty;
				}
				strName = TableData.MainProgramData.Scene.ConsComTbl.oFaderName[iFaderMngIndex - 1].GetFaderName();

				// A NONE fader shows no format and greys the format cell. Other types make the
				// name editable with the grid's default colour.
				if (oAssignFader.byType == (byte)FADER_TYPE.NONE)
				{
					strFormat = string.Empty;
					bReadOnly = true;
					SetCellReadOnlyBackColor(this.dgvAll, iColumn, iRowFormat, Const.DISABLE_COLOR);
				}
				else
				{
					bReadOnly = false;
					oBackColor = this.dgvAll.DefaultCellStyle.BackColor;
					// VCA and GROUP faders only reset the format cell colour. Other assigned types
					// leave the format cell colour unchanged.
					if (oAssignFader.byType == (byte)FADER_TYPE.VCA || oAssignFader.byType == (byte)FADER_TYPE.GROUP)
					{
						SetCellReadOnlyBackColor(this.dgvAll, iColumn, iRowFormat, this.dgvAll.DefaultCellStyle.BackColor);
					}
				}

				// In system-name mode the name row shows the source name and is read-only, even
				// for faders that would otherwise be editable.
				if (this.chkShowSysName.Checked)
				{
					bReadOnly = true;
					oBackColor = Const.READONLY_COLOR;
					strName = GetSourceName(oAssignFader);
				}
			}
			else
			{
				SetCellReadOnlyBackColor(this.dgvAll, iColumn, iRowFormat, Const.DISABLE_COLOR);
			}

			// Row iRowFormat holds the format text and the row below it holds the fader name. Only
			// the name cell's ReadOnly flag is changed.
			this.dgvAll[iColumn, iRowFormat].Value = strFormat;
			this.dgvAll[iColumn, iRowFormat + 1].Value = strName;
			this.dgvAll[iColumn, iRowFormat + 1].ReadOnly = bReadOnly;

			// Read-only and editable cells need different selection colours, so the two setters
			// differ only in how a selected cell looks.
			if (bReadOnly)
			{
				SetCellReadOnlyBackColor(this.dgvAll, iColumn, iRowFormat + 1, oBackColor);
				return;
			}
			SetCellNotReadOnlyBackColor(this.dgvAll, iColumn, iRowFormat + 1, oBackColor);
		}
		//--------------------------
		private bool IsHAdeviceAssigned(NT110AssignFaderTag oAssignFader)
		{
			// Bus faders never have a head amp. Only input faders whose source entry in
			// SystemConst.InputSource has enHA set to ON return true.
			if (oAssignFader.byType == (byte)FADER_TYPE.BUS)
			{
				return false;
			}

			object FaderData = DataUtility.GetFaderData(oAssignFader);
			NT110InputPathMngTag poInput = FaderData as NT110InputPathMngTag;
			if (poInput == null)
			{
				return false;
			}

			byte bySrcType = poInput.oInputSrcNo.byType;
			byte bySrcDetails = poInput.oInputSrcNo.byDetails;
			// InputSource is indexed from 1 by source type and details; zero means no source is
			// set.
			if (bySrcType == 0 || bySrcDetails == 0)
			{
				return false;
			}
			// For example, source type 2 with details 3 reads InputSource[1, 2].
			if (SystemConst.InputSource[bySrcType - 1, bySrcDetails - 1].enHA == HA.ON)
			{
				return true;
			}
			return false;
		}
		//--------------------------
		private string GetFormatString(NT110AssignFaderTag oAssignFader)
		{
			string strFormat = string.Empty;
			byte byFormat = DataUtility.GetFormat(oAssignFader);
			string strHA = string.Empty;

			if (IsHAdeviceAssigned(oAssignFader))
			{
				strHA = " HA";
			}

			// An OFF format becomes an empty string and gets no HA suffix. Otherwise the suffix is
			// appended, for example "ST" becomes "ST HA".
			strFormat = DataUtility.GetFormatNameByFormatId(byFormat);
			if (strFormat == "OFF")
			{
				strFormat = string.Empty;
			}
			else
			{
				strFormat += strHA;
			}
			return strFormat;
		}
		//--------------------------
		private FormatID GetFormatIDByName(string strFormatName)
		{
			// Maps the three format names back to IDs. Any other text, including an empty cell,
			// maps to FORMAT_OFF_id.
			switch (strFormatName)
			{
				case "MONO":
					return FormatID.FORMAT_MONO_id;
				case "ST":
					return FormatID.FORMAT_ST_id;
				case "5.1":
					return FormatID.FORMAT_5_1_id;
			}
			return FormatID.FORMAT_OFF_id;
		}
		//--------------------------
		private string GetLinkString(int iLinkFunction)
		{
			string strLinkData = string.Empty;
			// Returns the name from GetLinkFunctionString and discards its ref output.
			return NT110DataUtility.GetLinkFunctionString(iLinkFunction, ref strLinkData);
		}
		#endregion

		#region private event handler

		private void chkShowSysName_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// pbIsSwitch is raised around the reload and lowered after it.
				pbIsSwitch = true;

				LoadFromTableAll();

				pbIsSwitch = false;
			}
			catch (Exception ex)
			{
				McMessageBox.Error("Failed to switch show systemName.", "Error", ex);
			}
		}
		//--------------------------------
		private void rbtAll_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// CheckedChanged also fires when the button is cleared, so the view changes only
				// for the button becoming checked.
				if (rbtAll.Checked)
				{
					pbIsSwitch = true;

					LoadFromTableAll();
					// The all-bank grid and the system-name checkbox replace the per-bank split
					// view. The controls are swapped only when the grid is not already showing.
					if (this.dgvAll.Visible == false)
					{
						//AllBank
						this.splitContainer2.Visible = false;
						this.dgvAll.Visible = true;
						this.chkShowSysName.Visible = true;
					}

					pbIsSwitch = false;
				}
			}
			catch (Exception ex)
			{
				McMessageBox.Error("Failed to switch All Bank information.", "Error", ex);
			}
		}
		//--------------------------------
		private void rbtBank_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// One handler serves the bank radio buttons, so the sender tells which one
				// changed. Only the newly checked one reloads.
				RadioButton poSender = sender as RadioButton;

				if (poSender == null)
				{
					return;
				}

				if (poSender.Checked)
				{
					pbIsSwitch = true;

					CloseDialog();
					// The per-bank view is filled by LoadFromTable and shown in splitContainer2.
					// The all-bank grid and its checkbox are hidden.
					LoadFromTable();
					if (this.splitContainer2.Visible == false)
					{
						//BANK #
						this.splitContainer2.Visible = true;
						this.dgvAll.Visible = false;
						this.chkShowSysName.Visible = false;
					}

					pbIsSwitch = false;
				}
			}
			catch (Exception ex)
			{
				McMessageBox.Error("Failed to switch Bank information.", "Error", ex);
			}
		}
		#endregion

		#region common function

		private int GetCurrentBankNo()
		{
			// Returns 1 to 6 for the checked bank button, and 0 when none is checked, such as when
			// the all-bank view is selected.
			if (rbtBank1.Checked) { return 1; }
			if (rbtBank2.Checked) { return 2; }
			if (rbtBank3.Checked) { return 3; }
			if (rbtBank4.Checked) { return 4; }
			if (rbtBank5.Checked) { return 5; }
			if (rbtBank6.Checked) { return 6; }

			return 0;
		}
		//----------------------
		private int GetBayNoFromColumnIndex(int iColumnIndex)
		{
			// Sixteen faders per bay: column 0 is bay 1 and column 16 is bay 2.
			return (iColumnIndex / 16) + 1;
		}
		//----------------------
		private int GetFaderNoFromColumnIndex(int iColumnIndex)
		{
			// Column 0 is fader 1, column 15 is fader 16, and column 16 starts again at fader 1.
			return (iColumnIndex % 16) + 1;
		}
		//----------------------
		/// <summary>
		/// ＤｇｖのＲｅａｄＯｎｌｙ属性を加味して、背景色の設定
		/// defaultcellstyleの色を変更しても、標準のＲｅａｄＯｎｌｙの色に変更されて
		/// しまうため、Style.Backcolorで個別設定
		/// </summary>
		/// <param name="oTarget"></param>
		/// <param name="iColumn"></param>
		/// <param name="iRow"></param>
		/// <param name="oBackColor"></param>
		private void SetCellReadOnlyBackColor(Controls.ExDataGridView oTarget, int iColumn, int iRow, System.Drawing.Color oBackColor)
		{
			// Selection colours match the background so a selected read-only cell looks
			// unselected, and text keeps the normal control colour.
			oTarget[iColumn, iRow].Style.BackColor = oBackColor;
			oTarget[iColumn, iRow].Style.SelectionBackColor = oBackColor;
			oTarget[iColumn, iRow].Style.SelectionForeColor = System.Drawing.SystemColors.ControlText;
		}
		//----------------------
		private void SetCellNotReadOnlyBackColor(Controls.ExDataGridView oTarget, int iColumn, int iRow, System.Drawing.Color oBackColor)
		{
			// The selection background comes from the grid's default style and text uses the
			// highlight colour, so an editable cell shows as normally selected.
			oTarget[iColumn, iRow].Style.BackColor = oBackColor;
			//ここ本来は、DataGridView側にある色をそのままだとreadonlyになってしまうのでdefaultにもどす
			oTarget[iColumn, iRow].Style.SelectionBackColor = oTarget.DefaultCellStyle.SelectionBackColor;
			oTarget[iColumn, iRow].Style.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
		}
		//==========================
		// Command Make
		//==========================
		private LocationArgs MakeLocationArgs(int iLayer)
		{
			// Layer 0 places the editor window in the upper half and every other layer in the
			// lower half.
			LocationArgs poLocation = new LocationArgs();

			if (iLayer == 0)
			{
				poLocation.LocationY = WindowLocation.Upper;
			}
			else
			{
				poLocation.LocationY = WindowLocation.Lower;
			}
			return poLocation;
		}

		/// <summary>
		/// ExDataGridViewの現在地のColumnIndexを取得/カーソル移動
		/// 最終列からは移動しませんので注意
		/// </summary>
		/// <param name="oTarget"></param>
		/// <param name="iColumn"></param>
		/// <param name="iRow"></param>
		private void MoveNextColumn(Controls.ExDataGridView oTarget, ref int iColumn, int iRow)
		{
			// iColumn is always advanced through the ref argument. On the last column it becomes
			// ColumnCount and nothing is selected or scrolled.
			iColumn = iColumn + 1;
			if (iColumn < oTarget.ColumnCount)
			{
				oTarget.ClearSelection();
				oTarget[iColumn, iRow].Selected = true;
				// When the new cell is off screen the grid scrolls by one column.
				if (oTarget[iColumn, iRow].Displayed == false)
				{
					oTarget.FirstDisplayedScrollingColumnIndex += 1;
				}
			}
		}
		/// <summary>
		/// 選択された最左列インデックスを取得
		/// </summary>
		/// <param name="oTarget"></param>
		/// <returns></returns>
		private int GetSelectedColumnMinIndex(System.Windows.Forms.DataGridView oTarget)
		{
			// Starts at ColumnCount, so with no selected columns the result is ColumnCount, one
			// past the last valid index.
			int iMinIndex = oTarget.ColumnCount;
			foreach (System.Windows.Forms.DataGridViewColumn oColumn in oTarget.SelectedColumns)
			{
				if (oColumn.Index < iMinIndex)
				{
					iMinIndex = oColumn.Index;
				}
			}

			return iMinIndex;
		}
		/// <summary>
		/// 選択された最左最上列のセルを取得（start-row or start-bay判定用）
		/// </summary>
		/// <param name="oTarget"></param>
		/// <returns></returns>
		private System.Windows.Forms.DataGridViewCell GetSelectedMinCell(System.Windows.Forms.DataGridView oTarget)
		{
			//右下からスタート
			System.Windows.Forms.DataGridViewCell poMinCell = oTarget[oTarget.ColumnCount - 1, oTarget.RowCount - 1];

			foreach (System.Windows.Forms.DataGridViewCell poCell in oTarget.SelectedCells)
			{
				if (poCell.ColumnIndex < poMinCell.ColumnIndex)
				{
					poMinCell = poCell;
				}
			}
			return poMinCell;
		}
		//--------------------------
		/// <summary>
		/// Console Modeを１ｂｙｔｅフォーマットに変換(ＬＣＤＣＯＮＦＩＧの値をＨＩＣとの親和性に変える)
		/// ※これもDSP TYPEに対策したら変更可能性あり
		/// </summary>
		/// <param name="byConsoleMode"></param>
		/// <returns>変換結果</returns>
		internal static byte ConvConsoleModeToFormatId(byte byConsoleMode)
		{
			byte byFormat = (byte)0;

			// MODE_48000_02 gives the stereo format ID, MODE_48000_06 gives the 5.1 format ID, and
			// any other mode gives 0.
			switch ((CONSOLE_MODE)byConsoleMode)
			{
				case CONSOLE_MODE.MODE_48000_02:
					byFormat = (byte)FormatID.FORMAT_ST_id;
					break;
				case CONSOLE_MODE.MODE_48000_06:
					byFormat = (byte)FormatID.FORMAT_5_1_id;
					break;
			}
			return byFormat;
		}
		/// <summary>
		/// Gridの編集モードを確認して、Cell状態を終了させます。
		/// </summary>
		/// <param name="oTarget"></param>
		private void CheckEditMode(System.Windows.Forms.DataGridView oTarget)
		{
			// Ends an edit in progress so the value typed into the current cell is committed
			// before the grid is read.
			if (oTarget.IsCurrentCellInEditMode == true)
			{
				oTarget.EndEdit();
			}
		}
		/// <summary>
		/// Busの挿入元determinationメソッド
		/// </summary>
		/// <param name="oBusType"></param>
		/// <param name="iOutputDspIndex"></param>
		/// <returns></returns>
		private bool GetBusChnlInsSrcEnable(BusDspID oBusType, int iOutputDspIndex)
		{
			bool bIsBusChnlInsEnable = true;

            // AUX, MONITOR and MIX_MINUS buses never allow a bus channel insert. Bus types not
            // listed below always allow it.
            if (oBusType == BusDspID.AUX || oBusType == BusDspID.MONITOR || oBusType == BusDspID.MIX_MINUS)
			{
                bIsBusChnlInsEnable = false;
            }
            else
            {
                // Each master checks its own output DSP table at iOutputDspIndex minus one, so the
                // index is 1-based. Insert is disabled when the insert/external source type is
                // that master's EXTIN value.
                switch (oBusType)
                {
                    case BusDspID.MASTER1:
                        if (TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster1[iOutputDspIndex - 1].oInsExtSrcNo.byType == (byte)EXT_IN_OUT.EXTIN23)
                        {
                            bIsBusChnlInsEnable = false;
                        }
                        break;
                    case BusDspID.MASTER2:
                        if (TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster2[iOutputDspIndex - 1].oInsExtSrcNo.byType == (byte)EXT_IN_OUT.EXTIN45)
                        {
                            bIsBusChnlInsEnable = false;
                        }
                        break;
                    case BusDspID.MASTER3:
                        if (TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspMaster3[iOutputDspIndex - 1].oInsExtSrcNo.byType == (byte)EXT_IN_OUT.EXTIN67)
                        {
                            bIsBusChnlInsEnable = false;
                        }
                        break;
                    case BusDspID.MASTER_AUDITION:
                        if (TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspAudioGroup[iOutputDspIndex - 1].oInsExtSrcNo.byType == (byte)EXT_IN_OUT.EXTIN89)
                        {
                            bIsBusChnlInsEnable = false;
                        }
                        break;
                }
            }

			return bIsBusChnlInsEnable;
		}
		#endregion
	}
}
