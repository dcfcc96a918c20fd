/*
 * Drives the host application's layout window, mixer panel and host-menu program protect end to
 * end through the application console singleton, starting them as the host menu does, then checks
 * the shared program tables in TableData. The constructor resets the scene and property tables and
 * shuts everything down before each test, and Dispose shuts everything down again and ends
 * communication. Private controls, fields and handlers of the forms are reached by reflection
 * through Field and Invoke. Source-picker replies are built by Pick and Input and sent as
 * application commands, and console notices are fed in through Report as if they had been
 * received. Modal dialogs are answered by a timer or a ModalPilot, and WhileNotShown pumps the
 * message loop until the screen has caught up.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.HostApp.Common;
using MixingConsole.HostApp.DownMix;
using MixingConsole.HostApp.Layout;
using MixingConsole.HostApp.Menu;
using Xunit;

namespace MixingConsole.Tests
{
    /// <summary>
    /// The layout window, the mixer panel and the program protect of the host menu, started
    /// through the console as the host menu starts them; the program's tables are fresh for each
    /// test.
    /// </summary>
    public class HostLayoutTests : IDisposable
    {
        /// <summary>
        /// Every start, command and shutdown in these tests goes through this one instance obtained
        /// from GetInstance.
        /// </summary>
        private readonly ApplicationConsole poConsole = ApplicationConsole.GetInstance();

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test: open
        /// applications are shut down first, then both scenes and the main property table are
        /// replaced by defaults, and only then are the forms registered.
        /// </summary>
        public HostLayoutTests()
        {
            // Closing first matters to OpenForm, which demands exactly one open form of a type and
            // would fail on a leftover from an earlier test.
            CloseAll();
            TableData.MainProgramData.Scene = Scene.GetDefault();
            TableData.RouterProgramData.Scene = Scene.GetDefault();
            TableData.MainProgramData.Property = PropertyTbls.GetDefault();
            // Registers the host's forms with this console instance so that the
            // SendApplicationStartup calls in the tests can open them.
            Program.RegisterForms(this.poConsole);
        }

        /// <summary>
        /// Runs after every test: shuts down all applications, ends any communication a test
        /// opened, and sets StandAlone back to true only when STAND_ALONE_MODE equals CONFIG_ON,
        /// undoing the false the mixer test sets.
        /// </summary>
        public void Dispose()
        {
            CloseAll();
            ComFacade.GetInstance().CommunicateEnd();
            ComFacade.GetInstance().StandAlone = (Config.STAND_ALONE_MODE == Const.CONFIG_ON);
        }

        #region jobs

        [Fact]
        public void LayoutPlacesThePickedSourcesFromTheSelectedFaderRightwards()
        {
            frmLayout oLayout = StartLayout();
            DataGridView dgvBank2 = Field<DataGridView>(oLayout, "dgvBank2");
            // The user clicks fader 5 of bank 2, layer B; the picker replies with two sources.
            Field<RadioButton>(oLayout, "rbtBank2").Checked = true;
            // Grid columns and rows are zero-based: column 4 is fader 5 and row 1 is layer 1, so
            // the picked sources start at bank 2, layer 1, fader 5.
            dgvBank2.CurrentCell = dgvBank2[4, 1];

            // The order of the picked sources decides placement: port 10 lands on fader 5 and port
            // 11 on fader 6.
            this.poConsole.SendApplicationCommand(enInvokeId.HostApp_Layout, Pick(Input(1, 10), Input(1, 11)));

            AssertInputFader(2, 1, 5, 1, 10);
            AssertInputFader(2, 1, 6, 1, 11);
            // Fader 7 stays empty because only two sources were picked, and fader 5 of layer 0 is
            // untouched because placement stays in the selected layer.
            Assert.Equal(0, DataUtility.GetFaderMngIndex(2, 1, 7));
            Assert.Equal(0, DataUtility.GetFaderMngIndex(2, 0, 5));
            // The cell text begins with the IO and port label, the port written with three digits.
            Assert.StartsWith("IO1-010", dgvBank2[4, 1].Value.ToString());
            Assert.StartsWith("IO1-011", dgvBank2[5, 1].Value.ToString());
        }

        [Fact]
        public void LayoutFaderClearDeletesTheFadersOfTheSelectedFaderColumn()
        {
            frmLayout oLayout = StartLayout();
            DataGridView dgvBank = Field<DataGridView>(oLayout, "dgvBank");
            // Faders 3 and 4 of layer 0 get IO 2 ports 1 and 2, then fader 3 of layer 1 gets port
            // 3, so fader column 3 holds a fader in both layers.
            dgvBank.CurrentCell = dgvBank[2, 0];
            this.poConsole.SendApplicationCommand(enInvokeId.HostApp_Layout, Pick(Input(2, 1), Input(2, 2)));
            dgvBank.CurrentCell = dgvBank[2, 1];
            this.poConsole.SendApplicationCommand(enInvokeId.HostApp_Layout, Pick(Input(2, 3)));
            // The entry index is one-based, hence the minus one; the DSP number is cloned so it
            // still names the DSP after the fader's entry is cleared.
            int iEntry = FrmLayoutEntry(1, 0, 3);
            Category2Tag oDsp = TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[iEntry - 1].oDspProcNo.Clone();

            // The column header of fader 3 selects the fader in both layers; the confirmation
            // answered Yes clears them.
            Invoke(oLayout, "dgvBank_ColumnHeaderMouseClick", dgvBank, new DataGridViewCellMouseEventArgs(2, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            // A click on the header of column index 2 selects that column's cell in both rows,
            // which gives two selected cells.
            Assert.Equal(2, dgvBank.SelectedCells.Count);
            Invoke(oLayout, "ClearSelectedFaders", dgvBank);

            Assert.Equal(0, DataUtility.GetFaderMngIndex(1, 0, 3));
            Assert.Equal(0, DataUtility.GetFaderMngIndex(1, 1, 3));
            // byType and byDetails of the DSP number are one-based indexes into the control table;
            // its format must drop to 0 once the fader is cleared.
            Assert.Equal(0, TableData.MainProgramData.Scene.D2_DspMngTable.poDspCtlData[oDsp.byType - 1, oDsp.byDetails - 1].byDspFormat);
            // Fader 4 keeps port 2 and its mono DSP, so clearing reaches only the selected column.
            AssertInputFader(1, 0, 4, 2, 2);
            Assert.Equal(string.Empty, dgvBank[2, 0].Value.ToString());
        }

        [Fact]
        public void SendToConsoleOfTheHostMenuPreparesAndSendsTheLayout()
        {
            // The settings run stand-alone: the layout is prepared for the upload (here: an HA
            // lock is released) and taken as sent; ComFacadeTests upload to the stand-in console.
            frmLayout oLayout = StartLayout();
            // MADI entry 2, IO control 5 is given an HA lock status of 1, which the send must
            // reset to 0.
            ExtSysIoCtrlTag oIoCtrl = TableData.MainProgramData.Scene.UserSysCtrlTbl.oExtSysMadi[2].oExtSysIoCtrl[5];
            oIoCtrl.byHaLockSts = 1;
            // The System application is started so that a host menu form exists for OpenForm to
            // find.
            Assert.Equal(ApplicationResult.Succeeded, this.poConsole.SendApplicationStartup(enInvokeId.System));

            Field<Button>(OpenForm<frmHostMenu>(), "btnSendSettings").PerformClick();

            Assert.Equal(0, oIoCtrl.byHaLockSts);
            // A send straight to the layout application answers SUCCESS, a different member of
            // ApplicationResult from the Succeeded that a start returns.
            Assert.Equal(ApplicationResult.SUCCESS, this.poConsole.SendApplicationCommand(enInvokeId.HostApp_Layout, new SendSettingsArgs()));
        }

        [Fact]
        public void MixerPanelSetsThePeakHoldTimeAndSendsItToTheConsole()
        {
            // A separate process is started and communication is opened with StandAlone off, so
            // the panel's change goes out through ComFacade and can be seen in that process's
            // output.
            StandInProcess oStandIn = new StandInProcess();
            try
            {
                oStandIn.Start();
                ComFacade.GetInstance().StandAlone = false;
                Assert.True(ComFacade.GetInstance().CommunicateStart());
                // The scene has the seventh rack fader assigned: the mixer still opens.
                TableData.MainProgramData.Scene.SpanFaderTbls[1].shAssignFader[0, 0, 6] = 1;
                frmDownMix oMixer = StartMixer();
                // Opens the group meter page, which holds the peak hold time buttons.
                Field<Button>(oMixer, "btnMenu_GroupMeter").PerformClick();

                Field<RadioButton>(oMixer, "rbtPeakHoldTime3").PerformClick();

                // Both the main and the router copy of the console setting take the value 3.
                Assert.Equal(3, TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oConsoleSetting.byPeakHoldTime);
                Assert.Equal(3, TableData.RouterProgramData.Scene.E_ConsoleCommonTablel.oConsoleSetting.byPeakHoldTime);
                // The process's output must show the parameter it received, ending with the value
                // 3.
                Assert.True(oStandIn.WaitForOutput("parameter 0F030005 0=0 0=0 0=0 = 3"));
            }
            finally
            {
                // Runs before Dispose, so forms are closed and communication ended while the
                // process still exists, and only then is it disposed.
                CloseAll();
                ComFacade.GetInstance().CommunicateEnd();
                oStandIn.Dispose();
            }
        }

        [Fact]
        public void HostMenuSetsAndClearsTheProgramProtect()
        {
            Assert.Equal(ApplicationResult.Succeeded, this.poConsole.SendApplicationStartup(enInvokeId.System));
            frmHostMenu oMenu = OpenForm<frmHostMenu>();
            Button btnProtect = Field<Button>(oMenu, "btnProgramProtect");
            Button btnClear = Field<Button>(oMenu, "btnProtectClear");
            // Before protection, only the protect button is enabled.
            Assert.True(btnProtect.Enabled);
            Assert.False(btnClear.Enabled);

            // The answer is armed before the click because the dialog is modal: PerformClick does
            // not return until the timer has filled it in and pressed OK.
            AnswerPasswordDialog("Secret1");
            btnProtect.PerformClick();
            // After protecting, the password is stored as typed and the enabled state of the two
            // buttons swaps.
            Assert.Equal((byte)PROGRAM_PROTECT.ON_PASS_ON, ProgramProperty().byPrgProtect);
            Assert.Equal("Secret1", ProgramProperty().GetProtectPassword());
            Assert.False(btnProtect.Enabled);
            Assert.True(btnClear.Enabled);

            // The password is matched without regard to case.
            AnswerPasswordDialog("SECRET1");
            btnClear.PerformClick();
            Assert.Equal((byte)PROGRAM_PROTECT.OFF, ProgramProperty().byPrgProtect);
            Assert.Equal(string.Empty, ProgramProperty().GetProtectPassword());
            Assert.True(btnProtect.Enabled);
            Assert.False(btnClear.Enabled);
        }

        #endregion

        #region rules

        [Fact]
        public void DeletingAnInputFaderFreesItsDspAndLeavesTheOthers()
        {
            frmLayout oLayout = StartLayout();
            DataGridView dgvBank = Field<DataGridView>(oLayout, "dgvBank");
            // Faders 1 and 2 of bank 1, layer 0 get IO 1 ports 1 and 2, each with its own DSP.
            dgvBank.CurrentCell = dgvBank[0, 0];
            this.poConsole.SendApplicationCommand(enInvokeId.HostApp_Layout, Pick(Input(1, 1), Input(1, 2)));
            int iEntry = FrmLayoutEntry(1, 0, 1);
            Category2Tag oDsp = TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[iEntry - 1].oDspProcNo.Clone();
            // The DSP of fader 1 is in use before the delete, so the later 0 shows the delete
            // freed it.
            Assert.NotEqual(0, TableData.MainProgramData.Scene.D2_DspMngTable.poDspCtlData[oDsp.byType - 1, oDsp.byDetails - 1].byDspFormat);

            // DeleteFader takes bank, layer and fader as GetFaderMngIndex does: here bank 1, layer
            // 0, fader 1.
            Invoke(oLayout, "DeleteFader", 1, 0, 1);

            Assert.Equal(0, DataUtility.GetFaderMngIndex(1, 0, 1));
            Assert.Equal(0, TableData.MainProgramData.Scene.D2_DspMngTable.poDspCtlData[oDsp.byType - 1, oDsp.byDetails - 1].byDspFormat);
            AssertInputFader(1, 0, 2, 1, 2);
            // A fader position without a fader is left as it is.
            Invoke(oLayout, "DeleteFader", 1, 0, 1);
            AssertInputFader(1, 0, 2, 1, 2);
        }

        [Fact]
        public void GroupFaderIsPlacedAndDeletedLikeTheOthers()
        {
            frmLayout oLayout = StartLayout();
            DataGridView dgvBank = Field<DataGridView>(oLayout, "dgvBank");
            // Column 15 is fader 16.
            dgvBank.CurrentCell = dgvBank[15, 0];
            // The last fader of a layer: a second source has nowhere to go, so only one is placed
            // (the rest are reported; here there is only one).
            this.poConsole.SendApplicationCommand(enInvokeId.HostApp_Layout, Pick(new Category3Tag { byType = (byte)FADER_TYPE.GROUP, byDetails1 = 4, byDetails2 = 4 }));

            // Group 4 is given with both details set to 4; the assignment records entry number 4
            // and the grid shows GROUP 4.
            int iIndex = DataUtility.GetFaderMngIndex(1, 0, 16);
            Assert.NotEqual(0, iIndex);
            NT110AssignFaderTag oAssign = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iIndex - 1].oAssignFader;
            Assert.Equal((byte)FADER_TYPE.GROUP, oAssign.byType);
            Assert.Equal(4, oAssign.byEntryNo);
            Assert.Equal("GROUP 4", dgvBank[15, 0].Value.ToString());

            // Deleting clears both the position's index and the assignment type in the fader
            // management entry that held it.
            Invoke(oLayout, "DeleteFader", 1, 0, 16);
            Assert.Equal(0, DataUtility.GetFaderMngIndex(1, 0, 16));
            Assert.Equal(0, TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iIndex - 1].oAssignFader.byType);
        }

        [Fact]
        public void ProtectIsClearedByTheAdminPasswordAndKeptWhenOnlyChecked()
        {
            // The program is protected with the password prog before either dialog opens.
            ProgramProperty().byPrgProtect = (byte)PROGRAM_PROTECT.ON_PASS_ON;
            ProgramProperty().SetProtectPassword("prog");
            // The setup table is saved here and restored in finally because the test writes an
            // admin password into a default table put in its place.
            ConfSysSetupTbl oConfSys = TableData.Setup.ConfSysTbl;
            try
            {
                TableData.Setup.ConfSysTbl = ConfSysSetupTbl.GetDefault();
                // pcAdminPassword is a private char array; the admin text is copied into its start
                // in place, and the rest of the array keeps its default contents.
                char[] acAdmin = Field<char[]>(TableData.Setup.ConfSysTbl, "pcAdminPassword");
                "admin".ToCharArray().CopyTo(acAdmin, 0);

                // Checked only: the right password closes the dialog, the protect stays.
                using (dlgOverwritePassword oCheck = new dlgOverwritePassword(false, true))
                {
                    // Show rather than ShowDialog lets the test go on; the OK click sets
                    // DialogResult on the shown form.
                    oCheck.Show();
                    // PROG is accepted for prog, as the match ignores case.
                    Field<TextBox>(oCheck, "textBox1").Text = "PROG";
                    Field<Button>(oCheck, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, oCheck.DialogResult);
                }
                Assert.Equal((byte)PROGRAM_PROTECT.ON_PASS_ON, ProgramProperty().byPrgProtect);

                // The administrator's password also clears it.
                using (dlgOverwritePassword oClear = new dlgOverwritePassword(false))
                {
                    oClear.Show();
                    // Admin is accepted for admin in the same way, and this dialog clears the
                    // protect.
                    Field<TextBox>(oClear, "textBox1").Text = "Admin";
                    Field<Button>(oClear, "btnOK").PerformClick();
                    Assert.Equal(DialogResult.OK, oClear.DialogResult);
                }
                Assert.Equal((byte)PROGRAM_PROTECT.OFF, ProgramProperty().byPrgProtect);
            }
            finally
            {
                TableData.Setup.ConfSysTbl = oConfSys;
            }
        }

        [Fact]
        public void MixerShowsThePeakHoldTimeCutGroupAndVcaTheConsoleReports()
        {
            frmDownMix oMixer = StartMixer();
            Field<Button>(oMixer, "btnMenu_GroupMeter").PerformClick();

            // As the receive thread hands on the console's notices.
            Assert.True(Report(0x0F030005u, 0, 1, 2u));
            // The asserts below expect this notice, with data ID 5 and value 1, to tick cut button
            // 1 of group 4, both zero-based.
            Assert.True(Report(0x08000003u, 5, 1, 1u));
            Assert.True(Report(0x08000004u, 0, 1, 1u));

            RadioButton[][] aoCut = Field<RadioButton[][]>(oMixer, "oRb_Menu_GroupMeter_Fader_Cut");
            RadioButton oVcaOn = Field<RadioButton>(oMixer, "rbtVcaMovingOn");
            // The notices reach the controls asynchronously, so messages are pumped until all
            // three are shown or the time is up; the asserts after it then name which one is
            // missing.
            WhileNotShown(() => !(aoCut[4][1].Checked && oVcaOn.Checked && Field<RadioButton>(oMixer, "rbtPeakHoldTime2").Checked));
            Assert.True(Field<RadioButton>(oMixer, "rbtPeakHoldTime2").Checked);
            // One button of a group is ticked: the reported one.
            Assert.True(aoCut[4][1].Checked && !aoCut[4][0].Checked);
            Assert.True(oVcaOn.Checked && !Field<RadioButton>(oMixer, "rbtVcaMovingOff").Checked);
            // The console's copy holds what it reported; an OSC frequency goes to its own slot.
            Assert.Equal(2, TableData.RouterProgramData.Scene.E_ConsoleCommonTablel.oConsoleSetting.byPeakHoldTime);
            // Its result is not checked; the value 8 lands at index 2 of byOsc and the other five
            // bytes stay 0.
            Report(0x0B010003u, 0, 1, 8u);
            Assert.Equal(new byte[] { 0, 0, 8, 0, 0, 0 }, TableData.MainProgramData.Scene.D1_DspComMngTable.byOsc.ToArray());
        }

        [Fact]
        public void OscTbButtonsTheConsoleReportsAreStillLitAfterReopeningTheMixer()
        {
            frmDownMix oMixer = StartMixer();
            Field<Button>(oMixer, "btnMenu_OscTb").PerformClick();

            // OSC DESTINATION M1: bit 1 on, bit 2 off; SUM / MONI: MONI bit 1 on (the high byte).
            Assert.True(Report(0x0A00000Au, 0, 0x03, 0x01u));
            Assert.True(Report(0x0A00000Cu, 0, 0x0100, 0x0100u));
            // The buttons are indexed by page, row and column; the page is picked by the enum
            // value.
            Button[][] aoRows = Field<Button[][][]>(oMixer, "btnMenu_OscTbList")[(int)frmDownMix.OSC_TB_ButtonID.OSC_DestinationSelect];
            // Waits until row 5's button is lit, which shows both notices have been handled.
            WhileNotShown(() => aoRows[5][0].BackColor != frmDownMix.OSC_TB_ButtonBackColor_ON);

            // Closing and starting again builds a new form, so the colours asserted below are set
            // by the new form and not carried over from the old controls.
            CloseAll();
            oMixer = StartMixer();
            Field<Button>(oMixer, "btnMenu_OscTb").PerformClick();
            aoRows = Field<Button[][][]>(oMixer, "btnMenu_OscTbList")[(int)frmDownMix.OSC_TB_ButtonID.OSC_DestinationSelect];
            // Row 0 follows the first notice: its first button is lit and its second is not.
            Assert.Equal(new[] { true, false }, aoRows[0].Take(2).Select(b => b.BackColor == frmDownMix.OSC_TB_ButtonBackColor_ON));
            // Of rows 4 and 5, only row 5 is lit, matching the second notice, where only the MONI
            // bit was on.
            Assert.Equal(new[] { false, true }, new[] { aoRows[4][0], aoRows[5][0] }.Select(b => b.BackColor == frmDownMix.OSC_TB_ButtonBackColor_ON));
        }

        #endregion

        #region helpers

        /// <summary>
        /// Fails the test unless the start returns Succeeded, then returns the one open layout
        /// form.
        /// </summary>
        private frmLayout StartLayout()
        {
            Assert.Equal(ApplicationResult.Succeeded, this.poConsole.SendApplicationStartup(enInvokeId.HostApp_Layout));
            return OpenForm<frmLayout>();
        }

        private frmDownMix StartMixer()
        {
            // A start that fails shows its error box, which the pilot answers.
            using (new ModalPilot())
            {
                // Shown error boxes are answered only while the pilot is in scope, that is, during
                // the start.
                Assert.Equal(ApplicationResult.Succeeded, this.poConsole.SendApplicationStartup(enInvokeId.HostApp_DownMix));
            }
            return OpenForm<frmDownMix>();
        }

        /// <summary>
        /// A parameter notice of the console as the receive thread hands it on (dataID 0: none).
        /// </summary>
        private static bool Report(uint auiColumnKind, ushort ausDataId, uint auiDataSize, uint auiData)
        {
            // Builds the common parameter-update command as it arrives and runs its receive
            // handler directly, with null as the argument; the key kind is dataID only when a data
            // ID is given, e.g. Report(k, 5, 1, 1) sends dataID with ID 5, while a data ID of 0
            // sends key kind 0.
            return new CMD_ParamerUpdateCommon(enCommunicationCommandID.CMD_REQ_PARAMERUPDATE_COMMON, new CommCommonParam(auiColumnKind,
                (ushort)(ausDataId == 0 ? 0 : (ushort)enKeyKind.dataID), ausDataId, 0, 0, 0, 0, enUpdateFormat.SIGNLE_DATA, auiDataSize, auiData)).OnReceived(null);
        }

        /// <summary>
        /// Lets the screen take the notices handed on to it (at most 5 s).
        /// </summary>
        private static void WhileNotShown(Func<bool> aoPending)
        {
            // 500 rounds of 10 ms give the 5 s limit; DoEvents lets queued work from other threads
            // run on this thread, and a timeout returns silently, leaving the asserts that follow
            // to fail.
            for (int i = 0; i < 500 && aoPending(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static T OpenForm<T>() where T : Form
        {
            // Single throws when no form or more than one form of the type is open.
            return Application.OpenForms.OfType<T>().Single();
        }

        private void CloseAll()
        {
            // Each member of enInvokeId is shut down, whether it was started or not.
            foreach (enInvokeId id in Enum.GetValues(typeof(enInvokeId)))
            {
                this.poConsole.SendApplicationShutdown(id);
            }
        }

        private static Category3Tag Input(byte byIo, byte byPort)
        {
            return new Category3Tag { byType = (byte)FADER_TYPE.INPUT, byDetails1 = byIo, byDetails2 = byPort };
        }

        /// <summary>
        /// The reply of the source picker for the picked sources.
        /// </summary>
        private static MultiSrcNoSelectArgs Pick(params Category3Tag[] aoSources)
        {
            // One name is made from the port of each source, in the same order as the sources.
            return new MultiSrcNoSelectArgs
            {
                Category3All = aoSources,
                Names = aoSources.Select(o => "source " + o.byDetails2).ToArray(),
            };
        }

        private static int FrmLayoutEntry(int iBank, int iLayer, int iFader)
        {
            return frmLayout.GetFaderEntryIndex(iBank, iLayer, iFader);
        }

        private static void AssertInputFader(int iBank, int iLayer, int iFader, byte byIo, byte byPort)
        {
            // 0 means no fader at the position; any other index is one-based into the fader
            // management table.
            int iIndex = DataUtility.GetFaderMngIndex(iBank, iLayer, iFader);
            Assert.NotEqual(0, iIndex);
            Assert.Equal((byte)FADER_TYPE.INPUT, TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iIndex - 1].oAssignFader.byType);
            // The cast gives null for fader data that is not an input path, which the NotNull
            // check then reports.
            NT110InputPathMngTag oInput = frmLayout.GetFaderData(iBank, iLayer, iFader) as NT110InputPathMngTag;
            Assert.NotNull(oInput);
            Assert.Equal(byIo, oInput.oInputSrcNo.byType);
            Assert.Equal(byPort, oInput.oInputSrcNo.byDetails);
            Category2Tag oDsp = oInput.oDspProcNo;
            // Every input fader placed by these tests must have a mono DSP.
            Assert.Equal((byte)FormatID.MONO, TableData.MainProgramData.Scene.D2_DspMngTable.poDspCtlData[oDsp.byType - 1, oDsp.byDetails - 1].byDspFormat);
        }

        private static PrgPropertyTag ProgramProperty()
        {
            return TableData.MainProgramData.Property.ProgramPropertyTbl.oPrgProperty;
        }

        /// <summary>
        /// Answers the next password dialog once it is shown modally: types the password, OK.
        /// </summary>
        private static void AnswerPasswordDialog(string strPassword)
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
            // dialog's message loop, checking every 100 ms for a visible password dialog.
            Timer oTimer = new Timer { Interval = 100 };
            oTimer.Tick += delegate
            {
                dlgOverwritePassword oDlg = Application.OpenForms.OfType<dlgOverwritePassword>().FirstOrDefault();
                if (oDlg == null || !oDlg.Visible)
                {
                    return;
                }
                // Stopped and disposed before answering, so each call answers one dialog only.
                oTimer.Stop();
                oTimer.Dispose();
                Field<TextBox>(oDlg, "textBox1").Text = strPassword;
                Field<Button>(oDlg, "btnOK").PerformClick();
            };
            oTimer.Start();
        }

        private static T Field<T>(object oTarget, string strName)
        {
            // Walks up the base types because a private field declared in a base class is not
            // returned for the derived type; the first match from the most derived type is used.
            for (Type oType = oTarget.GetType(); oType != null; oType = oType.BaseType)
            {
                FieldInfo oField = oType.GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (oField != null)
                {
                    return (T)oField.GetValue(oTarget);
                }
            }
            throw new MissingFieldException(oTarget.GetType().Name, strName);
        }

        private static object Invoke(object oTarget, string strName, params object[] aoArgs)
        {
            // Only the target's own type is searched, and the name must identify one method, or
            // GetMethod throws.
            MethodInfo oMethod = oTarget.GetType().GetMethod(strName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return oMethod.Invoke(oTarget, aoArgs);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the handler's own exception so the test sees its real type rather than
                // the reflection wrapper.
                throw ex.InnerException;
            }
        }

        #endregion
    }
}
