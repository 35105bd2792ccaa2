using System;
using System.Drawing;

public unsafe partial class PulseDialog
{
    /// <summary>
    /// Returns n samples of one period of the LF glottal flow (peak 1), or of its derivative, with
    /// time normalized to the period: te = OQ, tp = te * SQ / (1 + SQ) (so SQ = tp / (te - tp)),
    /// ta = TL (getLFEpsilon keeps it below 1 - te). On [0, te] the derivative is
    /// B e^(alpha t) sin(pi t / tp); after te it returns exponentially (epsilon from getLFEpsilon)
    /// to 0 at the end of the period. Alpha is found by bisection so that the flow ends at 0.
    /// </summary>
    internal static double[] getLFPulse(LFPulseParams* p, int n, bool derivative)
    {
        double te = p->OQ, tp = te * p->SQ / (1.0 + p->SQ), w = Math.PI / tp;
        double eps = Module1.getLFEpsilon(p->TL, te), c = Math.Exp(-eps * (1.0 - te));
        double alpha = 0.0;

        // The flow at the end of the period falls as alpha grows.
        double lo = -500.0, hi = 500.0;
        for (int i = 0; i < 60; i++)
        {
            alpha = (lo + hi) / 2.0;
            if (lf(1.0, false, te, w, eps, c, alpha) > 0.0) lo = alpha; else hi = alpha;
        }

        double B = Module1.getLF_B(1.0, tp, alpha);
        double[] samples = new double[n];
        for (int i = 0; i < n; i++)
            samples[i] = B * lf((double)i / n, derivative, te, w, eps, c, alpha);
        return samples;
    }

    /// <summary>
    /// The flow, or its derivative, at t for B = 1 (Ee = -E(te) > 0), with w = pi / tp and
    /// c = e^(-eps (1 - te)).
    /// </summary>
    private static double lf(double t, bool deriv, double te, double w, double eps, double c, double alpha)
    {
        double e = Math.Exp(alpha * Math.Min(t, te)), s = Math.Sin(w * Math.Min(t, te));
        if (t <= te)
            return deriv ? e * s : (e * (alpha * s - w * Math.Cos(w * t)) + w) / (alpha * alpha + w * w);
        double r = Math.Exp(-eps * (t - te));
        return deriv ? e * s * (r - c) / (1.0 - c) : lf(te, false, te, w, eps, c, alpha) + e * s * ((1.0 - r) / eps - (t - te) * c) / (1.0 - c);
    }

    /// <summary> Draws one period of the flow, or its derivative, with a time axis in ms. </summary>
    private void paintPulse()
    {
        Graphics g = picPulse.beginPaint();
        int w = picPulse.ClientSize.Width, h = picPulse.ClientSize.Height;
        int left = 10, right = w - 10, top = 20, bottom = h - 20;

        double[] s = getLFPulse(TDS_View.pulseParams, right - left, TDS_View.showPulseDerivative);
        double min = 0.0, max = 0.0;
        foreach (double v in s) { min = Math.Min(min, v); max = Math.Max(max, v); }
        int y0 = bottom - (int)((bottom - top) * -min / (max - min));

        g.DrawLine(Pens.Black, left, y0, right, y0);
        g.DrawLine(Pens.Black, left, top, left, bottom);
        PointF[] points = new PointF[s.Length];
        for (int i = 0; i < s.Length; i++)
            points[i] = new PointF(left + i, (float)(bottom - (bottom - top) * (s[i] - min) / (max - min)));
        g.DrawLines(Pens.Blue, points);

        Font font = SystemFonts.DefaultFont;
        g.DrawString(TDS_View.showPulseDerivative ? "Flow derivative (click: flow)" : "Glottal flow (click: derivative)", font, Brushes.Black, left, 2);
        g.DrawString("0", font, Brushes.Black, left, bottom + 2);
        string period = String.Format(MainWin.numberFormat, "{0:0.0} ms", 1000.0 / TDS_View.pulseParams->F0);
        g.DrawString(period, font, Brushes.Black, right - g.MeasureString(period, font).Width, bottom + 2);
        picPulse.endPaint();
    }
}
