/*
 * Declares the COM interfaces for an unmanaged access-control-list object: one creates list
 * entries, and the other adds and removes entries and answers HasEntry. The runtime supplies each
 * method body and turns a failing HRESULT into an exception.
 */
namespace CorrelateAXLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// 4160 combines the dual and dispatchable type-library flags, so calls can go through the
    /// vtable or through IDispatch by DispId.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("05D18B34-FFB8-4A88-8182-58FBA67283FF")]
    [ComImport()]
    public interface ICorAxAccessCtrlList {
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CorAxAccessCtrlListEntry CreateEntry();
    }
    
    [TypeLibType(((short)(4160)))]
    [Guid("1103557A-2E73-4502-89FF-CE1A3BEE0D80")]
    [ComImport()]
    public interface ICorAxAccessCtrlListsEntry {
        
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] CorAxAccessCtrlListEntry pACLListEntry);
        
        /// <summary>
        /// Index is marshaled as a VARIANT, so any value a VARIANT can hold may be passed.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool HasEntry();
    }
}
