/*
 * How much of the display to update after a change.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrUpdateOption
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F085-729A-11D4-9701-00D0B70C3E28")]
    public enum CrUpdateOption {
        
        /// <summary>
        /// Values 0 to 2 step up from redraw, to redraw all, to recalculating all.
        /// </summary>
        crUpdateRedraw = 0,
        
        crUpdateRedrawAll = 1,
        
        crUpdateRecalcAll = 2,
    }
}
