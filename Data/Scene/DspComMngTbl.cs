using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// DSP common management table (classic).
    /// Layout: shTblVersion(2), oDspComData (byAudioCommon[252]).
    /// </summary>
    [Serializable()]
    public class DspComMngTbl : ClassicTableData
    {
        /// <summary>Table size: 2 + 252 = 254</summary>
        public static readonly int DEF_TBL_SIZE = 2 + DspComDataTag.SIZE;

        /// <summary>DSP common data</summary>
        public DspComDataTag oDspComData = new DspComDataTag();

        /// <summary>
        /// DSP common data: the audio common bytes.
        /// </summary>
        [Serializable()]
        public class DspComDataTag
        {
            /// <summary>Bytes written by GetByte</summary>
            public const int SIZE = AudioCommon.SIZE;

            /// <summary>Audio common data</summary>
            public AudioCommon byAudioCommon = new AudioCommon();

            /// <summary>
            /// Audio common data (252 bytes; DiffDetector.CheckOneD1AudioCommon: bytes 0-3 detect
            /// info, 4-7 system audio control, 8-23 in/out path management, 24-223 DSP control,
            /// 224-235 monitor audio control, 236-251 visual grouping numbers).
            /// </summary>
            [Serializable()]
            public class AudioCommon : ByteArrayTag
            {
                /// <summary>Length in bytes</summary>
                public const int SIZE = 252;

                public AudioCommon() : base(SIZE) { }
            }

            /// <summary>
            /// Writes the audio common data (SIZE bytes).
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                this.byAudioCommon.GetByte(ref buf, ref index);
            }

            /// <summary>
            /// Reads the audio common data.
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                this.byAudioCommon.SetRecvData(recv, ref index);
            }
        }

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static DspComMngTbl GetDefault()
        {
            DspComMngTbl oTbl = new DspComMngTbl();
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
            this.oDspComData.GetByte(ref buf, ref index);
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            this.oDspComData.SetRecvData(Recv, ref iOffset);
        }
    }
}
