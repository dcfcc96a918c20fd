namespace MixingConsole.Communicate.Properties
{
    /// <summary>
    /// ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MixingConsole.Communicate.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        /// 現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string MSG_ERR_INVALID_DATA_RECEIVED
        {
            get
            {
                return ResourceManager.GetString("MSG_ERR_INVALID_DATA_RECEIVED", resourceCulture);
            }
        }

        internal static string MSG_ERR_MODE_CHANGE_TARGET_ID
        {
            get
            {
                return ResourceManager.GetString("MSG_ERR_MODE_CHANGE_TARGET_ID", resourceCulture);
            }
        }

        internal static string MSG_ERR_SEND_FAILED
        {
            get
            {
                return ResourceManager.GetString("MSG_ERR_SEND_FAILED", resourceCulture);
            }
        }

        internal static string MSG_ERR_SET_TIME
        {
            get
            {
                return ResourceManager.GetString("MSG_ERR_SET_TIME", resourceCulture);
            }
        }

        internal static string MSG_ERR_THREAD_IS_DEAD
        {
            get
            {
                return ResourceManager.GetString("MSG_ERR_THREAD_IS_DEAD", resourceCulture);
            }
        }

        internal static string MSG_ERR_THREAD_START_FAILED
        {
            get
            {
                return ResourceManager.GetString("MSG_ERR_THREAD_START_FAILED", resourceCulture);
            }
        }

        internal static string MSG_ERR_UNEXPECTED_MESSAGE
        {
            get
            {
                return ResourceManager.GetString("MSG_ERR_UNEXPECTED_MESSAGE", resourceCulture);
            }
        }

        internal static string MSG_INFO_CANT_SEND_BY_MODE
        {
            get
            {
                return ResourceManager.GetString("MSG_INFO_CANT_SEND_BY_MODE", resourceCulture);
            }
        }

        internal static string MSG_INFO_PRESET_NOT_EXIST
        {
            get
            {
                return ResourceManager.GetString("MSG_INFO_PRESET_NOT_EXIST", resourceCulture);
            }
        }

        internal static string MSG_WARN_FILE_FORMAT_UNMATCH
        {
            get
            {
                return ResourceManager.GetString("MSG_WARN_FILE_FORMAT_UNMATCH", resourceCulture);
            }
        }

        internal static string MSG_WARN_MODE_NOT_HOSTPC
        {
            get
            {
                return ResourceManager.GetString("MSG_WARN_MODE_NOT_HOSTPC", resourceCulture);
            }
        }

        internal static string MSG_WARN_MODE_UNMATCH
        {
            get
            {
                return ResourceManager.GetString("MSG_WARN_MODE_UNMATCH", resourceCulture);
            }
        }

        internal static string MSG_WARN_NO_MATCH_HOST_RTR
        {
            get
            {
                return ResourceManager.GetString("MSG_WARN_NO_MATCH_HOST_RTR", resourceCulture);
            }
        }

        internal static string MSG_WARN_TARGET_ID_NOT_MYSELF
        {
            get
            {
                return ResourceManager.GetString("MSG_WARN_TARGET_ID_NOT_MYSELF", resourceCulture);
            }
        }
    }
}
