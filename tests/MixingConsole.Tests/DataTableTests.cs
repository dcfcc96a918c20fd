/*
 * Checks the data layer's table classes and DiffDetector. Reflection finds every concrete
 * BaseTableData type and checks that it writes exactly DEF_TBL_SIZE bytes and writes back
 * unchanged any image it reads. The DiffDetector tests make one edit to the host's tables, call
 * CheckDifferent or CheckDifferentForDaw, and check the result's table code, index, column, keys
 * and offset, using ChangedAt to find the byte that really changed; some also walk
 * DiffDetector.ToByte's stream field by field with DiffStreamReader. Each test gets its own
 * TableDataScope through its instance field, since xUnit makes a new instance per test, and
 * Dispose puts the previous tables back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MixingConsole.Common;
using MixingConsole.Data;
using Xunit;

namespace MixingConsole.Tests
{
    /// <summary>
    /// The console's tables: their byte images, and DiffDetector, which compares the
    /// edited program data with the router's copy and writes the changes as the byte stream the
    /// layout upload sends.
    /// </summary>
    public class DataTableTests : IDisposable
    {
        /// <summary>
        /// Created with the test instance, so every test starts on fresh default tables.
        /// </summary>
        private readonly TableDataScope poScope = new TableDataScope();

        public void Dispose()
        {
            this.poScope.Dispose();
        }

        /// <summary>
        /// Every table of the data layer (each non-abstract BaseTableData type) with its size.
        /// </summary>
        private static IEnumerable<KeyValuePair<Type, int>> Tables()
        {
            // Scans the assembly that declares BaseTableData, so any table class added there is
            // checked too.
            foreach (Type oType in typeof(BaseTableData).Assembly.GetTypes())
            {
                // Abstract and open generic types cannot be instantiated, so only concrete tables
                // are kept.
                if (!typeof(BaseTableData).IsAssignableFrom(oType) || oType.IsAbstract || oType.ContainsGenericParameters)
                {
                    continue;
                }
                // Finds the constant whether it is public or not, and also public or protected
                // static ones declared on a base type.
                FieldInfo oSize = oType.GetField("DEF_TBL_SIZE", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy);
                Assert.True(oSize != null, oType.Name + " has no DEF_TBL_SIZE");
                // Convert.ToInt32 accepts the size whatever integer type the field is declared
                // with.
                yield return new KeyValuePair<Type, int>(oType, Convert.ToInt32(oSize.GetValue(null)));
            }
        }

        private static BaseTableData NewTable(Type aoType)
        {
            MethodInfo oDefault = aoType.GetMethod("GetDefault", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
            // A public static parameterless GetDefault is used when there is one; otherwise the
            // parameterless constructor.
            return (BaseTableData)(oDefault != null ? oDefault.Invoke(null, null) : Activator.CreateInstance(aoType));
        }

        [Fact]
        public void EachTableWritesItsDefTblSize()
        {
            List<KeyValuePair<Type, int>> aoTables = Tables().ToList();
            // A floor of 40 makes the test fail if the scan finds few or no tables, instead of
            // passing on an empty loop.
            Assert.True(aoTables.Count >= 40, "only " + aoTables.Count + " tables found");
            foreach (KeyValuePair<Type, int> oTable in aoTables)
            {
                Assert.True(oTable.Value == NewTable(oTable.Key).ToByte().Length, oTable.Key.Name + ": DEF_TBL_SIZE " + oTable.Value);
            }
        }

        [Fact]
        public void ATableWrittenWithToByteReadsBackEqual()
        {
            foreach (KeyValuePair<Type, int> oTable in Tables())
            {
                // Bytes that differ from field to field, so that a field read into the wrong
                // place or not read at all shows.
                byte[] abyImage = new byte[oTable.Value];
                for (int i = 0; i < abyImage.Length; i++)
                {
                    // 7 is odd, so the pattern repeats only every 256 bytes: bytes 0, 1 and 2 hold
                    // 3, 10 and 17, and byte 37 holds 262 mod 256 = 6.
                    abyImage[i] = (byte)(i * 7 + 3);
                }
                // A bare instance is enough, since GetRecvData overwrites every field.
                BaseTableData oRead = (BaseTableData)Activator.CreateInstance(oTable.Key);
                object[] aoArgs = { abyImage, 0 };
                // The offset is passed by reference; reflection writes its new value back into
                // aoArgs[1].
                oTable.Key.GetMethod("GetRecvData", new[] { typeof(byte[]), typeof(int).MakeByRefType() }).Invoke(oRead, aoArgs);

                // The reader must consume exactly the table's size, neither stopping short nor
                // running on.
                Assert.True(abyImage.Length == (int)aoArgs[1], oTable.Key.Name + " read " + aoArgs[1] + " of " + abyImage.Length + " bytes");
                Assert.True(abyImage.SequenceEqual(oRead.ToByte()), oTable.Key.Name + " does not write back what it read");
            }
        }

        [Fact]
        public void DiffDetectorReportsAChangedFaderNameAndWritesItsStream()
        {
            ConsoleCommonTbl oConsCom = TableData.MainProgramData.Scene.ConsComTbl;
            // Index 6 is fader 7, the key value the stream carries below.
            oConsCom.oFaderName[6].SetFaderName("VOCAL");

            DiffDetector.CheckDifferent();

            DiffResult oResult = Assert.Single(DiffDetector.ResultList);
            Assert.Equal(enTableCode.ConsoleCommon, oResult.TableCode);
            DiffResultSub oSub = Assert.Single(oResult.DiffSubList);
            Assert.Equal(55575553u, oSub.ColumnCode);
            DiffDataByte oData = Assert.IsType<DiffDataByte>(oSub.UpdateData);
            // The offset addresses the name in the table's own byte image.
            Assert.Equal(oConsCom.ToByte().Skip((int)oData.Offset).Take(18).ToArray(), oData.Data);

            // Layout read below: result count, then the table version, kind, code and one more
            // header field, the sub-entry count, then per sub-entry its code, key count, key code
            // and value pairs, column, format, a reserved short, and for a byte block its offset,
            // length and bytes.
            byte[] abyStream = DiffDetector.ToByte();
            DiffStreamReader oStream = new DiffStreamReader(abyStream);
            Assert.Equal(1, oStream.Int());                                       // results
            Assert.Equal(oConsCom.shTblVersion, oStream.UShort());                // header
            Assert.Equal((ushort)enTableKind.TempScene, oStream.UShort());
            Assert.Equal((ushort)enTableCode.ConsoleCommon, oStream.UShort());
            Assert.Equal(0x100, oStream.UShort());
            Assert.Equal(1, oStream.Int());
            Assert.Equal(4u, oStream.UInt());                                     // sub-entry: sub code
            Assert.Equal(1, oStream.Int());                                       // one key: fader 7
            Assert.Equal(27, oStream.UShort());
            Assert.Equal(7, oStream.UShort());
            Assert.Equal(55575553u, oStream.UInt());                              // column
            Assert.Equal(DiffUpdateData.FORMAT_BYTE, oStream.UShort());           // byte block
            Assert.Equal(0, oStream.UShort());
            Assert.Equal(oData.Offset, oStream.UInt());
            Assert.Equal(18u, oStream.UInt());
            Assert.Equal("VOCAL", new string(oStream.Bytes(18).TakeWhile(b => b != 0).Select(b => (char)b).ToArray()));
            // Nothing may follow the last block.
            Assert.Equal(abyStream.Length, oStream.Position);
        }

        [Fact]
        public void DiffDetectorReportsTheChangedBitsOfAnAudioControlByte()
        {
            DspCtlDataTag oChannel = TableData.MainProgramData.Scene.DspMngTbls[2].poDspCtlData[5];
            // XOR with 0x24 flips two bits of one byte, the two set bits of the mask read back
            // below.
            oChannel.byAudioControl[20] = (byte)(oChannel.byAudioControl[20] ^ 0x24);

            DiffDetector.CheckDifferent();

            DiffResult oResult = Assert.Single(DiffDetector.ResultList);
            Assert.Equal(enTableCode.DspMng, oResult.TableCode);
            // Table index 2 of DspMngTbls is reported as 3, one-based.
            Assert.Equal(3, oResult.Index);                                       // DSP table 3
            DiffResultSub oSub = Assert.Single(oResult.DiffSubList);
            Assert.Equal(new ushort[] { 13, 14 }, oSub.DiffKeyList.Select(k => k.KeyCode));
            Assert.Equal(new ushort[] { 6, 3 }, oSub.DiffKeyList.Select(k => k.KeyValue));   // channel 6

            byte[] abyStream = DiffDetector.ToByte();
            DiffStreamReader oStream = new DiffStreamReader(abyStream);
            Assert.Equal(1, oStream.Int());
            // Skips the version, kind and code to reach the field that holds the table index.
            oStream.Bytes(6);
            Assert.Equal(3, oStream.UShort());
            Assert.Equal(1, oStream.Int());
            Assert.Equal(2u, oStream.UInt());
            Assert.Equal(2, oStream.Int());
            // Skips the two keys' code and value pairs, already checked through DiffKeyList.
            oStream.Bytes(8);
            Assert.Equal(54657537u, oStream.UInt());
            Assert.Equal(DiffUpdateData.FORMAT_BIT, oStream.UShort());            // bit items
            Assert.Equal(0, oStream.UShort());
            Assert.Equal(1u, oStream.UInt());
            Assert.Equal(0x102, oStream.UShort());                                // bitmap type of bytes 20..43
            Assert.Equal(oChannel.byAudioControl[1], oStream.Bytes(1)[0]);        // its detect info byte
            Assert.Equal(20, oStream.Bytes(1)[0]);                                // offset
            Assert.Equal(new byte[] { 0x24, 0, 0, 0 }, oStream.Bytes(4));         // the changed bits
            Assert.Equal(1u, oStream.UInt());
            Assert.Equal(oChannel.byAudioControl[20], oStream.Bytes(1)[0]);       // the new byte
            Assert.Equal(abyStream.Length, oStream.Position);
        }

        [Fact]
        public void DiffDetectorGivesALaterChangeOfTheSameDawFaderItsOwnOffset()
        {
            // The mute and rec-ready infos in front of the solo byte are unchanged, yet stepped
            // over.
            TableData.MainStatus.DawAudioChCtrlTbl.oDawAudioChCtrl.oDawChFaderInfo[3].bySolo = 0x5A;

            // The DAW status tables go through their own check, not CheckDifferent.
            DiffDetector.CheckDifferentForDaw();

            DiffDataByte oData = Assert.IsType<DiffDataByte>(Assert.Single(Assert.Single(DiffDetector.ResultList).DiffSubList).UpdateData);
            // The offset must land on the solo byte itself, after the unchanged fields in front of
            // it.
            Assert.Equal(ChangedAt(TableData.MainStatus.DawAudioChCtrlTbl, TableData.RouterStatus.DawAudioChCtrlTbl), (int)oData.Offset);
            Assert.Equal(new byte[] { 0x5A }, oData.Data);
        }

        [Fact]
        public void DiffDetectorFindsAChangedPresetProgramWhereItIsStored()
        {
            // Programs 3 and 9 are in the list, shown first and second.
            TableData.MainPresetProgram.PresetListTbl.byEntryInfo[0] = 3;
            TableData.MainPresetProgram.PresetListTbl.byEntryInfo[1] = 9;
            // Copying makes the list edits part of the router's copy, so only the protect flag
            // shows as a change.
            TableData.CopyToRouterPrgData();
            // Index 8 is program 9, second in the list, hence the key value 2.
            TableData.MainPresetProgram.PresetListTbl.oPrgProperty[8].byPrgProtect = 1;

            DiffDetector.CheckDifferent();

            DiffResultSub oSub = Assert.Single(Assert.Single(DiffDetector.ResultList).DiffSubList);
            Assert.Equal(34603780u, oSub.ColumnCode);
            Assert.Equal(2, oSub.DiffKeyList.Single().KeyValue);
            DiffDataByte oData = Assert.IsType<DiffDataByte>(oSub.UpdateData);
            Assert.Equal(ChangedAt(TableData.MainPresetProgram.PresetListTbl, TableData.RouterPresetProgram.PresetListTbl), (int)oData.Offset);

            // The password carries the program's key as well.
            TableData.CopyToRouterPrgData();
            TableData.MainPresetProgram.PresetListTbl.oPrgProperty[8].SetProtectPassword("1234");
            DiffDetector.CheckDifferent();
            Assert.Equal(2, Assert.Single(Assert.Single(DiffDetector.ResultList).DiffSubList).DiffKeyList.Single().KeyValue);
        }

        [Fact]
        public void DiffDetectorSendsEachChangedFieldUnderItsOwnColumnAndOffset()
        {
            Scene oMain = TableData.MainProgramData.Scene;
            Scene oRouter = TableData.RouterProgramData.Scene;
            oMain.CurConsTbl.oCurSpan[0].oMeterSel.byType = 4;
            // Each call checks one change and then copies it to the router, so the next
            // CheckDifferent sees only the next edit.
            ChangeIsSentAt(oMain.CurConsTbl, oRouter.CurConsTbl, 51380737u);
            oMain.ConsComTbl.oConsoleSetting.byBlackWhiteOled1 = 1;
            ChangeIsSentAt(oMain.ConsComTbl, oRouter.ConsComTbl, 55575825u);
            oMain.ConsComTbl.oConsoleSetting.byCannelOledDisp = 1;
            ChangeIsSentAt(oMain.ConsComTbl, oRouter.ConsComTbl, 55575832u);
            // The first aux bus: master 1's column moved by the aux block's 2048.
            oMain.OutDspMngTbl.oOutputDspAux[0].oOrgPath.byMtOut = 1;
            ChangeIsSentAt(oMain.OutDspMngTbl, oRouter.OutDspMngTbl, 53609219u + 2048);
            // The protect flags follow all 512 control entries.
            oMain.IoMngTbls[3].byHaProtect[5] = 1;
            ChangeIsSentAt(oMain.IoMngTbls[3], oRouter.IoMngTbls[3], 54723329u);
        }

        private static void ChangeIsSentAt(BaseTableData aoMain, BaseTableData aoRouter, uint auiColumn)
        {
            // The diff must come before the copy; after it the tables no longer differ.
            DiffDetector.CheckDifferent();
            DiffResultSub oSub = Assert.Single(Assert.Single(DiffDetector.ResultList).DiffSubList);
            Assert.Equal(auiColumn, oSub.ColumnCode);
            Assert.Equal(ChangedAt(aoMain, aoRouter), (int)Assert.IsType<DiffDataByte>(oSub.UpdateData).Offset);
            TableData.CopyToRouterPrgData();
        }

        /// <summary>
        /// The one byte in which the images of two tables differ.
        /// </summary>
        private static int ChangedAt(BaseTableData aoMain, BaseTableData aoRouter)
        {
            byte[] abyMain = aoMain.ToByte();
            byte[] abyRouter = aoRouter.ToByte();
            // Single also fails if no byte or more than one byte differs, so the helper requires
            // exactly one changed byte.
            return Enumerable.Range(0, abyMain.Length).Single(i => abyMain[i] != abyRouter[i]);
        }

        [Fact]
        public void DiffDetectorComparesTheStoreModeWithTheRoutersCopy()
        {
            TableData.MainProgramData.Property.ProgramPropertyTbl.byStoreMode = 1;

            DiffDetector.CheckDifferent();

            DiffResult oResult = Assert.Single(DiffDetector.ResultList);
            Assert.Equal(enTableCode.ProgramProperty, oResult.TableCode);
            // The store mode is reported under the program property table, not the scene.
            Assert.Equal(17827075u, Assert.Single(oResult.DiffSubList).ColumnCode);
        }

        [Fact]
        public void CopyToRouterPrgDataLeavesNoDifference()
        {
            Scene oMain = TableData.MainProgramData.Scene;
            oMain.ConsComTbl.oFaderName[0].SetFaderName("MC");
            oMain.DspMngTbls[0].poDspCtlData[0].byAudioControl[30] = 0x10;
            oMain.C0_FaderMngTable.oFaderMng[2].oAssignFader.byType = (byte)FADER_TYPE.INPUT;
            TableData.MainProgramData.Property.ProgramPropertyTbl.byConsoleMode = 1;
            TableData.MainPresetProgram.PresetListTbl.byEntryInfo[4] = 5;
            DiffDetector.CheckDifferent();
            // The count taken before the copy shows the detector saw the edits, so the empty
            // result after the copy is not from a detector that finds nothing.
            Assert.Equal(4, DiffDetector.ResultList.Count);

            TableData.CopyToRouterPrgData();
            DiffDetector.CheckDifferent();
            Assert.Empty(DiffDetector.ResultList);
            // The copy leaves the whole image equal, not only the compared columns.
            Assert.Equal(oMain.C0_FaderMngTable.ToByte(), TableData.RouterProgramData.Scene.C0_FaderMngTable.ToByte());

            // The router's copy is its own: a later edit is a difference again.
            oMain.ConsComTbl.oFaderName[0].SetFaderName("MC2");
            DiffDetector.CheckDifferent();
            Assert.Single(DiffDetector.ResultList);
        }

        /// <summary>
        /// Reads the little-endian values of DiffDetector's stream one after the other.
        /// </summary>
        private sealed class DiffStreamReader
        {
            private readonly byte[] pabyData;

            public DiffStreamReader(byte[] abyData)
            {
                this.pabyData = abyData;
            }

            /// <summary>
            /// Counts the bytes consumed; the tests compare it with the stream's length to show
            /// nothing was left unread.
            /// </summary>
            public int Position { get; private set; }

            public byte[] Bytes(int iCount)
            {
                byte[] abyPart = new byte[iCount];
                // Reading past the end makes Array.Copy throw, so an overlong layout fails the
                // test.
                Array.Copy(this.pabyData, this.Position, abyPart, 0, iCount);
                this.Position += iCount;
                return abyPart;
            }

            public ushort UShort()
            {
                return BitConverter.ToUInt16(this.Bytes(2), 0);
            }

            public uint UInt()
            {
                return BitConverter.ToUInt32(this.Bytes(4), 0);
            }

            public int Int()
            {
                return BitConverter.ToInt32(this.Bytes(4), 0);
            }
        }
    }

    /// <summary>
    /// Gives a test fresh tables in every section of TableData (the router's copies equal to the
    /// host's) and puts the ones it found back when disposed, so that the tests do not see each
    /// other's edits.
    /// </summary>
    internal sealed class TableDataScope : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these capture the tables in place
        /// before any of them is replaced.
        /// </summary>
        private readonly Scene poMainScene = TableData.MainProgramData.Scene;
        private readonly PropertyTbls poMainProperty = TableData.MainProgramData.Property;
        private readonly Scene poRouterScene = TableData.RouterProgramData.Scene;
        private readonly PropertyTbls poRouterProperty = TableData.RouterProgramData.Property;
        private readonly ConsoleStatTbl poMainStat = TableData.MainStatus.ConsStatTbl;
        private readonly DawAudioChCtrlTblTag poMainDawCh = TableData.MainStatus.DawAudioChCtrlTbl;
        private readonly DawGlobalCtrlTblTag poMainDawGlobal = TableData.MainStatus.DawGlobalCtrlTbl;
        private readonly ConsoleStatTbl poRouterStat = TableData.RouterStatus.ConsStatTbl;
        private readonly DawAudioChCtrlTblTag poRouterDawCh = TableData.RouterStatus.DawAudioChCtrlTbl;
        private readonly DawGlobalCtrlTblTag poRouterDawGlobal = TableData.RouterStatus.DawGlobalCtrlTbl;
        private readonly PresetListTbl poMainPresets = TableData.MainPresetProgram.PresetListTbl;
        private readonly PresetListTbl poRouterPresets = TableData.RouterPresetProgram.PresetListTbl;
        private readonly ConfSysSetupTbl poConfSys = TableData.Setup.ConfSysTbl;
        private readonly ConfConsSetupTbl poConfCons = TableData.Setup.ConfConsTbl;
        private readonly DefParamSysSetupTbl poDefParamSys = TableData.Setup.DefParamSysTbl;
        private readonly DefParamConsSetupTbl poDefParamCons = TableData.Setup.DefParamConsTbl;
        private readonly SrcSysSetupTbl poSrcSys = TableData.Setup.SrcSysTbl;
        private readonly SrcConsSetupTbl poSrcCons = TableData.Setup.SrcConsTbl;
        private readonly NT110SetupTbl poSetupTable = TableData.Setup.SetupTable;

        public TableDataScope()
        {
            TableData.Setup.ConfSysTbl = ConfSysSetupTbl.GetDefault();
            TableData.Setup.ConfConsTbl = ConfConsSetupTbl.GetDefault();
            TableData.Setup.DefParamSysTbl = DefParamSysSetupTbl.GetDefault();
            TableData.Setup.DefParamConsTbl = DefParamConsSetupTbl.GetDefault();
            TableData.Setup.SrcSysTbl = SrcSysSetupTbl.GetDefault();
            TableData.Setup.SrcConsTbl = SrcConsSetupTbl.GetDefault();
            TableData.Setup.SetupTable = NT110SetupTbl.GetDefault();
            // The setup comparison copy is refreshed so it equals the new defaults.
            TableData.CopyToCompareSetup();

            // Main and router get separate default instances: their images start equal, yet an
            // edit to one does not reach the other.
            TableData.MainProgramData.Scene = Scene.GetDefault();
            TableData.MainProgramData.Property = PropertyTbls.GetDefault();
            TableData.RouterProgramData.Scene = Scene.GetDefault();
            TableData.RouterProgramData.Property = PropertyTbls.GetDefault();
            TableData.MainStatus.ConsStatTbl = ConsoleStatTbl.GetDefault();
            TableData.MainStatus.DawAudioChCtrlTbl = DawAudioChCtrlTblTag.GetDefault();
            TableData.MainStatus.DawGlobalCtrlTbl = DawGlobalCtrlTblTag.GetDefault();
            TableData.RouterStatus.ConsStatTbl = ConsoleStatTbl.GetDefault();
            TableData.RouterStatus.DawAudioChCtrlTbl = DawAudioChCtrlTblTag.GetDefault();
            TableData.RouterStatus.DawGlobalCtrlTbl = DawGlobalCtrlTblTag.GetDefault();
            TableData.MainPresetProgram.PresetListTbl = PresetListTbl.GetDefault();
            TableData.RouterPresetProgram.PresetListTbl = PresetListTbl.GetDefault();
        }

        public void Dispose()
        {
            // Puts back the captured objects themselves, so data held before the test returns
            // unchanged.
            TableData.MainProgramData.Scene = this.poMainScene;
            TableData.MainProgramData.Property = this.poMainProperty;
            TableData.RouterProgramData.Scene = this.poRouterScene;
            TableData.RouterProgramData.Property = this.poRouterProperty;
            TableData.MainStatus.ConsStatTbl = this.poMainStat;
            TableData.MainStatus.DawAudioChCtrlTbl = this.poMainDawCh;
            TableData.MainStatus.DawGlobalCtrlTbl = this.poMainDawGlobal;
            TableData.RouterStatus.ConsStatTbl = this.poRouterStat;
            TableData.RouterStatus.DawAudioChCtrlTbl = this.poRouterDawCh;
            TableData.RouterStatus.DawGlobalCtrlTbl = this.poRouterDawGlobal;
            TableData.MainPresetProgram.PresetListTbl = this.poMainPresets;
            TableData.RouterPresetProgram.PresetListTbl = this.poRouterPresets;
            TableData.Setup.ConfSysTbl = this.poConfSys;
            TableData.Setup.ConfConsTbl = this.poConfCons;
            TableData.Setup.DefParamSysTbl = this.poDefParamSys;
            TableData.Setup.DefParamConsTbl = this.poDefParamCons;
            TableData.Setup.SrcSysTbl = this.poSrcSys;
            TableData.Setup.SrcConsTbl = this.poSrcCons;
            TableData.Setup.SetupTable = this.poSetupTable;
            // Refreshes the comparison copy from the restored setup tables.
            TableData.CopyToCompareSetup();
        }
    }
}
