/*
 * Provides low-level helpers that operate on caller-owned structures through fixed byte offsets,
 * with pointers stored as 32-bit values inside them. The helpers cover copy and fill routines for
 * double arrays and 128-byte ArtiTarget records, checked iterators over a double vector, and a
 * length-plus-pointer sample buffer. An IIR filter keeps coefficient arrays and 64-slot history
 * rings, and setup routines reset it before writing one-pole or resonant two-pole coefficients for
 * ProcessSample to use. Further helpers cover two glottal-pulse parameter solvers, a doubly linked
 * list of time-stamped periods, and a 256-entry phone table whose consonant and vowel targets are
 * blended into vocal tract parameters and searched by bisection. WAVE format setup and guarded
 * RIFF writes complete the set.
 */
using VocalTractLab;
using System;

internal partial class Module1
{
    /// <summary>
    /// Copies the 128-byte records in [_First, _Last) so that they end at _Dest, working from the
    /// last record down to the first. This order keeps the copy correct when the destination
    /// overlaps the source and lies after it. Returns the start of the destination range.
    /// </summary>
    internal static unsafe ArtiTarget* CopyBackwardArtiTarget(
      ArtiTarget* _First,
      ArtiTarget* _Last,
      ArtiTarget* _Dest,
      std.random_access_iterator_tag iteratorCategory,
      std._Nonscalar_ptr_iterator_tag pointerCategory,
      std._Range_checked_iterator_tag rangeChecked)
    {
        ArtiTarget* source;
        int offset;
        // The byte span shifted right by 7 is the record count. For example, three records span
        // 384 bytes, so the result is _Dest minus 384.
        ArtiTarget* result = (ArtiTarget*)((nint)_Dest - (long)(((uint)((long)_Last - (long)_First) >> 7) * 128U));
        source = _Last;
        if (_First != _Last)
        {
            // This fixed distance maps each source record to its destination, so one pointer steps
            // through both ranges.
            offset = (int)((long)_Dest - (long)_Last);
            do
            {
                source = (ArtiTarget*)((nint)source - 128);
                Module1.CopyArtiTarget((ArtiTarget*)((long)offset + (long)source), source);
            }
            while (source != _First);
        }
        return result;
    }

    /// <summary>
    /// Writes the value at _Val into _Count consecutive doubles starting at _First; a count of zero
    /// writes nothing.
    /// </summary>
    internal static unsafe void FillDoubles(double* _First, uint _Count, double* _Val)
    {
        double* target;
        uint remaining = _Count;
        target = _First;
        if (0U < _Count)
        {
            do
            {
                *target = *_Val;
                remaining = remaining - 1 & uint.MaxValue;
                target = (double*)((nint)target + 8);
            }
            while (remaining > 0U);
        }
    }

    /// <summary>
    /// Moves the doubles in [_First, _Last) to _Dest with memmove_s, which tolerates overlap, and
    /// returns the pointer just past the last copied element.
    /// </summary>
    internal static unsafe double* CopyDoublesToEnd(
      double* _First,
      double* _Last,
      double* _Dest,
      std.DoubleAllocator* _Al,
      std._Undefined_move_tag moveCategory,
      std._Range_checked_iterator_tag rangeChecked)
    {
        int byteCount;
        // The byte distance shifted right by 3 gives the number of 8-byte doubles, so 40 bytes
        // become 5 elements.
        uint count = (uint)((long)_Last - (long)_First >> 3);
        byteCount = (int)count * 8;
        double* end = (double*)(byteCount + (long)_Dest);
        if (count > 0U)
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);

        return end;
    }

    /// <summary>
    /// Reads the 32-bit pointer value stored at _It and returns it as a double pointer.
    /// </summary>
    internal static unsafe double* UnwrapIterator(double** _It, std._Unchanged_checked_iterator_base_type_tag baseCategory)
    {
        return (double*)*(int*)_It;
    }

    /// <summary>
    /// Treats _Dest as the end of the destination, so the block is placed at _Dest minus the byte
    /// count and that start address is returned. For example, 4 doubles with _Dest at 0x1020 land
    /// at 0x1000.
    /// </summary>
    internal static unsafe double* CopyDoublesBackward(
      double* _First,
      double* _Last,
      double* _Dest,
      std.random_access_iterator_tag iteratorCategory,
      std._Scalar_ptr_iterator_tag pointerCategory,
      std._Range_checked_iterator_tag rangeChecked)
    {
        int byteCount;
        double* start;
        int count = (int)((long)_Last - (long)_First >> 3);
        byteCount = count * 8;
        start = (double*)((nint)_Dest - byteCount);
        if (count > 0)
            memmove_s((void*)start, (uint)byteCount, (void*)_First, (uint)byteCount);

        return start;
    }

    internal static unsafe void ReleaseArtiTarget(ArtiTarget* _Ptr)
    {
    }

    /// <summary>
    /// Despite the name, copies records from the end toward the start, with _Dest as the end of the
    /// destination, and returns the start of the written range. The result matches
    /// CopyBackwardArtiTarget.
    /// </summary>
    internal static unsafe ArtiTarget* CopyArtiTargetForward(
      ArtiTarget* _First,
      ArtiTarget* _Last,
      ArtiTarget* _Dest,
      std.forward_iterator_tag iteratorCategory,
      std._Nonscalar_ptr_iterator_tag pointerCategory,
      std._Range_checked_iterator_tag rangeChecked)
    {
        if (_First != _Last)
        {
            do
            {
                _Last = (ArtiTarget*)((nint)_Last - 128);
                _Dest = (ArtiTarget*)((nint)_Dest - 128);
                Module1.CopyArtiTarget(_Dest, _Last);
            }
            while (_Last != _First);
        }
        return _Dest;
    }

    internal static unsafe std.random_access_iterator_tag* IdentityTag(
      std.random_access_iterator_tag* tag,
      double** iterator)
    {
        return tag;
    }

    /// <summary>
    /// Same loop as FillDoubles: the value is written _Count times at 8-byte steps.
    /// </summary>
    internal static unsafe void FillDoublesChecked(
      double* _First,
      uint _Count,
      double* _Val,
      std.random_access_iterator_tag iteratorCategory,
      std._Range_checked_iterator_tag rangeChecked)
    {
        double* target;
        uint remaining = _Count;
        target = _First;
        if (0U < _Count)
        {
            do
            {
                *target = *_Val;
                remaining = remaining - 1 & uint.MaxValue;
                target = (double*)((nint)target + 8);
            }
            while (remaining > 0U);
        }
    }

    /// <summary>
    /// Same block move as CopyDoublesToEnd; returns _Dest advanced by the number of copied
    /// elements.
    /// </summary>
    internal static unsafe double* CopyDoublesAlloc(
      double* _First,
      double* _Last,
      double* _Dest,
      std.DoubleAllocator* _Al)
    {
        int byteCount;
        uint count = (uint)((long)_Last - (long)_First >> 3);
        byteCount = (int)count * 8;
        double* end = (double*)(byteCount + (long)_Dest);
        if (count > 0U)
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);

        return end;
    }

    /// <summary>
    /// Fills by advancing _First and counting _Count down in place; nothing is written when _Count
    /// is zero.
    /// </summary>
    internal static unsafe void FillDoublesRange(
      double* _First,
      uint _Count,
      double* _Val,
      std._Range_checked_iterator_tag rangeChecked)
    {
        if (0U < _Count)
        {
            do
            {
                *_First = *_Val;
                _Count = _Count - 1 & uint.MaxValue;
                _First = (double*)((nint)_First + 8);
            }
            while (_Count > 0U);
        }
    }

    /// <summary>
    /// Same block move as CopyDoublesToEnd, returning the end of the destination.
    /// </summary>
    internal static unsafe double* CopyDoublesScalar(
      double* _First,
      double* _Last,
      double* _Dest,
      std.DoubleAllocator* allocator,
      std._Scalar_ptr_iterator_tag pointerCategory,
      std._Range_checked_iterator_tag rangeChecked)
    {
        int byteCount;
        uint count = (uint)((long)_Last - (long)_First >> 3);
        byteCount = (int)count * 8;
        double* end = (double*)(byteCount + (long)_Dest);
        if (count > 0U)
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);

        return end;
    }

    /// <summary>
    /// Builds a checked iterator that refers to the container at offset 0 and to the container's
    /// first-element pointer at offset 4. If the first pointer lies after the end pointer stored at
    /// offset 8, the invalid-parameter handler is called before the iterator is filled in.
    /// </summary>
    internal static unsafe std.DoubleVectorIterator* MakeContainerIterator(std.DoubleVector* container, std.DoubleVectorIterator* iterator)
    {
        double* first = (double*)*(int*)((nint)container + 4);
        *(int*)iterator = 0;
        if ((nuint)(nint)first > (uint)*(int*)((nint)container + 8))
            _invalid_parameter_noinfo();

        *(int*)iterator = (int)container;
        *(int*)((nint)iterator + 4) = (int)first;
        return iterator;
    }

    /// <summary>
    /// Builds an iterator for the same container but positions it at the end pointer at offset 8,
    /// applying the same check that the start does not exceed the end.
    /// </summary>
    internal static unsafe std.DoubleVectorIterator* MakeReverseContainerIterator(std.DoubleVector* container, std.DoubleVectorIterator* iterator)
    {
        double* last = (double*)*(int*)((nint)container + 8);
        *(int*)iterator = 0;
        if ((uint)*(int*)((nint)container + 4) > (nuint)(nint)last)
            _invalid_parameter_noinfo();

        *(int*)iterator = (int)container;
        *(int*)((nint)iterator + 4) = (int)last;
        return iterator;
    }

    /// <summary>
    /// Returns the element pointer stored at offset 4 of the iterator.
    /// </summary>
    internal static unsafe double* GetIteratorPointer(std.DoubleVectorIterator* _It) => (double*)*(int*)((nint)_It + 4);

    internal static unsafe std._Scalar_ptr_iterator_tag DefaultTag(std.DoubleVectorIterator* iterator, double** pointer)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Same block move as CopyDoublesToEnd, returning the end of the destination.
    /// </summary>
    internal static unsafe double* CopyDoublesPlain(
      double* _First,
      double* _Last,
      double* _Dest,
      std.DoubleAllocator* allocator,
      std._Scalar_ptr_iterator_tag pointerCategory,
      std._Range_checked_iterator_tag rangeChecked)
    {
        int byteCount;
        uint count = (uint)((long)_Last - (long)_First >> 3);
        byteCount = (int)count * 8;
        double* end = (double*)(byteCount + (long)_Dest);
        if (count > 0U)
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);

        return end;
    }

    /// <summary>
    /// Returns the element pointer held at offset 4, the same field GetIteratorPointer reads.
    /// </summary>
    internal static unsafe double* UnwrapCheckedIterator(std.DoubleVectorIterator* _It, std._Different_checked_iterator_base_type_tag baseCategory)
    {
        return (double*)*(int*)((nint)_It + 4);
    }

    internal static unsafe double* GetCurrent(std.DoubleVectorIterator* iterator)
    {
        return (double*)*(int*)((nint)iterator + 4);
    }

    /// <summary>
    /// Both fields are zeroed before AllocateBuffer, so a length of 0 or less yields an empty
    /// buffer.
    /// </summary>
    internal static unsafe RealSignal* InitBuffer(RealSignal* buffer, int length)
    {
        *(int*)((nint)buffer + 4) = 0;
        *(int*)buffer = 0;
        if (length > 0)
            Module1.AllocateBuffer(buffer, length);
        return buffer;
    }

    /// <summary>
    /// Frees the data pointer at offset 4 only when it is non-null, then clears it and the length
    /// at offset 0. Because the pointer is cleared, a second call does nothing.
    /// </summary>
    internal static unsafe void ReleaseBuffer(RealSignal* buffer)
    {
        uint data = (uint)*(int*)((nint)buffer + 4);
        if (data != 0U)
        {
            delete((void*)data);
            *(int*)((nint)buffer + 4) = 0;
        }
        *(int*)buffer = 0;
    }

    /// <summary>
    /// Performs the same release as ReleaseBuffer, leaving an empty buffer that InitBuffer's
    /// AllocateBuffer path can fill again.
    /// </summary>
    internal static unsafe void ResetBuffer(RealSignal* buffer)
    {
        uint data = (uint)*(int*)((nint)buffer + 4);
        if (data != 0U)
        {
            delete((void*)data);
            *(int*)((nint)buffer + 4) = 0;
        }
        *(int*)buffer = 0;
    }

    /// <summary>
    /// Maps any index into the range 0 to length-1 of the buffer, wrapping negative values from the
    /// end. A length of 0 or less leaves the index unchanged.
    /// </summary>
    internal static unsafe void WrapIndex(RealSignal* buffer, int* index)
    {
        int length = *(int*)buffer;
        if (length > 0)
        {
            int value = *index;
            // For length 5 and index -7: 7 % 5 is 2, and (5 - 2) % 5 gives 3. For index -5 the
            // outer modulo turns 5 into 0.
            if (value < 0)
                *index = (length - -value % length) % length;
            else
                *index = value % length;
        }
    }

    /// <summary>
    /// Compares the element pointers of two iterators and returns true when they differ.
    /// </summary>
    internal static unsafe bool NotEqualIterator(std.DoubleVectorIterator* _Left, std.DoubleVectorIterator* _Right)
    {
        uint container = (uint)*(int*)_Left;
        // Both iterators must refer to the same non-null container; otherwise the
        // invalid-parameter handler is called before the comparison.
        if (container == 0U || (int)container != *(int*)_Right)
            _invalid_parameter_noinfo();

        return (*(int*)((nint)_Left + 4) == *(int*)((nint)_Right + 4) ? 0 : 1) != 0;
    }

    /// <summary>
    /// Same container check as NotEqualIterator; returns true when both element pointers are equal.
    /// </summary>
    internal static unsafe bool EqualIterator(std.DoubleVectorIterator* _Left, std.DoubleVectorIterator* _Right)
    {
        uint container = (uint)*(int*)_Left;
        if (container == 0U || (int)container != *(int*)_Right)
            _invalid_parameter_noinfo();

        return *(int*)((nint)_Left + 4) == *(int*)((nint)_Right + 4);
    }

    /// <summary>
    /// Moves [_First, _Last) to _Dest with memmove_s and returns _Dest plus the element count.
    /// </summary>
    internal static unsafe double* CopyDoublesRange(double* _First, double* _Last, double* _Dest)
    {
        int byteCount;
        int count = (int)((long)_Last - (long)_First >> 3);
        byteCount = count * 8;
        double* end = (double*)((nint)_Dest + byteCount);
        if (count > 0)
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);

        return end;
    }

    /// <summary>
    /// Same block move as CopyDoublesRange.
    /// </summary>
    internal static unsafe double* CopyDoublesRangeChecked(
      double* _First,
      double* _Last,
      double* _Dest,
      std.random_access_iterator_tag iteratorCategory,
      std._Scalar_ptr_iterator_tag pointerCategory,
      std._Range_checked_iterator_tag rangeChecked)
    {
        int byteCount;
        int count = (int)((long)_Last - (long)_First >> 3);
        byteCount = count * 8;
        double* end = (double*)((nint)_Dest + byteCount);
        if (count > 0)
            memmove_s((void*)_Dest, (uint)byteCount, (void*)_First, (uint)byteCount);

        return end;
    }

    /// <summary>
    /// Zeroes the field at 496 and copies the value at each offset plus 24 into that offset, for
    /// six groups 80 bytes apart. Only then is the geometry calculated with zeros.
    /// </summary>
    internal static unsafe void ResetGlottis(Glottis* glottis)
    {
        *(long*)((nint)glottis + 496) = 0L;
        *(long*)glottis = *(long*)((nint)glottis + 24);
        *(long*)((nint)glottis + 80) = *(long*)((nint)glottis + 104);
        *(long*)((nint)glottis + 160) = *(long*)((nint)glottis + 184);
        *(long*)((nint)glottis + 240) = *(long*)((nint)glottis + 264);
        *(long*)((nint)glottis + 320) = *(long*)((nint)glottis + 344);
        *(long*)((nint)glottis + 400) = *(long*)((nint)glottis + 424);
        glottis->calcGeometry(0.0, 0.0);
    }

    /// <summary>
    /// Copies the source into a 32-byte field with strcpy_s and returns its error code.
    /// </summary>
    internal static unsafe int CopyName(FixedText.Name* _Dest, sbyte* _Source) => Module1.strcpy_s((sbyte*)_Dest, 32U, _Source);

    /// <summary>
    /// Same as CopyName with a 16-byte limit.
    /// </summary>
    internal static unsafe int CopyUnit(FixedText.Unit* _Dest, sbyte* _Source)
    {
        return Module1.strcpy_s((sbyte*)_Dest, 16U, _Source);
    }

    /// <summary>
    /// Runs one sample through the filter. Coefficient arrays A at offset 0 and B at offset 264
    /// hold up to 33 doubles each, the order sits at 528 and the sample position at 532. Past
    /// inputs and outputs live in 64-slot rings at 536 and 1048. The new input goes into the ring
    /// at position &amp; 63, and the output is A[0] times the input plus, for k from 1 to order,
    /// A[k] times the input k steps back and B[k] times the output k steps back. That output is
    /// stored and the position advances.
    /// </summary>
    internal static unsafe double ProcessSample(IIRFilter* filter, double nextInputSample)
    {
        *(long*)((*(int*)((nint)filter + 532) & 63) * 8 + (nint)filter + 536) = *(long*)&nextInputSample;
        double output = *(double*)filter * nextInputSample;
        int k = 1;
        if (k <= *(int*)((nint)filter + 528))
        {
            int order = *(int*)((nint)filter + 528);
            int position = *(int*)((nint)filter + 532) - 1;
            do
            {
                // Masking with 63 wraps the ring, so position 0 minus 1 gives slot 63. Because the
                // order never exceeds 32, 64 slots keep every needed past value.
                int slot = position & 63;
                // Feedback terms are added rather than subtracted, so the setup routines store B
                // with the sign that suits addition.
                output = *(double*)(slot * 8 + (nint)filter + 536) * *(double*)(k * 8 + (nint)filter) + output + *(double*)(slot * 8 + (nint)filter + 1048) * *(double*)((nint)filter + k * 8 + 264);
                ++k;
                --position;
            }
            while (k <= order);
        }
        *(long*)((*(int*)((nint)filter + 532) & 63) * 8 + (nint)filter + 1048) = *(long*)&output;
        *(int*)((nint)filter + 532) = *(int*)((nint)filter + 532) + 1;
        return output;
    }

    /// <summary>
    /// Multiplies the feed-forward coefficients A[0] through A[order] by gain; B stays unchanged,
    /// so only the overall level changes.
    /// </summary>
    internal static unsafe void ApplyGain(IIRFilter* filter, double gain)
    {
        int index = 0;
        if (0 <= *(int*)((nint)filter + 528))
        {
            do
            {
                *(double*)((nint)filter + index * 8) = *(double*)((nint)filter + index * 8) * gain;
                ++index;
            }
            while (index <= *(int*)((nint)filter + 528));
        }
    }

    /// <summary>
    /// Clears both coefficient arrays, then copies A[0..order] and B[0..order] from the caller's
    /// arrays. The copy overwrites the fixed bit pattern first written into B[0]. The history rings
    /// and position are kept.
    /// </summary>
    internal static unsafe void SetCoefficients(IIRFilter* filter, double* A, double* B, int newOrder)
    {
        *(int*)((nint)filter + 528) = 0;
        int index = 0;
        do
        {
            *(long*)((nint)filter + index * 8) = 0L;
            *(long*)((nint)filter + index * 8 + 264) = 0L;
            ++index;
        }
        while (index <= 32);
        *(long*)((nint)filter + 264) = 4607182418800017408L;
        *(int*)((nint)filter + 528) = newOrder;
        // The order is capped at 32 to match the 33-entry coefficient arrays and the 64-slot
        // rings.
        if (newOrder > 32)
            *(int*)((nint)filter + 528) = 32;
        int coefficient = 0;
        // With a negative order the copy loop is skipped, so the cleared coefficients remain.
        if (0 <= *(int*)((nint)filter + 528))
        {
            IIRFilter* target = filter;
            // Offsets from the filter base let one advancing pointer read the caller's arrays and
            // write the filter's arrays in step.
            nint offsetA = (nint)((long)A - (long)filter);
            nint offsetB = (nint)((long)B - (long)filter);
            do
            {
                *(long*)target = *(long*)(offsetA + (nint)target);
                *(long*)((nint)target + 264) = *(long*)(offsetB + (nint)target);
                ++coefficient;
                target = (IIRFilter*)((nint)target + 8);
            }
            while (coefficient <= *(int*)((nint)filter + 528));
        }
    }

    /// <summary>
    /// Zeroes all coefficients and sets the order to 0. Writes the same fixed bit pattern into both
    /// A[0] and B[0], so ProcessSample then outputs only A[0] times the input.
    /// </summary>
    internal static unsafe void ClearFilter(IIRFilter* filter)
    {
        *(int*)((nint)filter + 528) = 0;
        int index = 0;
        do
        {
            *(long*)((nint)filter + index * 8) = 0L;
            *(long*)((nint)filter + index * 8 + 264) = 0L;
            ++index;
        }
        while (index <= 32);
        *(long*)filter = 4607182418800017408L;
        *(long*)((nint)filter + 264) = 4607182418800017408L;
        *(int*)((nint)filter + 528) = 0;
    }

    /// <summary>
    /// Sets a first-order low-pass with pole p = exp(-2π·cutoffFreqRatio): A[0] = 1 - p and B[1] =
    /// p, giving y[n] = (1 - p)x[n] + p·y[n-1].
    /// </summary>
    internal static unsafe void SetOnePoleLowPass(IIRFilter* filter, double cutoffFreqRatio)
    {
        *(int*)((nint)filter + 528) = 0;
        int index = 0;
        do
        {
            *(long*)((nint)filter + index * 8) = 0L;
            *(long*)((nint)filter + index * 8 + 264) = 0L;
            ++index;
        }
        while (index <= 32);
        *(long*)((nint)filter + 264) = 4607182418800017408L;
        // For a ratio of 0.1, p is about 0.533, so A[0] is about 0.467; unity gain at zero
        // frequency follows because A[0] + B[1] = 1.
        double pole = Math.Exp(cutoffFreqRatio * -6.283185307179586);
        *(int*)((nint)filter + 528) = 1;
        *(double*)filter = 1.0 - pole;
        *(long*)((nint)filter + 272) = *(long*)&pole;
    }

    /// <summary>
    /// Sets a first-order high-pass using the same pole p, with A[0] = g, A[1] = -g and B[1] = p.
    /// </summary>
    internal static unsafe void SetOnePoleHighPass(IIRFilter* filter, double cutoffFreqRatio)
    {
        *(int*)((nint)filter + 528) = 0;
        int index = 0;
        do
        {
            *(long*)((nint)filter + index * 8) = 0L;
            *(long*)((nint)filter + index * 8 + 264) = 0L;
            ++index;
        }
        while (index <= 32);
        *(long*)((nint)filter + 264) = 4607182418800017408L;
        double pole = Math.Exp(cutoffFreqRatio * -6.283185307179586);
        *(int*)((nint)filter + 528) = 1;
        // Choosing g = (1 + p) / 2 makes a constant input decay to zero. For example, p = 0.533
        // gives g of about 0.767.
        double gain = (pole + 1.0) * 0.5;
        *(double*)filter = gain;
        *(double*)((nint)filter + 8) = -gain;
        *(long*)((nint)filter + 272) = *(long*)&pole;
    }

    /// <summary>
    /// Sets a second-order resonant low-pass from k = tan(π·freqRatio) and norm = 1 + k/Q + k². The
    /// feed-forward coefficients are k²/norm, 2k²/norm and k²/norm, and the feedback terms are B[1]
    /// = -2(k² - 1)/norm and B[2] = -(1 - k/Q + k²)/norm.
    /// </summary>
    internal static unsafe void SetResonantLowPass(IIRFilter* filter, double freqRatio, double Q)
    {
        *(int*)((nint)filter + 528) = 0;
        int index = 0;
        do
        {
            *(long*)((nint)filter + index * 8) = 0L;
            *(long*)((nint)filter + index * 8 + 264) = 0L;
            ++index;
        }
        while (index <= 32);
        *(long*)((nint)filter + 264) = 4607182418800017408L;
        *(int*)((nint)filter + 528) = 2;
        double k = Math.Tan(freqRatio * Math.PI);
        // A zero Q is replaced by a tiny value so that k / Q stays finite.
        if (Q == 0.0)
            Q = 1E-06;
        double kSquared = k * k;
        double kOverQ = k / Q;
        // For freqRatio 0.25 and Q 1: k is 1 and norm is 3, so A is 1/3, 2/3, 1/3, B[1] is 0 and
        // B[2] is -1/3.
        double norm = kOverQ + kSquared + 1.0;
        *(long*)((nint)filter + 264) = 4607182418800017408L;
        *(double*)((nint)filter + 272) = (kSquared - 1.0) * -2.0 / norm;
        *(double*)((nint)filter + 280) = -((kSquared - kOverQ + 1.0) / norm);
        double gain = kSquared / norm;
        *(double*)filter = gain;
        *(double*)((nint)filter + 8) = gain * 2.0;
        *(double*)((nint)filter + 16) = gain;
    }

    /// <summary>
    /// Clears all coefficients and the order and writes the fixed pattern into B[0], without
    /// touching A[0] or the history rings.
    /// </summary>
    internal static unsafe void ZeroFilter(IIRFilter* filter)
    {
        *(int*)((nint)filter + 528) = 0;
        int index = 0;
        do
        {
            *(long*)((nint)filter + index * 8) = 0L;
            *(long*)((nint)filter + index * 8 + 264) = 0L;
            ++index;
        }
        while (index <= 32);
        *(long*)((nint)filter + 264) = 4607182418800017408L;
    }

    /// <summary>
    /// Solves 1 - exp(-ε·(1 - te)) - ε·ta = 0 for ε by Newton iteration, starting from ε = 1/ta.
    /// </summary>
    internal static double getLFEpsilon(double ta, double te)
    {
        double returnPhase = 1.0 - te;
        // The return phase is held at no less than 0.001 so the exponential term keeps a usable
        // slope.
        if (returnPhase < 0.001)
            returnPhase = 0.001;
        if (ta < 0.0001)
            ta = 0.0001;
        // ta is clamped to just below the return phase so the Newton step's denominator exp(-εr)·r
        // - ta does not pass through zero at the start value.
        double maxTa = returnPhase - 1E-05;
        if (ta > maxTa)
            ta = maxTa;
        double epsilon = 1.0 / ta;
        double negEpsilon;
        double error;
        do
        {
            negEpsilon = -epsilon;
            double expTerm = Math.Exp(negEpsilon * returnPhase);
            error = 1.0 - expTerm - epsilon * ta;
            // Newton step using the derivative r·exp(-εr) - ta. For te 0.6 and ta 0.05, ε starts
            // at 20, the error is about -0.000335 and the step gives about 19.993, after which the
            // loop stops.
            epsilon -= error / (expTerm * returnPhase - ta);
        }
        while (Math.Abs(error) > 1E-05);
        return epsilon;
    }

    /// <summary>
    /// Returns AMP divided by the integral of exp(αt)·sin(ωt) over [0, tp], with ω close to π/tp,
    /// so a pulse of that shape scaled by the result has that integral equal to AMP.
    /// </summary>
    internal static double getLF_B(double AMP, double tp, double alpha)
    {
        double omega = 3.1415926 / tp;
        double phase = omega * tp;
        double cosPhase = Math.Cos(phase);
        double sinTerm = Math.Sin(phase) * alpha;
        double exponent = tp * alpha;
        double expTerm = Math.Exp(exponent);
        double difference = sinTerm - cosPhase * omega;
        double product = difference * expTerm;
        // (product + ω) / (ω² + α²) is the closed form of that integral, [exp(αt)(α·sin ωt - ω·cos
        // ωt)] from 0 to tp.
        return AMP / ((product + omega) / (omega * omega + alpha * alpha));
    }

    /// <summary>
    /// Copies the four 16-byte complex entries in order and returns result.
    /// </summary>
    internal static unsafe Matrix2x2* CopyMatrix(Matrix2x2* result, Matrix2x2* x)
    {
        Module1.CopyComplex((std.Complex*)result, (std.Complex*)x);
        Module1.CopyComplex((std.Complex*)((nint)result + 16), (std.Complex*)((nint)x + 16));
        Module1.CopyComplex((std.Complex*)((nint)result + 32), (std.Complex*)((nint)x + 32));
        Module1.CopyComplex((std.Complex*)((nint)result + 48), (std.Complex*)((nint)x + 48));
        return result;
    }

    /// <summary>
    /// Assigns the four complex entries one by one through AssignComplex.
    /// </summary>
    internal static unsafe void AssignMatrix(Matrix2x2* result, Matrix2x2* x)
    {
        Module1.AssignComplex((std.Complex*)result, (std.Complex*)x);
        Module1.AssignComplex((std.Complex*)((nint)result + 16), (std.Complex*)((nint)x + 16));
        Module1.AssignComplex((std.Complex*)((nint)result + 32), (std.Complex*)((nint)x + 32));
        Module1.AssignComplex((std.Complex*)((nint)result + 48), (std.Complex*)((nint)x + 48));
    }

    /// <summary>
    /// Forwards to the Win32 GetTextMetricsW call and returns its result.
    /// </summary>
    internal static unsafe int GetTextMetrics(HDC__* hdc, tagTEXTMETRICW* lptm) => Module1.GetTextMetricsW(hdc, lptm);

    /// <summary>
    /// Sets the head at offset 0 and the tail at offset 4 to null, giving an empty list.
    /// </summary>
    internal static unsafe PeriodList* InitPeriodList(PeriodList* list)
    {
        *(int*)list = 0;
        *(int*)((nint)list + 4) = 0;
        return list;
    }

    /// <summary>
    /// Deletes every element by following the next links at offset 16 from the head, then resets
    /// head and tail.
    /// </summary>
    internal static unsafe void ClearPeriods(PeriodList* list)
    {
        PeriodList.Element* element = (PeriodList.Element*)*(int*)list;
        if (element != null)
        {
            PeriodList.Element* next;
            do
            {
                // The next pointer is read before the element is deleted, because the link cannot
                // be read after it is freed.
                next = (PeriodList.Element*)*(int*)((nint)element + 16);
                delete((void*)element);
                element = next;
            }
            while (next != null);
        }
        *(int*)list = 0;
        *(int*)((nint)list + 4) = 0;
    }

    /// <summary>
    /// Performs the same full release as ClearPeriods.
    /// </summary>
    internal static unsafe void ClearPeriodsAgain(PeriodList* list)
    {
        PeriodList.Element* element = (PeriodList.Element*)*(int*)list;
        if (element != null)
        {
            PeriodList.Element* next;
            do
            {
                next = (PeriodList.Element*)*(int*)((nint)element + 16);
                delete((void*)element);
                element = next;
            }
            while (next != null);
        }
        *(int*)list = 0;
        *(int*)((nint)list + 4) = 0;
    }

    /// <summary>
    /// Removes the element whose time at offset 0 is closest to t and returns true, or returns
    /// false for an empty list. For times 0.1, 0.3 and 0.5 with t = 0.35, the element at 0.3 is
    /// removed.
    /// </summary>
    internal static unsafe bool RemoveNearestPeriod(PeriodList* list, double t)
    {
        PeriodList.Element* nearest = null;
        PeriodList.Element* current = (PeriodList.Element*)*(int*)list;
        // Elements more than 1e9 away from t are never chosen.
        double minDistance = 1000000000.0;
        if (current != null)
        {
            do
            {
                double distance = Math.Abs(t - *(double*)current);
                // The strict comparison keeps the earliest of equally distant elements.
                if (distance < minDistance)
                {
                    nearest = current;
                    minDistance = distance;
                }
                current = (PeriodList.Element*)*(int*)((nint)current + 16);
            }
            while (current != null);
            if (nearest != null)
            {
                PeriodList.Element* previous = (PeriodList.Element*)*(int*)((nint)nearest + 12);
                PeriodList.Element* next = (PeriodList.Element*)*(int*)((nint)nearest + 16);
                // A missing neighbor means the removed element was the head or tail, so the list's
                // own pointer is moved instead of a link.
                if (previous != null)
                    *(int*)((nint)previous + 16) = (int)next;
                else
                    *(int*)list = (int)next;
                if (next != null)
                    *(int*)((nint)next + 12) = (int)previous;
                else
                    *(int*)((nint)list + 4) = (int)previous;
                delete((void*)nearest);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Walks from the head and returns the first element whose time is greater than t, or null if
    /// none is.
    /// </summary>
    internal static unsafe PeriodList.Element* FindPeriodAfter(PeriodList* list, double t)
    {
        PeriodList.Element* element = (PeriodList.Element*)*(int*)list;
        if (element != null)
        {
            while (*(double*)element <= t)
            {
                element = (PeriodList.Element*)*(int*)((nint)element + 16);
                if (element == null)
                    break;
            }
        }
        return element;
    }

    /// <summary>
    /// Walks backward from the tail and returns the first element whose time is less than t, or
    /// null if none is.
    /// </summary>
    internal static unsafe PeriodList.Element* FindPeriodBefore(PeriodList* list, double t)
    {
        PeriodList.Element* element = (PeriodList.Element*)*(int*)((nint)list + 4);
        if (element != null)
        {
            while (*(double*)element >= t)
            {
                element = (PeriodList.Element*)*(int*)((nint)element + 12);
                if (element == null)
                    break;
            }
        }
        return element;
    }

    /// <summary>
    /// Clears the in-use byte at the start of each of the 256 entries, which are 424 bytes apart;
    /// the rest of each entry is left as it was.
    /// </summary>
    internal static unsafe void ClearPhoneTable(PhoneList* phoneList)
    {
        PhoneList* entry = phoneList;
        for (uint remaining = 256; remaining > 0U; --remaining)
        {
            *(sbyte*)entry = (sbyte)0;
            entry = (PhoneList*)((nint)entry + 424);
        }
    }

    /// <summary>
    /// Returns the index of the first in-use entry whose name at offset 2 equals name, or -1 when
    /// none matches.
    /// </summary>
    internal static unsafe int FindPhoneIndex(PhoneList* phoneList, sbyte* name)
    {
        int foundIndex = -1;
        int index = 0;
        sbyte* entryName = (sbyte*)((nint)phoneList + 2);
        while (foundIndex == -1)
        {
            if (*(entryName - 2) != (sbyte)0)
            {
                int position = 0;
                // Advances while both strings agree and have not ended.
                while (name[position] == entryName[position] && name[position] != (sbyte)0)
                    ++position;
                // Equal bytes here mean both strings ended at the same place, so "ka" matches "ka"
                // but not "kat".
                if (name[position] == entryName[position])
                    foundIndex = index;
            }
            ++index;
            entryName += 424;
            if (index >= 256)
                break;
        }
        return foundIndex;
    }

    /// <summary>
    /// Returns the index of the first entry whose in-use byte is zero, or -1 when all 256 are
    /// taken. Entries are checked four at a time, and index marks the third entry of each group.
    /// </summary>
    internal static unsafe int FindFreePhoneSlot(PhoneList* phoneList)
    {
        int index = 2;
        PhoneList* entry = (PhoneList*)((nint)phoneList + 848);
        int freeIndex = -1;
        while (freeIndex == -1)
        {
            if (*(sbyte*)((nint)entry - 848) == (sbyte)0)
            {
                freeIndex = index - 2;
                if (index - 2 != -1)
                    break;
            }
            else if (*(sbyte*)((nint)entry - 424) == (sbyte)0)
            {
                freeIndex = index - 1;
                if (index - 1 != -1)
                    break;
            }
            else if (*(sbyte*)entry == (sbyte)0)
            {
                freeIndex = index;
                if (index != -1)
                    break;
            }
            else if (*(sbyte*)((nint)entry + 424) == (sbyte)0)
                freeIndex = index + 1;
            entry = (PhoneList*)((nint)entry + 1696);
            index += 4;
            // The scan stops after 64 groups, which covers 256 entries.
            if (index - 2 >= 256)
                break;
        }
        return freeIndex;
    }

    /// <summary>
    /// First sets the flag byte at offset 1 of each entry to 1 only when all 25 weights at offsets
    /// 224 through 416 equal 100.0. It then fills a 256-by-256 table with -1.0. Each in-use entry
    /// with the flag clear is then paired with every in-use entry with the flag set, and the solved
    /// degree is stored in that pair's cell.
    /// </summary>
    internal static unsafe void ComputeTransitionTable(PhoneList* phoneList, VocalTract* vocalTract)
    {
        PhoneList* vowelFlag = (PhoneList*)((nint)phoneList + 1L);
        uint phoneCount = 256;
        do
        {
            *(sbyte*)vowelFlag = (sbyte)1;
            // weight starts at the second weight of the entry, and the checks at -8 through +24
            // cover five weights per group across five groups.
            PhoneList* weight = (PhoneList*)((nint)vowelFlag + 231);
            uint groupCount = 5;
            do
            {
                if (*(double*)((nint)weight - 8) != 100.0)
                    *(sbyte*)vowelFlag = (sbyte)0;
                if (*(double*)weight != 100.0)
                    *(sbyte*)vowelFlag = (sbyte)0;
                if (*(double*)((nint)weight + 8) != 100.0)
                    *(sbyte*)vowelFlag = (sbyte)0;
                if (*(double*)((nint)weight + 16) != 100.0)
                    *(sbyte*)vowelFlag = (sbyte)0;
                if (*(double*)((nint)weight + 24) != 100.0)
                    *(sbyte*)vowelFlag = (sbyte)0;
                weight = (PhoneList*)((nint)weight + 40);
            }
            while (--groupCount > 0U);
            vowelFlag = (PhoneList*)((nint)vowelFlag + 424);
        }
        while (--phoneCount > 0U);
        // row continues from where the previous row's inner loop ended, so the 65536 cells are
        // filled back to back.
        PhoneList* row = (PhoneList*)((nint)phoneList + PhoneList.TABLE_OFFSET);
        for (uint rowCount = 256; rowCount > 0U; --rowCount)
        {
            PhoneList* cell = row;
            for (uint columnCount = 256; columnCount > 0U; --columnCount)
            {
                *(double*)cell = -1.0;
                cell = (PhoneList*)((nint)cell + 8);
            }
            row = cell;
        }
        // rowOffset counts doubles from the start of the phone list and advances by 256 per entry,
        // so the loop runs (79104 - 13568) / 256 = 256 times.
        int rowOffset = 13568;
        for (PhoneList* consonant = phoneList; rowOffset < 79104; consonant = (PhoneList*)((nint)consonant + 424))
        {
            if (*(sbyte*)consonant != (sbyte)0 && *(sbyte*)((nint)consonant + 1) == (sbyte)0)
            {
                int column = 0;
                for (PhoneList* vowel = (PhoneList*)((nint)phoneList + 2); column < 256; vowel = (PhoneList*)((nint)vowel + 424))
                {
                    // Cells for pairs that are unused or not of this kind keep -1.0.
                    if (*(sbyte*)((nint)vowel - 2) != (sbyte)0 && *(sbyte*)((nint)vowel - 1) != (sbyte)0)
                        *(double*)((rowOffset + column) * 8 + (nint)phoneList) = Module1.SolveConsonantDegree(phoneList, vocalTract, (sbyte*)((nint)consonant + 2), (sbyte*)vowel);
                    ++column;
                }
            }
            rowOffset += 256;
        }
    }

    /// <summary>
    /// Finds the consonant degree, between 0.36 and 1, at which the narrowest area near the
    /// full-consonant constriction first comes within 0.01 of that constriction. It returns 1.0
    /// when either phone is missing or no minimum is found, and 0.36 when the lower bound already
    /// closes the gap. The vocal tract is left in the last applied shape.
    /// </summary>
    internal static unsafe double SolveConsonantDegree(
      PhoneList* phoneList,
      VocalTract* vocalTract,
      sbyte* cons,
      sbyte* vowel)
    {
        int vowelIndex = Module1.FindPhoneIndex(phoneList, vowel);
        int consIndex = Module1.FindPhoneIndex(phoneList, cons);
        if (vowelIndex == -1 || consIndex == -1)
            return 1.0;
        double lowerDegree = 0.36;
        double upperDegree = 1.0;
        int minIndex = -1;
        double minArea = 1000000.0;
        // Applying the full consonant shape locates the tightest section, which serves as the
        // reference for every later test.
        Module1.ApplyConsonantShape(phoneList, vocalTract, vowelIndex, consIndex, 1.0);
        int section = 2;
        VocalTract* area = (VocalTract*)((nint)vocalTract + 19290632L);
        do
        {
            double area0 = *(double*)((nint)area - 32);
            if (area0 < minArea)
            {
                minArea = area0;
                minIndex = section - 2;
            }
            double area1 = *(double*)area;
            if (area1 < minArea)
            {
                minArea = area1;
                minIndex = section - 1;
            }
            double area2 = *(double*)((nint)area + 32);
            if (area2 < minArea)
            {
                minArea = area2;
                minIndex = section;
            }
            double area3 = *(double*)((nint)area + 64);
            if (area3 < minArea)
            {
                minArea = area3;
                minIndex = section + 1;
            }
            double area4 = *(double*)((nint)area + 96);
            if (area4 < minArea)
            {
                minArea = area4;
                minIndex = section + 2;
            }
            section += 5;
            area = (VocalTract*)((nint)area + 160);
        }
        while (section - 2 < VocalTract.NUM_SECTIONS);
        if (minIndex == -1)
            return 1.0;
        // The search window covers 8 sections on each side of the minimum, clamped to the valid
        // section range.
        int firstSection = minIndex - 8;
        int lastSection = minIndex + 8;
        if (firstSection < 0)
            firstSection = 0;
        if (lastSection >= VocalTract.NUM_SECTIONS)
            lastSection = VocalTract.NUM_SECTIONS - 1;
        double threshold = minArea + 0.01;
        Module1.ApplyConsonantShape(phoneList, vocalTract, vowelIndex, consIndex, lowerDegree);
        double minAreaNear = 1000000.0;
        if (firstSection <= lastSection)
        {
            VocalTract* sectionArea = (VocalTract*)((nint)vocalTract + firstSection * VocalTract.SECTION_SIZE + VocalTract.SECTION_OFFSET);
            for (uint remaining = (uint)(lastSection - firstSection + 1); remaining > 0U; --remaining)
            {
                if (*(double*)sectionArea < minAreaNear)
                    minAreaNear = *(double*)sectionArea;
                sectionArea = (VocalTract*)((nint)sectionArea + VocalTract.SECTION_SIZE);
            }
        }
        // When the weakest tested degree already reaches the threshold, no bisection is needed.
        if (minAreaNear <= threshold)
            return 0.36;
        // Ten halvings narrow the 0.64-wide interval to 0.000625. Each step keeps the half where
        // the window minimum changes from above the threshold to at or below it.
        for (uint step = 10; step > 0U; --step)
        {
            double consDegree = (upperDegree + lowerDegree) * 0.5;
            Module1.ApplyConsonantShape(phoneList, vocalTract, vowelIndex, consIndex, consDegree);
            double minAreaStep = 1000000.0;
            if (firstSection <= lastSection)
            {
                VocalTract* sectionArea = (VocalTract*)((nint)vocalTract + firstSection * VocalTract.SECTION_SIZE + VocalTract.SECTION_OFFSET);
                for (uint remaining = (uint)(lastSection - firstSection + 1); remaining > 0U; --remaining)
                {
                    if (*(double*)sectionArea < minAreaStep)
                        minAreaStep = *(double*)sectionArea;
                    sectionArea = (VocalTract*)((nint)sectionArea + VocalTract.SECTION_SIZE);
                }
            }
            if (minAreaStep <= threshold)
                upperDegree = consDegree;
            else
                lowerDegree = consDegree;
        }
        return (upperDegree + lowerDegree) * 0.5;
    }

    /// <summary>
    /// Blends the 25 parameters of the vowel entry toward those of the consonant entry and writes
    /// them into the vocal tract. Parameters are spaced 104 bytes apart, and calculateTVParams is
    /// called afterwards.
    /// </summary>
    internal static unsafe void ApplyConsonantShape(
      PhoneList* phoneList,
      VocalTract* vocalTract,
      int vowelIndex,
      int consIndex,
      double consDegree)
    {
        VocalTract* parameter = (VocalTract*)((nint)vocalTract + 19216752L);
        PhoneList* vowelParam = (PhoneList*)((nint)phoneList + vowelIndex * 424 + 32);
        PhoneList* consParam = (PhoneList*)((nint)phoneList + consIndex * 424 + 24);
        uint groupCount = 5;
        do
        {
            // Each value is (1 - w)·vowel + w·consonant, with w = consonant weight · consDegree ·
            // 0.01. For example, a weight of 100 at degree 0.5 gives the midpoint, and at degree 1
            // gives the consonant value.
            double weight;
            *(double*)((nint)parameter - 104) = (1.0 - (weight = *(double*)((nint)consParam + 200) * consDegree * 0.01)) * *(double*)((nint)vowelParam - 8) + *(double*)consParam * weight;
            *(double*)parameter = (1.0 - (weight = *(double*)((nint)consParam + 208) * consDegree * 0.01)) * *(double*)vowelParam + *(double*)((nint)consParam + 8) * weight;
            *(double*)((nint)parameter + 104) = (1.0 - (weight = *(double*)((nint)consParam + 216) * consDegree * 0.01)) * *(double*)((nint)vowelParam + 8) + *(double*)((nint)consParam + 16) * weight;
            *(double*)((nint)parameter + 208) = (1.0 - (weight = *(double*)((nint)consParam + 224) * consDegree * 0.01)) * *(double*)((nint)vowelParam + 16) + *(double*)((nint)consParam + 24) * weight;
            *(double*)((nint)parameter + 312) = (1.0 - (weight = *(double*)((nint)consParam + 232) * consDegree * 0.01)) * *(double*)((nint)vowelParam + 24) + *(double*)((nint)consParam + 32) * weight;
            consParam = (PhoneList*)((nint)consParam + 40);
            vowelParam = (PhoneList*)((nint)vowelParam + 40);
            parameter = (VocalTract*)((nint)parameter + 520);
        }
        while (--groupCount > 0U);
        Module1.calculateTVParams(vocalTract);
    }

    /// <summary>
    /// Copies the source into a 17-byte field with strcpy_s and returns its error code.
    /// </summary>
    internal static unsafe int CopyPhoneName(FixedText.PhoneName* _Dest, sbyte* _Source) => Module1.strcpy_s((sbyte*)_Dest, 17U, _Source);

    /// <summary>
    /// Clears two 30-entry double arrays for poles at offsets 0 and 240 with their flag bytes at
    /// 480. Clears two 30-entry arrays for zeros at 512 and 752 with flags at 992, then clears the
    /// byte at 1022.
    /// </summary>
    internal static unsafe PoleZeroPlan* ResetPoleZeroPlan(PoleZeroPlan* plan)
    {
        int poleIndex = 0;
        PoleZeroPlan* poleFlags = (PoleZeroPlan*)((nint)plan + 480);
        do
        {
            *(long*)((nint)plan + poleIndex * 8) = 0L;
            *(long*)((nint)plan + poleIndex * 8 + 240) = 0L;
            *(sbyte*)((nint)poleFlags + poleIndex) = (sbyte)0;
            ++poleIndex;
        }
        while (poleIndex < 30);
        int zeroIndex = 0;
        // zeroValue minus 240 addresses the array at 512, so one pointer clears both zero arrays.
        PoleZeroPlan* zeroValue = (PoleZeroPlan*)((nint)plan + 752);
        PoleZeroPlan* zeroFlags = (PoleZeroPlan*)((nint)plan + 992);
        do
        {
            *(long*)((nint)zeroValue - 240) = 0L;
            *(long*)zeroValue = 0L;
            *(sbyte*)((nint)zeroFlags + zeroIndex) = (sbyte)0;
            ++zeroIndex;
            zeroValue = (PoleZeroPlan*)((nint)zeroValue + 8);
        }
        while (zeroIndex < 30);
        *(sbyte*)((nint)plan + 1022) = (sbyte)0;
        return plan;
    }

    /// <summary>
    /// Stores the rate, channel count and bit depth, then derives the byte rate and block size from
    /// them. The format tag is left unchanged.
    /// </summary>
    internal static unsafe void SetFormat(
      WaveFormat_ChunkData* format,
      uint NewSamplingRate,
      ushort NewBitsPerSample,
      ushort NewNumChannels)
    {
        *(int*)((nint)format + 4) = (int)NewSamplingRate;
        *(short*)((nint)format + 2) = (short)NewNumChannels;
        *(short*)((nint)format + 14) = (short)NewBitsPerSample;
        *(int*)((nint)format + 8) = (int)((uint)((int)NewBitsPerSample * (int)NewNumChannels * (int)NewSamplingRate) >> 3);
        *(short*)((nint)format + 12) = (short)((uint)((int)NewBitsPerSample * (int)NewNumChannels) >> 3);
    }

    /// <summary>
    /// Sets the format tag to 1 with 44100 Hz, 2 channels and 16 bits, and writes the derived
    /// values SetFormat would compute for them.
    /// </summary>
    internal static unsafe WaveFormat_ChunkData* DefaultFormat(WaveFormat_ChunkData* format)
    {
        *(short*)format = (short)1;
        *(int*)((nint)format + 4) = 44100;
        *(short*)((nint)format + 2) = (short)2;
        *(short*)((nint)format + 14) = (short)16;
        *(int*)((nint)format + 8) = 176400;
        *(short*)((nint)format + 12) = (short)4;
        return format;
    }

    /// <summary>
    /// Returns ftell for the file handle stored at offset 12.
    /// </summary>
    internal static unsafe int GetFilePosition(WaveFile* waveFile) => Module1.ftell(*(int*)((nint)waveFile + 12));

    /// <summary>
    /// Finalizes only when the mode at offset 8 is non-zero.
    /// </summary>
    internal static unsafe void FinishRiff(RiffFile* riffFile)
    {
        if (*(int*)((nint)riffFile + 8) == 0)
            return;
        Module1.FinalizeRiffFile(riffFile);
    }

    /// <summary>
    /// Allowed only in mode 1. The data is written as one block, and the byte counter at offset 4
    /// grows only after fwrite reports the whole block written.
    /// </summary>
    internal static unsafe DDCRET WriteRiffData(RiffFile* riffFile, void* Data, uint NumBytes)
    {
        if (*(int*)((nint)riffFile + 8) != 1)
            return DDCRET.DDC_INVALID_CALL;
        if (Module1.fwrite(Data, NumBytes, 1U, *(int*)((nint)riffFile + 12)) != 1U)
            return DDCRET.DDC_FILE_ERROR;
        *(int*)((nint)riffFile + 4) = *(int*)((nint)riffFile + 4) + (int)NumBytes;
        return DDCRET.DDC_SUCCESS;
    }
}
