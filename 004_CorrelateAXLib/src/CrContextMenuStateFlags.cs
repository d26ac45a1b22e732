/*
 * Display states of a context menu entry, held as bit flags.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrContextMenuStateFlags
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("8B407B39-8B64-41ED-B122-16B44FF4F887")]
    public enum CrContextMenuStateFlags {
        
        crNormal = 0,
        
        crDefault = 1,
        
        crGrayed = 2,
        
        /// <summary>
        /// Bits 1, 2 and 4 combine; a default checked entry is 1 | 4 = 5.
        /// </summary>
        crChecked = 4,
    }
}
