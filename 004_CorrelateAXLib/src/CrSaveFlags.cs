/*
 * Options for saving a map.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrSaveFlags
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F07B-729A-11D4-9701-00D0B70C3E28")]
    public enum CrSaveFlags {
        
        crSaveDefault = 0,
        
        crSaveShowDialog = 16,
        
        /// <summary>
        /// Each hide flag is a high bit plus 16, so it also sets crSaveShowDialog.
        /// </summary>
        crSaveHidePlacesBar = 268435472,
        
        crSaveHideFileSystem = 536870928,
        
        crSaveHideLocalFiles = 1073741840,
    }
}
