/*
 * Tests MultiMonitorWallpaperMaker with no window. Each test writes generated pictures to its own
 * folder and builds a maker joined to screens from an override string. It calls GetNextWallpaper
 * with false for a change or true for a refresh. It then checks the returned bitmap's pixels, the
 * logged drawn size or LoadedImagePaths. The maker's log lines are collected so that DrawnSize can
 * read back the size a picture was drawn at. Settings start from WallpaperMagicaSettings'
 * defaults, so each test changes only what it is about.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace WallpaperMagica.Tests
{
    public class MultiMonitorWallpaperMakerTests
    {
        private const string OneScreen = "0,0,160,100";
        private const string TwoScreens = "0,0,160,100|160,0,160,100";

        private readonly List<string> _log = new List<string>();
        private readonly Logger _logger = new Logger();
        private readonly string _folder = TestFiles.NewFolder();

        public MultiMonitorWallpaperMakerTests()
        {
            // Every log message is kept in order; DrawnSize takes the last one that names a size.
            _logger.LogEvent += _log.Add;
        }

        /// <summary>
        /// Joins a maker for the test's folder to its screens the way Form1.ApplySettings does,
        /// with the default settings.
        /// </summary>
        private MultiMonitorWallpaperMaker NewMaker(string screensOverride, string spanningOverride = null)
        {
            var settings = new WallpaperMagicaSettings();
            var maker = new MultiMonitorWallpaperMaker(_logger)
            {
                ImagePaths = new List<string> { _folder },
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
            // The screens come from the override string; the single 1280x1024 rectangle is the
            // screen list the calculator receives with it.
            var screens = new ScreenOverrideCalculator(_logger).GetScreens(screensOverride, new[] { new Rectangle(0, 0, 1280, 1024) });
            // Spanning groups are worked out over the same screens, from the spanning override
            // when one is given.
            var spanning = new SpanningCalculator(_logger) { AllScreens = screens };
            maker.AllScreens = screens;
            maker.SpanningScreens = spanning.GetSpanningScreens(spanningOverride);
            return maker;
        }

        /// <summary>
        /// The size the maker last logged for a drawn picture.
        /// </summary>
        private Size DrawnSize()
        {
            // A line holding "-> 160x100 " gives 160 and 100; Last throws if no line names a size.
            var match = _log.Select(l => Regex.Match(l, @"-> (\d+)x(\d+) ")).Last(m => m.Success);
            return new Size(int.Parse(match.Groups[1].Value), int.Parse(match.Groups[2].Value));
        }

        /// <summary>
        /// Draws the test folder's one picture on one 160x100 screen after setting up the maker.
        /// </summary>
        private Size Fit(Action<MultiMonitorWallpaperMaker> setup)
        {
            var maker = NewMaker(OneScreen);
            setup(maker);
            // false asks for a change, so the picture is loaded and drawn fresh.
            maker.GetNextWallpaper(false);
            return DrawnSize();
        }

        private static int Argb(Image image, int x, int y)
        {
            return ((Bitmap)image).GetPixel(x, y).ToArgb();
        }

        [Fact]
        public void TwoScreensGetTheTwoPicturesOnADesktopOfTheirCombinedSize()
        {
            TestFiles.Picture(_folder, "a.png", 160, 100, Color.Red);
            TestFiles.Picture(_folder, "b.png", 160, 100, Color.Blue);
            var maker = NewMaker(TwoScreens);

            var wallpaper = (Bitmap)maker.GetNextWallpaper(false);

            Assert.Equal(new Size(320, 100), wallpaper.Size);
            var colors = new[] { wallpaper.GetPixel(80, 50).ToArgb(), wallpaper.GetPixel(240, 50).ToArgb() };
            // Both lists are sorted, since the test does not fix which picture goes to which
            // screen.
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb() }.OrderBy(c => c), colors.OrderBy(c => c));
        }

        [Fact]
        public void AWidePictureSpansTwoScreensOnlyWhereSpanCroppingLetsItFill()
        {
            TestFiles.Picture(_folder, "wide.png", 320, 120, (x, y) => x < 160 ? Color.Red : Color.Blue);

            var spanning = NewMaker(TwoScreens);
            // Spanned, the 320x120 picture covers both 160x100 screens with its 20 surplus rows
            // cut off, and x 200 falls in its blue right half.
            Assert.Equal(Color.Blue.ToArgb(), Argb(spanning.GetNextWallpaper(false), 200, 50));

            var notSpanning = NewMaker(TwoScreens);
            notSpanning.EnableSpanCropping = false;
            // Without span cropping the picture cannot fill the pair, so each screen takes it
            // alone; x 200 is 40 pixels into screen 1 and shows the red left part.
            Assert.Equal(Color.Red.ToArgb(), Argb(notSpanning.GetNextWallpaper(false), 200, 50));

            // Turned on once the picture is shown on each screen alone, spanning takes effect on
            // the refresh after the settings are applied again, as Save does.
            var later = NewMaker(TwoScreens);
            later.EnableSpanning = false;
            later.GetNextWallpaper(false);
            later.EnableSpanning = true;
            later.LoadedImagePaths = later.LoadedImagePaths;
            Assert.Equal(Color.Blue.ToArgb(), Argb(later.GetNextWallpaper(true), 200, 50));
        }

        [Fact]
        public void ASpanningOverrideDecidesWhichScreensAPictureSpans()
        {
            TestFiles.Picture(_folder, "tall.png", 100, 320, (x, y) => y < 160 ? Color.Red : Color.Blue);
            // Screens 0 and 1 are stacked in one column 100 pixels wide, and screen 2 stands
            // beside them; the override "v0,1" names 0 and 1 as the pair to span.
            var maker = NewMaker("0,0,100,160|0,160,100,160|100,0,100,160", "v0,1");

            var wallpaper = maker.GetNextWallpaper(false);

            // The top half of the tall picture is on screen 0 and the bottom half on screen 1.
            Assert.Equal(Color.Red.ToArgb(), Argb(wallpaper, 50, 80));
            Assert.Equal(Color.Blue.ToArgb(), Argb(wallpaper, 50, 240));
            // The spanned picture is recorded against both screens it covers.
            Assert.Equal(new[] { "0", "1" }, maker.LoadedImagePaths.Where(i => i.Path.EndsWith("tall.png")).Select(i => i.Screen).Take(2).OrderBy(s => s));
        }

        [Fact]
        public void APictureIsCroppedOnlyWithinMaxCropOrWhenAlwaysCropIsOn()
        {
            TestFiles.Picture(_folder, "wide.png", 200, 100, TestFiles.Noise);

            // Default settings fit the 200x100 picture to the screen's width, 160x80. A MaxCropX
            // of 0.2 lets it be drawn larger than the screen, with the surplus cut off. AlwaysCrop
            // crops even at the default MaxCropX, giving 182x91.
            Assert.Equal(new Size(160, 80), Fit(m => { }));
            Assert.Equal(new Size(194, 100), Fit(m => m.MaxCropX = 0.2M));
            Assert.Equal(new Size(182, 91), Fit(m => m.AlwaysCrop = true));
        }

        [Fact]
        public void APictureIsStretchedOnlyWithinMaxStretchOrWhenAlwaysStretchIsOn()
        {
            TestFiles.Picture(_folder, "a.png", 160, 97, TestFiles.Noise);
            // At default settings the 160x97 picture, three rows short, is drawn stretched to
            // 160x100.
            Assert.Equal(new Size(160, 100), Fit(m => { }));

            File.Delete(Path.Combine(_folder, "a.png"));
            TestFiles.Picture(_folder, "b.png", 160, 90, TestFiles.Noise);
            // With cropping ruled out, the 160x90 picture keeps its size at default settings,
            // while AlwaysStretch draws it at 160x93.
            Assert.Equal(new Size(160, 90), Fit(m => m.MaxCropX = 0M));
            Assert.Equal(new Size(160, 93), Fit(m => { m.MaxCropX = 0M; m.AlwaysStretch = true; }));
        }

        [Fact]
        public void APictureTooSmallForMaxZoomIsSkippedOrDrawnAtMaxZoom()
        {
            TestFiles.Picture(_folder, "small.png", 40, 25, Color.Gray);

            // At default settings the 40x25 picture is zoomed four times to fill the screen.
            Assert.Equal(new Size(160, 100), Fit(m => { }));
            // With MaxZoom 2 and skipping off, it is drawn at twice its size, 80x50.
            Assert.Equal(new Size(80, 50), Fit(m => { m.MaxZoom = 2M; m.SkipSmallImages = false; }));
            // With MaxZoom 2 and skipping on, the folder's only picture is skipped and the maker
            // throws.
            var error = Assert.Throws<InvalidOperationException>(() => Fit(m => m.MaxZoom = 2M));
            Assert.Equal("Image path does not contain any usable image files.", error.Message);

            // Once the shown picture is too small, a refresh puts one from the queue in its place.
            var maker = NewMaker(OneScreen);
            maker.EnableSpanning = false;
            maker.GetNextWallpaper(false);
            TestFiles.Picture(_folder, "big.png", 160, 100, Color.Red);
            maker.MaxZoom = 2M;
            // The refresh under the new MaxZoom replaces the too-small picture with big.png.
            Assert.Equal(Color.Red.ToArgb(), Argb(maker.GetNextWallpaper(true), 80, 50));
        }

        [Fact]
        public void CropYOffsetDecidesWhichPartOfATallPictureIsCutOff()
        {
            TestFiles.Picture(_folder, "tall.png", 160, 120, (x, y) => y < 8 ? Color.Lime : TestFiles.Noise(x, y));
            var centred = NewMaker(OneScreen);
            centred.CropYOffset = 0M;
            var top = NewMaker(OneScreen);
            top.CropYOffset = 1M;

            // The 120-row picture has 20 rows more than the screen, and they are cut. At an offset
            // of 0 the cut reaches below the 8 lime rows at the top, so y 3 is not lime. An offset
            // of 1 keeps the top rows.
            Assert.NotEqual(Color.Lime.ToArgb(), Argb(centred.GetNextWallpaper(false), 80, 3));
            Assert.Equal(Color.Lime.ToArgb(), Argb(top.GetNextWallpaper(false), 80, 3));
        }

        [Fact]
        public void OnlyFilesTheFilterTakesAreUsedAndAFolderWithNoPictureIsAnError()
        {
            TestFiles.Picture(_folder, "a.png", 160, 100, Color.Red);
            File.WriteAllText(Path.Combine(_folder, "notes.txt"), "not a picture");

            var filtered = NewMaker(OneScreen);
            filtered.FileFilter = "*.txt";
            // The filter lets only notes.txt through; it fails to load, the failure is logged, and
            // no usable picture is left.
            var error = Assert.Throws<InvalidOperationException>(() => filtered.GetNextWallpaper(false));
            Assert.Equal("Image path does not contain any usable image files.", error.Message);
            Assert.Contains(_log, l => l.StartsWith("Error loading image") && l.EndsWith("notes.txt"));

            var pictures = NewMaker(OneScreen);
            pictures.FileFilter = "*.png";
            // The *.png filter leaves a.png, which is drawn on the screen.
            Assert.Equal(Color.Red.ToArgb(), Argb(pictures.GetNextWallpaper(false), 80, 50));
        }

        [Fact]
        public void SpareSpaceTakesTheSolidEdgeColourAndThePictureMovesToTheFarSide()
        {
            // A narrow picture whose left edge is solid red and whose right edge is not solid.
            TestFiles.Picture(_folder, "narrow.png", 80, 100, (x, y) => x < 30 ? Color.Red : TestFiles.Noise(x, y));

            var positioned = NewMaker(OneScreen).GetNextWallpaper(false);
            // The 80-wide picture leaves 80 columns spare. Its solid red left edge colours the
            // spare space, and the picture is pushed right, away from that edge, so x 150 falls on
            // its noise.
            Assert.Equal(Color.Red.ToArgb(), Argb(positioned, 20, 50));
            Assert.NotEqual(Color.Red.ToArgb(), Argb(positioned, 150, 50));

            var centred = NewMaker(OneScreen);
            centred.EnableEdgePositioning = false;
            // Centred instead, the picture covers x 40 to 119, and x 150 lies in spare space of
            // the red edge colour.
            Assert.Equal(Color.Red.ToArgb(), Argb(centred.GetNextWallpaper(false), 150, 50));
        }

        [Fact]
        public void TwoSolidEdgesOfDifferentColoursFillTheirOwnSidesWhenAllowed()
        {
            TestFiles.Picture(_folder, "narrow.png", 80, 100, (x, y) => x < 10 ? Color.Red : x >= 70 ? Color.Blue : TestFiles.Noise(x, y));

            var two = NewMaker(OneScreen).GetNextWallpaper(false);
            // The spare space on the left takes the red of the left edge, and the space on the
            // right takes the blue of the right edge.
            Assert.Equal(Color.Red.ToArgb(), Argb(two, 20, 50));
            Assert.Equal(Color.Blue.ToArgb(), Argb(two, 140, 50));

            var one = NewMaker(OneScreen);
            one.AllowMultipleBackgroundColors = false;
            var wallpaper = one.GetNextWallpaper(false);
            // With only one background colour allowed, both sides of the spare space share a
            // colour.
            Assert.Equal(Argb(wallpaper, 20, 50), Argb(wallpaper, 140, 50));
        }

        [Fact]
        public void AResumeWithoutRandomOrderGoesOnAfterTheNewestStoredPicture()
        {
            foreach (var name in new[] { "a", "b", "c", "d", "e" })
            {
                TestFiles.Picture(_folder, name + ".png", 160, 100, Color.Gray);
            }
            // The same GetFiles order the maker is expected to follow, so order[0] is the first
            // file of the queue.
            var order = Directory.GetFiles(_folder, "*.*", SearchOption.AllDirectories);
            var maker = NewMaker(TwoScreens);
            maker.ChangeMode = ChangeMode.Cycle;
            // Screen 0 took the last file, then the queue began again and screen 1 took the first.
            maker.LoadedImagePaths = new List<LoadedImage>
            {
                new LoadedImage { Screen = "0", Path = order[4], LastChanged = DateTime.Now.AddMinutes(-2) },
                new LoadedImage { Screen = "1", Path = order[0], LastChanged = DateTime.Now.AddMinutes(-1) },
            };

            // The refresh draws the stored pictures first. In Cycle mode the change then goes to
            // screen 0, the screen after screen 1, which changed last. It takes order[1], the file
            // after screen 1's order[0].
            maker.GetNextWallpaper(true);
            maker.GetNextWallpaper(false);

            var shown = maker.LoadedImagePaths.ToDictionary(i => i.Screen, i => i.Path);
            Assert.Equal(order[1], shown["0"]);
            // Screen 1 keeps the picture it had.
            Assert.Equal(order[0], shown["1"]);

            // After the last file, a change of every screen starts again from the first.
            var all = NewMaker(TwoScreens);
            all.LoadedImagePaths = new List<LoadedImage> { new LoadedImage { Screen = "0", Path = order[4], LastChanged = DateTime.Now } };
            // The only stored picture is the queue's last file, so the two screens take the first
            // two files.
            all.GetNextWallpaper(false);
            Assert.Equal(new[] { order[0], order[1] }, all.LoadedImagePaths.OrderBy(i => i.Screen).Select(i => i.Path));
        }
    }
}
