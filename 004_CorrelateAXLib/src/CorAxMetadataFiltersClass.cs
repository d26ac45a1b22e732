/*
 * Wraps a creatable COM collection of metadata filters, shaped like the fields collection, so
 * managed code can enumerate filters with foreach and add or remove them. Each extern InternalCall
 * method is forwarded by COM interop to the native class with this GUID, and ComImport with
 * FCanCreate allows construction with new.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// The class CorAxMetadataFiltersClass provides the default interface ICorAxMetadataFilters of the COM class CorAxMetadataFilters.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("D6FE5A27-D551-4D8F-960B-937DA100B7D4")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class CorAxMetadataFiltersClass : ICorAxMetadataFilters, CorAxMetadataFilters, System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 marks the COM new-enumerator. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator, so foreach works on the collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version" +
            "=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The filter is passed to native code as a COM interface pointer, under DispId 3.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CorAxMetadataFilter pFilters);

        /// <summary>
        /// Index is marshaled as a VARIANT. Which index types are accepted, and the result for an
        /// unknown entry, are decided by the native collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index);
    }
}
