/*
 * Edits one of two inhibition bitmaps in the console setup table, with the caller id that arrives
 * through OnProcessCommand choosing which one. SetLoad then reshapes the toggle grid and the form,
 * sets the button labels and loads the stored bytes into the grid. When OK is pressed,
 * ApplySettings reads the grid back as bytes and writes them into the same table field.
 * OnProcessCommand has to run before OK, because pInvoID decides both what is shown and where the
 * result is written.
 */
#region Using

using System;
using System.Windows.Forms;

using MixingConsole.Common;
using MixingConsole.Controls;
using MixingConsole.Data;
using MixingConsole.FrameWork;

using Dd = MixingConsole.Data;
using Tbl = MixingConsole.Data.TableData;

#endregion

namespace MixingConsole.SetupApp.Util
{
    public partial class frmInhibit : SetupAppForm
    {
        /// <summary>
        /// Each value is the byte length of its bitmap, and the byte arrays below are sized from
        /// it.
        /// </summary>
        private enum BitMap_Inhibit
        {
            OSC = 1,
            TB = 3
        }

        private static Logger pLogger = Logger.GetInstance();
        private enInvokeId pInvoID;
        /// <summary>
        /// One byte for the OSC bitmap, which is 8 toggles.
        /// </summary>
        private byte[] byOsc = new byte[(int)BitMap_Inhibit.OSC];
        /// <summary>
        /// Three bytes for the TB bitmap, which is 24 toggles.
        /// </summary>
        private byte[] byTB = new byte[(int)BitMap_Inhibit.TB];

        public frmInhibit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The labels for the 8-column grid: the first list fills one row (8 buttons) and the
        /// second fills three rows (24 buttons), one label per bit.
        /// </summary>
        private string[][] arySelList = new string[][] { 
                                            new string[] {"","","","MT","N-1","AUX","GROUP","MASTER"},
                                            new string[] {"","","","MT", "N-1","AUX", "GROUP", "MASTER",
                                                           "MONI4 FIX", "MONI4 VR", "MONI3 FIX", "MONI3 VR",
                                                           "MONI2 FIX", "MONI2 VR","","","EXT OUT(GPIO)","","","",
                                                           "MONI6 FIX", "MONI6 VR","MONI5 FIX", "MONI5 VR"}
};

        #region Method

        /// <summary>
        /// Writes the updated configuration.
        /// </summary>
        /// <returns>True if no error occured, false otherwise.</returns>
        protected override bool ApplySettings()
        {
            try
            {
                if (pInvoID == enInvokeId.SETUP_UTIL_OSC_INHIBIT)
                {
                    // Only the first byte is stored, because the OSC grid has a single row.
                    byOsc = tglButton.GetBitmapBytes();
                    Tbl.Setup.ConfConsTbl.oControl.byOscInhibition = byOsc[0];
                }
                else
                {
                    // Any caller id other than OSC takes this path.
                    byTB = tglButton.GetBitmapBytes();
                    Tbl.Setup.ConfConsTbl.oControl.byTbInhibition.SetArray(byTB);
                }
                return true;
            }
            catch (Exception e)
            {
                // Returning false keeps the form open, since btnOK_Click closes it only on
                // success.
                McMessageBox.Error(string.Format(MixingConsole.Common.Properties.Resources.MSG_ERR_UPDATE, "INHIBIT"), "Error", e);
                return false;
            }
        }

        /// <summary>
        /// Called when the form is initialized.
        /// </summary>
        /// <returns>ApplicationResult.SUCCEED to indicate everything is fine.</returns>
        protected override ApplicationResult OnStartup()
        {
            try
            {
                pLogger.Debug("frmInhibit OnStartup");
            }
            catch (Exception e)
            {
                McMessageBox.Error(string.Format(MixingConsole.Common.Properties.Resources.MSG_ERR_INIT, "INHIBIT"), "Error", e);
                return ApplicationResult.FAILED_DUE_TO_UNKNOWN_REASON;
            }

            return base.OnStartup();
        }

        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try
            {
                ResourceIdArgs oArgs = args as ResourceIdArgs;

                // A null or non-ResourceIdArgs argument fails here and leaves pInvoID unchanged.
                if (null == oArgs)
                {
                    Logger.GetInstance().Error("Invalid Argument @ frmInsertionSource.OnProcessCommand : " + args);
                    return ApplicationResult.FAILED_DUE_TO_UNKNOWN_REASON;
                }

                pInvoID = oArgs.CallerId;

                SetLoad();
            }
            catch (Exception err)
            {
                pLogger.Error("OnProcessCommand() Failed", err);

                return ApplicationResult.FAILED_DUE_TO_UNKNOWN_REASON;
            }

            return ApplicationResult.SUCCEED;
        }

        private ResourceIdArgs CreateResult(String value)
        {
            return new ResourceIdArgs() { CallerId = pInvoID };
        }

        private void SetLoad()
        {
            switch (pInvoID)
            {
                case enInvokeId.SETUP_UTIL_OSC_INHIBIT:
                    pLogger.Info("frmInhibit MODE:OSC IHIBIT");
                    int iHeight;
                    // The height shrinks by all rows above one. For example, with a 30 px button
                    // height and the designer's 3 rows, this is 60, so the 94 px grid becomes 34
                    // px and the form drops by 60. If RowCount is already 1, nothing shrinks.
                    iHeight = tglButton.ButtonSize.Height * (tglButton.RowCount - 1);
                    // RowCount is read above before it is reset here, so the shrink amount comes
                    // from the previous row count.
                    tglButton.RowCount = 1;
                    tglButton.ButtonValueItem = arySelList[0];
                    tglButton.Size = new System.Drawing.Size(tglButton.Size.Width, tglButton.Size.Height - iHeight);
                    base.Size = new System.Drawing.Size(base.Size.Width, base.Size.Height - iHeight);
                    this.Text = "SETUP MENU > UTIL > OSC INHIBIT";
                    byOsc[0] = Tbl.Setup.ConfConsTbl.oControl.byOscInhibition;
                    tglButton.SetBitmapBytes(byOsc);
                    break;
                case enInvokeId.SETUP_UTIL_TB_INHIBIT:
                    pLogger.Info("frmInhibit MODE:TB IHIBIT");
                    // This reverses any earlier OSC shrink. Coming from 1 row, it grows by 30 × 2
                    // = 60; at 3 rows it grows by 0.
                    int iGrow = tglButton.ButtonSize.Height * (3 - tglButton.RowCount);
                    tglButton.RowCount = 3;
                    tglButton.Size = new System.Drawing.Size(tglButton.Size.Width, tglButton.Size.Height + iGrow);
                    base.Size = new System.Drawing.Size(base.Size.Width, base.Size.Height + iGrow);
                    tglButton.ButtonValueItem = arySelList[1];
                    this.Text = "SETUP MENU > UTIL > TB INHIBIT";
                    // The stored TB bytes fill the three rows of the grid.
                    byTB = Tbl.Setup.ConfConsTbl.oControl.byTbInhibition.ToArray();
                    tglButton.SetBitmapBytes(byTB);
                    break;
                default:
                    // An unknown caller id shows an error but leaves the grid in its current
                    // state.
                    McMessageBox.Error(MixingConsole.Common.Properties.Resources.MSG_ERR_DISPLAY_CHANGE, "Error");
                    break;
            }
        }

        /// <summary>
        /// No validation runs, since every combination of toggles is accepted.
        /// </summary>
        protected override bool CheckInput()
        {
            return true;
        }

        #endregion

        #region Events

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Utiles.WaitCursor(true);

                // If applying fails, the form stays open so the user can retry.
                if (true != ApplySettings())
                {
                    return;
                }

                this.Close();

                return;
            }
            catch (Exception err)
            {
                pLogger.Error("btnOK_Click() Failed", err);
                return;
            }
            finally
            {
                // The finally block restores the cursor on every path, including early returns and
                // exceptions.
                Utiles.WaitCursor(false);
            }
        }

        private void frmInhibit_FormClosed(object sender, FormClosedEventArgs e)
        {
            pLogger.Info("frmInhibit FormClose");
        }
        #endregion
    }
}
