using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// DSP control data of one channel (DspMngTbl.poDspCtlData[128], and the default block
    /// DefParamSysSetupTbl.DspSetupMngTag.oDspCtl[0]). 256 bytes: DspMngTbl.DEF_TBL_SIZE is
    /// 32770 = 2 + 128 x 256; the code indexes byAudioControl up to 236.
    /// </summary>
    [Serializable]
    public class DspCtlDataTag
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Bytes of byAudioControl
        /// </summary>
        public const int AUDIO_CONTROL_SIZE = 256;

        /// <summary>
        /// Bytes written by GetByte
        /// </summary>
        public const int SIZE = AUDIO_CONTROL_SIZE;

        /// <summary>
        /// Audio control block
        /// </summary>
        public ByteArrayTag byAudioControl = new ByteArrayTag(AUDIO_CONTROL_SIZE);

        /// <summary>
        /// 配列に展開
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                this.byAudioControl.GetByte(ref buf, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! DspCtlDataTag.GetByte", exp);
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
                this.byAudioControl.SetRecvData(recv, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! DspCtlDataTag.SetRecvData", exp);
                throw;
            }
        }
    }
}
