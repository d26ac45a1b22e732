/*
 * Selection modes for items.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrSelectOption
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F07C-729A-11D4-9701-00D0B70C3E28")]
    public enum CrSelectOption {
        
        crSelectOff = 0,
        
        /// <summary>
        /// Off is 0 and the other modes are negative; no member has the value -2.
        /// </summary>
        crSelectSingle = -1,
        
        crSelectToggle = -3,
        
        crSelectAdd = -4,
    }
}
