/*
 * Decides whether two screen rectangles are the same or touch along one edge. The constructor
 * fixes a reference rectangle and a candidate rectangle. Each property then compares the candidate
 * against the reference. Touching means the two edges meet exactly, with no gap and no overlap,
 * and the shorter side lies wholly within the span of the longer side. Screens that touch but are
 * staggered, so that neither side contains the other, report false.
 */
using System.Drawing;

namespace WallpaperMagica
{
    public class ScreenAdjacencyChecker
    {
        /// <summary>
        /// Both rectangles are copied in once by the constructor and never changed afterwards, so
        /// each property always answers for the same pair.
        /// </summary>
        private Rectangle screenToCheckAgainst;
        private Rectangle screenBeingChecked;

        public ScreenAdjacencyChecker(Rectangle screenToCheckAgainst, Rectangle screenBeingChecked)
        {
            this.screenToCheckAgainst = screenToCheckAgainst;
            this.screenBeingChecked = screenBeingChecked;
        }

        /// <summary>
        /// All four of X, Y, Width and Height must match; a screen at the same spot with a
        /// different size counts as a different screen.
        /// </summary>
        public bool IsSameScreen
        {
            get
            {
                return
                    screenToCheckAgainst.X == screenBeingChecked.X
                    && screenToCheckAgainst.Y == screenBeingChecked.Y
                    && screenToCheckAgainst.Width == screenBeingChecked.Width
                    && screenToCheckAgainst.Height == screenBeingChecked.Height
                    ;
            }
        }

        /// <summary>
        /// True when the candidate sits directly to the right of the reference. For example,
        /// reference (0,0,1920,1080) and candidate (1920,-100,1920,1200): 0+1920 equals 1920, the
        /// heights are 1080 &lt;= 1200, 0 &gt;= -100, and 0+100+1080 = 1180 is not above 1200, so
        /// the result is true.
        /// </summary>
        public bool IsRightAdjacent
        {
            get
            {
                bool result;
                if (screenToCheckAgainst.X + screenToCheckAgainst.Width == screenBeingChecked.X)
                {
                    // The test picks the shorter screen as the one that must fit inside the taller
                    // one's vertical span. Equal heights take this branch, so they only pass when
                    // the Y values are equal.
                    if (screenToCheckAgainst.Height <= screenBeingChecked.Height)
                    {
                        result =
                            screenToCheckAgainst.Y >= screenBeingChecked.Y
                            &&
                            !(screenToCheckAgainst.Y - screenBeingChecked.Y + screenToCheckAgainst.Height > screenBeingChecked.Height)
                            ;
                    }
                    else
                    {
                        // Here the reference is taller, so the candidate's top must be at or below
                        // the reference's top, and its bottom must not pass the reference's
                        // bottom.
                        result =
                            screenBeingChecked.Y >= screenToCheckAgainst.Y
                            &&
                            !(screenBeingChecked.Y - screenToCheckAgainst.Y + screenBeingChecked.Height > screenToCheckAgainst.Height)
                            ;
                    }
                }
                else
                {
                    result = false;
                }

                return result;
            }
        }

        /// <summary>
        /// This mirrors IsRightAdjacent: the candidate's right edge must equal the reference's left
        /// edge, and the same vertical containment rule applies.
        /// </summary>
        public bool IsLeftAdjacent
        {
            get
            {
                if (screenToCheckAgainst.X == screenBeingChecked.X + screenBeingChecked.Width)
                {
                    if (screenToCheckAgainst.Height <= screenBeingChecked.Height)
                    {
                        return
                            screenToCheckAgainst.Y >= screenBeingChecked.Y
                            &&
                            !(screenToCheckAgainst.Y - screenBeingChecked.Y + screenToCheckAgainst.Height > screenBeingChecked.Height)
                            ;
                    }
                    else
                    {
                        return
                            screenBeingChecked.Y >= screenToCheckAgainst.Y
                            &&
                            !(screenBeingChecked.Y - screenToCheckAgainst.Y + screenBeingChecked.Height > screenToCheckAgainst.Height)
                            ;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// True when the candidate starts exactly at the reference's bottom edge. Containment is
        /// checked on X and Width instead of Y and Height, and the narrower screen must lie within
        /// the wider one's horizontal span.
        /// </summary>
        public bool IsBottomAdjacent
        {
            get
            {
                if (screenToCheckAgainst.Y + screenToCheckAgainst.Height == screenBeingChecked.Y)
                {
                    if (screenToCheckAgainst.Width <= screenBeingChecked.Width)
                    {
                        return
                            screenToCheckAgainst.X >= screenBeingChecked.X
                            &&
                            !(screenToCheckAgainst.X - screenBeingChecked.X + screenToCheckAgainst.Width > screenBeingChecked.Width)
                            ;
                    }
                    else
                    {
                        return
                            screenBeingChecked.X >= screenToCheckAgainst.X
                            &&
                            !(screenBeingChecked.X - screenToCheckAgainst.X + screenBeingChecked.Width > screenToCheckAgainst.Width)
                            ;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// The candidate's bottom edge must equal the reference's top edge. The horizontal
        /// containment test is the same one IsBottomAdjacent uses.
        /// </summary>
        public bool IsTopAdjacent
        {
            get
            {
                if (screenToCheckAgainst.Y == screenBeingChecked.Y + screenBeingChecked.Height)
                {
                    if (screenToCheckAgainst.Width <= screenBeingChecked.Width)
                    {
                        return
                            screenToCheckAgainst.X >= screenBeingChecked.X
                            &&
                            !(screenToCheckAgainst.X - screenBeingChecked.X + screenToCheckAgainst.Width > screenBeingChecked.Width)
                            ;
                    }
                    else
                    {
                        return
                            screenBeingChecked.X >= screenToCheckAgainst.X
                            &&
                            !(screenBeingChecked.X - screenToCheckAgainst.X + screenBeingChecked.Width > screenToCheckAgainst.Width)
                            ;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
