using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// I/O channel: DSP number, I/O (unit) number and channel number. Used by the setup tables
    /// (insert send/return, resource data of a source).
    /// </summary>
    [Serializable()]
    public class IoChTag
    {
        /// <summary>Bytes written by GetByte: byDspNo(1) + byIoNo(1) + shChNo(2)</summary>
        public const int SIZE = 4;

        /// <summary>DSP number (0 = none)</summary>
        public byte byDspNo;

        /// <summary>I/O number (0 = none)</summary>
        public byte byIoNo;

        /// <summary>Channel number</summary>
        public short shChNo;

        /// <summary>
        /// Returns an independent copy.
        /// </summary>
        public IoChTag Clone()
        {
            return (IoChTag)this.MemberwiseClone();
        }

        /// <summary>
        /// Sets the I/O number and the channel number of aoTag (byDspNo is kept). A null aoTag is
        /// replaced by a new tag first.
        /// </summary>
        /// <param name="aoTag">Destination</param>
        /// <param name="aiIoNo">I/O number</param>
        /// <param name="aiChNo">Channel number</param>
        public static void CopyIoChTag(ref IoChTag aoTag, int aiIoNo, int aiChNo)
        {
            if (aoTag == null)
            {
                aoTag = new IoChTag();
            }
            aoTag.byIoNo = unchecked((byte)aiIoNo);
            aoTag.shChNo = unchecked((short)aiChNo);
        }

        /// <summary>
        /// Writes byDspNo, byIoNo, shChNo (SIZE bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.byDspNo, ref index);
                Utiles.SetDataConv(buf, this.byIoNo, ref index);
                Utiles.SetDataConv(buf, this.shChNo, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! IoChTag.GetByte", oExc);
                throw;
            }
        }

        /// <summary>
        /// Reads the fields in the order of GetByte.
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                ushort ushValue = 0;
                Utiles.GetDataConv(recv, ref this.byDspNo, ref index);
                Utiles.GetDataConv(recv, ref this.byIoNo, ref index);
                Utiles.GetDataConv(recv, ref ushValue, ref index);
                this.shChNo = unchecked((short)ushValue);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! IoChTag.SetRecvData", oExc);
                throw;
            }
        }
    }
}
