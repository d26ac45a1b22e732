/*
 * IDs for menu headings and their entries, encoded so a heading and its entries share a block of
 * values.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// Enum CrMenuEntryID
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("D5513355-36DA-11D4-AA3C-0090278FF795")]
    public enum CrMenuEntryID {
        
        /// <summary>
        /// Each heading is a multiple of 65536 (1 &lt;&lt; 16): KMap 65536, Edit 131072, Data
        /// 196608, Help 262144, Search 327680.
        /// </summary>
        CrMID_KMap = 65536,
        
        CrMID_New = 65546,
        
        CrMID_Open = 65556,
        
        CrMID_Save = 65566,
        
        CrMID_SaveAs = 65576,
        
        CrMID_SaveAsSolution = 65586,
        
        CrMID_PageSetup = 65596,
        
        CrMID_Print = 65606,
        
        CrMID_Properties = 65616,
        
        CrMID_Options = 65626,
        
        CrMID_Edit = 131072,
        
        /// <summary>
        /// Entries add steps of 10 to their heading; CrMID_Copy is 131072 + 40 = 131112.
        /// </summary>
        CrMID_Undo = 131082,
        
        CrMID_Redo = 131092,
        
        CrMID_Cut = 131102,
        
        CrMID_Copy = 131112,
        
        CrMID_Paste = 131122,
        
        CrMID_PasteSpecial = 131132,
        
        CrMID_SelectAll = 131142,
        
        CrMID_Delete = 131152,
        
        CrMID_Clear = 131162,
        
        CrMID_Find = 131172,
        
        CrMID_Replace = 131182,
        
        CrMID_ItemProperties = 131192,
        
        CrMID_Data = 196608,
        
        CrMID_Sort = 196618,
        
        CrMID_Expand = 196628,
        
        CrMID_Move = 196638,
        
        CrMID_Insert = 196648,
        
        CrMID_Help = 262144,
        
        CrMID_Topics = 262154,
        
        CrMID_About = 262164,
        
        CrMID_Search = 327680,
        
        CrMID_Gdtp = 327690,
        
        CrMID_Sps2 = 327700,
        
        /// <summary>
        /// 268435456 is 1 &lt;&lt; 28, above every other ID.
        /// </summary>
        CrMID_Last = 268435456,
    }
}
