/*
 * Options for opening a map, held as bit values.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrOpenFlags
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F070-729A-11D4-9701-00D0B70C3E28")]
    public enum CrOpenFlags {
        
        crOpenDefault = 0,
        
        crOpenReadOnly = 1,
        
        crOpenAsNew = 2,
        
        /// <summary>
        /// 6 is 2 | 4 and 10 is 2 | 8, so both include crOpenAsNew. 33 is 1 | 32, so it includes
        /// crOpenReadOnly.
        /// </summary>
        crOpenPathIsXml = 6,
        
        crOpenDeleteFile = 10,
        
        crOpenShowDialog = 16,
        
        crOpenAsViewer = 33,
        
        crOpenSaveChanges = 4096,
        
        /// <summary>
        /// As in CrNewFlags, each hide flag is a high bit plus 16, so it also sets
        /// crOpenShowDialog.
        /// </summary>
        crOpenHidePlacesBar = 268435472,
        
        crOpenHideFileSystem = 536870928,
        
        crOpenHideLocalFiles = 1073741840,
    }
}
