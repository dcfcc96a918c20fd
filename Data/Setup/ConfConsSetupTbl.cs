using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// コンソール共通定義テーブル (TableData.Setup.ConfConsTbl): setup data information (studio
    /// name, time stamp of the last send), inhibitions, administrator locks and utility switches.
    /// Layout: TblVersion, oSetupDataInfo, oControl, oAdminLock, oUtlity.
    /// </summary>
    [Serializable]
    public class ConfConsSetupTbl : SetupTableData
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Bytes of AdminLockTag.GetByte (21 locks + 3 reserve characters)
        /// </summary>
        private const int ADMIN_LOCK_SIZE = 24;

        /// <summary>
        /// Bytes of UtlityTag.GetByte (11 switches + 21 reserve characters)
        /// </summary>
        private const int UTLITY_SIZE = 32;

        /// <summary>
        /// Table size
        /// </summary>
        public static readonly int DEF_TBL_SIZE = 2 + SetupDataInfoTag.SIZE + ControlTag.SIZE + ADMIN_LOCK_SIZE + UTLITY_SIZE;

        #region Nested types

        /// <summary>
        /// Information about the setup data
        /// Layout: studio name (16 characters), time stamp (20 characters).
        /// </summary>
        [Serializable]
        public class SetupDataInfoTag
        {
            /// <summary>
            /// Characters of the studio name (no size visible in the code; 16 as the other names)
            /// </summary>
            public const int STUDIO_NAME_SIZE = 16;

            /// <summary>
            /// Characters of the time stamp ("yyyy/MM/dd / HH:mm" is 18; 20 as the date fields of
            /// the program property)
            /// </summary>
            public const int TIME_STAMP_SIZE = 20;

            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = STUDIO_NAME_SIZE + TIME_STAMP_SIZE;

            private char[] pcStudioName = new char[STUDIO_NAME_SIZE];

            private char[] pcTimeStamp = new char[TIME_STAMP_SIZE];

            /// <summary>
            /// Studio name
            /// </summary>
            public string GetStudioName()
            {
                return DataUtility.ConvCharArayToString(pcStudioName);
            }

            /// <summary>
            /// Time stamp of the last send of the setup data
            /// </summary>
            public string GetTimeStamp()
            {
                return DataUtility.ConvCharArayToString(pcTimeStamp);
            }

            /// <summary>
            /// Sets the time stamp, cut or padded to 20 characters.
            /// </summary>
            public void SetTimeStamp(string asValue)
            {
                poLogger.Info("set ConfConsSetupTbl.SetupDataInfoTag.cTimeStamp value=" + asValue);
                pcTimeStamp = DataUtility.SetCharName(asValue, TIME_STAMP_SIZE);
            }

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                Utiles.SetDataConv(buf, this.pcStudioName, ref index);
                Utiles.SetDataConv(buf, this.pcTimeStamp, ref index);
            }

            /// <summary>
            /// 比較用に配列に展開: the time stamp (set on every send) is written as zeros.
            /// </summary>
            public void GetByteForComp(ref byte[] buf, ref int index)
            {
                Utiles.SetDataConv(buf, this.pcStudioName, ref index);
                Utiles.SetDataZero(buf, this.pcTimeStamp, ref index);
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                Utiles.GetDataConv(recv, ref this.pcStudioName, ref index);
                Utiles.GetDataConv(recv, ref this.pcTimeStamp, ref index);
            }
        }

        /// <summary>
        /// Inhibitions (frmInhibit.cs)
        /// Layout: byOscInhibition, byTbInhibition[3].
        /// </summary>
        [Serializable]
        public class ControlTag
        {
            /// <summary>
            /// Rows of the talkback inhibition bitmap (frmInhibit shows 3 rows of 8)
            /// </summary>
            public const int TB_INHIBITION_SIZE = 3;

            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = 1 + TB_INHIBITION_SIZE;

            /// <summary>
            /// Oscillator inhibition bitmap (one row of 8)
            /// </summary>
            public byte byOscInhibition;

            /// <summary>
            /// Talkback inhibition bitmap
            /// </summary>
            public ByteArrayTag byTbInhibition = new ByteArrayTag(TB_INHIBITION_SIZE);

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                Utiles.SetDataConv(buf, this.byOscInhibition, ref index);
                this.byTbInhibition.GetByte(ref buf, ref index);
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                Utiles.GetDataConv(recv, ref this.byOscInhibition, ref index);
                this.byTbInhibition.SetRecvData(recv, ref index);
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Setup data information
        /// </summary>
        public SetupDataInfoTag oSetupDataInfo = new SetupDataInfoTag();

        /// <summary>
        /// Inhibitions
        /// </summary>
        public ControlTag oControl = new ControlTag();

        /// <summary>
        /// Administrator locks
        /// </summary>
        public AdminLockTag oAdminLock = new AdminLockTag();

        /// <summary>
        /// Utility switches
        /// </summary>
        public UtlityTag oUtlity = new UtlityTag();

        #endregion

        /// <summary>
        /// Default table: version 1, the defaults of AdminLockTag and UtlityTag.
        /// </summary>
        public static ConfConsSetupTbl GetDefault()
        {
            ConfConsSetupTbl oTbl = new ConfConsSetupTbl();
            oTbl.TblVersion = 1;
            oTbl.oAdminLock.SetDefault();
            oTbl.oUtlity.SetDefault();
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
        /// Writes the fields after the table version. The comparison image leaves out what the
        /// tags' GetByteForComp leave out.
        /// </summary>
        protected override void GetFieldsByte(ref byte[] buf, ref int index, bool bForComp)
        {
            if (bForComp)
            {
                this.oSetupDataInfo.GetByteForComp(ref buf, ref index);
                this.oControl.GetByte(ref buf, ref index);
                this.oAdminLock.GetByteForComp(ref buf, ref index);
                this.oUtlity.GetByteForComp(ref buf, ref index);
            }
            else
            {
                this.oSetupDataInfo.GetByte(ref buf, ref index);
                this.oControl.GetByte(ref buf, ref index);
                this.oAdminLock.GetByte(ref buf, ref index);
                this.oUtlity.GetByte(ref buf, ref index);
            }
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            this.oSetupDataInfo.SetRecvData(Recv, ref iOffset);
            this.oControl.SetRecvData(Recv, ref iOffset);
            this.oAdminLock.SetRecvData(Recv, ref iOffset);
            this.oUtlity.SetRecvData(Recv, ref iOffset);
        }
    }
}
