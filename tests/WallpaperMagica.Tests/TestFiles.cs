using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace WallpaperMagica.Tests
{
    /// <summary>
    /// Makes a folder of its own for a test, and solid pictures in it.
    /// </summary>
    internal static class TestFiles
    {
        /// <summary>
        /// Creates an empty folder under the system's temporary folder.
        /// </summary>
        public static string NewFolder()
        {
            var path = Path.Combine(Path.GetTempPath(), "wm-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Writes a PNG of one colour, optionally with a band of another colour on its left.
        /// </summary>
        public static string Picture(string folder, string name, int width, int height, Color color, Color? leftBand = null, int bandWidth = 0)
        {
            var path = Path.Combine(folder, name);
            using (var bmp = new Bitmap(width, height))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
                if (leftBand != null)
                {
                    using (var brush = new SolidBrush(leftBand.Value))
                    {
                        g.FillRectangle(brush, 0, 0, bandWidth, height);
                    }
                }
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }
    }
}
