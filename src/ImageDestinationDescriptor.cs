/*
 * Pairs a target rectangle and clipping bounds with the screen they belong to.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WallpaperMagica
{
    class ImageDestinationDescriptor
    {
        public Rectangle Position { get; set; }
        public Rectangle ClippingBounds { get; set; }
        public ScreenDescriptor Screen { get; set; }
    }
}
