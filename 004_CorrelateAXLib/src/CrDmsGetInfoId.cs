/*
 * Selects which text to request from a document management system: the title (1) or the MRU text
 * (2).
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrDmsGetInfoId
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D551335B-36DA-11D4-AA3C-0090278FF795")]
    public enum CrDmsGetInfoId {
        
        CrDGI_Title = 1,
        
        CrDGI_MruText = 2,
    }
}
