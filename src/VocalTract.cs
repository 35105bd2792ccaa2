using System.Runtime.InteropServices;

/// <summary>
/// The vocal tract: a native block of SIZE bytes. The struct itself holds only the phonation
/// record at offset 0; the 25 parameters are 104-byte records at PARAM_OFFSET, the anatomy (14
/// doubles) is at ANATOMY_OFFSET and the 40 tube sections (0 = glottis .. 39 = lips) are 32-byte
/// records at SECTION_OFFSET: area in cm^2, length in cm, and the centre-line point (x, y) in cm.
/// </summary>
internal unsafe struct VocalTract
{
    internal const int SIZE = 19291880;
    internal const int PARAM_OFFSET = 19216648;
    internal const int PARAM_SIZE = 104;
    internal const int NUM_PARAMS = 25;
    internal const int ANATOMY_OFFSET = 16;
    internal const int SECTION_OFFSET = 19290600;
    internal const int SECTION_SIZE = 32;
    internal const int NUM_SECTIONS = 40;

    internal Phonation phonation;
}

/// <summary> Points at the tract's own parameter records. </summary>
internal unsafe struct Phonation
{
    internal TractParam* param;
}

/// <summary> One 104-byte parameter record of the tract. </summary>
[StructLayout(LayoutKind.Explicit, Size = VocalTract.PARAM_SIZE)]
internal struct TractParam
{
    [FieldOffset(0)] internal double value;
    [FieldOffset(8)] internal double min;
    [FieldOffset(16)] internal double max;
    [FieldOffset(24)] internal double neutral;
    [FieldOffset(40)] internal FixedText.Name name;
}

/// <summary>
/// A native block of 632,832 bytes: 256 phones of 424 bytes (byte 0 used, byte 1 vowel, name from
/// byte 2, 25 values from byte 24, 25 dominances 0..100 from byte 224), then the 256x256 table of
/// consonant degrees (doubles, -1 where none was computed) at TABLE_OFFSET.
/// </summary>
internal struct PhoneList
{
    internal const int SIZE = 632832;
    internal const int TABLE_OFFSET = 108544;
}

/// <summary> Switches and radiation model of the transmission-line model of the tract. </summary>
internal struct TlModel
{
    internal bool boundaryLayer;
    internal bool heatConduction;
    internal bool softWalls;
    internal bool hagenResistance;
    internal bool hasNasalSinuses;
    internal bool hasPiriformFossa;
    internal bool hasTransnasalPlexus;
    internal bool hasLumpedElements;
    internal int radiationModel;
}

/// <summary> The gestural model: the six relative articulator speeds are doubles at 528 + 8*i. </summary>
internal struct GesMod
{
    internal const int SIZE = 576;
}

/// <summary> 14 doubles: lengths in cm, entry 12 an angle in degrees. </summary>
internal struct AnatomyParams
{
    internal const int SIZE = NativeCode.NUM_ANATOMY_PARAMS * 8;
}

/// <summary> Parameters of the LF model of the glottal excitation. </summary>
internal struct LFPulseParams
{
    internal double OQ;
    internal double SQ;
    internal double TL;
    internal double F0;
}

/// <summary>
/// A native block of SIZE bytes: 33 feed-forward doubles at 0, 33 feedback doubles at 264, the
/// order at 528, the sample counter at 532, the input ring at 536 and the output ring at 1048.
/// </summary>
internal struct IIRFilter
{
    internal const int SIZE = 1560;
}
