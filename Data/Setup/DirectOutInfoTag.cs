using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Reference to the fader (and its sub channel) that feeds a direct out or a key-in
    /// (OutputMtxInfo.oInputChDirectOut; DeleteFaderData.cs takes the default sub channel from
    /// GetDefault()). 3 bytes: short fader number, byte sub channel.
    /// </summary>
    [Serializable]
    public class DirectOutInfoTag
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Bytes written by GetByte
        /// </summary>
        public const int SIZE = 3;

        /// <summary>
        /// FaderMng number of the source fader (KEYINFADER.NONE = 0: none)
        /// </summary>
        public short shFaderChNo;

        /// <summary>
        /// Sub channel of the source fader
        /// </summary>
        public byte bySubChNo;

        /// <summary>
        /// Default: no fader, sub channel 0.
        /// </summary>
        public static DirectOutInfoTag GetDefault()
        {
            DirectOutInfoTag oTag = new DirectOutInfoTag();
            oTag.shFaderChNo = (short)KEYINFADER.NONE;
            oTag.bySubChNo = 0;
            return oTag;
        }

        /// <summary>
        /// 配列に展開
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.shFaderChNo, ref index);
                Utiles.SetDataConv(buf, this.bySubChNo, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! DirectOutInfoTag.GetByte", exp);
                throw;
            }
        }

        /// <summary>
        /// 受信データセット
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                ushort ushFaderChNo = 0;
                Utiles.GetDataConv(recv, ref ushFaderChNo, ref index);
                this.shFaderChNo = unchecked((short)ushFaderChNo);
                Utiles.GetDataConv(recv, ref this.bySubChNo, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! DirectOutInfoTag.SetRecvData", exp);
                throw;
            }
        }
    }
}
