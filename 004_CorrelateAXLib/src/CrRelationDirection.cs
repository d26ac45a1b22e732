/*
 * Direction of a relation relative to an item.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrRelationDirection
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F08C-729A-11D4-9701-00D0B70C3E28")]
    public enum CrRelationDirection {
        
        /// <summary>
        /// 0 means no direction, and the two directions are 1 and 2.
        /// </summary>
        crRelationDirectionNone = 0,
        
        crRelationDirectionToItem = 1,
        
        crRelationDirectionFromItem = 2,
    }
}
