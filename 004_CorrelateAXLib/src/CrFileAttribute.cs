/*
 * Identifies which attribute of a file is meant.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrFileAttribute
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F091-729A-11D4-9701-00D0B70C3E28")]
    public enum CrFileAttribute {
        
        /// <summary>
        /// Codes 1 to 8 form a plain sequence, not separate bits; for example 3 equals 1 | 2, so
        /// these codes cannot be combined as flags.
        /// </summary>
        crFileAttributeSystem = 1,
        
        crFileAttributeCreationTime = 2,
        
        crFileAttributeLastAccessTime = 3,
        
        crFileAttributeLastWriteTime = 4,
        
        crFileAttributeSize = 5,
        
        crFileAttributeFileName = 6,
        
        crFileAttributeShortFileName = 7,
        
        crFileAttributeType = 8,
        /// <summary>
        /// 16 and 32 are single bits above the 1 to 8 sequence.
        /// </summary>
        crFileAttributeDirectory = 16,
        crFileAttributeArchive = 32,
    }
}
