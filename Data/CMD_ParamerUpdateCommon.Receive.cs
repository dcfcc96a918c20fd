using System.Collections.Generic;
using MixingConsole.Common;
using MixingConsole.Communicate;

namespace MixingConsole.Data
{
    /// <summary>
    /// 共通パラメータ更新通知の受信 (COMMON_PARAMETER_UPDATE)
    /// The console reports a parameter that changed: the receive thread builds the command
    /// (ComDataManager.FactoryData) and runs OnReceived, which hands the parameter to the mix
    /// screen while one runs (AppStatus.ActiveMix, as the meter notice does) through
    /// ComFacade.CommandToHost; the screen takes it in OnProcessCommand as a ComParamUpdateArgs
    /// and runs the handler its receive list names for the parameter's column kind. The handlers
    /// that redraw from the program tables find there the value the notice brings (StoreInTables).
    /// </summary>
    public partial class CMD_ParamerUpdateCommon : IConverableToObject
    {
        #region IConverableToObject メンバ
        /// <summary>
        /// Reads the record from iOffset and advances iOffset past it.
        /// </summary>
        public void GetRecvData(byte[] recv, ref int iOffset)
        {
            GetRecvData(recv, iOffset);
            iOffset += this.oParam.iLength;
        }

        /// <summary>
        /// Hands the parameter to the screens while a mix screen runs; false when none runs.
        /// </summary>
        public bool OnReceived(CmdReceiver oCmdReceiver)
        {
            this.StoreInTables();
            if (!AppStatus.ActiveMix)
            {
                return false;
            }
            ComFacade.GetInstance().CommandToHost(new ComParamUpdateArgs() { ComStatus = enComArgsStatus.CommandReceived, Param = this.oParam });
            return true;
        }
        #endregion

        /// <summary>
        /// The OSC / TB button rows of a row notice, as the mix screen's handlers light them: column
        /// kind, { selection (0 byOscPresetSet1, 1 byOscSel, 2 byTbPresetSet1, 3 byTbPresetSet2),
        /// first row, rows (2: the high byte goes to the next row, SUM / MONI) }.
        /// </summary>
        private static readonly Dictionary<uint, int[]> AUDITION_ROWS = new Dictionary<uint, int[]>
        {
            { 0x0A000002u, new[] { 0, 0, 1 } }, { 0x0A000003u, new[] { 0, 1, 1 } }, { 0x0A000004u, new[] { 0, 4, 2 } },
            { 0x0A00000Au, new[] { 1, 0, 1 } }, { 0x0A00000Bu, new[] { 1, 1, 1 } }, { 0x0A00000Cu, new[] { 1, 4, 2 } },
            { 0x0A00000Eu, new[] { 2, 0, 1 } }, { 0x0A00000Fu, new[] { 2, 1, 1 } }, { 0x0A000010u, new[] { 2, 4, 2 } },
            { 0x0A000011u, new[] { 2, 6, 1 } }, { 0x0A000017u, new[] { 2, 7, 1 } },
            { 0x0A000013u, new[] { 3, 0, 1 } }, { 0x0A000014u, new[] { 3, 1, 1 } }, { 0x0A000015u, new[] { 3, 4, 2 } },
            { 0x0A000016u, new[] { 3, 6, 1 } }, { 0x0A000018u, new[] { 3, 7, 1 } },
        };

        /// <summary>
        /// Writes a row notice into its rows: DataSize is the mask of the bits it carries, UpdateData
        /// their values (a byte a row); the other bits keep theirs.
        /// </summary>
        private void StoreAuditionRows(NT110AuditionMngTbl aoTbl)
        {
            int[] aiRows;
            if (!AUDITION_ROWS.TryGetValue(this.oParam.ColumnKind, out aiRows))
            {
                return;
            }
            byte[] abyRows = new byte[][] { aoTbl.byOscPresetSet1, aoTbl.byOscSel, aoTbl.byTbPresetSet1, aoTbl.byTbPresetSet2 }[aiRows[0]];
            for (int i = 0; i < aiRows[2]; i++)
            {
                byte byMask = (byte)(this.oParam.DataSize >> (8 * i));
                byte byBits = (byte)(this.oParam.UpdateData >> (8 * i));
                abyRows[aiRows[1] + i] = (byte)((abyRows[aiRows[1] + i] & ~byMask) | (byBits & byMask));
            }
        }

        /// <summary>
        /// Writes the value of the parameters whose mix screen handlers read it from the tables
        /// (peak release / hold, OSC frequencies 1-6, fader cut group, VCA moving fader, the OSC / TB
        /// button rows) into the
        /// edited program and into the console's copy, as the mix screen does when it sends them.
        /// </summary>
        private void StoreInTables()
        {
            byte byValue = (byte)this.oParam.UpdateData;
            ushort usDataId = 0;
            bool bCutGroup = this.oParam.ColumnKind == 0x08000003u && this.oParam.GetKeyValue(enKeyKind.dataID, ref usDataId);
            foreach (Scene oScene in new Scene[] { TableData.MainProgramData.Scene, TableData.RouterProgramData.Scene })
            {
                switch (this.oParam.ColumnKind)
                {
                    case 0x0F030004u:
                        oScene.E_ConsoleCommonTablel.oConsoleSetting.byPeakReleaseTime = byValue;
                        break;
                    case 0x0F030005u:
                        oScene.E_ConsoleCommonTablel.oConsoleSetting.byPeakHoldTime = byValue;
                        break;
                    case 0x0B010001u:
                    case 0x0B010002u:
                    case 0x0B010003u:
                    case 0x0B010004u:
                    case 0x0B010005u:
                    case 0x0B010006u:
                        byte[] abyOsc = oScene.D1_DspComMngTable.byOsc.ToArray();
                        abyOsc[this.oParam.ColumnKind - 0x0B010001u] = byValue;
                        oScene.D1_DspComMngTable.byOsc.SetArray(abyOsc);
                        break;
                    case 0x08000003u:
                        if (bCutGroup)
                        {
                            oScene.C3_FaderGroupMngTable.byCutGroup[usDataId - 1] = byValue;
                        }
                        break;
                    case 0x08000004u:
                        oScene.C3_FaderGroupMngTable.byMovingFader = byValue;
                        break;
                    default:
                        this.StoreAuditionRows(oScene.C5_AuditionMngTable);
                        break;
                }
            }
        }
    }
}

namespace MixingConsole.Communicate
{
    /// <summary>
    /// A notice of the console for the screens (ComToDispArgs, CommandReceived) that carries the
    /// parameter the console changed.
    /// </summary>
    public class ComParamUpdateArgs : ComToDispArgs
    {
        /// <summary>
        /// The parameter as the console reported it (column kind, keys and value).
        /// </summary>
        public CommCommonParam Param { get; set; }
    }
}
