/*
 * Holds the dialog's shared index and size constants, its row and column index enums, its name
 * tables and three static comparers. Each comparer takes two byte tables, walks a fixed set of
 * offsets for one area (EQ, dynamics or path), compares whole bytes or masked bits, and returns
 * true at the first mismatch. Both arrays must reach the highest offset read, or indexing throws.
 */
using System.IO;
using System.Windows.Forms;
using MixingConsole.FrameWork;
using MixingConsole.Controls;
using MixingConsole.SetupApp;

namespace MixingConsole.HostApp.Common
{
    public partial class frmLibrary : ApplicationDialog
    {
        // ------------ Public Interface ------------
        #region constant
        public static readonly int INDEX_EQ = 0;
        /// <summary>
        /// INDEX_EQ, INDEX_DYNAMICS and INDEX_PATH run from 0 to 2 in the same order as the entries
        /// of librayAppliedStringTable and librayFileTypeTable, so index 1 selects " Dyn " and
        /// "Dynamics".
        /// </summary>
        public static readonly int INDEX_DYNAMICS = 1;
        public static readonly int INDEX_PATH = 2;
        public static readonly int COUNT_EQ = 4;
        /// <summary>
        /// INDEX_EQ1 and INDEX_EQ4 bound the band loop in IsAppliedEQ, which gives COUNT_EQ (4)
        /// passes.
        /// </summary>
        public static readonly int INDEX_EQ1 = 0;
        public static readonly int INDEX_EQ2 = 1;
        public static readonly int INDEX_EQ3 = 2;
        public static readonly int INDEX_EQ4 = 3;
        /// <summary>
        /// COUNT_FILTER sets the pass count of the first loop in IsAppliedDyn, while IsAppliedEQ
        /// writes its two filter passes as a literal.
        /// </summary>
        public static readonly int COUNT_FILTER = 2;
        public static readonly int SIZE_EQ = 25;
        public static readonly int SIZE_DYN = 36;
        public static readonly int SIZE_PATH = 12;
		public static readonly int INDEX_FIRST_AUDIO_CONTROL_DATA_IN_LIBRARY = 0;
		public static readonly int MAX_AUDIO_CONTROL_DATA_IN_LIBRARY = 6;
        /// <summary>
        /// Header is 0 in each index enum, so data columns and rows start at 1.
        /// </summary>
        private enum DynamicsColumnIndex : int
        {
            Header = 0,
            comp1 = 1,
            gateExp = 2,
            comp2 = 3
        }

        private enum DynamicsRowIndex : int
        {
            Header = 0,
            totalOnOff = 1,
            enable = 2,
            threshold = 3,
            ratio = 4,
            range = 5,
            hysteresis = 6,
            attack = 7,
            release = 8,
            hold = 9,
            knee = 10,
            makeGain = 11,
            sideHPF = 12,
            sideLPF = 13,
            bypass = 14,
            peakRMS = 15
        }
        private enum EQColumnIndex : int
        {
            Header = 0,
            eq1 = 1,
            eq2 = 2,
            eq3 = 3,
            eq4 = 4,
            filter1 = 5,
            filter2 = 6,
        }

        private enum EQRowIndex : int
        {
            Header = 0,
            OnOff = 1,
            freq = 2,
            q = 3,
            gain = 4,
            type = 5
        }

        /// <summary>
        /// With no explicit values, ALL_COPY is 0, DO_NOT_COPY_ANY is 1 and
        /// COPY_ONLY_FILTER_ON_AND_FREQ is 2.
        /// </summary>
        private enum FILTER_COPY_MODE : int
        {
            ALL_COPY,
            DO_NOT_COPY_ANY,
            COPY_ONLY_FILTER_ON_AND_FREQ
        }

        private enum FileInfomationRowIndex : int
        {
            Filename = 0,
            Created = 1,
            LastUpdated = 2,
            Memo = 3,
        }

        private enum PathRowIndex : int
        {
            Meter = 0, 
			Channel = 1,
			DirectOut = 2,
			MT = 3
        }
		#endregion

		#region private control
		private static readonly string myClassName = "frmLibrary::";
        private static readonly string[] librayAppliedStringTable = new string[] { " EQ ", " Dyn ", " Path " };
        public static readonly string[] librayFileTypeTable = new string[] { "EQ", "Dynamics", "Path" };
        //  チェックを行う
        private static bool IsAppliedEQ(byte[] faderDataTable, byte[] routerDataTable)
        {
            int i, index;

            // Makes two passes, one per filter block at stride LibraryData.SIZE_FILTER, and
            // compares three whole bytes and one masked type byte in each.
            for (i = 0; i <= 1; i++)
            {
                index = LibraryData.SIZE_FILTER * i;

                if (faderDataTable[PATH_COLUMN_WIDTH + index] != routerDataTable[PATH_COLUMN_WIDTH + index]) return true;
                if (faderDataTable[65 + index] != routerDataTable[65 + index]) return true;
                if (faderDataTable[66 + index] != routerDataTable[66 + index]) return true;
                // Mask 0xf1 keeps the high nibble and bit 0, so 0x37 and 0x39 both become 0x31 and
                // count as equal. Bits 1 to 3 never cause a mismatch.
                byte byFaderFilterType = (byte)((faderDataTable[67 + index]) & 0xf1);
                byte byRouterFilterType = (byte)((routerDataTable[67 + index]) & 0xf1);
                if (byFaderFilterType != byRouterFilterType) return true;
            }

            int ii, j, iFaderEqType, iRouterEqType;

            for (ii = INDEX_EQ1; ii <= INDEX_EQ4; ii++)
            {
                // For each of the four bands, compares the first three bytes from 72 +
                // LibraryData.SIZE_EQ * band as whole bytes.
                j = 72 + LibraryData.SIZE_EQ * ii;
                for (int k = 0; k < 3; k++)
                {
                    if (faderDataTable[j] != routerDataTable[j]) return true;
                    j++;
                }

                // Only the high nibble is compared, so 0x5A gives 5 and the low nibble is ignored.
                iFaderEqType = (faderDataTable[75 + ii * LibraryData.SIZE_EQ] & 0xf0) >> 4;
                iRouterEqType = (routerDataTable[75 + ii * LibraryData.SIZE_EQ] & 0xf0) >> 4;
                if (iFaderEqType != iRouterEqType) return true;
            }

            int iFaderEqOn, iRouterEqOn;

            // Only bit 0 of byte 88 is compared.
            iFaderEqOn = faderDataTable[88] & 0x01;
            iRouterEqOn = routerDataTable[88] & 0x01;
            if (iFaderEqOn != iRouterEqOn) return true;

            // Reached only when every checked field matched, so bytes outside these offsets never
            // affect the result.
            return false;
        }

        private static bool IsAppliedDyn(byte[] faderDataTable, byte[] routerDataTable)
        {
            if (faderDataTable[92] != routerDataTable[92]) return true;
            if (faderDataTable[95] != routerDataTable[95]) return true;
            if (faderDataTable[96] != routerDataTable[96]) return true;
            if (faderDataTable[99] != routerDataTable[99]) return true;

            int i, j, k, m;

            for (i = 0; i < COUNT_FILTER; i++)
            {
                // Each of the COUNT_FILTER blocks compares six whole bytes from 100 + stride * i,
                // then only bit 0 of the byte at 107 + stride * i. For i = 0 that is bytes 100 to
                // 105 and bit 0 of byte 107, so byte 106 is not checked.
                j = 100 + LibraryData.SIZE_DYNA_COMP_GE * i;

                for (k = 0; k < 6; k++)
                {
                    if (faderDataTable[j] != routerDataTable[j]) return true;
                    j++;
                }

                m = 107 + LibraryData.SIZE_DYNA_COMP_GE * i;

                if ((faderDataTable[m] & 0x01) != (routerDataTable[m] & 0x01)) return true;
            }

            int kk, ss;

            // Compares bytes 116 through 122, seven in all.
            kk = 116;
            ss = 0;
            while (ss < 7)
            {
                if (faderDataTable[kk] != routerDataTable[kk]) return true;
                ss++;
                kk++;
            }

            // Bytes 123 and 127 are compared on bit 0 only, while bytes 124 to 126 are compared
            // whole.
            if ((faderDataTable[123] & 0x01) != (routerDataTable[123] & 0x01)) return true;
            if (faderDataTable[124] != routerDataTable[124]) return true;
            if (faderDataTable[125] != routerDataTable[125]) return true;
            if (faderDataTable[126] != routerDataTable[126]) return true;
            if ((faderDataTable[127] & 0x01) != (routerDataTable[127] & 0x01)) return true;

            return false;
        }

        private static bool IsAppliedPath(byte[] faderDataTable, byte[] routerDataTable)
        {
            if (faderDataTable[226] != routerDataTable[226]) return true;

            byte byFaderPath, byRouterPath;

            // Bytes 230 and 235 are compared on the high nibble only, so 0x41 and 0x4F count as
            // equal.
            byFaderPath = (byte)(faderDataTable[230] & 0xf0);
            byRouterPath = (byte)(routerDataTable[230] & 0xf0);

            if (byFaderPath != byRouterPath) return true;

            if (faderDataTable[231] != routerDataTable[231]) return true;
            int ii, jj;
            // Compares bytes 232 through 234 as whole bytes.
            jj = 232;
            for (ii = 0; ii < 3; ii++)
            {
                if (faderDataTable[jj] != routerDataTable[jj]) return true;
                jj++;
            }

            byFaderPath = (byte)(faderDataTable[235] & 0xf0);
            byRouterPath = (byte)(routerDataTable[235] & 0xf0);
            if (byFaderPath != byRouterPath) return true;

            return false;
        }
        #endregion
    }
}
