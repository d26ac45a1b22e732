/*
 * Attribute bits for an extension's menu entry.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrExtensionParamAttribute
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D5513357-36DA-11D4-AA3C-0090278FF795")]
    public enum CrExtensionParamAttribute {
        
        CrEPA_Separator = 1,
        
        CrEPA_Popup = 2,
        
        CrEPA_SubMenu = 4,
        
        CrEPA_MenuBefore = 16,
        
        CrEPA_MenuAfter = 32,
        
        /// <summary>
        /// 65536 is bit 16, well above the menu bits from 1 to 32. No member has the value 8.
        /// </summary>
        CrEPA_ExcContext = 65536,
    }
}
