using System;
using System.Runtime.InteropServices;

/// <summary>
/// The calls the dialogs make into the program's native half: memory blocks, strings and the
/// anatomy. The anatomy is a plain model (the full one belongs to the native half): a table of 14
/// named parameters with their ranges, a template that scales the adult values by age and sex, and
/// a synthesis that stores the anatomy in the tract and recomputes its geometry.
/// </summary>
internal static unsafe class NativeCode
{
    internal const int NUM_ANATOMY_PARAMS = 14;
    /// <summary> The only entry that is an angle (degrees); the others are lengths in cm. </summary>
    internal const int ANGLE_PARAM = 12;

    internal static readonly string[] anatomyNames =
    {
        "Larynx height", "Pharynx length", "Pharynx width", "Velum length", "Hard palate length",
        "Palate height", "Oral cavity width", "Tongue length", "Tongue height", "Jaw length",
        "Lip width", "Incisor-lip distance", "Pharynx-palate angle", "Nasal cavity length"
    };
    internal static readonly double[] anatomyMin = { 0.5, 3.0, 1.0, 1.0, 1.5, 0.6, 1.5, 3.0, 1.5, 4.0, 2.0, 0.4, 60.0, 4.0 };
    internal static readonly double[] anatomyMax = { 3.0, 10.0, 4.0, 4.0, 5.0, 2.0, 5.0, 9.0, 5.0, 11.0, 6.0, 1.6, 120.0, 12.0 };
    /// <summary> The adult male values, from which the template scales. </summary>
    internal static readonly double[] anatomyAdult = { 2.0, 7.5, 2.5, 3.0, 4.0, 1.3, 4.0, 7.0, 3.5, 9.0, 4.5, 1.0, 90.0, 10.0 };

    /// <summary> Zeroed native memory of the given size. </summary>
    internal static void* Allocate(uint size)
    {
        IntPtr block = Marshal.AllocHGlobal((IntPtr)(long)size);
        byte* p = (byte*)block;
        for (uint i = 0; i < size; i++) p[i] = 0;
        return (void*)block;
    }

    internal static void Free(void* block)
    {
        if (block != null) Marshal.FreeHGlobal((IntPtr)block);
    }

    /// <summary> Brings each of the 14 values into its range. </summary>
    internal static void RestrictAnatomyParams(AnatomyParams* anatomy)
    {
        double* v = (double*)anatomy;
        for (int i = 0; i < NUM_ANATOMY_PARAMS; i++)
        {
            if (v[i] < anatomyMin[i]) v[i] = anatomyMin[i];
            if (v[i] > anatomyMax[i]) v[i] = anatomyMax[i];
        }
    }

    /// <summary>
    /// The adult male values scaled for age and sex: a newborn has 55 % of the adult lengths,
    /// growing linearly to 100 % at 18 years; a woman's lengths become 13 % shorter than a man's
    /// over the same years. The angle is not scaled.
    /// </summary>
    internal static void AnatomyParamsTemplate(AnatomyParams* anatomy, int age_month, bool isMale)
    {
        double growth = Math.Min(Math.Max(age_month, 0), 216) / 216.0;
        double scale = (0.55 + 0.45 * growth) * (isMale ? 1.0 : 1.0 - 0.13 * growth);
        double* v = (double*)anatomy;
        for (int i = 0; i < NUM_ANATOMY_PARAMS; i++)
            v[i] = (i == ANGLE_PARAM) ? anatomyAdult[i] : anatomyAdult[i] * scale;
        RestrictAnatomyParams(anatomy);
    }

    /// <summary> Stores the anatomy in the tract and recomputes the tract's sections. </summary>
    internal static void AnatomyParamsSynthesis(AnatomyParams* anatomy, VocalTract* tract)
    {
        double* dest = (double*)((byte*)tract + VocalTract.ANATOMY_OFFSET);
        for (int i = 0; i < NUM_ANATOMY_PARAMS; i++) dest[i] = ((double*)anatomy)[i];
        Module1.calculateTVParams(tract);
    }

    internal static void CopyString(std.NativeString* dest, std.NativeString* source) => Module1.AssignString(dest, source);

    internal static void ReleaseString(std.NativeString* block) => Module1.DestroyString(block);

    internal static void CopyNativeHandle(std.NativeHandle* dest, std.NativeHandle* source) => Module1.ConstructNativeHandle(dest, source);

    internal static void TransferCopyRecord(std.CopyRecord* dest, std.CopyRecord* source) => Module1.ConstructCopyRecord(dest, source);
}
