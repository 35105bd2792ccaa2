/*
 * Tests the signal page against synthetic sounds. These are WAV files written to the temp folder,
 * a two-tone signal for the filters, a 1050 Hz harmonic series for the spectrum dialog, and mouse
 * clicks on the signal picture. The helpers rebuild the models, put one second of sines at 22050
 * Hz into track 0 and reset the analysis parameters. Each test then drives the shared static state
 * in SignalView and reads back tracks, marks and curves. Because that state is shared, every test
 * sets up its own signal before it acts.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

public class SignalTests
{
    /// <summary>
    /// All synthetic signals and the amplitude measure use this rate, so one second is 22050
    /// samples and a 1050 Hz tone repeats every 21 samples.
    /// </summary>
    const int Rate = 22050;

    // One second of sines (frequency, amplitude, ...) in the main track; default analysis params.
    static void setSignal(params double[] freqAmp)
    {
        // The models are rebuilt first, so each test starts from fresh program state; tracks 1 and
        // 2 are then emptied and the analysis parameters take the values of a new default set.
        MainWin.createModels();
        double[] x = new double[Rate];
        // Arguments are read in (frequency, amplitude) pairs; an odd trailing value makes
        // freqAmp[k + 1] run past the end and throw.
        for (int i = 0; i < Rate; i++)
            for (int k = 0; k < freqAmp.Length; k += 2) x[i] += freqAmp[k + 1] * Math.Sin(2 * Math.PI * freqAmp[k] * i / Rate);
        SignalView.samplingRate = Rate;
        SignalView.tracks = new[] { x, new double[0], new double[0] };
        SignalView.transformParams.op_Assign(new TransformParams());
    }
    // 1050 Hz harmonics (period 21 pt) with amplitudes 0.4, 0.2, 0.1, ...
    static void setHarmonics() { setSignal(1050, 0.4, 2100, 0.2, 3150, 0.1, 4200, 0.05, 5250, 0.025); }

    // The amplitude of frequency f in the second half of x.
    static double amplitude(double[] x, double f)
    {
        double re = 0, im = 0;
        // Only the second half is correlated with cosine and sine, so the start, where a filter
        // output is still settling, does not count; for a sine of amplitude A the magnitude comes
        // to about A * N / 4.
        for (int i = x.Length / 2; i < x.Length; i++) { re += x[i] * Math.Cos(2 * Math.PI * f * i / Rate); im += x[i] * Math.Sin(2 * Math.PI * f * i / Rate); }
        // Scaling by 4 / N returns A: with A = 0.5 and N = 22050, the 11025 products sum to about
        // 2756, and 4 * 2756 / 22050 = 0.5.
        return 4 * Math.Sqrt(re * re + im * im) / x.Length;
    }

    /// <summary>
    /// Returns the first index of the largest value at or after from; ties keep the earlier index,
    /// so starting past lag 0 finds the next peak.
    /// </summary>
    static int argmax(double[] y, int from = 0) { int m = from; for (int i = from; i < y.Length; i++) if (y[i] > y[m]) m = i; return m; }
    /// <summary>
    /// Counts interior points that rise above the left neighbour and do not fall below the right
    /// one; a flat top counts once, at its left end, and the two ends never count.
    /// </summary>
    static int numMaxima(double[] y) { int n = 0; for (int i = 1; i + 1 < y.Length; i++) if (y[i] > y[i - 1] && y[i] >= y[i + 1]) n++; return n; }

    static string writeWave(string name, short format, short channels, short bits, int rate, byte[] data)
    {
        string file = Path.Combine(Path.GetTempPath(), "SignalTests-" + name);
        using (BinaryWriter w = new BinaryWriter(File.Create(file)))
        {
            // Writes the standard 44-byte header: RIFF with size 36 plus the data, a 16-byte fmt
            // chunk, then the data chunk.
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + data.Length); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            // The fmt chunk holds format tag, channels, rate, byte rate and block align; for
            // stereo 16-bit at 16000 Hz the byte rate is 64000 and the block align 4.
            w.Write(16); w.Write(format); w.Write(channels); w.Write(rate); w.Write(rate * channels * bits / 8);
            w.Write((short)(channels * bits / 8)); w.Write(bits); w.Write(Encoding.ASCII.GetBytes("data")); w.Write(data.Length); w.Write(data);
        }
        return file;
    }

    [Fact]
    public void OpenAudioReadsPcmWaveFiles()
    {
        MainWin.createModels();
        byte[] stereo = new byte[8];
        // The samples are interleaved left, right, left, right: 16384 / 32768 = 0.5 and 0 go to
        // track 0, while -32768 and 8192 give -1 and 0.25 in track 1.
        Buffer.BlockCopy(new short[] { 16384, -32768, 0, 8192 }, 0, stereo, 0, 8);
        Assert.True(SignalView.loadWaveFile(writeWave("stereo.wav", 1, 2, 16, 16000, stereo)));
        Assert.Equal(new[] { 0.5, 0 }, SignalView.tracks[0]);
        Assert.Equal(new[] { -1, 0.25 }, SignalView.tracks[1]);
        Assert.Equal(16000, SignalView.samplingRate);

        // 8-bit samples are unsigned around 128, so 128, 192 and 0 read as 0, 0.5 and -1; a mono
        // file leaves track 1 empty.
        Assert.True(SignalView.loadWaveFile(writeWave("mono8.wav", 1, 1, 8, 8000, new byte[] { 128, 192, 0 })));
        Assert.Equal(new[] { 0, 0.5, -1 }, SignalView.tracks[0]);
        Assert.Empty(SignalView.tracks[1]);

        // Float samples, a missing file and a file that is no RIFF file are refused; the tracks stay.
        Assert.False(SignalView.loadWaveFile(writeWave("float.wav", 3, 1, 32, 8000, new byte[8])));
        Assert.False(SignalView.loadWaveFile(Path.Combine(Path.GetTempPath(), "SignalTests-none.wav")));
        File.WriteAllText(Path.Combine(Path.GetTempPath(), "SignalTests-text.wav"), "no wave file at all");
        Assert.False(SignalView.loadWaveFile(Path.Combine(Path.GetTempPath(), "SignalTests-text.wav")));
        Assert.Equal(3, SignalView.tracks[0].Length);
    }

    [Fact]
    public void FilterPassesOneToneAndCutsTheOther()
    {
        setSignal(300, 0.5, 4000, 0.5);
        // The tones move to track 1 with track 0 silent, and the analysis track is set to 1, so
        // the filter must read track 1; its result lands in track 2.
        SignalView.tracks[1] = SignalView.tracks[0];
        SignalView.tracks[0] = new double[Rate];
        SignalView.transformParams.track = 1;
        // Signal > Filter, answered with the default 4-pole low-pass moved to 1000 Hz.
        double shown = 0;
        // The handler records the cutoff the dialog opened with, then moves the scroll bar before
        // the dialog is accepted.
        TestUtil.AnswerNextDialog<FilterDialog>(d => { shown = d.cutoffFreq; ((HScrollBar)TestUtil.Get<object>(d, "scrCutoffFreq")).Value = 1000; });
        ((ToolStripMenuItem)TestUtil.startProgram().MainMenuStrip.Items[1]).DropDownItems[1].PerformClick();
        Assert.Equal(5000, shown);
        // At a 1000 Hz cutoff, 300 Hz passes at about its 0.5 amplitude and 4000 Hz falls below
        // 0.01.
        Assert.InRange(amplitude(SignalView.tracks[2], 300), 0.45, 0.55);
        Assert.True(amplitude(SignalView.tracks[2], 4000) < 0.01);

        // With the last argument false, filtering track 1 at 1000 Hz keeps 4000 Hz and removes 300
        // Hz, the reverse of the dialog run.
        SignalView.filterTrack(1, 4, 1000, false);
        Assert.InRange(amplitude(SignalView.tracks[2], 4000), 0.45, 0.55);
        Assert.True(amplitude(SignalView.tracks[2], 300) < 0.01);
    }

    [Fact]
    public void SpectrumDialogAnalysesAtTheMarks()
    {
        setHarmonics();
        // The marks are at 0.6 s and 0.5 s, set in reverse order; the sonagram later starts at
        // 11025, the lower of the two.
        SignalView.mark_pt[0] = 13230;
        SignalView.mark_pt[1] = 11025;
        using (Form owner = new Form())
        {
            RealSpectrumDialog.display(owner, SignalView.transformParams);
            Form dialog = TestUtil.Static<Form>(typeof(RealSpectrumDialog), "instance");
            // The checks after each call rely on the radio button's change recomputing the curve;
            // click invokes a named handler by reflection.
            Action<string> check = name => ((RadioButton)TestUtil.Get<object>(dialog, name)).Checked = true;
            Action<string> click = name => TestUtil.Call(dialog, name, null, EventArgs.Empty);
            try
            {
                // The spectral peak lands at the tone, at its level (0.4 = -8 dB), for every window.
                foreach (string window in new[] { "radRectangularWindow", "radGaussianWindow", "radHammingWindow" })
                {
                    check(window);
                    Assert.InRange(SignalView.curveX[argmax(SignalView.curveY)], 1010, 1090);
                }
                // -8 dB is 20 log10 0.4 = -7.96, read from the curve of the last window checked.
                Assert.InRange(SignalView.curveY.Max(), -9, -7);
                SignalView.transformParams.cutoffFreq = 500;
                ((CheckBox)TestUtil.Get<object>(dialog, "chkApplyLowpass")).Checked = true;
                // A 500 Hz low-pass cuts every harmonic from 1050 Hz up, so no bin stays above -25
                // dB.
                Assert.True(SignalView.curveY.Max() < -25);
                ((CheckBox)TestUtil.Get<object>(dialog, "chkApplyLowpass")).Checked = false;

                // ACF: first peak after lag 0 at the period; the modified ACF stays near 1 at 10 periods.
                check("radACF");
                // Searching from lag 10 skips the lag-0 maximum; the period is 22050 / 1050 = 21
                // samples.
                Assert.Equal(21, argmax(SignalView.curveY, 10));
                // curveX is in milliseconds: 21 / 22050 s = 0.952 ms.
                Assert.InRange(SignalView.curveX[21], 0.95, 0.96);
                // At lag 210, ten periods, the plain ACF has dropped below 0.7.
                Assert.True(SignalView.curveY[210] < 0.7);
                check("radModifiedACF");
                Assert.InRange(SignalView.curveY[210], 0.95, 1.05);
                check("radCepstrum");
                Assert.Equal(21, argmax(SignalView.curveY, 10));

                // LPC: p poles give at most p / 2 peaks.
                check("radLPCSpectrum");
                // The pole count is set directly, and the plus handler is then called so the LPC
                // curve is recomputed.
                SignalView.transformParams.numLPCPoles = 1;
                click("btnLPCPolesPlus_Click");
                Assert.Equal(1, numMaxima(SignalView.curveY));
                SignalView.transformParams.numLPCPoles = 9;
                click("btnLPCPolesPlus_Click");
                Assert.InRange(numMaxima(SignalView.curveY), 3, 5);

                // Sonagram and average spectrum from the left to the right mark.
                check("radNormalSpectrum");
                click("btnCalcSonagram_Click");
                // The marks span 13230 - 11025 = 2205 samples, and with integer division 2205 /
                // 110 + 1 = 21 frames are expected.
                Assert.Equal(2205 / 110 + 1, SignalView.sonagram.Length);
                Assert.Equal(11025, SignalView.sonagramStart);
                // Every frame must have its largest value in bin 23, 24 or 25.
                Assert.All(SignalView.sonagram, s => Assert.InRange(argmax(s), 23, 25));
                click("btnCalcAverageSpectrum_Click");
                Assert.InRange(SignalView.averageX[argmax(SignalView.averageY)], 1010, 1090);
            }
            finally { dialog.Close(); }
        }
    }

    [Fact]
    public unsafe void BufferIndexWrapsIntoItsLength()
    {
        int* buffer = stackalloc int[2];
        buffer[0] = 4;
        int index = -4;
        // Two stack ints are passed as a RealSignal pointer, with 4 in the first; -4 wraps up by
        // one whole length to 0.
        Module1.WrapIndex((RealSignal*)buffer, &index);
        Assert.Equal(0, index);
    }

    [Fact]
    public void MouseSetsTheMarks()
    {
        setHarmonics();
        SignalMainFrame page = SignalView.signalMainFrame;
        // A fixed size gives the picture a width for mapping x to a sample.
        page.Size = new System.Drawing.Size(800, 600);
        Control picture = (Control)TestUtil.Get<object>(page, "picSignal");
        // The right button sets mark_pt[1] and the left button mark_pt[0]; x = 0 maps to sample 0.
        TestUtil.Call(page, "picSignal_MouseDown", picture, new MouseEventArgs(MouseButtons.Right, 1, 0, 10, 0));
        TestUtil.Call(page, "picSignal_MouseDown", picture, new MouseEventArgs(MouseButtons.Left, 1, picture.Width / 2, 10, 0));
        Assert.Equal(0, SignalView.mark_pt[1]);
        // A click at half the width lands near sample 11025, and the wide range leaves room for
        // how the picture maps x.
        Assert.InRange(SignalView.mark_pt[0], 8000, 14000);
        // A click 50 pixels past the right edge is limited to the last sample, 22049.
        TestUtil.Call(page, "picSignal_MouseDown", picture, new MouseEventArgs(MouseButtons.Right, 1, picture.Width + 50, 10, 0));
        Assert.Equal(Rate - 1, SignalView.mark_pt[1]);
        // With mark_pt[0] near the middle and mark_pt[1] at the end, the left mark is mark_pt[0]
        // and the right mark is mark_pt[1].
        Assert.Equal(SignalView.mark_pt[0], SignalView.getLeftMark());
        Assert.Equal(Rate - 1, SignalView.getRightMark());
        // The label text "Mark 1" shows mark_pt[0] as milliseconds with one decimal in the
        // program's number format; sample 11025 would read 500.0 ms.
        Assert.Contains(string.Format(MainWin.numberFormat, "Mark 1: {0:0.0} ms", SignalView.mark_pt[0] * 1000.0 / Rate),
            ((Label)TestUtil.Get<object>(page, "labInfo")).Text);
        // The spectrum curve follows the new mark and still peaks at the 1050 Hz tone.
        Assert.InRange(SignalView.curveX[argmax(SignalView.curveY)], 1010, 1090);
    }
}
