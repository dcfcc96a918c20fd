/*
 * Three-way setting: MultiEnable is 0, then OnlyFaderGrp and OnlyVisualGrp.
 */
namespace MixingConsole.HostApp.Common
{
    public enum FaderVisualGroupEnable
    {
        MultiEnable = 0,
        OnlyFaderGrp,
        OnlyVisualGrp,
    }
}
