// Stand-in for the CorrelateAX map control, an ActiveX control that can't be had here. It registers itself as the
// object that `new CorrelateAXLib.CorrelateAX()` creates (see Register) and keeps a plain in-memory map (MapStandIn).
// Its licence members accept no key: a key that is set is refused and the control stays unlicensed.
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using CorrelateAXLib;

namespace CorrelateAXStandIn
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class CorrelateAXStandIn : CorrelateAX
    {
        private readonly MapStandIn _map;
        private string _solutions = "";
        private string _companyName = "";

        public CorrelateAXStandIn()
        {
            _map = new MapStandIn(this);
        }

        /// <summary>
        /// Registers the stand-in the way a COM server is registered: Mono asks ExtensibleClassFactory for an
        /// object-creation callback of CorrelateAXClass before it would call CoCreateInstance.
        /// </summary>
        public static void Register()
        {
            var table = (Hashtable)typeof(ExtensibleClassFactory)
                .GetField("hashtable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            table[typeof(CorrelateAXClass)] = new ObjectCreationDelegate(
                outer => Marshal.GetIUnknownForObject(new CorrelateAXStandIn()));
        }

        public KMap KMap { get { return _map; } }
        public string Solutions { get { return _solutions; } set { _solutions = value ?? ""; } }
        public string LicenseKey { get { return ""; } set { } }
        public string LicenseKeyTemp { get { return ""; } set { } }
        public string CompanyName { get { return _companyName; } set { _companyName = value ?? ""; } }
        public void SetDmsSelection(string DMS) { }
        public bool ValidateLicense(string pbstrLic, string company) { return false; }

        public void UpdateExtensions() { throw new NotSupportedException(); }
        public void UpdateSettings() { throw new NotSupportedException(); }
        public object get__CorAxNode(object Node) { throw new NotSupportedException(); }
        public void ChangePath(string Path) { throw new NotSupportedException(); }
        public void UIMenuQueryStatus(string bstrName, out int plStatus) { throw new NotSupportedException(); }
        public void UIMenuExecute(string bstrName, int lFlags) { throw new NotSupportedException(); }
        public object FireOnGetDialog(string DialogName) { throw new NotSupportedException(); }
        public string get_PrimaryDms(int indx) { throw new NotSupportedException(); }
        public void CTFS() { throw new NotSupportedException(); }
        public void SetPrimaryDms(string ClsId) { throw new NotSupportedException(); }
        public string GetPrimaryDms() { throw new NotSupportedException(); }
        public void SaveFile(string pPath, string pText) { throw new NotSupportedException(); }
        public string GetImage() { throw new NotSupportedException(); }
        public void SelectRightClickMenu() { throw new NotSupportedException(); }

        // The control's map events (KMapEvents_Event): declared so that a host can subscribe; the stand-in raises none.
        public event KMapEvents_MapNewEventHandler MapNew;
        public event KMapEvents_MapOpenedEventHandler MapOpened;
        public event KMapEvents_MapSavedEventHandler MapSaved;
        public event KMapEvents_MapClosingEventHandler MapClosing;
        public event KMapEvents_MapClosedEventHandler MapClosed;
        public event KMapEvents_MapChangedEventHandler MapChanged;
        public event KMapEvents_PathChangedEventHandler PathChanged;
        public event KMapEvents_SelectionChangedEventHandler SelectionChanged;
        public event KMapEvents_ControlDestroyingEventHandler ControlDestroying;
        public event KMapEvents__DragEnterEventHandler _DragEnter;
        public event KMapEvents__BeforeDropEventHandler _BeforeDrop;
        public event KMapEvents__EditInPlaceChangedEventHandler _EditInPlaceChanged;
        public event KMapEvents_OnContextMenuEventHandler OnContextMenu;
        public event KMapEvents_OnContextMenuRawEventHandler OnContextMenuRaw;
        public event KMapEvents_OnRightClickMenuEventHandler OnRightClickMenu;
        public event KMapEvents_OnMultiSelectionEventHandler OnMultiSelection;
        public event KMapEvents_ItemChangedEventHandler ItemChanged;
        public event KMapEvents_ItemExpandedEventHandler ItemExpanded;
        public event KMapEvents_ItemCollapsedEventHandler ItemCollapsed;
        public event KMapEvents_ItemInsertedEventHandler ItemInserted;
        public event KMapEvents_ItemDeletingEventHandler ItemDeleting;
        public event KMapEvents_ItemActivatingEventHandler ItemActivating;
        public event KMapEvents_ItemActivatedEventHandler ItemActivated;
        public event KMapEvents_AddinsLoadedEventHandler AddinsLoaded;
        public event KMapEvents_BeforeAddinsUnloadEventHandler BeforeAddinsUnload;
        public event KMapEvents_OnGetDialogEventHandler OnGetDialog;
    }
}
