/*
 * Tests for the fader table form opened from the host menu, and for the rules its jobs rest on.
 * Before each test the constructor shuts down every application and puts default scene and status
 * tables into the static TableData, so a test sees no forms or data from the one before. The job
 * tests open the table the way the user does, then drive private controls and handlers through
 * reflection. A timer answers the modal message boxes. Each test then checks the scene tables and
 * grid cells. The rule tests call a private static mapper and AppStatus.RefreshMainStatus
 * directly.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Controls;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.HostApp;
using MixingConsole.HostApp.Common;
using MixingConsole.HostApp.Main;
using MixingConsole.HostApp.Menu;
using MixingConsole.SetupApp;
using Xunit;

namespace MixingConsole.Tests
{
    /// <summary>
    /// The fader table (frmMain) started from the host menu, its pickers and dialogs, and the
    /// rules its jobs rest on.
    /// </summary>
    public class HostMainTests : IDisposable
    {
        #region 準備

        /// <summary>
        /// Console returned by CloseAll, after every application id has been sent a shutdown; tests
        /// start, query and command applications through it.
        /// </summary>
        private readonly ApplicationConsole poConsole;

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. Applications
        /// are shut down first so no open form still holds the old tables, and the tables are reset
        /// before the forms are registered.
        /// </summary>
        public HostMainTests()
        {
            this.poConsole = CloseAll();
            TableData.MainProgramData.Scene = Scene.GetDefault();
            // The router scene is reset as well, because a test reads the router copy of an edit.
            TableData.RouterProgramData.Scene = Scene.GetDefault();
            TableData.MainStatus.ConsStatTbl = ConsoleStatTbl.GetDefault();
            Program.RegisterForms(this.poConsole);
        }

        /// <summary>
        /// xUnit disposes the test class after each test, which closes whatever that test opened.
        /// </summary>
        public void Dispose()
        {
            CloseAll();
        }

        private static ApplicationConsole CloseAll()
        {
            ApplicationConsole oConsole = ApplicationConsole.GetInstance();
            // Loops over every value of the enum, so no application id is left out of the
            // shutdown.
            foreach (enInvokeId id in Enum.GetValues(typeof(enInvokeId)))
            {
                oConsole.SendApplicationShutdown(id);
            }
            return oConsole;
        }

        /// <summary>
        /// Opens the fader table as the user does: FADER TABLE on the host menu.
        /// </summary>
        private frmMain OpenFaderTable()
        {
            // Starting System opens the host menu, and Single on the next line needs exactly one
            // of it; it throws on zero or on two.
            this.poConsole.SendApplicationStartup(enInvokeId.System);
            frmHostMenu oMenu = Application.OpenForms.OfType<frmHostMenu>().Single();
            // The fader button is found by its Tag, not its text. The is check skips buttons with
            // a null or different tag.
            Button btnFader = Descendants(oMenu).OfType<Button>().Single(b => b.Tag is enInvokeId && (enInvokeId)b.Tag == enInvokeId.HostApp_Main);
            btnFader.PerformClick();
            // Checks that the fader table is registered as running before its form is looked up.
            Assert.True(this.poConsole.Exist(HOSTAPP_ID.FADERTABLE));
            return Application.OpenForms.OfType<frmMain>().Single();
        }

        /// <summary>
        /// Reads a private instance field declared on the form's runtime type. Reflection does not
        /// return private fields of base classes this way, so such a field gives null and a
        /// NullReferenceException; GetButton handles those.
        /// </summary>
        private static T Field<T>(object oForm, string strName)
        {
            return (T)oForm.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oForm);
        }

        /// <summary>
        /// Invokes a private instance method by name. An exception thrown inside the handler
        /// arrives wrapped in a TargetInvocationException, and an overloaded name makes GetMethod
        /// throw.
        /// </summary>
        private static object Call(object oForm, string strName, params object[] aoArgs)
        {
            return oForm.GetType().GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oForm, aoArgs);
        }

        /// <summary>
        /// Selects a cell of a layer grid and clicks it (the grid's own click handler).
        /// </summary>
        private static void ClickCell(frmMain oMain, DataGridView oGrid, int iCol, int iRow)
        {
            // Puts the grid in the state a real click leaves: the current cell moves there and it
            // is the only selected cell. Mouse down is sent before click, in the order a real
            // click raises them, as a single left click at local point (1, 1).
            oGrid.CurrentCell = oGrid[iCol, iRow];
            oGrid.ClearSelection();
            oGrid[iCol, iRow].Selected = true;
            Call(oMain, "LayerDataGridView_CellMouseDown", oGrid, new DataGridViewCellMouseEventArgs(iCol, iRow, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
            Call(oMain, "LayerDataGridView_CellClick", oGrid, new DataGridViewCellEventArgs(iCol, iRow));
        }

        /// <summary>
        /// Picks the named sources in the open source picker and presses OK.
        /// </summary>
        private static void PickSources(params string[] astrNames)
        {
            frmAssignFaderSelect oPicker = Application.OpenForms.OfType<frmAssignFaderSelect>().Single();
            ListBox lstSource = Field<ListBox>(oPicker, "lstSource");
            // Clears earlier selections so that only the named sources are picked.
            lstSource.ClearSelected();
            foreach (string strName in astrNames)
            {
                // Matches by prefix and takes the lowest index. For example, "M1-3" picks the
                // first listed item whose text begins with it. First throws when no item matches,
                // which fails the test.
                int iIndex = Enumerable.Range(0, lstSource.Items.Count).First(i => lstSource.Items[i].ToString().StartsWith(strName));
                lstSource.SetSelected(iIndex, true);
            }
            // OK closes the picker; the tests then check that the picker is no longer running.
            GetButton(oPicker, "btnOK").PerformClick();
        }

        /// <summary>
        /// Walks up the base types because a button declared on a base form is a private field of
        /// that base class, which GetField on the derived type does not see. Throws
        /// MissingFieldException when no type in the chain declares it.
        /// </summary>
        private static Button GetButton(Form oForm, string strName)
        {
            Type oType = oForm.GetType();
            while (oType != null)
            {
                FieldInfo oField = oType.GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance);
                if (oField != null) return (Button)oField.GetValue(oForm);
                oType = oType.BaseType;
            }
            throw new MissingFieldException(strName);
        }

        /// <summary>
        /// Answers the next message box with the named button, as the user does.
        /// </summary>
        private static void AnswerMessageBox(string strButton)
        {
            // Must be armed before the action that shows the box. The box is modal and the action
            // blocks until it closes, while a Windows Forms timer still ticks in the modal box's
            // message loop.
            Timer oTimer = new Timer { Interval = 50 };
            oTimer.Tick += delegate
            {
                // Until the box appears each tick finds nothing and returns, and the next tick
                // tries again 50 ms later.
                Form oBox = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (oBox == null) return;
                // The & mnemonic markers are stripped so that "OK", "Yes" or "Cancel" match a
                // button text such as "&Yes".
                Button oButton = Descendants(oBox).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == strButton);
                if (oButton == null) return;
                // The timer is stopped before the click, so it cannot answer a later box in the
                // same test.
                oTimer.Stop();
                oButton.PerformClick();
            };
            oTimer.Start();
        }

        /// <summary>
        /// Opens a context menu on a grid as a right click does. Mono's Show(control, point)
        /// leaves SourceControl unset, so the grid is set as the source first.
        /// </summary>
        private static void OpenMenu(ContextMenuStrip oMenu, Control oSource)
        {
            FieldInfo oField = typeof(ContextMenuStrip).GetField("source_control", BindingFlags.NonPublic | BindingFlags.Instance);
            // When the private field is not found, the set is skipped and the menu is shown as it
            // is.
            if (oField != null) oField.SetValue(oMenu, oSource);
            oMenu.Show(oSource, System.Drawing.Point.Empty);
        }

        private static NT110AssignFaderTag FaderAt(int iBank, int iLayer, int iFader)
        {
            // The index is 1-based; 0 means no fader sits at that bank, layer and fader, and that
            // case gives null. Layer 0 is layer A and 1 is layer B in these tests.
            int iIndex = DataUtility.GetFaderMngIndex(iBank, iLayer, iFader);
            return iIndex == 0 ? null : TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iIndex - 1].oAssignFader;
        }

        /// <summary>
        /// Depth-first and lazy: each child is yielded before its own children, so buttons inside
        /// panels are found too.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control oParent)
        {
            foreach (Control oChild in oParent.Controls)
            {
                yield return oChild;
                foreach (Control oGrand in Descendants(oChild)) yield return oGrand;
            }
        }

        /// <summary>
        /// Row indexes of the layer grids that the tests touch; fader n of the bank is column n -
        /// 1.
        /// </summary>
        private const int ROW_NAME = 2;
        private const int ROW_SOURCE = 3;
        private const int ROW_INSERT = 4;
        private const int ROW_GROUP = 5;
        private const int ROW_PATH = 6;
        private const int ROW_LINK = 8;
        /// <summary>
        /// Row of the All view grid that holds the names of bank 1, layer A; there fader n is
        /// column n - 1.
        /// </summary>
        private const int ALL_ROW_BANK1_A_NAME = 1;

        #endregion

        #region ジョブ

        [Fact]
        public void AssignSourcesToFadersOfABankThroughThePicker()
        {
            frmMain oMain = OpenFaderTable();
            DataGridView dgvLayerA = Field<DataGridView>(oMain, "dgvLayerA");

            // A click on the Source row of column 0 opens the source picker.
            ClickCell(oMain, dgvLayerA, 0, ROW_SOURCE);
            Assert.True(this.poConsole.Exist(HOSTAPP_ID.ASSIGNFADERSELECT));
            // Three names fill three faders, starting at the clicked column: faders 1 and 2 become
            // inputs and fader 3 a bus.
            PickSources("IO1-001", "IO1-002", "M1-3");

            Assert.False(this.poConsole.Exist(HOSTAPP_ID.ASSIGNFADERSELECT));
            NT110AssignFaderTag oFirst = FaderAt(1, 0, 1);
            Assert.Equal((byte)FADER_TYPE.INPUT, oFirst.byType);
            // byEntryNo is 1-based into the input path table; the input's source is kept there,
            // not on the fader itself.
            Category2Tag oSrc = TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[oFirst.byEntryNo - 1].oInputSrcNo;
            Assert.Equal(1, oSrc.byType);
            Assert.Equal(1, oSrc.byDetails);
            Assert.Equal(2, TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[FaderAt(1, 0, 2).byEntryNo - 1].oInputSrcNo.byDetails);
            NT110AssignFaderTag oBus = FaderAt(1, 0, 3);
            Assert.Equal((byte)FADER_TYPE.BUS, oBus.byType);
            // "M1-3" gives a bus fader of output type MIX1 with entry number 3.
            Assert.Equal((byte)BusDspID.MIX1, oBus.byOutputType);
            Assert.Equal(3, oBus.byEntryNo);
            Assert.Equal("IO1-001", dgvLayerA[0, ROW_SOURCE].Value);
            // Layer B of bank 1 stays empty.
            Assert.Null(FaderAt(1, 1, 1));

            // An input fader with no name and no source (0) still shows, with no name.
            TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[oFirst.byEntryNo - 1].oInputSrcNo = new Category2Tag();
            // The table was changed directly, so LoadFromTable redraws the grid from it.
            Call(oMain, "LoadFromTable");
            Assert.Equal(string.Empty, dgvLayerA[0, ROW_NAME].Value);

            // Stand-alone: the edit is copied to the router data at once.
            int iRouter = DataUtility.GetFaderMngIndex(1, 0, 1);
            Assert.Equal((byte)FADER_TYPE.INPUT, TableData.RouterProgramData.Scene.C0_FaderMngTable.oFaderMng[iRouter - 1].oAssignFader.byType);
        }


        /// <summary>
        /// Puts an input fader on each of the first iCount faders of bank 1, layer A, through the
        /// source picker.
        /// </summary>
        private void AssignInputs(frmMain oMain, int iCount)
        {
            DataGridView dgvLayerA = Field<DataGridView>(oMain, "dgvLayerA");
            ClickCell(oMain, dgvLayerA, 0, ROW_SOURCE);
            // Three-digit names: for example, iCount 3 gives IO1-001, IO1-002 and IO1-003 on
            // faders 1 to 3.
            PickSources(Enumerable.Range(1, iCount).Select(i => "IO1-" + i.ToString("000")).ToArray());
        }

        [Fact]
        public void NameFadersInTheLayerGridAndPasteNamesAcrossColumns()
        {
            frmMain oMain = OpenFaderTable();
            AssignInputs(oMain, 3);
            DataGridView dgvLayerA = Field<DataGridView>(oMain, "dgvLayerA");

            // Setting the cell value writes through to the fader name table at index - 1.
            dgvLayerA[0, ROW_NAME].Value = "VOCAL";
            Assert.Equal("VOCAL", TableData.MainProgramData.Scene.ConsComTbl.oFaderName[DataUtility.GetFaderMngIndex(1, 0, 1) - 1].GetFaderName());

            // Copy and paste: several copied names go into the columns to the right.
            Clipboard.SetText("GTR\tBASS");
            dgvLayerA.ClearSelection();
            dgvLayerA[1, ROW_NAME].Selected = true;
            ContextMenuStrip oMenu = Field<ContextMenuStrip>(oMain, "MenuName");
            OpenMenu(oMenu, dgvLayerA);
            // The handler is called while the menu is open, so it runs with the grid as its source
            // control.
            Call(oMain, "MenuItmPaste_Click", Field<ToolStripMenuItem>(oMain, "MenuItmPaste"), EventArgs.Empty);
            oMenu.Close();
            Assert.Equal("GTR", TableData.MainProgramData.Scene.ConsComTbl.oFaderName[DataUtility.GetFaderMngIndex(1, 0, 2) - 1].GetFaderName());
            Assert.Equal("BASS", TableData.MainProgramData.Scene.ConsComTbl.oFaderName[DataUtility.GetFaderMngIndex(1, 0, 3) - 1].GetFaderName());
        }

        [Fact]
        public void SetFaderAndVisualGroupThroughThePicker()
        {
            frmMain oMain = OpenFaderTable();
            AssignInputs(oMain, 1);
            DataGridView dgvLayerA = Field<DataGridView>(oMain, "dgvLayerA");

            ClickCell(oMain, dgvLayerA, 0, ROW_GROUP);
            frmFaderVisualGroupSelect oPicker = Application.OpenForms.OfType<frmFaderVisualGroupSelect>().Single();
            // The lists' selected indexes become the stored numbers here: index 3 becomes fader
            // group 3 and index 2 becomes visual group 2.
            Field<ListBox>(oPicker, "lstFaderGrp").SelectedIndex = 3;
            Field<ListBox>(oPicker, "lstVisualGrp").SelectedIndex = 2;
            GetButton(oPicker, "btnOK").PerformClick();

            Assert.False(this.poConsole.Exist(HOSTAPP_ID.FADERVISUALGROUP));
            int iIndex = DataUtility.GetFaderMngIndex(1, 0, 1);
            NT110AssignFaderTag oFader = FaderAt(1, 0, 1);
            // The fader group is kept on the input path, but the visual group is kept on the fader
            // management entry.
            Assert.Equal(3, TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[oFader.byEntryNo - 1].byFaderGroupNo);
            Assert.Equal(2, TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iIndex - 1].byVisualGroupingNo);
            Assert.Equal("3", dgvLayerA[0, ROW_GROUP].Value);
        }

        /// <summary>
        /// Opens the insert source dialog of a fader's Insert cell and double-clicks its fifth
        /// source; only a source whose send and return the setup connects can be set.
        /// </summary>
        private static void PickInsertSource(frmMain oMain, DataGridView oGrid, int iCol)
        {
            // Entry [0, 4] is the fifth source of the first group; a send and a return IO number
            // of 1 let the dialog accept it.
            TableData.Setup.SrcConsTbl.oInsertSrcGrp[0, 4].oSendDest.byIoNo = 1;
            TableData.Setup.SrcConsTbl.oInsertSrcGrp[0, 4].oReturnSrc.byIoNo = 1;
            ClickCell(oMain, oGrid, iCol, ROW_INSERT);
            Form oDialog = Application.OpenForms.OfType<frmInsertSource>().Single();
            DataGridView dgvInsSrc = Field<DataGridView>(oDialog, "dgvInsSrc");
            dgvInsSrc.ClearSelection();
            dgvInsSrc[0, 4].Selected = true;
            // Row 4 counts from zero, so the stored source number is 5.
            Call(oDialog, "dgvInsSrc_CellDoubleClick", dgvInsSrc, new DataGridViewCellEventArgs(0, 4));
        }

        [Fact]
        public void SetAnInsertSourceTakeItToAnotherFaderAfterTheClashMessageAndClearIt()
        {
            frmMain oMain = OpenFaderTable();
            AssignInputs(oMain, 3);
            DataGridView dgvLayerA = Field<DataGridView>(oMain, "dgvLayerA");
            PickInsertSource(oMain, dgvLayerA, 0);
            // The display name is read from the same group and entry, [0, 4], as the setup entry.
            string strInsert = SystemConst.InsertionReturn[0, 4].SystemName1;
            Assert.Equal(5, TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[FaderAt(1, 0, 1).byEntryNo - 1].oInsertSrcNo.byDetails);
            Assert.Equal(strInsert, dgvLayerA[0, ROW_INSERT].Value);

            // The same source on fader 3 asks first; OK takes it from fader 1.
            AnswerMessageBox("OK");
            PickInsertSource(oMain, dgvLayerA, 2);
            // Fader 1 has lost the source, so its cell is empty.
            Assert.Equal(string.Empty, dgvLayerA[0, ROW_INSERT].Value);
            Assert.Equal(strInsert, dgvLayerA[2, ROW_INSERT].Value);

            dgvLayerA.ClearSelection();
            dgvLayerA[2, ROW_INSERT].Selected = true;
            // The cell is cleared through its context menu, with only that cell selected.
            ContextMenuStrip oMenu = Field<ContextMenuStrip>(oMain, "MenuInsertSrc");
            OpenMenu(oMenu, dgvLayerA);
            Call(oMain, "MenuItmInsertSrcClear_Click", Field<ToolStripMenuItem>(oMain, "MenuItmInsertSrcClear"), EventArgs.Empty);
            oMenu.Close();
            // A source number of 0 means no insert.
            Assert.Equal(0, TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[FaderAt(1, 0, 3).byEntryNo - 1].oInsertSrcNo.byDetails);
            Assert.Equal(string.Empty, dgvLayerA[2, ROW_INSERT].Value);
        }

        [Fact]
        public void AnInsertSourceABusFaderHoldsClashesWithAnInputFaders()
        {
            frmMain oMain = OpenFaderTable();
            DataGridView dgvLayerA = Field<DataGridView>(oMain, "dgvLayerA");
            ClickCell(oMain, dgvLayerA, 0, ROW_SOURCE);
            // Fader 1 becomes an input on IO1-010 and fader 2 a bus from "M1-7"; the insert then
            // goes on fader 2.
            PickSources("IO1-010", "M1-7");
            PickInsertSource(oMain, dgvLayerA, 1);
            // A bus fader keeps its insert in oInsExtSrcNo of its output DSP data, not on an input
            // path.
            Category2Tag oBusInsert = ((NT110OutputDspTag)DataUtility.GetFaderData(FaderAt(1, 0, 2))).oInsExtSrcNo;
            Assert.Equal(5, oBusInsert.byDetails);

            // The same source on the input fader asks first: Cancel leaves it without, OK takes it
            // from the bus.
            AnswerMessageBox("Cancel");
            PickInsertSource(oMain, dgvLayerA, 0);
            // Cancel leaves the input fader without the source and leaves the bus's source number
            // at 5.
            Assert.Equal(string.Empty, dgvLayerA[0, ROW_INSERT].Value);
            Assert.Equal(5, oBusInsert.byDetails);
            AnswerMessageBox("OK");
            PickInsertSource(oMain, dgvLayerA, 0);
            Assert.Equal(SystemConst.InsertionReturn[0, 4].SystemName1, dgvLayerA[0, ROW_INSERT].Value);
            Assert.Equal(0, oBusInsert.byDetails);

            // And OK on the bus fader, a mono bus on DSP1-100, takes it back from the input fader.
            ((NT110OutputDspTag)DataUtility.GetFaderData(FaderAt(1, 0, 2))).oDspProcNo = new Category2Tag { byType = 1, byDetails = 100 };
            TableData.MainProgramData.Scene.D2_DspMngTable.poDspCtlData[0, 99].byDspFormat = (byte)FormatID.MONO;
            AnswerMessageBox("OK");
            PickInsertSource(oMain, dgvLayerA, 1);
            // The bus holds source 5 again, and the input fader's cell is empty.
            Assert.Equal(5, oBusInsert.byDetails);
            Assert.Equal(string.Empty, dgvLayerA[0, ROW_INSERT].Value);
        }

        [Fact]
        public void AFaderNameIsOneValueOfTheBankAndAllViewsWhichAlsoShowsSystemNames()
        {
            frmMain oMain = OpenFaderTable();
            AssignInputs(oMain, 3);
            DataGridView dgvLayerA = Field<DataGridView>(oMain, "dgvLayerA");
            DataGridView dgvAll = Field<DataGridView>(oMain, "dgvAll");

            // An unnamed fader shows its source's program name, which a redraw does not store.
            TableData.MainProgramData.Scene.E_ConsoleCommonTablel.oInputMatrixUser[0, 0].SetProgramName("VOCAL");
            // The redraw shows the program name of the first input matrix entry on the unnamed
            // fader 1.
            Call(oMain, "LoadFromTable");
            Assert.Equal("VOCAL", dgvLayerA[0, ROW_NAME].Value);
            Assert.Equal(string.Empty, TableData.MainProgramData.Scene.ConsComTbl.oFaderName[DataUtility.GetFaderMngIndex(1, 0, 1) - 1].GetFaderName());

            dgvLayerA[0, ROW_NAME].Value = "VOX1";
            // Switching to the All view shows the name typed in layer A on the bank 1, layer A
            // row.
            Field<RadioButton>(oMain, "rbtAll").Checked = true;
            Assert.Equal("VOX1", dgvAll[0, ALL_ROW_BANK1_A_NAME].Value);
            // A name typed in the All view must show up in layer A after switching back to bank 1.
            dgvAll[1, ALL_ROW_BANK1_A_NAME].Value = "VOX2";
            Field<CheckBox>(oMain, "chkShowSysName").Checked = true;
            // Fader 3 has no name, so with system names shown its cell gives the source's system
            // name.
            Assert.Equal("IO1-003", dgvAll[2, ALL_ROW_BANK1_A_NAME].Value);
            Field<CheckBox>(oMain, "chkShowSysName").Checked = false;
            Field<RadioButton>(oMain, "rbtBank1").Checked = true;
            Assert.Equal("VOX2", dgvLayerA[1, ROW_NAME].Value);
        }

        [Fact]
        public void ARightClickOnAColumnHeaderOfLayerBClearsTheFaderOfLayerB()
        {
            frmMain oMain = OpenFaderTable();
            AssignInputs(oMain, 2);
            ExDataGridView dgvLayerB = Field<ExDataGridView>(oMain, "dgvLayerB");
            // Layer B fader 2 gets a source of its own, beside layer A fader 2.
            ClickCell(oMain, dgvLayerB, 1, ROW_SOURCE);
            PickSources("IO2-001");
            ClickCell(oMain, Field<DataGridView>(oMain, "dgvLayerA"), 0, ROW_NAME);

            // Row -1 is the header row; the point sits 5 pixels inside the header of column 1.
            System.Drawing.Rectangle oHeader = dgvLayerB.GetCellDisplayRectangle(1, -1, false);
            MouseEventArgs oRight = new MouseEventArgs(MouseButtons.Right, 1, oHeader.X + 5, oHeader.Y + 5, 0);
            // OnMouseDown and OnMouseUp are protected virtual methods of Control; invoking them
            // through reflection runs the grid's own overrides, as a real right click would.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dgvLayerB, new object[] { oRight });
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dgvLayerB, new object[] { oRight });
            ContextMenuStrip oMenu = Field<ContextMenuStrip>(oMain, "MenuLayerClmnHdr");
            Assert.True(oMenu.Visible);
            // Yes answers the confirmation that the clear shows.
            AnswerMessageBox("Yes");
            Field<ToolStripMenuItem>(oMain, "MenuItmFaderClear").PerformClick();
            oMenu.Close();

            // Only layer B is cleared; fader 2 of layer A in the same column stays an input.
            Assert.Null(FaderAt(1, 1, 2));
            Assert.Equal((byte)FADER_TYPE.INPUT, FaderAt(1, 0, 2).byType);
        }

        [Fact]
        public void SetPathAndLinkFunctionOpenTheirDialogsAndTheLinkReplyIsStored()
        {
            frmMain oMain = OpenFaderTable();
            AssignInputs(oMain, 1);
            DataGridView dgvLayerA = Field<DataGridView>(oMain, "dgvLayerA");

            // The Path row opens the set path dialog.
            ClickCell(oMain, dgvLayerA, 0, ROW_PATH);
            Assert.True(this.poConsole.Exist(HOSTAPP_ID.SETPATH));

            // A click on the Link row closes the set path dialog and opens the link function
            // dialog.
            ClickCell(oMain, dgvLayerA, 0, ROW_LINK);
            Assert.False(this.poConsole.Exist(HOSTAPP_ID.SETPATH));
            MixingConsole.SetupApp.SourceGroup.frmLinkFunction oLink = Application.OpenForms.OfType<MixingConsole.SetupApp.SourceGroup.frmLinkFunction>().Single();
            MixingConsole.Controls.ToggleButtonedDGVwithOffButton tglButton = Field<MixingConsole.Controls.ToggleButtonedDGVwithOffButton>(oLink, "tglButton");
            tglButton.SetValue("REM9");
            GetButton(oLink, "btnOK").PerformClick();

            NT110AssignFaderTag oFader = FaderAt(1, 0, 1);
            // The reply "REM9" is stored as 0x11 + 8, that is 0x19, on the fader's input path.
            Assert.Equal(0x11 + 8, TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[oFader.byEntryNo - 1].byLinkFunction);
            Assert.Equal("REM9", dgvLayerA[0, ROW_LINK].Value);
        }

        [Fact]
        public void ClearFaderColumnsFreesTheFaderItsDspAndTheStatusThatPointsAtIt()
        {
            frmMain oMain = OpenFaderTable();
            AssignInputs(oMain, 2);
            DataGridView dgvLayerA = Field<DataGridView>(oMain, "dgvLayerA");
            int iIndex = DataUtility.GetFaderMngIndex(1, 0, 1);
            NT110AssignFaderTag oFader = FaderAt(1, 0, 1);
            // Cloned before the clear, so its indexes can still find the DSP entry once the
            // fader's data is freed.
            Category2Tag oDsp = TableData.MainProgramData.Scene.C1_InputPathMngTable.oInputPathMng[oFader.byEntryNo - 1].oDspProcNo.Clone();
            Assert.NotEqual(0, TableData.MainProgramData.Scene.D2_DspMngTable.poDspCtlData[oDsp.byType - 1, oDsp.byDetails - 1].byDspFormat);
            // Status that points at the fader: its selection flag at index - 1, and the bay fader
            // select set to the 1-based index itself.
            TableData.MainStatus.ConsStatTbl.oUnsceneParam.bySel[iIndex - 1] = 1;
            TableData.MainStatus.ConsStatTbl.oBayBaseSel[0].byFaderSelect = (byte)iIndex;
            dgvLayerA[0, ROW_NAME].Value = "VOX1";

            dgvLayerA.ClearSelection();
            // A whole column is selected, as a header click leaves it, so the clear applies to
            // fader 1.
            dgvLayerA.Columns[0].Selected = true;
            ContextMenuStrip oMenu = Field<ContextMenuStrip>(oMain, "MenuLayerClmnHdr");
            OpenMenu(oMenu, dgvLayerA);
            // Checked while the menu is open, so the item's enabled state is the one the user
            // sees.
            Assert.True(Field<ToolStripMenuItem>(oMain, "MenuItmFaderClear").Enabled);
            AnswerMessageBox("Yes");
            Call(oMain, "MenuItmFaderClear_Click", Field<ToolStripMenuItem>(oMain, "MenuItmFaderClear"), EventArgs.Empty);
            oMenu.Close();

            // After the clear the position has no fader index and the old slot is NONE. Its DSP
            // format and both status values go back to 0.
            Assert.Equal(0, DataUtility.GetFaderMngIndex(1, 0, 1));
            Assert.Equal((byte)FADER_TYPE.NONE, TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng[iIndex - 1].oAssignFader.byType);
            Assert.Equal(0, TableData.MainProgramData.Scene.D2_DspMngTable.poDspCtlData[oDsp.byType - 1, oDsp.byDetails - 1].byDspFormat);
            Assert.Equal(0, TableData.MainStatus.ConsStatTbl.oUnsceneParam.bySel[iIndex - 1]);
            Assert.Equal(0, TableData.MainStatus.ConsStatTbl.oBayBaseSel[0].byFaderSelect);
            Assert.Equal(string.Empty, dgvLayerA[0, ROW_SOURCE].Value);
            // The fader beside it stays; a new fader in the cleared column has no name.
            Assert.Equal((byte)FADER_TYPE.INPUT, FaderAt(1, 0, 2).byType);
            ClickCell(oMain, dgvLayerA, 0, ROW_SOURCE);
            PickSources("IO1-009");
            // The VOX1 name was freed with the fader, so the new fader on IO1-009 has no name.
            Assert.Equal(string.Empty, dgvLayerA[0, ROW_NAME].Value);
        }

        [Fact]
        public void InsertBlankIsRefusedWhenItWouldPushAnAssignedFaderOffTheEnd()
        {
            frmMain oMain = OpenFaderTable();
            DataGridView dgvLayerA = Field<DataGridView>(oMain, "dgvLayerA");
            // Column 15 is fader 16, the last fader of the layer.
            ClickCell(oMain, dgvLayerA, 15, ROW_SOURCE);
            PickSources("IO2-001");
            int iLast = DataUtility.GetFaderMngIndex(1, 0, 16);
            // The slot of fader 16 is marked as an input and named directly, so the insert would
            // have to push it off the end.
            TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[iLast - 1].oAssignFader.byType = (byte)FADER_TYPE.INPUT;
            TableData.MainProgramData.Scene.ConsComTbl.oFaderName[iLast - 1].SetFaderNameWithoutLog("LAST");

            dgvLayerA.ClearSelection();
            // Inserting a blank at column 3 would move faders 4 to 16 right by one.
            dgvLayerA.Columns[3].Selected = true;
            ContextMenuStrip oMenu = Field<ContextMenuStrip>(oMain, "MenuLayerClmnHdr");
            OpenMenu(oMenu, dgvLayerA);
            // OK answers the refusal message; the handler returns without moving anything.
            AnswerMessageBox("OK");
            Call(oMain, "MenuItmFaderInsBlank_Click", Field<ToolStripMenuItem>(oMain, "MenuItmFaderInsBlank"), EventArgs.Empty);
            oMenu.Close();

            // Nothing moved: the last fader keeps its slot and name.
            Assert.Equal((byte)FADER_TYPE.INPUT, TableData.MainProgramData.Scene.FaderMngTbl.oFaderMng[iLast - 1].oAssignFader.byType);
            Assert.Equal("LAST", TableData.MainProgramData.Scene.ConsComTbl.oFaderName[iLast - 1].GetFaderName());
        }

        [Fact]
        public void SendSettingsFromTheHostMenuReachesTheFaderTable()
        {
            frmMain oMain = OpenFaderTable();
            AssignInputs(oMain, 1);

            // The fader table accepts the send settings command directly, which the host menu's
            // button depends on.
            Assert.Equal(ApplicationResult.Succeeded, this.poConsole.SendApplicationCommand(HOSTAPP_ID.FADERTABLE, new SendSettingsArgs()));
            frmHostMenu oMenu = Application.OpenForms.OfType<frmHostMenu>().Single();
            Button btnSend = Field<Button>(oMenu, "btnSendSettings");
            Assert.True(btnSend.Enabled);
            btnSend.PerformClick();
            // The fader table is still running after the button sends.
            Assert.True(this.poConsole.Exist(HOSTAPP_ID.FADERTABLE));
        }

        #endregion

        #region 規則

        [Fact]
        public void LinkFunctionReplyNamesMapToTheLinkFunctionByte()
        {
            // Private static, so Invoke is called with a null target.
            MethodInfo oMethod = typeof(frmMain).GetMethod("GetLinkFunctionArgs", BindingFlags.NonPublic | BindingFlags.Static);
            Func<string, MultiSrcNoSelectArgs> fnMap = s => (MultiSrcNoSelectArgs)oMethod.Invoke(null, new object[] { new ResourceIdArgs { Name = s } });

            // The text gives both fields: "FU3" becomes type 1 with detail 3, and "AVL48" type 3
            // with detail 48.
            Assert.Equal(1, fnMap("FU3").Category3All[0].byType);
            Assert.Equal(3, fnMap("FU3").Category3All[0].byDetails1);
            Assert.Equal(3, fnMap("AVL48").Category3All[0].byType);
            Assert.Equal(48, fnMap("AVL48").Category3All[0].byDetails1);
            // OFF and an empty name map to null, meaning no link function.
            Assert.Null(fnMap("OFF"));
            Assert.Null(fnMap(""));
        }

        [Fact]
        public void RefreshMainStatusClearsOnlyStatusOfUnassignedFaders()
        {
            NT110FaderMngTag[] aoFader = TableData.MainProgramData.Scene.C0_FaderMngTable.oFaderMng;
            // Only slot 0 is given a fader; the other slots keep the defaults the constructor put
            // in.
            aoFader[0].oAssignFader.byType = (byte)FADER_TYPE.INPUT;
            ConsoleStatTbl.UnsceneParamTag oUnscene = TableData.MainStatus.ConsStatTbl.oUnsceneParam;
            oUnscene.bySel[0] = 1;
            oUnscene.bySel[1] = 1;
            // Entry 500 is set so the test can check that it is left alone as well.
            oUnscene.bySel[500] = 1;
            // Fader number 2 names slot 1, which is unassigned, so it must be cleared.
            oUnscene.shChanelSettingFaderNo = 2;
            oUnscene.shParamClipFaderInfo[0] = 1;
            // Clip entry 0 points at fader 1 in the assigned slot and entry 1 at fader 2 in an
            // unassigned one; only entry 1 and its clip type must be cleared.
            oUnscene.shParamClipFaderInfo[1] = 2;
            oUnscene.byParamClipType[1] = 1;

            AppStatus.RefreshMainStatus();

            // Slot 0 is assigned, so its selection stays; slot 1 is unassigned, so its selection
            // is cleared.
            Assert.Equal(1, oUnscene.bySel[0]);
            Assert.Equal(0, oUnscene.bySel[1]);
            Assert.Equal(1, oUnscene.bySel[500]);
            Assert.Equal(0, oUnscene.shChanelSettingFaderNo);
            Assert.Equal(1, oUnscene.shParamClipFaderInfo[0]);
            Assert.Equal(0, oUnscene.shParamClipFaderInfo[1]);
            Assert.Equal(0, oUnscene.byParamClipType[1]);
        }

        #endregion
    }
}
