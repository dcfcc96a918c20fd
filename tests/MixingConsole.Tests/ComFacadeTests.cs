/*
 * Tests ComFacade's console jobs end to end. ComFacadeTests runs the ConsoleStandIn process
 * through StandInProcess, then checks what the facade leaves in shared static state (TableData,
 * ComStatusManager, AppStatus, FirmVersionTable) and the lines the process prints.
 * ComFacadeNoAnswerTests instead puts a bare TcpListener on the primary router port that sends one
 * frame and then stays silent. In both classes the constructor turns StandAlone off, and Dispose
 * ends the link before it restores StandAlone from the settings and releases the console side. The
 * facade and tables are process-wide statics, so several tests put back what they change in
 * finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using MixingConsole.Common;
using MixingConsole.Communicate;
using MixingConsole.Data;
using Xunit;

namespace MixingConsole.Tests
{
    /// <summary>
    /// The console link's jobs against the stand-in console (stubs/ConsoleStandIn), run as a
    /// process on loopback at the ports of the settings; every test gets a fresh stand-in. The
    /// jobs talk to a console only with stand-alone operation off.
    /// </summary>
    public class ComFacadeTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for every test, so each test gets its own
        /// process and a matching Dispose.
        /// </summary>
        private readonly StandInProcess poStandIn = new StandInProcess();
        /// <summary>
        /// The facade is a singleton, so the StandAlone value set here stays in effect for later
        /// tests until Dispose resets it.
        /// </summary>
        private readonly ComFacade poFacade = ComFacade.GetInstance();

        public ComFacadeTests()
        {
            // StandAlone is switched off before the process starts, so the test's first job
            // already targets the console.
            this.poFacade.StandAlone = false;
            this.poStandIn.Start();
        }

        public void Dispose()
        {
            // The program ends its link first, so that it does not see the console go away.
            this.poFacade.CommunicateEnd();
            // StandAlone is restored from the settings rather than to a fixed value, so the mode
            // other test classes expect (CommonTests asserts the settings' value) holds again.
            this.poFacade.StandAlone = (Config.STAND_ALONE_MODE == Const.CONFIG_ON);
            // Killing the process frees its ports for the next test's fresh instance.
            this.poStandIn.Dispose();
        }

        [Fact]
        public void CommunicateStartMakesThePrimaryRouterActive()
        {
            Assert.True(this.poFacade.CommunicateStart());
            // After CommunicateStart the shared status is expected to name the primary router as
            // active and the connection as ONLINE.
            Assert.Equal(enRouter.Primary, ComStatusManager.GetInstance().ActiveRouter);
            Assert.Equal(enConnection.ONLINE, AppStatus.Connection);
            Assert.True(this.poFacade.CheckMode());

            this.poFacade.CommunicateEnd();
            // Ending the link moves the active router to Other.
            Assert.Equal(enRouter.Other, ComStatusManager.GetInstance().ActiveRouter);
        }

        [Fact]
        public void SendSetupTablesIsTakenByTheConsole()
        {
            // DataMatch is cleared first, so the later true value can only come from this send.
            TableData.DataMatch = false;
            Assert.True(this.poFacade.CommunicateStart());
            Assert.True(this.poFacade.SendSetupTables());
            Assert.True(TableData.DataMatch);
            Assert.True(ComStatusManager.CanSendSetup());
            // The process prints this line when the job's mode ends with result 0.
            Assert.True(this.poStandIn.WaitForOutput("mode 0x0001 ended, result 0"));
        }

        [Fact]
        public void InitAsSetupAppFetchesWhatTheConsoleHolds()
        {
            // Keeps the current seven tables so the finally block can put them back, since
            // TableData.Setup is shared with other tests.
            ConfSysSetupTbl oConfSys = TableData.Setup.ConfSysTbl;
            ConfConsSetupTbl oConfCons = TableData.Setup.ConfConsTbl;
            DefParamSysSetupTbl oDefParamSys = TableData.Setup.DefParamSysTbl;
            DefParamConsSetupTbl oDefParamCons = TableData.Setup.DefParamConsTbl;
            SrcSysSetupTbl oSrcSys = TableData.Setup.SrcSysTbl;
            SrcConsSetupTbl oSrcCons = TableData.Setup.SrcConsTbl;
            NT110SetupTbl oSetupTable = TableData.Setup.SetupTable;
            try
            {
                // The six setup tables and SetupTable travel both ways. Sent: the console takes
                // them as they are here.
                TableData.Setup.ConfSysTbl = ConfSysSetupTbl.GetDefault();
                // Non-default values (2 here, 1 and 815 below) let the fetch be told apart from
                // the defaults the tables are reset to before fetching.
                TableData.Setup.ConfSysTbl.oUnitInstall.bySpan[3] = 2;
                TableData.Setup.DefParamConsTbl = DefParamConsSetupTbl.GetDefault();
                TableData.Setup.DefParamConsTbl.byOnButton = 1;
                TableData.Setup.SetupTable = NT110SetupTbl.GetDefault();
                TableData.Setup.SetupTable.TblVersion = 815;
                // The byte images are captured before sending, which makes them the reference the
                // fetched tables must equal.
                byte[][] aabySent = SetupImages();
                Assert.True(this.poFacade.SendSetupTables());
                Assert.True(this.poStandIn.WaitForOutput(" bytes) taken"));
                // WaitForOutput searches all lines printed so far, so a 100 ms check is enough to
                // show that no table was reported as not taken.
                Assert.False(this.poStandIn.WaitForOutput("NOT taken", 100));

                // Fetched: what the console holds replaces the tables here.
                TableData.Setup.ConfSysTbl = ConfSysSetupTbl.GetDefault();
                TableData.Setup.DefParamConsTbl = DefParamConsSetupTbl.GetDefault();
                TableData.Setup.SetupTable = NT110SetupTbl.GetDefault();
                // Resetting to defaults and clearing DataMatch means each assertion below can only
                // pass if InitAsSetupApp fetched from the console.
                TableData.DataMatch = false;
                Assert.True(this.poFacade.InitAsSetupApp());
                Assert.True(TableData.DataMatch);
                Assert.Equal(815UL, TableData.Setup.SetupTable.TblVersion);
                // Assert.Equal compares the jagged arrays element by element, so all seven images
                // must match byte for byte.
                Assert.Equal(aabySent, SetupImages());
                Assert.Equal(2, TableData.Setup.ConfSysTbl.oUnitInstall.bySpan[3]);
                // The fetch also refreshes the compare copy, so its ConfSysTbl is expected to
                // match the one in Setup.
                Assert.Equal(TableData.Setup.ConfSysTbl.ToByteForComp(), TableData.ComapreSetup.ConfSysTbl.ToByteForComp());
            }
            finally
            {
                TableData.Setup.ConfSysTbl = oConfSys;
                TableData.Setup.ConfConsTbl = oConfCons;
                TableData.Setup.DefParamSysTbl = oDefParamSys;
                TableData.Setup.DefParamConsTbl = oDefParamCons;
                TableData.Setup.SrcSysTbl = oSrcSys;
                TableData.Setup.SrcConsTbl = oSrcCons;
                TableData.Setup.SetupTable = oSetupTable;
                // The compare copy is refreshed from the restored tables so that it agrees with
                // Setup again.
                TableData.CopyToCompareSetup();
            }
        }

        /// <summary>
        /// Returns the seven setup images in a fixed order (the six tables, then SetupTable), so
        /// two calls can be compared position by position.
        /// </summary>
        private static byte[][] SetupImages()
        {
            return new byte[][]
            {
                TableData.Setup.ConfSysTbl.ToByte(), TableData.Setup.ConfConsTbl.ToByte(),
                TableData.Setup.DefParamSysTbl.ToByte(), TableData.Setup.DefParamConsTbl.ToByte(),
                TableData.Setup.SrcSysTbl.ToByte(), TableData.Setup.SrcConsTbl.ToByte(),
                TableData.Setup.SetupTable.ToByte(),
            };
        }

        [Fact]
        public void UploadChannelLayoutSendsTheDiffAndCopiesMainToRouter()
        {
            DspCtlDataTag oChannel = TableData.MainProgramData.Scene.DspMngTbls[0].poDspCtlData[0];
            // XOR with 0x01 flips the lowest bit whatever the byte held, so the channel always
            // differs from the router copy before the upload.
            oChannel.byAudioControl[20] = (byte)(oChannel.byAudioControl[20] ^ 0x01);

            Assert.True(this.poFacade.UploadChannelLayout());
            Assert.True(this.poStandIn.WaitForOutput(", 0 entries failed"));
            // An empty result list after the upload shows that the changed channel was copied into
            // the router-side data.
            DiffDetector.CheckDifferent();
            Assert.Empty(DiffDetector.ResultList);
        }

        [Fact]
        public void GetAlarmLogPrimaryReadsTheActiveRoutersLog()
        {
            Assert.True(this.poFacade.GetAlarmLogPrimary());
            // Single fails unless the log holds exactly one entry, which is what a fresh
            // ConsoleStandIn process reports.
            LOG_COMAND_DATA oStartup = this.poFacade.RetLogDataAct.Single();
            Assert.Equal(10001u, oStartup.ModuleNo);
            Assert.Equal((ushort)45539, oStartup.AlrmCode);
            // The test expects tm_year to hold the full calendar year, not an offset.
            Assert.Equal(DateTime.Now.Year, oStartup.Date.tm_year);
        }

        [Fact]
        public void ClearAlarmLogPrimaryEmptiesTheLog()
        {
            // Clearing only affects this test's process, because every test starts a new one.
            Assert.True(this.poFacade.ClearAlarmLogPrimary());
            Assert.True(this.poFacade.GetAlarmLogPrimary());
            Assert.Empty(this.poFacade.RetLogDataAct);
        }

        [Fact]
        public void GetAlarmLogSecondaryReadsTheStandbyRoutersLog()
        {
            Assert.True(this.poFacade.GetAlarmLogSecondary());
            // The standby router's log goes to RetLogDataStb, kept apart from the active router's
            // RetLogDataAct.
            Assert.Equal(10002u, this.poFacade.RetLogDataStb.Single().ModuleNo);
        }

        [Fact]
        public void ClearAlarmLogSecondaryEmptiesTheStandbyLog()
        {
            Assert.True(this.poFacade.ClearAlarmLogSecondary());
            Assert.True(this.poFacade.GetAlarmLogSecondary());
            Assert.Empty(this.poFacade.RetLogDataStb);
        }

        [Fact]
        public void GetFirmVersionActiveRouterStoresTheUnitsVersions()
        {
            Assert.True(this.poFacade.GetFirmVersionActiveRouter());
            FirmVersionTable.FirmVersionData oData = FirmVersionTable.GetFirmVersionData(0);
            // Index [0] with cell [0,0] is where the active router's unit is expected; its flag
            // shows whether data was stored there.
            FirmVersionTable.VerUnit oRouter = oData.stVerTable[0][0, 0];
            Assert.True(oRouter.GetEffectiveFlag());
            Assert.Contains(oRouter.GetElement(), e => e.verID == 0x1102 && e.verNum == 0x0215);
            // Index 4 at [0,0] is expected to stay without data after this job.
            Assert.False(oData.stVerTable[4][0, 0].GetEffectiveFlag());
        }

        [Fact]
        public void GetFirmVersionStnbyRouterStoresTheUnitsVersions()
        {
            Assert.True(this.poFacade.GetFirmVersionStnbyRouter());
            // Standby data is read through GetFirmVersionData(1) and expected in cell [0,1] rather
            // than [0,0].
            Assert.True(FirmVersionTable.GetFirmVersionData(1).stVerTable[0][0, 1].GetEffectiveFlag());
        }

        [Fact]
        public void MeterDatagramsReachTheMeterView()
        {
            byte[] abyLast = null;
            // MeterViewNotifyAction is a static hook, so the finally block clears it and later
            // tests do not write into this local.
            AppStatus.MeterViewNotifyAction = delegate (byte[] aby) { abyLast = aby; };
            try
            {
                Assert.True(this.poFacade.CommunicateStart());
                Assert.True(SpinWait.SpinUntil(() => abyLast != null, 5000));
                Assert.Equal(436, abyLast.Length);

                // A datagram of that size with another command (at offset 20) is passed over, and
                // the meters that follow it still come in.
                byte[] abyOther = (byte[])abyLast.Clone();
                int iOffset = 20;
                // SetDataConv writes the ushort 0 into bytes 20 and 21 of the copy and advances
                // iOffset to 22.
                Utiles.SetDataConv(abyOther, (ushort)0, ref iOffset);
                using (UdpClient oUdp = new UdpClient())
                {
                    oUdp.Send(abyOther, abyOther.Length, new IPEndPoint(IPAddress.Loopback, Config.MY_PORT_FOR_UDP_PRIMARY));
                }
                // The pause lets the injected datagram be handled before abyLast is cleared, so
                // the last wait passes only on a meter datagram received afterwards.
                Thread.Sleep(300);
                abyLast = null;
                Assert.True(SpinWait.SpinUntil(() => abyLast != null, 5000));
            }
            finally
            {
                AppStatus.MeterViewNotifyAction = null;
            }
        }

        [Fact]
        public void SendCarriesAParameterChangeToTheConsole()
        {
            // The arguments are checked only against the line the process prints for them.
            CommCommonParam oParam = new CommCommonParam(0x0F030005u, 0, 0, 0, 0, 0, 0, enUpdateFormat.SIGNLE_DATA, 1, 3u);
            Assert.True(this.poFacade.Send(new CMD_ParamerUpdateCommon(enCommunicationCommandID.CMD_REQ_PARAMERUPDATE_COMMON, oParam)));
            Assert.True(this.poStandIn.WaitForOutput("parameter 0F030005 0=0 0=0 0=0 = 3"));
        }
    }

    /// <summary>
    /// A console that takes the link and speaks first, but never answers: the job fails after the
    /// receive timeout and its progress dialog reports it.
    /// </summary>
    public class ComFacadeNoAnswerTests : IDisposable
    {
        /// <summary>
        /// Listening on the primary router port makes the facade connect here instead of to a
        /// console.
        /// </summary>
        private readonly TcpListener poListener = new TcpListener(IPAddress.Loopback, Config.PRI_ROUTER_PORT);
        private readonly List<TcpClient> poClients = new List<TcpClient>();

        public ComFacadeNoAnswerTests()
        {
            ComFacade.GetInstance().StandAlone = false;
            // ReuseAddress lets the port be bound again while an earlier socket on it is still
            // closing.
            this.poListener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            // A stand-in of an earlier test may still be giving the port up.
            Assert.True(SpinWait.SpinUntil(delegate
            {
                try { this.poListener.Start(); return true; }
                catch (SocketException) { Thread.Sleep(100); return false; }
            }, 10000), "the primary router port is in use");
            // Only one accept is started, so at most one connection is taken.
            this.poListener.BeginAcceptTcpClient(this.Accepted, null);
        }

        /// <summary>
        /// Sends a frame with the PRV_ALIVE_RETURN command and then never answers anything after
        /// it.
        /// </summary>
        private void Accepted(IAsyncResult ar)
        {
            try
            {
                TcpClient oClient = this.poListener.EndAcceptTcpClient(ar);
                this.poClients.Add(oClient);
                NT110_Header oHeader = new NT110_Header((ushort)enCommonCommon.PRV_ALIVE_RETURN);
                oHeader.nt110_fromId = (NT110_FromToId)0x0101;
                // The header declares 28 data bytes, and exactly 28 zero bytes follow it, so the
                // frame is complete as declared.
                oHeader.nt110_dataSize = 28;
                byte[] abyHeader = oHeader.ToBytes();
                oClient.GetStream().Write(abyHeader, 0, abyHeader.Length);
                oClient.GetStream().Write(new byte[28], 0, 28);
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            ComFacade.GetInstance().CommunicateEnd();
            ComFacade.GetInstance().StandAlone = (Config.STAND_ALONE_MODE == Const.CONFIG_ON);
            this.poListener.Stop();
            foreach (TcpClient oClient in this.poClients)
            {
                oClient.Close();
            }
        }

        [Fact]
        public void StandAloneJobsSendNothingAndCountAsDone()
        {
            ComFacade oFacade = ComFacade.GetInstance();
            oFacade.StandAlone = true;
            // With StandAlone on, the jobs below report success without connecting, but Send
            // returns false and no firmware data is stored.
            Assert.True(oFacade.CheckMode());
            Assert.True(oFacade.SendSetupTables());
            Assert.True(oFacade.GetFirmVersionActiveRouter());
            Assert.False(FirmVersionTable.GetFirmVersionData(0).stVerTable[0][0, 0].GetEffectiveFlag());
            Assert.False(oFacade.Send(new CMD_Common(enCommunicationCommandID.MSG_UNYOU_STATUS_CHG_REQ, enModeCode.SETUP_START, 0, 0, 0)));
            // No connection reached the listener, which shows that no job opened a link.
            Assert.Equal(0, this.poClients.Count);
        }

        [Fact]
        public void AJobTheConsoleDoesNotAnswerReportsFailure()
        {
            Stopwatch oWatch = Stopwatch.StartNew();
            using (dlgProgress dlg = new dlgProgress())
            {
                // The dialog runs the job and turns its false result into Abort.
                dlg.SetThreadDelegate(ComFacade.GetInstance().GetAlarmLogPrimary);
                Assert.Equal(DialogResult.Abort, dlg.ShowDlg());
            }
            // The failure must not come before the receive timeout has passed.
            Assert.True(oWatch.ElapsedMilliseconds >= Config.TIMEOUT_RECIVE_WAIT, "failed after " + oWatch.ElapsedMilliseconds + " ms");
            // A failed job leaves the primary router active and still lets the host send.
            Assert.Equal(enRouter.Primary, ComStatusManager.GetInstance().ActiveRouter);
            Assert.True(ComStatusManager.CanSendHost());
        }
    }

    /// <summary>
    /// The stand-in console as a process: ConsoleStandIn.exe beside the tests, or the one built
    /// in stubs/ConsoleStandIn (built here when it is missing). Its output is kept for the tests.
    /// </summary>
    internal sealed class StandInProcess : IDisposable
    {
        private Process poProcess;
        private readonly List<string> poOutput = new List<string>();

        public void Start()
        {
            string sExe = FindExe();
            // Type.GetType("Mono.Runtime") returns non-null only under Mono, where the exe has to
            // be started through the mono command.
            ProcessStartInfo oInfo = Type.GetType("Mono.Runtime") != null
                ? new ProcessStartInfo("mono", "\"" + sExe + "\"")
                : new ProcessStartInfo(sExe);
            oInfo.UseShellExecute = false;
            // Standard output has to be redirected for OutputDataReceived and BeginOutputReadLine
            // to work.
            oInfo.RedirectStandardOutput = true;
            oInfo.RedirectStandardInput = true;
            // The exe's own folder becomes the working directory, so files it opens by relative
            // path resolve next to it.
            oInfo.WorkingDirectory = Path.GetDirectoryName(sExe);
            this.poProcess = new Process { StartInfo = oInfo };
            this.poProcess.OutputDataReceived += delegate (object sender, DataReceivedEventArgs e)
            {
                if (e.Data != null)
                {
                    // The event is raised on another thread, so each access to the list goes
                    // through a lock on it.
                    lock (this.poOutput) { this.poOutput.Add(e.Data); }
                }
            };
            this.poProcess.Start();
            this.poProcess.BeginOutputReadLine();
            // Startup waits up to 60 seconds for the ready line, or stops early if the process
            // exits; an exit counts as failure even when the line was seen.
            Assert.True(SpinWait.SpinUntil(() => this.poProcess.HasExited || this.WaitForOutput("ConsoleStandIn: primary router on", 100), 60000)
                && !this.poProcess.HasExited, "the stand-in console did not start (are its ports in use?)");
        }

        /// <summary>
        /// True when the stand-in wrote a line containing the text (within the time).
        /// </summary>
        public bool WaitForOutput(string asText, int aiTimeout = 5000)
        {
            // Earlier lines count too, so text printed before the call is found at once; otherwise
            // the check is repeated until aiTimeout milliseconds have passed.
            return SpinWait.SpinUntil(delegate
            {
                lock (this.poOutput) { return this.poOutput.Exists(s => s.Contains(asText)); }
            }, aiTimeout);
        }

        public void Dispose()
        {
            if (this.poProcess != null && !this.poProcess.HasExited)
            {
                this.poProcess.Kill();
                // Waiting up to 5 seconds for the exit gives the ports time to be freed before the
                // next test.
                this.poProcess.WaitForExit(5000);
            }
        }

        private static string FindExe()
        {
            string sHere = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConsoleStandIn.exe");
            if (File.Exists(sHere))
            {
                return sHere;
            }
            DirectoryInfo oDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Walks up from the test folder until a folder holding stubs/ConsoleStandIn is found;
            // at the drive root oDir becomes null and the assertion below fails.
            while (oDir != null && !Directory.Exists(Path.Combine(oDir.FullName, "stubs", "ConsoleStandIn")))
            {
                oDir = oDir.Parent;
            }
            Assert.NotNull(oDir);
            string sProject = Path.Combine(oDir.FullName, "stubs", "ConsoleStandIn");
            string sBuilt = Path.Combine(sProject, "bin", "Release", "net48", "ConsoleStandIn.exe");
            if (!File.Exists(sBuilt))
            {
                // A Release build is run only when the built exe is missing; its exit code is not
                // checked, and the file check below decides.
                using (Process oBuild = Process.Start(new ProcessStartInfo("dotnet", "build \"" + Path.Combine(sProject, "ConsoleStandIn.csproj") + "\" -c Release -nologo -v q") { UseShellExecute = false }))
                {
                    oBuild.WaitForExit();
                }
            }
            Assert.True(File.Exists(sBuilt), "ConsoleStandIn.exe not built");
            return sBuilt;
        }
    }
}
