namespace MixingConsole.Communicate
{
    /// <summary>
    /// [概要]
    ///   ログ情報取得コマンドの要求
    /// </summary>
    public enum enLogCmdRequest
    {
        /// <summary>
        /// Values are implicit from 0, with None being 0.
        /// </summary>
        None,       /// 要求無し
        Get,        /// 取得要求
        Clear       /// 消去要求
    }
}
