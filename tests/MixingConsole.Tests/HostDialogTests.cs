/*
 * Runs the host dialogs and menu screens end to end through the shared ApplicationConsole. The
 * constructor closes every screen, registers the program's forms and puts a FaderTableProbe under
 * the fader table's id, so the replies that dialogs address to the fader table are collected.
 * Tests that need a channel place an input fader into the global scene with PlaceInputFader, open
 * the dialog by commands, press its buttons and read its private controls through Field, then
 * check the scene, files under a temporary folder and the probe's list. A DialogAnswerer timer
 * answers the modal file and message dialogs these presses bring up. Dispose undoes the setup: it
 * closes the screens, restores the registrations, removes the fader, restores the saved folder
 * settings and deletes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Controls;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.HostApp.Common;
using MixingConsole.HostApp.Menu;
using MixingConsole.SetupApp;
using Xunit;

namespace MixingConsole.Tests
{
    /// <summary>
    /// The host dialogs the fader table starts (insert source, set path, library) and the menu
    /// screens of the host menu (alarm log, firmware versions), started through the console as
    /// the program registers them. The fader table is stood in for by a probe under its id, which
    /// takes the dialogs' replies. File and message dialogs are answered as a user does.
    /// </summary>
    public class HostDialogTests : IDisposable
    {
        #region 準備

        /// <summary>Takes the commands the dialogs send back to the fader table.</summary>
        private class FaderTableProbe : ApplicationForm
        {
            /// <summary>
            /// Every command is kept in order of arrival; tests pick replies out by argument type.
            /// </summary>
            public readonly List<SendCommandArgs> Received = new List<SendCommandArgs>();
            protected override ApplicationResult OnProcessCommand(SendCommandArgs args) { Received.Add(args); return ApplicationResult.SUCCESS; }
        }

        /// <summary>The fader position the tests place their input fader on.</summary>
        private const int BANK = 4;
        /// <summary>
        /// BANK and FADER are 1-based and get -1 when used as table indexes; LAYER is used as
        /// given, both as the table index and in LibraryArgs.
        /// </summary>
        private const int LAYER = 1;
        private const int FADER = 16;

        /// <summary>The DSP channel of that fader (table, channel; both 1-based).</summary>
        private const byte DSP_TABLE = 2;
        private const byte DSP_CHANNEL = 120;

        /// <summary>
        /// The console is a process-wide singleton; the constructor and Dispose both call
        /// Program.RegisterForms on it, so the program's registrations are in place again after
        /// each test.
        /// </summary>
        private readonly ApplicationConsole poConsole = ApplicationConsole.GetInstance();
        private readonly FaderTableProbe poProbe = new FaderTableProbe();
        private readonly DialogAnswerer poAnswerer = new DialogAnswerer();
        /// <summary>
        /// A new GUID per test instance keeps each test's files apart, and Dispose deletes the
        /// folder.
        /// </summary>
        private readonly string psFolder = Path.Combine(Path.GetTempPath(), "HostDialogTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// 1-based numbers of the fader management and input path entries PlaceInputFader took;
        /// piFaderMng 0 means no fader was placed.
        /// </summary>
        private int piFaderMng;
        private int piEntry;
        /// <summary>
        /// The DSP channel's audio control data from before the test wrote to it, written back by
        /// RemoveInputFader.
        /// </summary>
        private byte[] pabyAudioControlBefore;
        /// <summary>
        /// Saved at construction and restored in Dispose, because the constructor points both
        /// settings at the temporary folder.
        /// </summary>
        private readonly string psLastCommonFolder = UserConfig.Settings.LastCommonFileFullPath;
        private readonly string psLastAlarmLogFolder = UserConfig.Settings.LastSaveAlarmLogFileFullPath;

        public HostDialogTests()
        {
            // Closes screens an earlier test left open before the registrations change.
            CloseAll();
            Program.RegisterForms(this.poConsole);
            // The probe takes the fader table's id and is started, so dialogs sent CallerId
            // FADERTABLE reply to a running form.
            this.poConsole.Register(HOSTAPP_ID.FADERTABLE, () => this.poProbe);
            this.poConsole.SendApplicationStartup(HOSTAPP_ID.FADERTABLE);
            // The file dialogs open in the folder used last.
            Directory.CreateDirectory(this.psFolder);
            UserConfig.Settings.LastCommonFileFullPath = this.psFolder;
            UserConfig.Settings.LastSaveAlarmLogFileFullPath = this.psFolder;
        }

        public void Dispose()
        {
            // Screens are closed first; then registrations, the answerer's timer, the fader and
            // the folder settings are put back, and the folder is deleted recursively with
            // everything the test wrote.
            CloseAll();
            // The fader table's id serves the fader table again.
            Program.RegisterForms(this.poConsole);
            this.poAnswerer.Dispose();
            RemoveInputFader();
            UserConfig.Settings.LastCommonFileFullPath = this.psLastCommonFolder;
            UserConfig.Settings.LastSaveAlarmLogFileFullPath = this.psLastAlarmLogFolder;
            Directory.Delete(this.psFolder, true);
        }

        private void CloseAll()
        {
            foreach (enInvokeId id in Enum.GetValues(typeof(enInvokeId)))
            {
                this.poConsole.SendApplicationShutdown(id);
            }
        }

        /// <summary>
        /// Places a mono input fader at (BANK, LAYER, FADER) whose DSP channel holds the given
        /// audio control data; Dispose takes it away again.
        /// </summary>
        private NT110AssignFaderTag PlaceInputFader(byte[] abyAudioControl)
        {
            Scene oScene = TableData.MainProgramData.Scene;
            // FindIndex gives -1 when no entry has type 0, so after +1 each number is 1-based and
            // is 0 exactly when nothing is free; the assertion then stops the test.
            this.piFaderMng = Array.FindIndex(oScene.C0_FaderMngTable.oFaderMng, f => f.oAssignFader.byType == 0) + 1;
            this.piEntry = Array.FindIndex(oScene.C1_InputPathMngTable.oInputPathMng, p => p.oInputSrcNo.byType == 0) + 1;
            Assert.True(this.piFaderMng > 0 && this.piEntry > 0);

            // The configuration table stores the 1-based management number at a 0-based bank and
            // fader.
            oScene.B_FaderConfigurationTable[BANK - 1, LAYER, FADER - 1] = (byte)this.piFaderMng;
            NT110AssignFaderTag oAssign = oScene.C0_FaderMngTable.oFaderMng[this.piFaderMng - 1].oAssignFader;
            oAssign.byType = (byte)FADER_TYPE.INPUT;
            oAssign.byEntryNo = (byte)this.piEntry;
            NT110InputPathMngTag oPath = oScene.C1_InputPathMngTable.oInputPathMng[this.piEntry - 1];
            // Source 1/1 and the test's DSP table and channel; the assertion requires that source
            // to make a mono channel, which the library tests expect in their MONO lines.
            Category2Tag.CopyCategory2Tag(ref oPath.oInputSrcNo, 1, 1);
            Category2Tag.CopyCategory2Tag(ref oPath.oDspProcNo, DSP_TABLE, DSP_CHANNEL);
            Assert.Equal(FormatID.MONO, (FormatID)DataUtility.GetFormatIDSetIntSrc(oPath.oInputSrcNo));

            // Reads the channel twice: one copy is kept for restoring, the other is overwritten
            // from its start by the given bytes, so a shorter argument leaves the channel's
            // remaining bytes as they were.
            this.pabyAudioControlBefore = AudioControl();
            byte[] abyNew = AudioControl();
            Array.Copy(abyAudioControl, abyNew, abyAudioControl.Length);
            DataUtility.SetAudioControlData(oPath.oDspProcNo, abyNew);
            return oAssign;
        }

        private void RemoveInputFader()
        {
            // Nothing to undo when this test placed no fader.
            if (this.piFaderMng == 0)
            {
                return;
            }
            Scene oScene = TableData.MainProgramData.Scene;
            // Undoes PlaceInputFader: audio data written back, position emptied, management and
            // path entries reset to 0, and the fader's library-applied mark cleared.
            DataUtility.SetAudioControlData(DspChannel(), this.pabyAudioControlBefore);
            oScene.B_FaderConfigurationTable[BANK - 1, LAYER, FADER - 1] = 0;
            oScene.C0_FaderMngTable.oFaderMng[this.piFaderMng - 1].oAssignFader.byType = 0;
            oScene.C0_FaderMngTable.oFaderMng[this.piFaderMng - 1].oAssignFader.byEntryNo = 0;
            NT110InputPathMngTag oPath = oScene.C1_InputPathMngTable.oInputPathMng[this.piEntry - 1];
            Category2Tag.CopyCategory2Tag(ref oPath.oInputSrcNo, 0, 0);
            Category2Tag.CopyCategory2Tag(ref oPath.oDspProcNo, 0, 0);
            TableData.LibraryAppliedTable.iLibraryAppliedTable[this.piFaderMng - 1] = 0;
        }

        /// <summary>
        /// Builds a fresh (table, channel) tag of the test fader's DSP channel on each call.
        /// </summary>
        private static Category2Tag DspChannel()
        {
            Category2Tag oDsp = new Category2Tag();
            Category2Tag.CopyCategory2Tag(ref oDsp, DSP_TABLE, DSP_CHANNEL);
            return oDsp;
        }

        /// <summary>The audio control data of the test fader's DSP channel as the tables hold it.</summary>
        private static byte[] AudioControl()
        {
            return DataUtility.GetAudioControlData(DspChannel());
        }

        private static T Running<T>() where T : Form
        {
            // Single throws unless exactly one open form of the type exists, so a dialog that did
            // not open, or opened twice, fails the test here.
            return Application.OpenForms.OfType<T>().Single();
        }

        /// <summary>A (private) field of a screen: its controls and state.</summary>
        private static T Field<T>(object oForm, string sName)
        {
            // Walks up the base types because GetField, even with NonPublic, does not return
            // private fields declared in a base class.
            for (Type oType = oForm.GetType(); oType != null; oType = oType.BaseType)
            {
                FieldInfo oField = oType.GetField(sName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (oField != null)
                {
                    return (T)oField.GetValue(oForm);
                }
            }
            // Reached only when no type in the chain declares the field.
            throw new MissingFieldException(oForm.GetType().Name, sName);
        }

        #endregion

        #region Insert source / set path

        [Fact]
        public void InsertSourceSelectRepliesTheChosenSourceToTheFaderTable()
        {
            this.poConsole.SendApplicationStartup(HOSTAPP_ID.INSERTEXTERNALSELECT);
            // The dialog is driven by commands in this order: window position, source group, then
            // the caller and the current source.
            this.poConsole.SendApplicationCommand(HOSTAPP_ID.INSERTEXTERNALSELECT, new LocationArgs { LocationY = WindowLocation.Upper });
            this.poConsole.SendApplicationCommand(HOSTAPP_ID.INSERTEXTERNALSELECT, new InsExtSrcGrpArgs { SrcGrpType = InsExtSourceGrp.GROUP1 });
            Category3Tag oCurrent = new Category3Tag { byType = (byte)InsExtSourceGrp.GROUP1, byDetails1 = 3 };
            this.poConsole.SendApplicationCommand(HOSTAPP_ID.INSERTEXTERNALSELECT,
                new SrcNoSelectArgs { CallerId = HOSTAPP_ID.FADERTABLE, Category3 = oCurrent });

            frmInsertSource oDialog = Running<frmInsertSource>();
            ExDataGridView dgvInsSrc = Field<ExDataGridView>(oDialog, "dgvInsSrc");
            // byDetails1 is 1-based: current source 3 is row index 2, the row the dialog selects.
            Assert.True(dgvInsSrc[0, 2].Selected);
            Assert.Equal(SystemConst.InsertionReturn[0, 4].SystemName1, dgvInsSrc[0, 4].Value);

            // The user picks source 5 and chooses "Set".
            dgvInsSrc.ClearSelection();
            dgvInsSrc[0, 4].Selected = true;
            Field<ToolStripMenuItem>(oDialog, "MenuItmSet").PerformClick();

            // Single also shows that exactly one reply was sent.
            MultiSrcNoSelectArgs oReply = this.poProbe.Received.OfType<MultiSrcNoSelectArgs>().Single();
            Assert.Equal(5, oReply.Category3All.Single().byDetails1);
            Assert.Equal((byte)InsExtSourceGrp.GROUP1, oReply.Category3All[0].byType);
            Assert.Equal(dgvInsSrc[0, 4].Value, oReply.Names.Single());
        }

        [Fact]
        public void SetPathWritesTheMeterPickOffToTheChannel()
        {
            byte[] abyChannel = new byte[DspCtlDataTag.AUDIO_CONTROL_SIZE];
            // 0x05 has a high nibble of 0, which the dialog shows as the input pick-off, and a low
            // nibble of 5 that must survive the change.
            abyChannel[230] = 0x05;
            // Effect order 0..6 (Filter, EQ, Dynamics, Comp, Insert, Fader + Cut, OSC/TB).
            DataUtility.SetEFFECT(ref abyChannel, new byte[] { 0, 1, 2, 3, 4, 5, 6 });
            NT110AssignFaderTag oAssign = PlaceInputFader(abyChannel);

            this.poConsole.SendApplicationStartup(HOSTAPP_ID.SETPATH);
            this.poConsole.SendApplicationCommand(HOSTAPP_ID.SETPATH, new LocationArgs { LocationY = WindowLocation.Lower });
            // PathSetting is read from the channel as the tables now hold it, so the dialog starts
            // from the data PlaceInputFader wrote.
            this.poConsole.SendApplicationCommand(HOSTAPP_ID.SETPATH, new PathSettingArgs
            {
                CallerId = HOSTAPP_ID.FADERTABLE,
                PathSetting = DataUtility.GetAltPath(AudioControl()),
                AssingFader = oAssign,
            });

            frmSetPath oDialog = Running<frmSetPath>();
            Assert.True(Field<RadioButton>(oDialog, "rdbMeterInput").Checked);
            RadioButton rdbMeterPreCut = Field<RadioButton>(oDialog, "rdbMeterPreCut");
            Assert.True(rdbMeterPreCut.Enabled);
            rdbMeterPreCut.PerformClick();

            // Pre cut is pick-off point 2, in the high nibble; the low nibble stays.
            Assert.Equal(0x25, AudioControl()[230]);
            // The click sends one refresh request to the fader table.
            Assert.Single(this.poProbe.Received.OfType<RefleshDispArgs>());

            // An input channel's labels start at its second effect; EQ, selected first, is moved
            // two places right and the channel's order follows the labels.
            Label[] aoLabels = Field<Label[]>(oDialog, "oLabelArray");
            Assert.Equal(new[] { "EQ", "Dynamics", "Comp" }, aoLabels.Take(3).Select(l => l.Text));
            Field<Button>(oDialog, "btnRight").PerformClick();
            Field<Button>(oDialog, "btnRight").PerformClick();
            Assert.Equal(new[] { "Dynamics", "Comp", "EQ" }, aoLabels.Take(3).Select(l => l.Text));
            // Effect 1 (EQ) moves from position 1 to 3 and effects 2 and 3 shift left, so 0,1,2,3
            // becomes 0,2,3,1 and the rest stays.
            Assert.Equal(new byte[] { 0, 2, 3, 1, 4, 5, 6 }, DataUtility.GetEFFECT(AudioControl()));
        }

        #endregion

        #region Library

        /// <summary>EQ data: filter 1 HPF on, filter 2 LPF on, four bands, EQ on.</summary>
        private static readonly byte[] EQ_DATA =
        {
            0x10, 0x00, 0x00, 0x01,  0x60, 0x00, 0x00, 0x11,
            0x28, 0x30, 0x10, 0x10,  0x40, 0x2A, 0x12, 0x00,  0x50, 0x24, 0x14, 0x00,  0x70, 0x36, 0x08, 0x10,
            0x01,
        };

        /// <summary>
        /// Callers place the fader before opening, since the dialog gets only the fader position
        /// and the caller.
        /// </summary>
        private void OpenLibrary()
        {
            this.poConsole.SendApplicationStartup(HOSTAPP_ID.LIBRARY);
            this.poConsole.SendApplicationCommand(HOSTAPP_ID.LIBRARY, new LocationArgs { LocationY = WindowLocation.Lower });
            LibraryArgs oArgs = new LibraryArgs { CallerId = HOSTAPP_ID.FADERTABLE, iBankNo = BANK, iLayer = LAYER, iFader = FADER };
            Assert.Equal(ApplicationResult.Succeeded, this.poConsole.SendApplicationCommand(HOSTAPP_ID.LIBRARY, oArgs));
        }

        /// <summary>The lines of a library file that are data, as the dialog reads them.</summary>
        private static string[] DataLines(string sPath)
        {
            // For a file from WriteLibraryFile this leaves system name, revision, kind, fader
            // type, output type and format at 0..5, the six hex lines at 6..11 and the memo at 12.
            return File.ReadAllLines(sPath).Select(s => s.Trim()).Where(s => s.Length > 0 && !s.StartsWith("//")).ToArray();
        }

        /// <summary>A library file as the dialog writes it.</summary>
        private string WriteLibraryFile(string sName, string sKind, string sFaderType, string sOutputType, string sFormat, string sHexLine, string sMemo)
        {
            // Follows the layout the test describes as the dialog's own, writing the same hex line
            // for all six channels.
            StringBuilder oText = new StringBuilder();
            oText.AppendLine("//").AppendLine("// Library file").AppendLine("// System name").AppendLine("NT660");
            oText.AppendLine("// Revision (1~~)").AppendLine("1");
            oText.AppendLine("// File type (EQ/Dynamics/Path)").AppendLine(sKind);
            oText.AppendLine("// Fader type (Input/Output)").AppendLine(sFaderType);
            oText.AppendLine("// Output fader type(Off/Master1/Master2/Master3/Audio Group/AUX/N-1/MT)").AppendLine(sOutputType);
            oText.AppendLine("// Format ID (MONO/ST/SUR51)").AppendLine(sFormat);
            oText.AppendLine("// Audio control data (one channel/one line, 6 lines)");
            for (int i = 0; i < 6; i++)
            {
                oText.AppendLine(sHexLine);
            }
            oText.AppendLine("// Memo").AppendLine(sMemo);
            string sPath = Path.Combine(this.psFolder, sName);
            File.WriteAllText(sPath, oText.ToString());
            return sPath;
        }

        private static string Hex(byte[] aby)
        {
            // Two uppercase hex digits per byte with no separator, e.g. {0x10, 0x0A} gives "100A".
            return string.Concat(aby.Select(b => b.ToString("X2")));
        }

        [Fact]
        public void LibrarySaveWritesTheChannelsEqToAFile()
        {
            byte[] abyChannel = new byte[DspCtlDataTag.AUDIO_CONTROL_SIZE];
            // The EQ bytes sit from byte 64 of the channel's audio control data.
            Array.Copy(EQ_DATA, 0, abyChannel, 64, EQ_DATA.Length);
            PlaceInputFader(abyChannel);
            OpenLibrary();
            frmLibrary oDialog = Running<frmLibrary>();
            // The dialog shows the channel's EQ and draws its curve before any file is loaded.
            Assert.Equal("+6.0dB", Field<ExDataGridView>(oDialog, "dgvEQ")[1, 4].Value);
            Assert.NotNull(Field<PictureBox>(oDialog, "eqFilterPictureBox").Image);

            Field<TextBox>(oDialog, "tbFileInfoMemo").Text = "vocal";
            string sPath = Path.Combine(this.psFolder, "vocal.equ");
            // Queued before the click: the save dialog opens modally inside PerformClick, and the
            // answerer's timer types in the path and confirms it.
            this.poAnswerer.AnswerFile(sPath);
            Field<Button>(oDialog, "btnFileSave").PerformClick();

            // No message box came up during the save.
            Assert.Empty(this.poAnswerer.Boxes);
            Assert.Equal(new[] { "NT660", "1", "EQ", "Input", "Off", "MONO" }, DataLines(sPath).Take(6));
            // A mono channel still writes six channel lines, each the same EQ bytes.
            Assert.All(DataLines(sPath).Skip(6).Take(6), s => Assert.Equal(Hex(EQ_DATA), s));
            Assert.Equal("vocal", DataLines(sPath)[12]);
            Assert.Equal("vocal", Field<ExDataGridView>(oDialog, "dgvFileInfomation")[1, 0].Value);
            Assert.True(Field<Button>(oDialog, "btnApplyToCh").Enabled);
        }

        [Fact]
        public void LibraryLoadShowsTheFileAndApplyWritesItToTheChannel()
        {
            // A zeroed channel, so bytes written by Apply stand out from what was there.
            PlaceInputFader(new byte[DspCtlDataTag.AUDIO_CONTROL_SIZE]);
            string sPath = WriteLibraryFile("warm.equ", "EQ", "Input", "Off", "MONO", Hex(EQ_DATA), "warm");
            OpenLibrary();
            frmLibrary oDialog = Running<frmLibrary>();

            this.poAnswerer.AnswerFile(sPath);
            Field<Button>(oDialog, "btnFileOpen").PerformClick();
            Assert.Empty(this.poAnswerer.Boxes);
            Assert.Equal("warm", Field<ExDataGridView>(oDialog, "dgvFileInfomation")[1, 0].Value);
            Assert.Equal("warm", Field<TextBox>(oDialog, "tbFileInfoMemo").Text);
            Assert.Equal("HPF", Field<ExDataGridView>(oDialog, "dgvEQ")[5, 5].Value);
            Button btnApplyToCh = Field<Button>(oDialog, "btnApplyToCh");
            Assert.True(btnApplyToCh.Enabled);

            // Apply asks for confirmation first; Yes is queued for that box.
            this.poAnswerer.AnswerBox(DialogResult.Yes);
            btnApplyToCh.PerformClick();

            // The confirmation was the only box shown.
            Assert.Single(this.poAnswerer.Boxes);
            byte[] abyEq = new byte[EQ_DATA.Length];
            Array.Copy(AudioControl(), 64, abyEq, 0, abyEq.Length);
            Assert.Equal(EQ_DATA, abyEq);
            Assert.Single(this.poProbe.Received.OfType<LibraryArgs>());
            // The applied table holds flags per fader; masking with EQ checks the EQ flag alone.
            DataUtility.LibraryAppliedType eApplied = (DataUtility.LibraryAppliedType)TableData.LibraryAppliedTable.iLibraryAppliedTable[this.piFaderMng - 1];
            Assert.Equal(DataUtility.LibraryAppliedType.EQ, eApplied & DataUtility.LibraryAppliedType.EQ);
        }

        /// <summary>
        /// Opens a file in the dialog's EQ view; the dialog must refuse it with an error and keep
        /// showing the channel.
        /// </summary>
        private void AssertLoadRefused(string sPath)
        {
            frmLibrary oDialog = Running<frmLibrary>();
            // Counts boxes before and after, so exactly one new message box must appear for the
            // refused file.
            int iBoxes = this.poAnswerer.Boxes.Count;
            this.poAnswerer.AnswerFile(sPath);
            Field<Button>(oDialog, "btnFileOpen").PerformClick();

            Assert.Equal(iBoxes + 1, this.poAnswerer.Boxes.Count);
            Assert.False(Field<bool[]>(oDialog, "validFileData")[frmLibrary.INDEX_EQ]);
            Assert.Equal("untitled", Field<ExDataGridView>(oDialog, "dgvFileInfomation")[1, 0].Value);
            Assert.False(Field<Button>(oDialog, "btnApplyToCh").Enabled);
        }

        [Fact]
        public void LibraryFileOfAnotherKindIsRefused()
        {
            PlaceInputFader(new byte[DspCtlDataTag.AUDIO_CONTROL_SIZE]);
            OpenLibrary();
            byte[] abyDyn = new byte[frmLibrary.SIZE_DYN];
            // A dynamics file of the right dynamics size, refused only because the EQ view is
            // open.
            AssertLoadRefused(WriteLibraryFile("dyn.equ", "Dynamics", "Input", "Off", "MONO", Hex(abyDyn), ""));
            // A file of another system.
            string sOther = WriteLibraryFile("other.equ", "EQ", "Input", "Off", "MONO", Hex(EQ_DATA), "");
            // Only the system-name line differs from a file the dialog accepts.
            File.WriteAllText(sOther, File.ReadAllText(sOther).Replace("NT660", "NT110"));
            AssertLoadRefused(sOther);
        }

        [Fact]
        public void LibraryFileOfTheWrongSizeOrRangeIsRefused()
        {
            PlaceInputFader(new byte[DspCtlDataTag.AUDIO_CONTROL_SIZE]);
            OpenLibrary();
            // One byte short in every channel line.
            AssertLoadRefused(WriteLibraryFile("short.equ", "EQ", "Input", "Off", "MONO", Hex(EQ_DATA.Take(24).ToArray()), ""));
            // A value past the end of its list (EQ 1 frequency).
            byte[] abyOutOfRange = (byte[])EQ_DATA.Clone();
            // A list's length is one past its last index, the smallest value outside it.
            abyOutOfRange[LibraryData.OFFSET_EQ_FREQ] = (byte)DataConst.ParameD4_1List.Length;
            AssertLoadRefused(WriteLibraryFile("range.equ", "EQ", "Input", "Off", "MONO", Hex(abyOutOfRange), ""));
            // 100 lines and more are not a library file.
            string sLong = WriteLibraryFile("long.equ", "EQ", "Input", "Off", "MONO", Hex(EQ_DATA), "");
            // The file's own 23 lines plus 80 comment lines make 103 lines, refused although every
            // added line is a comment.
            File.AppendAllText(sLong, string.Concat(Enumerable.Repeat("// padding" + Environment.NewLine, 80)));
            AssertLoadRefused(sLong);
        }

        [Fact]
        public void LibraryFileOfAnotherResourceIsShownButNotApplied()
        {
            PlaceInputFader(new byte[DspCtlDataTag.AUDIO_CONTROL_SIZE]);
            // A stereo Master1 output EQ opened against a mono input channel.
            string sPath = WriteLibraryFile("master.equ", "EQ", "Output", "Master1", "ST", Hex(EQ_DATA), "");
            OpenLibrary();
            frmLibrary oDialog = Running<frmLibrary>();

            this.poAnswerer.AnswerFile(sPath);
            Field<Button>(oDialog, "btnFileOpen").PerformClick();

            // The file is shown with a new title and one message box, but Apply stays disabled and
            // the channel's EQ bytes stay zero.
            Assert.Single(this.poAnswerer.Boxes);
            Assert.Equal("Library(M1)", oDialog.Text);
            Assert.False(Field<Button>(oDialog, "btnApplyToCh").Enabled);
            Assert.Equal(new byte[EQ_DATA.Length], AudioControl().Skip(64).Take(EQ_DATA.Length));
        }

        [Fact]
        public void LibraryGraphsDrawTheCurvesTheParametersName()
        {
            // EQ: bands at 0 dB draw the 0 dB line across the middle; band 2 at +18 dB and 1 kHz
            // peaks at the top edge, at its own column.
            LibraryGraph.GST_EQ_PARAMETER oFlat = new LibraryGraph.GST_EQ_PARAMETER
            {
                cEqFreq = (byte)Array.IndexOf(DataConst.ParameD4_1List, "1.00kHz"),
                cEqGain = (byte)Array.IndexOf(DataConst.ParameD3_1List, "0.0dB"),
                cEqQ = (byte)Array.IndexOf(DataConst.ParameD3_2List, "1.0"),
            };
            LibraryGraph.GST_POINT[] aoPoints, aoBands;
            int iCount;
            Assert.Equal(LibraryGraph.GE_ERROR.GE_SUCCESS, LibraryGraph.g_ch_get_calculate_eq_graph(oFlat, oFlat, oFlat, oFlat,
                LibraryGraph.GE_EQ_GRAPH_SIZE.EQ_GRAPH_SIZE_LARGE, 1, out aoPoints, out iCount, out aoBands));
            // s_y counts down from the top edge at 0.
            Assert.All(aoPoints.Take(iCount), p => Assert.InRange(p.s_y, 99, 100));

            LibraryGraph.GST_EQ_PARAMETER oPeak = oFlat;
            // The last index of the gain list, its highest gain.
            oPeak.cEqGain = (byte)(DataConst.ParameD3_1List.Length - 1);
            LibraryGraph.g_ch_get_calculate_eq_graph(oFlat, oPeak, oFlat, oFlat,
                LibraryGraph.GE_EQ_GRAPH_SIZE.EQ_GRAPH_SIZE_LARGE, 1, out aoPoints, out iCount, out aoBands);
            Assert.Equal(0, aoPoints.Take(iCount).Min(p => p.s_y));
            // aoBands[1].s_x is band 2's column, used as an index into the curve's points.
            Assert.Equal(0, aoPoints[aoBands[1].s_x].s_y);

            // Dynamics: a limiter (∞:1) at -20 dB holds every louder input at -20 dB.
            LibraryGraph.GST_DYNA_COMP_PARAMETER oLimiter = new LibraryGraph.GST_DYNA_COMP_PARAMETER
            {
                cThreshold = (byte)Array.IndexOf(DataConst.ParameD6_3List, "-20.0dB"),
                cRatio = (byte)Array.IndexOf(DataConst.ParameD6_4List, "∞:1"),
                stCompOn = 1,
            };
            Assert.Equal(LibraryGraph.GE_ERROR.GE_ERROR_NONE, LibraryGraph.g_ch_get_calculate_dyna_graph(oLimiter,
                new LibraryGraph.GST_DYNA_GE_PARAMETER(), LibraryGraph.GE_DYNA_GRAPH_SIZE.DYNA_GRAPH_SIZE_LARGE, out aoPoints, out iCount));
            // -20 dB lies 60 dB into an 80 dB input range; with 81 points, e.g., this gives index
            // 60.
            int iThreshold = (int)Math.Round(60.0 / 80.0 * (iCount - 1));
            // The first, quietest input sits at the bottom, y = iCount - 1.
            Assert.Equal(iCount - 1, aoPoints[0].s_y);
            // From the threshold on, every point keeps the threshold's y: the output no longer
            // rises.
            Assert.All(aoPoints.Skip(iThreshold).Take(iCount - iThreshold), p => Assert.Equal(aoPoints[iThreshold].s_y, p.s_y));

            // A byte outside its list is no curve.
            oLimiter.cKnee = (byte)DataConst.ParameD6_7List.Length;
            Assert.Equal(LibraryGraph.GE_ERROR.GE_ERROR_PARAMETER, LibraryGraph.g_ch_get_calculate_comp2_graph(oLimiter,
                LibraryGraph.GE_COMP2_GRAPH_SIZE.COMP2_GRAPH_SIZE_EXTLARGE, out aoPoints, out iCount));
        }

        #endregion

        #region Alarm log / firmware versions

        /// <summary>
        /// Runs a job against the stand-in console, with stand-alone operation off.
        /// </summary>
        private static void WithStandIn(Action<StandInProcess> fnJob)
        {
            ComFacade oFacade = ComFacade.GetInstance();
            using (StandInProcess oStandIn = new StandInProcess())
            {
                oFacade.StandAlone = false;
                try
                {
                    oStandIn.Start();
                    fnJob(oStandIn);
                }
                finally
                {
                    oFacade.CommunicateEnd();
                    oFacade.StandAlone = (Config.STAND_ALONE_MODE == Const.CONFIG_ON);
                }
            }
        }

        [Fact]
        public void AlarmLogShowsTheLogOfTheActiveAndOfTheStandbyRouter()
        {
            WithStandIn(delegate
            {
                Assert.Equal(ApplicationResult.Succeeded, this.poConsole.SendApplicationStartup(enInvokeId.COMMUNICATE_LAUNCH_MONITORLOG));
                frmDisplayLog oLog = Running<frmDisplayLog>();
                ListView lsvDspLog = Field<ListView>(oLog, "lsvDspLog");
                ListViewItem oRow = lsvDspLog.Items.Cast<ListViewItem>().Single();
                // The date column shows today's date as yyyy/MM/dd.
                Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), oRow.SubItems[1].Text);
                Assert.Equal("ROUTER#Pri", oRow.SubItems[4].Text);
                Assert.Equal("STARTUP", oRow.SubItems[5].Text);
                Assert.True(Field<Button>(oLog, "btnExport").Enabled);

                // Choosing the standby router reloads the list with its single entry.
                Field<RadioButton>(oLog, "rbtStandbyRouter").PerformClick();
                Assert.Equal("ROUTER#Sec", lsvDspLog.Items.Cast<ListViewItem>().Single().SubItems[4].Text);
                Assert.Empty(this.poAnswerer.Boxes);
            });
        }

        [Fact]
        public void AlarmLogClearEmptiesTheRoutersLog()
        {
            WithStandIn(delegate
            {
                this.poConsole.SendApplicationStartup(enInvokeId.COMMUNICATE_LAUNCH_MONITORLOG);
                frmDisplayLog oLog = Running<frmDisplayLog>();

                // OK is queued for the confirmation that clear brings up.
                this.poAnswerer.AnswerBox(DialogResult.OK);
                Field<Button>(oLog, "btnLogClear").PerformClick();

                Assert.Empty(Field<ListView>(oLog, "lsvDspLog").Items);
                Assert.False(Field<Button>(oLog, "btnLogClear").Enabled);
                Assert.True(ComFacade.GetInstance().GetAlarmLogPrimary());
                Assert.Empty(ComFacade.GetInstance().RetLogDataAct);
            });
        }

        [Fact]
        public void AlarmLogExportWritesOneLinePerEntry()
        {
            WithStandIn(delegate
            {
                this.poConsole.SendApplicationStartup(enInvokeId.COMMUNICATE_LAUNCH_MONITORLOG);
                frmDisplayLog oLog = Running<frmDisplayLog>();

                string sPath = Path.Combine(this.psFolder, "alarm" + Const.EXT_ALARMLOG);
                this.poAnswerer.AnswerFile(sPath);
                Field<Button>(oLog, "btnExport").PerformClick();

                // Read with Shift_JIS; the file must hold exactly one line, one per log entry.
                string sLine = File.ReadAllLines(sPath, Encoding.GetEncoding("Shift_JIS")).Single();
                string[] asFields = sLine.Split(',');
                Assert.Equal(6, asFields.Length);
                // Six comma-separated fields, each with a leading space.
                Assert.All(asFields, s => Assert.StartsWith(" ", s));
                Assert.Equal(" Information", asFields[0]);
                Assert.Equal(" STARTUP", asFields[5]);
            });
        }

        [Fact]
        public void FirmwareVersionsShowTheRoutersUnitsAndTheHostPc()
        {
            WithStandIn(delegate
            {
                Assert.Equal(ApplicationResult.Succeeded, this.poConsole.SendApplicationStartup(enInvokeId.HostApp_FirmVersion));
                ListViewItem[] aoRows = Field<ListView>(Running<frmFirmVersion>(), "lsvDspVer").Items.Cast<ListViewItem>().ToArray();
                Assert.Contains(aoRows, r => r.SubItems[0].Text == "Router-0" && r.SubItems[1].Text == "(1102) RTR-SH APL" && r.SubItems[2].Text == " Ver 2.21");
                // HostPC is fourth from the end; the last three rows are the Setup rows the
                // stand-alone test lists.
                Assert.Equal("HostPC", aoRows[aoRows.Length - 4].SubItems[0].Text);
            });
        }

        [Fact]
        public void FirmwareVersionsExportWritesTheListAsCsv()
        {
            WithStandIn(delegate
            {
                this.poConsole.SendApplicationStartup(enInvokeId.HostApp_FirmVersion);
                frmFirmVersion oVersions = Running<frmFirmVersion>();
                ListView lsvDspVer = Field<ListView>(oVersions, "lsvDspVer");

                string sPath = Path.Combine(this.psFolder, "versions.csv");
                this.poAnswerer.AnswerFile(sPath);
                Field<Button>(oVersions, "btnExport").PerformClick();

                string[] asLines = File.ReadAllLines(sPath, Encoding.GetEncoding("Shift_JIS"));
                // One line per list row.
                Assert.Equal(lsvDspVer.Items.Count, asLines.Length);
                ListViewItem oFirst = lsvDspVer.Items[0];
                // Each line holds the row's three columns in double quotes, comma-separated.
                Assert.Equal(string.Format("\"{0}\",\"{1}\",\"{2}\"", oFirst.SubItems[0].Text, oFirst.SubItems[1].Text, oFirst.SubItems[2].Text), asLines[0]);
            });
        }

        [Fact]
        public void InStandAloneModeTheLogIsEmptyAndOnlyTheHostVersionsAreShown()
        {
            ComFacade oFacade = ComFacade.GetInstance();
            oFacade.StandAlone = true;
            // As at the program's start, no log has been read from a console.
            oFacade.RetLogDataAct = null;
            try
            {
                this.poConsole.SendApplicationStartup(enInvokeId.COMMUNICATE_LAUNCH_MONITORLOG);
                frmDisplayLog oLog = Running<frmDisplayLog>();
                Assert.Empty(Field<ListView>(oLog, "lsvDspLog").Items);
                Assert.False(Field<Button>(oLog, "btnExport").Enabled);

                this.poConsole.SendApplicationStartup(enInvokeId.HostApp_FirmVersion);
                ListView lsvDspVer = Field<ListView>(Running<frmFirmVersion>(), "lsvDspVer");
                // Without a console only the host rows are listed.
                Assert.Equal(new[] { "HostPC", "Setup", "Setup", "Setup" }, lsvDspVer.Items.Cast<ListViewItem>().Select(r => r.SubItems[0].Text));
                Assert.Empty(this.poAnswerer.Boxes);
            }
            finally
            {
                oFacade.StandAlone = (Config.STAND_ALONE_MODE == Const.CONFIG_ON);
            }
        }

        #endregion

        #region ダイアログ応答

        /// <summary>
        /// Answers the modal file and message dialogs the screens show, as a user does: a file
        /// dialog gets the queued path typed in and confirmed, a message box the queued button.
        /// A message box nobody expected is closed with OK; each message box shown is counted in
        /// Boxes (its caption).
        /// </summary>
        private sealed class DialogAnswerer : IDisposable
        {
            /// <summary>Ticks a dialog is left to settle before it is answered.</summary>
            private const int SETTLE_TICKS = 3;

            /// <summary>
            /// One answer per file dialog, used in the order the dialogs appear; a dialog that
            /// finds the queue empty is cancelled.
            /// </summary>
            private readonly Queue<Action<Form>> poFileAnswers = new Queue<Action<Form>>();
            private readonly Queue<DialogResult> poBoxAnswers = new Queue<DialogResult>();
            /// <summary>
            /// Each open dialog's chosen answer and the ticks it has been seen; Forget clears both
            /// when the form hides.
            /// </summary>
            private readonly Dictionary<Form, Action<Form>> poPending = new Dictionary<Form, Action<Form>>();
            private readonly Dictionary<Form, int> poTicks = new Dictionary<Form, int>();
            /// <summary>
            /// A WinForms timer ticks on the UI thread, and keeps ticking while a modal dialog runs
            /// its own message loop.
            /// </summary>
            private readonly Timer poTimer = new Timer { Interval = 50 };

            /// <summary>
            /// Captions of every message box seen, in order; tests count them.
            /// </summary>
            public readonly List<string> Boxes = new List<string>();

            public DialogAnswerer()
            {
                this.poTimer.Tick += delegate { Answer(); };
                this.poTimer.Start();
            }

            public void AnswerFile(string sPath)
            {
                this.poFileAnswers.Enqueue(delegate (Form oDialog)
                {
                    // The file-name box is the one editable plain ComboBox; the button matches
                    // only when its text reads Save or Open.
                    ComboBox cboName = oDialog.Controls.OfType<ComboBox>()
                        .Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle != ComboBoxStyle.DropDownList);
                    cboName.Text = sPath;
                    oDialog.Controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                });
            }

            public void AnswerBox(DialogResult eResult)
            {
                this.poBoxAnswers.Enqueue(eResult);
            }

            /// <summary>
            /// Takes the answer of each dialog when it comes up and gives it once the dialog has
            /// settled. A file dialog is shown again by the same form, so a form counts as a new
            /// dialog each time it comes up.
            /// </summary>
            private void Answer()
            {
                // Only visible forms count, so a dialog is not answered before it shows.
                foreach (Form oForm in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                {
                    string sType = oForm.GetType().FullName;
                    if (!this.poPending.ContainsKey(oForm))
                    {
                        // A message box is recorded and gets the next queued button, or OK when
                        // none is queued.
                        if (sType.EndsWith("MessageBoxForm"))
                        {
                            this.Boxes.Add(oForm.Text);
                            DialogResult eResult = this.poBoxAnswers.Count > 0 ? this.poBoxAnswers.Dequeue() : DialogResult.OK;
                            this.poPending[oForm] = delegate (Form f) { f.DialogResult = eResult; };
                        }
                        else if (sType.EndsWith("CommonDialog+DialogForm"))
                        {
                            // A file dialog with no queued path is cancelled.
                            this.poPending[oForm] = this.poFileAnswers.Count > 0
                                ? this.poFileAnswers.Dequeue()
                                : delegate (Form f) { f.DialogResult = DialogResult.Cancel; };
                        }
                        else
                        {
                            // Other forms, the screens under test included, are left alone.
                            continue;
                        }
                        this.poTicks[oForm] = 0;
                        // Forget drops the form when it hides, so its next showing is a new dialog
                        // with a new answer.
                        oForm.VisibleChanged += Forget;
                    }
                    // With a 50 ms interval the answer goes out on the third tick, about 150 ms
                    // after the dialog is first seen; later ticks pass 3 and do nothing more.
                    if (++this.poTicks[oForm] == SETTLE_TICKS)
                    {
                        // Given from the dialog's message loop, not from this tick, so that the
                        // timer goes on while the answer brings up a further dialog.
                        Action<Form> fnAnswer = this.poPending[oForm];
                        Form oDialog = oForm;
                        oDialog.BeginInvoke((MethodInvoker)delegate { fnAnswer(oDialog); });
                    }
                }
            }

            /// <summary>A dialog that goes down is done with.</summary>
            private void Forget(object sender, EventArgs e)
            {
                Form oForm = (Form)sender;
                // VisibleChanged also fires on showing; only a hide clears the entry.
                if (!oForm.Visible)
                {
                    oForm.VisibleChanged -= Forget;
                    this.poPending.Remove(oForm);
                    this.poTicks.Remove(oForm);
                }
            }

            public void Dispose()
            {
                // Stops the timer so no answer reaches a later test's dialogs.
                this.poTimer.Stop();
                this.poTimer.Dispose();
            }
        }

        #endregion
    }
}
