/*
 * Exposes a COM component's outgoing event interfaces as .NET add and remove methods, with one
 * provider per interface, both built the same way. Each provider wraps the
 * IConnectionPointContainer it is given at construction. The first subscription looks up the
 * connection point by interface ID, and every subscription advises a new sink helper that carries
 * the caller's delegate and its cookie. Unsubscribing finds the first helper whose delegate equals
 * the one passed and unadvises its cookie. When that helper was the last one, the connection point
 * is released so that a later subscription starts over. Add and remove calls on one provider are
 * serialized by locking the provider instance.
 */
#pragma warning disable 1591

namespace CorrelateAXLib
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// A class that provides the event source implementation for the FindEvents_Event interface.
    /// 
    /// It uses the ConnectionPoint design pattern to contact event sinks, and is IDisposable in
    /// order to break COM reference cycles that may develop between the event source and any
    /// event sinks that are not shut down.
    /// 
    /// Clients subscribe through FindEvents_Event.add_MatchItem() and unsubscribe through
    /// FindEvents_Event.remove_MatchItem().
    /// After supplying an event sink, don't forget to call dispose to release
    /// the COM reference that will be held until clients remove their event sink from the event
    /// source.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    internal sealed partial class FindEvents_EventProvider : FindEvents_Event, IDisposable
    {
        /// <summary>
        /// Holds the connection point container that mediates between the source and the sink.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds the one connection point that is used to communicate events to the sink.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Holds the list of event sink helpers associated with the sink that has subscribed to events.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// This method looks for the activeX event source / sync connection point.
        /// It initializes the connection point and various members of this class.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pcp = null;
            // The GUID is the interface ID of the outgoing event interface this provider serves;
            // the container must expose a connection point for exactly this ID.
            Guid tmpGuid = new Guid(0x99c650d4, 0x35ff, 0x478e, 0x92, 0xd5, 0x8f, 0xb4, 0xe4, 0x8e, 0x72, 0xdd);
            // FindConnectionPoint turns a failing HRESULT into an exception, so if the lookup
            // throws, m_ConnectionPoint stays null and the next add_MatchItem tries the lookup
            // again.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pcp);
            m_ConnectionPoint = pcp;
            // The helper list is created together with the connection point, so the two are either
            // both null or both set.
            m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// This method is called by the event sink to subscribe to the _FindEvents.MatchItem()
        /// event.
        /// </summary>
        public void add_MatchItem(FindEvents_MatchItemEventHandler matchItemDelegate)
        {
            // Locking the provider makes the initialization check, the Advise call and the list
            // update happen as one step with respect to remove_MatchItem.
            lock (this)
            {
                // The connection point is null before the first subscription and again after
                // remove_MatchItem has released it for the last subscriber, so Init runs lazily in
                // both cases.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                // Every call gets its own helper and cookie, so adding the same delegate twice
                // creates two list entries that must be removed with two calls.
                FindEvents_SinkHelper sinkHelper = new FindEvents_SinkHelper();
                int cookie = 0;
                // Advise hands the helper to the COM source and returns the cookie, which is the
                // only handle Unadvise accepts later.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MatchItemDelegate = matchItemDelegate;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// This method is called by the event sink to unsubscribe from the _FindEvents.MatchItem()
        /// event.
        /// </summary>
        public void remove_MatchItem(FindEvents_MatchItemEventHandler matchItemDelegate)
        {
            lock (this)
            {
                // A null list means there is no subscription or the last one was already removed,
                // so removing an unknown delegate is a no-op.
                if ((m_aEventSinkHelpers == null))
                {
                    return;
                }
                else
                {
                    // celt holds the count taken before any removal; it decides below whether the
                    // removed helper was the only one.
                    int celt = m_aEventSinkHelpers.Count;
                    int cEventSinkHelper = 0;
                    while ((cEventSinkHelper < celt))
                    {
                        FindEvents_SinkHelper sinkHelper = ((FindEvents_SinkHelper)(m_aEventSinkHelpers[cEventSinkHelper]));
                        // Delegate equality compares target and method, so a separately created
                        // delegate for the same method on the same object still matches.
                        if (((sinkHelper.m_MatchItemDelegate != null) 
                                    && (sinkHelper.m_MatchItemDelegate.Equals(matchItemDelegate))))
                        {
                            m_aEventSinkHelpers.RemoveAt(cEventSinkHelper);
                            // Unadvise uses the cookie stored in the helper during add_MatchItem,
                            // which ends delivery to that helper only.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // With one helper, celt is 1 and the list is now empty, so the
                            // connection point is released and both fields are reset; with two
                            // helpers, celt is 2 and only the Unadvise above happens.
                            if ((celt <= 1))
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first match is removed, and leaving the loop also avoids
                            // indexing with the stale celt after RemoveAt has shortened the list.
                            break;
                        }
                        cEventSinkHelper = (cEventSinkHelper + 1);
                    }
                }
            }
        }
        
        /// <summary>
        /// This method is called by the client or the parent interop assembly to create the
        /// event source object that implements FindEvents_Event.
        /// </summary>
        public FindEvents_EventProvider(object connectionPointContainer)
        {
            // The cast queries the passed object for IConnectionPointContainer and throws if it is
            // not one; no connection point is looked up until the first subscription.
            m_ConnectionPointContainer = ((IConnectionPointContainer)(connectionPointContainer));
        }
        
        /// <summary>
        /// This method is called by the client when the connection between the event source and
        /// event sink should be broken to advert any COM cycles.
        /// </summary>
        public void Dispose()
        {
            // Runs the teardown in Finalize right away.
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
    /// <summary>
    /// A class that provides the event source implementation for the IFindAllSink_Event interface.
    /// 
    /// It uses the ConnectionPoint design pattern to contact event sinks, and is IDisposable in
    /// order to break COM reference cycles that may develop between the event source and any
    /// event sinks that are not shut down.
    /// 
    /// Clients subscribe through IFindAllSink_Event.add_FindAll() and unsubscribe through
    /// IFindAllSink_Event.remove_FindAll().
    /// After supplying an event sink, don't forget to call dispose to release
    /// the COM reference that will be held until clients remove their event sink from the event
    /// source.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    internal sealed partial class IFindAllSink_EventProvider : IFindAllSink_Event, IDisposable
    {
        /// <summary>
        /// Holds the connection point container that mediates between the source and the sink.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds the one connection point that is used to communicate events to the sink.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Holds the list of event sink helpers associated with the sink that has subscribed to events.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// This method looks for the activeX event source / sync connection point.
        /// It initializes the connection point and various members of this class.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pcp = null;
            // This interface ID differs from the one in FindEvents_EventProvider, so each provider
            // attaches to its own connection point on the same kind of container.
            Guid tmpGuid = new Guid(0x4677D375, 0x2010, 0x11D4, 170, 43, 0, 144, 39, 143, 247, 149);
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pcp);
            m_ConnectionPoint = pcp;
            // As in the other provider, the list and the connection point are set up together here
            // and cleared together in remove_FindAll.
            m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// This method is called by the event sink to subscribe to the IFindAllSink.FindAll()
        /// event.
        /// </summary>
        public void add_FindAll(IFindAllSink_FindAllEventHandler findAllDelegate)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    // Re-running Init after a full unsubscribe fetches a new connection point,
                    // because the previous one was released with Marshal.ReleaseComObject.
                    Init();
                }
                IFindAllSink_SinkHelper sinkHelper = new IFindAllSink_SinkHelper();
                int cookie = 0;
                // If Advise throws, the helper is never added to the list, so nothing remains that
                // later needs to be unadvised.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_FindAllDelegate = findAllDelegate;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// This method is called by the event sink to unsubscribe from the IFindAllSink.FindAll()
        /// event.
        /// </summary>
        public void remove_FindAll(IFindAllSink_FindAllEventHandler findAllDelegate)
        {
            lock (this)
            {
                // Returns without doing anything when no FindAll subscription is active.
                if ((m_aEventSinkHelpers == null))
                {
                    return;
                }
                else
                {
                    int celt = m_aEventSinkHelpers.Count;
                    int cEventSinkHelper = 0;
                    // This is a linear scan in subscription order, so with duplicates the
                    // earliest-added matching helper is removed first.
                    while ((cEventSinkHelper < celt))
                    {
                        IFindAllSink_SinkHelper sinkHelper = ((IFindAllSink_SinkHelper)(m_aEventSinkHelpers[cEventSinkHelper]));
                        // Helpers whose delegate is null never match, and a null argument never
                        // matches either.
                        if (((sinkHelper.m_FindAllDelegate != null) 
                                    && (sinkHelper.m_FindAllDelegate.Equals(findAllDelegate))))
                        {
                            m_aEventSinkHelpers.RemoveAt(cEventSinkHelper);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // celt was read before RemoveAt, so the value 1 means the list has
                            // just become empty.
                            if ((celt <= 1))
                            {
                                // Releasing the runtime wrapper drops this provider's COM
                                // reference to the connection point; the fields are then cleared
                                // so that the next add_FindAll calls Init.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                        cEventSinkHelper = (cEventSinkHelper + 1);
                    }
                }
            }
        }
        
        /// <summary>
        /// This method is called by the client or the parent interop assembly to create the
        /// event source object that implements IFindAllSink_Event.
        /// </summary>
        public IFindAllSink_EventProvider(object connectionPointContainer)
        {
            // The same contract as the FindEvents provider applies: the object must support
            // IConnectionPointContainer, and the lookup is deferred to add_FindAll.
            m_ConnectionPointContainer = ((IConnectionPointContainer)(connectionPointContainer));
        }
        
        /// <summary>
        /// This method is called by the client when the connection between the event source and
        /// event sink should be broken to advert any COM cycles.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
