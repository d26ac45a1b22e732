namespace CorrelateAXLib {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    [ComEventInterface(typeof(KMapEvents), typeof(KMapEvents_EventProvider))]
    [TypeLibType(((short)(16)))]
    [ComVisible(false)]
    public interface KMapEvents_Event {
    }
    
    [ComEventInterface(typeof(FindEvents), typeof(FindEvents_EventProvider))]
    [TypeLibType(((short)(16)))]
    [ComVisible(false)]
    public interface FindEvents_Event {
    }
    
    [ComEventInterface(typeof(IFindAllSink), typeof(IFindAllSink_EventProvider))]
    [TypeLibType(((short)(16)))]
    [ComVisible(false)]
    public interface IFindAllSink_Event {
    }
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class FindEvents_SinkHelper : FindEvents {
        
        public FindEvents_MatchItemEventHandler m_MatchItemDelegate;
        
        public int m_dwCookie = 0;
        
        public void MatchItem(Item Item, ref bool Match) {
            if ((this.m_MatchItemDelegate != null)) {
                this.m_MatchItemDelegate(Item, ref Match);
                return;
            }
        }
    }
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IFindAllSink_SinkHelper : IFindAllSink {
        
        public IFindAllSink_FindAllEventHandler m_FindAllDelegate;
        
        public int m_dwCookie = 0;
        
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
        
        internal static void Run(IConnectionPoint connectionPoint, ArrayList sinkHelpers, Converter<object, int> cookieOf) {
            if ((connectionPoint == null)) {
                return;
            }
            try {
                foreach (object sinkHelper in sinkHelpers) {
                    connectionPoint.Unadvise(cookieOf(sinkHelper));
                }
                Marshal.ReleaseComObject(connectionPoint);
            }
            catch (Exception) {
            }
        }
    }
    
    internal sealed partial class FindEvents_EventProvider {
        
        public void Finalize() {
            lock (this) {
                EventProviderTeardown.Run(m_ConnectionPoint, m_aEventSinkHelpers, h => ((FindEvents_SinkHelper)(h)).m_dwCookie);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
    
    internal sealed partial class IFindAllSink_EventProvider {
        
        public void Finalize() {
            lock (this) {
                EventProviderTeardown.Run(m_ConnectionPoint, m_aEventSinkHelpers, h => ((IFindAllSink_SinkHelper)(h)).m_dwCookie);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
    
    internal sealed partial class KMapEvents_EventProvider {
        
        public void Finalize() {
            lock (this) {
                EventProviderTeardown.Run(m_ConnectionPoint, m_aEventSinkHelpers, h => ((KMapEvents_SinkHelper)(h)).m_dwCookie);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
