using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace WallpaperMagica.Tests
{
    /// <summary>
    /// Makes a folder of its own for a test, and pictures in it.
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
        /// Writes a PNG of one colour.
        /// </summary>
        public static string Picture(string folder, string name, int width, int height, Color color)
        {
            return Picture(folder, name, width, height, (x, y) => color);
        }

        /// <summary>
        /// Writes a PNG whose pixels the function gives.
        /// </summary>
        public static string Picture(string folder, string name, int width, int height, Func<int, int, Color> pixel)
        {
            var path = Path.Combine(folder, name);
            using (var bmp = new Bitmap(width, height))
            {
                for (var x = 0; x < width; x++)
                {
                    for (var y = 0; y < height; y++)
                    {
                        bmp.SetPixel(x, y, pixel(x, y));
                    }
                }
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// A colour that differs strongly from its neighbours along x and y, so that no edge made
        /// of it is solid; its red stays 0.
        /// </summary>
        public static Color Noise(int x, int y)
        {
            return Color.FromArgb(0, (x * 97 + y * 61) % 256, (x * 53 + y * 149) % 256);
        }
    }
}
