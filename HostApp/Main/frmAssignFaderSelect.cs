/*
 * Builds a multi-select list of fader sources: input ports from SystemConst.InputSource, the
 * MASTER1, MASTER2 and SUM bus entries, and one row per fader group, each row pairing a display
 * name with a Category3Tag. OnStartup fills the list once. OnProcessCommand then either places the
 * dialog or stores the caller id and preselects the fader's current source. OK or a double-click
 * sends the selected rows, in list order, as MultiSrcNoSelectArgs to the stored caller, activates
 * it and closes. A SrcNoSelectArgs must arrive before OK, or the reply goes to enInvokeId.Invalid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.HostApp.Common;
using MixingConsole.SetupApp;

namespace MixingConsole.HostApp.Main
{
    /// <summary>
    /// フェーダーソース選択画面 (HOSTAPP_ID.ASSIGNFADERSELECT)。
    /// 入力ソース (SystemConst.InputSource)、出力バス (C-2 出力DSP管理の MASTER1/MASTER2/SUM) と
    /// フェーダーグループ (FaderGrpMngTbl) を一覧し、選んだソース（複数可、選んだ順に右隣の
    /// フェーダーへ）を MultiSrcNoSelectArgs で呼出し元に返す。
    /// Category3Tag: byType = FADER_TYPE (INPUT / BUS / GROUP);
    /// INPUT は byDetails1/2 = 入力ソース番号 (I/O ユニット, ポート)、BUS は byDetails1 = BusDspID,
    /// byDetails2 = エントリー番号、GROUP は byDetails1 = byDetails2 = グループ番号
    /// （フェーダーテーブルは byDetails2、レイアウトは byDetails1 を読む）。
    /// </summary>
    public class frmAssignFaderSelect : ApplicationDialog
    {
        #region 内部クラス

        /// <summary>
        /// 一覧の一行: 表示名と返すソース番号
        /// </summary>
        private class SourceItem
        {
            public string Name;
            public Category3Tag Source;

            /// <summary>
            /// ListBox shows non-string items through ToString, so each row displays Name while
            /// Source rides along for the reply.
            /// </summary>
            public override string ToString()
            {
                return this.Name;
            }
        }

        #endregion

        #region private変数

        private Logger poLogger = Logger.GetInstance();

        /// <summary>応答先（SrcNoSelectArgs の CallerId）。受信前は無効値。</summary>
        private enInvokeId poCallerId = enInvokeId.Invalid;

        /// <summary>
        /// MultiExtended lets Shift and Ctrl pick several sources for consecutive faders.
        /// </summary>
        private ListBox lstSource;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmAssignFaderSelect()
        {
            InitializeComponent();
            InitDialog();
        }

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.lstSource = new System.Windows.Forms.ListBox();
            this.pnlBaseFormCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.lstSource);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(320, 400);
            // 
            // lstSource
            // 
            this.lstSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSource.IntegralHeight = false;
            this.lstSource.Name = "lstSource";
            this.lstSource.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSource.TabIndex = 0;
            this.lstSource.DoubleClick += new System.EventHandler(this.lstSource_DoubleClick);
            // 
            // frmAssignFaderSelect
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(320, 435);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAssignFaderSelect";
            this.Text = "Source Select";
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region フレームワーク

        /// <summary>
        /// 起動: ソース一覧を作る
        /// </summary>
        protected override ApplicationResult OnStartup()
        {
            // A failure while reading the scene tables is logged and reported as Error, and
            // base.OnStartup is not reached.
            try
            {
                LoadSources();
            }
            catch (Exception ex)
            {
                this.poLogger.Error("Error happen @ frmAssignFaderSelect.OnStartup", ex);
                return ApplicationResult.Error;
            }
            return base.OnStartup();
        }

        /// <summary>
        /// LocationArgs: 表示位置、SrcNoSelectArgs: 応答先と現在のソース（選択しておく）
        /// </summary>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            // Location requests only move the dialog; they leave the caller and the selection
            // untouched.
            LocationArgs oLocation = args as LocationArgs;
            if (oLocation != null)
            {
                GetHostDialogLocation(oLocation.LocationX, oLocation.LocationY);
                return ApplicationResult.Success;
            }

            // A SrcNoSelectArgs with a null Category3 still passes this check; SelectCurrent then
            // leaves nothing selected.
            SrcNoSelectArgs oArgs = args as SrcNoSelectArgs;
            if (oArgs == null)
            {
                this.poLogger.Error("Invalid Argument @ frmAssignFaderSelect.OnProcessCommand : " + args);
                return ApplicationResult.Error;
            }
            this.poCallerId = oArgs.CallerId;
            SelectCurrent(oArgs.Category3);
            return ApplicationResult.Success;
        }

        #endregion

        #region ソース一覧

        /// <summary>
        /// 入力ソース・出力バス・フェーダーグループを一覧に入れる
        /// </summary>
        private void LoadSources()
        {
            // Rows go in as inputs, then buses, then groups, and the reply follows this order.
            List<SourceItem> aoItems = new List<SourceItem>();

            // 入力ソース [I/O ユニット, ポート]
            InputSourceTag[,] aoInput = SystemConst.InputSource;
            // Dimension 0 is the I/O unit and dimension 1 the port; both become 1-based details.
            for (int iType = 0; iType < aoInput.GetLength(0); iType++)
            {
                for (int iNo = 0; iNo < aoInput.GetLength(1); iNo++)
                {
                    // Null and IO_BLANK ports get no row.
                    if (aoInput[iType, iNo] == null || aoInput[iType, iNo].ResourceID == RESOURCE_ID.IO_BLANK)
                    {
                        continue;
                    }
                    string strName = aoInput[iType, iNo].SystemName1;
                    // The user program name is read from oInputMatrixUser at the same [iType, iNo]
                    // as the port.
                    string strProgramName = TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oInputMatrixUser[iType, iNo].GetProgramName();
                    if (!string.IsNullOrEmpty(strProgramName))
                    {
                        strName += "  " + strProgramName;
                    }
                    // For example, unit index 0, port index 3 yields INPUT with byDetails1 = 1,
                    // byDetails2 = 4.
                    aoItems.Add(MakeItem(strName, FADER_TYPE.INPUT, (byte)(iType + 1), (byte)(iNo + 1)));
                }
            }

            // 出力バス
            NT110OutputDspMngTbl oOutDsp = TableData.MainProgramData.Scene.C2_OutputDspMngTable;
            AddBuses(aoItems, BusDspID.MIX1, "M1-", oOutDsp.oOutputDspMaster1);
            AddBuses(aoItems, BusDspID.MIX2, "M2-", oOutDsp.oOutputDspMaster2);
            AddBuses(aoItems, BusDspID.SUM, "SUM ", oOutDsp.oOutputDspSum);

            // フェーダーグループ
            int iGroupCount = TableData.MainProgramData.Scene.FaderGrpMngTbl.byCutGroup.Length;
            for (int iGroup = 1; iGroup <= iGroupCount; iGroup++)
            {
                aoItems.Add(MakeItem("GROUP " + iGroup, FADER_TYPE.GROUP, (byte)iGroup, (byte)iGroup));
            }

            // Updates are suspended while the list is refilled, and Clear keeps a second call from
            // duplicating rows.
            this.lstSource.BeginUpdate();
            this.lstSource.Items.Clear();
            this.lstSource.Items.AddRange(aoItems.ToArray());
            this.lstSource.EndUpdate();
        }

        /// <summary>
        /// 出力バスを一覧に入れる（名前があれば添える）
        /// </summary>
        private void AddBuses(List<SourceItem> aoItems, BusDspID eBus, string strPrefix, NT110OutputDspTag[] aoBus)
        {
            // iEntry is 1-based for the label and byDetails2, so aoBus is read at iEntry - 1; the
            // third MIX2 entry becomes "M2-3" with byDetails1 = MIX2, byDetails2 = 3.
            for (int iEntry = 1; iEntry <= aoBus.Length; iEntry++)
            {
                string strName = strPrefix + iEntry;
                string strBusName = aoBus[iEntry - 1].GetBusName();
                if (!string.IsNullOrEmpty(strBusName))
                {
                    strName += "  " + strBusName;
                }
                aoItems.Add(MakeItem(strName, FADER_TYPE.BUS, (byte)eBus, (byte)iEntry));
            }
        }

        private static SourceItem MakeItem(string strName, FADER_TYPE eType, byte byDetails1, byte byDetails2)
        {
            SourceItem oItem = new SourceItem();
            oItem.Name = strName;
            // Each row gets its own Category3Tag, so the reply arrays never share one tag between
            // rows.
            oItem.Source = new Category3Tag();
            oItem.Source.byType = (byte)eType;
            oItem.Source.byDetails1 = byDetails1;
            oItem.Source.byDetails2 = byDetails2;
            return oItem;
        }

        /// <summary>
        /// フェーダーの現在のソースを選択する（無ければ選択なし）
        /// </summary>
        private void SelectCurrent(Category3Tag oCurrent)
        {
            // The earlier selection is cleared first; in multi-select it would otherwise stay
            // alongside the new one.
            this.lstSource.ClearSelected();
            // A byType of 0 means the fader has no source, so the list stays unselected.
            if (oCurrent == null || oCurrent.byType == 0)
            {
                return;
            }
            for (int i = 0; i < this.lstSource.Items.Count; i++)
            {
                Category3Tag oSource = ((SourceItem)this.lstSource.Items[i]).Source;
                // A GROUP row matches when either detail agrees, because the table reads
                // byDetails2 and the layout reads byDetails1; GROUP (0, 3) therefore selects
                // "GROUP 3". INPUT and BUS rows need both details to agree.
                bool bMatch = oSource.byType == oCurrent.byType
                    && (oSource.byType == (byte)FADER_TYPE.GROUP
                        ? oSource.byDetails1 == oCurrent.byDetails1 || oSource.byDetails2 == oCurrent.byDetails2
                        : oSource.byDetails1 == oCurrent.byDetails1 && oSource.byDetails2 == oCurrent.byDetails2);
                if (bMatch)
                {
                    // Only the first match is selected, and TopIndex scrolls it into view.
                    this.lstSource.SetSelected(i, true);
                    this.lstSource.TopIndex = i;
                    break;
                }
            }
        }

        #endregion

        #region イベント

        private void lstSource_DoubleClick(object sender, EventArgs e)
        {
            btnOK_Click(sender, e);
        }

        /// <summary>
        /// 選んだソースを一覧の順に呼出し元へ返して閉じる。未選択なら何もしない。
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With nothing selected the dialog stays open and sends nothing.
            if (this.lstSource.SelectedItems.Count == 0)
            {
                return;
            }
            List<string> astrNames = new List<string>();
            List<Category3Tag> aoSources = new List<Category3Tag>();
            foreach (int iIndex in this.lstSource.SelectedIndices)
            {
                SourceItem oItem = (SourceItem)this.lstSource.Items[iIndex];
                astrNames.Add(oItem.Name);
                aoSources.Add(oItem.Source);
            }

            // Names and Category3All are parallel arrays, with one index per selected row.
            MultiSrcNoSelectArgs oReply = new MultiSrcNoSelectArgs();
            oReply.Names = astrNames.ToArray();
            oReply.Category3All = aoSources.ToArray();

            this.poLogger.Info("frmAssignFaderSelect : " + string.Join(", ", oReply.Names));
            // The command is sent before the caller is activated and this dialog closed.
            this.Console.SendApplicationCommand(this.poCallerId, oReply);
            this.Console.SendApplicationActivate(this.poCallerId);
            this.Close();
        }

        #endregion
    }
}
