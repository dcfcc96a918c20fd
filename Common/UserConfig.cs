namespace MixingConsole.Common
{
    /// <summary>
    /// Per-user settings kept between runs (last folders used in the file dialogs).
    /// The values are stored in UserConfig.ini in the user's local application data folder
    /// (LocalApplicationData/MixingConsole) and saved as soon as one of them is set.
    /// </summary>
    public static class UserConfig
    {
        #region Members

        /// <summary>
        /// The settings object (loaded from the file on first use).
        /// </summary>
        private static readonly UserConfigSettings poSettings = UserConfigSettings.Load();

        #endregion

        #region Properties

        /// <summary>
        /// The per-user settings.
        /// </summary>
        public static UserConfigSettings Settings
        {
            get { return poSettings; }
        }

        #endregion
    }
}
