/*
 * Options for creating a new map, held as bit values.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrNewFlags
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F07F-729A-11D4-9701-00D0B70C3E28")]
    public enum CrNewFlags {
        
        crNewDefault = 0,
        
        crNewAsViewer = 1,
        
        crNewDefaultSolution = 2,
        
        crNewShowDialog = 16,
        
        crNewSaveChanges = 4096,
        
        /// <summary>
        /// 12288 is 4096 | 8192, so it includes the crNewSaveChanges bit.
        /// </summary>
        crNewAllowCancel = 12288,
        
        /// <summary>
        /// Each tab flag is a high bit plus 16; 268435472 is 0x10000000 | 16, so it also sets
        /// crNewShowDialog. crNewNoAddInTabs uses the sign bit and is negative.
        /// </summary>
        crNewNoGeneralTab = 268435472,
        
        crNewNoLocalTabs = 536870928,
        
        crNewNoInternetTabs = 1073741840,
        
        crNewNoAddInTabs = -2147483632,
    }
}
