/*
 * Error codes from validating a value.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrValidateErrorCode
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("F8A1939D-4459-4586-B9AB-3DFE7BF896A0")]
    public enum CrValidateErrorCode {
        
        /// <summary>
        /// Each code is a single bit (0x1, 0x10, 0x100, 0x1000, 0x10000000), so several can be
        /// combined; a missing required field of the wrong type is 1 | 4096 = 4097.
        /// </summary>
        FIELD_REQUIRED = 1,
        
        CHOICE_NOT_VALID = 16,
        
        VALUE_NOT_IN_RANGE = 256,
        
        TYPE_NOT_VALID = 4096,
        
        UNKNOWN_ERROR = 268435456,
    }
}
