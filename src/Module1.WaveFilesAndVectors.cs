/*
 * Implements low-level RIFF/WAVE file output and input, plus three contiguous vectors of notes,
 * phone descriptions and native strings, all by reading and writing fields at fixed byte offsets
 * inside raw structs. A wave struct is also passed around as a RIFF struct: both keep a C stream
 * handle at offset 12 and a mode at offset 8, where mode 1 permits writing. Sample writers add
 * byte counts to header fields, and finalizing seeks back to rewrite those headers before closing,
 * so it must follow all writes. The vectors share one layout of first, last and capacity-end
 * pointers at offsets 4, 8 and 12. Their checked iterators pair a container pointer with an
 * element pointer, and a complex-signal buffer keeps a length and two arrays.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1 
{    
    /// <summary>
    /// Closes the stream at offset 12. In mode 1 it first flushes, seeks to the start and writes
    /// back the first 8 bytes of the struct, which hold the counter at offset 4 that the sample
    /// writers advance. In mode 2 it only closes, and any other mode leaves the stream alone.
    /// Handle and mode are zeroed in every case, so a second call finds mode 0 and does nothing to
    /// the stream.
    /// </summary>
    internal static unsafe DDCRET FinalizeRiffFile(RiffFile* riff)
    {
        DDCRET result2 = DDCRET.DDC_SUCCESS;
        int num = *(int*)((uint)riff + 8u);
        if (num != 1)
        {
            if (num == 2)
            {
                fclose(*(int*)((uint)riff + 12u));
            }
        }
        else if ((fflush(*(int*)((uint)riff + 12u)) != 0 || fseek(*(int*)((uint)riff + 12u), 0, 0) != 0 || fwrite(riff, 8, 1, *(int*)((uint)riff + 12u)) != 1) | fclose(*(int*)((uint)riff + 12u)) != 0)
        {
            // The flush, seek and write stop at the first failure, and the non-short-circuit |
            // closes the stream whatever their outcome.
            result2 = DDCRET.DDC_FILE_ERROR;
        }
        *(int*)((uint)riff + 12u) = 0;
        *(int*)((uint)riff + 8u) = 0;
        return result2;
    }
    internal static unsafe int GetFilePosition(RiffFile* riff)
    {
        // Nothing is validated here, so the stream at offset 12 must already be open.
        return ftell(*(int*)((uint)riff + 12u));
    }
    internal static unsafe DDCRET SeekRiffFile(RiffFile* riff, int offset)
    {
        // Flushing first makes buffered output reach the file before the position moves. Origin 0
        // seeks from the file start, and only the seek result decides the return.
        fflush(*(int*)((uint)riff + 12u));
        return (fseek(*(int*)((uint)riff + 12u), offset, 0) == 0) ? DDCRET.DDC_SUCCESS : DDCRET.DDC_FILE_ERROR;
    }
    internal static unsafe DDCRET WriteRiffAt(RiffFile *riff, int FileOffset, void* Data, uint NumBytes)
    {
        // A zero handle gives DDC_INVALID_CALL and a failed flush or seek gives DDC_FILE_ERROR.
        // Otherwise the result of WriteRiffData at the new position is returned.
        uint file = (uint)(*(int*)((uint)riff + 12u));
        if (file == 0u)
        {
            return DDCRET.DDC_INVALID_CALL;
        }
        if (fflush(file) != 0)
        {
            return DDCRET.DDC_FILE_ERROR;
        }
        if (fseek(*(int *)((uint)riff + 12u), FileOffset, 0) == 0)
        {
            return WriteRiffData(riff, Data, NumBytes);
        }
        return DDCRET.DDC_FILE_ERROR;
    }
    /// <summary>
    /// Reads one byte per expected byte and returns DDC_FILE_ERROR at the first mismatch, leaving
    /// the stream just past that byte. A NumBytes of zero reads nothing and succeeds.
    /// </summary>
    internal static unsafe DDCRET ExpectBytes(RiffFile* riff, void* Data, uint NumBytes)
    {
        sbyte* ptr = (sbyte*)Data;
        if (NumBytes != 0)
        {
            do
            {
                // Decrementing before each read makes the loop run exactly NumBytes times.
                NumBytes--;
                int readByte = fgetc(*(int*)((uint)riff + 12u));
                sbyte* expected = ptr;
                ptr = expected + 1;
                if (readByte != *expected)
                {
                    return DDCRET.DDC_FILE_ERROR;
                }
            }
            while (NumBytes != 0);
        }
        return DDCRET.DDC_SUCCESS;
    }
    internal static unsafe DDCRET ReadRiffBytes(RiffFile* riff, void* Data, uint NumBytes)
    {
        // The whole request is one fread item, so a short read fails as a whole. Because fread
        // returns zero for a zero item size, a zero-length request also reports DDC_FILE_ERROR.
        return (fread(Data, NumBytes, 1, *(int*)((uint)riff + 12u)) != 1) ? DDCRET.DDC_FILE_ERROR : DDCRET.DDC_SUCCESS;
    }
    internal static unsafe DDCRET FinalizeWaveFile(WaveFile* wave)
    {
        // In mode 1 it seeks to the offset stored at 48 and rewrites the 8-byte block kept at
        // offset 40, which contains the byte counter at 44. FinalizeRiffFile then rewrites the
        // RIFF header and closes.
        if (*(int*)((uint)wave + 8u) == 1)
        {
            int num = *(int*)((uint)wave + 48u);
            uint file = (uint)(*(int*)((uint)wave + 12u));
            // These early returns skip FinalizeRiffFile, so on failure the stream stays open and
            // the mode is unchanged.
            if (file == 0u)
            {
                return DDCRET.DDC_INVALID_CALL;
            }
            if (fflush(file) != 0)
            {
                return DDCRET.DDC_FILE_ERROR;
            }
            if (fseek(*(int *)((uint)wave + 12u), num, 0) != 0)
            {
                return DDCRET.DDC_FILE_ERROR;
            }
            DDCRET result = WriteRiffData((RiffFile*) wave, (byte*) wave + 40, 8u);
            if (result != DDCRET.DDC_SUCCESS)
            {
                return result;
            }
        }
        return FinalizeRiffFile((RiffFile*) wave);
    }
    internal static unsafe DDCRET WriteWaveSample(WaveFile* wave, short* Sample)
    {
        DDCRET result;
        // Dispatches on the channel count at 26, then on the bit depth at 38. Any other count or
        // depth returns DDC_INVALID_CALL without writing.
        switch (*(ushort*)((uint)wave + 26u))
        {
        case 1:
            {
                switch (*(ushort*)((uint)wave + 38u))
                {
                case 8:
                    *(int*)((uint)wave + 44u) = *(int*)((uint)wave + 44u) + 1;
                    if (*(int*)((uint)wave + 8u) != 1)
                    {
                        return DDCRET.DDC_INVALID_CALL;
                    }
                    // This path calls fwrite itself, so it checks for mode 1 here and afterwards
                    // advances the counter at offset 4 by the single byte written.
                    if (fwrite(Sample, 1, 1, *(int*)((uint)wave + 12u)) != 1)
                    {
                        return DDCRET.DDC_FILE_ERROR;
                    }
                    *(int*)((uint)wave + 4u) = *(int*)((uint)wave + 4u) + 1;
                    return DDCRET.DDC_SUCCESS;
                case 16:
                    *(int*)((uint)wave + 44u) = *(int*)((uint)wave + 44u) + 2;
                    return WriteRiffData((RiffFile*)wave, Sample, 2u);
                }
                return DDCRET.DDC_INVALID_CALL;
            }
        // Stereo takes two shorts, at Sample and at 2 bytes past it. The 8-bit case writes the
        // first byte of each short, and the 16-bit case writes both whole.
        case 2:
            {
                switch (*(ushort*)((uint)wave + 38u))
                {
                case 8:
                    result = WriteRiffData((RiffFile*)wave, Sample, 1u);
                    // The counter at 44 grows only after both channel writes succeed, so a failure
                    // leaves it unchanged even if the first channel reached the file.
                    if (result != DDCRET.DDC_SUCCESS)
                    {
                        return result;
                    }
                    result = WriteRiffData((RiffFile*)wave, (byte*) Sample + 2, 1u);
                    if (result != DDCRET.DDC_SUCCESS)
                    {
                        return result;
                    }
                    *(int*)((uint)wave + 44u) += 2;
                    return result;
                case 16:
                    result = WriteRiffData((RiffFile*)wave, Sample, 2u);
                    if (result != DDCRET.DDC_SUCCESS)
                    {
                        return result;
                    }
                    result = WriteRiffData((RiffFile*)wave, (byte*) Sample + 2, 2u);
                    if (result != DDCRET.DDC_SUCCESS)
                    {
                        return result;
                    }
                    *(int*)((uint)wave + 44u) += 4;
                    return result;
                }
                return DDCRET.DDC_INVALID_CALL;
            }
        }
        return DDCRET.DDC_INVALID_CALL;
    }
    internal static unsafe DDCRET SeekWaveSample(WaveFile* wave, uint SampleIndex)
    {
        // An index at or past the sample count at 52 returns DDC_INVALID_CALL before any seek.
        if (SampleIndex >= (uint)(*(int*)((uint)wave + 52u)))
        {
            return DDCRET.DDC_INVALID_CALL;
        }
        // Frame size is the bit depth rounded up to whole bytes, times channels. The extra 8 skips
        // the 8-byte block that FinalizeWaveFile writes at the offset stored at 48. For 16-bit
        // stereo, base 36 and index 10: (16+7)/8 = 2, times 2 = 4, times 10 = 40, plus 36 plus 8
        // gives 84; a 12-bit depth also rounds up to 2 bytes.
        int offset = *(int*)((uint)wave + 48u) + (*(ushort*)((uint)wave + 38u) + 7) / 8 * (int)(*(ushort*)((uint)wave + 26u)) * (int)SampleIndex + 8;
        fflush(*(int*)((uint)wave + 12u));
        return (fseek(*(int*)((uint)wave + 12u), offset, 0) == 0) ? DDCRET.DDC_SUCCESS : DDCRET.DDC_FILE_ERROR;
    }
    internal static unsafe uint GetSampleRate(WaveFile* wave)
    {
        return (uint)(*(int*)((uint)wave + 28u));
    }
    internal static unsafe ushort GetBitsPerSample(WaveFile* wave)
    {
        return *(ushort*)((uint)wave + 38u);
    }
    internal static unsafe ushort GetChannelCount(WaveFile* wave)
    {
        return *(ushort*)((uint)wave + 26u);
    }
    internal static unsafe uint GetSampleCount(WaveFile* wave)
    {
        // This is the count that SeekWaveSample checks indexes against.
        return (uint)(*(int*)((uint)wave + 52u));
    }
    internal static unsafe DDCRET WriteSamples(WaveFile *wave, short *data, uint numData)
    {
        // numData counts 16-bit values, so shifting left by one gives bytes: 100 values give 200.
        // The counter at 44 grows first, while the counter at 4 grows only after mode 1 is
        // confirmed and the whole block is written.
        uint num = numData << 1;
        *(int*)((uint)wave + 44u) = *(int*)((uint)wave + 44u) + (int)num;
        DDCRET result;
        if (*(int*)((uint)wave + 8u) != 1)
        {
            result = DDCRET.DDC_INVALID_CALL;
        }
        else if (fwrite(data, num, 1, *(int*)((uint)wave + 12u)) != 1)
        {
            result = DDCRET.DDC_FILE_ERROR;
        }
        else
        {
            *(int*)((uint)wave + 4u) = *(int*)((uint)wave + 4u) + (int)num;
            result = DDCRET.DDC_SUCCESS;
        }
        return result;
    }
    /// <summary>
    /// Same steps as the 16-bit overload, but numData is already a byte count.
    /// </summary>
    internal static unsafe DDCRET WriteSamples(WaveFile* wave, byte* data, uint numData)
    {
        *(int*)((uint)wave + 44u) = *(int*)((uint)wave + 44u) + (int)numData;
        DDCRET result;
        if (*(int*)((uint)wave + 8u) != 1)
        {
            result = DDCRET.DDC_INVALID_CALL;
        }
        else if (fwrite(data, numData, 1, *(int*)((uint)wave + 12u)) != 1)
        {
            result = DDCRET.DDC_FILE_ERROR;
        }
        else
        {
            *(int*)((uint)wave + 4u) = *(int*)((uint)wave + 4u) + (int)numData;
            result = DDCRET.DDC_SUCCESS;
        }
        return result;
    }
    internal static unsafe DDCRET ReadSamples(WaveFile* wave, short* data, uint numData)
    {
        // Reads numData 16-bit values as one block of numData*2 bytes. A short read, or numData of
        // zero, gives DDC_FILE_ERROR, and no mode or counter is checked or changed.
        return (fread(data, numData << 1, 1, *(int*)((uint)wave + 12u)) != 1) ? DDCRET.DDC_FILE_ERROR : DDCRET.DDC_SUCCESS;
    }
    internal static unsafe DDCRET ReadSamples(WaveFile *wave, byte *data, uint numData)
    {
        // Same as the 16-bit overload, with numData taken as a byte count.
        return (fread(data, numData, 1, *(int*)((uint)wave + 12u)) != 1) ? DDCRET.DDC_FILE_ERROR : DDCRET.DDC_SUCCESS;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsIndexBelow40(int index)
    {
        // The unsigned cast turns negative indexes into huge values, so only 0 through 39 pass.
        return (uint)index <= 39u;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsIndexBelow17(int index)
    {
        // Only 0 through 16 pass; negatives fail through the unsigned cast.
        return (uint)index <= 16u;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsIndexIn17To39(int index)
    {
        // Subtracting 17 first lets one unsigned test cover 17 through 39. 39 gives 22 and passes,
        // 40 gives 23 and fails, and 16 gives -1, which is huge as unsigned and fails.
        return (uint)(index - 17) <= 22u;
    }    
    /// <summary>
    /// The length at 0 and both array pointers at 4 and 8 are zeroed before any allocation, so
    /// ResizeComplexBuffer starts from an empty buffer. A length of zero or less leaves it empty,
    /// and the same pointer is returned.
    /// </summary>
    internal static unsafe ComplexSignal* InitComplexBuffer(ComplexSignal* signal, int length)
    {
        *(int*)((uint)signal + 4u) = 0;
        *(int*)((uint)signal + 8u) = 0;
        *(int*)signal = 0;
        if (length > 0)
        {
            ResizeComplexBuffer(signal, length);
        }
        return signal;
    }
    internal static unsafe void ReleaseComplexBuffer(ComplexSignal* signal)
    {
        // Each array is deleted only if set and then nulled, and the length is zeroed last. A
        // repeated call therefore finds null pointers and deletes nothing.
        uint* ptr = (uint*)(*(int*)((uint)signal + 4u));
        if (ptr != null)
        {
            delete((void*)ptr);
            *(int*)((uint)signal + 4u) = 0;
        }
        uint* ptr2 = (uint*)(*(int*)((uint)signal + 8u));
        if (ptr2 != null)
        {
            delete((void*)ptr2);
            *(int*)((uint)signal + 8u) = 0;
        }
        *(int*)signal = 0;
    }
    /// <summary>
    /// Performs exactly the same steps as ReleaseComplexBuffer.
    /// </summary>
    internal static unsafe void FreeComplexBuffer(ComplexSignal* signal)
    {     
        uint* ptr = (uint*)(*(int*)((uint)signal + 4u));
        if (ptr != null)
        {
            delete((void*)ptr);
            *(int*)((uint)signal + 4u) = 0;
        }
        uint* ptr2 = (uint*)(*(int*)((uint)signal + 8u));
        if (ptr2 != null)
        {
            delete((void*)ptr2);
            *(int*)((uint)signal + 8u) = 0;
        }
        *(int*)signal = 0;
    }
    internal static unsafe void EnsureComplexCapacity(ComplexSignal* signal, int minLength)
    {
        // Reallocates only when the current length is below minLength, so the buffer never shrinks
        // here.
        if (*(int*)signal < minLength)
        {
            ReallocateComplexBuffer(signal, minLength);
        }
    }
    /// <summary>
    /// Maps the index into 0..length-1 in place. For length 8: 10 becomes 2, -3 becomes (8-3)%8 =
    /// 5, and -8 becomes (8-0)%8 = 0, which is why the outer modulo is needed. A length of zero or
    /// less leaves the index untouched, avoiding division by zero.
    /// </summary>
    internal static unsafe void WrapIndex(ComplexSignal* signal, int* index)
    {
        int length = *(int*)signal;
        if (length > 0)
        {
            int value = *index;
            if (value < 0)
            {
                *index = (length - -value % length) % length;
                return;
            }
            *index = value % length;
        }
    }
    internal static unsafe void CopyComplexSignal(ComplexSignal* signal, ComplexSignal* s)
    {
        // Resizing to the source length comes first, so each copy moves length*8 bytes; length 4
        // copies 32 bytes per array. The source arrays must hold at least that many bytes.
        ResizeComplexBuffer(signal, *(int*)s);
        uint* ptr = (uint*)(*(int*)((uint)signal + 4u));
        // A destination array that is still null after resizing is skipped.
        if (ptr != null)
        {
            memcpy_s(ptr, 
                     (uint)(*(int*)signal * 8), 
                     (void*)(*(int*)((uint)s + 4u)), 
                     (uint)(*(int*)signal * 8));
        }
        uint* ptr2 = (uint*)(*(int*)((uint)signal + 8u));
        if (ptr2 != null)
        {
            memcpy_s(ptr2, 
                     (uint)(*(int*)signal * 8), 
                     (void*)(*(int*)((uint)s + 8u)), 
                     (uint)(*(int*)signal * 8));
        }
    }
    /// <summary>
    /// Both pointers are accepted and ignored; the body is empty.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* place)
    {

    }
    internal static unsafe void ClearSongNotes(Song* song)
    {
        // The Song pointer is passed as a note vector, so the note vector is read from the start
        // of the Song.
        ClearNoteVector((std.NoteVector*)song);
    }
    /// <summary>
    /// PhoneDesc begins with a NativeString, which is all this initializes.
    /// </summary>
    internal static unsafe Song.PhoneDesc *InitPhoneDesc(Song.PhoneDesc *phone)
    {        
        InitString((std.NativeString*)phone);
        return phone;
    }
    internal static unsafe void DestroyPhoneDesc(Song.PhoneDesc* phone)
    {             
        // Only the leading NativeString is destroyed, mirroring InitPhoneDesc.
        DestroyString((std.NativeString*)phone);
    }
    /// <summary>
    /// Nulls the first, last and capacity-end pointers to give an empty vector with no storage;
    /// offset 0 is not touched.
    /// </summary>
    internal static unsafe std.NoteVector* InitNoteVector(std.NoteVector* notes)
    {
        *(int*)((uint)notes + 4u) = 0;
        *(int*)((uint)notes + 8u) = 0;
        *(int*)((uint)notes + 12u) = 0;
        return notes;
    }
    internal static unsafe void DestroyNoteVector(std.NoteVector* notes)
    {
        // All element destruction and freeing happens in FreeNoteVectorStorage.
        FreeNoteVectorStorage(notes);
    }
    internal static unsafe uint NoteVectorSize(std.NoteVector* notes)
    {
        // A null first pointer means no storage and a size of zero.
        uint num = *(uint*)((uint)notes + 4u);
        uint result;
        if (num == 0)
        {
            result = 0u;
        }
        else
        {
            // Size is the byte span from first to last over the 280-byte stride, so 840 bytes give
            // 3.
            result = (*(uint*)((uint)notes + 8u) - num) / 280u;
        }
        return result;
    }
    internal static unsafe Note* GetNoteAt(std.NoteVector* notes, uint _Pos)
    {        
        uint num = *(uint*)((uint)notes + 4u);
        // Missing storage or a _Pos at or past the size is reported through
        // _invalid_parameter_noinfo.
        if (num == 0 || _Pos >= (*(uint*)((uint)notes + 8u) - num) / 280u)
        {
            _invalid_parameter_noinfo();
        }
        // The address is first plus _Pos*280; _Pos 2 lies 560 bytes in.
        return (Note*)((int)(_Pos * 280u) + *(int*)((uint)notes + 4u));
    }
    /// <summary>
    /// Same empty layout as InitNoteVector, for 152-byte phone descriptions.
    /// </summary>
    internal static unsafe std.PhoneDescVector *InitPhoneDescVector(std.PhoneDescVector *phones)
    {
        *(int*)((uint)phones + 4u) = 0;
        *(int*)((uint)phones + 8u) = 0;
        *(int*)((uint)phones + 12u) = 0;
        return phones;
    }
    internal static unsafe void DestroyPhoneDescVector(std.PhoneDescVector* phones)
    {
        FreePhoneDescVectorStorage(phones);
    }
    internal static unsafe uint PhoneDescVectorSize(std.PhoneDescVector* phones)
    {
        uint num = *(uint*)((uint)phones + 4u);
        uint result;
        if (num == 0)
        {
            result = 0u;
        }
        else
        {
            // Uses the 152-byte stride, so 304 bytes give 2.
            result = (*(uint*)((uint)phones + 8u) - num) / 152u;
        }
        return result;
    }
    /// <summary>
    /// Same bounds check as GetNoteAt; the result is first plus _Pos*152.
    /// </summary>
    internal static unsafe Song.PhoneDesc *GetPhoneDescAt(std.PhoneDescVector *phones, uint _Pos)
    {        
        uint num = *(uint*)((uint)phones + 4u);
        if (num == 0 || _Pos >= (*(uint*)((uint)phones + 8u) - num) / 152u)
        {
            _invalid_parameter_noinfo();
        }
        return (Song.PhoneDesc*)((int)(_Pos * 152u) + *(int*)((uint)phones + 4u));
    }
    /// <summary>
    /// Same empty layout, for 28-byte native strings.
    /// </summary>
    internal static unsafe std.StringVector* InitStringVector(std.StringVector* strings)
    {
        *(int*)((uint)strings + 4u) = 0;
        *(int*)((uint)strings + 8u) = 0;
        *(int*)((uint)strings + 12u) = 0;
        return strings;
    }
    internal static unsafe void DestroyStringVector(std.StringVector* strings)
    {
        FreeStringVectorStorage(strings);
    }
    internal static unsafe uint StringVectorSize(std.StringVector* strings)
    {
        uint num = *(uint*)((uint)strings + 4u);
        uint result;
        if (num == 0)
        {
            result = 0u;
        }
        else
        {
            // Uses the 28-byte stride, so 84 bytes give 3.
            result = (*(uint*)((uint)strings + 8u) - num) / 28u;
        }
        return result;
    }
    /// <summary>
    /// Same bounds check; the result is first plus _Pos*28.
    /// </summary>
    internal static unsafe std.NativeString *GetStringAt(std.StringVector *strings, uint _Pos)
    {        
        uint num = *(uint*)((uint)strings + 4u);
        if (num == 0 || _Pos >= (*(uint*)((uint)strings + 8u) - num) / 28u)
        {
            _invalid_parameter_noinfo();
        }
        return (std.NativeString*)((int)(_Pos * 28u) + *(int*)((uint)strings + 4u));
    }
    internal static unsafe uint NoteVectorCapacity(std.NoteVector* notes)
    {
        uint num = *(uint*)((uint)notes + 4u);
        uint result;
        if (num == 0)
        {
            result = 0u;
        }
        else
        {
            // Measures to the capacity-end pointer at 12 rather than last, so it counts reserved
            // slots rather than filled ones.
            result = (*(uint*)((uint)notes + 12u) - num) / 280u;
        }
        return result;
    }
    /// <summary>
    /// The iterator holds two words: the owning vector at 0 and the element pointer at 4. The first
    /// word is cleared before validation, and first must not lie past last.
    /// </summary>
    internal static unsafe std.NoteIterator* NoteVectorBegin(std.NoteVector* notes, std.NoteIterator* iterator)
    {
        Note* ptr = (Note*)(*(int*)((uint)notes + 4u));
        *(int*)iterator = 0;
        if (!((uint)ptr <= *(uint*)((uint)notes + 8u)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)notes;
        *(int*)((uint)iterator + 4u) = (int)ptr;
        return iterator;
    }
    /// <summary>
    /// Builds the same kind of iterator positioned at last, the one-past-end position.
    /// </summary>
    internal static unsafe std.NoteIterator* NoteVectorEnd(std.NoteVector* notes, std.NoteIterator* iterator)
    {
        Note* ptr = (Note*)(*(int*)((uint)notes + 8u));
        *(int*)iterator = 0;
        if (!(*(uint*)((uint)notes + 4u) <= (uint)ptr))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)notes;
        *(int*)((uint)iterator + 4u) = (int)ptr;
        return iterator;
    }
    /// <summary>
    /// Resets all three pointers, overwriting any already there without freeing them. A nonzero
    /// _Capacity allocates that many 280-byte slots: first and last point at the block start and
    /// capacity-end lies _Capacity*280 bytes on, so 4 slots end 1120 bytes in. Zero leaves the
    /// vector empty and returns false, and a capacity above the NoteVectorMaxSize limit throws
    /// before allocating.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveNotes(std.NoteVector* notes, uint _Capacity)
    {
        *(int*)((uint)notes + 4u) = 0;
        *(int*)((uint)notes + 8u) = 0;
        *(int*)((uint)notes + 12u) = 0;        
        Note* ptr = (Note*)0;
        bool isAlloced = false;
        if (_Capacity > 0)
        {
            if (_Capacity > 15339168u)
            {
                ThrowNoteVectorTooLong();
            }
            ptr = AllocateNotes((std.NoteAllocator*)notes, _Capacity);
            *(int*)((uint)notes + 4u) = (int)ptr;
            *(int*)((uint)notes + 8u) = (int)ptr;

            *(int*)((uint)notes + 12u) = (int)(*(int*)((uint)notes + 4u) + _Capacity * 280u);
            isAlloced = true;
        }
        return isAlloced;
    }
    internal static unsafe void FreeNoteVectorStorage(std.NoteVector* notes)
    {
        // Runs DestroyNote on each slot from first up to last and deletes the block, then nulls
        // all three pointers. Slots between last and capacity-end are not destroyed, and with no
        // storage only the nulling happens.
        Note* ptr = (Note*)(*(int*)((uint)notes + 4u));
        if (ptr != null)
        {
            Note* end = (Note*)(*(int*)((uint)notes + 8u));
            Note* ptr2 = ptr;
            if (ptr2 != end)
            {
                do
                {
                    DestroyNote(ptr2);
                    ptr2 = (Note*)((uint)ptr2 + 280u);
                }
                while (ptr2 != end);
            }
            delete(*(int*)((uint)notes + 4u));
        }
        *(int*)((uint)notes + 4u) = 0;
        *(int*)((uint)notes + 8u) = 0;
        *(int*)((uint)notes + 12u) = 0;
    }
    /// <summary>
    /// Returns wrapper unchanged and ignores _Al.
    /// </summary>
    internal static unsafe std.NoteAllocatorWrapper *CreateNoteAllocatorWrapper(std.NoteAllocatorWrapper *wrapper, std.NoteAllocator *_Al)
    {
        return wrapper;
    }
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.NoteAllocator *GetNoteAllocator(std.NoteAllocator *allocator)
    {
        return allocator;
    }
    /// <summary>
    /// Copies nothing from other and returns allocator unchanged.
    /// </summary>
    [SpecialName]
    internal static unsafe std.NoteAllocator *AssignNoteAllocator(std.NoteAllocator *allocator, std.NoteAllocator *other)
    {
        return allocator;
    }
    /// <summary>
    /// Counts reserved 152-byte slots up to the capacity-end pointer.
    /// </summary>
    internal static unsafe uint PhoneDescVectorCapacity(std.PhoneDescVector *phones)
    {
        uint num = *(uint*)((uint)phones + 4u);
        uint result;
        if (num == 0)
        {
            result = 0u;
        }
        else
        {
            result = (*(uint*)((uint)phones + 12u) - num) / 152u;
        }
        return result;
    }
    /// <summary>
    /// Same iterator construction as NoteVectorBegin, for phone descriptions.
    /// </summary>
    internal static unsafe std.PhoneDescIterator *PhoneDescVectorBegin(std.PhoneDescVector *phones, std.PhoneDescIterator *iterator)
    {
        Song.PhoneDesc *ptr = (Song.PhoneDesc*)(*(int*)((uint)phones + 4u));
        *(int*)iterator = 0;
        if (!((uint)ptr <= *(uint*)((uint)phones + 8u)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)phones;
        *(int*)((uint)iterator + 4u) = (int)ptr;
        return iterator;
    }
    /// <summary>
    /// Positions the iterator at last, after checking that first does not lie past it.
    /// </summary>
    internal static unsafe std.PhoneDescIterator* PhoneDescVectorEnd(std.PhoneDescVector* phones, std.PhoneDescIterator* iterator)
    {
        Song.PhoneDesc *ptr = (Song.PhoneDesc*)(*(int*)((uint)phones + 8u));
        *(int*)iterator = 0;
        if (!(*(uint*)((uint)phones + 4u) <= (uint)ptr))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)phones;
        *(int*)((uint)iterator + 4u) = (int)ptr;
        return iterator;
    }
    /// <summary>
    /// Same steps as ReserveNotes with 152-byte slots and the PhoneDescVectorMaxSize limit; 4 slots
    /// end 608 bytes in.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReservePhoneDescs(std.PhoneDescVector* phones, uint _Capacity)
    {
        *(int*)((uint)phones + 4u) = 0;
        *(int*)((uint)phones + 8u) = 0;
        *(int*)((uint)phones + 12u) = 0;
        Song.PhoneDesc* ptr = (Song.PhoneDesc*)0;
        bool isAlloced = false;
        if (_Capacity > 0)
        {
            if (_Capacity > 28256363u)
            {
                ThrowPhoneDescVectorTooLong();
            }
            ptr = AllocatePhoneDescs((std.PhoneAllocator*)phones, _Capacity);
            *(int*)((uint)phones + 4u) = (int)ptr;
            *(int*)((uint)phones + 8u) = (int)ptr;
            *(int*)((uint)phones + 12u) = (int)(*(int*)((uint)phones + 4u) + _Capacity * 152u);
            isAlloced = true;
        }
        return isAlloced;
    }
    internal static unsafe void FreePhoneDescVectorStorage(std.PhoneDescVector* phones)
    {
        // Destroys the used range and deletes the block, then nulls all three pointers.
        Song.PhoneDesc* ptr = (Song.PhoneDesc*)(*(int*)((uint)phones + 4u));
        if (ptr != null)
        {
            Song.PhoneDesc* ptr2 = ptr;
            Song.PhoneDesc* ptr3 = (Song.PhoneDesc*)(*(int*)((uint)phones + 8u));
            if (ptr2 != ptr3)
            {
                do
                {
                    // Each PhoneDesc is destroyed as a NativeString, so one begins every 152-byte
                    // element.
                    DestroyString((std.NativeString*)ptr2);
                    ptr2 = (Song.PhoneDesc*)((uint)ptr2 + 152u);
                }
                while (ptr2 != ptr3);
            }
            delete(*(int*)((uint)phones + 4u));
        }
        *(int*)((uint)phones + 4u) = 0;
        *(int*)((uint)phones + 8u) = 0;
        *(int*)((uint)phones + 12u) = 0;
    }
    /// <summary>
    /// Returns wrapper unchanged and ignores _Al.
    /// </summary>
    internal static unsafe std.PhoneDescAllocatorWrapper *CreatePhoneDescAllocatorWrapper(std.PhoneDescAllocatorWrapper *wrapper, std.PhoneAllocator *_Al)
    {
        return wrapper;
    }
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.PhoneAllocator* GetPhoneDescAllocator(std.PhoneAllocator* allocator)
    {
        return allocator;
    }
    /// <summary>
    /// Copies nothing from other and returns allocator unchanged.
    /// </summary>
    [SpecialName]
    internal static unsafe std.PhoneAllocator* AssignPhoneDescAllocator(std.PhoneAllocator* allocator, std.PhoneAllocator* other)
    {
        return allocator;
    }
    /// <summary>
    /// Counts reserved 28-byte slots up to the capacity-end pointer.
    /// </summary>
    internal static unsafe uint StringVectorCapacity(std.StringVector* strings)
    {
        uint num = *(uint*)((uint)strings + 4u);
        uint result;
        if (num == 0)
        {
            result = 0u;
        }
        else
        {
            result = (*(uint*)((uint)strings + 12u) - num) / 28u;
        }
        return result;
    }
    /// <summary>
    /// Same iterator construction, for native strings.
    /// </summary>
    internal static unsafe std.StringIterator* StringVectorBegin(std.StringVector* strings, std.StringIterator* iterator)
    {
        std.NativeString* ptr = (std.NativeString*)(*(int*)((uint)strings + 4u));
        *(int*)iterator = 0;
        if (!((uint)ptr <= *(uint*)((uint)strings + 8u)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)strings;
        *(int*)((uint)iterator + 4u) = (int)ptr;
        return iterator;
    }
    /// <summary>
    /// Positions the iterator at last, after checking that first does not lie past it.
    /// </summary>
    internal static unsafe std.StringIterator* StringVectorEnd(std.StringVector* strings, std.StringIterator* iterator)
    {
        std.NativeString* ptr = (std.NativeString*)(*(int*)((uint)strings + 8u));
        *(int*)iterator = 0;
        if (!((uint)(*(int*)((uint)strings + 4u)) <= (uint)ptr))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)strings;
        *(int*)((uint)iterator + 4u) = (int)ptr;
        return iterator;
    }
    /// <summary>
    /// Same steps as ReserveNotes with 28-byte slots and the StringVectorMaxSize limit; 4 slots end
    /// 112 bytes in.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReserveStrings(std.StringVector* strings, uint _Capacity)
    {
        *(int*)((uint)strings + 4u) = 0;
        *(int*)((uint)strings + 8u) = 0;
        *(int*)((uint)strings + 12u) = 0;
        std.NativeString* ptr = (std.NativeString*)0;
        bool isAlloced = false;
        uint capacity = _Capacity;
        if (capacity > 0)
        {
            if (capacity > 153391689u)
            {
                ThrowStringVectorTooLong();
            }
            ptr = (std.NativeString*) AllocateStrings((std.StringAllocator*)strings, capacity);
            *(int*)((uint)strings + 4u) = (int)ptr;
            *(int*)((uint)strings + 8u) = (int)ptr;
            *(int*)((uint)strings + 12u) = (int)(*(int*)((uint)strings + 4u) + capacity * 28u);
            isAlloced = true;
        }
        return isAlloced;
    }
    internal static unsafe void FreeStringVectorStorage(std.StringVector* strings)
    {
        // Destroys each string from first to last and deletes the block, then nulls all three
        // pointers.
        std.NativeString* ptr = (std.NativeString*)(*(int*)((uint)strings + 4u));
        if (ptr != null)
        {
            std.NativeString* ptr2 = ptr;
            std.NativeString* ptr3 = (std.NativeString*)(*(int*)((uint)strings + 8u));
            if (ptr2 != ptr3)
            {
                do
                {
                    DestroyString(ptr2);
                    ptr2 = (std.NativeString*)((uint)ptr2 + 28u);
                }
                while (ptr2 != ptr3);
            }
            delete(*(int*)((uint)strings + 4u));
        }
        *(int*)((uint)strings + 4u) = 0;
        *(int*)((uint)strings + 8u) = 0;
        *(int*)((uint)strings + 12u) = 0;
    }
    /// <summary>
    /// Returns wrapper unchanged and ignores _Al.
    /// </summary>
    internal static unsafe std.StringAllocatorWrapper *CreateStringAllocatorWrapper(std.StringAllocatorWrapper *wrapper, std.StringAllocator *_Al)
    {
        return wrapper;
    }
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.StringAllocator *GetStringAllocator(std.StringAllocator *allocator)
    {
        return allocator;
    }
    /// <summary>
    /// Copies nothing from other and returns allocator unchanged.
    /// </summary>
    [SpecialName]
    internal static unsafe std.StringAllocator *AssignStringAllocator(std.StringAllocator *allocator, std.StringAllocator *other)
    {
        return allocator;
    }
    /// <summary>
    /// Returns the same limit ReserveNotes checks, whichever vector is passed.
    /// </summary>
    internal static unsafe uint NoteVectorMaxSize(std.NoteVector *notes)
    {
        return 15339168u;
    }
    /// <summary>
    /// Destroys notes from _First up to but not including _Last without freeing memory. _Last must
    /// be reachable from _First in whole 280-byte steps, since the loop stops only on an exact
    /// match.
    /// </summary>
    internal static unsafe void DestroyNoteRange(std.NoteVector *notes, Note *_First, Note *_Last)
    {
        if (_First != _Last)
        {
            Note* ptr = _First;
            do {                
                DestroyNote(ptr);
                ptr = (Note*)((uint)ptr + 280u);
            } while (ptr != _Last);
        }
    }
    /// <summary>
    /// Deletes the whole block at once; count is not used.
    /// </summary>
    internal static unsafe void DeallocateNotes(std.NoteAllocator *allocator, Note *_Ptr, uint count)
    {
        delete((void*) _Ptr);
    }
    /// <summary>
    /// Returns the same limit ReservePhoneDescs checks.
    /// </summary>
    internal static unsafe uint PhoneDescVectorMaxSize(std.PhoneDescVector *phones)
    {
        return 28256363u;
    }
    /// <summary>
    /// Destroys each element's leading NativeString across the range in 152-byte steps, under the
    /// same exact-step rule as DestroyNoteRange.
    /// </summary>
    internal static unsafe void DestroyPhoneDescRange(std.PhoneDescVector* phones, Song.PhoneDesc* _First, Song.PhoneDesc* _Last)
    {
        if (_First != _Last)
        {
            Song.PhoneDesc* ptr = _First;
            do
            {
                DestroyString((std.NativeString*)ptr);
                ptr = (Song.PhoneDesc*)((uint)ptr + 152u);
            }
            while (ptr != _Last);
        }
    }
    /// <summary>
    /// Deletes the whole block at once; count is not used.
    /// </summary>
    internal static unsafe void DeallocatePhoneDescs(std.PhoneAllocator *allocator, Song.PhoneDesc *_Ptr, uint count)
    {
        delete((void*) _Ptr);
    }
    /// <summary>
    /// Returns the same limit ReserveStrings checks.
    /// </summary>
    internal static unsafe uint StringVectorMaxSize(std.StringVector* strings)
    {
        return 153391689u;
    }
    /// <summary>
    /// Destroys strings across the range in 28-byte steps, with _Last reachable in whole steps.
    /// </summary>
    internal static unsafe void DestroyStringRange(std.StringVector *strings, std.NativeString *_First, std.NativeString *_Last)
    {
        if (_First != _Last)
        {
            std.NativeString* ptr = _First;
            do
            {
                DestroyString(ptr);
                ptr = (std.NativeString*)((uint)ptr + 28u);
            }
            while (ptr != _Last);
        }
    }
    /// <summary>
    /// Deletes the whole block at once; count is not used.
    /// </summary>
    internal static unsafe void DeallocateStrings(std.StringAllocator *allocator, std.NativeString *_Ptr, uint count)
    {
        delete((void*) _Ptr);
    }
    /// <summary>
    /// Builds the iterator only after confirming the container is non-null and that _Ptr lies
    /// between its first and last inclusive, so the one-past-end position is allowed. Failures go
    /// to _invalid_parameter_noinfo.
    /// </summary>
    internal static unsafe std.NoteIterator* CreateNoteIterator(std.NoteIterator* iterator, Note* _Ptr, std._Container_base* _Pvector)
    {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)(*(int*)((uint)_Pvector + 4u)) > (uint)_Ptr || !((uint)_Ptr <= *(uint*)((uint)_Pvector + 8u)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Pvector;
        *(int*)((uint)iterator + 4u) = (int)_Ptr;
        return iterator;
    }
    /// <summary>
    /// Both iterators must name the same non-null container. The byte gap over 280 gives the
    /// element distance, so 560 bytes give 2, negative when this iterator is the earlier one.
    /// </summary>
    internal static unsafe int NoteIteratorDifference(std.NoteIterator *iterator, std.NoteConstIterator *_Right)
    {        
        uint num = *(uint*)iterator;
        if (num == 0 || (int)num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((uint)iterator + 4u) - *(int*)((uint)_Right + 4u)) / 280;
    }
    /// <summary>
    /// After the same container check, compares only the element pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NoteConstIteratorNotEqual(std.NoteConstIterator* iterator, std.NoteConstIterator* _Right)
    {
        uint num = *(uint*)iterator;
        if (num == 0 || (int)num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((uint)iterator + 4u) != *(int*)((uint)_Right + 4u);
    }
    /// <summary>
    /// Same range check as CreateNoteIterator, for phone descriptions.
    /// </summary>
    internal static unsafe std.PhoneDescIterator* CreatePhoneDescIterator(std.PhoneDescIterator* iterator, Song.PhoneDesc* _Ptr, std._Container_base* _Pvector)
    {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)(*(int*)((uint)_Pvector + 4u)) > (uint)_Ptr || !((uint)_Ptr <= *(uint*)((uint)_Pvector + 8u)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Pvector;
        *(int*)((uint)iterator + 4u) = (int)_Ptr;
        return iterator;
    }
    /// <summary>
    /// Same container rule as NoteIteratorDifference, with the 152-byte stride: 456 bytes give 3.
    /// </summary>
    internal static unsafe int PhoneDescIteratorDifference(std.PhoneDescIterator *iterator, std.PhoneDescConstIterator *_Right)
    {        
        uint num = *(uint*)iterator;
        if (num == 0 || (int)num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((uint)iterator + 4u) - *(int*)((uint)_Right + 4u)) / 152;
    }
    /// <summary>
    /// After the same container check, compares only the element pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PhoneDescConstIteratorNotEqual(std.PhoneDescConstIterator *iterator, std.PhoneDescConstIterator *_Right)
    {
        uint num = *(uint*)iterator;
        if (num == 0 || (int)num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((uint)iterator + 4u) != *(int*)((uint)_Right + 4u);
    }
    /// <summary>
    /// Same range check, for native strings.
    /// </summary>
    internal static unsafe std.StringIterator *CreateStringIterator(std.StringIterator *iterator, std.NativeString *_Ptr, std._Container_base *_Pvector)
    {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)(*(int*)((uint)_Pvector + 4u)) > (uint)_Ptr || !((uint)_Ptr <= *(uint*)((uint)_Pvector + 8u)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Pvector;
        *(int*)((uint)iterator + 4u) = (int)_Ptr;
        return iterator;
    }
    /// <summary>
    /// Same container rule, with the 28-byte stride: 56 bytes give 2.
    /// </summary>
    internal static unsafe int StringIteratorDifference(std.StringIterator *iterator, std.StringConstIterator *_Right)
    {        
        uint num = *(uint*)iterator;
        if (num == 0 || (int)num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((uint)iterator + 4u) - *(int*)((uint)_Right + 4u)) / 28;
    }
    /// <summary>
    /// After the same container check, compares only the element pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringConstIteratorNotEqual(std.StringConstIterator *iterator, std.StringConstIterator *_Right)
    {
        uint num = *(uint*)iterator;
        if (num == 0 || (int)num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((uint)iterator + 4u) != *(int*)((uint)_Right + 4u);
    }
    /// <summary>
    /// Matches NoteVectorMaxSize.
    /// </summary>
    internal static unsafe uint NoteAllocatorMaxSize(std.NoteAllocator *allocator)
    {
        return 15339168u;
    }
    /// <summary>
    /// Matches PhoneDescVectorMaxSize.
    /// </summary>
    internal static unsafe uint PhoneDescAllocatorMaxSize(std.PhoneAllocator *allocator)
    {
        return 28256363u;
    }
    /// <summary>
    /// Matches StringVectorMaxSize.
    /// </summary>
    internal static unsafe uint StringAllocatorMaxSize(std.StringAllocator *allocator)
    {
        return 153391689u;
    }
    /// <summary>
    /// Same validation as CreateNoteIterator; the const form differs only in type.
    /// </summary>
    internal static unsafe std.NoteConstIterator *CreateNoteConstIterator(std.NoteConstIterator *iterator, Note *_Ptr, std._Container_base *_Pvector)
    {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)(*(int*)((uint)_Pvector + 4u)) > (uint)_Ptr || !((uint)_Ptr <= *(uint*)((uint)_Pvector + 8u)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Pvector;
        *(int*)((uint)iterator + 4u) = (int)_Ptr;
        return iterator;
    }
    /// <summary>
    /// Same computation as NoteIteratorDifference on two const iterators.
    /// </summary>
    internal static unsafe int NoteConstIteratorDifference(std.NoteConstIterator *iterator, std.NoteConstIterator *_Right)
    {
        uint num = *(uint*)iterator;
        if (num == 0 || (int)num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((uint)iterator + 4u) - *(int*)((uint)_Right + 4u)) / 280;
    }
    /// <summary>
    /// Requires a shared non-null container, then tests the element pointers for equality.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NoteConstIteratorEquals(std.NoteConstIterator *iterator, std.NoteConstIterator *_Right)
    {
        uint num = *(uint*)iterator;
        if (num == 0 || (int)num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((uint)iterator + 4u) == *(int*)((uint)_Right + 4u);
    }
    /// <summary>
    /// Same validation as CreatePhoneDescIterator.
    /// </summary>
    internal static unsafe std.PhoneDescConstIterator *CreatePhoneDescConstIterator(std.PhoneDescConstIterator *iterator, Song.PhoneDesc *_Ptr, std._Container_base *_Pvector)
    {
        *(int*)iterator = 0;
        if (_Pvector == null || (uint)(*(int*)((uint)_Pvector + 4u)) > (uint)_Ptr || !((uint)_Ptr <= *(uint*)((uint)_Pvector + 8u)))
        {
            _invalid_parameter_noinfo();
        }
        *(int*)iterator = (int)_Pvector;
        *(int*)((uint)iterator + 4u) = (int)_Ptr;
        return iterator;
    }
    /// <summary>
    /// Same computation as PhoneDescIteratorDifference on two const iterators.
    /// </summary>
    internal static unsafe int PhoneDescConstIteratorDifference(std.PhoneDescConstIterator *iterator, std.PhoneDescConstIterator *_Right)
    {
        uint num = *(uint*)iterator;
        if (num == 0 || (int)num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return (*(int*)((uint)iterator + 4u) - *(int*)((uint)_Right + 4u)) / 152;
    }
    /// <summary>
    /// Requires a shared non-null container, then tests the element pointers for equality.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool PhoneDescConstIteratorEquals(std.PhoneDescConstIterator *iterator, std.PhoneDescConstIterator *_Right)
    {
        uint num = *(uint*)iterator;
        if (num == 0 || (int)num != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((uint)iterator + 4u) == *(int*)((uint)_Right + 4u);
    }
}
