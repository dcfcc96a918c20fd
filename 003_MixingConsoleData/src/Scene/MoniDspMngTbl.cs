using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Monitor DSP management table (classic).
    /// Layout: shTblVersion(2), oMoniDslCtl (byMoniAudioControl[184]).
    /// </summary>
    [Serializable()]
    public class MoniDspMngTbl : BaseTableData
    {
        //ロガー
        private Logger poLogger = Logger.GetInstance();

        /// <summary>Table size: 2 + 184 = 186</summary>
        public static readonly int DEF_TBL_SIZE = 2 + MoniDslCtlTag.SIZE;

        //テーブルバージョン
        private ushort pshTblVersion = 0;
        public ushort shTblVersion
        {
            get { return this.pshTblVersion; }
            set
            {
                this.poLogger.Info(string.Format("set MoniDspMngTbl.shTblVersion={0}", value));
                this.pshTblVersion = value;
            }
        }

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
            public class MoniAudioControl : SceneByteArray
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
        /// データクラスをバイト配列に変換
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] buf = new byte[DEF_TBL_SIZE];
            try
            {
                int index = 0;
                Utiles.SetDataConv(buf, this.pshTblVersion, ref index);
                this.oMoniDslCtl.GetByte(ref buf, ref index);
            }
            catch (Exception exp)
            {
                this.poLogger.Error("ERROR! MoniDspMngTbl.ToByte", exp);
                throw;
            }
            return buf;
        }

        /// <summary>
        /// 受信データセット (mirror of ToByte)
        /// </summary>
        /// <param name="Recv">受信配列</param>
        /// <param name="iOffset">位置</param>
        public void GetRecvData(byte[] Recv, ref int iOffset)
        {
            try
            {
                Utiles.GetDataConv(Recv, ref this.pshTblVersion, ref iOffset);
                this.oMoniDslCtl.SetRecvData(Recv, ref iOffset);
            }
            catch (Exception exp)
            {
                this.poLogger.Error("ERROR! MoniDspMngTbl.GetRecvData", exp);
                throw;
            }
        }
    }
}
