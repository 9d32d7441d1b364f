/*
 * Clusters colors greedily into ColorRange groups that all share one threshold. Each color or
 * range goes into the first existing group that accepts it, or else starts a new group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace WallpaperMagica
{
    class ColorRangeCollection : List<ColorRange>
    {
        decimal _threshold;
        public ColorRangeCollection(decimal colorDifferenceThreshold)
        {
            _threshold = colorDifferenceThreshold;
        }

        public void AddColor(Color c)
        {
            bool contains = false;
            // The scan stops at the first accepting group, so the result depends on insertion
            // order even when several groups would match.
            foreach (var colorRange in this)
            {
                contains = colorRange.IncrementIfColorIsWithinRange(c);
                if (contains)
                {
                    break;
                }
            }
            if (!contains)
            {
                this.Add(new ColorRange(c, _threshold));
            }
        }

        public void AddColorRange(ColorRange colorRange)
        {
            bool contains = false;
            foreach (var existingRange in this)
            {
                contains = existingRange.MergeIfColorIsWithinRange(colorRange);
                if (contains)
                {
                    break;
                }
            }
            if (!contains)
            {
                // The copy is seeded with the incoming range's first color and uses this
                // collection's threshold. Colors[0] always exists because every ColorRange starts
                // with its seed.
                ColorRange copiedRange = new ColorRange(colorRange.Colors[0], _threshold);
                for (int i = 1; i < colorRange.Count; i++)
                {
                    copiedRange.Colors.Add(colorRange.Colors[i]);
                }
                this.Add(copiedRange);
            }
        }

        public long TotalCount
        {
            get
            {
                // This sums the member counts across all groups.
                return this.Sum(x => x.Count);
            }
        }
    }
}
