using System;

/// <summary>
/// The geometry of the vocal tract: a plain model (the full articulatory model belongs to the
/// native half, which is not here). The tract is a tube of 40 sections from the glottis to the
/// lips, its length and widths taken from the anatomy stored in the tract. Each of the 25
/// parameters widens or narrows the sections around one place of the tube, in proportion to its
/// distance from its neutral value; at their neutral values the tube is open, and no area falls
/// below 0.
/// </summary>
internal partial class Module1
{
    /// <summary> Place along the tube (0 glottis .. 1 lips) that each parameter acts on. </summary>
    private static readonly double[] paramCenter =
    {
        0.15, 0.10, 0.85, 0.80, 0.97, 0.98, 0.55, 0.60, 0.88, 0.88, 0.45, 0.68, 0.30,
        0.25, 0.55, 0.65, 0.75, 0.85, 0.62, 0.62, 0.30, 0.03, 0.70, 0.88, 0.97
    };

    /// <summary> Half width of that place, as a fraction of the tube. </summary>
    private static readonly double[] paramWidth =
    {
        0.12, 0.10, 0.10, 0.20, 0.05, 0.04, 0.15, 0.15, 0.05, 0.05, 0.10, 0.08, 0.12,
        0.10, 0.05, 0.05, 0.05, 0.05, 0.06, 0.06, 0.20, 0.03, 0.10, 0.05, 0.05
    };

    /// <summary>
    /// Relative change of the area there for a move over the whole range of the parameter; a
    /// negative gain narrows the tube as the value grows.
    /// </summary>
    private static readonly double[] paramGain =
    {
        0.55, -0.4, 0.3, -1.1, -0.55, 1.25, 0.8, -1.4, -0.65, -0.65, 1.25, -1.25, 1.7,
        -0.55, -0.3, -0.3, -0.3, -0.3, -0.4, -0.15, -0.4, 0.4, 0.15, 0.15, 0.15
    };

    /// <summary>
    /// Computes the 40 sections of the tract (area, length, centre line) from its 25 parameter
    /// values and its anatomy.
    /// </summary>
    internal static unsafe void calculateTVParams(VocalTract* tract)
    {
        byte* block = (byte*)tract;
        double* anatomy = (double*)(block + VocalTract.ANATOMY_OFFSET);

        // Tube length: larynx, pharynx, velum, hard palate and the lips in front of the incisors.
        double pharynxLength = anatomy[0] + anatomy[1];
        double length = pharynxLength + anatomy[3] + anatomy[4] + anatomy[11];
        double sectionLength = length / VocalTract.NUM_SECTIONS;
        double angle = anatomy[NativeCode.ANGLE_PARAM] * Math.PI / 180.0;

        for (int s = 0; s < VocalTract.NUM_SECTIONS; s++)
        {
            double* section = (double*)(block + VocalTract.SECTION_OFFSET + s * VocalTract.SECTION_SIZE);
            double distance = (s + 0.5) * sectionLength;
            double place = distance / length;

            // The open tube: larynx tube, pharynx, mouth and lips each as wide as the anatomy says.
            double baseArea;
            if (s < 2) baseArea = 0.6 * anatomy[2];
            else if (distance < pharynxLength) baseArea = 1.2 * anatomy[2];
            else if (place < 0.92) baseArea = 0.9 * anatomy[6];
            else baseArea = 0.8 * anatomy[10];

            double change = 0.0;
            for (int p = 0; p < VocalTract.NUM_PARAMS; p++)
            {
                TractParam* param = (TractParam*)(block + VocalTract.PARAM_OFFSET + p * VocalTract.PARAM_SIZE);
                double range = param->max - param->min;
                double weight = 1.0 - Math.Abs(place - paramCenter[p]) / paramWidth[p];
                if (range > 0.0 && weight > 0.0)
                    change += paramGain[p] * (param->value - param->neutral) / range * weight;
            }

            double area = baseArea * (1.0 + 2.0 * change);
            section[0] = area < 0.0 ? 0.0 : area;
            section[1] = sectionLength;

            // The centre line rises through the pharynx, then turns forward by the angle between
            // pharynx and palate.
            if (distance < pharynxLength)
            {
                section[2] = 0.0;
                section[3] = distance;
            }
            else
            {
                section[2] = Math.Sin(angle) * (distance - pharynxLength);
                section[3] = pharynxLength + Math.Cos(angle) * (distance - pharynxLength);
            }
        }
    }

    /// <summary>
    /// Writes the string as null-terminated ANSI text into dest, cut to maxLength - 1 characters.
    /// </summary>
    internal static unsafe void StringToNativeANSI(string s, sbyte* dest, int maxLength)
    {
        byte[] bytes = System.Text.Encoding.Default.GetBytes(s);
        int n = Math.Min(bytes.Length, maxLength - 1);
        for (int i = 0; i < n; i++) dest[i] = (sbyte)bytes[i];
        dest[n] = 0;
    }
}
