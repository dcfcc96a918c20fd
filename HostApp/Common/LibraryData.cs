/*
 * Holds one library entry: fader type, output bus, channel format, a table of per-channel byte
 * rows of audio control parameters, and file name, date and memo text. The ToString methods read
 * single bytes or bit fields from a row and look them up in DataConst lists or local tables; an
 * out-of-range value is logged and shown as "---". SaveLibraryFile writes the entry as a commented
 * text file, and loading goes through the CheckAndSet methods, each of which parses and validates
 * one header value or one hex row. The isFilter1TypeLFE flag is shared state: ToStringFilterType
 * and CheckEQDataInFile set it and ToStringFilterFreq reads it, so filter 1's type must be read
 * before its frequency. CanApply compares two entries by fader and bus type.
 */
using System;
using MixingConsole.Data;
using MixingConsole.Common;
using System.IO;
using System.Globalization;

namespace MixingConsole.HostApp.Common
{
    public class LibraryData
    {
        private const string LOG_TITLE_LIBRARY_DATA = "LibraryData";

        /// <summary>
        /// Filter type codes, read from the upper nibble of a filter's TYPE byte; they equal the
        /// positions of "Notch" and "LFE" in showStringData_Filter1Type.
        /// </summary>
        public const int FILTER_TYPE_NOTCH = 2;
        public const int FILTER_TYPE_LFE = 3;

        /// <summary>
        /// Each filter takes 4 bytes, so a field of filter n (0 or 1) sits at OFFSET_FILTER1_x + n
        /// * SIZE_FILTER; for example, filter 2's type is 3 + 1 * 4 = 7, which is
        /// OFFSET_FILTER2_TYPE.
        /// </summary>
        public static readonly int SIZE_FILTER = 4;
        public static readonly int OFFSET_FILTER1_FREQ = 0;
        public static readonly int OFFSET_FILTER1_GAIN = 1;
        public static readonly int OFFSET_FILTER1_Q = 2;
        public static readonly int OFFSET_FILTER1_TYPE = 3;
        public static readonly int OFFSET_FILTER2_FREQ = 4;
        public static readonly int OFFSET_FILTER2_GAIN = 5;
        public static readonly int OFFSET_FILTER2_Q = 6;
        public static readonly int OFFSET_FILTER2_TYPE = 7;

        /// <summary>
        /// An EQ band field sits at OFFSET_EQ_x + band * SIZE_EQ; for example, band index 2's gain
        /// is at 9 + 2 * 4 = 17. OFFSET_EQ_ON is 8 + 4 * 4, the byte after four 4-byte bands that
        /// start at 8.
        /// </summary>
        public static readonly int SIZE_EQ = 4;
        public static readonly int OFFSET_EQ_FREQ = 8;
        public static readonly int OFFSET_EQ_GAIN = 9;
        public static readonly int OFFSET_EQ_Q = 10;
        public static readonly int OFFSET_EQ_TYPE = 11;
        public static readonly int OFFSET_EQ_ON = 24;

        /// <summary>
        /// These offsets lie in bytes 0 to 7, ahead of the compressor block that starts at 8 in a
        /// dynamics row.
        /// </summary>
        public static readonly int OFFSET_SCFIL1_FREQ = 0;
        public static readonly int OFFSET_SCFIL1_IN = 3;
        public static readonly int OFFSET_SCFIL2_FREQ = 4;
        public static readonly int OFFSET_SCFIL2_IN = 7;

        /// <summary>
        /// Compressor 2 fields are compressor 1 offsets plus SIZE_DYNA_COMP_GE (threshold 8 + 8 =
        /// 16), which is what CheckDynamicsDataInFile loops on. The gate block starts at 24 = 8 + 2
        /// * 8.
        /// </summary>
        public static readonly int SIZE_DYNA_COMP_GE = 8;
        public static readonly int OFFSET_COMP1_THRESHOLD = 8;
        public static readonly int OFFSET_COMP1_RATIO = 9;
        public static readonly int OFFSET_COMP1_RELEASE = 10;
        public static readonly int OFFSET_COMP1_ATTACK = 11;
        public static readonly int OFFSET_COMP1_KNEE = 12;
        public static readonly int OFFSET_COMP1_MAKE_UP_GAIN = 13;
        public static readonly int OFFSET_COMP1_UNUSE = 14;
        public static readonly int OFFSET_COMP1_COMP1_ON = 15;
        public static readonly int OFFSET_COMP2_THRESHOLD = 16;
        public static readonly int OFFSET_COMP2_RATIO = 17;
        public static readonly int OFFSET_COMP2_RELEASE = 18;
        public static readonly int OFFSET_COMP2_ATTACK = 19;
        public static readonly int OFFSET_COMP2_KNEE = 20;
        public static readonly int OFFSET_COMP2_MAKE_UP_GAIN = 21;
        public static readonly int OFFSET_COMP2_UNUSE = 22;
        public static readonly int OFFSET_COMP2_COMP2_ON = 23;
        public static readonly int OFFSET_GE_THRESHOLD = 24;
        public static readonly int OFFSET_GE_RATIO = 25;
        public static readonly int OFFSET_GE_HYSTERISYS = 26;
        public static readonly int OFFSET_GE_RANGE = 27;
        public static readonly int OFFSET_GE_RELEASE = 28;
        public static readonly int OFFSET_GE_ATTACK = 29;
        public static readonly int OFFSET_GE_HOLDTIME = 30;
        public static readonly int OFFSET_GE_ON = 31;
        public static readonly int OFFSET_PEAK_RMS = 32;
        public static readonly int OFFSET_DYN_CH_SEL = 33;
        public static readonly int OFFSET_COMP2_CH_SEL = 34;
        public static readonly int OFFSET_DYNA_ON = 35;

        /// <summary>
        /// Offsets in a path row that CheckPathDataInFile range-checks; several of them pack two
        /// 4-bit source fields into one byte.
        /// </summary>
        public static readonly int OFFSET_MT_TRIM_MT_OUT_PATH = 2;
        public static readonly int OFFSET_MT_TRIM_METER_SOURCE = 6;
        public static readonly int OFFSET_MT_TRIM_DIRECT_OUT_SOURCE = 7;
        public static readonly int OFFSET_MT_TRIM_EF1_EF2_SOURCE = 8;
        public static readonly int OFFSET_MT_TRIM_EF3_EF4_SOURCE = 9;
        public static readonly int OFFSET_MT_TRIM_EF5_EF6_SOURCE = 10;
        public static readonly int OFFSET_MT_TRIM_EF7_SOURCE = 11;

        public string FilenameForShow
        {
            get { return filenameForShow; }
            set { filenameForShow = value; }
        }
        public string FilenameWithFullPath
        {
            get { return filenameWithFullPath; }
            set { filenameWithFullPath = value; }
        }
        public string FileCreatedDateTime
        {
            get { return fileCreatedDateTime; }
            set { fileCreatedDateTime = value; }
        }
        public string FileLastUpdatedDateTime
        {
            get { return fileLastUpdatedDateTime; }
            set { fileLastUpdatedDateTime = value; }
        }
        public string FileMemo
        {
            get { return fileMemo; }
            set { fileMemo = value; }
        }
        public FADER_TYPE FaderType
        {
            get { return faderType; }
            set { faderType = value; }
        }
        public BusDspID OutputFaderType
        {
            get { return outputFaderType; }
            set { outputFaderType = value; }
        }
        public FormatID FormatID
        {
            get { return formatID; }
            set { formatID = value; }
        }
        /// <summary>
        /// The getter returns the live array itself and the setter stores the caller's reference,
        /// so changes through either side are shared.
        /// </summary>
        public byte[][] AudioControlDataTable
        {
            get { return audioControlDataTable; }
            set { audioControlDataTable = value; }
        }
        /// <summary>
        /// Selects ParameD4_2List instead of ParameD4_1List for filter 1's frequency in
        /// ToStringFilterFreq.
        /// </summary>
        public bool IsFilter1TypeLFE
        {
            get { return isFilter1TypeLFE; }
            set { isFilter1TypeLFE = value; }
        }

        /// <summary>
        /// Written into the file header by SaveLibraryFile together with the revision number below.
        /// </summary>
        public static readonly string SYSTEM_NAME = "NT660";
        public static readonly int LIBRARY_FILE_REVISION_NO = 1;

        /// <summary>
        /// Logger singleton used for every out-of-range message, each prefixed with
        /// LOG_TITLE_LIBRARY_DATA.
        /// </summary>
        private MixingConsole.Common.Logger poLogger = MixingConsole.Common.Logger.GetInstance();

        /// <summary>
        /// Returned by the ToString methods whenever a stored byte has no entry in its lookup
        /// table.
        /// </summary>
        private readonly string showStringData_Hyphen3 = "---";
        private readonly string[] showStringData_OffOn = { "Off", "On" };
        private readonly string[] showStringData_EQType = { "Peak", "Shelv", "Notch" };
        /// <summary>
        /// Filter 1 allows four types, including LFE (3); filter 2's table stops at Notch, so type
        /// 3 is out of range for filter 2.
        /// </summary>
        private readonly string[] showStringData_Filter1Type = { "HPF", "LPF", "Notch", "LFE" };
        private readonly string[] showStringData_Filter2Type = { "HPF", "LPF", "Notch" };

        private FADER_TYPE faderType;
        private BusDspID outputFaderType;
        private FormatID formatID;
        /// <summary>
        /// Defaults for an entry that has not been saved or loaded yet.
        /// </summary>
        private string filenameForShow = "untitled";
        private string filenameWithFullPath = "";
        private string fileCreatedDateTime = "-";
        private string fileLastUpdatedDateTime = "-";
        private string fileMemo = "";
        /// <summary>
        /// Rows start as null; they are filled by the copying constructor or one by one by
        /// CheckAndSetAudioControlData.
        /// </summary>
        private byte[][] audioControlDataTable = new byte[frmLibrary.MAX_AUDIO_CONTROL_DATA_IN_LIBRARY][];
        private bool isFilter1TypeLFE = false;

        /// <summary>
        /// Header comment lines that SaveLibraryFile writes in this exact order by walking an
        /// index, so adding, removing or reordering entries shifts every section of the file. All
        /// nine entries are used.
        /// </summary>
        private readonly string[] librayFileHeaderTitileTable
            = { 
                "//\r\n// Library file\r\n",
                "// System name",
                "// Revision (1~~)",
                "// File type (EQ/Dynamics/Path)",
                "// Fader type (Input/Output)",
                "// Output fader type(Off/Master1/Master2/Master3/Audio Group/AUX/N-1/MT)",
                "// Format ID (MONO/ST/SUR51)",
                "// Audio control data (one channel/one line, 6 lines)", 
                "// Memo", 
              };
        /// <summary>
        /// Indexed by the int value of FADER_TYPE, so the order must follow that enum; loading
        /// accepts only "Input" and "Output".
        /// </summary>
        private readonly string[] librayFileFaderTypeStringTable
            = { 
                "Off",
                "Input",
                "Output",
                "Group"
              };
        /// <summary>
        /// Indexed by the int value of BusDspID both on saving and, in reverse, on loading
        /// (position j is cast back to BusDspID), so the positions must line up with the enum
        /// values.
        /// </summary>
        private readonly string[] librayFileOutputFaderTypeStringTable
			= { 
                "Off", 
                "Master1", 
                "Master2", 
                "Master3", 
                "AudioGroup",
                "AUX",
                "N-1",
                "MT"
              };
        /// <summary>
        /// Indexed by the int value of FormatID; loading recognizes only the MONO, ST and SUR51
        /// entries.
        /// </summary>
        private readonly string[] librayFileFormatIDStringTable
			= { 
                "OFF",
                "MONO",
                "ST",
                "Triad",
                "Quad",
                "",
                "SUR51"
              };
        /// <summary>
        /// Labels returned by GetResourceString; position 0 is the fallback for any combination
        /// that is not matched.
        /// </summary>
        private readonly string[] librayFileResourceStringTable
            = { 
                "(unknown)",
                "(INPUT)",
                "(M1)",
                "(M2)",
                "(M3)",
                "(Group)",
                "(AUX)",
                "(N-1)",
                "(MT)"
              };

        /// <summary>
        /// Leaves the enum fields at their defaults and every row null, ready to be filled by the
        /// CheckAndSet methods during loading.
        /// </summary>
        public LibraryData()
        {
            ;
        }

        /// <summary>
        /// Deep-copies each row and keeps its length. audioControlData needs at least
        /// MAX_AUDIO_CONTROL_DATA_IN_LIBRARY non-null rows, or indexing throws. File name, dates,
        /// memo and the LFE flag keep their defaults.
        /// </summary>
        public LibraryData(FADER_TYPE faderType, BusDspID outputFaderType, FormatID formatID, byte[][] audioControlData)
        {
            this.faderType = faderType;
            this.outputFaderType = outputFaderType;
            this.formatID = formatID;
            audioControlDataTable = new byte[frmLibrary.MAX_AUDIO_CONTROL_DATA_IN_LIBRARY][];
            for (int i = 0; i < audioControlDataTable.Length; i++)
            {
                audioControlDataTable[i] = new byte[audioControlData[i].Length];
                Array.Copy(audioControlData[i], audioControlDataTable[i], audioControlData[i].Length);
            }
            return;
        }

        /// <summary>
        /// Copies the memo as well, but not the file name, dates or isFilter1TypeLFE.
        /// </summary>
        public LibraryData(LibraryData libraryData)
            : this(libraryData.faderType, libraryData.outputFaderType, libraryData.formatID, 
                    libraryData.audioControlDataTable)
        {
            fileMemo = libraryData.FileMemo;
            return;
        }

        /// <summary>
        /// Only bit 0 of the EQ on byte matters, so any byte value maps to "Off" or "On".
        /// </summary>
        public string ToStringEQOnOff(int indexOfAudioControlDataTable)
        {
            return showStringData_OffOn[audioControlDataTable[indexOfAudioControlDataTable][OFFSET_EQ_ON] & 0x01];
        }

        public string ToStringEQType(int indexOfAudioControlDataTable, int indexEQ)
        {
            // The type is the upper nibble: byte 0x21 gives type 2, "Notch". Nibbles 3 to 15 fail
            // the length check below, are logged and show as "---".
            int eqType = (audioControlDataTable[indexOfAudioControlDataTable][OFFSET_EQ_TYPE + indexEQ * SIZE_EQ] & 0xf0) >> 4;
            if (eqType >= showStringData_EQType.Length)
            {
                String strTemp = " Out of range in EQ" + (indexEQ + 1) + " Type, value:" + eqType;
                poLogger.Error(LOG_TITLE_LIBRARY_DATA + strTemp);
                return showStringData_Hyphen3;
            }
            return showStringData_EQType[eqType];
        }

        public string ToStringEQFreq(int indexOfAudioControlDataTable, int indexEQ)
        {
            // The raw byte (0 to 255) is used directly as a list index; the catch turns an index
            // beyond the list into a log entry and "---". The value is logged as two hex digits,
            // for example 200 becomes 0xC8.
            int paramD4_1Index = audioControlDataTable[indexOfAudioControlDataTable][OFFSET_EQ_FREQ + indexEQ * SIZE_EQ];
            try
            {
                return MixingConsole.Data.DataConst.ParameD4_1List[paramD4_1Index];
            }
            catch (Exception)
            {
                String strTemp = " Out of range in EQ" + (indexEQ + 1) + " Freq, value:0x" + paramD4_1Index.ToString("X2");
                poLogger.Error(LOG_TITLE_LIBRARY_DATA + strTemp);
                return showStringData_Hyphen3;
            }
        }

        public string ToStringEQQ(int indexOfAudioControlDataTable, int indexEQ)
        {
            // Same lookup pattern as ToStringEQFreq, using the Q byte of the band and
            // ParameD3_2List.
            int paramD3_2Index = audioControlDataTable[indexOfAudioControlDataTable][OFFSET_EQ_Q + indexEQ * SIZE_EQ];
            try
            {
                return MixingConsole.Data.DataConst.ParameD3_2List[paramD3_2Index];
            }
            catch (Exception)
            {
                String strTemp = " Out of range in EQ" + (indexEQ + 1) + " Q, value:0x" + paramD3_2Index.ToString("X2");
                poLogger.Error(LOG_TITLE_LIBRARY_DATA + strTemp);
                return showStringData_Hyphen3;
            }
        }

        public string ToStringEQGain(int indexOfAudioControlDataTable, int indexEQ)
        {
            // Same lookup pattern as ToStringEQFreq, using the gain byte of the band and
            // ParameD3_1List.
            int paramD3_1Index = audioControlDataTable[indexOfAudioControlDataTable][OFFSET_EQ_GAIN + indexEQ * SIZE_EQ];
            try
            {
                return MixingConsole.Data.DataConst.ParameD3_1List[paramD3_1Index];
            }
            catch (Exception)
            {
                String strTemp = " Out of range in EQ" + (indexEQ + 1) + " Gain, value:0x" + paramD3_1Index.ToString("X2");
                poLogger.Error(LOG_TITLE_LIBRARY_DATA + strTemp);
                return showStringData_Hyphen3;
            }
        }

        public string ToStringFilterOnOff(int indexOfAudioControlDataTable, int indexFilter)
        {
            // The filter's TYPE byte holds both fields: bit 0 is on/off and the upper nibble is
            // the type, so 0x31 reads as "On" and type 3.
            return showStringData_OffOn[audioControlDataTable[indexOfAudioControlDataTable][OFFSET_FILTER1_TYPE + indexFilter * SIZE_FILTER] & 0x01];
        }

        public string ToStringFilterFreq(int indexOfAudioControlDataTable, int indexFilter)
        {
            // For filter 1 the list depends on isFilter1TypeLFE, which holds whatever
            // ToStringFilterType or CheckEQDataInFile last set. The flag belongs to the instance,
            // not the row, so the type of the same row and filter must be read first.
            int paramD4Index = audioControlDataTable[indexOfAudioControlDataTable][OFFSET_FILTER1_FREQ + indexFilter * SIZE_FILTER];
            try
            {
                string[] showTable = MixingConsole.Data.DataConst.ParameD4_1List;
                if (indexFilter == 0 && isFilter1TypeLFE)
                {
                    showTable = MixingConsole.Data.DataConst.ParameD4_2List;
                }
                return showTable[paramD4Index];
            }
            catch (Exception)
            {
                String strTemp = " Out of range in Filter" + (indexFilter + 1) + " Freq, value:0x" + paramD4Index.ToString("X2");
                poLogger.Error(LOG_TITLE_LIBRARY_DATA + strTemp);
                return showStringData_Hyphen3;
            }
        }

        public string ToStringFilterQ(int indexOfAudioControlDataTable, int indexFilter)
        {
            int paramD3_2Index = audioControlDataTable[indexOfAudioControlDataTable][OFFSET_FILTER1_Q + indexFilter * SIZE_FILTER];
            int filterType = (audioControlDataTable[indexOfAudioControlDataTable][OFFSET_FILTER1_TYPE + indexFilter * SIZE_FILTER] & 0xf0) >> 4;
            // Q is meaningful only for a notch filter; any other type shows a single "-", unlike
            // the "---" used for bad values.
            if (filterType != FILTER_TYPE_NOTCH)
            {
                return "-";
            }
            try
            {
                return MixingConsole.Data.DataConst.ParameD3_2List[paramD3_2Index];
            }
            catch (Exception)
            {
                String strTemp = " Out of range in Filter" + (indexFilter + 1) + " Freq, value:0x" + paramD3_2Index.ToString("X2");
                poLogger.Error(LOG_TITLE_LIBRARY_DATA + strTemp);
                return showStringData_Hyphen3;
            }
        }

        /// <summary>
        /// Besides returning the label, this sets isFilter1TypeLFE. A call for filter 2
        /// (indexFilter 1) always clears it, so ToStringFilterFreq for filter 1 has to run before
        /// filter 2's type is read. An out-of-range type returns early and leaves the flag
        /// unchanged.
        /// </summary>
        public string ToStringFilterType(int indexOfAudioControlDataTable, int indexFilter)
        {
            string[] showTable = showStringData_Filter1Type;
            if (indexFilter == 1)
            {
                showTable = showStringData_Filter2Type;
            }
            int filterType = (audioControlDataTable[indexOfAudioControlDataTable][OFFSET_FILTER1_TYPE + indexFilter * SIZE_FILTER] & 0xf0) >> 4;
            if (filterType >= showTable.Length)
            {
                String strTemp = " Out of range in Filter" + (indexFilter + 1) + " Type, value:" + filterType;
                poLogger.Error(LOG_TITLE_LIBRARY_DATA + strTemp);
                return showStringData_Hyphen3;
            }
            if (indexFilter == 0 && filterType == FILTER_TYPE_LFE)
            {
                isFilter1TypeLFE = true;
            }
            else
            {
                isFilter1TypeLFE = false;
            }
            return showTable[filterType];
        }

        /// <summary>
        /// General reader for any on/off byte whose state is in bit 0, such as OFFSET_GE_ON or
        /// OFFSET_DYNA_ON.
        /// </summary>
        public string ToStringOnOffBit0(int indexOfAudioControlDataTable, int offset)
        {
            return showStringData_OffOn[audioControlDataTable[indexOfAudioControlDataTable][offset] & 0x01];
        }

        /// <summary>
        /// Unlike the type readers, this uses the whole byte as the index into the caller's list.
        /// messageForLog only labels the log line when the byte is past the end of the list.
        /// </summary>
        public string ToStringInList(String messageForLog, string[] showStringList, int indexOfAudioControlDataTable, int offset) 
        {
            int paramValue = audioControlDataTable[indexOfAudioControlDataTable][offset];
            if (paramValue >= showStringList.Length)
            {
                String strTemp = " Out of range in " + messageForLog + " , offset:" + offset + ", value:0x" + paramValue.ToString("X2");
                poLogger.Error(LOG_TITLE_LIBRARY_DATA + strTemp);
                return showStringData_Hyphen3;
            }
            return showStringList[paramValue];
        }

        /// <summary>
        /// Bits 0 to 3 each give one character, or "-" when clear, so the result is always four
        /// characters: 0x05 gives "F-E-". Higher bits are ignored.
        /// </summary>
        public string ToStringBypass(int indexOfAudioControlDataTable, int offset)
        {
            string stringBypass = "";
            int bitPattn = audioControlDataTable[indexOfAudioControlDataTable][offset];
            if (0 == (bitPattn & 0x01))
            {
                stringBypass += "-";
            }
            else
            {
                stringBypass += "F";
            }
            if (0 == (bitPattn & 0x02))
            {
                stringBypass += "-";
            }
            else
            {
                stringBypass += "C";
            }
            if (0 == (bitPattn & 0x04))
            {
                stringBypass += "-";
            }
            else
            {
                stringBypass += "E";
            }
            if (0 == (bitPattn & 0x08))
            {
                stringBypass += "-";
            }
            else
            {
                stringBypass += "R";
            }
            return stringBypass;
        }

        /// <summary>
        /// Layout: each header line is followed by its value and a blank line. Each row is written
        /// as uppercase two-digit hex pairs on one line followed by a blank line ({0x0A, 0xFF}
        /// becomes "0AFF"), and the memo comes last. Any exception, including an I/O error, a null
        /// row or an enum value outside a string table, makes it return false. Filename and date
        /// properties are not updated here.
        /// </summary>
        public bool SaveLibraryFile(int fileType, string filenameFullPath)
        {
            StreamWriter sw = null;
            bool result;

            try
            {
                int dataNo = 0;
                // append is false, so an existing file is overwritten; a write that fails partway
                // leaves the lines written so far.
                sw = new StreamWriter(filenameFullPath, false);
                sw.WriteLine(librayFileHeaderTitileTable[dataNo++]);
                sw.WriteLine(librayFileHeaderTitileTable[dataNo++]);
                sw.WriteLine(SYSTEM_NAME);
                sw.WriteLine();
                sw.WriteLine(librayFileHeaderTitileTable[dataNo++]);
                sw.WriteLine(LIBRARY_FILE_REVISION_NO);
                sw.WriteLine();
                sw.WriteLine(librayFileHeaderTitileTable[dataNo++]);
                sw.WriteLine(frmLibrary.librayFileTypeTable[fileType]);
                sw.WriteLine();
                sw.WriteLine(librayFileHeaderTitileTable[dataNo++]);
                sw.WriteLine(librayFileFaderTypeStringTable[(int)faderType]);
                sw.WriteLine();
                sw.WriteLine(librayFileHeaderTitileTable[dataNo++]);
                sw.WriteLine(librayFileOutputFaderTypeStringTable[(int)outputFaderType]);
                sw.WriteLine();
                sw.WriteLine(librayFileHeaderTitileTable[dataNo++]);
                sw.WriteLine(librayFileFormatIDStringTable[(int)formatID]);
                sw.WriteLine();
                sw.WriteLine(librayFileHeaderTitileTable[dataNo++]);
                // Rows are written in table order, so reading back by line position gives the same
                // row indices.
                foreach (byte[] audioControlDatas in audioControlDataTable)
                {
                    string str = "";
                    foreach (byte audioControlData in audioControlDatas)
                    {
                        str += audioControlData.ToString("X2");
                    }
                    sw.WriteLine(str);
                    sw.WriteLine();
                }
                sw.WriteLine(librayFileHeaderTitileTable[dataNo++]);
                sw.WriteLine(fileMemo);
                sw.WriteLine();

                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                // Closing in finally flushes and releases the file on both the success and the
                // failure path.
                if (sw != null)
                {
                    sw.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Matching is exact and case-sensitive. "Off" and "Group" are in the table but are
        /// rejected here, leaving faderType unchanged.
        /// </summary>
        public bool CheckAndSetFaderType(string faderType)
        {
            if (faderType.Equals(librayFileFaderTypeStringTable[(int)FADER_TYPE.INPUT_FADER]))
            {
                this.faderType = FADER_TYPE.INPUT_FADER;
                return true;
            }
            else if (faderType.Equals(librayFileFaderTypeStringTable[(int)FADER_TYPE.OUTPUT_FADER]))
            {
                this.faderType = FADER_TYPE.OUTPUT_FADER;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts all eight names, including "Off", and stores the matching position as the enum
        /// value.
        /// </summary>
        public bool CheckAndSetOutputFaderType(string outputFaderType)
        {
            for (int j = 0; j < librayFileOutputFaderTypeStringTable.Length; j++)
            {
                if (outputFaderType.Equals(librayFileOutputFaderTypeStringTable[j]))
                {
                    this.outputFaderType = (BusDspID)j;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only MONO, ST and SUR51 are accepted; other names in the table return false.
        /// </summary>
        public bool CheckAndSetFormatID(string formatID)
        {
            if (formatID.Equals(librayFileFormatIDStringTable[(int)FormatID.MONO]))
            {
                this.formatID = FormatID.MONO;
                return true;
            }
            else if (formatID.Equals(librayFileFormatIDStringTable[(int)FormatID.ST]))
            {
                this.formatID = FormatID.ST;
                return true;
            }
            else if (formatID.Equals(librayFileFormatIDStringTable[(int)FormatID.SUR51]))
            {
                this.formatID = FormatID.SUR51;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The fileType decides the expected byte count, and the text must be exactly twice that
        /// many hex characters. Each pair is parsed into the row, which is then range-checked by
        /// the matching Check method. index must be inside the table, or assignment throws. For an
        /// EQ row, this also sets isFilter1TypeLFE.
        /// </summary>
        public bool CheckAndSetAudioControlData(int fileType, int index, string audioControlData)
        {
            int sizeTableDataInFile = -1;
            if (fileType == frmLibrary.INDEX_EQ)
            {
                sizeTableDataInFile = frmLibrary.SIZE_EQ;
            }
            else if (fileType == frmLibrary.INDEX_DYNAMICS)
            {
                sizeTableDataInFile = frmLibrary.SIZE_DYN;
            }
            else if (fileType == frmLibrary.INDEX_PATH)
            {
                sizeTableDataInFile = frmLibrary.SIZE_PATH;
            }
            else
            {
                return false;
            }

            if (audioControlData.Length != sizeTableDataInFile * 2) // 1byte = 2charactors
            {
                return false;
            }
            byte dec = 0;
            // The row is replaced before parsing and validation, so after a false return it holds
            // the bytes parsed so far, with zeros after them.
            audioControlDataTable[index] = new byte[sizeTableDataInFile];
            string str = audioControlData;
            for (int i = 0; i < audioControlDataTable[index].Length; i++)
            {
                // Each byte takes two characters; i = 3 reads characters 6 and 7. The HexNumber
                // style accepts upper- and lowercase digits.
                str = audioControlData.Substring(i * 2, 2);
                if (!byte.TryParse(str, NumberStyles.HexNumber, null, out dec))
                {
                    return false;
                }
                audioControlDataTable[index][i] = dec;
            }

            bool result = false;
            if (fileType == frmLibrary.INDEX_EQ)
            {
                result = CheckEQDataInFile(index);
            }
            else if (fileType == frmLibrary.INDEX_DYNAMICS)
            {
                result = CheckDynamicsDataInFile(index);
            }
            else if (fileType == frmLibrary.INDEX_PATH)
            {
                result = CheckPathDataInFile(index);
            }

            if (!result)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks every byte that the EQ and filter ToString methods use as an index, so an
        /// accepted row never shows "---". The EQ on byte is not checked because only its bit 0 is
        /// read.
        /// </summary>
        private bool CheckEQDataInFile(int index)
        {
            int filter1Type = (audioControlDataTable[index][OFFSET_FILTER1_TYPE] & 0xf0) >> 4;
            if (filter1Type >= showStringData_Filter1Type.Length)
            {
                return false;
            }
            int paramD4_1Filter1Index = audioControlDataTable[index][OFFSET_FILTER1_FREQ];
            // The LFE type switches filter 1's frequency to ParameD4_2List, the same choice
            // ToStringFilterFreq makes, and records that choice in isFilter1TypeLFE.
            if (filter1Type == FILTER_TYPE_LFE)
            {
                isFilter1TypeLFE = true;
                if (paramD4_1Filter1Index >= DataConst.ParameD4_2List.Length)
                {
                    return false;
                }
            }
            else
            {
                isFilter1TypeLFE = false;
                if (paramD4_1Filter1Index >= DataConst.ParameD4_1List.Length)
                {
                    return false;
                }
            }
            // The Q byte is checked only for a notch filter, matching ToStringFilterQ, which
            // ignores Q for other types.
            if (filter1Type == FILTER_TYPE_NOTCH &&
                audioControlDataTable[index][OFFSET_FILTER1_Q] >= DataConst.ParameD3_2List.Length)
            {
                return false;
            }

            int filter2Type = (audioControlDataTable[index][OFFSET_FILTER2_TYPE] & 0xf0) >> 4;
            if (filter2Type >= showStringData_Filter2Type.Length)
            {
                return false;
            }
            int paramD4_1Filter2Index = audioControlDataTable[index][OFFSET_FILTER2_FREQ];
            if (paramD4_1Filter2Index >= DataConst.ParameD4_1List.Length)
            {
                return false;
            }
            if (filter2Type == FILTER_TYPE_NOTCH &&
                audioControlDataTable[index][OFFSET_FILTER2_Q] >= DataConst.ParameD3_2List.Length)
            {
                return false;
            }

            // The band index i is multiplied by SIZE_EQ in the same way as indexEQ in the
            // ToStringEQ methods.
            for (int i = frmLibrary.INDEX_EQ1; i <= frmLibrary.INDEX_EQ4; i++) 
            {
                if (audioControlDataTable[index][OFFSET_EQ_FREQ + (i * SIZE_EQ)] >= DataConst.ParameD4_1List.Length)
                {
                    return false;
                }
                if (audioControlDataTable[index][OFFSET_EQ_Q + (i * SIZE_EQ)] >= DataConst.ParameD3_2List.Length)
                {
                    return false;
                }
                if (audioControlDataTable[index][OFFSET_EQ_GAIN + (i * SIZE_EQ)] >= DataConst.ParameD3_1List.Length)
                {
                    return false;
                }
                int paramD8Temp = (audioControlDataTable[index][OFFSET_EQ_TYPE + (i * SIZE_EQ)] & 0xf0) >> 4;
                if (paramD8Temp >= showStringData_EQType.Length)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Checks the peak/RMS byte, both compressors and the gate against their DataConst lists.
        /// The channel-select, unused and on bytes are not checked.
        /// </summary>
        private bool CheckDynamicsDataInFile(int index)
        {
            if (audioControlDataTable[index][OFFSET_PEAK_RMS] >= DataConst.ParameD6_2List.Length)
            {
                return false;
            }

            // i = 0 checks compressor 1 at bytes 8 to 13, and i = 1 checks compressor 2 at 16 to
            // 21, using the 8-byte step.
            for (int i = 0; i < 2; i++)
            {
                int offsetComp = i * SIZE_DYNA_COMP_GE;
                if (audioControlDataTable[index][OFFSET_COMP1_THRESHOLD + offsetComp] >= DataConst.ParameD6_3List.Length)
                {
                    return false;
                }
                if (audioControlDataTable[index][OFFSET_COMP1_RATIO + offsetComp] >= DataConst.ParameD6_4List.Length)
                {
                    return false;
                }
                if (audioControlDataTable[index][OFFSET_COMP1_RELEASE + offsetComp] >= DataConst.ParameD6_6List.Length)
                {
                    return false;
                }
                if (audioControlDataTable[index][OFFSET_COMP1_ATTACK + offsetComp] >= DataConst.ParameD6_5List.Length)
                {
                    return false;
                }
                if (audioControlDataTable[index][OFFSET_COMP1_KNEE + offsetComp] >= DataConst.ParameD6_7List.Length)
                {
                    return false;
                }
                if (audioControlDataTable[index][OFFSET_COMP1_MAKE_UP_GAIN + offsetComp] >= DataConst.ParameD6_1List.Length)
                {
                    return false;
                }
            }

            if (audioControlDataTable[index][OFFSET_GE_THRESHOLD] >= DataConst.ParameD7_1List.Length)
            {
                return false;
            }
            if (audioControlDataTable[index][OFFSET_GE_RATIO] >= DataConst.ParameD7_2List.Length)
            {
                return false;
            }
            if (audioControlDataTable[index][OFFSET_GE_HYSTERISYS] >= DataConst.ParameD7_5List.Length)
            {
                return false;
            }
            if (audioControlDataTable[index][OFFSET_GE_RANGE] >= DataConst.ParameD7_6List.Length)
            {
                return false;
            }
            if (audioControlDataTable[index][OFFSET_GE_RELEASE] >= DataConst.ParameD7_4List.Length)
            {
                return false;
            }
            if (audioControlDataTable[index][OFFSET_GE_ATTACK] >= DataConst.ParameD7_3List.Length)
            {
                return false;
            }
            if (audioControlDataTable[index][OFFSET_GE_HOLDTIME] >= DataConst.ParameD7_7List.Length)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The out path must be 0 to 5 and the direct out source 0 to 8, using the whole byte. The
        /// meter source must be 0 to 3, using the upper nibble only.
        /// </summary>
        private bool CheckPathDataInFile(int index)
        {
            if (audioControlDataTable[index][OFFSET_MT_TRIM_MT_OUT_PATH] > 5)
            {
                return false;
            }
            int meterSourceIndex = (audioControlDataTable[index][OFFSET_MT_TRIM_METER_SOURCE] & 0xf0) >> 4;
            if (meterSourceIndex > 3)
            {
                return false;
            }
            if (audioControlDataTable[index][OFFSET_MT_TRIM_DIRECT_OUT_SOURCE] > 8)
            {
                return false;
            }
            // Seven 4-bit source fields: upper and lower nibbles of bytes 8, 9 and 10, plus only
            // the upper nibble of byte 11. Each must be 0 to 6, so byte 0x67 fails on its lower
            // nibble, 7.
            int[] efTable = 
            {
                (audioControlDataTable[index][OFFSET_MT_TRIM_EF1_EF2_SOURCE] & 0xf0) >> 4,
                (audioControlDataTable[index][OFFSET_MT_TRIM_EF1_EF2_SOURCE] & 0x0f),
                (audioControlDataTable[index][OFFSET_MT_TRIM_EF3_EF4_SOURCE] & 0xf0) >> 4,
                (audioControlDataTable[index][OFFSET_MT_TRIM_EF3_EF4_SOURCE] & 0x0f),
                (audioControlDataTable[index][OFFSET_MT_TRIM_EF5_EF6_SOURCE] & 0xf0) >> 4,
                (audioControlDataTable[index][OFFSET_MT_TRIM_EF5_EF6_SOURCE] & 0x0f),
                (audioControlDataTable[index][OFFSET_MT_TRIM_EF7_SOURCE] & 0xf0) >> 4
            };
            foreach (int efIndex in efTable)
            {
                if (efIndex > 6)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// An input fader gives "(INPUT)". An output fader maps its bus to a label, with Off
        /// falling back to "(unknown)". Every other fader type also gives "(unknown)".
        /// </summary>
        public string GetResourceString()
        {
            switch(faderType)
            {
                case FADER_TYPE.INPUT_FADER:
                    return librayFileResourceStringTable[1];
                case FADER_TYPE.OUTPUT_FADER:
                    switch(outputFaderType)
                    {
                        case BusDspID.MASTER1:
                            return librayFileResourceStringTable[2];
                        case BusDspID.MASTER2:
                            return librayFileResourceStringTable[3];
                        case BusDspID.MASTER3:
                            return librayFileResourceStringTable[4];
                        case BusDspID.AUDIO_GROUP:
                            return librayFileResourceStringTable[5];
                        case BusDspID.AUX:
                            return librayFileResourceStringTable[6];
                        case BusDspID.N_MINUS_1:
                            return librayFileResourceStringTable[7];
                        case BusDspID.MT:
                            return librayFileResourceStringTable[8];
                        default:
                            return librayFileResourceStringTable[0];
                    }
               default:
                    return librayFileResourceStringTable[0];
            }
        }

        /// <summary>
        /// The two entries are compatible only within the same class. Class one is an input fader
        /// or an audio-group output. Master 1 to 3 outputs are interchangeable with each other.
        /// AUX, N-1 and MT outputs each match only themselves. The result does not depend on
        /// argument order: INPUT with an AUDIO_GROUP output gives true either way, MASTER2 with
        /// MASTER3 gives true, and any Off output gives false.
        /// </summary>
        public static bool CanApply(LibraryData libraryData1, LibraryData libraryData2)
        {
            // apply for 
            // (FaderType == INPUT_FADER) 
            // || (FaderType == OUTPUT_FADER) && (OutputFaderType == AUDIO_GROUP)
            if (((libraryData1.faderType == FADER_TYPE.INPUT_FADER)
                || ((libraryData1.faderType == FADER_TYPE.OUTPUT_FADER) && (libraryData1.outputFaderType == BusDspID.AUDIO_GROUP))))
            {
                if ((libraryData2.faderType == FADER_TYPE.INPUT_FADER)
                    || ((libraryData2.faderType == FADER_TYPE.OUTPUT_FADER) && (libraryData2.outputFaderType == BusDspID.AUDIO_GROUP)))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if ((libraryData1.faderType != FADER_TYPE.OUTPUT_FADER)
                    || (libraryData2.faderType != FADER_TYPE.OUTPUT_FADER))
            {
                return false;
            }
            // apply for OUTPUT_FADER && (MASTER1/2/3 || AUX || N-1 || MT)
            else if ((libraryData1.outputFaderType == BusDspID.MASTER1)
                    || (libraryData1.outputFaderType == BusDspID.MASTER2)
                    || (libraryData1.outputFaderType == BusDspID.MASTER3))
            {
                if ((libraryData2.outputFaderType == BusDspID.MASTER1)
                    || (libraryData2.outputFaderType == BusDspID.MASTER2)
                    || (libraryData2.outputFaderType == BusDspID.MASTER3))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (libraryData1.outputFaderType == BusDspID.AUX)
            {
                if (libraryData2.outputFaderType == BusDspID.AUX)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (libraryData1.outputFaderType == BusDspID.N_MINUS_1)
            {
                if (libraryData2.outputFaderType == BusDspID.N_MINUS_1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (libraryData1.outputFaderType == BusDspID.MT)
            {
                if (libraryData2.outputFaderType == BusDspID.MT)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // An output fader whose bus is Off or not listed above is compatible with nothing.
            return false;
        }
    }
}
