using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// An insertion: return source, send destination and system name
    /// (SrcConsSetupTbl.oInsertSrcGrp, oMaster123InsSetup, oAudioGroupInsSetup).
    /// Layout: oReturnSrc, oSendDest, 16-character name.
    /// </summary>
    [Serializable]
    public class InsertSrcTag
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Characters of the system name (frmInsertionSource accepts 16)
        /// </summary>
        public const int SYSTEM_NAME_SIZE = 16;

        /// <summary>
        /// Bytes written by GetByte
        /// </summary>
        public const int SIZE = IoChTag.SIZE + IoChTag.SIZE + SYSTEM_NAME_SIZE;

        /// <summary>
        /// Return source (I/O or DSP channel)
        /// </summary>
        public IoChTag oReturnSrc = new IoChTag();

        /// <summary>
        /// Send destination (I/O or DSP channel)
        /// </summary>
        public IoChTag oSendDest = new IoChTag();

        //システム名称
        private char[] pcSystemName = new char[SYSTEM_NAME_SIZE];

        /// <summary>
        /// System name (NUL padding removed)
        /// </summary>
        public string GetSystemName()
        {
            return DataUtility.ConvCharArayToString(pcSystemName);
        }

        /// <summary>
        /// Sets the system name, cut or padded to 16 characters. The change is logged unless the
        /// first value of aiNoLog is nonzero (the screens pass { 1 } when they copy whole tables).
        /// </summary>
        public void SetSystemName(string asValue, params int[] aiNoLog)
        {
            if (aiNoLog == null || aiNoLog.Length == 0 || aiNoLog[0] == 0)
            {
                poLogger.Info("set InsertSrcTag.cSystemName value=" + asValue);
            }
            pcSystemName = DataUtility.SetCharName(asValue, SYSTEM_NAME_SIZE);
        }

        /// <summary>
        /// 配列に展開
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                this.oReturnSrc.GetByte(ref buf, ref index);
                this.oSendDest.GetByte(ref buf, ref index);
                Utiles.SetDataConv(buf, this.pcSystemName, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! InsertSrcTag.GetByte", exp);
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
                this.oReturnSrc.SetRecvData(recv, ref index);
                this.oSendDest.SetRecvData(recv, ref index);
                Utiles.GetDataConv(recv, ref this.pcSystemName, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! InsertSrcTag.SetRecvData", exp);
                throw;
            }
        }
    }
}
