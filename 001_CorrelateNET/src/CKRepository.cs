/*
 * Models one document store in the resource tree and puts its different kinds behind one set of
 * calls. The kind string given at construction picks every branch: the local folder kinds
 * (FileSystem and CorrelateFiles) use System.IO, while SPS2003 goes through a SharePoint add-in
 * that Init looks up on the control object. Login state lives in _loggedin, which Login,
 * SetCredentials, TestCredentials and LogOut update, and which GetFolders and GetFiles check
 * before asking the add-in for listings. Listings come back as '#'-separated strings that are
 * parsed into CKTopologyResource and CKDocumentResource children of the start node. Most failures
 * are logged and reported as false or as an empty result.
 */
using System;

using System.IO;

using Microsoft.Win32;
using CorrelateAXLib;
using SHAREPOINT2Lib;
using WEBSERVICELib;
using System.Windows;
using System.Windows.Forms;


namespace Correlate.NET
{
    public class CKRepository : CKTopologyResource
    {
        #region Variables
        private string _username;
        private string _password;
        private string _domain;
        private bool _isActive;
        private string _repositorytype;
        /// <summary>
        /// Control object that Init takes the SharePoint add-in from. The third constructor
        /// supplies it; otherwise Init assigns CKUtil.CX.
        /// </summary>
        private CorrelateAX _corax;
        /// <summary>
        /// Set by Init, and only for SPS2003 when the KMap entry is a SharePoint2AddIn. The SPS2003
        /// branches test it for null before use, except ChangeServer.
        /// </summary>
        private SharePoint2AddIn _addinsp2;
        /// <summary>
        /// Local kinds start as logged in. SPS2003 starts false and follows the outcome of Login,
        /// TestCredentials and LogOut.
        /// </summary>
        private bool _loggedin;
        /// <summary>
        /// Records whether the last SPS2003 SetCredentials call went through without an exception.
        /// </summary>
        private bool _isCredentialsSet;
        /// <summary>
        /// Cleared when an SPS2003 Login or TestCredentials attempt fails. Login sets it back to
        /// true at the start of each attempt.
        /// </summary>
        private bool _isLastSharepointLoginOk;

        #endregion Variables
        #region Construction

        /// <summary>
        /// Local kinds need no sign-in and list their contents directly, so they start logged in
        /// and not topology-only; every other kind is topology-only. Init runs last because it
        /// reads the kind to decide whether to fetch the add-in.
        /// </summary>
        public CKRepository(string name, string repotype, string uri, string username, string password, string domain, bool isActive, CKResource parent) :
            base(name, parent)
        {
            _repositorytype = repotype;
            if (_repositorytype == "FileSystem" ||
                _repositorytype == "CorrelateFiles")
            {
                _loggedin = true;
                _topologyonly = false;
            }
            else
            {
                _topologyonly = true;
            }
            _uri = uri;
            _username = username;
            _password = password;
            _domain = domain;
            _isActive = isActive;
            Init();
        }

        /// <summary>
        /// Unlike the first constructor, the topology-only flag comes from the caller for every
        /// kind. Only the logged-in flag depends on the kind.
        /// </summary>
        public CKRepository(string name, string repotype, string uri, string username, string password, string domain, bool isActive, string topotype, string id, bool topologyonly, CKResource parent)
            : base(name, uri, topotype, id, topologyonly, parent)
        {
            _repositorytype = repotype;
            if (_repositorytype == "FileSystem" ||
                _repositorytype == "CorrelateFiles")
            {
                _loggedin = true;
            }
            _topologyonly = topologyonly;
            _username = username;
            _password = password;
            _domain = domain;
            _isActive = isActive;
            Init();
        }

        /// <summary>
        /// The chained constructor has already run Init, which assigned CKUtil.CX because no
        /// control was set yet. Assigning ca and calling Init again makes the add-in come from the
        /// supplied control. When ca is null, the second Init falls back to CKUtil.CX again.
        /// </summary>
        public CKRepository(string name, string repotype, string uri, string username, string password, string domain, bool isActive, string topotype, string id, bool topologyonly, CKResource parent, CorrelateAX ca)
            : this(name, repotype, uri, username, password, domain, isActive, topotype, id, topologyonly, parent)
        {
            _corax = ca;
            Init();
        }
        #endregion Constructors

        #region Properties

        public bool IsLoggedIn
        {
            get { return _loggedin; }
        }

        /// <summary>
        /// For LDDM and SPS2003, the add-in counts as loaded only when CKUtil.GetRegistryValue
        /// returns exactly "1" for that kind. Every other kind needs no add-in check and counts as
        /// loaded.
        /// </summary>
        public bool IsAddinLoaded
        {
            get
            {
                string is_loaded = "";
                switch (RepoType)
                {
                    case "LDDM":
                        is_loaded = CKUtil.GetRegistryValue(CKUtil.RegistryInfo.LDDM_IsLoaded);
                        break;
                    case "SPS2003":
                        is_loaded = CKUtil.GetRegistryValue(CKUtil.RegistryInfo.SharePoint_IsLoaded);
                        break;
                    default:
                        is_loaded = "1";
                        break;
                }
                if (is_loaded == "1")
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        }
        public string RepoType
        {
            get { return _repositorytype; }
        }

        public CorrelateAX CX
        {
            get { return _corax; }
        }

        public string URITemplates
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// True only for LDDM and SPS2003, the two kinds whose add-in state IsAddinLoaded checks.
        /// </summary>
        public bool IsDMS
        {
            get
            {
                switch (RepoType)
                {
                    case "LDDM":
                    case "SPS2003":
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        public string Server
        {
            get
            {
                string server = "";
                int i, j, k, l;

                switch (_repositorytype)
                {
                    case "FileSystem":
                        i = _uri.IndexOf(':');
                        if (i > 0)
                        {
                            server = _uri.Substring(0, i + 1);
                        }
                        else if (_uri.Length > 2 && _uri.Substring(0, 2) == @"\\")
                        {
                            j = _uri.IndexOf('\\', 2);
                            if (j > 0)
                            {
                                server = _uri.Substring(0, j + 1);
                            }
                        }
                        break;
                    default:
                        // k ends up just past "://", or at 0 when there is no scheme, so the '/'
                        // searched for next is the first one after the host. When there is no such
                        // '/', the whole URI is returned.
                        k = _uri.IndexOf("://");
                        if (k < 0)
                        {
                            k = 0;
                        }
                        else
                        {
                            k += 3;
                        }
                        l = _uri.IndexOf('/', k);
                        if (l < 0)
                        {
                            server = _uri;
                        }
                        else
                        {
                            server = _uri.Substring(0, l);
                        }
                        break;
                }

                return server;
            }
        }


        /// <summary>
        /// Absolute full root url
        /// </summary>
        public string AbsoluteRootUrl
        {
            // Uses the same drive and UNC rules as Server for FileSystem. For SPS2003 it matches
            // Server, except that a URI starting with \\ that also contains a '/' is cut after its
            // first backslash-separated name. Every other kind, LDDM and CorrelateFiles included,
            // yields "", which CKDocumentResource then puts in front of its id.
            get
            {
                string root = "";
                int i, j, k, l;

                switch (_repositorytype)
                {
                    case "FileSystem":
                        i = _uri.IndexOf(':');
                        if (i > 0)
                        {
                            root = _uri.Substring(0, i + 1);
                        }
                        else if (_uri.Length > 2 && _uri.Substring(0, 2) == @"\\")
                        {
                            j = _uri.IndexOf('\\', 2);
                            if (j > 0)
                            {
                                root = _uri.Substring(0, j + 1);
                            }
                        }
                        break;
                    case "SPS2003":
                        k = _uri.IndexOf("://");
                        if (k < 0)
                        {
                            k = 0;
                        }
                        else
                        {
                            k += 3;
                        }
                        l = _uri.IndexOf('/', k);
                        if (l < 0)
                        {
                            root = _uri;
                        }
                        else
                        {
                            if (_uri.Length > 2 && _uri.Substring(0, 2) == @"\\")
                            {
                                int m = _uri.IndexOf('\\', 2);
                                if (m > 0)
                                {
                                    root = _uri.Substring(0, m + 1);
                                }
                            }
                            else
                            {
                                root = _uri.Substring(0, l);
                            }
                        }
                        break;
                    default:
                        break;
                }
                return root;
            }
        }
        public string UN
        {
            get { return _username; }
            set { _username = value; }
        }

        public string PW
        {
            get { return _password; }
            set { _password = value; }
        }

        /// <summary>
        /// Nothing is stored under this name. The getter scrambles the current plain password on
        /// every read, and the setter unscrambles into _password. Both go through PasswordScrambler
        /// with the same seed literal; only Scramble takes the extra 20.
        /// </summary>
        public string EncryptedPW
        {
            get
            {
                return PasswordScrambler.Scramble(_password, "PW_SEED_PLACEHOLDER", 20);
            }
            set
            {
                 _password = PasswordScrambler.Unscramble(value, "PW_SEED_PLACEHOLDER");
            }
        }

        public string Domain
        {
            get { return _domain; }
            set { _domain = value; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Resolves the control object first. For SPS2003 it then fetches the add-in from KMap by
        /// name; the as-cast leaves _addinsp2 null if the entry is of another type, yet the method
        /// still returns true. FileSystem needs nothing more. Every other kind, and a missing
        /// control, return false, but only the missing control is logged.
        /// </summary>
        public bool Init()
        {
            if (_corax == null)
            {
                _corax = CKUtil.CX;
            }

            if (_corax != null)
            {
                switch (_repositorytype)
                {
                    case "SPS2003":
                        _addinsp2 = _corax.KMap["SharePoint2AddIn"] as SharePoint2AddIn;
                        return true;

                    case "FileSystem":
                        return true;
                }
            }
            else
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "Init", "No active Correlate contol");
            }
            return false;
        }

        /// <summary>
        /// For SPS2003, the connection counts as up when the add-in reports a non-empty RootWebUrl.
        /// FileSystem always passes, and every other kind, CorrelateFiles included, fails.
        /// </summary>
        public bool TestConnection()
        {
            string rooturl;
            switch (_repositorytype)
            {
                case "SPS2003":
                    if (_addinsp2 != null)
                    {
                        rooturl = _addinsp2.RootWebUrl;
                        if (rooturl.CompareTo("") != 0)
                        {
                            return true;
                        }
                    }
                    return false;
                case "FileSystem":
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Read from CKUtil on each access rather than stored per repository.
        /// </summary>
        public bool WorkOffline
        {
            get
            {
                return !CKUtil.GlobalOnline;
            }
        }
       
        public bool isLastSharepointLoginOk
        {
            get { return _isLastSharepointLoginOk; }
            set { _isLastSharepointLoginOk = value;  }
        } 

        /// <summary>
        /// For SPS2003, the last-login flag is set to true and then cleared if the add-in's Login
        /// returns false or throws. An exception is logged and treated like a refused login, and
        /// _loggedin takes the outcome. Without an add-in, the method returns false and leaves
        /// _loggedin unchanged. FileSystem always logs in; every other kind, CorrelateFiles
        /// included, returns false.
        /// </summary>
        public bool Login()
        {
            bool login_ok;

            switch (_repositorytype)
            {
                case "SPS2003":

                    _isLastSharepointLoginOk = true;
                    login_ok = true;
                    if (_addinsp2 != null)
                    {
                        bool login_outcome = true;
                        try
                        {
                            login_ok = _addinsp2.Login(UN, PW, Domain);
                            login_outcome = login_ok;
                        }
                        catch(Exception ex)
                        {
                            CKLog.Log(CKLog.CKLogType.Debug, "CKRepository", "Login", "ERROR: Could not log in using sp2 addin with error: " + ex.Message);
                            login_outcome = false;
                        }
                        if (login_outcome == false)
                        {
                            _isLastSharepointLoginOk = false;
                        }
                        _loggedin = login_outcome;
                        return login_outcome;
                    }
                    return false;

                case "FileSystem":
                    _loggedin = true;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reuses the stored credentials, and only when both the user name and the password are
        /// non-empty. The domain may be empty.
        /// </summary>
        public bool SetCredentials()
        {
            if (UN != "" && PW != "")
            {
                return SetCredentials(UN, PW, Domain);
            }
            return false;
        }

        /// <summary>
        /// The fields are overwritten before the kind is examined, so a failing or unsupported call
        /// still keeps the new values. The SPS2003 result, with a thrown exception counted as
        /// failure, is also stored in _isCredentialsSet.
        /// </summary>
        public bool SetCredentials(string username, string password, string domain)
        {
            _username = username;
            _password = password;
            _domain = domain;

            bool set_ok;
            switch (_repositorytype)
            {
                case "SPS2003":
                    if (_addinsp2 != null)
                    {
                        set_ok = true;
                        try
                        {
                            // While logged in, the add-in is not called at all; only the stored
                            // fields change and the call reports success.
                            if (!_loggedin)
                            {
                                _addinsp2.SetCredentials(username, password, domain);
                            }
                        }
                        catch (Exception ex)
                        {
                            CKLog.Log(CKLog.CKLogType.Debug, "CKRepository", "SetCredentials", "ERROR: Could not set credentials using sp2 addin with error: " + ex.Message);
                            set_ok = false;
                        }
                        _isCredentialsSet = set_ok;
                        return set_ok;
                    }
                    return false;

                case "FileSystem":
                    _loggedin = true;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Logs and returns false unless both the user name and the password are non-empty. For
        /// SPS2003, an existing login skips the add-in check and test_ok stays true. Otherwise the
        /// add-in tests the user name and password, without the domain. The outcome, with
        /// exceptions counted as failure, sets both _loggedin and the last-login flag.
        /// </summary>
        public bool TestCredentials()
        {
            if (UN != "" && PW != "")
            {
                bool test_ok;
                switch (_repositorytype)
                {
                    case "SPS2003":
                        if (_addinsp2 != null)
                        {
                            test_ok = true;
                            try
                            {
                                if (!IsLoggedIn)
                                {
                                    test_ok = _addinsp2.TestCredentials(UN, PW);
                                }
                            }
                            catch (Exception e)
                            {
                                CKLog.Log(CKLog.CKLogType.Debug, "CKRepository", "TestCredentials", "ERROR: Credentials was incorrect or it failed for other reasons using sp2 addin with error: " + e.Message);
                                test_ok = false;
                            }

                            _loggedin = test_ok;
                            isLastSharepointLoginOk = test_ok;
                            return test_ok;
                        }
                        return false;
                    case "FileSystem":
                        _loggedin = true;
                        return true;
                }
                return false;
            }
            else
            {
                CKLog.Log(CKLog.CKLogType.Debug, "CKRepository", "TestCredentials", "ERROR: Username or password not set" );
                return false;
            }
        }

        /// <summary>
        /// Asks the add-in to log out without prompting. _loggedin is cleared only on success, so
        /// after a failed logout the repository still counts as logged in. FileSystem returns true
        /// without changing _loggedin.
        /// </summary>
        public bool LogOut()
        {
            bool logout_ok;
            switch (_repositorytype)
            {
                case "SPS2003":
                    if (_addinsp2 != null)
                    {
                        logout_ok = true;
                        try
                        {
                            _addinsp2.Logout(CrAddInCommandFlags.crAddInNoPrompt);
                        }
                        catch (Exception e)
                        {
                            CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "Logout", "Could not log in using sp2 addin with error: " + e.Message);
                            logout_ok = false;
                        }
                        if (logout_ok)
                        {
                            _loggedin = false;
                        }
                        return logout_ok;
                    }
                    return false;
                case "FileSystem":
                    return true;
            }
            return false;
        }

        public bool IsValidServer
        {
            get
            {
                string matchurl = AbsolutURL;
                int j;
                switch (_repositorytype)
                {
                    case "SPS2003":
                        if (_addinsp2 != null)
                        {
                            string rooturl = _addinsp2.RootWebUrl;
                            if (rooturl.EndsWith("/"))
                            {
                                // The string ends with '/', so removing from its last '/' drops
                                // only that one character.
                                rooturl = rooturl.Remove(rooturl.LastIndexOf('/'));
                            }
                            string matchurl2 = matchurl;
                            if (matchurl2.EndsWith("/"))
                            {
                                matchurl2 = matchurl2.Remove(matchurl2.LastIndexOf('/'));
                            }
                            string[] roots = rooturl.Split('/');
                            string[] matches = matchurl2.Split('/');
                            for (j = 0; j < roots.Length; j++)
                            {
                                // Running out of segments in the node's URL before the root's
                                // segments are used up also counts as no match.
                                if (j >= matches.Length || matches[j].ToLower().CompareTo(roots[j].ToLower()) != 0)
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                        return false;
                    case "FileSystem":
                    case "CorrelateFiles":
                        if (matchurl.CompareTo("") != 0)
                        {
                            return true;
                        }
                        return false;
                }
                return false;
            }
        }

        /// <summary>
        /// FileSystem needs no change and succeeds. For SPS2003, the add-in is pointed at path only
        /// when its current root URL differs from _uri, ignoring case; when they match, path is not
        /// applied and the call still returns true. Without an add-in the dereference throws, and
        /// the catch returns false. Other kinds, CorrelateFiles included, log a warning and fail.
        /// </summary>
        public bool ChangeServer(string path)
        {
            try
            {
                switch (_repositorytype)
                {
                    case "FileSystem":
                        break;
                    case "SPS2003":
                        string rootWebUrl = _addinsp2.RootWebUrl.ToLower();
                        string repoUri = _uri.ToLower();
                        if (rootWebUrl != repoUri)
                        {
                            _addinsp2.RootWebUrl = path;
                        }
                        break;
                    default:
                        CKLog.Log(CKLog.CKLogType.Warning, "CKRepository", "ChangeServer", "Invalid repository selection");
                        return false;

                }
            }
            catch (Exception ex)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "ChangeServer", ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// For SPS2003, the name gets a leading '/' when it lacks one (an empty name stays empty)
        /// and is checked through the add-in's FolderInfo. The local kinds pass the name straight
        /// to Directory.Exists, without joining it to _uri. An exception, a missing add-in or an
        /// unknown kind all end in false.
        /// </summary>
        public bool FolderExists(string foldername)
        {
            string folder;
            try
            {
                switch (_repositorytype)
                {
                    case "SPS2003":
                        if (_addinsp2 != null)
                        {
                            folder = "";
                            if (foldername.Length > 0 && (@"/" != foldername[0].ToString()))
                            {
                                folder = "/" + foldername;
                            }
                            else
                            {
                                folder = foldername;
                            }

                            if (_addinsp2.FolderInfo(folder))
                            {
                                return true;
                            }
                            return false;
                        }
                        break;
                    case "CorrelateFiles":
                    case "FileSystem":
                        if (Directory.Exists(foldername))
                        {
                            return true;
                        }
                        return false;
                    default:
                        CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "FolderExists", _repositorytype + " is an invalid repository type");
                        break;
                }
            }
            catch (Exception ex)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "FolderExists", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Adds the subfolders of start as child topology nodes of start. When start is this
        /// repository, the listing is skipped once _isfoldersuptodate is set; for any other start
        /// node it always runs.
        /// </summary>
        public override void GetFolders(string relativeuri, CKTopologyResource start)
        {
            if ((start == this && !_isfoldersuptodate) || start != this)
            {
                try
                {
                    string[] folders;
                    ICorAxDms dms;
                    switch (_repositorytype)
                    {
                        case "SPS2003":
                            if (_addinsp2 != null)
                            {
                                dms = _addinsp2 as ICorAxDms;
                                // Login is tried only when not already logged in, and a failed
                                // login skips the listing without a log entry.
                                if (IsLoggedIn || (!IsLoggedIn && Login()))
                                {
                                    _corax.SetDmsSelection("SPS2003");

                                    //Remove Topologyserver from path and add target folders id
                                    string newuri = start.AbsolutURL.Substring(this.Server.Length);
                                    if (newuri == "/" || newuri == "//")
                                    {
                                        newuri = "";
                                    }
                                    if (newuri != "")
                                    {
                                        if (newuri.EndsWith(@"/"))
                                        {
                                            newuri = newuri.Substring(0, newuri.Length - 1);
                                        }
                                        if (newuri.StartsWith(@"/"))
                                        {
                                            newuri = newuri.Substring(1);
                                            if (newuri.StartsWith(@"/"))
                                            {
                                                newuri = newuri.Substring(1);
                                            }
                                        }
                                        relativeuri = newuri + "#" + start.ID2;
                                    }

                                    // The add-in receives the path by reference and returns
                                    // '#'-separated entries, which are sorted as whole strings
                                    // before children are added.
                                    folders = (string[])dms.GetFolders(ref relativeuri);

                                    if (folders != null && folders.Length > 0)
                                    {
                                        Array.Sort(folders);
                                    }
                                    string foldername;
                                    string containertype=null;
                                    string id="";
                                    bool isreadable=true;
                                    int startpos, pos, partIndex = 0;
                                    string val=null;
                                    if (folders != null)
                                    {
                                        foreach (string path in folders)
                                        {
                                            // Every per-entry value is reset here because these
                                            // variables are declared outside the loop.
                                            foldername = path;
                                            val=path;
                                            pos = 0;
                                            startpos = 0;
                                            isreadable = true;
                                            partIndex = 0;
                                            id = "";
                                            containertype = null;
                                            // Splits an entry on '#'. Part 0 is the folder name,
                                            // each middle part overwrites val, and the last part
                                            // is a numeric container code; id keeps that code as
                                            // text, and the switch maps it to a type name.
                                            // Name#/path#8 gives name Name, val /path, id 8, type
                                            // DocLib and not readable. A two-part entry Name#X
                                            // keeps the whole entry as val, takes X as the type
                                            // text and leaves the id empty. An entry without '#'
                                            // serves as both name and val, with a null type.
                                            while (startpos < path.Length || startpos == -1)
                                            {
                                                pos = path.IndexOf("#", startpos);
                                                if (pos == -1)
                                                {
                                                    if (partIndex == 1)
                                                    {
                                                        containertype = path.Substring(startpos, path.Length - startpos);
                                                        break;
                                                    }
                                                    else if (partIndex == 0)
                                                    {
                                                        val = path;
                                                        foldername = val;
                                                        break; 
                                                    }
                                                    else
                                                    {
                                                        id = path.Substring(startpos, path.Length - startpos);
                                                        // A last part that is not a 16-bit number makes
                                                        // Int16.Parse throw. The outer catch logs it, and no
                                                        // entries after it are added.
                                                        int ctval = Int16.Parse(id);
                                                        switch (ctval)
                                                        {
                                                            case 1:
                                                                containertype = "Topics";
                                                                break;
                                                            case 2:
                                                                containertype = "Topic";
                                                                break;
                                                            case 3:
                                                                containertype = "News";
                                                                break;
                                                            case 4:
                                                                containertype = "SiteDir";
                                                                break;
                                                            case 5:
                                                                containertype = "Site";
                                                                break;
                                                            case 6:
                                                                containertype = "MySite";
                                                                break;
                                                            // Library and folder entries get a leading '/' on
                                                            // val and are marked not readable.
                                                            case 8:
                                                                containertype = "DocLib";
                                                                if (val.StartsWith(@"/") == false)
                                                                {
                                                                    val = "/" + val;
                                                                }
                                                                isreadable = false;
                                                                break;
                                                            case 10:
                                                                containertype = "Folder";
                                                                if (val.StartsWith(@"/") == false)
                                                                {
                                                                    val = "/" + val;
                                                                }
                                                                isreadable = false;
                                                                break;
                                                            default:
                                                                containertype = "Unknown";
                                                                break;
                                                        }
                                                    }
                                                    break;
                                                }
                                                if (partIndex == 0)
                                                {
                                                    foldername = path.Substring(0, pos);
                                                }
                                                else
                                                {
                                                    val = path.Substring(startpos, pos - startpos);
                                                }

                                                partIndex++;
                                                // Steps past the '#' so the next search starts at
                                                // the following part.
                                                pos++;
                                                startpos = pos;
                                            }
                                            
                                            // Each entry becomes a child node of start, whichever
                                            // case ended the loop.
                                            start.AddTopologyResource(new CKTopologyResource(foldername,val,containertype,id,isreadable,start));
                                        }
                                    }
                                }
                                break;
                            }
                            // Reached only when there is no add-in, so the listing yields nothing.
                            return;

                        // The local listing ignores start's own URL and builds the folder from
                        // _uri and relativeuri, turning '/' into '\' with a single backslash
                        // between the two. _uri C:\Repo with relativeuri a/b gives C:\Repo\a\b. A
                        // missing folder returns with no children.
                        case "FileSystem":
                            string slash;
                            if (_uri.Length > 0 && _uri[_uri.Length - 1] == '\\')
                            {
                                slash = "";
                            }
                            else
                            {
                                slash = @"\";
                            }
                            string folder;
                            folder = _uri + slash + relativeuri.Replace("/", @"\");
                            if (!Directory.Exists(folder))
                                return;
                            string[] dirs = Directory.GetDirectories(folder);
                            string dirname;
                            foreach (string dir in dirs)
                            {
                                // Only the leaf name of each subdirectory becomes a child node.
                                dirname = Path.GetFileName(dir);
                                if (dirname.StartsWith(@"\"))
                                {
                                    dirname = dirname.Remove(0, 1);
                                }
                                start.AddTopologyResource(new CKTopologyResource(dirname, start));
                            }
                            break;
                        // Uses the same path rules as FileSystem, but leaves out any subfolder
                        // named exactly My Correlate.
                        case "CorrelateFiles":
                            string slash2;
                            if (_uri.Length > 0 && _uri[_uri.Length - 1] == '\\')
                            {
                                slash2 = "";
                            }
                            else
                            {
                                slash2 = @"\";
                            }
                            string folder2;
                            folder2 = _uri + slash2 + relativeuri.Replace("/", @"\");
                            if (!Directory.Exists(folder2))
                                return;
                            string[] dirs2 = Directory.GetDirectories(folder2);
                            foreach (string dir2 in dirs2)
                            {
                                if (Path.GetFileName(dir2) != "My Correlate")
                                {
                                    string dirname2 = Path.GetFileName(dir2);
                                    start.AddTopologyResource(new CKTopologyResource(dirname2, start));
                                }
                            }
                            break;
                        default:
                            CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "GetFolders", _repositorytype + " is an invalid repository type");
                            break;
                    }
                }
                catch (Exception ex)
                {
                    CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "GetFolders", ex.Message);
                }
            }
        }

        /// <summary>
        /// Path.GetTempFileName creates an empty, uniquely named file in the temp folder, so the
        /// returned path already exists.
        /// </summary>
        public string NewTempFilePath()
        {
            return System.IO.Path.GetTempFileName();
        }

        /// <summary>
        /// Always returns a CKMetadataDef. It wraps null for FileSystem, for unknown kinds, without
        /// an add-in, or when the add-in call or cast throws.
        /// </summary>
        public CKMetadataDef GetFolderMetadataDefinition(string foldername)
        {
            ICorAxMetadataDef metadatadefinition = null;
            try
            {
                switch (_repositorytype)
                {
                    case "SPS2003":
                        if (_addinsp2 != null)
                        {
                            metadatadefinition = (ICorAxMetadataDef)_addinsp2.GetMetaDataDefinitions(foldername);
                        }
                        break;
                    case "FileSystem":
                        CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "GetFolderMetadataDefinition", "Not implemented for FileSystem");
                        break;

                    default:
                        CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "GetFolderMetadataDefinition", _repositorytype + " is an invalid repository type");
                        break;
                }
            }
            catch (Exception ex)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "GetFolderMetadataDefinition", ex.Message);
            }
            return new CKMetadataDef(metadatadefinition);
        }

        public bool FileExists(string filename, string foldername)
        {
            try
            {
                string folder;
                string file;

                switch (_repositorytype)
                {
                    case "SPS2003":
                        if (_addinsp2 != null)
                        {
                            folder = "";
                            if (foldername.StartsWith(this.Server + "/"))
                            {
                                foldername = foldername.Substring(this.Server.Length);
                            }
                            if (foldername.Length > 0 && (@"/" != foldername[0].ToString()))
                            {
                                folder = "/" + foldername;
                            }
                            else
                            {
                                folder = foldername;
                            }
                            file = folder + "/" + filename;
                            if (_addinsp2.FileInfo(file))
                            {
                                return true;
                            }
                            return false;
                        }
                        break;
                    case "CorrelateFiles":
                    case "FileSystem":
                        if (File.Exists(foldername + @"\" + filename))
                        {
                            return true;
                        }
                        return false;
                    default:
                        CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "FileExists", _repositorytype + " is an invalid repository type");
                        break;
                }
            }
            catch (Exception ex)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "FileExists", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// For SPS2003, the local file and metaData.Metadata go to the add-in's UploadToWSS, and
        /// success means no exception was thrown. For FileSystem, targetUrl is a local destination
        /// path and metaData is not used. Other kinds, CorrelateFiles included, log an error and
        /// return false.
        /// </summary>
        public bool UploadFile(string targetUrl, string localFileToUploadPath, CKMetadata metaData)
        {
            bool result = false;
            try
            {
                switch (_repositorytype)
                {
                    case "SPS2003":
                        if (_addinsp2 != null)
                        {
                            _addinsp2.UploadToWSS(targetUrl, localFileToUploadPath, metaData.Metadata);
                            result = true;
                        }
                        break;
                    case "FileSystem":
                        try
                        {
                            FileInfo fi = new FileInfo(localFileToUploadPath);
                            // Opening and closing the source first makes an unreadable file fail
                            // before any copy starts. CopyTo without an overwrite flag also throws
                            // when the target exists. Both cases are logged and return false.
                            fi.OpenRead().Close();
                            fi.CopyTo(targetUrl);
                            result = true;
                        }
                        catch(Exception ex)
                        {
                            CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "UploadFile", ex.Message);
                        }
                      break;
                    default:
                        CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "UploadFile", _repositorytype + " is an invalid repository type");
                        break;
                }
            }
            catch (Exception ex)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "UploadFile", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Adds the documents in start as CKDocumentResource children. It follows the same
        /// up-to-date rule as GetFolders but uses _isfilesuptodate.
        /// </summary>
        public override void GetFiles(string relativeuri, CKTopologyResource start)
        {
            if ((start == this && !_isfilesuptodate) || start != this)
            {
                try
                {
                    int toposplitpos;
                    string[] files;
                    string newuri;
                    ICorAxDms dms;
                    switch (_repositorytype)
                    {
                        case "SPS2003":
                            if (_addinsp2 != null)
                            {
                                dms = _addinsp2 as ICorAxDms;
                                if (IsLoggedIn || (!IsLoggedIn && Login()))
                                {
                                    toposplitpos = _uri.LastIndexOf(@".nsf");
                                    if (toposplitpos < 0)
                                    {
                                        toposplitpos = _uri.Length;
                                    }
                                    else
                                    {
                                        toposplitpos += 4;
                                    }

                                    newuri = start.AbsolutURL.Substring(this.Server.Length);
                                    if (newuri == "/")
                                    {
                                        newuri = "";
                                    }

                                    if (newuri != "")
                                    {
                                        if (newuri.EndsWith(@"/"))
                                        {
                                            newuri = newuri.Substring(0, newuri.Length - 1);
                                        }
                                        if (newuri.StartsWith(@"/"))
                                        {
                                            newuri = newuri.Substring(1);
                                        }
                                        relativeuri = newuri + "#" + start.ID2;
                                    }


                                    files = (string[])dms.GetFiles(ref relativeuri);

                                    if (files != null && files.Length > 0)
                                    {
                                        string ct = null;
                                        string file = null;
                                        string title = null;
                                        string[] split;
                                        int startpos = 0, pos, partIndex;
                                        foreach (string path in files)
                                        {
                                            title = null;
                                            // An entry with exactly three '#' parts uses part 0 as
                                            // the title (ct) and part 1 as the file name, with a
                                            // null document path. Other entries go through the
                                            // loop, where part 0 serves as both title and file
                                            // name. When a second part is also the last part, it
                                            // becomes title, which the constructor stores as
                                            // DOCPATH. Doc.docx#Notes gives Doc.docx as title and
                                            // file, with path Notes. An entry without '#' is used
                                            // whole. With four or more parts, the path stays null.
                                            split = path.Split('#');
                                            if (split.Length == 3)
                                            {
                                                ct = split[0];
                                                file = split[1];
                                            }
                                            else
                                            {

                                                partIndex = 0;
                                                startpos = 0;
                                                pos = 0;
                                                while (startpos < path.Length || startpos == -1)
                                                {
                                                    pos = path.IndexOf("#", startpos);
                                                    // A pos of -1 means the current part is the last
                                                    // one.
                                                    if (pos == -1)
                                                    {

                                                        if (partIndex == 1)
                                                        {
                                                            title = path.Substring(startpos, path.Length - startpos);
                                                        }
                                                        else if (partIndex == 0)
                                                        {
                                                            ct = path;
                                                            file = ct;
                                                        }
                                                        break;
                                                    }
                                                    if (partIndex == 0)
                                                    {
                                                        ct = path.Substring(0, pos);
                                                    }
                                                    file = ct;
                                                    partIndex++;
                                                    startpos = ++pos;
                                                }
                                            }
                                            // The id is always empty, so these documents resolve
                                            // their AbsolutUrl against the parent node, not the
                                            // repository root.
                                            start.AddDocumentResource(new CKDocumentResource(ct, file, "", title, start));
                                        }
                                    }
                                }

                                break;
                            }
                            return;
                        // Builds the folder the same way as GetFolders. Each file becomes a
                        // document named by its file name.
                        case "FileSystem":
                            string slash;
                            if (_uri.Length > 0 && _uri[_uri.Length - 1] == '\\')
                            {
                                slash = "";
                            }
                            else
                            {
                                slash = @"\";
                            }
                            string folder;
                            folder = _uri + slash + relativeuri.Replace("/", @"\");
                            if (!Directory.Exists(folder))
                                return;
                            string[] fils = Directory.GetFiles(folder);
                            string filename;
                            foreach (string fil in fils)
                            {
                                filename = Path.GetFileName(fil);
                                start.AddDocumentResource(new CKDocumentResource(filename, start));
                            }
                            break;
                        // Lists only files whose extension, as returned by CKUtil.GetFileExt,
                        // equals .kma exactly. A missing folder makes Directory.GetFiles throw;
                        // the outer catch logs it and no documents are added.
                        case "CorrelateFiles":
                            string slash2;
                            if (_uri.Length > 0 && _uri[_uri.Length - 1] == '\\')
                            {
                                slash2 = "";
                            }
                            else
                            {
                                slash2 = @"\";
                            }
                            string folder2;
                            folder2 = _uri + slash2 + relativeuri.Replace("/", @"\");
                            string[] fils2 = Directory.GetFiles(folder2);
                            string filename2, ext2;
                            foreach (string fil2 in fils2)
                            {
                                filename2 = Path.GetFileName(fil2);
                                ext2 = CKUtil.GetFileExt(filename2);
                                if (ext2 == ".kma")
                                {
                                    start.AddDocumentResource(new CKDocumentResource(filename2, start));
                                }
                            }
                            break;
                        default:
                            CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "GetFolders", _repositorytype + " is an invalid repository type");
                            break;
                    }
                }
                catch (Exception ex)
                {
                    CKLog.Log(CKLog.CKLogType.Error, "CKRepository", "GetFolders", ex.Message);
                }
            }
        }

        #endregion Methods

    }
}
