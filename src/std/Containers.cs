/*
 * Empty, sequentially laid out structs that give the container helpers typed pointers and tag
 * types. None declares a field; the code using them reads and writes their memory at fixed byte
 * offsets, as Module1 does for iterators and vector cores. The tag structs are created and passed
 * only to choose among overloads, and their values are not read.
 */
using System.Runtime.InteropServices;

namespace std
{
  /// <summary>
  /// Used as two 4-byte slots: the owning container at offset 0 and the current string position at
  /// offset 4.
  /// </summary>
  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct StringConstIterator
  {

  }

  /// <summary>
  /// Read as a container whose first and last string positions sit at offsets 4 and 8.
  /// </summary>
  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct _Container_base
  {

  }

  /// <summary>
  /// Only its first 4 bytes are touched; ResetGuard clears them.
  /// </summary>
  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct AllocationGuard
  {

  }

  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct ResultSlot
  {

  }

  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct StateSlot
  {

  }

  /// <summary>
  /// From here through _Unchanged_checked_iterator_base_type_tag, the structs are tag types that
  /// helpers accept only to pick an overload.
  /// </summary>
  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct random_access_iterator_tag
  {

  }

  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct _Nonscalar_ptr_iterator_tag
  {

  }

  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct _Range_checked_iterator_tag
  {

  }

  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct _Undefined_move_tag
  {

  }

  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct _Swap_move_tag
  {

  }

  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct forward_iterator_tag
  {

  }

  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct _Unchanged_checked_iterator_base_type_tag
  {

  }

  /// <summary>
  /// The allocator structs are passed to the destroy and construct helpers, which do not read them.
  /// </summary>
  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct NoteAllocator
  {

  }

  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct PhoneAllocator
  {

  }

  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct StringAllocator
  {

  }

  /// <summary>
  /// Holds three 32-bit pointers at offsets 4, 8 and 12, over 4-byte elements: the first element,
  /// one past the last, and the end of storage.
  /// </summary>
  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct VectorCore
  {

  }

  /// <summary>
  /// Same two-slot layout as StringConstIterator, but the container slot points at a VectorCore.
  /// </summary>
  [StructLayout(layoutKind: LayoutKind.Sequential, CharSet = CharSet.Ansi)]
  internal struct BoundedIterator
  {

  }
}

namespace std
{
  // Pointer targets of the native entry points and of the 32-bit container code; like the structs
  // above they have no fields and are read at fixed byte offsets.
  internal struct OutputStream { }
  internal struct InputStream { }
  internal struct bk { }
  internal struct StreamBuffer { }
  internal struct bv { }
  internal struct StreamBase { }
  internal struct ca { }
  internal struct OutputStringStream { }
  internal struct ch { }
  internal struct StringStream { }
  internal struct NormalDistribution { }
  internal struct FileStream { }
  internal struct InputFileStream { }
  internal struct Complex { }
  internal struct exception { }
  internal struct DoubleVector { }
  internal struct hb { }
  internal struct ios_base { }
  internal struct DoubleAllocator { }
  internal struct DoubleVectorIterator { }
  internal struct NoteVector { }
  internal struct PhoneDescVector { }
  internal struct StringVector { }
  internal struct NoteIterator { }
  internal struct PhoneDescIterator { }
  internal struct StringIterator { }
  internal struct NoteConstIterator { }
  internal struct PhoneDescConstIterator { }
  internal struct NoteAllocatorWrapper { }
  internal struct PhoneDescAllocatorWrapper { }
  internal struct StringAllocatorWrapper { }
  internal struct _Scalar_ptr_iterator_tag { }
  internal struct _Different_checked_iterator_base_type_tag { }
}
