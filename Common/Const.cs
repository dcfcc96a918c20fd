using System.Drawing;

namespace MixingConsole.Common
{
    /// <summary>
    /// Constants shared by the whole application (colours, window positions, file extensions).
    /// </summary>
    public static class Const
    {
        #region Setting values

        /// <summary>
        /// "On" value of an on/off setting in Config (e.g. STAND_ALONE_MODE, ENABLE_FS_96).
        /// </summary>
        public const int CONFIG_ON = 1;

        #endregion

        #region Colours

        /// <summary>
        /// Back colour of a disabled (greyed-out) grid cell or row.
        /// </summary>
        public static readonly Color DISABLE_COLOR = Color.FromArgb(192, 192, 192);

        /// <summary>
        /// Back colour of a read-only grid cell or column.
        /// </summary>
        public static readonly Color READONLY_COLOR = Color.FromArgb(230, 230, 230);

        /// <summary>
        /// Normal back colour of a display area and of an editable cell.
        /// </summary>
        public static readonly Color DISPLAY_NORMALBACK_COLOR = SystemColors.Window;

        /// <summary>
        /// Back colour of a display area while its data is being edited (not yet sent).
        /// </summary>
        public static readonly Color DISPLAY_EDITBACK_COLOR = Color.FromArgb(255, 228, 196);

        #endregion

        #region Default window positions

        /// <summary>
        /// Position of a level-1 menu (the setup menu): top left of the screen.
        /// </summary>
        public static readonly Point DEFAULT_POS_MENU_LV_1 = new Point(0, 0);

        /// <summary>
        /// Position of a level-2 menu: right of and below the level-1 menu.
        /// </summary>
        public static readonly Point DEFAULT_POS_MENU_LV_2 = new Point(320, 30);

        /// <summary>
        /// Position of a level-3 menu: right of and below the level-2 menu.
        /// </summary>
        public static readonly Point DEFAULT_POS_MENU_LV_3 = new Point(640, 60);

        /// <summary>
        /// Position of a setup application screen: one step further than the level-3 menu.
        /// </summary>
        public static readonly Point DEFAULT_POS_SETUP_APP = new Point(680, 90);

        #endregion

        #region File extensions

        /// <summary>
        /// Extension (with the dot) of an exported alarm log file (comma-separated text).
        /// </summary>
        public const string EXT_ALARMLOG = ".csv";

        #endregion
    }
}
