/*
 * Declares the map interface _KMap, the KMap coclass interface built on it, and the CorrelateAX
 * coclass interface, which joins ICorrelateAX with KMapEvents_Event. The CoClass attributes let C#
 * write new KMap() or new CorrelateAX(). The compiler turns either into the creation of KMapClass
 * or CorrelateAXClass, with the result typed as the interface. Each coclass interface repeats the
 * GUID of the interface it wraps, so a cast to it queries for that same interface.
 */
namespace CorrelateAXLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// No InterfaceType is given, so the interface is dual. Early-bound calls use vtable slots in
    /// declaration order, and late-bound callers use the DispIds, which each accessor repeats from
    /// its property.
    /// </summary>
    [TypeLibType(((short)(4288)))]
    [Guid("FA4DCC90-F5C7-4FA1-9F91-976D43701069")]
    [ComImport()]
    public interface _KMap {
        
        [DispId(1610743808)]
        bool IsNew {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610743809)]
        string FilePath {
            [DispId(1610743809)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1610743810)]
        string Path {
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1610743811)]
        string Title {
            [DispId(1610743811)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Typed as object but marshaled as IDispatch, so the result is late-bound. The same holds
        /// for the CorrelateAX property and the add-in indexer, and a caller needs dynamic,
        /// reflection or a cast to use them.
        /// </summary>
        [DispId(1610743812)]
        object Metadata {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(1610743820)]
        CustomAttrDefs CustomAttrDefs {
            [DispId(1610743820)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743821)]
        object CorrelateAX {
            [DispId(1610743821)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(1610743822)]
        Item Root {
            [DispId(1610743822)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743823)]
        Item SelectedItem {
            [DispId(1610743823)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743824)]
        Find Find {
            [DispId(1610743824)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743864)]
        object this[[MarshalAs(UnmanagedType.BStr)] [In] string AddInName] {
            [DispId(1610743864)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Flags is an optional VARIANT. When a C# caller leaves it out, Missing.Value is passed,
        /// which crosses as the VARIANT COM uses for an omitted argument.
        /// </summary>
        [DispId(1610743813)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void New([Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Flags);
        
        [DispId(1610743814)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Open([MarshalAs(UnmanagedType.BStr)] [In] string Path, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Flags, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Password);
        
        [DispId(1610743817)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Save();
        
        [DispId(1610743818)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveAs([Optional] [MarshalAs(UnmanagedType.Struct)] [In] object FileName, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Flags);
        
        [DispId(1610743819)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveCopyAs([MarshalAs(UnmanagedType.Struct)] [In] object File, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Flags);
        
        /// <summary>
        /// This method and set_CustomAttribute share one DispId, forming a get/put pair for a
        /// property that takes a Name argument. C# cannot declare such a named indexed property, so
        /// callers use get_CustomAttribute(name) and set_CustomAttribute(name, value).
        /// </summary>
        [DispId(1610743863)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_CustomAttribute([MarshalAs(UnmanagedType.BStr)] [In] string Name);
        
        [DispId(1610743863)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_CustomAttribute([MarshalAs(UnmanagedType.BStr)] [In] string Name, [MarshalAs(UnmanagedType.Struct)] [In] object RHS);
    }
    
    /// <summary>
    /// Adds no members. CoClass makes new KMap() create a KMapClass, and every KMap is also a
    /// _KMap.
    /// </summary>
    [Guid("FA4DCC90-F5C7-4FA1-9F91-976D43701069")]
    [CoClass(typeof(KMapClass))]
    [ComImport()]
    public interface KMap : _KMap {
    }
    
    /// <summary>
    /// A single reference of this type offers both the ICorrelateAX calls and the KMapEvents_Event
    /// members, and new CorrelateAX() creates a CorrelateAXClass.
    /// </summary>
    [Guid("4677D370-2010-11D4-AA2B-0090278FF795")]
    [CoClass(typeof(CorrelateAXClass))]
    [ComImport()]
    public interface CorrelateAX : ICorrelateAX, KMapEvents_Event {
    }
}
