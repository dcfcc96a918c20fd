using System.Timers;
using MixingConsole.Common;
using MixingConsole.Data;

namespace MixingConsole.Communicate
{
    #region CmdReceiver
    /// <summary>
    /// 受信コマンド処理クラス
    /// Handed to IConverableToObject.OnReceived by the receive thread. It carries the mode-change
    /// timer: a console that announces a mode change (MSG_MODE_COMMAND_NOTIFY) has NotifyID
    /// seconds plus a 5 s margin to end it (MSG_MODE_END); CMD_Common starts and stops the timer.
    /// When it runs out, the mode change is given up: the mode goes back to idle so that this side
    /// may send again, and the busy dialog is closed.
    /// </summary>
    public class CmdReceiver
    {
        #region フィールド
        private Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// モード変更監視タイマ (one shot; Interval in ms is set by CMD_Common before Start)
        /// </summary>
        public Timer pTimerModeChange;
        #endregion

        #region 生成
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CmdReceiver()
        {
            this.pTimerModeChange = new Timer();
            this.pTimerModeChange.AutoReset = false;
            this.pTimerModeChange.Elapsed += this.pTimerModeChange_Elapsed;
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// The console did not end its mode change in time.
        /// </summary>
        private void pTimerModeChange_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.poLogger.Warn("Mode change timeout. Mode = " + ComStatusManager.Mode + " @ CmdReceiver.pTimerModeChange_Elapsed");
            ComStatusManager.GetInstance().NowInSequece = false;
            ComStatusManager.Mode = ComFacade.MODE_IDLE;
            ComFacade.GetInstance().HideAsyncDialog();
        }
        #endregion
    }
    #endregion
}
