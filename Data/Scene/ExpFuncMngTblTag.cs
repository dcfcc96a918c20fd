using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Expanded function management table (classic): DAW remote faders.
    /// Layout (the order DiffDetector.CheckExpFuncMng walks it): shTblVersion(2),
    /// oRemoteFaderMngTbl(132), byReserve[2].
    /// The reserve lengths are not visible in the code (DiffDetector only steps over them); 2
    /// bytes each were chosen.
    /// </summary>
    [Serializable()]
    public class ExpFuncMngTblTag : ClassicTableData
    {
        /// <summary>Reserve bytes at the end of the table (chosen)</summary>
        public const int RESERVE_LEN = 2;

        /// <summary>Table size: 2 + 132 + 2 = 136</summary>
        public static readonly int DEF_TBL_SIZE = 2 + RemoteFaderMngTbl.SIZE + RESERVE_LEN;

        /// <summary>DAW remote faders</summary>
        public RemoteFaderMngTbl oRemoteFaderMngTbl = new RemoteFaderMngTbl();

        /// <summary>Reserve (DiffDetector steps over its full length)</summary>
        public byte[] byReserve = new byte[RESERVE_LEN];

        /// <summary>
        /// DAW remote fader management.
        /// Layout (132 bytes): shDawRemoteEnable(2), oRemoteFaderInfo[32] (4 each), byReserve[2].
        /// </summary>
        [Serializable()]
        public class RemoteFaderMngTbl
        {
            /// <summary>Number of remote faders (DiffDetector: i &lt; 32)</summary>
            public const int REMOTE_FADER_MAX = 32;
            /// <summary>Reserve bytes (chosen)</summary>
            public const int RESERVE_LEN = 2;

            /// <summary>Bytes written by GetByte</summary>
            public const int SIZE = 2 + REMOTE_FADER_MAX * RemoteFaderInfoTag.SIZE + RESERVE_LEN;

            /// <summary>DAW remote enable</summary>
            public short shDawRemoteEnable;

            /// <summary>Remote faders</summary>
            public RemoteFaderInfoTag[] oRemoteFaderInfo = Utiles.AryNewer<RemoteFaderInfoTag>.NewArray(REMOTE_FADER_MAX);

            /// <summary>Reserve (DiffDetector steps over its full length)</summary>
            public byte[] byReserve = new byte[RESERVE_LEN];

            /// <summary>
            /// Writes all fields (SIZE bytes).
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                Utiles.SetDataConv(buf, this.shDawRemoteEnable, ref index);
                for (int i = 0; i < REMOTE_FADER_MAX; i++)
                {
                    this.oRemoteFaderInfo[i].GetByte(ref buf, ref index);
                }
                Utiles.SetDataConv(buf, this.byReserve, ref index);
            }

            /// <summary>
            /// Reads all fields in the order of GetByte.
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                ushort ushValue = 0;
                Utiles.GetDataConv(recv, ref ushValue, ref index);
                this.shDawRemoteEnable = unchecked((short)ushValue);
                for (int i = 0; i < REMOTE_FADER_MAX; i++)
                {
                    this.oRemoteFaderInfo[i].SetRecvData(recv, ref index);
                }
                Utiles.GetDataConv(recv, ref this.byReserve, ref index);
            }
        }

        /// <summary>
        /// DAW remote fader.
        /// Layout (4 bytes): byFaderGroupingNo, byDummy, byReserve[2].
        /// </summary>
        [Serializable()]
        public class RemoteFaderInfoTag
        {
            /// <summary>Reserve bytes (chosen)</summary>
            public const int RESERVE_LEN = 2;

            /// <summary>Bytes written by GetByte</summary>
            public const int SIZE = 1 + 1 + RESERVE_LEN;

            /// <summary>Fader grouping number</summary>
            public byte byFaderGroupingNo;

            /// <summary>Padding byte</summary>
            public byte byDummy;

            /// <summary>Reserve (DiffDetector steps over its full length)</summary>
            public byte[] byReserve = new byte[RESERVE_LEN];

            /// <summary>
            /// Writes all fields (SIZE bytes).
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                Utiles.SetDataConv(buf, this.byFaderGroupingNo, ref index);
                Utiles.SetDataConv(buf, this.byDummy, ref index);
                Utiles.SetDataConv(buf, this.byReserve, ref index);
            }

            /// <summary>
            /// Reads all fields in the order of GetByte.
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                Utiles.GetDataConv(recv, ref this.byFaderGroupingNo, ref index);
                Utiles.GetDataConv(recv, ref this.byDummy, ref index);
                Utiles.GetDataConv(recv, ref this.byReserve, ref index);
            }
        }

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static ExpFuncMngTblTag GetDefault()
        {
            ExpFuncMngTblTag oTbl = new ExpFuncMngTblTag();
            oTbl.shTblVersion = 0x0001;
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
        /// Writes the fields after the table version
        /// </summary>
        protected override void GetFieldsByte(ref byte[] buf, ref int index)
        {
            this.oRemoteFaderMngTbl.GetByte(ref buf, ref index);
            Utiles.SetDataConv(buf, this.byReserve, ref index);
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            this.oRemoteFaderMngTbl.SetRecvData(Recv, ref iOffset);
            Utiles.GetDataConv(Recv, ref this.byReserve, ref iOffset);
        }
    }
}
