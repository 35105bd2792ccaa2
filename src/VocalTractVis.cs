using System;

/// <summary> SKELETON </summary>
internal unsafe class VocalTractVis : IDisposable
{
    internal bool showCenterLine, showControlPoints, renderBothSides;
    internal int renderMode;
    internal double distance_cm, yRotation_deg, zRotation_deg;
    internal VocalTractVis(VocalTract* tract, OpenGlPicture picture) { }
    internal void display(bool b) { throw new NotImplementedException(); }
    public void Dispose() { }
}
