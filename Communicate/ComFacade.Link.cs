using System;
using System.Runtime.CompilerServices;
using System.Threading;
using MixingConsole.Common;
using MixingConsole.Data;
using MixingConsole.FrameWork;

// The tests drive the jobs against the stand-in console with stand-alone operation off.
[assembly: InternalsVisibleTo("MixingConsole.Tests")]

namespace MixingConsole.Communicate
{
    /// <summary>
    /// 通信管理ファサード (リンク部)
    /// The program's one link to the console: both router links (TCP, NT110 framing), the UDP
    /// meter receivers and the threads that serve them, the exclusive request/reply exchange with
    /// the active router, and the way back to the screens (the form console).
    /// </summary>
    public partial class ComFacade : IComStsAccessor
    {
        #region 定数
        /// <summary>
        /// The idle mode: sending is allowed only in it (ComStatusManager.CanSendSetup/CanSendHost).
        /// </summary>
        internal const enModeCode MODE_IDLE = (enModeCode)65535;

        /// <summary>
        /// Poll interval of the waits of this class (ms).
        /// </summary>
        private const int WAIT_LOOP_INTERVAL = 1;
        #endregion

        #region フィールド
        private static readonly ComFacade poComFacade = new ComFacade();

        private Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Guards starting and ending the link.
        /// </summary>
        private readonly object poLinkLock = new object();

        /// <summary>
        /// One request to the console at a time.
        /// </summary>
        private readonly object poRequestLock = new object();

        /// <summary>
        /// The frames of one command are queued together.
        /// </summary>
        private readonly object poSendLock = new object();

        /// <summary>
        /// The link runs (CommunicateStart done, CommunicateEnd not yet).
        /// </summary>
        private volatile bool pbStarted;

        /// <summary>
        /// CommunicateEnd is closing the link: nothing may start it again meanwhile (a reply sent
        /// from the receive thread would wait for the end, and the end for that thread).
        /// </summary>
        private volatile bool pbEnding;

        /// <summary>
        /// Counts the starts of the link, so that a late offline notice does not end a newer link.
        /// </summary>
        private volatile int piLinkGeneration;

        /// <summary>
        /// Receive queues of the two router links and the threads that fill them.
        /// </summary>
        private SyncQueue poTcpRecvQuePri;
        private SyncQueue poTcpRecvQueSec;
        private NT110TcpRecvThread poTcpRecvThreadPri;
        private NT110TcpRecvThread poTcpRecvThreadSec;

        /// <summary>
        /// The thread serving the standby router's link.
        /// </summary>
        private ComStbyRouterThread poComStbyRouterThread;

        /// <summary>
        /// Meter receive threads of the two routers.
        /// </summary>
        private UdpRecvThread poUdpRecvThreadPri;
        private UdpRecvThread poUdpRecvThreadSec;

        /// <summary>
        /// The router whose link carries the commands (SetActiveSocket).
        /// </summary>
        private volatile enRouter penActiveSocket = enRouter.Other;

        private volatile enOfflineCmdRequest penOfflineCmdRequest = enOfflineCmdRequest.None;
        private volatile enOfflineCmdRequest penOfflineCmdResponse = enOfflineCmdRequest.None;
        private volatile enLogCmdRequest penLogCmdRequest = enLogCmdRequest.None;
        private LOG_COMAND_DATA[] poRetLogDataAct;
        private LOG_COMAND_DATA[] poRetLogDataStb;
        private FirmVersionReq poStandbyFirmVerRecv;
        private enTableID penUnmatchTableFlag;
        #endregion

        #region 生成
        private ComFacade()
        {
            this.piFirmVerWaitTimer = Config.TIMEOUT_RECIVE_WAIT;
            this.StandAlone = (Config.STAND_ALONE_MODE == Const.CONFIG_ON);
        }

        /// <summary>
        /// インスタンス取得
        /// </summary>
        public static ComFacade GetInstance()
        {
            return poComFacade;
        }
        #endregion

        #region IComStsAccessor メンバ
        /// <summary>
        /// 本クラスのクラス識別ID
        /// </summary>
        enComStsAccessor IComStsAccessor.AccessorID
        {
            get { return enComStsAccessor.ComFront; }
        }

        /// <summary>
        /// ComFront starts a request from Normal and collects its reply at AllRecved.
        /// </summary>
        bool IComStsAccessor.HaveToDoAction(enComStatus enStatus)
        {
            return (enStatus == enComStatus.Normal || enStatus == enComStatus.AllRecved);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Stand-alone operation (Config.STAND_ALONE_MODE on): no console is connected, so the jobs
        /// send nothing and count as done (SETUP MENU sends its tables and the firmware and alarm
        /// log screens ask without checking the mode themselves); Send sends nothing.
        /// </summary>
        internal bool StandAlone { get; set; }

        /// <summary>
        /// Tables whose versions differ from the console's: sent with SETUP_DATA_CONFIRM during a
        /// setup sequence, set by the table version check.
        /// </summary>
        public enTableID enUnmatchTableFlag
        {
            get { return this.penUnmatchTableFlag; }
            set { this.penUnmatchTableFlag = value; }
        }

        /// <summary>
        /// The alarm log last read from the active router.
        /// </summary>
        public LOG_COMAND_DATA[] RetLogDataAct
        {
            get { return this.poRetLogDataAct; }
            set { this.poRetLogDataAct = value; }
        }

        /// <summary>
        /// The alarm log last read from the standby router (set by the standby thread).
        /// </summary>
        public LOG_COMAND_DATA[] RetLogDataStb
        {
            get { return this.poRetLogDataStb; }
            set { this.poRetLogDataStb = value; }
        }

        /// <summary>
        /// The request the standby thread is to send on the standby link (it resets it to None
        /// once sent).
        /// </summary>
        public enOfflineCmdRequest OfflineCmdRequest
        {
            get { return this.penOfflineCmdRequest; }
            set { this.penOfflineCmdRequest = value; }
        }

        /// <summary>
        /// The last request the standby router confirmed (set by the standby thread).
        /// </summary>
        public enOfflineCmdRequest OfflineCmdResponse
        {
            get { return this.penOfflineCmdResponse; }
            set { this.penOfflineCmdResponse = value; }
        }

        /// <summary>
        /// Log request for the standby link.
        /// </summary>
        public enLogCmdRequest LogCmdRequest
        {
            get { return this.penLogCmdRequest; }
            set { this.penLogCmdRequest = value; }
        }

        /// <summary>
        /// The firmware version reply last received on the standby link (set by the standby
        /// thread).
        /// </summary>
        public FirmVersionReq StandbyFirmVerRecv
        {
            get { return this.poStandbyFirmVerRecv; }
            set { this.poStandbyFirmVerRecv = value; }
        }
        #endregion

        #region 通信開始・終了
        /// <summary>
        /// 通信開始
        /// Opens both router links, the meter receivers and the threads, then waits (at most
        /// Config.TIMEOUT_RECIVE_WAIT) until a console speaks on one link, which makes that router
        /// the active one. A link that runs already is kept. False when no console answered; the
        /// link is then closed again.
        /// </summary>
        public bool CommunicateStart()
        {
            try
            {
                lock (this.poLinkLock)
                {
                    if (!this.pbStarted)
                    {
                        this.OpenLink();
                    }
                }
                if (!this.WaitActiveRouter(Config.TIMEOUT_RECIVE_WAIT))
                {
                    this.poLogger.Warn("No console answered. @ ComFacade.CommunicateStart");
                    this.CommunicateEnd();
                    AppStatus.Connection = enConnection.OffeLine;
                    return false;
                }
                AppStatus.Connection = enConnection.ONLINE;
                return true;
            }
            catch (Exception ex)
            {
                this.poLogger.Error("ComFacade.CommunicateStart", ex);
                this.CommunicateEnd();
                AppStatus.Connection = enConnection.OffeLine;
                return false;
            }
        }

        /// <summary>
        /// 通信終了
        /// Stops the threads, closes both links and the meter receivers, and resets the exchange
        /// state. Nothing happens when the link does not run.
        /// </summary>
        public void CommunicateEnd()
        {
            lock (this.poLinkLock)
            {
                if (!this.pbStarted)
                {
                    return;
                }
                this.pbStarted = false;
                this.pbEnding = true;
                try
                {
                    this.poLogger.Info("CommunicateEnd @ ComFacade");

                    // The links first, so that no frame comes in any more; they must not report
                    // themselves offline while closing.
                    this.poTcpRecvThreadPri.applicationClosing = true;
                    this.poTcpRecvThreadSec.applicationClosing = true;
                    this.poTcpControlPri.Close();
                    this.poTcpControlSec.Close();
                    this.CloseMeter(this.poUdpControlMeterPri, this.poUdpRecvThreadPri);
                    this.CloseMeter(this.poUdpControlMeterSec, this.poUdpRecvThreadSec);
                    this.poUdpRecvThreadPri = null;
                    this.poUdpRecvThreadSec = null;

                    this.poComStbyRouterThread.Stop();
                    this.poComRecvThread.Stop();
                    this.poComSendThread.Stop();
                    this.poComDataManager.ClearQue();

                    this.ResetExchange();
                    ComStatusManager.GetInstance().StopNetCheckTimer();
                    ComStatusManager.GetInstance().ActiveRouter = enRouter.Other;
                    AppStatus.Connection = enConnection.None;
                }
                finally
                {
                    this.pbEnding = false;
                }
            }
        }

        /// <summary>
        /// 動作モード確認
        /// True when this side may send to the console now: the link runs and no mode change of
        /// the console is in progress.
        /// </summary>
        public bool CheckMode()
        {
            if (this.IsStandAlone("CheckMode"))
            {
                return true;
            }
            if (!this.pbStarted)
            {
                this.poLogger.Warn("Link not started. @ ComFacade.CheckMode");
                return false;
            }
            if (!ComStatusManager.CanSendSetup())
            {
                this.poLogger.Warn("Console is busy. Mode = " + ComStatusManager.Mode + " @ ComFacade.CheckMode");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds and starts the link.
        /// </summary>
        private void OpenLink()
        {
            this.poLogger.Info("CommunicateStart @ ComFacade");
            this.ResetExchange();
            ComStatusManager.GetInstance().IgnoreRouter = false;
            ComStatusManager.GetInstance().ActiveRouter = enRouter.Other;

            this.poComDataManager = new ComDataManager();
            this.poTcpControlPri = new NT110TcpControl();
            this.poTcpControlPri.Open(enRouter.Primary);
            this.poTcpControlSec = new NT110TcpControl();
            this.poTcpControlSec.Open(enRouter.Secondary);
            this.poTcpRecvQuePri = new SyncQueue("TCP pri->Recv");
            this.poTcpRecvQueSec = new SyncQueue("TCP sec->Recv");
            this.poTcpRecvThreadPri = new NT110TcpRecvThread(this.poTcpControlPri, this.poTcpRecvQuePri, "TCP pri");
            this.poTcpRecvThreadSec = new NT110TcpRecvThread(this.poTcpControlSec, this.poTcpRecvQueSec, "TCP sec");

            this.poComSendThread = new ComSendThread(this.poComDataManager, this.poTcpControlPri, this.poTcpControlSec);
            this.poComRecvThread = new ComRecvThread(this.poComDataManager, this.poTcpRecvQuePri);
            this.poComStbyRouterThread = new ComStbyRouterThread(this.poComDataManager, this.poTcpControlSec, this.poTcpRecvQueSec);
            this.poComStbyRouterThread.OnSwitchRouter = this.SwitchRouter;
            this.SwitchRouter();
            this.poUdpControlMeterPri = new UdpControl();
            this.poUdpControlMeterSec = new UdpControl();

            // From here on CommunicateEnd can take everything down again.
            this.piLinkGeneration++;
            this.pbStarted = true;

            this.poComSendThread.Start();
            this.poComRecvThread.Start();
            this.poComStbyRouterThread.Start();
            this.poTcpRecvThreadPri.Start();
            this.poTcpRecvThreadSec.Start();

            this.poUdpRecvThreadPri = this.OpenMeter(this.poUdpControlMeterPri, enRouter.Primary);
            this.poUdpRecvThreadSec = this.OpenMeter(this.poUdpControlMeterSec, enRouter.Secondary);
        }

        /// <summary>
        /// Opens one meter port and starts its thread; null when the port cannot be opened (the
        /// link works without meters).
        /// </summary>
        private UdpRecvThread OpenMeter(UdpControl aoUdp, enRouter aoRouter)
        {
            if (!aoUdp.Open(aoRouter))
            {
                this.poLogger.Warn("Meter port not opened : " + aoRouter + " @ ComFacade.OpenMeter");
                return null;
            }
            UdpRecvThread oThread = new UdpRecvThread(aoUdp, new SyncQueue("UDP " + aoRouter));
            oThread.Start();
            return oThread;
        }

        private void CloseMeter(UdpControl aoUdp, UdpRecvThread aoThread)
        {
            if (aoUdp != null)
            {
                aoUdp.Close();
            }
            if (aoThread != null)
            {
                aoThread.Stop();
            }
        }

        /// <summary>
        /// Back to no exchange, idle mode, no sequence.
        /// </summary>
        private void ResetExchange()
        {
            ComStatusManager oStsMgr = ComStatusManager.GetInstance();
            oStsMgr.StopTimeoutCheck();
            oStsMgr.ClearSts();
            oStsMgr.NowInSequece = false;
            oStsMgr.SelfTrigger = false;
            ComStatusManager.Mode = MODE_IDLE;
            this.penUnmatchTableFlag = (enTableID)0L;
            this.penOfflineCmdRequest = enOfflineCmdRequest.None;
        }

        /// <summary>
        /// Waits until a router is the active one; false when the link ends or the time runs out.
        /// </summary>
        private bool WaitActiveRouter(int aiTimeout)
        {
            int iStart = Environment.TickCount;
            while (this.pbStarted)
            {
                if (ComStatusManager.GetInstance().ActiveRouter != enRouter.Other)
                {
                    return true;
                }
                if (Environment.TickCount - iStart >= aiTimeout)
                {
                    return false;
                }
                Thread.Sleep(WAIT_LOOP_INTERVAL);
            }
            return false;
        }

        /// <summary>
        /// True in stand-alone operation: the job talks to no console.
        /// </summary>
        private bool IsStandAlone(string asJob)
        {
            if (this.StandAlone)
            {
                this.poLogger.Info("Stand-alone: nothing sent. @ ComFacade." + asJob);
            }
            return this.StandAlone;
        }

        /// <summary>
        /// The jobs run on the worker thread of a progress dialog: they start the link when it
        /// does not run yet.
        /// </summary>
        private bool EnsureLink()
        {
            if (this.pbStarted && ComStatusManager.GetInstance().ActiveRouter != enRouter.Other)
            {
                return true;
            }
            if (this.pbEnding)
            {
                return false;
            }
            return this.CommunicateStart();
        }
        #endregion

        #region 現用系・待機系
        /// <summary>
        /// アクティブソケット設定
        /// Called when the active router changes (ComStatusManager.ActiveRouter): the receive
        /// thread reads that router's link, the standby thread the other one.
        /// </summary>
        public void SetActiveSocket(enRouter aoRouter)
        {
            this.penActiveSocket = aoRouter;
            this.SwitchRouter();
        }

        /// <summary>
        /// ルータ切替
        /// Hands the links to the threads according to the active router (also the standby
        /// thread's OnSwitchRouter, after the console completed a router switch).
        /// </summary>
        public void SwitchRouter()
        {
            bool bSecActive = (this.penActiveSocket == enRouter.Secondary);
            SyncQueue oActQue = bSecActive ? this.poTcpRecvQueSec : this.poTcpRecvQuePri;
            SyncQueue oStbyQue = bSecActive ? this.poTcpRecvQuePri : this.poTcpRecvQueSec;
            NT110TcpControl oStbyTcp = bSecActive ? this.poTcpControlPri : this.poTcpControlSec;

            ComRecvThread oRecv = this.poComRecvThread;
            if (oRecv != null && oActQue != null)
            {
                oRecv.SwitchRouter(oActQue);
            }
            ComStbyRouterThread oStby = this.poComStbyRouterThread;
            if (oStby != null && oStbyQue != null)
            {
                oStby.SwitchRouter(oStbyTcp, oStbyQue);
            }
        }
        #endregion

        #region 画面への通知
        /// <summary>
        /// 画面へ通知
        /// Hands the notice to the host's main screen, to SETUP MENU and to the mix screen
        /// (parameter changes of the console: ComParamUpdateArgs), where they run. Done on a pool
        /// thread, so that the receive thread never waits for the screens.
        /// </summary>
        public void CommandToHost(ComToDispArgs args)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    ApplicationConsole oConsole = ApplicationConsole.GetInstance();
                    foreach (enInvokeId oId in new enInvokeId[] { enInvokeId.System, enInvokeId.HostApp_SetupMenu, enInvokeId.HostApp_DownMix })
                    {
                        if (oConsole.Exist(oId))
                        {
                            oConsole.SendApplicationCommand(oId, args);
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.poLogger.Error("ComFacade.CommandToHost", ex);
                }
            });
        }

        /// <summary>
        /// True while a screen runs under the id.
        /// </summary>
        public bool InvokeExist(enInvokeId aoId)
        {
            return ApplicationConsole.GetInstance().Exist(aoId);
        }

        /// <summary>
        /// 非同期ビジー表示
        /// Shows the busy dialog while the console changes its mode (without waiting for it).
        /// </summary>
        public void ShowAsyncDialog()
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    ApplicationConsole.GetInstance().SendApplicationStartup(enInvokeId.ShowBusyDialog);
                }
                catch (Exception ex)
                {
                    this.poLogger.Error("ComFacade.ShowAsyncDialog", ex);
                }
            });
        }

        /// <summary>
        /// Closes the busy dialog when it is shown (the mode change ended or was given up).
        /// </summary>
        internal void HideAsyncDialog()
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    ApplicationConsole oConsole = ApplicationConsole.GetInstance();
                    if (oConsole.Exist(enInvokeId.ShowBusyDialog))
                    {
                        oConsole.SendApplicationShutdown(enInvokeId.ShowBusyDialog);
                    }
                }
                catch (Exception ex)
                {
                    this.poLogger.Error("ComFacade.HideAsyncDialog", ex);
                }
            });
        }

        /// <summary>
        /// 非同期オフライン
        /// The active link is lost (the console closed it, a write failed, the network check
        /// failed, or the standby router took over): the link is closed, the screens are told and
        /// the busy dialog goes away. The next job starts the link again.
        /// </summary>
        public void AsyncOffline()
        {
            int iGeneration = this.piLinkGeneration;
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    if (iGeneration != this.piLinkGeneration)
                    {
                        return;
                    }
                    this.poLogger.Warn("Offline @ ComFacade.AsyncOffline");
                    this.CommunicateEnd();
                    AppStatus.Connection = enConnection.OffeLine;
                    this.CommandToHost(new ComToDispArgs() { ComStatus = enComArgsStatus.Disconnect });
                    this.HideAsyncDialog();
                }
                catch (Exception ex)
                {
                    this.poLogger.Error("ComFacade.AsyncOffline", ex);
                }
            });
        }
        #endregion
    }
}
