using MixingConsole.FrameWork;

namespace MixingConsole.HostApp.Common
{
    /// <summary>
    /// Tells a host dialog where to stand: LocationY is WindowLocation.Upper or Lower, LocationX the
    /// offset from the left of the host.
    /// </summary>
    public class LocationArgs : SendCommandArgs
    {
        public int LocationX { get; set; }
        public int LocationY { get; set; }
    }

    /// <summary>
    /// The half of the host window a dialog is placed over: the upper for layer A, the lower for B.
    /// </summary>
    public static class WindowLocation
    {
        public const int Upper = 0;
        public const int Lower = 1;
    }
}
