/*
 * A setup dialog for picking one resource name, or a bitmap of channel cells, from a grid of
 * toggle buttons whose contents depend on the category chosen in a combo box. OnProcessCommand
 * stores the caller id, output flag and mode, has InitForm rebuild the category list for that
 * caller, then uses FindArray to select the category that holds the incoming value and marks that
 * value in the grid. Each category change goes through cmbGroup_SelectedIndexChanged, which
 * resizes the grid, loads its labels, and marks cells as unwished or disabled from bus channel
 * counts, the caller id and TR-LINK settings. OK, or a double-click on a usable cell, has
 * CreateResult pack the grid value into a ResourceIdArgs. That result is sent to the caller's id,
 * or to a replacement id after a bitmap check for some DSP callers, and the form closes. The
 * fields set in OnProcessCommand are read by every later step, so that command must arrive before
 * the user acts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text.RegularExpressions;

using MixingConsole.FrameWork;
using MixingConsole.Data;
using MixingConsole.Communicate;
using MixingConsole.Controls;
using MixingConsole.Common;

namespace MixingConsole.SetupApp.SourceGroup
{
    public partial class frmOutputDspResource : SetupAppForm
    {
        /// <summary>
        /// Substring used to recognise link categories and link values: "TR-LINK7" and
        /// "TR-LINK7-12" both contain it, while none of the other category names do.
        /// </summary>
        private const string COMBO_ITEM_TR_LINK = "TR-LINK";

        /// <summary>
        /// Set from each command in OnProcessCommand and read by InitForm, the grid setup,
        /// CreateUnwhisList, SetFormTitle and btnOK_Click; until the first command arrives it holds
        /// -1.
        /// </summary>
        private enInvokeId penCallerId = (enInvokeId)(-1);
        /// <summary>
        /// Name of the combo category that holds the current value; cmbGroup_SelectedIndexChanged
        /// compares it with the newly chosen item to decide whether to re-match the value in the
        /// grid.
        /// </summary>
        private string psSelCmb = string.Empty;
        /// <summary>
        /// Mode from the incoming ResourceIdArgs; only InitForm reads it, and only for the
        /// AFL1_CHANNEL caller, where 0 removes FOLLOW from the list.
        /// </summary>
        private int piArgMode;
        /// <summary>
        /// Output flag from the incoming ResourceIdArgs; CreateUnwhisList passes range mode 2 to
        /// ChkTrSettingRange when it is true and mode 1 when it is false.
        /// </summary>
        private bool pbOutputResource;

        /// <summary>
        /// Each member's value is an index into arySelList. For MASTER, GROUP, AUX, MT, MONI, OTHER
        /// and FOLLOW, ToString gives the combo text, so InitForm can remove those items by enum
        /// name; N_1 and BITMAP differ from their combo texts "N-1" and "BITMAP(ON/OFF)", so those
        /// two are removed by literal strings.
        /// </summary>
        public enum SELECT_CMB
        {
            MASTER,         //0
            GROUP,
            AUX,
            N_1,
            MT,
            MONI,
            OTHER,
            FOLLOW,
            BITMAP,
        }

        /// <summary>
        /// All 29 combo categories in display order: eight named groups, TR-LINK1 to TR-LINK20, and
        /// the bitmap category. InitForm adds the full list for every caller and then removes what
        /// that caller must not see, so this order decides which item ends up at index 0.
        /// </summary>
        private string[] aryCmbList = new string[] {
            "MASTER",
            "GROUP",
            "AUX",
            "N-1",
            "MT",
            "MONI",
            "OTHER",
            "FOLLOW",
            "TR-LINK1",
            "TR-LINK2",
            "TR-LINK3",
            "TR-LINK4",
            "TR-LINK5",
            "TR-LINK6",
            "TR-LINK7",
            "TR-LINK8",
            "TR-LINK9",
            "TR-LINK10",
            "TR-LINK11",
            "TR-LINK12",
            "TR-LINK13",
            "TR-LINK14",
            "TR-LINK15",
            "TR-LINK16",
            "TR-LINK17",
            "TR-LINK18",
            "TR-LINK19",
            "TR-LINK20",
            "BITMAP(ON/OFF)"
        };

        /// <summary>
        /// Button labels for each category, indexed by SELECT_CMB and scanned in this order by
        /// FindArray. Entry 8, the bitmap layout, holds 384 cells: masters at 0-23, groups at
        /// 32-63, N-1 at 64-191, MT at 192-319, AUX at 320-367, and monitor entries from 369 to
        /// 383. Each run of eight is stored highest first. 384 cells fill 48 rows of the grid's 8
        /// columns.
        /// </summary>
        private string[][] arySelList = {
            // 0
            new string[]{
                "M1-1",                                // MASTER CHANNEL
                "M1-2",
                "M1-3",
                "M1-4",
                "M1-5",
                "M1-6",
                "M1-7",
                "M1-8",
                "M2-1",
                "M2-2",
                "M2-3",
                "M2-4",
                "M2-5",
                "M2-6",
                "M2-7",
                "M2-8",
                "M3-1",
                "M3-2",
                "M3-3",
                "M3-4",
                "M3-5",
                "M3-6",
                "M3-7",
                "M3-8",
                "M1-1+2",
                "M2-1+2",
            },
            // 1
            new string[]{
                "G1",                                // GROUP CHANNEL
                "G2",
                "G3",
                "G4",
                "G5",
                "G6",
                "G7",
                "G8",
                "G9",
                "G10",
                "G11",
                "G12",
                "G13",
                "G14",
                "G15",
                "G16",
                "G17",
                "G18",
                "G19",
                "G20",
                "G21",
                "G22",
                "G23",
                "G24",
                "G25",
                "G26",
                "G27",
                "G28",
                "G29",
                "G30",
                "G31",
                "G32"
            },
            // 2
            new string[]{
                "AUX1",                                // AUX CHANNEL
                "AUX2",
                "AUX3",
                "AUX4",
                "AUX5",
                "AUX6",
                "AUX7",
                "AUX8",
                "AUX9",
                "AUX10",
                "AUX11",
                "AUX12",
                "AUX13",
                "AUX14",
                "AUX15",
                "AUX16",
                "AUX17",
                "AUX18",
                "AUX19",
                "AUX20",
                "AUX21",
                "AUX22",
                "AUX23",
                "AUX24",
                "AUX25",
                "AUX26",
                "AUX27",
                "AUX28",
                "AUX29",
                "AUX30",
                "AUX31",
                "AUX32",
                "AUX33",
                "AUX34",
                "AUX35",
                "AUX36",
                "AUX37",
                "AUX38",
                "AUX39",
                "AUX40",
                "AUX41",
                "AUX42",
                "AUX43",
                "AUX44",
                "AUX45",
                "AUX46",
                "AUX47",
                "AUX48",
            },
            // 3
            new string[]{
                "N-1 1",                                // NM1 CHANNEL
                "N-1 2",
                "N-1 3",
                "N-1 4",
                "N-1 5",
                "N-1 6",
                "N-1 7",
                "N-1 8",
                "N-1 9",
                "N-1 10",
                "N-1 11",
                "N-1 12",
                "N-1 13",
                "N-1 14",
                "N-1 15",
                "N-1 16",
                "N-1 17",
                "N-1 18",
                "N-1 19",
                "N-1 20",
                "N-1 21",
                "N-1 22",
                "N-1 23",
                "N-1 24",
                "N-1 25",
                "N-1 26",
                "N-1 27",
                "N-1 28",
                "N-1 29",
                "N-1 30",
                "N-1 31",
                "N-1 32",
                "N-1 33",
                "N-1 34",
                "N-1 35",
                "N-1 36",
                "N-1 37",
                "N-1 38",
                "N-1 39",
                "N-1 40",
                "N-1 41",
                "N-1 42",
                "N-1 43",
                "N-1 44",
                "N-1 45",
                "N-1 46",
                "N-1 47",
                "N-1 48",
                "N-1 49",
                "N-1 50",
                "N-1 51",
                "N-1 52",
                "N-1 53",
                "N-1 54",
                "N-1 55",
                "N-1 56",
                "N-1 57",
                "N-1 58",
                "N-1 59",
                "N-1 60",
                "N-1 61",
                "N-1 62",
                "N-1 63",
                "N-1 64",
                "N-1 65",
                "N-1 66",
                "N-1 67",
                "N-1 68",
                "N-1 69",
                "N-1 70",
                "N-1 71",
                "N-1 72",
                "N-1 73",
                "N-1 74",
                "N-1 75",
                "N-1 76",
                "N-1 77",
                "N-1 78",
                "N-1 79",
                "N-1 80",
                "N-1 81",
                "N-1 82",
                "N-1 83",
                "N-1 84",
                "N-1 85",
                "N-1 86",
                "N-1 87",
                "N-1 88",
                "N-1 89",
                "N-1 90",
                "N-1 91",
                "N-1 92",
                "N-1 93",
                "N-1 94",
                "N-1 95",
                "N-1 96",
                "N-1 97",
                "N-1 98",
                "N-1 99",
                "N-1 100",
                "N-1 101",
                "N-1 102",
                "N-1 103",
                "N-1 104",
                "N-1 105",
                "N-1 106",
                "N-1 107",
                "N-1 108",
                "N-1 109",
                "N-1 110",
                "N-1 111",
                "N-1 112",
                "N-1 113",
                "N-1 114",
                "N-1 115",
                "N-1 116",
                "N-1 117",
                "N-1 118",
                "N-1 119",
                "N-1 120",
                "N-1 121",
                "N-1 122",
                "N-1 123",
                "N-1 124",
                "N-1 125",
                "N-1 126",
                "N-1 127",
                "N-1 128",
            },
            // 4
            new string[]{
                "MT1",                                // MT CHANNEL
                "MT2",
                "MT3",
                "MT4",
                "MT5",
                "MT6",
                "MT7",
                "MT8",
                "MT9",
                "MT10",
                "MT11",
                "MT12",
                "MT13",
                "MT14",
                "MT15",
                "MT16",
                "MT17",
                "MT18",
                "MT19",
                "MT20",
                "MT21",
                "MT22",
                "MT23",
                "MT24",
                "MT25",
                "MT26",
                "MT27",
                "MT28",
                "MT29",
                "MT30",
                "MT31",
                "MT32",
                "MT33",
                "MT34",
                "MT35",
                "MT36",
                "MT37",
                "MT38",
                "MT39",
                "MT40",
                "MT41",
                "MT42",
                "MT43",
                "MT44",
                "MT45",
                "MT46",
                "MT47",
                "MT48",
                "MT49",
                "MT50",
                "MT51",
                "MT52",
                "MT53",
                "MT54",
                "MT55",
                "MT56",
                "MT57",
                "MT58",
                "MT59",
                "MT60",
                "MT61",
                "MT62",
                "MT63",
                "MT64",
                "MT65",
                "MT66",
                "MT67",
                "MT68",
                "MT69",
                "MT70",
                "MT71",
                "MT72",
                "MT73",
                "MT74",
                "MT75",
                "MT76",
                "MT77",
                "MT78",
                "MT79",
                "MT80",
                "MT81",
                "MT82",
                "MT83",
                "MT84",
                "MT85",
                "MT86",
                "MT87",
                "MT88",
                "MT89",
                "MT90",
                "MT91",
                "MT92",
                "MT93",
                "MT94",
                "MT95",
                "MT96",
                "MT97",
                "MT98",
                "MT99",
                "MT100",
                "MT101",
                "MT102",
                "MT103",
                "MT104",
                "MT105",
                "MT106",
                "MT107",
                "MT108",
                "MT109",
                "MT110",
                "MT111",
                "MT112",
                "MT113",
                "MT114",
                "MT115",
                "MT116",
                "MT117",
                "MT118",
                "MT119",
                "MT120",
                "MT121",
                "MT122",
                "MT123",
                "MT124",
                "MT125",
                "MT126",
                "MT127",
                "MT128",
            },
            // 5
            new string[]{
                "MONI1-L",                            // MONITOR CHANNEL
                "MONI1-R",
                "MONI1-C",
                "MONI1-LFE",
                "MONI1-Ls1",
                "MONI1-Rs1",
                "MONI1-Ls2",
                "MONI1-Rs2",
                "MONI1FIX-L",
                "MONI1FIX-R",
                "MONI1FIX-C",
                "MONI1FIX-LFE",
                "MONI1FIX-Ls1",
                "MONI1FIX-Rs1",
                "MONI1FIX-Ls2",
                "MONI1FIX-Rs2",
                "MONI1 LARGE-L",
                "MONI1 LARGE-R",
                "MONI1 SMALL-L",
                "MONI1 SMALL-R",
                "MONI2-L",
                "MONI2-R",
                "MONI2FIX-L",
                "MONI2FIX-R",
                "MONI3-L",
                "MONI3-R",
                "MONI3FIX-L",
                "MONI3FIX-R",
                "MONI4-L",
                "MONI4-R",
                "MONI5-L",
                "MONI5-R",
                "MONI6-L",
                "MONI6-R",
            },
            //6
            new string[]{
                "UTL DOWNMIX1-L",                        // UTILITY CHANNEL
                "UTL DOWNMIX1-R",
                "UTL DOWNMIX2-L",
                "UTL DOWNMIX2-R",
                "OSC 1K/400",
                "AFL1",
                "AFL2",
                "AFL3",
                "AFL4",
                "AFL5",
                "AFL6",
                "AFL7",
                "AFL8",
                "PFL-L",
                "PFL-R",
                "AF/PF1-L",
                "AF/PF1-R",
                "AF/PF2-L",
                "AF/PF2-R",
                "AF/PF3-L",
                "AF/PF3-R",
                "BT",
                "TB OUT"
            },
            //7
            new string[]{
                "FOLLOW"
            },
            //8
            new string[]{
                "M1-8",                                // MASTER CHANNEL
                "M1-7",
                "M1-6",
                "M1-5",
                "M1-4",
                "M1-3",
                "M1-2",
                "M1-1",
                "M2-8",
                "M2-7",
                "M2-6",
                "M2-5",
                "M2-4",
                "M2-3",
                "M2-2",
                "M2-1",
                "M3-8",
                "M3-7",
                "M3-6",
                "M3-5",
                "M3-4",
                "M3-3",
                "M3-2",
                "M3-1",
                "", "", "", "", "", "", "", "",
                "G8",                                // GROUP CHANNEL
                "G7",
                "G6",
                "G5",
                "G4",
                "G3",
                "G2",
                "G1",
                "G16",
                "G15",
                "G14",
                "G13",
                "G12",
                "G11",
                "G10",
                "G9",
                "G24",
                "G23",
                "G22",
                "G21",
                "G20",
                "G19",
                "G18",
                "G17",
                "G32",
                "G31",
                "G30",
                "G29",
                "G28",
                "G27",
                "G26",
                "G25",
                "N-1 8",                                // NM1 CHANNEL
                "N-1 7",
                "N-1 6",
                "N-1 5",
                "N-1 4",
                "N-1 3",
                "N-1 2",
                "N-1 1",
                "N-1 16",
                "N-1 15",
                "N-1 14",
                "N-1 13",
                "N-1 12",
                "N-1 11",
                "N-1 10",
                "N-1 9",
                "N-1 24",
                "N-1 23",
                "N-1 22",
                "N-1 21",
                "N-1 20",
                "N-1 19",
                "N-1 18",
                "N-1 17",
                "N-1 32",
                "N-1 31",
                "N-1 30",
                "N-1 29",
                "N-1 28",
                "N-1 27",
                "N-1 26",
                "N-1 25",
                "N-1 40",
                "N-1 39",
                "N-1 38",
                "N-1 37",
                "N-1 36",
                "N-1 35",
                "N-1 34",
                "N-1 33",
                "N-1 48",
                "N-1 47",
                "N-1 46",
                "N-1 45",
                "N-1 44",
                "N-1 43",
                "N-1 42",
                "N-1 41",
                "N-1 56",
                "N-1 55",
                "N-1 54",
                "N-1 53",
                "N-1 52",
                "N-1 51",
                "N-1 50",
                "N-1 49",
                "N-1 64",
                "N-1 63",
                "N-1 62",
                "N-1 61",
                "N-1 60",
                "N-1 59",
                "N-1 58",
                "N-1 57",
                "N-1 72",
                "N-1 71",
                "N-1 70",
                "N-1 69",
                "N-1 68",
                "N-1 67",
                "N-1 66",
                "N-1 65",
                "N-1 80",
                "N-1 79",
                "N-1 78",
                "N-1 77",
                "N-1 76",
                "N-1 75",
                "N-1 74",
                "N-1 73",
                "N-1 88",
                "N-1 87",
                "N-1 86",
                "N-1 85",
                "N-1 84",
                "N-1 83",
                "N-1 82",
                "N-1 81",
                "N-1 96",
                "N-1 95",
                "N-1 94",
                "N-1 93",
                "N-1 92",
                "N-1 91",
                "N-1 90",
                "N-1 89",
                "N-1 104",
                "N-1 103",
                "N-1 102",
                "N-1 101",
                "N-1 100",
                "N-1 99",
                "N-1 98",
                "N-1 97",
                "N-1 112",
                "N-1 111",
                "N-1 110",
                "N-1 109",
                "N-1 108",
                "N-1 107",
                "N-1 106",
                "N-1 105",
                "N-1 120",
                "N-1 119",
                "N-1 118",
                "N-1 117",
                "N-1 116",
                "N-1 115",
                "N-1 114",
                "N-1 113",
                "N-1 128",
                "N-1 127",
                "N-1 126",
                "N-1 125",
                "N-1 124",
                "N-1 123",
                "N-1 122",
                "N-1 121",
                "MT-8",                                // MT CHANNEL
                "MT-7",
                "MT-6",
                "MT-5",
                "MT-4",
                "MT-3",
                "MT-2",
                "MT-1",
                "MT-16",
                "MT-15",
                "MT-14",
                "MT-13",
                "MT-12",
                "MT-11",
                "MT-10",
                "MT-9",
                "MT-24",
                "MT-23",
                "MT-22",
                "MT-21",
                "MT-20",
                "MT-19",
                "MT-18",
                "MT-17",
                "MT-32",
                "MT-31",
                "MT-30",
                "MT-29",
                "MT-28",
                "MT-27",
                "MT-26",
                "MT-25",
                "MT-40",
                "MT-39",
                "MT-38",
                "MT-37",
                "MT-36",
                "MT-35",
                "MT-34",
                "MT-33",
                "MT-48",
                "MT-47",
                "MT-46",
                "MT-45",
                "MT-44",
                "MT-43",
                "MT-42",
                "MT-41",
                "MT-56",
                "MT-55",
                "MT-54",
                "MT-53",
                "MT-52",
                "MT-51",
                "MT-50",
                "MT-49",
                "MT-64",
                "MT-63",
                "MT-62",
                "MT-61",
                "MT-60",
                "MT-59",
                "MT-58",
                "MT-57",
                "MT-72",
                "MT-71",
                "MT-70",
                "MT-69",
                "MT-68",
                "MT-67",
                "MT-66",
                "MT-65",
                "MT-80",
                "MT-79",
                "MT-78",
                "MT-77",
                "MT-76",
                "MT-75",
                "MT-74",
                "MT-73",
                "MT-88",
                "MT-87",
                "MT-86",
                "MT-85",
                "MT-84",
                "MT-83",
                "MT-82",
                "MT-81",
                "MT-96",
                "MT-95",
                "MT-94",
                "MT-93",
                "MT-92",
                "MT-91",
                "MT-90",
                "MT-89",
                "MT-104",
                "MT-103",
                "MT-102",
                "MT-101",
                "MT-100",
                "MT-99",
                "MT-98",
                "MT-97",
                "MT-112",
                "MT-111",
                "MT-110",
                "MT-109",
                "MT-108",
                "MT-107",
                "MT-106",
                "MT-105",
                "MT-120",
                "MT-119",
                "MT-118",
                "MT-117",
                "MT-116",
                "MT-115",
                "MT-114",
                "MT-113",
                "MT-128",
                "MT-127",
                "MT-126",
                "MT-125",
                "MT-124",
                "MT-123",
                "MT-122",
                "MT-121",
                "AUX8",                                // AUX CHANNEL
                "AUX7",
                "AUX6",
                "AUX5",
                "AUX4",
                "AUX3",
                "AUX2",
                "AUX1",
                "AUX16",
                "AUX15",
                "AUX14",
                "AUX13",
                "AUX12",
                "AUX11",
                "AUX10",
                "AUX9",
                "AUX24",
                "AUX23",
                "AUX22",
                "AUX21",
                "AUX20",
                "AUX19",
                "AUX18",
                "AUX17",
                "AUX32",
                "AUX31",
                "AUX30",
                "AUX29",
                "AUX28",
                "AUX27",
                "AUX26",
                "AUX25",
                "AUX40",
                "AUX39",
                "AUX38",
                "AUX37",
                "AUX36",
                "AUX35",
                "AUX34",
                "AUX33",
                "AUX48",
                "AUX47",
                "AUX46",
                "AUX45",
                "AUX44",
                "AUX43",
                "AUX42",
                "AUX41",
                "",
                "MONI4 VR",                        // MONITOR CHANNEL
                "MONI3 FIX",
                "MONI3 VR",
                "MONI2 FIX",
                "MONI2 VR",
                "MONI1 FIX",
                "MONI1 VR",
                "EXT OUT(GPIO)",
                "",
                "",
                "",
                "",
                "MONI6 VR",
                "",
                "MONI5 VR",
            }
        };

        public frmOutputDspResource()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once before any command arrives. It puts a placeholder item in the combo, which
        /// InitForm later clears, and subscribes to the grid's Action-typed ValueChanged and
        /// CellDoubleClick events. Any exception is logged and reported as ERR_FATAL_ERROR instead
        /// of continuing startup.
        /// </summary>
        protected override ApplicationResult OnStartup()
        {
            try
            {
                cmbGroup.Items.Add("Initializing...");
                // ValueChanged keeps psSelCmb pointing at the category that holds the user's
                // choice.
                this.tbDGVwithOffButton.ValueChanged += 
                    new Action(this.tbDGVwithOffButton_ValueChanged);
                this.tbDGVwithOffButton.CellDoubleClick +=
                    new Action<Object, DataGridViewCellEventArgs>(this.tbDGVwithOffButton_CellDoubleClick);

                // A fixed item height of 20 is set here, while the designer sets only the
                // owner-draw mode.
                cmbGroup.ItemHeight = 20;
            }
            catch (Exception ex)
            {
                Logger.GetInstance().Error("Error happen @ frmOutputDspResource.OnStartup", ex);
                return ApplicationResult.ERR_FATAL_ERROR;
            }

            return base.OnStartup();
        }

        /// <summary>
        /// Lets a double-click confirm the dialog the same way OK does, but only in Char style; in
        /// Bitmap style a double-click is ignored.
        /// </summary>
        private void tbDGVwithOffButton_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.tbDGVwithOffButton.ToggleButtonStyle
                == ToggleButtonedDataGridView.GridStyle.Char)
            {
                // The sender is cast to the base grid type, so this handler expects the event to
                // come from a ToggleButtonedDataGridView.
                ToggleButtonedDataGridView dgv = (ToggleButtonedDataGridView)sender;
                DataGridViewToggleButtonCell cell
                    = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex]
                        as DataGridViewToggleButtonCell;

                // The cell must be a toggle button cell, be enabled and carry a non-empty label.
                // Blank padding cells, such as the ones after a short category, therefore cannot
                // close the dialog.
                if (cell != null
                    && cell.Enabled
                    && (cell.Value != null && cell.Value.Equals("") == false))
                {
                    // btnOK_Click does not use its arguments, so passing nulls is enough; it reads
                    // the value straight from the grid.
                    this.btnOK_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Runs whenever the grid value changes. It records the category shown at that moment, so
        /// that coming back to this category later re-matches the value in
        /// cmbGroup_SelectedIndexChanged.
        /// </summary>
        private void tbDGVwithOffButton_ValueChanged()
        {
            if (cmbGroup.SelectedItem != null)
            {
                psSelCmb = cmbGroup.SelectedItem.ToString();
            }
            Logger.GetInstance().Debug("psSelCmb : " + psSelCmb);
        }

        /// <summary>
        /// Rebuilds the grid for the chosen category. In every case the order is: set RowCount,
        /// reset the unwished list to that size with SetUnwishList, assign ButtonValueItem, set the
        /// style, and then mark areas. Marking comes last because it reads ButtonValueItem.Length
        /// and must not be cleared by the reset.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = cmbGroup.SelectedIndex;
            string strItem = cmbGroup.SelectedItem.ToString();

            // The first reset covers the largest grid, 64 rows by 8 columns, so no flag from a
            // previous category survives before the new RowCount is known.
            bool[] aryIsUnWishList = new bool[512];

            for (int ix = 0; ix < 512; ix++)
            {
                aryIsUnWishList[ix] = false;    // Initialize.
            }
            this.tbDGVwithOffButton.SetUnwhishList(aryIsUnWishList);

            int nSkipCount = 0;

            switch (strItem)
            {
                // 16 rows of 8 columns give 128 cells, which is enough for every Char category
                // except the TR-LINK ones.
                case "MASTER":
                    tbDGVwithOffButton.RowCount = 16;
                    this.SetUnwishList();
                    // This list has 26 labels: M1-1 to M3-8 in ascending order, then the two "+2"
                    // pair entries.
                    this.tbDGVwithOffButton.ButtonValueItem = arySelList[(int)SELECT_CMB.MASTER];
                    this.tbDGVwithOffButton.ToggleButtonStyle = ToggleButtonedDataGridView.GridStyle.Char;

                    // 飛んだ席を無効にして描画しない
                    nSkipCount += DataUtility.GetBusChMax(BusDspID.Master);
                    nSkipCount += DataUtility.GetBusChMax(BusDspID.Master2);
                    nSkipCount += DataUtility.GetBusChMax(BusDspID.Master3);
                    // The skip area starts after the summed channel counts and stops short of the
                    // two pair labels at the end. Example: counts of 8, 8 and 4 give 20, so the
                    // area starts at 20 with length 26 - 20 - 2 = 4, covering M3-5 to M3-8, while
                    // M1-1+2 and M2-1+2 stay usable.
                    this.tbDGVwithOffButton.SetUnwhishArea(nSkipCount, this.tbDGVwithOffButton.ButtonValueItem.Length - nSkipCount - 2);
                    break;

                case "GROUP":
                    tbDGVwithOffButton.RowCount = 16;
                    this.SetUnwishList();
                    this.tbDGVwithOffButton.ButtonValueItem = arySelList[(int)SELECT_CMB.GROUP];
                    this.tbDGVwithOffButton.ToggleButtonStyle = ToggleButtonedDataGridView.GridStyle.Char;
                    // Group以降を無効にして描画しない
                    nSkipCount = DataUtility.GetBusChMax(BusDspID.Group);

                    // Everything past the configured group count is marked. Example: with 24
                    // groups the area is (24, 8), covering G25 to G32. The AUX, N-1 and MT cases
                    // below follow the same pattern over their own lists of 48, 128 and 128
                    // labels.
                    this.tbDGVwithOffButton.SetUnwhishArea(nSkipCount, this.tbDGVwithOffButton.ButtonValueItem.Length - nSkipCount);
                    break;

                case "AUX":
                    tbDGVwithOffButton.RowCount = 16;
                    this.SetUnwishList();
                    this.tbDGVwithOffButton.ButtonValueItem = arySelList[(int)SELECT_CMB.AUX];
                    this.tbDGVwithOffButton.ToggleButtonStyle = ToggleButtonedDataGridView.GridStyle.Char;

                    // AUX以降を無効にして描画しない
                    nSkipCount = DataUtility.GetBusChMax(BusDspID.Aux);

                    this.tbDGVwithOffButton.SetUnwhishArea(nSkipCount, this.tbDGVwithOffButton.ButtonValueItem.Length - nSkipCount);
                    break;

                case "N-1":
                    tbDGVwithOffButton.RowCount = 16;
                    this.SetUnwishList();
                    this.tbDGVwithOffButton.ButtonValueItem = arySelList[(int)SELECT_CMB.N_1];
                    this.tbDGVwithOffButton.ToggleButtonStyle = ToggleButtonedDataGridView.GridStyle.Char;

                    // NM1以降を無効にして描画しない
                    nSkipCount = DataUtility.GetBusChMax(BusDspID.NM1);

                    this.tbDGVwithOffButton.SetUnwhishArea(nSkipCount, this.tbDGVwithOffButton.ButtonValueItem.Length - nSkipCount);
                    break;

                case "MT":
                    tbDGVwithOffButton.RowCount = 16;
                    this.SetUnwishList();
                    this.tbDGVwithOffButton.ButtonValueItem = arySelList[(int)SELECT_CMB.MT];
                    this.tbDGVwithOffButton.ToggleButtonStyle = ToggleButtonedDataGridView.GridStyle.Char;

                    // MT以降を無効にして描画しない
                    nSkipCount = DataUtility.GetBusChMax(BusDspID.Mt);

                    this.tbDGVwithOffButton.SetUnwhishArea(nSkipCount, this.tbDGVwithOffButton.ButtonValueItem.Length - nSkipCount);
                    break;

                // No skip area is marked, so all 34 monitor labels remain selectable.
                case "MONI":
                    tbDGVwithOffButton.RowCount = 16;
                    this.SetUnwishList();
                    this.tbDGVwithOffButton.ButtonValueItem = arySelList[(int)SELECT_CMB.MONI];
                    this.tbDGVwithOffButton.ToggleButtonStyle = ToggleButtonedDataGridView.GridStyle.Char;
                    // 全て選択可.
                    break;

                // The OTHER list has 23 labels: indices 0-4 are the downmix and oscillator
                // entries, 5-12 are AFL1 to AFL8, 13-20 are PFL and AF/PF, 21 is BT and 22 is TB
                // OUT.
                case "OTHER":
                    tbDGVwithOffButton.RowCount = 16;
                    this.SetUnwishList();
                    this.tbDGVwithOffButton.ButtonValueItem = arySelList[(int)SELECT_CMB.OTHER];
                    this.tbDGVwithOffButton.ToggleButtonStyle = ToggleButtonedDataGridView.GridStyle.Char;
                    // Callers not listed here get the whole OTHER list with nothing disabled.
                    switch (this.penCallerId)
                    {  // 以下は、AFLのリソースとしてセットしない値。
                        case enInvokeId.ResourceIdSetting_AFL1_DLG:
                        case enInvokeId.ResourceIdSetting_INT_SOURCE_LARGE_DLG:
                            // Disables AFL1 through TB OUT, leaving only the four downmix labels
                            // and OSC selectable.
                            this.tbDGVwithOffButton.SetDisalbeArea(5, 18);   // [5]-[22]
                            break;
                        case enInvokeId.ResourceIdSetting_AFL5_DLG:
                        case enInvokeId.ResourceIdSetting_AFL1_CHANNEL:
                            // Only TB OUT, the last label, is disabled for these callers.
                            this.tbDGVwithOffButton.SetDisalbeArea(22, 1);   // [22]
                            break;
                    }
                    break;

                case "FOLLOW":
                    tbDGVwithOffButton.RowCount = 16;
                    this.SetUnwishList();
                    this.tbDGVwithOffButton.ButtonValueItem = arySelList[(int)SELECT_CMB.FOLLOW];
                    this.tbDGVwithOffButton.ToggleButtonStyle = ToggleButtonedDataGridView.GridStyle.Char;
                    break;

                // Builds the bitmap grid used by the DSP default callers, where InitForm leaves
                // this as the only item.
                case "BITMAP(ON/OFF)":
                    {
                        // Once any case has assigned ButtonValueItem, this branch leaves the grid,
                        // its areas and any bitmap already loaded exactly as they are.
                        if (this.tbDGVwithOffButton.ButtonValueItem != null)
                        {
                            break;    // 二回時はすることは無い
                        }

                        // 48 rows times 8 columns give 384 cells, which cover the monitor entries
                        // at 369-383. The 46 rows used by other callers give 368 cells, which end
                        // just after the AUX block.
                        if (this.penCallerId == enInvokeId.ResourceIdSetting_DSP1_DSP8_24_48_DLG
                            || this.penCallerId == enInvokeId.ResourceIdSetting_DSP1_DSP8_24_DLG)
                        {
                            tbDGVwithOffButton.RowCount = 48;
                        }
                        else
                        {
                            tbDGVwithOffButton.RowCount = 46;
                        }
                        this.SetUnwishList();
                        this.tbDGVwithOffButton.ButtonValueItem = arySelList[(int)SELECT_CMB.BITMAP];
                        this.tbDGVwithOffButton.ToggleButtonStyle = ToggleButtonedDataGridView.GridStyle.Bitmap;

                        // 無効エリアを描画しない
                        switch (this.penCallerId)
                        {
                            // Each DSP caller disables the block of its own category, matching the
                            // title SetFormTitle gives it: MASTER 0-23, GROUP 32-63, AUX 320-367,
                            // N-1 64-191 and MT 192-319. The DSP8_1, 24 and 24_48 callers disable
                            // nothing here.
                            case enInvokeId.ResourceIdSetting_DSP1_DSP8_3_DLG:
                                {
                                    this.tbDGVwithOffButton.SetDisalbeArea(0, 24);
                                    break;
                                }
                            
                            case enInvokeId.ResourceIdSetting_DSP1_DSP8_5_DLG:
                                {
                                    this.tbDGVwithOffButton.SetDisalbeArea(32, 32);

                                    break;
                                }
                            case enInvokeId.ResourceIdSetting_DSP1_DSP8_7_DLG:
                                {
                                    this.tbDGVwithOffButton.SetDisalbeArea(320, 48);
                                    break;
                                }
                            case enInvokeId.ResourceIdSetting_DSP1_DSP8_9_DLG:
                                {
                                    this.tbDGVwithOffButton.SetDisalbeArea(64, 128);
                                    break;
                                }
                            case enInvokeId.ResourceIdSetting_DSP1_DSP8_11_DLG:
                                {
                                    this.tbDGVwithOffButton.SetDisalbeArea(192, 128);
                                    break;
                                }
                        }

                        // Each call hides the unused tail of one bus block. It starts at the block
                        // base plus the count from GetBusChMax and runs to the block end, except
                        // the MASTER3 block, one run of eight stored highest first, whose unused
                        // channels sit at its start. Example:
                        // the group block is 32 wide at base 32, so with 24 groups the call covers
                        // cells 56-63, which hold G32 down to G25. The bases 16, 32, 320, 64 and
                        // 192 and the widths 8, 32, 48, 128 and 128 must follow the BITMAP layout.
                        nSkipCount = DataUtility.GetBusChMax(BusDspID.Master3);
                        this.tbDGVwithOffButton.SetUnwhishArea(16, 8 - nSkipCount);

                        nSkipCount = DataUtility.GetBusChMax(BusDspID.Group);
                        this.tbDGVwithOffButton.SetUnwhishArea(32 + nSkipCount, 32 - nSkipCount);

                        nSkipCount = DataUtility.GetBusChMax(BusDspID.Aux);
                        this.tbDGVwithOffButton.SetUnwhishArea(320 + nSkipCount, 48 - nSkipCount);

                        nSkipCount = DataUtility.GetBusChMax(BusDspID.NM1);
                        this.tbDGVwithOffButton.SetUnwhishArea(64 + nSkipCount, 128 - nSkipCount);

                        nSkipCount = DataUtility.GetBusChMax(BusDspID.Mt);
                        this.tbDGVwithOffButton.SetUnwhishArea(192 + nSkipCount, 128 - nSkipCount);
                        break;
                    }
                // ここから、TR-LINK
                case "TR-LINK1":
                case "TR-LINK2":
                case "TR-LINK3":
                case "TR-LINK4":
                case "TR-LINK5":
                case "TR-LINK6":
                case "TR-LINK7":
                case "TR-LINK8":
                case "TR-LINK9":
                case "TR-LINK10":
                case "TR-LINK11":
                case "TR-LINK12":
                case "TR-LINK13":
                case "TR-LINK14":
                case "TR-LINK15":
                case "TR-LINK16":
                case "TR-LINK17":
                case "TR-LINK18":
                case "TR-LINK19":
                case "TR-LINK20":
                    {
                        // 64 rows of 8 columns give 512 cells, one for each generated link channel
                        // name.
                        tbDGVwithOffButton.RowCount = 64;
                        this.SetUnwishList();

                        // Labels are built from the selected item plus a 1-based index. For
                        // "TR-LINK3" they run from "TR-LINK3-1" to "TR-LINK3-512", which is the
                        // same format CreateUnwhisList checks and FindArray takes apart again.
                        string[] aryTrChNameList = new string[512];   // 強制的に最大数

                        for (int ix = 0; ix < aryTrChNameList.Length; ++ix)
                        {
                            aryTrChNameList[ix] = strItem + "-" + (ix + 1).ToString();
                        }

                        this.tbDGVwithOffButton.ButtonValueItem = aryTrChNameList;
                        this.tbDGVwithOffButton.ToggleButtonStyle = ToggleButtonedDataGridView.GridStyle.Char;

                        // This replaces the all-false list set just above with per-channel flags.
                        // An empty array comes back only for names without TR-LINK, which cannot
                        // reach this case.
                        this.tbDGVwithOffButton.SetUnwhishList(CreateUnwhisList(strItem));

                        break;
                    }
                // Reached by any item text outside the cases above. It shows a single blank button
                // in Bitmap style instead of leaving the previous labels in place.
                default:
                    {
                        Logger.GetInstance().Warn("switch-case default: @ frmOutputDspResource");
                        tbDGVwithOffButton.RowCount = 16;
                        this.SetUnwishList();
                        this.tbDGVwithOffButton.ButtonValueItem = new string[1] { "" };
                        this.tbDGVwithOffButton.ToggleButtonStyle = ToggleButtonedDataGridView.GridStyle.Bitmap;
                        break;
                    }
            }

            // When the user returns to the category that holds the current value, the grid's own
            // value is passed back to MatchValue, because rebuilding the labels above does not do
            // that.
            if (strItem == psSelCmb)
            {
                tbDGVwithOffButton.MatchValue(tbDGVwithOffButton.GetValue());
            }

            // Focus moves to the grid so the keyboard acts on the buttons right after a category
            // change.
            tbDGVwithOffButton.Focus();
        }

        /// <summary>
        /// Clears every unwished flag for the grid's current size, so it must run after RowCount is
        /// set. Example: 16 rows by 8 columns give 128 flags, and 48 rows give 384.
        /// </summary>
        private void SetUnwishList()
        {
            bool[] aryDisableIndex = new bool[tbDGVwithOffButton.RowCount * tbDGVwithOffButton.ColumnCount];

            for (int i = 0; i < aryDisableIndex.Length; i++)
            {
                aryDisableIndex[i] = false;
            }

            this.tbDGVwithOffButton.SetUnwhishList(aryDisableIndex);
        }

        /// <summary>
        /// Entry point for the caller's request. The three stored fields must be set before
        /// InitForm, because InitForm reads penCallerId and piArgMode. Then either a name or a
        /// bitmap is loaded into the grid.
        /// </summary>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            // Any other argument type, or null, yields null here and is rejected as a fatal error.
            ResourceIdArgs id = args as ResourceIdArgs;

            if (id == null)
            {
                Logger.GetInstance().Error("Invalid Argument @ frmOutputDspResource.OnProcessCommand : " + args);
                return ApplicationResult.ERR_FATAL_ERROR;
            }

            penCallerId = id.CallerId;
            this.pbOutputResource = id.Output;
            piArgMode = id.Mode;

            this.InitForm();


            // A request carries either a resource name or a bitmap. The bitmap path skips category
            // lookup entirely and relies on the item that InitForm selected.
            if (id.byBitMap == null)
            {
                {
                    // "OFF" belongs to no category, so the combo stays on the item InitForm
                    // selected and only the grid value is set.
                    if (id.Name != "OFF")
                    {
                        // Example: "G5" maps to "GROUP", "TR-LINK3-40" maps to "TR-LINK3", and a
                        // name found in no label list returns null.
                        string sComboCategory = FindArray(id.Name);

                        // The category may be valid in general yet be missing for this caller. For
                        // instance, an input caller keeps only the TR-LINK items, so "G5" fails
                        // the second check.
                        if (sComboCategory == null)
                        {
                            Logger.GetInstance().Error("No Match in Toggle Ary @ frmOutputDspResource.OnProcessCommand : value = " + id.Name);
                            return ApplicationResult.ERR_FATAL_ERROR;
                        }

                        else if (!cmbGroup.Items.Contains(sComboCategory))
                        {
                            Logger.GetInstance().Error("No Match in ComboBox @ frmOutputDspResource.OnProcessCommand : value = " + sComboCategory);
                            return ApplicationResult.ERR_FATAL_ERROR;
                        }

                        // psSelCmb is set before SelectedItem so that, if the selection change
                        // raises cmbGroup_SelectedIndexChanged, that handler already treats this
                        // category as the one holding the value.
                        psSelCmb = sComboCategory;
                        cmbGroup.SelectedItem = sComboCategory;
                    }

                    // The grid has been rebuilt for the category by this point, so SetValue and
                    // MatchValue work on the matching labels.
                    tbDGVwithOffButton.SetValue(id.Name);
                    tbDGVwithOffButton.MatchValue(id.Name);
                }
            }
            else
            {
                tbDGVwithOffButton.SetBitmapBytes(id.byBitMap);
            }

            return ApplicationResult.SUCCESS;
        }

        /// <summary>
        /// Fills the combo for the current caller by adding all 29 items and then removing the ones
        /// that caller must not see. SelectedIndex 0 then picks the first item left. Afterwards it
        /// sets which items are recommended.
        /// </summary>
        private void InitForm()
        {
            cmbGroup.Items.Clear();
            switch (this.penCallerId)
            {
                // Only TR-LINK1 to TR-LINK20 remain for these callers, so index 0 selects
                // TR-LINK1.
                case enInvokeId.ResourceIdSetting_INPUT1_DLG:
                case enInvokeId.ResourceIdSetting_InputGain_INPUT_LARGE_DLG:
                case enInvokeId.ResourceIdSetting_NoName3:
                    this.cmbGroup.Items.AddRange(aryCmbList);
                    // The items are removed by their text. Enum names are used where they equal
                    // the combo text, and literals are used for "N-1" and "BITMAP(ON/OFF)".
                    this.cmbGroup.Items.Remove(SELECT_CMB.MASTER.ToString());
                    this.cmbGroup.Items.Remove(SELECT_CMB.GROUP.ToString());
                    this.cmbGroup.Items.Remove(SELECT_CMB.AUX.ToString());
                    this.cmbGroup.Items.Remove("N-1");
                    this.cmbGroup.Items.Remove(SELECT_CMB.MT.ToString());
                    this.cmbGroup.Items.Remove(SELECT_CMB.MONI.ToString());
                    this.cmbGroup.Items.Remove(SELECT_CMB.OTHER.ToString());
                    this.cmbGroup.Items.Remove("BITMAP(ON/OFF)");
                    this.cmbGroup.Items.Remove(SELECT_CMB.FOLLOW.ToString());
                    this.cmbGroup.SelectedIndex = 0;
                    break;

                // OTHER plus the 20 links remain, so OTHER is selected first.
                case enInvokeId.ResourceIdSetting_AFL1_DLG:
                    this.cmbGroup.Items.AddRange(aryCmbList);
                    this.cmbGroup.Items.Remove(SELECT_CMB.MASTER.ToString());
                    this.cmbGroup.Items.Remove(SELECT_CMB.GROUP.ToString());
                    this.cmbGroup.Items.Remove(SELECT_CMB.AUX.ToString());
                    this.cmbGroup.Items.Remove("N-1");
                    this.cmbGroup.Items.Remove(SELECT_CMB.MT.ToString());
                    this.cmbGroup.Items.Remove(SELECT_CMB.MONI.ToString());
                    this.cmbGroup.Items.Remove("BITMAP(ON/OFF)");
                    this.cmbGroup.Items.Remove(SELECT_CMB.FOLLOW.ToString());
                    this.cmbGroup.SelectedIndex = 0;
                    break;

                // Everything remains except BITMAP and FOLLOW, which leaves the seven named groups
                // followed by the 20 links.
                case enInvokeId.ResourceIdSetting_INT_SOURCE_DLG:
                case enInvokeId.ResourceIdSetting_EvNameFil_DLG:
                    this.cmbGroup.Items.AddRange(aryCmbList);
                    this.cmbGroup.Items.Remove("BITMAP(ON/OFF)");
                    this.cmbGroup.Items.Remove(SELECT_CMB.FOLLOW.ToString());
                    this.cmbGroup.SelectedIndex = 0;
                    break;

                // Like the INT_SOURCE case, but the monitor category is also removed.
                case enInvokeId.ResourceIdSetting_AFL5_DLG:
                    this.cmbGroup.Items.AddRange(aryCmbList);
                    this.cmbGroup.Items.Remove(SELECT_CMB.MONI.ToString());
                    this.cmbGroup.Items.Remove("BITMAP(ON/OFF)");
                    this.cmbGroup.Items.Remove(SELECT_CMB.FOLLOW.ToString());
                    this.cmbGroup.SelectedIndex = 0;
                    break;

                case enInvokeId.ResourceIdSetting_INT_SOURCE_LARGE_DLG:
                    this.cmbGroup.Items.AddRange(aryCmbList);
                    // Each bit of the config value keeps one optional bus: 0x02 keeps AUX, 0x01
                    // keeps N-1 and 0x04 keeps MT. Example: a value of 0x05 removes AUX and keeps
                    // N-1 and MT.
                    if ((Config.USABLE_OPTIONBUS_IN_EXTINTSOURCE & 0x02) == 0)
                    {
                        cmbGroup.Items.Remove(SELECT_CMB.AUX.ToString());
                    }
                    if ((Config.USABLE_OPTIONBUS_IN_EXTINTSOURCE & 0x01) == 0)
                    {
                        cmbGroup.Items.Remove("N-1");
                    }
                    if ((Config.USABLE_OPTIONBUS_IN_EXTINTSOURCE & 0x04) == 0)
                    {
                        cmbGroup.Items.Remove(SELECT_CMB.MT.ToString());
                    }
                    this.cmbGroup.Items.Remove(SELECT_CMB.MONI.ToString());
                    this.cmbGroup.Items.Remove("BITMAP(ON/OFF)");
                    this.cmbGroup.Items.Remove(SELECT_CMB.FOLLOW.ToString());
                    this.cmbGroup.SelectedIndex = 0;
                    break;

                case enInvokeId.ResourceIdSetting_AFL1_CHANNEL:
                    this.cmbGroup.Items.AddRange(aryCmbList);
                    this.cmbGroup.Items.Remove(SELECT_CMB.MONI.ToString());
                    this.cmbGroup.Items.Remove("BITMAP(ON/OFF)");
                    // FOLLOW is offered to this caller only when the mode is not 0.
                    if (this.piArgMode == 0)
                    {
                        this.cmbGroup.Items.Remove(SELECT_CMB.FOLLOW.ToString());
                    }
                    this.cmbGroup.SelectedIndex = 0;
                    break;

                // Only BITMAP(ON/OFF) survives for the DSP callers, so selecting index 0 builds
                // the bitmap grid.
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_24_48_DLG:
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_24_DLG:
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_1_DLG:
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_3_DLG:
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_5_DLG:
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_7_DLG:
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_9_DLG:
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_11_DLG:
                    this.cmbGroup.Items.AddRange(aryCmbList);
                    this.cmbGroup.Items.Remove(SELECT_CMB.MASTER.ToString());
                    this.cmbGroup.Items.Remove(SELECT_CMB.GROUP.ToString());
                    this.cmbGroup.Items.Remove(SELECT_CMB.AUX.ToString());
                    this.cmbGroup.Items.Remove("N-1");
                    this.cmbGroup.Items.Remove(SELECT_CMB.MT.ToString());
                    this.cmbGroup.Items.Remove(SELECT_CMB.MONI.ToString());
                    this.cmbGroup.Items.Remove(SELECT_CMB.OTHER.ToString());
                    this.cmbGroup.Items.Remove(SELECT_CMB.FOLLOW.ToString());
                    // A count of 0 removes all 20 TR-LINK items.
                    this.RemoveTrLink(0);
                    this.cmbGroup.SelectedIndex = 0;
                    // The title depends only on penCallerId, which OnProcessCommand has already
                    // set.
                    this.SetFormTitle();
                    break;

                // Unlisted callers see all 29 items, with MASTER selected first.
                default:
                    this.cmbGroup.Items.AddRange(aryCmbList);
                    this.cmbGroup.SelectedIndex = 0;
                    break;


            }

            List<string> cmbLists = this.cmbGroup.Items.Cast<string>().ToList();
            if (cmbLists != null)
            {
                // RecommendedItems is positional: iNonLinkCount leading true flags for the non-link items,
                // followed by the GetTrLinkEnables flags. Example: INT_SOURCE_DLG keeps seven
                // categories, MASTER to OTHER, followed by the 20 links, so entry 7 belongs to
                // TR-LINK1.
                int iNonLinkCount = cmbLists.Count(itm => itm.Contains(COMBO_ITEM_TR_LINK) == false);

                bool[] abNonLinkItems = new bool[iNonLinkCount];
                for (int ix = 0; ix < iNonLinkCount; ix++)
                {
                    abNonLinkItems[ix] = true;
                }

                // One flag per link, in link order, appended after the non-link flags.
                bool[] abTrLinkEnabled = DataUtility.GetTrLinkEnables();

                // For this caller, each of the first 10 links whose DSP category type is 4 is
                // marked as recommended even when GetTrLinkEnables reports it as disabled.
                // CreateUnwhisList makes the same exception.
                if (this.penCallerId == enInvokeId.ResourceIdSetting_InputGain_INPUT_LARGE_DLG)
                {
                    for (int idx = 0; idx < 10; idx++)
                    {
                        // リソースゲイン調整のみで検査を行う.
                        // Link for Line Engineだけは*"LINK OUT/LINK IN"*のマスキングをしない.
                        var ctgry = TableData.Setup.ConfSysTbl.oUnitInstall.oDspList[idx].oDspCategory;
                        if (ctgry.byType == 4)
                        {
                            abTrLinkEnabled[idx] = true;
                        }
                    }
                }
                
                // The combined flags follow the combo's item order. All non-link items are always
                // recommended, and each link takes its own enable flag.
                List<bool> isRecomdList = new List<bool>(abNonLinkItems);
                isRecomdList.AddRange(abTrLinkEnabled);
                cmbGroup.RecommendedItems = isRecomdList.ToArray();
            }
        }
        /// <summary>
        /// Removes TR-LINKn for every n from 1 to 20 that is greater than nShowCnt. Example: 5
        /// keeps TR-LINK1 to TR-LINK5, and 0 removes all 20.
        /// </summary>
        private void RemoveTrLink(int nShowCnt)
        {
            for (int ix = 1; ix <= 20; ix++)
            {
                if (ix > nShowCnt)
                {
                    string sTrLink = string.Format("TR-LINK{0}", ix);
                    this.cmbGroup.Items.Remove(sTrLink);
                }
            }
        }

        /// <summary>
        /// Builds the reply sent back to the caller. Char style fills Name and SrcData from the
        /// chosen name, while Bitmap style fills only byBitMap from the grid. CallerId is always
        /// ResourceIdSetting_DLG_RET, whichever id the reply is sent under.
        /// </summary>
        private ResourceIdArgs CreateResult(string value)
        {
            ResourceIdArgs arg = new ResourceIdArgs();
            SrcDataTag srcData = new SrcDataTag();

            // The grid style set by the last category change decides the result form, so a bitmap
            // grid never sends a name.
            if (this.tbDGVwithOffButton.ToggleButtonStyle == ToggleButtonedDataGridView.GridStyle.Char)
            {
                DataUtility.SetResoceName(ref srcData, value);
                arg.SrcData = srcData;
                arg.Name = value;
            }
            else
            {
                arg.byBitMap = this.tbDGVwithOffButton.GetBitmapBytes();
            }
            arg.CallerId = enInvokeId.ResourceIdSetting_DLG_RET;
            return arg;
        }

        /// <summary>
        /// Builds the result from the grid and sends it, followed by an activate command, under
        /// penCallerId, and then closes the form. For the DSP8 default callers, a failed bitmap
        /// check shows an error and keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string value = this.tbDGVwithOffButton.GetValue();

            ResourceIdArgs arg = CreateResult(value);

            // DSP8_24 and DSP8_24_48 are not listed here, so their bitmaps are sent without this
            // check and under their own ids.
            switch (this.penCallerId)
            {
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_1_DLG:
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_3_DLG:
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_5_DLG:
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_7_DLG:
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_9_DLG:
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_11_DLG:
                {
                        // The check reads arg.byBitMap, which CreateResult fills because these
                        // callers only have the Bitmap category.
                        if (DataUtility.ChkBitmapDlgDspResource(arg.byBitMap) == false)
                        {
                            Utiles.ShowInputErrMsgBox(Common.Properties.Resources.MSG_ERR_DSPDEFAULT_ILLEGAL);
                            return;
                        }
                        // After a successful check, the send and activate calls below go to this
                        // id rather than to the original caller.
                        penCallerId = enInvokeId.ResourceIdSettingDlgOk_DLG_NO15;
                        break;
                }
            }

            base.Console.SendApplicationCommand(this.penCallerId, arg);
            base.Console.SendApplicationActivate(this.penCallerId);
            this.Close();
        }

        /// <summary>
        /// Builds the 512 unwished flags for one TR-LINK category. true hides a channel. The result
        /// is all false for a recommended type-4 DSP link on the input-gain caller, and all true
        /// when the link is disabled. Otherwise each channel name is checked against the input or
        /// output range.
        /// </summary>
        private bool[] CreateUnwhisList(string sCmbItem)
        {
            // この処理はTRLINK選択時のみ動作する。
            if (sCmbItem.Contains(COMBO_ITEM_TR_LINK) == false)
            {
                Logger.GetInstance().Error("This Method is For 'TR-LINK' Only!! @ frmOutputDspResource.CreateUnwhisList");
                return new bool[0];
            }

            // 有効なTR_LINKリスト.
            bool[] abTrLinkEnabled = DataUtility.GetTrLinkEnables();

            // TRリストから有効、無効リストを作る
            string tr = sCmbItem.Remove(sCmbItem.IndexOf(COMBO_ITEM_TR_LINK), COMBO_ITEM_TR_LINK.Length);
            // "TR-LINK12" with the prefix removed leaves "12", which gives table index 11. The
            // category names come from aryCmbList, so the number is always between 1 and 20.
            int tbIdx = Convert.ToInt32(tr) - 1;

            // 通常、全有効とする.
            bool[] abUnwished = new bool[512];

            // Only the first 10 links are checked against the DSP list. A type-4 DSP at the
            // selected link's index leaves every channel selectable and skips the enable and range
            // checks below.
            if (this.penCallerId == enInvokeId.ResourceIdSetting_InputGain_INPUT_LARGE_DLG)
            {
                for (int idx = 0; idx < 10; idx++)
                {
                    // リソースゲイン調整のみで検査を行う.
                    // Link for Line Engineだけは*"LINK OUT/LINK IN"*のマスキングをしない.
                    if (TableData.Setup.ConfSysTbl.oUnitInstall.oDspList[idx].oDspCategory.byType == 4
                        && idx == tbIdx)
                    {
                        return abUnwished;
                    }
                }
            }

            // A disabled link marks all 512 channels, so none of its buttons can be chosen.
            if (abTrLinkEnabled[tbIdx] == false)
            {
                // 無効ならば、全部アンウィッシュリストにする.
                for (int ix = 0; ix < abUnwished.Length; ix++)
                {
                    abUnwished[ix] = true;
                }
            }
            else if (this.pbOutputResource == false)
            {
                // 入力のとき.
                for (int ix = 0; ix < abUnwished.Length; ix++)
                {
                    // Channel names follow the same "TR-LINKn-m" format as the button labels, and
                    // a channel is unwished when the range check with mode 1 fails.
                    string resNam = sCmbItem + "-" + (ix + 1);
                    abUnwished[ix] = !DataUtility.ChkTrSettingRange(resNam, 1);
                }
            }
            else
            {
                // 出力のとき.
                for (int ix = 0; ix < abUnwished.Length; ix++)
                {
                    string resNam = sCmbItem + "-" + (ix + 1);
                    // The same check with mode 2 applies when the request came with the output
                    // flag set.
                    abUnwished[ix] = !DataUtility.ChkTrSettingRange(resNam, 2);
                }
            }
            return abUnwished;
        }

        /// <summary>
        /// コード中の名称と、GUI表示の違いを吸収する.
        /// </summary>
        /// <param name="value">コード中の名称</param>
        /// <returns>GUI表示名称</returns>
        private string FindArray(string value)
        {
            string arry = null;
            if (value == null)
            {
                return null;
            }

            // Link values map to their combo item by cutting at the last hyphen. Example:
            // "TR-LINK11-40" becomes "TR-LINK11".
            if (value.Contains(COMBO_ITEM_TR_LINK))
            {
                // 変更後.
                arry = value.Remove(value.LastIndexOf("-"));
                return arry;    // TR-LINK11などリターン.
            }

            // The first list that contains the value decides the category. "M1-1" appears in both
            // the MASTER list and the bitmap list, and resolves to MASTER because that list comes
            // first. Names found only in the bitmap list, such as "MT-5" or "MONI1 VR", resolve to
            // BITMAP(ON/OFF).
            for (int ix = 0; ix < arySelList.Length; ix++)
            {
                if (Array.IndexOf(arySelList[ix], value) >= 0)
                {
                    // Parallel to arySelList and SELECT_CMB, with combo texts rather than enum
                    // names, so that "N-1" and "BITMAP(ON/OFF)" match the combo items.
                    string[] arry2 = new string[] { 
                                        "MASTER", 
                                        "GROUP", 
                                        "AUX", 
                                        "N-1", 
                                        "MT", 
                                        "MONI", 
                                        "OTHER", 
                                        "FOLLOW", 
                                        "BITMAP(ON/OFF)", 
                                        };

                    arry = arry2[ix];
                    break;
                }
            }
            return arry;
        }

        private void tbDGVwithOffButton_DoubleClick(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Only the six DSP8 callers get a path title. DSP8_24, DSP8_24_48 and every other caller
        /// keep the title set in the designer.
        /// </summary>
        private void SetFormTitle()
        {
            string formTitle = "";

            switch (this.penCallerId)
            {
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_1_DLG:
                    formTitle = "INPUT";
                    break;
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_3_DLG:
                    formTitle = "MASTER";
                    break;
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_5_DLG:
                    formTitle = "GROUP";
                    break;
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_7_DLG:
                    formTitle = SELECT_CMB.AUX.ToString();
                    break;
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_9_DLG:
                    formTitle = "N-1";
                    break;
                case enInvokeId.ResourceIdSetting_DSP1_DSP8_11_DLG:
                    formTitle = SELECT_CMB.MT.ToString();
                    break;
                default:
                    break;

            }

            if (string.IsNullOrEmpty(formTitle))
            {
                return;
            }

            // Example: the DSP8_7 caller gets "SETUP MENU > DSP SETUP > DSP DEFAULT > AUX CHANNEL
            // PARAMETER DEFAULT".
            this.Text = "SETUP MENU > DSP SETUP > DSP DEFAULT > " + formTitle + " CHANNEL PARAMETER DEFAULT";
        }
    }
}
