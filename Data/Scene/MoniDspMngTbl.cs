using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Monitor DSP management table (classic).
    /// Layout: shTblVersion(2), oMoniDslCtl (byMoniAudioControl[184]).
    /// </summary>
    [Serializable()]
    public class MoniDspMngTbl : ClassicTableData
    {
        /// <summary>Table size: 2 + 184 = 186</summary>
        public static readonly int DEF_TBL_SIZE = 2 + MoniDslCtlTag.SIZE;

        /// <summary>Monitor DSP control data</summary>
        public MoniDslCtlTag oMoniDslCtl = new MoniDslCtlTag();

        /// <summary>
        /// Monitor DSP control data: the monitor audio control bytes.
        /// </summary>
        [Serializable()]
        public class MoniDslCtlTag
        {
            /// <summary>Bytes written by GetByte</summary>
            public const int SIZE = MoniAudioControl.SIZE;

            /// <summary>Monitor audio control data</summary>
            public MoniAudioControl byMoniAudioControl = new MoniAudioControl();

            /// <summary>
            /// Monitor audio control data (184 bytes; DiffDetector.CheckOneD4MoniAudioControl
            /// reports bytes 4-183 in ten ranges, 0x301-0x30A).
            /// </summary>
            [Serializable()]
            public class MoniAudioControl : ByteArrayTag
            {
                /// <summary>Length in bytes</summary>
                public const int SIZE = 184;

                public MoniAudioControl() : base(SIZE) { }
            }

            /// <summary>
            /// Writes the monitor audio control data (SIZE bytes).
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                this.byMoniAudioControl.GetByte(ref buf, ref index);
            }

            /// <summary>
            /// Reads the monitor audio control data.
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                this.byMoniAudioControl.SetRecvData(recv, ref index);
            }
        }

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static MoniDspMngTbl GetDefault()
        {
            MoniDspMngTbl oTbl = new MoniDspMngTbl();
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
            this.oMoniDslCtl.GetByte(ref buf, ref index);
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            this.oMoniDslCtl.SetRecvData(Recv, ref iOffset);
        }
    }
}
