/*
 * Places in the application where an extension can hook in.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrExtensionType
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D551334F-36DA-11D4-AA3C-0090278FF795")]
    public enum CrExtensionType {
        
        /// <summary>
        /// -1 lies outside the range 0 to 7 and marks no extension.
        /// </summary>
        CrET_NoExtension = -1,
        
        CrET_MainMenu = 0,
        
        CrET_Open = 1,
        
        CrET_SaveAs = 2,
        
        CrET_View = 3,
        
        CrET_Dms = 4,
        
        CrET_Insert = 5,
        
        CrET_ContextMenu = 6,
        
        CrET_Offline = 7,
        
        /// <summary>
        /// 8 equals the number of types from CrET_MainMenu (0) to CrET_Offline (7).
        /// </summary>
        CrET_Count = 8,
    }
}
