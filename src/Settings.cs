/*
 * Works out which groups of monitors a wallpaper can span, applies a wallpaper image, and holds
 * the application's settings model. SpanningCalculator reads its AllScreens list and builds span
 * groups, either from an override string or by walking monitor adjacency, then returns them with
 * the longest span first. WallpaperChanger applies a finished image through one of three routes: a
 * user command, the shell's IActiveDesktop COM object, or the registry plus SystemParametersInfo.
 * It keeps the COM object between calls until ReInitTransition drops it. WallpaperMagicaSettings
 * and LoadedImage only hold values, and the settings constructor fills in defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace WallpaperMagica
{
    /// <summary>
    /// AllScreens must be filled before GetSpanningScreens is called. With a null list, the
    /// calculated path throws, and in the override path every set fails and is logged.
    /// </summary>
    public class SpanningCalculator
    {
        private Logger _logger;

        public SpanningCalculator(Logger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Screen order matters: override indices are zero-based positions in this list, and
        /// calculation starts a run from each screen in this order.
        /// </summary>
        public List<ScreenDescriptor> AllScreens { get; set; }

        /// <summary>
        /// A non-blank override string replaces the automatic calculation completely, even when it
        /// yields no valid spans.
        /// </summary>
        public List<SpanningScreen> GetSpanningScreens(string overrideString)
        {
            List<SpanningScreen> spanningScreens;

            if (!string.IsNullOrWhiteSpace(overrideString))
                spanningScreens = GetSpanningOverrides(overrideString);
            else
                spanningScreens = CalculateSpanningScreens();

            // Sorts by span length, using width for horizontal spans and height for vertical ones.
            // For example, a horizontal span 3840 wide comes before a vertical span 2160 tall.
            // Ties keep their earlier order because OrderByDescending is stable.
            spanningScreens = spanningScreens.OrderByDescending(a => !a.Vertical ? a.Dimensions.Width : a.Dimensions.Height).ToList();

            return spanningScreens;
        }

        /// <summary>
        /// Every screen starts one rightward run and one downward run. Each time a run grows, a
        /// snapshot of it is added, so a row A, B, C gives A+B, A+B+C and B+C. A lone screen never
        /// becomes a span.
        /// </summary>
        private List<SpanningScreen> CalculateSpanningScreens()
        {
            List<SpanningScreen> screens = new List<SpanningScreen>();

            foreach (ScreenDescriptor referenceScreen in AllScreens)
            {
                // The next candidate must touch this screen, the current end of the run, not just
                // any screen already in the run.
                ScreenDescriptor lastScreenInRun = referenceScreen;
                List<ScreenDescriptor> rightSpanScreens = new List<ScreenDescriptor>();
                rightSpanScreens.Add(referenceScreen);

                var addtlScreens = AllScreens.Where(x => !rightSpanScreens.Contains(x)).ToList();

                for (int i = 0; i < addtlScreens.Count; i++)
                {
                    ScreenDescriptor addtlScreen = addtlScreens.ElementAt(i);
                    ScreenAdjacencyChecker adjacencyChecker = new ScreenAdjacencyChecker(lastScreenInRun.Bounds, addtlScreen.Bounds);
                    // Adjacency is decided by ScreenAdjacencyChecker from the bounds of the run's
                    // last screen and the candidate.
                    if (adjacencyChecker.IsRightAdjacent)
                    {
                        rightSpanScreens.Add(addtlScreen);

                        // Dimensions is the horizontal band that every screen in the run covers.
                        // For A at (0,0,1920,1080) and B at (1920,100,1920,1080): y = 100 and
                        // height = min(1080,1180) - 100 = 980.
                        int x1 = rightSpanScreens.Min(a => a.Bounds.X);
                        int y1 = rightSpanScreens.Max(a => a.Bounds.Y);

                        // The width sums the screens' widths, so the run is treated as having no
                        // gaps; in the example it is 3840.
                        int width1 = rightSpanScreens.Sum(a => a.Bounds.Width);
                        int height1 = rightSpanScreens.Min(a => a.Bounds.Y + a.Bounds.Height) - y1;

                        SpanningScreen spanScreen = new SpanningScreen();
                        spanScreen.IncludedScreens = new HashSet<string>(rightSpanScreens.Select(a => a.ScreenKey));
                        spanScreen.Vertical = false;
                        spanScreen.Dimensions = new Rectangle(x1, y1, width1, height1);

                        // OuterDimensions is the bounding box instead. In the same example it is
                        // (0,0,3840,1180), with the height taken from the lowest bottom edge,
                        // 1180.
                        int x2 = rightSpanScreens.Min(a => a.Bounds.X);
                        int y2 = rightSpanScreens.Min(a => a.Bounds.Y);

                        int width2 = rightSpanScreens.Sum(a => a.Bounds.Width);
                        int height2 = rightSpanScreens.Max(a => a.Bounds.Y + a.Bounds.Height) - y2;

                        spanScreen.OuterDimensions = new Rectangle(x2, y2, width2, height2);

                        screens.Add(spanScreen);

                        // The candidate list is rebuilt without the screens already in the run.
                        // Setting i to -1 makes the loop increment restart the scan at 0, so a
                        // screen earlier in AllScreens can still extend the run. Each restart
                        // removes one candidate, and the loop ends after a full pass with no
                        // match.
                        addtlScreens = AllScreens.Where(a => !rightSpanScreens.Contains(a)).ToList();
                        i = -1;

                        lastScreenInRun = addtlScreen;
                    }
                }

                // The downward run mirrors the rightward one, with the axes swapped and Vertical
                // set to true.
                lastScreenInRun = referenceScreen;
                List<ScreenDescriptor> downSpanScreens = new List<ScreenDescriptor>();
                downSpanScreens.Add(referenceScreen);
                addtlScreens = AllScreens.Where(x => !downSpanScreens.Contains(x)).ToList();

                for (int i = 0; i < addtlScreens.Count; i++)
                {
                    ScreenDescriptor addtlScreen = addtlScreens.ElementAt(i);
                    ScreenAdjacencyChecker adjacencyChecker = new ScreenAdjacencyChecker(lastScreenInRun.Bounds, addtlScreen.Bounds);
                    if (adjacencyChecker.IsBottomAdjacent)
                    {
                        downSpanScreens.Add(addtlScreen);

                        // For a vertical run, Dimensions is the column every screen covers. Left
                        // is the rightmost left edge, width runs to the leftmost right edge, and
                        // height is the sum of the heights.
                        int x1 = downSpanScreens.Max(a => a.Bounds.X);
                        int y1 = downSpanScreens.Min(a => a.Bounds.Y);

                        int width1 = downSpanScreens.Min(a => a.Bounds.X + a.Bounds.Width) - x1;
                        int height1 = downSpanScreens.Sum(a => a.Bounds.Height);

                        SpanningScreen spanScreen = new SpanningScreen();
                        spanScreen.IncludedScreens = new HashSet<string>(downSpanScreens.Select(a => a.ScreenKey));
                        spanScreen.Vertical = true;
                        spanScreen.Dimensions = new Rectangle(x1, y1, width1, height1);

                        int x2 = downSpanScreens.Min(a => a.Bounds.X);
                        int y2 = downSpanScreens.Min(a => a.Bounds.Y);

                        int width2 = downSpanScreens.Max(a => a.Bounds.X + a.Bounds.Width) - x2;
                        int height2 = downSpanScreens.Sum(a => a.Bounds.Height);

                        spanScreen.OuterDimensions = new Rectangle(x2, y2, width2, height2);

                        screens.Add(spanScreen);

                        addtlScreens = AllScreens.Where(a => !downSpanScreens.Contains(a)).ToList();
                        i = -1;
                        lastScreenInRun = addtlScreen;
                    }
                }
            }

            return screens;
        }

        /// <summary>
        /// The format is sets separated by '|'. In each set, the first character gives the
        /// orientation: lowercase 'v' means vertical and any other character means horizontal. The
        /// rest is comma-separated screen indices, e.g. "h0,1|v1,2". A set that fails is logged and
        /// skipped, and the other sets are still kept.
        /// </summary>
        private List<SpanningScreen> GetSpanningOverrides(string overrideString)
        {
            List<SpanningScreen> screens = new List<SpanningScreen>();

            string[] spanSets = overrideString.Split('|');

            foreach (string spanSet in spanSets)
            {
                try
                {
                    SpanningScreen span = new SpanningScreen();
                    // Substring(1) drops the orientation character. An empty set throws here, "h"
                    // alone leaves "" for int.Parse, and an index out of range throws from
                    // ElementAt. A repeated index collapses in the HashSet.
                    span.IncludedScreens = new HashSet<string>(spanSet.Substring(1).Split(',').Select(a => AllScreens.ElementAt(int.Parse(a)).ScreenKey));
                    span.Vertical = spanSet.StartsWith("v");

                    // Uses the same shared-band rule as the calculated spans, but a horizontal
                    // width here is the rightmost right edge minus the leftmost left edge, not a
                    // sum of widths. Single throws when two screens share a key.
                    int x = span.Vertical ? span.IncludedScreens.Max(a => AllScreens.Single(b => b.ScreenKey == a).Bounds.X) : span.IncludedScreens.Min(a => AllScreens.Single(b => b.ScreenKey == a).Bounds.X);
                    int y = span.Vertical ? span.IncludedScreens.Min(a => AllScreens.Single(b => b.ScreenKey == a).Bounds.Y) : span.IncludedScreens.Max(a => AllScreens.Single(b => b.ScreenKey == a).Bounds.Y);
                    int width = span.Vertical ? span.IncludedScreens.Min(a => AllScreens.Single(b => b.ScreenKey == a).Bounds.X + AllScreens.Single(b => b.ScreenKey == a).Bounds.Width) - x : span.IncludedScreens.Max(a => AllScreens.Single(b => b.ScreenKey == a).Bounds.X + AllScreens.Single(b => b.ScreenKey == a).Bounds.Width) - x;
                    int height = span.Vertical ? span.IncludedScreens.Max(a => AllScreens.Single(b => b.ScreenKey == a).Bounds.Y + AllScreens.Single(b => b.ScreenKey == a).Bounds.Height) - y : span.IncludedScreens.Min(a => AllScreens.Single(b => b.ScreenKey == a).Bounds.Y + AllScreens.Single(b => b.ScreenKey == a).Bounds.Height) - y;

                    span.Dimensions = new Rectangle(x, y, width, height);

                    // The bounding box over all included screens, regardless of orientation.
                    int x2 = span.IncludedScreens.Min(a => AllScreens.Single(b => b.ScreenKey == a).Bounds.X);
                    int y2 = span.IncludedScreens.Min(a => AllScreens.Single(b => b.ScreenKey == a).Bounds.Y);
                    int width2 = span.IncludedScreens.Max(a => AllScreens.Single(b => b.ScreenKey == a).Bounds.X + AllScreens.Single(b => b.ScreenKey == a).Bounds.Width) - x2;
                    int height2 = span.IncludedScreens.Max(a => AllScreens.Single(b => b.ScreenKey == a).Bounds.Y + AllScreens.Single(b => b.ScreenKey == a).Bounds.Height) - y2;

                    span.OuterDimensions = new Rectangle(x2, y2, width2, height2);

                    screens.Add(span);
                }
                catch (Exception ex)
                {
                    // Tabs and line breaks in the exception message become spaces, so each failure
                    // stays on one log line.
                    _logger.Log("Failed to parse spanning override [{0}] {1}", spanSet, System.Text.RegularExpressions.Regex.Replace(ex.Message, @"\t|\n|\r", " "));
                }
            }

            return screens;
        }
    }


    /// <summary>
    /// One candidate group of screens. IncludedScreens holds their ScreenKey values, and the
    /// constructor makes it an empty set rather than null.
    /// </summary>
    public class SpanningScreen
    {
        public SpanningScreen()
        {
            IncludedScreens = new HashSet<string>();
        }

        public Rectangle Dimensions { get; set; }
        public Rectangle OuterDimensions { get; set; }
        public bool Vertical { get; set; }
        public HashSet<string> IncludedScreens { get; set; }
    }
    /// <summary>
    /// SetWallpaper picks the first route that applies: ChangeCommand if set, then IActiveDesktop
    /// if enabled, otherwise the registry plus SystemParametersInfo.
    /// </summary>
    class WallpaperChanger
    {
        public const int SPI_SETDESKWALLPAPER = 20;
        public const int SPIF_UPDATEINIFILE = 0x01;
        public const int SPIF_SENDCHANGE = 0x02;

        /// <summary>
        /// Created on the first IActiveDesktop change and reused after that, until ReInitTransition
        /// clears it.
        /// </summary>
        private ActiveDesktopInterop.IActiveDesktop _activeDesktop;
        private Logger _logger;

        public WallpaperChanger(Logger logger)
        {
            _logger = logger;
        }

        public bool UseIActiveDesktop { get; set; }
        public string ChangeCommand { get; set; }

        /// <summary>
        /// After this call, the next IActiveDesktop change sends the Progman message again and
        /// creates a new COM object.
        /// </summary>
        public void ReInitTransition()
        {
            _activeDesktop = null;
        }

        public void SetWallpaper(string fullImagePath)
        {
            // execute change command
            if (!string.IsNullOrEmpty(ChangeCommand))
            {
                // Each ';'-separated entry is a separate command, with {currentWallpaper} replaced
                // by the image path. For example, "viewer.exe {currentWallpaper}" with img.png
                // starts viewer.exe with the argument img.png.
                foreach (string cmd in ChangeCommand.Split(new[] { ';' }))
                {
                    string command = cmd.Replace("{currentWallpaper}", fullImagePath);

                    _logger.Log(command);

                    // The command splits only at the first space, into program and arguments. With
                    // no space, the whole text is started as the program.
                    string[] parts = command.Split(new[] { ' ' }, 2);
                    if (parts.Length > 1)
                        System.Diagnostics.Process.Start(parts[0], parts[1]);
                    else
                        System.Diagnostics.Process.Start(command);
                }

                // A change command takes over completely: the file deletion, registry and COM
                // steps are all skipped.
                return;
            }

            // kill win10 transcoded wallpaper file
            try
            {
                // DoNotVerify returns the roaming application data path even if the folder is
                // absent, so File.Exists is what guards the delete. A failure is only logged, and
                // the change continues.
                string win10TranscodedFile = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), @"Microsoft\Windows\Themes\TranscodedWallpaper");
                if (System.IO.File.Exists(win10TranscodedFile))
                    System.IO.File.Delete(win10TranscodedFile);
            }
            catch (Exception ex)
            {
                _logger.Log("Failed to delete win10 transcoded wallpaper file: " + ex.Message);
            }

            if (this.UseIActiveDesktop)
            {
                SetActiveDesktopWallpaper(fullImagePath);
                return;
            }

            // Setting both values to "1" selects a tiled layout before the image is applied,
            // matching the TILE style used on the IActiveDesktop route.
            RegistryKey keyW = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop", true);
            keyW.SetValue(@"WallpaperStyle", (1).ToString());
            keyW.SetValue(@"TileWallpaper", (1).ToString());
            keyW.Close();
            // SPIF_UPDATEINIFILE stores the wallpaper in the user profile, and SPIF_SENDCHANGE
            // broadcasts the setting change.
            SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, fullImagePath, SPIF_UPDATEINIFILE | SPIF_SENDCHANGE);
        }

        private void SetActiveDesktopWallpaper(string fullImagePath)
        {
            if (_activeDesktop == null)
            {
                IntPtr progman = IntPtr.Zero;

                // Sends message 0x52C to the window of class Progman, waiting at most 500 ms. The
                // reply in progman is never read.
                SendMessageTimeout(FindWindow("Progman", IntPtr.Zero), 0x52C, IntPtr.Zero, IntPtr.Zero, 0, 500, out progman);

                _activeDesktop = (ActiveDesktopInterop.IActiveDesktop)new ActiveDesktopInterop.ActiveDesktop();
            }
            
            // dwSize is taken from the marshalled size of WALLPAPEROPT. The options are set before
            // the path, and nothing takes effect until ApplyChanges saves it and requests a
            // dynamic refresh.
            var wallpaperOptions = new ActiveDesktopInterop.WALLPAPEROPT();
            wallpaperOptions.dwSize = ActiveDesktopInterop.WALLPAPEROPT.SizeOf;
            wallpaperOptions.dwStyle = ActiveDesktopInterop.WPSTYLE.TILE;
            _activeDesktop.SetWallpaperOptions(ref wallpaperOptions, 0);

            _activeDesktop.SetWallpaper(fullImagePath, 0);

            _activeDesktop.ApplyChanges(ActiveDesktopInterop.AD_APPLY.SAVE | ActiveDesktopInterop.AD_APPLY.DYNAMICREFRESH);
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SystemParametersInfo", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int SystemParametersInfo(uint uiAction, uint uiParam, string pvParam, uint fWinIni);

        /// <summary>
        /// This declaration is public, unlike the other two imports.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessageTimeout", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int SendMessageTimeout(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam, uint fuFlags, uint uTimeout, out IntPtr result);

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, IntPtr ZeroOnly);

    }

    public class WallpaperMagicaSettings
    {
        /// <summary>
        /// Default values for a new instance. Properties not set here start at their type defaults,
        /// e.g. AlwaysCrop is false and FileFilter, LoadedImages and SpanningOverride are null.
        /// </summary>
        public WallpaperMagicaSettings()
        {
            FolderPaths = new List<string>();
            Interval = "00:06:40";
            MaxCropX = 0.14m;
            MaxCropY = 0.32m;
            MaxStretch = 0.03m;
            ChangeMode = "Cycle";
            UseIActiveDesktop = true;
            CropYOffset = 0.30m;
            MaxZoom = 5.0m;
            EdgeColorThreshold = 0.1m;
            EnableEdgePositioning = true;
            SkipSmallImages = true;
            AllowMultipleBackgroundColors = true;
            EnableSpanning = true;
            EnableSpanCropping = true;
            ResizeMode = "Bicubic";
            RandomizeImageOrder = true;
            NightModeMultiplier = 0.15m;
            EnableSlideshow = true;
            SolidEdgeBypass = 0.019m;
            PreferSpanning = true;
            ForceGarbageCollection = true;
            KeepImagesInMemory = true;
            ChangeOnStart = "No";
            HideWindowWhenMinimized = true;
            Win10DesktopOffset = true;
        }

        public List<string> FolderPaths { get; set; }
        public string FileFilter { get; set; }
        public string Interval { get; set; }
        public decimal MaxCropX { get; set; }
        public decimal MaxCropY { get; set; }
        public decimal MaxStretch { get; set; }
        public bool AlwaysCrop { get; set; }
        public bool AlwaysStretch { get; set; }
        public string ChangeMode { get; set; }
        public bool UseIActiveDesktop { get; set; }
        public decimal CropYOffset { get; set; }
        public decimal MaxZoom { get; set; }
        public decimal EdgeColorThreshold { get; set; }
        public bool EnableEdgePositioning { get; set; }
        public bool SkipSmallImages { get; set; }
        public bool AllowMultipleBackgroundColors { get; set; }
        public List<LoadedImage> LoadedImages { get; set; }
        public string TimeRemaining { get; set; }
        public bool EnableSpanning { get; set; }
        public bool EnableSpanCropping { get; set; }
        public string ResizeMode { get; set; }
        public string DesktopImageSaveLocation { get; set; }
        public bool RandomizeImageOrder { get; set; }
        public decimal NightModeMultiplier { get; set; }
        public string AdditionalNightModeMultipliers { get; set; }
        public string ScreensOverride { get; set; }
        public string NightModeStartTime { get; set; }
        public string NightModeEndTime { get; set; }
        public bool EnableSlideshow { get; set; }
        public decimal EdgeNoiseReduction { get; set; }
        public decimal SolidEdgeBypass { get; set; }
        public string SpanningOverride { get; set; }
        public bool PreferSpanning { get; set; }
        public bool ForceGarbageCollection { get; set; }
        public bool KeepImagesInMemory { get; set; }
        public string ChangeOnStart { get; set; }
        public string ChangeCommand { get; set; }
        public bool HideWindowWhenMinimized { get; set; }
        public bool Win10DesktopOffset { get; set; }
    }
    /// <summary>
    /// Pairs a screen key with an image path and a time; it has no logic of its own.
    /// </summary>
    public class LoadedImage
    {
        public string Screen { get; set; }
        public string Path { get; set; }
        public DateTime LastChanged { get; set; }
    }
}
