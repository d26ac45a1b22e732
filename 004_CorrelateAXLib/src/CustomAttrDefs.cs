/*
 * Declares the COM collection of custom property definitions and the definition itself. The
 * collection enumerates definitions, creates one from a name, a type and optional list values, and
 * deletes one by name. Each definition exposes its name, its type and a Used flag, and
 * FieldDefinition wraps one CustomAttrDef. Both interfaces are runtime-implemented, so calls go to
 * the COM object and a failing HRESULT throws.
 */
namespace CorrelateAXLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(((short)(4288)))]
    [Guid("3855507A-EC66-427F-ADAE-4343E5EF0D78")]
    [ComImport()]
    public interface CustomAttrDefs : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 with the enumerator marshaler lets foreach walk the definitions.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// ListValues is optional. When a C# caller omits it, a missing-argument VARIANT is passed.
        /// New returns the created definition.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CustomAttrDef New([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] CrCustomAttributeType Type, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object ListValues);
        
        /// <summary>
        /// Delete finds the definition by the same Name string that New was given.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Delete([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
    }
    
    [TypeLibType(((short)(4288)))]
    [Guid("6238D494-5E28-4EF3-B025-077F3DC8C790")]
    [ComImport()]
    public interface CustomAttrDef {
        
        [DispId(1)]
        string Name {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(2)]
        CrCustomAttributeType Type {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Used is read-only here, so this interface offers no way to change it.
        /// </summary>
        [DispId(3)]
        bool Used {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }
}
