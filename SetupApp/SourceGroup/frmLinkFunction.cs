/*
 * Offers a 16 by 8 grid of toggle buttons labelled with FU, REM and AVL names, receives the
 * current name from a calling application and sends the chosen name back to that same caller.
 * OnStartup labels the grid and hooks double clicks. OnProcessCommand records the caller in
 * penCallerId, relabels the grid and selects the given name. btnOK_Click, reached by the OK button
 * or a double click, returns tglButton's value to penCallerId and closes the form.
 */
using MixingConsole.Common;
using MixingConsole.Common.Properties;
using MixingConsole.Controls;
using MixingConsole.FrameWork;
using System;
using System.Windows.Forms;

namespace MixingConsole.SetupApp.SourceGroup
{
    public partial class frmLinkFunction : SetupAppForm
    {
        /// <summary>
        /// Caller of the most recent command; the reply and the activation go to it. It holds -1
        /// until OnProcessCommand runs.
        /// </summary>
        private enInvokeId penCallerId = (enInvokeId)(-1);

        public frmLinkFunction()
        {
            this.InitializeComponent();
        }

        protected override ApplicationResult OnStartup()
        {
            try
            {
                this.InitForm();
                this.tglButton.CellDoubleClick += new Action<object, DataGridViewCellEventArgs>(this.tglButton_CellDoubleClick);
            }
            catch (Exception ex)
            {
                Logger.GetInstance().Error("Error happen @ frmLinkFunction.OnStartup", ex);
                return ApplicationResult.Error;
            }
            return ApplicationResult.Success;
        }

        /// <summary>
        /// Builds one label per cell in row-major order, at index column + row * columnCount. With
        /// 8 columns, rows 0 and 1 get FU1 to FU16, rows 4 to 7 get REM1 to REM32, rows 10 to 15
        /// get AVL1 to AVL48, and rows 2, 3, 8 and 9 get empty strings. For example, row 5, column
        /// 2 lands at index 42 as REM11.
        /// </summary>
        private void InitForm()
        {
            int rowCount = this.tglButton.RowCount;
            int columnCount = this.tglButton.ColumnCount;
            string[] strArray = new string[rowCount * columnCount];
            for (int index1 = 0; index1 < rowCount; ++index1)
            {
                switch (index1)
                {
                    case 0:
                    case 1:
                        for (int index2 = 0; index2 < columnCount; ++index2)
                            strArray[index2 + index1 * columnCount] = string.Format("FU{0}", index2 + 1 + index1 * columnCount);
                        continue;
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                        for (int index2 = 0; index2 < columnCount; ++index2)
                            strArray[index2 + index1 * columnCount] = string.Format("REM{0}", index2 + 1 + (index1 - 4) * columnCount);
                        continue;
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                        for (int index2 = 0; index2 < columnCount; ++index2)
                            strArray[index2 + index1 * columnCount] = string.Format("AVL{0}", index2 + 1 + (index1 - 10) * columnCount);
                        continue;
                    default:
                        for (int index2 = 0; index2 < columnCount; ++index2)
                            strArray[index2 + index1 * columnCount] = "";
                        continue;
                }
            }
            this.tglButton.ButtonValueItem = strArray;
        }

        /// <summary>
        /// InitForm runs again before matching. A name with no matching button is logged and
        /// returns Error without calling SetValue.
        /// </summary>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            ResourceIdArgs resourceIdArgs = args as ResourceIdArgs;
            if (resourceIdArgs == null)
            {
                Logger.GetInstance().Error("Invalid Argument @ frmLinkFunction.OnProcessCommand : " + args);
                return ApplicationResult.Error;
            }
            this.penCallerId = resourceIdArgs.CallerId;
            this.InitForm();
            if (!this.tglButton.MatchValue(resourceIdArgs.Name))
            {
                Logger.GetInstance().Error("No Match in Toggle Buttons @ frmLinkFunction.OnProcessCommand : value = " + resourceIdArgs.Name);
                return ApplicationResult.Error;
            }
            this.tglButton.SetValue(resourceIdArgs.Name);
            return ApplicationResult.Success;
        }

        /// <summary>
        /// The reply holds only the selected name. It is sent and the caller is activated before
        /// the form closes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ResourceIdArgs resourceIdArgs = new ResourceIdArgs();
            resourceIdArgs.Name = this.tglButton.GetValue();
            this.Console.SendApplicationCommand(this.penCallerId, resourceIdArgs);
            this.Console.SendApplicationActivate(this.penCallerId);
            this.Close();
        }

        /// <summary>
        /// Cells with an empty label (rows 2, 3, 8 and 9) and cells without a value are ignored.
        /// Any other double click confirms the selection as OK does.
        /// </summary>
        private void tglButton_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            ToggleButtonedDataGridView tglButton = (ToggleButtonedDataGridView)sender;
            if (tglButton.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null || tglButton.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.Equals(string.Empty))
                return;
            this.btnOK_Click(null, null);
        }
    }
}
