namespace CorrelateAXLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(((short)(4160)))]
    [Guid("872437F7-B78F-4603-9823-CCD63B0659FF")]
    [ComImport()]
    public interface ICorAxMetadataFields : System.Collections.IEnumerable {
        
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] CorAxMetadataField pFields);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
    }
    
    [Guid("872437F7-B78F-4603-9823-CCD63B0659FF")]
    [CoClass(typeof(CorAxMetadataFieldsClass))]
    [ComImport()]
    public interface CorAxMetadataFields : ICorAxMetadataFields {
    }
    
    [TypeLibType(((short)(4160)))]
    [Guid("798D4FFF-9429-4122-A101-D64324040E88")]
    [ComImport()]
    public interface CorAxMetadataField {
    }
    
    [TypeLibType(((short)(4160)))]
    [Guid("0A66D6DE-2494-4C65-AC85-06F378F29CEE")]
    [ComImport()]
    public interface ICorAxMetadataFilter {
        
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ExecFunction();
    }
    
    [Guid("0A66D6DE-2494-4C65-AC85-06F378F29CEE")]
    [CoClass(typeof(CorAxMetadataFilterClass))]
    [ComImport()]
    public interface CorAxMetadataFilter : ICorAxMetadataFilter {
    }
    
    [TypeLibType(((short)(4160)))]
    [Guid("60FAF5BB-A3AC-495A-B28A-D4B0572C6FC9")]
    [ComImport()]
    public interface ICorAxMetadataFilters : System.Collections.IEnumerable {
        
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] CorAxMetadataFilter pFilters);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
    }
    
    [Guid("60FAF5BB-A3AC-495A-B28A-D4B0572C6FC9")]
    [CoClass(typeof(CorAxMetadataFiltersClass))]
    [ComImport()]
    public interface CorAxMetadataFilters : ICorAxMetadataFilters {
    }
}
