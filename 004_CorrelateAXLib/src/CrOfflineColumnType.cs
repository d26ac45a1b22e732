/*
 * Column data types for offline lists: text (1), number (2) and date (3).
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrOfflineColumnType
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D551335D-36DA-11D4-AA3C-0090278FF795")]
    public enum CrOfflineColumnType {
        
        CrOCT_Text = 1,
        
        CrOCT_Number = 2,
        
        CrDCT_Date = 3,
    }
}
