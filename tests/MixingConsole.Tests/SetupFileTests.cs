using System;
using System.IO;
using System.Linq;
using MixingConsole.Data;
using Xunit;

namespace MixingConsole.Tests
{
    /// <summary>
    /// The setup file: TableData saves the six setup tables and SetupTable, loads them
    /// back, refuses a damaged file, and keeps the ComapreSetup snapshot by which the SETUP MENU
    /// tells a changed table at its close (frmSetupMenu.CompSetupData).
    /// </summary>
    public class SetupFileTests : IDisposable
    {
        private readonly TableDataScope poScope = new TableDataScope();
        private readonly string psDir = Path.Combine(Path.GetTempPath(), "SetupFileTests." + Guid.NewGuid().ToString("N"));

        public SetupFileTests()
        {
            Directory.CreateDirectory(this.psDir);
        }

        public void Dispose()
        {
            this.poScope.Dispose();
            Directory.Delete(this.psDir, true);
        }

        /// <summary>
        /// Byte images of the seven tables of the setup file.
        /// </summary>
        private static byte[][] SetupImages()
        {
            return new byte[][]
            {
                TableData.Setup.ConfSysTbl.ToByte(), TableData.Setup.ConfConsTbl.ToByte(),
                TableData.Setup.DefParamSysTbl.ToByte(), TableData.Setup.DefParamConsTbl.ToByte(),
                TableData.Setup.SrcSysTbl.ToByte(), TableData.Setup.SrcConsTbl.ToByte(),
                TableData.Setup.SetupTable.ToByte(),
            };
        }

        /// <summary>
        /// The names of the tables whose comparison images differ from the snapshot, as
        /// frmSetupMenu.CompSetupData lists them.
        /// </summary>
        private static string ChangedTables()
        {
            string sTables = string.Empty;
            if (!TableData.Setup.ConfSysTbl.ToByteForComp().SequenceEqual(TableData.ComapreSetup.ConfSysTbl.ToByteForComp())) sTables += "CnfSys ";
            if (!TableData.Setup.ConfConsTbl.ToByteForComp().SequenceEqual(TableData.ComapreSetup.ConfConsTbl.ToByteForComp())) sTables += "CnfCsl ";
            if (!TableData.Setup.SrcSysTbl.ToByteForComp().SequenceEqual(TableData.ComapreSetup.SrcSysTbl.ToByteForComp())) sTables += "SrcSys ";
            if (!TableData.Setup.SrcConsTbl.ToByteForComp().SequenceEqual(TableData.ComapreSetup.SrcConsTbl.ToByteForComp())) sTables += "SrcCsl ";
            if (!TableData.Setup.DefParamSysTbl.ToByteForComp().SequenceEqual(TableData.ComapreSetup.DefParamSysTbl.ToByteForComp())) sTables += "DefSys ";
            if (!TableData.Setup.DefParamConsTbl.ToByteForComp().SequenceEqual(TableData.ComapreSetup.DefParamConsTbl.ToByteForComp())) sTables += "DefCsl ";
            return sTables;
        }

        [Fact]
        public void ASavedSetupFileLoadsBackEqual()
        {
            TableData.Setup.ConfSysTbl.oUnitInstall.byFs = 1;
            TableData.Setup.ConfConsTbl.oSetupDataInfo.SetTimeStamp("2024/05/01 / 10:30");
            TableData.Setup.DefParamConsTbl.byOnButton = 1;
            TableData.Setup.SetupTable.TblVersion = 42;
            byte[][] aabySaved = SetupImages();
            string sFile = Path.Combine(this.psDir, "sub", "Setup.bin");
            Assert.True(TableData.SaveSetup(sFile));

            TableData.Setup.ConfSysTbl = ConfSysSetupTbl.GetDefault();
            TableData.Setup.ConfConsTbl = ConfConsSetupTbl.GetDefault();
            TableData.Setup.DefParamConsTbl = DefParamConsSetupTbl.GetDefault();
            TableData.Setup.SetupTable = NT110SetupTbl.GetDefault();
            Assert.True(TableData.LoadSetup(sFile, false, true));

            Assert.Equal(aabySaved, SetupImages());
            Assert.Equal("2024/05/01 / 10:30", TableData.Setup.ConfConsTbl.oSetupDataInfo.GetTimeStamp());
            Assert.Equal(string.Empty, ChangedTables());
        }

        [Fact]
        public void ADamagedSetupFileIsRefusedAndTheTablesStay()
        {
            string sFile = Path.Combine(this.psDir, "Setup.bin");
            Assert.True(TableData.SaveSetup(sFile));
            byte[] abyFile = File.ReadAllBytes(sFile);
            abyFile[abyFile.Length / 2] ^= 0x01;
            File.WriteAllBytes(sFile, abyFile);
            TableData.Setup.SrcSysTbl.TblVersion = 7;
            SrcSysSetupTbl oSrcSys = TableData.Setup.SrcSysTbl;
            byte[][] aabyBefore = SetupImages();

            Assert.False(TableData.LoadSetup(sFile, false, true));

            Assert.Same(oSrcSys, TableData.Setup.SrcSysTbl);
            Assert.Equal(aabyBefore, SetupImages());
            Assert.False(TableData.LoadSetup(Path.Combine(this.psDir, "missing.bin"), false, true));
        }

        [Fact]
        public void ComapreSetupTellsTheTableThatAFileLoadedAsAnEditChanges()
        {
            string sReference = Path.Combine(this.psDir, "Reference.bin");
            string sEdited = Path.Combine(this.psDir, "Edited.bin");
            Assert.True(TableData.SaveSetup(sReference));
            // Only a source of the system table differs in content; ConfSys differs only in its
            // version, which the comparison leaves out.
            TableData.Setup.SrcSysTbl.oDefaultOutputMtx[0, 1].byIoShare = 3;
            TableData.Setup.ConfSysTbl.TblVersion = 9;
            Assert.True(TableData.SaveSetup(sEdited));

            Assert.True(TableData.LoadSetup(sReference, false, true));
            Assert.Equal(string.Empty, ChangedTables());

            // File - Load: the snapshot stays, the loaded tables count as an edit.
            Assert.True(TableData.LoadSetup(sEdited, true, false));
            Assert.Equal("SrcSys ", ChangedTables());
        }
    }
}
