// ----------------------------------------------------------------------------
// BLANK PLACEHOLDER IMAGES.
// The original image files for these resources are not in the source tree, so
// every property below returns a new, fully transparent System.Drawing.Bitmap
// that only stands in for the original picture. Each size is chosen to fit the
// control that shows it. Replace these with the real images (for example via a
// Resources.resx) when they become available.
// ----------------------------------------------------------------------------

namespace MixingConsole.HostApp.Properties
{
    /// <summary>
    /// Image resources of the host application (blank placeholders for now).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        internal Resources()
        {
        }

        /// <summary>
        /// Arrow image for btnRight in frmSetPath (the button is 32 x 24).
        /// Blank 16 x 16 placeholder.
        /// </summary>
        public static global::System.Drawing.Bitmap RightArrow
        {
            get
            {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }

        /// <summary>
        /// Arrow image for btnLeft in frmSetPath (the button is 32 x 24).
        /// Blank 16 x 16 placeholder.
        /// </summary>
        public static global::System.Drawing.Bitmap LeftArrow
        {
            get
            {
                return new global::System.Drawing.Bitmap(16, 16);
            }
        }

        /// <summary>
        /// Background of comp2PictureBox in the library form (177 x 22).
        /// Blank placeholder of the same size.
        /// </summary>
        public static global::System.Drawing.Bitmap Materials_ForParmLib_130130_Comp2
        {
            get
            {
                return new global::System.Drawing.Bitmap(177, 22);
            }
        }

        /// <summary>
        /// Background of dynamicsPictureBox in the library form (211 x 34).
        /// Blank placeholder of the same size.
        /// </summary>
        public static global::System.Drawing.Bitmap Materials_ForParmLib_130130_Dyn
        {
            get
            {
                return new global::System.Drawing.Bitmap(211, 34);
            }
        }

        /// <summary>
        /// Background of eqFilterPictureBox in the library form (290 x 47).
        /// Blank placeholder of the same size.
        /// </summary>
        public static global::System.Drawing.Bitmap Materials_ForParmLib_130130_EQ
        {
            get
            {
                return new global::System.Drawing.Bitmap(290, 47);
            }
        }
    }
}
