using System.Runtime.InteropServices;

// Pointer targets with no fields: the code that uses them reads and writes their memory at fixed
// byte offsets, as with the structs of std/Containers.cs.
internal struct ArtiTarget { }
internal struct ComplexSignal { }
internal struct HDC__ { }
internal struct HGLRC__ { }
internal struct HWAVEIN__ { }
internal struct HWAVEOUT__ { }
internal struct HWND__ { }
internal struct Matrix2x2 { }
internal struct Note { }
internal struct PeriodList { internal struct Element { } }
internal struct PoleZeroPlan { }
internal struct RiffFile { }
internal struct Song { internal struct PhoneDesc { } }
internal struct WaveFile { }
internal struct WaveFormat_ChunkData { }
internal struct _OVERLAPPED { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _iobuf { }
internal struct _s__ThrowInfo { }
internal struct tWAVEFORMATEX { }
internal struct tagPIXELFORMATDESCRIPTOR { }
internal struct tagTEXTMETRICW { }
internal struct wavehdr_tag { }
internal struct RealSignal { }
internal struct _EXCEPTION_POINTERS { }

internal enum DDCRET { DDC_SUCCESS, DDC_INVALID_CALL, DDC_FILE_ERROR }

public enum PhysicalQuantityIndex { freqIdx, timeIdx }

namespace k
{
  internal struct ProgressRecord { }
  internal struct Progress { internal enum State { } }
}

namespace FixedText
{
  /// <summary> A name of 32 bytes, null-terminated; e0 is its first character. </summary>
  [StructLayout(LayoutKind.Sequential, Size = 32)]
  internal struct Name { internal sbyte e0; }

  /// <summary> A unit of 16 bytes, null-terminated. </summary>
  [StructLayout(LayoutKind.Sequential, Size = 16)]
  internal struct Unit { internal sbyte e0; }

  /// <summary> A phone name of 17 bytes, null-terminated. </summary>
  [StructLayout(LayoutKind.Sequential, Size = 17)]
  internal struct PhoneName { internal sbyte e0; }
}
