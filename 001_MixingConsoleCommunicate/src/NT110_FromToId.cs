namespace MixingConsole.Communicate
{
    /// <summary>
    /// NT-100 の参加装置ID
    /// </summary>
    public enum NT110_FromToId : ushort
    {
        /// <summary>
        /// This value goes on the wire as a 16-bit sender or receiver ID.
        /// </summary>
        FT_DSP = 0x0201,

    }
}
