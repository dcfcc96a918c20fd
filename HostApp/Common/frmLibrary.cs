/*
 * Declares the data side of the frmLibrary dialog: layout constants, the controls for the file
 * information, EQ, dynamics and path previews, the file open and save dialogs, graph point
 * buffers, and disposal. Dispose releases the components container when it is called with
 * disposing set and the container exists, then hands off to the base dialog.
 */
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Controls;
using MixingConsole.Data;
using MixingConsole.FrameWork;

namespace MixingConsole.HostApp.Common
{
    /// <summary>
    /// Library画面
    /// </summary>
    public partial class frmLibrary : ApplicationDialog
    {
        #region 変数定義
        /// <summary>LOGのタイトル</summary>
        private const string LOG_TITLE_LIBRARY = "Library";

        /// <summary>枠描画の線の太さ</summary>
        private const int penWidth = 1;

        /// <summary>
        /// パラメータ間隔。
        /// </summary>
        public const int PARAMETER_EQ_INTERVAL = 1;

        /// <summary>
        /// Public caption strings. Because they are const, their values are copied into any other
        /// assembly that references them, so changing them means rebuilding those assemblies too.
        /// </summary>
        public const string TEXT_APPLY_ALL = "Apply All";
        public const string TEXT_APPLY = "Apply";

        /// <summary>FileInfo DGVの行の高さ</summary>
        private const int FILE_INFO_ROW_HEIGHT = 16;
        /// <summary>
        /// Public zero-based index pair, with values 0 and 1 for the first and second filter.
        /// </summary>
        public const int INDEX_FILTER1 = 0;
        public const int INDEX_FILTER2 = 1;

        /// <summary>EQDGVの行の高さ</summary>
        private const int EQ_ROW_HEIGHT = 16;

        /// <summary>Dynamics・Dynamics2DGVの行の高さ</summary>
        private const int DYNAMICS_ROW_HEIGHT = 16;

        /// <summary>Path DGVの行の高さ</summary>
        private const int PATH_ROW_HEIGHT = 30;

        /// <summary>
        /// Width of each Path grid column. With PATH_COLUMN_NUMBER at 10, the grid is 10 × 64 = 640
        /// wide if every column uses it.
        /// </summary>
        private const int PATH_COLUMN_WIDTH = 64;
        /// <summary>Path DGVのカラム数</summary>
        private const int PATH_COLUMN_NUMBER = 10;

        /// <summary>
        /// The two library data indices are 0 and 1. INDEX_CHANNEL_L also has the value 0, so it
        /// can be told apart from INDEX_LIBRARY_DATA_FADER only by its name.
        /// </summary>
        private const int INDEX_LIBRARY_DATA_FADER = 0;
        private const int INDEX_LIBRARY_DATA_FILE = 1;
        private const int INDEX_CHANNEL_L = 0;

        /// <summary>
        /// Container for designer-created components. It can stay null, which is why Dispose checks
        /// it before use.
        /// </summary>
        private IContainer components;

        //ApplyボタンEQ Dynamics 用
        private Button btnApplyToCh;

        private Panel panel1;
        private GroupBox groupBox1;
        private RadioButton rbtPath;
        private RadioButton rbtDynamics;
        private RadioButton rbtEQ;
        private ExDataGridView dgvFileInfomation;
        private Label lblPreview;
        private Label lblLibrary;
        private Label label1;
        private Label lblFileInfoBoldLine1;
        private TextBox tbFileInfoMemo;
        private Panel panelEQ;
        private ExDataGridView dgvEQ;
        private Label labelEQBoldLineTate;
        private Label labelEQBoldLineToko;
        private Label labelEQ1_EQ4_OnOff;
        private Panel panelDyn;
        private Label label4;
        private Panel panelPath;
        private Label label5;
        private ExDataGridView dgvDynamics;
        private Label labelDynBoldLineToko;
        private Label labelDynBoldLineTate;
        private Label labelRowTotalOnOff_OnDynPanel;
        private Label labelRowMakeGain_OnDynPanel;
        private Label labelRowPeakRMS_OnDynPanel;
        private Label labelRowSideHPF_OnDynPanel;
        private Label labelRowBypass_OnDynPanel;
        private Label labelRowSideLPF_OnDynPanel;
        private ExDataGridView dgvPath;
        private Label labelPathBoldLineTate;
        private Label labelRow0_Column1_2_OnPathPanel;
        private Label labelRow2_Column1_2_OnPathPanel;
        private Label labelRow3_Column1_2_OnPathPanel;

        //ファイルSAVEボタン,ファイルOPENボタン
        private Button btnFileOpen;

        private Button btnFileSave;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;

        //グラフ
        private PictureBox eqFilterPictureBox;

        private Panel dynGraphPanel;
        private PictureBox dynamicsPictureBox;
        private Label graphTitleComp2Label;
        private Label graphTitleDynamicsLabel;
        private PictureBox comp2PictureBox;
        private Panel eqGraphPanel;
        private Panel pathGraphPanel;
        private int pointCountEQ;
        private int pointCountFilter;
        private int pointCountDynamics;
        private int pointCountComp2;
        /// <summary>
        /// Point buffers for the EQ, filter, dynamics and second comp graphs. No initializer is
        /// given here, so they are null until assigned.
        /// </summary>
        private LibraryGraph.GST_POINT[] pointsEQ;
        private LibraryGraph.GST_POINT[] pointsFilter;
        private LibraryGraph.GST_POINT[] pointsDynamics;
        private LibraryGraph.GST_POINT[] pointsComp2;
        private LibraryGraph.GST_POINT[] eq_pointers;
        /// <summary>
        /// Left at its default of 0 until it is assigned elsewhere.
        /// </summary>
        private int indexOfCurrentShowingType;

        private NT110AssignFaderTag assingFader;

        private Category2Tag oDspProcNo;
        private FormatID formatID;

        #endregion 変数定義

        /// <summary>
        /// 使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is false on a finalizer call, when managed objects must not be touched.
            // The null check covers a container that was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is set, so the base dialog always releases its own
            // resources.
            base.Dispose(disposing);
        }
    }
}
