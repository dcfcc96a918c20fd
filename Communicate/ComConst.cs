/*
 * Constants shared by the send and receive code: thread loop intervals, a stop timeout, packet
 * size limits, socket error numbers and a command-type mask.
 */
#region Using

#endregion

namespace MixingConsole.Communicate
{
    /// <summary>
    /// [概要]
    ///   通信で共通利用される定数の定義
    /// </summary>
    public static class ComConst
    {
        public const int SEND_LOOP_SPAN = 1;		    // 送信スレッドループ間隔(msec)
        public const int RECV_LOOP_SPAN = 1;			// 受信スレッドループ間隔(msec)
        public const int RECV_UDP_LOOP_SPAN = 1;		// UDP受信用のポーリング間隔(msec)
        public const int SEND_THREAD_STOP_TIMEOUT = 5000;	// スレッド終了TimeOut時間 (msec)

        /// <summary>
        /// 1472 equals a 1500-byte Ethernet MTU minus a 20-byte IPv4 header and an 8-byte UDP
        /// header.
        /// </summary>
        public const int DATA_LENGTH_MAX = 1472;		// データ最大サイズ
        public const int DATA_HEADER_LENGTH = 32;		// データヘッダサイズ
        public const int DATA_BODY_LENGTH_MAX = 1460;
                                                        // データボディサイズ
        public const int COMAND_HEADER_LENGTH = 12;		// コマンド構成データのヘッダ長(バイト数).

        public const int COMAND_NUM_MAX = 140;			// PACKET内一送信コマンド数の最大値(暫定)。
        /// <summary>
        /// Winsock WSAECONNRESET, a connection reset by the peer.
        /// </summary>
        public const int ERR_CODE_CON_RESET = 10054;	// ソケット通信「10054」エラー番号。
        public const int ERR_CODE_BLOCK_CANCEL = 10004; // ソケット通信「10004」エラー番号。
        /// <summary>
        /// ANDing keeps only the upper four bits, e.g. 0x3A &amp; 0xF0 = 0x30.
        /// </summary>
        public const byte MASK_BYTE_CMD_TYPE = 0xF0;    // コマンドの種類(Type)部をマスクするためのマスクバイト
    }
}
