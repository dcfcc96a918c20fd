using System;

using MixingConsole.Common;
using MixingConsole.Data;

namespace MixingConsole.SetupApp.SystemMenu
{
    public partial class frmSystemOutput
    {
        #region 入力チェック

        /// <summary>
        /// 入力値チェック (一時変数の中身をチェックする。)
        /// A channel that lies outside the TR-LINK range (its SYSTEM NAME and PROTECT cells are
        /// shown disabled, e.g. channels above 256 at 96 kHz) may hold no system name, no protect
        /// and no source no.; every link in poTempData is checked, not only the one on screen.
        /// </summary>
        /// <returns>true正常終了 false異常終了</returns>
        private bool InputValueChk()
        {
            int iLinkCount = this.poTempData.oDefaultOutputMtx.GetLength(0);
            int iRowCount = Math.Min(this.dgvDetail.Rows.Count, this.poTempData.oDefaultOutputMtx.GetLength(1));

            for (int iLink = 0; iLink < iLinkCount; iLink++)
            {
                bool bLinkInRange = DataUtility.ChkTrSettingRange(iLink + 1);
                for (int iRow = 0; iRow < iRowCount; iRow++)
                {
                    string lsTrLink = string.Format("TR-LINK{0}-{1}", iLink + 1, iRow + 1);
                    if (bLinkInRange && DataUtility.ChkTrSettingRange(lsTrLink, (int)eTrCheck.InOut))
                    {
                        continue;
                    }

                    DefaultOutputMtxTag oTag = this.poTempData.oDefaultOutputMtx[iLink, iRow];
                    if (oTag.GetSystemName() != String.Empty ||
                        oTag.byIoProtect != (byte)eIoProtect.OFF ||
                        oTag.oOutputSrcNo.byDetails1 != (int)eSourceNo.Off)
                    {
                        this.poLogger.Error("Setting out of the TR-LINK range : " + lsTrLink + " @SYSTEM OUTPUT");
                        Utiles.ShowInputErrMsgBox(MixingConsole.Common.Properties.Resources.MSG_ERR_SYSTEM_TR_LINK_RANGE_OVER + Environment.NewLine + lsTrLink);
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
