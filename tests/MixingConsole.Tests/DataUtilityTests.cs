/*
 * Checks DataUtility's lookups against the global TableData scene: the fader configuration table
 * that maps surface positions to fader management numbers, the fader tags that map to input path
 * and output DSP entries, and the per-bus-type channel counts and formats. Each test writes
 * straight into the shared scene. xUnit creates a new class instance for every test, so each test
 * gets its own TableDataScope, which Dispose releases after the test.
 */
using System;
using MixingConsole.Data;
using Xunit;

namespace MixingConsole.Tests
{
    /// <summary>
    /// The rules of DataUtility the fader layout rests on: where a fader position's
    /// management entry is, what data a fader of each type has, and how many channels a bus
    /// type has and uses.
    /// </summary>
    public class DataUtilityTests : IDisposable
    {
        /// <summary>
        /// Made anew for each test, since xUnit builds one class instance per test, and disposed in
        /// Dispose after it.
        /// </summary>
        private readonly TableDataScope poScope = new TableDataScope();

        public void Dispose()
        {
            this.poScope.Dispose();
        }

        [Fact]
        public void GetFaderMngIndexReadsTheFaderPlacedAtEachBankLayerAndFader()
        {
            NT110FaderConfigurationTbl oLayout = TableData.MainProgramData.Scene.B_FaderConfigurationTable;
            for (int iBank = 0; iBank < 4; iBank++)
            {
                for (int iLayer = 0; iLayer < 2; iLayer++)
                {
                    for (int iFader = 0; iFader < 16; iFader++)
                    {
                        // Gives every position a distinct number counting down from 128, so a
                        // lookup that reads the wrong bank, layer or fader returns a different
                        // value; e.g. index [1, 1, 2] holds 128 - (32 + 16 + 2) = 78.
                        oLayout[iBank, iLayer, iFader] = (byte)(128 - (iBank * 32 + iLayer * 16 + iFader));
                    }
                }
            }

            for (int iBank = 1; iBank <= 4; iBank++)
            {
                for (int iLayer = (int)FADER_LAYER.A; iLayer <= (int)FADER_LAYER.B; iLayer++)
                {
                    for (int iFader = 1; iFader <= 16; iFader++)
                    {
                        // Bank and fader are 1-based in the call and 0-based in the table, hence
                        // the -1 in the expected value; the layer value is used as given in both.
                        Assert.Equal(128 - ((iBank - 1) * 32 + iLayer * 16 + iFader - 1), DataUtility.GetFaderMngIndex(iBank, iLayer, iFader));
                    }
                }
            }

            // Positions off the surface, an empty position and a number beyond the management
            // table give no fader.
            Assert.Equal(0, DataUtility.GetFaderMngIndex(0, 0, 1));
            Assert.Equal(0, DataUtility.GetFaderMngIndex(5, 0, 1));
            Assert.Equal(0, DataUtility.GetFaderMngIndex(1, 2, 1));
            Assert.Equal(0, DataUtility.GetFaderMngIndex(1, 0, 17));
            // Bank 3, layer 1, fader 4 is cell [2, 1, 3]; a stored 0 is an empty position.
            oLayout[2, 1, 3] = 0;
            Assert.Equal(0, DataUtility.GetFaderMngIndex(3, 1, 4));
            // 200 exceeds every number the fill used (at most 128) and, like the empty position,
            // gives no fader.
            oLayout[2, 1, 3] = 200;
            Assert.Equal(0, DataUtility.GetFaderMngIndex(3, 1, 4));
        }

        [Fact]
        public void GetFaderDataGivesTheEntryOfEachFaderType()
        {
            Scene oScene = TableData.MainProgramData.Scene;

            AssignFaderTag oInput = new AssignFaderTag { byType = (byte)FADER_TYPE.INPUT, shIndex = 5 };
            // Tag indexes are 1-based: shIndex 5 is element 4, and Assert.Same shows that the
            // table's own entry is returned.
            Assert.Same(oScene.InPathMngTbl.oInputPathMng[4], DataUtility.GetFaderData(oInput));
            AssignFaderTag oBus = new AssignFaderTag { byType = (byte)FADER_TYPE.OUTPUT, byOutputType = (byte)BusDspID.AUX, shIndex = 12 };
            // An output tag picks its array by byOutputType: AUX with shIndex 12 gives element 11
            // of the AUX array.
            Assert.Same(oScene.OutDspMngTbl.oOutputDspAux[11], DataUtility.GetFaderData(oBus));
            // A GROUP fader has no data here, and index 0 is below the 1-based range.
            Assert.Null(DataUtility.GetFaderData(new AssignFaderTag { byType = (byte)FADER_TYPE.GROUP, shIndex = 1 }));
            Assert.Null(DataUtility.GetFaderData(new AssignFaderTag { byType = (byte)FADER_TYPE.INPUT, shIndex = 0 }));

            NT110AssignFaderTag oNtInput = new NT110AssignFaderTag { byType = (byte)NT110AssignFaderTag.enumTYPE.NT110_INPUTFADER, byEntryNo = 9 };
            // NT110 tags read byEntryNo from the C1 and C2 tables, also 1-based: entry 9 is
            // element 8.
            Assert.Same(oScene.C1_InputPathMngTable.oInputPathMng[8], DataUtility.GetFaderData(oNtInput));
            NT110AssignFaderTag oNtSum = new NT110AssignFaderTag { byType = (byte)FADER_TYPE.BUS, byOutputType = (byte)BusDspID.SUM, byEntryNo = 2 };
            Assert.Same(oScene.C2_OutputDspMngTable.oOutputDspSum[1], DataUtility.GetFaderData(oNtSum));
            // An AUX bus under an NT110 tag gives no data, while SUM resolves.
            Assert.Null(DataUtility.GetFaderData(new NT110AssignFaderTag { byType = (byte)FADER_TYPE.BUS, byOutputType = (byte)BusDspID.AUX, byEntryNo = 1 }));
            // A default tag (type 0, entry 0) gives null.
            Assert.Null(DataUtility.GetFaderData(new NT110AssignFaderTag()));
        }

        [Fact]
        public void ABusTypeHasTheChannelsOfItsTableAndUsesThoseWithADsp()
        {
            Assert.Equal(8, DataUtility.GetBusChMax(BusDspID.MIX1));
            Assert.Equal(8, DataUtility.GetBusChMax(BusDspID.MTRX));
            Assert.Equal(32, DataUtility.GetBusChMax(BusDspID.AUDIO_GROUP));
            Assert.Equal(48, DataUtility.GetBusChMax(BusDspID.AUX));
            Assert.Equal(128, DataUtility.GetBusChMax(BusDspID.N1));
            Assert.Equal(128, DataUtility.GetBusChMax(BusDspID.MT));
            // METER51 has no channels.
            Assert.Equal(0, DataUtility.GetBusChMax(BusDspID.METER51));

            Scene oScene = TableData.MainProgramData.Scene;
            // The fresh scene has no N-1 channel with a DSP, so the count is 0.
            Assert.Equal(0, DataUtility.GetN1Count());
            // byType 2 with byDetails 7 is DSP table 2, channel 7, both 1-based, which is
            // DspMngTbls[1].poDspCtlData[6] below.
            oScene.OutDspMngTbl.oOutputDspN1[4].oDspProcNo.byType = 2;
            oScene.OutDspMngTbl.oOutputDspN1[4].oDspProcNo.byDetails = 7;
            oScene.OutDspMngTbl.oOutputDspN1[1].oDspProcNo.byType = 2;
            oScene.OutDspMngTbl.oOutputDspN1[1].oDspProcNo.byDetails = 8;
            // With elements 4 and 1 given a DSP, the count is 5, one past element 4, rather than
            // the 2 channels that were given one.
            Assert.Equal(5, DataUtility.GetN1Count());
            Assert.Equal(0, DataUtility.GetMtCount());

            // The bus format is that of its DSP channel; a downmix bus counts as stereo.
            oScene.DspMngTbls[1].poDspCtlData[6].byAudioControl[16] = (byte)FormatID.DWNMIX;
            // GetBusFormat reports the stored DWNMIX as STEREO, while GetBusFormatLaw returns the
            // stored value itself.
            Assert.Equal((byte)FormatID.STEREO, DataUtility.GetBusFormat(BusDspID.N1, 5));
            Assert.Equal((byte)FormatID.DWNMIX, DataUtility.GetBusFormatLaw(BusDspID.N1, 5));
            // Channel 3 (element 2) has no DSP, so its format is 0.
            Assert.Equal(0, DataUtility.GetBusFormat(BusDspID.N1, 3));
        }
    }
}
