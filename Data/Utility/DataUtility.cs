using System;
using System.Text;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Helpers over the console tables in <see cref="TableData"/>: fader management indexes,
    /// fader data lookup, bus formats and channel counts, audio control data of the DSP tables,
    /// resource names of the setup tables, library-applied marks and the preparation steps run
    /// before a layout is sent to the console.
    /// </summary>
    /// <remarks>
    /// Every member is static. The class is not static only because frmTouchPanelButton keeps an
    /// instance in a field (<c>new DataUtility()</c>); the instance has no state of its own.
    /// The class is split over several files (DataUtility.*.cs) by subject.
    /// </remarks>
    public partial class DataUtility
    {
        #region Logger

        /// <summary>
        /// Shared logger of the utility (all members are static).
        /// </summary>
        private static readonly Logger poLogger = Logger.GetInstance();

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an instance. It holds no data; all members are static.
        /// </summary>
        public DataUtility()
        {
        }

        #endregion

        #region Nested types

        /// <summary>
        /// Kind of library data applied to a fader. The values are bits: the entries of
        /// TableData.LibraryAppliedTable.iLibraryAppliedTable may hold several at once
        /// (frmLibrary tests each one with &amp;).
        /// </summary>
        [Flags]
        public enum LibraryAppliedType : int
        {
            /// <summary>No library applied (same value as LIBRARY_NO.NONE is expected to be: 0).</summary>
            NONE = 0x00,
            /// <summary>EQ / filter library applied.</summary>
            EQ = 0x01,
            /// <summary>Dynamics library applied.</summary>
            DYNAMICS = 0x02,
            /// <summary>Path library applied.</summary>
            PATH = 0x04,
            /// <summary>
            /// The channel's DSP data was edited by hand (path dialog); used as the type of a
            /// re-check, never stored.
            /// </summary>
            ChDsp = 0x08,
        }

        /// <summary>
        /// How <see cref="UpdateLibraryAppliedTable"/> updates the library-applied table.
        /// </summary>
        public enum ProcTypeUpdateLibraryAppliedTable : int
        {
            /// <summary>
            /// A library has just been applied to the fader: the given type is marked.
            /// </summary>
            IN_FADER = 0,
            /// <summary>
            /// The fader's DSP data was changed: each mark is kept only while the current scene
            /// data still equals the data the library applied.
            /// </summary>
            CurrentSceneAndAppliedLibData = 1,
        }

        /// <summary>
        /// Function of a touch panel system button (TouchSetupMngTag.bySystemBtn). KEY_1 to KEY_10
        /// are consecutive because the callers index the TB presets by (value - KEY_1).
        /// </summary>
        public enum SysBtnUIStatus : byte
        {
            /// <summary>No function.</summary>
            NONE = 0,
            KEY_1 = 1,
            KEY_2 = 2,
            KEY_3 = 3,
            KEY_4 = 4,
            KEY_5 = 5,
            KEY_6 = 6,
            KEY_7 = 7,
            KEY_8 = 8,
            KEY_9 = 9,
            KEY_10 = 10,
            LockA = 11,
            LockB = 12,
            LockGrp1A = 13,
            LockGrp1B = 14,
        }

        /// <summary>
        /// Which source group a resource is checked against. The source switch screen passes the
        /// literal 3 for its monitor sources, so the values start at 1 (MONI_USER = 3); they are
        /// therefore one above SetupApp's enSourceGroup.
        /// </summary>
        public enum RESORCE_MODE : int
        {
            INPUT = 1,
            OUTPUT = 2,
            MONI_USER = 3,
            EXT_IN = 4,
            EXT_CONT = 5,
        }

        /// <summary>
        /// Reference to one output (bus) DSP entry, as returned by
        /// <see cref="GetOutDspTag(byte, short)"/>: the bus type, its 1-based index and the DSP
        /// processing number the bus uses. It converts implicitly to the bus entry of the classic
        /// table (<see cref="OutputDspTag"/>, Scene.OutDspMngTbl) and of the NT110 table
        /// (<see cref="NT110OutputDspTag"/>, Scene.C2_OutputDspMngTable), so a caller may keep
        /// whichever of the three it needs.
        /// </summary>
        [Serializable]
        public class StINT_OUTDSP_TBLRef_TAG
        {
            /// <summary>Bus type.</summary>
            public BusDspID eBusType;

            /// <summary>1-based index of the bus of that type.</summary>
            public short shBusIndex;

            /// <summary>DSP processing number of the bus (type = DSP table, details = channel).</summary>
            public vDspNo_DspIndex_TAG oDspProcNo = new vDspNo_DspIndex_TAG();

            /// <summary>
            /// The bus entry of the classic output DSP table, or null when the reference is null
            /// or the type/index has no entry there.
            /// </summary>
            public static implicit operator OutputDspTag(StINT_OUTDSP_TBLRef_TAG oRef)
            {
                if (oRef == null)
                {
                    return null;
                }
                return GetClassicOutDsp(TableData.MainProgramData.Scene, oRef.eBusType, oRef.shBusIndex);
            }

            /// <summary>
            /// The bus entry of the NT110 output DSP table, or null when the reference is null or
            /// the type/index has no entry there.
            /// </summary>
            public static implicit operator NT110OutputDspTag(StINT_OUTDSP_TBLRef_TAG oRef)
            {
                if (oRef == null)
                {
                    return null;
                }
                return GetNT110OutDsp(TableData.MainProgramData.Scene, oRef.eBusType, oRef.shBusIndex);
            }
        }

        /// <summary>
        /// A format ID as returned by <see cref="GetFormatIDSetIntSrc"/>. The callers keep it
        /// either as a byte or as a <see cref="FormatID"/>, so it converts implicitly to both.
        /// Its numeric value is the number of DSP channels the format occupies.
        /// </summary>
        [Serializable]
        public struct FormatIdValue
        {
            private readonly byte pbyValue;

            /// <summary>Wraps a raw format ID.</summary>
            public FormatIdValue(byte byValue)
            {
                this.pbyValue = byValue;
            }

            /// <summary>The raw format ID.</summary>
            public static implicit operator byte(FormatIdValue oValue)
            {
                return oValue.pbyValue;
            }

            /// <summary>The format ID as the enum.</summary>
            public static implicit operator FormatID(FormatIdValue oValue)
            {
                return (FormatID)oValue.pbyValue;
            }

            /// <summary>The raw value as text.</summary>
            public override string ToString()
            {
                return this.pbyValue.ToString();
            }
        }

        #endregion

        #region Fixed-length names

        /// <summary>
        /// Converts a string into a fixed-length character array of <paramref name="iLength"/>
        /// characters, as the tables store names. A longer string is cut to the length, a shorter
        /// one is padded with '\0'. A null string gives an array of '\0'.
        /// </summary>
        /// <param name="sValue">Name to store</param>
        /// <param name="iLength">Length of the table field in characters</param>
        /// <returns>New array of exactly iLength characters</returns>
        public static char[] SetCharName(string sValue, int iLength)
        {
            if (iLength < 0)
            {
                iLength = 0;
            }
            char[] acName = new char[iLength];
            if (sValue != null)
            {
                int iCount = Math.Min(sValue.Length, iLength);
                sValue.CopyTo(0, acName, 0, iCount);
            }
            return acName;
        }

        /// <summary>
        /// Converts a fixed-length name field back into a string. The name ends at the first '\0'
        /// (the padding written by <see cref="SetCharName"/>); a null array gives an empty string.
        /// </summary>
        /// <param name="acValue">Name field</param>
        /// <returns>The name without padding</returns>
        public static string ConvCharArayToString(char[] acValue)
        {
            if (acValue == null)
            {
                return string.Empty;
            }
            int iEnd = Array.IndexOf(acValue, '\0');
            if (iEnd < 0)
            {
                iEnd = acValue.Length;
            }
            return new string(acValue, 0, iEnd);
        }

        #endregion

        #region Common private helpers

        /// <summary>
        /// True if <paramref name="eValue"/> is one of the given enum values (compared as
        /// numbers). Enum members the code uses under several names may share a value, so a
        /// switch with all of them as labels could not compile; a set test can.
        /// </summary>
        private static bool IsOneOf(BusDspID eValue, params BusDspID[] aeSet)
        {
            foreach (BusDspID e in aeSet)
            {
                if (e == eValue)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads bit <paramref name="iBit"/> of a little-endian bit string (bit 0 = LSB of byte 0).
        /// Bits outside the array read as 0.
        /// </summary>
        private static bool GetBit(byte[] abyData, int iBit)
        {
            if (abyData == null || iBit < 0 || (iBit / 8) >= abyData.Length)
            {
                return false;
            }
            return (abyData[iBit / 8] & (1 << (iBit % 8))) != 0;
        }

        /// <summary>
        /// Text of a byte array as characters up to the first 0 byte (ASCII, one byte each).
        /// </summary>
        internal static string BytesToText(byte[] abyData)
        {
            if (abyData == null)
            {
                return string.Empty;
            }
            StringBuilder sb = new StringBuilder(abyData.Length);
            foreach (byte by in abyData)
            {
                if (by == 0)
                {
                    break;
                }
                sb.Append((char)by);
            }
            return sb.ToString();
        }

        #endregion
    }
}
