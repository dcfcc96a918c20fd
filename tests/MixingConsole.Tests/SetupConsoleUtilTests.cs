/*
 * Drives the CONSOLE, UTIL and DSP SETUP screens as a user would and checks what lands in the
 * setup tables. Every test starts from NewConsole, which shuts each screen id down, registers the
 * forms and resets four setup tables to defaults, so no screen or value carries over from an
 * earlier test. A test then opens a menu, clicks through to a screen, answers any picker it opens
 * and presses OK. The helpers reach the forms' non-public controls by field name and raise grid
 * clicks through the grid's own handler. Most tests also check that the screen's id no longer
 * exists after OK.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MixingConsole.Controls;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.SetupApp.Console;
using MixingConsole.SetupApp.DspSetup;
using MixingConsole.SetupApp.SourceGroup;
using MixingConsole.SetupApp.Util;
using Xunit;

namespace MixingConsole.Tests
{
    /// <summary>
    /// SETUP MENU > CONSOLE, UTIL and DSP SETUP: each screen started from its menu, edited, its
    /// pickers answered and OK pressed, then the setup tables read; and the rules the screens
    /// keep (MINIMUM OPERATION clears the other admin locks, the inhibit mode follows the id).
    /// </summary>
    public class SetupConsoleUtilTests
    {
        #region helpers

        /// <summary>
        /// The console with every screen closed and the program's screens registered, and fresh
        /// setup tables.
        /// </summary>
        private static ApplicationConsole NewConsole()
        {
            // Shutdown is sent for every enInvokeId value, so any screen left open by an earlier
            // test is gone before Open<T> looks for exactly one of a type.
            ApplicationConsole oConsole = ApplicationConsole.GetInstance();
            foreach (enInvokeId id in Enum.GetValues(typeof(enInvokeId)))
            {
                oConsole.SendApplicationShutdown(id);
            }
            // Registration comes after the shutdown loop, so each startup below runs against a
            // freshly registered set of forms.
            Program.RegisterForms(oConsole);

            // Each table is replaced, not edited, so values one test seeds or writes never reach
            // the next test.
            TableData.Setup.ConfConsTbl = ConfConsSetupTbl.GetDefault();
            TableData.Setup.DefParamSysTbl = DefParamSysSetupTbl.GetDefault();
            TableData.Setup.DefParamConsTbl = DefParamConsSetupTbl.GetDefault();
            TableData.Setup.SrcConsTbl = SrcConsSetupTbl.GetDefault();
            return oConsole;
        }

        /// <summary>A private field of a form (its designer control) by name.</summary>
        private static T Field<T>(object oOwner, string sName)
        {
            // GetField with DeclaredOnly sees only fields declared on that exact type, so the loop
            // walks up BaseType until a declaring type is found; the most derived match wins if a
            // name repeats.
            for (Type t = oOwner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo oField = t.GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                // The cast throws InvalidCastException if the field exists but holds another type,
                // which fails the test at the line that asked for it.
                if (oField != null) return (T)oField.GetValue(oOwner);
            }
            // Reached only when no type in the chain declares the name, for example after a
            // control is renamed in a form.
            throw new MissingFieldException(oOwner.GetType().Name, sName);
        }

        /// <summary>The one open form of a type.</summary>
        private static T Open<T>() where T : Form
        {
            // Single throws when the form did not open or when two of the type are open, so a
            // screen that failed to close or opened twice fails the test here; the inhibit test
            // with two frmInhibit screens reads OpenForms itself instead.
            return Application.OpenForms.OfType<T>().Single();
        }

        /// <summary>Clicks a button of a form by its field name.</summary>
        private static void Click(Form oForm, string sButton)
        {
            Field<Button>(oForm, sButton).PerformClick();
        }

        /// <summary>Clicks a grid cell as the mouse does (the grid's own OnCellClick).</summary>
        private static void ClickCell(DataGridView oGrid, int iColumn, int iRow)
        {
            // OnCellClick is protected, so it is called through reflection; it raises the grid's
            // CellClick event, which is where the screens open their pickers.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(oGrid, new object[] { new DataGridViewCellEventArgs(iColumn, iRow) });
        }

        /// <summary>Clicks the cell of a toggle-button grid that shows sText.</summary>
        private static void ClickButtonCell(DataGridView oGrid, string sText)
        {
            // Cells are searched row by row, then across each row, and the first match wins.
            // sText.Equals(object) is false for a null or non-string Value, so empty cells are
            // skipped, and First throws if no cell shows the text.
            DataGridViewCell oCell = oGrid.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>())
                .First(c => sText.Equals(c.Value));
            ClickCell(oGrid, oCell.ColumnIndex, oCell.RowIndex);
        }

        /// <summary>Clicks the button that shows sText in the resource / bitmap picker.</summary>
        private static void Pick(frmOutputDspResource oPicker, string sText)
        {
            // The picker's buttons sit in a grid inside its toggle-button control, so two field
            // lookups are needed to reach the grid that is clicked.
            ToggleButtonedDGVwithOffButton oButtons = Field<ToggleButtonedDGVwithOffButton>(oPicker, "tbDGVwithOffButton");
            ClickButtonCell(Field<ToggleButtonedDataGridView>(oButtons, "ptglList"), sText);
        }

        #endregion

        #region CONSOLE

        [Fact]
        public void MoniSourceSwitchTakesThePickedResourceAndOkWritesTheSwitch()
        {
            // Monitor 1 switch 0 is seeded as M1-1, MONO before the screen opens, so the grid is
            // checked against a known starting value.
            ApplicationConsole oConsole = NewConsole();
            SrcDataTag oSwitch = TableData.Setup.SrcConsTbl.oMonitorSw.oMonitor1Sw[0];
            DataUtility.SetResoceName(ref oSwitch, "M1-1");
            oSwitch.byFoumat = (byte)SrcDataTag.ENUM_FOMAT.MONO;

            oConsole.SendApplicationStartup(enInvokeId.Setup_Console);
            Click(Open<frmConsoleMenu>(), "btnMoni");
            frmSourceSw oScreen = Open<frmSourceSw>();
            DataGridView oGrid = Field<DataGridView>(oScreen, "dgSourceSw");
            Assert.Equal("M1-1", oGrid[1, 0].Value);

            ClickCell(oGrid, 1, 0);
            // The picker opens on the MASTER group, which is where the resource M1-3 is picked.
            frmOutputDspResource oPicker = Open<frmOutputDspResource>();
            Assert.Equal("MASTER", Field<ComboBox>(oPicker, "cmbGroup").SelectedItem);
            Pick(oPicker, "M1-3");
            Click(oPicker, "btnOK");

            // After the picker's OK only the grid shows M1-3. The table still holds M1-1, so the
            // screen writes the table only on its own OK.
            Assert.Equal("M1-3", oGrid[1, 0].Value);
            Assert.Equal("M1-1", DataUtility.GetResoceData(TableData.Setup.SrcConsTbl.oMonitorSw.oMonitor1Sw[0]));
            Click(oScreen, "btnOK");

            Assert.False(oConsole.Exist(enInvokeId.ConsoleMonitorSourceSelectForm));
            SrcDataTag oSaved = TableData.Setup.SrcConsTbl.oMonitorSw.oMonitor1Sw[0];
            Assert.Equal("M1-3", DataUtility.GetResoceData(oSaved));
            // The format byte seeded as MONO survives the resource change, so OK rewrites the
            // resource name but not the format.
            Assert.Equal((byte)SrcDataTag.ENUM_FOMAT.MONO, oSaved.byFoumat);
        }

        [Fact]
        public void TouchPanelButtonTakesThePickedFunctionAndTbDestinationAndOkWritesThem()
        {
            ApplicationConsole oConsole = NewConsole();

            oConsole.SendApplicationStartup(enInvokeId.Setup_Console);
            Click(Open<frmConsoleMenu>(), "btnTouch");
            frmTouchPanelButton oScreen = Open<frmTouchPanelButton>();
            DataGridView oGrid = Field<DataGridView>(oScreen, "dgTouchPanel");

            // BUTTON FUNCTION of button 1: TB3
            ClickCell(oGrid, 1, 0);
            frmButtonFunction oFunction = Open<frmButtonFunction>();
            ClickButtonCell(Field<DataGridView>(oFunction, "tgBtnFunc"), "TB3");
            Click(oFunction, "btnOK");
            Assert.Equal("TB3", oGrid[1, 0].Value);
            // The picked function is held in the screen's own copy (pTSetupMng) before OK, not yet
            // in DefParamConsTbl.
            Assert.Equal((byte)DataUtility.SysBtnUIStatus.KEY_3, Field<TouchSetupMngTag>(oScreen, "pTSetupMng").bySystemBtn[0]);

            // TB DEST of button 1: M1-1
            ClickCell(oGrid, 3, 0);
            frmOutputDspResource oPicker = Open<frmOutputDspResource>();
            Pick(oPicker, "M1-1");
            Click(oPicker, "btnOK");
            // For a destination the grid shows only ON, not the picked resource name.
            Assert.Equal("ON", oGrid[3, 0].Value);

            Click(oScreen, "btnOK");

            Assert.False(oConsole.Exist(enInvokeId.ConsoleTouchPanelAssignForm));
            TouchSetupMngTag oSaved = TableData.Setup.DefParamConsTbl.oTouchSetupMng;
            Assert.Equal((byte)DataUtility.SysBtnUIStatus.KEY_3, oSaved.bySystemBtn[0]);
            // Button 1 was given TB3 and the test expects its destination in oTbPreset[2], the
            // third preset, with only the first byte set to 0x01 and all others zero.
            byte[] abyDest = oSaved.oTbPreset[2].byTbPresetSel.ToArray();
            Assert.Equal(0x01, abyDest[0]);
            Assert.True(abyDest.Skip(1).All(b => b == 0));
        }

        [Fact]
        public void DefineKeyTakesThePickedTbDestinationAndOkWritesTheKeys()
        {
            ApplicationConsole oConsole = NewConsole();
            DefParamConsSetupTbl.DefineKeyMngTag oKeys = TableData.Setup.DefParamConsTbl.oDefineKeyMngTag;
            // Key codes are written straight into the table. The grid rows used in this test are 0
            // for Panel#1 UPPER, 2 for its BTN2 and 18 for Panel#2 LOWER.
            oKeys.oDefineKeyPanel[0, 0] = 1;     // Panel#1 UPPER = TB1
            oKeys.oDefineKeyPanel[1, 1] = 18;    // Panel#2 LOWER = MONI4

            oConsole.SendApplicationStartup(enInvokeId.Setup_Console);
            Click(Open<frmConsoleMenu>(), "btnDefineKey");
            frmDefineKey oScreen = Open<frmDefineKey>();
            DataGridView oGrid = Field<DataGridView>(oScreen, "dgvDefineKey");
            Assert.Equal("TB1", oGrid[1, 0].Value);
            Assert.Equal("MONI4", oGrid[1, 18].Value);

            // TB DEST of Panel#1 UPPER BTN2
            ClickCell(oGrid, 2, 2);
            frmOutputDspResource oPicker = Open<frmOutputDspResource>();
            Pick(oPicker, "M1-1");
            Click(oPicker, "btnOK");
            Assert.Equal("ON", oGrid[2, 2].Value);

            // Panel#2 LOWER from MONI4 to MONI6
            oGrid[1, 18].Value = "MONI6";
            Click(oScreen, "btnOK");

            Assert.False(oConsole.Exist(enInvokeId.ConsoleUserDefineKeyForm));
            // Panel#1 UPPER was not touched, so it keeps code 1 through the write.
            Assert.Equal(1, oKeys.oDefineKeyPanel[0, 0]);
            Assert.Equal(20, oKeys.oDefineKeyPanel[1, 1]);
            // The destination picked for Panel#1 UPPER BTN2 lands in oTbKey[0, 1]: panel index 0,
            // button index 1. BTN1 at [0, 0] stays all zero.
            Assert.Equal(0x01, oKeys.oTbKey[0, 1].byTbPresetSel.ToArray()[0]);
            Assert.True(oKeys.oTbKey[0, 0].byTbPresetSel.ToArray().All(b => b == 0));
        }

        [Fact]
        public void DefineKeyOffersTheDawFunctionsOfADawKeyAndKeepsThePickedOne()
        {
            ApplicationConsole oConsole = NewConsole();
            oConsole.SendApplicationStartup(enInvokeId.Setup_Console);
            Click(Open<frmConsoleMenu>(), "btnDefineKey");
            frmDefineKey oScreen = Open<frmDefineKey>();
            DataGridView oGrid = Field<DataGridView>(oScreen, "dgvDefineKey");

            // Panel#1 LOWER = DAW2; DAW FUNCTION of its BTN1 = STOP
            oGrid[1, 6].Value = "DAW2";
            DataGridViewComboBoxCell oDaw = Assert.IsAssignableFrom<DataGridViewComboBoxCell>(oGrid[3, 7]);
            Assert.Contains("STOP", oDaw.Items.Cast<object>());
            oDaw.Value = "STOP";
            Click(oScreen, "btnOK");

            // The menu stays open after the screen's OK, so the screen is opened again to show
            // that DAW2 and STOP were stored and reloaded.
            Click(Open<frmConsoleMenu>(), "btnDefineKey");
            oGrid = Field<DataGridView>(Open<frmDefineKey>(), "dgvDefineKey");
            Assert.Equal("DAW2", oGrid[1, 6].Value);
            Assert.Equal("STOP", oGrid[3, 7].Value);
            // The button row's key column shows "-", since keys are chosen on the panel row, not
            // on button rows.
            Assert.Equal("-", oGrid[1, 7].Value);
        }

        #endregion

        #region UTIL

        [Fact]
        public void DownmixTakesThePickedLevelAndNameAndOkWritesThePattern()
        {
            ApplicationConsole oConsole = NewConsole();

            oConsole.SendApplicationStartup(enInvokeId.Setup_Util);
            Click(Open<frmUtilMenu>(), "btnDownMix");
            frmDownmix oScreen = Open<frmDownmix>();
            Field<TextBox>(oScreen, "txtPtnName").Text = "5.1 NEWS";

            // Lt, C column
            ClickCell(Field<DataGridView>(oScreen, "exGrdList"), 3, 0);
            frmSelectPattern oPicker = Open<frmSelectPattern>();
            ListBox oList = Field<ListBox>(oPicker, "lstPattern");
            // The picker lists exactly DataConst.ParameD2_3List, in order, so an index into that
            // array is also an index into the list box.
            Assert.Equal(DataConst.ParameD2_3List, oList.Items.Cast<string>().ToArray());
            int iLevel = Array.IndexOf(DataConst.ParameD2_3List, "-3.0dB");
            oList.SelectedIndex = iLevel;
            Click(oPicker, "btnOK");

            Assert.Equal("-3.0dB", Field<DataGridView>(oScreen, "exGrdList")[3, 0].Value);
            Click(oScreen, "btnOK");

            Assert.False(oConsole.Exist(enInvokeId.PROMPT_DOWNMIX));
            DownmixTag oSaved = TableData.Setup.SrcConsTbl.oDownmix;
            Assert.Equal("5.1 NEWS", oSaved.oDownmixName[0].GetPatternName());
            // The table stores the list index, not the text. C of Lt lands in element 2 of
            // byDownMixLevelLt, and element 2 of the Rt row stays 0 because only Lt was picked.
            Assert.Equal(iLevel, oSaved.oDownmixParam[0].byDownMixLevelLt.ToArray()[2]);
            Assert.Equal(0, oSaved.oDownmixParam[0].byDownMixLevelRt.ToArray()[2]);
        }

        [Fact]
        public void OperationModeOkWritesTheChosenModes()
        {
            ApplicationConsole oConsole = NewConsole();

            oConsole.SendApplicationStartup(enInvokeId.Setup_Util);
            Click(Open<frmUtilMenu>(), "btnOperation");
            frmOperation oScreen = Open<frmOperation>();
            DataGridView oGrid = Field<DataGridView>(oScreen, "exGrdList");
            // MONITOR HOLD FUNCTION (FUNC No 8) and ALM POP UP (FUNC No 9): their second choice
            oGrid[2, 7].Value = ((DataGridViewComboBoxCell)oGrid[2, 7]).Items[1];
            oGrid[2, 8].Value = ((DataGridViewComboBoxCell)oGrid[2, 8]).Items[1];
            Click(oScreen, "btnOK");

            Assert.False(oConsole.Exist(enInvokeId.PROMPT_OPERATION_DISPLAYMODE));
            Assert.Equal(1, TableData.Setup.ConfConsTbl.oUtlity.byMoniHold);
            Assert.Equal(1, TableData.Setup.ConfConsTbl.oUtlity.byAlmPopUp);
        }

        [Fact]
        public void OscInhibitOkWritesTheOscillatorInhibitOnly()
        {
            ApplicationConsole oConsole = NewConsole();
            // The talkback bytes are copied before the screen opens so they can be compared after
            // an OSC-only write.
            byte[] abyTb = TableData.Setup.ConfConsTbl.oControl.byTbInhibition.ToArray();

            oConsole.SendApplicationStartup(enInvokeId.Setup_Util);
            Click(Open<frmUtilMenu>(), "btnOsc");
            frmInhibit oScreen = Open<frmInhibit>();
            ToggleButtonedDGVwithOffButton oButtons = Field<ToggleButtonedDGVwithOffButton>(oScreen, "tglButton");
            ClickButtonCell(Field<ToggleButtonedDataGridView>(oButtons, "ptglList"), "MT");
            ClickButtonCell(Field<ToggleButtonedDataGridView>(oButtons, "ptglList"), "MASTER");
            Click(oScreen, "btnOK");

            Assert.False(oConsole.Exist(enInvokeId.PROMPT_OSC_INHIBIT));
            // MT and MASTER together are expected to give 0x11, and the talkback array must come
            // out unchanged.
            Assert.Equal(0x11, TableData.Setup.ConfConsTbl.oControl.byOscInhibition);
            Assert.Equal(abyTb, TableData.Setup.ConfConsTbl.oControl.byTbInhibition.ToArray());
        }

        [Fact]
        public void TbInhibitOkWritesTheTalkbackInhibitOnly()
        {
            ApplicationConsole oConsole = NewConsole();
            // The oscillator byte is seeded first so the test can show that the TB screen leaves
            // it alone.
            TableData.Setup.ConfConsTbl.oControl.byOscInhibition = 0x08;

            oConsole.SendApplicationStartup(enInvokeId.Setup_Util);
            Click(Open<frmUtilMenu>(), "btnTb");
            frmInhibit oScreen = Open<frmInhibit>();
            ToggleButtonedDGVwithOffButton oButtons = Field<ToggleButtonedDGVwithOffButton>(oScreen, "tglButton");
            ClickButtonCell(Field<ToggleButtonedDataGridView>(oButtons, "ptglList"), "AUX");
            ClickButtonCell(Field<ToggleButtonedDataGridView>(oButtons, "ptglList"), "MONI3 VR");
            ClickButtonCell(Field<ToggleButtonedDataGridView>(oButtons, "ptglList"), "EXT OUT(GPIO)");
            Click(oScreen, "btnOK");

            Assert.False(oConsole.Exist(enInvokeId.PROMPT_TB_INHIBIT));
            // The three picks land one in each of the three talkback bytes, so the TB bitmap is
            // three bytes long.
            Assert.Equal(new byte[] { 0x04, 0x10, 0x80 }, TableData.Setup.ConfConsTbl.oControl.byTbInhibition.ToArray());
            Assert.Equal(0x08, TableData.Setup.ConfConsTbl.oControl.byOscInhibition);
        }

        [Fact]
        public void InhibitModeFollowsTheIdItIsStartedUnder()
        {
            ApplicationConsole oConsole = NewConsole();
            TableData.Setup.ConfConsTbl.oControl.byOscInhibition = 0x02;
            TableData.Setup.ConfConsTbl.oControl.byTbInhibition.SetArray(new byte[] { 0x00, 0x01, 0x00 });

            oConsole.SendApplicationStartup(enInvokeId.Setup_Util);
            frmUtilMenu oMenu = Open<frmUtilMenu>();
            Click(oMenu, "btnOsc");
            Click(oMenu, "btnTb");

            // Both inhibit screens are open at once from the same menu, so they are told apart by
            // title rather than through Open<T>.
            frmInhibit[] aoScreens = Application.OpenForms.OfType<frmInhibit>().ToArray();
            Assert.Equal(2, aoScreens.Length);
            frmInhibit oOsc = aoScreens.Single(f => f.Text == "SETUP MENU > UTIL > OSC INHIBIT");
            frmInhibit oTb = aoScreens.Single(f => f.Text == "SETUP MENU > UTIL > TB INHIBIT");
            ToggleButtonedDGVwithOffButton oOscButtons = Field<ToggleButtonedDGVwithOffButton>(oOsc, "tglButton");
            ToggleButtonedDGVwithOffButton oTbButtons = Field<ToggleButtonedDGVwithOffButton>(oTb, "tglButton");
            // The OSC screen has one button row and the TB screen three, matching the one-byte and
            // three-byte fields each loads from.
            Assert.Equal(1, oOscButtons.RowCount);
            Assert.Equal(3, oTbButtons.RowCount);
            // Each screen reads back exactly its own seeded field, so the mode follows the id it
            // was started under, not the order of opening.
            Assert.Equal(new byte[] { 0x02 }, oOscButtons.GetBitmapBytes());
            Assert.Equal(new byte[] { 0x00, 0x01, 0x00 }, oTbButtons.GetBitmapBytes());
        }

        [Fact]
        public void AdminLockOkWritesTheLocks()
        {
            ApplicationConsole oConsole = NewConsole();
            // The seeded FADER - FN KEY lock shows ON at row 19 when the screen opens.
            TableData.Setup.ConfConsTbl.oAdminLock.byFader_FnKey = 1;

            oConsole.SendApplicationStartup(enInvokeId.Setup_Util);
            Click(Open<frmUtilMenu>(), "btnAdminLock");
            frmAdminLock oScreen = Open<frmAdminLock>();
            DataGridView oGrid = Field<DataGridView>(oScreen, "dgvAdminLock");
            Assert.Equal("ON", oGrid[2, 19].Value);
            oGrid[2, 0].Value = "ON";       // TOUCH - SYSTEM MENU
            oGrid[2, 19].Value = "OFF";     // FADER - FN KEY
            Click(oScreen, "btnOK");

            Assert.False(oConsole.Exist(enInvokeId.PROMPT_ADMIN_LOCK));
            Assert.Equal(1, TableData.Setup.ConfConsTbl.oAdminLock.byTouch_SystemMenu);
            Assert.Equal(0, TableData.Setup.ConfConsTbl.oAdminLock.byFader_FnKey);
            // MINIMUM OPERATION was never set, so OK writes 0 for it while writing the two edited
            // locks.
            Assert.Equal(0, TableData.Setup.ConfConsTbl.oAdminLock.byMinimumOperation);
        }

        [Fact]
        public void MinimumOperationOnTurnsEveryOtherAdminLockOff()
        {
            ApplicationConsole oConsole = NewConsole();

            oConsole.SendApplicationStartup(enInvokeId.Setup_Util);
            Click(Open<frmUtilMenu>(), "btnAdminLock");
            DataGridView oGrid = Field<DataGridView>(Open<frmAdminLock>(), "dgvAdminLock");
            oGrid[2, 0].Value = "ON";
            oGrid[2, 7].Value = "ON";
            oGrid[2, 19].Value = "ON";

            // Row 20 is MINIMUM OPERATION. Setting it ON is expected to turn rows 0 to 19 OFF at
            // once, before any OK.
            oGrid[2, 20].Value = "ON";      // MINIMUM OPERATION
            Assert.All(Enumerable.Range(0, 20), i => Assert.Equal("OFF", oGrid[2, i].Value));

            // Turning it off again leaves the others off.
            oGrid[2, 20].Value = "OFF";
            oGrid[2, 7].Value = "ON";
            Assert.Equal("ON", oGrid[2, 7].Value);
            Assert.Equal("OFF", oGrid[2, 0].Value);
        }

        #endregion

        #region DSP SETUP

        [Fact]
        public void DspCoreSetupOkWritesTheCoreOptions()
        {
            ApplicationConsole oConsole = NewConsole();

            oConsole.SendApplicationStartup(enInvokeId.Setup_DspSetUp);
            Click(Open<frmDspSetupMenu>(), "btnDspCoreSetup");
            frmDspCoreSetup oScreen = Open<frmDspCoreSetup>();
            // Combo index 5 is stored as the value DataConst.MonoMixDim_List[5], not as the index.
            // The PFL index, post-mute and mix options are stored as 1 in elements 9, 10 and 12 of
            // byAudioSetup.
            Field<ComboBox>(oScreen, "cboMixLv").SelectedIndex = 5;
            Field<ComboBox>(oScreen, "cboPFL").SelectedIndex = 1;
            Field<RadioButton>(oScreen, "rbtPostMute").Checked = true;
            Field<RadioButton>(oScreen, "rbtMix").Checked = true;
            Click(oScreen, "btnOK");

            Assert.False(oConsole.Exist(enInvokeId.Dsp_Setup_Extend_DSP));
            var abySetup = TableData.Setup.DefParamSysTbl.oDspSetupMngTbl.oDspSetup.byAudioSetup;
            Assert.Equal(DataConst.MonoMixDim_List[5], abySetup[8]);
            Assert.Equal(1, abySetup[9]);
            Assert.Equal(1, abySetup[10]);
            Assert.Equal(1, abySetup[12]);
        }

        [Fact]
        public void DspDefaultTakesThePickedInputBitmapIntoTheTable()
        {
            ApplicationConsole oConsole = NewConsole();

            oConsole.SendApplicationStartup(enInvokeId.Setup_DspSetUp);
            Click(Open<frmDspSetupMenu>(), "btnDspDefault");
            frmDspDefaultMenu oScreen = Open<frmDspDefaultMenu>();
            // The INPUT button's caller id is the picker's INPUT default mode, and the picker's
            // reply address for the DSP defaults is this screen.
            Assert.Equal(enInvokeId.ResourceIdSetting_DSP1_DSP8_1_DLG, enInvokeId.MENU_DEF_PARAM_IN);
            Assert.Equal(enInvokeId.DSP_Setup_Extend_Default, enInvokeId.ResourceIdSettingDlgOk_DLG_NO15);
            Click(oScreen, "btnInputChannel");

            frmOutputDspResource oPicker = Open<frmOutputDspResource>();
            Assert.Equal("SETUP MENU > DSP SETUP > DSP DEFAULT > INPUT CHANNEL PARAMETER DEFAULT", oPicker.Text);
            Pick(oPicker, "M1-1");
            Pick(oPicker, "G1");
            Click(oPicker, "btnOK");

            // After the picker's OK no MENU_SETUP screen exists.
            Assert.False(oConsole.Exist(enInvokeId.MENU_SETUP));
            byte[] abyInput = TableData.Setup.DefParamSysTbl.oDspSetupMngTbl.byDspCtlBuxAssign.GetArray(0, 0);
            Assert.Equal(0x01, abyInput[0]);    // M1-1: cell 7
            Assert.Equal(0x01, abyInput[4]);    // G1: cell 39
            // Only two bytes are non-zero, so the two picks land in the INPUT default and nothing
            // else is set.
            Assert.Equal(2, abyInput.Count(b => b != 0));

            // The master default keeps its pick too.
            Click(oScreen, "btnMasterChannel");
            // The DSP default screen stays open after the picker closes, so MASTER is picked from
            // it again. That pick lands under index (0, 1), where INPUT used (0, 0).
            Pick(Open<frmOutputDspResource>(), "G1");
            Click(Open<frmOutputDspResource>(), "btnOK");
            Assert.Equal(0x01, TableData.Setup.DefParamSysTbl.oDspSetupMngTbl.byDspCtlBuxAssign.GetArray(0, 1)[4]);
        }

        #endregion
    }
}
