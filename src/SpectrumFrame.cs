using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The Spectrum page of the main window: the magnitude spectrum of the LF pulse train of
/// TDS_View.pulseParams, i.e. the levels of the harmonics of F0 up to 5000 Hz.
/// </summary>
internal class SpectrumFrame : Panel
{
    private const double MAX_FREQ_HZ = 5000.0, MIN_LEVEL_DB = -100.0;

    private static SpectrumFrame instance = null;

    private PaintArea picSpectrum;

    internal static SpectrumFrame getInstance()
    {
        if (instance == null) instance = new SpectrumFrame();
        return instance;
    }

    private SpectrumFrame()
    {
        picSpectrum = new PaintArea();
        picSpectrum.Dock = DockStyle.Fill;
        picSpectrum.Resize += delegate { paintSpectrum(); };
        Controls.Add(picSpectrum);
    }

    /// <summary>
    /// Draws the level in dB of each harmonic k * F0 of the flow pulse train: the DFT of one period
    /// (peak flow 1) at bin k, divided by the number of samples.
    /// </summary>
    internal static unsafe void paintSpectrum()
    {
        if (instance == null) return;
        PaintArea pic = instance.picSpectrum;
        Graphics g = pic.beginPaint();
        int left = 50, right = pic.ClientSize.Width - 20, top = 20, bottom = pic.ClientSize.Height - 30;
        Font font = SystemFonts.DefaultFont;

        for (int f = 0; f <= MAX_FREQ_HZ; f += 1000)
        {
            float x = (float)(left + (right - left) * f / MAX_FREQ_HZ);
            g.DrawLine(Pens.LightGray, x, top, x, bottom);
            g.DrawString(f.ToString(MainWin.numberFormat), font, Brushes.Black, x - 10, bottom + 4);
        }
        for (int dB = 0; dB >= MIN_LEVEL_DB; dB -= 20)
        {
            float y = (float)(top + (bottom - top) * dB / MIN_LEVEL_DB);
            g.DrawLine(Pens.LightGray, left, y, right, y);
            g.DrawString(dB.ToString(MainWin.numberFormat), font, Brushes.Black, 5, y - 6);
        }
        g.DrawString("dB", font, Brushes.Black, 5, 2);
        g.DrawString("Hz", font, Brushes.Black, right - 10, bottom + 16);

        int n = 512;
        double[] flow = PulseDialog.getLFPulse(TDS_View.pulseParams, n, false);
        double f0 = TDS_View.pulseParams->F0;
        for (int k = 1; k * f0 <= MAX_FREQ_HZ; k++)
        {
            double re = 0.0, im = 0.0;
            for (int i = 0; i < n; i++)
            {
                re += flow[i] * Math.Cos(2.0 * Math.PI * k * i / n);
                im -= flow[i] * Math.Sin(2.0 * Math.PI * k * i / n);
            }
            double level = Math.Max(MIN_LEVEL_DB, 20.0 * Math.Log10(Math.Sqrt(re * re + im * im) / n));
            float x = (float)(left + (right - left) * k * f0 / MAX_FREQ_HZ);
            g.DrawLine(Pens.Blue, x, bottom, x, (float)(top + (bottom - top) * level / MIN_LEVEL_DB));
        }
        pic.endPaint();
    }
}
