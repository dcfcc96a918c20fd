/*
 * Two int-backed enums: six monitor slots numbered 0 to 5, and five source groups.
 */
namespace MixingConsole.SetupApp
{
    public enum enMoni1_6 : int
    {
        MONI1 = 0,
        MONI2 = 1,
        MONI3 = 2,
        MONI4 = 3,
        MONI5 = 4,
        MONI6 = 5,
    }

    public enum enSourceGroup : int
    {
        INPUT = 0,
        OUTPUT = 1,
        /// <summary>
        /// Implicit values continue from OUTPUT: MONI_USER is 2, EXT_INT 3, EXT_CONT 4.
        /// </summary>
        MONI_USER,
        EXT_INT,
        EXT_CONT,
    }
}
