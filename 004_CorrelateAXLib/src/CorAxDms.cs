/*
 * Declares two COM interfaces with no managed bodies. ICorAxDms has GetFolders and GetFiles, which
 * each take a path and return a VARIANT, and ICorAxCopy2FSNode copies to a destination path. Each
 * call goes to the COM object behind the interface Guid, and a failing HRESULT comes back as an
 * exception.
 */
namespace CorrelateAXLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(((short)(4160)))]
    [Guid("35272F00-080C-4345-A13C-0BC1573C970A")]
    [ComImport()]
    public interface ICorAxDms {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetFolders([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string Path);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetFiles([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string Path);
    }
    
    [TypeLibType(((short)(4160)))]
    [Guid("2F7A1C55-6B0E-4E77-9C1D-5A4B3E2D1F08")]
    [ComImport()]
    public interface ICorAxCopy2FSNode {
        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CopyToFileSystem([In()] [MarshalAs(UnmanagedType.BStr)] string Destination);
    }
}
