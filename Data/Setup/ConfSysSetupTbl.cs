using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// システム設定テーブル (TableData.Setup.ConfSysTbl): passwords, customer name, system
    /// operation mode and the installed units (sampling rate, spans, TR ports, DSP list).
    /// Bit 15 of TblVersion repeats the sampling rate (set when oUnitInstall.byFs is nonzero,
    /// frmSetupMenu.cs / frmCustomize.cs).
    /// Layout: TblVersion, SetupFileFormat, bySysytemOperationMode, SI / admin / user password
    /// (16 characters each), customer name (16), oUnitInstall.
    /// </summary>
    [Serializable]
    public class ConfSysSetupTbl : SetupTableData
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Characters of a password (the password boxes accept 16)
        /// </summary>
        public const int PASSWORD_SIZE = 16;

        /// <summary>
        /// Characters of the customer name (no size visible in the code; 16 as the other names)
        /// </summary>
        public const int CUSTOMER_NAME_SIZE = 16;

        /// <summary>
        /// Table size
        /// </summary>
        public static readonly int DEF_TBL_SIZE = 2 + 1 + 1 + PASSWORD_SIZE * 3 + CUSTOMER_NAME_SIZE + UnitInstallTag.SIZE;

        /// <summary>
        /// Offset of oUnitInstall.byFs in the byte image (EqualExceptFs clears it)
        /// </summary>
        private static readonly int FS_OFFSET = 2 + 1 + 1 + PASSWORD_SIZE * 3 + CUSTOMER_NAME_SIZE;

        #region Nested types

        /// <summary>
        /// Installed units
        /// Layout: byFs, bySpan[15], byTrPort[20], byGpdFunctionList[4], oDspList[10].
        /// </summary>
        [Serializable]
        public class UnitInstallTag
        {
            /// <summary>
            /// Span positions (DiffDetector loops 15 spans)
            /// </summary>
            public const int SPAN_MAX = 15;

            /// <summary>
            /// TR ports (TR1..TR20)
            /// </summary>
            public const int TR_PORT_MAX = 20;

            /// <summary>
            /// GPD function labels (EmGpdFunction: literal index max 3)
            /// </summary>
            public const int GPD_FUNCTION_MAX = 4;

            /// <summary>
            /// DSP units (EmDspInfo.DSP_NO_MAX; frmCustomize loops i &lt; 10)
            /// </summary>
            public const int DSP_LIST_MAX = 10;

            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = 1 + SPAN_MAX + TR_PORT_MAX + GPD_FUNCTION_MAX + DSP_LIST_MAX * DspListTag.SIZE;

            /// <summary>
            /// One DSP unit
            /// </summary>
            [Serializable]
            public class DspListTag
            {
                /// <summary>
                /// Bytes written by GetByte
                /// </summary>
                public const int SIZE = Category2Tag.SIZE;

                /// <summary>
                /// byType = use of the unit (EmDspType / EnumDGPType), byDetails = DSP type
                /// (frmLibrary.Apply.cs: the DspMngTbls number; 0 = none)
                /// </summary>
                public Category2Tag oDspCategory = new Category2Tag();

                /// <summary>
                /// 配列に展開
                /// </summary>
                public void GetByte(ref byte[] buf, ref int index)
                {
                    this.oDspCategory.GetByte(ref buf, ref index);
                }

                /// <summary>
                /// 受信データセット
                /// </summary>
                public void SetRecvData(byte[] recv, ref int index)
                {
                    this.oDspCategory.SetRecvData(recv, ref index);
                }
            }

            /// <summary>
            /// Sampling rate: 0 = 48 kHz, 1 = 96 kHz
            /// </summary>
            public byte byFs;

            /// <summary>
            /// DSP category of the span installed at each span position (DSP_CATEGORY; 0 = no
            /// span). DataUtility.GetInputSpanCount counts them.
            /// </summary>
            public byte[] bySpan = new byte[SPAN_MAX];

            /// <summary>
            /// Unit type at each TR port (MixIntarfaceDef.TRPort), index TR number - 1
            /// </summary>
            public byte[] byTrPort = new byte[TR_PORT_MAX];

            /// <summary>
            /// Function of each GPD label (EmDspFunction), index EmGpdFunction
            /// </summary>
            public byte[] byGpdFunctionList = new byte[GPD_FUNCTION_MAX];

            /// <summary>
            /// DSP units
            /// </summary>
            public DspListTag[] oDspList = Utiles.AryNewer<DspListTag>.NewArray(DSP_LIST_MAX);

            /// <summary>
            /// Span number of span position iIndex: the 1-based count of the installed spans up
            /// to and including that position, counting only spans of DSP category iCategory, or
            /// every installed span when iCategory is 0. 0 when the position holds no span (or one
            /// of another category) or lies outside the 15 positions.
            /// </summary>
            public ushort GetSpanNo(int iCategory, int iIndex)
            {
                if (iIndex < 0 || iIndex >= this.bySpan.Length)
                {
                    return 0;
                }
                if (this.bySpan[iIndex] == 0 || (iCategory != 0 && this.bySpan[iIndex] != iCategory))
                {
                    return 0;
                }
                ushort ushSpanNo = 0;
                for (int i = 0; i <= iIndex; i++)
                {
                    if (this.bySpan[i] != 0 && (iCategory == 0 || this.bySpan[i] == iCategory))
                    {
                        ushSpanNo++;
                    }
                }
                return ushSpanNo;
            }

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                Utiles.SetDataConv(buf, this.byFs, ref index);
                Utiles.SetDataConv(buf, this.bySpan, ref index);
                Utiles.SetDataConv(buf, this.byTrPort, ref index);
                Utiles.SetDataConv(buf, this.byGpdFunctionList, ref index);
                for (int i = 0; i < DSP_LIST_MAX; i++)
                {
                    this.oDspList[i].GetByte(ref buf, ref index);
                }
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                Utiles.GetDataConv(recv, ref this.byFs, ref index);
                Utiles.GetDataConv(recv, ref this.bySpan, ref index);
                Utiles.GetDataConv(recv, ref this.byTrPort, ref index);
                Utiles.GetDataConv(recv, ref this.byGpdFunctionList, ref index);
                for (int i = 0; i < DSP_LIST_MAX; i++)
                {
                    this.oDspList[i].SetRecvData(recv, ref index);
                }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Format version of the setup file
        /// </summary>
        public byte SetupFileFormat;

        /// <summary>
        /// System operation mode: 0 = NT, 16 = router (frmCustomize.cs)
        /// </summary>
        public byte bySysytemOperationMode;

        //SI専用パスワード
        private char[] pcSiPassword = new char[PASSWORD_SIZE];

        //管理者パスワード
        private char[] pcAdminPassword = new char[PASSWORD_SIZE];

        //ユーザパスワード
        private char[] pcUserPassword = new char[PASSWORD_SIZE];

        //顧客名
        private char[] pcCustomerName = new char[CUSTOMER_NAME_SIZE];

        /// <summary>
        /// Installed units
        /// </summary>
        public UnitInstallTag oUnitInstall = new UnitInstallTag();

        #endregion

        #region Names

        /// <summary>
        /// SI password (gives SETUP and SYSTEM)
        /// </summary>
        public string GetSiPassword()
        {
            return DataUtility.ConvCharArayToString(pcSiPassword);
        }

        /// <summary>
        /// Administrator password (gives SETUP; also unlocks protected programs)
        /// </summary>
        public string GetAdminPassword()
        {
            return DataUtility.ConvCharArayToString(pcAdminPassword);
        }

        /// <summary>
        /// User password
        /// </summary>
        public string GetUserPassword()
        {
            return DataUtility.ConvCharArayToString(pcUserPassword);
        }

        /// <summary>
        /// Customer name
        /// </summary>
        public string GetCustomerName()
        {
            return DataUtility.ConvCharArayToString(pcCustomerName);
        }

        #endregion

        /// <summary>
        /// Default table: version 1, 48 kHz, NT mode, no span, no DSP unit. The passwords are
        /// empty (no default password is given anywhere in the code).
        /// </summary>
        public static ConfSysSetupTbl GetDefault()
        {
            ConfSysSetupTbl oTbl = new ConfSysSetupTbl();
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
            Utiles.SetDataConv(buf, this.SetupFileFormat, ref index);
            Utiles.SetDataConv(buf, this.bySysytemOperationMode, ref index);
            Utiles.SetDataConv(buf, this.pcSiPassword, ref index);
            Utiles.SetDataConv(buf, this.pcAdminPassword, ref index);
            Utiles.SetDataConv(buf, this.pcUserPassword, ref index);
            Utiles.SetDataConv(buf, this.pcCustomerName, ref index);
            this.oUnitInstall.GetByte(ref buf, ref index);
        }

        /// <summary>
        /// True when the two tables are equal apart from the table version (whose bit 15 is the
        /// sampling rate) and the sampling rate oUnitInstall.byFs.
        /// </summary>
        public bool EqualExceptFs(ConfSysSetupTbl oOther)
        {
            if (oOther == null)
            {
                return false;
            }
            try
            {
                byte[] abyThis = this.ToByteForComp();
                byte[] abyOther = oOther.ToByteForComp();
                abyThis[FS_OFFSET] = 0;
                abyOther[FS_OFFSET] = 0;
                return Utiles.CompareByteArrayAndByteArray(abyThis, 0, abyOther, 0, abyThis.Length);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! ConfSysSetupTbl.EqualExceptFs", exp);
                throw;
            }
        }

        /// <summary>
        /// Reads the fields after the table version (mirror of GetFieldsByte)
        /// </summary>
        protected override void SetFieldsRecvData(byte[] Recv, ref int iOffset)
        {
            Utiles.GetDataConv(Recv, ref this.SetupFileFormat, ref iOffset);
            Utiles.GetDataConv(Recv, ref this.bySysytemOperationMode, ref iOffset);
            Utiles.GetDataConv(Recv, ref this.pcSiPassword, ref iOffset);
            Utiles.GetDataConv(Recv, ref this.pcAdminPassword, ref iOffset);
            Utiles.GetDataConv(Recv, ref this.pcUserPassword, ref iOffset);
            Utiles.GetDataConv(Recv, ref this.pcCustomerName, ref iOffset);
            this.oUnitInstall.SetRecvData(Recv, ref iOffset);
        }
    }
}
