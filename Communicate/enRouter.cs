using System;

namespace MixingConsole.Communicate
{
    /// <summary>
    /// Serializable lets the role be stored along with serialized objects.
    /// </summary>
    [Serializable]
    public enum enRouter
    {
        Unknown,
        /// <summary>
        /// No router chosen yet: the value ActiveRouter starts with and is reset to, until the
        /// first frame from a console picks the link (NT110TcpRecvThread).
        /// </summary>
        Other = Unknown,
        /// <summary>
        /// The router ID for each role is noted beside it: Primary is 128 and Secondary is 127.
        /// </summary>
        Primary,	//Router ID:128
        Secondary,	//Router ID:127
        /// <summary>
        /// Upper-case names of the two roles, used by the host's toolbar.
        /// </summary>
        PRIMARY = Primary,
        SECONDARY = Secondary,
    }
}
