namespace MixingConsole.Common
{
    /// <summary>
    /// State of the link between this PC and the console (router).
    /// Some states have two names; the aliases share one value so either name compares equal.
    /// </summary>
    public enum enConnection
    {
        /// <summary>
        /// No link has been set up yet (start-up).
        /// </summary>
        None = 0,

        /// <summary>
        /// Connected to the console over the network.
        /// </summary>
        ONLINE = 1,

        /// <summary>
        /// Same state as ONLINE.
        /// </summary>
        Connected = ONLINE,

        /// <summary>
        /// Connected to the console over a serial line.
        /// </summary>
        SERIAL = 2,

        /// <summary>
        /// Not connected: the program works on its local tables only.
        /// </summary>
        Disconnected = 3,

        /// <summary>
        /// Same state as Disconnected.
        /// </summary>
        OffeLine = Disconnected,
    }
}
