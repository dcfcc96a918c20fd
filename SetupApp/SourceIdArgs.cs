/*
 * Command arguments that extend SendCommandArgs with a single source-group value, GroupType.
 */
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp
{
    public class SourceIdArgs : SendCommandArgs
    {
        public enSourceGroup GroupType { get; set; }
    }
}
