/*
 * Fits a straight line through colorimeter readings and keeps graph points in pixel space for
 * drawing and hit-testing. ColorimeterGraphPointCollection holds the points, caches one Bounds per
 * reading type, and toggles a point's selection from click coordinates. RecalculateX and
 * RecalculateY take Bounds, such as those from GetBounds, plus a pixel size, and set each point's
 * X and Y, which Within and Distance then use. BestFitLine takes a point list and a reading type,
 * reads each point's transmittance or absorbance through CY, and exposes slope, intercept and a
 * rounded formula string.
 */
using System;
using System.Collections.Generic;

namespace Jalnerel.Colorimeter.Components.Graph
{
    /// <summary>
    /// Holds a line y = Slope·x + Intersection, computed once in the constructor; both properties
    /// have private setters, so they stay fixed after construction.
    /// </summary>
    public class BestFitLine
    {
        public decimal Slope { get; private set; }
        public decimal Intersection { get; private set; }
        /// <summary>
        /// Rounds to a number of decimal places that grows by one for each zero directly after the
        /// decimal point. For 0.0042 with significant 3, the loop finds two such zeros and rounds
        /// to 5 places, giving 0.00420; for any magnitude of 0.1 or more it rounds to exactly
        /// significant decimal places, so 12.3456 becomes 12.346.
        /// </summary>
        public static decimal RoundToSignificant(decimal num, int significant)
        {
            if (num == 0)
            {
                return 0;
            }
            else
            {
                int leftSide = 0;
                // Each pass multiplies by a further power of ten and stops once the scaled
                // magnitude reaches 1, leaving leftSide equal to the count of leading zeros after
                // the point.
                for (int i = 10; Math.Abs(num) * i < 1; i *= 10)
                {
                    leftSide++;
                }
                return decimal.Round(num, significant + leftSide);
            }
        }

        private static decimal Sum(decimal[] values)
        {
            decimal total = 0;
            for (int i = 0; i < values.Length; i++)
            {
                total += values[i];
            }
            return total;

        }
        public string Formula
        {
            get
            {
                string returnValue = "";
                // The three mutually exclusive sign checks write the intercept with its own sign,
                // so a negative one reads "- 0.5" rather than "+ -0.5".
                if (Intersection == 0)
                {
                    returnValue += "y = " + RoundToSignificant(Slope, 3) + "x";
                }
                if (Intersection > 0)
                {
                    returnValue += "y = " + RoundToSignificant(Slope, 3) + "x + " + RoundToSignificant(Intersection, 3);
                }
                if (Intersection < 0)
                {
                    returnValue += "y = " + RoundToSignificant(Slope, 3) + "x - " + RoundToSignificant((0 - Intersection), 3);
                }
                return returnValue;
            }
        }
        /// <summary>
        /// Fails when there are fewer than two points. Two points give the exact line through them;
        /// more give the least-squares fit of the chosen reading type's Y values against CX.
        /// </summary>
        public BestFitLine(List<ColorimeterGraphPoint> points, ColorimeterSupport.ColorimeterReadingType rt)
        {
            if (points.Count < 2)
            {
                throw new Exception("You must select at least 2 points in order to calculate a best fit line.");
            }
            else if (points.Count == 2)
            {
                // With two points the slope is rise over run; for (1,2) and (3,6) it is
                // (2-6)/(1-3) = 2 and the intercept is 2 - 1·2 = 0.
                Slope = (points[0].CY(rt) - points[1].CY(rt)) / (points[0].CX - points[1].CX);
                Intersection = points[0].CY(rt) - points[0].CX * Slope;
            }
            else
            {
                // The means are needed first because every deviation below is measured from them.
                decimal avgX = 0;
                decimal avgY = 0;
                foreach (ColorimeterGraphPoint p in points)
                {
                    avgX += p.CX;
                    avgY += p.CY(rt);
                }
                avgX /= points.Count;
                avgY /= points.Count;

                // Centered deviations give slope = Σ(dx·dy) / Σ(dx²). For (1,2), (2,3), (3,5): the
                // means are 2 and 10/3, the products sum to 3, the squares to 2, so the slope is
                // 1.5 and the intercept is 1/3. The formula string is then "y = 1.5x + 0.333".
                decimal[] xDifference = new decimal[points.Count];
                decimal[] yDifference = new decimal[points.Count];
                decimal[] xyProduct = new decimal[points.Count];
                decimal[] xSquared = new decimal[points.Count];
                for (int i = 0; i < points.Count; i++)
                {
                    xDifference[i] = points[i].CX - avgX;
                    yDifference[i] = points[i].CY(rt) - avgY;
                    xyProduct[i] = xDifference[i] * yDifference[i];
                    xSquared[i] = xDifference[i] * xDifference[i];
                }
                Slope = Sum(xyProduct) / Sum(xSquared);
                // A least-squares line always passes through the mean point, which fixes the
                // intercept.
                Intersection = avgY - Slope * avgX;
            }

        }
    }
    /// <summary>
    /// Data-space ranges of the plotted values, used to map them onto pixels.
    /// </summary>
    public class Bounds
    {
        public decimal XMax { get; set; }
        public decimal XMin { get; set; }
        public decimal YMax { get; set; }
        public decimal YMin { get; set; }
    }
    /// <summary>
    /// A reading that carries both a transmittance and an absorbance Y, plus the pixel position
    /// last computed for one of them.
    /// </summary>
    public class ColorimeterGraphPoint : IComparable
    {
        /// <summary>
        /// Half-width in pixels of the square hit box around a point.
        /// </summary>
        private const int PT_SIZE = 5;
        public ColorimeterGraphPoint(decimal cX, decimal cYTrans, decimal cYAbs, ColorimeterSupport.ColorimeterColor color)
        {
            CX = cX;
            CYTrans = cYTrans;
            CYAbs = cYAbs;
            Color = color;
        }

        // X value on the graph, in pixels
        public int X { get; private set; }

        // Y value on the graph, in pixels
        public int Y { get; private set; }

        // X value on the graph, in user coordinates
        public decimal CX { get; private set; }

        // Transmittance Y value on the graph
        public decimal CYTrans { get; private set; }

        // Absorbance Y value on the graph
        public decimal CYAbs { get; private set; }

        // Y value for the given reading type
        public decimal CY(ColorimeterSupport.ColorimeterReadingType rt)
        {
            // Any reading type other than transmittance yields the absorbance value.
            if (rt == ColorimeterSupport.ColorimeterReadingType.TRANSMITTANCE)
            {
                return CYTrans;
            }
            else
            {
                return CYAbs;
            }
        }

        // Whether this point is "selected" or not
        public bool Selected { get; set; }

        // The color of this point
        public ColorimeterSupport.ColorimeterColor Color { get; private set; }

        // Recalculate X, keeping in account a new min and max
        public void RecalculateX(Bounds bounds, int xPixels)
        {
            X = GetScaledValue(bounds.XMin, bounds.XMax, CX, xPixels);
        }

        // Recalculate Y, keeping in account a new min and max
        public void RecalculateY(ColorimeterSupport.ColorimeterReadingType rt, Bounds bounds, int yPixels)
        {
            // The scaled value is subtracted from the pixel height because screen Y grows
            // downward, so larger readings sit higher.
            if (rt == ColorimeterSupport.ColorimeterReadingType.ABSORBANCE)
            {
                Y = yPixels - GetScaledValue(bounds.YMin, bounds.YMax, CYAbs, yPixels);
            }
            else
            {
                Y = yPixels - GetScaledValue(bounds.YMin, bounds.YMax, CYTrans, yPixels);
            }
        }

        // Return a scaled value for x or y using pixels as the input
        private static int GetScaledValue(decimal min, decimal max, decimal value, decimal actualSize)
        {
            // Maps min..max linearly onto 0..actualSize and truncates toward zero. With min 0, max
            // 2, value 0.5 and 400 pixels it gives 100, so RecalculateY sets Y to 300.
            return (int)((actualSize / (max - min)) * (value - min));
        }

        // Return true if x and y are within + or - (PT_SIZE)
        public bool Within(int a, int b)
        {
            // Bounds are inclusive, so the hit box is 11 by 11 pixels centred on X,Y.
            if (a >= (X - PT_SIZE) && b >= (Y - PT_SIZE) && a <= (X + PT_SIZE) && b <= (Y + PT_SIZE))
            {
                return true;
            }
            return false;
        }

        // Calculate the distance from the pooint itself
        public double Distance(int a, int b)
        {
            // Euclidean distance in pixels between the given coordinates and the point's X,Y.
            return Math.Sqrt((a - X) * (a - X) + (b - Y) * (b - Y));
        }
        /// <summary>
        /// Orders points by CX alone, so sorting puts them left to right; comparing with anything
        /// else throws.
        /// </summary>
        public int CompareTo(object? obj)
        {
            if (obj is ColorimeterGraphPoint other)
            {
                return CX.CompareTo(other.CX);
            }
            throw new ArgumentException("object is not a ColorimeterGraphPoint");
        }
    }
    /// <summary>
    /// A point list that also tracks how many points are selected and caches data-space bounds per
    /// reading type.
    /// </summary>
    public class ColorimeterGraphPointCollection : List<ColorimeterGraphPoint>
    {
        private Bounds? _aBounds = null;
        private Bounds? _tBounds = null;
        /// <summary>
        /// Count seen at the last GetBounds call, used to notice added or removed points.
        /// </summary>
        private int _numReadings = 0;
        private int _numSelected = 0;
        // Return the number of selected points
        public int NumSelected => _numSelected;

        // Select the closest point to the passed x and y
        public bool SelectClosest(int x, int y)
        {
            // Find all points within the passed x and y
            var tempIndices = new List<int>();

            for (int i=0;i<Count;i++)
            {
                if (this[i].Within(x,y))
                {
                    tempIndices.Add(i);
                }
            }

            if (tempIndices.Count == 0)
            {
                return false;
            }
            else if (tempIndices.Count == 1)
            {
                // A click toggles selection, and _numSelected moves with it so NumSelected stays
                // in step.
                if (this[tempIndices[0]].Selected)
                {
                    this[tempIndices[0]].Selected = false;
                    _numSelected--;
                }
                else
                {
                    this[tempIndices[0]].Selected = true;
                    _numSelected++;
                }
                return true;
            }
            else
            {
                // When boxes overlap, the nearest point wins; the strict comparison keeps the
                // earliest index on ties.
                double shortest = this[tempIndices[0]].Distance(x, y);
                int shortestIndex = tempIndices[0];
                for (int i = 0; i < tempIndices.Count; i++)
                {
                    if (this[tempIndices[i]].Distance(x, y) < shortest)
                    {
                        shortest = this[tempIndices[i]].Distance(x, y);
                        shortestIndex = tempIndices[i];
                    }
                }
                if (this[shortestIndex].Selected)
                {
                    this[shortestIndex].Selected = false;
                    _numSelected--;
                }
                else
                {
                    this[shortestIndex].Selected = true;
                    _numSelected++;
                }
                return true;
            }
        }

        // Return the maximums and minimums for the particular reading type - note that
        // if the number of readings has changed since last time, we will need to recalculate
        // everything
        public Bounds GetBounds(ColorimeterSupport.ColorimeterReadingType rt)
        {
            // The caches are cleared only when Count changes; points replaced without a change in
            // Count keep the old bounds.
            if (_numReadings != Count)
            {
                _numReadings = Count;
                _tBounds = null;
                _aBounds = null;
            }
            Bounds bounds = null;
            bool usePreviousBounds = false;
            if (rt == ColorimeterSupport.ColorimeterReadingType.TRANSMITTANCE)
            {
                if (_tBounds != null)
                {
                    usePreviousBounds = true;
                    bounds = _tBounds;
                }
            }
            else if (rt == ColorimeterSupport.ColorimeterReadingType.ABSORBANCE)
            {   
                if (_aBounds != null)
                {
                    usePreviousBounds = true;
                    bounds = _aBounds;
                }
            }
            if (!usePreviousBounds)
            {
                bounds = new Bounds();
                // SortedList keeps keys in order, so the first and last keys are the minimum and
                // maximum.
                SortedList<decimal, byte> x = new SortedList<decimal, byte>();
                SortedList<decimal, byte> y = new SortedList<decimal, byte>();
                // With no points, the Bounds keeps every value at zero and is still cached.
                if (Count > 0)
                {
                    for (int i=0;i<Count;i++)
                    {
                        try
                        {
                            // Add throws on a duplicate key; catching it skips repeated values,
                            // which does not change the extremes.
                            x.Add(this[i].CX, 0);
                        }
                        catch { }
                        if (rt == ColorimeterSupport.ColorimeterReadingType.ABSORBANCE)
                        {
                            try
                            {
                                y.Add(this[i].CYAbs, 0);
                            }
                            catch { }
                        }
                        else
                        {
                            try
                            {
                                y.Add(this[i].CYTrans, 0);
                            }
                            catch { }
                        }
                    }
                    // Keys are ascending, so the last one is the largest.
                    bounds.XMax = x.Keys[x.Keys.Count - 1];
                    bounds.XMin = x.Keys[0];

                    bounds.YMax = y.Keys[y.Keys.Count - 1];
                    bounds.YMin = y.Keys[0];
                }
                // The result is stored for its reading type, and later calls reuse it until Count
                // changes.
                if (rt == ColorimeterSupport.ColorimeterReadingType.TRANSMITTANCE)
                {
                    _tBounds = bounds;
                }
                else
                {
                    _aBounds = bounds;
                }
            }
            return bounds;
        }
    }
}
