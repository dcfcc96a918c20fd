/*
 * Contract for received commands: each carries a command ID, reads its fields from a receive
 * buffer at a shared ref offset, then handles a CmdReceiver.
 */
using MixingConsole.Data;

namespace MixingConsole.Communicate
{
    #region IConverableToObjectインターフェース
    /// <summary>
    /// 受信データを処理するためのインターフェース
    /// </summary>
    public interface IConverableToObject
    {
        enCommunicationCommandID ushCommandID
        {
            get;
            set;
        }

        void GetRecvData(byte[] recv, ref int iOffset);
        bool OnReceived(CmdReceiver oCmdReceiver);
    }
    #endregion
}
