/*
 * Runs a source-number picker dialog whose grid is filled with either insert sources or
 * external/internal sources, depending on the group chosen by an InsExtSrcGrpArgs command. It also
 * shades the sources that other assignments already occupy, and sends the selected cells back to
 * the caller as MultiSrcNoSelectArgs. OnStartup must run InitControl before any group command,
 * because the loaders index the 128 rows it creates. A SrcNoSelectArgs command then records the
 * caller and preselects the current number. The fields poInsExtSrcGrp and poInvokeId carry the
 * chosen group and the reply target between these calls. Static helpers read the setup and scene
 * tables to test insert-source connection, channel continuity and duplicate use, and may clear
 * conflicting assignments once the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MixingConsole.Common;
using static MixingConsole.Common.Utiles;
using MixingConsole.Controls;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.SetupApp;


namespace MixingConsole.HostApp.Common {
using Properties = MixingConsole.Common.Properties;
/// <summary>
/// InserSourceNo登録
/// </summary>
public partial class frmInsertSource : ApplicationDialog {

	/// <summary>インプットチャンネルのINSERTSOURCE(重複メッセージフォーマット)</summary>
	private const string FORMAT_INSSRC_PRIORITY_INPUT = "{0}{1}-ch.{2:000}";

	private Logger poLogger = Logger.GetInstance();
	/// <summary>
	/// Reply target for SendCommand and the name shown in its error boxes. It is set only when a
	/// SrcNoSelectArgs command arrives, so a selection made before that goes to UNASSIGNED.
	/// </summary>
	private enInvokeId poInvokeId = enInvokeId.UNASSIGNED;
	private Category3Tag	poSetInfo = new Category3Tag();
	/// <summary>
	/// Group chosen by the last InsExtSrcGrpArgs command. It decides whether SetResultArgs and
	/// RefleshDispArgs recheck occupancy, and it is sent back as byType of every selected tag.
	/// </summary>
	private InsExtSourceGrp poInsExtSrcGrp;

	public frmInsertSource()
	{
		// InitializeComponent must run before InitDialog so the designer-built grid, columns and
		// context menu exist first.
		this.InitializeComponent();
		this.InitDialog();
	}


	#region ApplicationDialogオーバーライド

	/// <summary>
	/// アプリケーション開始
	/// </summary>
	/// <returns>アプリケーション起動結果</returns>
	protected override ApplicationResult OnStartup()
	{
		// If InitControl throws, the error is logged and FAILED is returned without calling
		// base.OnStartup.
		try {
			this.InitControl();
		} catch (Exception e) {
			poLogger.Error("ERROR! frmInsertSource.OnStartup",e);
			return ApplicationResult.FAILED;
		}

		return base.OnStartup();
	}

	/// <summary>
	/// メッセージ処理
	/// </summary>
	/// <param name="args">引数</param>
	/// <returns>処理結果</returns>
	protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
	{
		//LocationArgs
		try{
			// Argument types are tested in a fixed order, and each recognised type returns SUCCESS
			// at once. Only an argument matching none of the first four types is treated as a
			// SrcNoSelectArgs selection request.
			LocationArgs oLocation = args as LocationArgs;
			if(oLocation != null){

				// 表示位置を調整
				this.GetHostDialogLocation(oLocation.LocationX,oLocation.LocationY);

				return ApplicationResult.SUCCESS;
			}
			SetResultArgs oSetResult = args as SetResultArgs;
			if(oSetResult != null){
				// The occupancy shading is refreshed after a successful set result, and only for
				// the insert-source group. The external-source shading is computed once, when the
				// group is loaded.
				if(this.poInsExtSrcGrp == InsExtSourceGrp.GROUP1 && oSetResult.Success){
					// 被占有チェック
					// すでにINSERT SOURCEに設定されているINSERTSENDの内容を元に占有状態を判断し、
					// 被占有状態の場合はDispPriorityを変更し視覚的に区別する
					this.SetInsSrcEnable();
				}
				return ApplicationResult.SUCCESS;
			}
			InsExtSrcGrpArgs oGroup = args as InsExtSrcGrpArgs;
			if(oGroup != null){
				// The group is stored before loading, so a later SendCommand tags its selections
				// with this group.
				this.poInsExtSrcGrp = oGroup.SrcGrpType;
				switch(oGroup.SrcGrpType){
				case InsExtSourceGrp.GROUP1:
					// INSERTSOURCE
					this.LoadInsSrcData();

					// 被占有チェック
					// すでにINSERT SOURCEに設定されているINSERTSENDの内容を元に占有状態を判断し、
					// 被占有状態の場合はDispPriorityを変更し視覚的に区別する
					this.SetInsSrcEnable();

					break;
				case InsExtSourceGrp.GROUP2:
					// EXTINTSOURCE
					this.Text = "EXT INT SOURCE SELECT";
					// The fill runs before the occupancy check because SetExtSrcEnable recolors
					// every cell that the fill left in place.
					this.LoadExtSrcData();

					// 被占有チェック
					// 各OUTPUTSENDで使用するRESOURCEのFORMATとDetailよりDSPPriorityを判断し、
					// SRCで接続されているResourceのDSPPriorityと比較する
					this.SetExtSrcEnable();

					break;
				default:
					break;
				}
				return ApplicationResult.SUCCESS;
			}
			// A refresh request only repeats the insert-source occupancy shading. Nothing is
			// reloaded, and the external-source group is left as it is.
			if(args is RefleshDispArgs) {
				// INSERT SOURCEの繋がりでモニタ１のINSERT SENDの有効無効が変わる可能性がある為
				// 画面再表示要求時はチェックを再度きめ細かく行う必要はない為、外部IFメモリのチェックのみを行う

				if(this.poInsExtSrcGrp == InsExtSourceGrp.GROUP1){
					// 被占有チェック
					// すでにINSERT SOURCEに設定されているINSERTSENDの内容を元に占有状態を判断し、
					// 被占有状態の場合はDispPriorityを変更し視覚的に区別する
					this.SetInsSrcEnable();
				}
				return ApplicationResult.SUCCESS;
			}
			// 引数チェック
			SrcNoSelectArgs oSrcArgs = args as SrcNoSelectArgs;
			// Any other argument type is logged with its ToString text and reported as FAILED.
			if(oSrcArgs == null){
				Logger.GetInstance().Error("Invalid Argument @ frmInsertSource.OnProcessCommand : "
				                           + args);
				return ApplicationResult.FAILED;
			}

			poInvokeId = oSrcArgs.CallerId;
			// byDetails1 is a 1-based source number, and 0 means nothing to preselect.
			byte item = oSrcArgs.Category3.byDetails1;

			if(0 < item){
				// The number is mapped to a cell column by column. With 128 rows, item 130 gives
				// column (129/128)=1 and row 129-128=1, which is the inverse of the index built in
				// SendCommand.
				int index_c1 = (item-1)/this.dgvInsSrc.Rows.Count;
				int index_r = item-1-(this.dgvInsSrc.Rows.Count*index_c1);
				// The old selection is cleared so that only the caller's current source is
				// highlighted.
				this.dgvInsSrc.ClearSelection();
				this.dgvInsSrc[index_c1, index_r].Selected = true;
			}

		}catch(Exception e){
			poLogger.Error("ERROR! frmInsertSource.OnProcessCommand", e);
			return ApplicationResult.FAILED;
		}
		return ApplicationResult.SUCCESS;
	}
	#endregion

	#region private method

	private void InitControl()
	{
		// 初期化
		DataGridViewRow[] drArray = AryNewer<DataGridViewRow>.NewArray(128);
		// Rows are rebuilt from scratch with 128 entries. LoadInsSrcData and SetInsSrcEnable
		// assume this row count, and the number mapping in OnProcessCommand and SendCommand
		// divides by it.
		this.dgvInsSrc.Rows.Clear();
		this.dgvInsSrc.Rows.AddRange(drArray);
		// The foreach casts every column to ExDataGridViewTextBoxColumn. All four designer columns
		// are of that type.
		foreach (ExDataGridViewTextBoxColumn item in this.dgvInsSrc.Columns) {
			if (item != null) {
				item.ReadOnlyBackColorEffectFlg = false;
				// 選択時の色はWindowsのデフォルトのものを使用
				item.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
				item.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			}
		}

		// メニューから設定を行った時
		this.MenuItmSet.Click += new EventHandler(this.MenuItmSet_Click);
	}

	/// <summary>
	/// A double-click sends the whole current selection, not only the clicked cell.
	/// </summary>
	private void dgvInsSrc_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		try {
			// An index of -1 means a header was double-clicked, which selects nothing to send.
			if ((e.ColumnIndex == -1 || e.RowIndex == -1)) {
				return;
			}
			// SET!!
			this.SendCommand();

		} catch (Exception ex) {
			// A failure in SendCommand is shown to the user instead of being rethrown.
			McMessageBox.Error("Failed to send command to " + this.poInvokeId, "Error", ex);
		}
	}

	private void MenuItmSet_Click(object sender, EventArgs e)
	{
		try {
			// This does the same as a double-click, for users who pick with the context menu.
			this.SendCommand();
		} catch (Exception ex) {
			McMessageBox.Error("Failed to send Command to " + this.poInvokeId, "Error", ex);
		}
	}

	/// <summary>
	/// コマンドを送信する
	/// </summary>
	private void SendCommand()
	{
		// 選択情報が無い
		if (this.dgvInsSrc.SelectedCells.Count <= 0) {
			// With no selection nothing is sent, so the caller keeps its previous source.
			return;
		}

		// 並び替え
		List<stDataGridCell> setList = new List<stDataGridCell>();
		// The grid's SelectedCells order follows how the user selected, so the positions are
		// copied out to be sorted.
		for (int i = 0; i < this.dgvInsSrc.SelectedCells.Count; i++) {
			stDataGridCell item = new stDataGridCell();
			item.iCol = this.dgvInsSrc.SelectedCells[i].ColumnIndex;
			item.iRow = this.dgvInsSrc.SelectedCells[i].RowIndex;
			setList.Add(item);
		}
		// The sort is by column, then by row. For example, cells (1,0), (0,5) and (0,2) are sent
		// as (0,2), (0,5), (1,0), so names and tags follow source-number order.
		setList.Sort(
			(stDataGridCell cell1, stDataGridCell cell2) => {
				return cell1.iCol == cell2.iCol ? cell1.iRow - cell2.iRow : cell1.iCol - cell2.iCol;
			}
		);

		// setNames and setInsSrcs are filled in step, so entry i of Names describes entry i of
		// Category3All.
		List<string> setNames = new List<string>();
		List<Category3Tag> setInsSrcs = new List<Category3Tag>();
		for (int i = 0; i < setList.Count; i++) {
			stDataGridCell dataGrid = setList[i];

			// 選択名　convert string
			string itemName = string.Empty;
			// An empty or null cell yields an empty name, but it is still sent with its number.
			object insName = this.dgvInsSrc[dataGrid.iCol, dataGrid.iRow].Value;
			if (insName != null) {
				itemName = insName.ToString();
			}
			setNames.Add(itemName);

			// 選択InsertSourceNo　convert Tag
			Category3Tag tag = new Category3Tag();
			// This forms the 1-based source number column by column, the reverse of
			// OnProcessCommand. With 128 rows, column 1 row 1 gives 128 + 2 = 130.
			byte index = (byte)(dataGrid.iCol*this.dgvInsSrc.Rows.Count);
			index += (byte)(dataGrid.iRow + 1);
			tag.byType = (byte)this.poInsExtSrcGrp;
			tag.byDetails1 = index;
			setInsSrcs.Add(tag);
		}


		// One command carries all selected sources to poInvokeId in a single call.
		MultiSrcNoSelectArgs args = new MultiSrcNoSelectArgs();
		args.Names = setNames.ToArray();
		args.Category3All = setInsSrcs.ToArray();
		this.Console.SendApplicationCommand(this.poInvokeId, args);
	}

	/// <summary>
	/// データを設定する
	/// </summary>
	private void LoadInsSrcData()
	{
		// ポートデータ
		for (int c = 0; c < 3; c++) {
			// Only the first three columns, REAR CN, SLOT1 and SLOT2, are filled. The fourth
			// column is hidden in the designer.
			for (int r = 0; r < 128; r++) {
				// A port with no device is shown blank and shaded, yet it can still be selected
				// and sent.
				if (SystemConst.InsertionReturn[c, r].ResourceID == RESOURCE_ID.DEVICE_NONE) {
					this.dgvInsSrc[c, r].Value = string.Empty;
					this.dgvInsSrc[c, r].Style.BackColor = Const.DISABLE_COLOR;
					this.dgvInsSrc[c, r].Style.SelectionBackColor = Const.DISABLE_COLOR;
				}else{
					// The user's program name takes precedence. The system name is shown only when
					// the program name is empty.
					string programeName = TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oInsertMatrixUser[c, r].GetProgramName();
					string systemName =SystemConst.InsertionReturn[c, r].SystemName1;
					this.dgvInsSrc[c, r].Value = programeName == string.Empty ? systemName :programeName;

					// 96kHzOPの時はSLOT2側がグレーアウト
					if(TableData.Setup.SetupTable.byFs == 1 && SystemConst.InsertionReturn[c, r].ResourceID == RESOURCE_ID.CSLOT2){
						// When byFs is 1, cells whose resource is CSLOT2 are shaded, but their
						// names stay visible.
						this.dgvInsSrc[c, r].Style.BackColor = Const.DISABLE_COLOR;
						this.dgvInsSrc[c, r].Style.SelectionBackColor = Const.DISABLE_COLOR;
					}
				}
			}
		}
	}

	/// <summary>
	/// データを設定する
	/// </summary>
	private void LoadExtSrcData()
	{
		// ポートデータ
		int r = 0, c = 0;
		// The 128 names are written column by column, wrapping to the next column once the last
		// row is reached. With 128 rows, all of them land in column 0.
		for (int i = 0; i < 128; i++) {
			string systemName = TableData.Setup.SrcConsTbl.oSendExtSrcGrp[0, i].GetSystemName();
			this.dgvInsSrc[c, r].Value = systemName;
			if (r < this.dgvInsSrc.Rows.Count-1) {
				r++;
			} else {
				r = 0;
				c++;
			}
		}

		// ヘッダを設定する
		string strHeader = "ExternalSource {0} - {1}";
		// Each header gives the numbers its column covers. With 128 rows, the headers read 1 -
		// 128, 129 - 256, 257 - 384 and 385 - 512, including the hidden fourth column.
		for (c = 0; c < this.dgvInsSrc.Columns.Count; c++) {
			int startIndex = this.dgvInsSrc.Rows.Count*c + 1;
			int endIndex = this.dgvInsSrc.Rows.Count*(c + 1);
			this.dgvInsSrc.Columns[c].HeaderText = string.Format(strHeader, startIndex, endIndex);
		}
	}
	#endregion

	#region  被占有チェック table からチェック

	/// <summary>
	/// Insert Source画面 被占有チェック
	/// すでにINSERT SOURCEに設定されているINSERTSENDの内容を元に占有状態を判断し、被占有状態の場合はDispPriorityを変更し視覚的に区別する。
	/// </summary>
	private void SetInsSrcEnable()
	{
		//----------
		// 使用可・不可フラグ
		//----------
		bool[] bEnables = new bool[64];
		// All 64 insert sources start as usable. Each check below can only clear flags, never set
		// them again.
		for (int i = 0; i < bEnables.Length; i++) {
			bEnables[i] = true;
		}

		//----------
		// C1(IN ch)
		//----------
		foreach (NT110InputPathMngTag inPath in TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng) {
			// An input channel with an insert source occupies as many consecutive sources as its
			// input source's format, starting at its insert number. For example, insert 5 with
			// format 2 clears flags 4 and 5 (0-based).
			if (inPath.oInsertSrcNo.byDetails != 0) {
				Category2Tag inSrc = inPath.oInputSrcNo;
				Category2Tag insSrc = inPath.oInsertSrcNo;
				// INPUT SOURCEのフォーマット分を使用不可とする
				byte inFormat = TableData.Setup.SrcConsTbl.oInputSrcGrp[inSrc.byType - 1, inSrc.byDetails - 1].oResourceId.byFoumat;
				// The loop stops at the end of the 64 flags, so a span running past source 64 is
				// cut short instead of throwing.
				for (int i = 0; i < inFormat; i++) {
					int index = insSrc.byDetails - 1 + i;
					if (bEnables.Length <= index) {
						break;
					}
					bEnables[index] = false;
				}
			}
		}

		//----------
		// C2(BUS ch)
		//----------
		for (int fdrNo = 1; fdrNo <= 8; fdrNo++) {
			// Bus numbers are passed 1-based here. ChkBusInsSetting converts them to 0-based
			// indexes for GetBusInsSrc.
			this.ChkBusInsSetting(ref bEnables, BusDspID.MASTER1, fdrNo);
			this.ChkBusInsSetting(ref bEnables, BusDspID.MASTER2, fdrNo);
			this.ChkBusInsSetting(ref bEnables, BusDspID.MASTER3, fdrNo);
		}
		for (int grpNo = 1; grpNo <= 32; grpNo++) {
			this.ChkBusInsSetting(ref bEnables, BusDspID.AUDIO_GROUP, grpNo);
		}

		//----------
		// C3(MONITOR ch)
		//----------
		// C3-MONITOR1
		Category2Tag moni1InsTag = TableData.MainProgramData.Scene.AuditionMngTbl.oMonitorMng.oMonitor1Mng.oMoni1InsSrc;
		// Monitor1 occupies two sources, or six when byConsoleMode is 1.
		if (moni1InsTag.byDetails != 0) {
			byte byMon1Format = (byte)FORMAT.FORMAT2;
			if(TableData.MainProgramData.Property.ProgramPropertyTbl.byConsoleMode == 1){
				byMon1Format = (byte)FORMAT.FORMAT6;
			}
			for (int i = 0; i < byMon1Format; i++) {
				int index = moni1InsTag.byDetails - 1 + i;
				if (bEnables.Length <= index) {
					break;
				}
				bEnables[index] = false;
			}
		}

		// C3-MONITOR26
		foreach (Monitor26MngTag moni26Tag in TableData.MainProgramData.Scene.AuditionMngTbl.oMonitorMng.oMonitor26Mng) {
			// Each Monitor2-6 insert occupies two consecutive sources.
			if (moni26Tag.oMoni26InsSrc.byDetails != 0) {
				byte byMon26Format = (byte)FORMAT.FORMAT2;
				for (int i = 0; i < byMon26Format; i++) {
					int index = moni26Tag.oMoni26InsSrc.byDetails - 1 + i;
					if (bEnables.Length <= index) {
						break;
					}
					bEnables[index] = false;
				}
			}
		}

		//----------
		// 使用可・不可フラグを設定行う
		//----------
		bool[,] dgvEnables = this.ConvSrcEnableForDgv(bEnables);

		// Every grid cell is recolored, so the DISABLE_COLOR applied by LoadInsSrcData is replaced
		// by either the default background or LightSteelBlue. Occupied cells keep the highlight
		// color, so they can still be selected.
		for (int c = 0; c < this.dgvInsSrc.ColumnCount; c++) {
			for (int r = 0; r < this.dgvInsSrc.RowCount; r++) {
				if (dgvEnables[c, r]) {
					this.dgvInsSrc[c, r].Style.BackColor = this.dgvInsSrc.DefaultCellStyle.BackColor;
					this.dgvInsSrc[c, r].Style.SelectionBackColor = System.Drawing.SystemColors.Highlight;
				} else {
					this.dgvInsSrc[c, r].Style.BackColor = System.Drawing.Color.LightSteelBlue;
					this.dgvInsSrc[c, r].Style.SelectionBackColor = System.Drawing.SystemColors.Highlight;
				}
			}
		}
	}

	/// <summary>
	/// BUSに設定されているINSERTSOURCEから使用不可フラグを設定する
	/// </summary>
	/// <param name="bEnables">使用可・不可フラグ</param>
	/// <param name="oBusType">BUSの種類</param>
	/// <param name="iFdrEntryIndex">BUSのINDEX(1～)</param>
	private void ChkBusInsSetting(ref bool[] bEnables, BusDspID oBusType, int iFdrEntryIndex)
	{
		// A bus without an entry returns null here, and then nothing is marked.
		Category2Tag dspProcNo;
		Category2Tag insExtSrcNo = GetBusInsSrc(oBusType, iFdrEntryIndex - 1, out dspProcNo);
		if (insExtSrcNo == null) {
			return;
		}

		// The bus format gives the number of consecutive sources this bus's insert occupies.
		byte byFormat = DataUtility.GetBusFormat(oBusType, iFdrEntryIndex);
		for (int i = 0; i < byFormat; i++) {
			// Only type 1 insert numbers are marked, and 0 means none is assigned. Both tests are
			// inside the loop, so they are checked on every pass.
			if (insExtSrcNo.byType != 1) {
				return;
			}
			if (insExtSrcNo.byDetails == 0) {
				return;
			}
			int index = insExtSrcNo.byDetails - 1 + i;
			// The method returns instead of breaking at the end of the 64 flags. This ends the
			// work for this bus only.
			if (bEnables.Length <= index) {
				return;
			}
			bEnables[index] = false;
		}
	}

	/// <summary>
	/// 使用可・不可フラグListを設定用の2次元配列へ変換する
	/// </summary>
	private bool[,] ConvSrcEnableForDgv(bool[] bFlags)
	{
		// The result is sized to the whole grid. With 3 visible columns plus the hidden one and
		// 128 rows, only column 0 rows 0-63 take flags, and the rest are usable.
		int colMax = this.dgvInsSrc.ColumnCount;
		int rowMax = this.dgvInsSrc.RowCount;

		bool[,] result = new bool[colMax, rowMax];

		// フラグ設定
		int index = 0;
		for (int c = 0; c < colMax; c++) {
			for (int r = 0; r < rowMax; r++) {
				// Entries are read column-major; a cell beyond the flags (the checks cover the
				// first bFlags.Length sources) counts as usable.
				result[c, r] = (index < bFlags.Length) ? bFlags[index] : true;
				index++;
			}
		}

		return result;
	}

	/// <summary>
	/// 外部INTエリア被占有チェック
	/// </summary>
	private void SetExtSrcEnable()
	{
		//----------
		// 使用可・不可フラグ
		//----------
		bool[] bEnables = new bool[64];
		// The 64 external sources start as usable. Entries that are neither DEVICE nor BUS_DSP
		// stay that way.
		for (int i = 0; i < bEnables.Length; i++) {
			bEnables[i] = true;
		}

		// リソースCHA使用数を取得
		int m1Count = DataUtility.GetBusResourceCount(BusDspID.MASTER1);				// M1
		// Each count is the number of resources in use for that bus type. It is the upper limit
		// for the 1-based resource number an external source may point at.
		int m2Count = DataUtility.GetBusResourceCount(BusDspID.MASTER2);				// M2
		int m3Count = DataUtility.GetBusResourceCount(BusDspID.MASTER3);				// M3
		int gCount = DataUtility.GetBusResourceCount(BusDspID.AUDIO_GROUP);	// GRP
		int m4Count = DataUtility.GetBusResourceCount(BusDspID.METER41);				// MTR4-1
		int m5Count = DataUtility.GetBusResourceCount(BusDspID.METER51);				// MTR5-1
		int m6Count = DataUtility.GetBusResourceCount(BusDspID.METER61);				// MTR6-1

		for (int i = 0; i < 64; i++) {
			var item = TableData.Setup.SrcConsTbl.oSendExtSrcGrp[0, i];
			// An external source backed by a DEVICE is marked unusable unconditionally.
			if (item.byResourceType == (byte)Resource_Type.DEVICE) {
				bEnables[i] = false;
			}
			if (item.byResourceType == (byte)Resource_Type.BUS_DSP) {
				bool bEnable = true;
				int resource = item.stResourceData.oBusDsp.byDetails;
				switch ((BusDspID)item.stResourceData.oBusDsp.byType) {
				case BusDspID.MASTER1:
					// The source stays usable only while its resource number fits within the
					// count. For example, with m1Count 4, resource 4 is usable but resource 5 is
					// not.
					bEnable = m1Count<resource ? false : true;
					break;
				case BusDspID.MASTER2:
					bEnable = m2Count<resource ? false : true;
					break;
				case BusDspID.MASTER3:
					bEnable = m3Count<resource ? false : true;
					break;
				case BusDspID.AUDIO_GROUP:
					bEnable = gCount<resource ? false : true;
					break;
				case BusDspID.METER41:
					bEnable = m4Count<resource ? false : true;
					break;
				case BusDspID.METER51:
					bEnable = m5Count<resource ? false : true;
					break;
				case BusDspID.METER61:
					bEnable = m6Count<resource ? false : true;
					break;
				default:
					break;
				}
				// A BUS_DSP entry whose bus type is not listed keeps bEnable true.
				bEnables[i] = bEnable;
			}
		}

		//----------
		// 使用可・不可フラグを設定行う
		//----------
		bool[,] dgvEnables = this.ConvSrcEnableForDgv(bEnables);

		for (int c = 0; c < this.dgvInsSrc.ColumnCount; c++) {
			for (int r = 0; r < this.dgvInsSrc.RowCount; r++) {
				if (dgvEnables[c, r]) {
					this.dgvInsSrc[c, r].Style.BackColor = this.dgvInsSrc.DefaultCellStyle.BackColor;
					this.dgvInsSrc[c, r].Style.SelectionBackColor = System.Drawing.SystemColors.Highlight;
				} else {
					// Unlike the insert-source shading, an unusable external source takes
					// DISABLE_COLOR both normally and when selected.
					this.dgvInsSrc[c, r].Style.BackColor = Const.DISABLE_COLOR;
					this.dgvInsSrc[c, r].Style.SelectionBackColor = Const.DISABLE_COLOR;
				}
			}
		}
	}

	/// <summary>
	/// 引数で指定されたInsertSrcNoがInsertSource画面で接続済みのSourcePathか確認する
	/// </summary>
	/// <returns>true:使用中 false:未使用</returns>
	public static bool ChkInsertSourceSetting(Category2Tag oInsSrc) {
		// oInsSrc.byDetails is a 1-based insert number into row 0 of oInsertSrcGrp.
		bool result = false;
		InsertSrcTag insSrc = TableData.Setup.SrcConsTbl.oInsertSrcGrp[0, oInsSrc.byDetails-1];
		// The source counts as connected when both the return and the send have a nonzero IO
		// number, or when both have a nonzero DSP number. A nonzero IO on one side and a nonzero
		// DSP on the other does not count.
		if (insSrc.oReturnSrc.byIoNo != 0 && insSrc.oSendDest.byIoNo != 0 ||
			insSrc.oReturnSrc.byDspNo != 0 && insSrc.oSendDest.byDspNo != 0){
			result = true;
		}
		return result;
	}

	/// <summary>
	/// アサインされているフォーマットに対し、アサインされているSOURCE NO.から連続してトランスレーターによる連続性が確保出来るか確認する
	/// </summary>
	public static bool ChkTrLinkContinuity(byte byFormat ,Category2Tag oInsSrc){

		// When the send side sits on a DSP, the check with the 16-channel block rule is used
		// instead.
		IoChTag ioItem = TableData.Setup.SrcConsTbl.oInsertSrcGrp[0, oInsSrc.byDetails-1].oSendDest;
		if(ioItem.byDspNo != 0){
			return ChkTrLinkContinuityOnGPD(byFormat ,oInsSrc);
		}
		bool result = true;
		// startCh is 1-based, so entry startCh-1+i is the i-th source of the span and startCh+i is
		// the next one.
		int startCh = oInsSrc.byDetails;
		// A one-channel format has no neighbours to compare, so it is accepted at once.
		if(byFormat == 1){
			return result;
		}
		// Each adjacent pair of the span is compared: format 3 at source 10 checks 10 with 11,
		// then 11 with 12.
		for (int i = 0; i < byFormat-1; i++) {
			// The span may not reach past source 64. For example, startCh 63 with format 2 is
			// rejected when i is 1.
			if (64 <= (startCh + i)) {
				result = false;
				break;
			}
			IoChTag target1Send = TableData.Setup.SrcConsTbl.oInsertSrcGrp[0, startCh-1+i].oSendDest;
			IoChTag target1Return = TableData.Setup.SrcConsTbl.oInsertSrcGrp[0, startCh-1+i].oReturnSrc;
			IoChTag target2Return = TableData.Setup.SrcConsTbl.oInsertSrcGrp[0, startCh+i].oReturnSrc;
			IoChTag target2Send = TableData.Setup.SrcConsTbl.oInsertSrcGrp[0, startCh+i].oSendDest;

			// 1$,3$,11$ かつ 対象SEND/RETURNの前[0]目がNONE以外
			if (target2Return.byIoNo == 0 || target2Send.byIoNo == 0) {
				result = false;
				break;
			}

			// SEND側
			if (target1Send.byIoNo != target2Send.byIoNo ||
			    target1Send.shChNo + 1 != target2Send.shChNo) {
				result = false;
				break;
			}

			// RETURN側
			if (target1Return.byIoNo != target2Return.byIoNo ||
			    target1Return.shChNo + 1 != target2Return.shChNo) {
				result = false;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// GPDの場合の競合チェック
	/// </summary>
	public static bool ChkTrLinkContinuityOnGPD(byte byFormat, Category2Tag oInsSrc)
	{
		// This matches ChkTrLinkContinuity but compares DSP numbers instead of IO numbers.
		bool result = true;
		int startCh = oInsSrc.byDetails;
		if (byFormat == 1) {
			return result;
		}

		// ０スタートになおす
		if ((startCh-1)/16 != (startCh+byFormat-2)/16) {
			// 16ch以上を跨いでいる
			return false;
		}

		// Before this loop, the span must stay inside one block of 16 sources. For example,
		// startCh 15 with format 3 covers 0-based 14 to 16, giving blocks 0 and 1, and is
		// rejected. startCh 17 with format 2 stays in block 1.
		for (int i = 0; i < byFormat-1; i++) {
			if (64 <= (startCh + i)) {
				result = false;
				break;
			}
			IoChTag target1Send = TableData.Setup.SrcConsTbl.oInsertSrcGrp[0, startCh-1+i].oSendDest;
			IoChTag target1Return = TableData.Setup.SrcConsTbl.oInsertSrcGrp[0, startCh-1+i].oReturnSrc;
			IoChTag target2Return = TableData.Setup.SrcConsTbl.oInsertSrcGrp[0, startCh+i].oReturnSrc;
			IoChTag target2Send = TableData.Setup.SrcConsTbl.oInsertSrcGrp[0, startCh+i].oSendDest;

			// 1$,3$,11$ かつ 対象SEND/RETURNの前[0]目がNONE以外
			if (target2Return.byDspNo == 0 || target2Send.byDspNo == 0) {
				result = false;
				break;
			}

			// SEND側
			if (target1Send.byDspNo != target2Send.byDspNo ||
			    target1Send.shChNo + 1 != target2Send.shChNo) {
				result = false;
				break;
			}

			// RETURN側
			if (target1Return.byDspNo != target2Return.byDspNo ||
			    target1Return.shChNo + 1 != target2Return.shChNo) {
				result = false;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// 重複INSERTSOURCEが無いかどうかを確認する
	/// </summary>
	/// <param name="oInsSrc">対象InsSrc</param>
	/// <param name="bySrcFormat">対象SrcのSRC Format</param>
	/// <param name="oBusType">競合を回避する為のBUSの種類、チャンネル種別の場合は0</param>
	/// <param name="iC1C2Index">競合を回避する為のBusのINDEX, BusTypeが0の場合はチャンネルのINDEXが入る</param>
	public static bool ChkInsSrcDuplicate(
		Category2Tag oInsSrc, byte bySrcFormat, BusDspID oBusType, int iC1C2Index)
	{
		// bResult starts true and only becomes false when a conflict is found. With no conflicts
		// the method returns true without showing anything.
		bool bResult = true;
		// モニター用配列   1～6 -> Monitor1、Monitor26の順にしています
		bool[] lstMonitor = AryNewer<bool>.NewArray(6);
		Category2Tag[] monitorInsSrc = AryNewer<Category2Tag>.NewArray(6);
		// The table versions are captured before the scan, so that after the confirmation box the
		// code can tell whether the scene changed while the user was deciding.
		ushort moniPath1MngVer = TableData.MainProgramData.Scene.AuditionMngTbl.shTblVersion;

		//----------
		// C1-Type(IN ch)
		// ユニットInstall状況からChannelIndexの最大値を算出する
		byte[] spans = TableData.Setup.ConfSysTbl.oUnitInstall.bySpan.ToArray();
		// inputMax is the number of sections scanned. Each section is searched over banks 1-4,
		// layers A/B and faders 1-16.
		int inputMax = DataUtility.GetInputSpanCount(DSP_CATEGORY.C1, spans) + 1;
		int c1c2Index = 0;
		string msg = string.Empty;
		List<int> lstSecNo = new List<int>();
		List<int> lstBankNo = new List<int>();
		List<int> lstLayer = new List<int>();
		List<int> lstFdrNo = new List<int>();
		List<BusDspID> lstBusType = new List<BusDspID>();
		List<int> lstBusFdrNo = new List<int>();
		StringBuilder sb = new StringBuilder();
		int iFaderMngIndex = 0;
		NT110AssignFaderTag faderTag = null;
		NT110InputPathMngTag inTag = null;
		List<int> lstClearC1Index = new List<int>();
		ushort inputPathMngVer = TableData.MainProgramData.Scene.InPathMngTbl.TblVersion;
		ushort outputDspMngVer = TableData.MainProgramData.Scene.OutDspMngTbl.TblVersion;
		List<Category2Tag> lstInSrc = new List<Category2Tag>();
		List<Category2Tag> lstInBusSrc = new List<Category2Tag>();
		for (int sec = 1; sec <= inputMax; sec++) {
			for (int iBankNo = 1; iBankNo <= 4; iBankNo++) {
				for (int iLayer = 0; iLayer < 2; iLayer++) {
					for (int fdrNo = 1; fdrNo <= 16; fdrNo++) {
						// BANKからINデータ取得
						iFaderMngIndex = DataUtility.GetFaderMngIndex(iBankNo, iLayer, fdrNo);
						// A fader-management index of 0 means no fader is assigned at that
						// position.
						if (iFaderMngIndex == 0) {
							continue;
						}
						faderTag = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex-1].oAssignFader;
						object oData = DataUtility.GetFaderData(faderTag);
						byte inFormat = DataUtility.GetFormat(faderTag);

						// INPUT CH
						inTag = oData as NT110InputPathMngTag;
						if (inTag != null && inTag.oInsertSrcNo.byDetails != 0) {
							// The overlap test uses the candidate's format against this channel's
							// own format. See ChkInsSrcRange.
							if (ChkInsSrcRange(oInsSrc, inTag.oInsertSrcNo, bySrcFormat, inFormat)) {
								// リンクチャンネルの場合、すでに行うチェックの始めのチャンネルの場合にエラーがでる為
								// 一番始め以外チェックしない、メッセージを免除
								bool linkFlg = DataUtility.IsLinkChannel(iFaderMngIndex, (int)faderTag.shIndex);
								// For a link channel, only the first member found is reported. The
								// later members are skipped, so they are not listed twice or
								// cleared twice.
								if (linkFlg && lstClearC1Index.Contains((int)faderTag.shIndex)) {
									continue;
								}

								bResult = false;
								// A conflict outside the host section still sets bResult false,
								// but it is not recorded or listed, so it is never cleared.
								if (DataUtility.GetSection(sec) == AppStatus.HostSectionNo) {
									// The channel number is counted across sections. For example,
									// section 2, fader 3 gives 19, and with bank 1, layer A it is
									// listed as 1A-ch.019.
									c1c2Index = ((sec-1)* 16) + fdrNo;
									// 対象のメモリを保持しておく
									lstSecNo.Add(sec);
									lstBankNo.Add(iBankNo);
									lstLayer.Add(iLayer);
									lstFdrNo.Add(fdrNo);
									Category2Tag useInsSrc = new Category2Tag();
									Category2Tag.CopyCategory2Tag(ref useInsSrc, inTag.oInsertSrcNo.byType, inTag.oInsertSrcNo.byDetails);
									lstInSrc.Add(useInsSrc);

									// メッセージの表示
									msg = string.Format(FORMAT_INSSRC_PRIORITY_INPUT, iBankNo, (iLayer==0)?"A":"B", c1c2Index);
									sb.AppendLine(msg);
									if (linkFlg) {
										lstClearC1Index.Add((int)faderTag.shIndex);
									}
								}
							}
						}
					}
				}
			}
		}
		// 自画面またはAUXにすべて表示されていない場合エラー
		if (!bResult && lstSecNo.Count == 0) {
			// If every input conflict lies outside the host section and none is recorded, the user
			// gets only an error and false. The bus and monitor checks are not reached.
			McMessageBox.Error(Properties.Resources.MSG_ERR_SECTION_INSERT, Properties.Resources.CAPTION_ERROR);
			return false;
		}
		//----------

		//----------
		// C2-Type(BUS ch)
		// C2-M1
		NT110OutputDspTag t1 = null;
		// Masters 1-3 each have buses 1-8. The recorded index is 0-based, which is the form
		// GetBusInsSrc expects later.
		for (int i = 0; i < 8; i++) {
			t1 = DataUtility.GetOutDspTag((byte)BusDspID.MASTER1, (short)(i + 1));
			if (t1.oInsExtSrcNo.byDetails == 0) {
				continue;
			}

			byte srcFormat = DataUtility.GetBusFormat(BusDspID.MASTER1, i + 1);
			if (ChkInsSrcRange(oInsSrc, t1.oInsExtSrcNo, bySrcFormat, srcFormat)) {
				bResult = false;
				lstBusType.Add(BusDspID.MASTER1);
				lstBusFdrNo.Add(i);
				Category2Tag useInsSrc = new Category2Tag();
				Category2Tag.CopyCategory2Tag(ref useInsSrc, t1.oInsExtSrcNo.byType, t1.oInsExtSrcNo.byDetails);
				lstInBusSrc.Add(useInsSrc);
				msg = string.Format("M1-{0}", i + 1);
				sb.AppendLine(msg);
			}
		}

		// C2-M2
		NT110OutputDspTag t2 = null;
		for (int i = 0; i < 8; i++) {
			t2 = DataUtility.GetOutDspTag((byte)BusDspID.MASTER2, (short)(i + 1));
			if (t2.oInsExtSrcNo.byDetails == 0) {
				continue;
			}

			byte srcFormat = DataUtility.GetBusFormat(BusDspID.MASTER2, i + 1);
			if (ChkInsSrcRange(oInsSrc, t2.oInsExtSrcNo, bySrcFormat, srcFormat)) {
				bResult = false;
				lstBusType.Add(BusDspID.MASTER2);
				lstBusFdrNo.Add(i);
				Category2Tag useInsSrc = new Category2Tag();
				Category2Tag.CopyCategory2Tag(ref useInsSrc, t2.oInsExtSrcNo.byType, t2.oInsExtSrcNo.byDetails);
				lstInBusSrc.Add(useInsSrc);
				msg = string.Format("M2-{0}", i + 1);
				sb.AppendLine(msg);
			}
		}

		// C2-M3
		NT110OutputDspTag t3 = null;
		for (int i = 0; i < 8; i++) {
			t3 = DataUtility.GetOutDspTag((byte)BusDspID.MASTER3, (short)(i + 1));
			if (t3.oInsExtSrcNo.byDetails == 0) {
				continue;
			}

			byte srcFormat = DataUtility.GetBusFormat(BusDspID.MASTER3, i + 1);
			if (ChkInsSrcRange(oInsSrc, t3.oInsExtSrcNo, bySrcFormat, srcFormat)) {
				bResult = false;
				lstBusType.Add(BusDspID.MASTER3);
				lstBusFdrNo.Add(i);
				Category2Tag useInsSrc = new Category2Tag();
				Category2Tag.CopyCategory2Tag(ref useInsSrc, t3.oInsExtSrcNo.byType, t3.oInsExtSrcNo.byDetails);
				lstInBusSrc.Add(useInsSrc);
				msg = string.Format("M3-{0}", i + 1);
				sb.AppendLine(msg);
			}
		}

		// C2-G
		OutputDspTag tg = null;
		// Audio groups are read straight from the table, so their count is the array length and
		// not a fixed number.
		for (int i = 0; i < TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspAudioGroup.Length; i++) {
			tg = TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspAudioGroup[i];
			if (tg.oInsExtSrcNo.byDetails == 0) {
				continue;
			}

			byte srcFormat = DataUtility.GetBusFormat(BusDspID.AUDIO_GROUP, i + 1);
			if (ChkInsSrcRange(oInsSrc, tg.oInsExtSrcNo, bySrcFormat, srcFormat)) {
				bResult = false;
				lstBusType.Add(BusDspID.AUDIO_GROUP);
				lstBusFdrNo.Add(i);
				Category2Tag useInsSrc = new Category2Tag();
				Category2Tag.CopyCategory2Tag(ref useInsSrc, tg.oInsExtSrcNo.byType, tg.oInsExtSrcNo.byDetails);
				lstInBusSrc.Add(useInsSrc);
				msg = string.Format("Gr_{0:00}", i + 1);
				sb.AppendLine(msg);
			}
		}
		//----------

		//----------
		// C3-Type(MONITOR ch)
		// C3-MONITOR1
		Category2Tag moni1InsTag = TableData.MainProgramData.Scene.AuditionMngTbl.oMonitorMng.oMonitor1Mng.oMoni1InsSrc;
		// Monitor1 is checked with two channels, or six when byConsoleMode is 1, matching
		// SetInsSrcEnable.
		if (moni1InsTag.byDetails != 0) {
			byte byMon1Format = (byte)FORMAT.FORMAT2;
			if(TableData.MainProgramData.Property.ProgramPropertyTbl.byConsoleMode == 1){
				byMon1Format = (byte)FORMAT.FORMAT6;
			}
			if (ChkInsSrcRange(oInsSrc, moni1InsTag, bySrcFormat, byMon1Format)) {
				bResult = false;
				lstMonitor[0] = true;
				Category2Tag.CopyCategory2Tag(ref monitorInsSrc[0], moni1InsTag.byType, moni1InsTag.byDetails);
				msg = string.Format("Monitor{0}", 1);
				sb.AppendLine(msg);
			}
		}

		// C3-MONITOR26
		for (int i = 0; i < 5; i++) {
			// Monitors 2-6 are stored in lstMonitor and monitorInsSrc slots 1-5. Slot 0 is
			// Monitor1.
			Monitor26MngTag moni26Tag = TableData.MainProgramData.Scene.AuditionMngTbl.oMonitorMng.oMonitor26Mng[i];
			Category2Tag moni26InsTag = moni26Tag.oMoni26InsSrc;

			// InsSrcがアナログでも有効としてチェックを行う
			if (moni26InsTag.byDetails != 0) {
				if (ChkInsSrcRange(oInsSrc, moni26InsTag, bySrcFormat, (byte)FORMAT.FORMAT2)) {
					bResult = false;
					lstMonitor[i + 1] = true;
					Category2Tag.CopyCategory2Tag(ref monitorInsSrc[i + 1], moni26InsTag.byType, moni26InsTag.byDetails);
					msg = string.Format("Monitor{0}", i + 2);
					sb.AppendLine(msg);
				}
			}
		}
		//----------

		// msg表示
		if (!bResult) {
			// Each listed conflict is joined with "/" into the confirmation text, and the trailing
			// "/" left by the last line break is removed.
			msg = string.Format(Properties.Resources.MSG_CONFIRM_INPUT_PRIORITY, sb.ToString().Replace("\r\n", "/"));
			msg = msg.TrimEnd('/');
			DialogResult userResult = McMessageBox.Show(
				msg,
				Properties.Resources.CAPTION_CONFIRM,
				MessageBoxButtons.OKCancel,
				MessageBoxIcon.Question
				);

			// Cancel leaves bResult false and changes nothing.
			if (userResult == DialogResult.OK) {

				bool isReAssignSrc = false;

				// When the caller names a target, its current format is compared with bySrcFormat.
				// With UNKNOWN, iC1C2Index is a 1-based input path index. Otherwise it is a
				// 1-based bus number.
				if(oBusType != BusDspID.UNKNOWN || iC1C2Index != 0){
					byte srcFormat;
					if(oBusType == BusDspID.UNKNOWN ){
						//AUXの場合
						srcFormat	= DataUtility.GetFormatIDSetIntSrc(TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[iC1C2Index-1].oInputSrcNo);
					}else{
						//BUSの場合
						srcFormat	= DataUtility.GetBusFormat(oBusType,iC1C2Index);
					}

					// A different format means the target's source changed while the box was open,
					// so nothing is cleared.
					if(srcFormat != bySrcFormat){
						//SRC変更によるFORMAT変更で解除
						isReAssignSrc	= true;
					}
				}

				// ヴァージョン更新判定
				if(inputPathMngVer != TableData.MainProgramData.Scene.InPathMngTbl.TblVersion){
					// INPUT PATH MANAGEMENT Table に更新があった場合、本当に時間がたっていないか確認する
					int count = lstSecNo.Count;
					// The recorded input conflicts are read again, and any change in their insert
					// source cancels the clearing.
					for (int i = 0; i < count; i++) {
						iFaderMngIndex = DataUtility.GetFaderMngIndex(lstBankNo[i], lstLayer[i], lstFdrNo[i]);
						if (iFaderMngIndex == 0) {
							continue;
						}
						faderTag = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex-1].oAssignFader;
						// BANKからINデータ取得
						object oData = DataUtility.GetFaderData(faderTag);

						inTag = oData as NT110InputPathMngTag;
						if (inTag != null) {
							if(inTag.oInsertSrcNo.byType != lstInSrc[i].byType ||
							   inTag.oInsertSrcNo.byDetails != lstInSrc[i].byDetails){
								isReAssignSrc = true;
								break;
							}
						}
					}
				}

				// ヴァージョン更新判定
				if (outputDspMngVer != TableData.MainProgramData.Scene.OutDspMngTbl.TblVersion) {
					// OUTPUT PATH MANAGEMENT Table に更新があった場合、本当に時間がたっていないか確認する
					int count = lstBusType.Count;
					// The recorded bus conflicts are read again through the same 0-based index
					// that was stored during the scan.
					for (int i = 0; i < count; i++) {
							Category2Tag dspProcNo;
							Category2Tag insExtSrcNo = GetBusInsSrc(lstBusType[i], lstBusFdrNo[i], out dspProcNo);
							if (insExtSrcNo != null) {
								if (insExtSrcNo.byType != lstInBusSrc[i].byType ||
								    insExtSrcNo.byDetails != lstInBusSrc[i].byDetails) {
									isReAssignSrc = true;
									break;
								}
							}
					}
				}

				// ヴァージョン更新判定
				if(moniPath1MngVer != TableData.MainProgramData.Scene.AuditionMngTbl.shTblVersion && lstMonitor[0]){
					// MONITOR PATH1 MANAGEMENT Table に更新があった場合、本当に時間がたっていないか確認する

					// MONITOR1のみの比較を行う
					moni1InsTag = TableData.MainProgramData.Scene.AuditionMngTbl.oMonitorMng.oMonitor1Mng.oMoni1InsSrc;
					// The whole monitor recheck, including Monitors 2-6, runs only when Monitor1
					// was recorded as a conflict.
					if(monitorInsSrc[0].byType != moni1InsTag.byType ||
					   monitorInsSrc[0].byDetails != moni1InsTag.byDetails){
						isReAssignSrc = true;
					}

					// MONITOR26のみ
					for (int i = 1; i < lstMonitor.Length; i++) {
						if(lstMonitor[i]){
							Category2Tag moni26InsTag = TableData.MainProgramData.Scene.AuditionMngTbl.oMonitorMng.oMonitor26Mng[ i - 1].oMoni26InsSrc;
							if(monitorInsSrc[i].byType != moni26InsTag.byType ||
							   monitorInsSrc[i].byDetails != moni26InsTag.byDetails){
								isReAssignSrc = true;
							}
						}
					}
				}

				// 競合が無いかどうか
				if (!isReAssignSrc) {
					// 競合が生じていない時は、OFFで競合しているSRCを解除する
					int count = lstSecNo.Count;
					// Each recorded input conflict has its insert source set to 0 and 0.
					for (int i = 0; i < count; i++) {
						iFaderMngIndex = DataUtility.GetFaderMngIndex(lstBankNo[i], lstLayer[i], lstFdrNo[i]);
						if (iFaderMngIndex == 0) {
							continue;
						}
						faderTag = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iFaderMngIndex-1].oAssignFader;

						// BANKからINデータ取得
						object oData = DataUtility.GetFaderData(faderTag);

						inTag = oData as NT110InputPathMngTag;
						if (inTag != null) {
							inTag.oInsertSrcNo.byType = 0;
							inTag.oInsertSrcNo.byDetails = 0;
							byte[] audioControlData = DataUtility.GetAudioControlData(inTag.oDspProcNo);
							if (audioControlData != null) {
								System.Console.WriteLine("---------- INPUT CHANNEL Insert Source強制解除 C-1 Index = "+iFaderMngIndex+"----------");
								System.Console.WriteLine("AudioControl【変更前】GPIO = " + audioControlData[236]);
								// Only bit 0x02 of byte 236 is cleared, and the other bits are
								// kept. For example, 0x07 becomes 0x05.
								audioControlData[236] &= unchecked((byte)~0x02);
								System.Console.WriteLine("AudioControl★更新後★GPIO = " + audioControlData[236]);
								DataUtility.SetAudioControlData(inTag.oDspProcNo, audioControlData);
							}
						}
					}

					// 競合が生じていない時は、OFFで競合しているSRCを解除する
					count = lstBusType.Count;
					// Bus conflicts are cleared the same way, through the DSP returned by
					// GetBusInsSrc.
					for (int i = 0; i < count; i++) {
						Category2Tag dspProcNo;
						Category2Tag insExtSrcNo = GetBusInsSrc(lstBusType[i], lstBusFdrNo[i], out dspProcNo);
						if (insExtSrcNo != null) {
							//BUSのINSERT_SOURCEデータ更新
							insExtSrcNo.byType = 0;
							insExtSrcNo.byDetails = 0;
							//audioControlデータ更新
							byte[] audioControlData = DataUtility.GetAudioControlData(dspProcNo);
							if (audioControlData != null) {
								System.Console.WriteLine("---------- Bus Insert Source強制解除 BUS TYPE = "+lstBusType[i]+" C-2 Index = "+lstBusFdrNo[i]+" ----------");
								System.Console.WriteLine("AudioControl【変更前】GPIO = " + audioControlData[236]);
								audioControlData[236] &= unchecked((byte)~0x02);
								System.Console.WriteLine("AudioControl★更新後★GPIO = " + audioControlData[236]);
								DataUtility.SetAudioControlData(dspProcNo, audioControlData);
							}
						}
					}

					// MONITORPATH1MANAGEMENT
					if (lstMonitor[0]) {
						// Monitor inserts are cleared and switched off. They have no audio control
						// data to update.
						TableData.MainProgramData.Scene.AuditionMngTbl.oMonitorMng.oMonitor1Mng.oMoni1InsSrc.byType = 0;
						TableData.MainProgramData.Scene.AuditionMngTbl.oMonitorMng.oMonitor1Mng.oMoni1InsSrc.byDetails = 0;
						TableData.MainProgramData.Scene.AuditionMngTbl.oMonitorMng.oMonitor1Mng.byMoni1InsSrcOnOff = 0;
					}

					// MONITORPATH2-6
					for (int i = 1; i < lstMonitor.Length; i++) {
						if (lstMonitor[i]) {
							TableData.MainProgramData.Scene.AuditionMngTbl.oMonitorMng.oMonitor26Mng[i-1].oMoni26InsSrc.byDetails = 0;
							TableData.MainProgramData.Scene.AuditionMngTbl.oMonitorMng.oMonitor26Mng[i-1].oMoni26InsSrc.byType = 0;
							TableData.MainProgramData.Scene.AuditionMngTbl.oMonitorMng.oMonitor26Mng[i-1].byMoni26InsSrcOnOff = 0;
						}
					}

					Logger.GetInstance().Info("Completely clear.");
					// true is returned only after the conflicts have been cleared. A detected
					// scene change leaves bResult false.
					bResult = true;
				}
			}
		}

		return bResult;
	}

	/// <summary>
	/// 対象SRCのINSERTで使用するチャンネル数と、対象のINSERTに使用するチャンネル数が跨いで
	/// いるかまたは、対象SRCのINSERTで使用するチャンネル数内に検証対象のSRC No.があるか確認する
	/// </summary>
	/// <returns>true:使用中 false:未使用</returns>
	private static bool ChkInsSrcRange(
		Category2Tag oTargetInsSrc,
		Category2Tag oSetInsSrc,
		byte bySrcFormat, byte byFormat)
	{
		// Only type 1 insert numbers can collide. Any other type reports no overlap.
		bool bResult = false;
		if(oSetInsSrc.byType != 1){
			return bResult;
		}
		// $4-Eのケース
		if (oSetInsSrc.byDetails <= oTargetInsSrc.byDetails &&
			oTargetInsSrc.byDetails <= oSetInsSrc.byDetails+(byFormat-1)) {
			// This is true when the ranges overlap in either direction. With set 5 and format 2
			// (5-6), target 6 overlaps. With target 3 and source format 3 (3-5), set 5 overlaps.
			// With target 3 and source format 2 (3-4), set 5 does not.
			bResult = true;
			// $4-Hのケース
		} else if(oTargetInsSrc.byDetails <= oSetInsSrc.byDetails &&
			oSetInsSrc.byDetails <= oTargetInsSrc.byDetails+(bySrcFormat-1)){
			bResult = true;
		}

		return bResult;
	}

	/// <summary>
	/// The insert source and DSP of a bus (0-based index) where the fader table keeps them: the
	/// NT110 output DSP entry of a master bus (M3: SUM), the output DSP entry of an audio group.
	/// Null when the bus has no entry.
	/// </summary>
	private static Category2Tag GetBusInsSrc(BusDspID oBusType, int iIndex, out Category2Tag oDspProcNo)
	{
		// Audio groups are indexed directly with the 0-based index.
		if (oBusType == BusDspID.AUDIO_GROUP) {
			OutputDspTag tg = TableData.MainProgramData.Scene.OutDspMngTbl.oOutputDspAudioGroup[iIndex];
			oDspProcNo = tg.oDspProcNo;
			return tg.oInsExtSrcNo;
		}
		// Master buses are looked up by 1-based number. A missing entry sets the out DSP to null
		// along with the return value.
		NT110OutputDspTag tm = DataUtility.GetOutDspTag((byte)oBusType, (short)(iIndex + 1));
		oDspProcNo = (tm != null) ? tm.oDspProcNo : null;
		return (tm != null) ? tm.oInsExtSrcNo : null;
	}
	#endregion
}
}
