/*
 * Declares CorFile, which can be created with new through its CoClass, over ICorFile. It also
 * declares two interfaces and an empty sequential struct that carry only their Guids or their
 * layout.
 */
namespace CorrelateAXLib {
    using System;
    using System.Runtime.InteropServices;
    
    
    [Guid("7D5A6DB0-E688-4B1F-BF51-A04BC7685CBB")]
    [CoClass(typeof(CorFileClass))]
    [ComImport()]
    public interface CorFile : ICorFile {
    }
    
    [TypeLibType(((short)(4160)))]
    [Guid("6980117F-DD55-41AA-B417-D94D4D5FE6D0")]
    [ComImport()]
    public interface CorAxFile {
    }
    
    [TypeLibType(((short)(4160)))]
    [Guid("B74AC23B-2D4C-49F9-BE6E-6CB8D955448C")]
    [ComImport()]
    public interface CorAxAccessCtrlListEntry {
    }
    
    [StructLayout(LayoutKind.Sequential, Pack=4)]
    public struct COROFFLINECOLPARAMS {
    }
}
