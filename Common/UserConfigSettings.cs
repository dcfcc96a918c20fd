using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MixingConsole.Common
{
    /// <summary>
    /// Per-user settings returned by UserConfig.Settings.
    /// Each setter saves all values at once to UserConfig.ini (KEY=VALUE lines) in
    /// LocalApplicationData/MixingConsole. A missing file or key gives an empty string.
    /// Thread-safe; a failure to read or write the file is logged and never thrown.
    /// </summary>
    public class UserConfigSettings
    {
        #region Constants

        /// <summary>
        /// Name of the per-user folder under LocalApplicationData.
        /// </summary>
        private const string USER_FOLDER_NAME = "MixingConsole";

        /// <summary>
        /// Name of the settings file.
        /// </summary>
        private const string FILE_NAME = "UserConfig.ini";

        /// <summary>
        /// Key of LastCommonFileFullPath.
        /// </summary>
        private const string KEY_LAST_COMMON_FILE = "LastCommonFileFullPath";

        /// <summary>
        /// Key of LastLoadSetupFileFullPath.
        /// </summary>
        private const string KEY_LAST_LOAD_SETUP_FILE = "LastLoadSetupFileFullPath";

        /// <summary>
        /// Key of LastSaveAlarmLogFileFullPath.
        /// </summary>
        private const string KEY_LAST_SAVE_ALARMLOG_FILE = "LastSaveAlarmLogFileFullPath";

        /// <summary>
        /// Key of LastSaveSetupFileFullPath.
        /// </summary>
        private const string KEY_LAST_SAVE_SETUP_FILE = "LastSaveSetupFileFullPath";

        /// <summary>
        /// All keys, in the order they are written.
        /// </summary>
        private static readonly string[] KEYS = new string[]
        {
            KEY_LAST_COMMON_FILE,
            KEY_LAST_LOAD_SETUP_FILE,
            KEY_LAST_SAVE_ALARMLOG_FILE,
            KEY_LAST_SAVE_SETUP_FILE,
        };

        #endregion

        #region Members

        /// <summary>
        /// Serialises access to the values and the file.
        /// </summary>
        private readonly object poLock = new object();

        /// <summary>
        /// Values by key.
        /// </summary>
        private readonly Dictionary<string, string> poValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Full path of the settings file (null if the folder is unknown).
        /// </summary>
        private readonly string psFilePath;

        #endregion

        #region Construction

        /// <summary>
        /// Creates empty settings stored at the given path.
        /// </summary>
        /// <param name="sFilePath">Full path of the settings file</param>
        private UserConfigSettings(string sFilePath)
        {
            this.psFilePath = sFilePath;
            foreach (string sKey in KEYS)
            {
                this.poValues[sKey] = string.Empty;
            }
        }

        /// <summary>
        /// Creates the settings and reads the saved values.
        /// </summary>
        /// <returns>The settings</returns>
        internal static UserConfigSettings Load()
        {
            string sPath = null;
            try
            {
                string sFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), USER_FOLDER_NAME);
                sPath = Path.Combine(sFolder, FILE_NAME);
            }
            catch (Exception e)
            {
                Logger.GetInstance().Warn("UserConfig: the per-user folder is unknown; settings are not kept", e);
            }

            UserConfigSettings oSettings = new UserConfigSettings(sPath);
            oSettings.Read();
            return oSettings;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Last folder used to save or open a library (common) file.
        /// </summary>
        public string LastCommonFileFullPath
        {
            get { return this.GetValue(KEY_LAST_COMMON_FILE); }
            set { this.SetValue(KEY_LAST_COMMON_FILE, value); }
        }

        /// <summary>
        /// Last setup file (or its folder) loaded.
        /// </summary>
        public string LastLoadSetupFileFullPath
        {
            get { return this.GetValue(KEY_LAST_LOAD_SETUP_FILE); }
            set { this.SetValue(KEY_LAST_LOAD_SETUP_FILE, value); }
        }

        /// <summary>
        /// Last folder an alarm log was exported to.
        /// </summary>
        public string LastSaveAlarmLogFileFullPath
        {
            get { return this.GetValue(KEY_LAST_SAVE_ALARMLOG_FILE); }
            set { this.SetValue(KEY_LAST_SAVE_ALARMLOG_FILE, value); }
        }

        /// <summary>
        /// Last setup file (or its folder) saved.
        /// </summary>
        public string LastSaveSetupFileFullPath
        {
            get { return this.GetValue(KEY_LAST_SAVE_SETUP_FILE); }
            set { this.SetValue(KEY_LAST_SAVE_SETUP_FILE, value); }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns the value of a key (empty string if not set).
        /// </summary>
        private string GetValue(string sKey)
        {
            lock (this.poLock)
            {
                string sValue;
                return this.poValues.TryGetValue(sKey, out sValue) ? sValue : string.Empty;
            }
        }

        /// <summary>
        /// Sets the value of a key and saves the file. Line breaks are removed (one line per
        /// key); null is stored as an empty string.
        /// </summary>
        private void SetValue(string sKey, string sValue)
        {
            string sClean = (sValue ?? string.Empty).Replace("\r", string.Empty).Replace("\n", string.Empty);
            lock (this.poLock)
            {
                this.poValues[sKey] = sClean;
                this.Save();
            }
        }

        /// <summary>
        /// Reads the file. A missing file leaves the values empty.
        /// </summary>
        private void Read()
        {
            if (this.psFilePath == null)
            {
                return;
            }
            lock (this.poLock)
            {
                try
                {
                    if (!File.Exists(this.psFilePath))
                    {
                        return;
                    }
                    foreach (string sLine in File.ReadAllLines(this.psFilePath, Encoding.UTF8))
                    {
                        if (sLine.Length == 0 || sLine.StartsWith("#"))
                        {
                            continue;
                        }
                        int iPos = sLine.IndexOf('=');
                        if (iPos <= 0)
                        {
                            continue;
                        }
                        string sKey = sLine.Substring(0, iPos).Trim();
                        if (this.poValues.ContainsKey(sKey))
                        {
                            // The value is kept as written (a path may hold '=' or spaces).
                            this.poValues[sKey] = sLine.Substring(iPos + 1);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.GetInstance().Warn(string.Format("UserConfig: {0} could not be read", this.psFilePath), e);
                }
            }
        }

        /// <summary>
        /// Writes all values to the file (via a temporary file, so a failed write does not
        /// destroy the previous file). Call inside poLock.
        /// </summary>
        private void Save()
        {
            if (this.psFilePath == null)
            {
                return;
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(this.psFilePath));

                StringBuilder oSb = new StringBuilder();
                oSb.AppendLine("# MixingConsole per-user settings (written by the program)");
                foreach (string sKey in KEYS)
                {
                    oSb.Append(sKey).Append('=').AppendLine(this.poValues[sKey]);
                }

                string sTempPath = this.psFilePath + ".tmp";
                File.WriteAllText(sTempPath, oSb.ToString(), new UTF8Encoding(false));
                if (File.Exists(this.psFilePath))
                {
                    File.Delete(this.psFilePath);
                }
                File.Move(sTempPath, this.psFilePath);
            }
            catch (Exception e)
            {
                Logger.GetInstance().Warn(string.Format("UserConfig: {0} could not be written", this.psFilePath), e);
            }
        }

        #endregion
    }
}
