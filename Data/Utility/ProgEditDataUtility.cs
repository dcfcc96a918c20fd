using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// State of the program editing on this host.
    /// </summary>
    public static class ProgEditDataUtility
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// True once a change was made that the console can only take over by restarting the
        /// program (the bus custom table was recalculated).
        /// </summary>
        private static volatile bool pbRestart = false;

        /// <summary>
        /// Records that the edited program has to be restarted on the console when it is sent.
        /// </summary>
        public static void SetRestart()
        {
            if (!pbRestart)
            {
                poLogger.Info("ProgEditDataUtility.SetRestart: program restart requested");
            }
            pbRestart = true;
        }
    }
}
