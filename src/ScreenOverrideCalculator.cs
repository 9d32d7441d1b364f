/*
 * Builds the list of screens to draw on, either from a user override string or from the detected
 * screen rectangles. An override lists screens separated by '|'. Each screen has four
 * comma-separated expressions for X, Y, width and height, and an expression may refer to a
 * detected screen, as in "w1". Every resulting descriptor is given Destinations: its bounds, split
 * in two where they cross the X or Y origin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace WallpaperMagica
{
    public class ScreenOverrideCalculator
    {
        private Logger _logger;
        /// <summary>
        /// This is set at the start of each GetScreens call and read by Parse to resolve references
        /// to a screen; it must be set before any expression is evaluated.
        /// </summary>
        private Rectangle[] _allScreens;

        public ScreenOverrideCalculator(Logger logger)
        {
            _logger = logger;
        }

        public List<ScreenDescriptor> GetScreens(string overrideString, Rectangle[] allScreens)
        {
            _allScreens = allScreens;
            List<ScreenDescriptor> results = new List<ScreenDescriptor>();
            if (!string.IsNullOrEmpty(overrideString))
            {
                var overrideStrings =  overrideString.Split('|');
                var keyIndex = 0;
                foreach (var ovr in overrideStrings)
                {
                    // Any failure while parsing one entry is logged and that entry is skipped, for
                    // example fewer than four parts, a bad token, a screen index out of range, or
                    // division by zero. keyIndex only advances for entries that succeed, so the
                    // keys stay consecutive. Parts beyond the fourth are ignored.
                    try
                    {
                        var parts = ovr.Split(',');
                        var x = this.GetScreenValueFromOverride(parts[0]);
                        var y = this.GetScreenValueFromOverride(parts[1]);
                        var width = this.GetScreenValueFromOverride(parts[2]);
                        var height = this.GetScreenValueFromOverride(parts[3]);

                        Rectangle r = new Rectangle(x, y, width, height);

                        ScreenDescriptor screenDescriptor = new ScreenDescriptor();
                        screenDescriptor.ScreenKey = string.Format("{0}", keyIndex++);
                        screenDescriptor.Bounds = r;
                        screenDescriptor.Destinations = this.GetScreenDestinations(r);
                        results.Add(screenDescriptor);
                    }
                    catch (Exception ex)
                    {
                        _logger.Log("Failed to parse screen override [{0}] {1}",ovr,ex.Message);
                    }
                }

                _logger.Log("Override: " + string.Join("; ", results.Select(x => x.Bounds)));
            }
            else
            {
                // With no override, each detected screen becomes one descriptor, keyed by its
                // index.
                for(int i = 0;i < _allScreens.Length;i++)
                {
                    Rectangle r = _allScreens[i];
                    ScreenDescriptor screenDescriptor = new ScreenDescriptor();
                    screenDescriptor.ScreenKey = string.Format("{0}", i);
                    screenDescriptor.Bounds = r;
                    screenDescriptor.Destinations = this.GetScreenDestinations(r);
                    results.Add(screenDescriptor);
                }
            }

            return results;
        }

        /// <summary>
        /// Evaluates one coordinate expression. '+' separates terms, and within a term '/' chains
        /// integer division from left to right; there is no other operator. For example, with
        /// screen 1 at X 1920 and width 1920, "x1+w1/2" gives 1920 + 1920/2 = 2880.
        /// </summary>
        private int GetScreenValueFromOverride(string ovr)
        {
            var segments = ovr.Split('+');

            List<int> segmentResults = new List<int>();

            foreach (var seg in segments)
            {
                var factors = seg.Split('/');
                List<int> factorValues = new List<int>();
                foreach (var factor in factors)
                {
                    factorValues.Add(this.Parse(factor));
                }

                int? quotient = null;
                foreach (var factorValue in factorValues)
                {
                    if(!quotient.HasValue)
                    {
                        quotient = factorValue;
                    }
                    else
                    {
                        // Integer division truncates toward zero, so "w0/3" with a width of 1000
                        // yields 333.
                        quotient = quotient / factorValue;
                    }
                }

                if (quotient.HasValue)
                {
                    segmentResults.Add(quotient.Value);
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }

            {
                int? sum = null;
                foreach (var segment in segmentResults)
                {
                    if (!sum.HasValue)
                    {
                        sum = segment;
                    }
                    else
                    {
                        sum = sum + segment;
                    }
                }

                if (sum.HasValue)
                {
                    return sum.Value;
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// A token is either a plain integer, which may be negative, or a letter x, y, w or h
        /// followed by a screen index into _allScreens. An unknown letter leaves value at 0, the
        /// value TryParse set when it failed. A token like "x" with no digits, or an empty token,
        /// throws instead.
        /// </summary>
        private int Parse(string token)
        {
            int value;
            if(!int.TryParse(token,out value))
            {
                var screenNumber = int.Parse(token.Substring(1,token.Length - 1));
                switch(token[0])
                {
                    case 'x':
                        value = _allScreens[screenNumber].X;
                        break;
                    case 'y':
                        value = _allScreens[screenNumber].Y;
                        break;
                    case 'w':
                        value = _allScreens[screenNumber].Width;
                        break;
                    case 'h':
                        value = _allScreens[screenNumber].Height;
                        break;
                }
            }

            return value;
        }


        /// <summary>
        /// Splits bounds that straddle the X origin into a part left of 0 and a part from 0. For
        /// example, (-1280,0,3200,1080) gives (-1280,0,1280,1080) and (0,0,1920,1080). Only one
        /// axis is split, and X is checked first.
        /// </summary>
        private List<Rectangle> GetScreenDestinations(Rectangle bounds)
        {
            List<Rectangle> results = new List<Rectangle>();

            if(bounds.X < 0 && bounds.X + bounds.Width > 0)
            {
                {
                    Rectangle r = new Rectangle()
                    {
                        X = bounds.X,
                        Y = bounds.Y,
                        Width = 0 - bounds.X,
                        Height = bounds.Height
                    };
                    results.Add(r);
                }
                {
                    Rectangle r = new Rectangle()
                    {
                        X = 0,
                        Y = bounds.Y,
                        Width = bounds.Width + bounds.X,
                        Height = bounds.Height
                    };
                    results.Add(r);
                }
            }
            else if (bounds.Y < 0 && bounds.Y + bounds.Height > 0)
            {
                {
                    Rectangle r = new Rectangle()
                    {
                        X = bounds.X,
                        Y = bounds.Y,
                        Width = bounds.Width,
                        Height = 0 - bounds.Y
                    };
                    results.Add(r);
                }
                {
                    Rectangle r = new Rectangle()
                    {
                        X = bounds.X,
                        Y = 0,
                        Width = bounds.Width,
                        Height = bounds.Height + bounds.Y
                    };
                    results.Add(r);
                }
            }
            else
            {
                {
                    // Bounds that do not cross either origin are kept whole as a single
                    // destination.
                    Rectangle r = new Rectangle()
                    {
                        X = bounds.X,
                        Y = bounds.Y,
                        Width = bounds.Width,
                        Height = bounds.Height
                    };

                    results.Add(r);
                }
            }

            return results;
        }
    }
}
