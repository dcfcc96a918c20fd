/*
 * Shows a firmware version dialog for one of two routers. The dialog gets the versions, fills a
 * three-column list with them, and can export that list as CSV. Loading the form and checking
 * either radio button both run SendAndRecvCommand. That method clears the list and runs the
 * version fetch through a progress dialog. If the dialog returns OK, it renders the router's
 * version table, then appends rows for the host application and setup data. The shared field
 * colorIndex gives every row in one unit the same shading and alternates it between units. The
 * static SubUnitTable turns each element id into a readable name for the Item column.
 */
namespace MixingConsole.HostApp.Menu
{
    using MixingConsole.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using MixingConsole.Common;
    using MixingConsole.FrameWork;
    using MixingConsole.Communicate;

    /// <summary>
    /// Dialog built on ApplicationForm; it uses the base form's bottom panels and close button as
    /// well as its own list, radio buttons and export button.
    /// </summary>
    public class frmFirmVersion : ApplicationForm
    {
        private Logger poLogger = Logger.GetInstance();
        /// <summary>
        /// Index into colorTable for the next unit or row. DisplayVersions resets it to 0,
        /// DisplayUnitVersion advances it once per displayed unit, and DisplayOneItem advances it
        /// once per row.
        /// </summary>
        private int colorIndex;
        /// <summary>
        /// Two background colours that alternate, so adjacent units in the list can be told apart.
        /// </summary>
        private readonly Color[] colorTable = new Color[] { Color.FromArgb(0xff, 0xff, 0xe0), Color.FromArgb(0xe0, 0xe0, 0xff) };
        /// <summary>
        /// Static, so all instances share one id-to-name table, built the first time a form is
        /// constructed.
        /// </summary>
        private static ConstSubUnitTable[] SubUnitTable;

        public frmFirmVersion()
        {
            // The fetch does not start here. InitializeComponent checks rbtActiveRtr before
            // attaching CheckedChanged, so no fetch runs until the Load event calls
            // SendAndRecvCommand.
            this.InitializeComponent();
            InitSubUnitTable();

            // For any connection other than serial, the two choices are relabelled
            // Primary/Secondary instead of the designer's Active/Standby text.
            if (AppStatus.Connection != enConnection.SERIAL)
            {
                rbtActiveRtr.Text = "Primary Router";
                rbtStbyRtr.Text = "Secondary Router";
            }
        }

        private static void InitSubUnitTable()
        {

            // Builds the table only once; later constructions reuse the existing array.
            if (SubUnitTable != null) return;
            // Each entry pairs an element id with the name shown in the Item column. Ids 0x2311,
            // 0x2312 and 0x2313 are the entries whose values DisplayUnitVersion formats as
            // hexadecimal sums.
            SubUnitTable = new ConstSubUnitTable[] 
            {
            new ConstSubUnitTable(){id=0x1101,name="RTR-SH BOOT"}, 
            new ConstSubUnitTable(){id=0x1102,name="RTR-SH APL"}, 
            new ConstSubUnitTable(){id=0x1202,name="RTR-NIOS APL"}, 
            new ConstSubUnitTable(){id=0x1301,name="RTR-DSP APL"}, 
            new ConstSubUnitTable(){id=0x1401,name="RTR-COEF"}, 
            new ConstSubUnitTable(){id=0x1501,name="RTR-SYNC FPGA"}, 
            new ConstSubUnitTable(){id=0x1503,name="RTR-TR-LINK FPGA APL"}, 
            new ConstSubUnitTable(){id=0x1601,name="RTR-CPLD"}, 
            new ConstSubUnitTable(){id=0x2202,name="DSP-NIOS APL"}, 
            new ConstSubUnitTable(){id=0x2301,name="DSP-DYNA APL"}, 
            new ConstSubUnitTable(){id=0x2302,name="DSP-COEF APL"}, 
            new ConstSubUnitTable(){id=0x2303,name="DSP-AUTOMIX APL"}, 
            new ConstSubUnitTable(){id=0x2311,name="DSP-DYNA SUM"}, 
            new ConstSubUnitTable(){id=0x2312,name="DSP-COEF SUM"}, 
            new ConstSubUnitTable(){id=0x2313,name="DSP-AUTOMIX SUM"}, 
            new ConstSubUnitTable(){id=0x2401,name="DSP-COEF"}, 
            new ConstSubUnitTable(){id=0x2502,name="DSP-FPGA APL"}, 
            new ConstSubUnitTable(){id=0x2601,name="DSP-CPLD"}, 
            new ConstSubUnitTable(){id=0x3203,name="IF1-NIOS APL"},
            new ConstSubUnitTable(){id=0x3204,name="IF2-NIOS APL"},
            new ConstSubUnitTable(){id=0x3503,name="IF1-FPGA APL"},
            new ConstSubUnitTable(){id=0x3504,name="IF2-FPGA APL"},
            new ConstSubUnitTable(){id=0x4201,name="IO01-NIOS APL"},
            new ConstSubUnitTable(){id=0x4202,name="IO02-NIOS APL"},
            new ConstSubUnitTable(){id=0x4203,name="IO03-NIOS APL"},
            new ConstSubUnitTable(){id=0x4204,name="IO04-NIOS APL"},
            new ConstSubUnitTable(){id=0x4205,name="IO05-NIOS APL"},
            new ConstSubUnitTable(){id=0x4206,name="IO06-NIOS APL"},
            new ConstSubUnitTable(){id=0x4207,name="IO07-NIOS APL"},
            new ConstSubUnitTable(){id=0x4208,name="IO08-NIOS APL"},
            new ConstSubUnitTable(){id=0x4209,name="IO09-NIOS APL"},
            new ConstSubUnitTable(){id=0x420A,name="IO10-NIOS APL"},
            new ConstSubUnitTable(){id=0x420B,name="IO11-NIOS APL"},
            new ConstSubUnitTable(){id=0x420C,name="IO12-NIOS APL"},
            new ConstSubUnitTable(){id=0x420D,name="IO13-NIOS APL"},
            new ConstSubUnitTable(){id=0x420E,name="IO14-NIOS APL"},
            new ConstSubUnitTable(){id=0x4501,name="IO01-FPGA APL"},
            new ConstSubUnitTable(){id=0x4502,name="IO02-FPGA APL"},
            new ConstSubUnitTable(){id=0x4503,name="IO03-FPGA APL"},
            new ConstSubUnitTable(){id=0x4504,name="IO04-FPGA APL"},
            new ConstSubUnitTable(){id=0x4505,name="IO05-FPGA APL"},
            new ConstSubUnitTable(){id=0x4506,name="IO06-FPGA APL"},
            new ConstSubUnitTable(){id=0x4507,name="IO07-FPGA APL"},
            new ConstSubUnitTable(){id=0x4508,name="IO08-FPGA APL"},
            new ConstSubUnitTable(){id=0x4509,name="IO09-FPGA APL"},
            new ConstSubUnitTable(){id=0x450A,name="IO10-FPGA APL"},
            new ConstSubUnitTable(){id=0x450B,name="IO11-FPGA APL"},
            new ConstSubUnitTable(){id=0x450C,name="IO12-FPGA APL"},
            new ConstSubUnitTable(){id=0x450D,name="IO13-FPGA APL"},
            new ConstSubUnitTable(){id=0x450E,name="IO14-FPGA APL"},
            new ConstSubUnitTable(){id=0x5101,name="INP-SH BOOT"}, 
            new ConstSubUnitTable(){id=0x5102,name="INP-SH APL"}, 
            new ConstSubUnitTable(){id=0x5501,name="INP-MPC FPGA"}, 
            new ConstSubUnitTable(){id=0x5502,name="INP-EncPnl1 FPGA"}, 
            new ConstSubUnitTable(){id=0x5503,name="INP-EncPnl2 FPGA"}, 
            new ConstSubUnitTable(){id=0x5504,name="INP-FdrPnl FPGA"}, 
            new ConstSubUnitTable(){id=0x6101,name="CNT-SH BOOT"}, 
            new ConstSubUnitTable(){id=0x6102,name="CNT-SH APL"}, 
            new ConstSubUnitTable(){id=0x6501,name="CNT-MPC FPGA"}, 
            new ConstSubUnitTable(){id=0x6502,name="CNT-FdrPnl FPGA"}, 
            new ConstSubUnitTable(){id=0x7101,name="TCH-SH BOOT"}, 
            new ConstSubUnitTable(){id=0x7102,name="TCH-SH APL"}, 
            new ConstSubUnitTable(){id=0x7501,name="TCH-MPC FPGA"}, 
            new ConstSubUnitTable(){id=0x7502,name="TCH-EncPnl1 FPGA"}, 
            new ConstSubUnitTable(){id=0x7503,name="TCH-EncPnl2 FPGA"}, 
            new ConstSubUnitTable(){id=0x8101,name="DAW-SH BOOT"}, 
            new ConstSubUnitTable(){id=0x8102,name="DAW-SH APL"}, 
            new ConstSubUnitTable(){id=0x8501,name="DAW-FPGA APL"}, 
            };
        }

        /// <summary>
        /// Linear search that returns the first matching name. For an id not in the table it
        /// returns an empty string, so the Item column then shows only the bracketed hex id.
        /// </summary>
        private string SearchSubUnitName(ushort verID)
        {
            //Must to be in the list (SubUnitTable). 
            foreach (ConstSubUnitTable unit in SubUnitTable)
            {
                if (unit.id == verID) return unit.name;
            }

            return "";
        }


        /// <summary>
        /// Both radio buttons share this handler. Switching fires CheckedChanged on the button
        /// being unchecked and on the one being checked, so the Checked test makes the fetch run
        /// only once per switch.
        /// </summary>
        private void Firmware_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbt = (RadioButton)sender;
            if (rbt.Checked)
            {
                this.SendAndRecvCommand();
            }
        }

        /// <summary>
        /// Send command and recv response
        /// </summary>
        private void SendAndRecvCommand()
        {
            // Router selector: 0 for the first radio button, 1 for the second. It picks the data
            // set for CheckNotSameVersoins and DisplayVersions.
            int n_router = 0;
            lsvDspVer.Items.Clear();
            if (rbtActiveRtr.Checked)
            {
                using (dlgProgress dlg = new dlgProgress())
                {
                    // The progress dialog runs this fetch delegate. Its stop button is hidden, so
                    // the user cannot cancel the fetch from the dialog.
                    dlg.SetThreadDelegate(ComFacade.GetInstance().GetFirmVersionActiveRouter);
                    n_router = 0;
                    dlg.ShowThreadStopBtn = false;
                    ComStatusManager.GetInstance().SelfTrigger = true;
                    // Router rows are checked and drawn only when the dialog returns OK; on any
                    // other result the list keeps only the host rows added afterwards.
                    if (dlg.ShowDlg() == DialogResult.OK)
                    {
                        // The cross-check of differing versions is skipped when stand-alone mode
                        // is on.
                        if(Config.STAND_ALONE_MODE != Const.CONFIG_ON)
                        {
                            FirmVersionTable.CheckNotSameVersoins(n_router);
                        }
                        this.DisplayVersions(n_router);
                    }
                }
            }
            else
            {
                using (dlgProgress dlg = new dlgProgress())
                {
                    // Same sequence as the first branch, but with the second router's fetch
                    // delegate and data index 1.
                    dlg.SetThreadDelegate(ComFacade.GetInstance().GetFirmVersionStnbyRouter);
                    n_router = 1;
                    dlg.ShowThreadStopBtn = false;
                    ComStatusManager.GetInstance().SelfTrigger = true;
                    if (dlg.ShowDlg() == DialogResult.OK)
                    {
                        if (Config.STAND_ALONE_MODE != Const.CONFIG_ON)
                        {
                            FirmVersionTable.CheckNotSameVersoins(n_router);
                        }
                        this.DisplayVersions(n_router);

                    }
                }
            }
            // Runs whatever the fetch result was, so host and setup rows always follow any router
            // rows. It also rewrites the count label.
            DisplayVersionsHostPC();
        }

        /// <summary>
        /// Display versions
        /// </summary>
        /// <param name="n_router"></param>
        private void DisplayVersions(int n_router)
        {
            // Restarts the shading, so each refresh begins with the first colour.
            colorIndex = 0;

            int consoleCount, maxCount;
            string categoryName;
            FirmVersionTable.VerUnit VUnit;

            // stVerTable holds five groups (routers, input units, DSP, I/O, DAW), each a
            // two-dimensional array indexed here as [console, slot].
            FirmVersionTable.FirmVersionData fvdata = FirmVersionTable.GetFirmVersionData(n_router);

            //Routers
            consoleCount = 1;
            // Router group: row 0, slots 0 and 1, labelled Router-0 and Router-1 using the
            // zero-based slot index.
            maxCount = 2;
            for (int i = 0; i < consoleCount; i++)
            {
                for (int j = 0; j < maxCount; j++)
                {
                    VUnit = fvdata.stVerTable[0][0, j];
                    categoryName = String.Format("Router-{0}", (j).ToString());
                    DisplayUnitVersion(categoryName, VUnit);
                }
            }

            //Input Unit
            consoleCount = 2;
            // Two consoles of 16 slots. Slots 0 to 13 become Input-1 to Input-14, slot 14 Center
            // and slot 15 Touch; for example i=1, j=14 gives "Console(2) Center".
            maxCount = 16;
            for (int i = 0; i < consoleCount; i++)
            {
                for (int j = 0; j < maxCount; j++)
                {
                    VUnit = fvdata.stVerTable[1][i, j];
                    if (j < 14)
                    {
                        categoryName = String.Format("Console({0}) Input-{1}", (i + 1).ToString(), (j + 1).ToString());
                    }
                    else if (j == 14)
                    {
                        categoryName = String.Format("Console({0}) Center", (i + 1).ToString());
                    }
                    else if (j == 15)
                    {
                        categoryName = String.Format("Console({0}) Touch", (i + 1).ToString());
                    }
                    else
                    {
                        categoryName = String.Format("Console({0}) Span-{1}", (i + 1).ToString(), (j + 1).ToString());
                    }
                    DisplayUnitVersion(categoryName, VUnit);
                }
            }

            //DSP Unit
            consoleCount = 5;
            // Five DSP rows of two slots, labelled one-based; i=2, j=1 gives "DSP 3-2".
            maxCount = 2;
            for (int i = 0; i < consoleCount; i++)
            {
                for (int j = 0; j < maxCount; j++)
                {
                    VUnit = fvdata.stVerTable[2][i, j];
                    categoryName = String.Format("DSP {0}-{1}", (i + 1).ToString(), (j + 1).ToString());
                    DisplayUnitVersion(categoryName, VUnit);
                }
            }


            //IOBox
            consoleCount = 20;
            // Twenty I/O rows of eight slots, up to 160 units, labelled one-based as "I/O
            // row-slot".
            maxCount = 8;
            for (int i = 0; i < consoleCount; i++)
            {
                for (int j = 0; j < maxCount; j++)
                {
                    VUnit = fvdata.stVerTable[3][i, j];
                    categoryName = String.Format("I/O {0}-{1}", (i + 1).ToString(), (j + 1).ToString());
                    DisplayUnitVersion(categoryName, VUnit);
                }
            }

            //DAW
            consoleCount = 2;
            // Two DAW rows of one slot; the format string has no placeholder, so both units get
            // the same label "DAW REMOTE".
            maxCount = 1;
            for (int i = 0; i < consoleCount; i++)
            {
                for (int j = 0; j < maxCount; j++)
                {
                    VUnit = fvdata.stVerTable[4][i, j];
                    categoryName = String.Format("DAW REMOTE", (i + 1).ToString());
                    DisplayUnitVersion(categoryName, VUnit);
                }
            }

            // Counts list rows, not units, since one unit can add several rows.
            // DisplayVersionsHostPC overwrites this value once the host rows are added.
            lblVersions.Text = String.Format("{0} versions", lsvDspVer.Items.Count.ToString());

        }


        /// <summary>
        /// Display a version of unit
        /// </summary>
        /// <param name="strCat"></param>
        /// <param name="verUnit"></param>
        private void DisplayUnitVersion(string strCat, FirmVersionTable.VerUnit verUnit)
        {
            // A unit whose effective flag is false adds no rows and does not advance the colour,
            // so shading alternates only between displayed units.
            if (!verUnit.GetEffectiveFlag()) return;

            string strVersion;

            foreach (FirmVersionTable.VerElement element in verUnit.GetElement())
            {
                // An element with verNum 0 shows " -" as its version.
                strVersion = " -";
                if (element.verNum != 0)
                {
                    if (element.verID == 0x2311 || element.verID == 0x2312 || element.verID == 0x2313)
                    {
                        //If it is sum, do it in a hexadecimal
                        strVersion = String.Format(" Sum{0:X4}", element.verNum);
                    }
                    else
                    {
                        // The high byte is the major and the low byte the minor number: verNum
                        // 0x0205 (517) gives 517/256=2 and 517%256=5, shown as " Ver 2.05".
                        strVersion = String.Format(" Ver{0,2}.{1:D2}", element.verNum / 256, element.verNum % 256);//ver.X.YY
                    }
                   
                }

                string[] showStringArray = new string[3];
                showStringArray[0] = strCat;
                // The Item column puts the four-digit hex id before the table name, for example
                // "(1102) RTR-SH APL".
                showStringArray[1] = "(" + element.verID.ToString("X4")+") " + SearchSubUnitName(element.verID);
                showStringArray[2] = strVersion;

                ListViewItem oItem = lsvDspVer.Items.Add(new ListViewItem(showStringArray));

                // Every element of one unit gets the same colour, because colorIndex changes only
                // after the loop.
                oItem.BackColor = colorTable[colorIndex];
            }
            // Moves to the next colour once per unit, wrapping to 0 after the last entry.
            if (++colorIndex >= colorTable.Length)
            {
                colorIndex = 0;
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog oFileDlg = new SaveFileDialog();

                // Opens in the folder stored in this setting and saves the chosen folder back to
                // it, so the next export starts where the last one was saved.
                oFileDlg.InitialDirectory = UserConfig.Settings.LastSaveAlarmLogFileFullPath;
                oFileDlg.Filter = "Version File(*.csv)|*.csv";
                oFileDlg.Title = "Firmware Versions - Export - ";
                oFileDlg.RestoreDirectory = true;
                if (oFileDlg.ShowDialog() == DialogResult.OK)
                {
                    Logger.GetInstance().Ope("User Operation : Firmware Versions [File:" + oFileDlg.FileName.ToString() + "]");

                    //success to overwrite
                    UserConfig.Settings.LastSaveAlarmLogFileFullPath = Path.GetDirectoryName(oFileDlg.FileName);

                    // ExportFirmVer returns false after logging its exception, which leads to the
                    // error box here.
                    if (!ExportFirmVer(oFileDlg.FileName))
                    {
                        McMessageBox.Error("Failed to save version data", "Error");
                    }
                    else
                    {
                        poLogger.Info("Output CSV file!!!");
                    }
                }

                oFileDlg.Dispose();
            }
            catch (Exception ex)
            {
                poLogger.Error(ex);
            }
        }

        /// <summary>
        /// Writes the list as currently shown, so what is exported depends on which router was last
        /// fetched and on what host rows were added.
        /// </summary>
        private bool ExportFirmVer(string sOutPath)
        {
            try
            {
                // The second argument false overwrites an existing file instead of appending; text
                // is encoded as Shift_JIS.
                using (StreamWriter stream = new StreamWriter(sOutPath, false, Encoding.GetEncoding("Shift_JIS")))
                {
                    foreach (ListViewItem item in lsvDspVer.Items)
                    {
                        // One line per list row, with the three columns each wrapped in double
                        // quotes, for example "DSP 1-1","(2202) DSP-NIOS APL"," Ver 1.00".
                        string buf = "\"" + item.SubItems[0].Text + "\"" + "," + "\"" + item.SubItems[1].Text + "\"" + "," + "\"" + item.SubItems[2].Text + "\"";;

                        stream.WriteLine(buf);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening or writing is logged and reported as false rather than
                // thrown.
                poLogger.Error(ex);
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created containers; it is disposed only on an explicit
            // Dispose, before the base form releases its own resources.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmFirmVersion_Load(object sender, EventArgs e)
        {
            // First fetch, using rbtActiveRtr, which the designer checks by default.
            this.SendAndRecvCommand();
        }

        private void DisplayVersionsHostPC()
        {
            // Uses the assembly that contains frmHostMenu, formatted like firmware versions; major
            // 3 and minor 7 give "Ver 3.07".
            Type type = typeof(HostApp.Menu.frmHostMenu);
            String strAppVersion = String.Format("Ver{0,2}.{1:D2}", Assembly.GetAssembly(type).GetName().Version.Major, Assembly.GetAssembly(type).GetName().Version.Minor);
            string[] showStringArray = { "HostPC", "APL", " " + strAppVersion };
            this.DisplayOneItem(showStringArray);

            //Get Customer name
            string strStudText = "  " + MixingConsole.Data.TableData.Setup.ConfConsTbl.oSetupDataInfo.GetStudioName();
            string strCustomer = MixingConsole.Data.TableData.Setup.ConfSysTbl.GetCustomerName() + strStudText;
            showStringArray[0] = "Setup";
            showStringArray[1] = "Customer";
            showStringArray[2] = " " + strCustomer;
            this.DisplayOneItem(showStringArray);
           
            //Get Setup data version
            byte bysv = MixingConsole.Data.TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.bySetupFormatVersion;
            // The first of the six 16-bit words comes from GetConfSysTblVersion. The other five
            // come from shSetupDataVersion indices 1 to 5.
            ushort shsv_0 = DataUtility.GetConfSysTblVersion(enTableCode.CONF_SYS);
            ushort shsv_1 = MixingConsole.Data.TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.shSetupDataVersion[1];
            ushort shsv_2 = MixingConsole.Data.TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.shSetupDataVersion[2];
            ushort shsv_3 = MixingConsole.Data.TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.shSetupDataVersion[3];
            ushort shsv_4 = MixingConsole.Data.TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.shSetupDataVersion[4];
            ushort shsv_5 = MixingConsole.Data.TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty.shSetupDataVersion[5];
            // The format byte is printed in decimal, then each word as four hex digits; a byte of
            // 1 and six words of 0x0001 give "Ver 1.000100010001000100010001".
            String strSetupVersion = String.Format("Ver{0,2}.{1:X4}{2:X4}{3:X4}{4:X4}{5:X4}{6:X4}",
                                            bysv, shsv_0, shsv_1, shsv_2, shsv_3, shsv_4, shsv_5);
            showStringArray[0] = "Setup";
            showStringArray[1] = "Version";
            showStringArray[2] = " " + strSetupVersion;
            this.DisplayOneItem(showStringArray);

            //Get Setup data Time stamp
            string strTimeStmp = MixingConsole.Data.TableData.Setup.ConfConsTbl.oSetupDataInfo.GetTimeStamp();
            showStringArray[0] = "Setup";
            showStringArray[1] = "Date";
            showStringArray[2] = " " + strTimeStmp;
            this.DisplayOneItem(showStringArray);

            // Recounts after the host rows, so this count includes the four rows added here.
            lblVersions.Text = String.Format("{0} versions", lsvDspVer.Items.Count.ToString());

        }

        /// <summary>
        /// Adds one row and advances the colour per row, unlike DisplayUnitVersion, which advances
        /// once per unit.
        /// </summary>
        private void DisplayOneItem(string[] showStringArray)
        {
            ListViewItem oItem = lsvDspVer.Items.Add(new ListViewItem(showStringArray));
            oItem.BackColor = colorTable[colorIndex];
            if (++colorIndex >= colorTable.Length)
            {
                colorIndex = 0;
            }
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private IContainer components = null;
        private ListView lsvDspVer;
        private RadioButton rbtActiveRtr;
        private RadioButton rbtStbyRtr;
        private ColumnHeader clmCategoty;
        private ColumnHeader clmName;
        private ColumnHeader clmVersion;
        private Button btnExport;
        private Panel panel1;
        private Label lblVersions;

        /// <summary>
        /// Designer layout: the list gets the Category, Item and Version columns, rbtActiveRtr
        /// starts checked, and the handlers for the radio buttons, Export button and Load are
        /// attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.lsvDspVer = new System.Windows.Forms.ListView();
            this.clmCategoty = new System.Windows.Forms.ColumnHeader();
            this.clmName = new System.Windows.Forms.ColumnHeader();
            this.clmVersion = new System.Windows.Forms.ColumnHeader();
            this.rbtActiveRtr = new System.Windows.Forms.RadioButton();
            this.rbtStbyRtr = new System.Windows.Forms.RadioButton();
            this.btnExport = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblVersions = new System.Windows.Forms.Label();
            this.pnlBaseFormBottom.SuspendLayout();
            this.pnlBaseFormCenter.SuspendLayout();
            this.pnlBaseFormBottomRight.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaseFormBottom
            // 
            this.pnlBaseFormBottom.Location = new System.Drawing.Point(0, 501);
            this.pnlBaseFormBottom.Size = new System.Drawing.Size(456, 35);
            this.pnlBaseFormBottom.TabIndex = 1;
            // 
            // pnlBaseFormCenter
            // 
            this.pnlBaseFormCenter.Controls.Add(this.panel1);
            this.pnlBaseFormCenter.Controls.Add(this.lsvDspVer);
            this.pnlBaseFormCenter.Size = new System.Drawing.Size(456, 501);
            this.pnlBaseFormCenter.TabIndex = 0;
            // 
            // pnlBaseFormBottomRight
            // 
            this.pnlBaseFormBottomRight.Controls.Add(this.btnExport);
            this.pnlBaseFormBottomRight.Location = new System.Drawing.Point(279, 0);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnExport, 0);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlBaseFormBottomRight.Controls.SetChildIndex(this.btnClose, 0);
            // 
            // btnClose
            // 
            this.btnClose.TabIndex = 1;
            this.btnClose.Visible = true;
            // 
            // lsvDspVer
            // 
            this.lsvDspVer.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmCategoty,
            this.clmName,
            this.clmVersion});
            this.lsvDspVer.FullRowSelect = true;
            this.lsvDspVer.Location = new System.Drawing.Point(12, 62);
            this.lsvDspVer.Margin = new System.Windows.Forms.Padding(12, 4, 12, 12);
            this.lsvDspVer.Name = "lsvDspVer";
            this.lsvDspVer.Size = new System.Drawing.Size(432, 424);
            this.lsvDspVer.TabIndex = 4;
            this.lsvDspVer.UseCompatibleStateImageBehavior = false;
            this.lsvDspVer.View = System.Windows.Forms.View.Details;
            // 
            // clmCategoty
            // 
            this.clmCategoty.Text = "Categoｒy";
            this.clmCategoty.Width = 135;
            // 
            // clmName
            // 
            this.clmName.Text = "Item";
            this.clmName.Width = 203;
            // 
            // clmVersion
            // 
            this.clmVersion.Text = "Version";
            this.clmVersion.Width = 90;
            // 
            // rbtActiveRtr
            // 
            this.rbtActiveRtr.AutoSize = true;
            this.rbtActiveRtr.Checked = true;
            this.rbtActiveRtr.Location = new System.Drawing.Point(3, 5);
            this.rbtActiveRtr.Name = "rbtActiveRtr";
            this.rbtActiveRtr.Size = new System.Drawing.Size(94, 16);
            this.rbtActiveRtr.TabIndex = 0;
            this.rbtActiveRtr.TabStop = true;
            this.rbtActiveRtr.Text = "Active Router";
            this.rbtActiveRtr.UseVisualStyleBackColor = true;
            this.rbtActiveRtr.CheckedChanged += new System.EventHandler(this.Firmware_CheckedChanged);
            // 
            // rbtStbyRtr
            // 
            this.rbtStbyRtr.AutoSize = true;
            this.rbtStbyRtr.Location = new System.Drawing.Point(117, 5);
            this.rbtStbyRtr.Name = "rbtStbyRtr";
            this.rbtStbyRtr.Size = new System.Drawing.Size(102, 16);
            this.rbtStbyRtr.TabIndex = 1;
            this.rbtStbyRtr.Text = "Standby Router";
            this.rbtStbyRtr.UseVisualStyleBackColor = true;
            this.rbtStbyRtr.CheckedChanged += new System.EventHandler(this.Firmware_CheckedChanged);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(0, 0);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 0;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblVersions);
            this.panel1.Controls.Add(this.rbtStbyRtr);
            this.panel1.Controls.Add(this.rbtActiveRtr);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(432, 43);
            this.panel1.TabIndex = 5;
            // 
            // lblVersions
            // 
            this.lblVersions.Location = new System.Drawing.Point(218, 26);
            this.lblVersions.Name = "lblVersions";
            this.lblVersions.Size = new System.Drawing.Size(211, 15);
            this.lblVersions.TabIndex = 2;
            this.lblVersions.Text = "versions";
            this.lblVersions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmFirmVersion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 536);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmFirmVersion";
            this.ShowInTaskbar = false;
            this.ShowOkCancel = false;
            this.Text = "Firmware Version";
            this.Load += new System.EventHandler(this.frmFirmVersion_Load);
            this.pnlBaseFormBottom.ResumeLayout(false);
            this.pnlBaseFormCenter.ResumeLayout(false);
            this.pnlBaseFormBottomRight.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Mutable id and name pair used only as an entry of SubUnitTable.
        /// </summary>
        private class ConstSubUnitTable
        {
            public ushort id;
            public string name;
        }
    }
}
