using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// Fader management table (classic): one FaderMngTag per fader management index 1..1800.
    /// Layout: shTblVersion(2), oFaderMng[1800] (FaderMngTag.SIZE each).
    /// </summary>
    [Serializable()]
    public class FaderMngTbl : ClassicTableData
    {
        /// <summary>Number of fader management entries (DiffDetector: i &lt; 1800)</summary>
        public const int FADER_MNG_MAX = 1800;

        /// <summary>Table size: 2 + 1800 x 16 = 28802</summary>
        public static readonly int DEF_TBL_SIZE = 2 + FADER_MNG_MAX * FaderMngTag.SIZE;

        /// <summary>Fader management entries (index = fader management index - 1)</summary>
        public FaderMngTag[] oFaderMng = Utiles.AryNewer<FaderMngTag>.NewArray(FADER_MNG_MAX);

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static FaderMngTbl GetDefault()
        {
            FaderMngTbl oTbl = new FaderMngTbl();
            oTbl.shTblVersion = 0x0001;
            for (int i = 0; i < FADER_MNG_MAX; i++)
            {
                oTbl.oFaderMng[i] = FaderMngTag.GetDefault();
            }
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
            for (int i = 0; i < FADER_MNG_MAX; i++)
            {
                this.oFaderMng[i].GetByte(ref buf, ref index);
            }
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            for (int i = 0; i < FADER_MNG_MAX; i++)
            {
                this.oFaderMng[i].SetRecvData(Recv, ref iOffset);
            }
        }
    }

    /// <summary>
    /// Fader management entry.
    /// Layout (16 bytes, in the order DiffDetector.CheckFaderMng walks it): oAssignFader(4),
    /// oEngPageSel(2), byPanDefineSelect, byPanDefineFSSelect, byPanDefineDivWidSelect,
    /// byDefineEncType, byDefineEncPage, byDefineEncNo, byHaTrimSelect, byHaTrimLRSelect,
    /// byRemSelect, byVisualGroupingNo. oInputMng is host-side data and is not serialized.
    /// </summary>
    [Serializable()]
    public class FaderMngTag
    {
        /// <summary>Bytes written by GetByte</summary>
        public const int SIZE = AssignFaderTag.SIZE + Category2Tag.SIZE + 10;

        /// <summary>Fader assignment</summary>
        public AssignFaderTag oAssignFader = new AssignFaderTag();

        /// <summary>Engine page selection (2 bytes)</summary>
        public Category2Tag oEngPageSel = new Category2Tag();

        /// <summary>Pan define selection</summary>
        public byte byPanDefineSelect;

        /// <summary>Pan define FS selection</summary>
        public byte byPanDefineFSSelect;

        /// <summary>Pan define DIV/WID selection (FADER_PAN_DEFFINE_DIV_WID_TYPE)</summary>
        public byte byPanDefineDivWidSelect;

        /// <summary>Define encoder type</summary>
        public byte byDefineEncType;

        /// <summary>Define encoder page</summary>
        public byte byDefineEncPage;

        /// <summary>Define encoder number</summary>
        public byte byDefineEncNo;

        /// <summary>HA trim selection (FADER_HATRIM_TYPE)</summary>
        public byte byHaTrimSelect;

        /// <summary>HA trim L/R selection</summary>
        public byte byHaTrimLRSelect;

        /// <summary>Remote selection</summary>
        public byte byRemSelect;

        /// <summary>Visual grouping number (0 = none)</summary>
        public byte byVisualGroupingNo;

        /// <summary>Input manager of a bus fader (host side, not serialized)</summary>
        public InputMngTag oInputMng = new InputMngTag();

        /// <summary>
        /// Input manager of a bus fader: the faders that feed the bus.
        /// </summary>
        [Serializable()]
        public class InputMngTag
        {
            /// <summary>Number of entries (DeleteBusFader: i &lt; 32)</summary>
            public const int COMP_FADER_ENTRY_MAX = 32;

            /// <summary>Faders that feed the bus</summary>
            public vCompFaderEntry_TAG[] pstCompFaderEntry = new vCompFaderEntry_TAG[COMP_FADER_ENTRY_MAX];
        }

        /// <summary>
        /// デフォルト値設定
        /// </summary>
        public static FaderMngTag GetDefault()
        {
            return new FaderMngTag();
        }

        /// <summary>
        /// Returns an independent copy (including the host-side input manager).
        /// </summary>
        public FaderMngTag GetCopy()
        {
            FaderMngTag oCopy = new FaderMngTag();
            oCopy.Set(this);
            return oCopy;
        }

        /// <summary>
        /// Copies all values of aoSrc (sub-tags by value). A null aoSrc is logged and ignored.
        /// </summary>
        public void Set(FaderMngTag aoSrc)
        {
            if (aoSrc == null)
            {
                Logger.GetInstance().Error("FaderMngTag.Set: source is null");
                return;
            }
            this.oAssignFader.byType = aoSrc.oAssignFader.byType;
            this.oAssignFader.byOutputType = aoSrc.oAssignFader.byOutputType;
            this.oAssignFader.shIndex = aoSrc.oAssignFader.shIndex;
            this.oEngPageSel.byType = aoSrc.oEngPageSel.byType;
            this.oEngPageSel.byDetails = aoSrc.oEngPageSel.byDetails;
            this.byPanDefineSelect = aoSrc.byPanDefineSelect;
            this.byPanDefineFSSelect = aoSrc.byPanDefineFSSelect;
            this.byPanDefineDivWidSelect = aoSrc.byPanDefineDivWidSelect;
            this.byDefineEncType = aoSrc.byDefineEncType;
            this.byDefineEncPage = aoSrc.byDefineEncPage;
            this.byDefineEncNo = aoSrc.byDefineEncNo;
            this.byHaTrimSelect = aoSrc.byHaTrimSelect;
            this.byHaTrimLRSelect = aoSrc.byHaTrimLRSelect;
            this.byRemSelect = aoSrc.byRemSelect;
            this.byVisualGroupingNo = aoSrc.byVisualGroupingNo;
            Array.Copy(aoSrc.oInputMng.pstCompFaderEntry, this.oInputMng.pstCompFaderEntry,
                    InputMngTag.COMP_FADER_ENTRY_MAX);
        }

        /// <summary>
        /// Writes the serialized fields (SIZE bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                this.oAssignFader.GetByte(ref buf, ref index);
                this.oEngPageSel.GetByte(ref buf, ref index);
                Utiles.SetDataConv(buf, this.byPanDefineSelect, ref index);
                Utiles.SetDataConv(buf, this.byPanDefineFSSelect, ref index);
                Utiles.SetDataConv(buf, this.byPanDefineDivWidSelect, ref index);
                Utiles.SetDataConv(buf, this.byDefineEncType, ref index);
                Utiles.SetDataConv(buf, this.byDefineEncPage, ref index);
                Utiles.SetDataConv(buf, this.byDefineEncNo, ref index);
                Utiles.SetDataConv(buf, this.byHaTrimSelect, ref index);
                Utiles.SetDataConv(buf, this.byHaTrimLRSelect, ref index);
                Utiles.SetDataConv(buf, this.byRemSelect, ref index);
                Utiles.SetDataConv(buf, this.byVisualGroupingNo, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! FaderMngTag.GetByte", oExc);
                throw;
            }
        }

        /// <summary>
        /// Reads the serialized fields in the order of GetByte.
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                this.oAssignFader.SetRecvData(recv, ref index);
                this.oEngPageSel.SetRecvData(recv, ref index);
                Utiles.GetDataConv(recv, ref this.byPanDefineSelect, ref index);
                Utiles.GetDataConv(recv, ref this.byPanDefineFSSelect, ref index);
                Utiles.GetDataConv(recv, ref this.byPanDefineDivWidSelect, ref index);
                Utiles.GetDataConv(recv, ref this.byDefineEncType, ref index);
                Utiles.GetDataConv(recv, ref this.byDefineEncPage, ref index);
                Utiles.GetDataConv(recv, ref this.byDefineEncNo, ref index);
                Utiles.GetDataConv(recv, ref this.byHaTrimSelect, ref index);
                Utiles.GetDataConv(recv, ref this.byHaTrimLRSelect, ref index);
                Utiles.GetDataConv(recv, ref this.byRemSelect, ref index);
                Utiles.GetDataConv(recv, ref this.byVisualGroupingNo, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! FaderMngTag.SetRecvData", oExc);
                throw;
            }
        }
    }

    /// <summary>
    /// What a fader is assigned to: fader type (FADER_TYPE), output (bus) type (BusDspID) and
    /// the 1-based index of the input path / output entry.
    /// </summary>
    [Serializable()]
    public class AssignFaderTag
    {
        /// <summary>Bytes written by GetByte: byType(1) + byOutputType(1) + shIndex(2)</summary>
        public const int SIZE = 4;

        /// <summary>Fader type (FADER_TYPE)</summary>
        public byte byType;

        /// <summary>Output type (BusDspID)</summary>
        public byte byOutputType;

        /// <summary>Index (1-based, 0 = none)</summary>
        public short shIndex;

        /// <summary>
        /// Writes byType, byOutputType, shIndex (SIZE bytes).
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.byType, ref index);
                Utiles.SetDataConv(buf, this.byOutputType, ref index);
                Utiles.SetDataConv(buf, this.shIndex, ref index);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! AssignFaderTag.GetByte", oExc);
                throw;
            }
        }

        /// <summary>
        /// Reads the fields in the order of GetByte.
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            try
            {
                ushort ushValue = 0;
                Utiles.GetDataConv(recv, ref this.byType, ref index);
                Utiles.GetDataConv(recv, ref this.byOutputType, ref index);
                Utiles.GetDataConv(recv, ref ushValue, ref index);
                this.shIndex = unchecked((short)ushValue);
            }
            catch (Exception oExc)
            {
                Logger.GetInstance().Error("ERROR! AssignFaderTag.SetRecvData", oExc);
                throw;
            }
        }
    }

    /// <summary>
    /// A fader that feeds a bus (entry of FaderMngTag.InputMngTag.pstCompFaderEntry): fader type
    /// (DecisionPointFaderType) and fader index. Host-side value type.
    /// </summary>
    [Serializable()]
    public struct vCompFaderEntry_TAG
    {
        /// <summary>Fader type (DecisionPointFaderType)</summary>
        public byte byFdrType;

        /// <summary>Fader index</summary>
        public short shFdrIndex;
    }

    /// <summary>
    /// Bus entry of the bus custom (clip detect) registration: bus type (BusDspID or fader type)
    /// and bus index. Host-side value type, so the elements of a new array are usable at once.
    /// </summary>
    [Serializable()]
    public struct vBusCustomEntry_TAG
    {
        /// <summary>Bus type</summary>
        public byte byBusType;

        /// <summary>Bus index</summary>
        public short shBusIndex;
    }
}
