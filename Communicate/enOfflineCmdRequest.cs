namespace MixingConsole.Communicate
{
    /// <summary>
    /// [概要]
    ///   オフラインコマンドの要求
    /// </summary>
    public enum enOfflineCmdRequest
    {
        /// <summary>
        /// None (0) means no offline request is pending.
        /// </summary>
        None,                   /// 要求無し
        LogGet,                 /// ログ情報取得要求
        LogClear,               /// ログ情報消去要求
        TimeSet,                /// 時計設定要求
        /// <summary>
        /// Values follow declaration order, so new requests belong at the end.
        /// </summary>
        FirmVersionGet,         /// オフラインリムーバブルデバイスのファームウェアバージョン取得要求
    }
}
