/*
 * Chooses which tab the find dialog opens on: find (0) or replace (1).
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrShowFindDialogTab
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F08D-729A-11D4-9701-00D0B70C3E28")]
    public enum CrShowFindDialogTab {
        
        crShowFindTabFind = 0,
        
        crShowFindTabReplace = 1,
    }
}
