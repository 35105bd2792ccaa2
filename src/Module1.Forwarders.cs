using System;

/// <summary>
/// Members of the 32-bit code of Module1.Synthesis, Module1.WaveFilesAndVectors and
/// Module1.VectorElements that keeps pointers in 32-bit slots. Each forwards to the extern or the
/// method that does its work.
/// </summary>
internal partial class Module1
{
    // The sound devices: whether output and input are open, and their handles.
    internal static bool isWaveOutOpen;
    internal static unsafe HWAVEOUT__* waveOutHandle;
    internal static bool isWaveInOpen;
    internal static unsafe HWAVEIN__* waveInHandle;

    // The stream handles and pointers that this code keeps in 32-bit slots.
    internal static unsafe int fclose(int stream) => fclose((_iobuf*)stream);
    internal static unsafe int fflush(int stream) => fflush((_iobuf*)stream);
    internal static unsafe int fflush(uint stream) => fflush((_iobuf*)stream);
    internal static unsafe int fseek(int stream, int offset, int origin) => SeekInFile((_iobuf*)stream, offset, origin);
    internal static unsafe int ftell(int stream) => ftell((_iobuf*)stream);
    internal static unsafe int fgetc(int stream) => fgetc((_iobuf*)stream);
    internal static unsafe uint fwrite(void* data, uint size, uint count, int stream) => fwrite(data, size, count, (_iobuf*)stream);
    internal static unsafe uint fread(void* data, uint size, uint count, int stream) => fread(data, size, count, (_iobuf*)stream);
    internal static unsafe int memcpy_s(void* dest, uint destSize, void* source, uint count) => CopyMemory(dest, destSize, source, count);
    internal static unsafe void delete(int pointer) => delete((void*)pointer);

    /// <summary> Copies one 128-byte ArtiTarget. </summary>
    internal static unsafe void CopyArtiTarget(ArtiTarget* dest, ArtiTarget* source)
        => Buffer.MemoryCopy(source, dest, 128, 128);

    /// <summary> Gives the buffer storage for length doubles: the length at 0, the data at 4. </summary>
    internal static unsafe void AllocateBuffer(RealSignal* buffer, int length)
    {
        *(int*)((nint)buffer + 4) = (int)NewArray((uint)length * 8u);
        *(int*)buffer = length;
    }

    /// <summary> Copy-constructs a complex value (two doubles). </summary>
    internal static unsafe void CopyComplex(std.Complex* dest, std.Complex* source)
    {
        ((double*)dest)[0] = ((double*)source)[0];
        ((double*)dest)[1] = ((double*)source)[1];
    }

    internal static unsafe void InitString(std.NativeString* block) => ConstructString(block);

    /// <summary> Destroys the eight 28-byte strings of a 280-byte note, from byte 56 on. </summary>
    internal static unsafe void DestroyNote(Note* note)
    {
        for (int offset = 56; offset < 280; offset += 28)
            DestroyString((std.NativeString*)((nint)note + offset));
    }

    /// <summary> Gives the signal two new arrays of length doubles at 4 and 8, the length at 0. </summary>
    internal static unsafe void ResizeComplexBuffer(ComplexSignal* signal, int length)
    {
        ReleaseComplexBuffer(signal);
        *(int*)((uint)signal + 4u) = (int)NewArray((uint)length * 8u);
        *(int*)((uint)signal + 8u) = (int)NewArray((uint)length * 8u);
        *(int*)signal = length;
    }

    internal static unsafe void ReallocateComplexBuffer(ComplexSignal* signal, int length) => ResizeComplexBuffer(signal, length);

    /// <summary> Destroys the notes from first to last; the vector is then empty. </summary>
    internal static unsafe void ClearNoteVector(std.NoteVector* notes)
    {
        DestroyNoteRange(notes, (Note*)*(int*)((uint)notes + 4u), (Note*)*(int*)((uint)notes + 8u));
        *(int*)((uint)notes + 8u) = *(int*)((uint)notes + 4u);
    }

    internal static void ThrowNoteVectorTooLong() => throw new InvalidOperationException("The note vector is too long.");
    internal static void ThrowPhoneDescVectorTooLong() => throw new InvalidOperationException("The phone vector is too long.");
    internal static void ThrowStringVectorTooLong() => throw new InvalidOperationException("The string vector is too long.");

    internal static unsafe Note* AllocateNotes(std.NoteAllocator* allocator, uint count) => (Note*)@new(count * 280u);
    internal static unsafe Song.PhoneDesc* AllocatePhoneDescs(std.PhoneAllocator* allocator, uint count) => (Song.PhoneDesc*)@new(count * 152u);
    internal static unsafe void* AllocateStrings(std.StringAllocator* allocator, uint count) => @new(count * 28u);
}
