/*
 * Serves two loopback router ports from one shared ConsoleMemory: Start hooks that memory's
 * ParameterChanged event and opens router 1 and router 2, each with an accept thread that wraps
 * every connection in a RouterLink, runs it on its own background thread and drops it from the
 * shared link list when Run returns. Every 100 ms, while any router-1 link exists, a meter thread
 * sends one frame by UDP to the meter port and a METER_DATA_NOTIFY on each router-1 link, and each
 * parameter change is passed on to those links as COMMON_PARAMETER_UPDATE. RouterLink reads a
 * 32-byte header and its body, joining TableGetResponse bodies split over several frames,
 * dispatches on the command id, and writes under one lock, splitting long bodies into frames that
 * share a sequence number. Setup mode works in order: MSG_MODE_COMMAND_NOTIFY, then the program's
 * SETUP_DATA_CONFIRM, then one table request per named table, each response prompting the next,
 * then MSG_MODE_END carrying the failure count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Data;

namespace MixingConsole.Stubs
{
    /// <summary>
    /// The two routers of the stand-in console: a listener per router port, one link per
    /// connection, and the meter sender. Both routers share the console's memory.
    /// </summary>
    public class StandInConsole
    {
        /// <summary>Meter datagram interval (ms).</summary>
        private const int METER_INTERVAL = 100;

        private readonly ConsoleMemory poMemory = new ConsoleMemory();
        private readonly List<TcpListener> poListeners = new List<TcpListener>();
        private readonly List<RouterLink> poLinks = new List<RouterLink>();
        private Thread pthMeter;
        private volatile bool pbRunning;

        /// <summary>
        /// Opens both router ports and starts serving; false when a port cannot be opened.
        /// </summary>
        public bool Start()
        {
            try
            {
                this.pbRunning = true;
                this.poMemory.ParameterChanged += this.ReportParameter;
                this.Listen(1, Config.PRI_ROUTER_PORT);
                this.Listen(2, Config.SEC_ROUTER_PORT);
                this.pthMeter = new Thread(this.RunMeter) { IsBackground = true, Name = "Meter" };
                this.pthMeter.Start();
                return true;
            }
            catch (SocketException ex)
            {
                Console.Error.WriteLine("ConsoleStandIn: " + ex.Message);
                this.Stop();
                return false;
            }
        }

        /// <summary>
        /// Closes the ports and the links.
        /// </summary>
        public void Stop()
        {
            this.pbRunning = false;
            lock (this.poListeners)
            {
                foreach (TcpListener oListener in this.poListeners)
                {
                    oListener.Stop();
                }
                this.poListeners.Clear();
            }
            lock (this.poLinks)
            {
                foreach (RouterLink oLink in this.poLinks)
                {
                    oLink.Close();
                }
                this.poLinks.Clear();
            }
        }

        private void Listen(int aiRouterNo, int aiPort)
        {
            TcpListener oListener = new TcpListener(IPAddress.Loopback, aiPort);
            // A restarted stand-in takes its ports again although old connections linger.
            oListener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            oListener.Start();
            lock (this.poListeners)
            {
                this.poListeners.Add(oListener);
            }
            Thread oThread = new Thread(delegate ()
            {
                while (this.pbRunning)
                {
                    TcpClient oClient;
                    try
                    {
                        oClient = oListener.AcceptTcpClient();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    RouterLink oLink = new RouterLink(aiRouterNo, oClient, this.poMemory);
                    lock (this.poLinks)
                    {
                        this.poLinks.Add(oLink);
                    }
                    Thread oLinkThread = new Thread(delegate ()
                    {
                        oLink.Run();
                        lock (this.poLinks)
                        {
                            this.poLinks.Remove(oLink);
                        }
                    });
                    oLinkThread.IsBackground = true;
                    oLinkThread.Name = "Router " + aiRouterNo;
                    oLinkThread.Start();
                }
            });
            oThread.IsBackground = true;
            oThread.Name = "Accept " + aiRouterNo;
            oThread.Start();
        }

        /// <summary>
        /// Sends the meters of the primary router while a program is connected to it: the bus
        /// meter datagram to the meter port and the meter notice (the DSP modules' channel
        /// meters) on the link.
        /// </summary>
        private void RunMeter()
        {
            using (UdpClient oUdp = new UdpClient())
            {
                IPEndPoint oTarget = new IPEndPoint(IPAddress.Loopback, Config.MY_PORT_FOR_UDP_PRIMARY);
                ushort usSeq = 0;
                while (this.pbRunning)
                {
                    Thread.Sleep(METER_INTERVAL);
                    List<RouterLink> oPrimary = this.PrimaryLinks();
                    if (oPrimary.Count == 0)
                    {
                        continue;
                    }
                    int iTick = Environment.TickCount;
                    byte[] abyBody = this.poMemory.MakeMeterData(iTick);
                    byte[] abyFrame = RouterLink.MakeFrame(1, (ushort)enCmdHeaderKind.NotifyBRamBackup, ++usSeq, abyBody);
                    try
                    {
                        oUdp.Send(abyFrame, abyFrame.Length, oTarget);
                    }
                    catch (SocketException)
                    {
                    }
                    byte[] abyNotice = this.poMemory.MakeMeterNotice(iTick);
                    foreach (RouterLink oLink in oPrimary)
                    {
                        oLink.SendNotice((ushort)enStatusMonitor.METER_DATA_NOTIFY, abyNotice);
                    }
                }
            }
        }

        /// <summary>
        /// Reports a parameter the console changed to the programs on the primary router.
        /// </summary>
        private void ReportParameter(CommCommonParam aoParam)
        {
            // The notice carries the value as the console holds it: one 4-byte value or the byte
            // block.
            CommCommonParam oNotice = (aoParam.UpdateFormat == (ushort)enUpdateFormat.SIGNLE_DATA)
                ? new CommCommonParam(aoParam.ColumnKind, aoParam.Key1, aoParam.KeyValue1, aoParam.Key2, aoParam.KeyValue2,
                    aoParam.Key3, aoParam.KeyValue3, enUpdateFormat.SIGNLE_DATA, aoParam.DataSize, aoParam.UpdateData)
                : new CommCommonParam(aoParam.ColumnKind, aoParam.Key1, aoParam.KeyValue1, aoParam.Key2, aoParam.KeyValue2,
                    aoParam.Key3, aoParam.KeyValue3, enUpdateFormat.Format_Byte, aoParam.DataSize, aoParam.bUpdateArray);
            byte[] abyBody = new CMD_ParamerUpdateCommon(enCommunicationCommandID.CMD_REQ_PARAMERUPDATE_COMMON, oNotice).ToByte();
            foreach (RouterLink oLink in this.PrimaryLinks())
            {
                oLink.SendNotice((ushort)enStatusMonitor.COMMON_PARAMETER_UPDATE, abyBody);
            }
        }

        private List<RouterLink> PrimaryLinks()
        {
            lock (this.poLinks)
            {
                return this.poLinks.FindAll(delegate (RouterLink l) { return l.RouterNo == 1; });
            }
        }
    }

    /// <summary>
    /// One connection of the program to a router (1 = primary, 2 = secondary).
    /// </summary>
    public class RouterLink
    {
        /// <summary>Sender id of a router: this base with the router number in the low nibble.</summary>
        private const ushort CONSOLE_ID_BASE = 0x0100;

        /// <summary>Bytes of the NT110 header.</summary>
        private const int HEADER_SIZE = 32;

        private readonly int piRouterNo;
        private readonly TcpClient poClient;
        private readonly NetworkStream poStream;
        private readonly ConsoleMemory poMemory;
        private readonly object poWriteLock = new object();
        private ushort pusSeq;

        /// <summary>Tables still to fetch from the program during a setup mode, and how many failed.</summary>
        private Queue<KeyValuePair<enTableID, TableInfo>> poPullList;
        private uint puiPullFailures;
        private bool pbAwaitConfirm;

        public RouterLink(int aiRouterNo, TcpClient aoClient, ConsoleMemory aoMemory)
        {
            this.piRouterNo = aiRouterNo;
            this.poClient = aoClient;
            this.poStream = aoClient.GetStream();
            this.poMemory = aoMemory;
        }

        public int RouterNo
        {
            get { return this.piRouterNo; }
        }

        public void Close()
        {
            this.poClient.Close();
        }

        /// <summary>
        /// Sends a notice of the console on this link (a link that is gone sends nothing).
        /// </summary>
        public void SendNotice(ushort ausCmdId, byte[] abyBody)
        {
            try
            {
                this.Send(ausCmdId, this.NextSeq(), abyBody);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Serves the connection until the program closes it.
        /// </summary>
        public void Run()
        {
            Log("program connected");
            try
            {
                if (this.piRouterNo == 1)
                {
                    // Speaks first, so that the program takes this router as the active one.
                    this.Send((ushort)enCommonCommon.PRV_ALIVE_RETURN, this.NextSeq(), Common(0, 0, 0).ToByte());
                }
                byte[] abyHead = new byte[HEADER_SIZE];
                while (true)
                {
                    if (!this.ReadExactly(abyHead))
                    {
                        break;
                    }
                    NT110_Header oHeader = NT110_Header.FromBytes(abyHead);
                    if (oHeader == null)
                    {
                        Log("bad header, connection dropped");
                        break;
                    }
                    byte[] abyBody = this.ReadBody(oHeader, abyHead);
                    if (abyBody == null)
                    {
                        break;
                    }
                    this.Handle(oHeader, abyBody);
                }
            }
            catch (Exception ex)
            {
                Log("link ended: " + ex.Message);
            }
            this.poClient.Close();
            Log("program disconnected");
        }

        /// <summary>
        /// Answers one frame of the program.
        /// </summary>
        private void Handle(NT110_Header aoHeader, byte[] abyBody)
        {
            ushort usId = aoHeader.nt110_commandId;
            ushort usSeq = aoHeader.nt110_seqNo;

            if (usId == (ushort)enCommonCommon.PRV_ALIVE_RETURN)
            {
                this.Send(usId, usSeq, Common(0, 0, 0).ToByte());
            }
            else if (usId == ((ushort)enMonitor.MONITOR_TABLE_VER_GET_RESPONSE & 0xFFF0))
            {
                CMD_Common oReq = new CMD_Common((enCommunicationCommandID)usId, abyBody, 0);
                CMD_TableVersionGetResponse oRes = new CMD_TableVersionGetResponse((enCommunicationCommandID)usId,
                    oReq.ModeID, oReq.OptionParam1, this.poMemory.AcPower, this.poMemory.DcPower, 0);
                this.Send((ushort)enMonitor.MONITOR_TABLE_VER_GET_RESPONSE, usSeq, oRes.ToByte());
            }
            else if (usId == (ushort)enCmdHeaderKind.TableGetRequest)
            {
                TableGetRequest oReq = new TableGetRequest();
                oReq.GetRecvData(abyBody, 0);
                TableGetResponse oRes = new TableGetResponse();
                oRes.TableInfo = oReq.TableInfo;
                oRes.TableData = TableData.GetResponseTable(oReq);
                Log(string.Format("table 0x{0:X8} asked: {1}", oReq.TableInfo.uiUniqueCode, oRes.TableData == null ? "unknown" : oRes.TableData.Length + " bytes"));
                if (oRes.TableData != null)
                {
                    this.Send(ReplyId(usId), usSeq, oRes.ToByte());
                }
            }
            else if (usId == (ushort)enCmdHeaderKind.TableGetResponse)
            {
                this.TakePulledTable(abyBody);
            }
            else if (usId == (ushort)enCommunicationCommandID.MSG_UNYOU_STATUS_CHG_REQ)
            {
                this.StartMode(new CMD_Common((enCommunicationCommandID)usId, abyBody, 0).ModeID);
            }
            else if (usId == (ushort)enCommunicationCommandID.MSG_SETUP_COMMAND_RSP)
            {
                CMD_Common oRsp = new CMD_Common((enCommunicationCommandID)usId, abyBody, 0);
                if (this.pbAwaitConfirm && oRsp.ModeID == (uint)enModeCode.SETUP_DATA_CONFIRM)
                {
                    this.StartPull((enTableID)(ulong)oRsp.OptionParam1);
                }
            }
            else if (usId == (ushort)enUnyouMain.unyoupanel_data_change)
            {
                uint uiFailed = this.poMemory.ApplyDiff(abyBody);
                this.Send(ReplyId(usId), usSeq, Common(0, uiFailed, 0).ToByte());
            }
            else if (usId == (ushort)enCmdHeaderKind.LogGet)
            {
                byte[] abyBlock = this.poMemory.MakeLogBlock(this.piRouterNo);
                byte[] abyRes = new byte[CommonBlockTag.SIZE + abyBlock.Length];
                Array.Copy(abyBlock, 0, abyRes, CommonBlockTag.SIZE, abyBlock.Length);
                this.Send((ushort)enCmdHeaderKind.LogGetResponse, usSeq, abyRes);
            }
            else if (usId == (ushort)enCmdHeaderKind.LogClear)
            {
                this.poMemory.ClearLog(this.piRouterNo);
                this.Send((ushort)enCmdHeaderKind.LogClearResponse, usSeq, ResultBody(0));
            }
            else if (usId == (ushort)enCmdHeaderKind.TimeSet)
            {
                bool bSet = this.poMemory.SetClock(this.piRouterNo, abyBody);
                this.Send((ushort)enCmdHeaderKind.TimeSetResponse, usSeq, ResultBody(bSet ? 0u : 1u));
            }
            else if (usId == (ushort)enCmdHeaderKind.FirmVersion)
            {
                ushort usUnit = 0;
                int iOffset = 0;
                Utiles.GetDataConv(abyBody, ref usUnit, ref iOffset);
                this.Send((ushort)enCmdHeaderKind.FirmVersionResponse, usSeq, this.poMemory.MakeFirmVersions(usUnit));
            }
            else if (usId == (ushort)enCommunicationCommandID.CMD_REQ_PARAMERUPDATE_COMMON)
            {
                CMD_ParamerUpdateCommon oParam = new CMD_ParamerUpdateCommon((enCommunicationCommandID)usId, abyBody, 0);
                this.poMemory.StoreParameter(oParam.oParam);
            }
            else
            {
                Log(string.Format("command 0x{0:X4} ({1} bytes) not handled", usId, abyBody.Length));
            }
        }

        #region mode change
        /// <summary>
        /// The program asks for a mode: announced (MSG_MODE_COMMAND_NOTIFY, NotifyID = seconds it
        /// may take). The setup mode waits for the program's SETUP_DATA_CONFIRM and fetches the
        /// tables it names; any other mode ends at once.
        /// </summary>
        private void StartMode(uint auiModeId)
        {
            bool bSetup = (auiModeId == (uint)enModeCode.SETUP_START);
            uint uiSeconds = bSetup ? (uint)TableInfos.TableInfoList.Count : 1u;
            Log("mode 0x" + auiModeId.ToString("X4") + " started");
            this.Send((ushort)enCommunicationCommandID.MSG_MODE_COMMAND_NOTIFY, this.NextSeq(), Common(auiModeId, 0, uiSeconds).ToByte());
            if (bSetup)
            {
                this.pbAwaitConfirm = true;
            }
            else
            {
                this.EndMode(auiModeId, 0);
            }
        }

        private void StartPull(enTableID aenTables)
        {
            this.pbAwaitConfirm = false;
            this.puiPullFailures = 0;
            this.poPullList = new Queue<KeyValuePair<enTableID, TableInfo>>();
            foreach (KeyValuePair<enTableID, TableInfo> oPair in TableInfos.TableInfoList)
            {
                if ((aenTables & oPair.Key) != 0)
                {
                    this.poPullList.Enqueue(oPair);
                }
            }
            this.PullNext();
        }

        private void PullNext()
        {
            if (this.poPullList.Count == 0)
            {
                this.EndMode((uint)enModeCode.SETUP_START, this.puiPullFailures);
                return;
            }
            TableGetRequest oReq = new TableGetRequest();
            oReq.TableInfo = this.poPullList.Peek().Value;
            this.Send(oReq.CmdHeaderKind, this.NextSeq(), oReq.ToByte());
        }

        private void TakePulledTable(byte[] abyBody)
        {
            if (this.poPullList == null || this.poPullList.Count == 0)
            {
                Log("table data not asked for");
                return;
            }
            KeyValuePair<enTableID, TableInfo> oAsked = this.poPullList.Dequeue();
            TableGetResponse oRes = new TableGetResponse();
            oRes.GetRecvData(abyBody, 0);
            bool bTaken = oRes.TableInfo.uiUniqueCode == oAsked.Value.uiUniqueCode && TableData.SetResponseTable(oRes);
            Log(string.Format("table {0} ({1} bytes) {2}", oAsked.Key, oRes.TableData.Length, bTaken ? "taken" : "NOT taken"));
            if (!bTaken)
            {
                this.puiPullFailures++;
            }
            this.PullNext();
        }

        private void EndMode(uint auiModeId, uint auiResult)
        {
            Log("mode 0x" + auiModeId.ToString("X4") + " ended, result " + auiResult);
            this.Send((ushort)enCommunicationCommandID.MSG_MODE_END, this.NextSeq(), Common(auiModeId, auiResult, 0).ToByte());
        }
        #endregion

        #region framing
        /// <summary>
        /// Reply id of a request: the request's id with the low nibble A.
        /// </summary>
        private static ushort ReplyId(ushort ausRequest)
        {
            return (ushort)((ausRequest & 0xFFF0) | 0x000A);
        }

        private static CMD_Common Common(uint auiModeId, uint auiParam1, uint auiNotifyId)
        {
            return new CMD_Common((enCommunicationCommandID)0, (enModeCode)auiModeId, auiParam1, 0, auiNotifyId);
        }

        private static byte[] ResultBody(uint auiResult)
        {
            byte[] abyRes = new byte[CommonBlockTag.SIZE + 4];
            int iOffset = CommonBlockTag.SIZE;
            Utiles.SetDataConv(abyRes, auiResult, ref iOffset);
            return abyRes;
        }

        private ushort NextSeq()
        {
            lock (this.poWriteLock)
            {
                this.pusSeq = (ushort)(this.pusSeq == ushort.MaxValue ? 1 : this.pusSeq + 1);
                return this.pusSeq;
            }
        }

        /// <summary>
        /// A frame from router aiRouterNo to the program: the 32-byte header and the body.
        /// </summary>
        public static byte[] MakeFrame(int aiRouterNo, ushort ausCmdId, ushort ausSeq, byte[] abyBody)
        {
            NT110_Header oHeader = new NT110_Header(ausCmdId);
            oHeader.nt110_seqNo = ausSeq;
            oHeader.nt110_fromId = (NT110_FromToId)(CONSOLE_ID_BASE | aiRouterNo);
            oHeader.nt110_toId = (NT110_FromToId)Config.MY_HOST_PC_ID;
            oHeader.nt110_dataSize = (uint)abyBody.Length;
            byte[] abyHead = oHeader.ToBytes();
            byte[] abyFrame = new byte[abyHead.Length + abyBody.Length];
            Array.Copy(abyHead, abyFrame, abyHead.Length);
            Array.Copy(abyBody, 0, abyFrame, abyHead.Length, abyBody.Length);
            return abyFrame;
        }

        /// <summary>
        /// Sends a body; one longer than a frame's payload goes in consecutive frames.
        /// </summary>
        private void Send(ushort ausCmdId, ushort ausSeq, byte[] abyBody)
        {
            lock (this.poWriteLock)
            {
                int iAt = 0;
                do
                {
                    byte[] abyPart = new byte[Math.Min(NT110_Header.const_maxPayloadSize, abyBody.Length - iAt)];
                    Array.Copy(abyBody, iAt, abyPart, 0, abyPart.Length);
                    byte[] abyFrame = MakeFrame(this.piRouterNo, ausCmdId, ausSeq, abyPart);
                    this.poStream.Write(abyFrame, 0, abyFrame.Length);
                    iAt += abyPart.Length;
                }
                while (iAt < abyBody.Length);
            }
        }

        /// <summary>
        /// The body of a frame. Table data longer than one frame (uint code, uint size, data)
        /// come in consecutive frames of the same command id and are joined here.
        /// </summary>
        private byte[] ReadBody(NT110_Header aoHeader, byte[] abyHead)
        {
            byte[] abyBody = new byte[aoHeader.nt110_dataSize];
            if (!this.ReadExactly(abyBody))
            {
                return null;
            }
            if (aoHeader.nt110_commandId != (ushort)enCmdHeaderKind.TableGetResponse || abyBody.Length < 8)
            {
                return abyBody;
            }
            uint uiSize = 0;
            int iOffset = 4;
            Utiles.GetDataConv(abyBody, ref uiSize, ref iOffset);
            MemoryStream oWhole = new MemoryStream();
            oWhole.Write(abyBody, 0, abyBody.Length);
            while (oWhole.Length < 8 + uiSize)
            {
                NT110_Header oNext = this.ReadExactly(abyHead) ? NT110_Header.FromBytes(abyHead) : null;
                if (oNext == null || oNext.nt110_commandId != aoHeader.nt110_commandId)
                {
                    return null;
                }
                byte[] abyPart = new byte[oNext.nt110_dataSize];
                if (!this.ReadExactly(abyPart))
                {
                    return null;
                }
                oWhole.Write(abyPart, 0, abyPart.Length);
            }
            return oWhole.ToArray();
        }

        private bool ReadExactly(byte[] abyBuffer)
        {
            int iRead = 0;
            while (iRead < abyBuffer.Length)
            {
                int n = this.poStream.Read(abyBuffer, iRead, abyBuffer.Length - iRead);
                if (n <= 0)
                {
                    return false;
                }
                iRead += n;
            }
            return true;
        }

        private void Log(string asText)
        {
            Console.WriteLine("{0:HH:mm:ss.fff} router {1}: {2}", DateTime.Now, this.piRouterNo, asText);
        }
        #endregion
    }
}
