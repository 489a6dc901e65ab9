using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Jalnerel.Colorimeter.Components.Project;

namespace Jalnerel.Colorimeter.Components.Graph
{
    /// <summary>
    /// Draws a sequence's readings against X, in transmittance or absorbance, with the chosen line
    /// style and the best-fit line through the selected points.
    /// </summary>
    public class Graph
    {
        public enum DrawMode
        {
            NO_LINE,
            CURVED_LINE,
            STRAIGHT_LINE
        }

        // Room left of and below the plot for the axis labels, and above and right of it
        private const int MARGIN_LEFT = 60;
        private const int MARGIN_BOTTOM = 40;
        private const int MARGIN_OTHER = 20;
        private const int PT_SIZE = 4;

        private ColorimeterGraphPointCollection points = new ColorimeterGraphPointCollection();
        private ColorimeterReadingType readingType = ColorimeterReadingType.TRANSMITTANCE;
        private DrawMode drawMode = DrawMode.NO_LINE;
        private bool showBestFitLine;

        public string XAxisLabel { get; set; } = "X-Axis";

        public void AddPoint(Reading reading)
        {
            // A reading whose X is not a number has no place on the X axis.
            if (!decimal.TryParse(reading.X, out decimal x))
                return;

            points.Add(new ColorimeterGraphPoint(x, (decimal)reading.Transmittance, (decimal)reading.Absorbance, reading.Color));
            points.Sort();
        }

        public void ClearPoints()
        {
            points = new ColorimeterGraphPointCollection();
            showBestFitLine = false;
        }

        /// <summary>
        /// x and y are in the coordinates of the surface that DrawGraph last drew on.
        /// </summary>
        public void SelectPoint(int x, int y)
        {
            points.SelectClosest(x - MARGIN_LEFT, y - MARGIN_OTHER);
        }

        public void DrawBestFitLine()
        {
            showBestFitLine = true;
        }

        public void ChangeReadingType(ColorimeterReadingType rt)
        {
            readingType = rt;
        }

        public void ChangeDrawMode(DrawMode mode)
        {
            drawMode = mode;
        }

        public void DrawGraph(Graphics g)
        {
            // A partial repaint clips to the part being repainted; the plot takes the whole surface.
            g.ResetClip();
            RectangleF area = g.VisibleClipBounds;
            int width = (int)area.Width - MARGIN_LEFT - MARGIN_OTHER;
            int height = (int)area.Height - MARGIN_BOTTOM - MARGIN_OTHER;
            if (width <= 0 || height <= 0)
                return;

            g.Clear(Color.White);
            using Font font = new Font(FontFamily.GenericSansSerif, 8);
            Bounds bounds = GetBounds();

            // Axes, with the range of each at its ends
            g.DrawLine(Pens.Black, MARGIN_LEFT, MARGIN_OTHER, MARGIN_LEFT, MARGIN_OTHER + height);
            g.DrawLine(Pens.Black, MARGIN_LEFT, MARGIN_OTHER + height, MARGIN_LEFT + width, MARGIN_OTHER + height);
            g.DrawString(XAxisLabel, font, Brushes.Black, MARGIN_LEFT + width / 2, MARGIN_OTHER + height + 20);
            g.DrawString(bounds.XMin.ToString("0.###"), font, Brushes.Black, MARGIN_LEFT, MARGIN_OTHER + height + 4);
            g.DrawString(bounds.XMax.ToString("0.###"), font, Brushes.Black, MARGIN_LEFT + width - 30, MARGIN_OTHER + height + 4);
            g.DrawString(Localization.Localization.GetString(readingType == ColorimeterReadingType.ABSORBANCE ? "Absorbance" : "Transmittance"),
                font, Brushes.Black, 2, MARGIN_OTHER + height / 2);
            g.DrawString(bounds.YMax.ToString("0.###"), font, Brushes.Black, 2, MARGIN_OTHER);
            g.DrawString(bounds.YMin.ToString("0.###"), font, Brushes.Black, 2, MARGIN_OTHER + height - 12);

            g.TranslateTransform(MARGIN_LEFT, MARGIN_OTHER);
            foreach (ColorimeterGraphPoint p in points)
            {
                p.RecalculateX(bounds, width);
                p.RecalculateY(readingType, bounds, height);
            }

            Point[] line = points.Select(p => new Point(p.X, p.Y)).ToArray();
            if (line.Length > 1 && drawMode == DrawMode.STRAIGHT_LINE)
                g.DrawLines(Pens.Gray, line);
            else if (line.Length > 1 && drawMode == DrawMode.CURVED_LINE)
                g.DrawCurve(Pens.Gray, line);

            foreach (ColorimeterGraphPoint p in points)
            {
                using (Brush brush = new SolidBrush(ToColor(p.Color)))
                    g.FillEllipse(brush, p.X - PT_SIZE, p.Y - PT_SIZE, PT_SIZE * 2, PT_SIZE * 2);
                if (p.Selected)
                    g.DrawRectangle(Pens.Black, p.X - PT_SIZE - 2, p.Y - PT_SIZE - 2, PT_SIZE * 2 + 4, PT_SIZE * 2 + 4);
            }

            if (showBestFitLine)
                DrawBestFit(g, font, bounds, width, height);
            g.ResetTransform();
        }

        /// <summary>
        /// The line is drawn across the whole X range; with fewer than two points selected,
        /// BestFitLine's message is shown instead.
        /// </summary>
        private void DrawBestFit(Graphics g, Font font, Bounds bounds, int width, int height)
        {
            try
            {
                var fit = new BestFitLine(points.Where(p => p.Selected).ToList(), readingType);
                decimal yStart = fit.Slope * bounds.XMin + fit.Intersection;
                decimal yEnd = fit.Slope * bounds.XMax + fit.Intersection;
                var start = new ColorimeterGraphPoint(bounds.XMin, yStart, yStart, ColorimeterColor.Red);
                var end = new ColorimeterGraphPoint(bounds.XMax, yEnd, yEnd, ColorimeterColor.Red);
                foreach (ColorimeterGraphPoint p in new[] { start, end })
                {
                    p.RecalculateX(bounds, width);
                    p.RecalculateY(readingType, bounds, height);
                }

                using Pen pen = new Pen(Color.Magenta, 2);
                g.DrawLine(pen, start.X, start.Y, end.X, end.Y);
                g.DrawString(fit.Formula, font, Brushes.Magenta, 4, 4);
            }
            catch (Exception ex)
            {
                g.DrawString(ex.Message, font, Brushes.Black, 4, 4);
            }
        }

        /// <summary>
        /// The points' bounds, widened where every point has the same value so that the scale
        /// does not divide by zero.
        /// </summary>
        private Bounds GetBounds()
        {
            Bounds b = points.GetBounds(readingType);
            var bounds = new Bounds { XMin = b.XMin, XMax = b.XMax, YMin = b.YMin, YMax = b.YMax };
            if (bounds.XMax == bounds.XMin)
            {
                bounds.XMin -= 1;
                bounds.XMax += 1;
            }

            if (bounds.YMax == bounds.YMin)
            {
                bounds.YMin -= 1;
                bounds.YMax += 1;
            }

            return bounds;
        }

        private static Color ToColor(ColorimeterColor color) => color switch
        {
            ColorimeterColor.Red => Color.Red,
            ColorimeterColor.Green => Color.Green,
            _ => Color.Blue
        };
    }
}
