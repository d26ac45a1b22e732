/*
 * Why a map changed: a new operation, undo, redo or close, numbered 0 to 3.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrMapChangeCause
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("4677D374-2010-11D4-AA2B-0090278FF795")]
    public enum CrMapChangeCause {
        
        crMapChangeNewOp = 0,
        
        crMapChangeUndo = 1,
        
        crMapChangeRedo = 2,
        
        crMapChangeClose = 3,
    }
}
