using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// One entry of an output matrix table (OutputMatrixMngTbl.oOutputMtxInfo[512]).
    /// The layout is the order DiffDetector.CheckOutputMatrix walks it: resource type, console
    /// type, source select (Category2Tag), direct out (DirectOutInfoTag), one unused byte,
    /// share lock, one unused byte.
    /// </summary>
    [Serializable]
    public class OutputMtxInfo
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Bytes written by GetByte
        /// </summary>
        public const int SIZE = 1 + 1 + Category2Tag.SIZE + DirectOutInfoTag.SIZE + 1 + 1 + 1;

        /// <summary>
        /// Resource type of the source (ResourceType.INPUT: an input fader)
        /// </summary>
        public byte byResourceType;

        /// <summary>
        /// Console type of the source
        /// </summary>
        public byte byConsoleType;

        /// <summary>
        /// Source selection
        /// </summary>
        public Category2Tag oOutputMtxSrcSel = new Category2Tag();

        /// <summary>
        /// Input channel direct out (fader and sub channel)
        /// </summary>
        public DirectOutInfoTag oInputChDirectOut = new DirectOutInfoTag();

        /// <summary>
        /// Unused byte before the share lock (DiffDetector skips it)
        /// </summary>
        public byte byReserve1;

        /// <summary>
        /// I/O share lock
        /// </summary>
        public byte byIoShareLock;

        /// <summary>
        /// Unused trailing byte (DiffDetector skips it)
        /// </summary>
        public byte byReserve2;

        /// <summary>
        /// Default entry: no source, no direct out.
        /// </summary>
        public static OutputMtxInfo GetDefault()
        {
            OutputMtxInfo oInfo = new OutputMtxInfo();
            oInfo.oInputChDirectOut = DirectOutInfoTag.GetDefault();
            return oInfo;
        }

        /// <summary>
        /// 配列に展開
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.byResourceType, ref index);
                Utiles.SetDataConv(buf, this.byConsoleType, ref index);
                this.oOutputMtxSrcSel.GetByte(ref buf, ref index);
                this.oInputChDirectOut.GetByte(ref buf, ref index);
                Utiles.SetDataConv(buf, this.byReserve1, ref index);
                Utiles.SetDataConv(buf, this.byIoShareLock, ref index);
                Utiles.SetDataConv(buf, this.byReserve2, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! OutputMtxInfo.GetByte", exp);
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
                Utiles.GetDataConv(recv, ref this.byResourceType, ref index);
                Utiles.GetDataConv(recv, ref this.byConsoleType, ref index);
                this.oOutputMtxSrcSel.SetRecvData(recv, ref index);
                this.oInputChDirectOut.SetRecvData(recv, ref index);
                Utiles.GetDataConv(recv, ref this.byReserve1, ref index);
                Utiles.GetDataConv(recv, ref this.byIoShareLock, ref index);
                Utiles.GetDataConv(recv, ref this.byReserve2, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! OutputMtxInfo.SetRecvData", exp);
                throw;
            }
        }
    }
}
