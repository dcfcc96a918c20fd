using System;

namespace MixingConsole.Data
{
    /// <summary>
    /// Command ids of the 28-byte common-block messages (CMD_Common, CMD_UnyouDataUpdateNotify,
    /// CMD_ParamerUpdateCommon). A console notice reaches CMD_Common.OnReceived only through the
    /// CMD_Common branch of ComDataManager.FactoryData, so the three console notices alias the
    /// ids of that branch (enUnyouMain 0x94B0/0x94C0/0x94D0). Replies sent by the PC have low
    /// nibble 2 (ComSendThread sends them with the received sequence number).
    /// </summary>
    public enum enCommunicationCommandID : ushort
    {
        /// <summary>console → PC: operation data update notice (= UNYOUPANEL_DAT_CHG_REQUEST)</summary>
        MSG_UNYOU_DATA_UPDATE_NOTIFY = (ushort)enUnyouMain.UNYOUPANEL_DAT_CHG_REQUEST,
        /// <summary>PC → console: reply to MSG_UNYOU_DATA_UPDATE_NOTIFY</summary>
        MSG_UNYOU_DATA_UPDATE_RSP = 0x94B2,
        /// <summary>console → PC: mode start notice (= UNYOUPANEL_DATA_INIT_REQ)</summary>
        MSG_MODE_COMMAND_NOTIFY = (ushort)enUnyouMain.UNYOUPANEL_DATA_INIT_REQ,
        /// <summary>PC → console: reply to MSG_MODE_COMMAND_NOTIFY</summary>
        MSG_SETUP_COMMAND_RSP = 0x94C2,
        /// <summary>console → PC: mode end notice (= UNYOUPANEL_GRPDATA_DEF_REQ)</summary>
        MSG_MODE_END = (ushort)enUnyouMain.UNYOUPANEL_GRPDATA_DEF_REQ,
        /// <summary>PC → console: operation status change request (current value save)</summary>
        MSG_UNYOU_STATUS_CHG_REQ = 0x94E0,
        /// <summary>PC → console: fetch the console data again after a table version mismatch</summary>
        EXECUTION_ACQUISITION_CSC_DATA_REQ = 0x94F0,
        /// <summary>PC → console: common parameter update (same id as the console's notice)</summary>
        CMD_REQ_PARAMERUPDATE_COMMON = (ushort)enStatusMonitor.COMMON_PARAMETER_UPDATE,
    }

    /// <summary>
    /// Status monitor command ids (ComDataManager.FactoryData)
    /// </summary>
    public enum enStatusMonitor : ushort
    {
        /// <summary>status monitor notice</summary>
        IPKEY_STATUS_MON = 0x9100,
        /// <summary>common parameter update notice (CommCommonParam body)</summary>
        COMMON_PARAMETER_UPDATE = 0x9110,
        /// <summary>meter data notice (CMD_MeterDataNotify body: DSP module count and the
        /// modules' meter data)</summary>
        METER_DATA_NOTIFY = 0x9120,
    }

    /// <summary>
    /// Operation panel command ids (values from the comments of ComDataManager.FactoryData)
    /// </summary>
    public enum enUnyouMain : ushort
    {
        unyoupanel_data_change = 0x9400,
        unyoupanel_data_default = 0x9520,
        unyoupanel_grpdata_default = 0x9530,
        UNYOUPANEL_DAT_CHG_REQUEST = 0x94B0,
        UNYOUPANEL_DATA_INIT_REQ = 0x94C0,
        UNYOUPANEL_GRPDATA_DEF_REQ = 0x94D0,
    }

    /// <summary>
    /// Monitor command ids (values from the comments of ComDataManager.FactoryData)
    /// </summary>
    public enum enMonitor : ushort
    {
        MONITOR_OPEN_CHG_REQUEST = 0x20C2,
        MONITOR_TABLE_VER_GET_RESPONSE = 0x20DA,
    }

    /// <summary>
    /// Internal unit command ids (value from the comment of ComDataManager.FactoryData)
    /// </summary>
    public enum enInternalUnit : ushort
    {
        INIT_UNIT_TYPE = 0x205A,
    }

    /// <summary>
    /// Common command ids (keep-alive and dummy)
    /// </summary>
    public enum enCommonCommon : ushort
    {
        /// <summary>TCP keep-alive</summary>
        PRV_ALIVE_RETURN = 0x1010,
        /// <summary>dummy data</summary>
        PRV_DUMMY_RETURN = 0x1020,
    }

    /// <summary>
    /// Command header kinds (NT110 header commandId) of the data-side commands. Requests have low
    /// nibble 0, the replies the PC sends low nibble 2 and the console's replies low nibble A
    /// (as 0x2052 / 0x20DA). The fixed ids of Data.cs and CMD_TableVersionGetResponse are listed
    /// with them.
    /// </summary>
    public enum enCmdHeaderKind : ushort
    {
        /// <summary>table version response sent by the PC (CMD_TableVersionGetResponse)</summary>
        TableVersionGetResponse = 0x2052,
        /// <summary>table data request from the standby router (TableGetRequest)</summary>
        TableGetRequest = 0x2060,
        /// <summary>table data reply of the PC (TableGetResponse)</summary>
        TableGetResponse = 0x2062,
        StartSwitchSystem = 0x2110,
        CompleteSwitchSystem = 0x2120,
        ErrorInfo = 0x2140,
        /// <summary>wakeup request from the standby router (WakeupRequest)</summary>
        WakeupRequest = 0x2150,
        /// <summary>start operation request from the standby router (StartOperationRequest)</summary>
        StartOperationRequest = 0x2160,
        /// <summary>alarm log get (LogGetCmd): request / reply</summary>
        LogGet = 0x2310,
        LogGetResponse = 0x231A,
        /// <summary>alarm log clear (LogClearCmd): request / reply</summary>
        LogClear = 0x2320,
        LogClearResponse = 0x232A,
        /// <summary>time set (TimeSetCmd): request / reply</summary>
        TimeSet = 0x2330,
        TimeSetResponse = 0x233A,
        /// <summary>firmware version (FirmVersionReq): request / reply</summary>
        FirmVersion = 0x2340,
        FirmVersionResponse = 0x234A,
        /// <summary>UDP meter datagram (B-RAM backup notice)</summary>
        NotifyBRamBackup = 0x2390,
        BackupInfo = 0x23B0,
        ReproIndication = 0x23D0,
        ReproFinish = 0x23E0,
    }

    /// <summary>
    /// Device whose local address is checked by ComStatusManager.CheckNetworkInterface
    /// </summary>
    public enum enRouterDeviceID
    {
        Host = 0,
    }

    /// <summary>
    /// Result codes of the communication queues
    /// </summary>
    public enum enErrorCode
    {
        OK = 0,
        NG = -1,
        NG_TIMEOUT = -2,
    }
}
