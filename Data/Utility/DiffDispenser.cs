using System;

namespace MixingConsole.Data
{
    /// <summary>
    /// Helpers for the data exchanged with the console.
    /// </summary>
    public static class DiffDispenser
    {
        /// <summary>
        /// Text held in a byte array: one character per byte (ASCII) up to the first 0 byte or
        /// the end of the array. A null array gives an empty string.
        /// </summary>
        public static string ByteToString(byte[] abyData)
        {
            return DataUtility.BytesToText(abyData);
        }
    }
}
