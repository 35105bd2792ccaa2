/*
 * Checks the glottis, pulse and vocal tract dialogs by setting their controls, calling their
 * handlers and comparing sampled pixels of their pictures. It also checks the LF pulse computation
 * against its OQ, SQ and TL parameters. Each test puts back the shared model state it changed and
 * disposes its dialog, since the models live for the whole process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VocalTractLab;
using Xunit;

public unsafe class GlottisTests
{
    /// <summary>
    /// Every third pixel in both directions is enough to tell two renderings apart; equal strings
    /// mean an unchanged picture.
    /// </summary>
    static string pixels(PaintArea pic)
    {
        Bitmap b = pic.getBuffer();
        var s = new System.Text.StringBuilder();
        for (int x = 0; x < b.Width; x += 3) for (int y = 0; y < b.Height; y += 3) s.Append(b.GetPixel(x, y).ToArgb());
        return s.ToString();
    }

    [Fact]
    public void GlottisDialogBarsAndTimeStepMoveTheModel()
    {
        GlottisDialog.display(TestUtil.startProgram());
        object dlg = TestUtil.Static<object>(typeof(GlottisDialog), "instance");
        Type t = typeof(GlottisDialog);
        Glottis* g = &TDS_View.tdsModel->theGlottis;
        var pic = (PaintArea)TestUtil.Get(t, dlg, "picGlottis");
        string before = pixels(pic), text = ((TextBox)TestUtil.Get(t, dlg, "txtGlottisData")).Text;

        ((TrackBar[])TestUtil.Get(t, dlg, "trackParams"))[3].Value = 600;   // bottom displacement
        // Bar position 600 becomes a rest value of 0.0007 and a label in mm, and both the data
        // text and the picture must change as well.
        Assert.Equal(0.0007, g->parameters[3].restValue, 6);
        Assert.Equal("0.70 mm", ((Label[])TestUtil.Get(t, dlg, "labParams"))[3].Text);
        Assert.NotEqual(text, ((TextBox)TestUtil.Get(t, dlg, "txtGlottisData")).Text);
        Assert.NotEqual(before, pixels(pic));

        double time = g->time, top = g->glottisArea[1];
        before = pixels(pic);
        // A time step must move the model itself forward, not just redraw it.
        TestUtil.Call(dlg, "btnTimeStep_Click", null, EventArgs.Empty);
        Assert.Equal(time + 0.0032, g->time, 9);
        Assert.NotEqual(top, g->glottisArea[1]);
        Assert.NotEqual(before, pixels(pic));
        ((Form)dlg).Dispose();
        // Both glottis models are reset so that later tests start from their initial values.
        g->init();
        GlottisDialog.glottis->init();
    }

    [Fact]
    public void PulseDialogBarsAndClickReshapeThePulseAndSpectrum()
    {
        PulseDialog.display(TestUtil.startProgram());
        SpectrumFrame page = SpectrumFrame.getInstance();
        object dlg = TestUtil.Static<object>(typeof(PulseDialog), "instance");
        var pic = (PaintArea)TestUtil.Get(typeof(PulseDialog), dlg, "picPulse");
        // The spectrum page's first control is its picture, and a change of OQ must repaint it as
        // well as the pulse.
        var spectrum = (PaintArea)page.Controls[0];
        string pulse = pixels(pic), spec = pixels(spectrum);

        HScrollBar oq = (HScrollBar)TestUtil.Get(typeof(PulseDialog), dlg, "scrOpenQuotient");
        // Bar positions are hundredths: 29 gives OQ 0.29.
        oq.Value = 29;
        Assert.Equal(0.29, TDS_View.pulseParams->OQ);
        Assert.Equal(29, oq.Value);
        Assert.NotEqual(pulse, pixels(pic));
        Assert.NotEqual(spec, pixels(spectrum));

        pulse = pixels(pic);
        ((PulseDialog)dlg).picPulse_Click(null, EventArgs.Empty);
        Assert.True(TDS_View.showPulseDerivative);
        Assert.NotEqual(pulse, pixels(pic));
        // Restores the values that createModels set, for later tests.
        TDS_View.showPulseDerivative = false;
        TDS_View.pulseParams->OQ = 0.6;
        ((Form)dlg).Dispose();
    }

    [Fact]
    public void VocalTractDialogDrawsTheGlottis()
    {
        VocalTractDialog.display(TestUtil.startProgram());
        object dlg = TestUtil.Static<object>(typeof(VocalTractDialog), "instance");
        Bitmap b = ((PaintArea)TestUtil.Get(typeof(VocalTractDialog), dlg, "picGlottis")).getBuffer();
        Assert.Equal(Color.DimGray.ToArgb(), b.GetPixel(b.Width - 20, (b.Height - 16) / 2).ToArgb());   // chink
        Assert.Equal(Color.LightPink.ToArgb(), b.GetPixel(b.Width / 2, 2).ToArgb());                   // fold
        ((Form)dlg).Dispose();
    }

    [Fact]
    public void LFPulseFollowsOQSQAndTL()
    {
        double oq = 0.6, sq = 3.0, tl = 0.05;
        LFPulseParams p = new LFPulseParams { OQ = oq, SQ = sq, TL = tl, F0 = 120 };
        double[] flow = PulseDialog.getLFPulse(&p, 1000, false), d = PulseDialog.getLFPulse(&p, 1000, true);
        // With OQ 0.6 and SQ 3 over 1000 points, the flow peak must lie at 1000·0.6·3/4 = 450 ±1
        // and be scaled to 1.
        Assert.InRange(Array.IndexOf(flow, Max(flow)), 1000 * oq * sq / (1 + sq) - 1, 1000 * oq * sq / (1 + sq) + 1);
        Assert.Equal(1.0, Max(flow), 3);
        // The most negative point of the derivative marks te and must fall between 595 and 601.
        Assert.InRange(Array.IndexOf(d, -Max(Array.ConvertAll(d, v => -v))), 1000 * oq - 5, 1000 * oq + 1);
        // The flow closes by the end of the period and never dips noticeably below zero.
        Assert.Equal(0.0, flow[999], 3);
        Assert.True(Array.TrueForAll(flow, v => v > -1e-3));
        // A longer return phase (larger TL) closes more slowly after te.
        p.TL = tl + 0.05;
        int te = (int)(1000 * oq);
        double[] slow = PulseDialog.getLFPulse(&p, 1000, true);
        // Comparing the ratios 10 samples after te shows which derivative returns to zero more
        // slowly.
        Assert.True(slow[te + 10] / slow[te] > d[te + 10] / d[te]);
    }
    static double Max(double[] a) { double m = a[0]; foreach (double v in a) m = Math.Max(m, v); return m; }
}
