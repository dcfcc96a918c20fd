using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Downmix patterns (SrcConsSetupTbl.oDownmix; frmDownmix.cs): 16 patterns, each with an
    /// 8-character name and the Lt/Rt levels of the 6 channels (indexes into
    /// DataConst.ParameD2_3List).
    /// Layout: 16 names, then 16 x (Lt[6], Rt[6]).
    /// </summary>
    [Serializable]
    public class DownmixTag
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Number of patterns
        /// </summary>
        public const int DOWNMIX_PTN_MAX = 16;

        /// <summary>
        /// Bytes written by GetByte
        /// </summary>
        public const int SIZE = DOWNMIX_PTN_MAX * DownmixNameTag.SIZE + DOWNMIX_PTN_MAX * DownmixParamTag.SIZE;

        /// <summary>
        /// Name of a pattern
        /// </summary>
        [Serializable]
        public class DownmixNameTag
        {
            /// <summary>
            /// Characters of a pattern name (frmDownmix accepts 8 bytes)
            /// </summary>
            public const int PATTERN_NAME_SIZE = 8;

            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = PATTERN_NAME_SIZE;

            private char[] pcPatternName = new char[PATTERN_NAME_SIZE];

            /// <summary>
            /// Pattern name (NUL padding removed)
            /// </summary>
            public string GetPatternName()
            {
                return DataUtility.ConvCharArayToString(pcPatternName);
            }

            /// <summary>
            /// Sets the pattern name, cut or padded to 8 characters.
            /// </summary>
            public void SetPatternName(string asValue)
            {
                pcPatternName = DataUtility.SetCharName(asValue, PATTERN_NAME_SIZE);
            }

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                Utiles.SetDataConv(buf, this.pcPatternName, ref index);
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                Utiles.GetDataConv(recv, ref this.pcPatternName, ref index);
            }
        }

        /// <summary>
        /// Levels of a pattern
        /// </summary>
        [Serializable]
        public class DownmixParamTag
        {
            /// <summary>
            /// Channels of a pattern (frmDownmix CELL_MAX)
            /// </summary>
            public const int DOWNMIX_CH_MAX = 6;

            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = DOWNMIX_CH_MAX * 2;

            /// <summary>
            /// Lt level of each channel
            /// </summary>
            public ByteArrayTag byDownMixLevelLt = new ByteArrayTag(DOWNMIX_CH_MAX);

            /// <summary>
            /// Rt level of each channel
            /// </summary>
            public ByteArrayTag byDownMixLevelRt = new ByteArrayTag(DOWNMIX_CH_MAX);

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                this.byDownMixLevelLt.GetByte(ref buf, ref index);
                this.byDownMixLevelRt.GetByte(ref buf, ref index);
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                this.byDownMixLevelLt.SetRecvData(recv, ref index);
                this.byDownMixLevelRt.SetRecvData(recv, ref index);
            }
        }

        /// <summary>
        /// Names of the patterns
        /// </summary>
        public DownmixNameTag[] oDownmixName = Utiles.AryNewer<DownmixNameTag>.NewArray(DOWNMIX_PTN_MAX);

        /// <summary>
        /// Levels of the patterns
        /// </summary>
        public DownmixParamTag[] oDownmixParam = Utiles.AryNewer<DownmixParamTag>.NewArray(DOWNMIX_PTN_MAX);

        /// <summary>
        /// 配列に展開
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                for (int i = 0; i < DOWNMIX_PTN_MAX; i++)
                {
                    this.oDownmixName[i].GetByte(ref buf, ref index);
                }
                for (int i = 0; i < DOWNMIX_PTN_MAX; i++)
                {
                    this.oDownmixParam[i].GetByte(ref buf, ref index);
                }
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! DownmixTag.GetByte", exp);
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
                for (int i = 0; i < DOWNMIX_PTN_MAX; i++)
                {
                    this.oDownmixName[i].SetRecvData(recv, ref index);
                }
                for (int i = 0; i < DOWNMIX_PTN_MAX; i++)
                {
                    this.oDownmixParam[i].SetRecvData(recv, ref index);
                }
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! DownmixTag.SetRecvData", exp);
                throw;
            }
        }
    }
}
