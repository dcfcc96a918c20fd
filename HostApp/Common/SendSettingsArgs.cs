using MixingConsole.FrameWork;

namespace MixingConsole.HostApp.Common
{
    /// <summary>
    /// Asks the open fader table or layout to send its settings to the console.
    /// </summary>
    public class SendSettingsArgs : SendCommandArgs
    {
    }
}
