// ConsoleStandIn: a stand-in for the mixing console's routers, for trying and testing the
// program on one machine without a console.
//
// It listens on 127.0.0.1 at the router ports of the program's settings (MixingConsole.ini:
// PRI_ROUTER_PORT, SEC_ROUTER_PORT), speaks the NT110 framing (32-byte header + body) and acts as
// the primary and the secondary router of one console:
//   - it speaks first on the primary link (a keep-alive), so that the primary becomes active;
//   - it keeps the console's setup and program tables in memory (the program's own table classes)
//     and answers the table version and table requests from them;
//   - it takes the tables the program offers (SETUP_START: MSG_MODE_COMMAND_NOTIFY, the
//     program's SETUP_DATA_CONFIRM naming the tables, table requests, MSG_MODE_END): the setup
//     tables, and the program tables whose versions differ from its own when a layout is sent;
//     it applies the layout diffs;
//   - it keeps an alarm log of its own per router and answers log get and clear, sets its clock,
//     answers firmware version requests with the versions of its own units, answers keep-alives,
//     and records the parameter changes it is sent and reports each to the programs on the
//     primary router (COMMON_PARAMETER_UPDATE);
//   - while the primary link is up it sends 436-byte meter datagrams to MY_PORT_FOR_UDP_PRIMARY
//     and meter notices (METER_DATA_NOTIFY, the channel meters of its DSP modules) on the link.
// Every answer follows from what it holds and what it was sent.
//
// Run: stubs/run-console.sh (builds and starts it); stop it with Ctrl+C.
using System;
using System.Threading;
using MixingConsole.Common;

namespace MixingConsole.Stubs
{
    /// <summary>
    /// Entry point of the stand-in.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            StandInConsole oConsole = new StandInConsole();
            if (!oConsole.Start())
            {
                Console.Error.WriteLine("ConsoleStandIn: the router ports could not be opened.");
                return 1;
            }
            Console.WriteLine("ConsoleStandIn: primary router on 127.0.0.1:{0}, secondary on 127.0.0.1:{1}, meters to {2}. Ctrl+C ends it.",
                Config.PRI_ROUTER_PORT, Config.SEC_ROUTER_PORT, Config.MY_PORT_FOR_UDP_PRIMARY);

            ManualResetEvent oEnd = new ManualResetEvent(false);
            Console.CancelKeyPress += delegate (object sender, ConsoleCancelEventArgs e)
            {
                e.Cancel = true;
                oEnd.Set();
            };
            oEnd.WaitOne();
            oConsole.Stop();
            return 0;
        }
    }
}
