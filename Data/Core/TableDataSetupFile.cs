using System;
using System.Collections.Generic;
using System.IO;
using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Static members of TableData: the setup file, the ComapreSetup snapshot, the copies to the
    /// router sections and the table data exchanged with the console (TableGetRequest /
    /// TableGetResponse).
    /// </summary>
    public static partial class TableData
    {
        #region Setup file
        /// <summary>file name of the program's own setup file (under Config.SETUP_FILE_PATH)</summary>
        public const string SETUP_FILE_NAME = "Setup.bin";
        /// <summary>file name of the backup of the setup file (under Config.SETUP_FILE_PATH)</summary>
        public const string SETUP_BACKUP_FILE_NAME = "SetupBackup.bin";

        /// <summary>
        /// Setup file layout (little-endian):
        ///   8 bytes  magic "NT110SUP"
        ///   uint     file format version (1)
        ///   uint     number of tables (7)
        ///   per table, in the order ConfSys, ConfCons, DefParamSys, DefParamCons, SrcSys, SrcCons,
        ///   SetupTable (NT110):
        ///     uint   table number (1..7)
        ///     ulong  table version
        ///     uint   size of the table bytes
        ///     the table bytes (the table's own ToByte)
        ///   uint     CRC-32 of every byte before it
        /// </summary>
        private static readonly byte[] SETUP_FILE_MAGIC = { (byte)'N', (byte)'T', (byte)'1', (byte)'1', (byte)'0', (byte)'S', (byte)'U', (byte)'P' };
        private const uint SETUP_FILE_FORMAT = 1;
        private const int SETUP_FILE_TABLE_COUNT = 7;
        private const int SETUP_FILE_HEADER_SIZE = 8 + 4 + 4;
        private const int SETUP_FILE_ENTRY_HEADER_SIZE = 4 + 8 + 4;
        private const int SETUP_FILE_CRC_SIZE = 4;

        /// <summary>
        /// true while the setup data of the PC match those of the router (set by the
        /// communication layer after fetching or sending the setup tables). The setup screen saves
        /// the local file and closes only while it is true; without a router it stays true.
        /// </summary>
        public static bool DataMatch = true;

        /// <summary>
        /// Full path of the program's own setup file
        /// </summary>
        public static string SetupFilePath
        {
            get { return Path.Combine(Config.SETUP_FILE_PATH, SETUP_FILE_NAME); }
        }

        /// <summary>
        /// Loads the program's own setup file and takes the ComapreSetup snapshot (start of the
        /// setup application).
        /// </summary>
        /// <returns>false if the file is missing, short or damaged (the tables are unchanged)</returns>
        public static bool LoadSetup()
        {
            return LoadSetup(true);
        }

        /// <summary>
        /// Loads the program's own setup file.
        /// </summary>
        /// <param name="bTakeSnapshot">true: normal load, the ComapreSetup snapshot is taken from
        /// the loaded tables; false: reload that discards the edits, the snapshot is kept</param>
        /// <returns>false if the file is missing, short or damaged (the tables are unchanged)</returns>
        public static bool LoadSetup(bool bTakeSnapshot)
        {
            return LoadSetup(SetupFilePath, false, bTakeSnapshot);
        }

        /// <summary>
        /// Loads a setup file into the Setup tables. All seven tables are read and checked first;
        /// the Setup tables are replaced only when the whole file is valid.
        /// </summary>
        /// <param name="sFilePath">setup file</param>
        /// <param name="bAsEdit">true: a file the user picked (File - Load): the loaded tables
        /// count as an edit, the ComapreSetup snapshot is kept, so the changed tables are
        /// reported and their versions incremented when the setup is closed</param>
        /// <param name="bAsReference">true: restore from maintenance (or the program's own
        /// file): the loaded tables become the reference, the ComapreSetup snapshot is taken from
        /// them</param>
        /// <returns>false if the file is missing, short or damaged (the tables are unchanged)</returns>
        public static bool LoadSetup(string sFilePath, bool bAsEdit, bool bAsReference)
        {
            Logger oLogger = Logger.GetInstance();
            try
            {
                if (string.IsNullOrEmpty(sFilePath) || !File.Exists(sFilePath))
                {
                    oLogger.Warn("TableData.LoadSetup : file not found. " + sFilePath);
                    return false;
                }

                byte[] abyFile = File.ReadAllBytes(sFilePath);
                SetupTables oTables = ReadSetupImage(abyFile);
                if (oTables == null)
                {
                    oLogger.Error("TableData.LoadSetup : the file is short or damaged. " + sFilePath);
                    return false;
                }

                SetSetupTables(oTables);

                if (bAsReference)
                {
                    CopyToCompareSetup();
                }

                oLogger.Info(string.Format("TableData.LoadSetup : {0} (edit={1}, reference={2})", sFilePath, bAsEdit, bAsReference));
                return true;
            }
            catch (Exception exp)
            {
                oLogger.Error("ERROR! TableData.LoadSetup " + sFilePath, exp);
                return false;
            }
        }

        /// <summary>
        /// Saves the Setup tables to the program's own setup file.
        /// </summary>
        /// <returns>false if the file cannot be written</returns>
        public static bool SaveSetup()
        {
            return SaveSetup(SetupFilePath);
        }

        /// <summary>
        /// Saves the Setup tables to a setup file. The file is written to a temporary file first
        /// and then moved over the target, so a failed save leaves the old file intact.
        /// </summary>
        /// <param name="sFilePath">setup file</param>
        /// <returns>false if the file cannot be written</returns>
        public static bool SaveSetup(string sFilePath)
        {
            Logger oLogger = Logger.GetInstance();
            try
            {
                if (string.IsNullOrEmpty(sFilePath))
                {
                    return false;
                }

                byte[] abyFile = MakeSetupImage();

                string sDir = Path.GetDirectoryName(Path.GetFullPath(sFilePath));
                if (!string.IsNullOrEmpty(sDir) && !Directory.Exists(sDir))
                {
                    Directory.CreateDirectory(sDir);
                }

                string sTmpPath = sFilePath + ".tmp";
                File.WriteAllBytes(sTmpPath, abyFile);
                if (File.Exists(sFilePath))
                {
                    File.Delete(sFilePath);
                }
                File.Move(sTmpPath, sFilePath);

                oLogger.Info("TableData.SaveSetup : " + sFilePath);
                return true;
            }
            catch (Exception exp)
            {
                oLogger.Error("ERROR! TableData.SaveSetup " + sFilePath, exp);
                return false;
            }
        }

        /// <summary>
        /// Keeps the current Setup tables (e.g. just restored from maintenance) in the backup
        /// file SetupBackup.bin next to the program's own setup file.
        /// </summary>
        /// <returns>false if the file cannot be written</returns>
        public static bool BackupSetup()
        {
            return SaveSetup(Path.Combine(Config.SETUP_FILE_PATH, SETUP_BACKUP_FILE_NAME));
        }

        /// <summary>
        /// Takes the ComapreSetup snapshot: deep copies of the six Setup tables (through their
        /// own ToByte/GetRecvData). Called when the setup data are loaded or fetched.
        /// </summary>
        public static void CopyToCompareSetup()
        {
            int iOffset;

            ConfSysSetupTbl oConfSys = new ConfSysSetupTbl();
            iOffset = 0; oConfSys.GetRecvData(Setup.ConfSysTbl.ToByte(), ref iOffset);
            ConfConsSetupTbl oConfCons = new ConfConsSetupTbl();
            iOffset = 0; oConfCons.GetRecvData(Setup.ConfConsTbl.ToByte(), ref iOffset);
            DefParamSysSetupTbl oDefParamSys = new DefParamSysSetupTbl();
            iOffset = 0; oDefParamSys.GetRecvData(Setup.DefParamSysTbl.ToByte(), ref iOffset);
            DefParamConsSetupTbl oDefParamCons = new DefParamConsSetupTbl();
            iOffset = 0; oDefParamCons.GetRecvData(Setup.DefParamConsTbl.ToByte(), ref iOffset);
            SrcSysSetupTbl oSrcSys = new SrcSysSetupTbl();
            iOffset = 0; oSrcSys.GetRecvData(Setup.SrcSysTbl.ToByte(), ref iOffset);
            SrcConsSetupTbl oSrcCons = new SrcConsSetupTbl();
            iOffset = 0; oSrcCons.GetRecvData(Setup.SrcConsTbl.ToByte(), ref iOffset);

            ComapreSetup.ConfSysTbl = oConfSys;
            ComapreSetup.ConfConsTbl = oConfCons;
            ComapreSetup.DefParamSysTbl = oDefParamSys;
            ComapreSetup.DefParamConsTbl = oDefParamCons;
            ComapreSetup.SrcSysTbl = oSrcSys;
            ComapreSetup.SrcConsTbl = oSrcCons;
        }

        /// <summary>
        /// The seven tables of a setup file
        /// </summary>
        private class SetupTables
        {
            public ConfSysSetupTbl ConfSysTbl = new ConfSysSetupTbl();
            public ConfConsSetupTbl ConfConsTbl = new ConfConsSetupTbl();
            public DefParamSysSetupTbl DefParamSysTbl = new DefParamSysSetupTbl();
            public DefParamConsSetupTbl DefParamConsTbl = new DefParamConsSetupTbl();
            public SrcSysSetupTbl SrcSysTbl = new SrcSysSetupTbl();
            public SrcConsSetupTbl SrcConsTbl = new SrcConsSetupTbl();
            public NT110SetupTbl SetupTable = new NT110SetupTbl();
        }

        /// <summary>
        /// Puts the tables of a setup file (or of the console's setup image) in TableData.Setup
        /// </summary>
        private static void SetSetupTables(SetupTables oTables)
        {
            Setup.ConfSysTbl = oTables.ConfSysTbl;
            Setup.ConfConsTbl = oTables.ConfConsTbl;
            Setup.DefParamSysTbl = oTables.DefParamSysTbl;
            Setup.DefParamConsTbl = oTables.DefParamConsTbl;
            Setup.SrcSysTbl = oTables.SrcSysTbl;
            Setup.SrcConsTbl = oTables.SrcConsTbl;
            Setup.SetupTable = oTables.SetupTable;
        }

        /// <summary>reads a table from its bytes</summary>
        private delegate void RecvTableDelegate(byte[] abyRecv, ref int iOffset);

        /// <summary>
        /// Bytes of the setup file from the current Setup tables
        /// </summary>
        private static byte[] MakeSetupImage()
        {
            byte[][] aabyTables = new byte[][]
            {
                Setup.ConfSysTbl.ToByte(),
                Setup.ConfConsTbl.ToByte(),
                Setup.DefParamSysTbl.ToByte(),
                Setup.DefParamConsTbl.ToByte(),
                Setup.SrcSysTbl.ToByte(),
                Setup.SrcConsTbl.ToByte(),
                Setup.SetupTable.ToByte(),
            };
            ulong[] aulVersions = new ulong[]
            {
                (ulong)Setup.ConfSysTbl.TblVersion,
                (ulong)Setup.ConfConsTbl.TblVersion,
                (ulong)Setup.DefParamSysTbl.TblVersion,
                (ulong)Setup.DefParamConsTbl.TblVersion,
                (ulong)Setup.SrcSysTbl.TblVersion,
                (ulong)Setup.SrcConsTbl.TblVersion,
                (ulong)Setup.SetupTable.TblVersion,
            };

            int iSize = SETUP_FILE_HEADER_SIZE + SETUP_FILE_CRC_SIZE;
            foreach (byte[] abyTable in aabyTables)
            {
                iSize += SETUP_FILE_ENTRY_HEADER_SIZE + abyTable.Length;
            }

            byte[] abyFile = new byte[iSize];
            int index = 0;
            Utiles.SetDataConv(abyFile, SETUP_FILE_MAGIC, ref index);
            Utiles.SetDataConv(abyFile, SETUP_FILE_FORMAT, ref index);
            Utiles.SetDataConv(abyFile, (uint)SETUP_FILE_TABLE_COUNT, ref index);
            for (int i = 0; i < SETUP_FILE_TABLE_COUNT; i++)
            {
                Utiles.SetDataConv(abyFile, (uint)(i + 1), ref index);
                Utiles.SetDataConv(abyFile, aulVersions[i], ref index);
                Utiles.SetDataConv(abyFile, (uint)aabyTables[i].Length, ref index);
                Utiles.SetDataConv(abyFile, aabyTables[i], ref index);
            }
            Utiles.SetDataConv(abyFile, Crc32(abyFile, 0, index), ref index);
            return abyFile;
        }

        /// <summary>
        /// Tables read from the bytes of a setup file, or null if the bytes are short or damaged
        /// (wrong magic, format, count, table number, size, version or checksum)
        /// </summary>
        private static SetupTables ReadSetupImage(byte[] abyFile)
        {
            if (abyFile.Length < SETUP_FILE_HEADER_SIZE + SETUP_FILE_CRC_SIZE)
            {
                return null;
            }

            // checksum over everything before the last 4 bytes
            int iCrcOffset = abyFile.Length - SETUP_FILE_CRC_SIZE;
            uint uiCrc = 0;
            int index = iCrcOffset;
            Utiles.GetDataConv(abyFile, ref uiCrc, ref index);
            if (uiCrc != Crc32(abyFile, 0, iCrcOffset))
            {
                return null;
            }

            index = 0;
            byte[] abyMagic = new byte[SETUP_FILE_MAGIC.Length];
            Utiles.GetDataConv(abyFile, ref abyMagic, ref index);
            for (int i = 0; i < SETUP_FILE_MAGIC.Length; i++)
            {
                if (abyMagic[i] != SETUP_FILE_MAGIC[i])
                {
                    return null;
                }
            }
            uint uiFormat = 0;
            uint uiCount = 0;
            Utiles.GetDataConv(abyFile, ref uiFormat, ref index);
            Utiles.GetDataConv(abyFile, ref uiCount, ref index);
            if (uiFormat != SETUP_FILE_FORMAT || uiCount != SETUP_FILE_TABLE_COUNT)
            {
                return null;
            }

            SetupTables oTables = new SetupTables();
            RecvTableDelegate[] aoRecv = new RecvTableDelegate[]
            {
                oTables.ConfSysTbl.GetRecvData,
                oTables.ConfConsTbl.GetRecvData,
                oTables.DefParamSysTbl.GetRecvData,
                oTables.DefParamConsTbl.GetRecvData,
                oTables.SrcSysTbl.GetRecvData,
                oTables.SrcConsTbl.GetRecvData,
                oTables.SetupTable.GetRecvData,
            };
            ulong[] aulVersions = new ulong[SETUP_FILE_TABLE_COUNT];

            for (int i = 0; i < SETUP_FILE_TABLE_COUNT; i++)
            {
                if (index + SETUP_FILE_ENTRY_HEADER_SIZE > iCrcOffset)
                {
                    return null;
                }
                uint uiNo = 0;
                uint uiSize = 0;
                Utiles.GetDataConv(abyFile, ref uiNo, ref index);
                Utiles.GetDataConv(abyFile, ref aulVersions[i], ref index);
                Utiles.GetDataConv(abyFile, ref uiSize, ref index);
                if (uiNo != (uint)(i + 1) || uiSize > (uint)(iCrcOffset - index))
                {
                    return null;
                }

                // The table reads only its own bytes; it must use exactly all of them.
                byte[] abyTable = new byte[uiSize];
                Utiles.GetDataConv(abyFile, ref abyTable, ref index);
                int iTableOffset = 0;
                aoRecv[i](abyTable, ref iTableOffset);
                if (iTableOffset != abyTable.Length)
                {
                    return null;
                }
            }
            if (index != iCrcOffset)
            {
                return null;
            }

            // the version of each entry must be the version inside the table
            if (aulVersions[0] != (ulong)oTables.ConfSysTbl.TblVersion
                || aulVersions[1] != (ulong)oTables.ConfConsTbl.TblVersion
                || aulVersions[2] != (ulong)oTables.DefParamSysTbl.TblVersion
                || aulVersions[3] != (ulong)oTables.DefParamConsTbl.TblVersion
                || aulVersions[4] != (ulong)oTables.SrcSysTbl.TblVersion
                || aulVersions[5] != (ulong)oTables.SrcConsTbl.TblVersion
                || aulVersions[6] != (ulong)oTables.SetupTable.TblVersion)
            {
                return null;
            }

            return oTables;
        }

        /// <summary>
        /// CRC-32 (IEEE 802.3, reflected, polynomial 0xEDB88320)
        /// </summary>
        private static uint Crc32(byte[] abyData, int iStart, int iLength)
        {
            uint uiCrc = 0xFFFFFFFFu;
            for (int i = iStart; i < iStart + iLength; i++)
            {
                uiCrc ^= abyData[i];
                for (int iBit = 0; iBit < 8; iBit++)
                {
                    uiCrc = ((uiCrc & 1u) != 0) ? ((uiCrc >> 1) ^ 0xEDB88320u) : (uiCrc >> 1);
                }
            }
            return ~uiCrc;
        }
        #endregion

        #region Copies to the router sections
        /// <summary>
        /// Copies the host program data (scene, property and preset list tables) to
        /// RouterProgramData / RouterPresetProgram, after they were sent to the router.
        /// The copies are deep (through the tables' own ToByte/GetRecvData).
        /// </summary>
        public static void CopyToRouterPrgData()
        {
            try
            {
                RouterProgramData.Scene.CopyFrom(MainProgramData.Scene);
                RouterProgramData.Property.CopyFrom(MainProgramData.Property);

                int iOffset = 0;
                RouterPresetProgram.PresetListTbl.GetRecvData(MainPresetProgram.PresetListTbl.ToByte(), ref iOffset);
            }
            catch (Exception exp)
            {
                Logger.GetInstance().Error("ERROR! TableData.CopyToRouterPrgData", exp);
                throw;
            }
        }

        /// <summary>
        /// Copies the host status tables to RouterStatus (deep copies).
        /// </summary>
        public static void CopyToRouterStatTbls()
        {
            try
            {
                int iOffset = 0;
                RouterStatus.ConsStatTbl.GetRecvData(MainStatus.ConsStatTbl.ToByte(), ref iOffset);
                iOffset = 0;
                RouterStatus.DawAudioChCtrlTbl.GetRecvData(MainStatus.DawAudioChCtrlTbl.ToByte(), ref iOffset);
                iOffset = 0;
                RouterStatus.DawGlobalCtrlTbl.GetRecvData(MainStatus.DawGlobalCtrlTbl.ToByte(), ref iOffset);
            }
            catch (Exception exp)
            {
                Logger.GetInstance().Error("ERROR! TableData.CopyToRouterStatTbls", exp);
                throw;
            }
        }
        #endregion

        #region Table data exchanged with the console
        /// <summary>
        /// Bytes of the table the console asks for (by the unique code of
        /// TableInfos.TableInfoList), taken from the host tables. The setup table carries the
        /// whole setup image (the six setup tables and SetupTable, as in the setup file); the
        /// tables kept three times (OutputMatrixMng, IoMng) are sent one after the other.
        /// </summary>
        /// <returns>the table bytes, or null for an unknown table</returns>
        public static byte[] GetResponseTable(TableGetRequest oRequest)
        {
            enTableID enID;
            if (oRequest == null || !FindTableID(oRequest.TableInfo, "GetResponseTable", out enID))
            {
                return null;
            }

            try
            {
                Scene oScene = MainProgramData.Scene;
                switch (enID)
                {
                    case enTableID.Setup:
                        return MakeSetupImage();
                    case enTableID.PresetList:
                        return MainPresetProgram.PresetListTable.ToByte();
                    case enTableID.ConsoleMng:
                        return oScene.A_ConsoleMngTable.ToByte();
                    case enTableID.FaderConfiguration:
                        return oScene.B_FaderConfigurationTable.ToByte();
                    case enTableID.FaderMng:
                        return oScene.C0_FaderMngTable.ToByte();
                    case enTableID.InputPathMng:
                        return oScene.C1_InputPathMngTable.ToByte();
                    case enTableID.OutputDspMng:
                        return oScene.C2_OutputDspMngTable.ToByte();
                    case enTableID.FaderGroupMng:
                        return oScene.C3_FaderGroupMngTable.ToByte();
                    case enTableID.OutputMatrixMng:
                        return JoinTables(oScene.C4_OutputMatrixMngTable);
                    case enTableID.AuditionMng:
                        return oScene.C5_AuditionMngTable.ToByte();
                    case enTableID.DspComMng:
                        return oScene.D1_DspComMngTable.ToByte();
                    case enTableID.DspMng:
                        return oScene.D2_DspMngTable.ToByte();
                    case enTableID.IoMng:
                        return JoinTables(oScene.D3_IoMngTable);
                    case enTableID.MoniMng:
                        return oScene.D4_MoniMngTable.ToByte();
                    case enTableID.ConsoleCommon:
                        return oScene.E_ConsoleCommonTablel.ToByte();
                    case enTableID.ProgramProperty:
                        return oScene.P_ProgramPropertyTable.ToByte();
                    case enTableID.SystemStatus:
                        return MainStatus.S_SystemStatusTable.ToByte();
                    case enTableID.IoSlot:
                        return oScene.F_IoSlotTable.ToByte();
                    default:
                        return null;
                }
            }
            catch (Exception exp)
            {
                Logger.GetInstance().Error("ERROR! TableData.GetResponseTable", exp);
                return null;
            }
        }

        /// <summary>
        /// Takes table data received from the console (TableGetResponse) into the host tables that
        /// GetResponseTable serves (the table is identified by its unique code in
        /// TableInfos.TableInfoList). The data are read into new table objects first; the host
        /// table is replaced only when the data are exactly the table. The setup image replaces
        /// the seven setup tables and becomes the ComapreSetup snapshot.
        /// </summary>
        /// <returns>false for an unknown table or data of the wrong size or damaged</returns>
        public static bool SetResponseTable(TableGetResponse oResponse)
        {
            enTableID enID;
            if (oResponse == null || oResponse.TableData == null || !FindTableID(oResponse.TableInfo, "SetResponseTable", out enID))
            {
                return false;
            }

            byte[] abyData = oResponse.TableData;
            bool bTaken = false;
            try
            {
                Scene oScene = MainProgramData.Scene;
                switch (enID)
                {
                    case enTableID.Setup:
                        {
                            SetupTables oTables = ReadSetupImage(abyData);
                            if (oTables != null)
                            {
                                SetSetupTables(oTables);
                                CopyToCompareSetup();
                                bTaken = true;
                            }
                            break;
                        }
                    case enTableID.PresetList:
                        {
                            NT110PresetListTbl oTbl = new NT110PresetListTbl();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) MainPresetProgram.PresetListTable = oTbl;
                            break;
                        }
                    case enTableID.ConsoleMng:
                        {
                            NT110ConsoleMngTag oTbl = new NT110ConsoleMngTag();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) oScene.A_ConsoleMngTable = oTbl;
                            break;
                        }
                    case enTableID.FaderConfiguration:
                        {
                            NT110FaderConfigurationTbl oTbl = new NT110FaderConfigurationTbl();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) oScene.B_FaderConfigurationTable = oTbl;
                            break;
                        }
                    case enTableID.FaderMng:
                        {
                            NT110FaderMngTbl oTbl = new NT110FaderMngTbl();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) oScene.C0_FaderMngTable = oTbl;
                            break;
                        }
                    case enTableID.InputPathMng:
                        {
                            NT110InputPathMngTbl oTbl = new NT110InputPathMngTbl();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) oScene.C1_InputPathMngTable = oTbl;
                            break;
                        }
                    case enTableID.OutputDspMng:
                        {
                            NT110OutputDspMngTbl oTbl = new NT110OutputDspMngTbl();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) oScene.C2_OutputDspMngTable = oTbl;
                            break;
                        }
                    case enTableID.FaderGroupMng:
                        {
                            NT110FaderGroupMngTbl oTbl = new NT110FaderGroupMngTbl();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) oScene.C3_FaderGroupMngTable = oTbl;
                            break;
                        }
                    case enTableID.OutputMatrixMng:
                        {
                            NT110OutputMatrixMngTbl[] aoTbl = Utiles.AryNewer<NT110OutputMatrixMngTbl>.NewArray(Scene.NT110_OUT_MTX_MNG_TBL_COUNT);
                            bTaken = ReadWhole(abyData, Array.ConvertAll(aoTbl, o => (RecvTableDelegate)o.GetRecvData));
                            if (bTaken) oScene.C4_OutputMatrixMngTable = aoTbl;
                            break;
                        }
                    case enTableID.AuditionMng:
                        {
                            NT110AuditionMngTbl oTbl = new NT110AuditionMngTbl();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) oScene.C5_AuditionMngTable = oTbl;
                            break;
                        }
                    case enTableID.DspComMng:
                        {
                            NT110DspComMngTbl oTbl = new NT110DspComMngTbl();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) oScene.D1_DspComMngTable = oTbl;
                            break;
                        }
                    case enTableID.DspMng:
                        {
                            NT110DspMngTbl oTbl = new NT110DspMngTbl();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) oScene.D2_DspMngTable = oTbl;
                            break;
                        }
                    case enTableID.IoMng:
                        {
                            NT110IoMngTbl[] aoTbl = Utiles.AryNewer<NT110IoMngTbl>.NewArray(Scene.NT110_IO_MNG_TBL_COUNT);
                            bTaken = ReadWhole(abyData, Array.ConvertAll(aoTbl, o => (RecvTableDelegate)o.GetRecvData));
                            if (bTaken) oScene.D3_IoMngTable = aoTbl;
                            break;
                        }
                    case enTableID.MoniMng:
                        {
                            NT110MoniMngTbl oTbl = new NT110MoniMngTbl();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) oScene.D4_MoniMngTable = oTbl;
                            break;
                        }
                    case enTableID.ConsoleCommon:
                        {
                            NT110ConsoleCommonTbl oTbl = new NT110ConsoleCommonTbl();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) oScene.E_ConsoleCommonTablel = oTbl;
                            break;
                        }
                    case enTableID.ProgramProperty:
                        {
                            NT110ProgramPropertyTbl oTbl = new NT110ProgramPropertyTbl();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) oScene.P_ProgramPropertyTable = oTbl;
                            break;
                        }
                    case enTableID.SystemStatus:
                        {
                            NT110SystemStatusTable oTbl = new NT110SystemStatusTable();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) MainStatus.S_SystemStatusTable = oTbl;
                            break;
                        }
                    case enTableID.IoSlot:
                        {
                            NT110IoSlotTbl oTbl = new NT110IoSlotTbl();
                            bTaken = ReadWhole(abyData, oTbl.GetRecvData);
                            if (bTaken) oScene.F_IoSlotTable = oTbl;
                            break;
                        }
                }
            }
            catch (Exception exp)
            {
                Logger.GetInstance().Error("ERROR! TableData.SetResponseTable", exp);
                return false;
            }

            if (!bTaken)
            {
                Logger.GetInstance().Error(string.Format("TableData.SetResponseTable : data of table {0} do not fit ({1} bytes)", enID, abyData.Length));
            }
            return bTaken;
        }

        /// <summary>
        /// The table of a unique code (TableInfos.TableInfoList); false (logged) for an unknown one.
        /// </summary>
        private static bool FindTableID(MixingConsole.Communicate.TableInfo oInfo, string sCaller, out enTableID enID)
        {
            enID = (enTableID)0L;
            if (oInfo == null)
            {
                return false;
            }
            foreach (KeyValuePair<enTableID, MixingConsole.Communicate.TableInfo> oPair in MixingConsole.Communicate.TableInfos.TableInfoList)
            {
                if (oPair.Value.uiUniqueCode == oInfo.uiUniqueCode)
                {
                    enID = oPair.Key;
                    return true;
                }
            }
            Logger.GetInstance().Warn("TableData." + sCaller + " : unknown table 0x" + oInfo.uiUniqueCode.ToString("X8"));
            return false;
        }

        /// <summary>
        /// Reads the bytes with the readers one after the other; true when they use exactly all
        /// of the bytes.
        /// </summary>
        private static bool ReadWhole(byte[] abyData, params RecvTableDelegate[] aoRecv)
        {
            int iOffset = 0;
            foreach (RecvTableDelegate oRecv in aoRecv)
            {
                oRecv(abyData, ref iOffset);
            }
            return iOffset == abyData.Length;
        }

        /// <summary>
        /// Bytes of several tables one after the other
        /// </summary>
        private static byte[] JoinTables(BaseTableData[] aoTables)
        {
            List<byte> aoBytes = new List<byte>();
            foreach (BaseTableData oTable in aoTables)
            {
                aoBytes.AddRange(oTable.ToByte());
            }
            return aoBytes.ToArray();
        }
        #endregion
    }
}
