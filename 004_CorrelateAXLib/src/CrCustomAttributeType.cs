/*
 * Kinds of value a custom attribute can hold.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrCustomAttributeType
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F08A-729A-11D4-9701-00D0B70C3E28")]
    public enum CrCustomAttributeType {
        
        /// <summary>
        /// Codes run from 0 to 5, one per kind, and are not bits.
        /// </summary>
        crCustomAttrTypeBoolean = 0,
        
        crCustomAttrTypeNumber = 1,
        
        crCustomAttrTypeText = 2,
        
        crCustomAttrTypeList = 3,
        
        crCustomAttrTypeDate = 4,
        
        crCustomAttrTypeTime = 5,
    }
}
