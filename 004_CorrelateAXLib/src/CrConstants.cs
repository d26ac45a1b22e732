/*
 * Holds two negative special values, one meaning undefined and one meaning toggle.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrConstants
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F072-729A-11D4-9701-00D0B70C3E28")]
    public enum CrConstants {
        
        crUndefined = -2,
        
        /// <summary>
        /// -3 equals crExpandToggle and crSelectToggle in the other enums.
        /// </summary>
        crToggle = -3,
    }
}
