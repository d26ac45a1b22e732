/*
 * Reasons an item was inserted.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrItemInsertCause
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F08B-729A-11D4-9701-00D0B70C3E28")]
    public enum CrItemInsertCause {
        
        /// <summary>
        /// Numbered 1 to 5 as single causes, not bits.
        /// </summary>
        crItemInsertInsert = 1,
        
        crItemInsertDrop = 2,
        
        crItemInsertPaste = 3,
        
        crItemInsertMove = 4,
        
        crItemInsertChange = 5,
    }
}
