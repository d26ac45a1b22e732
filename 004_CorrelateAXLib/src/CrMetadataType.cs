/*
 * Data types a metadata value can take.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrMetadataType
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("27E59F72-826F-43D2-B5BF-F95525DA7C0D")]
    public enum CrMetadataType {
        
        /// <summary>
        /// Codes 0 to 7 include separate date-only and time-only kinds as well as a string array.
        /// </summary>
        CrMDT_String = 0,
        
        CrMDT_DateTime = 1,
        
        CrMDT_Integer = 2,
        
        CrMDT_Real = 3,
        
        CrMDT_StringArray = 4,
        
        CrMDT_Boolean = 5,
        
        CrMDT_DateOnly = 6,
        
        CrMDT_TimeOnly = 7,
    }
}
