using System;
using System.Collections.Generic;
using System.Threading;
using MixingConsole.Common;
using MixingConsole.Data;

namespace MixingConsole.Communicate
{
    /// <summary>
    /// 通信管理ファサード (ジョブ部)
    /// The jobs the screens run, most of them on the worker thread of a progress dialog
    /// (Func&lt;bool&gt;: true = done, false = failed, which the dialog reports as Abort). Each
    /// request to the active router goes through the send queue and the send thread, and its reply
    /// comes back through the receive thread and the exclusive status of ComStatusManager
    /// (Normal → Demanded → WaitingRecv → RecvDataProcessing → AllRecved → Normal); a reply that
    /// does not come within Config.TIMEOUT_RECIVE_WAIT fails the job. Requests to the standby
    /// router are handed to the standby thread (OfflineCmdRequest).
    /// The console answers a request (command id with low nibble 0) with the same id with low
    /// nibble A (enCmdHeaderKind: LogGet 0x2310 / LogGetResponse 0x231A; 0x20D0 / 0x20DA), see
    /// ConsoleReplyId.
    /// </summary>
    public partial class ComFacade
    {
        #region 送信
        /// <summary>
        /// 送信
        /// Queues a command for the active router without waiting for an answer (a parameter
        /// change of the mixer panel, the replies of CMD_Common). The link is started when it does
        /// not run.
        /// </summary>
        public bool Send(BaseData aoData)
        {
            if (aoData == null || this.IsStandAlone("Send"))
            {
                return false;
            }
            if (!this.EnsureLink())
            {
                this.poLogger.Warn("Not sent, no link : 0x" + aoData.CmdHeaderKind.ToString("X4") + " @ ComFacade.Send");
                return false;
            }
            return this.SendData(this.poComDataManager, aoData);
        }

        /// <summary>
        /// Queues a command for the send thread. A body longer than one frame's payload
        /// (NT110_Header.const_maxPayloadSize) goes in consecutive frames of the same command id,
        /// queued together; the receiver joins them by the length the body itself gives (table
        /// data: TableGetResponse).
        /// </summary>
        internal bool SendData(ComDataManager aoDataMgr, BaseData aoData)
        {
            if (aoDataMgr == null)
            {
                return false;
            }
            lock (this.poSendLock)
            {
                byte[] abyBody = aoData.ToByte();
                if (abyBody.Length <= NT110_Header.const_maxPayloadSize)
                {
                    aoDataMgr.SetDataToSendQue(aoData);
                    return true;
                }
                for (int i = 0; i < abyBody.Length; i += NT110_Header.const_maxPayloadSize)
                {
                    byte[] abyPart = new byte[Math.Min(NT110_Header.const_maxPayloadSize, abyBody.Length - i)];
                    Array.Copy(abyBody, i, abyPart, 0, abyPart.Length);
                    aoDataMgr.SetDataToSendQue(new BodyCmd(aoData.CmdHeaderKind, abyPart));
                }
                return true;
            }
        }
        #endregion

        #region セットアップアプリ
        /// <summary>
        /// セットアップアプリ初期化 (SETUP MENU start)
        /// Asks the console for its table versions (CMD_Common 0x20D0, ModeID 0 = all tables;
        /// reply MONITOR_TABLE_VER_GET_RESPONSE 0x20DA with the body of
        /// CMD_TableVersionGetResponse), then for its setup tables (TableGetRequest for
        /// enTableID.SetupTable, whose data are the setup image: the six setup tables and
        /// SetupTable; reply 0x206A with the body of TableGetResponse), and brings them into
        /// TableData.Setup and the ComapreSetup snapshot (TableData.SetResponseTable). The fetched
        /// setup table must carry the version the console announced. StopInit stops it between
        /// the steps and while it waits.
        /// </summary>
        public bool InitAsSetupApp()
        {
            this.pbRequireStopInit = false;
            if (this.IsStandAlone("InitAsSetupApp"))
            {
                return true;
            }
            return this.RunJob("InitAsSetupApp", delegate
            {
                CMD_Common oVerReq = new CMD_Common((enCommunicationCommandID)TABLE_VERSION_GET_REQUEST, (enModeCode)0, 0, 0, 0);
                CMD_TableVersionGetResponse oVer = this.Request(oVerReq, (ushort)enMonitor.MONITOR_TABLE_VER_GET_RESPONSE, DecodeTableVersion, true) as CMD_TableVersionGetResponse;
                if (oVer == null || oVer.DataVersionArray == null || oVer.DataVersionArray.Length == 0)
                {
                    this.poLogger.Error("No table versions from the console. @ ComFacade.InitAsSetupApp");
                    return false;
                }
                ulong ulSetupVersion = oVer.DataVersionArray[0];
                this.poLogger.Info("Console setup table version = " + ulSetupVersion + ", local = " + TableData.Setup.SetupTable.TblVersion + " @ ComFacade.InitAsSetupApp");
                if (this.pbRequireStopInit)
                {
                    return false;
                }

                TableGetRequest oReq = new TableGetRequest();
                oReq.TableInfo = TableInfos.TableInfoList[enTableID.SetupTable];
                TableGetResponse oRes = this.Request(oReq, ConsoleReplyId(oReq.CmdHeaderKind), DecodeTableGetResponse, true, TableGetResponseLength) as TableGetResponse;
                if (oRes == null || oRes.TableData == null || this.pbRequireStopInit)
                {
                    return false;
                }
                if (!TableData.SetResponseTable(oRes))
                {
                    this.poLogger.Error("Setup table from the console not taken. @ ComFacade.InitAsSetupApp");
                    return false;
                }
                if (TableData.Setup.SetupTable.TblVersion != ulSetupVersion)
                {
                    this.poLogger.Error("Setup table version " + TableData.Setup.SetupTable.TblVersion + " differs from the announced " + ulSetupVersion + " @ ComFacade.InitAsSetupApp");
                    return false;
                }
                TableData.DataMatch = true;
                return true;
            });
        }

        /// <summary>
        /// セットアップアプリ初期化中止 (the progress dialog's Stop button)
        /// </summary>
        public void StopInit()
        {
            this.pbRequireStopInit = true;
        }

        /// <summary>
        /// セットアップテーブル送信 (SETUP MENU close)
        /// Runs the setup sequence (SetupSequence) for the setup table: the console fetches the
        /// setup image (the six setup tables and SetupTable) from this side. The local setup then
        /// matches the console's.
        /// </summary>
        public bool SendSetupTables()
        {
            if (this.IsStandAlone("SendSetupTables"))
            {
                return true;
            }
            return this.RunJob("SendSetupTables", delegate
            {
                if (!ComStatusManager.CanSendSetup())
                {
                    this.poLogger.Warn("Console is busy. Mode = " + ComStatusManager.Mode + " @ ComFacade.SendSetupTables");
                    return false;
                }
                if (!this.SetupSequence(enTableID.Setup, "Console did not take the setup tables.", "SendSetupTables"))
                {
                    return false;
                }
                TableData.DataMatch = true;
                return true;
            });
        }

        /// <summary>
        /// The console fetches tables from this side (the setup mode of CMD_Common): this side asks
        /// for the setup mode (CMD_Common MSG_UNYOU_STATUS_CHG_REQ, SETUP_START); the console
        /// announces it (MSG_MODE_COMMAND_NOTIFY), CMD_Common answers SETUP_DATA_CONFIRM with
        /// enUnmatchTableFlag = aenTables, the console fetches those tables
        /// (TableGetRequest, answered by the receive thread from TableData.GetResponseTable) and
        /// ends the mode (MSG_MODE_END, awaited here; OptionParam1 0 = all taken).
        /// </summary>
        private bool SetupSequence(enTableID aenTables, string asWhat, string asJob)
        {
            ComStatusManager oStsMgr = ComStatusManager.GetInstance();
            try
            {
                this.enUnmatchTableFlag = aenTables;
                ComStatusManager.Mode = enModeCode.SETUP_START;
                oStsMgr.NowInSequece = true;
                CMD_Common oReq = new CMD_Common(enCommunicationCommandID.MSG_UNYOU_STATUS_CHG_REQ, enModeCode.SETUP_START, 0, 0, 0);
                CMD_Common oEnd = this.Request(oReq, (ushort)enCommunicationCommandID.MSG_MODE_END, this.DecodeByFactory, false) as CMD_Common;
                return this.Succeeded(oEnd, asWhat, asJob);
            }
            finally
            {
                oStsMgr.NowInSequece = false;
                ComStatusManager.Mode = MODE_IDLE;
                this.enUnmatchTableFlag = (enTableID)0L;
            }
        }
        #endregion

        #region レイアウト送信
        /// <summary>
        /// チャンネルレイアウト送信
        /// Sends the difference between the edited program data and the console's copy
        /// (DiffDetector's byte stream) as panel data change notices (unyoupanel_data_change
        /// 0x9400, the stream is the body), at most ACCEPT_TABLE_MAX tables with at most
        /// ACCEPT_TABLE_SUB_MAX entries each and at most one frame's payload per notice. The console
        /// answers each with 0x940A (the 28-byte common block, OptionParam1 0 = applied).
        /// Then the NT110 program tables (the fader table and the layout edit them) go by version
        /// (SendProgramTables). When all are taken, the edited data becomes the console's copy.
        /// </summary>
        public bool UploadChannelLayout()
        {
            if (this.IsStandAlone("UploadChannelLayout"))
            {
                TableData.IncrementEditedNT110Versions();
                TableData.CopyToRouterPrgData();
                TableData.CopyToRouterStatTbls();
                return true;
            }
            return this.RunJob("UploadChannelLayout", delegate
            {
                if (!ComStatusManager.CanSendHost())
                {
                    this.poLogger.Warn("Console is busy. Mode = " + ComStatusManager.Mode + " @ ComFacade.UploadChannelLayout");
                    return false;
                }
                DiffDetector.CheckDifferent();
                DiffDetector.TableSort();
                List<List<DiffResult>> oMessages = this.SplitDiff(DiffDetector.ResultList);
                this.poLogger.Info("Upload " + DiffDetector.ResultList.Count + " changed table(s) in " + oMessages.Count + " notice(s) @ ComFacade.UploadChannelLayout");
                foreach (List<DiffResult> oPart in oMessages)
                {
                    byte[] abyDiff = DiffDetector.ToByte(oPart);
                    BodyCmd oCmd = new BodyCmd((ushort)enUnyouMain.unyoupanel_data_change, abyDiff);
                    CMD_Common oRsp = this.Request(oCmd, ConsoleReplyId(oCmd.CmdHeaderKind), DecodeCommon, false) as CMD_Common;
                    if (!this.Succeeded(oRsp, "Console did not apply the layout.", "UploadChannelLayout"))
                    {
                        return false;
                    }
                }
                if (!this.SendProgramTables())
                {
                    return false;
                }
                TableData.CopyToRouterPrgData();
                TableData.CopyToRouterStatTbls();
                return true;
            });
        }

        /// <summary>
        /// The NT110 program tables: each edited one gets a new version
        /// (TableData.IncrementEditedNT110Versions), the console's table versions are asked for
        /// (CMD_Common 0x20D0, reply CMD_TableVersionGetResponse), and the tables whose version
        /// differs from the console's become enUnmatchTableFlag of the setup sequence, in which the
        /// console fetches them. Nothing is sent when all versions match.
        /// </summary>
        private bool SendProgramTables()
        {
            TableData.IncrementEditedNT110Versions();
            CMD_Common oVerReq = new CMD_Common((enCommunicationCommandID)TABLE_VERSION_GET_REQUEST, (enModeCode)0, 0, 0, 0);
            CMD_TableVersionGetResponse oVer = this.Request(oVerReq, (ushort)enMonitor.MONITOR_TABLE_VER_GET_RESPONSE, DecodeTableVersion, false) as CMD_TableVersionGetResponse;
            if (oVer == null || oVer.DataVersionArray == null)
            {
                this.poLogger.Error("No table versions from the console. @ ComFacade.UploadChannelLayout");
                return false;
            }
            enTableID enUnmatch = UnmatchedTables(oVer.DataVersionArray) & TableData.NT110_PROGRAM_TABLES;
            this.poLogger.Info("Program tables to send : " + ((ulong)enUnmatch).ToString("X8") + " @ ComFacade.UploadChannelLayout");
            if (enUnmatch == (enTableID)0L)
            {
                return true;
            }
            return this.SetupSequence(enUnmatch, "Console did not take the program tables.", "UploadChannelLayout");
        }

        /// <summary>
        /// The tables of the version list, in its order (CMD_TableVersionGetResponse.GetTavleVersion).
        /// </summary>
        private static readonly enTableID[] VERSION_LIST_ORDER =
        {
            enTableID.Setup, enTableID.PresetList, enTableID.ConsoleMng, enTableID.FaderConfiguration,
            enTableID.FaderMng, enTableID.InputPathMng, enTableID.OutputDspMng, enTableID.FaderGroupMng,
            enTableID.OutputMatrixMng, enTableID.AuditionMng, enTableID.DspComMng, enTableID.DspMng,
            enTableID.IoMng, enTableID.MoniMng, enTableID.ConsoleCommon, enTableID.ProgramProperty,
            enTableID.IoSlot, enTableID.SystemStatus,
        };

        /// <summary>
        /// The tables whose version here differs from the console's (by position in the version
        /// list, as CMD_TableVersionGetResponse compares them); a table the console did not list
        /// counts as differing.
        /// </summary>
        internal static enTableID UnmatchedTables(ulong[] aulConsoleVersions)
        {
            CMD_TableVersionGetResponse oLocal = new CMD_TableVersionGetResponse(0, 0, 0, 0, 0, 0);
            enTableID enUnmatch = (enTableID)0L;
            for (int i = 0; i < VERSION_LIST_ORDER.Length; i++)
            {
                if (i >= aulConsoleVersions.Length || i >= oLocal.DataVersionArray.Length
                    || aulConsoleVersions[i] != oLocal.DataVersionArray[i])
                {
                    enUnmatch |= VERSION_LIST_ORDER[i];
                }
            }
            return enUnmatch;
        }

        /// <summary>
        /// Splits the change list into notices the console accepts.
        /// </summary>
        private List<List<DiffResult>> SplitDiff(List<DiffResult> aoResults)
        {
            // Tables with more entries than one notice takes are cut into parts of the same table.
            List<DiffResult> oParts = new List<DiffResult>();
            foreach (DiffResult oResult in aoResults)
            {
                for (int i = 0; i < oResult.DiffSubList.Count; i += ACCEPT_TABLE_SUB_MAX)
                {
                    DiffResult oPart = new DiffResult();
                    oPart.TableVersion = oResult.TableVersion;
                    oPart.TableKind = oResult.TableKind;
                    oPart.TableCode = oResult.TableCode;
                    oPart.Index = oResult.Index;
                    oPart.DiffSubList = oResult.DiffSubList.GetRange(i, Math.Min(ACCEPT_TABLE_SUB_MAX, oResult.DiffSubList.Count - i));
                    oParts.Add(oPart);
                }
            }

            List<List<DiffResult>> oMessages = new List<List<DiffResult>>();
            List<DiffResult> oCurrent = new List<DiffResult>();
            foreach (DiffResult oPart in oParts)
            {
                oCurrent.Add(oPart);
                if (oCurrent.Count > ACCEPT_TABLE_MAX
                    || (oCurrent.Count > 1 && DiffDetector.ToByte(oCurrent).Length > NT110_Header.const_maxPayloadSize))
                {
                    oCurrent.RemoveAt(oCurrent.Count - 1);
                    oMessages.Add(oCurrent);
                    oCurrent = new List<DiffResult> { oPart };
                }
            }
            if (oCurrent.Count > 0)
            {
                oMessages.Add(oCurrent);
            }
            return oMessages;
        }
        #endregion

        #region アラームログ
        /// <summary>
        /// アラームログ取得 (現用系)
        /// LogGetCmd to the active router; the reply's records become RetLogDataAct.
        /// </summary>
        public bool GetAlarmLogPrimary()
        {
            if (this.IsStandAlone("GetAlarmLogPrimary"))
            {
                return true;
            }
            return this.RunJob("GetAlarmLogPrimary", delegate
            {
                LogGetCmd oRes = this.Request(new LogGetCmd(), (ushort)enCmdHeaderKind.LogGetResponse, DecodeLogGet, false) as LogGetCmd;
                if (oRes == null)
                {
                    return false;
                }
                this.poLogger.Info("Alarm log received. LogSize = 0x" + oRes.LogSize.ToString("X") + " @ ComFacade.GetAlarmLogPrimary");
                this.RetLogDataAct = oRes.LogData;
                return true;
            });
        }

        /// <summary>
        /// アラームログ取得 (待機系)
        /// The standby thread sends LogGetCmd on the standby link; its reply sets RetLogDataStb.
        /// </summary>
        public bool GetAlarmLogSecondary()
        {
            if (this.IsStandAlone("GetAlarmLogSecondary"))
            {
                return true;
            }
            return this.RunJob("GetAlarmLogSecondary", delegate
            {
                this.RetLogDataStb = null;
                return this.RequestStandby(enOfflineCmdRequest.LogGet, delegate { return this.RetLogDataStb != null; },
                    Config.TIMEOUT_RECIVE_WAIT, "No alarm log from the standby router. @ ComFacade.GetAlarmLogSecondary");
            });
        }

        /// <summary>
        /// アラームログ消去 (現用系)
        /// LogClearCmd to the active router; its reply's Result 0 means cleared.
        /// </summary>
        public bool ClearAlarmLogPrimary()
        {
            if (this.IsStandAlone("ClearAlarmLogPrimary"))
            {
                return true;
            }
            return this.RunJob("ClearAlarmLogPrimary", delegate
            {
                LogClearCmd oRes = this.Request(new LogClearCmd(), (ushort)enCmdHeaderKind.LogClearResponse, DecodeLogClear, false) as LogClearCmd;
                if (oRes == null)
                {
                    return false;
                }
                if (oRes.Result != 0)
                {
                    this.poLogger.Error("Alarm log not cleared. Result = 0x" + oRes.Result.ToString("X") + " @ ComFacade.ClearAlarmLogPrimary");
                    return false;
                }
                this.RetLogDataAct = null;
                return true;
            });
        }

        /// <summary>
        /// アラームログ消去 (待機系)
        /// The standby thread sends LogClearCmd on the standby link; its reply sets
        /// OfflineCmdResponse.
        /// </summary>
        public bool ClearAlarmLogSecondary()
        {
            if (this.IsStandAlone("ClearAlarmLogSecondary"))
            {
                return true;
            }
            return this.RunJob("ClearAlarmLogSecondary", delegate
            {
                this.OfflineCmdResponse = enOfflineCmdRequest.None;
                if (!this.RequestStandby(enOfflineCmdRequest.LogClear, delegate { return this.OfflineCmdResponse == enOfflineCmdRequest.LogClear; },
                    Config.TIMEOUT_RECIVE_WAIT, "Standby router did not clear its alarm log. @ ComFacade.ClearAlarmLogSecondary"))
                {
                    return false;
                }
                this.RetLogDataStb = null;
                return true;
            });
        }
        #endregion

        #region ファームウェアバージョン
        /// <summary>
        /// ファームバージョン取得 (現用系)
        /// One FirmVersionReq per unit id of FirmVersionTable's request list to the active router;
        /// each reply is stored in FirmVersionTable under router 0.
        /// </summary>
        public bool GetFirmVersionActiveRouter()
        {
            if (this.IsStandAlone("GetFirmVersionActiveRouter"))
            {
                FirmVersionTable.InitFirmVersionData(0);
                return true;
            }
            return this.RunJob("GetFirmVersionActiveRouter", delegate
            {
                return this.ForEachFirmUnit(0, delegate (ushort usUnitID)
                {
                    FirmVersionReq oReq = new FirmVersionReq();
                    oReq.SetRequestUnitID(usUnitID);
                    if (this.Request(oReq, (ushort)enCmdHeaderKind.FirmVersionResponse, DecodeFirmVersion, false) == null)
                    {
                        this.poLogger.Error("No firmware version for unit " + usUnitID + " @ ComFacade.GetFirmVersionActiveRouter");
                        return false;
                    }
                    return true;
                });
            });
        }

        /// <summary>
        /// ファームバージョン取得 (待機系)
        /// The same on the standby link through the standby thread; each reply is stored in
        /// FirmVersionTable under router 1 and sets StandbyFirmVerRecv.
        /// </summary>
        public bool GetFirmVersionStnbyRouter()
        {
            if (this.IsStandAlone("GetFirmVersionStnbyRouter"))
            {
                FirmVersionTable.InitFirmVersionData(1);
                return true;
            }
            return this.RunJob("GetFirmVersionStnbyRouter", delegate
            {
                return this.ForEachFirmUnit(1, delegate (ushort usUnitID)
                {
                    this.StandbyFirmVerRecv = null;
                    return this.RequestStandby(enOfflineCmdRequest.FirmVersionGet, delegate { return this.StandbyFirmVerRecv != null; },
                        this.piFirmVerWaitTimer, "No firmware version for unit " + usUnitID + " from the standby router. @ ComFacade.GetFirmVersionStnbyRouter");
                });
            });
        }
        #endregion

        #region 要求・応答
        /// <summary>
        /// Runs a job that talks to the console: the link is started when it does not run, the
        /// job runs alone among the jobs (poRequestLock), and an exception counts as failed
        /// (logged under the job's name).
        /// </summary>
        private bool RunJob(string asJob, Func<bool> aoJob)
        {
            try
            {
                if (!this.EnsureLink())
                {
                    return false;
                }
                lock (this.poRequestLock)
                {
                    return aoJob();
                }
            }
            catch (Exception ex)
            {
                this.poLogger.Error("ComFacade." + asJob, ex);
                return false;
            }
        }

        /// <summary>
        /// True when the console answered with the 28-byte common block and OptionParam1 0
        /// (done); a missing answer or another result (logged) is false.
        /// </summary>
        private bool Succeeded(CMD_Common aoReply, string asWhat, string asJob)
        {
            if (aoReply == null)
            {
                return false;
            }
            if (aoReply.OptionParam1 != 0)
            {
                this.poLogger.Error(asWhat + " Result = " + aoReply.OptionParam1 + " @ ComFacade." + asJob);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hands a request to the standby thread and waits until it has delivered (abDone), at
        /// most aiTimeout ms; false (with the warning) when nothing came.
        /// </summary>
        private bool RequestStandby(enOfflineCmdRequest aenRequest, Func<bool> abDone, int aiTimeout, string asWarning)
        {
            this.OfflineCmdRequest = aenRequest;
            if (!this.WaitStandby(abDone, aiTimeout))
            {
                this.poLogger.Warn(asWarning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Asks one router (0 = active, 1 = standby) for the firmware versions of each unit of
        /// FirmVersionTable's request list, one after the other at the intervals the console
        /// needs; the replies are stored in FirmVersionTable under that router.
        /// </summary>
        private bool ForEachFirmUnit(int aiRouter, Func<ushort, bool> aoRequestUnit)
        {
            FirmVersionTable.InitRequestUnitArray();
            FirmVersionTable.InitFirmVersionData(aiRouter);
            this.WaitInterval(WAIT_FIRST_INTERVAL);
            foreach (ushort usUnitID in FirmVersionTable.requestUnitArray)
            {
                FirmVersionTable.SetSendParams(aiRouter, usUnitID);
                if (!aoRequestUnit(usUnitID))
                {
                    return false;
                }
                this.WaitInterval(WAIT_RETRY_INTERVAL);
            }
            return true;
        }

        /// <summary>
        /// Table version request: the request the console answers with
        /// MONITOR_TABLE_VER_GET_RESPONSE (0x20DA).
        /// </summary>
        private const ushort TABLE_VERSION_GET_REQUEST = (ushort)enMonitor.MONITOR_TABLE_VER_GET_RESPONSE & 0xFFF0;

        /// <summary>
        /// Command id of the console's reply to a request: the request's id with the low nibble A.
        /// </summary>
        internal static ushort ConsoleReplyId(ushort ausRequestCmdId)
        {
            return (ushort)((ausRequestCmdId & 0xFFF0) | 0x000A);
        }

        /// <summary>
        /// Sends a request to the active router and waits for its reply (the frame with command id
        /// ausReplyCmdId, read by aoDecoder). Null when no reply came within the receive timeout
        /// (extended by a mode change the console announces), when the reply could not be read,
        /// when the link ended, or (abStoppable) when StopInit was called.
        /// </summary>
        private BaseData Request(BaseData aoRequest, ushort ausReplyCmdId, Func<NT110_QueueData, BaseData> aoDecoder, bool abStoppable)
        {
            return this.Request(aoRequest, ausReplyCmdId, aoDecoder, abStoppable, null);
        }

        /// <summary>
        /// The same for a reply that may come in several frames: aoReplyLength gives the whole
        /// body length from the first frame's body.
        /// </summary>
        private BaseData Request(BaseData aoRequest, ushort ausReplyCmdId, Func<NT110_QueueData, BaseData> aoDecoder, bool abStoppable, Func<byte[], int, int> aoReplyLength)
        {
            ComStatusManager oStsMgr = ComStatusManager.GetInstance();
            ComRecvThread oRecvThread = this.poComRecvThread;
            ComDataManager oDataMgr = this.poComDataManager;
            if (!this.pbStarted || oRecvThread == null || oDataMgr == null)
            {
                return null;
            }

            // 1. Take the exchange: ComFront owns it in Normal.
            if (!this.AcquireExchange(oStsMgr, oDataMgr, abStoppable))
            {
                return null;
            }

            // 2. Hand the request over: the reply may come back at once, so the status is
            //    WaitingRecv (and free for the receiver) before the request is queued.
            oRecvThread.SetExpectedReply(ausReplyCmdId, aoDecoder, aoReplyLength);
            oStsMgr.SetComSts(enComStatus.Demanded, this, false);
            oStsMgr.SetComSts(enComStatus.WaitingRecv, this, true);
            this.SendData(oDataMgr, aoRequest);
            this.poLogger.Info("Request 0x" + aoRequest.CmdHeaderKind.ToString("X4") + " sent, waiting for 0x" + ausReplyCmdId.ToString("X4") + " @ ComFacade.Request");

            // 3. Wait for AllRecved.
            while (true)
            {
                if (!this.pbStarted || (abStoppable && this.pbRequireStopInit))
                {
                    this.poLogger.Warn("Request 0x" + aoRequest.CmdHeaderKind.ToString("X4") + (this.pbStarted ? " stopped." : ": link ended.") + " @ ComFacade.Request");
                    oRecvThread.ClearExpectedReply();
                    oStsMgr.ClearSts();
                    oStsMgr.StopTimeoutCheck();
                    return null;
                }

                enComStatus enSts;
                try
                {
                    enSts = oStsMgr.GetComSts(this);
                }
                catch (RecvTimeoutException ex)
                {
                    // The status manager has reset the exchange to Normal, owned by ComFront.
                    oRecvThread.ClearExpectedReply();
                    BaseData oLate = oDataMgr.GetDataFromRecvQue();
                    oStsMgr.SetComSts(enComStatus.Normal, this, true);
                    if (oLate != null)
                    {
                        return oLate;
                    }
                    this.poLogger.Error("No reply 0x" + ausReplyCmdId.ToString("X4") + " to request 0x" + aoRequest.CmdHeaderKind.ToString("X4") + " @ ComFacade.Request", ex);
                    return null;
                }

                if (enSts == enComStatus.AllRecved)
                {
                    BaseData oReply = oDataMgr.GetDataFromRecvQue();
                    oStsMgr.SetComSts(enComStatus.Normal, this, true);
                    if (oReply == null)
                    {
                        this.poLogger.Error("Reply 0x" + ausReplyCmdId.ToString("X4") + " could not be read. @ ComFacade.Request");
                    }
                    return oReply;
                }
                Thread.Sleep(WAIT_LOOP_INTERVAL);
            }
        }

        /// <summary>
        /// Waits until ComFront owns the exchange in Normal. A reply left over from an abandoned
        /// request is dropped; a request left waiting by nobody times out first.
        /// </summary>
        private bool AcquireExchange(ComStatusManager aoStsMgr, ComDataManager aoDataMgr, bool abStoppable)
        {
            int iStart = Environment.TickCount;
            while (this.pbStarted && !(abStoppable && this.pbRequireStopInit))
            {
                enComStatus enSts;
                try
                {
                    enSts = aoStsMgr.GetComSts(this);
                }
                catch (RecvTimeoutException)
                {
                    continue;
                }
                if (aoStsMgr.GetComAccessor() == enComStsAccessor.ComFront)
                {
                    if (enSts == enComStatus.Normal)
                    {
                        aoDataMgr.ClearRecvQue();
                        return true;
                    }
                    if (enSts == enComStatus.AllRecved)
                    {
                        aoDataMgr.ClearRecvQue();
                        aoStsMgr.SetComSts(enComStatus.Normal, this, false);
                        continue;
                    }
                }
                if (Environment.TickCount - iStart >= Config.TIMEOUT_RECIVE_WAIT * 2)
                {
                    this.poLogger.Error("Exchange not free. Status = " + enSts + ", Accessor = " + aoStsMgr.GetComAccessor() + " @ ComFacade.AcquireExchange");
                    return false;
                }
                Thread.Sleep(WAIT_LOOP_INTERVAL);
            }
            return false;
        }

        /// <summary>
        /// Waits until the standby thread has delivered (abDone), at most aiTimeout ms; the request
        /// is withdrawn when nothing came.
        /// </summary>
        private bool WaitStandby(Func<bool> abDone, int aiTimeout)
        {
            int iStart = Environment.TickCount;
            while (this.pbStarted)
            {
                if (abDone())
                {
                    return true;
                }
                if (Environment.TickCount - iStart >= aiTimeout)
                {
                    break;
                }
                Thread.Sleep(WAIT_LOOP_INTERVAL);
            }
            this.OfflineCmdRequest = enOfflineCmdRequest.None;
            return false;
        }

        private void WaitInterval(int aiInterval)
        {
            if (aiInterval > 0)
            {
                Thread.Sleep(aiInterval);
            }
        }

        /// <summary>
        /// A command whose body is given as bytes: the layout diff (DiffDetector's stream) and the
        /// parts of a body longer than one frame.
        /// </summary>
        private class BodyCmd : BaseData
        {
            private readonly ushort pusCmdId;
            private readonly byte[] pabyBody;

            public BodyCmd(ushort ausCmdId, byte[] abyBody)
            {
                this.pusCmdId = ausCmdId;
                this.pabyBody = abyBody;
            }

            public override ushort CmdHeaderKind
            {
                get { return this.pusCmdId; }
            }

            public override byte[] ToByte()
            {
                return this.pabyBody;
            }
        }

        private BaseData DecodeByFactory(NT110_QueueData aoRecv)
        {
            return this.poComDataManager.FactoryData(aoRecv);
        }

        private static BaseData DecodeCommon(NT110_QueueData aoRecv)
        {
            return new CMD_Common((enCommunicationCommandID)aoRecv.nt110_header.nt110_commandId, aoRecv.nt110_body, aoRecv.nt110_offset);
        }

        private static BaseData DecodeTableVersion(NT110_QueueData aoRecv)
        {
            CMD_TableVersionGetResponse oRes = new CMD_TableVersionGetResponse((enCommunicationCommandID)aoRecv.nt110_header.nt110_commandId, aoRecv.nt110_body, aoRecv.nt110_offset);
            oRes.GetRecvData();
            return oRes;
        }

        /// <summary>
        /// Whole body length of table data (TableGetResponse: uint code, uint size, the data).
        /// </summary>
        internal static int TableGetResponseLength(byte[] abyFrame, int aiOffset)
        {
            uint uiSize = 0;
            int iOffset = aiOffset + 4;
            Utiles.GetDataConv(abyFrame, ref uiSize, ref iOffset);
            return 8 + (int)uiSize;
        }

        private static BaseData DecodeTableGetResponse(NT110_QueueData aoRecv)
        {
            TableGetResponse oRes = new TableGetResponse();
            oRes.GetRecvData(aoRecv.nt110_body, aoRecv.nt110_offset);
            return oRes;
        }

        private static BaseData DecodeLogGet(NT110_QueueData aoRecv)
        {
            LogGetCmd oRes = new LogGetCmd();
            oRes.GetRecvData(aoRecv.nt110_body, aoRecv.nt110_offset);
            return oRes;
        }

        private static BaseData DecodeLogClear(NT110_QueueData aoRecv)
        {
            LogClearCmd oRes = new LogClearCmd();
            oRes.GetRecvData(aoRecv.nt110_body, aoRecv.nt110_offset);
            return oRes;
        }

        private static BaseData DecodeFirmVersion(NT110_QueueData aoRecv)
        {
            FirmVersionReq oRes = new FirmVersionReq();
            oRes.GetRecvData(aoRecv.nt110_body, aoRecv.nt110_offset);
            return oRes;
        }
        #endregion
    }
}
