/*
 * Shows a list of values for one parameter, picked by a mode number that arrives in a command, and
 * sends the chosen value back to the caller. OnProcessCommand reads a ResourceIdArgs, saves its
 * Mode and CallerId in static fields, fills the list from GetStringList and preselects the entry
 * equal to Name. Changing the selection copies the item into the read-only text box. OK, or a
 * double click, builds a ResourceIdArgs from the selected item and the saved mode, sends it to the
 * saved caller, activates that caller and closes. The fields are static, so they are shared by
 * every instance, and the last command received decides where a later OK result goes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.FrameWork;
using MixingConsole.Common.Properties;
using MixingConsole.Data;

namespace MixingConsole.SetupApp.Util
{
    public partial class frmSelectPattern : SetupAppForm
    {
        /// <summary>
        /// Logger取得
        /// </summary>
        private static Logger pLogger = Logger.GetInstance();

        /// <summary>
        /// static
        /// </summary>
        private static int pParameID;
        /// <summary>
        /// Both static fields are set only by OnProcessCommand; until a command arrives, OK sends
        /// to the default enInvokeId with mode 0.
        /// </summary>
        private static enInvokeId pEnInvoke;

        #region ClassManagement

        /// <summary>
        /// frmSelectPattern
        /// </summary>
        public frmSelectPattern()
        {
            InitializeComponent();
        }
        #endregion ClassManagement


        #region ControlDelegate

        #region button

        /// <summary>
        /// OK Button Method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                pLogger.Debug("btnOK_Click - Start");

                // If nothing is selected, SelectedItem is null and ToString throws; the catch logs
                // it and the form stays open.
                ResourceIdArgs Args = CreateResult(lstPattern.SelectedItem.ToString());
                // The value is sent before the caller is activated, so the caller already holds
                // the result when it comes forward.
                Console.SendApplicationCommand(pEnInvoke, Args);
                Console.SendApplicationActivate(pEnInvoke);

                pLogger.Debug("btnOK_Click - END Success");

                // Reached only when both sends succeed; any exception skips Close.
                Close();
            }
            catch (Exception ex)
            {
                pLogger.Error("Set_TableInfo() Failed", ex);
            }
        }

        /// <summary>
        /// List Index Change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // When the selection becomes empty, SelectedItem is null and this throws; the
                // catch logs it and leaves the text as it was.
                txtSelValue.Text = lstPattern.SelectedItem.ToString();
            }
            catch (Exception ex)
            {
                pLogger.Error("lstPattern_SelectedIndexChanged() Failed", ex);
            }
        }

        /// <summary>
        /// List ダブルクリック イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstPattern_DoubleClick(object sender, EventArgs e)
        {
            // Reuses the OK path; btnOK_Click never reads sender or e, so passing null is
            // harmless.
            btnOK_Click(null, null);
        }

        /// <summary>
        /// frmSelectPattern_FormClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSelectPattern_FormClosed(object sender, FormClosedEventArgs e)
        {
            pLogger.Info("frmSelectPattern FormClosed");
        }

        #endregion button
        #endregion ControlDelegate


        #region CustomMethod
        /// <summary>
        /// OnProcessCommand
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try
            {
//              Receive Command Info
                ResourceIdArgs r = args as ResourceIdArgs;
                int num = 0;
                // Any command that is not a ResourceIdArgs is rejected before any state changes.
                if (r == null)
                {
                    Logger.GetInstance().Error("Invalid Argument @ frmInsertionSource.OnProcessCommand : " + args);
                    return ApplicationResult.Failure;
                }

//              Get IDs
                pParameID = r.Mode;

                pLogger.Debug("OnProcessCommand ListMode:" + r.Mode.ToString());

                // Saved so btnOK_Click knows where to send the result; it is not written into the
                // result itself.
                pEnInvoke = r.CallerId;

                string[] strArray1 = GetStringList(r.Mode);
                // Items are replaced, so a second command to the same instance shows only the new
                // list.
                lstPattern.Items.Clear();
                lstPattern.Items.AddRange(strArray1);
                // Gives a default selection, so OK works even when Name is null or not in the
                // list; setting it also fires SelectedIndexChanged, which fills txtSelValue.
                lstPattern.SelectedIndex = 0;

                if (r.Name != null)
                {
                    pLogger.Debug("OnProcessCommand NAME:" + r.Name);
                    // Exact string match; for example, a Name absent from the list gives -1 and
                    // index 0 stays selected.
                    num = Array.IndexOf(strArray1, r.Name);
                    if (num != -1)
                    {
                        lstPattern.SelectedIndex = num;
                    }
                }
            }
            catch (Exception ex)
            {
                pLogger.Error("OnProcessCommand() Failed", ex);
                return ApplicationResult.Failure;
            }
            return ApplicationResult.Success;
        }

        /// <summary>
        /// GetStringList
        /// </summary>
        /// <param name="iMode"></param>
        /// <returns></returns>
        private string[] GetStringList(int iMode)
        {
            // Only element 0 of this one-slot jagged array is ever filled and returned.
            String[][] ary1 = new String[1][];
            switch (iMode)
            {
                case (int)enParameID.D2_3:
                    ary1[0] = DataConst.ParameD2_3List;
                    break;
                case (int)enParameID.D3_2:
                    ary1[0] = DataConst.ParameD3_2List;
                    break;
                case (int)enParameID.D4_1:
                    ary1[0] = DataConst.ParameD4_1List;
                    break;
                case (int)enParameID.D6_1:
                    ary1[0] = DataConst.ParameD6_1List;
                    break;
                case (int)enParameID.D6_2:
                    ary1[0] = DataConst.ParameD6_2List;
                    break;
                case (int)enParameID.D6_3:
                    ary1[0] = DataConst.ParameD6_3List;
                    break;
                case (int)enParameID.D6_4:
                    ary1[0] = DataConst.ParameD6_4List;
                    break;
                case (int)enParameID.D6_5:
                    ary1[0] = DataConst.ParameD6_5List;
                    break;
                case (int)enParameID.D6_6:
                    //Dynamic Release Timeのみ、No Enforceをリストの先頭に配置するために、リストの作成を後で行う
                    ary1[0] = MakeStringArrayForDynaRelieseTime();
                    break;
                case (int)enParameID.D6_7:
                    ary1[0] = DataConst.ParameD6_7List;
                    break;
                case (int)enParameID.D7_1:
                    ary1[0] = DataConst.ParameD7_1List;
                    break;
                case (int)enParameID.D7_2:
                    ary1[0] = DataConst.ParameD7_2Map;
                    break;
                case (int)enParameID.D7_3:
                    ary1[0] = DataConst.ParameD7_3List;
                    break;
                case (int)enParameID.D7_4:
                    ary1[0] = DataConst.ParameD7_4List;
                    break;
                case (int)enParameID.D7_5:
                    ary1[0] = DataConst.ParameD7_5List;
                    break;
                case (int)enParameID.D7_6:
                    ary1[0] = DataConst.ParameD7_6List;
                    break;
                case (int)enParameID.D7_7:
                    ary1[0] = DataConst.ParameD7_7List;
                    break;
                case (int)enParameID.M1_3:
                    ary1[0] = DataConst.ParameM1_3List;
                    break;
                default:
                    // An unknown mode gives a one-item list holding an empty string, so index 0 is
                    // still valid and OK returns an empty Name.
                    ary1[0] = new String[] { "" };
                    break;
            }
            return ary1[0];
        }


        /// <summary>
        /// OnStartup
        /// </summary>
        /// <returns></returns>
        protected override ApplicationResult OnStartup()
        {
            //Log
            try
            {
                // Only the log call is guarded; if it throws, an error box is shown and
                // base.OnStartup is not called.
                pLogger.Info("frmSelectPattern OnStartup");
            }
            catch (Exception e)
            {
                McMessageBox.Error(string.Format(Resources.MSG_ERR_INIT, "SelectPattern"), "Error", e);
                return ApplicationResult.Failure;
            }
            return base.OnStartup();
        }

        /// <summary>
        /// CreateResult
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private ResourceIdArgs CreateResult(string value)
        {
            ResourceIdArgs args = new ResourceIdArgs();

            // The result always names frmSetup as its sender, whatever pEnInvoke holds.
            args.CallerId = enInvokeId.frmSetup;

            pLogger.Debug("CreateResult NAME:" + value);

            args.Name = value;

            pLogger.Debug("CreateResult Mode:" + pParameID.ToString());

            // Echoes the mode from the last command so the receiver can tell which parameter the
            // value belongs to.
            args.Mode = pParameID;

            return args;
        }

        /// <summary>
        /// Dynamic Release Timeのリスト作成
        /// </summary>
        /// <returns></returns>
        private string[] MakeStringArrayForDynaRelieseTime()
        {
            // Copying starts at index 248 of ParameD6_6List and wraps past 255 back to 0.
            int i = 248;
            int iPut = 0;

            // Only counts the entries that are not "---"; the count sets the result length, and
            // the copy below does not skip "---".
            foreach (string wrk in DataConst.ParameD6_6List)
            {
                if (wrk != "---")
                {
                    iPut = iPut + 1;
                }
            }

            // If every entry is "---", the array is empty, and SelectedIndex = 0 in
            // OnProcessCommand then throws, so that command returns Failure.
            string[] strRetList = new string[iPut];

            for (int j = 0; j < iPut; j++)
            {
                // Takes a contiguous run; for example, with 10 counted entries the indices are 248
                // to 255, then 0 and 1.
                strRetList[j] = DataConst.ParameD6_6List[i];
                i = i + 1;
                // Masking with 255 keeps i in 0 to 255, so 255 + 1 = 256 becomes 0.
                i = i & 255;
            }

            return strRetList;
        }
        #endregion CustomMethod
    }
}
