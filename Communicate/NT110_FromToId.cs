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

        /// <summary>
        /// Class of the PC ids: the top four bits of a sender id that belongs to a PC (the
        /// receive thread compares fromId &amp; 0xF000 with it). MY_HOST_PC_ID 50101 = 0xC3B5 is
        /// one of them.
        /// </summary>
        PC = 0xC000,

    }
}
