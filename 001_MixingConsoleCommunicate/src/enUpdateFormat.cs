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
        Format_Bit = 2
    }
}
