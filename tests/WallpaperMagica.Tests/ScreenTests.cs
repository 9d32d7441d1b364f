/*
 * Checks how overrides and real screen bounds become screen descriptors, how adjacent screens
 * combine into spanning screens, and the rules for adjacency. Logger messages land in _log, so
 * parse failures can be asserted by their text.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Xunit;

namespace WallpaperMagica.Tests
{
    public class ScreenTests
    {
        /// <summary>
        /// Two screens side by side, 1920 wide then 1280, which override expressions such as x1 or
        /// w0 refer to by index.
        /// </summary>
        private static readonly Rectangle[] RealScreens = { new Rectangle(0, 0, 1920, 1080), new Rectangle(1920, 0, 1280, 1024) };

        private readonly List<string> _log = new List<string>();
        private readonly Logger _logger = new Logger();

        public ScreenTests()
        {
            _logger.LogEvent += _log.Add;
        }

        private List<ScreenDescriptor> Screens(string screensOverride, params Rectangle[] realScreens)
        {
            return new ScreenOverrideCalculator(_logger).GetScreens(screensOverride, realScreens);
        }

        private List<SpanningScreen> Spans(string screensOverride, string spanningOverride = null)
        {
            // Spans are found among the screens that the override describes, with their
            // expressions resolved against RealScreens.
            var calculator = new SpanningCalculator(_logger) { AllScreens = Screens(screensOverride, RealScreens) };
            return calculator.GetSpanningScreens(spanningOverride);
        }

        [Fact]
        public void OverrideValuesReferToTheRealScreensAndAddAndDivide()
        {
            // Worked: x1+w0/2 = 1920+960 = 2880, y1 = 0, w1/2/2 = 1280/4 = 320, and h1+10 = 1034.
            var screens = Screens("x1+w0/2,y1,w1/2/2,h1+10", RealScreens);

            Assert.Equal(new Rectangle(2880, 0, 320, 1034), screens.Single().Bounds);
            Assert.Equal("0", screens.Single().ScreenKey);
        }

        [Fact]
        public void ABadOverrideEntryIsLoggedAndSkipped()
        {
            // The first entry has three values and the second names a real screen 5 that does not
            // exist, so only the third is kept, and it takes key 0.
            var screens = Screens("1,2,3|0,0,w5,10|0,0,100,50", RealScreens);

            Assert.Equal(new[] { new Rectangle(0, 0, 100, 50) }, screens.Select(s => s.Bounds));
            Assert.Equal("0", screens.Single().ScreenKey);
            Assert.Contains(_log, l => l.StartsWith("Failed to parse screen override [1,2,3]"));
            Assert.Contains(_log, l => l.StartsWith("Failed to parse screen override [0,0,w5,10]"));
        }

        [Fact]
        public void WithoutAnOverrideTheRealScreensAreSplitWhereTheyCrossZero()
        {
            // The first screen runs from x -1000 to 920 and splits at 0 into widths 1000 and 920;
            // the second runs from y -300 to 300 and splits into two heights of 300; the third
            // only touches zero and stays whole.
            var screens = Screens(null, new Rectangle(-1000, 0, 1920, 1080), new Rectangle(0, -300, 800, 600), new Rectangle(0, 0, 800, 600));

            Assert.Equal(new[] { new Rectangle(-1000, 0, 1000, 1080), new Rectangle(0, 0, 920, 1080) }, screens[0].Destinations);
            Assert.Equal(new[] { new Rectangle(0, -300, 800, 300), new Rectangle(0, 0, 800, 300) }, screens[1].Destinations);
            Assert.Equal(new[] { new Rectangle(0, 0, 800, 600) }, screens[2].Destinations);
            Assert.Equal(new[] { "0", "1", "2" }, screens.Select(s => s.ScreenKey));
        }

        [Fact]
        public void ScreensSideBySideOrOneAboveAnotherMakeSpansLongestFirst()
        {
            // Three screens in a row give the whole row and its two adjacent pairs, widest first;
            // Dimensions keeps the height range all three share, y 10 to 50, while OuterDimensions
            // covers y 0 to 60.
            var row = Spans("0,0,100,50|100,0,100,60|200,10,100,40");
            Assert.Equal(new[] { 300, 200, 200 }, row.Select(s => s.Dimensions.Width));
            Assert.Equal(new Rectangle(0, 10, 300, 40), row[0].Dimensions);
            Assert.Equal(new Rectangle(0, 0, 300, 60), row[0].OuterDimensions);
            Assert.All(row, s => Assert.False(s.Vertical));

            var column = Spans("0,0,100,50|0,50,100,50").Single();
            Assert.True(column.Vertical);
            Assert.Equal(new Rectangle(0, 0, 100, 100), column.Dimensions);
            Assert.Equal(new[] { "0", "1" }, column.IncludedScreens.OrderBy(k => k));
        }

        [Fact]
        public void ScreensThatDoNotLineUpMakeNoSpan()
        {
            // The second screen is offset by 20 so neither height lies within the other, then a 10
            // pixel gap, then screens touching only at a corner.
            Assert.Empty(Spans("0,0,100,50|100,20,100,50"));
            Assert.Empty(Spans("0,0,100,50|110,0,100,50"));
            Assert.Empty(Spans("0,0,100,50|50,50,100,50"));
        }

        [Fact]
        public void ASpanningOverrideSetsTheSpansAndABadSetIsLoggedAndSkipped()
        {
            // The 'h' set joins screens 0 and 1 across and the 'v' set joins 0 and 2 down; screen
            // 9 does not exist, so that set is logged and dropped.
            var spans = Spans("0,0,100,50|100,0,100,50|0,50,100,50", "h0,1|v0,2|h0,9");

            Assert.Equal(2, spans.Count);
            Assert.Equal(new Rectangle(0, 0, 200, 50), spans.Single(s => !s.Vertical).Dimensions);
            Assert.Equal(new Rectangle(0, 0, 100, 100), spans.Single(s => s.Vertical).Dimensions);
            Assert.Contains(_log, l => l.StartsWith("Failed to parse spanning override [h0,9]"));
        }

        [Fact]
        public void AdjacencyNeedsSharedEdgesWithTheShorterSideWithinTheLonger()
        {
            var left = new Rectangle(0, 0, 100, 100);

            // Right adjacency needs the second screen's left edge at x 100 and its y range inside
            // 0 to 100 or around it; 60 to 110 does neither.
            Assert.True(new ScreenAdjacencyChecker(left, new Rectangle(100, 20, 100, 50)).IsRightAdjacent);
            Assert.True(new ScreenAdjacencyChecker(left, new Rectangle(100, -20, 100, 200)).IsRightAdjacent);
            Assert.False(new ScreenAdjacencyChecker(left, new Rectangle(100, 60, 100, 50)).IsRightAdjacent);
            Assert.False(new ScreenAdjacencyChecker(left, new Rectangle(101, 0, 100, 100)).IsRightAdjacent);
            Assert.True(new ScreenAdjacencyChecker(new Rectangle(100, 0, 100, 100), left).IsLeftAdjacent);
            Assert.True(new ScreenAdjacencyChecker(left, new Rectangle(10, 100, 50, 100)).IsBottomAdjacent);
            Assert.False(new ScreenAdjacencyChecker(left, new Rectangle(60, 100, 50, 100)).IsBottomAdjacent);
            Assert.True(new ScreenAdjacencyChecker(new Rectangle(10, 100, 50, 100), left).IsTopAdjacent);
            Assert.True(new ScreenAdjacencyChecker(left, left).IsSameScreen);
        }
    }
}
