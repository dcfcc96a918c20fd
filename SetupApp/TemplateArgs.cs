/*
 * Command arguments that extend SendCommandArgs with two extra values: an all-clear flag,
 * bAllClear, and a comment string, sComment.
 */
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp
{
    public class TemplateArgs : SendCommandArgs
    {
        /// <summary>
        /// オールクリア指示フラグ
        /// </summary>
        public bool bAllClear { get; set; }

        /// <summary>
        /// コメント
        /// </summary>
        public string sComment { get; set; }
    }
}
