/*
 * Groups colors around a fixed seed color, recording a per-channel box of threshold×255 around the
 * seed. A color joins the group when its straight-line RGB distance to the seed is at most
 * threshold×100. The group's reported Color is the integer average of all its members. Single
 * colors are added with IncrementIfColorIsWithinRange, and whole groups with
 * MergeIfColorIsWithinRange; both use CompareColor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace WallpaperMagica
{
    class ColorRange
    {
        Color _min;
        Color _max;
        Color _color;
        List<Color> _colors;
        decimal _threshold;
        public ColorRange(Color c, decimal threshold)
        {
            _threshold = threshold;
            // Alpha is dropped here, and the seed never changes afterwards, so every later
            // comparison measures against this first color rather than the running average.
            _color = Color.FromArgb(c.R, c.G, c.B);
            byte threshold255 = 0;
            // A negative threshold leaves the box width at 0. Otherwise, for example, 0.1 × 255 =
            // 25.5, which decimal Math.Round turns into 26, and anything above 1 is capped at 255.
            if (threshold >= decimal.Zero)
            {
                threshold255 = (byte)Math.Min(Math.Round(threshold * 255), 255);
            }
            // Each channel is clamped to 0–255, so the seed (250,10,0) with width 26 gives Min
            // (224,0,0) and Max (255,36,26).
            _min = Color.FromArgb(Math.Max(c.R - threshold255, 0), Math.Max(c.G - threshold255, 0), Math.Max(c.B - threshold255, 0));
            _max = Color.FromArgb(Math.Min(c.R + threshold255, 255), Math.Min(c.G + threshold255, 255), Math.Min(c.B + threshold255, 255));
            _colors = new List<Color>();
            _colors.Add(c);
        }
        public Color Color
        {
            get {
                // The list is never empty because the constructor adds the seed. Integer division
                // truncates, so members with red 10 and 11 average to 10.
                int averageRed = _colors.Sum(x => x.R) / _colors.Count;
                int averageGreen = _colors.Sum(x => x.G) / _colors.Count;
                int averageBlue = _colors.Sum(x => x.B) / _colors.Count;
                return Color.FromArgb(averageRed, averageGreen, averageBlue);
            }
        }
        public List<Color> Colors
        {
            get { return _colors; }
        }
        public Color Min
        {
            get { return _min; }
        }
        public Color Max
        {
            get { return _max; }
        }
        public long Count
        {
            get { return _colors.Count; }
        }

        public bool IncrementIfColorIsWithinRange(Color c)
        {
            bool contains = false;
            if(CompareColor(c))
            {
                contains = true;
                _colors.Add(c);
            }
            return contains;
        }
        public bool MergeIfColorIsWithinRange(ColorRange colorRange)
        {
            bool contains = false;
            // Only the other range's averaged color is tested against this seed. If it passes,
            // every member of that range is appended.
            if (CompareColor(colorRange.Color))
            {
                contains = true;
                for (int i = 0; i < colorRange.Colors.Count; i++)
                {
                    Color c = colorRange.Colors[i];
                    _colors.Add(c);
                }
            }
            return contains;
        }
        public bool CompareColor(Color c)
        {
            bool contains = false;
            // The distance limit is threshold×100, not threshold×255. With threshold 0.1 the limit
            // is 10, so (255,10,0) against the seed (250,10,0) is at distance 5 and matches.
            if((decimal)Math.Sqrt(Math.Pow(c.R - _color.R, 2) + Math.Pow(c.G - _color.G, 2) + Math.Pow(c.B - _color.B, 2)) <= _threshold * 100)
            {
                contains = true;
            }
            return contains;
        }
    }
}
