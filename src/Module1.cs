/*
 * Declares, in one static partial class, the native entry points that managed code calls directly,
 * along with static fields whose storage never moves. Each method is a static extern marked
 * MethodImplOptions.Unmanaged, so it has no managed body and every call crosses into native code.
 * SuppressUnmanagedCodeSecurity skips the runtime's unmanaged-code permission walk on those calls.
 * The entry points cover OpenGL and GLU drawing, WGL and GDI setup of a window's rendering
 * context, waveform audio in and out, C runtime and Win32 file I/O, helpers over std string,
 * stream and complex types, and C++ exception support. Most take raw pointers, so callers own what
 * they pass and must keep it fixed in memory for the whole call.
 */
using Microsoft.VisualC;
using System;
using System.Data.Sql;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Policy;
using System.Security.Principal;
using System.Windows.Forms;

using k;
using std;

    internal partial class Module1
    {
        /// <summary>
        /// FixedAddressValueType keeps this field's storage at one address for its whole lifetime,
        /// so a pointer taken to it stays valid; the same attribute marks every field below. It
        /// holds a k.ProgressRecord by value.
        /// </summary>
        [FixedAddressValueType]
        internal static k.ProgressRecord ProgressCurrentRecord;

        /// <summary>
        /// Unsigned count that starts at 0; decrementing it at 0 wraps to 4294967295 unless the
        /// caller checks first.
        /// </summary>
        [FixedAddressValueType]
        internal static uint __exit_list_size_app_domain;

        /// <summary>
        /// Plain int counter with a default of 0 until something assigns it.
        /// </summary>
        [FixedAddressValueType]
        internal static int ProgressCount;

        /// <summary>
        /// One of four separate k.Progress.State slots (current, previous, initial, final);
        /// assigning one to another copies the value between two fixed slots and leaves no shared
        /// reference.
        /// </summary>
        [FixedAddressValueType]
        internal static k.Progress.State CurrentProgressState;

        /// <summary>
        /// Defaults to false, so progress reads as inactive until some code sets it.
        /// </summary>
        [FixedAddressValueType]
        internal static bool IsProgressActive;

        [FixedAddressValueType]
        internal static k.Progress.State PreviousProgressState;

        /// <summary>
        /// Step value with a default of 0; no bounds are enforced here.
        /// </summary>
        [FixedAddressValueType]
        internal static int ProgressStep;

        [FixedAddressValueType]
        internal static k.Progress.State InitialProgressState;

        [FixedAddressValueType]
        internal static k.Progress.State FinalProgressState;

        /// <summary>
        /// Pointer to a slot holding a parameterless function pointer; it is null by default.
        /// Paired with __onexitend_app_domain as a range, C# pointer subtraction gives an element
        /// count: three slots apart yields 3, though on a 64-bit process the addresses differ by 24
        /// bytes.
        /// </summary>
        [FixedAddressValueType]
        internal static unsafe delegate*<void>* __onexitbegin_app_domain;

        /// <summary>
        /// The end pointer of that range. A null value, or one equal to the begin pointer, means
        /// the range holds nothing.
        /// </summary>
        [FixedAddressValueType]
        internal static unsafe delegate*<void>* __onexitend_app_domain;


        /// <summary>
        /// Returns an untyped pointer. PreserveSig keeps the signature exactly as declared, with no
        /// result rewriting by the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public static unsafe extern void* _getFiberPtrId();

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void _amsg_exit(int p0);

        /// <summary>
        /// Initializes the global value that stack buffer overrun checks compare against; it has to
        /// run before any function relying on those checks returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void __security_init_cookie();

        /// <summary>
        /// Suspends the calling thread for the given milliseconds. A value of 0 gives up only the
        /// rest of the time slice, and 0xFFFFFFFF waits with no timeout.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void Sleep(uint p0);


        /// <summary>
        /// Unlike most entries here, it takes a managed string and Exception directly rather than
        /// raw pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void ReportErrorMessage(string p0, Exception p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void ReportMessage(string p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void RunNativeCleanup();

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void ReportNestedException(Exception p0, Exception p1);

        /// <summary>
        /// The delegate is a managed object. If the callee keeps it beyond the call, the caller
        /// must hold its own reference, or the collector may reclaim it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void RegisterEventHandler(EventHandler p0);

        /// <summary>
        /// Runs registered exit-time cleanup and flushes C runtime streams without ending the
        /// process.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void _cexit();

        /// <summary>
        /// Ends the program abnormally and does not return to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void terminate();

        /// <summary>
        /// Receives the exception record and context pair. As an SEH filter result, 1 runs the
        /// handler, 0 keeps searching outward and -1 resumes at the faulting point.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

        /// <summary>
        /// One of four ConstructString overloads. C# picks among them by what follows the first
        /// pointer: another NativeString*, an sbyte* text, nothing, or a uint count with an sbyte
        /// character.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* ConstructString(std.NativeString* p0, std.NativeString* p1);

        /// <summary>
        /// The sbyte* is a raw byte pointer, and the callee decides how far to read, so the buffer
        /// must stay valid and unmoved during the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* ConstructString(std.NativeString* p0, sbyte* p1);

        /// <summary>
        /// Accepts the same pointer type the ConstructString overloads return; whatever it releases
        /// is native, not collected by the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void DestroyString(std.NativeString* p0);

        /// <summary>
        /// The returned sbyte* points into native memory the runtime does not track. If it
        /// addresses a NativeString's storage, it is only meaningful while that object is alive.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe sbyte* GetStringText(std.NativeString* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeHandle* ConstructNativeHandle(std.NativeHandle* p0, std.NativeHandle* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.CopyRecord* ConstructCopyRecord(std.CopyRecord* p0, std.CopyRecord* p1);

        /// <summary>
        /// The @ lets C# use the keyword new as a method name. The size is a uint, so the largest
        /// request expressible is 4294967295 bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void* @new(uint p0);

        /// <summary>
        /// Raises a native C++ exception from an object pointer and its throw description; it does
        /// not return normally.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void delete(void* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void DeleteArray(void* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void* NewArray(uint p0);

        /// <summary>
        /// One of three ConstructException overloads, chosen by the second argument: another
        /// std.exception*, a pointer to a text pointer (sbyte**), or nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.exception* ConstructException(std.exception* p0, std.exception* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.exception* ConstructException(std.exception* p0, sbyte** p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.exception* ConstructException(std.exception* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void DestroyException(std.exception* p0);

        /// <summary>
        /// Returns a raw byte pointer read from the exception object, so it should not be used
        /// after that object is destroyed.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe sbyte* GetExceptionMessage(std.exception* p0);

        /// <summary>
        /// Replaces the current matrix of whichever stack glMatrixMode last selected, so the mode
        /// must be chosen first or the wrong matrix is reset.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glLoadIdentity();

        /// <summary>
        /// Double in, double out by value. With no pointers involved, it needs no setup before the
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double Sine(double p0);

        /// <summary>
        /// Sets the current color for later vertices. 1.0 is full intensity per channel, so 0.5,
        /// 0.5, 0.5 gives mid-grey.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glColor3f(float p0, float p1, float p2);

        /// <summary>
        /// Returns an int size; native code reports it, not any managed sizeof.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int __CxxQueryExceptionSize();

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int __CxxDetectRethrow(void* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double AbsoluteValue(double p0);

        /// <summary>
        /// Capabilities are passed as uint enums. A capability stays on until a matching glDisable
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glEnable(uint p0);

        /// <summary>
        /// Sets a 2D orthographic projection with near −1 and far 1. For example, 0, 640, 0, 480
        /// maps x 0..640 across the viewport width with y increasing upward.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void gluOrtho2D(double p0, double p1, double p2, double p3);

        /// <summary>
        /// Width in pixels; a value of 0 or less raises GL_INVALID_VALUE and leaves the width
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glLineWidth(float p0);

        /// <summary>
        /// Chooses which matrix stack later glLoadIdentity, gluOrtho2D, glTranslate, glRotated and
        /// gluPerspective calls modify.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glMatrixMode(uint p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

        /// <summary>
        /// Takes three untyped pointers and an int and returns an int decision code, so each
        /// pointer must reference live native data.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

        /// <summary>
        /// Invokes the C runtime's invalid-parameter handler; by default that handler ends the
        /// process.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void _invalid_parameter_noinfo();

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glColor3d(double p0, double p1, double p2);

        /// <summary>
        /// Opens a primitive. Until glEnd, only vertex, color, normal and material calls are
        /// allowed; calls such as glEnable between the two raise GL_INVALID_OPERATION.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glBegin(uint p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glDisable(uint p0);

        /// <summary>
        /// The 16-bit pattern repeats each bit factor times: with factor 3 the pattern spans 48
        /// pixels before repeating. It draws only while line stippling is enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glLineStipple(int p0, ushort p1);

        /// <summary>
        /// Emits a vertex with z fixed at 0 and w at 1; it only has effect between glBegin and
        /// glEnd.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glVertex2d(double p0, double p1);

        /// <summary>
        /// Takes two untyped pointers and returns an int; both must reference live native objects
        /// for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

        /// <summary>
        /// Closes the primitive opened by glBegin. A glEnd with no open glBegin raises
        /// GL_INVALID_OPERATION.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glEnd();

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double Cosine(double p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double SquareRoot(double p0);

        /// <summary>
        /// Returns the angle of (x, y) in radians over −π..π, with y passed first: atan2(1, −1) is
        /// 3π/4, about 2.356.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double atan2(double p0, double p1);

        /// <summary>
        /// Reads text from a raw byte pointer and returns its length as a uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint GetTextLength(sbyte* p0);

        /// <summary>
        /// Compares two ints through pointers. The U1 return marshals one native byte, where 0
        /// becomes false and any other value true; the three stream queries below follow the same
        /// rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern unsafe bool IsLessThan(int* p0, int* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int QueryNativeStatus();

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern unsafe bool IsStreamReady(std.ios_base* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern unsafe bool IsStreamFailing(std.ios_base* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern unsafe bool IsStreamAtEnd(std.ios_base* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int GetStreamState(std.ios_base* p0);

        /// <summary>
        /// Two StreamFlags overloads: this one passes only the stream, while the next adds an int
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int StreamFlags(std.ios_base* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int StreamFlags(std.ios_base* p0, int p1);

        /// <summary>
        /// DestroyInputFile and DestroyOutputFile take different stream types, so each needs a
        /// pointer of its own declared type.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void DestroyInputFile(std.InputFileStream* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void DestroyOutputFile(std.OutputStringStream* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* ConstructString(std.NativeString* p0);

        /// <summary>
        /// The uint and sbyte arguments give a count and a single byte value, not a text pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* ConstructString(std.NativeString* p0, uint p1, sbyte p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* AppendToString(std.NativeString* p0, sbyte* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* AssignString(std.NativeString* p0, sbyte p1);

        /// <summary>
        /// The bool argument is marshaled as one byte (U1), so true arrives as 1 and false as 0;
        /// ClearStreamState uses the same rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void SetStreamState(std.StreamBase* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void ClearStreamState(std.StreamBase* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.StreamBuffer* GetStreamBuffer(std.StreamBase* p0);

        /// <summary>
        /// Returns the same pointer type it receives, so calls can nest, as in
        /// WriteLineEnd(WriteNumber(s, 2.5)); the int overload further down does the same.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.OutputStream* WriteNumber(std.OutputStream* p0, double p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.OutputStream* WriteLineEnd(std.OutputStream* p0);

        /// <summary>
        /// Writes the parsed value through the double pointer, so the caller passes a writable
        /// location such as &amp;local.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.InputStream* ReadNumber(std.InputStream* p0, double* p1);

        /// <summary>
        /// Takes the stream storage, a byte pointer for the path and three ints; the path buffer
        /// must stay valid for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.InputFileStream* OpenInputFile(std.InputFileStream* p0, sbyte* p1, int p2, int p3, int p4);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void CloseInputFile(std.InputFileStream* p0);

        /// <summary>
        /// One of two ConstructOutputFile overloads; the other takes a NativeString* before its two
        /// ints.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.OutputStringStream* ConstructOutputFile(std.OutputStringStream* p0, int p1, int p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void GetOutputText(std.OutputStringStream* p0, std.NativeString* p1);

        /// <summary>
        /// Writes one byte into a std.StreamBuffer and returns an int status.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int PutBufferChar(std.StreamBuffer* p0, sbyte p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void LockBuffer(std.StreamBuffer* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe sbyte GetFillChar(std.StreamBase* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void UnlockBuffer(std.StreamBuffer* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.OutputStream* GetTiedStream(std.StreamBase* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void FlushOutput(std.OutputStream* p0);

        /// <summary>
        /// Writes the given count of bytes from the pointer, so the count must not exceed the
        /// buffer's real length.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int PutBufferText(std.StreamBuffer* p0, sbyte* p1, int p2);

        /// <summary>
        /// The size argument is the whole destination capacity including the terminator; copying
        /// "abc" needs at least 4.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

        /// <summary>
        /// The last pointer carries a native variable-argument list, not a managed params array;
        /// the size caps output including the terminator.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int vsprintf_s(sbyte* p0, uint p1, sbyte* p2, sbyte* p3);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double Power(double p0, double p1);

        /// <summary>
        /// One-byte boolean result, where 0 is false and anything else true.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern bool IsExceptionPending();

        /// <summary>
        /// One of three ConcatStrings overloads, selected by whether the second and third arguments
        /// are NativeString* or raw sbyte* text.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* ConcatStrings(std.NativeString* p0, std.NativeString* p1, sbyte* p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* ConcatStrings(std.NativeString* p0, sbyte* p1, std.NativeString* p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* ConcatStrings(std.NativeString* p0, std.NativeString* p1, std.NativeString* p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.hb* ApplyManipulator(std.hb* p0, int p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.OutputStream* WriteString(std.OutputStream* p0, std.NativeString* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double Exponential(double p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void DestroyStringStream(std.StringStream* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* AppendToString(std.NativeString* p0, std.NativeString* p1);

        /// <summary>
        /// Returns a pointer to a byte inside the string, which stays meaningful only while that
        /// string is neither changed nor destroyed.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe sbyte* GetStringCharAt(std.NativeString* p0, uint p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint GetStringLength(std.NativeString* p0);

        /// <summary>
        /// Two uint arguments follow the source and target strings, both passed by pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* GetSubstring(std.NativeString* p0, std.NativeString* p1, uint p2, uint p3);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.OutputStream* WriteNumber(std.OutputStream* p0, int p1);

        /// <summary>
        /// The two ints are passed through unchanged; GetStreamText then writes into a NativeString
        /// the caller supplies.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.StringStream* ConstructStringStream(std.StringStream* p0, int p1, int p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* GetStreamText(std.StringStream* p0, std.NativeString* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double NaturalLogarithm(double p0);

        /// <summary>
        /// One of two StringsEqual overloads: this one compares with raw byte text, the other with
        /// another NativeString*. Both return a U1 boolean.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern unsafe bool StringsEqual(std.NativeString* p0, sbyte* p1);

        /// <summary>
        /// Both parts arrive by pointer, so callers pass addresses of locals, as in
        /// ConstructComplex(&amp;c, &amp;re, &amp;im).
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* ConstructComplex(std.Complex* p0, double* p1, double* p2);

        /// <summary>
        /// Every operand here is a pointer, so each std.Complex must stay alive and unmoved across
        /// the call; managed memory needs pinning first.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* MultiplyAssign(std.Complex* p0, std.Complex* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* DivideAssign(std.Complex* p0, std.Complex* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* AssignComplex(std.Complex* p0, std.Complex* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void DestroyComplex(std.Complex* p0);

        /// <summary>
        /// Takes two pointers each paired with a uint size and returns an int status.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int CopyMemory(void* p0, uint p1, void* p2, uint p3);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* MultiplyComplex(std.Complex* p0, double* p1, std.Complex* p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.InputStream* ReadNumber(std.InputStream* p0, int* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.OutputStringStream* ConstructOutputFile(std.OutputStringStream* p0, std.NativeString* p1, int p2, int p3);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double ArcCosine(double p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint GetStringSize(std.NativeString* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern unsafe bool IsStringEmpty(std.NativeString* p0);

        /// <summary>
        /// The size is the whole buffer, not the space left. In a 16-byte buffer holding "abc" (4
        /// bytes with its terminator), at most 12 more characters fit.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int strcat_s(sbyte* p0, uint p1, sbyte* p2);

        /// <summary>
        /// Reads from a raw byte pointer and returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int ParseInt(sbyte* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern unsafe bool StringsEqual(std.NativeString* p0, std.NativeString* p1);

        /// <summary>
        /// Unlike a plain copy, memmove_s handles overlapping source and destination; a return of 0
        /// means success.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int memmove_s(void* p0, uint p1, void* p2, uint p3);

        /// <summary>
        /// Closes the C stream and returns 0 on success; the _iobuf pointer must not be used
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int fclose(_iobuf* p0);

        /// <summary>
        /// Reads at most count − 1 bytes, stopping after a newline, and always terminates the
        /// buffer. It returns null at end of file with nothing read, or on error.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe sbyte* fgets(sbyte* p0, int p1, _iobuf* p2);

        /// <summary>
        /// Stores the opened stream through the double pointer and returns 0 on success, so callers
        /// pass &amp;file.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int fopen_s(_iobuf** p0, sbyte* p1, sbyte* p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double Logarithm10(double p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* AddAssign(std.Complex* p0, std.Complex* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* SubtractAssign(std.Complex* p0, std.Complex* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern double Tangent(double p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* AddComplex(std.Complex* p0, std.Complex* p1, std.Complex* p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* NegateComplex(std.Complex* p0, std.Complex* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void* StreamIsValid(std.ios_base* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void DestroyFileStream(std.FileStream* p0);

        /// <summary>
        /// Takes the stream storage, a path pointer and three ints; IsFileStreamOpen then reports
        /// the result as a U1 boolean.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.FileStream* OpenFileStream(std.FileStream* p0, sbyte* p1, int p2, int p3, int p4);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern unsafe bool IsFileStreamOpen(std.FileStream* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void CloseFileStream(std.FileStream* p0);

        /// <summary>
        /// Searches raw byte text for an int value and returns a pointer into that same buffer, so
        /// the result lives only as long as the buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe sbyte* FindChar(sbyte* p0, int p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.InputStream* ReadString(std.InputStream* p0, std.NativeString* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* SubtractComplex(std.Complex* p0, std.Complex* p1, std.Complex* p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* DivideComplex(std.Complex* p0, std.Complex* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* MultiplyComplex(std.Complex* p0, std.Complex* p1, std.Complex* p2);

        /// <summary>
        /// Deleting a context that is current on another thread fails; if it is current on this
        /// thread, it is first made not current.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int wglDeleteContext(HGLRC__* p0);

        /// <summary>
        /// Must run on the thread that created the window.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int DestroyWindow(HWND__* p0);

        /// <summary>
        /// Executes a display list by id, such as the glyph lists wglUseFontBitmapsW builds.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glCallList(uint p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glFlush();

        /// <summary>
        /// Fills the metrics structure for the font currently selected into the device context, so
        /// SelectObject must come first.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int GetTextMetricsW(HDC__* p0, tagTEXTMETRICW* p1);

        /// <summary>
        /// Maps normalized device coordinates to a window rectangle given as x, y, width and height
        /// in pixels.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glViewport(int p0, int p1, int p2, int p3);

        /// <summary>
        /// Saves the attribute groups named by the mask; each push needs a matching glPopAttrib, or
        /// the attribute stack keeps growing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glPushAttrib(uint p0);

        /// <summary>
        /// Returns the object that was selected before, which should be selected back in before the
        /// device context is released.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void* SelectObject(HDC__* p0, void* p1);

        /// <summary>
        /// Every device context obtained here must be given back with ReleaseDC on the same window
        /// handle.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe HDC__* GetDC(HWND__* p0);

        /// <summary>
        /// Builds one bitmap display list per glyph from the selected font. With first 32, count 96
        /// and base 1000, the glyph for code 65 lands in list 1000 + (65 − 32) = 1033.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int wglUseFontBitmapsW(HDC__* p0, uint p1, uint p2, uint p3);

        /// <summary>
        /// Binds the rendering context to this thread and device context. Passing null for both
        /// unbinds, which teardown needs before deletion.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int wglMakeCurrent(HDC__* p0, HGLRC__* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glPopAttrib();

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int ReleaseDC(HWND__* p0, HDC__* p1);

        /// <summary>
        /// Takes the vertical field of view in degrees, aspect ratio, and near and far distances;
        /// the near distance must be greater than 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void gluPerspective(double p0, double p1, double p2, double p3);

        /// <summary>
        /// Returns the 1-based index of the closest matching pixel format, or 0 on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int ChoosePixelFormat(HDC__* p0, tagPIXELFORMATDESCRIPTOR* p1);

        /// <summary>
        /// A window's pixel format can be set only once, so this must come before wglCreateContext
        /// and cannot be changed later.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int SetPixelFormat(HDC__* p0, int p1, tagPIXELFORMATDESCRIPTOR* p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void* GetStockObject(int p0);

        /// <summary>
        /// Presents the back buffer of a double-buffered pixel format and returns 0 on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int SwapBuffers(HDC__* p0);

        /// <summary>
        /// The position passes through the current matrices; if it falls outside the view, the
        /// raster position becomes invalid and later bitmaps draw nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glRasterPos2i(int p0, int p1);

        /// <summary>
        /// Requires a pixel format already set on the device context, and returns null on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe HGLRC__* wglCreateContext(HDC__* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* DivideComplex(std.Complex* p0, std.Complex* p1, std.Complex* p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int SeekInFile(_iobuf* p0, int p1, int p2);

        /// <summary>
        /// Removes the named file, returning 0 on success and −1 on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int _unlink(sbyte* p0);

        /// <summary>
        /// Returns the current position as a 32-bit int, or −1 on error.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int ftell(_iobuf* p0);

        /// <summary>
        /// Returns the number of whole items written, which may be fewer than requested on error.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int _fileno(_iobuf* p0);

        /// <summary>
        /// Returns the number of whole items read; a short count means end of file or an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

        /// <summary>
        /// Returns null if the file cannot be opened.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe _iobuf* fopen(sbyte* p0, sbyte* p1);

        /// <summary>
        /// Returns an int so that end of file (−1) stays distinct from byte value 255.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int fgetc(_iobuf* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int fflush(_iobuf* p0);

        /// <summary>
        /// Takes a descriptor from _fileno, not an _iobuf pointer, and returns −1 on error.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int _filelength(int p0);

        /// <summary>
        /// Reads from a std.NormalDistribution through a pointer, so that object must be alive for
        /// the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe double DrawNormalSample(std.NormalDistribution* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe double GetDistributionSpread(std.NormalDistribution* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* AppendToString(std.NativeString* p0, sbyte p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.NativeString* AssignString(std.NativeString* p0, std.NativeString* p1);

        /// <summary>
        /// Searches for one byte starting at the given uint position and returns a uint position.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint FindInString(std.NativeString* p0, sbyte p1, uint p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void SwapStrings(std.NativeString* p0, std.NativeString* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe double ParseDouble(sbyte* p0);

        /// <summary>
        /// Seeds the C runtime's random sequence; the same seed repeats the same sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void srand(uint p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int NextRandom();

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern unsafe bool StringsDiffer(std.NativeString* p0, sbyte* p1);

        /// <summary>
        /// Returns nonzero on success; a handle must not be used after it is closed.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int CloseHandle(void* p0);

        /// <summary>
        /// Returns nonzero on success and stores the count of bytes read through the uint pointer.
        /// With a null overlapped pointer, the read completes before returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

        /// <summary>
        /// Sizes count 16-bit chars, matching wchar_t on Windows, not bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int vswprintf_s(char* p0, uint p1, char* p2, sbyte* p3);

        /// <summary>
        /// Same contract as ReadFile: nonzero on success, with bytes written stored through the
        /// uint pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

        /// <summary>
        /// Returns the id of the pressed button, or 0 on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

        /// <summary>
        /// Returns the low 32 bits and stores the high 32 bits through the pointer. A low value of
        /// 0xFFFFFFFF may be real data, so errors need GetLastError to confirm.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint GetFileSize(void* p0, uint* p1);

        /// <summary>
        /// On failure it returns INVALID_HANDLE_VALUE, all bits set, not null, so callers must test
        /// for that value.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

        /// <summary>
        /// Fails while buffers are still queued, so waveOutReset must come first.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint waveOutClose(HWAVEOUT__* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint waveInClose(HWAVEIN__* p0);

        /// <summary>
        /// The header must be prepared with waveOutPrepareHeader first; the last argument is the
        /// header structure size.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint waveOutWrite(HWAVEOUT__* p0, wavehdr_tag* p1, uint p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint waveOutReset(HWAVEOUT__* p0);

        /// <summary>
        /// Prepares a buffer before waveInAddBuffer may queue it.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint waveInPrepareHeader(HWAVEIN__* p0, wavehdr_tag* p1, uint p2);

        /// <summary>
        /// Opens an input device with a format descriptor; the handle is written through the double
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint waveInOpen(HWAVEIN__** p0, uint p1, tWAVEFORMATEX* p2, uint p3, uint p4, uint p5);

        /// <summary>
        /// Queues a prepared buffer; recording fills it only after waveInStart.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint waveInAddBuffer(HWAVEIN__* p0, wavehdr_tag* p1, uint p2);

        /// <summary>
        /// Stops input and hands back every queued buffer marked done, which lets them be
        /// unprepared.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint waveInReset(HWAVEIN__* p0);

        /// <summary>
        /// Fails while the header is still queued, so reset or wait for playback first.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint waveOutUnprepareHeader(HWAVEOUT__* p0, wavehdr_tag* p1, uint p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint waveInUnprepareHeader(HWAVEIN__* p0, wavehdr_tag* p1, uint p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint waveOutOpen(HWAVEOUT__** p0, uint p1, tWAVEFORMATEX* p2, uint p3, uint p4, uint p5);

        /// <summary>
        /// Prepares a header before waveOutWrite; order is open, prepare, write, reset, unprepare,
        /// close.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint waveOutPrepareHeader(HWAVEOUT__* p0, wavehdr_tag* p1, uint p2);

        /// <summary>
        /// Begins recording into the buffers queued by waveInAddBuffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe uint waveInStart(HWAVEIN__* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int AbsoluteIntValue(int p0);

        /// <summary>
        /// The size counts 16-bit chars including the terminator.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int wcscpy_s(char* p0, uint p1, char* p2);

        /// <summary>
        /// Stores through the first pointer the number of chars converted, including the
        /// terminator.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int mbstowcs_s(uint* p0, char* p1, uint p2, sbyte* p3, uint p4);

        /// <summary>
        /// Mirror of mbstowcs_s: stores the count of bytes written, including the terminator,
        /// through the first pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);

        /// <summary>
        /// Milliseconds since system start as a uint; it wraps to 0 after 2^32 ms, about 49.7 days,
        /// so compute intervals by unsigned subtraction.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint GetTickCount();

        /// <summary>
        /// Overload taking a double by pointer instead of a std.Complex*, so pass the address of a
        /// local.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* MultiplyAssign(std.Complex* p0, double* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* DivideAssign(std.Complex* p0, double* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* SubtractComplex(std.Complex* p0, double* p1, std.Complex* p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* ComplexSquareRoot(std.Complex* p0, std.Complex* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* AddComplex(std.Complex* p0, double* p1, std.Complex* p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* AddComplex(std.Complex* p0, std.Complex* p1, double* p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* ComplexExponent(std.Complex* p0, std.Complex* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* MultiplyComplex(std.Complex* p0, std.Complex* p1, double* p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.Complex* ComplexAbsolute(std.Complex* p0, std.Complex* p1);

        /// <summary>
        /// The std.ch, std.bv, std.ca and std.bk values in this group are passed only by pointer,
        /// so their storage must outlive each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void DestroySegmentList(std.ch* p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.bv* LookupSegment(std.bv* p0, char* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void DestroySegmentMap(std.bv* p0);

        /// <summary>
        /// The bool argument is marshaled as a single byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void ResizeRegionList(std.ca* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.bk* ConstructRamp(std.bk* p0, double* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe std.ch* ConstructSegmentList(std.ch* p0, int p1, int p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void FillSegmentList(std.ch* p0, std.bv* p1);

        /// <summary>
        /// The float pointer must reach as many values as the chosen parameter needs, for example
        /// four for a color.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void GlSetLightParameters(uint p0, uint p1, float* p2);

        /// <summary>
        /// Builds a perspective volume from clip-plane extents; near and far must both be positive.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glFrustum(double p0, double p1, double p2, double p3, double p4, double p5);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glTranslatef(float p0, float p1, float p2);

        /// <summary>
        /// Sets one scalar fog parameter; it has visible effect only while fog is enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glFogf(uint p0, float p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glLightModeli(uint p0, int p1);

        /// <summary>
        /// Blending applies only while enabled. With source alpha and one minus source alpha, a
        /// source of 0.8 at alpha 0.25 over 0.2 yields 0.25·0.8 + 0.75·0.2 = 0.35.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glBlendFunc(uint p0, uint p1);

        /// <summary>
        /// Wide-char variant of CreateFileA with the same failure value, INVALID_HANDLE_VALUE.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void GlSetFogParameters(uint p0, float* p1);

        /// <summary>
        /// The angle is in degrees, rotating about the axis (x, y, z) on the current matrix.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glRotated(double p0, double p1, double p2, double p3);

        /// <summary>
        /// Takes a byte as a GL boolean: 0 stops depth-buffer writes and nonzero allows them.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glDepthMask(byte p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glTranslated(double p0, double p1, double p2);

        /// <summary>
        /// Normals are not rescaled to unit length unless normalization is enabled, so callers pass
        /// unit vectors for correct lighting.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glNormal3d(double p0, double p1, double p2);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glVertex3d(double p0, double p1, double p2);

        /// <summary>
        /// Needs 16 doubles each for the model and projection matrices and 4 ints for the viewport;
        /// it writes window x, y and z through the last three pointers and returns 1 on success.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe int gluProject(double p0, double p1, double p2, double* p3, double* p4, int* p5, double* p6, double* p7, double* p8);

        /// <summary>
        /// Size in pixels; a value of 0 or less raises GL_INVALID_VALUE.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glPointSize(float p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glOrtho(double p0, double p1, double p2, double p3, double p4, double p5);

        /// <summary>
        /// The target buffer must hold every value the query returns, such as 16 doubles for a
        /// matrix.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void glGetDoublev(uint p0, double* p1);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glClearColor(float p0, float p1, float p2, float p3);

        /// <summary>
        /// Takes a bit mask, so clearing color and depth together combines their bits with bitwise
        /// OR.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glClear(uint p0);

        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void glDepthFunc(uint p0);

        /// <summary>
        /// The float pointer must reach the full parameter; colors take four values.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void glMaterialfv(uint p0, uint p1, float* p2);

        /// <summary>
        /// As with glGetDoublev, the int buffer must be large enough: a viewport query writes 4
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern unsafe void glGetIntegerv(uint p0, int* p1);
    }

#pragma warning disable 626
