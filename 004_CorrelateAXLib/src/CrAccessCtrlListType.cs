/*
 * Lists the kinds of map operation an access control list can govern, from inserting and moving
 * items to editing metadata and browsing.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrAccessCtrlListType
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("CDE3D9C0-EE42-40FE-B457-764F3BF08DE0")]
    public enum CrAccessCtrlListType {
        
        /// <summary>
        /// Values run from 0 to 8 in sequence, so each is a single code and not a combinable bit.
        /// </summary>
        CrACL_InsertItem = 0,
        
        CrACL_ChangeText = 1,
        
        CrACL_InsertNewRootItem = 2,
        
        CrACL_ChangeRelation = 3,
        
        CrACL_MoveItem = 4,
        
        CrACL_DeleteItem = 5,
        
        CrACL_EmbedItem = 6,
        
        CrACL_ChangeMetadata = 7,
        
        CrACL_BrowseAll = 8,
    }
}
