using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Fixed-length byte array of a scene table (same shape as IoMngTbl.HaProtect): byte indexer,
    /// ToArray() returning a copy, SetArray(byte[]) storing an array of the same length.
    /// The nested wrapper classes of the scene tags (AltPathTag.Effect, ...) derive from it and
    /// only fix the length.
    /// </summary>
    [Serializable()]
    public abstract class SceneByteArray
    {
        private byte[] pbyData;

        /// <summary>
        /// Creates the array (all zero).
        /// </summary>
        /// <param name="aiLength">Fixed length in bytes</param>
        protected SceneByteArray(int aiLength)
        {
            this.pbyData = new byte[aiLength];
        }

        /// <summary>
        /// Element access. The setter does not log: the tables hold thousands of these arrays.
        /// </summary>
        public byte this[int index]
        {
            get { return this.pbyData[index]; }
            set { this.pbyData[index] = value; }
        }

        /// <summary>
        /// Returns a copy, so changes to it do not reach the table without SetArray.
        /// </summary>
        public byte[] ToArray()
        {
            return (byte[])(this.pbyData.Clone());
        }

        /// <summary>
        /// Stores the given array (by reference). An array of the wrong length (or null) is
        /// logged and ignored, keeping the old values.
        /// </summary>
        public void SetArray(byte[] array)
        {
            if (array == null || array.Length != this.pbyData.Length)
            {
                Logger.GetInstance().Error("set array size is illegal!!@" + this.GetType().Name);
                return;
            }
            this.pbyData = array;
        }

        /// <summary>
        /// Writes all bytes of the array.
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            Utiles.SetDataConv(buf, this.pbyData, ref index);
        }

        /// <summary>
        /// Reads all bytes of the array (mirror of GetByte).
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            Utiles.GetDataConv(recv, ref this.pbyData, ref index);
        }
    }
}
