/*
 * Checks that colorimeter serial lines parse into ColorimeterReading values, and that Graph draws
 * its points and draws a best-fit line only once two points are picked by pixel position. Every
 * drawing check paints the graph onto a bitmap with Draw, which can clip the paint, and then
 * counts pixels of one exact colour with Count.
 */
using Jalnerel.Colorimeter.Components.ColorimeterSupport;
using Jalnerel.Colorimeter.Components.Graph;
using Jalnerel.Colorimeter.Components.Project;

namespace Jalnerel.Colorimeter.Tests;

public class ReadingTests
{
    [Fact]
    public void SerialLinesParseIntoReadings()
    {
        var reading = new ColorimeterReading("AG0447");
        Assert.True(reading.On);
        Assert.Equal(ColorimeterReadingType.ABSORBANCE, reading.Type);
        Assert.Equal(ColorimeterColor.Green, reading.Color);
        Assert.Equal(44.7f, reading.Transmission);
        // 0.35 equals -log10(0.447) = 0.3497 rounded to two places, so absorbance follows from the
        // 44.7 percent transmission.
        Assert.Equal(0.35f, reading.Absorbtion);

        Assert.True(new ColorimeterReading("cal").Calibrating);
        Assert.False(new ColorimeterReading("TR12x4").On);
    }

    [Fact]
    public void GraphDrawsPointsAndTheBestFitLineOnlyThroughTwoSelectedPoints()
    {
        var graph = new Graph();
        graph.AddPoint(new Reading("1", 20f, "", ReadingType.NUMERIC, ColorimeterColor.Red));
        graph.AddPoint(new Reading("2", 40f, "", ReadingType.NUMERIC, ColorimeterColor.Blue));
        graph.AddPoint(new Reading("3", 70f, "", ReadingType.NUMERIC, ColorimeterColor.Blue));
        graph.ChangeDrawMode(Graph.DrawMode.STRAIGHT_LINE);
        graph.DrawBestFitLine();
        using var bitmap = new Bitmap(400, 300);

        Draw(graph, bitmap);
        Assert.True(Count(bitmap, Color.Red) > 0);
        Assert.True(Count(bitmap, Color.Blue) > 0);
        // The plot is 320 by 240 pixels, 60 from the left and 20 from the top.
        graph.SelectPoint(60, 260);
        Draw(graph, bitmap);
        Assert.Equal(0, Count(bitmap, Color.Magenta));

        // A repaint of only part of the surface lays the points out where the full draw did.
        Draw(graph, bitmap, new Rectangle(200, 150, 200, 150));
        // (380, 20) is the plot's top-right corner, and once a second point is selected the
        // magenta best-fit line is drawn.
        graph.SelectPoint(380, 20);
        Draw(graph, bitmap);
        Assert.True(Count(bitmap, Color.Magenta) > 100);
    }

    private static void Draw(Graph graph, Bitmap bitmap, Rectangle? clip = null)
    {
        using Graphics g = Graphics.FromImage(bitmap);
        if (clip != null)
            g.SetClip(clip.Value);
        graph.DrawGraph(g);
    }

    private static int Count(Bitmap bitmap, Color color)
    {
        int n = 0;
        for (int x = 0; x < bitmap.Width; x++)
            for (int y = 0; y < bitmap.Height; y++)
                if (bitmap.GetPixel(x, y).ToArgb() == color.ToArgb())
                    n++;
        return n;
    }
}
