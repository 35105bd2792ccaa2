using System;
using System.Drawing;

namespace VocalTractLab
{
    public partial class GlottisDialog
    {
        /// <summary> Draws the glottis of the time-domain model, if the dialog is open. </summary>
        public static unsafe void paintGlottis()
        {
            if (instance != null) drawGlottis(&TDS_View.tdsModel->theGlottis, instance.picGlottis);
        }

        /// <summary>
        /// Draws a top view of the glottis (front on the left, back on the right): the vocal folds
        /// around a spindle-shaped gap with the top area (filled), the outline of the bottom gap,
        /// and the chink between the arytenoids behind the folds. Across the glottis the picture
        /// holds a gap of 4 mm; along it, the fold and chink lengths.
        /// </summary>
        internal static unsafe void drawGlottis(Glottis* glottis, PaintArea pic)
        {
            Graphics g = pic.beginPaint();
            int w = pic.ClientSize.Width, h = pic.ClientSize.Height;
            const double foldLength_mm = Glottis.FOLD_LENGTH_M * 1000.0, chinkLength_mm = 4.0;
            float scale = (float)((w - 20) / (foldLength_mm + chinkLength_mm));   // pixels per mm
            float x0 = 10, xChink = x0 + (float)(foldLength_mm * scale), yMid = (h - 16) / 2f, yScale = yMid / 2f;

            g.FillRectangle(Brushes.LightPink, x0, 0, w - 20, h - 16);
            g.FillPolygon(Brushes.DimGray, gap(glottis->glottisArea[1], foldLength_mm, x0, scale, yMid, yScale));
            g.DrawPolygon(Pens.Blue, gap(glottis->glottisArea[0], foldLength_mm, x0, scale, yMid, yScale));
            float chink = (float)(glottis->parallelChinkArea[1] * 1e6 / chinkLength_mm * yScale);
            g.FillRectangle(Brushes.DimGray, xChink, yMid - chink / 2, (float)(chinkLength_mm * scale), chink);
            g.DrawLine(Pens.DarkRed, xChink, 0, xChink, h - 16);

            g.DrawString(string.Format(MainWin.numberFormat, "top {0:0.00}, bottom (blue) {1:0.00}, chink {2:0.00} mm^2",
                glottis->glottisArea[1] * 1e6, glottis->glottisArea[0] * 1e6, glottis->parallelChinkArea[1] * 1e6),
                SystemFonts.DefaultFont, Brushes.Black, 2, h - 15);
            pic.endPaint();
        }

        /// <summary>
        /// The outline of a spindle-shaped gap of the area along the folds from x0, scale pixels per
        /// mm, around yMid: a gap of half width a*sin(pi s) over the fold length has the area 4 a L / pi.
        /// </summary>
        private static PointF[] gap(double area_m2, double foldLength_mm, float x0, float scale, float yMid, float yScale)
        {
            double a = Math.PI * area_m2 * 1e6 / (4.0 * foldLength_mm) * yScale;
            PointF[] points = new PointF[42];
            for (int i = 0; i <= 20; i++)
            {
                float x = x0 + (float)(i * foldLength_mm * scale / 20), y = (float)(a * Math.Sin(Math.PI * i / 20));
                points[i] = new PointF(x, yMid - y);
                points[41 - i] = new PointF(x, yMid + y);
            }
            return points;
        }
    }
}
