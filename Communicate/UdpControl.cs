/*
 * Wraps one UDP socket for either the primary or the secondary router, chosen when Open is called,
 * and offers blocking send and receive over it. Open takes the remote router address and the port
 * from Config. Send writes datagrams to that address. Receive blocks for the next datagram and
 * stores its bytes, sender and any error text in a UdpRecvData value, which RecvBytes, RemoteEP
 * and ErrorMessageRecv read back. Close releases the socket, after which Send returns false and
 * Receive returns null. A static helper also resolves a MAC address for an IPv4 address through
 * the Windows SendARP call.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Net;

using MixingConsole.Data;
using MixingConsole.Common;

namespace MixingConsole.Communicate
{
    public class UdpControl
    {

        #region Field

        /// <summary>
        /// Shared by every instance; it is set through SetDispMethod and invoked only when
        /// non-null.
        /// </summary>
        private static System.Action<string> pDlgtDispErrMsg;

        private UdpClient poUdpClient;
        private enRouter penRouter;
        private string psIPadr;
        /// <summary>
        /// Used both as the local port that Open binds and as the destination port in Send.
        /// </summary>
        public int piPort;

        /// <summary>
        /// Open and Close reset this to false; nothing else in this class sets it to true.
        /// </summary>
        private bool onlineFlag;

        /// <summary>
        /// Holds the result of the last Receive call; Open clears all three fields, and Receive
        /// overwrites RecvBytes on every call, with null on failure.
        /// </summary>
        private UdpRecvData pCommData;

        private Logger pLogger = Logger.GetInstance();

        #endregion

        #region Method

        /// <summary>
        /// SendARP関数	ターゲット宛にARPリクエストを送信し、結果を返します。
        /// </summary>
        /// <param name="DestIP">ARPリクエストを送信するターゲット宛のIPアドレス</param>
        /// <param name="SrcIP">ターゲットの送信元IPアドレスであり、使用するサーバーデバイスに割り当てられているIPアドレスです。</param>
        /// <param name="pMacAddr">ターゲットのMACアドレスを要求する配列です。</param>
        /// <param name="PhyAddrLen">結果を格納するバッファのサイズ</param>
        /// <returns>成功した場合はNO_ERRORが返されます。</returns>
        /// <remarks>
        /// iphlpapi.dll-SendARP関数
        /// </remarks>
        [DllImport("iphlpapi.dll", ExactSpelling = true)]
        static extern int SendARP(int DestIP, int SrcIP, byte[] pMacAddr, ref int PhyAddrLen);

        /// <summary>
        /// 与えられたIPアドレスのMACアドレスを取得する
        /// </summary>
        /// <param name="strMyIPAddress">自分のIPアドレス</param>
        /// <param name="strDestIPAddress">対象のIPアドレス</param>
        public static byte[] GetMacAddress(string strMyIPAddress, string strDestIPAddress)
        {
            int nCountRetry = 3;

            // IPアドレスを整数値に変換
            IPAddress address = IPAddress.Parse(strMyIPAddress);
            // GetAddressBytes gives the address bytes in network order and BitConverter reads the
            // first four of them as they lie, so the int's in-memory bytes are exactly the address
            // bytes, the layout SendARP takes; both strings must be valid IPv4 addresses or Parse
            // throws.
            int intMyIPAddress = BitConverter.ToInt32(address.GetAddressBytes(), 0);

            address = IPAddress.Parse(strDestIPAddress);
            int intDestIPAddress = BitConverter.ToInt32(address.GetAddressBytes(), 0);

            int iRet = -1;
            byte[] btMacAddres = new byte[6];

            for (int iCnt = 0; iCnt < nCountRetry; iCnt++)
            {
                // SendARP overwrites len with the number of bytes it wrote, so len is reset to 6
                // before each attempt.
                int len = btMacAddres.Length;
                iRet = SendARP(intDestIPAddress, intMyIPAddress, btMacAddres, ref len);

                if (iRet == 0) // NO_ERROR
                {
                    // On success the same six-byte buffer is returned.
                    return btMacAddres;
                }

                Logger.GetInstance().Error(string.Format("Failed SendARP() {0} times, Result code ={1}", iCnt + 1, iRet));
                System.Threading.Thread.Sleep(10);
            }

            // Reached after three failed attempts, each logged with its result code and followed
            // by a 10 ms pause.
            return null;
        }

        /// <summary>
        /// Available
        /// </summary>
        public int Available()
        {
            try
            {
                // With no open socket, zero queued bytes is reported instead of an exception.
                if (poUdpClient == null)
                {
                    return 0;
                }

                return poUdpClient.Available;
            }
            catch (Exception ex)
            {
                // Any failure while reading the count is logged and also reported as zero.
                this.pLogger.Warn("UdpControl.Available =>", ex);
                return 0;
            }
        }
        /// <summary>
        /// 受信データ
        /// </summary>
        public byte[] RecvBytes
        {
            get
            {
                return pCommData.RecvBytes;
            }
        }
        /// <summary>
        /// 送信元EndPoint情報
        /// </summary>
        public IPEndPoint RemoteEP
        {
            get
            {
                return pCommData.RemoteEP;
            }
        }
        /// <summary>
        /// Receive時のエラー文字列
        /// </summary>
        public string ErrorMessageRecv
        {
            get
            {
                return pCommData.ErrorMsg;
            }
        }

        public enRouter Router
        {
            get { return penRouter; }
        }

        public string strIPadr
        {
            get { return psIPadr; }
        }

        public bool OnlineFlag
        {
            get
            {
                return this.onlineFlag;
            }
            set
            {
                this.onlineFlag = value;
            }
        }


        /// <summary>
        /// ポートオープン
        /// </summary>
        public bool Open(enRouter oRouter)
        {
            // The receive record and online flag are cleared before any socket is created, so they
            // read as empty even when opening fails.
            penRouter = oRouter;
            this.pCommData.RecvBytes = null;
            this.pCommData.RemoteEP = null;
            this.pCommData.ErrorMsg = null;
            this.OnlineFlag = false;

            try
            {
                if (oRouter == enRouter.Primary)
                {
                    // UdpClient(int) binds the port on all local addresses; the same number is
                    // later used as the destination port in Send.
                    poUdpClient = new UdpClient(Config.MY_PORT_FOR_UDP_PRIMARY);
                    poUdpClient.Client.ReceiveBufferSize = Config.UDP_RCV_BUFF;

                    psIPadr = Config.PRI_ROUTER_IP;
                    piPort = Config.MY_PORT_FOR_UDP_PRIMARY;
                    pLogger.Info("Udp ReceivePort Opened for PrimaryRouter/Secondary. " + piPort.ToString());
                }
                else if (oRouter == enRouter.Secondary)
                {
                    // The secondary side binds one specific local address and port; if that
                    // address is not on this machine, a SocketException is raised and Open returns
                    // false.
                    IPEndPoint ep = new IPEndPoint(IPAddress.Parse(Config.MY_IP_FOR_SEC_ROUTER), Config.MY_PORT_FOR_UDP_SECONDARY);
                    poUdpClient = new UdpClient(ep);
                    poUdpClient.Client.ReceiveBufferSize = Config.UDP_RCV_BUFF;

                    psIPadr = Config.SEC_ROUTER_IP;
                    piPort = Config.MY_PORT_FOR_UDP_SECONDARY;
                    pLogger.Info("Udp ReceivePort Opened for SecondaryRouter. " + ep.ToString());
                }
                else
                {
                    // Any other router value creates no socket, although penRouter already holds
                    // the new value.
                    return false;
                }
            }
            catch (SocketException SockEx)
            {
                pLogger.Error("UdpControl.Open => SocketException", SockEx);
                pLogger.Error("SocketException.SocketErrorCode = " + SockEx.SocketErrorCode);
                return false;
            }
            catch (Exception ex)
            {
                pLogger.Error("UdpControl.Open => tException", ex);
                return false;
            }

            return true;
        }


        /// <summary>
        /// ポートクローズ
        /// </summary>
        public void Close()
        {
            pLogger.Info("UdpControl.Close");

            if (null != poUdpClient)
            {
                poUdpClient.Close();
                // Clearing the field makes later Send calls return false and Receive calls return
                // null.
                poUdpClient = null;
            }
            this.OnlineFlag = false;
        }


        /// <summary>
        /// 送信
        /// </summary>
        /// <param name="data">送信データ</param>
        public bool Send(byte[] data)
        {
            // A plain send counts as a send to this router and updates LastSendRouter.
            return this.Send(data, false);
        }

        public bool Send(byte[] data, bool bStbyRtr)
        {
            if (!bStbyRtr)
            {
                // Recorded before the socket check, so it changes even when no datagram is sent.
                ComStatusManager.GetInstance().LastSendRouter = this.penRouter;
            }
            if (this.poUdpClient == null)
            {
                return false;
            }
            byte[] sendBytes = data;
            // The whole buffer goes to the router address and port chosen by Open; socket
            // exceptions from this call are not caught here and reach the caller.
            this.poUdpClient.Send(sendBytes, sendBytes.Length, this.psIPadr, this.piPort);
            return true;
        }

        /// <summary>
        /// 受信
        /// </summary>
        public byte[] Receive()
        {
            byte[] recvData = null;
            try
            {
                IPEndPoint recvEP = null;
                if (null != this.poUdpClient)
                {
                    // Blocks until a datagram arrives; recvEP is filled with the sender's address.
                    recvData = poUdpClient.Receive(ref recvEP);
                    this.pCommData.RemoteEP = recvEP;
                }
                if (null == recvData)
                {
                    // Without an open socket, the short sleep keeps a polling caller from
                    // spinning.
                    System.Threading.Thread.Sleep(10);
                    return null;
                }
            }
            catch (System.Net.Sockets.SocketException SockEx)
            {
                // These two error codes are expected disconnect cases and are logged only at Info
                // level; on every socket error recvData stays null and ErrorMsg is left unchanged.
                if (SockEx.ErrorCode == ComConst.ERR_CODE_CON_RESET)
                {
                    // ポートクローズ時の強制切断 => Receiveをキャンセル
                    // NT-110クライアントが強制的に切断されたものの、切断されたNT-110クライとの
                    // 仮想的な接続の解除に失敗したために発生するエラーです。
                    pLogger.Info("UdpControl.Receive (ConReset) => ", SockEx);
                }
                else if (SockEx.ErrorCode == ComConst.ERR_CODE_BLOCK_CANCEL)
                {
                    // NT-110クライアントがブロック設定されたことに起因するエラーです。
                    pLogger.Info("UdpControl.Receive (BlockCancel) => ", SockEx);
                }
                else
                {
                    pLogger.Warn(string.Format("UdpControl.Receive ErrCode[{0}] => ", SockEx.ErrorCode), SockEx);
                }
            }
            catch (Exception ex)
            {
                // Only non-socket failures store their text for ErrorMessageRecv, and it stays set
                // until Open clears it.
                this.pCommData.ErrorMsg = ex.Message;
                pLogger.Error("UdpControl.Receive => ", ex);
            }

            // Runs on every path after the try, so RecvBytes is null after any failure.
            pCommData.RecvBytes = recvData;

            return recvData;
        }

        /// <summary>
        /// バイナリデータのログ出力
        /// </summary>
        /// <param name="data">出力データ</param>
        private void dumpBinary(byte[] data)
        {
            string msgData;

            // Logs a datagram as a 12-byte data header, a 12-byte command header and up to 24
            // bytes of command data. For example, 30 bytes log as bytes 0-11, 12-23 and 24-29,
            // while 20 bytes log the header and then bytes 12-19 as unknown data.
            if (data.Length >= 12)
            {
                msgData = "[Data Header]    " + BitConverter.ToString(data, 0, 12);
                pLogger.Info(msgData);
            }
            else
            {
                // Fewer than 12 bytes are logged whole, and nothing more is parsed.
                msgData = "[Unknown Data]   " + BitConverter.ToString(data);
                pLogger.Info(msgData);
                return;
            }

            int offset = 12;
            if (data.Length >= offset + 12)
            {
                msgData = "[Command Header] " + BitConverter.ToString(data, offset, 12);
                pLogger.Info(msgData);

                offset += 12;
                // Command data is capped at 24 bytes, so longer payloads are cut off in the log.
                if (data.Length >= offset + 24)
                {
                    msgData = "[Command Data]   " + BitConverter.ToString(data, offset, 24);
                }
                else if (data.Length > offset)
                {
                    msgData = "[Command Data]   " + BitConverter.ToString(data, offset);
                }
                else
                {
                    msgData = "[Command Data]   (no data)";
                }
                pLogger.Info(msgData);
            }
            else
            {
                msgData = "[Unknown Data]   " + BitConverter.ToString(data, offset);
                pLogger.Info(msgData);
            }
        }

        /// <summary>
        /// 受信エラーメッセージ表示処理
        /// </summary>
        public static void SetDispMethod(System.Action<string> aDlgtMethod)
        {
            // Replaces the handler for all instances; passing null turns the display off.
            pDlgtDispErrMsg = aDlgtMethod;
        }

        private void DispErrMsgDelegate(string msg)
        {
            if (pDlgtDispErrMsg != null)
            {
                pDlgtDispErrMsg(msg);
            }
        }

        #endregion


        /// <summary>
        /// Because this struct is held in a field, its members are updated in place through
        /// pCommData.
        /// </summary>
        public struct UdpRecvData
        {
            public byte[] RecvBytes;
            public IPEndPoint RemoteEP;
            public string ErrorMsg;
        }

    }
}
