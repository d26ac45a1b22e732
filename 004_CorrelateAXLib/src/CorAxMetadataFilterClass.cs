/*
 * Exposes a creatable COM metadata filter whose only member, ExecFunction, the runtime's COM
 * interop routes to the native class with this GUID.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// The class CorAxMetadataFilterClass provides the default interface ICorAxMetadataFilter of the COM class CorAxMetadataFilter.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("2B69AE65-39AE-4CB4-90D0-296AD6D8E175")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class CorAxMetadataFilterClass : ICorAxMetadataFilter, CorAxMetadataFilter {
        
        /// <summary>
        /// The method takes no arguments and returns nothing, so any effect happens inside the
        /// native object. DispId 100 is the number late-bound callers use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern void ExecFunction();
    }
}
