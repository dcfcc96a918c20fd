namespace MixingConsole.SetupApp.Console
{
    using System;
    using MixingConsole.Common;
    using MixingConsole.Data;
    using MixingConsole.FrameWork;

    /// <summary>
    /// Source Sw: the reply of the resource selection screen and the copy of the monitor switch
    /// table between the setup table and the working copy.
    /// </summary>
    public partial class frmSourceSw
    {
        #region "Protected method(s)"

        /// <summary>
        /// リソース選択画面からの通知を受け取って処理する
        /// The resource picked for the cell clicked last (pGridInfo) is written into the working
        /// copy of the monitor shown, and the rows of that monitor are shown again.
        /// </summary>
        /// <param name="args">ResourceIdArgs: Name (and SrcData) of the resource picked</param>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try
            {
                ResourceIdArgs oArgs = args as ResourceIdArgs;
                if (oArgs == null)
                {
                    pLogger.Error("Invalid Argument @ frmSourceSw.OnProcessCommand : " + args);
                    return ApplicationResult.Failure;
                }

                // A reply without a name (a bitmap) carries no resource for a switch.
                if (oArgs.Name == null)
                {
                    return ApplicationResult.Success;
                }

                pLogger.Info("frmSourceSw OnProcessCommand NAME:" + oArgs.Name + "(" +
                    this.cboMoni.SelectedItem + " Line:" + this.pGridInfo.iRow + ")");

                SrcDataTag oSrc = this.GetWorkSrcData(this.pGridInfo.iRow);

                if (oArgs.SrcData != null)
                {
                    // The resource as the selection screen set it from the name; the format and
                    // the system name of the switch stay as they are.
                    oSrc.byResourceType = oArgs.SrcData.byResourceType;
                    oSrc.stResourceData = oArgs.SrcData.Copy().stResourceData;
                }
                else
                {
                    DataUtility.SetResoceName(ref oSrc, oArgs.Name);
                }

                // A switch set to OFF keeps no format and no name (as ClearInvalidResource does).
                if (DataUtility.GetResoceData(oSrc) == "OFF")
                {
                    oSrc.byFoumat = (byte)0;
                    oSrc.byResourceType = (byte)0;
                    oSrc.SetSystemName(string.Empty);
                    oSrc.SetResourceData();
                }

                this.SetWorkSrcData(this.pGridInfo.iRow, oSrc);

                // 表示更新
                if (this.cboMoni.SelectedIndex == 0)
                {
                    this.SetTableInfo(this.pMoniSw.oMonitor1Sw, this.MAX_MONITOR1_SWITCH);
                }
                else
                {
                    this.SetTableInfo(this.pMoniSw.oMonitor26Sw, this.cboMoni.SelectedIndex - 1, 5);
                }
            }
            catch (Exception excep)
            {
                pLogger.Error("frmSourceSw.OnProcessCommand() Failed", excep);
                return ApplicationResult.Failure;
            }

            return ApplicationResult.Success;
        }

        #endregion

        #region "Private method(s)"

        /// <summary>
        /// 表示中MONIのワーク情報(SW/Button)を取得する
        /// </summary>
        /// <param name="iRowIndex">行(SW/Button番号 - 1)</param>
        private SrcDataTag GetWorkSrcData(int iRowIndex)
        {
            if (this.cboMoni.SelectedIndex == 0)
            {
                return this.pMoniSw.oMonitor1Sw[iRowIndex];
            }
            return this.pMoniSw.oMonitor26Sw[this.cboMoni.SelectedIndex - 1, iRowIndex];
        }

        /// <summary>
        /// 表示中MONIのワーク情報(SW/Button)を設定する
        /// </summary>
        /// <param name="iRowIndex">行(SW/Button番号 - 1)</param>
        /// <param name="oSrc">設定するソース情報</param>
        private void SetWorkSrcData(int iRowIndex, SrcDataTag oSrc)
        {
            if (this.cboMoni.SelectedIndex == 0)
            {
                this.pMoniSw.oMonitor1Sw[iRowIndex] = oSrc;
            }
            else
            {
                this.pMoniSw.oMonitor26Sw[this.cboMoni.SelectedIndex - 1, iRowIndex] = oSrc;
            }
        }

        /// <summary>
        /// MONI(SW)情報の複製
        /// Every switch of oOriginal is copied into oTarget (a new tag is made when oTarget is
        /// null); the two tags share no switch afterwards.
        /// </summary>
        /// <param name="oTarget">複製先MONI(SW)情報</param>
        /// <param name="oOriginal">複製元MONI(SW)情報</param>
        private void CopyMonitorSwTag(ref MonitorSwTag oTarget, MonitorSwTag oOriginal)
        {
            if (oTarget == null)
            {
                oTarget = new MonitorSwTag();
            }

            for (int i = 0; i < MonitorSwTag.MONITOR1_SW_MAX; i++)
            {
                oTarget.oMonitor1Sw[i] = oOriginal.oMonitor1Sw[i].Copy();
            }
            for (int i = 0; i < MonitorSwTag.MONITOR26_MAX; i++)
            {
                for (int j = 0; j < MonitorSwTag.MONITOR26_SW_MAX; j++)
                {
                    oTarget.oMonitor26Sw[i, j] = oOriginal.oMonitor26Sw[i, j].Copy();
                }
            }
        }

        #endregion
    }
}
