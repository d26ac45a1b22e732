/*
 * Declares the COM interfaces of the metadata model. Definition sets hold a name and their field
 * definitions. A metadata object names the set it follows and holds its field values. Collections
 * of fields and of filters add, remove and enumerate their members.
 * ICorAxMetadataDef.CreateMetadata builds an ICorAxMetadata from a set index and a read-only flag.
 * Each plain-named interface derives from its I-prefixed one, and those with a CoClass attribute
 * can be created with new. All members are runtime-implemented, so calls cross into the COM object
 * and a failing HRESULT throws.
 */
namespace CorrelateAXLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(((short)(4160)))]
    [Guid("872437F7-B78F-4603-9823-CCD63B0659FF")]
    [ComImport()]
    public interface ICorAxMetadataFields : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard COM enumerator slot. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator so foreach can walk the fields, and new hides the
        /// inherited IEnumerable member.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] CorAxMetadataField pFields);
        
        /// <summary>
        /// Add and Remove are not symmetric. Add takes a field object, but Remove takes a VARIANT
        /// Index, so removal goes by whatever key that VARIANT holds rather than by the object.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
    }
    
    /// <summary>
    /// This interface shares the Guid of ICorAxMetadataFields. The CoClass attribute lets C# write
    /// new CorAxMetadataFields(), which creates the coclass and returns it as this interface.
    /// </summary>
    [Guid("872437F7-B78F-4603-9823-CCD63B0659FF")]
    [CoClass(typeof(CorAxMetadataFieldsClass))]
    [ComImport()]
    public interface CorAxMetadataFields : ICorAxMetadataFields {
    }
    
    /// <summary>
    /// This one has its own Guid and no CoClass, so new on it does not compile; it adds nothing to
    /// ICorAxMetadataField.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("798D4FFF-9429-4122-A101-D64324040E88")]
    [ComImport()]
    public interface CorAxMetadataField : ICorAxMetadataField {
    }
    
    [TypeLibType(((short)(4160)))]
    [Guid("0A66D6DE-2494-4C65-AC85-06F378F29CEE")]
    [ComImport()]
    public interface ICorAxMetadataFilter {
        
        /// <summary>
        /// ExecFunction takes no arguments and returns nothing, so its only visible outcome is what
        /// the COM object does, or an exception.
        /// </summary>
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
        
        /// <summary>
        /// This uses the same enumerator pattern as the fields collection, so foreach over a filter
        /// collection yields its filters.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Like the fields collection, it adds by object and removes by a VARIANT Index.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In()] [MarshalAs(UnmanagedType.Interface)] CorAxMetadataFilter pFilters);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Remove([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
    }
    
    /// <summary>
    /// It can be created with new through its CoClass, the same way as CorAxMetadataFields.
    /// </summary>
    [Guid("60FAF5BB-A3AC-495A-B28A-D4B0572C6FC9")]
    [CoClass(typeof(CorAxMetadataFiltersClass))]
    [ComImport()]
    public interface CorAxMetadataFilters : ICorAxMetadataFilters {
    }
}
namespace CorrelateAXLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Represents one metadata value, with a read-only Name and a Value that can be both read and
    /// written.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("69B6ED9D-98F9-46AB-8A99-73310989F729")]
    [ComImport()]
    public interface ICorAxMetadataField {
        
        [DispId(1)]
        string Name {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Value has no fixed type. Whatever is assigned is marshaled as a VARIANT matching the
        /// managed type (for example an int goes as VT_I4), and reads come back as the matching
        /// managed type.
        /// </summary>
        [DispId(2)]
        object Value {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
    
    /// <summary>
    /// Represents a field definition: its CrMetadataType and a Validate call.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("8E956664-B0D4-4871-82CE-A66B6A3425A3")]
    [ComImport()]
    public interface ICorAxMetadataFieldDef {
        
        [DispId(1)]
        CrMetadataType Type {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Validate receives a message string, the field to check and a definition passed
        /// explicitly, which need not be the object it is called on, and it returns a VARIANT.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Validate([In()] [MarshalAs(UnmanagedType.BStr)] string EndMessage, [In()] [MarshalAs(UnmanagedType.Interface)] CorAxMetadataField Field, [In()] [MarshalAs(UnmanagedType.Interface)] CorAxMetadataFieldDef FieldDef);
    }
    
    /// <summary>
    /// It has no CoClass, so it cannot be created with new.
    /// </summary>
    [Guid("8E956664-B0D4-4871-82CE-A66B6A3425A3")]
    [ComImport()]
    public interface CorAxMetadataFieldDef : ICorAxMetadataFieldDef {
    }
    
    /// <summary>
    /// Represents a metadata instance: the name of its definition set, the definition sets, and its
    /// field collection.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("44D8E3D3-20AA-4E5F-81F8-B8DEF5B40139")]
    [ComImport()]
    public interface ICorAxMetadata {
        
        [DispId(1)]
        string DefinitionSetName {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// This is typed as the whole collection of definition sets, not one set, so the set that
        /// DefinitionSetName names is not returned directly.
        /// </summary>
        [DispId(2)]
        CorAxMetadataDefSets Definition {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(3)]
        CorAxMetadataFields MetadataFields {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    [Guid("44D8E3D3-20AA-4E5F-81F8-B8DEF5B40139")]
    [ComImport()]
    public interface CorAxMetadata : ICorAxMetadata {
    }
    
    /// <summary>
    /// The root of the model: it lists the definition sets, names the default one, and creates
    /// metadata instances.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [Guid("B6B46CDA-AE26-4A0B-90DB-24A351EB11C4")]
    [ComImport()]
    public interface ICorAxMetadataDef {
        
        [DispId(1)]
        CorAxMetadataDefSets DefinitionSets {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DefaultSet is a name, but CreateMetadata takes an int index. To use the default set, a
        /// caller must find its position, for example by walking DefinitionSets until Name matches.
        /// </summary>
        [DispId(2)]
        string DefaultSet {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// This returns the I-prefixed interface rather than CorAxMetadata. Both share a Guid, so
        /// casting the result to CorAxMetadata succeeds.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICorAxMetadata CreateMetadata([In()] int SetIndex, [In()] bool ReadOnly);
    }
    
    [TypeLibType(((short)(4160)))]
    [Guid("F98B9F1C-C3DC-4C4D-BB50-58B5C9E72BC3")]
    [ComImport()]
    public interface ICorAxMetadataDefSet {
        
        [DispId(1)]
        string Name {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Fields is a plain IEnumerable, so each item arrives as object and needs a cast to its
        /// interface before use.
        /// </summary>
        [DispId(2)]
        System.Collections.IEnumerable Fields {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    [Guid("F98B9F1C-C3DC-4C4D-BB50-58B5C9E72BC3")]
    [ComImport()]
    public interface CorAxMetadataDefSet : ICorAxMetadataDefSet {
    }
    
    [TypeLibType(((short)(4160)))]
    [Guid("CB53708A-9435-42D9-BA47-890980F1A80C")]
    [ComImport()]
    public interface ICorAxMetadataDefSets : System.Collections.IEnumerable {
        
        /// <summary>
        /// Count together with the indexer lets callers walk the sets by position as well as with
        /// foreach.
        /// </summary>
        [DispId(1)]
        int Count {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// DispId 0 makes this the default member. Index is a VARIANT, so the type of the key
        /// passed decides how the COM side looks the set up.
        /// </summary>
        [DispId(0)]
        ICorAxMetadataDefSet this[[In()] [MarshalAs(UnmanagedType.Struct)] object Index] {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// It has no CoClass. In this code it is reached through ICorAxMetadata.Definition or
    /// ICorAxMetadataDef.DefinitionSets.
    /// </summary>
    [Guid("CB53708A-9435-42D9-BA47-890980F1A80C")]
    [ComImport()]
    public interface CorAxMetadataDefSets : ICorAxMetadataDefSets {
    }
}
