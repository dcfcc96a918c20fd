/*
 * Drives SETUP MENU end to end through the program's own screens: it opens the menu from the host
 * menu behind a password, edits tables through the screens and pickers, and closes the menu with
 * answers that save or discard. Each test class instance rebuilds the shared setup tables from
 * defaults, writes them to the program's setup file, and restores the user's last-used folders on
 * disposal. Every modal box is answered by a ModalPilot, whose timer runs inside the modal loop
 * and takes its queued steps in order. Private controls and event handlers are reached by
 * reflection through Field, Handler and Descendants. ApplicationConsole and TableData are
 * process-wide, so every screen is shut down both before and after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Controls;
using MixingConsole.Communicate;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.HostApp.Menu;
using MixingConsole.SetupApp;
using MixingConsole.SetupApp.Customize;
using MixingConsole.SetupApp.Insertion;
using MixingConsole.SetupApp.SetupFileVersion;
using MixingConsole.SetupApp.SourceGroup;
using MixingConsole.SetupApp.SystemMenu;
using Xunit;
using R = MixingConsole.Common.Properties.Resources;

namespace MixingConsole.Tests
{
    /// <summary>
    /// SETUP MENU started from the host menu behind its password, the SYSTEM, CUSTOMIZE, SOURCE
    /// GROUP, INSERTION and SETUP FILE VERSION screens with their pickers, the setup file and the
    /// close of SETUP MENU, all through the screens' own code as the program joins them. The
    /// modal boxes and dialogs on the way are answered by a ModalPilot.
    /// </summary>
    public class SetupMenuTests : IDisposable
    {
        /// <summary>
        /// The three passwords are written into the ConfSys table in the constructor. The tests
        /// show their rights: SI opens everything, admin opens SETUP MENU without SYSTEM, and user
        /// is refused.
        /// </summary>
        private const string SI_PASSWORD = "si-pass";
        private const string ADMIN_PASSWORD = "admin-pass";
        private const string USER_PASSWORD = "user-pass";

        /// <summary>
        /// One console instance is shared by every test. Exist tells whether the screen with an
        /// enInvokeId is running.
        /// </summary>
        private readonly ApplicationConsole poConsole = ApplicationConsole.GetInstance();
        /// <summary>
        /// While this file exists, closing SETUP MENU with Yes offers to read it. It is deleted in
        /// both the constructor and Dispose so that a file left by one test never changes the close
        /// questions of another.
        /// </summary>
        private readonly string psAutoN1File = Config.SETUP_FILE_PATH + "AutoN-1Assign_setup.xml";
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each instance gets its own
        /// folder. Dispose removes the folder with its contents.
        /// </summary>
        private readonly string psScratchDir = Path.Combine(Path.GetTempPath(), "SetupMenuTests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initialisers run before the constructor body, so these hold the user's values from
        /// before the scratch folder replaces them.
        /// </summary>
        private readonly string psLastLoad = UserConfig.Settings.LastLoadSetupFileFullPath;
        private readonly string psLastSave = UserConfig.Settings.LastSaveSetupFileFullPath;

        /// <summary>
        /// The program's own setup file holds default tables with the three passwords and a unit
        /// at TR-LINK1; no screen runs.
        /// </summary>
        public SetupMenuTests()
        {
            // The console and its screens outlive a test instance, so anything still running from
            // an earlier test is shut down before the tables are replaced.
            CloseAll();
            // Screens are later opened by enInvokeId through this console, so the program's forms
            // are registered on it first.
            Program.RegisterForms(this.poConsole);
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(Config.SETUP_FILE_PATH);
            Directory.CreateDirectory(this.psScratchDir);
            File.Delete(this.psAutoN1File);
            // The file dialogs open in the folder last used.
            UserConfig.Settings.LastLoadSetupFileFullPath = this.psScratchDir;
            UserConfig.Settings.LastSaveSetupFileFullPath = this.psScratchDir;

            // The passwords go in through the table's byte form (see ConfSysWithPasswords), so
            // they sit where the program reads them.
            TableData.Setup.ConfSysTbl = ConfSysWithPasswords(SI_PASSWORD, ADMIN_PASSWORD, USER_PASSWORD);
            // Port index 0 is the first TR port; the pickers below then offer the TR-LINK1
            // category.
            TableData.Setup.ConfSysTbl.oUnitInstall.byTrPort[0] = (byte)MixIntarfaceDef.TRPort.MIC_1PAN_ANALOG;
            // Every remaining table is reset to its default, so edits made by an earlier test
            // through the static TableData never reach this one.
            TableData.Setup.ConfConsTbl = ConfConsSetupTbl.GetDefault();
            TableData.Setup.DefParamSysTbl = DefParamSysSetupTbl.GetDefault();
            TableData.Setup.DefParamConsTbl = DefParamConsSetupTbl.GetDefault();
            TableData.Setup.SrcSysTbl = SrcSysSetupTbl.GetDefault();
            TableData.Setup.SrcConsTbl = SrcConsSetupTbl.GetDefault();
            TableData.Setup.SetupTable = NT110SetupTbl.GetDefault();
            // Marks the tables as matching the console before anything is edited.
            TableData.DataMatch = true;
            // Writes the program's setup file. Closing with No brings the tables back to these
            // values, so a failed save stops the test here instead of in a later assertion.
            Assert.True(TableData.SaveSetup());
        }

        /// <summary>
        /// Screens are shut down first, so no close question can save into a file after it is
        /// deleted.
        /// </summary>
        public void Dispose()
        {
            CloseAll();
            File.Delete(this.psAutoN1File);
            // This is the program's own setup file written by the constructor.
            File.Delete(TableData.SetupFilePath);
            // Only the maintenance restore creates this backup; File.Delete ignores a missing
            // file.
            File.Delete(Path.Combine(Config.SETUP_FILE_PATH, TableData.SETUP_BACKUP_FILE_NAME));
            Directory.Delete(this.psScratchDir, true);
            // Puts back the user's folders captured when the fields were initialised.
            UserConfig.Settings.LastLoadSetupFileFullPath = this.psLastLoad;
            UserConfig.Settings.LastSaveSetupFileFullPath = this.psLastSave;
        }

        #region SETUP MENU and the password

        /// <summary>
        /// The SI password enables SYSTEM and shows Maintenance. Opening the menu closes the host
        /// menu, and closing it brings the host menu back.
        /// </summary>
        [Fact]
        public void SetupMenuOpensFromTheHostMenuBehindThePasswordAndTheHostComesBackOnClose()
        {
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);

            Assert.True(this.poConsole.Exist(enInvokeId.HostApp_SetupMenu));
            Assert.False(this.poConsole.Exist(enInvokeId.System));
            Assert.True(Field<Button>(oMenu, "btnSystem").Enabled);
            Assert.True(Field<ToolStripMenuItem>(oMenu, "MenuItemSetup_Maintenance").Available);

            // "No" answers the save question, so the tables are not written.
            CloseSetupMenu(oMenu, "No");
            Assert.False(this.poConsole.Exist(enInvokeId.HostApp_SetupMenu));
            Assert.True(this.poConsole.Exist(enInvokeId.System));
        }

        /// <summary>
        /// Admin gets setup rights without system rights. User gets neither and is shown the
        /// permission-denied box instead of SETUP MENU.
        /// </summary>
        [Theory]
        [InlineData(ADMIN_PASSWORD, true, false)]
        [InlineData(USER_PASSWORD, false, false)]
        public void ThePasswordGivesItsRights(string sPassword, bool bSetup, bool bSystem)
        {
            using (ModalPilot oPilot = new ModalPilot())
            {
                oPilot.Password(sPassword);
                // Only a password without setup rights brings up the permission-denied box after
                // the password dialog.
                if (!bSetup)
                {
                    oPilot.Answer("OK", R.MSG_ERR_PERMISSION_DENIED);
                }
                ClickHostSetupMenu();
                oPilot.AssertDone();
            }

            Assert.Equal(bSetup, this.poConsole.Exist(enInvokeId.HostApp_SetupMenu));
            Assert.Equal(bSetup, Permission.Now.CanUseSetup);
            Assert.Equal(bSystem, Permission.Now.CanUseSystem);
            // With setup rights but no system rights, the SYSTEM button and menu item are disabled
            // and Maintenance is hidden (Available false).
            if (bSetup)
            {
                // Single throws when there is no SETUP MENU or more than one.
                frmSetupMenu oMenu = Application.OpenForms.OfType<frmSetupMenu>().Single();
                Assert.False(Field<Button>(oMenu, "btnSystem").Enabled);
                Assert.False(Field<ToolStripMenuItem>(oMenu, "MenuItemSetup_System").Enabled);
                Assert.False(Field<ToolStripMenuItem>(oMenu, "MenuItemSetup_Maintenance").Available);
                CloseSetupMenu(oMenu, "No");
            }
            else
            {
                // Refused before the host menu was closed.
                Assert.True(this.poConsole.Exist(enInvokeId.System));
            }
        }

        /// <summary>
        /// A wrong password brings up an error box, and then the password dialog appears again.
        /// Cancel on that second dialog leaves the host menu running without rights.
        /// </summary>
        [Fact]
        public void AWrongPasswordIsAskedAgainAndCancelKeepsTheHostMenu()
        {
            using (ModalPilot oPilot = new ModalPilot())
            {
                oPilot.Password("wrong");
                oPilot.Answer("OK", R.MSG_ERR_PASSWORD);
                // The password dialog carries the title "SETUP MENU" too. The queue keeps this
                // step behind the first password step, so it matches only the dialog shown again.
                oPilot.CancelDialog("SETUP MENU");
                ClickHostSetupMenu();
                oPilot.AssertDone();
            }

            Assert.False(this.poConsole.Exist(enInvokeId.HostApp_SetupMenu));
            Assert.True(this.poConsole.Exist(enInvokeId.System));
            Assert.False(Permission.Now.CanUseSetup);
        }

        #endregion

        #region Closing SETUP MENU

        /// <summary>
        /// Only SrcConsTbl is edited, so only its TblVersion goes up, by exactly one; ConfConsTbl
        /// keeps its version. Example: a source version of 5 reads back as 6.
        /// </summary>
        [Fact]
        public void CloseWithYesSavesTheEditedSetupWithTheChangedTableVersionBumped()
        {
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            ushort usConsVersion = TableData.Setup.ConfConsTbl.TblVersion;
            ushort usSrcVersion = TableData.Setup.SrcConsTbl.TblVersion;
            TableData.Setup.SrcConsTbl.oTbSrc.byIoNo = 1;
            TableData.Setup.SrcConsTbl.oTbSrc.shChNo = 3;

            // Yes, and Yes again to "the setup tables changed".
            CloseSetupMenu(oMenu, "Yes", "Yes");

            Assert.True(this.poConsole.Exist(enInvokeId.System));
            // Reading the file back proves the tables were written, not just kept in memory.
            Assert.True(TableData.LoadSetup());
            Assert.Equal(3, TableData.Setup.SrcConsTbl.oTbSrc.shChNo);
            // ushort + 1 is an int, and the loaded version is cast to int so both sides of
            // Assert.Equal have the same type.
            Assert.Equal(usSrcVersion + 1, (int)TableData.Setup.SrcConsTbl.TblVersion);
            Assert.Equal(usConsVersion, TableData.Setup.ConfConsTbl.TblVersion);
        }

        /// <summary>
        /// The constructor saved the default, where shChNo is 0, and No brings the tables back to
        /// it.
        /// </summary>
        [Fact]
        public void CloseWithNoDiscardsTheEdits()
        {
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            TableData.Setup.SrcConsTbl.oTbSrc.shChNo = 3;

            CloseSetupMenu(oMenu, "No");

            Assert.Equal(0, TableData.Setup.SrcConsTbl.oTbSrc.shChNo);
        }

        /// <summary>
        /// With a StandInProcess on the link, saving on close also sends the tables. DataMatch
        /// being true afterwards shows the send ended with the tables matching.
        /// </summary>
        [Fact]
        public void CloseWithYesSendsTheSetupToTheConsole()
        {
            using (StandInProcess oStandIn = new StandInProcess())
            {
                ComFacade oFacade = ComFacade.GetInstance();
                // StandAlone must be false before the link starts. The finally block restores the
                // value the configuration gives.
                oFacade.StandAlone = false;
                try
                {
                    oStandIn.Start();
                    frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
                    TableData.Setup.SrcConsTbl.oTbSrc.byIoNo = 1;
                    TableData.Setup.SrcConsTbl.oTbSrc.shChNo = 3;
                    // The settings run stand-alone, so SETUP MENU does not start the link itself.
                    Assert.True(oFacade.CommunicateStart());

                    CloseSetupMenu(oMenu, "Yes", "Yes");

                    Assert.False(this.poConsole.Exist(enInvokeId.HostApp_SetupMenu));
                    // WaitForOutput returns true once the process prints that line.
                    Assert.True(oStandIn.WaitForOutput("mode 0x0001 ended, result 0"));
                    Assert.True(TableData.DataMatch);
                }
                finally
                {
                    // The link is ended and StandAlone restored even when an assertion fails,
                    // because the facade is a singleton shared with later tests.
                    oFacade.CommunicateEnd();
                    oFacade.StandAlone = (Config.STAND_ALONE_MODE == Const.CONFIG_ON);
                }
            }
        }

        [Fact]
        public void CloseWithYesTakesTheAutoN1File()
        {
            // Pattern 1 with N-1 target start 1 and count 3.
            File.WriteAllText(this.psAutoN1File, AutoN1File(1, 3));
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);

            using (ModalPilot oPilot = new ModalPilot())
            {
                // The pilot answers three boxes in this order: Yes, then the finished-reading
                // notice, then Yes.
                oPilot.Answer("Yes");
                oPilot.Answer("OK", R.MSG_INFO_AUTO_N1_CONFIG_FILE_FINISHED_READING);
                oPilot.Answer("Yes");
                Field<Button>(oMenu, "btnClose").PerformClick();
                oPilot.AssertDone();
            }

            Assert.False(this.poConsole.Exist(enInvokeId.HostApp_SetupMenu));
            // The expected bitmap is built by the same N1BitOnByStartAndCount call from start 1
            // and count 3. Pattern 1 of the file lands in element 0 of oAutoAssignMngTag.
            BusAssignBitmap2Tag oExpected = new BusAssignBitmap2Tag();
            oExpected.N1BitOnByStartAndCount(1, 3);
            Assert.Equal(oExpected.byBitmap, TableData.Setup.DefParamConsTbl.oAutoAssignMngTag[0].oAutoAssignSetting.byBitmap);
        }

        [Fact]
        public void AnAutoN1FileOfTheWrongFormatKeepsSetupMenuOpenAndTheTablesAsTheyWere()
        {
            // One pattern missing: every AUTO_ASSIGN_CTRL_INFO_n is mandatory.
            File.WriteAllText(this.psAutoN1File, AutoN1File(1, 3).Replace("AUTO_ASSIGN_CTRL_INFO_2>", "AUTO_ASSIGN_CTRL_INFO_X>"));
            // The Replace above renames both the opening and the closing tag of pattern 2, since
            // each ends in that text, so the XML stays well formed while pattern 2 is missing.
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            // A byte snapshot shows that nothing in the table changed, not only the bitmap.
            byte[] abyBefore = TableData.Setup.DefParamConsTbl.ToByte();

            using (ModalPilot oPilot = new ModalPilot())
            {
                // After the format error the close stops, so no save question follows and SETUP
                // MENU keeps running.
                oPilot.Answer("Yes");
                oPilot.Answer("OK", R.MSG_ERR_AUTO_N1_CONFIG_FILE_FORMAT_ERROR);
                Field<Button>(oMenu, "btnClose").PerformClick();
                oPilot.AssertDone();
            }

            Assert.True(this.poConsole.Exist(enInvokeId.HostApp_SetupMenu));
            Assert.Equal(abyBefore, TableData.Setup.DefParamConsTbl.ToByte());
            // Without the file, the final close asks only the save question answered No.
            File.Delete(this.psAutoN1File);
            CloseSetupMenu(oMenu, "No");
        }

        #endregion

        #region The setup file

        [Fact]
        public void FileSaveAndFileLoadWriteAndReadASetupFile()
        {
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            string sFile = Path.Combine(this.psScratchDir, "saved.bin");
            // 1 differs from the default 0, which marks the value that must round-trip through the
            // file.
            TableData.Setup.ConfConsTbl.oAdminLock.byMinimumOperation = 1;

            using (ModalPilot oPilot = new ModalPilot())
            {
                // Only a file name is typed. The dialog opens in the scratch folder because the
                // constructor set the last-save path to it.
                oPilot.File("SetupFile Save", "saved.bin");
                // The dialog asks before it creates a new file (CreatePrompt).
                oPilot.Answer("OK");
                oPilot.Answer("OK", R.MSG_INFO_SETUP_FILE_SAVE);
                Field<Button>(oMenu, "btnFileSave").PerformClick();
                oPilot.AssertDone();
            }
            Assert.True(File.Exists(sFile));

            // Setting the value back to 0 makes the loaded 1 show that it came from the file.
            TableData.Setup.ConfConsTbl.oAdminLock.byMinimumOperation = 0;
            using (ModalPilot oPilot = new ModalPilot())
            {
                oPilot.File("SetupFile Load", Path.GetFileName(sFile));
                oPilot.Answer("OK", R.MSG_INFO_SETUP_FILE_READ);
                Field<Button>(oMenu, "btnFileLoad").PerformClick();
                oPilot.AssertDone();
            }
            Assert.Equal(1, TableData.Setup.ConfConsTbl.oAdminLock.byMinimumOperation);

            CloseSetupMenu(oMenu, "No");
        }

        [Fact]
        public void ADamagedSetupFileIsRefusedAndTheTablesStayAsTheyWere()
        {
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            string sFile = Path.Combine(this.psScratchDir, "damaged.bin");
            // Saved while byMinimumOperation is still the default 0.
            Assert.True(TableData.SaveSetup(sFile));
            byte[] abyFile = File.ReadAllBytes(sFile);
            // XOR with 0xFF flips every bit of the middle byte, e.g. 0x12 becomes 0xED.
            abyFile[abyFile.Length / 2] ^= 0xFF;
            File.WriteAllBytes(sFile, abyFile);
            // Memory now differs from the file's 0, so a load that took any of the damaged data
            // would show in the byte snapshot.
            TableData.Setup.ConfConsTbl.oAdminLock.byMinimumOperation = 1;
            byte[] abyBefore = TableData.Setup.ConfConsTbl.ToByte();

            using (ModalPilot oPilot = new ModalPilot())
            {
                oPilot.File("SetupFile Load", Path.GetFileName(sFile));
                oPilot.Answer("OK", R.MSG_ERR_SETUP_FILE_READ);
                Field<Button>(oMenu, "btnFileLoad").PerformClick();
                oPilot.AssertDone();
            }

            Assert.Equal(abyBefore, TableData.Setup.ConfConsTbl.ToByte());
            CloseSetupMenu(oMenu, "No");
        }

        [Fact]
        public void RestoreSetupDataFromMaintenanceLoadsTheFileAsTheReferenceAndKeepsABackup()
        {
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            string sFile = Path.Combine(this.psScratchDir, "restore.bin");
            // The file holds 1 while memory goes back to 0, so both the working and the
            // ComapreSetup tables must read 1 afterwards.
            TableData.Setup.ConfConsTbl.oAdminLock.byMinimumOperation = 1;
            Assert.True(TableData.SaveSetup(sFile));
            TableData.Setup.ConfConsTbl.oAdminLock.byMinimumOperation = 0;

            using (ModalPilot oPilot = new ModalPilot())
            {
                oPilot.File("SetupFile Load", Path.GetFileName(sFile));
                oPilot.Answer("OK", R.MSG_INFO_SETUP_FILE_READ);
                Field<ToolStripMenuItem>(oMenu, "MenuItemSetup_Maintenance_RestoreSetupData").PerformClick();
                oPilot.AssertDone();
            }

            Assert.Equal(1, TableData.Setup.ConfConsTbl.oAdminLock.byMinimumOperation);
            Assert.Equal(1, TableData.ComapreSetup.ConfConsTbl.oAdminLock.byMinimumOperation);
            // Restore leaves a backup under SETUP_BACKUP_FILE_NAME in the setup folder; Dispose
            // deletes it.
            Assert.True(File.Exists(Path.Combine(Config.SETUP_FILE_PATH, TableData.SETUP_BACKUP_FILE_NAME)));
            CloseSetupMenu(oMenu, "No");
        }

        [Fact]
        public void SetupFileVersionShowsTheTableVersions()
        {
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            TableData.Setup.SrcConsTbl.TblVersion = 42;

            // PerformClick returns with the dialog still open, so it is shown modeless and needs
            // no pilot.
            Field<Button>(oMenu, "btnSetUpFileVer").PerformClick();

            dlgSetupFileVersion oDlg = Application.OpenForms.OfType<dlgSetupFileVersion>().Single();
            Assert.Equal("42", Field<Label>(oDlg, "lblSrcCons").Text);
            Assert.Equal("SETUP FILE VERSION", oDlg.Text);
            // The value label must start right of label4, so the number does not overlap its
            // caption.
            Assert.True(Field<Label>(oDlg, "lblSrcCons").Left > Field<Label>(oDlg, "label4").Right);
            Field<Button>(oDlg, "btnClose").PerformClick();
            Assert.False(this.poConsole.Exist(enInvokeId.SetUpFileVer));
            CloseSetupMenu(oMenu, "No");
        }

        #endregion

        #region The screens and their pickers

        [Fact]
        public void ConfigTakesTheTbMicInputPickedAndWritesTheSystemConfig()
        {
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            Field<Button>(oMenu, "btnSystem").PerformClick();
            Field<Button>(Single<frmSystemMenu>(), "btnConfig").PerformClick();
            frmConfig oConfig = Single<frmConfig>();

            Field<RadioButton>(oConfig, "rbtConsoleSystemAuto").Checked = true;
            // A combo box has no PerformClick, so its click handler is called directly. The Auto
            // radio is set first so that the handler runs with it on.
            Handler(oConfig, "cboConsole1_Click", Field<Control>(oConfig, "cboConsole1"), EventArgs.Empty);
            // The picker opened by the click is answered in place; channel 5 of TR-LINK1 is
            // written back to the combo's text.
            PickResource(Single<frmOutputDspResource>(), "TR-LINK1", "TR-LINK1-5");
            Assert.Equal("TR-LINK1-5", Field<Control>(oConfig, "cboConsole1").Text);
            Field<Button>(oConfig, "btnOK").PerformClick();

            Assert.False(this.poConsole.Exist(enInvokeId.SetupConfigForm));
            // The values asserted follow from the Auto choice and the TR-LINK1-5 pick: IO number 1
            // and channel 5.
            Assert.Equal(1, TableData.Setup.DefParamSysTbl.oRouterSetupMng.oRouterUtlity.byRouterAct);
            Assert.Equal(1, TableData.Setup.SrcConsTbl.oTbSrc.byIoNo);
            Assert.Equal(5, TableData.Setup.SrcConsTbl.oTbSrc.shChNo);
            CloseSetupMenu(oMenu, "No");
        }

        [Fact]
        public void SystemOutputTakesTheSourceNoPickedAndWritesTheDefaultOutputs()
        {
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            Field<Button>(oMenu, "btnSystem").PerformClick();
            Field<Button>(Single<frmSystemMenu>(), "btnSystemOutput").PerformClick();
            frmSystemOutput oOutput = Single<frmSystemOutput>();
            DataGridView dgvDetail = Field<DataGridView>(oOutput, "dgvDetail");

            // Row 0 is the first default output. The name and protect cell are written straight
            // into the grid as an edit would leave them.
            dgvDetail["clmSystemName", 0].Value = "PGM OUT";
            dgvDetail["clmProtect", 0].Value = true;
            // Clicking the source-number cell opens the source-number picker.
            Handler(oOutput, "dgvDetail_CellClick", dgvDetail, new DataGridViewCellEventArgs(dgvDetail.Columns["clmSourceNo"].Index, 0));
            frmSystemOutputSourceNoSelect oPicker = Single<frmSystemOutputSourceNoSelect>();
            // Category index 1 and button index 2 give the byDetails1 and byDetails2 values
            // asserted below.
            Field<ComboBox>(oPicker, "cmbCate").SelectedIndex = 1;
            ToggleButtonedDGVwithOffButton tbn = Field<ToggleButtonedDGVwithOffButton>(oPicker, "tbn");
            tbn.SetSelectedIndex(2);
            // UpdateSelectText makes the picker take the selection set by SetSelectedIndex before
            // OK reads it.
            tbn.UpdateSelectText();
            Field<Button>(oPicker, "btnOK").PerformClick();
            Assert.False(this.poConsole.Exist(enInvokeId.SrcNoSelect));
            Field<Button>(oOutput, "btnOK").PerformClick();

            Assert.False(this.poConsole.Exist(enInvokeId.SetupSystemOutputForm));
            DefaultOutputMtxTag oTag = TableData.Setup.SrcSysTbl.oDefaultOutputMtx[0, 0];
            Assert.Equal("PGM OUT", oTag.GetSystemName());
            Assert.Equal(2, oTag.oOutputSrcNo.byDetails1);
            Assert.Equal(3, oTag.oOutputSrcNo.byDetails2);
            // A checked protect cell is stored as 1.
            Assert.Equal(1, oTag.byIoProtect);
            // Opened again, the box shows the protect it stored.
            Field<Button>(Single<frmSystemMenu>(), "btnSystemOutput").PerformClick();
            // EditedFormattedValue reads the cell as shown, so this checks the value loaded from
            // the table when the screen opens again.
            Assert.Equal(true, ((DataGridViewCheckBoxCell)Field<DataGridView>(Single<frmSystemOutput>(), "dgvDetail")["clmProtect", 0]).EditedFormattedValue);
            Field<Button>(Single<frmSystemOutput>(), "btnOK").PerformClick();
            CloseSetupMenu(oMenu, "No");
        }

        [Fact]
        public void SystemOutputRefusesASettingOnAChannelBeyondTheTrLinkRange()
        {
            // At 96 kHz a TR-LINK carries half the channels.
            TableData.Setup.ConfSysTbl.oUnitInstall.byFs = 1;
            Assert.True(TableData.SaveSetup());
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            Field<Button>(oMenu, "btnSystem").PerformClick();
            Field<Button>(Single<frmSystemMenu>(), "btnSystemOutput").PerformClick();
            frmSystemOutput oOutput = Single<frmSystemOutput>();
            DataGridView dgvDetail = Field<DataGridView>(oOutput, "dgvDetail");
            // The last row lies past the channels a TR-LINK carries at this rate, so naming it is
            // a setting out of range.
            int iLastRow = dgvDetail.Rows.Count - 1;

            dgvDetail["clmSystemName", iLastRow].Value = "FAR OUT";
            using (ModalPilot oPilot = new ModalPilot())
            {
                // OK is refused with the range error. The screen stays open and the row is not
                // written.
                oPilot.Answer("OK", R.MSG_ERR_SYSTEM_TR_LINK_RANGE_OVER);
                Field<Button>(oOutput, "btnOK").PerformClick();
                oPilot.AssertDone();
            }
            Assert.True(this.poConsole.Exist(enInvokeId.SetupSystemOutputForm));
            Assert.Equal(string.Empty, TableData.Setup.SrcSysTbl.oDefaultOutputMtx[0, iLastRow].GetSystemName());

            // Cleared again, the same grid is taken.
            dgvDetail["clmSystemName", iLastRow].Value = string.Empty;
            dgvDetail["clmSystemName", 0].Value = "NEAR OUT";
            Field<Button>(oOutput, "btnOK").PerformClick();
            Assert.Equal("NEAR OUT", TableData.Setup.SrcSysTbl.oDefaultOutputMtx[0, 0].GetSystemName());
            CloseSetupMenu(oMenu, "No");
        }

        [Fact]
        public void CustomizeWritesTheSystemMode()
        {
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            Field<Button>(oMenu, "btnCustomize").PerformClick();
            frmCustomize oCustomize = Single<frmCustomize>();

            // The router mode is asserted as 16 in bySysytemOperationMode.
            Field<RadioButton>(oCustomize, "rbtSystemModeRouter").Checked = true;
            Field<Button>(oCustomize, "btnOK").PerformClick();

            Assert.False(this.poConsole.Exist(enInvokeId.Customize));
            Assert.Equal(16, TableData.Setup.ConfSysTbl.bySysytemOperationMode);
            CloseSetupMenu(oMenu, "No");
        }

        [Fact]
        public void SourceGroupOpensEachGroupAndTakesTheResourceAndLinkFunctionPicked()
        {
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            Field<Button>(oMenu, "btnSorceGroup").PerformClick();
            frmSourceGroupMenu oGroups = Single<frmSourceGroupMenu>();
            // Each button opens its own group screen, so four run at once.
            foreach (string sButton in new[] { "btnOutput", "btnMoniUser", "btnExtInt", "btnExtCont" })
            {
                Field<Button>(oGroups, sButton).PerformClick();
            }
            Assert.True(new[] { enInvokeId.RESOURCE_ID_OUTPUT, enInvokeId.RESOURCE_ID_MONI, enInvokeId.RESOURCE_ID_EXT_IN, enInvokeId.RESOURCE_ID_EXT_CONT }
                .All(id => this.poConsole.Exist(id)));
            // Four distinct titles show that each button opened a different group, not the same
            // screen four times.
            Assert.Equal(4, Application.OpenForms.OfType<frmSettingSource>().Select(f => f.Text).Distinct().Count());

            // OUTPUT: the resource picked in the RESOURCE ID column.
            frmSettingSource oOutput = Application.OpenForms.OfType<frmSettingSource>().Single(f => f.Text.EndsWith("> OUT SOURCE"));
            DataGridView dgvOutput = Field<DataGridView>(oOutput, "exGrdList");
            int iResource = dgvOutput.Columns["RESOURCE ID"].Index;
            Handler(oOutput, "exGrdList_CellClick", dgvOutput, new DataGridViewCellEventArgs(iResource, 0));
            PickResource(Single<frmOutputDspResource>(), "TR-LINK1", "TR-LINK1-7");
            Assert.Equal("TR-LINK1-7", dgvOutput[iResource, 0].Value);
            Field<Button>(oOutput, "btnOK").PerformClick();
            Assert.False(this.poConsole.Exist(enInvokeId.RESOURCE_ID_OUTPUT));
            // The pick goes into OUTPUT group element [0, 0].
            Assert.Equal(7, TableData.Setup.SrcConsTbl.oOutputSrcGrp[0, 0].stResourceData.oIoCh.shChNo);

            // INPUT: the link function picked in the LINK FUNCTION column.
            Field<Button>(oGroups, "btnInput").PerformClick();
            frmSettingSource oInput = Application.OpenForms.OfType<frmSettingSource>().Single(f => f.Text.EndsWith("> INPUT SOURCE"));
            DataGridView dgvInput = Field<DataGridView>(oInput, "exGrdList");
            int iLink = dgvInput.Columns["LINK FUNCTION"].Index;
            Handler(oInput, "exGrdList_CellClick", dgvInput, new DataGridViewCellEventArgs(iLink, 0));
            frmLinkFunction oLink = Single<frmLinkFunction>();
            ToggleButtonedDGVwithOffButton tglButton = Field<ToggleButtonedDGVwithOffButton>(oLink, "tglButton");
            // MatchValue selects the FU2 button and returns whether one was found.
            Assert.True(tglButton.MatchValue("FU2"));
            tglButton.UpdateSelectText();
            Field<Button>(oLink, "btnOK").PerformClick();
            Assert.Equal("FU2", dgvInput[iLink, 0].Value);
            Field<Button>(oInput, "btnOK").PerformClick();

            Assert.False(this.poConsole.Exist(enInvokeId.RESOURCE_ID_INPUT));
            // Only a nonzero link function is checked; its number is not asserted.
            Assert.NotEqual(0, TableData.Setup.SrcConsTbl.oInputSrcGrp[0, 0].byLinkFunc);
            // The three group screens still open are closed on the way (Yes to each).
            CloseSetupMenu(oMenu, "Yes", "Yes", "Yes", "No");
        }

        [Fact]
        public void InsertionSourceTakesTheReturnSourcePicked()
        {
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            Field<Button>(oMenu, "btnInsertion").PerformClick();
            Field<Button>(Single<frmInsertionMenu>(), "btnInsertionSource").PerformClick();
            frmInsertionSource oSource = Single<frmInsertionSource>();
            DataGridView dgvInsSet = Field<DataGridView>(oSource, "dgvInsSet");

            // The handler name and the column are taken as the form declares them.
            Handler(oSource, "dgvInsSetg_CellClick", dgvInsSet, new DataGridViewCellEventArgs(Field<DataGridViewColumn>(oSource, "clmReturnSource").Index, 0));
            PickResource(Single<frmOutputDspResource>(), "TR-LINK1", "TR-LINK1-9");
            Field<Button>(oSource, "btnOK").PerformClick();

            Assert.False(this.poConsole.Exist(enInvokeId.INSERTION_SOURCE));
            // Channel 9 picked lands in the return source of insertion element [0, 0].
            Assert.Equal(9, TableData.Setup.SrcConsTbl.oInsertSrcGrp[0, 0].oReturnSrc.shChNo);
            CloseSetupMenu(oMenu, "No");
        }

        [Fact]
        public void FixedInsertionTakesTheSendDestinationPicked()
        {
            frmSetupMenu oMenu = OpenSetupMenu(SI_PASSWORD);
            Field<Button>(oMenu, "btnInsertion").PerformClick();
            Field<Button>(Single<frmInsertionMenu>(), "btnFixedInsertion").PerformClick();
            frmFixedInsertion oFixed = Single<frmFixedInsertion>();
            DataGridView dgvInsSet = Field<DataGridView>(oFixed, "dgvInsSet");

            Handler(oFixed, "dgvInsertionSetting_CellClick", dgvInsSet, new DataGridViewCellEventArgs(Field<DataGridViewColumn>(oFixed, "clmSendDest").Index, 0));
            PickResource(Single<frmOutputDspResource>(), "TR-LINK1", "TR-LINK1-11");
            Field<Button>(oFixed, "btnOK").PerformClick();

            Assert.False(this.poConsole.Exist(enInvokeId.FIXED_INSERTION));
            // Channel 11 picked lands in the send destination of element [0, 0] of
            // oMaster123InsSetup.
            Assert.Equal(11, TableData.Setup.SrcConsTbl.oMaster123InsSetup[0, 0].oSendDest.shChNo);
            CloseSetupMenu(oMenu, "No");
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Throws when no form of that type is open, or when more than one is.
        /// </summary>
        private static T Single<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Single();
        }

        /// <summary>
        /// Runs an event handler of a form as the control's event would (a grid cell click, a
        /// combo box click).
        /// </summary>
        private static void Handler(Form oForm, string sHandler, object oSender, EventArgs e)
        {
            // Only non-public instance methods are searched. An exception thrown by the handler
            // comes back wrapped in TargetInvocationException.
            MethodInfo oMethod = oForm.GetType().GetMethod(sHandler, BindingFlags.Instance | BindingFlags.NonPublic);
            oMethod.Invoke(oForm, new object[] { oSender, e });
        }

        /// <summary>
        /// Picks a resource in the resource picker: its category, then the button, then OK.
        /// </summary>
        private void PickResource(frmOutputDspResource oPicker, string sCategory, string sValue)
        {
            // SelectedItem takes effect only when the combo holds an item equal to the string.
            Field<ComboBox>(oPicker, "cmbGroup").SelectedItem = sCategory;
            ToggleButtonedDGVwithOffButton tb = Field<ToggleButtonedDGVwithOffButton>(oPicker, "tbDGVwithOffButton");
            // MatchValue reports whether a button with that value exists. UpdateSelectText makes
            // it the picker's value, which GetValue then checks.
            Assert.True(tb.MatchValue(sValue));
            tb.UpdateSelectText();
            Assert.Equal(sValue, tb.GetValue());
            Field<Button>(oPicker, "btnOK").PerformClick();
            // After OK the picker is hidden rather than checked through Exist, so its visibility
            // is what is asserted.
            Assert.False(oPicker.Visible);
        }

        /// <summary>
        /// Starts the host menu and clicks its SETUP MENU button.
        /// </summary>
        private void ClickHostSetupMenu()
        {
            // Starting System brings up the host menu. The SETUP MENU button is then found by its
            // text among every nested control.
            this.poConsole.SendApplicationStartup(enInvokeId.System);
            frmHostMenu oHost = Application.OpenForms.OfType<frmHostMenu>().Single();
            Button btnSetup = Descendants(oHost).OfType<Button>().Single(b => b.Text == "SETUP MENU");
            btnSetup.PerformClick();
        }

        /// <summary>
        /// Opens SETUP MENU from the host menu with a password that gives the setup rights.
        /// </summary>
        private frmSetupMenu OpenSetupMenu(string sPassword)
        {
            // The pilot's timer answers the password dialog the click opens; disposing the pilot
            // stops the timer.
            using (ModalPilot oPilot = new ModalPilot())
            {
                oPilot.Password(sPassword);
                ClickHostSetupMenu();
                oPilot.AssertDone();
            }
            // Reaching this line means the password step was taken. Single then fails if SETUP
            // MENU did not open.
            return Application.OpenForms.OfType<frmSetupMenu>().Single();
        }

        /// <summary>
        /// Closes SETUP MENU with its Close button, answering the questions on the way.
        /// </summary>
        private void CloseSetupMenu(frmSetupMenu oMenu, params string[] asAnswers)
        {
            // Answers are queued in the order the boxes appear. Without a message, any box that
            // has the button matches.
            using (ModalPilot oPilot = new ModalPilot())
            {
                foreach (string sAnswer in asAnswers)
                {
                    oPilot.Answer(sAnswer);
                }
                Field<Button>(oMenu, "btnClose").PerformClick();
                oPilot.AssertDone();
            }
            // Whatever the answers, SETUP MENU must have closed.
            Assert.False(this.poConsole.Exist(enInvokeId.HostApp_SetupMenu));
        }

        /// <summary>
        /// Closes every running screen; a question on the way is answered No.
        /// </summary>
        private void CloseAll()
        {
            // With Fallback on, every modal box is answered at once and nothing is counted as
            // unexpected, so clean-up never waits the 3 seconds.
            using (ModalPilot oPilot = new ModalPilot())
            {
                oPilot.Fallback = true;
                // SETUP MENU is shut down ahead of the enum's order, and the loop reaches it again
                // among all the values.
                foreach (enInvokeId id in new[] { enInvokeId.HostApp_SetupMenu }.Concat(Enum.GetValues(typeof(enInvokeId)).Cast<enInvokeId>()))
                {
                    this.poConsole.SendApplicationShutdown(id);
                }
            }
        }

        /// <summary>
        /// A ConfSys table with the three passwords (SI, admin, user), read from bytes as the
        /// console or a setup file would give it.
        /// </summary>
        private static ConfSysSetupTbl ConfSysWithPasswords(string sSi, string sAdmin, string sUser)
        {
            // The default table's bytes give every field except the passwords.
            byte[] abyTbl = ConfSysSetupTbl.GetDefault().ToByte();
            // version (2), file format (1), operation mode (1), then the three passwords.
            int iOffset = 4;
            foreach (string sPassword in new[] { sSi, sAdmin, sUser })
            {
                // Only the password's own ASCII bytes are copied; the rest of the slot keeps the
                // default bytes.
                Encoding.ASCII.GetBytes(sPassword).CopyTo(abyTbl, iOffset);
                iOffset += ConfSysSetupTbl.PASSWORD_SIZE;
            }
            ConfSysSetupTbl oTbl = new ConfSysSetupTbl();
            int iIndex = 0;
            // GetRecvData parses from iIndex, which starts at 0 and is moved past the table by
            // ref.
            oTbl.GetRecvData(abyTbl, ref iIndex);
            return oTbl;
        }

        /// <summary>
        /// An Auto N-1 file in the format AutoN1ConfigManager reads: pattern 1 on with the N-1
        /// target start/count, the other patterns and the assign protect off.
        /// </summary>
        private static string AutoN1File(int iStart, int iCount)
        {
            StringBuilder oXml = new StringBuilder();
            oXml.AppendLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            oXml.AppendLine("<nt660><autoN-1>");
            // One element per pattern, from 1 to N1_AUTO_ASSIGNT_PTN_MAX; the reader needs each of
            // them.
            for (int i = 1; i <= DefParamConsSetupTbl.N1_AUTO_ASSIGNT_PTN_MAX; i++)
            {
                // CTRL_STATUS is 1 for pattern 1 only; every other pattern is off.
                oXml.AppendFormat("<AUTO_ASSIGN_CTRL_INFO_{0}><CTRL_STATUS value=\"{1}\"/>", i, i == 1 ? 1 : 0);
                if (i == 1)
                {
                    oXml.Append("<AUTO_ASSIGN_PTN>");
                    // Eight PTN entries, each with bus_kind 0 and ch 0.
                    for (int p = 1; p <= 8; p++)
                    {
                        oXml.AppendFormat("<PTN_{0} bus_kind=\"0\" ch=\"0\"/>", p);
                    }
                    // For (1, 3) this gives <N1 start="1" count="3"/>.
                    oXml.AppendFormat("</AUTO_ASSIGN_PTN><AUTO_ASSIGN_N1_TARGET><N1 start=\"{0}\" count=\"{1}\"/></AUTO_ASSIGN_N1_TARGET>", iStart, iCount);
                }
                // Each pattern ends on its own line.
                oXml.AppendFormat("</AUTO_ASSIGN_CTRL_INFO_{0}>", i).AppendLine();
            }
            // Assign protect is off.
            oXml.AppendLine("<ASSIGN_PROTECT><CTRL_STATUS value=\"0\"/></ASSIGN_PROTECT>");
            oXml.AppendLine("</autoN-1></nt660>");
            return oXml.ToString();
        }

        /// <summary>
        /// A private field of a form (its controls), looked up through its base classes.
        /// </summary>
        internal static T Field<T>(object oOwner, string sName)
        {
            // GetField does not return private fields declared on a base class, so each type in
            // the chain is asked in turn.
            for (Type oType = oOwner.GetType(); oType != null; oType = oType.BaseType)
            {
                FieldInfo oField = oType.GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (oField != null)
                {
                    // The cast throws when the field is not a T.
                    return (T)oField.GetValue(oOwner);
                }
            }
            // The exception names the owner's type and the field that was missing.
            throw new MissingFieldException(oOwner.GetType().Name, sName);
        }

        internal static IEnumerable<Control> Descendants(Control oParent)
        {
            // Depth first: each child comes before its own children.
            foreach (Control oChild in oParent.Controls)
            {
                yield return oChild;
                foreach (Control oGrand in Descendants(oChild)) yield return oGrand;
            }
        }

        #endregion
    }

    /// <summary>
    /// Answers the modal boxes and dialogs a screen shows, in the order given, from a timer that
    /// runs in their modal loop: a message box by one of its buttons, the password dialog by a
    /// password, a file dialog by a path. A box that no step expects is answered No (or OK,
    /// Cancel) after a while and counted as unexpected.
    /// </summary>
    internal sealed class ModalPilot : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread from the message loop. A modal box's own
        /// loop keeps pumping those ticks, so the pilot acts while ShowDialog or the box blocks the
        /// test.
        /// </summary>
        private readonly Timer poTimer = new Timer();
        /// <summary>
        /// A FIFO of named steps; only the head is tried. The names appear in AssertDone's message.
        /// </summary>
        private readonly Queue<KeyValuePair<string, Func<Form, bool>>> poSteps = new Queue<KeyValuePair<string, Func<Form, bool>>>();
        /// <summary>
        /// When each form was last answered. The form is left alone for 500 ms so the click posted
        /// by Click can close it first.
        /// </summary>
        private readonly Dictionary<Form, DateTime> poHandled = new Dictionary<Form, DateTime>();
        /// <summary>
        /// Texts of the boxes answered by the fallback instead of a step.
        /// </summary>
        private readonly List<string> poUnexpected = new List<string>();
        /// <summary>
        /// When each unanswered form was first seen. After 3 seconds the fallback takes it.
        /// </summary>
        private readonly Dictionary<Form, DateTime> poSeen = new Dictionary<Form, DateTime>();

        /// <summary>Answer every box at once with the fallback (for clean-up).</summary>
        public bool Fallback { get; set; }

        /// <summary>
        /// At 50 ms a box usually waits one tick before it is answered.
        /// </summary>
        public ModalPilot()
        {
            this.poTimer.Interval = 50;
            this.poTimer.Tick += delegate { Tick(); };
            this.poTimer.Start();
        }

        /// <summary>
        /// A message box: clicks sButton; sMessage, when given, must be the box's text.
        /// </summary>
        public void Answer(string sButton, string sMessage = null)
        {
            // With sMessage, the step's name carries it so that a step not taken is shown with its
            // text.
            Step("box " + sButton + (sMessage == null ? "" : " [" + sMessage + "]"), delegate (Form oForm)
            {
                // Only a form whose type is named MessageBoxForm is taken as a box, and its text
                // is read from the private msgbox_text field.
                if (oForm.GetType().Name != "MessageBoxForm") return false;
                string sText = (string)oForm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oForm);
                // Ordinal prefix match, so a message with detail appended after the resource text
                // still matches.
                if (sMessage != null && !sText.StartsWith(sMessage, StringComparison.Ordinal)) return false;
                return Click(oForm, sButton);
            });
        }

        /// <summary>
        /// The password dialog of SETUP MENU: types the password and clicks OK.
        /// </summary>
        public void Password(string sPassword)
        {
            Step("password " + sPassword, delegate (Form oForm)
            {
                // The dialog counts as the password dialog only if it has the title "SETUP MENU"
                // and a text box that hides its characters.
                TextBox oBox = SetupMenuTests.Descendants(oForm).OfType<TextBox>().FirstOrDefault(t => t.UseSystemPasswordChar);
                if (oForm.Text != "SETUP MENU" || oBox == null) return false;
                oBox.Text = sPassword;
                return Click(oForm, "OK");
            });
        }

        /// <summary>
        /// A dialog with a Cancel button: clicks it.
        /// </summary>
        public void CancelDialog(string sTitle)
        {
            Step("cancel " + sTitle, delegate (Form oForm)
            {
                // && skips the click when the title differs.
                return oForm.Text == sTitle && Click(oForm, "Cancel");
            });
        }

        /// <summary>
        /// A file dialog with the title: types the path into its file name box and clicks its
        /// Save/Open button.
        /// </summary>
        public void File(string sTitle, string sPath)
        {
            Step("file " + sTitle, delegate (Form oForm)
            {
                if (oForm.Text != sTitle) return false;
                // The name box is the first plain ComboBox, not a subclass, with the editable
                // DropDown style.
                ComboBox oName = SetupMenuTests.Descendants(oForm).OfType<ComboBox>()
                    .FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox));
                if (oName == null) return false;
                oName.Text = sPath;
                // A save dialog has Save and an open dialog has Open; whichever exists is clicked.
                return Click(oForm, "Save") || Click(oForm, "Open");
            });
        }

        /// <summary>
        /// Every step was taken and nothing unexpected came up.
        /// </summary>
        public void AssertDone()
        {
            // Fails if any box came up unexpected or any step was left. The message lists both.
            Assert.True(this.poUnexpected.Count == 0 && this.poSteps.Count == 0,
                "unexpected: " + string.Join(" | ", this.poUnexpected) + "; not taken: " + string.Join(" | ", this.poSteps.Select(s => s.Key)));
        }

        public void Dispose()
        {
            // Stopping the timer ends all answering. Steps left in the queue stay, so AssertDone
            // should come before Dispose.
            this.poTimer.Stop();
            this.poTimer.Dispose();
        }

        private void Step(string sName, Func<Form, bool> oStep)
        {
            this.poSteps.Enqueue(new KeyValuePair<string, Func<Form, bool>>(sName, oStep));
        }

        private void Tick()
        {
            // ToArray takes a snapshot, so forms opening or closing during the loop do not break
            // it.
            foreach (Form oForm in Application.OpenForms.Cast<Form>().ToArray())
            {
                // Only visible modal forms are answered; dlgProgress is passed over even when
                // modal.
                if (!oForm.Visible || !oForm.Modal || oForm is dlgProgress) continue;
                DateTime dtHandled;
                if (this.poHandled.TryGetValue(oForm, out dtHandled) && DateTime.Now - dtHandled < TimeSpan.FromMilliseconds(500)) continue;
                if (!this.poSeen.ContainsKey(oForm)) this.poSeen[oForm] = DateTime.Now;

                // Each tick acts on at most one form. After a step matches, the tick returns, so
                // the next box is judged by the next step.
                if (!this.Fallback && this.poSteps.Count > 0 && this.poSteps.Peek().Value(oForm))
                {
                    this.poSteps.Dequeue();
                    this.poHandled[oForm] = DateTime.Now;
                    this.poSeen.Remove(oForm);
                    return;
                }
                // A form no step matched within 3 seconds, or any form while Fallback is on, gets
                // the fallback.
                if (this.Fallback || DateTime.Now - this.poSeen[oForm] > TimeSpan.FromSeconds(3))
                {
                    string sText = oForm.Text;
                    FieldInfo oField = oForm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (oField != null) sText += ": " + oField.GetValue(oForm);
                    if (!this.Fallback) this.poUnexpected.Add(sText);
                    // Tried in this order: No, then OK, then Cancel. Setting DialogResult on a
                    // modal form closes it when none of those buttons exists.
                    if (!(Click(oForm, "No") || Click(oForm, "OK") || Click(oForm, "Cancel")))
                    {
                        oForm.DialogResult = DialogResult.Cancel;
                    }
                    this.poHandled[oForm] = DateTime.Now;
                    this.poSeen.Remove(oForm);
                    return;
                }
            }
        }

        /// <summary>
        /// Clicks the button after the timer's tick returned, so that a box the click opens is
        /// answered by the next ticks.
        /// </summary>
        private bool Click(Form oForm, string sText)
        {
            // The & mnemonic marker is removed before comparing, e.g. "&Yes" matches "Yes". Only
            // visible buttons count.
            Button oButton = SetupMenuTests.Descendants(oForm).OfType<Button>()
                .FirstOrDefault(b => b.Visible && b.Text.Replace("&", "") == sText);
            if (oButton == null) return false;
            // Returns true once the click is posted, before it runs. That is why Tick waits 500 ms
            // before it looks at the form again.
            oForm.BeginInvoke(new Action(delegate { oButton.PerformClick(); }));
            return true;
        }
    }
}
