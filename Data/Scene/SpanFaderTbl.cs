using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Span fader table (classic; Scene.SpanFaderTbls[15], one per span/bay): which fader
    /// management entry sits on each fader of each bank and layer.
    /// Layout: shTblVersion(2), shAssignFader[4,2,16] (2 each, in [bank, layer, fader] order),
    /// oDefineSelect[4].
    /// </summary>
    [Serializable()]
    public class SpanFaderTbl : ClassicTableData
    {
        /// <summary>Number of banks (DiffDetector: i &lt; 4)</summary>
        public const int BANK_MAX = 4;
        /// <summary>Number of layers (A, B)</summary>
        public const int LAYER_MAX = 2;
        /// <summary>Number of faders of a span</summary>
        public const int FADER_MAX = 16;

        /// <summary>Table size: 2 + 4 x 2 x 16 x 2 + 4 = 262</summary>
        public static readonly int DEF_TBL_SIZE = 2 + BANK_MAX * LAYER_MAX * FADER_MAX * 2 + BANK_MAX;

        /// <summary>Fader management index (1-based, 0 = none) of [bank, layer, fader]</summary>
        public short[,,] shAssignFader = new short[BANK_MAX, LAYER_MAX, FADER_MAX];

        /// <summary>Define selection of each bank</summary>
        public byte[] oDefineSelect = new byte[BANK_MAX];

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static SpanFaderTbl GetDefault()
        {
            SpanFaderTbl oTbl = new SpanFaderTbl();
            oTbl.shTblVersion = 0x0001;
            return oTbl;
        }

        /// <summary>
        /// Bytes of the whole table
        /// </summary>
        protected override int TableSize
        {
            get { return DEF_TBL_SIZE; }
        }

        /// <summary>
        /// Writes the fields after the table version
        /// </summary>
        protected override void GetFieldsByte(ref byte[] buf, ref int index)
        {
            for (int i = 0; i < BANK_MAX; i++)
            {
                for (int k = 0; k < LAYER_MAX; k++)
                {
                    for (int l = 0; l < FADER_MAX; l++)
                    {
                        Utiles.SetDataConv(buf, this.shAssignFader[i, k, l], ref index);
                    }
                }
            }
            Utiles.SetDataConv(buf, this.oDefineSelect, ref index);
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            ushort ushValue = 0;
            for (int i = 0; i < BANK_MAX; i++)
            {
                for (int k = 0; k < LAYER_MAX; k++)
                {
                    for (int l = 0; l < FADER_MAX; l++)
                    {
                        Utiles.GetDataConv(Recv, ref ushValue, ref iOffset);
                        this.shAssignFader[i, k, l] = unchecked((short)ushValue);
                    }
                }
            }
            Utiles.GetDataConv(Recv, ref this.oDefineSelect, ref iOffset);
        }
    }
}
