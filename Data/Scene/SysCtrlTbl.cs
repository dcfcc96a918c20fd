using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Common layout of the external system control tables UserSysCtrlTbl and MngSysCtrlTbl
    /// (DiffDetector.CheckUserSysCtrl / CheckMngSysCtrl walk the same layout):
    /// shTblVersion(2), oExtSysMadi[28] (64 x 8 bytes each). 2 + 28 x 512 = 14338 bytes.
    /// </summary>
    [Serializable()]
    public abstract class ExtSysCtrlTblBase : ClassicTableData
    {
        /// <summary>Number of external systems (DiffDetector: iSystem &lt; 28)</summary>
        public const int EXT_SYSTEM_MAX = 28;

        /// <summary>Table size: 2 + 28 x 512 = 14338</summary>
        public static readonly int DEF_TBL_SIZE = 2 + EXT_SYSTEM_MAX * ExtSysMadiTag.SIZE;

        /// <summary>MADI I/O of each external system</summary>
        public ExtSysMadiTag[] oExtSysMadi = Utiles.AryNewer<ExtSysMadiTag>.NewArray(EXT_SYSTEM_MAX);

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
            for (int i = 0; i < EXT_SYSTEM_MAX; i++)
            {
                this.oExtSysMadi[i].GetByte(ref buf, ref index);
            }
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            for (int i = 0; i < EXT_SYSTEM_MAX; i++)
            {
                this.oExtSysMadi[i].SetRecvData(Recv, ref iOffset);
            }
        }
    }

    /// <summary>
    /// User system control table (external systems, classic).
    /// </summary>
    [Serializable()]
    public class UserSysCtrlTbl : ExtSysCtrlTblBase
    {
        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static UserSysCtrlTbl GetDefault()
        {
            UserSysCtrlTbl oTbl = new UserSysCtrlTbl();
            oTbl.shTblVersion = 0x0001;
            return oTbl;
        }
    }

    /// <summary>
    /// Management system control table (external systems, classic).
    /// </summary>
    [Serializable()]
    public class MngSysCtrlTbl : ExtSysCtrlTblBase
    {
        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static MngSysCtrlTbl GetDefault()
        {
            MngSysCtrlTbl oTbl = new MngSysCtrlTbl();
            oTbl.shTblVersion = 0x0001;
            return oTbl;
        }
    }

    /// <summary>
    /// MADI I/O of one external system: 64 I/O control entries (512 bytes).
    /// </summary>
    [Serializable()]
    public class ExtSysMadiTag
    {
        /// <summary>Number of MADI entries (DiffDetector: iMadi &lt; 64)</summary>
        public const int MADI_MAX = 64;

        /// <summary>Bytes written by GetByte</summary>
        public const int SIZE = MADI_MAX * ExtSysIoCtrlTag.SIZE;

        /// <summary>I/O control entries</summary>
        public ExtSysIoCtrlTag[] oExtSysIoCtrl = Utiles.AryNewer<ExtSysIoCtrlTag>.NewArray(MADI_MAX);

        /// <summary>
        /// Writes the entries (SIZE bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            for (int i = 0; i < MADI_MAX; i++)
            {
                this.oExtSysIoCtrl[i].GetByte(ref buf, ref index);
            }
        }

        /// <summary>
        /// Reads the entries.
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            for (int i = 0; i < MADI_MAX; i++)
            {
                this.oExtSysIoCtrl[i].SetRecvData(recv, ref index);
            }
        }
    }

    /// <summary>
    /// I/O control entry of an external system.
    /// Layout (8 bytes, the order DiffDetector walks it): bySeqNo, bySystemId, byMadiCardId,
    /// byMadiCardInfo, byHaGain, byP48, byHaLockSts, byReserve.
    /// </summary>
    [Serializable()]
    public class ExtSysIoCtrlTag
    {
        /// <summary>Bytes written by GetByte</summary>
        public const int SIZE = 8;

        /// <summary>Sequence number</summary>
        public byte bySeqNo;
        /// <summary>System ID</summary>
        public byte bySystemId;
        /// <summary>MADI card ID</summary>
        public byte byMadiCardId;
        /// <summary>MADI card info</summary>
        public byte byMadiCardInfo;
        /// <summary>HA gain</summary>
        public byte byHaGain;
        /// <summary>Phantom power (+48V)</summary>
        public byte byP48;
        /// <summary>HA lock status</summary>
        public byte byHaLockSts;
        /// <summary>Trailing unused byte (DiffDetector skips it)</summary>
        public byte byReserve;

        /// <summary>
        /// Writes all fields (SIZE bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.bySeqNo, ref index);
                Utiles.SetDataConv(buf, this.bySystemId, ref index);
                Utiles.SetDataConv(buf, this.byMadiCardId, ref index);
                Utiles.SetDataConv(buf, this.byMadiCardInfo, ref index);
                Utiles.SetDataConv(buf, this.byHaGain, ref index);
                Utiles.SetDataConv(buf, this.byP48, ref index);
                Utiles.SetDataConv(buf, this.byHaLockSts, ref index);
                Utiles.SetDataConv(buf, this.byReserve, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! ExtSysIoCtrlTag.GetByte", oExc);
                throw;
            }
        }

        /// <summary>
        /// Reads all fields in the order of GetByte.
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                Utiles.GetDataConv(recv, ref this.bySeqNo, ref index);
                Utiles.GetDataConv(recv, ref this.bySystemId, ref index);
                Utiles.GetDataConv(recv, ref this.byMadiCardId, ref index);
                Utiles.GetDataConv(recv, ref this.byMadiCardInfo, ref index);
                Utiles.GetDataConv(recv, ref this.byHaGain, ref index);
                Utiles.GetDataConv(recv, ref this.byP48, ref index);
                Utiles.GetDataConv(recv, ref this.byHaLockSts, ref index);
                Utiles.GetDataConv(recv, ref this.byReserve, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! ExtSysIoCtrlTag.SetRecvData", oExc);
                throw;
            }
        }
    }
}
