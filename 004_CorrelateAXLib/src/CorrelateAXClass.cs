/*
 * Declares the managed face of the CorrelateAX COM control as one imported class. Every event,
 * method and property is extern and runtime-implemented, so each call goes to the COM object
 * created from the class Guid. The class joins the control's own interface with a print manager
 * and a license manager. It raises events from three source interfaces, and adding a handler makes
 * the runtime hook the control's connection point so callbacks reach the delegate. Results travel
 * through HRESULTs, and any failing HRESULT becomes an exception rather than a returned code.
 */
namespace CorrelateAXLib {
    using System;
    
    
    /// <summary>
    /// The class CorrelateAXClass provides the default interface ICorrelateAX of the COM class CorrelateAX.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("CorrelateAXLib.KMapEvents\0CorrelateAXLib.FindEvents\0CorrelateAXLib.IFindAllSink\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("4677D371-2010-11D4-AA2B-0090278FF795")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class CorrelateAXClass : ICorrelateAX, CorrelateAX, KMapEvents_Event, ICorPrintManager, ICorLicenseManager, FindEvents_Event, IFindAllSink_Event {
        
        /// <summary>
        /// The events from MapNew through OnGetDialog belong to the KMapEvents source interface
        /// listed first in ComSourceInterfaces. Each handler added is hooked to the control's
        /// connection point. Remove handlers before releasing the control so the runtime can
        /// disconnect them.
        /// </summary>
        public virtual extern event KMapEvents_MapNewEventHandler MapNew;
        
        public virtual extern event KMapEvents_MapOpenedEventHandler MapOpened;
        
        public virtual extern event KMapEvents_MapSavedEventHandler MapSaved;
        
        public virtual extern event KMapEvents_MapClosingEventHandler MapClosing;
        
        public virtual extern event KMapEvents_MapClosedEventHandler MapClosed;
        
        public virtual extern event KMapEvents_MapChangedEventHandler MapChanged;
        
        public virtual extern event KMapEvents_PathChangedEventHandler PathChanged;
        
        public virtual extern event KMapEvents_SelectionChangedEventHandler SelectionChanged;
        
        public virtual extern event KMapEvents_ControlDestroyingEventHandler ControlDestroying;
        
        /// <summary>
        /// The leading underscore is part of the event name, so handlers attach to _DragEnter,
        /// _BeforeDrop and _EditInPlaceChanged under exactly those names.
        /// </summary>
        public virtual extern event KMapEvents__DragEnterEventHandler _DragEnter;
        
        public virtual extern event KMapEvents__BeforeDropEventHandler _BeforeDrop;
        
        public virtual extern event KMapEvents__EditInPlaceChangedEventHandler _EditInPlaceChanged;
        
        public virtual extern event KMapEvents_OnContextMenuEventHandler OnContextMenu;
        
        public virtual extern event KMapEvents_OnContextMenuRawEventHandler OnContextMenuRaw;
        
        public virtual extern event KMapEvents_OnRightClickMenuEventHandler OnRightClickMenu;
        
        public virtual extern event KMapEvents_OnMultiSelectionEventHandler OnMultiSelection;
        
        public virtual extern event KMapEvents_ItemChangedEventHandler ItemChanged;
        
        public virtual extern event KMapEvents_ItemExpandedEventHandler ItemExpanded;
        
        public virtual extern event KMapEvents_ItemCollapsedEventHandler ItemCollapsed;
        
        public virtual extern event KMapEvents_ItemInsertedEventHandler ItemInserted;
        
        public virtual extern event KMapEvents_ItemDeletingEventHandler ItemDeleting;
        
        public virtual extern event KMapEvents_ItemActivatingEventHandler ItemActivating;
        
        public virtual extern event KMapEvents_ItemActivatedEventHandler ItemActivated;
        
        public virtual extern event KMapEvents_AddinsLoadedEventHandler AddinsLoaded;
        
        public virtual extern event KMapEvents_BeforeAddinsUnloadEventHandler BeforeAddinsUnload;
        
        public virtual extern event KMapEvents_OnGetDialogEventHandler OnGetDialog;
        
        /// <summary>
        /// In this class, MatchItem is the only event from FindEvents and FindAll is the only one
        /// from IFindAllSink. Both are wired through connection points the same way as the map
        /// events.
        /// </summary>
        public virtual extern event FindEvents_MatchItemEventHandler MatchItem;
        
        public virtual extern event IFindAllSink_FindAllEventHandler FindAll;
        
        /// <summary>
        /// Late-bound callers find a member by its DispId, so these numbers must match the
        /// control's type library. Changing one breaks IDispatch calls even though early-bound code
        /// still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern void UpdateExtensions();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern void UpdateSettings();
        
        /// <summary>
        /// FHidden hides this member from object browsers. It takes any COM object as IUnknown and
        /// returns another as IUnknown, so the caller must cast the result to the interface it
        /// needs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(105)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object get__CorAxNode([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object Node);
        
        /// <summary>
        /// A string parameter is marshaled as a BSTR, and a null managed string passes as a null
        /// BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void ChangePath([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Path);
        
        /// <summary>
        /// plStatus is out, so it needs no initial value. It receives whatever int the control
        /// writes for the menu command named by bstrName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void UIMenuQueryStatus([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, out int plStatus);
        
        /// <summary>
        /// lFlags is passed by value as a 32-bit int, and the control defines what its bits mean.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void UIMenuExecute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrName, int lFlags);
        
        /// <summary>
        /// The dialog comes back as a bare IUnknown, which must be cast before any member can be
        /// called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object FireOnGetDialog([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DialogName);
        
        /// <summary>
        /// The name and the int argument follow the getter form of a property with a parameter. C#
        /// callers invoke it as a method and pass the position in indx.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_PrimaryDms([System.Runtime.InteropServices.InAttribute()] int indx);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern void CTFS();
        
        /// <summary>
        /// ClsId is a BSTR, so a Guid has to be turned into text before the call, in whatever form
        /// the control parses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(107)]
        public virtual extern void SetPrimaryDms([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ClsId);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(108)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetPrimaryDms();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern void SetDmsSelection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string DMS);
        
        /// <summary>
        /// The outcome comes back as a bool. A COM error during the check still throws rather than
        /// yielding false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        public virtual extern bool ValidateLicense([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pbstrLic, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string company);
        
        /// <summary>
        /// pText is sent whole as one BSTR, so the full contents cross the COM boundary in a single
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        public virtual extern void SaveFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pPath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pText);
        
        /// <summary>
        /// The return type is BSTR, so the image comes back as text rather than as a byte array.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(112)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetImage();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(0x60020041)]
        public virtual extern void SelectRightClickMenu();
        
        /// <summary>
        /// KMap is read-only here. The control hands out its map object through this getter as a
        /// COM interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern KMap KMap {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Solutions, LicenseKey, LicenseKeyTemp and CompanyName are read-write BSTR properties.
        /// Each read is a separate call into the control, so read once and keep the value rather
        /// than reading inside a loop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern string Solutions {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern string LicenseKey {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// LicenseKeyTemp has its own DispId and accessors, so this class reads and writes it
        /// independently of LicenseKey.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern string LicenseKeyTemp {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// It follows the same BSTR get/set pattern as the properties above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern string CompanyName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This method has no DispId. pnCount goes in and comes back out. ppEmf is an IntPtr passed
        /// by value, so the control can only write into memory that ppEmf points at and cannot hand
        /// back a new pointer through it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetMetafileArray([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int pnCount, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr ppEmf);
        
        /// <summary>
        /// The LicenseIs checks return nothing, so the only result a caller sees is a normal return
        /// or a COMException from a failing HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LicenseIsActive();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LicenseIsEvaluation();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LicenseIsRetail();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LicenseIsFirstRun();
        
        /// <summary>
        /// The company to check is passed in as a BSTR argument rather than read from CompanyName
        /// in this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LicenseIsValidCompany([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrCompany);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LicenseWillSoonExpire();
        
        /// <summary>
        /// The expiry comes back as text, so a caller that parses it as a date must know the format
        /// the control uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string LicenseGetExpireTimeAsString();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string LicenseGetAsString();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string LicenseGetAsStringTemp();
        
        /// <summary>
        /// LicenseSetNew and LicenseSetNewTemp take the new license as a BSTR and return nothing,
        /// so any failure shows only as a thrown COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LicenseSetNew([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNewLicense);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LicenseSetNewTemp([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrNewLicense);
    }
}
