using MixingConsole.FrameWork;

namespace MixingConsole.HostApp
{
    /// <summary>
    /// A host screen that edits the channel layout and can send it to the console.
    /// </summary>
    public class HostAppForm : ApplicationForm
    {
        #region HostAppFrom Function

        /// <summary>
        /// Sends the screen's settings to the console; a screen that edits none has nothing to send.
        /// </summary>
        protected virtual ApplicationResult SendSettings()
        {
            return ApplicationResult.Succeeded;
        }

        #endregion
    }
}
