/*
 * Wraps a creatable COM collection of metadata fields so managed code can enumerate it with
 * foreach and add or remove entries. Every method is extern with InternalCall, so the runtime's
 * COM interop forwards each call to the native class with this GUID. ComImport together with
 * TypeLibTypeFlags.FCanCreate lets callers create the object with new.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// The class CorAxMetadataFieldsClass provides the default interface ICorAxMetadataFields of the COM class CorAxMetadataFields.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("6C9FF11B-8B11-48B2-AF55-27D3ACCEC682")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class CorAxMetadataFieldsClass : ICorAxMetadataFields, CorAxMetadataFields, System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard COM new-enumerator slot. The custom marshaler turns the
        /// returned IEnumVARIANT into an IEnumerator, which is what lets foreach walk the
        /// collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version" +
            "=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The field crosses into native code as a COM interface pointer, under DispId 3 for
        /// late-bound callers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CorAxMetadataField pFields);
        
        /// <summary>
        /// Index is marshaled as a VARIANT because an object is marshaled with
        /// UnmanagedType.Struct. The native collection decides which index types it accepts and
        /// what happens when no entry matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index);
    }
}
