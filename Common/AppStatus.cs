using System;

namespace MixingConsole.Common
{
    /// <summary>
    /// Run-time state of the application shared between screens and the console link.
    /// Partial: members that depend on the data layer are declared in another file.
    /// Simple values (bool, int, enum, references) are read and written atomically, so the
    /// link threads and the UI thread may use them without locking.
    /// </summary>
    public static partial class AppStatus
    {
        #region Delegates

        /// <summary>
        /// Receives the meter peak values of all channels decoded from a meter notification.
        /// </summary>
        /// <param name="meterPeak">Peak value per channel</param>
        public delegate void MeterViewNotifyDelegate(ushort[] meterPeak);

        #endregion

        #region Connection

        /// <summary>
        /// State of the link with the console.
        /// </summary>
        public static volatile enConnection Connection = enConnection.None;

        /// <summary>
        /// Section number (1-based) of the console section that belongs to this host PC.
        /// Only bays of this section may be edited here.
        /// </summary>
        public static volatile int HostSectionNo = 1;

        #endregion

        #region Active screens

        /// <summary>
        /// True while the main (fader table) screen is running.
        /// </summary>
        public static volatile bool ActiveMain = false;

        /// <summary>
        /// True while the layout screen is running.
        /// </summary>
        public static volatile bool ActiveLayout = false;

        /// <summary>
        /// True while a mix screen that shows meters is running; meter notifications from the
        /// console are passed on only then.
        /// </summary>
        public static volatile bool ActiveMix = false;

        #endregion

        #region Mixer state

        /// <summary>
        /// True when the console has gone into mixer independence mode (the console works on
        /// its own and edits from this PC are not applied).
        /// </summary>
        public static volatile bool bMixerIndependenceMode = false;

        /// <summary>
        /// True when edits made on this PC have to be cancelled because of a mixer mode change.
        /// </summary>
        public static volatile bool bMixerEditCancel = false;

        #endregion

        #region Meter notification

        /// <summary>
        /// Receiver of the meter peaks decoded from a TCP meter notification (null = none).
        /// </summary>
        public static volatile MeterViewNotifyDelegate meterViewNotifyOp = null;

        /// <summary>
        /// Receiver of each raw UDP meter datagram (null = none).
        /// </summary>
        public static volatile Action<byte[]> MeterViewNotifyAction = null;

        #endregion
    }
}
