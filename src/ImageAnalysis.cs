/*
 * Holds the result of an edge-color analysis: the working bitmap, a dominant background color, and
 * whether each edge is solid along with its representative color.
 */
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace WallpaperMagica
{
    class ImageAnalysis
    {
        public string ImagePath { get; set; }
        public Bitmap Image { get; set; }
        public Color BackgroundColor { get; set; }

        public bool LeftEdgeIsSolid { get; set; }
        public Color LeftEdgeColor { get; set; }

        public bool TopEdgeIsSolid { get; set; }
        public Color TopEdgeColor { get; set; }

        public bool RightEdgeIsSolid { get; set; }
        public Color RightEdgeColor { get; set; }

        public bool BottomEdgeIsSolid { get; set; }
        public Color BottomEdgeColor { get; set; }

        /// <summary>
        /// The most frequent colors across the left and right edges combined, and across the top
        /// and bottom edges combined.
        /// </summary>
        public Color LeftRightColor { get; set; }
        public Color TopBottomColor { get; set; }
    }
}
