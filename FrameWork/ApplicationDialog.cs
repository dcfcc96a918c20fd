using System.Drawing;
using System.Windows.Forms;
using MixingConsole.HostApp.Common;

namespace MixingConsole.FrameWork
{
    /// <summary>
    /// A sub-dialog of a host screen, placed over the upper or lower half of the host window
    /// for the layer it edits.
    /// </summary>
    public class ApplicationDialog : ApplicationForm
    {
        /// <summary>
        /// Sets the look shared by the host dialogs; called after InitializeComponent.
        /// </summary>
        protected void InitDialog()
        {
            this.StartPosition = FormStartPosition.Manual;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// Places the dialog over the host area: y is WindowLocation.Upper or Lower, x the offset
        /// from the left edge. The console runs a dialog as a window of its own over the main
        /// window; the host area is then the main window's MDI area on the screen.
        /// </summary>
        protected void GetHostDialogLocation(int x, int y)
        {
            Rectangle oArea = (this.MdiParent != null)
                ? new Rectangle(Point.Empty, this.MdiParent.ClientSize)
                : this.Console.GetHostArea();
            int iTop = (y == WindowLocation.Lower) ? oArea.Top + oArea.Height / 2 : oArea.Top;
            int iLeft = oArea.Left + x;
            iLeft = System.Math.Max(oArea.Left, System.Math.Min(iLeft, oArea.Right - this.Width));
            iTop = System.Math.Max(oArea.Top, System.Math.Min(iTop, oArea.Bottom - this.Height));
            this.Location = new Point(iLeft, iTop);
        }
    }
}
