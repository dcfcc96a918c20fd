using System;

namespace MixingConsole.Data
{
    /// <summary>
    /// Helpers for the NT110 tables.
    /// </summary>
    public static class NT110DataUtility
    {
        #region Link function

        // Ranges of the link function byte (NT110InputPathMngTag.byLinkFunction,
        // InputSrcTag.byLinkFunc), the same as the source group screen uses: 0x01-0x10 FU1-16,
        // 0x11-0x30 REM1-32, 0x31-0x60 AVL1-48, anything else OFF.
        private const int FU_MIN = 0x01;
        private const int FU_MAX = 0x10;
        private const int REM_MIN = 0x11;
        private const int REM_MAX = 0x30;
        private const int AVL_MIN = 0x31;
        private const int AVL_MAX = 0x60;

        /// <summary>
        /// Text of a link function: "FU1".."FU16", "REM1".."REM32", "AVL1".."AVL48" or "OFF".
        /// </summary>
        /// <param name="iLinkFunction">Link function byte</param>
        /// <param name="sKind">Receives the kind alone: "FU", "REM", "AVL" or "OFF"</param>
        /// <returns>The link function text</returns>
        public static string GetLinkFunctionString(int iLinkFunction, ref string sKind)
        {
            if (iLinkFunction >= FU_MIN && iLinkFunction <= FU_MAX)
            {
                sKind = "FU";
                return sKind + (iLinkFunction - FU_MIN + 1);
            }
            if (iLinkFunction >= REM_MIN && iLinkFunction <= REM_MAX)
            {
                sKind = "REM";
                return sKind + (iLinkFunction - REM_MIN + 1);
            }
            if (iLinkFunction >= AVL_MIN && iLinkFunction <= AVL_MAX)
            {
                sKind = "AVL";
                return sKind + (iLinkFunction - AVL_MIN + 1);
            }
            sKind = "OFF";
            return sKind;
        }

        #endregion
    }
}
