namespace MixingConsole.Common
{
    /// <summary>
    /// Log levels, in increasing order of severity.
    /// </summary>
    public enum LogLevelConstants
    {
        /// <summary>
        /// Debug information
        /// </summary>
        DEBUG,

        /// <summary>
        /// Normal information
        /// </summary>
        INFO,

        /// <summary>
        /// Warning
        /// </summary>
        WARN,

        /// <summary>
        /// Error
        /// </summary>
        ERROR,

        /// <summary>
        /// Fatal error
        /// </summary>
        FATAL,
    }
}
