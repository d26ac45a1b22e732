/*
 * Declares two COM interfaces that .NET code calls on objects supplied by a COM component.
 * HyperlinkItem derives from Item and declares navigation members such as Parent and Children,
 * editing calls such as NewChild and MoveUnder, attribute access by name or CrFileAttribute, a
 * read-only Path, and Link, Embed and SaveAs, each taking a path. Format holds a font name, size,
 * style values, a color and Clear. Neither interface has a .NET body: ComImport and the Guid make
 * the runtime route every call to the COM object, and the MarshalAs attributes choose how each
 * argument and result crosses over.
 */
namespace CorrelateAXLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// A ComImport interface takes its vtable from its own declaration order, so members must stay
    /// in the slot order of the COM interface. Moving, inserting or removing one shifts every later
    /// slot and sends calls to the wrong COM method. The Guid is the interface ID the runtime
    /// queries for when a wrapper is cast to HyperlinkItem.
    /// </summary>
    [TypeLibType(((short)(4288)))]
    [Guid("9871F07D-729A-11D4-9701-00D0B70C3E28")]
    [ComImport()]
    public interface HyperlinkItem : Item {
        
        /// <summary>
        /// A DispId is the member ID used by late-bound IDispatch callers, for example through
        /// dynamic. Vtable calls through this interface do not use it, but late-bound calls reach
        /// this member only by it.
        /// </summary>
        [DispId(1610743808)]
        KMap KMap {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Like KMap, these navigation properties are read-only and return wrappers, and
        /// Marshal.ReleaseComObject can drop a wrapper's COM reference before garbage collection
        /// does.
        /// </summary>
        [DispId(1610743809)]
        Item Parent {
            [DispId(1610743809)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743810)]
        Items Children {
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743811)]
        Item Relation {
            [DispId(1610743811)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743812)]
        Item Owner {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// An enum without MarshalAs crosses as its underlying integer, so a value the enum does
        /// not name still arrives, as an unnamed CrItemType.
        /// </summary>
        [DispId(1610743813)]
        CrItemType Type {
            [DispId(1610743813)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Getter and setter share this DispId even though only the getter repeats it; the setter's
        /// In marks the new value as passed into COM only.
        /// </summary>
        [DispId(1610743814)]
        CrRelationDirection Direction {
            [DispId(1610743814)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        [DispId(1610743816)]
        Format Format {
            [DispId(1610743816)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId 0 is the standard ID of an object's default member, so a late-bound caller that
        /// reads the object's value without naming a member gets Name.
        /// </summary>
        [DispId(0)]
        string Name {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only, so there is no way to write XML back through this property.
        /// </summary>
        [DispId(1610743819)]
        string Xml {
            [DispId(1610743819)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Readable and writable as a BSTR, with the same string marshaling as Name.
        /// </summary>
        [DispId(1610743820)]
        string RichText {
            [DispId(1610743820)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Both indexers are named Attribute and differ only in key type: C# picks this one for a
        /// string key and the next one for a CrFileAttribute key, while late-bound callers tell
        /// them apart by their DispIds.
        /// </summary>
        [IndexerName("Attribute")]
        [DispId(1610743822)]
        object this[[In] [MarshalAs(UnmanagedType.BStr)] string Name] {
            [DispId(1610743822)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Also keyed by CrFileAttribute and returning a VARIANT, like get_FileAttribute below, but
        /// under its own DispId.
        /// </summary>
        [IndexerName("Attribute")]
        [DispId(1610809356)]
        object this[[In] CrFileAttribute Attribute] {
            [DispId(1610809356)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// The indexers have no setter, so values are written through this method. When a C# caller
        /// omits the optional Flags argument, Type.Missing is passed, which reaches COM as a
        /// missing VARIANT rather than an empty one.
        /// </summary>
        [DispId(1610743823)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetAttribute([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] [MarshalAs(UnmanagedType.Struct)] object Value, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object Flags);
        
        /// <summary>
        /// C# cannot declare a named property with parameters, so SubAttribute appears as this get_
        /// and set_ pair sharing one DispId, and callers invoke the methods directly.
        /// </summary>
        [DispId(1610743824)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName()]
        object get_SubAttribute([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] [MarshalAs(UnmanagedType.BStr)] string SubName);
        
        /// <summary>
        /// RHS is the value being assigned and comes after both name keys.
        /// </summary>
        [DispId(1610743824)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        void set_SubAttribute([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] [MarshalAs(UnmanagedType.BStr)] string SubName, [In()] [MarshalAs(UnmanagedType.Struct)] object RHS);
        
        /// <summary>
        /// CustomAttribute follows the same get_ and set_ pattern, with a single name key.
        /// </summary>
        [DispId(1610743826)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName()]
        object get_CustomAttribute([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        
        [DispId(1610743826)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [SpecialName()]
        void set_CustomAttribute([In()] [MarshalAs(UnmanagedType.BStr)] string Name, [In()] [MarshalAs(UnmanagedType.Struct)] object RHS);
        
        [DispId(1610743828)]
        CrButtonState ButtonState {
            [DispId(1610743828)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A bool without MarshalAs crosses as VARIANT_BOOL, the default for COM interface members.
        /// </summary>
        [DispId(1610743829)]
        bool Displayed {
            [DispId(1610743829)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Type is required, while Name, Arg1 and Arg2 are optional VARIANTs, so a caller may pass
        /// only the type; the result comes back as an Item wrapper.
        /// </summary>
        [DispId(1610743830)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Item NewChild(CrItemType Type, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object Name, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object Arg1, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object Arg2);
        
        /// <summary>
        /// Node is marshaled as a bare IUnknown, so any COM object can be passed without matching a
        /// typed interface; the _Node property below returns a pointer of the same form.
        /// </summary>
        [TypeLibFunc(((short)(64)))]
        [DispId(1610743831)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Item _InsertNode([MarshalAs(UnmanagedType.IUnknown)] object Node);
        
        [DispId(1610743832)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Delete();
        
        /// <summary>
        /// Parent is required and passed as an Item interface pointer, while Before is an optional
        /// VARIANT that arrives as a missing value when omitted.
        /// </summary>
        [DispId(1610743833)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MoveUnder([In()] [MarshalAs(UnmanagedType.Interface)] Item Parent, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object Before);
        
        [DispId(1610743834)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Activate();
        
        /// <summary>
        /// Levels is a plain 32-bit integer passed by value, and nothing here limits its range.
        /// </summary>
        [DispId(1610743835)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Expand([In()] int Levels);
        
        [DispId(1610743836)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Select([Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object Option);
        
        [DispId(1610743837)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MakeVisible();
        
        [DispId(1610743838)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Refresh([Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object Flags);
        
        /// <summary>
        /// All three arguments are optional VARIANTs, so the method can be called with none.
        /// </summary>
        [DispId(1610743839)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowPropsDialog([Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object ParentWindow, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object Tab, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object SingleTab);
        
        [DispId(1610743840)]
        bool Selected {
            [DispId(1610743840)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// The attributes sit on the getter, and the result is an untyped wrapper that must be cast
        /// to an interface the COM object supports before use.
        /// </summary>
        [DispId(1610743841)]
        object _Node {
            [TypeLibFunc(((short)(64)))]
            [DispId(1610743841)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        /// <summary>
        /// Takes the same arguments as NewChild, a required CrItemType and three optional VARIANTs,
        /// and also returns an Item.
        /// </summary>
        [DispId(1610743842)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Item ChangeTo(CrItemType Type, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object Name, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object Arg1, [Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object Arg2);
        
        /// <summary>
        /// Returns an Item, unlike Format.Clear, which returns nothing.
        /// </summary>
        [DispId(1610743843)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Item Clear();
        
        [DispId(1610743844)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SortChildren([Optional()] [In()] [MarshalAs(UnmanagedType.Struct)] object Flags);
        
        [DispId(1610743845)]
        bool LockedItem {
            [DispId(1610743845)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610743846)]
        bool LockedRelation {
            [DispId(1610743846)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610743847)]
        bool PreventedAdditions {
            [DispId(1610743847)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610743848)]
        bool HiddenHyperlink {
            [DispId(1610743848)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Typed uint, so a value with the top bit set stays positive on the .NET side.
        /// </summary>
        [DispId(1610743849)]
        uint ProtectionFlags {
            [DispId(1610743849)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An IDispatch result can be used only late-bound, through dynamic or reflection, because
        /// no typed interface is declared for it here.
        /// </summary>
        [DispId(1610743851)]
        object AddIn {
            [DispId(1610743851)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(1610743852)]
        bool HasMetadata {
            [DispId(1610743852)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610743853)]
        object Metadata {
            [DispId(1610743853)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            // The setter marshals its value as an IDispatch pointer, the same form the getter
            // returns.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        [DispId(1610743855)]
        bool ItemStatusRead {
            [DispId(1610743855)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Another IDispatch-only result, usable only through late binding.
        /// </summary>
        [DispId(1610743857)]
        object DocVersions {
            [DispId(1610743857)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(1610743858)]
        bool Used {
            [DispId(1610743858)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only here; Link, Embed and SaveAs are the members shown that take a path.
        /// </summary>
        [DispId(1610809344)]
        string Path {
            [DispId(1610809344)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1610809345)]
        bool Embedded {
            [DispId(1610809345)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// A read-only parameterized property exposed as a plain get_ method with no set_
        /// counterpart.
        /// </summary>
        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName()]
        object get_FileAttribute([In()] CrFileAttribute Attibute);
        
        /// <summary>
        /// Link, Embed and SaveAs each take a BSTR path and return nothing, and as with every
        /// member here, a failing HRESULT from COM surfaces as an exception.
        /// </summary>
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Link([In()] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Embed([In()] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SaveAs([In()] [MarshalAs(UnmanagedType.BStr)] string Path);
    }
    
    /// <summary>
    /// The same ComImport rules apply as for HyperlinkItem: member order fixes the vtable slots,
    /// and the Guid is the interface ID queried on a cast.
    /// </summary>
    [TypeLibType(((short)(4288)))]
    [Guid("9871F071-729A-11D4-9701-00D0B70C3E28")]
    [ComImport()]
    public interface Format {
        
        [DispId(1610743808)]
        string FontName {
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Unlike HyperlinkItem, each setter here repeats its property's DispId, which names
            // the same member for late-bound callers.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1610743808)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1610743810)]
        int FontSize {
            [DispId(1610743810)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1610743810)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Bold, Italic and Underline are typed int rather than bool, so the integer COM returns is
        /// passed through unchanged.
        /// </summary>
        [DispId(1610743812)]
        int Bold {
            [DispId(1610743812)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1610743812)]
            [param: In()]
            set;
        }
        
        [DispId(1610743814)]
        int Italic {
            [DispId(1610743814)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1610743814)]
            [param: In()]
            set;
        }
        
        [DispId(1610743816)]
        int Underline {
            [DispId(1610743816)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1610743816)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The OLE_COLOR value is carried as a uint; System.Drawing.ColorTranslator.FromOle and
        /// ToOle convert between it and a .NET Color after a cast to or from int.
        /// </summary>
        [ComAliasName("stdole.OLE_COLOR")]
        [DispId(1610743818)]
        uint Color {
            [DispId(1610743818)]
            [return: ComAliasName("stdole.OLE_COLOR")]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(1610743818)]
            [param: In()]
            [param: ComAliasName("stdole.OLE_COLOR")]
            set;
        }
        
        /// <summary>
        /// Returns nothing, unlike HyperlinkItem.Clear, which returns an Item.
        /// </summary>
        [DispId(1610743820)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear();
    }
}
