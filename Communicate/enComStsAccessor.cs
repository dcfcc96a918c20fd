namespace MixingConsole.Communicate
{
    #region 通信ステータスアクセサ列挙型
    /// <summary>
    /// 通信ステータスのアクセサ種別
    /// </summary>
    public enum enComStsAccessor
    {
        /// <summary>
        /// None means no accessor owns the item.
        /// </summary>
        None,			// アクセサなし
        ComFront,		// ComFront (通信管理view)
        Sender,			// SendBuffer, SendThread
        /// <summary>
        /// The member name is spelled Reciver and must be kept as is wherever it is referenced.
        /// </summary>
        Reciver			// RcvCmdBufAccessor, RecvThread
    }
    #endregion
}
