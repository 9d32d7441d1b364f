/*
 * Holds what the app knows about one screen: a numeric key, its device name, its rectangles, and
 * the pieces of it to draw into.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace WallpaperMagica
{
    public class ScreenDescriptor
    {
        internal string ScreenKey { get; set; }
        internal string DeviceName { get; set; }
        /// <summary>
        /// ScreenGetter fills this with the physical mode position and size when it can read them.
        /// ScaledBounds keeps the Screen.Bounds value.
        /// </summary>
        internal Rectangle Bounds { get; set; }
        internal Rectangle ScaledBounds { get; set; }
        /// <summary>
        /// ScreenOverrideCalculator fills this. It holds one rectangle, or two when the bounds
        /// cross the X or Y origin.
        /// </summary>
        internal List<Rectangle> Destinations { get; set; }
    }
}
