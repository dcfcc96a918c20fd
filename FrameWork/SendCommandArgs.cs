using System;

namespace MixingConsole.FrameWork
{
    /// <summary>
    /// Base of every command handed from one application form to another through
    /// ApplicationConsole.SendApplicationCommand.
    /// </summary>
    public class SendCommandArgs : EventArgs
    {
        /// <summary>
        /// Names the command type in a log line.
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }
    }
}
