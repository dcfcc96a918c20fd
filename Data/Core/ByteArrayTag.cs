using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Fixed-length byte array of a table or tag (the wrapper shape of IoMngTbl.HaProtect): a byte
    /// indexer, ToArray() returning a copy and SetArray() replacing the contents, GetByte /
    /// SetRecvData for the table images. Used as it is (DspCtlDataTag.byAudioControl,
    /// ConfConsSetupTbl.ControlTag.byTbInhibition, TbPresetTag.byTbPresetSel,
    /// DownmixTag.DownmixParamTag.byDownMixLevelLt/Rt) and by the nested array classes of the
    /// tables, which only fix the length (AltPathTag.Effect, AuditionMngTbl.OscSel,
    /// NT110DspComMngTbl.OscFrequency, ...).
    /// The indexer does not log: the tables hold thousands of these arrays, written byte by byte.
    /// </summary>
    [Serializable]
    public class ByteArrayTag
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        private byte[] pbyArray;

        /// <summary>
        /// Creates the array with iLength zero bytes; the length never changes afterwards.
        /// </summary>
        public ByteArrayTag(int iLength)
        {
            pbyArray = new byte[iLength];
        }

        /// <summary>
        /// One byte of the array.
        /// </summary>
        public byte this[int index]
        {
            get { return pbyArray[index]; }
            set { pbyArray[index] = value; }
        }

        /// <summary>
        /// Number of bytes (fixed).
        /// </summary>
        public int Length
        {
            get { return pbyArray.Length; }
        }

        /// <summary>
        /// Returns a copy, so changes to it do not reach the table without SetArray.
        /// </summary>
        public byte[] ToArray()
        {
            return (byte[])(pbyArray.Clone());
        }

        /// <summary>
        /// Replaces the whole array. An array of the wrong length (or null) is logged and ignored,
        /// keeping the old values. An accepted array is stored by reference, not copied.
        /// </summary>
        public void SetArray(byte[] array)
        {
            if (array == null || array.Length != pbyArray.Length)
            {
                poLogger.Error("set array size is illegal!!@" + this.GetType().Name);
                return;
            }
            pbyArray = array;
        }

        /// <summary>
        /// Copies array into the bytes starting at uiOffset (DspMngTbl.ClearChangeFlg clears the
        /// first 16 bytes of byAudioControl this way). A block that does not fit is logged and
        /// ignored.
        /// </summary>
        public void SetArray(byte[] array, uint uiOffset)
        {
            if (array == null || uiOffset > (uint)pbyArray.Length || (uint)array.Length > (uint)pbyArray.Length - uiOffset)
            {
                poLogger.Error("set array size is illegal!!@" + this.GetType().Name + "(offset)");
                return;
            }
            Buffer.BlockCopy(array, 0, pbyArray, (int)uiOffset, array.Length);
        }

        /// <summary>
        /// Writes the bytes (Length bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            Utiles.SetDataConv(buf, pbyArray, ref index);
        }

        /// <summary>
        /// Reads Length bytes into a new array, so an array handed in earlier through SetArray is
        /// not overwritten.
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            byte[] abyRecv = new byte[pbyArray.Length];
            Utiles.GetDataConv(recv, ref abyRecv, ref index);
            pbyArray = abyRecv;
        }
    }
}
