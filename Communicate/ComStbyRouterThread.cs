/*
 * Runs a high-priority thread that serves the stand-by router connection. Each loop waits briefly
 * on the receive queue. A message that arrives is decoded by ComDataManager and dispatched by its
 * type. A wait that ends empty sends any offline command requested through ComFacade instead.
 * Replies go through Send, which builds an NT110 header and sends header and body over the current
 * TCP control. Results reach the rest of the program only through ComFacade and ComStatusManager
 * properties. psRecvSeqNo, set on every receive, carries a request's sequence number into the
 * response to it.
 */
using System;
using System.Linq;
using System.Threading;
using MixingConsole.Common;
using MixingConsole.Data;
using MixingConsole.FrameWork;

namespace MixingConsole.Communicate
{
    /// <summary>
    /// コミュニケート管理層スレッド
    /// </summary>
    public class ComStbyRouterThread
    {
        /// <summary>
        /// Start creates a thread only while this is null, and Stop sets it back to null, so Start
        /// after Stop begins a fresh thread.
        /// </summary>
        private Thread pThread;
        /// <summary>
        /// 通信データ管理オブジェクト
        /// </summary>
        private ComDataManager poComDataMgr;
        /// <summary>
        /// 受信待ち行列
        /// </summary>
        private SyncQueue poTcpRecvQue;
        /// <summary>
        /// TCPコントロール
        /// </summary>
        private NT110TcpControl poTcpControl;
        /// <summary>
        /// シーケンスNo.部を更新する
        /// </summary>
        private UInt16 psSequenceNo = 1;
        /// <summary>
        /// The sequence number of the last request received, used as the sequence number of the
        /// response Send makes to it.
        /// </summary>
        private UInt16 psRecvSeqNo = 0;
        /// <summary>
        /// ルータの手動切替アクション
        /// </summary>
        public System.Action OnSwitchRouter;


        /// <summary>
        /// 自スレッド稼動中フラグ（trueで稼動中）
        /// </summary>
        private bool pbThreadRunning = true;

        /// <summary>
        /// Being private, this constructor stops outside code from creating the object without a
        /// data manager, connection and queue.
        /// </summary>
        private ComStbyRouterThread()
        {
        }

        /// <summary>
        /// Only stores the three references; no thread runs until Start is called.
        /// </summary>
        public ComStbyRouterThread(ComDataManager aoComDataMgr, NT110TcpControl aoStbyTcpControl, SyncQueue aoStbyTcpRecvQue)
        {
            poComDataMgr = aoComDataMgr;
            poTcpControl= aoStbyTcpControl;
            poTcpRecvQue = aoStbyTcpRecvQue;
        }

        /// <summary>
        /// Resets only the numbering of commands this side starts; psRecvSeqNo, used for responses,
        /// is left as it is.
        /// </summary>
        public void InitSequenceNo()
        {
            psSequenceNo = 1;
        }


        public bool Start()
        {
            try
            {
                // If a thread already exists, Start does nothing and still returns true; false
                // comes only from an exception while creating or starting it.
                if (pThread == null)
                {
                    // The flag must be set back to true here because Stop leaves it false, and a
                    // new loop would otherwise exit at once.
                    pbThreadRunning = true;
                    pThread = new Thread(RunThread);
                    pThread.Priority = ThreadPriority.Highest;
                    pThread.Name = "StbyRouter";
                    pThread.Start();
                    Logger.GetInstance().Info("_sb_Start Thread @ ComStbyRouterThread.Start()");
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.GetInstance().Error("_sb_ComStbyRouterThread Error", ex);
                return false;
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            if (pThread == null)
            {
                return;
            }

            try
            {
                pbThreadRunning = false;
                // The loop checks the flag after each short DeQ_Wait, so Join normally returns
                // well within the 5000 ms; Abort is the fallback.
                if (!pThread.Join(5000))
                {
                    pThread.Abort();
                    Logger.GetInstance().Warn("_sb_Thread aborted. @ ComStbyRouterThread.Stop()");
                }
                Logger.GetInstance().Info("_sb_ComSecRouterThread Fin @ ComStbyRouterThread.Stop()");
            }
            catch (ThreadStateException ex)
            {
                Logger.GetInstance().Error("_sb_ThreadStateException @ ComStbyRouterThread.Stop()", ex);
            }
            // Cleared even after a ThreadStateException, so a later Start can create a new thread.
            pThread = null;
        }

        /// <summary>
        /// スレッド処理
        /// </summary>
        private void RunThread()
        {
            try
            {
                // One instance is reused for the whole loop, and DeQ_Wait fills it by ref on each
                // successful dequeue.
                NT110_QueueData recvQueue = new NT110_QueueData();
                Logger.GetInstance().Info("_sb_Start Thread @ ComStbyRouterThread.RunThread()");
                //受信処理
                while (this.pbThreadRunning)
                {
                    //受信待ちの場合
                    if (!poTcpRecvQue.DeQ_Wait(ref recvQueue, 1))
                    {
                        //ＢＵＳＹ処理
                         SendCmdAtStby();
                         // Outgoing commands are sent only when a wait ends with nothing received,
                         // so a steady stream of incoming messages delays any pending request.
                         continue;
                    }
                    CommandReceivedAtStby(recvQueue);
                }
            }
            catch (Exception e)
            {
                // Any exception ends the loop and the thread, but pThread stays non-null, so Start
                // does nothing until Stop has been called.
                McMessageBox.Error(string.Format(Common.Properties.Resources.MSG_ERR_THREAD_IS_DEAD, "ComStbyRouterThread"), Common.Properties.Resources.CAPTION_ERROR, e);
            }
        }

        private void CommandReceivedAtStby(NT110_QueueData recvQueue)
        {
            Logger.GetInstance().Info("_sb_ Data Received.");
            // Recorded before decoding, so a response built from this message carries the
            // request's sequence number.
            psRecvSeqNo = recvQueue.nt110_header.nt110_seqNo;

            // Each recognised type is handled and returns at once; a type that matches nothing is
            // only logged.
            BaseData loRecvCmd = poComDataMgr.FactoryData(recvQueue);
            // A table request is answered with the same TableInfo plus the looked-up table data.
            TableGetRequest loMsg = loRecvCmd as TableGetRequest;
            if (loMsg != null)
            {
                Logger.GetInstance().Info("_sb_Received 'TableGetResponse'");

                TableGetResponse loSendCmd = new TableGetResponse();
                loSendCmd.TableInfo = loMsg.TableInfo;
                loSendCmd.TableData = TableData.GetResponseTable(loMsg);
                // When no table data is found, no response is sent at all.
                if (loSendCmd.TableData == null)
                {
                    Logger.GetInstance().Warn("_sb_Received 'TableGetResponse', but TableData is Null.");
                    return;
                }
                this.Send(loSendCmd);
                return;
            }

            CompleteSwitchSystemCmd loCmdSwitch = loRecvCmd as CompleteSwitchSystemCmd;
            if (loCmdSwitch != null)
            {
                // Logs the command code and the from and to router IDs as four-digit hex.
                Logger.GetInstance().Ope("SB CmdCode:0x" + loCmdSwitch.CmdHeaderKind.ToString("X4") + ",CurAct:0x" + loCmdSwitch.aSwitchYuanRouterID.ToString("X4") + ",NxtAct:0x" + loCmdSwitch.aSwitchToRouterID.ToString("X4"));
                //モード別処理情報取得
                if (ComStatusManager.Mode != enModeCode.RTR_Switching)
                {
                    Logger.GetInstance().Warn("_sb_Mode is not RouterSwitching @ CommandReceivedAtStby()");
                }

                //プライマリルータ/セカンダリルータ切替、保存応答ステータス初期化
                ComStatusManager.GetInstance().ActiveRouter = poTcpControl.Router;
                // Both the active router and the last-send router become this stand-by
                // connection's router.
                ComStatusManager.GetInstance().LastSendRouter = poTcpControl.Router;
                // Invoked without a null check, so OnSwitchRouter must be assigned first;
                // otherwise the exception ends the thread through RunThread's catch.
                this.OnSwitchRouter();
                //NWチェック開始、ルータ応答残り時間開始
                ComStatusManager.GetInstance().StartNetCheckTimer();

                // The mode returns to Undefine only after the net-check timer has started.
                ComStatusManager.Mode = enModeCode.Undefine;
                // A wrong mode is only warned about above; the switch still goes ahead.
                return;
            }

            LogGetCmd loLog = loRecvCmd as LogGetCmd;
            if (loLog != null)
            {
                Logger.GetInstance().Info("_sb_LogGetCmd Received. @ CommandReceivedAtStby LogSize = 0x" + loLog.LogSize.ToString("X"));
                // The log data is passed on through ComFacade, which is the only way the requester
                // sees the result.
                ComFacade.GetInstance().RetLogDataStb = loLog.LogData;
                return;
            }

            LogClearCmd loLogClear = loRecvCmd as LogClearCmd;
            if (loLogClear != null)
            {
                Logger.GetInstance().Info("_sb_LogClearCmd Received. @ CommandReceivedAtStby Result = 0x" + loLogClear.Result.ToString("X"));
                // Setting OfflineCmdResponse reports completion of the LogClear command that
                // SendCmdAtStby sent.
                ComFacade.GetInstance().OfflineCmdResponse = enOfflineCmdRequest.LogClear;
                return;
            }

            WakeupRequest loWakeUp = loRecvCmd as WakeupRequest;
            if (loWakeUp != null)
            {
                Logger.GetInstance().Info("Wakeup Request from Sby Router");
                //オフライン遷移処理
                ComStatusManager.Mode = enModeCode.Offline;

                //ビジーへの遷移待ちスレッドの処理が完了するまで待つ
                if (ComFacade.GetInstance().InvokeExist(enInvokeId.ShowBusyDialog))
                {
                    // The dialog is shown only when a ShowBusyDialog invoke is pending.
                    ComFacade.GetInstance().ShowAsyncDialog();
                }

                //待機系ルータへの通信処理を開始する旨を現用系に伝える
                ComStatusManager.GetInstance().IgnoreRouter = true;
                // While IgnoreRouter is true, other code is told to stop its own traffic.
                return;
            }

            StartOperationRequest loStartOperation = loRecvCmd as StartOperationRequest;
            if (loStartOperation != null)
            {
                // The handler sleeps 200 ms below on this thread, so queued messages and pending
                // sends wait that long.
                Logger.GetInstance().Info("Start Operation Request from Sby Router");
                //スレッドの処理が終了し、Offline遷移待ちする
                ComStatusManager.Mode = enModeCode.Undefine;

                //現用系からの要求が終わるまで少し待つ
                Thread.Sleep(200);

                //NT-110機器に通信を再開する
                ComStatusManager.GetInstance().IgnoreRouter = false;

                //ビジーダイアログ非表示処理
                ComFacade.GetInstance().AsyncOffline();
                return;
            }

            TimeSetCmd loTime = loRecvCmd as TimeSetCmd;
            if (loTime != null)
            {
                Logger.GetInstance().Info("_sb_TimeSetCmd Received. @ CommandReceivedAtStby Result = 0x" + loTime.Result.ToString("X"));
                // Reports completion of the TimeSet command sent from SendCmdAtStby, in the same
                // way as LogClear.
                ComFacade.GetInstance().OfflineCmdResponse = enOfflineCmdRequest.TimeSet;
                return;
            }

            FirmVersionReq loFirmVer = loRecvCmd as FirmVersionReq;
            if (loFirmVer != null)
            {
                // The same FirmVersionReq type that SendCmdAtStby sends also carries the reply;
                // the whole object is stored.
                ComFacade.GetInstance().StandbyFirmVerRecv = loFirmVer ;
                return;
            }

            // A null result from FactoryData also ends up here, because every as cast on null
            // gives null; nothing is sent back.
            Logger.GetInstance().Info("_sb_ Not Valid Command.");
            return;
        }


        /// <summary>
        /// コマンド送信
        /// </summary>
        /// <param name="aoSendCmd">送信コマンド</param>
        private bool Send(BaseData aoSendCmd)
        {
            // The body is serialized first because its length fills nt110_dataSize.
            byte[] data = aoSendCmd.ToByte();

            bool isResponse;

            NT110_Header loHeader = new NT110_Header();
            // A command code whose low four bits equal the Secondary value counts as a response
            // and reuses the received sequence number. Every other command takes the next number
            // from psSequenceNo.
            isResponse = ((aoSendCmd.CmdHeaderKind & 0x000F) == (int)enRouter.Secondary);
            if(isResponse ){
                // Send runs only on this thread, so this is the number of the most recently
                // received message.
                loHeader.nt110_seqNo = psRecvSeqNo;
            }else{
                loHeader.nt110_seqNo = this.psSequenceNo;
                // Numbering wraps from 65535 back to 1 and skips 0, the same start value that
                // InitSequenceNo sets.
                if (psSequenceNo == 65535)
                {
                    psSequenceNo = 1;
                }else{
                    psSequenceNo++;
                }
            }

            // The from-ID comes from configuration, and every message is addressed to FT_DSP.
            loHeader.nt110_fromId = (NT110_FromToId)Common.Config.MY_HOST_PC_ID;

            loHeader.nt110_toId = NT110_FromToId.FT_DSP;
            loHeader.nt110_commandId = aoSendCmd.CmdHeaderKind;
            loHeader.nt110_dataSize = (uint)data.Length;

            byte[] headerDataArry = loHeader.ToBytes();

            // The header and the body go out as two separate sends, and the header gives the body
            // length in nt110_dataSize.
            this.poTcpControl.Send(headerDataArry, true);
            this.poTcpControl.Send(data, true);

            // Returns true whenever serializing and both sends complete without throwing; the
            // callers shown here ignore the value.
            return true;
        }
        /// <summary>
        /// Changes the connection and the queue that the running thread uses from its next loop
        /// onward; the thread itself keeps running.
        /// </summary>
        public void SwitchRouter(NT110TcpControl aoStbyTcpControl, SyncQueue aoStbyTcpRecvQue)
        {
            // RunThread reads poTcpRecvQue on each loop, so its next wait uses the new queue. A
            // message already dequeued is answered through whichever control is current when Send
            // runs.
            poTcpControl = aoStbyTcpControl;
            poTcpRecvQue = aoStbyTcpRecvQue;
        }

        private void SendLogCmdAtStby()
        {
            switch (ComFacade.GetInstance().LogCmdRequest)
            {
                case enLogCmdRequest.None:
                    //処理なし
                    break;
                case enLogCmdRequest.Get:
                    Send(new LogGetCmd());
                    ComFacade.GetInstance().LogCmdRequest = enLogCmdRequest.None;
                    break;
                case enLogCmdRequest.Clear:
                    Send(new LogClearCmd());
                    ComFacade.GetInstance().LogCmdRequest = enLogCmdRequest.None;
                    break;
            }

        }

        /// <summary>
        /// Called on every wait that ends empty. With no request pending, it returns immediately.
        /// </summary>
        private void SendCmdAtStby()
        {
            // Each request is cleared only after its command has been sent, so one request sends
            // exactly one command. A request set while Send is running can be overwritten by None.
            switch (ComFacade.GetInstance().OfflineCmdRequest)
            {
                case enOfflineCmdRequest.None:
                    return;
                case enOfflineCmdRequest.LogGet:
                    Send(new LogGetCmd());
                    ComFacade.GetInstance().OfflineCmdRequest = enOfflineCmdRequest.None;
                    return;
                case enOfflineCmdRequest.LogClear:
                    Send(new LogClearCmd());
                    ComFacade.GetInstance().OfflineCmdRequest = enOfflineCmdRequest.None;
                    return;
                case enOfflineCmdRequest.TimeSet:
                    Send(new TimeSetCmd());
                    ComFacade.GetInstance().OfflineCmdRequest = enOfflineCmdRequest.None;
                    return;
                case enOfflineCmdRequest.FirmVersionGet:
                    //対象UNIT_IDを取得
                    ushort usTargetUnitID = FirmVersionTable.GetRequestUnitID();

                    //リクエストデータ作成
                    FirmVersionReq loData = new FirmVersionReq();
					// Only the target unit ID is set on the request before it is sent.
					loData.SetRequestUnitID(usTargetUnitID);

                    //ファームバージョン要求送信
                    this.Send(loData);

                    // Cleared after the send, the same as the other cases; break here has the same
                    // effect as return, since nothing follows the switch.
                    ComFacade.GetInstance().OfflineCmdRequest = enOfflineCmdRequest.None;
                    break;
            }

        }
    }
}
