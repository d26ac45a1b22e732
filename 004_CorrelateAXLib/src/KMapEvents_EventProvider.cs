/*
 * Connects .NET handlers to the control's COM event source on demand and disconnects them one at a
 * time. The constructor only keeps the container. The first add call runs Init, which gets the
 * event connection point and starts an empty list of sink helpers. Each add call advises its own
 * new helper and stores the returned cookie and the handler in it, so every subscription is a
 * separate connection. Each remove call unadvises the first matching helper and releases the
 * connection point once the list empties, so a later add starts over with Init.
 */
#pragma warning disable 1591

namespace CorrelateAXLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Diagnostics.CodeAnalysis;

    [ComVisible(false)]
    [SuppressMessage("Microsoft.Style", "CA1014:MarkAssembliesWithClsCompliant", Scope = "module", Target = "CorrelateAXLib.dll")]
    [SuppressMessage("Microsoft.Design", "CA1053:StaticHolderTypesShouldNotHaveConstructors", Scope = "namespace", Target = "CorrelateAXLib")]
    sealed internal partial class KMapEvents_EventProvider : KMapEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and read only by Init, which may run many times over the
        /// object's life, once for each time the connection point is rebuilt after being released.
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Shared by every event kind: one sink helper per successful add call, whatever its event.
        /// It is null before the first Init and again after the last helper is removed, and each
        /// remove method checks for that null.
        /// </summary>
        System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no connection is open. Every add method tests this field to decide whether
        /// Init must run first, and the remove methods set it back to null after releasing it.
        /// </summary>
        IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Lazily opens the connection. It runs under the caller's lock, because only the add
        /// methods call it. The assignments come after FindConnectionPoint, so if that call throws,
        /// both fields keep their old values and the next add tries again.
        /// </summary>
        void Init()
        {
            IConnectionPoint oIConnectionPoint = null;
            // The Guid byte-array constructor needs exactly 16 bytes; any other length throws
            // ArgumentException. These bytes name the outgoing interface that the container is
            // asked for, and they must match what the control exposes.
            Guid guid = new Guid(new byte[] { 0x76, 0xF0, 0x71, 0x98, 0x9A, 0x72, 0xD4, 0x11, 0x97, 0x01, 0x00, 0xD0, 0xB7, 0x0C, 0x3E, 0x28 });
            // FindConnectionPoint takes the interface id by reference and returns the connection
            // point through the out parameter. A failure HRESULT from the control surfaces here as
            // an exception.
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out oIConnectionPoint);
            m_ConnectionPoint = oIConnectionPoint;
            // A fresh empty list replaces any earlier one. Init only runs when m_ConnectionPoint
            // is null, and the remove methods null both fields together, so no live helpers are
            // dropped here.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Subscribes one MapNew handler. For example, on the first add ever: m_ConnectionPoint is
        /// null, so Init runs and the list starts with 0 entries; Advise then returns a cookie, the
        /// helper keeps that cookie and the handler, and the list holds 1 entry.
        /// </summary>
        public void add_MapNew(KMapEvents_MapNewEventHandler handler)
        {
            // The same lock guards every add and remove method, so the null test, Init, Advise and
            // the list update happen as one step with respect to other threads.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                // Registers the helper object itself as the event sink. The cookie that comes back
                // is the only handle that Unadvise accepts later, which is why it is stored in the
                // helper next.
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                // Only the MapNew field of this helper is filled, so only remove_MapNew, which
                // matches on that field, can find and unadvise this helper.
                oKMapEvents_SinkHelper.m_MapNewDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes one MapNew handler by a linear scan of the shared list. Delegate Equals
        /// compares target and method, so a new delegate built from the same method on the same
        /// object matches the one that was added.
        /// </summary>
        public void remove_MapNew(KMapEvents_MapNewEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // The count is read before anything is removed. The loop stops with break
                    // right after a removal, so the index shift that RemoveAt causes never affects
                    // a later step.
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_MapNewDelegate != null) && (oKMapEvents_SinkHelper.m_MapNewDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            // cEventSinks is the count before RemoveAt, so 1 means the list is now
                            // empty. Example: with entries for MapNew and MapSaved, removing
                            // MapNew sees 2 and keeps the connection; removing MapSaved then sees
                            // 1 and releases it.
                            if (cEventSinks == 1)
                            {
                                // ReleaseComObject drops this wrapper's hold on the connection
                                // point. Nulling both fields afterwards makes the next add of any
                                // event kind run Init again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every call advises a separate helper, even for a handler that is already subscribed.
        /// Adding the same MapOpened delegate twice gives two list entries with two different
        /// cookies.
        /// </summary>
        public void add_MapOpened(KMapEvents_MapOpenedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                // Advise runs before the helper is added to the list. If Advise throws, the
                // exception leaves the lock and the list stays exactly as it was.
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_MapOpenedDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// If nothing was ever added, or the last helper was already removed, the list is null and
        /// the method returns without effect. An unknown handler also changes nothing.
        /// </summary>
        public void remove_MapOpened(KMapEvents_MapOpenedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        // The null check skips helpers that hold no MapOpened delegate, so Equals
                        // is only called on a real delegate. Passing null never matches, because
                        // Equals(null) is false.
                        if ((oKMapEvents_SinkHelper.m_MapOpenedDelegate != null) && (oKMapEvents_SinkHelper.m_MapOpenedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        public void add_MapSaved(KMapEvents_MapSavedEventHandler handler)
        {
            lock (this)
            {
                // Init runs only when the connection point is null: on the first add, or after a
                // remove has released it because it took away the last helper.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                // The helper is told which event kind it serves only through this field. The
                // cookie is stored first, so both are set before the helper enters the list.
                oKMapEvents_SinkHelper.m_MapSavedDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Removes only the first matching helper, the one with the lowest index. If the same
        /// MapSaved handler was added twice, one call leaves the second connection advised, and a
        /// second call is needed.
        /// </summary>
        public void remove_MapSaved(KMapEvents_MapSavedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_MapSavedDelegate != null) && (oKMapEvents_SinkHelper.m_MapSavedDelegate.Equals(handler)))
                        {
                            // The helper leaves the list before Unadvise runs. If Unadvise throws,
                            // the entry is already gone, and the connection point is not released
                            // in that call.
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The list covers all event kinds, so subscriptions to different events share one
        /// connection point. A MapClosing add after, for example, three SelectionChanged adds skips
        /// Init and makes the fourth entry.
        /// </summary>
        public void add_MapClosing(KMapEvents_MapClosingEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_MapClosingDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// While other helpers remain, only this helper's connection is dropped. For example, with
        /// a count of 3, the matching entry is removed and unadvised, and 2 entries stay on the
        /// still-open connection point.
        /// </summary>
        public void remove_MapClosing(KMapEvents_MapClosingEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_MapClosingDelegate != null) && (oKMapEvents_SinkHelper.m_MapClosingDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The same add pattern as the other events. The handler parameter is stored as is
        /// and is not copied or wrapped before it goes into the helper.
        /// </summary>
        public void add_MapClosed(KMapEvents_MapClosedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_MapClosedDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Matching uses Equals on the stored delegate and not reference identity. A handler built
        /// separately from the same method and target therefore still unsubscribes the MapClosed
        /// entry.
        /// </summary>
        public void remove_MapClosed(KMapEvents_MapClosedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_MapClosedDelegate != null) && (oKMapEvents_SinkHelper.m_MapClosedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holding the lock for the whole of Advise means a slow Advise call on the control blocks
        /// every other add and remove on this provider until it returns.
        /// </summary>
        public void add_MapChanged(KMapEvents_MapChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_MapChangedDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// The break right after the first match is what limits the method to a single removal.
        /// Without it, the loop would go on with indexes already shifted by RemoveAt and with a
        /// count that is no longer current.
        /// </summary>
        public void remove_MapChanged(KMapEvents_MapChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_MapChangedDelegate != null) && (oKMapEvents_SinkHelper.m_MapChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cookie is the connection identifier that the control returned. It is kept per helper
        /// because each helper is a separate advise on the same connection point.
        /// </summary>
        public void add_PathChanged(KMapEvents_PathChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_PathChangedDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// When the removed PathChanged helper was the only entry, the connection point is released
        /// and both fields become null. The provider is then back in the state it had right after
        /// construction.
        /// </summary>
        public void remove_PathChanged(KMapEvents_PathChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_PathChangedDelegate != null) && (oKMapEvents_SinkHelper.m_PathChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A subscription for SelectionChanged opens the connection if needed, just like every
        /// other add method. The event kind only decides which delegate field is filled.
        /// </summary>
        public void add_SelectionChanged(KMapEvents_SelectionChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_SelectionChangedDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Helpers added for other events are scanned but never match, because their
        /// SelectionChanged field holds no delegate that is equal to the argument.
        /// </summary>
        public void remove_SelectionChanged(KMapEvents_SelectionChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_SelectionChangedDelegate != null) && (oKMapEvents_SinkHelper.m_SelectionChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each successful call adds exactly one entry to the list, so the list count equals the
        /// number of live advises on the connection point.
        /// </summary>
        public void add_ControlDestroying(KMapEvents_ControlDestroyingEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_ControlDestroyingDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Unadvise receives the cookie saved by add_ControlDestroying, which ends exactly that one
        /// connection and leaves the other connections alone.
        /// </summary>
        public void remove_ControlDestroying(KMapEvents_ControlDestroyingEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_ControlDestroyingDelegate != null) && (oKMapEvents_SinkHelper.m_ControlDestroyingDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The event name starts with an underscore, and the helper field does too. The same add
        /// pattern applies: lazy Init, a new helper, Advise, then cookie, delegate and list entry.
        /// </summary>
        public void add__DragEnter(KMapEvents__DragEnterEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m__DragEnterDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Unsubscribes a _DragEnter handler. If several _DragEnter handlers are listed, only the
        /// earliest equal one is removed, and the others keep receiving the event.
        /// </summary>
        public void remove__DragEnter(KMapEvents__DragEnterEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m__DragEnterDelegate != null) && (oKMapEvents_SinkHelper.m__DragEnterDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A new helper and a new cookie are created for each _BeforeDrop handler. Handlers for
        /// this event are never combined into one sink.
        /// </summary>
        public void add__BeforeDrop(KMapEvents__BeforeDropEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m__BeforeDropDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Returns silently when the list is null. Calling this after the last unsubscribe of any
        /// event has released the connection point therefore does nothing.
        /// </summary>
        public void remove__BeforeDrop(KMapEvents__BeforeDropEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m__BeforeDropDelegate != null) && (oKMapEvents_SinkHelper.m__BeforeDropDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If Init throws inside this method, the lock is released as the exception leaves, and no
        /// helper is created or advised.
        /// </summary>
        public void add__EditInPlaceChanged(KMapEvents__EditInPlaceChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m__EditInPlaceChangedDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Release happens only on the removal that empties the list. Earlier removals leave
        /// m_ConnectionPoint open for the remaining helpers of any event kind.
        /// </summary>
        public void remove__EditInPlaceChanged(KMapEvents__EditInPlaceChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m__EditInPlaceChangedDelegate != null) && (oKMapEvents_SinkHelper.m__EditInPlaceChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes an OnContextMenu handler on the shared connection point. The list entry added
        /// last here is the one that remove_OnContextMenu later finds by its delegate.
        /// </summary>
        public void add_OnContextMenu(KMapEvents_OnContextMenuEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_OnContextMenuDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Scans from index 0 upward, so with two equal OnContextMenu handlers at indexes 1 and 4,
        /// the one at index 1 is removed first.
        /// </summary>
        public void remove_OnContextMenu(KMapEvents_OnContextMenuEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_OnContextMenuDelegate != null) && (oKMapEvents_SinkHelper.m_OnContextMenuDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// OnContextMenuRaw has its own delegate field and its own add and remove pair, separate
        /// from OnContextMenu. A helper added here is matched only by remove_OnContextMenuRaw.
        /// </summary>
        public void add_OnContextMenuRaw(KMapEvents_OnContextMenuRawEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_OnContextMenuRawDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Matches on the OnContextMenuRaw field only. A delegate that is subscribed to
        /// OnContextMenu instead is not found here, even if the methods behind both look alike.
        /// </summary>
        public void remove_OnContextMenuRaw(KMapEvents_OnContextMenuRawEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_OnContextMenuRawDelegate != null) && (oKMapEvents_SinkHelper.m_OnContextMenuRawDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same order of steps as the other add methods: connect if needed, Advise,
        /// then record the cookie and the handler before the helper enters the list.
        /// </summary>
        public void add_OnRightClickMenu(KMapEvents_OnRightClickMenuEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_OnRightClickMenuDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// After RemoveAt, cEventSinks still holds the old count. The release test relies on that
        /// old value, and a count of 1 means this removal emptied the list.
        /// </summary>
        public void remove_OnRightClickMenu(KMapEvents_OnRightClickMenuEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_OnRightClickMenuDelegate != null) && (oKMapEvents_SinkHelper.m_OnRightClickMenuDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One OnMultiSelection subscription equals one Advise. Subscribing N handlers yields N
        /// cookies and N entries in the shared list.
        /// </summary>
        public void add_OnMultiSelection(KMapEvents_OnMultiSelectionEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_OnMultiSelectionDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// A handler that was never added, or was already removed, leaves the loop without a match,
        /// and nothing is unadvised or released.
        /// </summary>
        public void remove_OnMultiSelection(KMapEvents_OnMultiSelectionEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_OnMultiSelectionDelegate != null) && (oKMapEvents_SinkHelper.m_OnMultiSelectionDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The lock object is the provider itself, the same object that every add and remove method
        /// locks, so ItemChanged subscriptions are ordered against all the others.
        /// </summary>
        public void add_ItemChanged(KMapEvents_ItemChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_ItemChangedDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// The ItemChanged entry is taken out of the list first and then unadvised by its cookie. A
        /// later scan can no longer find it, whatever Unadvise does.
        /// </summary>
        public void remove_ItemChanged(KMapEvents_ItemChangedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_ItemChangedDelegate != null) && (oKMapEvents_SinkHelper.m_ItemChangedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is deduplicated. An ItemExpanded handler that is already present gets another
        /// helper, another Advise and another cookie.
        /// </summary>
        public void add_ItemExpanded(KMapEvents_ItemExpandedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_ItemExpandedDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// If the list held only this ItemExpanded helper, the connection point is released and
        /// nulled, and the next add of any event calls Init to find it again.
        /// </summary>
        public void remove_ItemExpanded(KMapEvents_ItemExpandedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_ItemExpandedDelegate != null) && (oKMapEvents_SinkHelper.m_ItemExpandedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the connection point is already open, Init is skipped and the existing list is
        /// reused, so earlier subscriptions stay in place.
        /// </summary>
        public void add_ItemCollapsed(KMapEvents_ItemCollapsedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_ItemCollapsedDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Each call removes at most one ItemCollapsed subscription. To drop every copy of a
        /// handler that was added several times, call it once per add.
        /// </summary>
        public void remove_ItemCollapsed(KMapEvents_ItemCollapsedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_ItemCollapsedDelegate != null) && (oKMapEvents_SinkHelper.m_ItemCollapsedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The cookie starts at 0 only so the variable is assigned. The value that gets stored is
        /// whatever Advise writes through its out parameter.
        /// </summary>
        public void add_ItemInserted(KMapEvents_ItemInsertedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_ItemInsertedDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// ItemInserted entries can sit anywhere in the shared list, among helpers for other
        /// events. The loop visits each index until one matches.
        /// </summary>
        public void remove_ItemInserted(KMapEvents_ItemInsertedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_ItemInsertedDelegate != null) && (oKMapEvents_SinkHelper.m_ItemInsertedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advise hands the connection point a reference to the helper, and the list keeps the
        /// provider's own reference, which the remove methods use to find the cookie.
        /// </summary>
        public void add_ItemDeleting(KMapEvents_ItemDeletingEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_ItemDeletingDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Only the delegate field for ItemDeleting is compared. A helper that carries the same
        /// handler object for another event is not removed by this call.
        /// </summary>
        public void remove_ItemDeleting(KMapEvents_ItemDeletingEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_ItemDeletingDelegate != null) && (oKMapEvents_SinkHelper.m_ItemDeletingDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes an ItemActivating handler with the same lazy connect, advise and record
        /// sequence as every other add method in the class.
        /// </summary>
        public void add_ItemActivating(KMapEvents_ItemActivatingEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_ItemActivatingDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// The list is null both before the first add and after the final removal, and the check
        /// covers both. In both cases the call returns without touching the connection point.
        /// </summary>
        public void remove_ItemActivating(KMapEvents_ItemActivatingEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_ItemActivatingDelegate != null) && (oKMapEvents_SinkHelper.m_ItemActivatingDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ItemActivated has its own delegate field, distinct from ItemActivating, so each of the
        /// two needs its own add and remove call.
        /// </summary>
        public void add_ItemActivated(KMapEvents_ItemActivatedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_ItemActivatedDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// With entries such as [ItemActivated A, MapNew B] and a call for A: the count is 2, index
        /// 0 matches, A is removed and unadvised, and the connection stays open for B.
        /// </summary>
        public void remove_ItemActivated(KMapEvents_ItemActivatedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_ItemActivatedDelegate != null) && (oKMapEvents_SinkHelper.m_ItemActivatedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// AddinsLoaded subscriptions share the connection point with all other events, so adding
        /// one after other events were subscribed does not call FindConnectionPoint again.
        /// </summary>
        public void add_AddinsLoaded(KMapEvents_AddinsLoadedEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_AddinsLoadedDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// The matching helper is unadvised with its own cookie. The connection point is released
        /// only if it was also the last entry in the shared list.
        /// </summary>
        public void remove_AddinsLoaded(KMapEvents_AddinsLoadedEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_AddinsLoadedDelegate != null) && (oKMapEvents_SinkHelper.m_AddinsLoadedDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// As in every add method, the helper is advised before it is stored, so a helper that
        /// failed to advise never appears in the list.
        /// </summary>
        public void add_BeforeAddinsUnload(KMapEvents_BeforeAddinsUnloadEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_BeforeAddinsUnloadDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// The break after the first match also stops the method from reading m_ConnectionPoint
        /// again after it may have been set to null during the release.
        /// </summary>
        public void remove_BeforeAddinsUnload(KMapEvents_BeforeAddinsUnloadEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_BeforeAddinsUnloadDelegate != null) && (oKMapEvents_SinkHelper.m_BeforeAddinsUnloadDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes an OnGetDialog handler. Like every add method, it may call Init first, and it
        /// grows the shared list by exactly one entry.
        /// </summary>
        public void add_OnGetDialog(KMapEvents_OnGetDialogEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                KMapEvents_SinkHelper oKMapEvents_SinkHelper = new KMapEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(oKMapEvents_SinkHelper, out dwCookie);
                oKMapEvents_SinkHelper.m_dwCookie = dwCookie;
                oKMapEvents_SinkHelper.m_OnGetDialogDelegate = handler;
                m_aEventSinkHelpers.Add(oKMapEvents_SinkHelper);
            }
        }

        /// <summary>
        /// Follows the same removal rules as the other events: the first equal OnGetDialog delegate
        /// is unadvised, and the connection point is released only when the list becomes empty.
        /// </summary>
        public void remove_OnGetDialog(KMapEvents_OnGetDialogEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int cEventSinks = m_aEventSinkHelpers.Count;
                    for (int iEventSink = 0; iEventSink < cEventSinks; iEventSink++)
                    {
                        KMapEvents_SinkHelper oKMapEvents_SinkHelper = (KMapEvents_SinkHelper)m_aEventSinkHelpers[iEventSink];
                        if ((oKMapEvents_SinkHelper.m_OnGetDialogDelegate != null) && (oKMapEvents_SinkHelper.m_OnGetDialogDelegate.Equals(handler)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iEventSink);
                            m_ConnectionPoint.Unadvise(oKMapEvents_SinkHelper.m_dwCookie);
                            if (cEventSinks == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the container and does nothing more; no connection is made until the first add.
        /// The cast throws InvalidCastException when the object does not implement
        /// IConnectionPointContainer.
        /// </summary>
        public KMapEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Runs the teardown in the class's Finalize method right away.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
