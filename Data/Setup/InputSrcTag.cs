using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// An input source (SrcConsSetupTbl.oInputSrcGrp[3, 128]): the source data, link function
    /// and its protect flag, and the N-1 assign protect bitmap (AutoN1ConfigManager.cs).
    /// Layout: oResourceId, byLinkFunc, byLinkFuncProt, oAssignProtectInfo.
    /// </summary>
    [Serializable]
    public class InputSrcTag
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Bytes written by GetByte
        /// </summary>
        public const int SIZE = SrcDataTag.SIZE + 1 + 1 + BusAssignBitmap2Tag.SIZE;

        /// <summary>
        /// Resource type of oResourceId.byResourceType
        /// </summary>
        public enum enumResourceType : byte
        {
            /// <summary>an I/O channel; the same number as SrcDataTag.ENUM_RESORCE_TYPE.IO_CH</summary>
            IO = (byte)SrcDataTag.ENUM_RESORCE_TYPE.IO_CH,
        }

        /// <summary>
        /// Source data
        /// </summary>
        public SrcDataTag oResourceId = new SrcDataTag();

        /// <summary>
        /// Link function (0 = off, FU/REM/AVL numbers, frmSettingSource.cs)
        /// </summary>
        public byte byLinkFunc;

        /// <summary>
        /// Link function protect (0 = off, 1 = on)
        /// </summary>
        public byte byLinkFuncProt;

        /// <summary>
        /// N-1 assign protect bitmap
        /// </summary>
        public BusAssignBitmap2Tag oAssignProtectInfo = new BusAssignBitmap2Tag();

        /// <summary>
        /// Sets oTarget from a source (copied), a link function and its protect flag; a new tag
        /// is made when oTarget is null. The assign protect bitmap of oTarget is kept.
        /// </summary>
        public static void CopyInputSrcTag(ref InputSrcTag oTarget, SrcDataTag oSrc, byte byLinkFunc, byte byLinkFuncProt)
        {
            if (oTarget == null)
            {
                oTarget = new InputSrcTag();
            }
            oTarget.oResourceId = (oSrc == null) ? new SrcDataTag() : oSrc.Copy();
            oTarget.byLinkFunc = byLinkFunc;
            oTarget.byLinkFuncProt = byLinkFuncProt;
        }

        /// <summary>
        /// 配列に展開
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                this.oResourceId.GetByte(ref buf, ref index);
                Utiles.SetDataConv(buf, this.byLinkFunc, ref index);
                Utiles.SetDataConv(buf, this.byLinkFuncProt, ref index);
                this.oAssignProtectInfo.GetByte(ref buf, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! InputSrcTag.GetByte", exp);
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
                this.oResourceId.SetRecvData(recv, ref index);
                Utiles.GetDataConv(recv, ref this.byLinkFunc, ref index);
                Utiles.GetDataConv(recv, ref this.byLinkFuncProt, ref index);
                this.oAssignProtectInfo.SetRecvData(recv, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! InputSrcTag.SetRecvData", exp);
                throw;
            }
        }
    }
}
