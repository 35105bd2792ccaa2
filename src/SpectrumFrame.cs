using System;
using System.Windows.Forms;

/// <summary> SKELETON </summary>
internal class SpectrumFrame : Panel
{
    internal static SpectrumFrame getInstance() { throw new NotImplementedException(); }
    internal static void paintSpectrum() { throw new NotImplementedException(); }
}
