/*
 * Open modes for a document management system: 0 is the default, and read-only (1) and for-save
 * (2) are separate bits.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrDmsOpenFlags
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D551335A-36DA-11D4-AA3C-0090278FF795")]
    public enum CrDmsOpenFlags {
        
        CrDOF_Default = 0,
        
        CrDOF_ReadOnly = 1,
        
        CrDOF_ForSave = 2,
    }
}
