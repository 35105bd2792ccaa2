/// <summary> The gestural model: the relative speeds of the six articulators, and the shared tract. </summary>
internal static unsafe class GesModView
{
    /// <summary> The six relative speeds are doubles at 528 + 8*i. </summary>
    internal static GesMod* gesMod = null;
    internal static VocalTract* vocalTract = null;
}
