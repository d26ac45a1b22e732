/*
 * States of an item's expand button, numbered from 1, so 0 matches no named state.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrButtonState
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F07A-729A-11D4-9701-00D0B70C3E28")]
    public enum CrButtonState {
        
        crButtonNone = 1,
        
        crButtonExpanded = 2,
        
        crButtonCollpased = 3,
        
        crButtonMixed = 4,
    }
}
