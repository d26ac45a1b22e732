/*
 * Exposes a creatable COM file object whose single member hands back a CorAxFile. The call is
 * forwarded by the runtime's COM interop to the native class with this GUID.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// The class CorFileClass provides the default interface ICorFile of the COM class CorFile.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("E8D74670-C49D-4114-87A6-35DAC9BF8CC2")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class CorFileClass : ICorFile, CorFile {
        
        /// <summary>
        /// The result comes back marshaled as a COM interface pointer. DispId 20 identifies the
        /// call for late binding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CorAxFile CreateCorAxFile();
    }
}
