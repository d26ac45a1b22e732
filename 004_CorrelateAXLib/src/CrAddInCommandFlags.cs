/*
 * Options for running an add-in command, expressed as bit values.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrAddInCommandFlags
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("9871F090-729A-11D4-9701-00D0B70C3E28")]
    public enum CrAddInCommandFlags {
        
        crAddInDoDefault = 0,
        
        crAddInNoPrompt = 1,
        
        crAddInPrompt = 2,
        
        crAddInNoErrorMsg = 4,
        
        /// <summary>
        /// 5 is 1 | 4, so crAddInNoUI also sets the crAddInNoPrompt and crAddInNoErrorMsg bits.
        /// </summary>
        crAddInNoUI = 5,
        
        crAddInNoRefresh = 8,
    }
}
