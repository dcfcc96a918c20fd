using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Data;
using MixingConsole.FrameWork;
using MixingConsole.HostApp.DownMix;
using MixingConsole.HostApp.FaderLayout;
using MixingConsole.Stubs;
using Xunit;

namespace MixingConsole.Tests
{
    /// <summary>
    /// What the console link carries besides the jobs of ComFacadeTests, against the stand-in
    /// console: the NT110 program tables of a layout upload, the console's parameter notices and
    /// its meter notices. The program tables are fresh for each test.
    /// </summary>
    public class ConsoleLinkTests : IDisposable
    {
        /// <summary>
        /// A field initializer, so it runs before the constructor body; the constructor then starts
        /// the process.
        /// </summary>
        private readonly StandInProcess poStandIn = new StandInProcess();
        /// <summary>
        /// Both are process-wide singletons shared with every other test; Dispose must undo what a
        /// test changes on them.
        /// </summary>
        private readonly ComFacade poFacade = ComFacade.GetInstance();
        private readonly ApplicationConsole poConsole = ApplicationConsole.GetInstance();

        public ConsoleLinkTests()
        {
            // Main and router scenes both start from defaults, so no edit from an earlier test
            // shows up as a difference in the upload.
            TableData.MainProgramData.Scene = Scene.GetDefault();
            TableData.RouterProgramData.Scene = Scene.GetDefault();
            this.poFacade.StandAlone = false;
            this.poStandIn.Start();
        }

        public void Dispose()
        {
            // Shuts down a mix screen a test may have started, then registers the forms again,
            // since a test can register a MixProbe factory in their place.
            this.poConsole.SendApplicationShutdown(enInvokeId.HostApp_DownMix);
            Program.RegisterForms(this.poConsole);
            AppStatus.ActiveMix = false;
            AppStatus.meterViewNotifyOp = null;
            this.poFacade.CommunicateEnd();
            // Stand-alone mode goes back to what the configuration says.
            this.poFacade.StandAlone = (Config.STAND_ALONE_MODE == Const.CONFIG_ON);
            this.poStandIn.Dispose();
        }

        [Fact]
        public void UploadChannelLayoutLeavesAnAssignedFaderInTheConsolesTables()
        {
            // Bank 1, layer A, fader 5 gets input IO1-10 on input path 1.
            Scene oMain = TableData.MainProgramData.Scene;
            // Indices are zero-based, so 0, 0, 4 is the fader the comment above names.
            Assert.True(MakeInputFader.MakeFader(0, 0, 4, new Category2Tag { byType = 1, byDetails = 10 }, 1));

            Assert.True(this.poFacade.UploadChannelLayout());

            // The edited tables went with new versions; the console asked for them and holds them.
            Assert.Equal(2UL, oMain.B_FaderConfigurationTable.ulTblVersion);
            // Both edited tables went from 1 to 2; the untouched output DSP table keeps version 1,
            // so only changed tables get new versions.
            Assert.Equal(2UL, oMain.C0_FaderMngTable.ulTblVersion);
            Assert.Equal(1UL, oMain.C2_OutputDspMngTable.ulTblVersion);
            Assert.True(this.poStandIn.WaitForOutput("mode 0x0001 ended, result 0"));
            Assert.Equal(oMain.B_FaderConfigurationTable.ToByte(), FetchConsoleTable(enTableID.FaderConfigurationTable));
            Assert.Equal(oMain.C0_FaderMngTable.ToByte(), FetchConsoleTable(enTableID.FaderMngTable));
            Assert.Equal(oMain.C1_InputPathMngTable.ToByte(), FetchConsoleTable(enTableID.InputPathMngTable));
            // After the upload the router's copy equals the main data, so the next diff starts
            // empty.
            Assert.Equal(oMain.B_FaderConfigurationTable.ToByte(), TableData.RouterProgramData.Scene.B_FaderConfigurationTable.ToByte());
        }

        [Fact]
        public void ProgramTablesWhoseVersionsMatchTheConsolesAreNotSent()
        {
            // Only the console's versions tell: the fader configuration is taken, the others
            // (at the console's versions already) are not asked for.
            TableData.MainProgramData.Scene.B_FaderConfigurationTable.ulTblVersion = 7;
            // The version array of an all-zero response, with one entry set to 1, stands for the
            // versions the console reports.
            ulong[] aulConsole = new CMD_TableVersionGetResponse(0, 0, 0, 0, 0, 0).DataVersionArray;
            aulConsole[3] = 1;
            Assert.Equal(enTableID.FaderConfiguration, ComFacade.UnmatchedTables(aulConsole) & TableData.NT110_PROGRAM_TABLES);

            Assert.True(this.poFacade.UploadChannelLayout());
            Assert.True(this.poStandIn.WaitForOutput(" bytes) taken"));
            Assert.Equal(TableData.MainProgramData.Scene.B_FaderConfigurationTable.ToByte(), FetchConsoleTable(enTableID.FaderConfigurationTable));
            // A short 200 ms wait with no such line shows the fader management table was not asked
            // for.
            Assert.False(this.poStandIn.WaitForOutput("table FaderMng", 200));
        }

        [Fact]
        public void AParameterTheConsoleReportsReachesTheRunningMixScreen()
        {
            MixProbe oMix = null;
            // The factory keeps a reference to the probe that startup creates, so the test can
            // poll what it received.
            this.poConsole.Register(enInvokeId.HostApp_DownMix, () => oMix = new MixProbe());
            Assert.Equal(ApplicationResult.Succeeded, this.poConsole.SendApplicationStartup(enInvokeId.HostApp_DownMix));
            Assert.True(AppStatus.ActiveMix);

            // The link runs and the console's meter notices come in before the change (the
            // receive thread must not wait for the screen to draw them).
            Assert.True(this.poFacade.CommunicateStart());
            // Gives the meter notices time to flow first, so the parameter notice arrives on a
            // receive thread that is already handing meters on.
            Thread.Sleep(500);

            // The console takes the peak hold time and reports the value it now holds.
            CommCommonParam oSent = new CommCommonParam(0x0F030005u, 0, 0, 0, 0, 0, 0, enUpdateFormat.SIGNLE_DATA, 1, 3u);
            Assert.True(this.poFacade.Send(new CMD_ParamerUpdateCommon(enCommunicationCommandID.CMD_REQ_PARAMERUPDATE_COMMON, oSent)));

            // Received is set on the receive thread and polled here, hence its volatile field.
            Assert.True(SpinWait.SpinUntil(() => oMix.Received != null, 5000));
            Assert.Equal(enComArgsStatus.CommandReceived, oMix.Received.ComStatus);
            Assert.Equal(0x0F030005u, oMix.Received.Param.ColumnKind);
            Assert.Equal(3u, oMix.Received.Param.UpdateData);
        }

        [Fact]
        public void NoParameterIsHandedOnWhileNoMixScreenRuns()
        {
            CMD_ParamerUpdateCommon oNotice = new CMD_ParamerUpdateCommon(enCommunicationCommandID.CMD_REQ_PARAMERUPDATE_COMMON,
                new CommCommonParam(0x0F030004u, 0, 0, 0, 0, 0, 0, enUpdateFormat.SIGNLE_DATA, 1, 2u));
            AppStatus.ActiveMix = false;
            // With no mix running, OnReceived returns false and hands the notice to no screen.
            Assert.False(oNotice.OnReceived(null));
        }

        [Fact]
        public void MeterNoticesReachTheMixersMeterView()
        {
            ushort[] ausPeaks = null;
            // The delegate stands in for the meter view; ActiveMix must be true for notices to be
            // passed on.
            AppStatus.meterViewNotifyOp = delegate (ushort[] aus) { ausPeaks = aus; };
            AppStatus.ActiveMix = true;

            Assert.True(this.poFacade.CommunicateStart());

            Assert.True(SpinWait.SpinUntil(() => ausPeaks != null, 5000));
            // Each notice carries 128 peaks; one non-zero value shows real meter data, not an
            // empty array.
            Assert.Equal(128, ausPeaks.Length);
            Assert.Contains(ausPeaks, us => us != 0);
        }

        [Fact]
        public void TheStandbyLinkAnswersATableRequestUnderTheRequestsSequenceNumber()
        {
            // The standby router's link, here to a router of the test's own.
            TcpListener oListener = new TcpListener(IPAddress.Loopback, 0);
            oListener.Start();
            NT110TcpControl oTcp = new NT110TcpControl();
            oTcp.Open(enRouter.Secondary);
            oTcp.strRemoteIp = IPAddress.Loopback.ToString();
            oTcp.nRemotePort = ((IPEndPoint)oListener.LocalEndpoint).Port;
            // The queue links the receive thread to the standby thread; both get the same TCP
            // control.
            SyncQueue oQueue = new SyncQueue("TCP sec->Recv");
            NT110TcpRecvThread oRecv = new NT110TcpRecvThread(oTcp, oQueue, "TCP sec");
            ComStbyRouterThread oStby = new ComStbyRouterThread(new ComDataManager(), oTcp, oQueue);
            oRecv.Start();
            oStby.Start();
            try
            {
                using (TcpClient oRouter = oListener.AcceptTcpClient())
                {
                    NetworkStream oStream = oRouter.GetStream();
                    oStream.ReadTimeout = Config.TIMEOUT_RECIVE_WAIT;
                    TableGetRequest oReq = new TableGetRequest();
                    oReq.TableInfo = TableInfos.TableInfoList[enTableID.FaderConfigurationTable];
                    // 77 is the sequence number the reply must carry back.
                    byte[] abyFrame = RouterLink.MakeFrame(2, oReq.CmdHeaderKind, 77, oReq.ToByte());
                    oStream.Write(abyFrame, 0, abyFrame.Length);

                    // Only the 32-byte header is read; the command id and sequence number are all
                    // the test checks.
                    NT110_Header oReply = NT110_Header.FromBytes(ReadExactly(oStream, 32));
                    Assert.Equal((ushort)enCmdHeaderKind.TableGetResponse, oReply.nt110_commandId);
                    Assert.Equal(77, oReply.nt110_seqNo);
                }
            }
            finally
            {
                // Threads stop before the link closes; ActiveRouter is put back on the shared
                // status manager so later tests do not see this link's state.
                oStby.Stop();
                oRecv.applicationClosing = true;
                oTcp.Close();
                oListener.Stop();
                ComStatusManager.GetInstance().ActiveRouter = enRouter.Other;
            }
        }

        #region helpers
        /// <summary>
        /// The mix screen, recording the notices of the console it is handed.
        /// </summary>
        private class MixProbe : frmDownMix
        {
            /// <summary>
            /// Written on the receive thread, read by the test's polling loop.
            /// </summary>
            public volatile ComParamUpdateArgs Received;

            protected override ApplicationResult OnProcessCommand(SendCommandArgs args)
            {
                if (args is ComParamUpdateArgs)
                {
                    this.Received = (ComParamUpdateArgs)args;
                }
                // The base handling still runs, so the probe only records and changes nothing in
                // the screen.
                return base.OnProcessCommand(args);
            }
        }

        /// <summary>
        /// A table as the console holds it: asked for on the standby router's link, as the standby
        /// router asks the program (TableGetRequest, reply TableGetResponse in as many frames as
        /// it takes).
        /// </summary>
        private static byte[] FetchConsoleTable(enTableID aenTable)
        {
            using (TcpClient oClient = new TcpClient("127.0.0.1", Config.SEC_ROUTER_PORT))
            {
                NetworkStream oStream = oClient.GetStream();
                oStream.ReadTimeout = Config.TIMEOUT_RECIVE_WAIT;
                TableGetRequest oReq = new TableGetRequest();
                oReq.TableInfo = TableInfos.TableInfoList[aenTable];
                byte[] abyBody = oReq.ToByte();
                NT110_Header oHeader = new NT110_Header(oReq.CmdHeaderKind);
                oHeader.nt110_fromId = (NT110_FromToId)(ushort)Config.MY_HOST_PC_ID;
                oHeader.nt110_dataSize = (uint)abyBody.Length;
                byte[] abyHead = oHeader.ToBytes();
                oStream.Write(abyHead, 0, abyHead.Length);
                oStream.Write(abyBody, 0, abyBody.Length);

                MemoryStream oReply = new MemoryStream();
                // Frames with any other command id, such as keep-alives, are read in full and
                // dropped.
                ushort usReplyId = ComFacade.ConsoleReplyId(oReq.CmdHeaderKind);
                // At least 8 bytes must be gathered before TableGetResponseLength can read the
                // total length; the loop then runs until the whole response, possibly spread over
                // several frames, is in.
                while (oReply.Length < 8 || oReply.Length < ComFacade.TableGetResponseLength(oReply.ToArray(), 0))
                {
                    NT110_Header oIn = NT110_Header.FromBytes(ReadExactly(oStream, 32));
                    byte[] abyPart = ReadExactly(oStream, (int)oIn.nt110_dataSize);
                    if (oIn.nt110_commandId == usReplyId)
                    {
                        oReply.Write(abyPart, 0, abyPart.Length);
                    }
                }
                TableGetResponse oRes = new TableGetResponse();
                oRes.GetRecvData(oReply.ToArray(), 0);
                // The reply must be for the table asked for.
                Assert.Equal(oReq.TableInfo.uiUniqueCode, oRes.TableInfo.uiUniqueCode);
                return oRes.TableData;
            }
        }

        private static byte[] ReadExactly(NetworkStream aoStream, int aiLength)
        {
            byte[] aby = new byte[aiLength];
            int iRead = 0;
            while (iRead < aiLength)
            {
                int n = aoStream.Read(aby, iRead, aiLength - iRead);
                // Read returning 0 means the peer closed the connection.
                Assert.True(n > 0, "the stand-in closed the link");
                iRead += n;
            }
            return aby;
        }
        #endregion
    }
}
