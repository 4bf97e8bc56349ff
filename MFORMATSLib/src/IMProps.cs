/*
 * Declares the property-store calls of the reader's COM object as a dual interface, so the runtime
 * calls each member through the object's vtable in the order declared here. Names and values cross
 * as BSTRs. PropsGetCount and PropsGetByIndex walk the entries under a node name; MReaderTests
 * uses an empty node name for the top level.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MFORMATSLib
{
    /// <summary>
    /// Property store members in vtable order, which is DispId order. The Guid stands in for the type
    /// library's own.
    /// </summary>
    [ComImport]
    [Guid("F9C23DCF-BC9B-4EE3-BB6D-E64113BA4967")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IMProps
    {
        /// <summary>
        /// InternalCall with the Runtime code type leaves the body to COM interop. TypeLibFunc 65
        /// combines the hidden (64) and restricted (1) flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(1)]
        void PropsSet([MarshalAs(UnmanagedType.BStr), In] string _bsPropName, [MarshalAs(UnmanagedType.BStr), In] string _bsPropValue);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(2)]
        void PropsGet([MarshalAs(UnmanagedType.BStr), In] string _bsPropName, [MarshalAs(UnmanagedType.BStr)] out string _pbsPropValue);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(3)]
        void PropsGetCount([MarshalAs(UnmanagedType.BStr), In] string _bsNodeName, out int _pnCount);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(4)]
        void PropsGetByIndex([MarshalAs(UnmanagedType.BStr), In] string _bsNodeName, [In] int _nIndex, [MarshalAs(UnmanagedType.BStr)] out string _pbsPropName, [MarshalAs(UnmanagedType.BStr)] out string _pbsPropValue, out int _pbNode);

        /// <summary>
        /// Its DispId skips 5, but the vtable slot comes from declaration order, so the DispId
        /// matters only to late-bound callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [TypeLibFunc(65)]
        [DispId(6)]
        void PropsRemove([MarshalAs(UnmanagedType.BStr), In] string _bsPropName);
    }
}
