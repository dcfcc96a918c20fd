/*
 * Mode-change results: 0 is success; 0x01 router, 0xFF01 console timeout.
 */
namespace MixingConsole.Communicate
{
    public enum enModeChgResult
    {
        Normal = 0x00,		    /// 正常
        TimeoutRouter = 0x01,	/// ルータタイムアウト
        TimeoutConsle = 0xFF01	/// コンソールタイムアウト
    }
}
