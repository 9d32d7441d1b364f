/*
 * Lists the screen rectangles of the desktop, with the primary screen first. For each screen it
 * replaces the Windows Forms bounds with the position and pixel size of the current display mode,
 * which it reads through EnumDisplaySettings. If Win10DesktopOffset is set and any screen lies
 * left of or above the origin, it shifts every rectangle so that the desktop's top-left corner
 * becomes (0,0).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace WallpaperMagica
{
    internal class ScreenGetter
    {
        private Logger _logger;

        /// <summary>
        /// This mirrors the display-related layout of the Win32 DEVMODE structure field by field.
        /// EnumDisplaySettings writes into it, so the order and sizes of the fields must not
        /// change.
        /// </summary>
        public struct DEVMODE
        {
            private const int CCHDEVICENAME = 32;
            private const int CCHFORMNAME = 32;

            /// <summary>
            /// ByValTStr with SizeConst marshals these names as fixed-length inline character
            /// arrays, matching the native structure.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHDEVICENAME)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            public int dmPositionX;
            public int dmPositionY;
            public ScreenOrientation dmDisplayOrientation;
            public int dmDisplayFixedOutput;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CCHFORMNAME)]
            public string dmFormName;
            public short dmLogPixels;
            public int dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;
        }

        /// <summary>
        /// With CharSet.Ansi, the ByValTStr fields are marshalled as single-byte characters, which
        /// keeps the structure size in line with the ANSI layout.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        static extern bool EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE devMode);

        internal ScreenGetter(Logger logger)
        {
            this._logger = logger;
        }

        /// <summary>
        /// When set, GetScreens moves every rectangle into positive coordinates, as long as the
        /// desktop extends into negative X or Y.
        /// </summary>
        internal bool Win10DesktopOffset { get; set; }

        internal Rectangle[] GetScreens()
        {
            List<ScreenDescriptor> screens = new List<ScreenDescriptor>();

            // OrderByDescending on a bool puts true first, so key 0 is always the primary screen
            // and the rest keep their enumeration order.
            var orderedScreenList =  Screen.AllScreens.OrderByDescending(x => x.Primary);

            int keyIndex = 0;
            foreach (var screen in orderedScreenList)
            {
                ScreenDescriptor screenDescriptor = new ScreenDescriptor();
                screenDescriptor.ScreenKey = keyIndex.ToString();
                screenDescriptor.DeviceName = screen.DeviceName;
                screenDescriptor.Bounds = screen.Bounds;
                screenDescriptor.ScaledBounds = screen.Bounds;
                try
                {
                    DEVMODE dm = new DEVMODE();
                    // A mode number of -1 asks for the current settings, not a listed mode. If the
                    // call returns false, Bounds stays equal to Screen.Bounds.
                    if (EnumDisplaySettings(screen.DeviceName, -1, ref dm))
                    {
                        screenDescriptor.Bounds = new Rectangle()
                        {
                            X = dm.dmPositionX,
                            Y = dm.dmPositionY,
                            Width = dm.dmPelsWidth,
                            Height = dm.dmPelsHeight
                        };
                    }
                }
                catch (Exception ex)
                {
                    // A failed lookup is logged and the screen is still added with its Windows
                    // Forms bounds, so one bad screen does not drop the others.
                    _logger.Log($"Error retriving physical resolution of screen {keyIndex} '{screen.DeviceName}': {ex}");
                }

                screens.Add(screenDescriptor);
                keyIndex++;
            }

            // Only Bounds is returned. The descriptors, with their keys and ScaledBounds, are
            // discarded here.
            var rects =  screens.Select(x => x.Bounds).ToArray();

            this._logger.Log("Screens: " + string.Join("; ", rects.Select(x=>x)));

            if (this.Win10DesktopOffset)
            {
                var desktopRect = GetDesktopSize(rects);

                // Example: screens (0,0,1920,1080) and (-1280,0,1280,1024) give a desktop of
                // (-1280,0,3200,1080). X is negative, so both screens shift right by 1280, to
                // (1280,0) and (0,0).
                if (desktopRect.X < 0 || desktopRect.Y < 0)
                {
                    List<Rectangle> adjustedRects = new List<Rectangle>();
                    foreach (var r in rects)
                    {
                        adjustedRects.Add(GetOffsetRectangle(r, desktopRect));
                    }

                    rects = adjustedRects.ToArray();
                    this._logger.Log("Offset: " + string.Join("; ", rects.Select(x => x)));
                }
            }

            return rects;
        }

        /// <summary>
        /// Subtracts the desktop's top-left from the rectangle's position and keeps its size.
        /// </summary>
        private Rectangle GetOffsetRectangle(Rectangle r, Rectangle desktopRect)
        {
            return new Rectangle()
            {
                X = r.X + (desktopRect.X * -1),
                Y = r.Y + (desktopRect.Y * -1),
                Width = r.Width,
                Height = r.Height
            };
        }

        /// <summary>
        /// Returns the union of all rectangles. The min and max start at 0, so the origin is always
        /// inside the result, and an empty array gives (0,0,0,0).
        /// </summary>
        internal static Rectangle GetDesktopSize(Rectangle[] screenRects)
        {
            int maxRight = 0;
            int minLeft = 0;
            int maxBottom = 0;
            int minTop = 0;

            foreach (var r in screenRects)
            {
                maxRight = Math.Max(maxRight, r.X + r.Width);
                minLeft = Math.Min(minLeft, r.X);

                maxBottom = Math.Max(maxBottom, r.Y + r.Height);
                minTop = Math.Min(minTop, r.Y);
            }

            var width = maxRight - minLeft;
            var height = maxBottom - minTop;

            return new Rectangle(minLeft, minTop, width, height);
        }
    }
}
