/*
 * Runs one shared System.Timers.Timer that ticks every 200 ms and, on every fourth tick, calls the
 * combined handler chain with a timestamp and a flag that alternates between true and false.
 * Handlers join through Start or the TimeoutHappend event and leave through Stop. Start arms the
 * timer only when it is not already running, and Stop halts it once no handler is left. After
 * OnPreShutdown, the next tick stops the timer instead of calling handlers. Ticks arrive on a
 * thread-pool thread, so handlers run off the UI thread.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Timers;

namespace MixingConsole.HostApp.DownMix
{
    public class TimeoutEventArgs : EventArgs
    {
        public DateTime oDateTime { get; set; }
        public bool bFlag { get; set; }
    }

    public class TimerManager
    {
        /// <summary>
        /// 200 ms times TIMEOUT_COUNT 4 gives one handler call about every 800 ms.
        /// </summary>
        private static readonly int INTERVAL_MSEC = 200;
        private static readonly int TIMEOUT_COUNT = 4;

        public delegate void TimeoutHandler(Object timer, TimeoutEventArgs oTimeoutInfo);
        private TimeoutHandler oHandler;
        private Timer oTimer;

        private bool bRequestShutDown = false;

        private bool bFlag;

        private int iCount;

        public event TimeoutHandler TimeoutHappend
        {
            // Synchronized locks the instance for add and remove, so subscriptions made at the
            // same time do not overwrite each other's chain.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                oHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                oHandler -= value;
            }
        }
        public TimerManager()
        {
            oTimer = new Timer(INTERVAL_MSEC);
            oTimer.Elapsed += OnTimedoutEvent;
            oTimer.AutoReset = true;
            oTimer.Enabled = false;
        }

        public void OnPreShutdown()
        {
            bRequestShutDown = true;
        }

        public void Start(TimeoutHandler oTimeoutHandler)
        {
            // A handler already in the chain is not added again, so each handler gets at most one
            // call per timeout.
            if (this.oHandler != null && this.oHandler.GetInvocationList().Contains(oTimeoutHandler) == true)
            {
                return;
            }

            this.oHandler += oTimeoutHandler;


            // Count and flag are reset only when the timer is off. A second handler added to a
            // running timer joins the current phase, so its first call can come sooner than 800
            // ms.
            if (oTimer.Enabled == false)
            {
                iCount = 0;
                bFlag = true;
                oTimer.Enabled = true;
                oTimer.Start();
            }
        }

        public void Stop(TimeoutHandler oTimeoutHandler)
        {
            if (this.oHandler != null && this.oHandler.GetInvocationList().Contains(oTimeoutHandler) == true)
            {
                this.oHandler -= oTimeoutHandler;
            }

            // Removing the last delegate leaves oHandler null, which this test catches.
            if (this.oHandler == null || this.oHandler.GetInvocationList().Count() == 0)
            {
                oTimer.Enabled = false;
                oTimer.Stop();
            }
        }

        private void OnTimedoutEvent(Object source, ElapsedEventArgs e)
        {
            // An empty chain also stops the timer, for example after the last subscriber leaves
            // through the event's remove accessor.
            if (bRequestShutDown == true || this.oHandler == null)
            {
                oTimer.Enabled = false;
                oTimer.Stop();
                return;
            }

            iCount++;
            // Example: started at t=0, ticks at 200, 400, 600 and 800 ms raise iCount to 4, which
            // resets it and calls the handlers. Calls therefore land near 800 ms, 1600 ms and so
            // on.
            if (iCount >= TIMEOUT_COUNT)
            {
                iCount = 0;

                TimeoutEventArgs oTimeoutInfo = new TimeoutEventArgs
                {
                    oDateTime = System.DateTime.Now,
                    bFlag = bFlag,
                };

                this.oHandler(this, oTimeoutInfo);

                // The flag flips after the call, so the first timeout after Start reports true,
                // the next false, and so on.
                bFlag = !bFlag;
            }
        }

        public bool IsEntry(TimeoutHandler oTimeoutHandler)
        {
            return this.oHandler != null && this.oHandler.GetInvocationList().Contains(oTimeoutHandler) == true;
        }
    }
}
