using System;
using System.Windows.Forms;

namespace MixingConsole.Common
{
    /// <summary>
    /// Common utilities:
    /// conversion between values and the byte image exchanged with the console
    /// (little-endian, the offset is advanced past each value), array creation, cursor and
    /// message helpers.
    /// </summary>
    public static class Utiles
    {
        #region Conversion: value -> byte array (SetDataConv)

        /// <summary>
        /// Writes a byte at offset and advances offset by 1.
        /// </summary>
        /// <param name="buf">Destination buffer</param>
        /// <param name="value">Value</param>
        /// <param name="offset">Write position; advanced past the value</param>
        public static void SetDataConv(byte[] buf, byte value, ref int offset)
        {
            CheckRange(buf, offset, sizeof(byte));
            buf[offset] = value;
            offset += sizeof(byte);
        }

        /// <summary>
        /// Writes a 16-bit unsigned value (little-endian) at offset and advances offset by 2.
        /// </summary>
        /// <param name="buf">Destination buffer</param>
        /// <param name="value">Value</param>
        /// <param name="offset">Write position; advanced past the value</param>
        public static void SetDataConv(byte[] buf, ushort value, ref int offset)
        {
            WriteLittleEndian(buf, value, sizeof(ushort), ref offset);
        }

        /// <summary>
        /// Writes a 16-bit signed value (little-endian) at offset and advances offset by 2.
        /// </summary>
        /// <param name="buf">Destination buffer</param>
        /// <param name="value">Value</param>
        /// <param name="offset">Write position; advanced past the value</param>
        public static void SetDataConv(byte[] buf, short value, ref int offset)
        {
            WriteLittleEndian(buf, unchecked((ushort)value), sizeof(short), ref offset);
        }

        /// <summary>
        /// Writes a 32-bit signed value (little-endian) at offset and advances offset by 4.
        /// </summary>
        /// <param name="buf">Destination buffer</param>
        /// <param name="value">Value</param>
        /// <param name="offset">Write position; advanced past the value</param>
        public static void SetDataConv(byte[] buf, int value, ref int offset)
        {
            WriteLittleEndian(buf, unchecked((uint)value), sizeof(int), ref offset);
        }

        /// <summary>
        /// Writes a 32-bit unsigned value (little-endian) at offset and advances offset by 4.
        /// </summary>
        /// <param name="buf">Destination buffer</param>
        /// <param name="value">Value</param>
        /// <param name="offset">Write position; advanced past the value</param>
        public static void SetDataConv(byte[] buf, uint value, ref int offset)
        {
            WriteLittleEndian(buf, value, sizeof(uint), ref offset);
        }

        /// <summary>
        /// Writes a 64-bit unsigned value (little-endian) at offset and advances offset by 8.
        /// </summary>
        /// <param name="buf">Destination buffer</param>
        /// <param name="value">Value</param>
        /// <param name="offset">Write position; advanced past the value</param>
        public static void SetDataConv(byte[] buf, ulong value, ref int offset)
        {
            WriteLittleEndian(buf, value, sizeof(ulong), ref offset);
        }

        /// <summary>
        /// Copies all bytes of value to offset and advances offset by value.Length.
        /// </summary>
        /// <param name="buf">Destination buffer</param>
        /// <param name="value">Bytes to write</param>
        /// <param name="offset">Write position; advanced past the bytes</param>
        public static void SetDataConv(byte[] buf, byte[] value, ref int offset)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            CheckRange(buf, offset, value.Length);
            Buffer.BlockCopy(value, 0, buf, offset, value.Length);
            offset += value.Length;
        }

        /// <summary>
        /// Writes each 16-bit value of the array (little-endian, in order) at offset and advances
        /// offset by 2 * value.Length.
        /// </summary>
        /// <param name="buf">Destination buffer</param>
        /// <param name="value">Values to write</param>
        /// <param name="offset">Write position; advanced past the values</param>
        public static void SetDataConv(byte[] buf, ushort[] value, ref int offset)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            CheckRange(buf, offset, value.Length * sizeof(ushort));
            for (int i = 0; i < value.Length; i++)
            {
                WriteLittleEndian(buf, value[i], sizeof(ushort), ref offset);
            }
        }

        /// <summary>
        /// Writes the characters of value as one byte each (ASCII; a character above 0xFF is
        /// written as '?') at offset and advances offset by value.Length.
        /// </summary>
        /// <param name="buf">Destination buffer</param>
        /// <param name="value">Characters to write</param>
        /// <param name="offset">Write position; advanced past the characters</param>
        public static void SetDataConv(byte[] buf, char[] value, ref int offset)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            CheckRange(buf, offset, value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                buf[offset + i] = (c <= '\u00FF') ? (byte)c : (byte)'?';
            }
            offset += value.Length;
        }

        #endregion

        #region Conversion: byte array -> value (GetDataConv)

        /// <summary>
        /// Reads a byte at offset and advances offset by 1.
        /// </summary>
        /// <param name="buf">Source buffer</param>
        /// <param name="value">Receives the value</param>
        /// <param name="offset">Read position; advanced past the value</param>
        public static void GetDataConv(byte[] buf, ref byte value, ref int offset)
        {
            CheckRange(buf, offset, sizeof(byte));
            value = buf[offset];
            offset += sizeof(byte);
        }

        /// <summary>
        /// Reads a 16-bit unsigned value (little-endian) at offset and advances offset by 2.
        /// </summary>
        /// <param name="buf">Source buffer</param>
        /// <param name="value">Receives the value</param>
        /// <param name="offset">Read position; advanced past the value</param>
        public static void GetDataConv(byte[] buf, ref ushort value, ref int offset)
        {
            value = (ushort)ReadLittleEndian(buf, sizeof(ushort), ref offset);
        }

        /// <summary>
        /// Reads a 32-bit signed value (little-endian) at offset and advances offset by 4.
        /// </summary>
        /// <param name="buf">Source buffer</param>
        /// <param name="value">Receives the value</param>
        /// <param name="offset">Read position; advanced past the value</param>
        public static void GetDataConv(byte[] buf, ref int value, ref int offset)
        {
            value = unchecked((int)(uint)ReadLittleEndian(buf, sizeof(int), ref offset));
        }

        /// <summary>
        /// Reads a 32-bit unsigned value (little-endian) at offset and advances offset by 4.
        /// </summary>
        /// <param name="buf">Source buffer</param>
        /// <param name="value">Receives the value</param>
        /// <param name="offset">Read position; advanced past the value</param>
        public static void GetDataConv(byte[] buf, ref uint value, ref int offset)
        {
            value = (uint)ReadLittleEndian(buf, sizeof(uint), ref offset);
        }

        /// <summary>
        /// Reads a 64-bit unsigned value (little-endian) at offset and advances offset by 8.
        /// </summary>
        /// <param name="buf">Source buffer</param>
        /// <param name="value">Receives the value</param>
        /// <param name="offset">Read position; advanced past the value</param>
        public static void GetDataConv(byte[] buf, ref ulong value, ref int offset)
        {
            value = ReadLittleEndian(buf, sizeof(ulong), ref offset);
        }

        /// <summary>
        /// Fills the existing array value with value.Length bytes read at offset and advances
        /// offset by value.Length. The array itself is not replaced.
        /// </summary>
        /// <param name="buf">Source buffer</param>
        /// <param name="value">Array to fill</param>
        /// <param name="offset">Read position; advanced past the bytes</param>
        public static void GetDataConv(byte[] buf, ref byte[] value, ref int offset)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            CheckRange(buf, offset, value.Length);
            Buffer.BlockCopy(buf, offset, value, 0, value.Length);
            offset += value.Length;
        }

        /// <summary>
        /// Fills the existing array value with value.Length characters read at offset, one byte
        /// each, and advances offset by value.Length. The array itself is not replaced.
        /// </summary>
        /// <param name="buf">Source buffer</param>
        /// <param name="value">Array to fill</param>
        /// <param name="offset">Read position; advanced past the characters</param>
        public static void GetDataConv(byte[] buf, ref char[] value, ref int offset)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            CheckRange(buf, offset, value.Length);
            for (int i = 0; i < value.Length; i++)
            {
                value[i] = (char)buf[offset + i];
            }
            offset += value.Length;
        }

        #endregion

        #region Conversion: zero fill (SetDataZero)

        /// <summary>
        /// Writes one zero byte (the size of value) at offset and advances offset by 1.
        /// The value itself is not written.
        /// </summary>
        /// <param name="buf">Destination buffer</param>
        /// <param name="value">Value whose size is cleared</param>
        /// <param name="offset">Write position; advanced past the zeros</param>
        public static void SetDataZero(byte[] buf, byte value, ref int offset)
        {
            WriteZero(buf, sizeof(byte), ref offset);
        }

        /// <summary>
        /// Writes value.Length zero bytes (one per character) at offset and advances offset by
        /// value.Length. The characters themselves are not written.
        /// </summary>
        /// <param name="buf">Destination buffer</param>
        /// <param name="value">Characters whose size is cleared</param>
        /// <param name="offset">Write position; advanced past the zeros</param>
        public static void SetDataZero(byte[] buf, char[] value, ref int offset)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            WriteZero(buf, value.Length, ref offset);
        }

        #endregion

        #region Byte array comparison

        /// <summary>
        /// Compares len bytes of a (from aOff) with len bytes of b (from bOff).
        /// </summary>
        /// <param name="a">First array</param>
        /// <param name="aOff">Start position in a</param>
        /// <param name="b">Second array</param>
        /// <param name="bOff">Start position in b</param>
        /// <param name="len">Number of bytes to compare</param>
        /// <returns>True if the bytes are equal; false if they differ or a range lies outside
        /// its array</returns>
        public static bool CompareByteArrayAndByteArray(byte[] a, int aOff, byte[] b, int bOff, int len)
        {
            if (a == null || b == null || len < 0 || aOff < 0 || bOff < 0)
            {
                return false;
            }
            if (aOff > a.Length - len || bOff > b.Length - len)
            {
                return false;
            }
            for (int i = 0; i < len; i++)
            {
                if (a[aOff + i] != b[bOff + i])
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region UI helpers

        /// <summary>
        /// Shows an input-error message (OK button, warning icon).
        /// </summary>
        /// <param name="msg">Message telling what is wrong with the input</param>
        public static void ShowInputErrMsgBox(string msg)
        {
            McMessageBox.Show(msg, "Input Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Switches the wait cursor on (true) or back to the normal cursor (false).
        /// </summary>
        /// <param name="on">True for the wait cursor</param>
        public static void WaitCursor(bool on)
        {
            try
            {
                Application.UseWaitCursor = on;
                Cursor.Current = on ? Cursors.WaitCursor : Cursors.Default;
            }
            catch (Exception e)
            {
                Logger.GetInstance().Warn(string.Format("Utiles.WaitCursor({0}) failed", on), e);
            }
        }

        /// <summary>
        /// Left position that centres a panel of the given width horizontally on the (maximized)
        /// main screen: half of the free width of the primary screen's working area, never less
        /// than 0.
        /// </summary>
        /// <param name="width">Width of the panel</param>
        /// <returns>Left position of the panel</returns>
        public static int GetMovePanelLeft(int width)
        {
            int iScreenWidth;
            try
            {
                iScreenWidth = Screen.PrimaryScreen.WorkingArea.Width;
            }
            catch (Exception e)
            {
                Logger.GetInstance().Warn("Utiles.GetMovePanelLeft: screen size unknown", e);
                return 0;
            }
            int iLeft = (iScreenWidth - width) / 2;
            return (iLeft > 0) ? iLeft : 0;
        }

        #endregion

        #region Array creation

        /// <summary>
        /// Creates arrays whose elements are all new instances of T (not null/default).
        /// </summary>
        /// <typeparam name="T">Element type</typeparam>
        public static class AryNewer<T> where T : new()
        {
            /// <summary>
            /// Creates an array of n new elements.
            /// </summary>
            /// <param name="n">Number of elements</param>
            /// <returns>The array</returns>
            public static T[] NewArray(int n)
            {
                T[] aoArray = new T[n];
                for (int i = 0; i < n; i++)
                {
                    aoArray[i] = new T();
                }
                return aoArray;
            }

            /// <summary>
            /// Creates a two-dimensional array of a x b new elements.
            /// </summary>
            /// <param name="a">Size of the first dimension</param>
            /// <param name="b">Size of the second dimension</param>
            /// <returns>The array</returns>
            public static T[,] NewArray(int a, int b)
            {
                T[,] aoArray = new T[a, b];
                for (int i = 0; i < a; i++)
                {
                    for (int j = 0; j < b; j++)
                    {
                        aoArray[i, j] = new T();
                    }
                }
                return aoArray;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Throws if size bytes from offset do not fit in buf.
        /// </summary>
        private static void CheckRange(byte[] buf, int offset, int size)
        {
            if (buf == null)
            {
                throw new ArgumentNullException("buf");
            }
            if (offset < 0 || size < 0 || offset > buf.Length - size)
            {
                throw new ArgumentOutOfRangeException("offset", string.Format(
                    "{0} byte(s) at offset {1} do not fit in a buffer of {2} byte(s)", size, offset, buf.Length));
            }
        }

        /// <summary>
        /// Writes the low size bytes of value, least significant first, and advances offset.
        /// </summary>
        private static void WriteLittleEndian(byte[] buf, ulong value, int size, ref int offset)
        {
            CheckRange(buf, offset, size);
            for (int i = 0; i < size; i++)
            {
                buf[offset + i] = (byte)(value >> (8 * i));
            }
            offset += size;
        }

        /// <summary>
        /// Reads size bytes, least significant first, and advances offset.
        /// </summary>
        private static ulong ReadLittleEndian(byte[] buf, int size, ref int offset)
        {
            CheckRange(buf, offset, size);
            ulong ulValue = 0;
            for (int i = 0; i < size; i++)
            {
                ulValue |= ((ulong)buf[offset + i]) << (8 * i);
            }
            offset += size;
            return ulValue;
        }

        /// <summary>
        /// Writes size zero bytes and advances offset.
        /// </summary>
        private static void WriteZero(byte[] buf, int size, ref int offset)
        {
            CheckRange(buf, offset, size);
            Array.Clear(buf, offset, size);
            offset += size;
        }

        #endregion
    }
}
