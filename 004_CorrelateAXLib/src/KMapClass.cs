/*
 * Declares KMapClass, the KMapEvents interface with one delegate type per method, and the
 * Operation and Operations interfaces. Constructing KMapClass makes the runtime create the COM
 * object whose CLSID is the class GUID. Every property, method and event is extern, so calls go to
 * that object and not to managed code. Each KMapEvents method has a KMapClass event of the same
 * name, typed by a delegate whose parameters copy that method's.
 */
namespace CorrelateAXLib
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComSourceInterfaces takes one string that lists KMapEvents and FindEvents, with each name
    /// ended by a NUL and the list by a second NUL. The class implements _KMap and KMap by matching
    /// names and signatures. Methods it adds beyond _KMap, such as SetStyleSheet, Cut or Undo, can
    /// only be called through a KMapClass reference.
    /// </summary>
    [TypeLibType(((short)(2)))]
    [ClassInterface(((short)(0)))]
    [ComSourceInterfaces("CorrelateAXLib.KMapEvents\0CorrelateAXLib.FindEvents\0\0")]
    [Guid("9871f075-729a-11d4-9701-00d0b70c3e28")]
    [ComImport()]
    public class KMapClass : _KMap, KMap, KMapEvents_Event, FindEvents_Event
    {
        /// <summary>
        /// Adding a handler subscribes it to the COM object's notifications, and removing it
        /// unsubscribes. Every event down to OnGetDialog matches a KMapEvents method by name.
        /// </summary>
        public virtual extern event KMapEvents_MapNewEventHandler MapNew;
        
        public virtual extern event KMapEvents_MapOpenedEventHandler MapOpened;
        
        public virtual extern event KMapEvents_MapSavedEventHandler MapSaved;
        
        /// <summary>
        /// The handler gets AllowCancel as an int and answers through out bool Confirm, which C#
        /// makes it assign before returning.
        /// </summary>
        public virtual extern event KMapEvents_MapClosingEventHandler MapClosing;
        
        public virtual extern event KMapEvents_MapClosedEventHandler MapClosed;
        
        public virtual extern event KMapEvents_MapChangedEventHandler MapChanged;
        
        public virtual extern event KMapEvents_PathChangedEventHandler PathChanged;
        
        public virtual extern event KMapEvents_SelectionChangedEventHandler SelectionChanged;
        
        public virtual extern event KMapEvents_ControlDestroyingEventHandler ControlDestroying;
        
        /// <summary>
        /// This event and _BeforeDrop give the handler a raw IUnknown data object and take a value
        /// back through an out parameter.
        /// </summary>
        public virtual extern event KMapEvents__DragEnterEventHandler _DragEnter;
        
        public virtual extern event KMapEvents__BeforeDropEventHandler _BeforeDrop;
        
        public virtual extern event KMapEvents__EditInPlaceChangedEventHandler _EditInPlaceChanged;
        
        public virtual extern event KMapEvents_OnContextMenuEventHandler OnContextMenu;
        
        public virtual extern event KMapEvents_OnContextMenuRawEventHandler OnContextMenuRaw;
        
        public virtual extern event KMapEvents_OnRightClickMenuEventHandler OnRightClickMenu;
        
        public virtual extern event KMapEvents_OnMultiSelectionEventHandler OnMultiSelection;
        
        public virtual extern event KMapEvents_ItemChangedEventHandler ItemChanged;
        
        public virtual extern event KMapEvents_ItemExpandedEventHandler ItemExpanded;
        
        public virtual extern event KMapEvents_ItemCollapsedEventHandler ItemCollapsed;
        
        public virtual extern event KMapEvents_ItemInsertedEventHandler ItemInserted;
        
        public virtual extern event KMapEvents_ItemDeletingEventHandler ItemDeleting;
        
        public virtual extern event KMapEvents_ItemActivatingEventHandler ItemActivating;
        
        public virtual extern event KMapEvents_ItemActivatedEventHandler ItemActivated;
        
        public virtual extern event KMapEvents_AddinsLoadedEventHandler AddinsLoaded;
        
        public virtual extern event KMapEvents_BeforeAddinsUnloadEventHandler BeforeAddinsUnload;
        
        /// <summary>
        /// The handler receives the dialog name and supplies an IUnknown object through
        /// DialogPresenter. This is the same shape as ICorrelateAX.FireOnGetDialog, a name in and
        /// an IUnknown object out.
        /// </summary>
        public virtual extern event KMapEvents_OnGetDialogEventHandler OnGetDialog;
        
        /// <summary>
        /// The only event that is not from KMapEvents; its delegate type belongs to FindEvents, the
        /// second name in ComSourceInterfaces.
        /// </summary>
        public virtual extern event FindEvents_MatchItemEventHandler MatchItem;
        
        /// <summary>
        /// Each property repeats the DispId of the _KMap property it implements, so late-bound and
        /// early-bound access reach the same member. IsNew has no MarshalAs, so it crosses as a
        /// VARIANT_BOOL.
        /// </summary>
        [DispId(1610743808)]
        public virtual extern bool IsNew {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1610743809)]
        public virtual extern string FilePath {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1610743810)]
        public virtual extern string Path {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1610743811)]
        public virtual extern string Title {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(1610743812)]
        public virtual extern object Metadata {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(1610743820)]
        public virtual extern CustomAttrDefs CustomAttrDefs {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743821)]
        public virtual extern object CorrelateAX {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Root, SelectedItem and Find return interface pointers that the runtime wraps. The
        /// runtime keeps one wrapper per COM object identity, so two reads that return the same
        /// underlying object normally give the same managed reference.
        /// </summary>
        [DispId(1610743822)]
        public virtual extern Item Root {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743823)]
        public virtual extern Item SelectedItem {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743824)]
        public virtual extern Find Find {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(1610743864)]
        public virtual extern object this[[MarshalAs(UnmanagedType.BStr)] [In] string AddInName] {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern void New([Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Flags);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743814)]
        public virtual extern void Open([MarshalAs(UnmanagedType.BStr)] [In] string Path, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Flags, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Password);
        
        /// <summary>
        /// Path is a required BSTR. vEmbed is an optional VARIANT that a C# caller may leave out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743815)]
        public virtual extern void SetStyleSheet([MarshalAs(UnmanagedType.BStr)] [In] string Path, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object vEmbed);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743817)]
        public virtual extern void Save();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743818)]
        public virtual extern void SaveAs([Optional] [MarshalAs(UnmanagedType.Struct)] [In] object FileName, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Flags);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743819)]
        public virtual extern void SaveCopyAs([MarshalAs(UnmanagedType.Struct)] [In] object File, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Flags);
        
        /// <summary>
        /// Calling Update() with no argument passes Missing.Value for Option.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743827)]
        public virtual extern void Update([Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Option);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743829)]
        public virtual extern void PrintOut([Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Flags);
        
        /// <summary>
        /// Cut, Copy, Paste, SelectAll, Undo and Redo take no arguments and return nothing. Each
        /// reports only success or an exception from a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743830)]
        public virtual extern void Cut();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743831)]
        public virtual extern void Copy();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743832)]
        public virtual extern void Paste();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743833)]
        public virtual extern void SelectAll();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743834)]
        public virtual extern void Undo();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743835)]
        public virtual extern void Redo();
        
        /// <summary>
        /// All three arguments are optional, so ShowMapPropsDialog() is a valid call. A named
        /// argument such as Tab: passes one value and leaves the others as Missing.Value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743836)]
        public virtual extern void ShowMapPropsDialog([Optional] [MarshalAs(UnmanagedType.Struct)] [In] object ParentWindow, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object Tab, [Optional] [MarshalAs(UnmanagedType.Struct)] [In] object SingleTab);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743837)]
        public virtual extern void ShowPrintDialog([Optional] [MarshalAs(UnmanagedType.Struct)] [In] object ParentWindow);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743838)]
        public virtual extern void ShowPageSetupDialog([Optional] [MarshalAs(UnmanagedType.Struct)] [In] object ParentWindow);
        
        /// <summary>
        /// Unlike the other Show methods, both arguments are required BSTRs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743839)]
        public virtual extern void ShowAboutDialog([MarshalAs(UnmanagedType.BStr)] [In] string AboutTitle, [MarshalAs(UnmanagedType.BStr)] [In] string AboutVersion);
        
        /// <summary>
        /// Tab has no MarshalAs, so the enum crosses as its underlying integer value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743840)]
        public virtual extern void ShowFindDialog([In] CrShowFindDialogTab Tab);
        
        /// <summary>
        /// Both arguments are required; Protect crosses as a VARIANT_BOOL and Password as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743841)]
        public virtual extern void SetProtected([In] bool Protect, [MarshalAs(UnmanagedType.BStr)] [In] string Password);
        
        /// <summary>
        /// Same name and signature as the ICorrelateAX member. KMapClass does not implement
        /// ICorrelateAX, so the two are separate methods, and a KMapClass reference reaches only
        /// this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743853)]
        public virtual extern void UIMenuQueryStatus([MarshalAs(UnmanagedType.BStr)] [In] string bstrName, out int plStatus);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743854)]
        public virtual extern void UIMenuExecute([MarshalAs(UnmanagedType.BStr)] [In] string bstrName, [In] int lFlags);
        
        /// <summary>
        /// The same get/put pair as in _KMap, sharing one DispId with set_CustomAttribute below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743863)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_CustomAttribute([MarshalAs(UnmanagedType.BStr)] [In] string Name);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743863)]
        public virtual extern void set_CustomAttribute([MarshalAs(UnmanagedType.BStr)] [In] string Name, [MarshalAs(UnmanagedType.Struct)] [In] object RHS);
    }
    
    /// <summary>
    /// DispIds run 1 to 6, 10 to 19, 101 to 107, 200, 201 and 301, with gaps between. Keep each
    /// value unchanged, because an IDispatch call names its member by DispId.
    /// </summary>
    [TypeLibType(((short)(4112)))]
    [InterfaceType(((short)(2)))]
    [Guid("9871f076-729a-11d4-9701-00d0b70c3e28")]
    [ComImport()]
    public interface KMapEvents
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void MapNew();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void MapOpened();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void MapSaved();
        
        /// <summary>
        /// Confirm is an out parameter, so the receiving side supplies a value that the object
        /// reads after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void MapClosing([In] int AllowCancel, out bool Confirm);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void MapClosed();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        void MapChanged([In] int Cause);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void PathChanged([MarshalAs(UnmanagedType.BStr)] [In] string NewPath);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void SelectionChanged([MarshalAs(UnmanagedType.IDispatch)] [In] object Item);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void ControlDestroying();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(64)))]
        [DispId(13)]
        void _DragEnter([MarshalAs(UnmanagedType.IUnknown)] [In] object pIDataObj, [MarshalAs(UnmanagedType.BStr)] out string pbstrDropAs);
        
        /// <summary>
        /// Takes the data object as IUnknown and returns an IUnknown through ppIUnkCorNode, so the
        /// receiver can hand back any COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(64)))]
        [DispId(14)]
        void _BeforeDrop([MarshalAs(UnmanagedType.IUnknown)] [In] object pIDataObj, [MarshalAs(UnmanagedType.IUnknown)] out object ppIUnkCorNode);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(((short)(64)))]
        [DispId(15)]
        void _EditInPlaceChanged();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void OnContextMenu();
        
        /// <summary>
        /// The only argument is an out IUnknown named handler, so the receiver passes an object
        /// back and gets nothing in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void OnContextMenuRaw([MarshalAs(UnmanagedType.IUnknown)] out object handler);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void OnRightClickMenu();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void OnMultiSelection();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        void ItemChanged([MarshalAs(UnmanagedType.IDispatch)] [In] object Item, [In] int Flags);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        void ItemExpanded([MarshalAs(UnmanagedType.IDispatch)] [In] object Item);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void ItemCollapsed([MarshalAs(UnmanagedType.IDispatch)] [In] object Item);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void ItemInserted([MarshalAs(UnmanagedType.IDispatch)] [In] object Item, [In] int Cause);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        void ItemDeleting([MarshalAs(UnmanagedType.IDispatch)] [In] object Item);
        
        /// <summary>
        /// Like MapClosing, answers through out bool Confirm; the item comes in as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        void ItemActivating([MarshalAs(UnmanagedType.IDispatch)] [In] object Item, out bool Confirm);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        void ItemActivated([MarshalAs(UnmanagedType.IDispatch)] [In] object Item);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(200)]
        void AddinsLoaded();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        void BeforeAddinsUnload();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(301)]
        void OnGetDialog([MarshalAs(UnmanagedType.BStr)] [In] string DialogName, [MarshalAs(UnmanagedType.IUnknown)] out object DialogPresenter);
    }

    /// <summary>
    /// Each delegate below copies the parameters and MarshalAs settings of the KMapEvents method in
    /// its name, so a handler sees the same types the COM call carries. ComVisible(false) keeps
    /// these delegate types hidden from COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void KMapEvents_AddinsLoadedEventHandler();

    [ComVisible(false)]
    public delegate void KMapEvents_BeforeAddinsUnloadEventHandler();

    [ComVisible(false)]
    public delegate void KMapEvents_ControlDestroyingEventHandler();

    [ComVisible(false)]
    public delegate void KMapEvents_ItemActivatedEventHandler([MarshalAs(UnmanagedType.IDispatch)] [In] object Item);

    [ComVisible(false)]
    public delegate void KMapEvents_ItemActivatingEventHandler([MarshalAs(UnmanagedType.IDispatch)] [In] object Item, out bool Confirm);

    [ComVisible(false)]
    public delegate void KMapEvents_ItemChangedEventHandler([MarshalAs(UnmanagedType.IDispatch)] [In] object Item, [In] int Flags);

    [ComVisible(false)]
    public delegate void KMapEvents_ItemCollapsedEventHandler([MarshalAs(UnmanagedType.IDispatch)] [In] object Item);

    [ComVisible(false)]
    public delegate void KMapEvents_ItemDeletingEventHandler([MarshalAs(UnmanagedType.IDispatch)] [In] object Item);

    [ComVisible(false)]
    public delegate void KMapEvents_ItemExpandedEventHandler([MarshalAs(UnmanagedType.IDispatch)] [In] object Item);

    [ComVisible(false)]
    public delegate void KMapEvents_ItemInsertedEventHandler([MarshalAs(UnmanagedType.IDispatch)] [In] object Item, [In] int Cause);

    [ComVisible(false)]
    public delegate void KMapEvents_MapChangedEventHandler([In] int Cause);

    [ComVisible(false)]
    public delegate void KMapEvents_MapClosedEventHandler();

    /// <summary>
    /// Because Confirm is an out parameter, every handler must assign it before returning or it
    /// will not compile.
    /// </summary>
    [ComVisible(false)]
    public delegate void KMapEvents_MapClosingEventHandler([In] int AllowCancel, out bool Confirm);

    [ComVisible(false)]
    public delegate void KMapEvents_MapNewEventHandler();

    [ComVisible(false)]
    public delegate void KMapEvents_MapOpenedEventHandler();

    [ComVisible(false)]
    public delegate void KMapEvents_MapSavedEventHandler();

    [ComVisible(false)]
    public delegate void KMapEvents_OnContextMenuEventHandler();

    [ComVisible(false)]
    public delegate void KMapEvents_OnContextMenuRawEventHandler([MarshalAs(UnmanagedType.IUnknown)] out object handler);

    [ComVisible(false)]
    public delegate void KMapEvents_OnGetDialogEventHandler([MarshalAs(UnmanagedType.BStr)] [In] string DialogName, [MarshalAs(UnmanagedType.IUnknown)] out object DialogPresenter);

    [ComVisible(false)]
    public delegate void KMapEvents_OnMultiSelectionEventHandler();

    [ComVisible(false)]
    public delegate void KMapEvents_OnRightClickMenuEventHandler();

    [ComVisible(false)]
    public delegate void KMapEvents_PathChangedEventHandler([MarshalAs(UnmanagedType.BStr)] [In] string NewPath);

    [ComVisible(false)]
    public delegate void KMapEvents_SelectionChangedEventHandler([MarshalAs(UnmanagedType.IDispatch)] [In] object Item);

    [ComVisible(false)]
    public delegate void KMapEvents__BeforeDropEventHandler([MarshalAs(UnmanagedType.IUnknown)] [In] object pIDataObj, [MarshalAs(UnmanagedType.IUnknown)] out object ppIUnkCorNode);

    [ComVisible(false)]
    public delegate void KMapEvents__DragEnterEventHandler([MarshalAs(UnmanagedType.IUnknown)] [In] object pIDataObj, [MarshalAs(UnmanagedType.BStr)] out string pbstrDropAs);

    [ComVisible(false)]
    public delegate void KMapEvents__EditInPlaceChangedEventHandler();

    /// <summary>
    /// DefaultMember("Name") plus DispId 0 on Name make Name the default member. DispId 0 is the
    /// standard DISPID_VALUE, so a late-bound caller that uses the object as a value gets Name.
    /// </summary>
    [Guid("9871f084-729a-11d4-9701-00d0b70c3e28")]
    [TypeLibType(((short)(4288)))]
    [ComImport()]
    [DefaultMember("Name")]
    public interface Operation
    {
        /// <summary>
        /// Getter and setter both carry DispId 0; the setter takes the new name in as a BSTR.
        /// </summary>
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Takes and returns nothing, so its only outcome is success or an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        void Complete();
    }
    
    /// <summary>
    /// No InterfaceType is given, so the interface is dual and early-bound calls follow declaration
    /// order, with BeginCompound before the CurrentOp getter. Both return an Operation interface
    /// pointer wrapped by the runtime.
    /// </summary>
    [Guid("9871f083-729a-11d4-9701-00d0b70c3e28")]
    [TypeLibType(((short)(4288)))]
    [ComImport()]
    public interface Operations
    {
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Operation BeginCompound();
        
        [DispId(1610743809)]
        Operation CurrentOp
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610743809)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
