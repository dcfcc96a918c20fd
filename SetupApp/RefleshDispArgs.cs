/*
 * Command argument type that derives from SendCommandArgs and adds no members of its own.
 */
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp
{
    public class RefleshDispArgs : SendCommandArgs
    {
    }
}
