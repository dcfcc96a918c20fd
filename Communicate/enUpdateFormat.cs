using System;

namespace MixingConsole.Communicate
{
    /// <summary>
    /// Flags can combine, so 3 means both the byte and bit formats.
    /// </summary>
    [Flags]
    public enum enUpdateFormat : ushort
    {
        Format_Byte = 1,
        Format_Bit = 2,
        /// <summary>
        /// One 4-byte value (CommCommonParam: UpdateFormat 2 carries a single value, 1 a byte
        /// block).
        /// </summary>
        SIGNLE_DATA = Format_Bit,
    }
}
