/*
 * Shows two single-select lists, one for fader groups and one for visual groups, each holding
 * "None" followed by 1 to the length of FaderGrpMngTbl.byCutGroup, so a row index equals its group
 * number. OnStartup fills both lists. OnProcessCommand either places the dialog or stores the
 * caller and the request and preselects both groups. OK, or a double-click on either list, returns
 * the two indices with the request's byType in a SrcNoSelectArgs to the stored caller, then
 * closes.
 */
using System;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.HostApp.Common;
using MixingConsole.SetupApp;

namespace MixingConsole.HostApp.Main
{
    /// <summary>
    /// フェーダーグループ／ビジュアルグループ選択画面 (HOSTAPP_ID.FADERVISUALGROUP)。
    /// フェーダーグループ (なし, 1..FaderGrpMngTbl のグループ数) とビジュアルグループ
    /// (なし, 1..同数) を一覧し、選んだ組を SrcNoSelectArgs で呼出し元に返す:
    /// Category3.byDetails1 = フェーダーグループ, byDetails2 = ビジュアルグループ (0 = なし)。
    /// </summary>
    public class frmFaderVisualGroupSelect : ApplicationDialog
    {
        #region private変数

        private Logger poLogger = Logger.GetInstance();

        /// <summary>応答先（SrcNoSelectArgs の CallerId）。受信前は無効値。</summary>
        private enInvokeId poCallerId = enInvokeId.Invalid;

        /// <summary>受信した要求（byType はそのまま返す）</summary>
        private Category3Tag poRequest = new Category3Tag();

        private Label lblFaderGrp;
        private Label lblVisualGrp;
        private ListBox lstFaderGrp;
        private ListBox lstVisualGrp;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmFaderVisualGroupSelect()
        {
            InitializeComponent();
            InitDialog();
        }

        #endregion

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.lblFaderGrp = new System.Windows.Forms.Label();
            this.lblVisualGrp = new System.Windows.Forms.Label();
            this.lstFaderGrp = new System.Windows.Forms.ListBox();
            this.lstVisualGrp = new System.Windows.Forms.ListBox();
            this.pnlBaseFormCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.lblFaderGrp);
            this.pnlBaseFormCenter.Controls.Add(this.lblVisualGrp);
            this.pnlBaseFormCenter.Controls.Add(this.lstFaderGrp);
            this.pnlBaseFormCenter.Controls.Add(this.lstVisualGrp);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(300, 300);
            // 
            // lblFaderGrp
            // 
            this.lblFaderGrp.AutoSize = true;
            this.lblFaderGrp.Location = new System.Drawing.Point(8, 8);
            this.lblFaderGrp.Name = "lblFaderGrp";
            this.lblFaderGrp.Text = "Fader Group";
            // 
            // lblVisualGrp
            // 
            this.lblVisualGrp.AutoSize = true;
            this.lblVisualGrp.Location = new System.Drawing.Point(156, 8);
            this.lblVisualGrp.Name = "lblVisualGrp";
            this.lblVisualGrp.Text = "Visual Group";
            // 
            // lstFaderGrp
            // 
            this.lstFaderGrp.IntegralHeight = false;
            this.lstFaderGrp.Location = new System.Drawing.Point(8, 28);
            this.lstFaderGrp.Name = "lstFaderGrp";
            this.lstFaderGrp.Size = new System.Drawing.Size(136, 264);
            this.lstFaderGrp.TabIndex = 0;
            this.lstFaderGrp.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // lstVisualGrp
            // 
            this.lstVisualGrp.IntegralHeight = false;
            this.lstVisualGrp.Location = new System.Drawing.Point(156, 28);
            this.lstVisualGrp.Name = "lstVisualGrp";
            this.lstVisualGrp.Size = new System.Drawing.Size(136, 264);
            this.lstVisualGrp.TabIndex = 1;
            this.lstVisualGrp.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // frmFaderVisualGroupSelect
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(300, 335);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmFaderVisualGroupSelect";
            this.Text = "Fader / Visual Group";
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormCenter.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region フレームワーク

        /// <summary>
        /// 起動: グループ一覧を作る（先頭は「なし」= 0）
        /// </summary>
        protected override ApplicationResult OnStartup()
        {
            try
            {
                int iGroupCount = TableData.MainProgramData.Scene.FaderGrpMngTbl.byCutGroup.Length;
                FillGroups(this.lstFaderGrp, iGroupCount);
                FillGroups(this.lstVisualGrp, iGroupCount);
            }
            catch (Exception ex)
            {
                this.poLogger.Error("Error happen @ frmFaderVisualGroupSelect.OnStartup", ex);
                return ApplicationResult.Error;
            }
            return base.OnStartup();
        }

        /// <summary>
        /// LocationArgs: 表示位置、SrcNoSelectArgs: 応答先と現在のグループ（選択しておく）
        /// </summary>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            LocationArgs oLocation = args as LocationArgs;
            if (oLocation != null)
            {
                GetHostDialogLocation(oLocation.LocationX, oLocation.LocationY);
                return ApplicationResult.Success;
            }

            SrcNoSelectArgs oArgs = args as SrcNoSelectArgs;
            if (oArgs == null || oArgs.Category3 == null)
            {
                this.poLogger.Error("Invalid Argument @ frmFaderVisualGroupSelect.OnProcessCommand : " + args);
                return ApplicationResult.Error;
            }
            this.poCallerId = oArgs.CallerId;
            // The request is kept only so its byType can be echoed in the reply.
            this.poRequest = oArgs.Category3;
            SelectGroup(this.lstFaderGrp, oArgs.Category3.byDetails1);
            SelectGroup(this.lstVisualGrp, oArgs.Category3.byDetails2);
            return ApplicationResult.Success;
        }

        #endregion

        #region グループ一覧

        private static void FillGroups(ListBox oList, int iGroupCount)
        {
            oList.BeginUpdate();
            oList.Items.Clear();
            // "None" sits at index 0, which makes each row's index its group number; group 3 is
            // the row "3" at index 3.
            oList.Items.Add("None");
            for (int iGroup = 1; iGroup <= iGroupCount; iGroup++)
            {
                oList.Items.Add(iGroup.ToString());
            }
            oList.EndUpdate();
            // Each list starts on "None" until a request selects otherwise.
            oList.SelectedIndex = 0;
        }

        /// <summary>
        /// グループ番号の行を選択する（範囲外は「なし」）
        /// </summary>
        private static void SelectGroup(ListBox oList, byte byGroup)
        {
            // With 8 groups a list has 9 rows; group 9 or higher falls back to index 0, "None".
            oList.SelectedIndex = (byGroup < oList.Items.Count) ? byGroup : 0;
        }

        #endregion

        #region イベント

        /// <summary>
        /// 選んだフェーダーグループとビジュアルグループを呼出し元へ返して閉じる
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SrcNoSelectArgs oReply = new SrcNoSelectArgs();
            // The reply names this dialog's InvokeId as its CallerId.
            oReply.CallerId = this.InvokeId;
            oReply.Category3 = new Category3Tag();
            oReply.Category3.byType = this.poRequest.byType;
            // Math.Max turns an index of -1 (nothing selected) into 0, "None".
            oReply.Category3.byDetails1 = (byte)Math.Max(0, this.lstFaderGrp.SelectedIndex);
            oReply.Category3.byDetails2 = (byte)Math.Max(0, this.lstVisualGrp.SelectedIndex);

            this.poLogger.Info(string.Format("frmFaderVisualGroupSelect : Fader Group {0}, Visual Group {1}", oReply.Category3.byDetails1, oReply.Category3.byDetails2));
            // The command is sent before the caller is activated and this dialog closed.
            this.Console.SendApplicationCommand(this.poCallerId, oReply);
            this.Console.SendApplicationActivate(this.poCallerId);
            this.Close();
        }

        #endregion
    }
}
