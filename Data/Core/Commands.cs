using System;
using System.Collections.Generic;
using MixingConsole.Common;

namespace MixingConsole.Data
{
    #region Common block
    /// <summary>
    /// The 28-byte common block at the start of most message bodies:
    /// ulong Reserve, uint ModeID, uint OptionParam1, uint OptionParam2, uint NotifyID, uint Reserve2.
    /// </summary>
    [Serializable]
    public class CommonBlockTag
    {
        /// <summary>bytes of the block</summary>
        public const int SIZE = 28;

        /// <summary>reserve</summary>
        public ulong Reserve;
        /// <summary>mode id (enModeCode)</summary>
        public uint ModeID;
        /// <summary>option parameter 1</summary>
        public uint OptionParam1;
        /// <summary>option parameter 2</summary>
        public uint OptionParam2;
        /// <summary>notify id</summary>
        public uint NotifyID;
        /// <summary>reserve</summary>
        public uint Reserve2;

        /// <summary>
        /// Writes the block
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            Utiles.SetDataConv(buf, Reserve, ref index);
            Utiles.SetDataConv(buf, ModeID, ref index);
            Utiles.SetDataConv(buf, OptionParam1, ref index);
            Utiles.SetDataConv(buf, OptionParam2, ref index);
            Utiles.SetDataConv(buf, NotifyID, ref index);
            Utiles.SetDataConv(buf, Reserve2, ref index);
        }

        /// <summary>
        /// Reads the block
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            Utiles.GetDataConv(recv, ref Reserve, ref index);
            Utiles.GetDataConv(recv, ref ModeID, ref index);
            Utiles.GetDataConv(recv, ref OptionParam1, ref index);
            Utiles.GetDataConv(recv, ref OptionParam2, ref index);
            Utiles.GetDataConv(recv, ref NotifyID, ref index);
            Utiles.GetDataConv(recv, ref Reserve2, ref index);
        }
    }
    #endregion

    #region CMD_UnyouDataUpdateNotify
    /// <summary>
    /// Operation data notices of the console (status monitor, panel data change/default, table
    /// version response, open change, unit init) and the PC's reply MSG_UNYOU_DATA_UPDATE_RSP.
    /// Body: the 28-byte common block.
    /// </summary>
    public class CMD_UnyouDataUpdateNotify : BaseData
    {
        private Logger poLogger = Logger.GetInstance();

        /// <summary>common block</summary>
        public CommonBlockTag oCommon = new CommonBlockTag();

        /// <summary>command id</summary>
        public enCommunicationCommandID ushCommandID { get; set; }

        /// <summary>header command id</summary>
        public override ushort CmdHeaderKind
        {
            get { return (ushort)ushCommandID; }
        }

        /// <summary>
        /// Received notice
        /// </summary>
        /// <param name="ushCmdHeaderKind">command id of the header</param>
        /// <param name="bRecvDataArray">received frame</param>
        /// <param name="iOffsetData">offset of the body</param>
        public CMD_UnyouDataUpdateNotify(enCommunicationCommandID ushCmdHeaderKind, byte[] bRecvDataArray, int iOffsetData)
        {
            this.ushCommandID = ushCmdHeaderKind;
            GetRecvData(bRecvDataArray, iOffsetData);
        }

        /// <summary>
        /// Reply to send
        /// </summary>
        /// <param name="ushCmdHeaderKind">command id</param>
        /// <param name="ModeID">mode id of the notice</param>
        /// <param name="OptionParam1">option parameter 1 of the notice</param>
        public CMD_UnyouDataUpdateNotify(enCommunicationCommandID ushCmdHeaderKind, uint ModeID, uint OptionParam1)
        {
            this.ushCommandID = ushCmdHeaderKind;
            this.oCommon.ModeID = ModeID;
            this.oCommon.OptionParam1 = OptionParam1;
        }

        /// <summary>
        /// Body bytes
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] buf = new byte[CommonBlockTag.SIZE];
            try
            {
                int index = 0;
                oCommon.GetByte(ref buf, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! CMD_UnyouDataUpdateNotify.ToByte", exp);
                throw;
            }
            return buf;
        }

        /// <summary>
        /// Reads the body (the offset is taken by value)
        /// </summary>
        public void GetRecvData(byte[] buf, int offset)
        {
            try
            {
                oCommon.SetRecvData(buf, ref offset);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! CMD_UnyouDataUpdateNotify.GetRecvData", exp);
                throw;
            }
        }
    }
    #endregion

    #region CMD_ParamerUpdateCommon
    /// <summary>
    /// Common parameter update (sent: CMD_REQ_PARAMERUPDATE_COMMON; received:
    /// enStatusMonitor.COMMON_PARAMETER_UPDATE). Body: one CommCommonParam record. How a
    /// received update reaches the screens is in 001 (CMD_ParamerUpdateCommon.Receive.cs).
    /// </summary>
    public partial class CMD_ParamerUpdateCommon : BaseData
    {
        private Logger poLogger = Logger.GetInstance();

        /// <summary>parameter record</summary>
        public MixingConsole.Communicate.CommCommonParam oParam;

        /// <summary>command id</summary>
        public enCommunicationCommandID ushCommandID { get; set; }

        /// <summary>header command id</summary>
        public override ushort CmdHeaderKind
        {
            get { return (ushort)ushCommandID; }
        }

        /// <summary>
        /// Update to send
        /// </summary>
        public CMD_ParamerUpdateCommon(enCommunicationCommandID ushCmdHeaderKind, MixingConsole.Communicate.CommCommonParam oParam)
        {
            this.ushCommandID = ushCmdHeaderKind;
            this.oParam = oParam;
        }

        /// <summary>
        /// Received update
        /// </summary>
        public CMD_ParamerUpdateCommon(enCommunicationCommandID ushCmdHeaderKind, byte[] bRecvDataArray, int iOffsetData)
        {
            this.ushCommandID = ushCmdHeaderKind;
            this.oParam = new MixingConsole.Communicate.CommCommonParam();
            GetRecvData(bRecvDataArray, iOffsetData);
        }

        /// <summary>
        /// Body bytes (iLength bytes of the record)
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] buf = new byte[oParam.iLength];
            try
            {
                int index = 0;
                oParam.ToByte(buf, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! CMD_ParamerUpdateCommon.ToByte", exp);
                throw;
            }
            return buf;
        }

        /// <summary>
        /// Reads the body (the offset is taken by value); iLength becomes the bytes read
        /// </summary>
        public void GetRecvData(byte[] buf, int offset)
        {
            try
            {
                int iStart = offset;
                oParam.GetRecvData(buf, ref offset);
                oParam.iLength = offset - iStart;
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! CMD_ParamerUpdateCommon.GetRecvData", exp);
                throw;
            }
        }
    }
    #endregion

    #region Table request (standby router)
    /// <summary>
    /// Table data request of the standby router. Body: uint unique code, uint table size.
    /// </summary>
    public class TableGetRequest : BaseData
    {
        private Logger poLogger = Logger.GetInstance();

        /// <summary>bytes of the body</summary>
        public const int SIZE = 8;

        /// <summary>requested table (unique code and size, see TableInfos)</summary>
        public MixingConsole.Communicate.TableInfo TableInfo = new MixingConsole.Communicate.TableInfo(0, 0);

        /// <summary>header command id</summary>
        public override ushort CmdHeaderKind
        {
            get { return (ushort)enCmdHeaderKind.TableGetRequest; }
        }

        /// <summary>
        /// Body bytes
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] buf = new byte[SIZE];
            int index = 0;
            Utiles.SetDataConv(buf, TableInfo.uiUniqueCode, ref index);
            Utiles.SetDataConv(buf, TableInfo.uiTableSize, ref index);
            return buf;
        }

        /// <summary>
        /// Reads the body (the offset is taken by value)
        /// </summary>
        public void GetRecvData(byte[] buf, int offset)
        {
            try
            {
                uint uiUniqueCode = 0;
                uint uiTableSize = 0;
                Utiles.GetDataConv(buf, ref uiUniqueCode, ref offset);
                Utiles.GetDataConv(buf, ref uiTableSize, ref offset);
                TableInfo = new MixingConsole.Communicate.TableInfo(uiUniqueCode, uiTableSize);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! TableGetRequest.GetRecvData", exp);
                throw;
            }
        }
    }

    /// <summary>
    /// Table data reply of the PC. Body: uint unique code, uint data size, the table bytes.
    /// </summary>
    public class TableGetResponse : BaseData
    {
        private Logger poLogger = Logger.GetInstance();

        /// <summary>requested table</summary>
        public MixingConsole.Communicate.TableInfo TableInfo = new MixingConsole.Communicate.TableInfo(0, 0);

        /// <summary>table bytes (TableData.GetResponseTable)</summary>
        public byte[] TableData;

        /// <summary>header command id</summary>
        public override ushort CmdHeaderKind
        {
            get { return (ushort)enCmdHeaderKind.TableGetResponse; }
        }

        /// <summary>
        /// Body bytes
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] abyData = (TableData != null) ? TableData : new byte[0];
            byte[] buf = new byte[8 + abyData.Length];
            try
            {
                int index = 0;
                Utiles.SetDataConv(buf, TableInfo.uiUniqueCode, ref index);
                Utiles.SetDataConv(buf, (uint)abyData.Length, ref index);
                Utiles.SetDataConv(buf, abyData, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! TableGetResponse.ToByte", exp);
                throw;
            }
            return buf;
        }

        /// <summary>
        /// Reads the body (the offset is taken by value)
        /// </summary>
        public void GetRecvData(byte[] buf, int offset)
        {
            try
            {
                uint uiUniqueCode = 0;
                uint uiSize = 0;
                Utiles.GetDataConv(buf, ref uiUniqueCode, ref offset);
                Utiles.GetDataConv(buf, ref uiSize, ref offset);
                TableInfo = new MixingConsole.Communicate.TableInfo(uiUniqueCode, uiSize);
                TableData = new byte[uiSize];
                Utiles.GetDataConv(buf, ref TableData, ref offset);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! TableGetResponse.GetRecvData", exp);
                throw;
            }
        }
    }
    #endregion

    #region Standby router requests
    /// <summary>
    /// Wakeup request of the standby router (no body is read)
    /// </summary>
    public class WakeupRequest : RecvOnlyCmd
    {
        /// <summary>header command id</summary>
        public override ushort CmdHeaderKind
        {
            get { return (ushort)enCmdHeaderKind.WakeupRequest; }
        }
    }

    /// <summary>
    /// Start operation request of the standby router (no body is read)
    /// </summary>
    public class StartOperationRequest : RecvOnlyCmd
    {
        /// <summary>header command id</summary>
        public override ushort CmdHeaderKind
        {
            get { return (ushort)enCmdHeaderKind.StartOperationRequest; }
        }
    }
    #endregion

    #region Alarm log
    /// <summary>
    /// One alarm log record (16 bytes): uint ModuleNo, ushort AlrmCode, byte OnOffFlg,
    /// byte reserve, then the date (ushort year, byte month, day, hour, minute, second, byte reserve).
    /// </summary>
    [Serializable]
    public class LOG_COMAND_DATA
    {
        /// <summary>bytes of one record</summary>
        public const int SIZE = 16;

        /// <summary>module number (10001 = primary router, ...)</summary>
        public uint ModuleNo;
        /// <summary>alarm code</summary>
        public ushort AlrmCode;
        /// <summary>1 = on, 0 = off</summary>
        public byte OnOffFlg;
        /// <summary>reserve</summary>
        public byte byReserve;
        /// <summary>date and time of the record</summary>
        public LogDateTag Date = new LogDateTag();

        /// <summary>
        /// Date and time of a log record (8 bytes)
        /// </summary>
        [Serializable]
        public class LogDateTag
        {
            /// <summary>bytes of the date</summary>
            public const int SIZE = 8;

            /// <summary>year (e.g. 2024)</summary>
            public ushort tm_year;
            /// <summary>month 1-12</summary>
            public byte tm_mon;
            /// <summary>day 1-31</summary>
            public byte tm_mday;
            /// <summary>hour 0-23</summary>
            public byte tm_hour;
            /// <summary>minute 0-59</summary>
            public byte tm_min;
            /// <summary>second 0-59</summary>
            public byte tm_sec;
            /// <summary>reserve</summary>
            public byte byReserve;

            /// <summary>
            /// Writes the date
            /// </summary>
            public void GetByte(ref byte[] buf, ref int index)
            {
                Utiles.SetDataConv(buf, tm_year, ref index);
                Utiles.SetDataConv(buf, tm_mon, ref index);
                Utiles.SetDataConv(buf, tm_mday, ref index);
                Utiles.SetDataConv(buf, tm_hour, ref index);
                Utiles.SetDataConv(buf, tm_min, ref index);
                Utiles.SetDataConv(buf, tm_sec, ref index);
                Utiles.SetDataConv(buf, byReserve, ref index);
            }

            /// <summary>
            /// Reads the date
            /// </summary>
            public void SetRecvData(byte[] recv, ref int index)
            {
                Utiles.GetDataConv(recv, ref tm_year, ref index);
                Utiles.GetDataConv(recv, ref tm_mon, ref index);
                Utiles.GetDataConv(recv, ref tm_mday, ref index);
                Utiles.GetDataConv(recv, ref tm_hour, ref index);
                Utiles.GetDataConv(recv, ref tm_min, ref index);
                Utiles.GetDataConv(recv, ref tm_sec, ref index);
                Utiles.GetDataConv(recv, ref byReserve, ref index);
            }
        }

        /// <summary>
        /// Writes the record
        /// </summary>
        public void GetByte(ref byte[] buf, ref int index)
        {
            Utiles.SetDataConv(buf, ModuleNo, ref index);
            Utiles.SetDataConv(buf, AlrmCode, ref index);
            Utiles.SetDataConv(buf, OnOffFlg, ref index);
            Utiles.SetDataConv(buf, byReserve, ref index);
            Date.GetByte(ref buf, ref index);
        }

        /// <summary>
        /// Reads the record
        /// </summary>
        public void SetRecvData(byte[] recv, ref int index)
        {
            Utiles.GetDataConv(recv, ref ModuleNo, ref index);
            Utiles.GetDataConv(recv, ref AlrmCode, ref index);
            Utiles.GetDataConv(recv, ref OnOffFlg, ref index);
            Utiles.GetDataConv(recv, ref byReserve, ref index);
            Date.SetRecvData(recv, ref index);
        }

        /// <summary>
        /// Records of a log data block (iSize bytes from iOffset). Empty slots (module number and
        /// alarm code both 0) are skipped; a trailing partial record is ignored.
        /// </summary>
        public static LOG_COMAND_DATA[] ParseLogBlock(byte[] recv, int iOffset, int iSize)
        {
            List<LOG_COMAND_DATA> aoList = new List<LOG_COMAND_DATA>();
            int iCount = iSize / SIZE;
            for (int i = 0; i < iCount; i++)
            {
                LOG_COMAND_DATA oRecord = new LOG_COMAND_DATA();
                oRecord.SetRecvData(recv, ref iOffset);
                if (oRecord.ModuleNo != 0 || oRecord.AlrmCode != 0)
                {
                    aoList.Add(oRecord);
                }
            }
            return aoList.ToArray();
        }
    }

    /// <summary>
    /// Alarm log get. Sent: the 28-byte common block. Reply: the common block, then the log data
    /// block (records of LOG_COMAND_DATA.SIZE bytes).
    /// </summary>
    public class LogGetCmd : BaseData
    {
        private Logger poLogger = Logger.GetInstance();

        /// <summary>common block</summary>
        public CommonBlockTag oCommon = new CommonBlockTag();
        /// <summary>bytes of log data in the reply</summary>
        public uint LogSize;
        /// <summary>log records of the reply</summary>
        public LOG_COMAND_DATA[] LogData = new LOG_COMAND_DATA[0];

        /// <summary>header command id</summary>
        public override ushort CmdHeaderKind
        {
            get { return (ushort)enCmdHeaderKind.LogGet; }
        }

        /// <summary>
        /// Body bytes of the request
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] buf = new byte[CommonBlockTag.SIZE];
            int index = 0;
            oCommon.GetByte(ref buf, ref index);
            return buf;
        }

        /// <summary>
        /// Reads the reply (the offset is taken by value)
        /// </summary>
        public void GetRecvData(byte[] buf, int offset)
        {
            try
            {
                oCommon.SetRecvData(buf, ref offset);
                int iSize = buf.Length - offset;
                LogSize = (uint)iSize;
                LogData = LOG_COMAND_DATA.ParseLogBlock(buf, offset, iSize);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! LogGetCmd.GetRecvData", exp);
                throw;
            }
        }
    }

    /// <summary>
    /// Alarm log clear. Sent: the 28-byte common block. Reply: the common block, then uint Result.
    /// </summary>
    public class LogClearCmd : ResultReplyCmd
    {
        /// <summary>header command id</summary>
        public override ushort CmdHeaderKind
        {
            get { return (ushort)enCmdHeaderKind.LogClear; }
        }

        /// <summary>
        /// Body bytes of the request
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] buf = new byte[CommonBlockTag.SIZE];
            int index = 0;
            oCommon.GetByte(ref buf, ref index);
            return buf;
        }
    }

    /// <summary>
    /// A command whose reply is the 28-byte common block followed by uint Result (LogClearCmd,
    /// TimeSetCmd).
    /// </summary>
    public abstract class ResultReplyCmd : BaseData
    {
        protected Logger poLogger = Logger.GetInstance();

        /// <summary>common block</summary>
        public CommonBlockTag oCommon = new CommonBlockTag();
        /// <summary>result of the reply (0 = OK)</summary>
        public uint Result;

        /// <summary>
        /// Reads the reply (the offset is taken by value)
        /// </summary>
        public void GetRecvData(byte[] buf, int offset)
        {
            try
            {
                oCommon.SetRecvData(buf, ref offset);
                Utiles.GetDataConv(buf, ref Result, ref offset);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! " + this.GetType().Name + ".GetRecvData", exp);
                throw;
            }
        }
    }
    #endregion

    #region Time set
    /// <summary>
    /// Time set. Sent (48 bytes): the 28-byte common block, uint Year, ushort Month, Day, Hour,
    /// Minute, Second, 6 reserve bytes; ToByte stamps the current local time.
    /// Reply: the common block, then uint Result.
    /// </summary>
    public class TimeSetCmd : ResultReplyCmd
    {
        /// <summary>bytes of the request body</summary>
        public const int SIZE = 48;

        /// <summary>year</summary>
        public uint Year;
        /// <summary>month</summary>
        public ushort Month;
        /// <summary>day</summary>
        public ushort Day;
        /// <summary>hour</summary>
        public ushort Hour;
        /// <summary>minute</summary>
        public ushort Minute;
        /// <summary>second</summary>
        public ushort Second;
        /// <summary>reserve</summary>
        public byte[] byReserve = new byte[6];

        /// <summary>header command id</summary>
        public override ushort CmdHeaderKind
        {
            get { return (ushort)enCmdHeaderKind.TimeSet; }
        }

        /// <summary>
        /// Body bytes of the request, stamped with the current local time
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] buf = new byte[SIZE];
            try
            {
                DateTime oNow = DateTime.Now;
                Year = (uint)oNow.Year;
                Month = (ushort)oNow.Month;
                Day = (ushort)oNow.Day;
                Hour = (ushort)oNow.Hour;
                Minute = (ushort)oNow.Minute;
                Second = (ushort)oNow.Second;

                int index = 0;
                oCommon.GetByte(ref buf, ref index);
                Utiles.SetDataConv(buf, Year, ref index);
                Utiles.SetDataConv(buf, Month, ref index);
                Utiles.SetDataConv(buf, Day, ref index);
                Utiles.SetDataConv(buf, Hour, ref index);
                Utiles.SetDataConv(buf, Minute, ref index);
                Utiles.SetDataConv(buf, Second, ref index);
                Utiles.SetDataConv(buf, byReserve, ref index);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! TimeSetCmd.ToByte", exp);
                throw;
            }
            return buf;
        }
    }
    #endregion

    #region Firmware version
    /// <summary>
    /// Firmware version request of one unit. Sent: ushort unit id, ushort reserve. The reply is
    /// decoded by FirmVersionTable.GetRecvData (uint count, count x (ushort id, ushort version)),
    /// which stores it under the unit id of FirmVersionTable.SetSendParams.
    /// </summary>
    public class FirmVersionReq : BaseData
    {
        private Logger poLogger = Logger.GetInstance();

        /// <summary>bytes of the request body</summary>
        public const int SIZE = 4;

        private ushort pushRequestUnitID = 0;

        /// <summary>header command id</summary>
        public override ushort CmdHeaderKind
        {
            get { return (ushort)enCmdHeaderKind.FirmVersion; }
        }

        /// <summary>
        /// Sets the unit whose versions are requested
        /// </summary>
        public void SetRequestUnitID(ushort ushUnitID)
        {
            pushRequestUnitID = ushUnitID;
        }

        /// <summary>
        /// Body bytes of the request
        /// </summary>
        public override byte[] ToByte()
        {
            byte[] buf = new byte[SIZE];
            int index = 0;
            Utiles.SetDataConv(buf, pushRequestUnitID, ref index);
            Utiles.SetDataConv(buf, (ushort)0, ref index);
            return buf;
        }

        /// <summary>
        /// Reads the reply into FirmVersionTable (the offset is taken by value)
        /// </summary>
        public void GetRecvData(byte[] buf, int offset)
        {
            try
            {
                FirmVersionTable.GetRecvData(buf, ref offset);
            }
            catch (Exception exp)
            {
                poLogger.Error("ERROR! FirmVersionReq.GetRecvData", exp);
                throw;
            }
        }
    }
    #endregion

    #region Display lists
    /// <summary>
    /// Table version entry of ComToDispArgs.TblVerInfoList (no member is read by the code)
    /// </summary>
    [Serializable]
    public class TableVersionInfo
    {
    }

    /// <summary>
    /// HA lock entry of ComToDispArgs.HaLockList (no member is read by the code)
    /// </summary>
    [Serializable]
    public class HaLockInfo
    {
    }
    #endregion
}
