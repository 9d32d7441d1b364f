using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;

namespace WallpaperMagica.Tests
{
    public class MultiMonitorWallpaperMakerTests
    {
        private readonly List<string> _log = new List<string>();
        private readonly Logger _logger = new Logger();

        public MultiMonitorWallpaperMakerTests()
        {
            _logger.LogEvent += _log.Add;
        }

        /// <summary>
        /// Joins the maker to its screens the way Form1.ApplySettings does, with the default
        /// settings.
        /// </summary>
        private MultiMonitorWallpaperMaker NewMaker(string folder, string screensOverride, string spanningOverride = null)
        {
            var settings = new WallpaperMagicaSettings();
            var maker = new MultiMonitorWallpaperMaker(_logger)
            {
                ImagePaths = new List<string> { folder },
                RandomizeImageOrder = false,
                ChangeMode = ChangeMode.All,
                MaxCropX = settings.MaxCropX,
                MaxCropY = settings.MaxCropY,
                CropYOffset = settings.CropYOffset,
                MaxStretch = settings.MaxStretch,
                MaxZoom = settings.MaxZoom,
                SkipSmallImages = settings.SkipSmallImages,
                EdgeColorThreshold = settings.EdgeColorThreshold,
                EnableEdgePositioning = settings.EnableEdgePositioning,
                SolidEdgeBypass = settings.SolidEdgeBypass,
                AllowMultipleBackgroundColors = settings.AllowMultipleBackgroundColors,
                EnableSpanning = settings.EnableSpanning,
                EnableSpanCropping = settings.EnableSpanCropping,
                PreferSpanning = settings.PreferSpanning,
                KeepImagesInMemory = true,
                LoadedImagePaths = new List<LoadedImage>(),
            };
            var screens = new ScreenOverrideCalculator(_logger).GetScreens(screensOverride, new[] { new Rectangle(0, 0, 1280, 1024) });
            var spanning = new SpanningCalculator(_logger) { AllScreens = screens };
            maker.AllScreens = screens;
            maker.SpanningScreens = spanning.GetSpanningScreens(spanningOverride);
            return maker;
        }

        [Fact]
        public void TwoScreensGetTheTwoPicturesOnADesktopOfTheirCombinedSize()
        {
            var folder = TestFiles.NewFolder();
            TestFiles.Picture(folder, "a.png", 160, 100, Color.Red);
            TestFiles.Picture(folder, "b.png", 160, 100, Color.Blue);
            var maker = NewMaker(folder, "0,0,160,100|160,0,160,100");

            var wallpaper = (Bitmap)maker.GetNextWallpaper(false);

            Assert.Equal(new Size(320, 100), wallpaper.Size);
            var colors = new[] { wallpaper.GetPixel(80, 50).ToArgb(), wallpaper.GetPixel(240, 50).ToArgb() };
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb() }.OrderBy(c => c), colors.OrderBy(c => c));
        }
    }
}
