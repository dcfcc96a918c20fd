using MixingConsole.Data;
using MixingConsole.FrameWork;

namespace MixingConsole.SetupApp
{
    /// <summary>
    /// Arguments for a command that carries a resource entry: its caller, source data, 8-byte
    /// bitmap, display name, mode and output flag.
    /// </summary>
    public class ResourceIdArgs : SendCommandArgs
    {
        /// <summary>
        /// 呼び出し元識別ID
        /// </summary>
        public enInvokeId CallerId { get; set; }

        /// <summary>
        /// SI_FWから渡されるソースデータ
        /// </summary>
        public SrcDataTag SrcData { get; set; }

        /// <summary>
        /// ビットマップを制御バイナリーの配置にした8バイト構成
        /// </summary>
        public byte[] byBitMap { get; set; }

        /// <summary>
        /// 画面上に表示する名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Mode
        /// </summary>
        public int Mode { get; set; }

        /// <summary>
        /// 出力項目かどうか
        /// </summary>
        public bool Output { get; set; }
    }
}
