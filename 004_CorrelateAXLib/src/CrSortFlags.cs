/*
 * Sort options built from bits, where each 0-valued name is the default.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrSortFlags
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F08F-729A-11D4-9701-00D0B70C3E28")]
    public enum CrSortFlags {
        
        /// <summary>
        /// Descending is 1, by relation 2, recursive 4 and case-sensitive 8. A descending,
        /// recursive, case-sensitive sort is 1 | 4 | 8 = 13.
        /// </summary>
        crSortAscending = 0,
        
        crSortDescending = 1,
        
        crSortByTitle = 0,
        
        crSortByRelation = 2,
        
        crSortNonRecursive = 0,
        
        crSortRecursive = 4,
        
        crSortCaseInsensitive = 0,
        
        crSortCaseSensitive = 8,
    }
}
