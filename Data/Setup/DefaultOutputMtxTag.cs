using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Default output of one channel of one TR-LINK (SrcSysSetupTbl.oDefaultOutputMtx[20, 512];
    /// frmSystemOutput.cs): system name, output source number, I/O share and protect.
    /// Layout: 16-character name, oOutputSrcNo, byIoShare, byIoProtect.
    /// </summary>
    [Serializable]
    public class DefaultOutputMtxTag
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Characters of the system name (16, as the other system names)
        /// </summary>
        public const int SYSTEM_NAME_SIZE = 16;

        /// <summary>
        /// Bytes written by GetByte
        /// </summary>
        public const int SIZE = SYSTEM_NAME_SIZE + Category3Tag.SIZE + 1 + 1;

        //システム名称
        private char[] pcSystemName = new char[SYSTEM_NAME_SIZE];

        /// <summary>
        /// Output source number (byType = I/O share kind, byDetails1 = category, byDetails2 =
        /// number)
        /// </summary>
        public Category3Tag oOutputSrcNo = new Category3Tag();

        /// <summary>
        /// I/O share (IO_SHARE)
        /// </summary>
        public byte byIoShare;

        /// <summary>
        /// I/O protect (eIoProtect)
        /// </summary>
        public byte byIoProtect;

        /// <summary>
        /// System name (NUL padding removed)
        /// </summary>
        public string GetSystemName()
        {
            return DataUtility.ConvCharArayToString(pcSystemName);
        }

        /// <summary>
        /// Sets system name (cut or padded to 16 characters) and protect.
        /// </summary>
        public void SetData(string asSystemName, byte abyIoProtect)
        {
            this.pcSystemName = DataUtility.SetCharName(asSystemName, SYSTEM_NAME_SIZE);
            this.byIoProtect = abyIoProtect;
        }

        /// <summary>
        /// 配列に展開
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.pcSystemName, ref index);
                this.oOutputSrcNo.GetByte(ref buf, ref index);
                Utiles.SetDataConv(buf, this.byIoShare, ref index);
                Utiles.SetDataConv(buf, this.byIoProtect, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! DefaultOutputMtxTag.GetByte", exp);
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
                Utiles.GetDataConv(recv, ref this.pcSystemName, ref index);
                this.oOutputSrcNo.SetRecvData(recv, ref index);
                Utiles.GetDataConv(recv, ref this.byIoShare, ref index);
                Utiles.GetDataConv(recv, ref this.byIoProtect, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! DefaultOutputMtxTag.SetRecvData", exp);
                throw;
            }
        }
    }
}
