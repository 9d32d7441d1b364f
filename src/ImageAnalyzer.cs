/*
 * Estimates the colors along an image's four borders. Analyze copies the image and shrinks each
 * one-pixel border column or row into a strip of samples, using fewer samples as NoiseReduction
 * grows. Every sample then goes into ColorRangeCollection groupings built with ColorThreshold: one
 * per edge, one for all edges, and one each for the left-right and top-bottom pairs. A range that
 * matches across opposite edges is preferred as the edge color, and GetIsSolid uses
 * SolidEdgeBypass to decide whether one range dominates an edge.
 */
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System;
using System.Linq;
using System.Drawing;

namespace WallpaperMagica
{
    class ImageAnalyzer
    {
        public decimal ColorThreshold { get; set; }

        /// <summary>
        /// The strip length is the image dimension × (1 − NoiseReduction), clamped to at least 1. A
        /// value of 1 or more leaves every strip with one sample.
        /// </summary>
        public decimal NoiseReduction { get; set; }

        /// <summary>
        /// Multiplies the dominant range's count in GetIsSolid, so higher values let an edge count
        /// as solid despite more off-color samples.
        /// </summary>
        public decimal SolidEdgeBypass { get; set; }

        /// <summary>
        /// The returned ImageAnalysis holds the copy made here as Image, so the caller must dispose
        /// it. On an exception, every bitmap created so far is disposed and the exception is
        /// rethrown.
        /// </summary>
        public ImageAnalysis Analyze(Image img)
        {
            Bitmap bmp = null, leftEdge = null, topEdge = null, rightEdge = null, bottomEdge = null;
            try
            {
                // The temporary Bitmap is disposed once cloned, and only the clone is kept.
                using (var src = new Bitmap(img))
                {
                    bmp = (Bitmap)src.Clone();
                }
                int leftRightSize = 1, topBottomSize = 1;
                // For example, a 1920×1080 image with NoiseReduction 0.75 gives a divisor of 0.25,
                // so the strips get 480 and 270 samples.
                decimal noiseDivisor = decimal.One - NoiseReduction;
                if (noiseDivisor > decimal.Zero)
                {
                    leftRightSize = (int)(bmp.Width * noiseDivisor);
                    topBottomSize = (int)(bmp.Height * noiseDivisor);
                    if (leftRightSize < 1) leftRightSize = 1;
                    if (topBottomSize < 1) topBottomSize = 1;
                }
                // Each strip is one pixel thick and as long as its sample count, so the downscaled
                // draw below blends neighbouring border pixels into each sample.
                leftEdge = new Bitmap(1, topBottomSize);
                topEdge = new Bitmap(leftRightSize, 1);
                rightEdge = new Bitmap(1, topBottomSize);
                bottomEdge = new Bitmap(leftRightSize, 1);
                var imgAttr = new ImageAttributes();
                // Mirroring the source past its bounds means the bilinear filter reads image
                // pixels rather than empty space when sampling at the very edge.
                imgAttr.SetWrapMode(WrapMode.TileFlipXY);
                using (var gfx = Graphics.FromImage(leftEdge))
                {
                    gfx.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    gfx.DrawImage(bmp, new Rectangle(0, 0, 1, topBottomSize), 0, 0, 1, bmp.Height, GraphicsUnit.Pixel, imgAttr);
                }
                using (var gfx = Graphics.FromImage(topEdge))
                {
                    gfx.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    gfx.DrawImage(bmp, new Rectangle(0, 0, leftRightSize, 1), 0, 0, bmp.Width, 1, GraphicsUnit.Pixel, imgAttr);
                }
                using (var gfx = Graphics.FromImage(rightEdge))
                {
                    gfx.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    gfx.DrawImage(bmp, new Rectangle(0, 0, 1, topBottomSize), bmp.Width - 1, 0, 1, bmp.Height, GraphicsUnit.Pixel, imgAttr);
                }
                using (var gfx = Graphics.FromImage(bottomEdge))
                {
                    gfx.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    gfx.DrawImage(bmp, new Rectangle(0, 0, leftRightSize, 1), 0, bmp.Height - 1, bmp.Width, 1, GraphicsUnit.Pixel, imgAttr);
                }
                imgAttr.Dispose();
                var left = new ColorRangeCollection(ColorThreshold);
                var top = new ColorRangeCollection(ColorThreshold);
                var right = new ColorRangeCollection(ColorThreshold);
                var bottom = new ColorRangeCollection(ColorThreshold);
                // all gathers every edge sample and yields BackgroundColor, while allLeftRight and
                // allTopBottom gather the two opposite-edge pairs.
                var all = new ColorRangeCollection(ColorThreshold);

                var allLeftRight = new ColorRangeCollection(ColorThreshold);

                var allTopBottom = new ColorRangeCollection(ColorThreshold);

                // Left and right strips share the length topBottomSize, so one loop reads both at
                // the same y; the next loop does the same for top and bottom.
                for (int y = 0; y < topBottomSize; y++)
                {
                    Color lc = leftEdge.GetPixel(0, y);
                    left.AddColor(lc);
                    all.AddColor(lc);
                    allLeftRight.AddColor(lc);
                    Color rc = rightEdge.GetPixel(0, y);
                    right.AddColor(rc);
                    all.AddColor(rc);
                    allLeftRight.AddColor(rc);
                }
                for (int x = 0; x < leftRightSize; x++)
                {
                    Color tc = topEdge.GetPixel(x, 0);
                    top.AddColor(tc);
                    all.AddColor(tc);
                    allTopBottom.AddColor(tc);
                    Color bc = bottomEdge.GetPixel(x, 0);
                    bottom.AddColor(bc);
                    all.AddColor(bc);
                    allTopBottom.AddColor(bc);
                }


                // Each pairing of a left range and a right range that CompareColor accepts passes
                // both to AddColorRange, so a range matching several opposite ranges is passed
                // once per match.
                var leftRightMatches = new ColorRangeCollection(ColorThreshold);
                foreach (var crLeft in left)
                {
                    foreach (var crRight in right)
                    {
                        if (crLeft.CompareColor(crRight.Color))
                        {
                            leftRightMatches.AddColorRange(crLeft);
                            leftRightMatches.AddColorRange(crRight);
                        }
                    }
                }
                var topBottomMatches = new ColorRangeCollection(ColorThreshold);
                foreach (var crTop in top)
                {
                    foreach (var crBottom in bottom)
                    {
                        if (crTop.CompareColor(crBottom.Color))
                        {
                            topBottomMatches.AddColorRange(crTop);
                            topBottomMatches.AddColorRange(crBottom);
                        }
                    }
                }
                // First throws on an empty collection, whereas FirstOrDefault below yields null
                // when no opposite ranges matched.
                var biggestFromLeft = left.OrderByDescending(x => x.Count).First();
                var biggestFromTop = top.OrderByDescending(x => x.Count).First();
                var biggestFromRight = right.OrderByDescending(x => x.Count).First();
                var biggestFromBottom = bottom.OrderByDescending(x => x.Count).First();
                var biggestLeftRightMatch = leftRightMatches.OrderByDescending(x => x.Count).FirstOrDefault();
                var biggestTopBottomMatch = topBottomMatches.OrderByDescending(x => x.Count).FirstOrDefault();
                var ia = new ImageAnalysis() { Image = bmp };
                ia.BackgroundColor = all.OrderByDescending(x => x.Count).First().Color;

                ia.LeftEdgeIsSolid = GetIsSolid(left);
                // Each edge defaults to its own largest range but takes the largest match shared
                // with the opposite edge when one exists, so left and right then get the same
                // color.
                Color leftColor = biggestFromLeft.Color;
                if (biggestLeftRightMatch != null) leftColor = biggestLeftRightMatch.Color;
                ia.LeftEdgeColor = leftColor;

                ia.TopEdgeIsSolid = GetIsSolid(top);
                Color topColor = biggestFromTop.Color;
                if (biggestTopBottomMatch != null) topColor = biggestTopBottomMatch.Color;
                ia.TopEdgeColor = topColor;

                ia.RightEdgeIsSolid = GetIsSolid(right);
                Color rightColor = biggestFromRight.Color;
                if (biggestLeftRightMatch != null) rightColor = biggestLeftRightMatch.Color;
                ia.RightEdgeColor = rightColor;

                ia.BottomEdgeIsSolid = GetIsSolid(bottom);
                Color bottomColor = biggestFromBottom.Color;
                if (biggestTopBottomMatch != null) bottomColor = biggestTopBottomMatch.Color;
                ia.BottomEdgeColor = bottomColor;

                ia.LeftRightColor = allLeftRight.OrderByDescending(x => x.Count).First().Color;
                ia.TopBottomColor = allTopBottom.OrderByDescending(x => x.Count).First().Color;

                // Only the strips are disposed here; bmp lives on as ia.Image.
                leftEdge.Dispose();
                topEdge.Dispose();
                rightEdge.Dispose();
                bottomEdge.Dispose();

                return ia;
            }
            catch
            {
                // Unlike the success path, this also disposes bmp, since no ImageAnalysis takes
                // ownership of it.
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
                if (leftEdge != null)
                {
                    leftEdge.Dispose();
                    leftEdge = null;
                }
                if (topEdge != null)
                {
                    topEdge.Dispose();
                    topEdge = null;
                }
                if (rightEdge != null)
                {
                    rightEdge.Dispose();
                    rightEdge = null;
                }
                if (bottomEdge != null)
                {
                    bottomEdge.Dispose();
                    bottomEdge = null;
                }
                throw;
            }
        }

        /// <summary>
        /// Returns true when the largest range holds every sample; otherwise requires its Count ×
        /// SolidEdgeBypass to exceed the combined Count of all other ranges. For example, counts 90
        /// and 10 with a bypass of 0.5 give 45 &gt; 10, which is solid; with 0.1 they give 9 &lt;
        /// 10, which is not.
        /// </summary>
        private bool GetIsSolid(ColorRangeCollection crc)
        {
            var cr = crc.OrderByDescending(x => x.Count).First();
            var total = crc.Sum(x => x.Count);
            var weightedCount = cr.Count * SolidEdgeBypass;
            var other = total - cr.Count;
            if (other == 0) return true;
            return weightedCount > other;
        }
    }
}
