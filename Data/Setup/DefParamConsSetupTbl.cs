using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// その他パラメータ情報テーブル(ｺﾝｿｰﾙ) (TableData.Setup.DefParamConsTbl): ON button flag,
    /// Auto N-1 assign patterns, key definitions and touch panel buttons.
    /// Layout: TblVersion, byOnButton, oAutoAssignMngTag[N1_AUTO_ASSIGNT_PTN_MAX],
    /// oDefineKeyMngTag, oTouchSetupMng.
    /// </summary>
    [Serializable]
    public class DefParamConsSetupTbl : SetupTableData
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Number of Auto N-1 assign patterns (AUTO_ASSIGN_CTRL_INFO_1..n of the Auto N-1 file).
        /// The count is not visible in the code; 8 chosen.
        /// </summary>
        public const int N1_AUTO_ASSIGNT_PTN_MAX = 8;

        /// <summary>
        /// Table size
        /// </summary>
        public static readonly int DEF_TBL_SIZE = 2 + 1 + N1_AUTO_ASSIGNT_PTN_MAX * AutoAssignMngTag.SIZE + DefineKeyMngTag.SIZE + TouchSetupMngTag.SIZE;

        #region Nested types

        /// <summary>
        /// One Auto N-1 assign pattern (AutoN1ConfigManager.cs)
        /// Layout: oBusAssignPattern, oAutoAssignSetting.
        /// </summary>
        [Serializable]
        public class AutoAssignMngTag
        {
            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = BusAssignBitmap2Tag.SIZE * 2;

            /// <summary>
            /// Buses the pattern assigns
            /// </summary>
            public BusAssignBitmap2Tag oBusAssignPattern = new BusAssignBitmap2Tag();

            /// <summary>
            /// N-1 targets of the pattern
            /// </summary>
            public BusAssignBitmap2Tag oAutoAssignSetting = new BusAssignBitmap2Tag();

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                this.oBusAssignPattern.GetByte(ref buf, ref index);
                this.oAutoAssignSetting.GetByte(ref buf, ref index);
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                this.oBusAssignPattern.SetRecvData(recv, ref index);
                this.oAutoAssignSetting.SetRecvData(recv, ref index);
            }
        }

        /// <summary>
        /// Key definitions (frmDefineKey.cs): the function of the upper and lower key of the 4
        /// panels, the talkback presets of the 5 buttons of TB1/TB2 and the DAW functions of the
        /// 5 buttons of DAW1..DAW4.
        /// Layout: oDefineKeyPanel[4, 2], oTbKey[2, 5], oDawKey[4, 5].
        /// </summary>
        [Serializable]
        public class DefineKeyMngTag
        {
            /// <summary>
            /// Panels
            /// </summary>
            public const int PANEL_MAX = 4;

            /// <summary>
            /// Keys of a panel (upper, lower)
            /// </summary>
            public const int UP_LOW_MAX = 2;

            /// <summary>
            /// Talkbacks (TB1, TB2)
            /// </summary>
            public const int TB_MAX = 2;

            /// <summary>
            /// DAW functions (DAW1..DAW4, codes 32..35)
            /// </summary>
            public const int DAW_MAX = 4;

            /// <summary>
            /// Buttons of a TB / DAW function
            /// </summary>
            public const int BUTTON_MAX = 5;

            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = PANEL_MAX * UP_LOW_MAX + TB_MAX * BUTTON_MAX * TbPresetTag.SIZE + DAW_MAX * BUTTON_MAX * Category2Tag.SIZE;

            /// <summary>
            /// Function code of each panel key [panel, upper/lower] (1, 2 = TB1, TB2; 16..20 =
            /// MONI2..MONI6; 32..35 = DAW1..DAW4)
            /// </summary>
            public byte[,] oDefineKeyPanel = new byte[PANEL_MAX, UP_LOW_MAX];

            /// <summary>
            /// Talkback preset of each button [TB - 1, button]
            /// </summary>
            public TbPresetTag[,] oTbKey = Utiles.AryNewer<TbPresetTag>.NewArray(TB_MAX, BUTTON_MAX);

            /// <summary>
            /// DAW function of each button [DAW - 1, button] (byType 0, byDetails = function)
            /// </summary>
            public Category2Tag[,] oDawKey = Utiles.AryNewer<Category2Tag>.NewArray(DAW_MAX, BUTTON_MAX);

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                for (int i = 0; i < PANEL_MAX; i++)
                {
                    for (int j = 0; j < UP_LOW_MAX; j++)
                    {
                        Utiles.SetDataConv(buf, this.oDefineKeyPanel[i, j], ref index);
                    }
                }
                for (int i = 0; i < TB_MAX; i++)
                {
                    for (int j = 0; j < BUTTON_MAX; j++)
                    {
                        this.oTbKey[i, j].GetByte(ref buf, ref index);
                    }
                }
                for (int i = 0; i < DAW_MAX; i++)
                {
                    for (int j = 0; j < BUTTON_MAX; j++)
                    {
                        this.oDawKey[i, j].GetByte(ref buf, ref index);
                    }
                }
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                for (int i = 0; i < PANEL_MAX; i++)
                {
                    for (int j = 0; j < UP_LOW_MAX; j++)
                    {
                        Utiles.GetDataConv(recv, ref this.oDefineKeyPanel[i, j], ref index);
                    }
                }
                for (int i = 0; i < TB_MAX; i++)
                {
                    for (int j = 0; j < BUTTON_MAX; j++)
                    {
                        this.oTbKey[i, j].SetRecvData(recv, ref index);
                    }
                }
                for (int i = 0; i < DAW_MAX; i++)
                {
                    for (int j = 0; j < BUTTON_MAX; j++)
                    {
                        this.oDawKey[i, j].SetRecvData(recv, ref index);
                    }
                }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// ON button function usable (1) or not (0) (Config.USABLE_ON_BUTTON_FUNCTION)
        /// </summary>
        public byte byOnButton;

        /// <summary>
        /// Auto N-1 assign patterns
        /// </summary>
        public AutoAssignMngTag[] oAutoAssignMngTag = Utiles.AryNewer<AutoAssignMngTag>.NewArray(N1_AUTO_ASSIGNT_PTN_MAX);

        /// <summary>
        /// Key definitions
        /// </summary>
        public DefineKeyMngTag oDefineKeyMngTag = new DefineKeyMngTag();

        /// <summary>
        /// Touch panel buttons
        /// </summary>
        public TouchSetupMngTag oTouchSetupMng = new TouchSetupMngTag();

        #endregion

        /// <summary>
        /// Default table: version 1, everything else zero.
        /// </summary>
        public static DefParamConsSetupTbl GetDefault()
        {
            DefParamConsSetupTbl oTbl = new DefParamConsSetupTbl();
            oTbl.TblVersion = 1;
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
        /// Writes the fields after the table version (the comparison image writes the same).
        /// </summary>
        protected override void GetFieldsByte(ref byte[] buf, ref int index, bool bForComp)
        {
            Utiles.SetDataConv(buf, this.byOnButton, ref index);
            for (int i = 0; i < N1_AUTO_ASSIGNT_PTN_MAX; i++)
            {
                this.oAutoAssignMngTag[i].GetByte(ref buf, ref index);
            }
            this.oDefineKeyMngTag.GetByte(ref buf, ref index);
            this.oTouchSetupMng.GetByte(ref buf, ref index);
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            Utiles.GetDataConv(Recv, ref this.byOnButton, ref iOffset);
            for (int i = 0; i < N1_AUTO_ASSIGNT_PTN_MAX; i++)
            {
                this.oAutoAssignMngTag[i].SetRecvData(Recv, ref iOffset);
            }
            this.oDefineKeyMngTag.SetRecvData(Recv, ref iOffset);
            this.oTouchSetupMng.SetRecvData(Recv, ref iOffset);
        }
    }
}
