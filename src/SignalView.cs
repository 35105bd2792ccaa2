using System;
using System.Windows.Forms;

/// <summary> SKELETON </summary>
internal static class SignalView
{
    internal static int[] mark_pt = new int[2];
    internal static TransformParams sonagramTransformParams = new TransformParams();
    internal static TransformParams transformParams = new TransformParams();
    internal static SignalMainFrame signalMainFrameB = new SignalMainFrame();
    internal static int getLeftMark() { throw new NotImplementedException(); }
    internal static int getRightMark() { throw new NotImplementedException(); }
    internal static void calcTransformedSignal(int pos, TransformParams p) { throw new NotImplementedException(); }
    internal static void calcTransformedCurve(TransformParams p) { throw new NotImplementedException(); }
    internal static void calcSonagram(TransformParams p, int start, int length) { throw new NotImplementedException(); }
    internal static void calcAverageSpectrum(TransformParams p, int start, int length) { throw new NotImplementedException(); }
    internal static bool loadWaveFile(string fileName) { throw new NotImplementedException(); }
    internal static void filterTrack(int track, int numPoles, double cutoffFreq, bool isLowpass) { throw new NotImplementedException(); }
}

internal class SignalMainFrame : Panel
{
    internal void setControls() { throw new NotImplementedException(); }
}
