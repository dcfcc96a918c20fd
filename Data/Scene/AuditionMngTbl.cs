using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Audition (monitor) management table (classic).
    /// Layout (the order DiffDetector.CheckAuditionMng walks it): shTblVersion(2),
    /// oMonitorMng(194), byOscPresetSet1[6], byOscPresetSet2[6], byOscSel[6], byOscOnOff(1),
    /// byReserve(1), oUtlDownmixMng[2] (32 each).
    /// </summary>
    [Serializable()]
    public class AuditionMngTbl : ClassicTableData
    {
        /// <summary>Number of utility downmix blocks (DiffDetector: i &lt; 2)</summary>
        public const int UTL_DOWNMIX_MAX = 2;

        /// <summary>Table size: 2 + 194 + 6 + 6 + 6 + 1 + 1 + 2 x 16 = 248</summary>
        public static readonly int DEF_TBL_SIZE = 2 + MonitorMngTag.SIZE + OscPresetSet.SIZE * 2 + OscSel.SIZE + 1 + 1
            + UTL_DOWNMIX_MAX * UtlDownmixMngTag.SIZE;

        /// <summary>Monitors 1-6</summary>
        public MonitorMngTag oMonitorMng = new MonitorMngTag();

        /// <summary>Oscillator preset setting 1 (one bit pattern byte per button row)</summary>
        public OscPresetSet byOscPresetSet1 = new OscPresetSet();

        /// <summary>Oscillator preset setting 2 (one bit pattern byte per button row)</summary>
        public OscPresetSet byOscPresetSet2 = new OscPresetSet();

        /// <summary>Oscillator destination selection (one bit pattern byte per button row)</summary>
        public OscSel byOscSel = new OscSel();

        /// <summary>Oscillator on/off</summary>
        public byte byOscOnOff;

        /// <summary>Unused byte after the oscillator on/off (DiffDetector skips it)</summary>
        public byte byReserve;

        /// <summary>Utility downmix blocks</summary>
        public UtlDownmixMngTag[] oUtlDownmixMng = Utiles.AryNewer<UtlDownmixMngTag>.NewArray(UTL_DOWNMIX_MAX);

        #region Nested tags

        /// <summary>
        /// Oscillator preset setting: one byte of button bits per row (M1, M2, ..., SUM/MONI,
        /// see FormHostHelper.frmDownMix: rows 0, 1 and the pair 4, 5). 6 rows.
        /// </summary>
        [Serializable()]
        public class OscPresetSet : ByteArrayTag
        {
            /// <summary>Number of button rows</summary>
            public const int SIZE = 6;

            public OscPresetSet() : base(SIZE) { }
        }

        /// <summary>
        /// Oscillator destination selection: one byte of button bits per row (6 rows, as
        /// OscPresetSet).
        /// </summary>
        [Serializable()]
        public class OscSel : ByteArrayTag
        {
            /// <summary>Number of button rows</summary>
            public const int SIZE = 6;

            public OscSel() : base(SIZE) { }
        }

        /// <summary>
        /// Monitors: level display, SPL default level, monitor 1, monitors 2-6.
        /// Layout: byMoniLvDisplay(1), byMoniSplDefaultLv(1), oMonitor1Mng(32), oMonitor26Mng[5] (32 each).
        /// </summary>
        [Serializable()]
        public class MonitorMngTag
        {
            /// <summary>Number of monitors 2-6 (DiffDetector: i &lt; 5)</summary>
            public const int MONITOR26_MAX = 5;

            /// <summary>Bytes written by GetByte</summary>
            public const int SIZE = 1 + 1 + Monitor1MngTag.SIZE + MONITOR26_MAX * Monitor26MngTag.SIZE;

            /// <summary>Monitor level display</summary>
            public byte byMoniLvDisplay;

            /// <summary>Monitor SPL default level</summary>
            public byte byMoniSplDefaultLv;

            /// <summary>Monitor 1</summary>
            public Monitor1MngTag oMonitor1Mng = new Monitor1MngTag();

            /// <summary>Monitors 2-6</summary>
            public Monitor26MngTag[] oMonitor26Mng = Utiles.AryNewer<Monitor26MngTag>.NewArray(MONITOR26_MAX);

            /// <summary>
            /// Writes all fields (SIZE bytes).
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                try
                {
                    Utiles.SetDataConv(buf, this.byMoniLvDisplay, ref index);
                    Utiles.SetDataConv(buf, this.byMoniSplDefaultLv, ref index);
                    this.oMonitor1Mng.GetByte(ref buf, ref index);
                    for (int i = 0; i < MONITOR26_MAX; i++)
                    {
                        this.oMonitor26Mng[i].GetByte(ref buf, ref index);
                    }
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! AuditionMngTbl.MonitorMngTag.GetByte", oExc);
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
                    Utiles.GetDataConv(recv, ref this.byMoniLvDisplay, ref index);
                    Utiles.GetDataConv(recv, ref this.byMoniSplDefaultLv, ref index);
                    this.oMonitor1Mng.SetRecvData(recv, ref index);
                    for (int i = 0; i < MONITOR26_MAX; i++)
                    {
                        this.oMonitor26Mng[i].SetRecvData(recv, ref index);
                    }
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! AuditionMngTbl.MonitorMngTag.SetRecvData", oExc);
                    throw;
                }
            }
        }

        /// <summary>
        /// Monitor 1.
        /// Layout (32 bytes): oMoni1SrcSelList[6] (3 each), bySnapLv, byMoniPanelSelect,
        /// oMoni1UserSw[4] (2 each), oMoni1InsSrc(2), byMoni1InsSrcOnOff, byReserve[1].
        /// </summary>
        [Serializable()]
        public class Monitor1MngTag
        {
            /// <summary>Number of source selections (DiffDetector: i &lt; 6)</summary>
            public const int SRC_SEL_MAX = 6;
            /// <summary>Number of user switches (DiffDetector: i &lt; 4)</summary>
            public const int USER_SW_MAX = 4;
            /// <summary>Reserve bytes (not visible in the code; chosen so that the tag has 32 bytes)</summary>
            public const int RESERVE_LEN = 1;

            /// <summary>Bytes written by GetByte</summary>
            public const int SIZE = SRC_SEL_MAX * Category3Tag.SIZE + 1 + 1 + USER_SW_MAX * Category2Tag.SIZE
                + Category2Tag.SIZE + 1 + RESERVE_LEN;

            /// <summary>Source selection list (3 bytes each)</summary>
            public Category3Tag[] oMoni1SrcSelList = Utiles.AryNewer<Category3Tag>.NewArray(SRC_SEL_MAX);

            /// <summary>Snap level</summary>
            public byte bySnapLv;

            /// <summary>Monitor panel selection</summary>
            public byte byMoniPanelSelect;

            /// <summary>User switches (2 bytes each)</summary>
            public Category2Tag[] oMoni1UserSw = Utiles.AryNewer<Category2Tag>.NewArray(USER_SW_MAX);

            /// <summary>Insert source</summary>
            public Category2Tag oMoni1InsSrc = new Category2Tag();

            /// <summary>Insert source on/off</summary>
            public byte byMoni1InsSrcOnOff;

            /// <summary>Reserve (DiffDetector steps over its full length)</summary>
            public byte[] byReserve = new byte[RESERVE_LEN];

            /// <summary>
            /// Writes all fields (SIZE bytes).
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                try
                {
                    for (int i = 0; i < SRC_SEL_MAX; i++)
                    {
                        this.oMoni1SrcSelList[i].GetByte(ref buf, ref index);
                    }
                    Utiles.SetDataConv(buf, this.bySnapLv, ref index);
                    Utiles.SetDataConv(buf, this.byMoniPanelSelect, ref index);
                    for (int i = 0; i < USER_SW_MAX; i++)
                    {
                        this.oMoni1UserSw[i].GetByte(ref buf, ref index);
                    }
                    this.oMoni1InsSrc.GetByte(ref buf, ref index);
                    Utiles.SetDataConv(buf, this.byMoni1InsSrcOnOff, ref index);
                    Utiles.SetDataConv(buf, this.byReserve, ref index);
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! AuditionMngTbl.Monitor1MngTag.GetByte", oExc);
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
                    for (int i = 0; i < SRC_SEL_MAX; i++)
                    {
                        this.oMoni1SrcSelList[i].SetRecvData(recv, ref index);
                    }
                    Utiles.GetDataConv(recv, ref this.bySnapLv, ref index);
                    Utiles.GetDataConv(recv, ref this.byMoniPanelSelect, ref index);
                    for (int i = 0; i < USER_SW_MAX; i++)
                    {
                        this.oMoni1UserSw[i].SetRecvData(recv, ref index);
                    }
                    this.oMoni1InsSrc.SetRecvData(recv, ref index);
                    Utiles.GetDataConv(recv, ref this.byMoni1InsSrcOnOff, ref index);
                    Utiles.GetDataConv(recv, ref this.byReserve, ref index);
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! AuditionMngTbl.Monitor1MngTag.SetRecvData", oExc);
                    throw;
                }
            }
        }

        /// <summary>
        /// Utility downmix block: 8 source selections (2 bytes each, 16 bytes).
        /// </summary>
        [Serializable()]
        public class UtlDownmixMngTag
        {
            /// <summary>Number of source selections (DiffDetector: j &lt; 8)</summary>
            public const int SRC_SEL_MAX = 8;

            /// <summary>Bytes written by GetByte</summary>
            public const int SIZE = SRC_SEL_MAX * Category2Tag.SIZE;

            /// <summary>Source selection list</summary>
            public Category2Tag[] oUtlDownmixSrcSelList = Utiles.AryNewer<Category2Tag>.NewArray(SRC_SEL_MAX);

            /// <summary>
            /// Writes the source selections (SIZE bytes).
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                for (int i = 0; i < SRC_SEL_MAX; i++)
                {
                    this.oUtlDownmixSrcSelList[i].GetByte(ref buf, ref index);
                }
            }

            /// <summary>
            /// Reads the source selections.
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                for (int i = 0; i < SRC_SEL_MAX; i++)
                {
                    this.oUtlDownmixSrcSelList[i].SetRecvData(recv, ref index);
                }
            }
        }

        #endregion

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static AuditionMngTbl GetDefault()
        {
            AuditionMngTbl oTbl = new AuditionMngTbl();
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
            this.oMonitorMng.GetByte(ref buf, ref index);
            this.byOscPresetSet1.GetByte(ref buf, ref index);
            this.byOscPresetSet2.GetByte(ref buf, ref index);
            this.byOscSel.GetByte(ref buf, ref index);
            Utiles.SetDataConv(buf, this.byOscOnOff, ref index);
            Utiles.SetDataConv(buf, this.byReserve, ref index);
            for (int i = 0; i < UTL_DOWNMIX_MAX; i++)
            {
                this.oUtlDownmixMng[i].GetByte(ref buf, ref index);
            }
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            this.oMonitorMng.SetRecvData(Recv, ref iOffset);
            this.byOscPresetSet1.SetRecvData(Recv, ref iOffset);
            this.byOscPresetSet2.SetRecvData(Recv, ref iOffset);
            this.byOscSel.SetRecvData(Recv, ref iOffset);
            Utiles.GetDataConv(Recv, ref this.byOscOnOff, ref iOffset);
            Utiles.GetDataConv(Recv, ref this.byReserve, ref iOffset);
            for (int i = 0; i < UTL_DOWNMIX_MAX; i++)
            {
                this.oUtlDownmixMng[i].SetRecvData(Recv, ref iOffset);
            }
        }
    }

    /// <summary>
    /// Monitor 2-6 (AuditionMngTbl.oMonitorMng.oMonitor26Mng[5]).
    /// Layout (32 bytes, the order DiffDetector.CheckAuditionMng walks it): oMoni26SrcSel[6]
    /// (2 each), oMoni26UserSw(2), name(10), oMoni26InsSrc(2), byMoni26InsSrcOnOff(1),
    /// byReserve[5].
    /// </summary>
    [Serializable()]
    public class Monitor26MngTag
    {
        /// <summary>Number of source selections (DiffDetector: j &lt; 6)</summary>
        public const int SRC_SEL_MAX = 6;
        /// <summary>Length of the monitor name (DiffDetector: 10-byte slot)</summary>
        public const int NAME_LEN = 10;
        /// <summary>Reserve bytes (not visible in the code; chosen so that the tag has 32 bytes)</summary>
        public const int RESERVE_LEN = 5;

        /// <summary>Bytes written by GetByte</summary>
        public const int SIZE = SRC_SEL_MAX * Category2Tag.SIZE + Category2Tag.SIZE + NAME_LEN + Category2Tag.SIZE + 1 + RESERVE_LEN;

        /// <summary>Source selections (2 bytes each)</summary>
        public Category2Tag[] oMoni26SrcSel = Utiles.AryNewer<Category2Tag>.NewArray(SRC_SEL_MAX);

        /// <summary>User switch (2 bytes)</summary>
        public Category2Tag oMoni26UserSw = new Category2Tag();

        //モニタ名
        private char[] pcMoni26Name = new char[NAME_LEN];

        /// <summary>Insert source</summary>
        public Category2Tag oMoni26InsSrc = new Category2Tag();

        /// <summary>Insert source on/off</summary>
        public byte byMoni26InsSrcOnOff;

        /// <summary>Reserve (DiffDetector steps over its full length)</summary>
        public byte[] byReserve = new byte[RESERVE_LEN];

        /// <summary>
        /// Monitor name
        /// </summary>
        public string GetMONI26Name()
        {
            return DataUtility.ConvCharArayToString(this.pcMoni26Name);
        }

        /// <summary>
        /// Writes all fields (SIZE bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                for (int i = 0; i < SRC_SEL_MAX; i++)
                {
                    this.oMoni26SrcSel[i].GetByte(ref buf, ref index);
                }
                this.oMoni26UserSw.GetByte(ref buf, ref index);
                Utiles.SetDataConv(buf, this.pcMoni26Name, ref index);
                this.oMoni26InsSrc.GetByte(ref buf, ref index);
                Utiles.SetDataConv(buf, this.byMoni26InsSrcOnOff, ref index);
                Utiles.SetDataConv(buf, this.byReserve, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! Monitor26MngTag.GetByte", oExc);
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
                for (int i = 0; i < SRC_SEL_MAX; i++)
                {
                    this.oMoni26SrcSel[i].SetRecvData(recv, ref index);
                }
                this.oMoni26UserSw.SetRecvData(recv, ref index);
                Utiles.GetDataConv(recv, ref this.pcMoni26Name, ref index);
                this.oMoni26InsSrc.SetRecvData(recv, ref index);
                Utiles.GetDataConv(recv, ref this.byMoni26InsSrcOnOff, ref index);
                Utiles.GetDataConv(recv, ref this.byReserve, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! Monitor26MngTag.SetRecvData", oExc);
                throw;
            }
        }
    }
}
