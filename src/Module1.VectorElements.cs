/*
 * Element-level helpers for native, pointer-based vectors of three record kinds: 280-byte notes,
 * 152-byte phone descriptions and 28-byte strings, plus a core of 4-byte slots. Copy, fill,
 * destroy and construct routines walk raw pointer ranges and pass each element to per-element
 * routines such as CopyNote, CopyPhoneDesc, AssignString, DestroyNote or DestroyString, so those
 * routines decide how embedded strings are duplicated or released. Checked iterators and the
 * vector core keep pointers as 32-bit integers at fixed byte offsets, and their range checks
 * compare those values unsigned. Tag arguments are never read; they only select among same-named
 * overloads.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
  /// <summary>
  /// Builds a checked iterator over an array of 28-byte strings. _Ptr must lie within the
  /// container's [first, last] range at offsets 4 and 8; one past the end is allowed. The owner
  /// slot is cleared first, so a failed check leaves no owner recorded.
  /// </summary>
  internal static unsafe std.StringConstIterator* CreateStringConstIterator(std.StringConstIterator* iterator, std.NativeString* _Ptr, std._Container_base* _Pvector)
  {
    *(int*) iterator = 0;
    // The 32-bit addresses are compared unsigned. With first at 1000 and last at 1084, a _Ptr of
    // 1084 passes as the one-past-end position, while 1112 fails. A null container fails before
    // any offset is read.
    if (_Pvector == null || (uint) *(int*) ((IntPtr) _Pvector + 4) > (uint) _Ptr || (uint) _Ptr > (uint) *(int*) ((IntPtr) _Pvector + 8))
      Module1._invalid_parameter_noinfo();
    *(int*) iterator = (int) _Pvector;
    *(int*) ((IntPtr) iterator + 4) = (int) _Ptr;
    return iterator;
  }

  /// <summary>
  /// Signed element distance between two iterators, taken from the position slots at offset 4 and
  /// divided by the 28-byte string size. Positions 1084 and 1000 give 3; swapped, they give -3.
  /// </summary>
  internal static unsafe int StringDistance(std.StringConstIterator* iterator, std.StringConstIterator* _Right)
  {
    uint container = (uint) *(int*) iterator;
    // Both iterators must record the same nonzero owner in their first slot. An iterator that was
    // never bound to a container fails this check.
    if (container == 0U || (int) container != *(int*) _Right)
      Module1._invalid_parameter_noinfo();
    // Integer division truncates toward zero. Positions inside one string array differ by a
    // multiple of 28, so no remainder is dropped.
    return (*(int*) ((IntPtr) iterator + 4) - *(int*) ((IntPtr) _Right + 4)) / 28;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool AreSameIterator(std.StringConstIterator* iterator, std.StringConstIterator* _Right)
  {
    // Same ownership rule as StringDistance. Iterators are equal only if both the owner and the
    // position match.
    uint container = (uint) *(int*) iterator;
    if (container == 0U || (int) container != *(int*) _Right)
      Module1._invalid_parameter_noinfo();
    return *(int*) ((IntPtr) iterator + 4) == *(int*) ((IntPtr) _Right + 4);
  }

  /// <summary>
  /// Zeroes the first 4-byte slot of the guard and returns the same pointer, so the call can be
  /// used where the initialized object is expected.
  /// </summary>
  internal static unsafe std.AllocationGuard* ResetGuard(std.AllocationGuard* guard)
  {
    *(int*) guard = 0;
    return guard;
  }

  /// <summary>
  /// As ResetGuard, this clears the first 4 bytes of a result slot and hands back the pointer.
  /// </summary>
  internal static unsafe std.ResultSlot* ResetResultSlot(std.ResultSlot* slot)
  {
    *(int*) slot = 0;
    return slot;
  }

  /// <summary>
  /// As ResetGuard, this clears the first 4 bytes of a state slot and hands back the pointer.
  /// </summary>
  internal static unsafe std.StateSlot* ResetStateSlot(std.StateSlot* slot)
  {
    *(int*) slot = 0;
    return slot;
  }

  /// <summary>
  /// Copies [_First, _Last) to _Dest in ascending order, one 280-byte note at a time through
  /// CopyNote, and returns the position just past the last note written. Ascending order means a
  /// destination that starts below the source in one buffer reads each source note before it is
  /// overwritten.
  /// </summary>
  internal static unsafe Note* CopyNotesForward(Note* _First, Note* _Last, Note* _Dest)
  {
    // The byte length is rounded down to whole notes before it is added to _Dest. For _First 1000
    // and _Last 1560, 560 / 280 = 2, so the result is _Dest + 560.
    Note* end = (Note*) (((long) _Last - (long) _First) / 280L * 280L + (long) _Dest);
    for (Note* current = _First; current != _Last; current += 280 / sizeof (Note))
    {
      // Source and destination stay a fixed byte distance apart, so current plus that distance is
      // the matching destination note. The distance is held as a 32-bit int.
      int offset = (int) ((long) _Dest - (long) _First);
      Module1.CopyNote((Note*) ((long) offset + (long) current), current);
    }
    return end;
  }

  /// <summary>
  /// Same ascending copy as CopyNotesForward, for 152-byte phone descriptions, each written through
  /// CopyPhoneDesc.
  /// </summary>
  internal static unsafe Song.PhoneDesc* CopyPhoneDescsForward(Song.PhoneDesc* _First, Song.PhoneDesc* _Last, Song.PhoneDesc* _Dest)
  {
    // With 456 bytes between _First and _Last, 456 / 152 = 3 elements, so the result is _Dest +
    // 456.
    Song.PhoneDesc* end = (Song.PhoneDesc*) (((long) _Last - (long) _First) / 152L * 152L + (long) _Dest);
    for (Song.PhoneDesc* current = _First; current != _Last; current += 152 / sizeof (Song.PhoneDesc))
    {
      int offset = (int) ((long) _Dest - (long) _First);
      Module1.CopyPhoneDesc((Song.PhoneDesc*) ((long) offset + (long) current), current);
    }
    return end;
  }

  /// <summary>
  /// Same ascending copy for 28-byte strings, using AssignString per element.
  /// </summary>
  internal static unsafe std.NativeString* CopyStringsForward(std.NativeString* _First, std.NativeString* _Last, std.NativeString* _Dest)
  {
    // For an 84-byte range this is 84 / 28 = 3 strings, giving _Dest + 84.
    std.NativeString* end = (std.NativeString*) (((long) _Last - (long) _First) / 28L * 28L + (long) _Dest);
    for (std.NativeString* current = _First; current != _Last; current += 28 / sizeof (std.NativeString))
    {
      int offset = (int) ((long) _Dest - (long) _First);
      Module1.AssignString((std.NativeString*) ((long) offset + (long) current), current);
    }
    return end;
  }

  /// <summary>
  /// Visits every note in [_First, _Last) with DestroyNote. The allocator argument is not used. An
  /// empty range does nothing.
  /// </summary>
  internal static unsafe void DestroyNotes(Note* _First, Note* _Last, std.NoteAllocator* _Al)
  {
    for (Note* note = _First; note != _Last; note += 280 / sizeof (Note))
      Module1.DestroyNote(note);
  }

  /// <summary>
  /// Overwrites every note in [_First, _Last) with a copy of _Val through CopyNote. _Val is read
  /// again for each element, and an empty range changes nothing.
  /// </summary>
  internal static unsafe void FillNotes(Note* _First, Note* _Last, Note* _Val)
  {
    for (Note* note = _First; note != _Last; note += 280 / sizeof (Note))
      Module1.CopyNote(note, _Val);
  }

  /// <summary>
  /// Copies [_First, _Last) so that it ends at _Dest, working from the top down, and returns the
  /// lowest destination written. Descending order lets a destination above the source in one buffer
  /// be filled without overwriting notes that have not been read yet.
  /// </summary>
  internal static unsafe Note* CopyNotesBackward(Note* _First, Note* _Last, Note* _Dest)
  {
    // The start is _Dest minus the length in whole notes. For a 560-byte range and _Dest 3000, it
    // is 2440.
    Note* start = (Note*) ((long) _Dest - ((long) _Last - (long) _First) / 280L * 280L);
    // current is decremented in the loop body before the third clause copies it. So the first pair
    // copied is _Last - 1 to _Dest - 1, and the last pair is _First to the returned start.
    for (Note* current = _Last; current != _First; Module1.CopyNote((Note*) ((long) (int) ((long) _Dest - (long) _Last) + (long) current), current))
      current -= 280 / sizeof (Note);
    return start;
  }

  /// <summary>
  /// Only the leading string of each description is passed to DestroyString. The remaining fields
  /// are left as they are, and the allocator is not read.
  /// </summary>
  internal static unsafe void DestroyPhoneDescs(Song.PhoneDesc* _First, Song.PhoneDesc* _Last, std.PhoneAllocator* _Al)
  {
    for (Song.PhoneDesc* phoneDesc = _First; phoneDesc != _Last; phoneDesc += 152 / sizeof (Song.PhoneDesc))
      Module1.DestroyString((std.NativeString*) phoneDesc);
  }

  /// <summary>
  /// Assigns _Val to every description in the range with CopyPhoneDesc; an empty range does
  /// nothing.
  /// </summary>
  internal static unsafe void FillPhoneDescs(Song.PhoneDesc* _First, Song.PhoneDesc* _Last, Song.PhoneDesc* _Val)
  {
    for (Song.PhoneDesc* target = _First; target != _Last; target += 152 / sizeof (Song.PhoneDesc))
      Module1.CopyPhoneDesc(target, _Val);
  }

  /// <summary>
  /// Descending counterpart for 152-byte descriptions. For a 304-byte range and _Dest 2000, the
  /// returned start is 1696.
  /// </summary>
  internal static unsafe Song.PhoneDesc* CopyPhoneDescsBackward(Song.PhoneDesc* _First, Song.PhoneDesc* _Last, Song.PhoneDesc* _Dest)
  {
    Song.PhoneDesc* start = (Song.PhoneDesc*) ((long) _Dest - ((long) _Last - (long) _First) / 152L * 152L);
    for (Song.PhoneDesc* current = _Last; current != _First; Module1.CopyPhoneDesc((Song.PhoneDesc*) ((long) (int) ((long) _Dest - (long) _Last) + (long) current), current))
      current -= 152 / sizeof (Song.PhoneDesc);
    return start;
  }

  /// <summary>
  /// Calls DestroyString on each 28-byte string in [_First, _Last). The allocator is not read.
  /// </summary>
  internal static unsafe void DestroyStrings(std.NativeString* _First, std.NativeString* _Last, std.StringAllocator* _Al)
  {
    for (std.NativeString* block = _First; block != _Last; block += 28 / sizeof (std.NativeString))
      Module1.DestroyString(block);
  }

  /// <summary>
  /// Assigns _Val to every string in the range with AssignString.
  /// </summary>
  internal static unsafe void FillStrings(std.NativeString* _First, std.NativeString* _Last, std.NativeString* _Val)
  {
    for (std.NativeString* target = _First; target != _Last; target += 28 / sizeof (std.NativeString))
      Module1.AssignString(target, _Val);
  }

  /// <summary>
  /// Backward pass over 28-byte strings, with AssignString per element as in the forward
  /// copy.
  /// </summary>
  internal static unsafe std.NativeString* CopyStringsBackward(std.NativeString* _First, std.NativeString* _Last, std.NativeString* _Dest)
  {
    // The start is _Dest minus the length in whole strings. For 56 bytes and _Dest 500, it is 444.
    std.NativeString* start = (std.NativeString*) ((long) _Dest - ((long) _Last - (long) _First) / 28L * 28L);
    for (std.NativeString* current = _Last; current != _First; Module1.AssignString((std.NativeString*) ((long) (int) ((long) _Dest - (long) _Last) + (long) current), current))
      current -= 28 / sizeof (std.NativeString);
    return start;
  }

  /// <summary>
  /// Reads the 32-bit value stored at _It and reinterprets it as a note pointer. The slot holds an
  /// address, not a note.
  /// </summary>
  internal static unsafe Note* GetNotePointer(Note** _It)
  {
    return (Note*) *(int*) _It;
  }

  /// <summary>
  /// Returns the tag pointer it was given. first and last are not read.
  /// </summary>
  internal static unsafe std.random_access_iterator_tag* PassRandomAccessTag(std.random_access_iterator_tag* tag, Note** first, Note** last)
  {
    return tag;
  }

  /// <summary>
  /// Returns a new empty tag value that callers pass on to the overloads taking this tag type. The
  /// arguments are not read.
  /// </summary>
  internal static unsafe std._Nonscalar_ptr_iterator_tag MakeNonscalarTag(Note** first, Note** last)
  {
    return new std._Nonscalar_ptr_iterator_tag();
  }

  /// <summary>
  /// Same arithmetic and CopyNote loop as CopyNotesForward. None of the three tag parameters is
  /// read.
  /// </summary>
  internal static unsafe Note* CopyNotesUnchecked(Note* _First, Note* _Last, Note* _Dest, std.random_access_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    Note* end = (Note*) (((long) _Last - (long) _First) / 280L * 280L + (long) _Dest);
    for (Note* current = _First; current != _Last; current += 280 / sizeof (Note))
    {
      int offset = (int) ((long) _Dest - (long) _First);
      Module1.CopyNote((Note*) ((long) offset + (long) current), current);
    }
    return end;
  }

  /// <summary>
  /// Phone-description version of GetNotePointer: it reads the 32-bit address stored at _It.
  /// </summary>
  internal static unsafe Song.PhoneDesc* GetPhoneDescPointer(Song.PhoneDesc** _It)
  {
    return (Song.PhoneDesc*) *(int*) _It;
  }

  /// <summary>
  /// Returns the given tag pointer unchanged; the range arguments are not read.
  /// </summary>
  internal static unsafe std.random_access_iterator_tag* PassRandomAccessTagPhone(std.random_access_iterator_tag* tag, Song.PhoneDesc** first, Song.PhoneDesc** last)
  {
    return tag;
  }

  /// <summary>
  /// Returns an empty tag value; the arguments are not read.
  /// </summary>
  internal static unsafe std._Nonscalar_ptr_iterator_tag MakeNonscalarTagPhone(Song.PhoneDesc** first, Song.PhoneDesc** last)
  {
    return new std._Nonscalar_ptr_iterator_tag();
  }

  /// <summary>
  /// Tag-taking version of CopyPhoneDescsForward, with the same rounding and the same ascending
  /// CopyPhoneDesc loop.
  /// </summary>
  internal static unsafe Song.PhoneDesc* CopyPhoneDescsUnchecked(Song.PhoneDesc* _First, Song.PhoneDesc* _Last, Song.PhoneDesc* _Dest, std.random_access_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    Song.PhoneDesc* end = (Song.PhoneDesc*) (((long) _Last - (long) _First) / 152L * 152L + (long) _Dest);
    for (Song.PhoneDesc* current = _First; current != _Last; current += 152 / sizeof (Song.PhoneDesc))
    {
      int offset = (int) ((long) _Dest - (long) _First);
      Module1.CopyPhoneDesc((Song.PhoneDesc*) ((long) offset + (long) current), current);
    }
    return end;
  }

  /// <summary>
  /// String version of GetNotePointer: it reads the 32-bit address stored at _It.
  /// </summary>
  internal static unsafe std.NativeString* GetStringPointer(std.NativeString** _It)
  {
    return (std.NativeString*) *(int*) _It;
  }

  /// <summary>
  /// Returns the given tag pointer unchanged; the range arguments are not read.
  /// </summary>
  internal static unsafe std.random_access_iterator_tag* PassRandomAccessTagString(std.random_access_iterator_tag* tag, std.NativeString** first, std.NativeString** last)
  {
    return tag;
  }

  /// <summary>
  /// Returns an empty tag value; the arguments are not read.
  /// </summary>
  internal static unsafe std._Nonscalar_ptr_iterator_tag MakeNonscalarTagString(std.NativeString** first, std.NativeString** last)
  {
    return new std._Nonscalar_ptr_iterator_tag();
  }

  /// <summary>
  /// Tag-taking version of CopyStringsForward. It rounds to 28-byte strings and assigns in
  /// ascending order.
  /// </summary>
  internal static unsafe std.NativeString* CopyStringsUnchecked(std.NativeString* _First, std.NativeString* _Last, std.NativeString* _Dest, std.random_access_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    std.NativeString* end = (std.NativeString*) (((long) _Last - (long) _First) / 28L * 28L + (long) _Dest);
    for (std.NativeString* current = _First; current != _Last; current += 28 / sizeof (std.NativeString))
    {
      int offset = (int) ((long) _Dest - (long) _First);
      Module1.AssignString((std.NativeString*) ((long) offset + (long) current), current);
    }
    return end;
  }

  /// <summary>
  /// Same teardown as the three-argument DestroyNotes, but it advances _First itself. The extra tag
  /// only distinguishes this overload.
  /// </summary>
  internal static unsafe void DestroyNotes(Note* _First, Note* _Last, std.NoteAllocator* _Al, std._Nonscalar_ptr_iterator_tag pointerCategory)
  {
    for (; _First != _Last; _First += 280 / sizeof (Note))
      Module1.DestroyNote(_First);
  }

  /// <summary>
  /// Like FillNotes, but it advances _First directly instead of a local pointer.
  /// </summary>
  internal static unsafe void FillNotesUnchecked(Note* _First, Note* _Last, Note* _Val)
  {
    for (; _First != _Last; _First += 280 / sizeof (Note))
      Module1.CopyNote(_First, _Val);
  }

  /// <summary>
  /// Returns an empty move tag; first is not read.
  /// </summary>
  internal static unsafe std._Undefined_move_tag MakeUndefinedMoveTag(Note** first)
  {
    return new std._Undefined_move_tag();
  }

  /// <summary>
  /// Same as CopyNotesBackward: it copies top-down through CopyNote and returns the lowest
  /// destination. The move tag is not read, so each note is copied with CopyNote, as in a plain
  /// copy.
  /// </summary>
  internal static unsafe Note* MoveNotesBackward(Note* _First, Note* _Last, Note* _Dest, std.random_access_iterator_tag _First_dest_cat, std._Undefined_move_tag moveCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    Note* start = (Note*) ((long) _Dest - ((long) _Last - (long) _First) / 280L * 280L);
    for (Note* current = _Last; current != _First; Module1.CopyNote((Note*) ((long) (int) ((long) _Dest - (long) _Last) + (long) current), current))
      current -= 280 / sizeof (Note);
    return start;
  }

  /// <summary>
  /// Tag overload of DestroyPhoneDescs. It destroys only the leading string of each description.
  /// </summary>
  internal static unsafe void DestroyPhoneDescs(Song.PhoneDesc* _First, Song.PhoneDesc* _Last, std.PhoneAllocator* _Al, std._Nonscalar_ptr_iterator_tag pointerCategory)
  {
    for (; _First != _Last; _First += 152 / sizeof (Song.PhoneDesc))
      Module1.DestroyString((std.NativeString*) _First);
  }

  /// <summary>
  /// Assigns _Val to every description, advancing _First directly.
  /// </summary>
  internal static unsafe void FillPhoneDescsUnchecked(Song.PhoneDesc* _First, Song.PhoneDesc* _Last, Song.PhoneDesc* _Val)
  {
    for (; _First != _Last; _First += 152 / sizeof (Song.PhoneDesc))
      Module1.CopyPhoneDesc(_First, _Val);
  }

  /// <summary>
  /// Returns an empty move tag; first is not read.
  /// </summary>
  internal static unsafe std._Undefined_move_tag MakeUndefinedMoveTagPhone(Song.PhoneDesc** first)
  {
    return new std._Undefined_move_tag();
  }

  /// <summary>
  /// Same descending CopyPhoneDesc loop and start arithmetic as CopyPhoneDescsBackward.
  /// </summary>
  internal static unsafe Song.PhoneDesc* MovePhoneDescsBackward(Song.PhoneDesc* _First, Song.PhoneDesc* _Last, Song.PhoneDesc* _Dest, std.random_access_iterator_tag _First_dest_cat, std._Undefined_move_tag moveCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    Song.PhoneDesc* start = (Song.PhoneDesc*) ((long) _Dest - ((long) _Last - (long) _First) / 152L * 152L);
    for (Song.PhoneDesc* current = _Last; current != _First; Module1.CopyPhoneDesc((Song.PhoneDesc*) ((long) (int) ((long) _Dest - (long) _Last) + (long) current), current))
      current -= 152 / sizeof (Song.PhoneDesc);
    return start;
  }

  /// <summary>
  /// Tag overload of DestroyStrings, advancing _First directly.
  /// </summary>
  internal static unsafe void DestroyStrings(std.NativeString* _First, std.NativeString* _Last, std.StringAllocator* _Al, std._Nonscalar_ptr_iterator_tag pointerCategory)
  {
    for (; _First != _Last; _First += 28 / sizeof (std.NativeString))
      Module1.DestroyString(_First);
  }

  /// <summary>
  /// Assigns _Val to every string in the range, advancing _First directly.
  /// </summary>
  internal static unsafe void FillStringsUnchecked(std.NativeString* _First, std.NativeString* _Last, std.NativeString* _Val)
  {
    for (; _First != _Last; _First += 28 / sizeof (std.NativeString))
      Module1.AssignString(_First, _Val);
  }

  /// <summary>
  /// Returns an empty swap-move tag; first is not read.
  /// </summary>
  internal static unsafe std._Swap_move_tag MakeSwapMoveTag(std.NativeString** first)
  {
    return new std._Swap_move_tag();
  }

  /// <summary>
  /// Backward pass over strings using AssignString, which MoveString also uses.
  /// </summary>
  internal static unsafe std.NativeString* MoveStringsBackward(std.NativeString* _First, std.NativeString* _Last, std.NativeString* _Dest, std.random_access_iterator_tag iteratorCategory, std._Swap_move_tag _Move_cat, std._Range_checked_iterator_tag rangeCategory)
  {
    // For a one-string range, the single pair copied is _Last - 1 to _Dest - 1, and the start
    // returned is _Dest - 28.
    std.NativeString* start = (std.NativeString*) ((long) _Dest - ((long) _Last - (long) _First) / 28L * 28L);
    for (std.NativeString* current = _Last; current != _First; Module1.AssignString((std.NativeString*) ((long) (int) ((long) _Dest - (long) _Last) + (long) current), current))
      current -= 28 / sizeof (std.NativeString);
    return start;
  }

  /// <summary>
  /// Assigns one 280-byte note field by field and returns target. As copied, the layout is a double
  /// at 0, a 32-bit int at 8, five doubles at 16 through 48, then eight 28-byte strings from 56 to
  /// 280. Bytes 12 to 15 are not written.
  /// </summary>
  internal static unsafe Note* CopyNote(Note* target, Note* source)
  {
    *(double*) target = *(double*) source;
    *(int*) ((IntPtr) target + 8) = *(int*) ((IntPtr) source + 8);
    // offset takes the values 16, 24, 32, 40 and 48 and stops before 56, where the strings begin.
    for (int offset = 16; offset <= 48; offset += 8)
      *(double*) ((IntPtr) target + offset) = *(double*) ((IntPtr) source + offset);

    // The byte offset from target to source is the same for every embedded string, so block +
    // distance is the matching source string.
    int distance = (int) ((long) source - (long) target);

    // Eight 28-byte strings in three runs. Three start at 56 (ending 140), two at 140 (ending 196)
    // and three at 196 (ending 280, the note size).
    std.NativeString* block = (std.NativeString*) ((IntPtr) target + 56);
    for (uint remaining = 3U; remaining > 0U; remaining--)
    {
      // Strings go through AssignString rather than a raw copy of their 28 bytes.
      Module1.AssignString(block, (std.NativeString*) ((long) block + distance));
      block = (std.NativeString*) ((IntPtr) block + 28);
    }

    block = (std.NativeString*) ((IntPtr) target + 140);
    for (uint remaining = 2U; remaining > 0U; remaining--)
    {
      Module1.AssignString(block, (std.NativeString*) ((long) block + distance));
      block = (std.NativeString*) ((IntPtr) block + 28);
    }

    block = (std.NativeString*) ((IntPtr) target + 196);
    for (uint remaining = 3U; remaining > 0U; remaining--)
    {
      Module1.AssignString(block, (std.NativeString*) ((long) block + distance));
      block = (std.NativeString*) ((IntPtr) block + 28);
    }
    return target;
  }

  /// <summary>
  /// Copies one 152-byte phone description. The leading string goes through AssignString and the
  /// rest are plain field copies. Single bytes sit at 48, 80 and 112; their padding bytes are not
  /// copied.
  /// </summary>
  internal static unsafe Song.PhoneDesc* CopyPhoneDesc(Song.PhoneDesc* target, Song.PhoneDesc* source)
  {
    // The string occupies bytes 0 to 27. Bytes 28 to 31 lie before the first double at 32 and are
    // not copied.
    Module1.AssignString((std.NativeString*) target, (std.NativeString*) source);
    *(double*) ((IntPtr) target + 32) = *(double*) ((IntPtr) source + 32);
    *(double*) ((IntPtr) target + 40) = *(double*) ((IntPtr) source + 40);
    *(sbyte*) ((IntPtr) target + 48) = *(sbyte*) ((IntPtr) source + 48);
    *(double*) ((IntPtr) target + 56) = *(double*) ((IntPtr) source + 56);
    *(double*) ((IntPtr) target + 64) = *(double*) ((IntPtr) source + 64);
    *(double*) ((IntPtr) target + 72) = *(double*) ((IntPtr) source + 72);
    *(sbyte*) ((IntPtr) target + 80) = *(sbyte*) ((IntPtr) source + 80);
    *(double*) ((IntPtr) target + 88) = *(double*) ((IntPtr) source + 88);
    *(double*) ((IntPtr) target + 96) = *(double*) ((IntPtr) source + 96);
    *(double*) ((IntPtr) target + 104) = *(double*) ((IntPtr) source + 104);
    *(sbyte*) ((IntPtr) target + 112) = *(sbyte*) ((IntPtr) source + 112);
    *(double*) ((IntPtr) target + 120) = *(double*) ((IntPtr) source + 120);
    *(double*) ((IntPtr) target + 128) = *(double*) ((IntPtr) source + 128);
    *(double*) ((IntPtr) target + 136) = *(double*) ((IntPtr) source + 136);
    *(double*) ((IntPtr) target + 144) = *(double*) ((IntPtr) source + 144);
    return target;
  }

  /// <summary>
  /// Copy-constructs a note at _Ptr from _Val with CopyNote. A null _Ptr builds nothing and counts
  /// as success. The allocator argument is unused.
  /// </summary>
  internal static unsafe void ConstructNote(std.NoteAllocator* allocator, Note* _Ptr, Note* _Val)
  {
    // ptr and note both hold the target address, so the finally block can pass it to delete.
    void* ptr = (void*) _Ptr;
    Note* note = _Ptr;
    bool constructed = false;
    try
    {
      // A null _Ptr skips the copy but still sets constructed, so nothing is released.
      if (_Ptr != null)
        Module1.CopyNote(_Ptr, _Val);
      constructed = true;
    }
    finally
    {
      // Reached without constructed set only when CopyNote throws. In that case the storage is
      // released, and the exception keeps propagating.
      if (!constructed)
        Module1.delete((void*) note, ptr);
    }
  }

  /// <summary>
  /// Tears down the note at _Ptr with DestroyNote without freeing its storage. The allocator is not
  /// read.
  /// </summary>
  internal static unsafe void DestroyNoteAt(std.NoteAllocator* allocator, Note* _Ptr)
  {
    Module1.DestroyNote(_Ptr);
  }

  /// <summary>
  /// Same construct-or-release pattern using CopyPhoneDesc on 152-byte elements.
  /// </summary>
  internal static unsafe void ConstructPhoneDesc(std.PhoneAllocator* allocator, Song.PhoneDesc* _Ptr, Song.PhoneDesc* _Val)
  {
    void* ptr = (void*) _Ptr;
    Song.PhoneDesc* phoneDescPtr = _Ptr;
    bool constructed = false;
    try
    {
      if (_Ptr != null)
        Module1.CopyPhoneDesc(_Ptr, _Val);
      constructed = true;
    }
    finally
    {
      if (!constructed)
        Module1.delete((void*) phoneDescPtr, ptr);
    }
  }

  /// <summary>
  /// Only the leading string of the description is destroyed, and its storage stays allocated.
  /// </summary>
  internal static unsafe void DestroyPhoneDescAt(std.PhoneAllocator* allocator, Song.PhoneDesc* _Ptr)
  {
    Module1.DestroyString((std.NativeString*) _Ptr);
  }

  /// <summary>
  /// Same construct-or-release pattern using ConstructString on 28-byte strings.
  /// </summary>
  internal static unsafe void ConstructString(std.StringAllocator* allocator, std.NativeString* _Ptr, std.NativeString* _Val)
  {
    void* ptr = (void*) _Ptr;
    std.NativeString* blockPtr = _Ptr;
    bool constructed = false;
    try
    {
      // This calls the two-argument ConstructString overload, not this three-argument one.
      if (_Ptr != null)
        Module1.ConstructString(_Ptr, _Val);
      constructed = true;
    }
    finally
    {
      if (!constructed)
        Module1.delete((void*) blockPtr, ptr);
    }
  }

  /// <summary>
  /// Destroys the string at _Ptr without freeing its storage. The allocator is not read.
  /// </summary>
  internal static unsafe void DestroyStringAt(std.StringAllocator* allocator, std.NativeString* _Ptr)
  {
    Module1.DestroyString(_Ptr);
  }

  /// <summary>
  /// Same 32-bit read as the one-argument GetNotePointer; the tag only selects this overload.
  /// </summary>
  internal static unsafe Note* GetNotePointer(Note** _It, std._Unchanged_checked_iterator_base_type_tag baseCategory)
  {
    return (Note*) *(int*) _It;
  }

  /// <summary>
  /// Copies notes into _Dest in ascending order, advancing both pointers, and returns the position
  /// just past the last note written. An empty range returns _Dest unchanged.
  /// </summary>
  internal static unsafe Note* UninitCopyNotes(Note* _First, Note* _Last, Note* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    for (; _First != _Last; _First += 280 / sizeof (Note))
    {
      Module1.CopyNote(_Dest, _First);
      _Dest += 280 / sizeof (Note);
    }
    return _Dest;
  }

  internal static unsafe Song.PhoneDesc* GetPhoneDescPointer(Song.PhoneDesc** _It, std._Unchanged_checked_iterator_base_type_tag baseCategory)
  {
    return (Song.PhoneDesc*) *(int*) _It;
  }

  /// <summary>
  /// Same as UninitCopyNotes, but with CopyPhoneDesc and 152-byte steps.
  /// </summary>
  internal static unsafe Song.PhoneDesc* UninitCopyPhoneDescs(Song.PhoneDesc* _First, Song.PhoneDesc* _Last, Song.PhoneDesc* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    for (; _First != _Last; _First += 152 / sizeof (Song.PhoneDesc))
    {
      Module1.CopyPhoneDesc(_Dest, _First);
      _Dest += 152 / sizeof (Song.PhoneDesc);
    }
    return _Dest;
  }

  internal static unsafe std.NativeString* GetStringPointer(std.NativeString** _It, std._Unchanged_checked_iterator_base_type_tag baseCategory)
  {
    return (std.NativeString*) *(int*) _It;
  }

  /// <summary>
  /// String version of the ascending copy. AssignString writes each destination, and the result is
  /// one past the last string written.
  /// </summary>
  internal static unsafe std.NativeString* UninitCopyStrings(std.NativeString* _First, std.NativeString* _Last, std.NativeString* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    for (; _First != _Last; _First += 28 / sizeof (std.NativeString))
    {
      Module1.AssignString(_Dest, _First);
      _Dest += 28 / sizeof (std.NativeString);
    }
    return _Dest;
  }

  /// <summary>
  /// Same arithmetic and descending loop as CopyNotesBackward. The tags are not read.
  /// </summary>
  internal static unsafe Note* MoveNotesBackwardUnchecked(Note* _First, Note* _Last, Note* _Dest, std.random_access_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    Note* start = (Note*) ((long) _Dest - ((long) _Last - (long) _First) / 280L * 280L);
    for (Note* current = _Last; current != _First; Module1.CopyNote((Note*) ((long) (int) ((long) _Dest - (long) _Last) + (long) current), current))
      current -= 280 / sizeof (Note);
    return start;
  }

  /// <summary>
  /// Same arithmetic and descending loop as CopyPhoneDescsBackward. The tags are not read.
  /// </summary>
  internal static unsafe Song.PhoneDesc* MovePhoneDescsBackwardUnchecked(Song.PhoneDesc* _First, Song.PhoneDesc* _Last, Song.PhoneDesc* _Dest, std.random_access_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    Song.PhoneDesc* start = (Song.PhoneDesc*) ((long) _Dest - ((long) _Last - (long) _First) / 152L * 152L);
    for (Song.PhoneDesc* current = _Last; current != _First; Module1.CopyPhoneDesc((Song.PhoneDesc*) ((long) (int) ((long) _Dest - (long) _Last) + (long) current), current))
      current -= 152 / sizeof (Song.PhoneDesc);
    return start;
  }

  /// <summary>
  /// Walks both ranges down in step and calls AssignString on each pair. It returns the lowest
  /// destination written.
  /// </summary>
  internal static unsafe std.NativeString* CopyStringsBackwardUnchecked(std.NativeString* _First, std.NativeString* _Last, std.NativeString* _Dest, std.forward_iterator_tag iteratorCategory, std._Swap_move_tag moveCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    // The decrements run before AssignString, so it sees the element just below the previous end.
    for (; _Last != _First; Module1.AssignString(_Dest, _Last))
    {
      _Last -= 28 / sizeof (std.NativeString);
      _Dest -= 28 / sizeof (std.NativeString);
    }
    return _Dest;
  }

  /// <summary>
  /// Tagless counterpart of ConstructNote. It copy-constructs at _Ptr, treats a null _Ptr as
  /// success, and deletes the storage only when CopyNote throws.
  /// </summary>
  internal static unsafe void ConstructNoteInPlace(Note* _Ptr, Note* _Val)
  {
    void* ptr = (void*) _Ptr;
    Note* note = _Ptr;
    bool constructed = false;
    try
    {
      if (_Ptr != null)
        Module1.CopyNote(_Ptr, _Val);
      constructed = true;
    }
    finally
    {
      if (!constructed)
        Module1.delete((void*) note, ptr);
    }
  }

  internal static unsafe void DestroyNoteInPlace(Note* _Ptr)
  {
    Module1.DestroyNote(_Ptr);
  }

  /// <summary>
  /// Tagless counterpart of ConstructPhoneDesc, with the same construct-or-release handling.
  /// </summary>
  internal static unsafe void ConstructPhoneDescInPlace(Song.PhoneDesc* _Ptr, Song.PhoneDesc* _Val)
  {
    void* ptr = (void*) _Ptr;
    Song.PhoneDesc* phoneDescPtr = _Ptr;
    bool constructed = false;
    try
    {
      if (_Ptr != null)
        Module1.CopyPhoneDesc(_Ptr, _Val);
      constructed = true;
    }
    finally
    {
      if (!constructed)
        Module1.delete((void*) phoneDescPtr, ptr);
    }
  }

  /// <summary>
  /// Destroys only the leading string of the description at _Ptr.
  /// </summary>
  internal static unsafe void DestroyPhoneDescInPlace(Song.PhoneDesc* _Ptr)
  {
    Module1.DestroyString((std.NativeString*) _Ptr);
  }

  /// <summary>
  /// Tagless counterpart of the three-argument ConstructString.
  /// </summary>
  internal static unsafe void ConstructStringInPlace(std.NativeString* _Ptr, std.NativeString* _Val)
  {
    void* ptr = (void*) _Ptr;
    std.NativeString* blockPtr = _Ptr;
    bool constructed = false;
    try
    {
      // This calls the two-argument ConstructString overload.
      if (_Ptr != null)
        Module1.ConstructString(_Ptr, _Val);
      constructed = true;
    }
    finally
    {
      if (!constructed)
        Module1.delete((void*) blockPtr, ptr);
    }
  }

  internal static unsafe void DestroyStringInPlace(std.NativeString* _Ptr)
  {
    Module1.DestroyString(_Ptr);
  }

  /// <summary>
  /// Visits the note with DestroyNote. Only when bit 0 of flags is set is its storage also freed.
  /// It returns the pointer either way.
  /// </summary>
  internal static unsafe void* DeleteNote(Note* note, uint flags)
  {
    // DestroyNote runs before the flag test, so the note is torn down even when its storage is
    // kept.
    Module1.DestroyNote(note);
    // flags of 1 or 3 free the memory; 0 or 2 do not.
    if (((int) flags & 1) != 0)
      Module1.delete((void*) note);
    return (void*) note;
  }

  /// <summary>
  /// Same as DeleteNote, except that it destroys only the leading string before the optional free.
  /// </summary>
  internal static unsafe void* DeletePhoneDesc(Song.PhoneDesc* phoneDesc, uint flags)
  {
    Module1.DestroyString((std.NativeString*) phoneDesc);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) phoneDesc);
    return (void*) phoneDesc;
  }

  /// <summary>
  /// Same as DeleteNote, for a single 28-byte string.
  /// </summary>
  internal static unsafe void* DeleteString(std.NativeString* block, uint flags)
  {
    Module1.DestroyString(block);
    if (((int) flags & 1) != 0)
      Module1.delete((void*) block);
    return (void*) block;
  }

  /// <summary>
  /// Walks both ranges down together, decrementing before each CopyNote, and returns the lowest
  /// destination written. With three notes and _Dest 3000, it returns 3000 - 840 = 2160.
  /// </summary>
  internal static unsafe Note* CopyNotesBackwardUnchecked(Note* _First, Note* _Last, Note* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    while (_Last != _First)
    {
      _Last -= 280 / sizeof (Note);
      _Dest -= 280 / sizeof (Note);
      Module1.CopyNote(_Dest, _Last);
    }
    return _Dest;
  }

  /// <summary>
  /// Phone-description version of the descending copy. Three descriptions with _Dest 2000 return
  /// 2000 - 456 = 1544.
  /// </summary>
  internal static unsafe Song.PhoneDesc* CopyPhoneDescsBackwardUnchecked(Song.PhoneDesc* _First, Song.PhoneDesc* _Last, Song.PhoneDesc* _Dest, std.forward_iterator_tag iteratorCategory, std._Nonscalar_ptr_iterator_tag pointerCategory, std._Range_checked_iterator_tag rangeCategory)
  {
    while (_Last != _First)
    {
      _Last -= 152 / sizeof (Song.PhoneDesc);
      _Dest -= 152 / sizeof (Song.PhoneDesc);
      Module1.CopyPhoneDesc(_Dest, _Last);
    }
    return _Dest;
  }

  /// <summary>
  /// A move here is an AssignString from _Right into _Left.
  /// </summary>
  internal static unsafe void MoveString(std.NativeString* _Left, std.NativeString* _Right)
  {
    Module1.AssignString(_Left, _Right);
  }

  /// <summary>
  /// Forwards to MessageBoxW, so lpText and lpCaption are wide-character strings. The result is
  /// returned unchanged.
  /// </summary>
  internal static unsafe int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
  {
    return Module1.MessageBoxW(hWnd, lpText, lpCaption, uType);
  }

  /// <summary>
  /// Does nothing when the 32-bit field at offset 8 is zero. Otherwise it passes the object to
  /// FinalizeRiffFile as a RiffFile.
  /// </summary>
  internal static unsafe void CloseWaveFile(WaveFile* waveFile)
  {
    if (*(int*) ((IntPtr) waveFile + 8) == 0)
      return;
    Module1.FinalizeRiffFile((RiffFile*) waveFile);
  }

  /// <summary>
  /// Closes the output device when isWaveOutOpen is set, then the input device when isWaveInOpen is
  /// set. The two checks are independent, and this method changes neither the flags nor the
  /// handles.
  /// </summary>
  internal static unsafe void exitSound()
  {
    if (Module1.isWaveOutOpen)
      Module1.waveOutClose(Module1.waveOutHandle);
    if (!Module1.isWaveInOpen)
      return;
    Module1.waveInClose(Module1.waveInHandle);
  }

  /// <summary>
  /// A vector core keeps three 32-bit pointers: first at offset 4, last at 8 and end of storage at
  /// 12, each addressing 4-byte elements. Zeroing them gives an empty vector with no storage;
  /// offset 0 is left alone.
  /// </summary>
  internal static unsafe std.VectorCore* ResetVectorCore(std.VectorCore* vector)
  {
    *(int*) ((IntPtr) vector + 4) = 0;
    *(int*) ((IntPtr) vector + 8) = 0;
    *(int*) ((IntPtr) vector + 12) = 0;
    return vector;
  }

  /// <summary>
  /// Frees the storage through first when first is set, then clears all three pointers, so a second
  /// call finds nothing to free.
  /// </summary>
  internal static unsafe void ReleaseVectorCore(std.VectorCore* vector)
  {
    uint first = (uint) *(int*) ((IntPtr) vector + 4);
    if (first != 0U)
      Module1.delete((void*) first);
    *(int*) ((IntPtr) vector + 4) = 0;
    *(int*) ((IntPtr) vector + 8) = 0;
    *(int*) ((IntPtr) vector + 12) = 0;
  }

  /// <summary>
  /// The element count is (last - first) &gt;&gt; 2, so first 2000 and last 2012 give 3. A null
  /// first counts as empty without reading last.
  /// </summary>
  internal static unsafe uint GetVectorCount(std.VectorCore* vector)
  {
    uint first = (uint) *(int*) ((IntPtr) vector + 4);
    int count;
    if (first == 0U)
      count = 0;
    else
      count = (*(int*) ((IntPtr) vector + 8) - (int) first >> 2);
    return (uint) count;
  }

  /// <summary>
  /// Returns the address of slot _Pos, which is first + _Pos * 4; with first 2000, _Pos 2 gives
  /// 2008. A position at or past the count, or a vector without storage, fails the check.
  /// </summary>
  internal static unsafe int* GetVectorElement(std.VectorCore* vector, uint _Pos)
  {
    uint first = (uint) *(int*) ((IntPtr) vector + 4);
    if (first == 0U || _Pos >= (uint) (*(int*) ((IntPtr) vector + 8) - (int) first >> 2))
      Module1._invalid_parameter_noinfo();
    return (int*) ((long) (_Pos * 4U) + (long) *(int*) ((IntPtr) vector + 4));
  }

  /// <summary>
  /// Drops the last element by moving last down 4 bytes. Nothing is destroyed or freed, and an
  /// empty vector is left unchanged.
  /// </summary>
  internal static unsafe void PopVectorBack(std.VectorCore* vector)
  {
    uint first = (uint) *(int*) ((IntPtr) vector + 4);
    int isEmpty;
    if (first == 0U || *(int*) ((IntPtr) vector + 8) - (int) first >> 2 == 0)
      isEmpty = 1;
    else
      isEmpty = 0;
    if (isEmpty != 0)
      return;
    *(int*) ((IntPtr) vector + 8) = *(int*) ((IntPtr) vector + 8) - 4;
  }

  /// <summary>
  /// Capacity uses the end-of-storage pointer at offset 12, so first 2000 and end 2032 give 8.
  /// </summary>
  internal static unsafe uint GetVectorCapacity(std.VectorCore* vector)
  {
    uint first = (uint) *(int*) ((IntPtr) vector + 4);
    int capacity;
    if (first == 0U)
      capacity = 0;
    else
      capacity = (*(int*) ((IntPtr) vector + 12) - (int) first >> 2);
    return (uint) capacity;
  }

  /// <summary>
  /// The iterator records the vector itself in its first slot and first in its second. first must
  /// not lie above last in the unsigned comparison.
  /// </summary>
  internal static unsafe std.BoundedIterator* GetBeginIterator(std.VectorCore* vector, std.BoundedIterator* iterator)
  {
    int first = *(int*) ((IntPtr) vector + 4);
    *(int*) iterator = 0;
    if ((uint) first > (uint) *(int*) ((IntPtr) vector + 8))
      Module1._invalid_parameter_noinfo();
    *(int*) iterator = (int) vector;
    *(int*) ((IntPtr) iterator + 4) = first;
    return iterator;
  }

  /// <summary>
  /// The end iterator holds last, the one-past-end position, under the same check that first is not
  /// above last.
  /// </summary>
  internal static unsafe std.BoundedIterator* GetEndIterator(std.VectorCore* vector, std.BoundedIterator* iterator)
  {
    int last = *(int*) ((IntPtr) vector + 8);
    *(int*) iterator = 0;
    if ((uint) *(int*) ((IntPtr) vector + 4) > (uint) last)
      Module1._invalid_parameter_noinfo();
    *(int*) iterator = (int) vector;
    *(int*) ((IntPtr) iterator + 4) = last;
    return iterator;
  }

  /// <summary>
  /// True when there is no storage, or when last - first shifted right by 2 is zero. This is the
  /// same test under which GetVectorCount returns 0.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsVectorEmpty(std.VectorCore* vector)
  {
    uint first = (uint) *(int*) ((IntPtr) vector + 4);
    return first == 0U || *(int*) ((IntPtr) vector + 8) - (int) first >> 2 == 0;
  }
}
