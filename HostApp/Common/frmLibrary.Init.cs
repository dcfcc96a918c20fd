/*
 * Builds the library dialog that compares a fader's EQ, Dynamics and Path settings with settings
 * loaded from library files. The constructor and OnStartup build the layout (panels, graph areas,
 * file-info grid, per-column Apply check boxes) and reset the shared LibraryDataTable, whose row 0
 * holds the current fader's data and row 1 the loaded file data. OnProcessCommand then takes a
 * LibraryArgs command, finds the fader, and GetAudioControlData reads its DSP control bytes and
 * slices them into the three row-0 LibraryData objects. It then refreshes each panel that has no
 * file loaded and, when the visible panel has file data, enables or disables applying it.
 * InitControl must run before any command is processed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Security.Principal;
using MixingConsole.Common;
using static MixingConsole.Common.Utiles;
using MixingConsole.Controls;
using MixingConsole.FrameWork;
using MixingConsole.Communicate;
using MixingConsole.Data;
using MixingConsole.Common.Properties;
using System.Collections.Generic;

namespace MixingConsole.HostApp.Common
{
    /// <summary>
    ///  Library view form.
    /// </summary>
    public partial class frmLibrary : ApplicationDialog
    {
        #region Prating panel number and array
        // Array of main panel.
        private Panel[] panelTable = new Panel[3];
        // Array of graph panel.
        private Panel[] graphPanelTable = new Panel[3];
        // Current showing panel index.
        private int indexOfCurrentShowingPanel = INDEX_EQ;
        #endregion

        #region Color of graph settings
        // Color of EQ/Filter curve.
        private readonly Color graphEQColor = Color.LimeGreen;
        // Color of filter line.
        private readonly Color graphFilterColor = Color.RoyalBlue;
        // Color of Dynamics curve.
        private readonly Color graphDynamicsColor = Color.Orange;
        // Color of Comp2 curve.
        private readonly Color graphComp2Color = Color.Orange;
        // Gray color.
        private readonly Color graphOffColor = Color.Gray;
        #endregion

        #region CheckBox and array for init panel.
        // Array of Apply of Apply All CheckBox arry.
        private CheckBox[][] checkBoxTable = new CheckBox[3][];
        #endregion

        #region DataGridView of FileInfo and array for init
        // FileInfo DataGridView header.
        private readonly string[] fileInfoRowHeaderTable = 
        { 
            "File Name", "Created", "Last Updated", "Memo" 
        };
        // Width of FileInfo DataGridView column.
        private readonly int[] fileInfoColumnWidthTable = { 90, 450 };
        #endregion

        #region EQ panel settings
        // EQ DataGridView row header.
        private readonly string[] eqRowHeaderTable = 
        { 
            "", "On/Off", "Freq", "Q", "Gain", "Type" 
        };
        // EQ DataGridView column header.
        private readonly string[] eqColumnHeaderTable = 
        { 
            "", "EQ1", "EQ2", "EQ3", "EQ4", "Filter1", "Filter2" 
        };
        // Width of EQ DataGridView column.
        private readonly int[] eqColumnWidthTable = { 90, 75, 75, 75, 75, 75, 75 };
        #endregion

        #region Dynamics panel settings
        // Dynamics DataGridView row header.
        private readonly string[] dynamicsRowHeaderTable =
        { 
            "", "Total On/Off", "Enable", "Threshold", "Ratio", "Range", "Hysteresis", "Attack", "Release", "Hold", "Knee", "Make Gain", "Side HPF", "Side LPF", "Bypass", "Peak/RMS"
        };
        // Dynamics DataGridView column header.
        private readonly string[] dynamicsColumnHeaderTable = { "", "Comp1", "Gate/Exp", "Comp2" };
        // Width of Dynamics DataGridView.
        private readonly int[] dynamicsColumnWidthTable = { 90, 75, 75, 75 };
        #endregion

        #region Path panel settings
        // Path DataGridView row header.
        private readonly string[] pathRowHeaderTable = { "Meter", "Channel", "Direct Out", "MT" };
        // Path DataGridView "Direct Out" column entry.
        private readonly string[] pathDirectOutTable = 
        { 
            "Direct Out", "Input", "Pre\nEffect", "Post\nEffect 1", "Post\nEffect 2", "Post\nEffect 3", "Post\nEffect 4", "Post\nEffect 5", "Post\nEffect 6", "Post\nEffect 7" 
        };
        // Path DataGridView "Channel" column entry.
        private readonly string[] pathChannelTable = 
        { 
            "Filter", "EQ", "Dynamics", "Comp2", "Insert", " Cut  Fader", "OSC/TB"
        };
        #endregion

        #region Field for Logger
        // Logger instance.
        private Logger poLogger = Logger.GetInstance();
        /// <summary>
        /// Starts as -1 cast to the enum, outside the normal caller ids, until OnProcessCommand
        /// stores the caller id from a LibraryArgs command; SendCommand replies to whatever id is
        /// held here.
        /// </summary>
        private enInvokeId poInvokeId = (enInvokeId)(-1);
        #endregion

        #region Library panel data.
        // Valid flag of each file data .
        private bool[] validFileData = new bool[3];

        // Enable Apply Flag array.
        private bool[] enableApplyArray = new bool[3];

        // Array of library data file.
        private LibraryData[][] LibraryDataTable = new LibraryData[2][];

        // Control data composed of audio data.
        private byte[][] audioControlDataTable = new byte[MAX_AUDIO_CONTROL_DATA_IN_LIBRARY][];
        private byte[][] audioControlDataWorkTable = new byte[MAX_AUDIO_CONTROL_DATA_IN_LIBRARY][];

        // Library file filter.
        private readonly string[] librayFileFilterTable = { "EQ/Filter(*.equ)|*.equ", "Dynamics(*.dyn)|*.dyn", "Path(*.pth)|*.pth" };
        /// <summary>
        /// Extensions listed in the same EQ, Dynamics, Path order as the filter strings above, so
        /// one index picks both the dialog filter and the matching extension.
        /// </summary>
        private readonly string[] librayFileExtentionTable = { "equ", "dyn", "pth" };

        #endregion

        /// <summary>
        /// Initialra instance of frmLibrary class.
        /// </summary>
        public frmLibrary()
        {
            // Must run first, because the two label assignments below need the designer-created
            // controls.
            InitializeComponent();

            // Locale cheange for label in current view.
            lblLibrary.Text = Resources.MSG_LIBRARY_CURRENT_VIEW;
            // Locale cheange for label in file view.
            lblPreview.Text = Resources.MSG_LIBRARY_FILE_VIEW;

            // Initialize dialog.
            InitDialog();
        }

        /// <summary>
        /// Dialog start processing.
        /// </summary>
        protected override ApplicationResult OnStartup()
        {
            // An exception from InitControl is logged and reported as Error, and base.OnStartup is
            // then not called.
            try
            {
                // Initialize of Control function.
                InitControl();
            }
            catch (Exception ex)
            {
                poLogger.Error("ERROR! frmLibrary.OnStartup", ex);

                // Error status.
                return ApplicationResult.Error;
            }

            // Reached only after InitControl has filled LibraryDataTable, which OnProcessCommand
            // later reads.
            return base.OnStartup();
        }

        /// <summary>
        /// Process command from host.
        /// </summary>
        /// <param name="args">Command parameters.</param>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            try
            {
                // Position commands are handled first and return at once, so they never touch
                // fader or library data.
                LocationArgs hostArgs = args as LocationArgs;
                if (hostArgs != null)
                {
                    // Set host window position.
                    base.GetHostDialogLocation(hostArgs.LocationX, hostArgs.LocationY);

                    return ApplicationResult.Success;
                }

                LibraryArgs oConsoleArgs = args as LibraryArgs;

                // Invalid arguments.
                if (oConsoleArgs == null)
                {
                    // Any argument type other than LocationArgs or LibraryArgs lands here; the
                    // form stays open and only the error is returned.
                    Logger.GetInstance().Error("Invalid Argument @ frmLibrary.OnProcessCommand : " + args);
                    return ApplicationResult.Error;
                }
                // Kept on the form so SendCommand can address its reply to the caller of the
                // latest command.
                poInvokeId = oConsoleArgs.CallerId;

                // Get the cooresponding fader or fader management using bank number, layer number and fader number.
                int nFader = DataUtility.GetFaderMngIndex(oConsoleArgs.iBankNo, oConsoleArgs.iLayer, oConsoleArgs.iFader);

                // A returned index of 0 means no fader matched; valid indexes start at 1, which is
                // why the table lookup below subtracts 1.
                if (nFader == 0)
                {
                    // The dialog closes instead of showing data for a missing fader.
                    this.Close();
                    return ApplicationResult.Error;
                }

                // Index nFader - 1 converts the 1-based result into the array position, e.g. a
                // returned 5 reads oFaderMng[4].
                assingFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[nFader - 1].oAssignFader;

                // Get the audio control data using the current fader.
                if (GetAudioControlData(assingFader) == false)
                {
                    // Also closes when the fader is neither input nor output, or its format is not
                    // mono, stereo or surround.
                    this.Close();
                    return ApplicationResult.Error;
                }

                #region Update file information
                // With no EQ file loaded, the grid is refreshed with argument 0 after the fader
                // data was reread, and file info is reset only if the EQ panel is the one on
                // screen.
                if (validFileData[INDEX_EQ] == false)
                {
                    SetShowingEQDataToDataGridView(0);
                    if (indexOfCurrentShowingPanel == INDEX_EQ) InitFileInfomation(INDEX_EQ);
                }

                // Same refresh rule as EQ; when a Dynamics file is loaded, only the bypass display
                // is redrawn so the file's values stay on screen.
                if (validFileData[INDEX_DYNAMICS] == false)
                {
                    SetShowingDynamicsDataToDataGridView(0);
                    if (indexOfCurrentShowingPanel == INDEX_DYNAMICS) InitFileInfomation(INDEX_DYNAMICS);
                }
                else
                {
                    // It shows the bypass of dynamics.
                    ReshowBypass();
                }

                // Same refresh rule for the Path panel.
                if (validFileData[INDEX_PATH] == false)
                {
                    SetShowingPathDataToDataGridView(0);
                    if (indexOfCurrentShowingPanel == INDEX_PATH) InitFileInfomation(INDEX_PATH);
                }

                // Only the visible panel is rechecked; other panels with loaded files keep their
                // earlier apply state until they are shown.
                if (validFileData[indexOfCurrentShowingPanel])
                {
                    // Title display part
                    this.Text = LOG_TITLE_LIBRARY + LibraryDataTable[1][indexOfCurrentShowingPanel].GetResourceString();

                    // If control data in file is valid, then check it in current fader.
                    enableApplyArray[indexOfCurrentShowingPanel] = LibraryData.CanApply(LibraryDataTable[1][indexOfCurrentShowingPanel], LibraryDataTable[0][indexOfCurrentShowingPanel]);

                    // If control data in file is unmatched with audio control data in current fader.
                    if (enableApplyArray[indexOfCurrentShowingPanel])
                    {
                        // CanApply compares the file data (row 1) with the fader's data (row 0); a
                        // match re-enables applying.
                        SetEnableApplyButtonAndCheckBoxes(indexOfCurrentShowingPanel);
                    }
                    else
                    {
                        // On a mismatch the Apply controls are disabled and the user is told why.
                        SetDisableApplyButtonAndCheckBoxes(indexOfCurrentShowingPanel, false);

                        // Shown each time a command arrives while the visible panel's file does
                        // not match the new fader.
                        McMessageBox.Error(
                            Resources.MSG_ERR_LIBRARY_RESOUCE_UNMATCHED,
                            LOG_TITLE_LIBRARY);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception in the steps above, including a null table entry, is logged and
                // reported as Error.
                poLogger.Error("ERROR! frmLibrary.OnProcessCommand", ex);

                // Error status.
                return ApplicationResult.Error;
            }

            // Reached after every branch above, including when no panel has file data loaded.
            return ApplicationResult.Success;
        }

        /// <summary>
        /// Replies to the caller stored by OnProcessCommand; before any command arrives it still
        /// holds the -1 id.
        /// </summary>
        private void SendCommand()
        {
            // A fresh argument object carrying only the caller id, with no bank, layer or fader
            // values set.
            LibraryArgs oConsoleArgs = new LibraryArgs();
            oConsoleArgs.CallerId = poInvokeId;

            // Sends to the same id placed in the arguments, so the caller gets its own id back.
            Console.SendApplicationCommand(poInvokeId, oConsoleArgs);
        }

        /// <summary>
        /// Initialize File Information.
        /// </summary>
        /// <param name="indexOfPanel">Panel index number.</param>
        private void InitFileInfomation(int indexOfPanel)
        {
            // Refresh library data memo.
            LibraryDataTable[0][indexOfPanel].FileMemo = tbFileInfoMemo.Text;

            // Refresh File Info on DataGridView. 
            ShowFileInfomationInFader(indexOfPanel);

            // Make Apply Button Disable.
            btnApplyToCh.Enabled = false;

            // Reset Apply CheckBox.
            foreach (CheckBox checkBox in checkBoxTable[indexOfPanel])
            {
                // Check boxes are left checked but disabled, so the panel shows everything
                // selected while nothing can be applied.
                checkBox.Enabled = false;
                // Pairs with btnApplyToCh being disabled above.
                checkBox.Checked = true;
            }
        }

        /// <summary>
        /// Retrieve control data from the current faders.
        /// </summary>
        /// <param name="oAssignFader">Current fader.</param>
        /// <returns>Result of retrieving.</returns>
        private bool GetAudioControlData(NT110AssignFaderTag oAssignFader)
        {
            // Defaults used if neither fader branch below sets them; idOutUseTo keeps Output_XLR
            // for input faders and is replaced only for output faders.
            FADER_TYPE nFaderType = FADER_TYPE.NOTFADER;
            // Passed unchanged into the LibraryData objects for input faders.
            BusDspID idOutUseTo = BusDspID.Output_XLR;
            // Reset so a format left over from an earlier call is never kept when this call fails.
            formatID = FormatID.OFF;

            // Returns an object whose concrete type depends on the fader kind, hence the type
            // tests and as-casts below.
            object oFader = DataUtility.GetFaderData(oAssignFader);

            // Cast to input fader.
            if (oAssignFader.byType == (int)FADER_TYPE.INPUT)
            {
                // The as-cast gives null instead of throwing when the returned object is not an
                // input path, which is reported as a warning.
                NT110InputPathMngTag oInputPathMng = oFader as NT110InputPathMngTag;
                if (oInputPathMng == null)
                {
                    // A false result makes OnProcessCommand close the dialog.
                    poLogger.Warn(
                        "frmLibrary.GetAudioControlData():Could not get audio control data in input fader.");
                    return false;
                }

                // Processing number of DSP operation gets.
                oDspProcNo = oInputPathMng.oDspProcNo;

                // Get format id.
                formatID = (FormatID)DataUtility.GetFormatIDSetIntSrc(oInputPathMng.oInputSrcNo);
                // Only the three listed formats pass; any other value, including OFF, fails here.
                if (formatID != FormatID.MONO && formatID != FormatID.STEREO && formatID != FormatID.SURROUND)
                {
                    poLogger.Warn(
                        "frmLibrary.GetAudioControlData():FormatID is invalid in input fader.");
                    return false;
                }

                // Set only after every check passes, so the LibraryData objects record the kind of
                // fader that was actually read.
                nFaderType = FADER_TYPE.INPUT;

            }
            else if (oAssignFader.byType == (int)FADER_TYPE.OUTPUT)
            {
                // Cast to output fader.
                NT110OutputDspTag oOutputDsp = oFader as NT110OutputDspTag;
                // Same null check as for input faders, for the output DSP type.
                if (oOutputDsp == null)
                {
                    // Logged separately from the input case so the log shows which fader kind
                    // failed.
                    poLogger.Warn(
                        "frmLibrary.GetAudioControlData():Could not get audio control data in output fader.");
                    return false;
                }

                // Processing number of DSP operation gets.
                oDspProcNo = oOutputDsp.oDspProcNo;

                // Get format id.
                byte outputFormat = DataUtility.GetBusFormat((BusDspID)oAssignFader.byOutputType, oAssignFader.byEntryNo);
                // The bus format byte comes from the output type and entry number on the assign
                // tag, not from the DSP data itself.
                formatID = (FormatID)outputFormat;
                // Same three-format rule as for input faders.
                if (formatID != FormatID.MONO && formatID != FormatID.STEREO && formatID != FormatID.SURROUND)
                {
                    poLogger.Warn(
                        "frmLibrary.GetAudioControlData():FormatID is invalid in output fader.");
                    return false;
                }

                // The output bus id is stored too, so row-0 data carries which output it was read
                // from.
                nFaderType = FADER_TYPE.OUTPUT;
                // Overrides the Output_XLR default only for output faders.
                idOutUseTo = (BusDspID)oAssignFader.byOutputType;
            }
            else
            {
                // Any byType other than input or output ends here, and no row-0 data is rebuilt.
                poLogger.Warn(
                    "frmLibrary.GetAudioControlData():Fader is not Input or Output.");
                // Row 0 of LibraryDataTable keeps whatever it held before this call.
                return false;
            }

            // The enum's numeric value is used as the number of consecutive DSP entries read,
            // starting at byDetails; a value of 2 would read byDetails and byDetails + 1 into
            // slots 0 and 1.
            for (int i = 0; i < (int)formatID; i++)
            {
                // Input and Output By this use the audio control data is acquired.
                Category2Tag oDspLoad = new Category2Tag();
                // Each entry keeps the processing type and advances only the detail number by i.
                Category2Tag.CopyCategory2Tag(ref oDspLoad, oDspProcNo.byType, (byte)(oDspProcNo.byDetails + i));
                // Each returned byte array is stored per channel and sliced further below.
                audioControlDataTable[i] = DataUtility.GetAudioControlData(oDspLoad);
            }

            // Slots past the format's channel count are filled with copies of slot 0, so every
            // slot up to MAX_AUDIO_CONTROL_DATA_IN_LIBRARY holds data of the same length.
            for (int i = (int)formatID; i < MAX_AUDIO_CONTROL_DATA_IN_LIBRARY; i++)
            {
                // Copies rather than shares slot 0, so a later change to one slot does not show up
                // in the others.
                audioControlDataTable[i] = new byte[audioControlDataTable[0].Length];
                // Relies on slot 0 having been filled by the loop above.
                Array.Copy(audioControlDataTable[0], audioControlDataTable[i], audioControlDataTable[0].Length);
            }

            // Abstract data of each processing of control data is saved.
            byte[][] eqControlData = new byte[MAX_AUDIO_CONTROL_DATA_IN_LIBRARY][];
            // Each slice array has one entry per slot, matching the control data table.
            byte[][] dynamicsControlData = new byte[MAX_AUDIO_CONTROL_DATA_IN_LIBRARY][];
            // Same per-slot layout as the EQ and Dynamics slices.
            byte[][] pathControlData = new byte[MAX_AUDIO_CONTROL_DATA_IN_LIBRARY][];
            // Runs over every slot, including the padded copies, so each LibraryData gets a full
            // set.
            for (int i = 0; i < MAX_AUDIO_CONTROL_DATA_IN_LIBRARY; i++)
            {
                // Each slice is a new array, so later edits to library data do not change the
                // fader's control bytes.
                eqControlData[i] = new byte[SIZE_EQ];
                // The EQ block is taken from byte offset 64 for SIZE_EQ bytes.
                Array.Copy(audioControlDataTable[i], 64, eqControlData[i], 0, SIZE_EQ);

                // Separate buffer for the dynamics slice of this slot.
                dynamicsControlData[i] = new byte[SIZE_DYN];
                // The Dynamics block starts at offset 64 + 28 = 92.
                Array.Copy(audioControlDataTable[i], (64 + 28), dynamicsControlData[i], 0, SIZE_DYN);

                // Separate buffer for the path slice of this slot.
                pathControlData[i] = new byte[SIZE_PATH];
                // The Path block starts at offset 64 + 160 = 224.
                Array.Copy(audioControlDataTable[i], (64 + 160), pathControlData[i], 0, SIZE_PATH);
            }

            // Row 0 of LibraryDataTable always describes the fader just read, and OnProcessCommand
            // compares it with row 1.
            LibraryDataTable[0][INDEX_EQ] = new LibraryData(nFaderType, idOutUseTo, formatID, eqControlData);
            // Uses the same fader type, output id and format as the EQ entry.
            LibraryDataTable[0][INDEX_DYNAMICS] = new LibraryData(nFaderType, idOutUseTo, formatID, dynamicsControlData);
            // Replaced only when every step above succeeds; all three are written together.
            LibraryDataTable[0][INDEX_PATH] = new LibraryData(nFaderType, idOutUseTo, formatID, pathControlData);

            // True only after all three row-0 entries are replaced.
            return true;
        }

        /// <summary>
        /// Initialize panel of classification EQ, Dynamics, Path.
        /// </summary>
        private void InitControl()
        {
            // Initialize memo field.
            tbFileInfoMemo.Text = "";

            // All LibraryData in LibraryDataTable are initialized by default values.
            LibraryDataTable[0] = new LibraryData[3];
            // Both rows are rebuilt as new arrays, dropping any file data loaded earlier.
            LibraryDataTable[1] = new LibraryData[3];

            // Loop bound comes from validFileData, whose length 3 matches the three panels and
            // both rows.
            for (int i = 0; i < validFileData.Length; i++)
            {
                // Initialize valid flag of file data.
                validFileData[i] = false;
                // Default objects keep every entry non-null until real fader data replaces row 0.
                LibraryDataTable[0][i] = new LibraryData();
                // Row 1 stays default until a file is loaded, which validFileData records as false
                // here.
                LibraryDataTable[1][i] = new LibraryData();
            }

            // OK and Cancel are hidden and disabled, so they are neither shown nor usable.
            btnCancel.Visible = false;
            // Disabled as well as hidden.
            btnCancel.Enabled = false;

            // Same as Cancel.
            btnOK.Visible = false;
            // Disabled as well as hidden.
            btnOK.Enabled = false;

            #region Initialize File Information
            // Location of DataGridView to show file infomation on file view.
            dgvFileInfomation.Location = new Point(17, 14);

            // Runs after the location is set, because the memo box and bold line are placed from
            // the grid's location.
            InitFileInfoDataGridView();
            #endregion

            #region Initialize label
            // Both labels share one position; only one is visible at a time, the current-view
            // label first.
            lblLibrary.Location = new Point(15, 131);
            // The current-view label is the one shown at startup.
            lblLibrary.Visible = true;

            // Placed at the same point as lblLibrary so the two labels can be swapped in place.
            lblPreview.Location = new Point(15, 131);
            // Hidden at startup.
            lblPreview.Visible = false;
            #endregion

            // Sets up graphPanelTable in the same EQ, Dynamics, Path order as panelTable below.
            InitShowingGraph();

            #region Initialize EQ panel

            // Only the EQ panel starts visible, matching indexOfCurrentShowingPanel being set to
            // INDEX_EQ at the end.
            panelEQ.Visible = true;
            // All three panels share this location and are shown one at a time.
            panelEQ.Location = new Point(7, 158);
            // Height follows the base panel, 170 pixels shorter than pnlBaseFormCenter.
            panelEQ.Size = new Size(560, (pnlBaseFormCenter.Height - 170));
            // Slot 0 holds EQ, slot 1 Dynamics and slot 2 Path.
            panelTable[0] = panelEQ;

            // Creates the EQ check boxes and grid inside panelEQ.
            InitEQPanel();
            #endregion

            #region Initialize Dynamics panel

            // Hidden until the Dynamics panel is selected.
            panelDyn.Visible = false;
            // Same location as the EQ panel.
            panelDyn.Location = new Point(7, 158);
            // Same size rule as the EQ panel.
            panelDyn.Size = new Size(560, (pnlBaseFormCenter.Height - 170));
            // Slot 1 of panelTable.
            panelTable[1] = panelDyn;

            // Creates the Dynamics check boxes and grid inside panelDyn.
            InitDynamicsPanel();
            #endregion

            #region Initialize Path panel

            // Hidden until the Path panel is selected.
            panelPath.Visible = false;
            // Same location as the other two panels.
            panelPath.Location = new Point(7, 158);
            // Wider than the other two panels, 900 rather than 560 pixels.
            panelPath.Size = new Size(900, (pnlBaseFormCenter.Height - 170));
            // Slot 2 of panelTable.
            panelTable[2] = panelPath;

            // Builds the Path panel's contents.
            InitPathPanel();
            #endregion

            // Set panel index of currently showing at EQ state.
            indexOfCurrentShowingPanel = INDEX_EQ;
        }

        /// <summary>
        /// Initialize graph of showing.
        /// </summary>
        private void InitShowingGraph()
        {
            // Same slot order as panelTable, so one panel index selects both the table panel and
            // its graph panel.
            graphPanelTable[0] = eqGraphPanel;
            // Slot 1 holds the Dynamics graph.
            graphPanelTable[1] = dynGraphPanel;
            // Slot 2 holds the Path graph.
            graphPanelTable[2] = pathGraphPanel;

            // Only the EQ graph starts visible, matching the EQ panel.
            eqGraphPanel.Visible = true;
            // All graph panels sit at x = 580, to the right of the 560-pixel table panels that
            // start at x = 7.
            eqGraphPanel.Location = new Point(580, 14);
            // Height tracks the base panel, 20 pixels shorter.
            eqGraphPanel.Size = new Size(310, pnlBaseFormCenter.Size.Height - 20);

            // Hidden at startup like the Dynamics panel.
            dynGraphPanel.Visible = false;
            // Starts higher and is taller than the EQ graph, leaving room for two stacked graphs.
            dynGraphPanel.Location = new Point(580, 4);
            // Only 10 pixels shorter than the base panel.
            dynGraphPanel.Size = new Size(310, pnlBaseFormCenter.Size.Height - 10);

            // Hidden at startup like the Path panel.
            pathGraphPanel.Visible = false;
            // Same top as the EQ graph.
            pathGraphPanel.Location = new Point(580, 14);
            // Fixed height of 80 pixels, unlike the other two.
            pathGraphPanel.Size = new Size(310, 80);

            // EQ/Filter
            eqFilterPictureBox.Location = new Point(4, 65);
            // Placed 65 pixels down inside the EQ graph panel.
            eqFilterPictureBox.Size = new Size(290, 213);

            // Dynamics
            graphTitleDynamicsLabel.Location = new Point(110, 10);
            // The Dynamics graph is a 213-pixel square under its title.
            dynamicsPictureBox.Location = new Point(31, 28);
            // Square size of 213 pixels.
            dynamicsPictureBox.Size = new Size(213, 213);

            // Comp2
            graphTitleComp2Label.Location = new Point(96, 254);
            // Comp2 is drawn under the Dynamics graph at y = 270, as a smaller 177-pixel square.
            comp2PictureBox.Location = new Point(31, 270);
            // Square size of 177 pixels.
            comp2PictureBox.Size = new Size(177, 177);
        }

        /// <summary>
        /// Initialize HeaderControl.
        /// </summary>
        private void InitFileInfoDataGridView()
        {
            // One column per width entry, so the grid has 2 columns: labels 90 wide and values 450
            // wide.
            ExDataGridViewTextBoxColumn[] txtcolumnTable =
                                    AryNewer<ExDataGridViewTextBoxColumn>.NewArray(fileInfoColumnWidthTable.Length);

            // Clearing first lets the method run again without piling up columns.
            dgvFileInfomation.Columns.Clear();
            // Columns are added before widths are set, because the loop below indexes the added
            // columns.
            dgvFileInfomation.Columns.AddRange(txtcolumnTable);

            // Width of Library DataGridView.
            int totalWidth = 0;
            // Widths sum to 540, so the grid below is 543 pixels wide including the 3-pixel
            // border.
            for (int columnIndex = 0; columnIndex < dgvFileInfomation.ColumnCount; columnIndex++)
            {
                // Running total used for the grid width.
                totalWidth += fileInfoColumnWidthTable[columnIndex];
                // Width taken from the same table entry as the total.
                dgvFileInfomation.Columns[columnIndex].Width = fileInfoColumnWidthTable[columnIndex];
            }
            // File Infomation Memo part 256Byte.
            txtcolumnTable[1].MaxInputByte = 256;

            // One row per header entry: file name, created, last updated and memo.
            DataGridViewRow[] rowList = AryNewer<DataGridViewRow>.NewArray(fileInfoRowHeaderTable.Length);
            // Same clear-then-add pattern as the columns.
            dgvFileInfomation.Rows.Clear();
            // Rows are added before heights are set below.
            dgvFileInfomation.Rows.AddRange(rowList);

            // Height of Library DataGridView.
            int totalHeight = 0;
            // Rows 0 to 2 are 16 pixels and row 3 is 48, giving 96 in total and a grid height of
            // 99.
            for (int rowIndex = 0; rowIndex < dgvFileInfomation.RowCount; rowIndex++)
            {
                // Row 3 is the memo row, so it is taller.
                if (rowIndex == 3)
                {
                    // File Infomation Memo part 16 * 3(48)
                    totalHeight += 48;
                    // Memo row height is three normal rows.
                    dgvFileInfomation.Rows[rowIndex].Height = 48;
                }
                else
                {
                    // Normal row height.
                    totalHeight += 16;
                    // Height applied to the row itself.
                    dgvFileInfomation.Rows[rowIndex].Height = 16;
                }

                // Column 0 holds the row headers, centered.
                dgvFileInfomation[0, rowIndex].Value = fileInfoRowHeaderTable[rowIndex];
                // Centered header text.
                dgvFileInfomation[0, rowIndex].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            // Grid sized to exactly fit its cells plus a 3-pixel margin, so it does not scroll.
            dgvFileInfomation.Size = (new Size(totalWidth + 3, totalHeight + 3 ));
            // Vertical bold line as tall as the grid.
            lblFileInfoBoldLine1.Size = (new Size(1, totalHeight + 3));
            // The line sits on the column 0/column 1 border: 17 + 90 = 107.
            lblFileInfoBoldLine1.Location = new Point(
                dgvFileInfomation.Location.X + fileInfoColumnWidthTable[0],
                dgvFileInfomation.Location.Y);

            // File Infomation Memo part 16 * 3(48)
            tbFileInfoMemo.Size = new Size(
                fileInfoColumnWidthTable[1] - 6,
                dgvFileInfomation.Rows[3].Height - 6);

            // The memo box overlays row 3's value cell: x = 17 + 90 + 4 = 111 and y = 14 + 48 + 4
            // = 66, where 48 is the total height of rows 0 to 2.
            tbFileInfoMemo.Location = new Point(
                dgvFileInfomation.Location.X + fileInfoColumnWidthTable[0] + 4,
                dgvFileInfomation.Location.Y + 16 * 3 + 4);

            // Placeholder values shown until real file information replaces them.
            dgvFileInfomation[1, 0].Value = "untitled";
            // Dash placeholder in the created row.
            dgvFileInfomation[1, 1].Value = "-";
            // Dash placeholder in the last-updated row.
            dgvFileInfomation[1, 2].Value = "-";
            // The memo cell starts empty; typed memo text goes through tbFileInfoMemo.
            dgvFileInfomation[1, 3].Value = "";
        }
        #region EQ panel
        /// <summary>
        /// Initialize panel of EQ.
        /// </summary>
        private void InitEQPanel()
        {
            // Shared top position of every check box in this panel.
            int tempLocationY = 6;

            #region Create CheckBox and HeaderControl.
            // Create amount of instances as many as HeaderControl of Apply.
            checkBoxTable[INDEX_EQ] = new CheckBox[eqColumnWidthTable.Length];

            // Seven boxes, one per EQ column: index 0 is Apply All over the row-header column, and
            // 1 to 6 cover EQ1 to EQ4 and the two filters.
            for (int i = 0; i < checkBoxTable[INDEX_EQ].Length; i++)
            {
                // Each box is added to panelEQ so it shows and hides with that panel.
                checkBoxTable[INDEX_EQ][i] = new CheckBox();
                // Add to Controls.
                panelEQ.Controls.Add(checkBoxTable[INDEX_EQ][i]);
            }
            #endregion

            #region Setting CheckBox Apply All For EQ
            // CheckBox Apply All header.
            checkBoxTable[INDEX_EQ][0].AutoSize = true;
            // The Apply All box sits over the row-header column at the panel's left margin.
            checkBoxTable[INDEX_EQ][0].Location = new Point(9, tempLocationY);
            // Distinct name from the per-column boxes.
            checkBoxTable[INDEX_EQ][0].Name = "ApplyAllCheckBoxOnEQPanel";
            // Wider than the per-column boxes.
            checkBoxTable[INDEX_EQ][0].Size = new Size(80, 16);
            // Tab order starts at 4 and continues through the per-column boxes.
            checkBoxTable[INDEX_EQ][0].TabIndex = 4;
            // Label text for Apply All.
            checkBoxTable[INDEX_EQ][0].Text = TEXT_APPLY_ALL;
            // Uses the visual-style back color.
            checkBoxTable[INDEX_EQ][0].UseVisualStyleBackColor = true;
            // Starts checked, as do all per-column boxes.
            checkBoxTable[INDEX_EQ][0].Checked = true;
            // Apply All uses its own handler, separate from the per-column boxes.
            checkBoxTable[INDEX_EQ][0].CheckedChanged += new EventHandler(checkBoxApplyAll_CheckedChanged);
            #endregion

            #region Setting CheckBox Apply each header in EQ
            // First column box starts at 90 + 12 = 102, just past the row-header column.
            int nextLocationX = eqColumnWidthTable[0] + 12;
            // Starts at 1 because box 0 was set up above.
            for (int i = 1; i < checkBoxTable[INDEX_EQ].Length; i++)
            {
                // Same settings as the Apply All box except for position, name, size and text.
                checkBoxTable[INDEX_EQ][i].AutoSize = true;
                // Boxes then fall at 102, 177, 252 and so on, one 75-pixel column apart.
                checkBoxTable[INDEX_EQ][i].Location = new Point(nextLocationX, tempLocationY);
                // Names end in the column index, 1 to 6.
                checkBoxTable[INDEX_EQ][i].Name = "ApplyCheckBoxOnEQPanel" + i;
                // Narrower than the Apply All box.
                checkBoxTable[INDEX_EQ][i].Size = new Size(70, 16);
                // Tab indexes 5 to 10 follow the Apply All box.
                checkBoxTable[INDEX_EQ][i].TabIndex = 4 + i;
                // Per-column label text.
                checkBoxTable[INDEX_EQ][i].Text = TEXT_APPLY;
                // Same back-color style as Apply All.
                checkBoxTable[INDEX_EQ][i].UseVisualStyleBackColor = true;
                // Starts checked, matching the reset in InitFileInfomation.
                checkBoxTable[INDEX_EQ][i].Checked = true;
                // All per-column boxes share one handler.
                checkBoxTable[INDEX_EQ][i].CheckedChanged += new EventHandler(checkBoxApply_CheckedChanged);

                // Advances by the width of the column just covered, keeping each box over its own
                // column.
                nextLocationX += eqColumnWidthTable[i];
            }
            #endregion

            // Builds the grid that the check boxes sit above.
            InitEQDataGridView();
        }

        /// <summary>
        /// Initialize EQ panel DataGridView.
        /// </summary>
        private void InitEQDataGridView()
        {
            // Create HeaderControl.
            ExDataGridViewTextBoxColumn[] eqColumnList = AryNewer<ExDataGridViewTextBoxColumn>.NewArray(eqColumnWidthTable.Length);
            // Seven columns, one per width entry.
            dgvEQ.Columns.Clear();
            // Columns added before widths and headers are set below.
            dgvEQ.Columns.AddRange(eqColumnList);

            // Create row of Header.
            DataGridViewRow[] rowList = AryNewer<DataGridViewRow>.NewArray(eqRowHeaderTable.Length);
            // Six rows: a header row and five parameter rows.
            dgvEQ.Rows.Clear();
            // Rows must exist before the loops below index cells.
            dgvEQ.Rows.AddRange(rowList);

            // Width of EQ DataGridView.
            int totalWidth = 0;
            // Row 0 holds the column headers, so cell [0,0] is set here and then set again to ""
            // by the row loop.
            for (int i = 0; i < dgvEQ.ColumnCount; i++)
            {
                // Widths sum to 90 + 6 × 75 = 540.
                totalWidth += eqColumnWidthTable[i];
                // Width taken from the same table entry as the total.
                dgvEQ.Columns[i].Width = eqColumnWidthTable[i];
                // Column header written into row 0.
                dgvEQ[i, 0].Value = eqColumnHeaderTable[i];
            }

            // Height of EQ DataGridView.
            int totalHeight = 0;
            // Six 16-pixel rows give a height of 96, so the grid is 543 × 99.
            for (int i = 0; i < dgvEQ.RowCount; i++)
            {
                // Running total for the grid height.
                totalHeight += 16;
                // Every EQ row is the same height.
                dgvEQ.Rows[i].Height = 16;
                // Column 0 holds the row labels.
                dgvEQ[0, i].Value = eqRowHeaderTable[i];
            }

            // Placed under the check boxes, which sit at y = 6 and are 16 tall.
            dgvEQ.Location = new Point(9, 28);
            // Sized to fit all cells plus a 3-pixel margin, so the grid does not scroll.
            dgvEQ.Size = new Size(totalWidth + 3, totalHeight + 3);

            // Horizontal bold line under the header row.
            labelEQBoldLineToko.Size = new Size(totalWidth + 3, 1);
            // At y = 28 + 16 = 44, the header row's bottom edge.
            labelEQBoldLineToko.Location = new Point(
                dgvEQ.Location.X,
                dgvEQ.Location.Y + 16);
            // Vertical bold line as tall as the grid.
            labelEQBoldLineTate.Size = new Size(1, totalHeight + 3);
            // At x = 9 + 90 = 99, the edge of the row-label column.
            labelEQBoldLineTate.Location = new Point(
                dgvEQ.Location.X + eqColumnWidthTable[0],
                dgvEQ.Location.Y);

            // Spans EQ1 to EQ4 only, 4 × 75 − 3 = 297 pixels wide and 15 tall, so the two filter
            // columns are not covered.
            labelEQ1_EQ4_OnOff.Size = new Size(
                eqColumnWidthTable[1] + eqColumnWidthTable[2] + eqColumnWidthTable[3] + eqColumnWidthTable[4] - 3,
                dgvEQ.Rows[1].Height - 1);

            // Placed in the On/Off row at x = 9 + 90 + 4 = 103 and y = 28 + 16 + 2 = 46.
            labelEQ1_EQ4_OnOff.Location = new Point(
                dgvEQ.Location.X + eqColumnWidthTable[0] + 4,
                dgvEQ.Location.Y + 16 + 2);
        }
        #endregion

        #region Dynamics panel
        /// <summary>
        /// Initialize panel of Dynamics.
        /// </summary>
        private void InitDynamicsPanel()
        {
            // Same top position as the EQ panel's check boxes.
            int tempLocationY = 6;

            #region Create CheckBox and HeaderControl.
            // Four boxes: Apply All plus one each for Comp1, Gate/Exp and Comp2.
            checkBoxTable[INDEX_DYNAMICS] = new CheckBox[dynamicsColumnWidthTable.Length];

            // Each box is added to panelDyn so it shows and hides with that panel.
            for (int i = 0; i < checkBoxTable[INDEX_DYNAMICS].Length; i++)
            {
                // One new box per Dynamics column.
                checkBoxTable[INDEX_DYNAMICS][i] = new CheckBox();
                // Add to Controls.
                panelDyn.Controls.Add(checkBoxTable[INDEX_DYNAMICS][i]);
            }
            #endregion

            #region Setting CheckBox Apply All For Dynamics
            // CheckBox Apply All header.
            checkBoxTable[INDEX_DYNAMICS][0].AutoSize = true;
            // Same Apply All position as on the EQ panel.
            checkBoxTable[INDEX_DYNAMICS][0].Location = new Point(9, tempLocationY);
            // Distinct name from the EQ panel's Apply All box.
            checkBoxTable[INDEX_DYNAMICS][0].Name = "ApplyAllCheckBoxOnDynPanel";
            // Same size as the EQ panel's Apply All box.
            checkBoxTable[INDEX_DYNAMICS][0].Size = new Size(80, 16);
            // Same tab start as on the EQ panel.
            checkBoxTable[INDEX_DYNAMICS][0].TabIndex = 4;
            // Label text for Apply All.
            checkBoxTable[INDEX_DYNAMICS][0].Text = TEXT_APPLY_ALL;
            // Uses the visual-style back color.
            checkBoxTable[INDEX_DYNAMICS][0].UseVisualStyleBackColor = true;
            // Starts checked.
            checkBoxTable[INDEX_DYNAMICS][0].Checked = true;
            // Uses the same Apply All handler as the EQ panel.
            checkBoxTable[INDEX_DYNAMICS][0].CheckedChanged += new EventHandler(checkBoxApplyAll_CheckedChanged);
            #endregion

            #region Setting CheckBox Apply each header in Dynamics
            // Start x comes from the EQ width table; its first entry is 90, the same as the
            // Dynamics table's, so boxes start at 102.
            int nextLocationX = eqColumnWidthTable[0] + 12;
            // Starts at 1 because box 0 was set up above.
            for (int i = 1; i < checkBoxTable[INDEX_DYNAMICS].Length; i++)
            {
                // Same settings pattern as the EQ per-column boxes.
                checkBoxTable[INDEX_DYNAMICS][i].AutoSize = true;
                // Boxes fall at 102, 177 and 252.
                checkBoxTable[INDEX_DYNAMICS][i].Location = new Point(nextLocationX, tempLocationY);
                // Names end in the column index, 1 to 3.
                checkBoxTable[INDEX_DYNAMICS][i].Name = "ApplyCheckBoxOnDynPanel" + i;
                // Same size as the EQ per-column boxes.
                checkBoxTable[INDEX_DYNAMICS][i].Size = new Size(70, 16);
                // Tab indexes 5 to 7.
                checkBoxTable[INDEX_DYNAMICS][i].TabIndex = 4 + i;
                // Per-column label text.
                checkBoxTable[INDEX_DYNAMICS][i].Text = TEXT_APPLY;
                // Same back-color style as the other boxes.
                checkBoxTable[INDEX_DYNAMICS][i].UseVisualStyleBackColor = true;
                // Starts checked.
                checkBoxTable[INDEX_DYNAMICS][i].Checked = true;
                // Shares the per-column handler with the EQ panel.
                checkBoxTable[INDEX_DYNAMICS][i].CheckedChanged += new EventHandler(checkBoxApply_CheckedChanged);

                // Steps by the Dynamics column widths, each 75.
                nextLocationX += dynamicsColumnWidthTable[i];
            }
            #endregion

            // Builds the Dynamics grid after its check boxes exist.
            InitDynamicsDataGridView();
        }
        #endregion
    }
}
