namespace MixingConsole.Communicate
{
    /// <summary>
    /// [概要]
    ///   コマンド送信の排他ロック設定の定義
    /// </summary>
    public enum enExclusionMode : byte
    {
        /// <summary>
        /// With OFF, sends are never blocked and the send history is left unchanged.
        /// </summary>
        OFF,                        /// 排他ロックを行わない（送信履歴を更新しない）
        ON,                         /// 排他ロックを行う（送信区分・送信先装置IDに該当する履歴無ければ送信し、送信した履歴を保存している）
    }
}
