/*
 * Shows a router's alarm log in a list view, read from either the active or the standby router.
 * The log kind comes from an invoke id, given either to the constructor or in a command from
 * another form, and both paths then call LoadData. For the alarm kind, GetLogData runs the fetch
 * behind a progress dialog and turns the returned records into a string table with one row per
 * record. LoadData_Alrm then builds one list item per row, with an icon chosen from the row's
 * first column. The operation log kind loads nothing into the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.Communicate;
using MixingConsole.SetupApp;
using McMessageBox = MixingConsole.Common.McMessageBox;
using Logger = MixingConsole.Common.Logger;

namespace MixingConsole.HostApp.Menu
{
    public partial class frmDisplayLog : ApplicationForm
    {
        /// <summary>
        /// Compared with column 0 of each log row to choose the row's icon.
        /// </summary>
        private const string pTypeAlarm = "Alarm";
        private const string pTypeWarning = "Warning";
        private const string pTypeInformation = "Information";
        /// <summary>
        /// 2 selects the alarm log and 1 the operation log; it stays 0 after the parameterless
        /// constructor, which sends LoadData to its default branch.
        /// </summary>
        private byte logType;
        /// <summary>
        /// Table from the last fetch: column 0 holds the entry type and columns 1 to 5 are the
        /// displayed values.
        /// </summary>
        private string[,] pstrLogData;
        private System.ComponentModel.IContainer components;
        private ListView lsvDspLog;
        private Button btnLogClear;
        private Button btnExport;
        private ImageList imageList;
        private RadioButton rbtStandbyRouter;
        private RadioButton rbtActiveRouter;
        private Panel panel1;
        private Logger poLogger = Logger.GetInstance();

        public frmDisplayLog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any other invoke id leaves logType at 0. The Load handler is attached only in this
        /// constructor, so the parameterless one never loads data on show.
        /// </summary>
        public frmDisplayLog(enInvokeId aoInvokeId)
        {
            InitializeComponent();

            switch (aoInvokeId)
            {
                case enInvokeId.COMMUNICATE_LAUNCH_MONITORLOG:
                    logType = 2;
                    break;
                case enInvokeId.COMMUNICATE_LAUNCH_OPERATIONLOG:
                    logType = 1;
                    break;
            }

            Load += (frmDisplayLog_Load);
        }

        private void frmDisplayLog_Load(object sender, EventArgs e)
        {
            // InitControl runs before LoadData so the list exists before it is filled; failures
            // are only logged, not shown to the user.
            try
            {
                InitControl();

                LoadData();
            }
            catch (Exception ex)
            {
                poLogger.Error(ex);
            }
        }

        /// <summary>
        /// Process command call from other form
        /// </summary>
        /// <param name="args"></param>
        /// <returns>result of process</returns>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try
            {
                var param = args as ResourceIdArgs;

                if (param == null)
                {
                    Logger.GetInstance().Error("Invalid Argument @ frmSettingSource.OnProcessCommand : " + args);

                    return ApplicationResult.PROCESS_FAILED;
                }

                // An unrecognised CallerId keeps the previous logType, and the list is then reset
                // and reloaded with that kind.
                switch (param.CallerId)
                {
                    case enInvokeId.COMMUNICATE_LAUNCH_MONITORLOG:
                        logType = 2;
                        break;
                    case enInvokeId.COMMUNICATE_LAUNCH_OPERATIONLOG:
                        logType = 1;
                        break;
                }

                InitlsvDspLog();
                LoadData();
            }
            catch (Exception ex)
            {
                poLogger.Error(ex);
                return ApplicationResult.PROCESS_FAILED;
            }

            return ApplicationResult.SUCCEED;
        }

        private bool LoadData()
        {
            // LoadData_Alrm uses image indices 0, 1 and 2, which point at the first three images
            // added here: error, warning and information.
            imageList.Images.Add(SystemIcons.Error);
            imageList.Images.Add(SystemIcons.Warning);
            imageList.Images.Add(SystemIcons.Information);
            lsvDspLog.SmallImageList = imageList;

            switch (logType)
            {
                case 2:    // アラームログ取得
                    LoadData_Alrm();
                    break;

                case 1:    // operationログ
                    break;

                default:
                    Logger.GetInstance().Error(@"バグです！【MixingConsole.HostApp.MenufrmDisplayLog】");
                    break;
            }//switch

            // Always returns true; failures show up only as log entries or exceptions.
            return true;
        }

        private void LoadData_Alrm()
        {
            pstrLogData = GetLogData();
            // GetLogData returns a 0 by 0 table on failure, so rowCount is 0 and both buttons are
            // disabled.
            int rowCount = pstrLogData.GetLength(0);
            if (0 < rowCount)
            {
                btnExport.Enabled = true;
                btnLogClear.Enabled = true;
            }
            else
            {
                btnExport.Enabled = false;
                btnLogClear.Enabled = false;
            }

            ListViewItem wListViewItem;
            var items = new List<ListViewItem>();

            for (int rowIdx = 0; rowIdx < rowCount; rowIdx++)
            {
                //リストビューの表示を変更
                wListViewItem = new ListViewItem(string.Empty);

                wListViewItem.SubItems.Add(pstrLogData[rowIdx, 1]);
                wListViewItem.SubItems.Add(pstrLogData[rowIdx, 2]);
                wListViewItem.SubItems.Add(pstrLogData[rowIdx, 3]);
                wListViewItem.SubItems.Add(pstrLogData[rowIdx, 4]);
                wListViewItem.SubItems.Add(pstrLogData[rowIdx, 5]);

                // A type matching none of the three constants leaves ImageIndex unset, so that row
                // has no icon.
                if (pstrLogData[rowIdx, 0] == pTypeAlarm)
                {
                    wListViewItem.ImageIndex = 0;
                }
                else if (pstrLogData[rowIdx, 0] == pTypeWarning)
                {
                    wListViewItem.ImageIndex = 1;
                }
                else if (pstrLogData[rowIdx, 0] == pTypeInformation)
                {
                    wListViewItem.ImageIndex = 2;
                }

                items.Add(wListViewItem);
            }

            // Items are built first and added in one AddRange inside BeginUpdate and EndUpdate, so
            // the list redraws once. Clear also runs on an empty result, which removes the
            // previous rows.
            lsvDspLog.BeginUpdate();
            lsvDspLog.Items.Clear();
            
            if ( 0 < items.Count)
            {
                lsvDspLog.Items.AddRange(items.ToArray());
                // Column 5 is the last subitem, taken from data column 5.
                lsvDspLog.AutoResizeColumn(5, ColumnHeaderAutoResizeStyle.ColumnContent);
            }
            
            lsvDspLog.EndUpdate();
            
        }

        /// <summary>
        /// アラームログ取得
        /// </summary>
        /// <returns>アラームログ</returns>
        private string[,] GetLogData()
        {
            // Returned as it is if the dialog does not end with OK or no records come back.
            string[,] strRet = new string[0, 0];

            try
            {
                using (var dlg = new dlgProgress())
                {
                    // Which fetch runs depends on this radio button, and the result below is read
                    // from RetLogDataAct or RetLogDataStb using the same check, so the two must
                    // stay in step.
                    if (rbtActiveRouter.Checked)
                    {
                        dlg.SetThreadDelegate(ComFacade.GetInstance().GetAlarmLogPrimary);
                    }
                    else
                    {
                        dlg.SetThreadDelegate(ComFacade.GetInstance().GetAlarmLogSecondary);
                    }

                    dlg.ShowThreadStopBtn = false;
                    ComStatusManager.GetInstance().SelfTrigger = true;
                    var res = dlg.ShowDlg();
                    poLogger.Info("return dlgProgress.ShowDlg : " + res);

                    // The records are read from the facade only after the dialog ends with OK.
                    if (res == DialogResult.OK)
                    {
                        LOG_COMAND_DATA[] pbyteLogData = null;
                        if (rbtActiveRouter.Checked)
                        {
                            pbyteLogData = ComFacade.GetInstance().RetLogDataAct;
                        }
                        else
                        {
                            pbyteLogData = ComFacade.GetInstance().RetLogDataStb;
                        }

                        if (pbyteLogData != null)
                        {
                            strRet = GetOutputLogData(pbyteLogData);
                        }
                    }
                    else
                    {
                        // On a non-OK result the user sees an error and gets the empty table.
                        McMessageBox.Error(MixingConsole.Common.Properties.Resources.MSG_ERR_GET_ALARMLOG, MixingConsole.Common.Properties.Resources.CAPTION_ERROR);
                    }
                }
            }
            catch (Exception ex)
            {
                McMessageBox.Error("Failed to get Alarm Log.", MixingConsole.Common.Properties.Resources.CAPTION_ERROR);
                poLogger.Error(ex);
                // Reset so a partly built table is never returned after an exception.
                strRet = new String[0, 0];
            }

            // The caller receives a copy of the array, not strRet itself.
            return (string[,])strRet.Clone();
        }
    }
}
