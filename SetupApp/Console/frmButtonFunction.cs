/*
 * Shows a 9 by 6 grid of toggle buttons for choosing one touch panel button function, with a
 * separate OFF check box, and returns the choice to the caller. OnStartup calls SetLoadInfo to lay
 * out and label the grid. OnProcessCommand later receives the current name and marks the matching
 * cell, or OFF, through SetButtonON. A cell click, the OFF box and SetButtonON all write the
 * chosen name into the read-only txtCelValue box. btnOK_Click reads that box when it sends the
 * result and closes the form, and a double click on a labelled cell takes the same OK path.
 */
#region Using

using MixingConsole.Common;
using MixingConsole.Common.Properties;
using MixingConsole.Controls;
using MixingConsole.FrameWork;
using System;

using System.Drawing;
using System.Windows.Forms;

#endregion Using

namespace MixingConsole.SetupApp.Console
{
    /// <summary>
    /// TOUCH PANEL BUTTON BUTTON FUNCTION画面表示用クラス
    /// </summary>
    public partial class frmButtonFunction : SetupAppForm
    {
        #region Definition

        /// <summary>
        /// Layout constants for the grid. Rows 0 to 5 give 6 x 6 = 36 cells for 32 group labels,
        /// leaving 4 disabled. Rows 7 and 8 give 12 cells for 10 TB labels, leaving 2 disabled.
        /// CellSizeWidth and CellSizeHeight match the 145 x 30 size of the OFF button.
        /// </summary>
        private enum BtnInfo
        {
            ColumnCount = 6,
            RowCount = 9,
            FontSize = 7,
            CellSizeHeight = 30,
            CellSizeWidth = 145,
            GrpRow = 6,
            GrpMax = 32,
            TbMax = 10,
         }

        #endregion Definition

        #region private
        /// <summary>
        /// Logger
        /// </summary>
        private static Logger pLogger = Logger.GetInstance();
        /// <summary>
        /// First row of the TB labels. Row 6, between the group rows and this one, holds the TFT
        /// lock labels.
        /// </summary>
        private static int TB_ROW_STR = 7;
        #endregion private

        #region Constructor

        public frmButtonFunction()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Event

        /// <summary>
        /// Picking any cell releases the OFF box and copies the cell's label into txtCelValue,
        /// which btnOK_Click sends. Any exception is logged, and the text box keeps its previous
        /// value.
        /// </summary>
        private void tgBtnFunc_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                pLogger.Debug("tgBtnFunc_CellClick LINE:" + e.RowIndex.ToString() + " CEL:" + e.ColumnIndex.ToString());
                //OFFボタンが強制的に押されているので戻す
                chkOff.Checked = false;
                DataGridViewToggleButtonCell l_Cell = (DataGridViewToggleButtonCell)tgBtnFunc.Rows[e.RowIndex].Cells[e.ColumnIndex];
                txtCelValue.Text = l_Cell.Value.ToString();
            }
            catch (Exception ex)
            {
                pLogger.Error("tgBtnFunc_CellClick() Failed", ex);
            }
        }

        /// <summary>
        /// By the time a user click reaches this handler, the check box has already toggled its own
        /// state. A click that unchecks it is undone, so OFF stays on until a grid cell is clicked.
        /// A click that checks it clears every toggle cell and shows "OFF" as the result.
        /// SetButtonON calls this with null arguments after setting Checked, which always takes the
        /// clearing branch.
        /// </summary>
        private void chkOff_Click(object sender, EventArgs e)
        {
            int l_RowCount = tgBtnFunc.Rows.Count;
            int l_ColumnCount = tgBtnFunc.Columns.Count;
            try
            {
                //OFFボタンにCHECKを入れる
                if (!chkOff.Checked)
                {
                    chkOff.Checked = true;
                }
                else
                {
                    pLogger.Debug("chkOff_Click");
                    //VALUEをクリアする
                    for (int l_iLoopCount = 0; l_iLoopCount < l_RowCount; l_iLoopCount++)
                    {
                        for (int l_jLoopCount = 0; l_jLoopCount < l_ColumnCount; l_jLoopCount++)
                        {
                            DataGridViewToggleButtonCell l_Cell = (DataGridViewToggleButtonCell)tgBtnFunc.Rows[l_iLoopCount].Cells[l_jLoopCount];
                            l_Cell.Checked = false;
                        }
                    }
                    txtCelValue.Text = chkOff.Text.ToString();
                    // Repaints the form so the cleared cells show at once.
                    this.Refresh();
                }
            }
            catch (Exception ex)
            {
                pLogger.Error("chkOff_Click() Failed", ex);
            }
        }

        /// <summary>
        /// The first click of a double click has already run tgBtnFunc_CellClick, so txtCelValue
        /// holds this cell's label before the OK path runs. Cells without a value, such as those
        /// SetLoadInfo disables without labelling, are ignored.
        /// </summary>
        private void tgBtnFunc_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                pLogger.Debug("tgBtnFunc_CellDoubleClick LINE:" + e.RowIndex.ToString() + " CEL:" + e.ColumnIndex.ToString());
                DataGridViewToggleButtonCell l_Cell = (DataGridViewToggleButtonCell)tgBtnFunc.Rows[e.RowIndex].Cells[e.ColumnIndex];
                if (l_Cell.Value != null)
                {
                    btnOK_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                pLogger.Error("tgBtnFunc_CellDoubleClick() Failed", ex);
            }
        }

        /// <summary>
        /// OKボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The result is sent to BTN_FUNCTION, then that application is activated, and only
            // then is the form closed. If any step throws, the error is logged and the form stays
            // open.
            try
            {
                pLogger.Debug("btnOK_Click - Strat");
                ResourceIdArgs l_Result = CreateResult(txtCelValue.Text);
                //送信
                Console.SendApplicationCommand(enInvokeId.BTN_FUNCTION, l_Result);
                // MC側でフォーカスセットが必要なので送信
                Console.SendApplicationActivate(enInvokeId.BTN_FUNCTION);
                pLogger.Debug("btnOK_Click - END");
                this.Close();
            }
            catch (Exception ex)
            {
                pLogger.Error("Set_TableInfo() Failed", ex);
            }
        }

        /// <summary>
        /// Formがクローズされたときのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmButtonFunction_FormClosed(object sender, FormClosedEventArgs e)
        {
            pLogger.Info("frmButtonFunction FormClosed");
        }
        #endregion Event

        #region Method

        /// <summary>
        /// Accepts only ResourceIdArgs; any other argument type returns Error without touching the
        /// grid. A null Name leaves the selection as it is and still returns Success. The lookup
        /// relies on the labels SetLoadInfo placed, so it can only match once the grid is
        /// populated.
        /// </summary>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try
            {
                ResourceIdArgs arg = args as ResourceIdArgs;
                if ( arg == null )
                {
                    //  エラー発生.
                    Logger.GetInstance().Error( "Invalid Argument @ frmInsertionSource.OnProcessCommand : " + args );
                     return ApplicationResult.Error;
                }
                //設定された値からボタンチェックをつける
                if (arg.Name != null)
                {
                    pLogger.Debug("frmButtonFunction NAME:" + arg.Name);
                    SetButtonON(arg.Name);
                }
            }
            catch (Exception ex)
            {
                pLogger.Error("OnProcessCommand() Failed", ex);
                return ApplicationResult.Error;
            }

            return ApplicationResult.Success;
         }

        /// <summary>
        /// TouchButton名称返す
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private ResourceIdArgs CreateResult(string value)
        {
            // The reply carries FADER_PANEL as its CallerId and the chosen text, for example "TB3"
            // or "OFF", as its Name.
            ResourceIdArgs args = new ResourceIdArgs();
            args.CallerId = enInvokeId.FADER_PANEL;
            pLogger.Debug("CreateResult NAME:" + value);
            args.Name = value;

            return args;
        }

        /// <summary>
        /// If building the grid fails, an error box is shown and Error is returned without calling
        /// the base startup. Otherwise the base result is returned.
        /// </summary>
        protected override ApplicationResult OnStartup()
        {
            try
            {
                pLogger.Info("frmButtonFunction OnStartup");
                SetLoadInfo();
          }
            catch ( Exception exception )
            {
                McMessageBox.Error( string.Format( Resources.MSG_ERR_INIT, "BUTTON FUNCTION" ), "Error", exception );
               return ApplicationResult.Error;
            }

            return base.OnStartup();
        }

        /// <summary>
        /// 表示初期化処理
        /// </summary>
        private void SetLoadInfo()
        {
            // Sets the one-click toggle style and sizes the grid to 9 rows of 6 cells before any
            // cell is indexed below. The loops that follow depend on these counts.
            tgBtnFunc.GridViewStyle = ToggleButtonedDataGridView.GridStyle.OneClickToggle;
            tgBtnFunc.ColumnCount = (int)BtnInfo.ColumnCount;
            tgBtnFunc.RowCount = (int)BtnInfo.RowCount;
            tgBtnFunc.Font = new Font(tgBtnFunc.Font.Name, (int)BtnInfo.FontSize);
            
            tgBtnFunc.CellSize = new Size((int)BtnInfo.CellSizeWidth, (int)BtnInfo.CellSizeHeight);
            // Grp & Mas のテキストをセット
            int l_Count = 0;
            // Labels cells row by row with a running counter: counter 0 gives "F.GRP1 MAS(CUT)" at
            // row 0, column 0, and counter 31 gives "F.GRP32 MAS(CUT)" at row 5, column 1.
            // Counters 32 to 35 fall on row 5, columns 2 to 5, and those cells are disabled
            // instead.
            for (int l_iLoopCount = 0; l_iLoopCount < (int)BtnInfo.GrpRow; l_iLoopCount++)
            {
                for (int l_jLoopCount = 0; l_jLoopCount < (int)BtnInfo.ColumnCount; l_jLoopCount++)
                {
                    if (l_Count < (int)BtnInfo.GrpMax)
                    { 
                        tgBtnFunc.Rows[l_iLoopCount].Cells[l_jLoopCount].Value = string.Format("F.GRP{0} MAS(CUT)", l_Count + 1);
                    }
                    else
                    {
                       DataGridViewToggleButtonCell l_Cell = (DataGridViewToggleButtonCell)tgBtnFunc.Rows[l_iLoopCount].Cells[l_jLoopCount];
                       l_Cell.Enabled = false;
                    }
                    l_Count++;
                }
            }
            // TFT(TOUCH)のテキストをセット
            l_Count = 0;
            // Row 6 takes four fixed TFT lock labels in columns 0 to 3. Columns 4 and 5 are
            // disabled by the loop below.
            int l_TftRow = 6;
            tgBtnFunc.Rows[l_TftRow].Cells[l_Count++].Value = "TFT(TOUCH) LOCK TYPE#1(1)";
            tgBtnFunc.Rows[l_TftRow].Cells[l_Count++].Value = "TFT(TOUCH) LOCK TYPE#1(2)";
            tgBtnFunc.Rows[l_TftRow].Cells[l_Count++].Value = "TFT(TOUCH) LOCK TYPE#2(1)";
            tgBtnFunc.Rows[l_TftRow].Cells[l_Count++].Value = "TFT(TOUCH) LOCK TYPE#2(2)";
            for (int l_jLoopCount = 4; l_jLoopCount < (int)BtnInfo.ColumnCount; l_jLoopCount++)
            {
                DataGridViewToggleButtonCell l_Cell = (DataGridViewToggleButtonCell)tgBtnFunc.Rows[l_TftRow].Cells[l_jLoopCount];
                l_Cell.Enabled = false;
            }

            //  TB1～TB10までのテキストをセット 
            l_Count = 0;
            // Rows 7 and 8 repeat the counter scheme. Counters 0 to 9 give TB1 to TB10, ending at
            // row 8, column 3, and counters 10 and 11 disable row 8, columns 4 and 5.
            for (int l_iLoopCount = TB_ROW_STR; l_iLoopCount < (int)BtnInfo.RowCount; l_iLoopCount++)
            {
                for (int l_jLoopCount = 0; l_jLoopCount < (int)BtnInfo.ColumnCount; l_jLoopCount++)
                {
                    if (l_Count < (int)BtnInfo.TbMax)
                    { 
                        tgBtnFunc.Rows[l_iLoopCount].Cells[l_jLoopCount].Value = string.Format("TB{0}", l_Count + 1);
                    }
                    else
                    {
                        DataGridViewToggleButtonCell _Cell = (DataGridViewToggleButtonCell)tgBtnFunc.Rows[l_iLoopCount].Cells[l_jLoopCount];
                        _Cell.Enabled = false;
                    }
                    l_Count++;
                }
            }
        }

        /// <summary>
        /// 対象のChebkを入れる
        /// </summary>
        /// <param name="sButtnName"></param>
        private void SetButtonON(string sButtnName)
        {
            // The name "OFF" sets the box and calls chkOff_Click directly, which clears every
            // cell. Any other name is compared with each cell's value row by row; the first match
            // is checked and shown, and the search stops there. With no match the text box shows
            // "OFF", but the OFF box and the cell states are left as they were.
            int l_RowCount = tgBtnFunc.Rows.Count;
            int l_ColumnCount = tgBtnFunc.Columns.Count;
            if (sButtnName.Equals("OFF"))
            {
                chkOff.Checked = true;
                chkOff_Click(null,null);
            }
            else
            {
                for (int iLoopCount = 0; iLoopCount < l_RowCount; iLoopCount++)
                {
                    for (int jLoopCount = 0; jLoopCount < l_ColumnCount; jLoopCount++)
                    {
                        if ((tgBtnFunc.Rows[iLoopCount].Cells[jLoopCount].Value != null) &&
                            (tgBtnFunc.Rows[iLoopCount].Cells[jLoopCount].Value.Equals(sButtnName)))

                        {
                            DataGridViewToggleButtonCell l_Cell = (DataGridViewToggleButtonCell)tgBtnFunc.Rows[iLoopCount].Cells[jLoopCount];
                            l_Cell.Checked = true;
                            txtCelValue.Text = l_Cell.Value.ToString();
                            return;
                        }
                    }
                }
                txtCelValue.Text = chkOff.Text.ToString();
                this.Refresh();
            }
         }

        private void chkOff_CheckedChanged(object sender, EventArgs e)
        { 
        }

        #endregion Method
    }
}
