namespace MixingConsole.Communicate
{
    #region 通信ステータス列挙型
    /// <summary>
    /// 通信ステータス種別
    /// </summary>
    public enum enComStatus
    {
        /// <summary>
        /// Values count up from Normal = 0, so the declaration order fixes each number.
        /// </summary>
        Normal = 0,			      // 通常状態
        /// <summary>
        /// Together these members track one send or receive exchange from request to completion,
        /// resend or auto reply.
        /// </summary>
        Demanded,		          // 作成済み
        DemandAccepted,		      // 要求受付
        WaitingRecv,			  // 受信待ち中
        RecvDataProcessing,       // 受信データ処理中
        AllRecved,       	      // 全パケット受信済み
        ReSend,			          // 再送
        AutoReply, 		          // 自動応答
        /// <summary>
        /// Marks a send that was refused because an exclusion lock was held.
        /// </summary>
        ExclusionDenied,          // 排他ロック用追加ステータス
    }
    #endregion
}
