using VocalTractLab;

/// <summary> The time-domain simulation: its glottis model and the LF excitation pulse. </summary>
internal static unsafe class TDS_View
{
    internal static TdsModel* tdsModel = null;
    internal static LFPulseParams* pulseParams = null;
    /// <summary> If true, the pulse pictures show the derivative of the glottal flow. </summary>
    internal static bool showPulseDerivative = false;
}

/// <summary> The time-domain model of the tract and glottis; it holds the glottis model. </summary>
internal struct TdsModel
{
    internal Glottis theGlottis;
}
