using MixingConsole.Data;
using MixingConsole.FrameWork;
using System;

namespace MixingConsole.SetupApp
{
    /// <summary>
    /// Arguments for a source number selection, identified by caller, with a display name, settings
    /// and a fader channel number.
    /// </summary>
    public class SrcNoSelectArgs : SendCommandArgs
    {
        /// <summary>
        /// 呼び出し元識別ID
        /// </summary>
        public enInvokeId CallerId { get; set; }

        /// <summary>
        /// 表示名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 設定情報
        /// </summary>
        public Category3Tag Category3 { get; set; }

        /// <summary>
        /// FaderCh番号
        /// </summary>
        public Int16 FaderChNo { get; set; }
    }
}
