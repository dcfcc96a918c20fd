using MixingConsole.Common;
using MixingConsole.Communicate;

namespace MixingConsole.Data
{
    /// <summary>
    /// 共通パラメータ更新通知の受信 (COMMON_PARAMETER_UPDATE)
    /// The console reports a parameter that changed: the receive thread builds the command
    /// (ComDataManager.FactoryData) and runs OnReceived, which hands the parameter to the mix
    /// screen while one runs (AppStatus.ActiveMix, as the meter notice does) through
    /// ComFacade.CommandToHost; the screen takes it in OnProcessCommand as a ComParamUpdateArgs
    /// and runs the handler its receive list names for the parameter's column kind.
    /// </summary>
    public partial class CMD_ParamerUpdateCommon : IConverableToObject
    {
        #region IConverableToObject メンバ
        /// <summary>
        /// Reads the record from iOffset and advances iOffset past it.
        /// </summary>
        public void GetRecvData(byte[] recv, ref int iOffset)
        {
            GetRecvData(recv, iOffset);
            iOffset += this.oParam.iLength;
        }

        /// <summary>
        /// Hands the parameter to the screens while a mix screen runs; false when none runs.
        /// </summary>
        public bool OnReceived(CmdReceiver oCmdReceiver)
        {
            if (!AppStatus.ActiveMix)
            {
                return false;
            }
            ComFacade.GetInstance().CommandToHost(new ComParamUpdateArgs() { ComStatus = enComArgsStatus.CommandReceived, Param = this.oParam });
            return true;
        }
        #endregion
    }
}

namespace MixingConsole.Communicate
{
    /// <summary>
    /// A notice of the console for the screens (ComToDispArgs, CommandReceived) that carries the
    /// parameter the console changed.
    /// </summary>
    public class ComParamUpdateArgs : ComToDispArgs
    {
        /// <summary>
        /// The parameter as the console reported it (column kind, keys and value).
        /// </summary>
        public CommCommonParam Param { get; set; }
    }
}
