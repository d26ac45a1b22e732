/*
 * Declares managed bindings for COM interfaces so .NET code can call an ActiveX object through
 * runtime wrappers; every call is forwarded to the COM object, and nothing here has logic of its
 * own. CustomItem carries one item's tree links, text, attributes, editing actions and a pair of
 * link or embed calls. Find holds search options as settable properties on the same object as
 * FindNext and IsMatch. FindEvents and its delegate describe a callback that receives an Item and
 * a by-reference bool. Items pass between these interfaces as interface pointers, so an Item
 * returned by FindNext can go straight to IsMatch or to any CustomItem call.
 */
namespace CorrelateAXLib {
    
    
    /// <summary>
    /// ComImport with this Guid makes the runtime treat CustomItem as an existing COM interface
    /// whose IID is that Guid, so casting a COM object to CustomItem performs a QueryInterface for
    /// it. No InterfaceType is given, so the default dual layout applies and declaration order is
    /// vtable order. The runtime does not add Item's members to a ComImport interface's vtable, so
    /// every slot up to EmbedCustom must be declared here in the server's order. Inserting,
    /// removing or reordering a member shifts later slots and sends early-bound calls to the wrong
    /// method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("9871F082-729A-11D4-9701-00D0B70C3E28")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4288)))]
    public interface CustomItem : Item {
        /// <summary>
        /// Each DispId must equal the id the COM object reports for late-bound IDispatch calls, and
        /// the property and its accessor carry the same value. The getter returns an interface
        /// pointer, so the result is a runtime wrapper around a COM object, and a null pointer
        /// arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        CorrelateAXLib.KMap KMap {
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// This is a read-only Item link, and any null pointer from the server arrives as null.
        /// Code that walks upward by calling Parent on each result must therefore test for null
        /// before the next call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        CorrelateAXLib.Item Parent {
            [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Returns the Items collection interface rather than an array, so the children are read
        /// through that interface's own members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        CorrelateAXLib.Items Children {
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Relation and Owner below have the same getter shape as Parent: a read-only Item pointer
        /// marshalled as Interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        CorrelateAXLib.Item Relation {
            [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        CorrelateAXLib.Item Owner {
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// An enum return with no MarshalAs is marshalled as its underlying integer, so
        /// CrItemType's numbering must match the server's for the result to map to the right
        /// member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        CorrelateAXLib.CrItemType Type {
            [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This property is settable: the getter and setter share one DispId, and In on the setter
        /// marks the value as input only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        CorrelateAXLib.CrRelationDirection Direction {
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Ids advance by two after a property with both accessors: Direction uses 1610743814 and
        /// Format uses 1610743816. A new member must therefore take the server's id, not the next
        /// free number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        CorrelateAXLib.Format Format {
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// DispId 0 is the COM default member, so a late-bound client that uses the object where a
        /// value is expected gets Name. The string crosses as a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This BSTR is read-only. Among the string properties of CustomItem, only Name and
        /// RichText have setters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        string Xml {
            [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Unlike Xml, this string has a setter, with the same BSTR marshalling on both sides.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        string RichText {
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// IndexerName makes C# see this as item[name], while the accessor is named get_Attribute,
        /// which is the name reflection and other .NET languages see. The value comes back as a
        /// VARIANT mapped to object, so callers cast it or test its runtime type. There is no
        /// setter, so writes go through SetAttribute.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Attribute")]
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        object this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name] {
            [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Writes an attribute by name, with the value passed as a VARIANT so any marshalable type
        /// can go in. Flags is Optional, so C# callers may omit it and Type.Missing is passed in
        /// its place.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Value, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Flags);
        
        /// <summary>
        /// SpecialName with a get_ prefix and the matching set_SubAttribute at the same DispId form
        /// one named property with two string keys. C# cannot declare such a property directly, so
        /// C# code calls these two methods by name. Late-bound clients reach both through
        /// 1610743824, and the call is told apart by whether it gets or puts the value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_SubAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SubName);
        
        /// <summary>
        /// RHS is the assigned value and comes last, after both keys, which matches how a put on a
        /// parameterized property passes its new value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        void set_SubAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string SubName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object RHS);
        
        /// <summary>
        /// This follows the same get/set method pattern as SubAttribute but is keyed by a single
        /// name. The result comes back as object from a VARIANT, so the caller casts it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object get_CustomAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// This shares DispId 1610743826 with the getter above. The next id used in the interface
        /// is 1610743828, on ButtonState.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743826)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        void set_CustomAttribute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object RHS);
        
        /// <summary>
        /// This read-only enum value is marshalled as its underlying integer, like Type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
        CorrelateAXLib.CrButtonState ButtonState {
            [System.Runtime.InteropServices.DispIdAttribute(1610743828)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A bool on a COM interface marshals as VARIANT_BOOL by default, so the server's true and
        /// false map to managed values without an extra attribute.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
        bool Displayed {
            [System.Runtime.InteropServices.DispIdAttribute(1610743829)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns an Item built from a required CrItemType and up to three Optional VARIANT
        /// arguments. C# may omit Name, Arg1 and Arg2, and Type.Missing is passed for each one left
        /// out. Type has no In attribute, but as a value-type parameter it is passed by value and
        /// is input only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CorrelateAXLib.Item NewChild(CorrelateAXLib.CrItemType Type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Arg1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Arg2);
        
        /// <summary>
        /// FRestricted marks this member as off-limits to macro languages, so scripting clients
        /// that read the type library should not expose it, while early-bound .NET code can still
        /// call it. Node is a raw IUnknown, so the managed parameter type does no checking of what
        /// is passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CorrelateAXLib.Item _InsertNode([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object Node);
        
        /// <summary>
        /// Takes no arguments and returns nothing. As with every member here, a failing HRESULT
        /// from the server surfaces in managed code as an exception, usually COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743832)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Delete();
        
        /// <summary>
        /// Parent is an Item pointer and Before is an Optional VARIANT. Omitting Before sends
        /// Type.Missing, and passing null for Parent sends a null interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743833)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveUnder([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CorrelateAXLib.Item Parent, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Before);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743834)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Activate();
        
        /// <summary>
        /// Levels is a plain 32-bit int, passed by value with no marshalling attribute.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743835)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Expand([System.Runtime.InteropServices.InAttribute()] int Levels);
        
        /// <summary>
        /// Option is an Optional VARIANT, so calling Select() from C# sends Type.Missing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743836)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Select([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Option);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743837)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MakeVisible();
        
        /// <summary>
        /// Flags here is an Optional VARIANT like the one on SetAttribute, and omitting it sends
        /// Type.Missing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743838)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Refresh([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Flags);
        
        /// <summary>
        /// All three arguments are Optional VARIANTs and may be omitted independently. Because each
        /// is typed object, any one left out arrives as Type.Missing rather than null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743839)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowPropsDialog([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ParentWindow, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Tab, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object SingleTab);
        
        /// <summary>
        /// This read-only bool is a VARIANT_BOOL on the COM side and has no setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743840)]
        bool Selected {
            [System.Runtime.InteropServices.DispIdAttribute(1610743840)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This restricted getter returns a raw IUnknown, so the managed result is a plain object
        /// that callers must cast to the COM interface they need. That cast performs a
        /// QueryInterface and throws InvalidCastException if the interface is unsupported.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743841)]
        object _Node {
            [System.Runtime.InteropServices.DispIdAttribute(1610743841)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }
        
        /// <summary>
        /// This has the same parameter list and optional handling as NewChild: Type is required,
        /// and the three VARIANTs may be omitted. It returns an Item pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743842)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CorrelateAXLib.Item ChangeTo(CorrelateAXLib.CrItemType Type, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Arg1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Arg2);
        
        /// <summary>
        /// Although it takes no arguments, it returns an Item pointer, so a caller can chain
        /// further calls on the result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743843)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CorrelateAXLib.Item Clear();
        
        /// <summary>
        /// Flags is an Optional VARIANT, and omitting it sends Type.Missing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743844)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SortChildren([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Flags);
        
        /// <summary>
        /// Four read-only flags start here. Each is a VARIANT_BOOL on the COM side with no setter,
        /// unlike ProtectionFlags below, which can be set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743845)]
        bool LockedItem {
            [System.Runtime.InteropServices.DispIdAttribute(1610743845)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743846)]
        bool LockedRelation {
            [System.Runtime.InteropServices.DispIdAttribute(1610743846)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743847)]
        bool PreventedAdditions {
            [System.Runtime.InteropServices.DispIdAttribute(1610743847)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743848)]
        bool HiddenHyperlink {
            [System.Runtime.InteropServices.DispIdAttribute(1610743848)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A uint keeps the 32-bit value unsigned. A value with the top bit set, such as
        /// 0x80000000, therefore reads back as 2147483648 rather than as a negative int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743849)]
        uint ProtectionFlags {
            [System.Runtime.InteropServices.DispIdAttribute(1610743849)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743849)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Marshalled as IDispatch and typed object, so the result is reachable only through late
        /// binding, such as dynamic or reflection, unless cast to a known interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743851)]
        object AddIn {
            [System.Runtime.InteropServices.DispIdAttribute(1610743851)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// This read-only bool sits beside Metadata, but the two are separate members with their
        /// own DispIds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743852)]
        bool HasMetadata {
            [System.Runtime.InteropServices.DispIdAttribute(1610743852)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Both directions use IDispatch, so the setter needs an object that exposes IDispatch. A
        /// managed object passed here is exposed to COM through a runtime-created COM callable
        /// wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743853)]
        object Metadata {
            [System.Runtime.InteropServices.DispIdAttribute(1610743853)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743853)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// This settable bool's getter and setter share DispId 1610743855, and the next id in use
        /// is 1610743857, on DocVersions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743855)]
        bool ItemStatusRead {
            [System.Runtime.InteropServices.DispIdAttribute(1610743855)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743855)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This read-only IDispatch result is typed object, so its members are reached by late
        /// binding or after a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743857)]
        object DocVersions {
            [System.Runtime.InteropServices.DispIdAttribute(1610743857)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// This is the last member before the ids jump to 1610809344 at CustomPath. Both ranges
        /// must keep matching the server for late-bound calls to resolve.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743858)]
        bool Used {
            [System.Runtime.InteropServices.DispIdAttribute(1610743858)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743858)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This read-only BSTR starts a different id range from the members above, so its id cannot
        /// be derived by adding to Used's id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        string CustomPath {
            [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// This read-only string is a plain BSTR, and the declaration imposes no format on it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        string ClsId {
            [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Takes two input BSTRs in the order ClsId then CustomPath, the same names as the two
        /// read-only properties above. Both are positional strings, so swapping them at a call site
        /// still compiles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LinkCustom([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClsId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CustomPath);
        
        /// <summary>
        /// This has the same signature and argument order as LinkCustom, with the next DispId.
        /// Calling one in place of the other compiles without complaint, because only the server
        /// method reached differs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EmbedCustom([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClsId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string CustomPath);
    }
    
    /// <summary>
    /// Imported the same way as CustomItem, but with no base interface, so its vtable starts with
    /// these members in this order. Every option is a get/set pair, which is why the DispIds climb
    /// by two from 1610743808 to 1610743820 before FindNext takes 1610743822 and IsMatch
    /// 1610743823.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("A852E2B0-9F6D-11D4-A44E-00D0B74E2D98")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4288)))]
    public interface Find {
        /// <summary>
        /// The search text is a property of the object rather than an argument, so FindNext and
        /// IsMatch take no text of their own. It crosses as a BSTR both ways.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        string Text {
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// MatchCase and the five bool options after it are VARIANT_BOOL values with getters and
        /// setters. None of them is an argument to FindNext or IsMatch, so any effect they have
        /// comes from the object's state at the time of the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        bool MatchCase {
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        bool MatchWholeWord {
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        bool MatchRelations {
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        bool MatchItems {
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        bool LookInContent {
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        bool LookInCustomAttributes {
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// After is required and StopAt defaults to null, so FindNext(x) sends a null interface
        /// pointer for StopAt. Unlike the Optional VARIANTs on CustomItem, this is a real C#
        /// default value and is compiled into each call site. The returned Item arrives as null
        /// when the server returns a null pointer, so a loop that feeds the result back as After
        /// must test for null first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        CorrelateAXLib.Item FindNext([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CorrelateAXLib.Item After, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CorrelateAXLib.Item StopAt = null);
        
        /// <summary>
        /// Tests one Item and returns a VARIANT_BOOL mapped to bool. It has no options of its own,
        /// so in this declaration the only other input is the state held by the Find object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsMatch([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CorrelateAXLib.Item Item);
    }
    
    /// <summary>
    /// InterfaceIsIDispatch makes this a pure dispinterface: the firing object calls Invoke with
    /// DispId 1, and the method name plays no part in dispatch. A managed sink must therefore keep
    /// the DispId at 1 and the parameter order as declared.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("99C650D4-35FF-478E-92D5-8FB4E48E72DD")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Int16)(4112)))]
    public interface FindEvents {
        
        /// <summary>
        /// Item arrives as an interface pointer and Match by reference. A value the sink writes to
        /// Match is handed back to the object that raised the event once the call returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MatchItem([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CorrelateAXLib.Item Item, ref bool Match);
    }
    
    /// <summary>
    /// ComVisible(false) keeps the delegate out of COM exposure. Its parameters mirror MatchItem
    /// one for one, including ref bool Match, so a change to either signature must be made to the
    /// other.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void FindEvents_MatchItemEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CorrelateAXLib.Item Item, ref bool Match);
}
