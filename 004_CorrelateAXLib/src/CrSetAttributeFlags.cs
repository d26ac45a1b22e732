/*
 * Bit options for setting an attribute.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrSetAttributeFlags
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F08E-729A-11D4-9701-00D0B70C3E28")]
    public enum CrSetAttributeFlags {
        
        crSetAttributeNoUndo = 1,
        
        /// <summary>
        /// 3 is 1 | 2, so crSetAttributeNoDirty also sets the crSetAttributeNoUndo bit.
        /// </summary>
        crSetAttributeNoDirty = 3,
        
        crSetAttributeNoUpdate = 4,
    }
}
