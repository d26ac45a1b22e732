/*
 * Bit mask naming which parameters of an extension are supplied, with one bit per parameter.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrExtensionParamMask
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D5513354-36DA-11D4-AA3C-0090278FF795")]
    public enum CrExtensionParamMask {
        
        CrEPM_Command = 1,
        
        CrEPM_Status = 2,
        
        CrEPM_Accel = 4,
        
        CrEPM_Attributes = 8,
        
        CrEPM_Xtras = 16,
        
        CrEPM_Image = 32,
        
        CrEPM_HotImage = 64,
        
        CrEPM_ToolTip = 128,
        
        CrEPM_Clsid = 256,
        
        CrEPM_IUnknown = 512,
        
        /// <summary>
        /// 4096 is bit 12, and no member has the value 1024 or 2048. A mask holding command, image
        /// and tooltip is 1 | 32 | 128 = 161.
        /// </summary>
        CrEPM_Params = 4096,
    }
}
