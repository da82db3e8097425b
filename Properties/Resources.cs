// The art of these images is missing from the project: every image here is a blank placeholder
// bitmap of a plausible size, so the form runs and shows its controls without it.
using System;
using System.Drawing;

namespace SMARTONE.Properties
{
    /// <summary>
    /// The images of the form: the background of each mode and the normal and hover images of
    /// the form's buttons. Each access returns a new bitmap, as a resource lookup does.
    /// </summary>
    internal static class Resources
    {
        // Sizes: the form background, the program button and the small title bar buttons.
        private static readonly Size backgroundSize = new Size(800, 600);
        private static readonly Size programButtonSize = new Size(100, 28);
        private static readonly Size smallButtonSize = new Size(22, 22);

        // Form backgrounds
        internal static Bitmap quataZaG_AMWM
        {
            get { return new Bitmap(backgroundSize.Width, backgroundSize.Height); }
        }

        internal static Bitmap quataZaG_AMWOM
        {
            get { return new Bitmap(backgroundSize.Width, backgroundSize.Height); }
        }

        internal static Bitmap quataZaG_RM
        {
            get { return new Bitmap(backgroundSize.Width, backgroundSize.Height); }
        }

        internal static Bitmap quataZaG_TR
        {
            get { return new Bitmap(backgroundSize.Width, backgroundSize.Height); }
        }

        // Program button, normal and hover
        internal static Bitmap button_image_n_22
        {
            get { return new Bitmap(programButtonSize.Width, programButtonSize.Height); }
        }

        internal static Bitmap button_image_d_28
        {
            get { return new Bitmap(programButtonSize.Width, programButtonSize.Height); }
        }

        // Minimize, question mark and close buttons, normal and hover
        internal static Bitmap minimize
        {
            get { return new Bitmap(smallButtonSize.Width, smallButtonSize.Height); }
        }

        internal static Bitmap minimizeRev
        {
            get { return new Bitmap(smallButtonSize.Width, smallButtonSize.Height); }
        }

        internal static Bitmap question
        {
            get { return new Bitmap(smallButtonSize.Width, smallButtonSize.Height); }
        }

        internal static Bitmap questionRev
        {
            get { return new Bitmap(smallButtonSize.Width, smallButtonSize.Height); }
        }

        internal static Bitmap RedX
        {
            get { return new Bitmap(smallButtonSize.Width, smallButtonSize.Height); }
        }

        internal static Bitmap RedXRev
        {
            get { return new Bitmap(smallButtonSize.Width, smallButtonSize.Height); }
        }
    }
}
