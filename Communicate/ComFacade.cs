/*
 * Declares fields for one part of a partial class implementing IComStsAccessor: constant limits, a
 * data manager, send and receive thread objects, and paired primary and secondary TCP and meter
 * UDP control objects.
 */
namespace MixingConsole.Communicate
{
    public partial class ComFacade : IComStsAccessor
    {
        private const int WAIT_FIRST_INTERVAL = 0;
        private const int WAIT_RETRY_INTERVAL = 0;
        private const int ACCEPT_TABLE_MAX = 8;
        private const int ACCEPT_TABLE_SUB_MAX = 32;
        private const int HA_LOCK_REQ_MAX = 64;
        private ComDataManager poComDataManager;
        private ComSendThread poComSendThread;
        private ComRecvThread poComRecvThread;

        private NT110TcpControl poTcpControlPri;
        private NT110TcpControl poTcpControlSec;
        private UdpControl poUdpControlMeterPri;
        private UdpControl poUdpControlMeterSec;

        /// <summary>
        /// These flag and counter fields are only declared here; nothing in this part sets or reads
        /// them.
        /// </summary>
        private bool pbRequireStopInit;
        private bool pbSwitchConsMode;
        private int piTargetSceneNo;
        private int piFirmVerWaitTimer;          
    }
}
