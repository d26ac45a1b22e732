/*
 * Protection bits that can be set on an item.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrProtectionFlags
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F086-729A-11D4-9701-00D0B70C3E28")]
    public enum CrProtectionFlags {
        
        crProtectionHasNone = 0,
        
        crProtectionLockItem = 1,
        
        crProtectionLockRelation = 2,
        
        crProtectionPreventedAdditions = 4,
        
        crProtectionHideHyperlink = 8,
        
        /// <summary>
        /// 255 sets all of the low eight bits, a superset of 1 | 2 | 4 | 8 = 15, so test single
        /// protections with a bitwise AND.
        /// </summary>
        crProtectionHasAll = 255,
    }
}
