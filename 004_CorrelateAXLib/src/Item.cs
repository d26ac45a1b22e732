/*
 * Declares two COM interfaces, Item and Items, through which managed code drives a tree of nodes
 * held by an external COM server. Each member call crosses COM interop: strings travel as BSTRs,
 * object values as VARIANTs, and returned interface pointers are wrapped in runtime callable
 * wrappers. Item links to related nodes through Parent, Children, Relation and Owner, exposes
 * editable values such as Name, RichText and named attributes, and offers calls that add, move,
 * retype or remove nodes. Children returns an Items collection that can be counted, indexed and
 * walked with foreach, and each of its elements is again an Item. The interfaces are dual, so the
 * order of member declarations fixes their vtable slots, and members must not be reordered,
 * inserted or removed unless the server's layout changes to match.
 */
namespace CorrelateAXLib {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;


    /// <summary>
    /// TypeLibType 4288 combines FDual, FNonExtensible and FDispatchable, so calls can bind through
    /// the vtable or through IDispatch using the DispId values. ComImport with this Guid turns a
    /// cast to Item into a QueryInterface for that IID on the underlying COM object rather than a
    /// managed type check. A failing HRESULT from any member surfaces as an exception.
    /// </summary>
    [TypeLibType(4288)]
    [Guid("9871F077-729A-11D4-9701-00D0B70C3E28")]
    [ComImport]
    public interface Item {
        [DispId(1610743808)]
        KMap KMap {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Parent and Children let callers walk the tree upward and downward. Relation and Owner
        /// are separate links that return Items, and the server defines what they mean.
        /// </summary>
        [DispId(1610743809)]
        Item Parent {
            [DispId(1610743809)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743810)]
        Items Children {
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743811)]
        Item Relation {
            [DispId(1610743811)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743812)]
        Item Owner {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743813)]
        CrItemType Type {
            [DispId(1610743813)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Direction is a writable enum, and its getter and setter share one DispId. The next
        /// member's id skips one value, and this gap follows every property with a setter here; for
        /// example, RichText at 1610743820 is followed by the indexer at 1610743822.
        /// </summary>
        [DispId(1610743814)]
        CrRelationDirection Direction {
            [DispId(1610743814)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743814)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(1610743816)]
        Format Format {
            [DispId(1610743816)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId 0 makes Name the default member, so late-bound callers that read or assign the
        /// item itself reach Name.
        /// </summary>
        [DispId(0)]
        string Name {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Xml can only be read, while RichText below can also be assigned. Both cross as BSTRs,
        /// which the marshaller converts to and from managed strings.
        /// </summary>
        [DispId(1610743819)]
        string Xml {
            [DispId(1610743819)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1610743820)]
        string RichText {
            [DispId(1610743820)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1610743820)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The indexer is exposed to COM under the name Attribute and is read-only. A read such as
        /// item["x"] returns a VARIANT unwrapped to object, and writes go through SetAttribute
        /// instead.
        /// </summary>
        [DispId(1610743822)]
        [IndexerName("Attribute")]
        object this[[In] [MarshalAs(UnmanagedType.BStr)] string Name] {
            [DispId(1610743822)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Flags is optional. When a C# caller leaves it out, the compiler passes Type.Missing,
        /// which COM receives as an omitted argument.
        /// </summary>
        [DispId(1610743823)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetAttribute(
            [In] [MarshalAs(UnmanagedType.BStr)] string Name, 
            [In] [MarshalAs(UnmanagedType.Struct)] object Value, 
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Flags);
        
        /// <summary>
        /// SubAttribute is a property keyed by two strings. A C# type can declare indexers under
        /// only one name, and Attribute already holds it, so the getter and setter appear as
        /// explicit get_ and set_ methods sharing one DispId, and callers invoke them by those
        /// names.
        /// </summary>
        [DispId(1610743824)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_SubAttribute(
            [In] [MarshalAs(UnmanagedType.BStr)] string Name, 
            [In] [MarshalAs(UnmanagedType.BStr)] string SubName);
        
        /// <summary>
        /// The new value comes last as RHS, after the two keys.
        /// </summary>
        [DispId(1610743824)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void set_SubAttribute(
            [In] [MarshalAs(UnmanagedType.BStr)] string Name, 
            [In] [MarshalAs(UnmanagedType.BStr)] string SubName, 
            [In] [MarshalAs(UnmanagedType.Struct)] object RHS);
        
        /// <summary>
        /// CustomAttribute follows the same pattern with a single key. It has its own DispId, so it
        /// reaches a different server member than the Attribute indexer, even though both take one
        /// string name.
        /// </summary>
        [DispId(1610743826)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_CustomAttribute([In] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispId(1610743826)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        void set_CustomAttribute(
            [In] [MarshalAs(UnmanagedType.BStr)] string Name, 
            [In] [MarshalAs(UnmanagedType.Struct)] object RHS);
        
        [DispId(1610743828)]
        CrButtonState ButtonState {
            [DispId(1610743828)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Boolean members carry no MarshalAs, so COM interop marshals them as VARIANT_BOOL by
        /// default.
        /// </summary>
        [DispId(1610743829)]
        bool Displayed {
            [DispId(1610743829)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Creates a child of the given CrItemType and returns it as an Item. Name, Arg1 and Arg2
        /// are optional VARIANTs that the server interprets, and any argument left out is sent as
        /// Type.Missing.
        /// </summary>
        [DispId(1610743830)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Item NewChild(
            CrItemType Type, 
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Name, 
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg1, 
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg2);
        
        /// <summary>
        /// TypeLibFunc 64 is FHidden, so _InsertNode is hidden from type browsers. It takes a raw
        /// IUnknown rather than a typed interface, and _Node below also returns a raw IUnknown and
        /// is also hidden.
        /// </summary>
        [DispId(1610743831)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(64)))]
        [return: MarshalAs(UnmanagedType.Interface)]
        Item _InsertNode([MarshalAs(UnmanagedType.IUnknown)] object Node);
        
        [DispId(1610743832)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Delete();
        
        /// <summary>
        /// The destination is a typed Item interface, while the optional Before position travels as
        /// a VARIANT.
        /// </summary>
        [DispId(1610743833)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveUnder(
            [In] [MarshalAs(UnmanagedType.Interface)] Item Parent, 
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Before);
        
        [DispId(1610743834)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Activate();
        
        /// <summary>
        /// Levels is a plain 32-bit int passed by value, unlike the optional VARIANT arguments
        /// elsewhere.
        /// </summary>
        [DispId(1610743835)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Expand([In] int Levels);
        
        [DispId(1610743836)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Select([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Option);
        
        [DispId(1610743837)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MakeVisible();
        
        [DispId(1610743838)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Flags);
        
        [DispId(1610743839)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowPropsDialog(
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ParentWindow, 
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Tab, 
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object SingleTab);
        
        [DispId(1610743840)]
        bool Selected {
            [DispId(1610743840)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610743841)]
        object _Node {
            [DispId(1610743841)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(((short)(64)))]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        /// <summary>
        /// ChangeTo takes the same parameters as NewChild but is called on an existing item, and it
        /// returns an Item interface from the server.
        /// </summary>
        [DispId(1610743842)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Item ChangeTo(
            CrItemType Type, 
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Name, 
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg1, 
            [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Arg2);
        
        /// <summary>
        /// Unlike Delete, Clear returns an Item interface, which the caller receives from the call.
        /// </summary>
        [DispId(1610743843)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Item Clear();
        
        [DispId(1610743844)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SortChildren([In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Flags);
        
        [DispId(1610743845)]
        bool LockedItem {
            [DispId(1610743845)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610743846)]
        bool LockedRelation {
            [DispId(1610743846)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610743847)]
        bool PreventedAdditions {
            [DispId(1610743847)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610743848)]
        bool HiddenHyperlink {
            [DispId(1610743848)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ProtectionFlags is an unsigned 32-bit value that can be written. LockedItem,
        /// LockedRelation, PreventedAdditions and HiddenHyperlink above are read-only booleans,
        /// each with its own DispId.
        /// </summary>
        [DispId(1610743849)]
        uint ProtectionFlags {
            [DispId(1610743849)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743849)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        /// <summary>
        /// AddIn, Metadata and DocVersions are marshalled from IDispatch into plain object, so they
        /// are late-bound. Because their type here is object, C# callers reach their members
        /// through dynamic or reflection. Metadata can also be assigned, and HasMetadata is a
        /// separate boolean.
        /// </summary>
        [DispId(1610743851)]
        object AddIn {
            [DispId(1610743851)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(1610743852)]
        bool HasMetadata {
            [DispId(1610743852)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1610743853)]
        object Metadata {
            [DispId(1610743853)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [DispId(1610743853)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(1610743855)]
        bool ItemStatusRead {
            [DispId(1610743855)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743855)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        
        [DispId(1610743857)]
        object DocVersions {
            [DispId(1610743857)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(1610743858)]
        bool Used {
            [DispId(1610743858)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1610743858)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Items is the collection type that Children returns. It uses the same dual, non-extensible
    /// dispatch flags as Item and derives from IEnumerable so that foreach works on it.
    /// </summary>
    [TypeLibType(4288)]
    [Guid("9871F078-729A-11D4-9701-00D0B70C3E28")]
    [ComImport]
    public interface Items : System.Collections.IEnumerable {
        /// <summary>
        /// Count is read across COM on each access, so it reflects the server's collection at the
        /// time of the call.
        /// </summary>
        [DispId(2)]
        int Count {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The indexer is named Element for COM and is the default member, with DispId 0. Its Index
        /// is a VARIANT, so the server, not this declaration, decides which key types and ranges
        /// are valid, and an index it rejects comes back as an exception.
        /// </summary>
        [DispId(0)]
        [IndexerName("Element")]
        Item this[[In] [MarshalAs(UnmanagedType.Struct)] object Index] {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. EnumeratorToEnumVariantMarshaler wraps the server's
        /// IEnumVARIANT as an IEnumerator, and new hides IEnumerable.GetEnumerator so that foreach
        /// binds here. The CustomMarshalers assembly named in the attribute must load at run time.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
    }
}
