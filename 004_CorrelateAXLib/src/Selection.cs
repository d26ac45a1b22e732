/*
 * Declares a separate dual COM interface that the runtime binds to a native object by its GUID,
 * with vtable slots fixed by declaration order. It reads an Items collection and a Format, and
 * offers Reset and ShowPropsDialog calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CorrelateAXLib
{
    [ComImport, Guid("9871F080-729A-11D4-9701-00D0B70C3E28"), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface Selection
    {
        [DispId(0x60020000)]
        Items Items { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020000)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020001)]
        Format Format { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020001)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020002)]
        void Reset();

        /// <summary>
        /// All three arguments are optional VARIANTs and may be omitted, leaving their values to
        /// the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020003)]
        void ShowPropsDialog([In, MarshalAs(UnmanagedType.Struct), Optional] object ParentWindow, [In, MarshalAs(UnmanagedType.Struct), Optional] object Tab, [In, MarshalAs(UnmanagedType.Struct), Optional] object SingleTab);
    }
}
