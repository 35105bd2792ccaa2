/*
 * Draws the three signal tracks, the sonagram and the transform curve held in SignalView, and
 * turns clicks on the tracks into mark positions. Each picture is a PaintArea with a Graph that
 * supplies its plotting rectangle, and each paint method draws between beginPaint and endPaint.
 * Every time picture maps time linearly to x, from 0 to the track length, so the marks and the
 * sonagram line up across pictures. A click updates a mark, recomputes the transform through
 * SignalView and repaints. setControls rewrites the info label from the same shared state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// The Signal page of the main window: the three tracks with the marks (a left click on them sets
/// mark 1, a right click mark 2), the sonagram of the marked stretch on the same time axis, and
/// the curve at mark 1 with the average spectrum.
/// </summary>
internal class SignalMainFrame : Panel
{
    /// <summary>
    /// Indexed by track number 0 to 2, in the order of SignalView.tracks.
    /// </summary>
    private static readonly string[] trackNames = { "Main", "EGG", "Extra" };
    /// <summary>
    /// Indexed by TransformParams.type, so a type must lie between 0 and 7.
    /// </summary>
    private static readonly string[] typeNames = { "Spectrum", "Smoothed spectrum", "LPC spectrum", "ACF",
        "Modified ACF", "Cepstrum", "Transform 1", "Transform 2" };

    private Label labInfo;
    private PaintArea picSignal, picSonagram, picCurve;
    private Graph signalGraph = new Graph(), sonagramGraph = new Graph(), curveGraph = new Graph();

    internal SignalMainFrame()
    {
        // Docked in reverse order of adding: the label on top, the curve at the bottom.
        picSignal = addPicture(DockStyle.Fill, 0, signalGraph, paintSignal);
        picSonagram = addPicture(DockStyle.Bottom, 150, sonagramGraph, paintSonagram);
        picCurve = addPicture(DockStyle.Bottom, 200, curveGraph, paintCurve);
        picSignal.MouseDown += picSignal_MouseDown;

        labInfo = new Label();
        labInfo.Dock = DockStyle.Top;
        labInfo.Height = 36;
        Controls.Add(labInfo);
    }

    /// <summary>
    /// Every picture is registered with its Graph and repaints through the given method on each
    /// Paint event. A Fill dock sizes the picture itself, so its height only matters for the Bottom
    /// docks.
    /// </summary>
    private PaintArea addPicture(DockStyle dock, int height, Graph graph, Action paint)
    {
        PaintArea picture = new PaintArea();
        picture.Dock = dock;
        picture.Height = height;
        graph.init(picture, 50, 10, 6, 18);
        picture.Paint += delegate { paint(); };
        Controls.Add(picture);
        return picture;
    }

    /// <summary> Shows the mark times and what has been computed. </summary>
    internal void setControls()
    {
        TransformParams p = SignalView.curveParams;
        string text = String.Format(MainWin.numberFormat,
            "Mark 1: {0:0.0} ms   Mark 2: {1:0.0} ms   Length: {2:0.0} ms at {3} Hz\n{4} of the {5} track at mark 1 ({6} pt)",
            ms(SignalView.mark_pt[0]), ms(SignalView.mark_pt[1]), ms(SignalView.numSamples()), SignalView.samplingRate,
            typeNames[p.type], trackNames[p.track], p.windowLength_pt);
        // The sonagram and average parts of the label appear only once those have been computed.
        if (SignalView.sonagram != null)
            text += String.Format(MainWin.numberFormat, "   Sonagram: {0:0.0}-{1:0.0} ms",
                ms(SignalView.sonagramStart), ms(SignalView.sonagramStart + SignalView.sonagramLength));
        if (SignalView.averageY != null)
            text += String.Format(MainWin.numberFormat, "   Average spectrum (green): {0:0.0}-{1:0.0} ms",
                ms(SignalView.averageStart), ms(SignalView.averageStart + SignalView.averageLength));
        labInfo.Text = text;
    }

    /// <summary>
    /// Converts a sample position to milliseconds: 4410 pt at 44100 Hz gives 100.0 ms.
    /// </summary>
    private static double ms(int pos_pt) { return pos_pt * 1000.0 / SignalView.samplingRate; }

    private static unsafe Rectangle area(Graph graph)
    {
        int x, y, w, h;
        graph.getDimensions(&x, &y, &w, &h);
        // Width and height are kept at least 1, so the click mapping, which divides by r.Width,
        // never divides by zero.
        return new Rectangle(x, y, Math.Max(1, w), Math.Max(1, h));
    }

    /// <summary> The x coordinate of a sample position on the time axis of r. </summary>
    private static int xOf(int pos, Rectangle r)
    {
        // The long product keeps pos * width from overflowing: 10,000,000 samples on an 800 px
        // axis gives 8e9, beyond the range of int.
        return r.X + (int)((long)pos * r.Width / SignalView.numSamples());
    }

    private void drawTimeAxis(Graphics g, Rectangle r)
    {
        // Labels both ends of the axis below r and draws mark 1 in red and mark 2 in blue across
        // the full height. Both time pictures use this method, so their marks line up.
        g.DrawString("0 ms", Font, Brushes.Black, r.X, r.Bottom + 2);
        string end = ms(SignalView.numSamples()).ToString("0.0", MainWin.numberFormat) + " ms";
        g.DrawString(end, Font, Brushes.Black, r.Right - g.MeasureString(end, Font).Width, r.Bottom + 2);
        for (int m = 0; m < 2; m++)
        {
            int x = xOf(SignalView.mark_pt[m], r);
            g.DrawLine(m == 0 ? Pens.Red : Pens.Blue, x, r.Top, x, r.Bottom);
        }
    }

    /// <summary> Each track in its strip, as the minimum and maximum of the samples under each pixel column. </summary>
    private void paintSignal()
    {
        Graphics g = picSignal.beginPaint();
        Rectangle r = area(signalGraph);
        // The rectangle is split into three strips, each a third of its height, and each strip is
        // drawn 4 px shorter to leave a gap.
        int len = SignalView.numSamples(), h = r.Height / 3;
        for (int t = 0; t < 3; t++)
        {
            Rectangle s = new Rectangle(r.X, r.Y + t * h, r.Width, h - 4);
            double[] x = SignalView.tracks[t];
            g.DrawRectangle(Pens.Gray, s);
            g.DrawString(trackNames[t], Font, Brushes.Black, 2, s.Y);
            int mid = s.Y + s.Height / 2;
            for (int px = 0; px < s.Width; px++)
            {
                // Column px covers samples a up to b: 44100 samples on 441 px give 100 samples per
                // column. b is at least a+1, so columns still get a sample when there are fewer
                // samples than pixels, and at most the track's length.
                int a = (int)((long)px * len / s.Width), b = Math.Min(x.Length, Math.Max(a + 1, (int)((long)(px + 1) * len / s.Width)));
                // Starting at 0 keeps the zero line inside every drawn bar.
                double min = 0, max = 0;
                for (int i = a; i < b; i++)
                {
                    min = Math.Min(min, x[i]);
                    max = Math.Max(max, x[i]);
                }
                // A sample of 1 reaches the top edge of the strip and -1 the bottom. The check
                // skips columns that lie past the end of a track shorter than len.
                if (a < b) g.DrawLine(Pens.Black, s.X + px, mid - (int)(max * s.Height / 2), s.X + px, mid - (int)(min * s.Height / 2));
            }
        }
        drawTimeAxis(g, r);
        picSignal.endPaint();
    }

    private void paintSonagram()
    {
        Graphics g = picSonagram.beginPaint();
        Rectangle r = area(sonagramGraph);
        if (SignalView.sonagramImage != null)
        {
            // Nearest-neighbour sampling with a half-pixel offset keeps each cell of the stretched
            // image a sharp block aligned to the frame.
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            // The image spans only the sonagram's own stretch, placed on the same time axis as the
            // tracks.
            int x0 = xOf(SignalView.sonagramStart, r), x1 = xOf(SignalView.sonagramStart + SignalView.sonagramLength, r);
            g.DrawImage(SignalView.sonagramImage, new Rectangle(x0, r.Y, Math.Max(1, x1 - x0), r.Height));
        }
        g.DrawRectangle(Pens.Gray, r);
        // The top edge stands for half the sampling rate, the bottom edge for 0 Hz.
        g.DrawString((SignalView.samplingRate / 2).ToString(MainWin.numberFormat) + " Hz", Font, Brushes.Black, 0, r.Y);
        g.DrawString("0 Hz", Font, Brushes.Black, 0, r.Bottom - Font.Height);
        drawTimeAxis(g, r);
        picSonagram.endPaint();
    }

    /// <summary> The curve (black) and, over Hz, the average spectrum (green), scaled to fit. </summary>
    private void paintCurve()
    {
        Graphics g = picCurve.beginPaint();
        Rectangle r = area(curveGraph);
        g.DrawRectangle(Pens.Gray, r);
        // The average spectrum runs over Hz, so it is drawn only when the curve does too, letting
        // both share one x axis.
        bool withAverage = SignalView.averageY != null && SignalView.curveParams.unitIsHz();
        double[][] x = withAverage ? new[] { SignalView.curveX, SignalView.averageX } : new[] { SignalView.curveX };
        double[][] y = withAverage ? new[] { SignalView.curveY, SignalView.averageY } : new[] { SignalView.curveY };
        // Both curves share one scale: x runs from 0 to the largest x of either curve, and y from
        // the smallest to the largest value of either.
        double xMax = 0, yMin = double.MaxValue, yMax = double.MinValue;
        for (int c = 0; c < x.Length; c++)
            for (int i = 0; i < x[c].Length; i++)
            {
                xMax = Math.Max(xMax, x[c][i]);
                yMin = Math.Min(yMin, y[c][i]);
                yMax = Math.Max(yMax, y[c][i]);
            }
        // DrawLines needs at least two points, and a non-positive xMax would break the x scaling,
        // so in those cases only the frame is shown.
        if (SignalView.curveX.Length < 2 || xMax <= 0) { picCurve.endPaint(); return; }
        // A flat curve gets a range of 2 around its value, so the y scaling never divides by zero.
        if (yMax - yMin < 1e-9) { yMin -= 1; yMax += 1; }
        for (int c = 0; c < x.Length; c++)
        {
            PointF[] points = new PointF[x[c].Length];
            for (int i = 0; i < points.Length; i++)
                points[i] = new PointF((float)(r.X + x[c][i] * r.Width / xMax), (float)(r.Bottom - (y[c][i] - yMin) * r.Height / (yMax - yMin)));
            g.DrawLines(c == 0 ? Pens.Black : Pens.Green, points);
        }
        string unit = SignalView.curveParams.unitIsHz() ? " Hz" : " ms";
        string end = xMax.ToString("0.#", MainWin.numberFormat) + unit;
        g.DrawString(yMax.ToString("0.##", MainWin.numberFormat), Font, Brushes.Black, 0, r.Y);
        g.DrawString(yMin.ToString("0.##", MainWin.numberFormat), Font, Brushes.Black, 0, r.Bottom - Font.Height);
        g.DrawString("0" + unit, Font, Brushes.Black, r.X, r.Bottom + 2);
        g.DrawString(end, Font, Brushes.Black, r.Right - g.MeasureString(end, Font).Width, r.Bottom + 2);
        picCurve.endPaint();
    }

    /// <summary> A left click sets mark 1, a right click mark 2; the curve at mark 1 is recomputed. </summary>
    private void picSignal_MouseDown(object sender, MouseEventArgs e)
    {
        Rectangle r = area(signalGraph);
        // The inverse of xOf: with r.X 50, a width of 500 and 1000 samples, a click at x 300 gives
        // sample 500. The next line clamps the result to a valid sample.
        int pos = (int)((long)(e.X - r.X) * SignalView.numSamples() / r.Width);
        // Any button other than the right one sets mark 1.
        SignalView.mark_pt[e.Button == MouseButtons.Right ? 1 : 0] = Math.Max(0, Math.Min(SignalView.numSamples() - 1, pos));
        // The transform is always taken at mark 1, so moving mark 2 also recomputes it.
        // Invalidate(true) then repaints all three pictures.
        SignalView.calcTransformedSignal(SignalView.mark_pt[0], SignalView.transformParams);
        SignalView.calcTransformedCurve(SignalView.transformParams);
        setControls();
        Invalidate(true);
    }
}
