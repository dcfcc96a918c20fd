using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// その他パラメータ情報テーブル(ｼｽﾃﾑ) (TableData.Setup.DefParamSysTbl): DSP defaults, the I/O
    /// setup of every channel and the router settings.
    /// Layout: TblVersion, oDspSetupMngTbl, oIoSetupMng, oRouterSetupMng.
    /// </summary>
    [Serializable]
    public class DefParamSysSetupTbl : SetupTableData
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Table size
        /// </summary>
        public static readonly int DEF_TBL_SIZE = 2 + DspSetupMngTag.SIZE + IoSetupMngTable.SIZE + RouterSetupMngTag.SIZE;

        #region Nested types

        /// <summary>
        /// DSP defaults
        /// Layout: oDspSetup, oDspCtl[1], byDspCtlBuxAssign.
        /// </summary>
        [Serializable]
        public class DspSetupMngTag
        {
            /// <summary>
            /// Default DSP control blocks. Only block 0 is read (DspMngTbl.GetDefault,
            /// frmLayout.cs); no other count is visible in the code.
            /// </summary>
            public const int DSP_CTL_MAX = 1;

            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = DspSetupTag.SIZE + DSP_CTL_MAX * DspCtlDataTag.SIZE + DspCtlBusAssignTag.SIZE;

            /// <summary>
            /// DSP core setup (frmDspCoreSetup.cs)
            /// </summary>
            public DspSetupTag oDspSetup = new DspSetupTag();

            /// <summary>
            /// Default DSP control block of a channel
            /// </summary>
            public DspCtlDataTag[] oDspCtl = Utiles.AryNewer<DspCtlDataTag>.NewArray(DSP_CTL_MAX);

            /// <summary>
            /// Default bus assign bitmaps
            /// </summary>
            public DspCtlBusAssignTag byDspCtlBuxAssign = new DspCtlBusAssignTag();

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                this.oDspSetup.GetByte(ref buf, ref index);
                for (int i = 0; i < DSP_CTL_MAX; i++)
                {
                    this.oDspCtl[i].GetByte(ref buf, ref index);
                }
                this.byDspCtlBuxAssign.GetByte(ref buf, ref index);
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                this.oDspSetup.SetRecvData(recv, ref index);
                for (int i = 0; i < DSP_CTL_MAX; i++)
                {
                    this.oDspCtl[i].SetRecvData(recv, ref index);
                }
                this.byDspCtlBuxAssign.SetRecvData(recv, ref index);
            }
        }

        /// <summary>
        /// DSP core setup bytes (frmDspCoreSetup.cs uses bytes 8..13: MONO MIX DIM level, PFL
        /// source, AUX pre source, MT ST->MONO assign mode, EXT INT mode, BT cut)
        /// </summary>
        [Serializable]
        public class DspSetupTag
        {
            /// <summary>
            /// Bytes of byAudioSetup (the highest index used is 13; 16 chosen)
            /// </summary>
            public const int AUDIO_SETUP_SIZE = 16;

            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = AUDIO_SETUP_SIZE;

            /// <summary>
            /// Audio setup
            /// </summary>
            public byte[] byAudioSetup = new byte[AUDIO_SETUP_SIZE];

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                Utiles.SetDataConv(buf, this.byAudioSetup, ref index);
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                Utiles.GetDataConv(recv, ref this.byAudioSetup, ref index);
            }
        }

        /// <summary>
        /// Default bus assign bitmaps of the channel types: [row, type] of 46 bytes each, one
        /// byte per row of the DSP resource bitmap (frmOutputDspResource shows 46 rows of 8 =
        /// 368 buses for the DSP DEFAULT callers). type = INPUT 0, MASTER 1, GROUP 2, AUX 3,
        /// N1 4, MT 5 (frmDspDefaultMenu.cs). Only row 0 is used in the code.
        /// </summary>
        [Serializable]
        public class DspCtlBusAssignTag
        {
            /// <summary>
            /// Rows (only row 0 is used)
            /// </summary>
            public const int ROW_MAX = 1;

            /// <summary>
            /// Channel types
            /// </summary>
            public const int TYPE_MAX = 6;

            /// <summary>
            /// Bytes of one bitmap
            /// </summary>
            public const int BITMAP_SIZE = 46;

            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = ROW_MAX * TYPE_MAX * BITMAP_SIZE;

            private byte[][] pbyBitmap = NewBitmaps();

            private static byte[][] NewBitmaps()
            {
                byte[][] abyBitmaps = new byte[ROW_MAX * TYPE_MAX][];
                for (int i = 0; i < abyBitmaps.Length; i++)
                {
                    abyBitmaps[i] = new byte[BITMAP_SIZE];
                }
                return abyBitmaps;
            }

            /// <summary>
            /// Copy of the bitmap of [iRow, iType].
            /// </summary>
            public byte[] GetArray(int iRow, int iType)
            {
                return (byte[])(pbyBitmap[iRow * TYPE_MAX + iType].Clone());
            }

            /// <summary>
            /// Replaces the bitmap of [iRow, iType] with a copy of abyBitmap. A bitmap of the
            /// wrong length is logged and ignored.
            /// </summary>
            public void SetArray(int iRow, int iType, byte[] abyBitmap)
            {
                if (abyBitmap == null || abyBitmap.Length != BITMAP_SIZE)
                {
                    poLogger.Error("set array size is illegal!!@DspCtlBusAssignTag");
                    return;
                }
                pbyBitmap[iRow * TYPE_MAX + iType] = (byte[])abyBitmap.Clone();
            }

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                for (int i = 0; i < pbyBitmap.Length; i++)
                {
                    Utiles.SetDataConv(buf, pbyBitmap[i], ref index);
                }
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                for (int i = 0; i < pbyBitmap.Length; i++)
                {
                    Utiles.GetDataConv(recv, ref pbyBitmap[i], ref index);
                }
            }
        }

        /// <summary>
        /// Router settings (frmConfig.cs)
        /// Layout: oExtSyncInfo, oRouterUtlity.
        /// </summary>
        [Serializable]
        public class RouterSetupMngTag
        {
            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = ExtSyncInfoTag.SIZE + RouterUtlityTag.SIZE;

            /// <summary>
            /// External sync
            /// </summary>
            public ExtSyncInfoTag oExtSyncInfo = new ExtSyncInfoTag();

            /// <summary>
            /// Router utility
            /// </summary>
            public RouterUtlityTag oRouterUtlity = new RouterUtlityTag();

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                this.oExtSyncInfo.GetByte(ref buf, ref index);
                this.oRouterUtlity.GetByte(ref buf, ref index);
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                this.oExtSyncInfo.SetRecvData(recv, ref index);
                this.oRouterUtlity.SetRecvData(recv, ref index);
            }
        }

        /// <summary>
        /// External sync settings
        /// Layout: bySyncSel, bySync1Prm, bySync2Prm, byManualSyncCtrl.
        /// </summary>
        [Serializable]
        public class ExtSyncInfoTag
        {
            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = 4;

            /// <summary>
            /// Reference: bit 0x01 = internal, 0x02 = external
            /// </summary>
            public byte bySyncSel;

            /// <summary>
            /// SYNC1 source in the low 3 bits
            /// </summary>
            public byte bySync1Prm;

            /// <summary>
            /// SYNC2 source in the low 3 bits
            /// </summary>
            public byte bySync2Prm;

            /// <summary>
            /// Switch back mode: 0 = MODE 1, 1 = MODE 2
            /// </summary>
            public byte byManualSyncCtrl;

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                Utiles.SetDataConv(buf, this.bySyncSel, ref index);
                Utiles.SetDataConv(buf, this.bySync1Prm, ref index);
                Utiles.SetDataConv(buf, this.bySync2Prm, ref index);
                Utiles.SetDataConv(buf, this.byManualSyncCtrl, ref index);
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                Utiles.GetDataConv(recv, ref this.bySyncSel, ref index);
                Utiles.GetDataConv(recv, ref this.bySync1Prm, ref index);
                Utiles.GetDataConv(recv, ref this.bySync2Prm, ref index);
                Utiles.GetDataConv(recv, ref this.byManualSyncCtrl, ref index);
            }
        }

        /// <summary>
        /// Router utility settings
        /// Layout: byRouterAct, byBackupDsp.
        /// </summary>
        [Serializable]
        public class RouterUtlityTag
        {
            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = 2;

            /// <summary>
            /// System mode change: 0 = manual, 1 = auto
            /// </summary>
            public byte byRouterAct;

            /// <summary>
            /// Backup DSP change: 0 = manual, 1 = auto
            /// </summary>
            public byte byBackupDsp;

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                Utiles.SetDataConv(buf, this.byRouterAct, ref index);
                Utiles.SetDataConv(buf, this.byBackupDsp, ref index);
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                Utiles.GetDataConv(recv, ref this.byRouterAct, ref index);
                Utiles.GetDataConv(recv, ref this.byBackupDsp, ref index);
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// DSP defaults
        /// </summary>
        public DspSetupMngTag oDspSetupMngTbl = new DspSetupMngTag();

        /// <summary>
        /// I/O setup of every channel
        /// </summary>
        public IoSetupMngTable oIoSetupMng = new IoSetupMngTable();

        /// <summary>
        /// Router settings
        /// </summary>
        public RouterSetupMngTag oRouterSetupMng = new RouterSetupMngTag();

        #endregion

        /// <summary>
        /// Default table: version 1, everything else zero.
        /// </summary>
        public static DefParamSysSetupTbl GetDefault()
        {
            DefParamSysSetupTbl oTbl = new DefParamSysSetupTbl();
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
            this.oDspSetupMngTbl.GetByte(ref buf, ref index);
            this.oIoSetupMng.GetByte(ref buf, ref index);
            this.oRouterSetupMng.GetByte(ref buf, ref index);
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            this.oDspSetupMngTbl.SetRecvData(Recv, ref iOffset);
            this.oIoSetupMng.SetRecvData(Recv, ref iOffset);
            this.oRouterSetupMng.SetRecvData(Recv, ref iOffset);
        }
    }
}
