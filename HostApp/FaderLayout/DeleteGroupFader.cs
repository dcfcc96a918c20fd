using System;
namespace MixingConsole.HostApp.FaderLayout
{
    class DeleteGroupFader : DeleteFaderData
    {
        #region DELETE
        /// <summary>
        /// Bank and channel are zero-based here, while the index lookup is one-based. A zero index
        /// means no fader is assigned, and nothing is changed.
        /// </summary>
        public static bool DeleteFader(int iBank, int iLayer, int iCh)
        {
            // Get Fader Management Index
            int gFMIdx = (Data.DataUtility.GetFaderMngIndex(iBank+1, iLayer, iCh+1));
            if (gFMIdx == 0) return false;
            // Init Fader Entry Data
            InitFaderEntryInfo(iBank, iLayer, iCh);
            // Delete Flag Allocation
            bool bRst = _DeleteFader(gFMIdx-1);
            if (!bRst) return false;
            // In Case Normal End, Set Fader Default Data
            SetDefaultFaderData(gFMIdx-1);
            SetDefaultSettingFader(gFMIdx);
            return true;
        }
        #endregion
    }
}
