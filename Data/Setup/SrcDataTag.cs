using System;

using MixingConsole.Common;

namespace MixingConsole.Data
{
    /// <summary>
    /// A source entry of the source groups (SrcConsSetupTbl.oOutputSrcGrp, oMonitorSrcGrp,
    /// oSendExtSrcGrp, oSendExtContSrcGrp, InputSrcTag.oResourceId, MonitorSwTag): resource type,
    /// resource data, format and the name shown on the system.
    /// Layout: byResourceType, stResourceData (oIoCh, oBusDsp), byFoumat, 16-character name.
    /// </summary>
    [Serializable]
    public class SrcDataTag
    {
        private static readonly Logger poLogger = Logger.GetInstance();

        /// <summary>
        /// Characters of the system name (frmSourceSw / frmInsertionSource accept 16)
        /// </summary>
        public const int SYSTEM_NAME_SIZE = 16;

        /// <summary>
        /// Bytes written by GetByte
        /// </summary>
        public const int SIZE = 1 + ResourceDataTag.SIZE + 1 + SYSTEM_NAME_SIZE;

        /// <summary>
        /// Format of the source. The value is also the number of channels the source uses
        /// (MakeInputFader.cs / frmSettingSource.cs loop over it), the same numbers as FormatID.
        /// </summary>
        public enum ENUM_FOMAT : byte
        {
            OFF = (byte)FormatID.OFF,
            MONO = (byte)FormatID.MONO,
            ST = (byte)FormatID.ST,
            SURROUND = (byte)FormatID.SUR51,
        }

        /// <summary>
        /// Resource type of the source (byResourceType). 0 is "off".
        /// </summary>
        public enum ENUM_RESORCE_TYPE : byte
        {
            /// <summary>an I/O channel (stResourceData.oIoCh); the same number as Resource_Type.DEVICE</summary>
            IO_CH = (byte)Resource_Type.DEVICE,
        }

        /// <summary>
        /// Resource behind the source: an I/O channel (oIoCh) or a bus DSP (oBusDsp: byType =
        /// BusDspID, byDetails = channel). Both parts are kept and written.
        /// </summary>
        [Serializable]
        public class ResourceDataTag
        {
            /// <summary>
            /// Bytes written by GetByte
            /// </summary>
            public const int SIZE = IoChTag.SIZE + Category2Tag.SIZE;

            /// <summary>
            /// I/O channel
            /// </summary>
            public IoChTag oIoCh = new IoChTag();

            /// <summary>
            /// Bus DSP (byType = BusDspID, byDetails = channel)
            /// </summary>
            public Category2Tag oBusDsp = new Category2Tag();

            /// <summary>
            /// 配列に展開
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                this.oIoCh.GetByte(ref buf, ref index);
                this.oBusDsp.GetByte(ref buf, ref index);
            }

            /// <summary>
            /// 受信データセット
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                this.oIoCh.SetRecvData(recv, ref index);
                this.oBusDsp.SetRecvData(recv, ref index);
            }
        }

        /// <summary>
        /// Resource type (ENUM_RESORCE_TYPE / Resource_Type; 0 = off)
        /// </summary>
        public byte byResourceType;

        /// <summary>
        /// Resource data
        /// </summary>
        public ResourceDataTag stResourceData = new ResourceDataTag();

        /// <summary>
        /// Format (ENUM_FOMAT)
        /// </summary>
        public byte byFoumat;

        //システム名称
        private char[] pcSystemName = new char[SYSTEM_NAME_SIZE];

        /// <summary>
        /// System name (NUL padding removed)
        /// </summary>
        public string GetSystemName()
        {
            return DataUtility.ConvCharArayToString(pcSystemName);
        }

        /// <summary>
        /// Sets the system name, cut or padded to 16 characters.
        /// </summary>
        public void SetSystemName(string asValue)
        {
            pcSystemName = DataUtility.SetCharName(asValue, SYSTEM_NAME_SIZE);
        }

        /// <summary>
        /// Clears the resource data (no I/O channel, no bus), as for a source that is set to OFF.
        /// </summary>
        public void SetResourceData()
        {
            this.stResourceData = new ResourceDataTag();
        }

        /// <summary>
        /// Sets format and system name of oSrc (a new tag is made when oSrc is null).
        /// </summary>
        public static void SetSrcDataTag(ref SrcDataTag oSrc, ENUM_FOMAT enFormat, string asSystemName)
        {
            if (oSrc == null)
            {
                oSrc = new SrcDataTag();
            }
            oSrc.byFoumat = (byte)enFormat;
            oSrc.SetSystemName(asSystemName);
        }

        /// <summary>
        /// Deep copy (through the byte image).
        /// </summary>
        internal SrcDataTag Copy()
        {
            byte[] abyBuf = new byte[SIZE];
            int index = 0;
            this.GetByte(ref abyBuf, ref index);
            SrcDataTag oCopy = new SrcDataTag();
            index = 0;
            oCopy.SetRecvData(abyBuf, ref index);
            return oCopy;
        }

        /// <summary>
        /// 配列に展開
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            try
            {
                Utiles.SetDataConv(buf, this.byResourceType, ref index);
                this.stResourceData.GetByte(ref buf, ref index);
                Utiles.SetDataConv(buf, this.byFoumat, ref index);
                Utiles.SetDataConv(buf, this.pcSystemName, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! SrcDataTag.GetByte", exp);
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
                Utiles.GetDataConv(recv, ref this.byResourceType, ref index);
                this.stResourceData.SetRecvData(recv, ref index);
                Utiles.GetDataConv(recv, ref this.byFoumat, ref index);
                Utiles.GetDataConv(recv, ref this.pcSystemName, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! SrcDataTag.SetRecvData", exp);
                throw;
            }
        }
    }
}
