/*
 * Pointer-based copy, assignment and release operations for structs that mirror native layouts,
 * each taking the destination first and the source second. NativeString, NativeHandle and
 * CopyRecord forward every call to a matching NativeCode routine, so the managed side never reads
 * or writes their bytes. PlainRecord and PlainHolder have operations with empty bodies, so calling
 * them changes neither struct.
 */
namespace std {
    [System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Sequential, Size=28), System.Runtime.CompilerServices.UnsafeValueTypeAttribute, Microsoft.VisualC.MiscellaneousBitsAttribute(64), Microsoft.VisualC.DebugInfoInPDBAttribute, System.Runtime.CompilerServices.NativeCppClassAttribute]
    public struct NativeString {
        /// <summary>
        /// Copy assignment delegates to native code, which owns the string's contents; the struct
        /// is 28 bytes to match the native layout.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyFrom(std.NativeString* __this, std.NativeString* that) {
            NativeCode.CopyString(__this, that);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Release(std.NativeString* __this) {
            NativeCode.ReleaseString(__this);
        }
    }

    [Microsoft.VisualC.DebugInfoInPDBAttribute, Microsoft.VisualC.MiscellaneousBitsAttribute(64), System.Runtime.CompilerServices.NativeCppClassAttribute]
    internal struct NativeHandle {
        /// <summary>
        /// Uses the same argument order as the other operations: destination __this, then source
        /// that.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyFrom(std.NativeHandle* __this, std.NativeHandle* that) {
            NativeCode.CopyNativeHandle(__this, that);
        }
    }

    [System.Runtime.CompilerServices.NativeCppClassAttribute, Microsoft.VisualC.DebugInfoInPDBAttribute, Microsoft.VisualC.MiscellaneousBitsAttribute(64)]
    internal struct PlainRecord {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Assign(std.PlainRecord* __this, std.PlainRecord* that) {
        }
    }

    [System.Runtime.CompilerServices.NativeCppClassAttribute, Microsoft.VisualC.DebugInfoInPDBAttribute, Microsoft.VisualC.MiscellaneousBitsAttribute(64)]
    internal struct PlainHolder {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Exchange(std.PlainHolder* __this, std.PlainHolder* that) {
        }
    }

    [System.Runtime.CompilerServices.NativeCppClassAttribute, Microsoft.VisualC.DebugInfoInPDBAttribute, Microsoft.VisualC.MiscellaneousBitsAttribute(64)]
    internal struct CopyRecord {
        /// <summary>
        /// Native code carries out the transfer from that to __this; neither record is inspected on
        /// the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Transfer(std.CopyRecord* __this, std.CopyRecord* that) {
            NativeCode.TransferCopyRecord(__this, that);
        }
    }
}
