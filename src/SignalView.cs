using System;
using System.Drawing;
using System.IO;
using System.Text;

/// <summary>
/// The signal tracks (0 main, 1 EGG, 2 extra; samples -1..1 at one sampling rate), the two marks
/// and the short-time analyses of the Signal page: a transform at the first mark, the sonagram
/// and the average spectrum of the marked stretch, and the filter of a track into the extra track.
/// </summary>
internal static class SignalView
{
    internal static double[][] tracks = { new double[0], new double[0], new double[0] };
    internal static int samplingRate = 22050;
    internal static int[] mark_pt = new int[2];
    internal static TransformParams sonagramTransformParams = new TransformParams();
    internal static TransformParams transformParams = new TransformParams();

    /// <summary> The result of calcTransformedSignal and the params it was computed with. </summary>
    internal static double[] transformedSignal = new double[0];
    internal static TransformParams curveParams = new TransformParams();
    /// <summary> The curve the Signal page draws (x in Hz or ms). </summary>
    internal static double[] curveX = new double[0], curveY = new double[0];
    /// <summary> Magnitude spectra in dB (frame, bin) of the stretch from sonagramStart, and their picture. </summary>
    internal static double[][] sonagram = null;
    internal static Bitmap sonagramImage = null;
    internal static int sonagramStart, sonagramLength;
    /// <summary> The average spectrum in dB over Hz, null before the first. </summary>
    internal static double[] averageX = null, averageY = null;
    internal static int averageStart, averageLength;

    internal static SignalMainFrame signalMainFrame = new SignalMainFrame();

    internal static int getLeftMark() { return Math.Min(mark_pt[0], mark_pt[1]); }

    internal static int getRightMark() { return Math.Max(mark_pt[0], mark_pt[1]); }

    /// <summary> The length of the longest track, at least 1. </summary>
    internal static int numSamples()
    {
        return Math.Max(1, Math.Max(tracks[0].Length, Math.Max(tracks[1].Length, tracks[2].Length)));
    }

    /// <summary>
    /// Reads a PCM WAV file of 8 or 16 bits: the first channel into the main track, the second
    /// (if any) into the EGG track; the extra track is cleared. Returns false when the file cannot
    /// be read or is not PCM WAV.
    /// </summary>
    internal static bool loadWaveFile(string fileName)
    {
        try
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(fileName)))
            {
                if (Encoding.ASCII.GetString(r.ReadBytes(4)) != "RIFF") return false;
                r.ReadInt32();
                if (Encoding.ASCII.GetString(r.ReadBytes(4)) != "WAVE") return false;
                int channels = 0, rate = 0, bits = 0;
                while (true)
                {
                    string id = Encoding.ASCII.GetString(r.ReadBytes(4));
                    int size = r.ReadInt32();
                    if (id == "fmt ")
                    {
                        if (r.ReadInt16() != 1) return false;
                        channels = r.ReadInt16();
                        rate = r.ReadInt32();
                        r.ReadBytes(6);     // byte rate and block align
                        bits = r.ReadInt16();
                        r.ReadBytes(size - 16 + (size & 1));
                    }
                    else if (id == "data")
                    {
                        if ((bits != 8 && bits != 16) || channels < 1) return false;
                        int n = size / (channels * bits / 8);
                        double[][] x = { new double[n], new double[channels > 1 ? n : 0], new double[0] };
                        for (int i = 0; i < n; i++)
                            for (int c = 0; c < channels; c++)
                            {
                                double v = bits == 16 ? r.ReadInt16() / 32768.0 : (r.ReadByte() - 128) / 128.0;
                                if (c < 2) x[c][i] = v;
                            }
                        tracks = x;
                        samplingRate = rate;
                        mark_pt[0] = 0;
                        mark_pt[1] = Math.Max(0, n - 1);
                        sonagram = null;
                        sonagramImage = null;
                        averageY = null;
                        calcTransformedSignal(mark_pt[0], transformParams);
                        calcTransformedCurve(transformParams);
                        return true;
                    }
                    else r.ReadBytes(size + (size & 1));
                }
            }
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// The selected track through numPoles / 2 second-order Butterworth sections in cascade (low
    /// or high pass at cutoffFreq) into the extra track.
    /// </summary>
    internal static void filterTrack(int track, int numPoles, double cutoffFreq, bool isLowpass)
    {
        tracks[2] = filter(tracks[track], numPoles, cutoffFreq, isLowpass);
    }

    private static unsafe double[] filter(double[] x, int numPoles, double cutoffFreq, bool isLowpass)
    {
        int numSections = numPoles / 2;
        byte* block = (byte*)NativeCode.Allocate((uint)(numSections * IIRFilter.SIZE));
        double* A = stackalloc double[3], B = stackalloc double[3];
        double ratio = cutoffFreq / samplingRate;
        double K = Math.Tan(Math.PI * ratio);
        for (int s = 0; s < numSections; s++)
        {
            IIRFilter* f = (IIRFilter*)(block + s * IIRFilter.SIZE);
            double Q = 0.5 / Math.Sin((2 * s + 1) * Math.PI / (2 * numPoles));
            if (isLowpass)
                Module1.SetResonantLowPass(f, ratio, Q);
            else
            {
                // High-pass biquad; the feedback coefficients are stored negated.
                double norm = 1.0 + K / Q + K * K;
                A[0] = 1.0 / norm;
                A[1] = -2.0 / norm;
                A[2] = 1.0 / norm;
                B[0] = 1.0;
                B[1] = -2.0 * (K * K - 1.0) / norm;
                B[2] = -(1.0 - K / Q + K * K) / norm;
                Module1.SetCoefficients(f, A, B, 2);
            }
        }
        double[] y = new double[x.Length];
        for (int i = 0; i < x.Length; i++)
        {
            double v = x[i];
            for (int s = 0; s < numSections; s++)
                v = Module1.ProcessSample((IIRFilter*)(block + s * IIRFilter.SIZE), v);
            y[i] = v;
        }
        NativeCode.Free(block);
        return y;
    }

    /// <summary>
    /// Transforms the frame of p.getFrameLength_pt() points at pos (the window centred on pos) of
    /// the track p selects into transformedSignal: 0 magnitude spectrum in dB (0 dB for a
    /// full-scale sine), 1 cepstrally smoothed spectrum, 2 LPC spectrum, 3 ACF, 4 ACF divided by
    /// the window's ACF, 5 real cepstrum. Types 6 and 7 are named but defined nowhere: they give
    /// the windowed frame itself.
    /// </summary>
    internal static void calcTransformedSignal(int pos, TransformParams p)
    {
        int n = p.getFrameLength_pt();
        double[] w = getWindow(p);
        double[] frame = getFrame(getSignal(p), pos, w, n);
        double[] result = frame;
        curveParams.op_Assign(p);

        if (p.type == 3 || p.type == 4)
        {
            double[] r = acf(frame, w.Length), rw = acf(w, w.Length);
            result = new double[w.Length];
            for (int k = 0; k < w.Length; k++)
                result[k] = p.type == 3 ? r[k] / (r[0] > 0 ? r[0] : 1) : r[k] * rw[0] / rw[k] / (r[0] > 0 ? r[0] : 1);
        }
        else if (p.type == 2)
        {
            // Autocorrelation method, Levinson-Durbin recursion: A(z) = 1 + sum a[k] z^-k.
            double[] r = acf(frame, p.numLPCPoles + 1), a = new double[n];
            a[0] = 1.0;
            double e = r[0];
            for (int i = 1; i <= p.numLPCPoles && i < n && e > 0; i++)
            {
                double sum = r[i];
                for (int j = 1; j < i; j++) sum += a[j] * r[i - j];
                double k = -sum / e;
                double[] prev = (double[])a.Clone();
                for (int j = 1; j < i; j++) a[j] = prev[j] + k * prev[i - j];
                a[i] = k;
                e *= 1.0 - k * k;
            }
            double[] im = new double[n];
            fft(a, im, false);
            double norm = 4.0 / sq(sum(w));
            result = new double[n / 2 + 1];
            for (int i = 0; i <= n / 2; i++)
                result[i] = 10.0 * Math.Log10(norm * e / (sq(a[i]) + sq(im[i])) + 1e-12);
        }
        else if (p.type < 2 || p.type == 5)
        {
            // The natural log of the normalized magnitude; times 20 / ln 10 it is in dB.
            double[] logMag = powerSpectrum(frame, w, n);
            for (int i = 0; i < n; i++) logMag[i] = 0.5 * Math.Log(logMag[i] + 1e-12);
            double dB = 20.0 / Math.Log(10.0);
            if (p.type != 0)
            {
                double[] im = new double[n];
                fft(logMag, im, true);
                for (int i = 0; i < n; i++) logMag[i] /= n;
                if (p.type == 1)
                {
                    for (int i = p.lifterSize_pt; i <= n - p.lifterSize_pt; i++) logMag[i] = 0;
                    Array.Clear(im, 0, n);
                    fft(logMag, im, false);
                }
                else dB = 1.0;
            }
            result = new double[n / 2 + 1];
            for (int i = 0; i <= n / 2; i++) result[i] = dB * logMag[i];
        }
        transformedSignal = result;
    }

    /// <summary> The curve of transformedSignal: x in Hz for the spectra, else in ms. </summary>
    internal static void calcTransformedCurve(TransformParams p)
    {
        int n = p.getFrameLength_pt();
        curveX = new double[transformedSignal.Length];
        for (int i = 0; i < curveX.Length; i++)
            curveX[i] = p.unitIsHz() ? (double)i * samplingRate / n : i * 1000.0 / samplingRate;
        curveY = transformedSignal;
    }

    /// <summary> Magnitude spectra in dB of the frames from start to start + length, timeStep_pt apart, and their picture. </summary>
    internal static void calcSonagram(TransformParams p, int start, int length)
    {
        double[][] power = frameSpectra(p, start, length);
        int numBins = p.getFrameLength_pt() / 2 + 1;
        sonagram = new double[power.Length][];
        double max = -120.0;
        for (int f = 0; f < power.Length; f++)
        {
            sonagram[f] = new double[numBins];
            for (int i = 0; i < numBins; i++)
            {
                sonagram[f][i] = 10.0 * Math.Log10(power[f][i] + 1e-12);
                max = Math.Max(max, sonagram[f][i]);
            }
        }
        // Black at the maximum, white 60 dB below it; the highest frequency at the top.
        sonagramImage = new Bitmap(power.Length, numBins);
        for (int f = 0; f < power.Length; f++)
            for (int i = 0; i < numBins; i++)
            {
                int gray = (int)(255 * Math.Min(1.0, Math.Max(0.0, (max - sonagram[f][i]) / 60.0)));
                sonagramImage.SetPixel(f, numBins - 1 - i, Color.FromArgb(gray, gray, gray));
            }
        sonagramStart = start;
        sonagramLength = length;
    }

    /// <summary> The mean power spectrum (in dB over Hz) of the frames from start to start + length. </summary>
    internal static void calcAverageSpectrum(TransformParams p, int start, int length)
    {
        double[][] power = frameSpectra(p, start, length);
        int n = p.getFrameLength_pt();
        averageX = new double[n / 2 + 1];
        averageY = new double[n / 2 + 1];
        for (int i = 0; i <= n / 2; i++)
        {
            double mean = 0;
            foreach (double[] s in power) mean += s[i] / power.Length;
            averageX[i] = (double)i * samplingRate / n;
            averageY[i] = 10.0 * Math.Log10(mean + 1e-12);
        }
        averageStart = start;
        averageLength = length;
    }

    /// <summary> The normalized power spectra of the frames from start to start + length, timeStep_pt apart. </summary>
    private static double[][] frameSpectra(TransformParams p, int start, int length)
    {
        int n = p.getFrameLength_pt();
        double[] w = getWindow(p), x = getSignal(p);
        double[][] power = new double[length / p.timeStep_pt + 1][];
        for (int f = 0; f < power.Length; f++)
            power[f] = powerSpectrum(getFrame(x, start + f * p.timeStep_pt, w, n), w, n);
        return power;
    }

    /// <summary> The samples of the track p selects, low-passed at p.cutoffFreq (4 poles) if p.applyLowpassFilter. </summary>
    private static double[] getSignal(TransformParams p)
    {
        return p.applyLowpassFilter ? filter(tracks[p.track], 4, p.cutoffFreq, true) : tracks[p.track];
    }

    /// <summary> The window of p.windowLength_pt points: rectangular, Hamming or Gaussian. </summary>
    private static double[] getWindow(TransformParams p)
    {
        p.getFrameLength_pt();      // brings windowLength_pt into its range
        int length = p.windowLength_pt;
        double[] w = new double[length];
        for (int i = 0; i < length; i++)
        {
            double t = length > 1 ? (double)i / (length - 1) : 0.5;
            if (p.windowShape == TransformParams.HAMMING_WINDOW) w[i] = 0.54 - 0.46 * Math.Cos(2.0 * Math.PI * t);
            else if (p.windowShape == TransformParams.GAUSSIAN_WINDOW) w[i] = Math.Exp(-0.5 * sq((t - 0.5) / 0.2));
            else w[i] = 1.0;
        }
        return w;
    }

    /// <summary> The window centred on pos times the signal (0 outside it), padded with zeros to n points. </summary>
    private static double[] getFrame(double[] x, int pos, double[] w, int n)
    {
        double[] frame = new double[n];
        int start = pos - w.Length / 2;
        for (int i = 0; i < w.Length; i++)
            if (start + i >= 0 && start + i < x.Length) frame[i] = x[start + i] * w[i];
        return frame;
    }

    /// <summary> The power spectrum of the frame (n points), scaled so that a full-scale sine peaks at 1. </summary>
    private static double[] powerSpectrum(double[] frame, double[] w, int n)
    {
        double[] re = (double[])frame.Clone(), im = new double[n];
        fft(re, im, false);
        double norm = 4.0 / sq(sum(w));
        for (int i = 0; i < n; i++) re[i] = norm * (sq(re[i]) + sq(im[i]));
        return re;
    }

    /// <summary> The autocorrelation of x for the lags 0 .. numLags - 1. </summary>
    private static double[] acf(double[] x, int numLags)
    {
        double[] r = new double[numLags];
        for (int k = 0; k < numLags && k < x.Length; k++)
            for (int i = 0; i + k < x.Length; i++) r[k] += x[i] * x[i + k];
        return r;
    }

    /// <summary> In-place radix-2 FFT of re + j im (a power of 2 long); the inverse lacks the factor 1/n. </summary>
    private static void fft(double[] re, double[] im, bool inverse)
    {
        int n = re.Length;
        for (int i = 1, j = 0; i < n; i++)
        {
            int bit = n >> 1;
            for (; (j & bit) != 0; bit >>= 1) j ^= bit;
            j |= bit;
            if (i < j)
            {
                double t = re[i]; re[i] = re[j]; re[j] = t;
                t = im[i]; im[i] = im[j]; im[j] = t;
            }
        }
        for (int len = 2; len <= n; len <<= 1)
        {
            double angle = (inverse ? 2.0 : -2.0) * Math.PI / len;
            for (int i = 0; i < n; i += len)
                for (int k = 0; k < len / 2; k++)
                {
                    double wr = Math.Cos(angle * k), wi = Math.Sin(angle * k);
                    int u = i + k, v = u + len / 2;
                    double tr = re[v] * wr - im[v] * wi, ti = re[v] * wi + im[v] * wr;
                    re[v] = re[u] - tr;
                    im[v] = im[u] - ti;
                    re[u] += tr;
                    im[u] += ti;
                }
        }
    }

    private static double sq(double x) { return x * x; }

    private static double sum(double[] x)
    {
        double s = 0;
        foreach (double v in x) s += v;
        return s;
    }
}
