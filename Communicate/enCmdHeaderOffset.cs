namespace MixingConsole.Communicate
{
    /// <summary>
    /// [概要]
    ///   コマンド構成データ (CmdData) のヘッダ情報の定義
    /// </summary>
    public enum enCmdHeaderOffset : int
    {
        /// <summary>
        /// Offsets are in bytes: 2+2+4+2+2 fields end at 12, matching COMAND_HEADER_LENGTH.
        /// </summary>
        CmdKind = 0,		    // 拡張コマンド。
        /// <summary>
        /// This is a 2-byte field holding an enCmdHeaderFragment value.
        /// </summary>
        Fragment = 2,		    //分割パケット最大数付カウンタ。
        TotalSize = 4,		    //コマンド構成データ(CmdData)全体サイズ
        CmdSize = 8, 		    //単体コマンドサイズ
        FragmentSeqNo = 10	    //分割パケットシーケンス番号

    }
}
