// Stand-in for the CorrelateAX SharePoint add-in ("SharePoint2AddIn"), which can't be had here, nor a SharePoint site:
// a document store under a local folder that stands for one site (SiteUrl, on this machine). The folders at the top
// of SiteFolder are the document libraries, folders below them are folders, files are documents. Paths and URLs are
// read server-relative ("/Shared Documents/a.txt") or absolute ("http://localhost/Shared Documents/a.txt").
// Sign-in succeeds only for the account set up in AccountName/AccountPassword (the domain is not checked) and holds
// for the whole process, as the add-in keeps the user's session; every call on the store throws
// UnauthorizedAccessException until signed in. The host sets the static settings before it uses the store; the control
// hands one add-in per map out under "SharePoint2AddIn". Beside each document the site keeps a hidden file
// ".<name>.xml" (SiteDocument: who has it checked out, its metadata set and values); a library's metadata definition
// lies in its hidden file ".metadata.xml" (see MetadataStandIn.cs). Hidden files and folders are not listed.
// Members that no job calls throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Runtime.InteropServices;
using CorrelateAXLib;
using SHAREPOINT2Lib;

namespace CorrelateAXStandIn
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class SharePoint2AddInStandIn : SharePoint2AddIn, ICorAxDms
    {
        /// <summary>The URL of the site the store stands for; it must name this machine.</summary>
        public static string SiteUrl = "http://localhost";
        /// <summary>The local folder that holds the site's document libraries.</summary>
        public static string SiteFolder = "";
        public static string AccountName = "";
        public static string AccountPassword = "";

        private static string _user = "";
        private static bool _signedIn;
        private string _rootWebUrl;

        /// <summary>The map that hands this add-in out; its file is the map's document on the site.</summary>
        internal MapStandIn Map;

        public string RootWebUrl { get { return _rootWebUrl ?? SiteUrl; } set { _rootWebUrl = value; } }
        public string UserName { get { return _signedIn ? _user : ""; } }

        public bool Login(string UserName, string Password, string Domain) { return SignIn(UserName, Password); }
        public void SetCredentials(string UserName, string Password, string Domain) { SignIn(UserName, Password); }
        public bool TestCredentials(string UserName, string Password) { return SignIn(UserName, Password); }
        public void Logout(CrAddInCommandFlags Flags) { _signedIn = false; _user = ""; }

        public bool FolderInfo(string FolderUrl) { return Directory.Exists(LocalPath(FolderUrl)); }
        public bool FileInfo(string FileUrl) { return File.Exists(LocalPath(FileUrl)); }

        /// <summary>Folders of "path#id": the libraries ("name#url#8", url from the server's root) at the site's root, else
        /// "name#url#10" (url from the site's root).</summary>
        public object GetFolders(ref string Path)
        {
            string folder = LocalPath(Path);
            bool libraries = folder == SiteFolderPath;
            return Directory.GetDirectories(folder).Where(Listed).OrderBy(d => d, StringComparer.OrdinalIgnoreCase)
                .Select(d => System.IO.Path.GetFileName(d) + "#" + (libraries ? ServerRelativeUrl(d) + "#8" : SiteRelativeUrl(d) + "#10")).ToArray();
        }

        /// <summary>Documents of "path#id" as "title#file#size"; the title is the file name without its extension.</summary>
        public object GetFiles(ref string Path)
        {
            return Directory.GetFiles(LocalPath(Path)).Where(Listed).OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                .Select(f => System.IO.Path.GetFileNameWithoutExtension(f) + "#" + System.IO.Path.GetFileName(f) + "#" + new System.IO.FileInfo(f).Length)
                .ToArray();
        }

        /// <summary>Copies a local file to the document TargetUrl names, or into the folder it names, with its metadata; returns its URL.</summary>
        public string UploadToWSS(string TargetUrl, string LocalFile, ICorAxMetadata Metadata)
        {
            string target = LocalPath(TargetUrl);
            if (Directory.Exists(target))
                target = System.IO.Path.Combine(target, System.IO.Path.GetFileName(LocalFile));
            File.Copy(LocalFile, target, true);
            var document = new SiteDocument(target);
            var metadata = Metadata as MetadataStandIn;
            document.SetName = metadata == null ? "" : metadata.DefinitionSetName;
            document.Values = metadata == null ? new Dictionary<string, object>() : metadata.Values;
            document.Save();
            Uri site = new Uri(RootWebUrl);
            return site.GetLeftPart(UriPartial.Authority) + ServerRelativeUrl(target);
        }

        /// <summary>The metadata definition of the library that holds the folder, or null when it has none.</summary>
        public object GetMetaDataDefinitions(string FolderUrl)
        {
            for (string folder = LocalPath(FolderUrl); folder.Length > SiteFolderPath.Length; folder = System.IO.Path.GetDirectoryName(folder))
            {
                string file = System.IO.Path.Combine(folder, ".metadata.xml");
                if (File.Exists(file))
                {
                    var definition = new XmlDocument();
                    definition.LoadXml(File.ReadAllText(file));
                    return new MetadataDefStandIn(definition.DocumentElement);
                }
            }
            return null;
        }

        /// <summary>The metadata the site keeps with a document, or null when it has none.</summary>
        internal ICorAxMetadata MetadataOf(string documentUrl)
        {
            string file = LocalPath(documentUrl);
            var document = new SiteDocument(file);
            var definition = GetMetaDataDefinitions(documentUrl.Substring(0, documentUrl.LastIndexOf('/') + 1)) as MetadataDefStandIn;
            if (definition == null || document.SetName == "")
                return null;
            var metadata = new MetadataStandIn((MetadataDefSetsStandIn)definition.DefinitionSets, document.SetName);
            metadata.Values = document.Values;
            return metadata;
        }

        public void SetMetadataOnKmap() { Map.Metadata = MetadataOf(MapUrl); }

        // The map's check-out state is its document's on the site.
        private string MapUrl { get { return Map != null && Map.FilePath.Contains("://") ? Map.FilePath : null; } }
        public bool CanAddToSharePoint { get { return _signedIn; } }
        public bool CanCheckOut { get { return MapUrl != null && CanCheckOutDocument(MapUrl); } }
        public bool CanCheckIn { get { return MapUrl != null && IsCheckedOutToMe(MapUrl); } }
        public bool CanUndoCheckOut { get { return CanCheckIn; } }
        public void CheckOut(CrAddInCommandFlags Flags) { CheckOutDocument(MapUrl); }
        public void CheckIn(CrCheckInActionFlags Action, string Comment, CrAddInCommandFlags Flags) { CheckInDocument(MapUrl); }
        public void UndoCheckOut(CrAddInCommandFlags Flags) { CheckInDocument(MapUrl); }

        internal bool CanCheckOutDocument(string url)
        {
            return _signedIn && FileInfo(url) && new SiteDocument(LocalPath(url)).CheckedOutBy == "";
        }

        internal bool IsCheckedOutToMe(string url)
        {
            return _signedIn && FileInfo(url) && string.Equals(new SiteDocument(LocalPath(url)).CheckedOutBy, _user, StringComparison.OrdinalIgnoreCase);
        }

        internal void CheckOutDocument(string url)
        {
            if (!CanCheckOutDocument(url))
                throw new InvalidOperationException(url + " can't be checked out.");
            SetCheckedOutBy(url, _user);
        }

        /// <summary>Check-in and undoing a check-out both end the user's check-out.</summary>
        internal void CheckInDocument(string url)
        {
            if (!IsCheckedOutToMe(url))
                throw new InvalidOperationException(url + " is not checked out to " + _user + ".");
            SetCheckedOutBy(url, "");
        }

        private void SetCheckedOutBy(string url, string user)
        {
            var document = new SiteDocument(LocalPath(url));
            document.CheckedOutBy = user;
            document.Save();
        }

        private static bool Listed(string path) { return !System.IO.Path.GetFileName(path).StartsWith("."); }

        private bool SignIn(string user, string password)
        {
            _signedIn = IsSite() && AccountName != "" && string.Equals(user, AccountName, StringComparison.OrdinalIgnoreCase) && password == AccountPassword;
            _user = _signedIn ? user : "";
            return _signedIn;
        }

        private bool IsSite()
        {
            return string.Equals(RootWebUrl.TrimEnd('/'), SiteUrl.TrimEnd('/'), StringComparison.OrdinalIgnoreCase);
        }

        private static string SiteFolderPath { get { return System.IO.Path.GetFullPath(SiteFolder).TrimEnd(System.IO.Path.DirectorySeparatorChar); } }

        private static string SitePath { get { return Uri.UnescapeDataString(new Uri(SiteUrl).AbsolutePath).Trim('/'); } }

        /// <summary>The local path of a server-relative or absolute URL on the site ("#..." cut off).</summary>
        internal string LocalPath(string url)
        {
            if (!_signedIn || !IsSite())
                throw new UnauthorizedAccessException("Not signed in to " + RootWebUrl + ".");
            string path = (url ?? "").Split('#')[0];
            if (path.Contains("://"))
            {
                var uri = new Uri(path);
                if (Uri.Compare(uri, new Uri(SiteUrl), UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) != 0)
                    throw new ArgumentException(url + " is not on the site " + SiteUrl + ".");
                path = Uri.UnescapeDataString(uri.AbsolutePath);
            }
            path = path.Replace('\\', '/').Trim('/');
            if (SitePath != "")
            {
                if (!(path + "/").StartsWith(SitePath + "/", StringComparison.OrdinalIgnoreCase))
                    throw new ArgumentException(url + " is not on the site " + SiteUrl + ".");
                path = path.Substring(SitePath.Length).Trim('/');
            }
            string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Any(p => p == "." || p == ".."))
                throw new ArgumentException(url + " leaves the site.");
            return System.IO.Path.Combine(new[] { SiteFolderPath }.Concat(parts).ToArray());
        }

        /// <summary>"/site path/library/folder/..." of a local path inside the site folder.</summary>
        private static string ServerRelativeUrl(string local)
        {
            return (SitePath == "" ? "" : "/" + SitePath) + SiteRelativeUrl(local);
        }

        /// <summary>"/library/folder/..." of a local path inside the site folder.</summary>
        private static string SiteRelativeUrl(string local)
        {
            return System.IO.Path.GetFullPath(local).Substring(SiteFolderPath.Length).Replace(System.IO.Path.DirectorySeparatorChar, '/');
        }

        public bool CanSyncLocal { get { return false; } }
        public bool CanTakeLocal { get { return false; } }
        public bool CanAuditTrail { get { return false; } }
        public bool CanCreateItem { get { return false; } }
        public bool CanESignature { get { return false; } }
        public bool CanInsertFolder { get { return false; } }
        public bool UseArchive { get { return false; } }
        public bool UseAuditTrail { get { return false; } }
        public bool UseESignature { get { return false; } }
        public bool UseNewProjectUI { get { return false; } }
        public bool UsePublish { get { return false; } }
        public string DocumentsLocation { get { return ""; } }
        public string ProjectLocation { get { return ""; } }
        public string SolutionsFilesFolder { get { return ""; } }
    }

    /// <summary>What the site keeps beside a document in its hidden file: who has it checked out, its metadata set and values.</summary>
    internal class SiteDocument
    {
        private readonly string _stateFile;
        public string CheckedOutBy = "";
        public string SetName = "";
        public Dictionary<string, object> Values = new Dictionary<string, object>();

        public SiteDocument(string file)
        {
            _stateFile = Path.Combine(Path.GetDirectoryName(file), "." + Path.GetFileName(file) + ".xml");
            if (File.Exists(_stateFile))
            {
                var state = new XmlDocument();
                state.LoadXml(File.ReadAllText(_stateFile));
                CheckedOutBy = state.DocumentElement.GetAttribute("checkedOutBy");
                SetName = state.DocumentElement.GetAttribute("set");
                MapStandIn.ReadAttributes(state.DocumentElement, Values);
            }
        }

        public void Save()
        {
            using (XmlWriter w = XmlWriter.Create(_stateFile))
            {
                w.WriteStartElement("document");
                w.WriteAttributeString("checkedOutBy", CheckedOutBy);
                w.WriteAttributeString("set", SetName);
                MapStandIn.WriteAttributes(w, Values);
                w.WriteEndElement();
            }
        }

        /// <summary>Removes the document's hidden file with the document.</summary>
        public void Delete() { File.Delete(_stateFile); }
    }
}
