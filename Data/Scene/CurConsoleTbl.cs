using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Current console table (classic): the current state of each span.
    /// Layout: shTblVersion(2), oCurSpan[15] (CurSpanTag.SIZE each).
    /// </summary>
    [Serializable()]
    public class CurConsoleTbl : ClassicTableData
    {
        /// <summary>Number of spans (DiffDetector: i &lt; 15)</summary>
        public const int SPAN_MAX = 15;

        /// <summary>Table size: 2 + 15 x 22 = 332</summary>
        public static readonly int DEF_TBL_SIZE = 2 + SPAN_MAX * CurSpanTag.SIZE;

        /// <summary>Current state of each span</summary>
        public CurSpanTag[] oCurSpan = Utiles.AryNewer<CurSpanTag>.NewArray(SPAN_MAX);

        /// <summary>
        /// Current state of a span.
        /// Layout (22 bytes, in the order DiffDetector.CheckConsMng walks it): oMeterSel(3),
        /// byReserve(1), bySection(1), byBankNo(1), byFaderLayer[16].
        /// </summary>
        [Serializable()]
        public class CurSpanTag
        {
            /// <summary>Number of faders of a span (fader layer per fader)</summary>
            public const int FADER_MAX = 16;

            /// <summary>Bytes written by GetByte</summary>
            public const int SIZE = Category3Tag.SIZE + 1 + 1 + 1 + FADER_MAX;

            /// <summary>Meter selection (3 bytes)</summary>
            public Category3Tag oMeterSel = new Category3Tag();

            /// <summary>Unused byte after the meter selection (DiffDetector skips it)</summary>
            public byte byReserve;

            /// <summary>Section</summary>
            public byte bySection;

            /// <summary>Bank number</summary>
            public byte byBankNo;

            /// <summary>Fader layer of each fader</summary>
            public byte[] byFaderLayer = new byte[FADER_MAX];

            /// <summary>
            /// Writes all fields (SIZE bytes).
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                try
                {
                    this.oMeterSel.GetByte(ref buf, ref index);
                    Utiles.SetDataConv(buf, this.byReserve, ref index);
                    Utiles.SetDataConv(buf, this.bySection, ref index);
                    Utiles.SetDataConv(buf, this.byBankNo, ref index);
                    Utiles.SetDataConv(buf, this.byFaderLayer, ref index);
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! CurConsoleTbl.CurSpanTag.GetByte", oExc);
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
                    this.oMeterSel.SetRecvData(recv, ref index);
                    Utiles.GetDataConv(recv, ref this.byReserve, ref index);
                    Utiles.GetDataConv(recv, ref this.bySection, ref index);
                    Utiles.GetDataConv(recv, ref this.byBankNo, ref index);
                    Utiles.GetDataConv(recv, ref this.byFaderLayer, ref index);
                }
                catch (Exception oExc)
                {
                    Logger.GetInstance().Error("ERROR! CurConsoleTbl.CurSpanTag.SetRecvData", oExc);
                    throw;
                }
            }
        }

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static CurConsoleTbl GetDefault()
        {
            CurConsoleTbl oTbl = new CurConsoleTbl();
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
            for (int i = 0; i < SPAN_MAX; i++)
            {
                this.oCurSpan[i].GetByte(ref buf, ref index);
            }
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            for (int i = 0; i < SPAN_MAX; i++)
            {
                this.oCurSpan[i].SetRecvData(Recv, ref iOffset);
            }
        }
    }
}
