/*
 * Receives event calls through the KMapEvents interface and passes each one on to a delegate kept
 * in a matching public field. Each of the 26 interface methods checks its own field and, when it
 * is set, invokes it with the same arguments. When the field is null the call is dropped. Methods
 * with out parameters first store false or null, so the caller gets a defined answer even when no
 * handler is attached. The internal constructor starts every field at null, so the sink does
 * nothing until its fields are assigned.
 */
namespace CorrelateAXLib
{
    /// <summary>
    /// FHidden marks the type as hidden in the type library, and ClassInterfaceType.None stops a
    /// class interface from being generated, so COM callers see this object only through
    /// KMapEvents.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class KMapEvents_SinkHelper : CorrelateAXLib.KMapEvents
    {
        
        /// <summary>
        /// There is one public delegate field per event, and a null field means nobody handles that
        /// event. A delegate can combine several handlers. For methods with out parameters, the
        /// value left by the last handler invoked is the one handed back.
        /// </summary>
        public CorrelateAXLib.KMapEvents_MapNewEventHandler m_MapNewDelegate;
        
        public CorrelateAXLib.KMapEvents_MapOpenedEventHandler m_MapOpenedDelegate;
        
        public CorrelateAXLib.KMapEvents_MapSavedEventHandler m_MapSavedDelegate;
        
        public CorrelateAXLib.KMapEvents_MapClosingEventHandler m_MapClosingDelegate;
        
        public CorrelateAXLib.KMapEvents_MapClosedEventHandler m_MapClosedDelegate;
        
        public CorrelateAXLib.KMapEvents_MapChangedEventHandler m_MapChangedDelegate;
        
        public CorrelateAXLib.KMapEvents_PathChangedEventHandler m_PathChangedDelegate;
        
        public CorrelateAXLib.KMapEvents_SelectionChangedEventHandler m_SelectionChangedDelegate;
        
        public CorrelateAXLib.KMapEvents_ControlDestroyingEventHandler m_ControlDestroyingDelegate;
        
        public CorrelateAXLib.KMapEvents__DragEnterEventHandler m__DragEnterDelegate;
        
        public CorrelateAXLib.KMapEvents__BeforeDropEventHandler m__BeforeDropDelegate;
        
        public CorrelateAXLib.KMapEvents__EditInPlaceChangedEventHandler m__EditInPlaceChangedDelegate;
        
        public CorrelateAXLib.KMapEvents_OnContextMenuEventHandler m_OnContextMenuDelegate;
        
        public CorrelateAXLib.KMapEvents_OnContextMenuRawEventHandler m_OnContextMenuRawDelegate;
        
        public CorrelateAXLib.KMapEvents_OnRightClickMenuEventHandler m_OnRightClickMenuDelegate;
        
        public CorrelateAXLib.KMapEvents_OnMultiSelectionEventHandler m_OnMultiSelectionDelegate;
        
        public CorrelateAXLib.KMapEvents_ItemChangedEventHandler m_ItemChangedDelegate;
        
        public CorrelateAXLib.KMapEvents_ItemExpandedEventHandler m_ItemExpandedDelegate;
        
        public CorrelateAXLib.KMapEvents_ItemCollapsedEventHandler m_ItemCollapsedDelegate;
        
        public CorrelateAXLib.KMapEvents_ItemInsertedEventHandler m_ItemInsertedDelegate;
        
        public CorrelateAXLib.KMapEvents_ItemDeletingEventHandler m_ItemDeletingDelegate;
        
        public CorrelateAXLib.KMapEvents_ItemActivatingEventHandler m_ItemActivatingDelegate;
        
        public CorrelateAXLib.KMapEvents_ItemActivatedEventHandler m_ItemActivatedDelegate;
        
        public CorrelateAXLib.KMapEvents_AddinsLoadedEventHandler m_AddinsLoadedDelegate;
        
        public CorrelateAXLib.KMapEvents_BeforeAddinsUnloadEventHandler m_BeforeAddinsUnloadDelegate;
        
        public CorrelateAXLib.KMapEvents_OnGetDialogEventHandler m_OnGetDialogDelegate;
        
        /// <summary>
        /// Starts at 0 and is reset to 0 in the constructor. Nothing else in this class reads or
        /// writes it, so any other value comes from outside code through the public field.
        /// </summary>
        public int m_dwCookie = 0;
        
        /// <summary>
        /// Every void, no-out method below follows this pattern: invoke the matching delegate if it
        /// is non-null, otherwise do nothing, with no error and no default action.
        /// </summary>
        public void MapNew()
        {
            if ((this.m_MapNewDelegate != null))
            {
                this.m_MapNewDelegate();
                return;
            }
        }
        
        public void MapOpened()
        {
            if ((this.m_MapOpenedDelegate != null))
            {
                this.m_MapOpenedDelegate();
                return;
            }
        }
        
        public void MapSaved()
        {
            if ((this.m_MapSavedDelegate != null))
            {
                this.m_MapSavedDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Confirm must be assigned on every path, so it is set to false before the handler check.
        /// With no handler the caller receives false. With a handler, Confirm holds whatever the
        /// handler wrote. AllowCancel is passed through as a raw int without interpretation.
        /// </summary>
        public void MapClosing(int AllowCancel, out bool Confirm)
        {
            Confirm = false;
            if ((this.m_MapClosingDelegate != null))
            {
                this.m_MapClosingDelegate(AllowCancel, out Confirm);
                return;
            }
        }
        
        public void MapClosed()
        {
            if ((this.m_MapClosedDelegate != null))
            {
                this.m_MapClosedDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Cause is forwarded unchanged; this class gives its values no meaning.
        /// </summary>
        public void MapChanged(int Cause)
        {
            if ((this.m_MapChangedDelegate != null))
            {
                this.m_MapChangedDelegate(Cause);
                return;
            }
        }
        
        /// <summary>
        /// NewPath is forwarded as given, including null or an empty string; no check is made here.
        /// </summary>
        public void PathChanged(string NewPath)
        {
            if ((this.m_PathChangedDelegate != null))
            {
                this.m_PathChangedDelegate(NewPath);
                return;
            }
        }
        
        public void SelectionChanged(object Item)
        {
            if ((this.m_SelectionChangedDelegate != null))
            {
                this.m_SelectionChangedDelegate(Item);
                return;
            }
        }
        
        public void ControlDestroying()
        {
            if ((this.m_ControlDestroyingDelegate != null))
            {
                this.m_ControlDestroyingDelegate();
                return;
            }
        }
        
        /// <summary>
        /// The out string defaults to null, so a drag with no handler attached returns null as the
        /// drop-as value.
        /// </summary>
        public void _DragEnter(object pIDataObj, out string pbstrDropAs)
        {
            pbstrDropAs = null;
            if ((this.m__DragEnterDelegate != null))
            {
                this.m__DragEnterDelegate(pIDataObj, out pbstrDropAs);
                return;
            }
        }
        
        /// <summary>
        /// The out object defaults to null before the check, so the caller receives null unless a
        /// handler supplies a node object.
        /// </summary>
        public void _BeforeDrop(object pIDataObj, out object ppIUnkCorNode)
        {
            ppIUnkCorNode = null;
            if ((this.m__BeforeDropDelegate != null))
            {
                this.m__BeforeDropDelegate(pIDataObj, out ppIUnkCorNode);
                return;
            }
        }
        
        public void _EditInPlaceChanged()
        {
            if ((this.m__EditInPlaceChangedDelegate != null))
            {
                this.m__EditInPlaceChangedDelegate();
                return;
            }
        }
        
        public void OnContextMenu()
        {
            if ((this.m_OnContextMenuDelegate != null))
            {
                this.m_OnContextMenuDelegate();
                return;
            }
        }
        
        /// <summary>
        /// handler defaults to null. Only an attached delegate can return a non-null object to the
        /// caller.
        /// </summary>
        public void OnContextMenuRaw(out object handler)
        {
            handler = null;
            if ((this.m_OnContextMenuRawDelegate != null))
            {
                this.m_OnContextMenuRawDelegate(out handler);
                return;
            }
        }
        
        public void OnRightClickMenu()
        {
            if ((this.m_OnRightClickMenuDelegate != null))
            {
                this.m_OnRightClickMenuDelegate();
                return;
            }
        }
        
        public void OnMultiSelection()
        {
            if ((this.m_OnMultiSelectionDelegate != null))
            {
                this.m_OnMultiSelectionDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Item and Flags reach the delegate exactly as received. The flag bits are not decoded
        /// here.
        /// </summary>
        public void ItemChanged(object Item, int Flags)
        {
            if ((this.m_ItemChangedDelegate != null))
            {
                this.m_ItemChangedDelegate(Item, Flags);
                return;
            }
        }
        
        public void ItemExpanded(object Item)
        {
            if ((this.m_ItemExpandedDelegate != null))
            {
                this.m_ItemExpandedDelegate(Item);
                return;
            }
        }
        
        public void ItemCollapsed(object Item)
        {
            if ((this.m_ItemCollapsedDelegate != null))
            {
                this.m_ItemCollapsedDelegate(Item);
                return;
            }
        }
        
        /// <summary>
        /// Like ItemChanged, both the item and its Cause code are forwarded without inspection.
        /// </summary>
        public void ItemInserted(object Item, int Cause)
        {
            if ((this.m_ItemInsertedDelegate != null))
            {
                this.m_ItemInsertedDelegate(Item, Cause);
                return;
            }
        }
        
        public void ItemDeleting(object Item)
        {
            if ((this.m_ItemDeletingDelegate != null))
            {
                this.m_ItemDeletingDelegate(Item);
                return;
            }
        }
        
        /// <summary>
        /// Confirm defaults to false, the same as MapClosing. For example, with no handler attached
        /// the caller gets Confirm = false. A handler that sets true passes true back.
        /// </summary>
        public void ItemActivating(object Item, out bool Confirm)
        {
            Confirm = false;
            if ((this.m_ItemActivatingDelegate != null))
            {
                this.m_ItemActivatingDelegate(Item, out Confirm);
                return;
            }
        }
        
        public void ItemActivated(object Item)
        {
            if ((this.m_ItemActivatedDelegate != null))
            {
                this.m_ItemActivatedDelegate(Item);
                return;
            }
        }
        
        /// <summary>
        /// Plain notification with no arguments or results, forwarded only if a handler is set.
        /// </summary>
        public void AddinsLoaded()
        {
            if ((this.m_AddinsLoadedDelegate != null))
            {
                this.m_AddinsLoadedDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Plain notification like AddinsLoaded. If no handler is set, nothing runs before the
        /// unload proceeds on the caller's side.
        /// </summary>
        public void BeforeAddinsUnload()
        {
            if ((this.m_BeforeAddinsUnloadDelegate != null))
            {
                this.m_BeforeAddinsUnloadDelegate();
                return;
            }
        }
        
        /// <summary>
        /// DialogPresenter defaults to null, so a request for any DialogName returns null unless a
        /// handler supplies an object. DialogName itself is passed through unchecked.
        /// </summary>
        public void OnGetDialog(string DialogName, out object DialogPresenter)
        {
            DialogPresenter = null;
            if ((this.m_OnGetDialogDelegate != null))
            {
                this.m_OnGetDialogDelegate(DialogName, out DialogPresenter);
                return;
            }
        }
        
        /// <summary>
        /// Being internal, this constructor can only be called from within this assembly. Each
        /// field is set to the same value it would already have by default (0 or null), so a new
        /// sink forwards nothing until handlers are assigned.
        /// </summary>
        internal KMapEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_MapNewDelegate = null;
            this.m_MapOpenedDelegate = null;
            this.m_MapSavedDelegate = null;
            this.m_MapClosingDelegate = null;
            this.m_MapClosedDelegate = null;
            this.m_MapChangedDelegate = null;
            this.m_PathChangedDelegate = null;
            this.m_SelectionChangedDelegate = null;
            this.m_ControlDestroyingDelegate = null;
            this.m__DragEnterDelegate = null;
            this.m__BeforeDropDelegate = null;
            this.m__EditInPlaceChangedDelegate = null;
            this.m_OnContextMenuDelegate = null;
            this.m_OnContextMenuRawDelegate = null;
            this.m_OnRightClickMenuDelegate = null;
            this.m_OnMultiSelectionDelegate = null;
            this.m_ItemChangedDelegate = null;
            this.m_ItemExpandedDelegate = null;
            this.m_ItemCollapsedDelegate = null;
            this.m_ItemInsertedDelegate = null;
            this.m_ItemDeletingDelegate = null;
            this.m_ItemActivatingDelegate = null;
            this.m_ItemActivatedDelegate = null;
            this.m_AddinsLoadedDelegate = null;
            this.m_BeforeAddinsUnloadDelegate = null;
            this.m_OnGetDialogDelegate = null;
        }
    }
}
