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
        /// The router ID for each role is noted beside it: Primary is 128 and Secondary is 127.
        /// </summary>
        Primary,	//Router ID:128
        Secondary	//Router ID:127
    }
}
