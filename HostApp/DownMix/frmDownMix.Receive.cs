using MixingConsole.Communicate;
using MixingConsole.FrameWork;

namespace MixingConsole.HostApp.DownMix
{
    /// <summary>
    /// frmDownMixクラスの受信部です。
    /// </summary>
    public partial class frmDownMix
    {
        /// <summary>
        /// Hands a parameter the console reports to the receive handlers of the mixer panel.
        /// </summary>
        protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
        {
            ComParamUpdateArgs oArgs = args as ComParamUpdateArgs;
            if (oArgs != null && oArgs.ComStatus == enComArgsStatus.CommandReceived)
            {
                OnReceivedParam(oArgs.Param);
            }
            return base.OnProcessCommand(args);
        }
    }
}
