namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrTakeLocalAction
    /// </summary>
    public enum CrTakeLocalAction {
        
        crTakeLocalView = 0,
    }
}
