// Stand-in for the CorrelateAX SharePoint add-in ("SharePoint2AddIn"), which can't be had here, nor a SharePoint site:
// a document store under a local folder that stands for one site (SiteUrl, on this machine). The folders at the top
// of SiteFolder are the document libraries, folders below them are folders, files are documents. Paths and URLs are
// read server-relative ("/Shared Documents/a.txt") or absolute ("http://localhost/Shared Documents/a.txt").
// Sign-in succeeds only for the account set up in AccountName/AccountPassword (the domain is not checked); every call
// on the store throws UnauthorizedAccessException until signed in. The host sets the static settings before it uses
// the store; the control hands one add-in per map out under "SharePoint2AddIn".
// Members that no job calls throw NotSupportedException.
using System;
using System.IO;
using System.Linq;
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

        private string _rootWebUrl;
        private string _user = "";
        private bool _signedIn;

        public string RootWebUrl { get { return _rootWebUrl ?? SiteUrl; } set { _rootWebUrl = value; } }
        public string UserName { get { return _signedIn ? _user : ""; } }

        public bool Login(string UserName, string Password, string Domain) { return SignIn(UserName, Password); }
        public void SetCredentials(string UserName, string Password, string Domain) { SignIn(UserName, Password); }
        public bool TestCredentials(string UserName, string Password) { return SignIn(UserName, Password); }
        public void Logout(CrAddInCommandFlags Flags) { _signedIn = false; _user = ""; }

        public bool FolderInfo(string FolderUrl) { return Directory.Exists(LocalPath(FolderUrl)); }
        public bool FileInfo(string FileUrl) { return File.Exists(LocalPath(FileUrl)); }

        /// <summary>Folders of "path#id": the libraries ("name#url#8") at the site's root, else "name#url#10".</summary>
        public object GetFolders(ref string Path)
        {
            string folder = LocalPath(Path);
            string type = folder == SiteFolderPath ? "8" : "10";
            return Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.OrdinalIgnoreCase)
                .Select(d => System.IO.Path.GetFileName(d) + "#" + ServerRelativeUrl(d) + "#" + type).ToArray();
        }

        /// <summary>Documents of "path#id" as "title#file#size"; the title is the file name without its extension.</summary>
        public object GetFiles(ref string Path)
        {
            return Directory.GetFiles(LocalPath(Path)).OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
                .Select(f => System.IO.Path.GetFileNameWithoutExtension(f) + "#" + System.IO.Path.GetFileName(f) + "#" + new System.IO.FileInfo(f).Length)
                .ToArray();
        }

        /// <summary>Copies a local file to the document TargetUrl names, or into the folder it names; returns its URL. The metadata is not kept.</summary>
        public string UploadToWSS(string TargetUrl, string LocalFile, ICorAxMetadata Metadata)
        {
            string target = LocalPath(TargetUrl);
            if (Directory.Exists(target))
                target = System.IO.Path.Combine(target, System.IO.Path.GetFileName(LocalFile));
            File.Copy(LocalFile, target, true);
            Uri site = new Uri(RootWebUrl);
            return site.GetLeftPart(UriPartial.Authority) + ServerRelativeUrl(target);
        }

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
        private string LocalPath(string url)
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
            string relative = System.IO.Path.GetFullPath(local).Substring(SiteFolderPath.Length).Replace(System.IO.Path.DirectorySeparatorChar, '/');
            return (SitePath == "" ? "" : "/" + SitePath) + relative;
        }

        public bool CanAddToSharePoint { get { throw new NotSupportedException(); } }
        public bool CanCheckIn { get { throw new NotSupportedException(); } }
        public bool CanCheckOut { get { throw new NotSupportedException(); } }
        public bool CanUndoCheckOut { get { throw new NotSupportedException(); } }
        public bool CanSyncLocal { get { throw new NotSupportedException(); } }
        public bool CanTakeLocal { get { throw new NotSupportedException(); } }
        public bool CanAuditTrail { get { throw new NotSupportedException(); } }
        public bool CanCreateItem { get { throw new NotSupportedException(); } }
        public bool CanESignature { get { throw new NotSupportedException(); } }
        public bool CanInsertFolder { get { throw new NotSupportedException(); } }
        public bool UseArchive { get { throw new NotSupportedException(); } }
        public bool UseAuditTrail { get { throw new NotSupportedException(); } }
        public bool UseESignature { get { throw new NotSupportedException(); } }
        public bool UseNewProjectUI { get { throw new NotSupportedException(); } }
        public bool UsePublish { get { throw new NotSupportedException(); } }
        public string DocumentsLocation { get { throw new NotSupportedException(); } }
        public string ProjectLocation { get { throw new NotSupportedException(); } }
        public string SolutionsFilesFolder { get { throw new NotSupportedException(); } }
        public void CheckIn(CrCheckInActionFlags Action, string Comment, CrAddInCommandFlags Flags) { throw new NotSupportedException(); }
        public void CheckOut(CrAddInCommandFlags Flags) { throw new NotSupportedException(); }
        public void UndoCheckOut(CrAddInCommandFlags Flags) { throw new NotSupportedException(); }
        public void SetMetadataOnKmap() { throw new NotSupportedException(); }
        public object GetMetaDataDefinitions(string FolderUrl) { throw new NotSupportedException(); }
    }
}
