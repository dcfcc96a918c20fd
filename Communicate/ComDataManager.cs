/*
 * Holds the two queues that link the communication threads: an outgoing queue of header-plus-body
 * items that the send loop drains, and an incoming list of parsed command objects. An auto-reset
 * event lets a reader wait briefly when the incoming list is empty. Outgoing commands enter
 * through SetDataToSendQue, which serializes them and attaches a header built from their command
 * kind. Raw received items become typed command objects in FactoryData, chosen by the header
 * command ID, and are then pushed with SetDataToRecvQue, which signals the event. ResponseSeqNo is
 * kept here so the sender can reuse it when replying.
 */
using System;
using System.Threading;
using System.Linq;
using System.Collections.Generic;

using MixingConsole.Common;
using MixingConsole.Data;

namespace MixingConsole.Communicate
{
    public class ComDataManager
    {
        /// <summary>
        /// イベントの監視時間 10 msec
        /// (10msごとに通知の有無を監視)
        /// </summary>
        private const int WAIT_LOOP_INTERVAL = 10;

        /// <summary>
        /// 受信した通信データを格納するQue
        /// </summary>
        private SynchronizedCollection<BaseData> poSeqCmdQue = null;
        
        /// <summary>
        /// NT110上位からの送信データを格納するQue
        /// </summary>
        private SyncQueue poSendQue = null;
        /// <summary>
        /// Auto-reset, so each Set releases one WaitOne and then returns to unsignaled. It is set
        /// by SetDataToRecvQue and waited on by GetDataFromRecvQue.
        /// </summary>
        private System.Threading.EventWaitHandle SeqCmdEwh;

        #region プロパティ
        /// <summary>
        /// 返信時に使用するシーケンスNO
        /// </summary>
        public UInt16 ResponseSeqNo
        {
            // Read by ComSendThread when an outgoing command ID marks a reply. Nothing in this
            // class assigns it.
            get;
            set;
        }

        /// <summary>
        /// 送信QueのQue数を返却する
        /// </summary>
        public int SendQueCount
        {
            get { return this.poSendQue.Count; }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ComDataManager()
        {
            this.poSendQue = new SyncQueue("DataManager->ComSendThread");
            this.poSeqCmdQue = new SynchronizedCollection<BaseData>();
            // Created unsignaled, so the first read on an empty receive list waits the full
            // interval unless data arrives.
            this.SeqCmdEwh = new EventWaitHandle(false, EventResetMode.AutoReset);
        }

        #region 送信機能

        /// <summary>
        /// 送信Queから汎用CmdDataを取り出す
        /// </summary>
        /// <param name="sendData"></param>
        /// <returns></returns>
        public int GetDataFromSendQue(ref NT110_QueueData sendData)
        {
            int returnValue = (int)enErrorCode.OK;

            // On success DeQ_Wait replaces sendData through ref. On failure the result is NG,
            // which ComSendThread reports as a timeout.
            if (!this.poSendQue.DeQ_Wait(ref sendData, 1))
            {
                return (int)enErrorCode.NG;
            }
            return returnValue;
        }

        /// <summary>
        /// 送信Queの最上位のデータの内容を
        /// Queにデータを残したまま取得する
        /// </summary>
        /// <returns>送信Queに残っているByte配列</returns>
        public Byte[] GetDataFromSendQueWithoutClear()
        {
            // Leaves the item in the queue, unlike GetDataFromSendQue.
            return (this.poSendQue.Peek());
        }
        /// <summary>
        /// CmdDataを引数に持ってきて、送信Queに格納する
        /// @type : NT110QueContents
        /// </summary>
        /// <param name="oSendData"></param>
        /// <returns></returns>
        public int SetDataToSendQue(BaseData oSendData)
        {
            int returnValue = (int)enErrorCode.OK;

            // The body is serialized here, at enqueue time, so later changes to oSendData do not
            // affect what is sent.
            byte[] cmdData = oSendData.ToByte();
            NT110_Header oHeader = new NT110_Header(oSendData.CmdHeaderKind);
            //送信Queはheaderの情報をもっている必要があるため、インスタンス化
            NT110_QueueData oData = new NT110_QueueData(oHeader, cmdData, 0);
            poSendQue.EnQ(oData);

            return returnValue;
        }
        #endregion

        #region 受信機能

        /// <summary>
        /// 受信Queにデータを格納する
        /// </summary>
        /// <param name="cmdData"></param>
        /// <returns>True:データ格納成功 False:格納失敗</returns>
        public bool SetDataToRecvQue(BaseData aoData)
        {
            // A null item is rejected with false; nothing is queued and the event is not set.
            if (aoData == null)
            {
                return false;
            }
            this.poSeqCmdQue.Add(aoData);

            // Set comes after Add so that a woken reader finds the item already in the list.
            SeqCmdEwh.Set();
            return true;
        }

        /// <summary>
        /// 受信Queからデータを引き出す
        /// @data 2011/09/10
        /// </summary>
        /// <returns></returns>
        public BaseData GetDataFromRecvQue()
        {
            BaseData oReturnValue = null;

            //データが入っていなかったら多少待つ(Queにデータが無い場合、受信スレッド側の処理が滞る為)
            if (this.poSeqCmdQue.Count == 0)
            {
                // Returns early if SetDataToRecvQue signals during the wait. After a timeout the
                // count is checked again below.
                SeqCmdEwh.WaitOne(WAIT_LOOP_INTERVAL, false);
            }

            if (this.poSeqCmdQue.Count > 0)
            {
                // Oldest item first. If the list is still empty after the wait, the method returns
                // null.
                oReturnValue = this.poSeqCmdQue.First();
                this.poSeqCmdQue.RemoveAt(0);
            }

            return (oReturnValue);
        }

        /// <summary>
        /// 受信Queをクリアする
        /// </summary>
        public void ClearRecvQue()
        {
            this.poSeqCmdQue.Clear();
        }

        /// <summary>
        /// Byte型配列データを受け取り、工場メソッドを使用して適当なクラスに当てはめる
        /// </summary>
        /// <param name="recvQueue"> 受信Queの処理中のbyte配列</param>
        /// <returns></returns>
        public BaseData FactoryData(NT110_QueueData recvQueue)
        {
            // The header command ID selects the class. Several IDs share one class, which receives
            // the ID so it can tell them apart. An unknown ID, or an exception from any
            // constructor or GetRecvData, leaves the result null, so callers must handle null.
            UInt16 uiCmdHeaderKind = 0;
            BaseData returnBaseData = null;
            try
            {
                byte[] data = recvQueue.nt110_body;
                uiCmdHeaderKind = recvQueue.nt110_header.nt110_commandId;
                int iOffset = recvQueue.nt110_offset;

                switch (uiCmdHeaderKind)
                {
                    case (int)enStatusMonitor.IPKEY_STATUS_MON:     // 状態監視
                    case (int)enUnyouMain.unyoupanel_data_change:    // 9400h＝運用パネルデータ変更通知
                    case (int)enUnyouMain.unyoupanel_data_default:    // 9520h＝運用パネルデータ初期化通知
                    case (int)enUnyouMain.unyoupanel_grpdata_default:    // 9530h＝運用パネルデータ(グループ)初期化通知
                    case (int)enMonitor.MONITOR_TABLE_VER_GET_RESPONSE:    // 20DAh＝テーブルバージョン情報取得応答
                    case (int)enInternalUnit.INIT_UNIT_TYPE:    // 205Ah
                    case (int)enMonitor.MONITOR_OPEN_CHG_REQUEST:    // 20C2h
                        returnBaseData = new CMD_UnyouDataUpdateNotify((enCommunicationCommandID)uiCmdHeaderKind, data, iOffset);
                        break;
                    case (int)enUnyouMain.UNYOUPANEL_DAT_CHG_REQUEST:    // 94B0h=運用データ変更節
                    case (int)enUnyouMain.UNYOUPANEL_DATA_INIT_REQ:    // 94C0h=運用データ初期化要求
                    case (int)enUnyouMain.UNYOUPANEL_GRPDATA_DEF_REQ:    // 94D0h=運用データ（グループ）初期化要求
                    case (int)enCommonCommon.PRV_ALIVE_RETURN:   // TCP正常判定コマンド
                    case (int)enCommonCommon.PRV_DUMMY_RETURN:   // ダミーデータ(TO/FROM_DUMMY_RETURN)
                        returnBaseData = new CMD_Common((enCommunicationCommandID)uiCmdHeaderKind, data, iOffset);
                        break;
                    case (int)enStatusMonitor.COMMON_PARAMETER_UPDATE:    // FL_LAYER
                        returnBaseData = new CMD_ParamerUpdateCommon((enCommunicationCommandID)uiCmdHeaderKind, data, iOffset);
                        break;
                    // The object is assigned only after GetRecvData succeeds, so a parse exception
                    // still yields null. The ref offset advanced here is not used afterwards.
                    case (int)enStatusMonitor.METER_DATA_NOTIFY: { CMD_MeterDataNotify o = new CMD_MeterDataNotify((enCommunicationCommandID)uiCmdHeaderKind, data, iOffset); o.GetRecvData(data, ref iOffset); returnBaseData = o; break; }
                    case (int)enCmdHeaderKind.TableGetRequest: { TableGetRequest o = new TableGetRequest(); o.GetRecvData(data, iOffset); returnBaseData = o; break; }
                    case (int)enCmdHeaderKind.LogGetResponse: { LogGetCmd o = new LogGetCmd(); o.GetRecvData(data, iOffset); returnBaseData = o; break; }
                    case (int)enCmdHeaderKind.LogClearResponse: { LogClearCmd o = new LogClearCmd(); o.GetRecvData(data, iOffset); returnBaseData = o; break; }
                    case (int)enCmdHeaderKind.TimeSetResponse: { TimeSetCmd o = new TimeSetCmd(); o.GetRecvData(data, iOffset); returnBaseData = o; break; }
                    case (int)enCmdHeaderKind.FirmVersionResponse: { FirmVersionReq o = new FirmVersionReq(); o.GetRecvData(data, iOffset); returnBaseData = o; break; }
                    case (int)enCmdHeaderKind.CompleteSwitchSystem: { CompleteSwitchSystemCmd o = new CompleteSwitchSystemCmd(); o.GetRecvData(data, iOffset); returnBaseData = o; break; }
                    // These two commands are created without reading the body.
                    case (int)enCmdHeaderKind.WakeupRequest: { returnBaseData = new WakeupRequest(); break; }
                    case (int)enCmdHeaderKind.StartOperationRequest: { returnBaseData = new StartOperationRequest(); break; }
                    default:
                        // The ID is logged in hex; for example 4660 is written as 0x1234.
                        Logger.GetInstance().Debug("Unexpected CmdHeaderKind value = 0x" + uiCmdHeaderKind.ToString("X"));
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().Error("FactoryData => Failed to Create.", ex);
            }

            return (returnBaseData);
        }
        #endregion

        /// <summary>
        /// 送信Que・受信Queの初期化を行う
        /// 通信復旧後に行う
        /// </summary>
        public void ClearQue()
        {
            // Unlike ClearRecvQue, this empties both queues. It does not reset ResponseSeqNo or
            // the event, so an earlier unconsumed Set still lets the next empty-list read return
            // at once.
            this.poSendQue.ClearQ();
            this.poSeqCmdQue.Clear();
        }
    }
}
