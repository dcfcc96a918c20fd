namespace MixingConsole.HostApp.OutMtrx
{
    /// <summary>
    /// Resource Type
    /// </summary>
    public enum RESOURCE_TYPE : byte
    {
        /// <summary>
        /// Zero always means unassigned. The byte base keeps each value to one byte.
        /// </summary>
        OFF = 0,
        OUTPUT_SOURCE,
        DIRECT_OUT
    };
    /// <summary>
    /// OFF/ON
    /// </summary>
    public enum OFF_ON : byte
    {
        OFF = 0,
        ON
    };
    /// <summary>
    /// Console Type
    /// </summary>
    public enum CONSOLE_TYPE : byte
    {
        /// <summary>
        /// Zero marks an unused slot; the other values select console 1 or 2.
        /// </summary>
        NO_USE = 0,
        CONSOLE1,
        CONSOLE2
    };
}
