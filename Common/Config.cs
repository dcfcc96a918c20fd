using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace MixingConsole.Common
{
    /// <summary>
    /// Settings of this installation (console link addresses, operating modes, paths).
    /// The values are read once, from the settings file MixingConsole.ini beside the program
    /// (KEY=VALUE lines, '#' starts a comment line). A missing file, a missing key or a value
    /// that cannot be read leaves the default written here.
    /// </summary>
    public static class Config
    {
        #region Constants

        /// <summary>
        /// Name of the settings file beside the program.
        /// </summary>
        private const string CONFIG_FILE_NAME = "MixingConsole.ini";

        /// <summary>
        /// Name of the default folder of setup files beside the program.
        /// </summary>
        private const string DEFAULT_SETUP_FOLDER_NAME = "Setup";

        /// <summary>
        /// Default IP address of the routers and of this PC.
        /// </summary>
        private const string DEFAULT_IP = "127.0.0.1";

        #endregion

        #region Operating modes

        /// <summary>
        /// Stand-alone mode (Const.CONFIG_ON = on): no console is connected, nothing is sent.
        /// </summary>
        public static readonly int STAND_ALONE_MODE = 0;

        /// <summary>
        /// Parameter library function: 1 = used, 0 = not used.
        /// </summary>
        public static readonly byte PARAMETER_LIBRARY = 1;

        /// <summary>
        /// 96 kHz sampling rate selectable (Const.CONFIG_ON = yes).
        /// </summary>
        public static readonly int ENABLE_FS_96 = 1;

        /// <summary>
        /// DAW function column of the define-key screen: 0 = hidden, other = shown.
        /// </summary>
        public static readonly int DEFINE_KEY_DAW_FUNC = 1;

        /// <summary>
        /// ON button function: 1 = enabled in the saved setup, other = disabled.
        /// </summary>
        public static readonly int USABLE_ON_BUTTON_FUNCTION = 0;

        /// <summary>
        /// Option buses usable as an internal source of the external/internal source screen
        /// (bit mask): 0x01 = N-1, 0x02 = AUX, 0x04 = MT.
        /// </summary>
        public static readonly int USABLE_OPTIONBUS_IN_EXTINTSOURCE = 0x07;

        #endregion

        #region Console link

        /// <summary>
        /// IP address of the primary router.
        /// </summary>
        public static readonly string PRI_ROUTER_IP = DEFAULT_IP;

        /// <summary>
        /// TCP port of the primary router.
        /// </summary>
        public static readonly int PRI_ROUTER_PORT = 50001;

        /// <summary>
        /// Router ID of the primary router.
        /// </summary>
        public static readonly int PRI_ROUTER_ID = 128;

        /// <summary>
        /// IP address of the secondary (standby) router.
        /// </summary>
        public static readonly string SEC_ROUTER_IP = DEFAULT_IP;

        /// <summary>
        /// TCP port of the secondary router.
        /// </summary>
        public static readonly int SEC_ROUTER_PORT = 50002;

        /// <summary>
        /// Router ID of the secondary router.
        /// </summary>
        public static readonly int SEC_ROUTER_ID = 127;

        /// <summary>
        /// Local IP address of this PC on the primary router's network.
        /// </summary>
        public static readonly string MY_IP_FOR_PRI_ROUTER = DEFAULT_IP;

        /// <summary>
        /// Local IP address of this PC on the secondary router's network.
        /// </summary>
        public static readonly string MY_IP_FOR_SEC_ROUTER = DEFAULT_IP;

        /// <summary>
        /// Both routers are reached through one LAN interface (MY_IP_FOR_PRI_ROUTER).
        /// </summary>
        public static readonly bool SINGLE_LAN_DEVICE_MODE = false;

        /// <summary>
        /// Local UDP port receiving the meter data of the primary router.
        /// </summary>
        public static readonly int MY_PORT_FOR_UDP_PRIMARY = 50011;

        /// <summary>
        /// Local UDP port receiving the meter data of the secondary router.
        /// </summary>
        public static readonly int MY_PORT_FOR_UDP_SECONDARY = 50012;

        /// <summary>
        /// Receive buffer size of the UDP sockets (bytes).
        /// </summary>
        public static readonly int UDP_RCV_BUFF = 262144;

        /// <summary>
        /// ID of this PC (sender ID of the messages sent to the console).
        /// </summary>
        public static readonly ushort MY_HOST_PC_ID = 50101;

        /// <summary>
        /// Time to wait for a response from the console (ms).
        /// </summary>
        public static readonly int TIMEOUT_RECIVE_WAIT = 5000;

        #endregion

        #region Paths

        /// <summary>
        /// Folder of the setup files, ending with a directory separator (a file name is
        /// appended to it). Default: the "Setup" folder beside the program.
        /// </summary>
        public static readonly string SETUP_FILE_PATH = string.Empty;

        #endregion

        #region Loading

        /// <summary>
        /// Reads the settings file once.
        /// </summary>
        static Config()
        {
            string sProgramDir = GetProgramDirectory();
            SETUP_FILE_PATH = Path.Combine(sProgramDir, DEFAULT_SETUP_FOLDER_NAME) + Path.DirectorySeparatorChar;

            Dictionary<string, string> oValues = ReadFile(Path.Combine(sProgramDir, CONFIG_FILE_NAME));

            STAND_ALONE_MODE = GetInt(oValues, "STAND_ALONE_MODE", STAND_ALONE_MODE);
            PARAMETER_LIBRARY = (byte)GetInt(oValues, "PARAMETER_LIBRARY", PARAMETER_LIBRARY, byte.MinValue, byte.MaxValue);
            ENABLE_FS_96 = GetInt(oValues, "ENABLE_FS_96", ENABLE_FS_96);
            DEFINE_KEY_DAW_FUNC = GetInt(oValues, "DEFINE_KEY_DAW_FUNC", DEFINE_KEY_DAW_FUNC);
            USABLE_ON_BUTTON_FUNCTION = GetInt(oValues, "USABLE_ON_BUTTON_FUNCTION", USABLE_ON_BUTTON_FUNCTION);
            USABLE_OPTIONBUS_IN_EXTINTSOURCE = GetInt(oValues, "USABLE_OPTIONBUS_IN_EXTINTSOURCE", USABLE_OPTIONBUS_IN_EXTINTSOURCE);

            PRI_ROUTER_IP = GetIp(oValues, "PRI_ROUTER_IP", PRI_ROUTER_IP);
            PRI_ROUTER_PORT = GetInt(oValues, "PRI_ROUTER_PORT", PRI_ROUTER_PORT, 1, 65535);
            PRI_ROUTER_ID = GetInt(oValues, "PRI_ROUTER_ID", PRI_ROUTER_ID, 0, ushort.MaxValue);
            SEC_ROUTER_IP = GetIp(oValues, "SEC_ROUTER_IP", SEC_ROUTER_IP);
            SEC_ROUTER_PORT = GetInt(oValues, "SEC_ROUTER_PORT", SEC_ROUTER_PORT, 1, 65535);
            SEC_ROUTER_ID = GetInt(oValues, "SEC_ROUTER_ID", SEC_ROUTER_ID, 0, ushort.MaxValue);
            MY_IP_FOR_PRI_ROUTER = GetIp(oValues, "MY_IP_FOR_PRI_ROUTER", MY_IP_FOR_PRI_ROUTER);
            MY_IP_FOR_SEC_ROUTER = GetIp(oValues, "MY_IP_FOR_SEC_ROUTER", MY_IP_FOR_SEC_ROUTER);
            SINGLE_LAN_DEVICE_MODE = GetBool(oValues, "SINGLE_LAN_DEVICE_MODE", SINGLE_LAN_DEVICE_MODE);
            MY_PORT_FOR_UDP_PRIMARY = GetInt(oValues, "MY_PORT_FOR_UDP_PRIMARY", MY_PORT_FOR_UDP_PRIMARY, 1, 65535);
            MY_PORT_FOR_UDP_SECONDARY = GetInt(oValues, "MY_PORT_FOR_UDP_SECONDARY", MY_PORT_FOR_UDP_SECONDARY, 1, 65535);
            UDP_RCV_BUFF = GetInt(oValues, "UDP_RCV_BUFF", UDP_RCV_BUFF, 1, int.MaxValue);
            MY_HOST_PC_ID = (ushort)GetInt(oValues, "MY_HOST_PC_ID", MY_HOST_PC_ID, 0, ushort.MaxValue);
            TIMEOUT_RECIVE_WAIT = GetInt(oValues, "TIMEOUT_RECIVE_WAIT", TIMEOUT_RECIVE_WAIT, 1, int.MaxValue);

            SETUP_FILE_PATH = GetFolder(oValues, "SETUP_FILE_PATH", SETUP_FILE_PATH, sProgramDir);
        }

        /// <summary>
        /// Folder of the program (of this assembly); the current directory if it is unknown.
        /// </summary>
        private static string GetProgramDirectory()
        {
            try
            {
                string sDir = Path.GetDirectoryName(typeof(Config).Assembly.Location);
                if (!string.IsNullOrEmpty(sDir))
                {
                    return sDir;
                }
            }
            catch (Exception)
            {
                // fall through
            }
            return Environment.CurrentDirectory;
        }

        /// <summary>
        /// Reads the KEY=VALUE lines of the settings file. Keys are not case-sensitive; blank
        /// lines and lines starting with '#' or ';' are skipped. A missing or unreadable file
        /// gives an empty table.
        /// </summary>
        /// <param name="sPath">Path of the settings file</param>
        /// <returns>Values by key</returns>
        private static Dictionary<string, string> ReadFile(string sPath)
        {
            Dictionary<string, string> oValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                if (!File.Exists(sPath))
                {
                    Logger.GetInstance().Warn(string.Format("Config: settings file not found, defaults are used [{0}]", sPath));
                    return oValues;
                }

                string[] asLines = File.ReadAllLines(sPath, Encoding.UTF8);
                for (int i = 0; i < asLines.Length; i++)
                {
                    string sLine = asLines[i].Trim();
                    if (sLine.Length == 0 || sLine.StartsWith("#") || sLine.StartsWith(";"))
                    {
                        continue;
                    }
                    int iPos = sLine.IndexOf('=');
                    if (iPos <= 0)
                    {
                        Logger.GetInstance().Warn(string.Format("Config: line {0} ignored (no KEY=VALUE) [{1}]", i + 1, sPath));
                        continue;
                    }
                    string sKey = sLine.Substring(0, iPos).Trim();
                    string sValue = sLine.Substring(iPos + 1).Trim();
                    oValues[sKey] = sValue;
                }
                Logger.GetInstance().Info(string.Format("Config: read {0} value(s) from [{1}]", oValues.Count, sPath));
            }
            catch (Exception e)
            {
                Logger.GetInstance().Error(string.Format("Config: settings file could not be read, defaults are used [{0}]", sPath), e);
                oValues.Clear();
            }
            return oValues;
        }

        /// <summary>
        /// Integer value of a key (decimal, or hexadecimal with a 0x prefix).
        /// </summary>
        private static int GetInt(Dictionary<string, string> oValues, string sKey, int iDefault)
        {
            return GetInt(oValues, sKey, iDefault, int.MinValue, int.MaxValue);
        }

        /// <summary>
        /// Integer value of a key within [iMin, iMax] (decimal, or hexadecimal with a 0x prefix).
        /// </summary>
        private static int GetInt(Dictionary<string, string> oValues, string sKey, int iDefault, int iMin, int iMax)
        {
            string sValue;
            if (!oValues.TryGetValue(sKey, out sValue) || sValue.Length == 0)
            {
                return iDefault;
            }

            long lValue;
            bool bOk;
            if (sValue.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                bOk = long.TryParse(sValue.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out lValue);
            }
            else
            {
                bOk = long.TryParse(sValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out lValue);
            }

            if (!bOk || lValue < iMin || lValue > iMax)
            {
                Logger.GetInstance().Warn(string.Format("Config: {0}={1} is not valid ({2} to {3}); default {4} is used", sKey, sValue, iMin, iMax, iDefault));
                return iDefault;
            }
            return (int)lValue;
        }

        /// <summary>
        /// Boolean value of a key: 1/true/on/yes or 0/false/off/no.
        /// </summary>
        private static bool GetBool(Dictionary<string, string> oValues, string sKey, bool bDefault)
        {
            string sValue;
            if (!oValues.TryGetValue(sKey, out sValue) || sValue.Length == 0)
            {
                return bDefault;
            }
            switch (sValue.ToLowerInvariant())
            {
                case "1":
                case "true":
                case "on":
                case "yes":
                    return true;
                case "0":
                case "false":
                case "off":
                case "no":
                    return false;
                default:
                    Logger.GetInstance().Warn(string.Format("Config: {0}={1} is not valid (0 or 1); default {2} is used", sKey, sValue, bDefault));
                    return bDefault;
            }
        }

        /// <summary>
        /// IP address value of a key (an IPv4/IPv6 address in text form).
        /// </summary>
        private static string GetIp(Dictionary<string, string> oValues, string sKey, string sDefault)
        {
            string sValue;
            if (!oValues.TryGetValue(sKey, out sValue) || sValue.Length == 0)
            {
                return sDefault;
            }
            System.Net.IPAddress oAddress;
            if (!System.Net.IPAddress.TryParse(sValue, out oAddress))
            {
                Logger.GetInstance().Warn(string.Format("Config: {0}={1} is not an IP address; default {2} is used", sKey, sValue, sDefault));
                return sDefault;
            }
            return sValue;
        }

        /// <summary>
        /// Folder value of a key. '/' and '\' are both taken as directory separators, a relative
        /// folder is taken from the program folder, and the result ends with a separator.
        /// </summary>
        private static string GetFolder(Dictionary<string, string> oValues, string sKey, string sDefault, string sProgramDir)
        {
            string sValue;
            if (!oValues.TryGetValue(sKey, out sValue) || sValue.Length == 0)
            {
                return sDefault;
            }
            try
            {
                string sFolder = sValue.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
                if (!Path.IsPathRooted(sFolder))
                {
                    sFolder = Path.Combine(sProgramDir, sFolder);
                }
                if (!sFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    sFolder += Path.DirectorySeparatorChar;
                }
                return sFolder;
            }
            catch (Exception e)
            {
                Logger.GetInstance().Warn(string.Format("Config: {0}={1} is not a valid folder; default {2} is used", sKey, sValue, sDefault), e);
                return sDefault;
            }
        }

        #endregion
    }
}
