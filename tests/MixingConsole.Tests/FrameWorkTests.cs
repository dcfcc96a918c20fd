/*
 * Drives the ApplicationConsole singleton through the life of registered screens. Register binds
 * an enInvokeId to a factory, SendApplicationStartup creates and shows the form,
 * SendApplicationCommand routes arguments to it, and SendApplicationPreShutdown and
 * SendApplicationShutdown ask it to close and close it. Because the console is one shared
 * instance, each test starts from NewConsole, which shuts every id down. A probe form records the
 * command it receives and returns the results the test set for its startup and pre-shutdown hooks.
 */
using System.Linq;
using System.Windows.Forms;
using MixingConsole.FrameWork;
using MixingConsole.HostApp.Common;
using MixingConsole.HostApp.Menu;
using Xunit;

namespace MixingConsole.Tests
{
    /// <summary>
    /// The console that starts, commands and closes the screens by id, and the host menu that
    /// starts them.
    /// </summary>
    public class FrameWorkTests
    {
        /// <summary>
        /// The results the console gets back are public fields, so a test sets them before startup.
        /// </summary>
        private class ProbeForm : ApplicationForm
        {
            public ApplicationResult StartupResult = ApplicationResult.Succeeded;
            public ApplicationResult PreShutdownResult = ApplicationResult.Succeeded;
            public SendCommandArgs Received;
            /// <summary>
            /// Calls the base hook first, then returns the result the test set, whatever the base
            /// returned.
            /// </summary>
            protected override ApplicationResult OnStartup() { base.OnStartup(); return StartupResult; }
            protected override ApplicationResult OnPreShutdown() { return PreShutdownResult; }
            protected override ApplicationResult OnProcessCommand(SendCommandArgs args) { Received = args; return ApplicationResult.SUCCESS; }
            public void CloseSelf() { Close(); }
        }

        /// <summary>
        /// Shuts down every enInvokeId on the shared instance and ignores the results, so screens
        /// an earlier test left open are closed; an id with nothing running just reports NotFound.
        /// </summary>
        private static ApplicationConsole NewConsole()
        {
            ApplicationConsole oConsole = ApplicationConsole.GetInstance();
            foreach (enInvokeId id in System.Enum.GetValues(typeof(enInvokeId)))
            {
                oConsole.SendApplicationShutdown(id);
            }
            return oConsole;
        }

        [Fact]
        public void StartupShowsTheFormCommandReachesItAndShutdownClosesIt()
        {
            ApplicationConsole oConsole = NewConsole();
            ProbeForm oForm = new ProbeForm();
            // The factory returns the form prepared here, so the test can inspect the very
            // instance the console shows.
            oConsole.Register(enInvokeId.HostApp_OutPort, () => oForm);

            Assert.Equal(ApplicationResult.Succeeded, oConsole.SendApplicationStartup(enInvokeId.HostApp_OutPort));
            Assert.True(oConsole.Exist(enInvokeId.HostApp_OutPort));
            Assert.True(oForm.Visible);
            // Startup hands the form its console.
            Assert.Same(oConsole, oForm.Console);

            SendSettingsArgs oArgs = new SendSettingsArgs();
            Assert.Equal(ApplicationResult.Succeeded, oConsole.SendApplicationCommand(enInvokeId.HostApp_OutPort, oArgs));
            Assert.Same(oArgs, oForm.Received);

            // After shutdown the form is disposed and the id is gone, so a second shutdown or a
            // command reports NotFound rather than reaching the disposed form.
            Assert.Equal(ApplicationResult.Succeeded, oConsole.SendApplicationShutdown(enInvokeId.HostApp_OutPort));
            Assert.False(oConsole.Exist(enInvokeId.HostApp_OutPort));
            Assert.True(oForm.IsDisposed);
            Assert.Equal(ApplicationResult.NotFound, oConsole.SendApplicationShutdown(enInvokeId.HostApp_OutPort));
            Assert.Equal(ApplicationResult.NotFound, oConsole.SendApplicationCommand(enInvokeId.HostApp_OutPort, oArgs));
        }

        [Fact]
        public void FailedStartupIsNotShownAndUnregisteredIdIsNotFound()
        {
            ApplicationConsole oConsole = NewConsole();
            ProbeForm oForm = new ProbeForm { StartupResult = ApplicationResult.Failed };
            oConsole.Register(enInvokeId.StartNavigation, () => oForm);

            // A Failed startup is passed back, the id is not counted as running, and the form
            // stays hidden.
            Assert.Equal(ApplicationResult.Failed, oConsole.SendApplicationStartup(enInvokeId.StartNavigation));
            Assert.False(oConsole.Exist(enInvokeId.StartNavigation));
            Assert.False(oForm.Visible);
            // No factory is registered for ShowBusyDialog in this test, so startup finds nothing
            // to create.
            Assert.Equal(ApplicationResult.NotFound, oConsole.SendApplicationStartup(enInvokeId.ShowBusyDialog));
        }

        [Fact]
        public void FormThatClosesItselfLeavesAndPreShutdownCanRefuse()
        {
            ApplicationConsole oConsole = NewConsole();
            ProbeForm oForm = null;
            // The factory assigns oForm on each call, so oForm names the latest form made.
            oConsole.Register(enInvokeId.LINK, () => oForm = new ProbeForm { PreShutdownResult = ApplicationResult.CancelledError });

            oConsole.SendApplicationStartup(enInvokeId.LINK);
            // CancelledError from OnPreShutdown is passed back, and the form keeps running.
            Assert.Equal(ApplicationResult.CancelledError, oConsole.SendApplicationPreShutdown(enInvokeId.LINK));
            Assert.True(oConsole.Exist(enInvokeId.LINK));

            // A form that closes itself drops out of the console without any shutdown call.
            oForm.CloseSelf();
            Assert.False(oConsole.Exist(enInvokeId.LINK));
            Assert.Equal(ApplicationResult.NotFound, oConsole.SendApplicationPreShutdown(enInvokeId.LINK));

            // Started again, it is a new form.
            ProbeForm oFirst = oForm;
            oConsole.SendApplicationStartup(enInvokeId.LINK);
            Assert.NotSame(oFirst, oForm);
            oConsole.SendApplicationShutdown(enInvokeId.LINK);
        }

        [Fact]
        public void SetupChildrenLieInTheRangeSetupMenuClosesAndTheHostOutsideIt()
        {
            int[] aoChildren = { (int)enInvokeId.Setup_System, (int)enInvokeId.Setup_Insertion, (int)enInvokeId.Setup_DspSetUp, (int)enInvokeId.SetUpFileVer };
            // Setup child ids must fall within 2..90, and System and HostApp_SetupMenu outside it;
            // the last line checks that two names share one value.
            Assert.All(aoChildren, i => Assert.InRange(i, 2, 90));
            Assert.NotInRange((int)enInvokeId.System, 2, 90);
            Assert.NotInRange((int)enInvokeId.HostApp_SetupMenu, 2, 90);
            Assert.Equal(enInvokeId.PROMPT_OSC_INHIBIT, enInvokeId.SETUP_UTIL_OSC_INHIBIT);
        }

        [Fact]
        public void HostMenuStartsTheRegisteredScreen()
        {
            ApplicationConsole oConsole = NewConsole();
            // Registers the program's real forms, then replaces HostApp_Main with a probe so that
            // clicking the button does not open the real screen.
            Program.RegisterForms(oConsole);
            oConsole.Register(enInvokeId.HostApp_Main, () => new ProbeForm());

            // Starting System opens the host menu, found next among the open forms.
            Assert.Equal(ApplicationResult.Succeeded, oConsole.SendApplicationStartup(enInvokeId.System));
            frmHostMenu oMenu = Application.OpenForms.OfType<frmHostMenu>().Single();
            // Menu buttons carry the id they start in their Tag; Descendants searches nested
            // containers too.
            Button[] aoButtons = Descendants(oMenu).OfType<Button>().Where(b => b.Tag is enInvokeId).ToArray();
            Button btnFader = aoButtons.Single(b => (enInvokeId)b.Tag == enInvokeId.HostApp_Main);
            Assert.True(btnFader.Enabled);

            btnFader.PerformClick();
            Assert.True(oConsole.Exist(enInvokeId.HostApp_Main));
            // Closes everything again, the menu and the probe included, for the next test.
            NewConsole();
        }

        /// <summary>
        /// Depth-first: each control is yielded before its own children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> Descendants(Control oParent)
        {
            foreach (Control oChild in oParent.Controls)
            {
                yield return oChild;
                foreach (Control oGrand in Descendants(oChild)) yield return oGrand;
            }
        }
    }
}
