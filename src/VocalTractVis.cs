using System;
using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// The 3D view of the vocal tract: its 40 sections drawn as a tube in perspective. A plain
/// stand-in for the OpenGL renderer, which the program cannot reach here: the tube is drawn with
/// System.Drawing on the OpenGlPicture, the faces sorted from far to near, lit by one light at the
/// viewer. Model space is the tract's own: x forward (the mouth), y up (the pharynx), z out of the
/// midsagittal plane. The tube is turned around the middle of its centre line, first by
/// zRotation_deg around the z axis, then by yRotation_deg around the vertical axis, and seen from
/// distance_cm along the z axis.
/// </summary>
internal unsafe class VocalTractVis : IDisposable
{
    /// <summary> Points on each ring of the tube. </summary>
    private const int RING_POINTS = 16;

    private VocalTract* tract;
    private OpenGlPicture picture;
    private Pen wirePen = new Pen(Color.DarkRed);
    private Pen centerLinePen = new Pen(Color.Blue, 2);
    private SolidBrush pointBrush = new SolidBrush(Color.Black);

    /// <summary> Draw the centre line, and a marker at each centre-line point. </summary>
    internal bool showCenterLine = true, showControlPoints = true;
    /// <summary> 0: wire frame (the edges of the faces); 1: filled surfaces, shaded. </summary>
    internal int renderMode = 1;
    /// <summary> Also draw the faces turned away from the viewer (the inside of the tube). </summary>
    internal bool renderBothSides = false;
    /// <summary> Distance of the viewer from the middle of the tract. </summary>
    internal double distance_cm = 16.5;
    internal double yRotation_deg = 30.0, zRotation_deg = 0.0;

    // The view of the current display(): the middle of the centre line, the turns and the picture.
    private double midX, midY, cosZ, sinZ, cosY, sinY, focal;
    private float width, height;

    /// <summary> One face of the tube on the picture, its depth, its light and whether it faces the viewer. </summary>
    private class Face
    {
        internal double depth, light;
        internal PointF[] points;
        internal bool front;
    }

    internal VocalTractVis(VocalTract* tract, OpenGlPicture picture)
    {
        this.tract = tract;
        this.picture = picture;
    }

    /// <summary>
    /// Draws the tract into the picture's buffer now; with show the buffer is shown on the screen at
    /// once, otherwise at the picture's next repaint.
    /// </summary>
    internal void display(bool show)
    {
        Graphics g = picture.beginPaint();
        int n = VocalTract.NUM_SECTIONS;
        double[] px = new double[n], py = new double[n], radius = new double[n];
        for (int s = 0; s < n; s++)
        {
            double* section = (double*)((byte*)tract + VocalTract.SECTION_OFFSET + s * VocalTract.SECTION_SIZE);
            radius[s] = Math.Sqrt(section[0] / Math.PI);
            px[s] = section[2];
            py[s] = section[3];
        }

        double minX = px[0], maxX = px[0], minY = py[0], maxY = py[0];
        for (int s = 1; s < n; s++)
        {
            minX = Math.Min(minX, px[s]); maxX = Math.Max(maxX, px[s]);
            minY = Math.Min(minY, py[s]); maxY = Math.Max(maxY, py[s]);
        }
        midX = (minX + maxX) / 2.0; midY = (minY + maxY) / 2.0;
        cosZ = Math.Cos(zRotation_deg * Math.PI / 180.0); sinZ = Math.Sin(zRotation_deg * Math.PI / 180.0);
        cosY = Math.Cos(yRotation_deg * Math.PI / 180.0); sinY = Math.Sin(yRotation_deg * Math.PI / 180.0);
        width = picture.ClientSize.Width; height = picture.ClientSize.Height;
        focal = Math.Min(width, height);

        // The rings: around each centre-line point, perpendicular to the centre line.
        double[,][] ring = new double[n, RING_POINTS][];
        for (int s = 0; s < n; s++)
        {
            int a = Math.Max(s - 1, 0), b = Math.Min(s + 1, n - 1);
            double tx = px[b] - px[a], ty = py[b] - py[a], length = Math.Sqrt(tx * tx + ty * ty);
            for (int j = 0; j < RING_POINTS; j++)
            {
                double phi = 2.0 * Math.PI * j / RING_POINTS, r = radius[s];
                ring[s, j] = view(px[s] - r * Math.Cos(phi) * ty / length, py[s] + r * Math.Cos(phi) * tx / length, r * Math.Sin(phi));
            }
        }

        // The faces between consecutive rings, far ones first; a face is lit by how squarely it
        // faces the viewer.
        List<Face> faces = new List<Face>();
        for (int s = 0; s < n - 1; s++)
        {
            for (int j = 0; j < RING_POINTS; j++)
            {
                double[][] v = { ring[s, j], ring[s, (j + 1) % RING_POINTS], ring[s + 1, (j + 1) % RING_POINTS], ring[s + 1, j] };
                bool behind = false;
                for (int k = 0; k < 4; k++) if (v[k][2] > -0.1) behind = true;
                if (behind) continue;     // Behind the viewer.
                double[] c = new double[3], d1 = new double[3], d2 = new double[3];
                for (int k = 0; k < 3; k++)
                {
                    c[k] = (v[0][k] + v[1][k] + v[2][k] + v[3][k]) / 4.0;
                    d1[k] = v[2][k] - v[0][k];
                    d2[k] = v[3][k] - v[1][k];
                }
                double nx = d1[1] * d2[2] - d1[2] * d2[1], ny = d1[2] * d2[0] - d1[0] * d2[2], nz = d1[0] * d2[1] - d1[1] * d2[0];
                double facing = -(nx * c[0] + ny * c[1] + nz * c[2]);
                if (facing <= 0.0 && !renderBothSides) continue;
                double light = Math.Abs(facing) / (Math.Sqrt((nx * nx + ny * ny + nz * nz) * (c[0] * c[0] + c[1] * c[1] + c[2] * c[2])) + 1e-12);
                Face face = new Face();
                face.depth = -c[2];
                face.points = new PointF[4];
                for (int k = 0; k < 4; k++) face.points[k] = project(v[k]);
                face.light = light;
                face.front = facing > 0.0;
                faces.Add(face);
            }
        }
        faces.Sort(farFirst);

        foreach (Face face in faces)
        {
            if (renderMode == 0)
            {
                g.DrawPolygon(wirePen, face.points);
            }
            else
            {
                double shade = 0.25 + 0.75 * face.light;
                Color color = face.front ? Color.FromArgb((int)(235 * shade), (int)(130 * shade), (int)(120 * shade)) :
                    Color.FromArgb((int)(150 * shade), (int)(50 * shade), (int)(50 * shade));
                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.FillPolygon(brush, face.points);
                }
            }
        }

        PointF[] center = new PointF[n];
        for (int s = 0; s < n; s++) center[s] = project(view(px[s], py[s], 0.0));
        if (showCenterLine) g.DrawLines(centerLinePen, center);
        if (showControlPoints)
        {
            foreach (PointF p in center) g.FillRectangle(pointBrush, p.X - 2, p.Y - 2, 5, 5);
        }

        if (show) picture.endPaint();
    }

    /// <summary>
    /// Turns a model point and moves it in front of the viewer, who sits at the origin and looks
    /// along -z.
    /// </summary>
    private double[] view(double x, double y, double z)
    {
        double x1 = (x - midX) * cosZ - (y - midY) * sinZ;
        double y1 = (x - midX) * sinZ + (y - midY) * cosZ;
        return new double[] { x1 * cosY + z * sinY, y1, -x1 * sinY + z * cosY - distance_cm };
    }

    private PointF project(double[] v)
    {
        return new PointF((float)(width / 2 + focal * v[0] / -v[2]), (float)(height / 2 - focal * v[1] / -v[2]));
    }

    private static int farFirst(Face f1, Face f2)
    {
        return f2.depth.CompareTo(f1.depth);
    }

    public void Dispose()
    {
        wirePen.Dispose();
        centerLinePen.Dispose();
        pointBrush.Dispose();
    }
}
