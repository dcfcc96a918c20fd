using System;

namespace MixingConsole.Communicate
{
    #region RecvTimeoutException
    /// <summary>
    /// 受信タイムアウト例外
    /// Raised to ComFront by ComStatusManager.GetComSts when the console has not answered a
    /// request within Config.TIMEOUT_RECIVE_WAIT. The status has already been reset to Normal
    /// (owned by ComFront) and the mode to idle when it is thrown.
    /// </summary>
    [Serializable]
    public class RecvTimeoutException : Exception
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RecvTimeoutException()
            : base("No response from the console within the receive timeout.")
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">メッセージ</param>
        public RecvTimeoutException(string message)
            : base(message)
        {
        }
    }
    #endregion
}
