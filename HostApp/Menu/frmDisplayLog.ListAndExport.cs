/*
 * Drives the alarm-log window. InitControl names the router radio buttons and builds the list
 * columns for the current logType, and the radio buttons choose which router's log is shown or
 * cleared. Log Clear asks for confirmation and runs the clear for the chosen router inside a
 * progress dialog. It empties the list only when that dialog returns OK. Export writes either the
 * rows already held in pstrLogData or a fresh GetLogData result to a file the user picks, one
 * comma-separated line per row in Shift_JIS. Column widths are locked, and a change of router
 * reloads the alarm data.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MixingConsole.FrameWork;
using MixingConsole.Common;
using MixingConsole.Communicate;

//************************************************************************
// <semantics>
//   ログ情報 表示フォーム【メニューバー】
// </semantics>
//************************************************************************

namespace MixingConsole.HostApp.Menu
{
    /// <summary>
    /// ログ情報 表示 フォームクラス
    /// </summary>
    public partial class frmDisplayLog : ApplicationForm
    {
        #region Constant

        /// <summary>
        /// ログリストのHeaderIndex（アラームログ）
        /// </summary> 
        private enum HEADER_INDEX_ALARM
        {
            /// <summary>
            /// 種別（ErrorIcon,WarningIcon,InformationIcon）
            /// </summary> 
            Type = 0,
            /// <summary>
            /// 日付
            /// </summary> 
            Date,
            /// <summary>
            /// 時刻
            /// </summary> 
            Time,
            /// <summary>
            /// On/Off
            /// </summary> 
            OnOff,
            /// <summary>
            /// 場所
            /// </summary> 
            Source,
            /// <summary>
            /// イベント
            /// </summary> 
            Event
        };

        /// <summary>
        /// リストに使用するImageインデックス【アラーム用】
        /// 数値をImageListに追加した順番のインデックスに置き換える事
        /// </summary>
        private enum IMAGE_ICON
        {
            /// <summary>種別：Error</summary> 
            ErrorIcon = 0,
            /// <summary>種別：Warning</summary> 
            WarningIcon,
            /// <summary>種別:Information</summary>
            InformationIcon
        }

        /// <summary>Log情報の取得種別</summary>
        private enum SETTING_LogType :byte
        {
            /// <summary>なし</summary>
            NoDsp = 0,
            /// <summary>イベント情報</summary>
            Event = 0x01,
            /// <summary>アラーム情報</summary>
            Alrm = 0x02,
        };
        #endregion

        #region Type

        /// <summary>
        /// アラームNo変換用の構造体
        /// </summary>
        private class ALARM_CODE
        {
            public UInt16 usAlarmCode    { get; set; }//アラームコード 
            public bool bAlarmFlg     { get; set; }//アラーム表示フラグ[TRUE=アラーム表示、FALSE=アラーム非表示]
            public string sAlarmName    { get; set; }
        }

        /// <summary>
        /// モジュールNo変換用の構造体
        /// </summary>
        private class MODULE_NO
        {
            public UInt32 uiModuleNo    { get; set; }//モジュールNo
            public string sModuleName   { get; set; }
        }
        #endregion

        #region Method

        /// <summary>
        /// 初期化
        /// </summary>
        private void InitControl()
        {
            //Activeルータは「Primary」、Standbyルータは「Secondary」
            string strRoutName = "{0} Router";
            // Router names change to Primary or Secondary only while online; offline, the designer
            // text stays. Formatting "{0} Router" with "Primary" gives "Primary Router".
            rbtActiveRouter.Text = (AppStatus.Connection == enConnection.ONLINE) ? string.Format(strRoutName, "Primary") : rbtActiveRouter.Text;
            rbtStandbyRouter.Text = (AppStatus.Connection == enConnection.ONLINE) ? string.Format(strRoutName, "Secondary") : rbtStandbyRouter.Text;

            //ListViewの初期化
            InitlsvDspLog();
        }

        /// <summary>
        /// ListViewの初期化
        /// </summary>
        private void InitlsvDspLog()
        {
            // Listの初期値指定
            this.lsvDspLog.Items.Clear();     // コンポーネントの内容をクリア
            // Clearing items and columns first lets this method run again without duplicating
            // headers.
            this.lsvDspLog.Columns.Clear();   // コンポーネントの内容をクリア

            // All six headers are built first, and only the alarm case adds them to the list.
            System.Windows.Forms.ColumnHeader clmDate = new System.Windows.Forms.ColumnHeader();
            clmDate.Text = "Date";
            clmDate.Width = 80;

            System.Windows.Forms.ColumnHeader clmTime = new System.Windows.Forms.ColumnHeader();
            clmTime.Text = "Time";
            clmTime.Width = 70;

            System.Windows.Forms.ColumnHeader clmEvent = new System.Windows.Forms.ColumnHeader();
            clmEvent.Text = "Event";
            clmEvent.Width = 180;

            System.Windows.Forms.ColumnHeader clmType = new System.Windows.Forms.ColumnHeader();
            clmType.Text = "Type";
            clmType.Width = 50;

            System.Windows.Forms.ColumnHeader clmOnOff = new System.Windows.Forms.ColumnHeader();
            clmOnOff.Text = "On/Off";
            clmOnOff.Width = 55;

            System.Windows.Forms.ColumnHeader clmSource = new System.Windows.Forms.ColumnHeader();
            clmSource.Text = "Source";
            clmSource.Width = 100;

            switch (logType)
            {
                case (byte)SETTING_LogType.Event:
                    break;

                case (byte)SETTING_LogType.Alrm:
                    // Column positions follow HEADER_INDEX_ALARM: index 0 is the type icon column
                    // and index 5 is the event text.
                    this.lsvDspLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { 
                        clmType, clmDate, clmTime, clmOnOff, clmSource, clmEvent });
                    // Centers the text of every header currently in the list.
                    foreach (ColumnHeader header in this.lsvDspLog.Columns)
                    {
                        header.TextAlign = HorizontalAlignment.Center;
                    }
                    this.Text = "Alarm Log";
                    break;

                // A logType other than Event or Alrm only logs an error and leaves the list
                // without columns.
                default:
                    Logger.GetInstance().Error("エラー！ここにくるのはありえない！");
                    break;
            }
        }


        /// <summary>
        /// Log Clearボタンクリック時
        /// </summary>
        private void btnLogClear_Click(object sender, EventArgs e)
        {
            //ログ情報の除去確認ダイアログを表示する。
            DialogResult result = McMessageBox.Show(
                MixingConsole.Common.Properties.Resources.MSG_CONFIRM_LOG_CLEAR,
                this.Text,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
            
            // Cancel leaves both the router log and the list untouched.
            if (result == DialogResult.OK)
            {
                Logger.GetInstance().Ope("User Operation : Alm log Clear");
                

                DialogResult res;
                using (dlgProgress pDlg = new dlgProgress())
                {
                    if (rbtActiveRouter.Checked)
                    {
                        ComStatusManager.GetInstance().SelfTrigger = true;

                        pDlg.SetThreadDelegate(ComFacade.GetInstance().ClearAlarmLogPrimary);
                    }
                    else if (rbtStandbyRouter.Checked)
                    {
                        pDlg.SetThreadDelegate(ComFacade.GetInstance().ClearAlarmLogSecondary);
                    }
                    pDlg.ShowThreadStopBtn = false;

                    ComStatusManager.GetInstance().SelfTrigger = true;
                    // The using block disposes the progress dialog once ShowDlg has returned its
                    // result.
                    res = pDlg.ShowDlg();
                }
                Logger.GetInstance().Info("return dlgProgress.ShowDlg : " + res);

                // Only an OK result empties the list and disables Clear and Export, since nothing
                // is left to clear or export. Any other result leaves the list and buttons as they
                // were.
                if (res == DialogResult.OK)
                {
                    lsvDspLog.Items.Clear();
                    btnLogClear.Enabled = false;
                    btnExport.Enabled = false;
                }
            }
        }


        /// <summary>
        /// Exportボタンクリック時
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Passing false exports the rows already held in pstrLogData instead of fetching the
            // log again.
            FileDialogOpen(false);
        }




        /// <summary>
        /// 保存した「ファイル名」ダイアログの表示。
        /// </summary>
        public void FileDialogOpen( bool bNeedGetLog )
        {
            try
            {
                SaveFileDialog oDlg = new SaveFileDialog();
                string strLogName = "";

                // The dialog opens in the folder of the last export, which is updated whenever the
                // user confirms a file name.
                oDlg.InitialDirectory = UserConfig.Settings.LastSaveAlarmLogFileFullPath;
                // The format string puts Const.EXT_ALARMLOG into both the label and the pattern,
                // so only files with that extension are listed.
                oDlg.Filter = string.Format("Alarm Log File(*{0})|*{0}", Const.EXT_ALARMLOG);
                oDlg.Title = "Alarm Log - Export - ";
                oDlg.RestoreDirectory = true;

                //ボタン操作において
                //「OK」のときは該当データを取得しにLogManagerへ問い合わせを行う
                //「Close」のときはListview上にあるものをエクスポートする
                String[,] strLogData = null;
                // Passing true fetches the log through GetLogData and adds the maintenance-export
                // prefix to the operation log entry.
                if (bNeedGetLog)
                {
                    strLogName = "Export Maintenance Data > ";
                    strLogData = GetLogData();
                }
                else
                {
                    strLogData = pstrLogData;
                }

                //取得したLogがNULLだったらエクスポートしない
                if (strLogData == null || strLogData.GetLength(0) <= 0 )
                {
                    // A null or zero-row array returns before the save dialog appears, so no file
                    // is written and no message is shown.
                    return;
                }

                //「ファイル保存」ダイアログの「OK」ボタンがクリックされた場合
                if (oDlg.ShowDialog() == DialogResult.OK)
                {
                    // The folder is stored before writing, so it is remembered even if the write
                    // then fails.
                    Logger.GetInstance().Ope("User Operation : " + strLogName + "Alarm log [File:" + oDlg.FileName + "]");
                    
                    //最後に保存したフォルダにパスを修正
                    UserConfig.Settings.LastSaveAlarmLogFileFullPath = Path.GetDirectoryName(oDlg.FileName);

                    //ユーザーが選択したファイルパスに保存
                    if (!ExportAlarmData(strLogData, oDlg.FileName))
                    {
                        // ExportAlarmData returns false on any exception, which leads to this
                        // error box.
                        McMessageBox.Error(MixingConsole.Common.Properties.Resources.MSG_ERR_OUTPUT_ALARMLOG, "Error");
                    }
                    else
                    {
                        poLogger.Info("Output CSV file!!!");
                    }
                }

                oDlg.Dispose();
            }
            catch (Exception ex)
            {
                // Errors anywhere above are only logged; the user sees no message for them.
                poLogger.Error(ex);
            }
        }


        /// <summary>
        /// アラームログをテキスト形式でファイルへ出力する
        /// </summary>
        /// <param name="sLogData">保持しているログ情報</param>
        /// <param name="sOutPath">ファイルパス</param>
        /// <returns>true：成功／false：失敗</returns>
        private bool ExportAlarmData(string[,] sLogData, string sOutPath)
        {
            try
            {
                // Passing false for append overwrites an existing file, and the text is encoded as
                // Shift_JIS.
                using (StreamWriter stream = new StreamWriter(sOutPath, false, Encoding.GetEncoding("Shift_JIS")))
                {
                    for (int iLoop = 0; iLoop < sLogData.GetLength(0); iLoop++)
                    {
                        string stmpLitFormat = string.Empty;
                        for (int iLoop2 = 0; iLoop2 < sLogData.GetLength(1); iLoop2++)
                        {
                            // Each cell is written as a space, the value and a comma. Example: the
                            // row A, B, C becomes " A, B, C," and the line below drops the
                            // trailing comma to give " A, B, C".
                            stmpLitFormat += string.Format(" {0},", sLogData[iLoop, iLoop2]);
                        }
                        //最後の１文字を削除
                        stmpLitFormat = stmpLitFormat.Remove(stmpLitFormat.Length - 1, 1);

                        stream.WriteLine(stmpLitFormat);
                    }
                }
            }
            catch (Exception ex)
            {
                poLogger.Error(ex);
                // Any exception while opening or writing is logged and reported to the caller as
                // false.
                return false;
            }

            return true;
        }



        /// <summary>
        /// 列幅変更時
        /// （リストビューの列幅の変更を禁止する）
        /// </summary>
        private void lsvDspLog_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            try
            {
                // Cancelling the change and setting NewWidth to the current width keeps every
                // column at the width set in InitlsvDspLog.
                e.Cancel = true;
                e.NewWidth = lsvDspLog.Columns[e.ColumnIndex].Width;
            }
            catch (Exception ex)
            {
                // A failure only shows an error box, and the form stays open.
                McMessageBox.Error("Failed to lock ListView width.", "Error", ex);
            }
        }

        /// <summary>
        /// アクティブルータ選択時
        /// </summary>
        private void rbtActiveRouter_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires when this button becomes checked and when it becomes unchecked.
            // Choosing the standby router therefore also reloads the data through this handler.
            try
            {
                switch (logType)
                {
                    case (byte)SETTING_LogType.Event:
                        break;

                    case (byte)SETTING_LogType.Alrm:
                        LoadData_Alrm();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Load errors are only logged.
                poLogger.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// Checked raises CheckedChanged only when its value actually changes, so selecting the
        /// router that is already checked does not reload the log.
        /// </summary>
        public void SelectRouter(bool bSelectActive)
        {
            if (bSelectActive)
            {
                rbtActiveRouter.Checked = true;
            }
            else
            {
                rbtStandbyRouter.Checked = true;
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the image list created in InitializeComponent, so disposing it
            // releases the icons together with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lsvDspLog = new System.Windows.Forms.ListView();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnLogClear = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.rbtActiveRouter = new System.Windows.Forms.RadioButton();
            this.rbtStandbyRouter = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Controls.Add(this.btnExport);
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 389);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(893, 35);
            this.pnlBaseFormBottom.TabIndex = 1;
            this.pnlBaseFormBottom.Controls.SetChildIndex(this.btnExport, 0);
            this.pnlBaseFormBottom.Controls.SetChildIndex(this.pnlBaseFormBottomRight, 0);
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.lsvDspLog);
            this.pnlBaseFormCenter.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlBaseFormCenter.Location = new System.Drawing.Point(0, 25);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(893, 364);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Controls.Add(this.btnLogClear);
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(716, 0);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnLogClear, 0);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnClose, 0);
            // 
            // btnClose
            // 
            this.btnClose.TabIndex = 1;
            this.btnClose.Visible = true;
            // 
            // lsvDspLog
            // 
            this.lsvDspLog.FullRowSelect = true;
            this.lsvDspLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lsvDspLog.Location = new System.Drawing.Point(12, 14);
            this.lsvDspLog.MultiSelect = false;
            this.lsvDspLog.Name = "lsvDspLog";
            this.lsvDspLog.Size = new System.Drawing.Size(869, 334);
            this.lsvDspLog.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lsvDspLog.TabIndex = 0;
            this.lsvDspLog.UseCompatibleStateImageBehavior = false;
            this.lsvDspLog.View = System.Windows.Forms.View.Details;
            this.lsvDspLog.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lsvDspLog_ColumnWidthChanging);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(624, 0);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 0;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnLogClear
            // 
            this.btnLogClear.Location = new System.Drawing.Point(0, 0);
            this.btnLogClear.Name = "btnLogClear";
            this.btnLogClear.Size = new System.Drawing.Size(75, 23);
            this.btnLogClear.TabIndex = 0;
            this.btnLogClear.Text = "Log Clear";
            this.btnLogClear.UseVisualStyleBackColor = true;
            this.btnLogClear.Click += new System.EventHandler(this.btnLogClear_Click);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // rbtActiveRouter
            // 
            this.rbtActiveRouter.AutoSize = true;
            this.rbtActiveRouter.Checked = true;
            this.rbtActiveRouter.Location = new System.Drawing.Point(12, 3);
            this.rbtActiveRouter.Name = "rbtActiveRouter";
            this.rbtActiveRouter.Size = new System.Drawing.Size(94, 16);
            this.rbtActiveRouter.TabIndex = 1;
            this.rbtActiveRouter.TabStop = true;
            this.rbtActiveRouter.Text = "Active Router";
            this.rbtActiveRouter.UseVisualStyleBackColor = true;
            this.rbtActiveRouter.CheckedChanged += new System.EventHandler(this.rbtActiveRouter_CheckedChanged);
            // 
            // rbtStandbyRouter
            // 
            this.rbtStandbyRouter.AutoSize = true;
            this.rbtStandbyRouter.Location = new System.Drawing.Point(139, 3);
            this.rbtStandbyRouter.Name = "rbtStandbyRouter";
            this.rbtStandbyRouter.Size = new System.Drawing.Size(102, 16);
            this.rbtStandbyRouter.TabIndex = 2;
            this.rbtStandbyRouter.Text = "Standby Router";
            this.rbtStandbyRouter.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbtStandbyRouter);
            this.panel1.Controls.Add(this.rbtActiveRouter);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(893, 25);
            this.panel1.TabIndex = 2;
            // 
            // frmDisplayLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(893, 424);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmDisplayLog";
            this.ShowInTaskbar = false;
            this.ShowOkCancel = false;
            this.Text = "";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.pnlBaseFormBottom, 0);
            this.Controls.SetChildIndex(this.pnlBaseFormCenter, 0);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
