using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Talkback destination preset: a bitmap of 48 bytes, one byte per row of the destination
    /// grid (frmTouchPanelButton.cs clears it with new byte[48]).
    /// </summary>
    [Serializable]
    public class TbPresetTag
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Bytes of the destination bitmap
        /// </summary>
        public const int TB_PRESET_SEL_SIZE = 48;

        /// <summary>
        /// Bytes written by GetByte
        /// </summary>
        public const int SIZE = TB_PRESET_SEL_SIZE;

        /// <summary>
        /// Destination bitmap
        /// </summary>
        public ByteArrayTag byTbPresetSel = new ByteArrayTag(TB_PRESET_SEL_SIZE);

        /// <summary>
        /// Copies the bitmap of oOriginal into oTarget (a new tag is made when oTarget is null);
        /// the two tags do not share the array afterwards.
        /// </summary>
        public static void CopyTbPresetTag(ref TbPresetTag oTarget, TbPresetTag oOriginal)
        {
            if (oTarget == null)
            {
                oTarget = new TbPresetTag();
            }
            oTarget.byTbPresetSel.SetArray(oOriginal.byTbPresetSel.ToArray());
        }

        /// <summary>
        /// 配列に展開
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                this.byTbPresetSel.GetByte(ref buf, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! TbPresetTag.GetByte", exp);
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
                this.byTbPresetSel.SetRecvData(recv, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! TbPresetTag.SetRecvData", exp);
                throw;
            }
        }
    }
}
