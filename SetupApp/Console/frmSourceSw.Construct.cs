namespace MixingConsole.SetupApp.Console
{
    using System;
    using System.Windows.Forms;
    using MixingConsole.FrameWork;

    /// <summary>
    /// Source Sw.
    /// </summary>
    public partial class frmSourceSw : SetupAppForm
    {
        #region "Private variable(s)"

        #region "Static variables"

        /// <summary>
        /// pLogger.
        /// </summary>
        private static Common.Logger pLogger = MixingConsole.Common.Logger.GetInstance();

        #endregion

        /// <summary>
        /// FORMAT 一覧 MONI1.
        /// </summary>
        private string[] argFormatMoni1 = new string[] { "OFF", "MONO", "ST", "5.1" };

        /// <summary>
        /// FORMAT 一覧 MONI2-6.
        /// </summary>
        private string[] argFormatMoni2 = new string[] { "OFF", "MONO", "ST" };

        /// <summary>
        /// MONI1 SW MAX.
        /// </summary>
        public int MAX_MONITOR1_SWITCH = 8;

        #region NT880

        /// <summary>
        /// 画面高さ NT880.
        /// </summary>
        private static readonly int FORM_HEIGT_NT880 = 496;

        /// <summary>
        /// グリッド高さ NT880.
        /// </summary>
        private static readonly int GRID_HEIGT_NT880 = 496;

        /// <summary>
        /// MONI1 SW数 の変更 NT880.
        /// </summary>
        private static readonly int MONI_1_SWITCH_MAX_NT880 = 16;

        #endregion

        #endregion

        /// <summary>
        /// 初期化
        /// </summary>
        public frmSourceSw()
        {
            this.InitializeComponent();
            // The form and grid are both set to the fixed 496 height, overriding the designer
            // sizes, so the grid has room for the 16 MONI1 switch rows.
            this.Size = new System.Drawing.Size(this.Size.Width, FORM_HEIGT_NT880);
            this.dgSourceSw.Size = new System.Drawing.Size(this.dgSourceSw.Size.Width, GRID_HEIGT_NT880);
            // Raises the MONI1 row count from 8 to 16. Every MONI1 loop here (clearing, display,
            // checks) uses this field, so the arrays behind oMonitor1Sw must hold at least 16
            // entries.
            MAX_MONITOR1_SWITCH = MONI_1_SWITCH_MAX_NT880;
        }

    }
}
