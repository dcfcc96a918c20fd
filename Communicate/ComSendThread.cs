/*
 * Runs one dedicated thread that repeatedly takes a queued item from ComDataManager's send queue,
 * fills in its header and writes header then body to the TCP control of whichever router
 * ComStatusManager reports as active. Sequence numbers are assigned just before sending. Replies
 * reuse the manager's ResponseSeqNo; other commands take the next value of a counter that runs
 * from 1 to 65535. Start creates the thread only when none exists. Stop clears the run flag, joins
 * with a timeout and aborts the thread if the join fails. Through IComStsAccessor it identifies
 * itself as the sender.
 */
using System;
using System.Threading;
using System.Linq;

using MixingConsole.Data;
using MixingConsole.Common;


namespace MixingConsole.Communicate
{
    /// <summary>
    /// 概要： NT110の送信スレッド
    ///        ミキシングコンソールのデータを非同期でNT110へ送信し、
    ///   　　　受信シーケンスNoに関係なく、送信シーケンスNoをインクリメントする。
    /// (送信Queは、データ管理クラス配下に存在する。※ComDataManager)
    /// Last Update : 2011/3/8
    /// </summary>
    public class ComSendThread : IComStsAccessor
    {
        #region 送受信管理クラスのインスタンス
        /// <summary>
        /// データ送受信制御 TCP-Core制御
        /// </summary>
        private NT110TcpControl poTcpControlPri;
        /// <summary>
        /// データ送受信制御 TCP-Core制御
        /// </summary>
        private NT110TcpControl poTcpControlSec;
        /// <summary>
        /// NT110送受信用ライブラリのデータ管理クラス
        /// </summary>
        private ComDataManager poComDataMgr;
            
        #endregion

        /// <summary>
        /// 送信用 最大SEQ No 65535
        /// ※0001〜FFFFの範囲で使用されるため、65535送信後
        /// 1に遷移させる。
        /// </summary>
        private UInt16 psSequenceNo = 0x0001;

        /// <summary>
        /// スレッドを起動するか
        /// </summary>
        private Boolean pbThreadRunning = true;

        /// <summary>
        /// 送信スレッド
        /// </summary>
        private Thread pthSendThread;
        /// <summary>
        /// Only stores references; no thread starts until Start. The secondary control is used only
        /// when the active router is not the primary.
        /// </summary>
        public ComSendThread(ComDataManager oComDataMgr, NT110TcpControl oTcpCtrlPri, NT110TcpControl oTcpCtrlSec)
        {
            this.poComDataMgr = oComDataMgr;
            this.poTcpControlPri = oTcpCtrlPri;
            this.poTcpControlSec = oTcpCtrlSec;
        }

        /// <summary>
        /// 送信スレッドのシーケンスナンバーを初期化する
        /// </summary>
        public void InitSequenceNo()
        {
            // Affects only the counter for non-reply commands; the next non-reply send gets 1.
            this.psSequenceNo = 0x0001;
        }

        #region IComStsAccessor メンバ (For StatusInterface)  
        // meneger_process 統合化対応
        /// <summary>
        /// 本クラスのクラス識別ID
        /// ※本IDを元に共有変数(ステータス)の世代管理を行う
        /// </summary>
        enComStsAccessor IComStsAccessor.AccessorID
        {
            get { return (enComStsAccessor.Sender); }
        }

        /// <summary>
        /// 指定の状態で行動するか
        /// </summary>
        /// <param name="enStatus"></param>
        /// <returns></returns>
        bool IComStsAccessor.HaveToDoAction(enComStatus enStatus)
        {
            bool bReturn = false;
            // True only for Demanded, DemandAccepted and ReSend; every other status returns false.
            if (enStatus == enComStatus.Demanded || enStatus == enComStatus.DemandAccepted || enStatus == enComStatus.ReSend)
            {
                bReturn = true;
            }
            return (bReturn);
        }
        #endregion

        #region 送信スレッド起動・停止

        /// <summary>
        /// 送信用スレッドを起動する
        /// </summary>
        /// <returns></returns>
        public bool Start()
        {
            try
            {
                // A second call while a thread exists returns false and starts nothing.
                if (this.pthSendThread == null)
                {
                    // The flag is set back to true before starting, so a thread started after an
                    // earlier Stop does not exit at once.
                    this.pbThreadRunning = true;
                    this.pthSendThread = new System.Threading.Thread(RunSend);
                    this.pthSendThread.Name = "TCP Send";
                    this.pthSendThread.Start();
                    Logger.GetInstance().Info("Start SendThread @ ComSendThread.Start()");

                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                Logger.GetInstance().Error("SendThread Error", e);
                return false;
            }
        }

        /// <summary>
        /// 送信用スレッドを終了する
        /// </summary>
        public void Stop()
        {
            if (this.pthSendThread == null)
            {

                return;
            }

            try
            {
				// The loop sees the cleared flag only at its next iteration, after the current
				// dequeue wait or send finishes.
				this.pbThreadRunning = false;
				if(!this.pthSendThread.Join(ComConst.SEND_THREAD_STOP_TIMEOUT))
				{
                    // Used only when Join times out.
                    this.pthSendThread.Abort();
                    Logger.GetInstance().Warn("Thread aborted. @ ComSendThread.Stop");
                }
                Logger.GetInstance().Info("SendThread Fin @ ComSendThread.Stop");
            }
            catch (ThreadStateException)
            {
                // Even then the reference is cleared below.
                Logger.GetInstance().Debug("スレッドが起動してなかったのに、終了が呼ばれた！！");
            }

            // Clearing the reference lets a later Start create a new thread.
            this.pthSendThread = null;
        }

        /// <summary>
        /// 送信スレッドの基本形
        /// 送信queから１データずつ取り出して、
        /// 送信バイナリを作成して、送信を行う
        /// </summary>
        private void RunSend()
        {
            try
            {
                while (this.pbThreadRunning)
                {
                    // The return value is ignored. A failed send is not retried, because the item
                    // has already been dequeued.
                    this.SendByteArray();
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop and this thread. The error box names the thread, and
                // nothing here restarts it.
                Common.McMessageBox.Error(String.Format(Common.Properties.Resources.MSG_ERR_THREAD_IS_DEAD, "ComSendThread"),
                    Common.Properties.Resources.CAPTION_ERROR, ex);
            }
        }

        /// <summary>
        /// Returns NG_TIMEOUT when nothing was dequeued, NG for a null item, an empty body or a
        /// failed send, and OK otherwise.
        /// </summary>
        private int SendByteArray()
        {
            int iRtnValue = (int)enErrorCode.OK;

            NT110_QueueData sendData = new NT110_QueueData();

            // 送信Queからデータを引き出す
            if (poComDataMgr.GetDataFromSendQue(ref sendData) == (int)enErrorCode.NG)
            {
                return (int)enErrorCode.NG_TIMEOUT;
            }

            if (sendData == null)
            {
                return (int)enErrorCode.NG;
            }

            ushort usRouterId;
            Byte[] cmdData = sendData.nt110_body;
            if (cmdData == null || cmdData.Count() == 0)
            {
                return (int)enErrorCode.NG;
            }

            //現在のプロセスステータスを参照し、プライマリ・セカンダリクラスへ送信判定を投げる
            if (ComStatusManager.GetInstance().ActiveRouter == enRouter.Primary)
            {
                usRouterId = (ushort)Config.PRI_ROUTER_ID;
            }
            else
            {
                usRouterId = (ushort)Config.SEC_ROUTER_ID;
            }
            
            #region データヘッダ作成
            
            // 2011/01/18 レスポンスの場合は、受信したシーケンスNOを使用するように変更
            // 2012/12/21 再投や外部I/Fによって、送信キューに入った瞬間から、受信済みのシーケンスNo≠直近受信シーケンスNo
            // となる場合があるので、送信キューから送信する直前で、送信シーケンスNoを採番する。
            bool bIsReply = ((sendData.nt110_header.nt110_commandId & 0x000F) == 2); //要求返信
            if (bIsReply)
            {
                sendData.nt110_header.nt110_seqNo = poComDataMgr.ResponseSeqNo;
            }
            else
            {
                sendData.nt110_header.nt110_seqNo = this.psSequenceNo;
                // Without this check a ushort would wrap from 65535 to 0. Instead, 65535 is
                // followed by 1, so 0 is never sent.
                if (this.psSequenceNo == (ushort)65535)
                {
                    this.psSequenceNo = (ushort)1;
                }
                else
                {
                    this.psSequenceNo++;
                }
            }
            // The from and to IDs are overwritten on every item whatever the queued header held.
            // The header is serialized only after all fields are set.
            sendData.nt110_header.nt110_fromId = (NT110_FromToId)Config.MY_HOST_PC_ID;
            sendData.nt110_header.nt110_toId = NT110_FromToId.FT_DSP;
            Byte[] headerData = sendData.nt110_header.ToBytes();
            #endregion
            
            //送信処理
            bool bSendRtnValue = true;
            if (usRouterId == (ushort)Config.PRI_ROUTER_ID)
            {
                // The `&=` operator does not short-circuit, so the body is still sent when the
                // header send fails, and the result stays false if either call fails.
                bSendRtnValue &= poTcpControlPri.Send(headerData);
                // Sends nt110_dataSize bytes of the body starting at nt110_offset.
                bSendRtnValue &= poTcpControlPri.Send(cmdData, sendData.nt110_offset, (int)sendData.nt110_header.nt110_dataSize, false);
            }
            else
            {
                bSendRtnValue &= poTcpControlSec.Send(headerData);
                bSendRtnValue &= poTcpControlSec.Send(cmdData, sendData.nt110_offset, (int)sendData.nt110_header.nt110_dataSize, false);
            }
            if (bSendRtnValue == false)
            {
                iRtnValue = (int)enErrorCode.NG;
            }

            return iRtnValue;
        }
        #endregion
    }
}
