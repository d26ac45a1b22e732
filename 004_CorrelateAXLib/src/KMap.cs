namespace CorrelateAXLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [TypeLibType(((short)(4288)))]
    [Guid("FA4DCC90-F5C7-4FA1-9F91-976D43701069")]
    [ComImport()]
    public interface _KMap {
    }
    
    [Guid("FA4DCC90-F5C7-4FA1-9F91-976D43701069")]
    [CoClass(typeof(KMapClass))]
    [ComImport()]
    public interface KMap : _KMap, KMapEvents_Event {
    }
    
    [Guid("4677D370-2010-11D4-AA2B-0090278FF795")]
    [CoClass(typeof(CorrelateAXClass))]
    [ComImport()]
    public interface CorrelateAX : ICorrelateAX, KMapEvents_Event {
    }
}
