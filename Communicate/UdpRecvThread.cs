/*
 * Runs a high-priority background loop that pulls datagrams from one UdpControl and forwards meter
 * data to the UI. A datagram is kept only if it is exactly 436 bytes long, its sender field
 * matches the router that ComStatusManager marks active, and its command field equals
 * NotifyBRamBackup; anything else is dropped silently. Accepted packets update the toolbar master
 * meters and are passed to AppStatus.MeterViewNotifyAction when one is set. Start must run before
 * Stop, which clears the running flag and waits for the loop.
 */
using System;
using System.Linq;
using System.Threading;
using MixingConsole.Data;
using MixingConsole.Common;
using MixingConsole.FrameWork;
using MixingConsole.Controls.Fader;

namespace MixingConsole.Communicate
{
    public class UdpRecvThread
    {
        private Thread pThread;
        private UdpControl poUdpControl;
        private SyncQueue poUdpRecvQue;
        private bool pbThreadRunning = true;

        private static readonly string COMMON_ID = "NT110IF";
        private static readonly int HEAD_LENGTH = 32;
        private static readonly int DATA_HEADER_LENGTH = 4;
        private static readonly int RESERVE_LENGTH = 16;
        /// <summary>
        /// 32 + 4 + 384 + 16 = 436 bytes, the only datagram size the loop accepts.
        /// </summary>
        private static readonly int TOTAL_LENGTH = HEAD_LENGTH + DATA_HEADER_LENGTH + 384 + RESERVE_LENGTH;
        private static readonly int FROM_ID_OFFSET = 16;
        private static readonly int COMMAND_ID_OFFSET = 20;

        public UdpRecvThread(UdpControl aoUdp, SyncQueue aoQue)
        {
            poUdpControl = aoUdp;
            poUdpRecvQue = aoQue;
        }

        public bool Start()
        {
            try
            {
                pThread = new Thread(this.RunUdpRecv);
                pThread.Priority = ThreadPriority.Highest;
                // The thread name tells the primary and secondary receive loops apart.
                pThread.Name = "UDP " + ((poUdpControl.Router == enRouter.Primary) ? "pri" : "sec");
                pThread.Start();
                Logger.GetInstance().Info("Start UdpRecvThread @ UdpRecvThread.Start()");
            }
            catch (Exception e)
            {
                Logger.GetInstance().Error("Thread start failed @ UdpRecvThread.Start()", e);
                return false;
            }
            return true;
        }

        public void Stop()
        {
            pbThreadRunning = false;
            // The loop sees the cleared flag only after Receive returns, so a socket with no
            // traffic can hold it. After 5 seconds the thread is aborted, and RunUdpRecv catches
            // that without showing an error.
            if (pThread.Join(5000) == false)
            {
                pThread.Abort();
                Logger.GetInstance().Warn("Thread aborted. @ UdpRecvThread.Stop");
            }
        }

        public void  RunUdpRecv()
        {
            try
            {
                byte[] recvData = null;
                while (pbThreadRunning)
                {
                    recvData = poUdpControl.Receive();
                    if (recvData == null)
                    {
                        // Null means there is no socket or a receive failed; the pause keeps the
                        // loop from spinning while the socket is closed.
                        System.Threading.Thread.Sleep(1);
                        continue;
                    }

                    if (recvData.Length != TOTAL_LENGTH)
                    {
                        continue;
                    }

                    UInt16 usFromId = 0;
                    int offset = FROM_ID_OFFSET;
                    Utiles.GetDataConv(recvData, ref usFromId, ref offset);

                    enRouter enCurRtr = ComStatusManager.GetInstance().ActiveRouter;
                    if (enCurRtr == enRouter.Primary)
                    {
                        // Only the low four bits of the sender field identify the router. For
                        // example, 0x0012 masks to 2, which is then compared with the active
                        // router's enum value.
                        if ((usFromId & 0x000F) != (int)enRouter.Primary)
                        {
                            continue;
                        }
                    }
                    else if (enCurRtr == enRouter.Secondary)
                    {
                        if ((usFromId & 0x000F) != (int)enRouter.Secondary)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // When neither the primary nor the secondary router is active, every
                        // packet is dropped.
                        continue;
                    }

                    UInt16 usCommandId = 0;
                    offset = COMMAND_ID_OFFSET;
                    Utiles.GetDataConv(recvData, ref usCommandId, ref offset);
                    if (usCommandId != (int)enCmdHeaderKind.NotifyBRamBackup)
                    {
                        // A packet with a different command ID is skipped and the loop goes on.
                        continue;
                    }

                    RecvMeterDataForToolBar(recvData);

                    //Meterデータ受信通知
                    if (AppStatus.MeterViewNotifyAction != null)
                    {
                        // The raw 436-byte buffer is passed along, and the handler runs on this
                        // receive thread.
                        AppStatus.MeterViewNotifyAction(recvData);
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // Expected when Stop aborts the thread, which then ends quietly.
                ; //何もしない
            }
            catch (Exception e)
            {
                // Any other exception shows an error box and ends the loop, and nothing here
                // restarts it.
                McMessageBox.Error(string.Format(Common.Properties.Resources.MSG_ERR_THREAD_IS_DEAD, "UdpRecvThread"), Common.Properties.Resources.CAPTION_ERROR, e);
            }
        }

        /// <summary>
        ///  ToolBar用Meterデータの取得
        /// </summary>
        /// <param name="byrecvDataArray">BackupData受信BYTEデータ</param>
        public void RecvMeterDataForToolBar(byte[] byrecvDataArray)
        {
            FaderToolBarMaster stFaderTool = FaderToolBarMaster.GetFaderToolBarCtrl();

            if (null != stFaderTool)
            {
                // Reads two masters of six meters each. Each master owns eight 4-byte slots after
                // the 36-byte header and data header, and only the first six slots are read.
                for (int iMaster = 0; iMaster < 2; iMaster++)
                {
                    for (int iCh = 0; iCh < 6; iCh++)
                    {
                        ushort usRet = 0;
                        // For master 1, channel 2, the offset is 36 + 4 * (8 + 2) = 76.
                        int offset = 36 + 4 * (iMaster * 8 + iCh);
                        Utiles.GetDataConv(byrecvDataArray, ref usRet, ref offset);

                        //MeterPeakShowTableを超える場合は、テーブルの最大値を表示する。
                        if (usRet >= NT110Param.MeterPeakShowTable.Length)
                        {
                            // Clamping keeps the table index in range, so any value at or past the
                            // table length shows the table's last entry.
                            usRet = (ushort)(NT110Param.MeterPeakShowTable.Length - 1);
                        }

                        stFaderTool.bar_master[iMaster].tb_busMeter[iCh].SetMeterValue(NT110Param.MeterPeakShowTable[usRet]);
                    }
                }
            }
        }
    }
}
