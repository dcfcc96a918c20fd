/*
 * Kinds of communication events, such as connect, disconnect, command received and data updated.
 */
namespace MixingConsole.Communicate
{
    /// <summary>
    /// CS-R10 通信アグレス
    /// </summary>
    public enum enComArgsStatus : int
    {
        WakeUpTableVersion,
        WakeUpTableGet,
        CommandReceived,
        DspAssign,
        Connect,
        Disconnect,
        DataUpdated,
        HaLock,
    }
}
