/*
 * Kinds of map item.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrItemType
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F079-729A-11D4-9701-00D0B70C3E28")]
    public enum CrItemType {
        
        /// <summary>
        /// 0 is the unknown item, and the concrete kinds run from 1 to 5.
        /// </summary>
        crUnknownItem = 0,
        
        crStringItem = 1,
        
        crHyperlinkItem = 2,
        
        crPictureItem = 3,
        
        crCustomItem = 4,
        
        crRelationItem = 5,
    }
}
