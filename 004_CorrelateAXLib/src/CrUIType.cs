/*
 * Kinds of UI control, numbered from 0 to 9.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrUIType
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("27E59F73-826F-43D2-B5BF-F95525DA7C0D")]
    public enum CrUIType {
        
        /// <summary>
        /// These are single codes, not bits; for example 3 equals 1 | 2.
        /// </summary>
        CrUIT_Button = 0,
        
        CrUIT_DropDown = 1,
        
        CrUIT_DropList = 2,
        
        CrUIT_DropListEx = 3,
        
        CrUIT_Currency = 4,
        
        CrUIT_Special = 5,
        
        CrUIT_Edit = 6,
        
        CrUIT_DropDownMulti = 7,
        
        CrUIT_DropDownMultiAllow = 8,
        
        CrUIT_Multiline = 9,
    }
}
