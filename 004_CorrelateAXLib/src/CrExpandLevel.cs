/*
 * Expand modes for items.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrExpandLevel
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F081-729A-11D4-9701-00D0B70C3E28")]
    public enum CrExpandLevel {
        
        crExpandCollapse = 0,
        
        /// <summary>
        /// Collapse is 0 and the other modes are negative; -3 matches crToggle in CrConstants.
        /// </summary>
        crExpandSimple = -1,
        
        crExpandAll = -2,
        
        crExpandToggle = -3,
    }
}
