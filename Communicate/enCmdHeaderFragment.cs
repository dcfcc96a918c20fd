namespace MixingConsole.Communicate
{
    /// <summary>
    /// [概要]
    ///   コマンド構成データ (CmdData) の分割情報の定義
    /// </summary>
    public enum enCmdHeaderFragment : ushort
    {
        /// <summary>
        /// Stored in the Fragment field of the command header; a single-packet command uses
        /// NonDivide.
        /// </summary>
        NonDivide = 0,	        // 非分割
        FirstPacket = 1,	    // 分割最初のパケット
        MiddlePacket = 2,	    // 分割途中のパケット
        LastPacket = 3		    // 分割最後のパケット
    }
}
