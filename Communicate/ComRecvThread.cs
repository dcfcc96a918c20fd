using System;
using System.Threading;
using MixingConsole.Common;
using MixingConsole.Data;

namespace MixingConsole.Communicate
{
    /// <summary>
    /// 概要： NT110の受信スレッド
    ///        現用系ルータの受信Queから1フレームずつ取り出し、
    ///        (1) ComFacadeが待っている応答なら、排他ステータスを受信処理中→全受信済みに進めて
    ///            受信Queに渡す。
    ///        (2) コンソールからのテーブル取得要求なら、テーブルを応答する。
    ///        (3) それ以外はFactoryDataで受信クラスを作り、OnReceivedを実行する。
    /// Every frame's sequence number becomes ComDataManager.ResponseSeqNo, the number the send
    /// thread puts on the replies (command ids whose low nibble is 2).
    /// </summary>
    public class ComRecvThread : IComStsAccessor
    {
        #region 定数
        /// <summary>
        /// 受信Queの監視時間 10 msec
        /// </summary>
        private const int WAIT_LOOP_INTERVAL = 10;

        /// <summary>
        /// How long a reply may wait for ComFront to finish handing over its request (ms).
        /// </summary>
        private const int EXCLUSION_WAIT_MAX = 1000;

        /// <summary>
        /// Largest reply body joined from several frames (bytes); a longer length is not believed.
        /// </summary>
        private const int JOINED_BODY_MAX = 64 * 1024 * 1024;
        #endregion

        #region フィールド
        private Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// NT110送受信用ライブラリのデータ管理クラス
        /// </summary>
        private ComDataManager poComDataMgr;

        /// <summary>
        /// 現用系ルータの受信Que (switched by SwitchRouter)
        /// </summary>
        private volatile SyncQueue poTcpRecvQue;

        /// <summary>
        /// 受信コマンド処理クラス
        /// </summary>
        private CmdReceiver poCmdReceiver = new CmdReceiver();

        /// <summary>
        /// 受信スレッド
        /// </summary>
        private Thread pthRecvThread;

        /// <summary>
        /// スレッドを起動するか
        /// </summary>
        private volatile bool pbThreadRunning = true;

        /// <summary>
        /// The reply ComFacade waits for: its command id and how its body is read.
        /// </summary>
        private readonly object poReplyLock = new object();
        private bool pbReplyExpected;
        private ushort pusReplyCmdId;
        private Func<NT110_QueueData, BaseData> poReplyDecoder;
        private Func<byte[], int, int> poReplyLength;

        /// <summary>
        /// A reply body that comes in several frames, while it is joined.
        /// </summary>
        private byte[] pabyPartial;
        private int piPartialFilled;
        private ushort pusPartialCmdId;
        #endregion

        #region 生成
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="aoComDataMgr">データ管理クラス</param>
        /// <param name="aoTcpRecvQue">現用系ルータの受信Que</param>
        public ComRecvThread(ComDataManager aoComDataMgr, SyncQueue aoTcpRecvQue)
        {
            this.poComDataMgr = aoComDataMgr;
            this.poTcpRecvQue = aoTcpRecvQue;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// The receiver handed to OnReceived (it holds the mode-change timer).
        /// </summary>
        public CmdReceiver CmdReceiver
        {
            get { return this.poCmdReceiver; }
        }
        #endregion

        #region IComStsAccessor メンバ
        /// <summary>
        /// 本クラスのクラス識別ID
        /// </summary>
        enComStsAccessor IComStsAccessor.AccessorID
        {
            get { return enComStsAccessor.Reciver; }
        }

        /// <summary>
        /// The receiver takes over a request that waits for its reply, and keeps it while it
        /// processes the reply.
        /// </summary>
        bool IComStsAccessor.HaveToDoAction(enComStatus enStatus)
        {
            return (enStatus == enComStatus.WaitingRecv || enStatus == enComStatus.RecvDataProcessing);
        }
        #endregion

        #region 受信スレッド起動・停止
        /// <summary>
        /// 受信用スレッドを起動する
        /// </summary>
        public bool Start()
        {
            try
            {
                if (this.pthRecvThread == null)
                {
                    this.pbThreadRunning = true;
                    this.pthRecvThread = new Thread(this.RunRecv);
                    this.pthRecvThread.Name = "TCP Recv";
                    this.pthRecvThread.IsBackground = true;
                    this.pthRecvThread.Start();
                    this.poLogger.Info("Start RecvThread @ ComRecvThread.Start()");
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                this.poLogger.Error("RecvThread Error", e);
                return false;
            }
        }

        /// <summary>
        /// 受信用スレッドを終了する
        /// </summary>
        public void Stop()
        {
            this.poCmdReceiver.pTimerModeChange.Stop();
            if (this.pthRecvThread == null)
            {
                return;
            }
            try
            {
                this.pbThreadRunning = false;
                if (!this.pthRecvThread.Join(5000))
                {
                    this.pthRecvThread.Abort();
                    this.poLogger.Warn("Thread aborted. @ ComRecvThread.Stop");
                }
                this.poLogger.Info("RecvThread Fin @ ComRecvThread.Stop");
            }
            catch (ThreadStateException ex)
            {
                this.poLogger.Error("ThreadStateException @ ComRecvThread.Stop", ex);
            }
            this.pthRecvThread = null;
        }

        /// <summary>
        /// Reads the given link's queue from the next loop on (the active router changed).
        /// </summary>
        public void SwitchRouter(SyncQueue aoTcpRecvQue)
        {
            this.poTcpRecvQue = aoTcpRecvQue;
        }
        #endregion

        #region 応答待ち
        /// <summary>
        /// Registers the reply ComFacade waits for. A frame with this command id is then read with
        /// the decoder and handed over through the receive queue. aoLength (may be null) gives the
        /// whole body length from the first frame, for a reply longer than one frame.
        /// </summary>
        public void SetExpectedReply(ushort ausCmdId, Func<NT110_QueueData, BaseData> aoDecoder, Func<byte[], int, int> aoLength)
        {
            lock (this.poReplyLock)
            {
                this.pusReplyCmdId = ausCmdId;
                this.poReplyDecoder = aoDecoder;
                this.poReplyLength = aoLength;
                this.pbReplyExpected = true;
                this.pabyPartial = null;
            }
        }

        /// <summary>
        /// No reply is awaited any more; a late one is handled like any other frame.
        /// </summary>
        public void ClearExpectedReply()
        {
            lock (this.poReplyLock)
            {
                this.pbReplyExpected = false;
                this.poReplyDecoder = null;
                this.poReplyLength = null;
            }
        }

        private Func<byte[], int, int> GetReplyLength(ushort ausCmdId)
        {
            lock (this.poReplyLock)
            {
                return (this.pbReplyExpected && this.pusReplyCmdId == ausCmdId) ? this.poReplyLength : null;
            }
        }

        private Func<NT110_QueueData, BaseData> GetReplyDecoder(ushort ausCmdId)
        {
            lock (this.poReplyLock)
            {
                if (this.pbReplyExpected && this.pusReplyCmdId == ausCmdId)
                {
                    return this.poReplyDecoder;
                }
                return null;
            }
        }
        #endregion

        #region 受信処理
        /// <summary>
        /// 受信スレッドの基本形
        /// </summary>
        private void RunRecv()
        {
            try
            {
                while (this.pbThreadRunning)
                {
                    NT110_QueueData oRecv = null;
                    SyncQueue oQue = this.poTcpRecvQue;
                    if (oQue == null)
                    {
                        Thread.Sleep(WAIT_LOOP_INTERVAL);
                        continue;
                    }
                    if (!oQue.DeQ_Wait(ref oRecv, WAIT_LOOP_INTERVAL) || oRecv == null)
                    {
                        continue;
                    }
                    try
                    {
                        this.CommandReceived(oRecv);
                    }
                    catch (ThreadAbortException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        // One bad frame must not end the receive side.
                        this.poLogger.Error("Received frame could not be handled. CmdId = 0x" + oRecv.nt110_header.nt110_commandId.ToString("X4") + " @ ComRecvThread.CommandReceived", ex);
                    }
                }
            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                McMessageBox.Error(string.Format(Common.Properties.Resources.MSG_ERR_THREAD_IS_DEAD, "ComRecvThread"),
                    Common.Properties.Resources.CAPTION_ERROR, ex);
            }
        }

        /// <summary>
        /// One frame from the active router.
        /// </summary>
        private void CommandReceived(NT110_QueueData aoRecv)
        {
            ushort usCmdId = aoRecv.nt110_header.nt110_commandId;
            this.poComDataMgr.ResponseSeqNo = aoRecv.nt110_header.nt110_seqNo;

            // A reply longer than one frame is joined first.
            aoRecv = this.JoinFrames(aoRecv);
            if (aoRecv == null)
            {
                return;
            }

            // (1) the reply to ComFacade's request
            Func<NT110_QueueData, BaseData> oDecoder = this.GetReplyDecoder(usCmdId);
            if (oDecoder != null && this.AcceptReply(aoRecv, oDecoder))
            {
                return;
            }

            // (2) the console fetches a table from this side (e.g. the setup tables it asked for
            //     after SETUP_DATA_CONFIRM): answered like the standby thread does
            if (usCmdId == (ushort)enCmdHeaderKind.TableGetRequest)
            {
                this.AnswerTableGetRequest(aoRecv);
                return;
            }

            // (3) notices and requests of the console
            BaseData oData = this.poComDataMgr.FactoryData(aoRecv);
            this.Dispatch(oData);
        }

        /// <summary>
        /// Joins the frames of a reply body longer than one frame (the awaited reply's length
        /// function gives its whole length). Returns the whole reply once its last frame is in,
        /// the frame itself when it is complete, and null while frames are missing; meanwhile the
        /// exchange is kept in RecvDataProcessing, which holds off the receive timeout.
        /// </summary>
        private NT110_QueueData JoinFrames(NT110_QueueData aoRecv)
        {
            ushort usCmdId = aoRecv.nt110_header.nt110_commandId;
            int iHere = aoRecv.nt110_body.Length - aoRecv.nt110_offset;
            if (this.pabyPartial != null && this.pusPartialCmdId != usCmdId)
            {
                this.poLogger.Warn("Split reply 0x" + this.pusPartialCmdId.ToString("X4") + " broken off. @ ComRecvThread.JoinFrames");
                this.pabyPartial = null;
            }
            if (this.pabyPartial == null)
            {
                Func<byte[], int, int> oLength = this.GetReplyLength(usCmdId);
                int iTotal = (oLength != null) ? oLength(aoRecv.nt110_body, aoRecv.nt110_offset) : iHere;
                if (iTotal <= iHere || iTotal > JOINED_BODY_MAX)
                {
                    return aoRecv;
                }
                this.pabyPartial = new byte[iTotal];
                this.piPartialFilled = 0;
                this.pusPartialCmdId = usCmdId;
            }

            int iCopy = Math.Min(iHere, this.pabyPartial.Length - this.piPartialFilled);
            Array.Copy(aoRecv.nt110_body, aoRecv.nt110_offset, this.pabyPartial, this.piPartialFilled, iCopy);
            this.piPartialFilled += iCopy;
            if (this.piPartialFilled < this.pabyPartial.Length)
            {
                ComStatusManager oStsMgr = ComStatusManager.GetInstance();
                enComStatus enSts = oStsMgr.GetComSts(this);
                if (enSts == enComStatus.WaitingRecv || enSts == enComStatus.RecvDataProcessing)
                {
                    oStsMgr.SetComSts(enComStatus.RecvDataProcessing, this, false);
                }
                return null;
            }
            NT110_QueueData oWhole = new NT110_QueueData(aoRecv.nt110_header, this.pabyPartial, 0);
            this.pabyPartial = null;
            return oWhole;
        }

        /// <summary>
        /// Takes the awaited reply through the exclusive status: WaitingRecv → RecvDataProcessing
        /// → AllRecved, with the decoded reply in the receive queue for ComFacade. Returns false
        /// when no request waits (a late reply), so that the frame is handled as a notice.
        /// </summary>
        private bool AcceptReply(NT110_QueueData aoRecv, Func<NT110_QueueData, BaseData> aoDecoder)
        {
            ComStatusManager oStsMgr = ComStatusManager.GetInstance();
            int iStart = Environment.TickCount;
            enComStatus enSts = oStsMgr.GetComSts(this);
            // ComFront may still be handing its request over; wait for it briefly.
            while (enSts == enComStatus.ExclusionDenied && Environment.TickCount - iStart < EXCLUSION_WAIT_MAX)
            {
                Thread.Sleep(1);
                enSts = oStsMgr.GetComSts(this);
            }
            if (enSts != enComStatus.WaitingRecv && enSts != enComStatus.RecvDataProcessing)
            {
                this.poLogger.Warn("Reply 0x" + aoRecv.nt110_header.nt110_commandId.ToString("X4") + " without a waiting request. Status = " + enSts + " @ ComRecvThread.AcceptReply");
                return false;
            }

            oStsMgr.SetComSts(enComStatus.RecvDataProcessing, this, false);
            BaseData oReply = null;
            try
            {
                oReply = aoDecoder(aoRecv);
            }
            catch (Exception ex)
            {
                this.poLogger.Error("Reply 0x" + aoRecv.nt110_header.nt110_commandId.ToString("X4") + " could not be read. @ ComRecvThread.AcceptReply", ex);
            }
            this.ClearExpectedReply();
            if (oReply != null)
            {
                try
                {
                    this.Dispatch(oReply);
                }
                catch (Exception ex)
                {
                    // The reply's own handling failed (e.g. no screen to show it); the reply is
                    // still handed over.
                    this.poLogger.Error("Reply 0x" + aoRecv.nt110_header.nt110_commandId.ToString("X4") + " handling failed. @ ComRecvThread.AcceptReply", ex);
                }
                this.poComDataMgr.SetDataToRecvQue(oReply);
            }
            // A reply that could not be read leaves the queue empty: ComFacade takes that as a
            // failed request.
            oStsMgr.SetComSts(enComStatus.AllRecved, this, true);
            return true;
        }

        /// <summary>
        /// Answers a table request with the table's data (no answer for an unknown table).
        /// </summary>
        private void AnswerTableGetRequest(NT110_QueueData aoRecv)
        {
            TableGetRequest oReq = new TableGetRequest();
            oReq.GetRecvData(aoRecv.nt110_body, aoRecv.nt110_offset);
            if (oReq.TableInfo == null)
            {
                this.poLogger.Warn("TableGetRequest without a table. @ ComRecvThread.AnswerTableGetRequest");
                return;
            }
            this.poLogger.Info("Received 'TableGetRequest' Code = 0x" + oReq.TableInfo.uiUniqueCode.ToString("X8"));

            TableGetResponse oRes = new TableGetResponse();
            oRes.TableInfo = oReq.TableInfo;
            oRes.TableData = TableData.GetResponseTable(oReq);
            if (oRes.TableData == null)
            {
                this.poLogger.Warn("Received 'TableGetRequest', but TableData is Null. @ ComRecvThread.AnswerTableGetRequest");
                return;
            }
            ComFacade.GetInstance().SendData(this.poComDataMgr, oRes);
        }

        /// <summary>
        /// Runs the received command's own handling.
        /// </summary>
        private void Dispatch(BaseData aoData)
        {
            IConverableToObject oConv = aoData as IConverableToObject;
            if (oConv == null)
            {
                return;
            }

            CMD_Common oCommon = aoData as CMD_Common;
            oConv.OnReceived(this.poCmdReceiver);
            if (oCommon == null)
            {
                return;
            }

            if (oCommon.ushCommandID == enCommunicationCommandID.MSG_MODE_COMMAND_NOTIFY)
            {
                // The console said how long its mode change takes: a request waiting for its end
                // gets that long (the same time as the mode-change timer).
                if (ComStatusManager.GetInstance().GetComSts() == enComStatus.WaitingRecv)
                {
                    ComStatusManager.GetInstance().StartTimeoutCheck((int)(oCommon.NotifyID * 1000 + 5000));
                }
            }
            else if (oCommon.ushCommandID == enCommunicationCommandID.MSG_MODE_END)
            {
                ComFacade.GetInstance().HideAsyncDialog();
            }
        }
        #endregion
    }
}
