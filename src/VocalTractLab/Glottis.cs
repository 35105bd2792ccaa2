using System;
using System.Runtime.InteropServices;

namespace VocalTractLab
{
    /// <summary>
    /// A plain model of the glottis (not a self-oscillating mass model): the lower (bottom) and
    /// upper (top) edges of the vocal folds swing sinusoidally at F0 around their rest
    /// displacements from the midline, with an amplitude that grows with the subglottal pressure;
    /// the top edge lags the bottom edge by the phase lag. The parallel chink between the
    /// arytenoids stays open by the arytenoid area. Parameters: 0 F0 (Hz), 1 subglottal pressure
    /// (Pa), 2 top and 3 bottom displacement of each fold edge from the midline (m), 4 arytenoid
    /// area (m^2), 5 phase lag of the top edge (rad).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 544)]
    public unsafe struct Glottis
    {
        /// <summary> Length of the vibrating part of the folds (m). </summary>
        internal const double FOLD_LENGTH_M = 0.016;
        /// <summary> Amplitude of the edge oscillation per Pa of subglottal pressure (m/Pa). </summary>
        internal const double AMPLITUDE_PER_PA = 5e-7;

        [FieldOffset(496)] public double time;
        [FieldOffset(504)] public fixed double glottisArea[2];
        [FieldOffset(520)] public fixed double parallelChinkArea[2];

        public GlottisParameter* parameters
        {
            get { fixed (Glottis* self = &this) return (GlottisParameter*)self; }
        }

        /// <summary> Sets names, units, ranges and rest values, then resets to the rest state. </summary>
        public void init()
        {
            string[] names = { "F0", "Subglottal pressure", "Top displacement", "Bottom displacement", "Arytenoid area", "Phase lag" };
            string[] units = { "Hz", "Pa", "m", "m", "m^2", "rad" };
            // minimum, maximum and rest value of each parameter
            double[] values = { 50, 500, 120,  0, 2000, 800,  -0.0005, 0.0015, 0.0001,
                                -0.0005, 0.0015, 0.0002,  0, 5e-5, 2e-6,  0, 2, 1 };
            GlottisParameter* p = parameters;
            for (int i = 0; i < 6; i++)
            {
                Module1.StringToNativeANSI(names[i], (sbyte*)&p[i].name, 32);
                Module1.StringToNativeANSI(units[i], (sbyte*)&p[i].unit, 16);
                p[i].minimum = values[3 * i];
                p[i].maximum = values[3 * i + 1];
                p[i].restValue = values[3 * i + 2];
            }
            fixed (Glottis* self = &this) Module1.ResetGlottis(self);
        }

        /// <summary>
        /// Advances the time by timeStep_s and computes the areas for the rest values, with
        /// pressureDelta_Pa added to the rest subglottal pressure. Each edge opens to
        /// 2 * FOLD_LENGTH_M * (displacement + amplitude * sin(2 pi F0 t - lag)), never below 0.
        /// </summary>
        public void calcGeometry(double pressureDelta_Pa, double timeStep_s)
        {
            GlottisParameter* p = parameters;
            time += timeStep_s;
            for (int i = 0; i < 6; i++) p[i].x = p[i].restValue;
            p[1].x += pressureDelta_Pa;

            double amplitude = AMPLITUDE_PER_PA * Math.Max(0.0, p[1].x);
            double phase = 2.0 * Math.PI * p[0].x * time;
            glottisArea[0] = Math.Max(0.0, 2.0 * FOLD_LENGTH_M * (p[3].x + amplitude * Math.Sin(phase)));
            glottisArea[1] = Math.Max(0.0, 2.0 * FOLD_LENGTH_M * (p[2].x + amplitude * Math.Sin(phase - p[5].x)));
            parallelChinkArea[0] = parallelChinkArea[1] = Math.Max(0.0, p[4].x);
        }
    }

    [StructLayout(LayoutKind.Explicit, Size = 80)]
    public struct GlottisParameter
    {
        [FieldOffset(0)] public double x;
        [FieldOffset(8)] public double minimum;
        [FieldOffset(16)] public double maximum;
        [FieldOffset(24)] public double restValue;
        [FieldOffset(32)] internal FixedText.Name name;
        [FieldOffset(64)] internal FixedText.Unit unit;
    }
}
