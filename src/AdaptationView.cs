/// <summary> The speaker's anatomy: age, sex, the 14 low-level parameters, and the shared tract. </summary>
internal static unsafe class AdaptationView
{
    /// <summary> The age in months; 224, the top of the anatomy dialog's bar, is an adult. </summary>
    internal static int age_month = 224;
    internal static bool isMale = true;
    internal static AnatomyParams* anatomyParams = null;
    internal static VocalTract* vocalTract = null;
}
