/*
 * Bridges COM connection-point events to .NET events. Each _Event interface lists the events of a
 * COM source interface, and its ComEventInterface attribute names that source interface and the
 * provider class the runtime creates when a client subscribes. A provider's explicit event
 * accessors forward += and -= to its add_ and remove_ methods. Those methods advise one sink
 * helper per subscription, and each helper receives the COM call and forwards it to its delegate.
 * Dispose runs Finalize, which unadvises the remaining helpers through EventProviderTeardown.Run
 * under the provider lock and then clears the fields, so a later subscription calls Init again.
 */
namespace CorrelateAXLib {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// The first type named is the COM source interface and the second is the provider that
    /// implements these events; ComVisible(false) keeps this .NET-only view of the events out of
    /// COM.
    /// </summary>
    [ComEventInterface(typeof(KMapEvents), typeof(KMapEvents_EventProvider))]
    [TypeLibType(((short)(16)))]
    [ComVisible(false)]
    public interface KMapEvents_Event {
        
        /// <summary>
        /// Each delegate type matches one method of the COM source interface, and subscribing
        /// through this interface reaches the provider's explicit accessor for that event.
        /// </summary>
        event KMapEvents_MapNewEventHandler MapNew;
        
        event KMapEvents_MapOpenedEventHandler MapOpened;
        
        event KMapEvents_MapSavedEventHandler MapSaved;
        
        event KMapEvents_MapClosingEventHandler MapClosing;
        
        event KMapEvents_MapClosedEventHandler MapClosed;
        
        event KMapEvents_MapChangedEventHandler MapChanged;
        
        event KMapEvents_PathChangedEventHandler PathChanged;
        
        event KMapEvents_SelectionChangedEventHandler SelectionChanged;
        
        event KMapEvents_ControlDestroyingEventHandler ControlDestroying;
        
        /// <summary>
        /// The leading underscore is part of the event name, so the provider's accessors for it are
        /// add__DragEnter and remove__DragEnter, with a double underscore.
        /// </summary>
        event KMapEvents__DragEnterEventHandler _DragEnter;
        
        event KMapEvents__BeforeDropEventHandler _BeforeDrop;
        
        event KMapEvents__EditInPlaceChangedEventHandler _EditInPlaceChanged;
        
        event KMapEvents_OnContextMenuEventHandler OnContextMenu;
        
        event KMapEvents_OnContextMenuRawEventHandler OnContextMenuRaw;
        
        event KMapEvents_OnRightClickMenuEventHandler OnRightClickMenu;
        
        event KMapEvents_OnMultiSelectionEventHandler OnMultiSelection;
        
        event KMapEvents_ItemChangedEventHandler ItemChanged;
        
        event KMapEvents_ItemExpandedEventHandler ItemExpanded;
        
        event KMapEvents_ItemCollapsedEventHandler ItemCollapsed;
        
        event KMapEvents_ItemInsertedEventHandler ItemInserted;
        
        event KMapEvents_ItemDeletingEventHandler ItemDeleting;
        
        event KMapEvents_ItemActivatingEventHandler ItemActivating;
        
        event KMapEvents_ItemActivatedEventHandler ItemActivated;
        
        event KMapEvents_AddinsLoadedEventHandler AddinsLoaded;
        
        event KMapEvents_BeforeAddinsUnloadEventHandler BeforeAddinsUnload;
        
        event KMapEvents_OnGetDialogEventHandler OnGetDialog;
    }
    
    /// <summary>
    /// This interface carries a single event, so its provider keeps one list of helpers, all for
    /// MatchItem.
    /// </summary>
    [ComEventInterface(typeof(FindEvents), typeof(FindEvents_EventProvider))]
    [TypeLibType(((short)(16)))]
    [ComVisible(false)]
    public interface FindEvents_Event {
        
        event FindEvents_MatchItemEventHandler MatchItem;
    }
    
    /// <summary>
    /// This interface also has a single event, with the same one-list arrangement in its provider,
    /// here for FindAll.
    /// </summary>
    [ComEventInterface(typeof(IFindAllSink), typeof(IFindAllSink_EventProvider))]
    [TypeLibType(((short)(16)))]
    [ComVisible(false)]
    public interface IFindAllSink_Event {
        
        event IFindAllSink_FindAllEventHandler FindAll;
    }
    
    /// <summary>
    /// COM calls MatchItem on this object once add_MatchItem has passed it to Advise;
    /// ClassInterface None means COM reaches it only through the FindEvents interface it
    /// implements.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class FindEvents_SinkHelper : FindEvents {
        
        /// <summary>
        /// add_MatchItem sets this after Advise returns, and remove_MatchItem compares it with
        /// Equals to find the helper to unadvise.
        /// </summary>
        public FindEvents_MatchItemEventHandler m_MatchItemDelegate;
        
        /// <summary>
        /// The cookie returned by Advise stays 0 until add_MatchItem stores it, and it is the only
        /// value Unadvise accepts for this helper.
        /// </summary>
        public int m_dwCookie = 0;
        
        /// <summary>
        /// Match is passed by reference, so a value the delegate sets goes back to the COM caller;
        /// with no delegate the incoming value is returned unchanged.
        /// </summary>
        public void MatchItem(Item Item, ref bool Match) {
            if ((this.m_MatchItemDelegate != null)) {
                this.m_MatchItemDelegate(Item, ref Match);
                return;
            }
        }
    }
    
    /// <summary>
    /// Same shape as FindEvents_SinkHelper, but for a FindAll call that takes one bool and returns
    /// nothing.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IFindAllSink_SinkHelper : IFindAllSink {
        
        public IFindAllSink_FindAllEventHandler m_FindAllDelegate;
        
        public int m_dwCookie = 0;
        
        /// <summary>
        /// A call from COM is ignored while the delegate is null.
        /// </summary>
        public void FindAll(bool LookInSolutions) {
            if ((this.m_FindAllDelegate != null)) {
                this.m_FindAllDelegate(LookInSolutions);
                return;
            }
        }
    }
    
    /// <summary>
    /// The teardown that each event provider's Dispose runs through its Finalize: every sink helper
    /// still advised is unadvised by its cookie and the connection point is released.
    /// </summary>
    internal static class EventProviderTeardown {
        
        /// <summary>
        /// cookieOf reads the cookie from a helper whose type only the calling provider knows,
        /// which lets this one routine serve all providers. A null connection point means nothing
        /// is advised or teardown already ran, so a second Dispose does nothing. When the
        /// connection point is set, sinkHelpers is set too, because Init creates both together.
        /// </summary>
        internal static void Run(IConnectionPoint connectionPoint, ArrayList sinkHelpers, Converter<object, int> cookieOf) {
            if ((connectionPoint == null)) {
                return;
            }
            // Any exception is swallowed. If one Unadvise throws, the helpers after it are not
            // unadvised and ReleaseComObject is not reached, and the caller still clears its
            // fields afterwards.
            try {
                foreach (object sinkHelper in sinkHelpers) {
                    connectionPoint.Unadvise(cookieOf(sinkHelper));
                }
                // The release comes after the loop because every Unadvise call above still needs
                // the connection point.
                Marshal.ReleaseComObject(connectionPoint);
            }
            catch (Exception) {
            }
        }
    }
    
    internal sealed partial class FindEvents_EventProvider {
        /// <summary>
        /// This is an explicit implementation, so += and -= on MatchItem are reachable only through
        /// a FindEvents_Event reference and go straight to add_MatchItem and remove_MatchItem.
        /// </summary>
        event FindEvents_MatchItemEventHandler FindEvents_Event.MatchItem { add { add_MatchItem(value); } remove { remove_MatchItem(value); } }
        
        
        /// <summary>
        /// Taking the same lock as add_MatchItem and remove_MatchItem keeps teardown from
        /// interleaving with a subscription change. Nulling both fields afterwards makes the next
        /// add_MatchItem call Init and makes remove_MatchItem return early.
        /// </summary>
        public void Finalize() {
            lock (this) {
                EventProviderTeardown.Run(m_ConnectionPoint, m_aEventSinkHelpers, h => ((FindEvents_SinkHelper)(h)).m_dwCookie);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
    
    internal sealed partial class IFindAllSink_EventProvider {
        /// <summary>
        /// Forwards the same way, to add_FindAll and remove_FindAll.
        /// </summary>
        event IFindAllSink_FindAllEventHandler IFindAllSink_Event.FindAll { add { add_FindAll(value); } remove { remove_FindAll(value); } }
        
        
        /// <summary>
        /// Same teardown as the FindEvents provider, with each cookie read from an
        /// IFindAllSink_SinkHelper.
        /// </summary>
        public void Finalize() {
            lock (this) {
                EventProviderTeardown.Run(m_ConnectionPoint, m_aEventSinkHelpers, h => ((IFindAllSink_SinkHelper)(h)).m_dwCookie);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
    
    internal sealed partial class KMapEvents_EventProvider {
        /// <summary>
        /// Each explicit event below forwards += and -= to the add_ and remove_ method of the same
        /// name on this provider.
        /// </summary>
        event KMapEvents_MapNewEventHandler KMapEvents_Event.MapNew { add { add_MapNew(value); } remove { remove_MapNew(value); } }
        
        event KMapEvents_MapOpenedEventHandler KMapEvents_Event.MapOpened { add { add_MapOpened(value); } remove { remove_MapOpened(value); } }
        
        event KMapEvents_MapSavedEventHandler KMapEvents_Event.MapSaved { add { add_MapSaved(value); } remove { remove_MapSaved(value); } }
        
        event KMapEvents_MapClosingEventHandler KMapEvents_Event.MapClosing { add { add_MapClosing(value); } remove { remove_MapClosing(value); } }
        
        event KMapEvents_MapClosedEventHandler KMapEvents_Event.MapClosed { add { add_MapClosed(value); } remove { remove_MapClosed(value); } }
        
        event KMapEvents_MapChangedEventHandler KMapEvents_Event.MapChanged { add { add_MapChanged(value); } remove { remove_MapChanged(value); } }
        
        event KMapEvents_PathChangedEventHandler KMapEvents_Event.PathChanged { add { add_PathChanged(value); } remove { remove_PathChanged(value); } }
        
        event KMapEvents_SelectionChangedEventHandler KMapEvents_Event.SelectionChanged { add { add_SelectionChanged(value); } remove { remove_SelectionChanged(value); } }
        
        event KMapEvents_ControlDestroyingEventHandler KMapEvents_Event.ControlDestroying { add { add_ControlDestroying(value); } remove { remove_ControlDestroying(value); } }
        
        event KMapEvents__DragEnterEventHandler KMapEvents_Event._DragEnter { add { add__DragEnter(value); } remove { remove__DragEnter(value); } }
        
        event KMapEvents__BeforeDropEventHandler KMapEvents_Event._BeforeDrop { add { add__BeforeDrop(value); } remove { remove__BeforeDrop(value); } }
        
        event KMapEvents__EditInPlaceChangedEventHandler KMapEvents_Event._EditInPlaceChanged { add { add__EditInPlaceChanged(value); } remove { remove__EditInPlaceChanged(value); } }
        
        event KMapEvents_OnContextMenuEventHandler KMapEvents_Event.OnContextMenu { add { add_OnContextMenu(value); } remove { remove_OnContextMenu(value); } }
        
        event KMapEvents_OnContextMenuRawEventHandler KMapEvents_Event.OnContextMenuRaw { add { add_OnContextMenuRaw(value); } remove { remove_OnContextMenuRaw(value); } }
        
        event KMapEvents_OnRightClickMenuEventHandler KMapEvents_Event.OnRightClickMenu { add { add_OnRightClickMenu(value); } remove { remove_OnRightClickMenu(value); } }
        
        event KMapEvents_OnMultiSelectionEventHandler KMapEvents_Event.OnMultiSelection { add { add_OnMultiSelection(value); } remove { remove_OnMultiSelection(value); } }
        
        event KMapEvents_ItemChangedEventHandler KMapEvents_Event.ItemChanged { add { add_ItemChanged(value); } remove { remove_ItemChanged(value); } }
        
        event KMapEvents_ItemExpandedEventHandler KMapEvents_Event.ItemExpanded { add { add_ItemExpanded(value); } remove { remove_ItemExpanded(value); } }
        
        event KMapEvents_ItemCollapsedEventHandler KMapEvents_Event.ItemCollapsed { add { add_ItemCollapsed(value); } remove { remove_ItemCollapsed(value); } }
        
        event KMapEvents_ItemInsertedEventHandler KMapEvents_Event.ItemInserted { add { add_ItemInserted(value); } remove { remove_ItemInserted(value); } }
        
        event KMapEvents_ItemDeletingEventHandler KMapEvents_Event.ItemDeleting { add { add_ItemDeleting(value); } remove { remove_ItemDeleting(value); } }
        
        event KMapEvents_ItemActivatingEventHandler KMapEvents_Event.ItemActivating { add { add_ItemActivating(value); } remove { remove_ItemActivating(value); } }
        
        event KMapEvents_ItemActivatedEventHandler KMapEvents_Event.ItemActivated { add { add_ItemActivated(value); } remove { remove_ItemActivated(value); } }
        
        event KMapEvents_AddinsLoadedEventHandler KMapEvents_Event.AddinsLoaded { add { add_AddinsLoaded(value); } remove { remove_AddinsLoaded(value); } }
        
        event KMapEvents_BeforeAddinsUnloadEventHandler KMapEvents_Event.BeforeAddinsUnload { add { add_BeforeAddinsUnload(value); } remove { remove_BeforeAddinsUnload(value); } }
        
        event KMapEvents_OnGetDialogEventHandler KMapEvents_Event.OnGetDialog { add { add_OnGetDialog(value); } remove { remove_OnGetDialog(value); } }
        
        
        /// <summary>
        /// Same locked teardown and reset as the other two providers, with each cookie read from a
        /// KMapEvents_SinkHelper.
        /// </summary>
        public void Finalize() {
            lock (this) {
                EventProviderTeardown.Run(m_ConnectionPoint, m_aEventSinkHelpers, h => ((KMapEvents_SinkHelper)(h)).m_dwCookie);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
