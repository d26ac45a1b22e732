// Stand-in for the SharePoint add-in's node of a document item (what CustomItem.AddIn gives for a SharePoint
// document), which can't be had here: check-in and check-out of the document in the add-in stand-in's store, taking
// it local, copying it to the file system, removing it, and the SPS2_* item attributes the add-in sets.
// Members that no job calls throw NotSupportedException.
using System;
using System.IO;
using System.Runtime.InteropServices;
using CorrelateAXLib;
using SHAREPOINT2Lib;

namespace CorrelateAXStandIn
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class SharePoint2NodeStandIn : SharePoint2Node, ICorAxCopy2FSNode
    {
        /// <summary>The clsid of the custom items that stand for SharePoint documents.</summary>
        public const string ClsId = "{D14403BC-CFE1-440A-A9FD-982FA7EF005E}";

        private readonly SharePoint2AddInStandIn _addIn;
        private readonly string _url;

        public SharePoint2NodeStandIn(SharePoint2AddInStandIn addIn, string documentUrl)
        {
            _addIn = addIn;
            _url = documentUrl;
        }

        public ICorAxMetadata Metadata { get { return _addIn.MetadataOf(_url); } }

        public void CheckIn(CrCheckInActionFlags Action, string Comment, CrAddInCommandFlags Flags) { _addIn.CheckInDocument(_url); }
        public void CheckOut(CrAddInCommandFlags Flags) { _addIn.CheckOutDocument(_url); }
        public void UndoCheckOut(CrAddInCommandFlags Flags) { _addIn.CheckInDocument(_url); }

        /// <summary>Copies the document into a new local folder and gives the local file, named the Windows way as the add-in does.</summary>
        public string TakeLocal(CrTakeLocalAction Action, int Flags)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string local = Path.Combine(folder, Path.GetFileName(_addIn.LocalPath(_url)));
            File.Copy(_addIn.LocalPath(_url), local);
            return local.Replace('/', '\\');
        }

        public void CopyToFileSystem(string Destination) { File.Copy(_addIn.LocalPath(_url), Destination); }

        public void RemoveDocument()
        {
            string file = _addIn.LocalPath(_url);
            new SiteDocument(file).Delete();
            File.Delete(file);
        }

        /// <summary>The item attributes the add-in sets on a document item; null for others.</summary>
        internal object Attribute(string name)
        {
            switch (name)
            {
                case "SPS2_Url": return _url;
                case "SPS2_IsOnline": return true;
                case "SPS2_IsCheckedOut": return CheckedOutBy != "";
                case "SPS2_CheckedOutby": return CheckedOutBy;
                case "_SPS2_AllowCheckOut": return _addIn.CanCheckOutDocument(_url);
                case "_SPS2_AllowCheckIn":
                case "_SPS2_AllowUndoCheckOut": return _addIn.IsCheckedOutToMe(_url);
                default: return null;
            }
        }

        private string CheckedOutBy { get { return new SiteDocument(_addIn.LocalPath(_url)).CheckedOutBy; } }
    }
}
