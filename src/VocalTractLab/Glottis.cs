using System;
using System.Runtime.InteropServices;

namespace VocalTractLab
{
    /// <summary> SKELETON </summary>
    [StructLayout(LayoutKind.Explicit, Size = 544)]
    public unsafe struct Glottis
    {
        [FieldOffset(496)] public double time;
        [FieldOffset(504)] public fixed double MIn[2];
        [FieldOffset(520)] public fixed double parallelChinkArea[2];

        public GlottisParameter* parameters
        {
            get { fixed (Glottis* self = &this) return (GlottisParameter*)self; }
        }

        public void init() { throw new NotImplementedException(); }
        public void calcGeometry(double a, double timeStep_s) { throw new NotImplementedException(); }
    }

    [StructLayout(LayoutKind.Explicit, Size = 80)]
    public struct GlottisParameter
    {
        [FieldOffset(0)] public double x;
        [FieldOffset(8)] public double minimum;
        [FieldOffset(16)] public double maximum;
        [FieldOffset(24)] public double restValue;
        [FieldOffset(32)] internal j.en name;
        [FieldOffset(64)] internal j.mv unit;
    }
}
