namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrCheckInActionFlags
    /// </summary>
    public enum CrCheckInActionFlags {
        
        crCheckIn = 0,
    }
}
