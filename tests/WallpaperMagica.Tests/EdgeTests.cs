/*
 * Checks the edge analysis and the colour grouping beneath it with xUnit. ImageAnalyzer reads a
 * generated picture and reports which borders are solid and in what colour. ColorRange takes or
 * turns away colours near a seed and averages the ones it takes. ColorRangeCollection merges near
 * colours and ranges and keeps far ones in ranges of their own.
 */
using System.Drawing;
using Xunit;

namespace WallpaperMagica.Tests
{
    public class EdgeTests
    {
        [Fact]
        public void TheAnalyzerFindsSolidEdgesAndTheirColours()
        {
            var folder = TestFiles.NewFolder();
            // Column 0 is red, row 0 is blue and row 59 a slightly darker blue, so the right
            // column holds noise between two blues; x is tested first, which makes the left end of
            // the top and bottom rows red.
            var path = TestFiles.Picture(folder, "a.png", 80, 60, (x, y) => x == 0 ? Color.Red : y == 0 ? Color.Blue : y == 59 ? Color.FromArgb(0, 0, 250) : TestFiles.Noise(x, y));
            var analyzer = new ImageAnalyzer { ColorThreshold = 0.1M, SolidEdgeBypass = 0.019M };

            using (var image = Image.FromFile(path))
            {
                var analysis = analyzer.Analyze(image);

                Assert.True(analysis.LeftEdgeIsSolid);
                Assert.False(analysis.RightEdgeIsSolid);
                Assert.True(analysis.TopEdgeIsSolid);
                Assert.True(analysis.BottomEdgeIsSolid);
                Assert.Equal(Color.Red.ToArgb(), analysis.LeftEdgeColor.ToArgb());
                // Top and bottom lie within the threshold of each other, so both take the colour
                // they share.
                Assert.Equal(analysis.TopEdgeColor, analysis.BottomEdgeColor);
                // The shared 252 sits between the top row's 255 and the bottom row's 250.
                Assert.Equal(Color.FromArgb(0, 0, 252).ToArgb(), analysis.TopEdgeColor.ToArgb());
                Assert.Equal(new Size(80, 60), analysis.Image.Size);
            }
        }

        [Fact]
        public void AColourRangeTakesColoursWithinTheThresholdOfItsSeed()
        {
            var range = new ColorRange(Color.FromArgb(100, 100, 100), 0.1M);

            // With seed 100 and a threshold of 0.1M, a red of 110 is taken and 111 is not;
            // CompareColor only tests, so the count still holds just the seed.
            Assert.True(range.CompareColor(Color.FromArgb(110, 100, 100)));
            Assert.False(range.CompareColor(Color.FromArgb(111, 100, 100)));
            Assert.True(range.IncrementIfColorIsWithinRange(Color.FromArgb(105, 105, 105)));
            Assert.False(range.IncrementIfColorIsWithinRange(Color.FromArgb(120, 100, 100)));
            // The two colours are the seed and 105,105,105; 120 was turned away.
            Assert.Equal(2, range.Count);
            // The mean of 100 and 105 is 102.5, and it comes out as the whole number 102.
            Assert.Equal(Color.FromArgb(102, 102, 102), range.Color);
            // A negative threshold turns away even the seed's own colour.
            Assert.False(new ColorRange(Color.Gray, -0.1M).CompareColor(Color.Gray));
        }

        [Fact]
        public void ACollectionMergesNearColoursAndRangesAndKeepsFarOnesApart()
        {
            var collection = new ColorRangeCollection(0.1M);
            collection.AddColor(Color.FromArgb(100, 100, 100));
            collection.AddColor(Color.FromArgb(104, 100, 100));
            collection.AddColor(Color.FromArgb(200, 100, 100));

            // 100 and 104 share one range and 200 starts a second; TotalCount counts every colour
            // added.
            Assert.Equal(2, collection.Count);
            Assert.Equal(3, collection.TotalCount);

            var near = new ColorRange(Color.FromArgb(98, 100, 100), 0.1M);
            near.Colors.Add(Color.FromArgb(96, 100, 100));
            collection.AddColorRange(near);
            collection.AddColorRange(new ColorRange(Color.FromArgb(0, 0, 0), 0.1M));

            // The range seeded at 98, with 96 added to its Colors, joins the first range and lifts
            // it from 2 to 4 colours; black is far from both and becomes the third range, so
            // TotalCount is 4 + 1 + 1 = 6.
            Assert.Equal(3, collection.Count);
            Assert.Equal(4, collection[0].Count);
            Assert.Equal(6, collection.TotalCount);
        }
    }
}
