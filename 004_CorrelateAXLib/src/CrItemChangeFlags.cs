/*
 * Bit flags recording which properties of an item changed.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrItemChangeFlags
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F087-729A-11D4-9701-00D0B70C3E28")]
    public enum CrItemChangeFlags {
        
        crItemChangeName = 1,
        
        crItemChangeFormat = 2,
        
        crItemChangeAttribute = 4,
        
        crItemChangeHyperlinkPath = 8,
        
        crItemChangePicPath = 16,
        
        crItemChangeCustomPath = 32,
        
        crItemChangeDirection = 64,
        
        /// <summary>
        /// Bits 1 to 64 cover item properties, and 4096 (bit 12) stands apart. A name and format
        /// change is 1 | 2 = 3.
        /// </summary>
        crItemChangeAddIn = 4096,
    }
}
