/*
 * A folder-like node in a repository tree that holds child folders (TR) and documents (DR). It
 * builds paths and URLs by walking Parent links up to a CKRepository, whose RepoType decides the
 * separators and the URL shape. GetFolders and GetFiles prepend this node's name and pass the
 * request to the parent, and the start node records that it is up to date. Update clears both
 * collections, repopulates them and resets those flags. Exists relies on Update and compares
 * AbsolutURL values.
 */
using System;
using CorrelateAXLib;

namespace Correlate.NET {
	/// <summary>
	/// Summary description for CKTopologyResource.
	/// </summary>
	public class CKTopologyResource : CKResource
	{
		//
		// Resources
		//
		private CKTopologyResources _topologyResources;    
		private CKDocumentResources _documents;

		/// <summary>
		/// Set by GetFolders or GetFiles when this node is the start node and cleared by Update, so
		/// repeated calls do nothing until the next Update.
		/// </summary>
		protected bool _isfoldersuptodate = false;
		protected bool _isfilesuptodate = false;

		protected string _uri;
		protected string _topologytype;
		/// <summary>
		/// When true, CanContainFiles is false and Update returns false without refreshing
		/// anything.
		/// </summary>
		protected bool _topologyonly;
		// SP Folder GUID for DMS
		protected string _id;
		// Subscriber GUID - more widely available apparently
		protected string _id2;


		/// <summary>
		/// Uses the name as the URI and "FileFolder" as the type; _topologyonly keeps its default
		/// of false.
		/// </summary>
		public CKTopologyResource(string strName, CKResource parent) :base(strName, parent) {
			// since we only know the URI of a site, not what file/folder in a repo it would 
			// map to, fake a URI with the name of the repo in it.
			_topologyResources = new CKTopologyResources(this);
			_documents = new CKDocumentResources(this);
			_uri = strName;
			_topologytype = "FileFolder";
			_id = "";
			_id2 = "";
		}

		public CKTopologyResource(string name, string uri, string topotype, string id, bool topologyonly, CKResource parent) : base(name, parent) {

			// the resources will have been filled in at this stage
			_topologyResources = new CKTopologyResources(this);
			_documents = new CKDocumentResources(this);
			// A null or empty uri falls back to the name, and a null or empty topotype falls back
			// to "FileFolder".
			if ((uri == null) || (uri == "")) {
				_uri = name;
			} else {
				_uri = uri;
			}
			if ((topotype == null) || (topotype == "")) {
				_topologytype = "FileFolder";
			} else {
				_topologytype = topotype;
			}
			// _id2 always takes id, but _id takes it only for Binder or Cabinet; for other types
			// _id stays null.
			_id2 = id;
			if ((_topologytype == "Binder") || (_topologytype == "Cabinet")) {
				_id = id;
			}

			_topologyonly = topologyonly;
		}

		// can only create topologies on topology storages
		public bool CanContainFiles {
			get {
				return (! _topologyonly);
			}
		}

		// can only create topologies on topology storages
		public bool IsTopologiOnly {
			get {
				return (_topologyonly);
			}
		}

		/// <summary>
		/// Prepends the URI of each ancestor below the nearest repository, joined with "/", and
		/// leaves out the repository's own URI. For folder "b" under "a": "a/b", which becomes
		/// "a\b" for FileSystem or CorrelateFiles. SPS2003 uses only this node's URI.
		/// </summary>
		public string RelativeURL {
			get {

				CKTopologyResource currentres = this;
				CKRepository workingrepo = this as CKRepository;
				string forward = "";
				while (workingrepo == null) {
					if (forward == "") {
						forward = currentres.URI;
					} else {
						forward = currentres.URI + "/" + forward;
					}
					currentres = currentres.Parent as CKTopologyResource;
					if (currentres == null) {
						break;
					}
					workingrepo = currentres as CKRepository;
				}

				switch(workingrepo.RepoType) {
					case "LDDM":
						break;
					case "CorrelateFiles":
					case "FileSystem":
						forward = forward.Replace('/', '\\');
						break;
					case "SPS2003":
						forward = URI;
						break;
					default:
						CKLog.Log(CKLog.CKLogType.Warning, "CKTopologyResource", "RelativeURL", "Repository not found");
						break;
				}
				return forward;
			}
		}

		/// <summary>
		/// Walks up to the nearest repository: backslash for FileSystem or CorrelateFiles, "/" for
		/// any other type.
		/// </summary>
		public string FolderSeparator {
			get {

				CKTopologyResource testrepo = this;
                CKRepository currentrepo = this as CKRepository;

				while (currentrepo == null) {
					testrepo = (CKTopologyResource)testrepo.Parent;
					currentrepo = testrepo as CKRepository;
				}
				if (currentrepo != null) {
					if ((currentrepo.RepoType == "FileSystem")
						|| (currentrepo.RepoType == "CorrelateFiles")) {
						return "\\";
					} else {
						return "/";
					}
				}
				return "/";
			}
		}

		/// <summary>
		/// Readable location that joins the URIs of non-repository ancestors with "/" and adds the
		/// repository name; for example folder "b" under "a" in FileSystem repo "R" gives "a\b on
		/// R", while other repo types use " in R".
		/// </summary>
		public string VerbalFolderName
		{
			get
			{
				string uri = _uri;
				string extra = "";
				CKTopologyResource currentres = (CKTopologyResource)Parent;
				while (currentres != null)
				{
					CKRepository repo = currentres as CKRepository;
					if (repo == null)
					{
						uri = currentres._uri + "/" + uri;
					}
					if (repo != null)
					{
						if (repo.RepoType == "FileSystem")
						{
							uri = uri.Replace("/", "\\");
							extra = " on " + repo.Name;
						}
						else
						{
							extra = " in " + repo.Name;
						}
					}

					currentres = currentres.Parent as CKTopologyResource;
				}
				return uri + extra;
			}
		}

		// mmore explicit and typesafe
		public string URI {
			get {
				return _uri;
			}
		}

		public string TopologyType {
			get {
				return _topologytype;
			}
		}

		public string ID {
			get {
				return _id;
			}
		}

		public string ID2 {
			get {
				return _id2;
			}
		}

		/// <summary>
		/// Finds the nearest repository, this node included; with none, the type is "Unknown" and
		/// the default branch applies.
		/// </summary>
		public string AbsolutURL
		{
			get
			{
				string uri = _uri;
				string extra = "";

				CKTopologyResource currentres = this;
				CKRepository repo = currentres as CKRepository;
				while ((repo == null) && (currentres != null))
				{
					currentres = currentres.Parent as CKTopologyResource;
					repo = currentres as CKRepository;
				}
				string reposervertype = "Unknown";
				if (repo != null)
					reposervertype = repo.RepoType;

				switch(reposervertype)
				{
					// For the repository itself, a trailing "/" is stripped; Site and SiteDir use
					// repo.URI + URI + "/"; DocLib, Topics, Topic and News use repo.Server instead
					// of repo.URI.
					case "SPS2003":
						uri = "";
						if (repo == this) {
							if (repo.URI.EndsWith("/")) {
								uri = repo.URI.Substring(0, repo.URI.Length - 1);
							} else { 
								uri = repo.URI;
							}
						} else if (this.TopologyType == "Site") {
							uri = repo.URI + this.URI + "/";
						} else if (this.TopologyType == "SiteDir") {
							uri = repo.URI + this.URI + "/";
						} else if (this.TopologyType == "DocLib") {
							uri = repo.Server + this.URI + "/";
						} else if (this.TopologyType == "Topics" || this.TopologyType == "Topic" || this.TopologyType == "News") {
							uri = repo.Server + this.URI + "/";
						} else {
							// For any other type, a Folder first skips ancestors that are Folders
							// or DocLibs; each remaining ancestor's URI is then prepended, except
							// that a SiteDir adds nothing.
							string relativePath = this.URI + "/";
							currentres = this.Parent as CKTopologyResource;
							if (this.TopologyType == "Folder") {
								while ((currentres != null) && ((currentres.TopologyType == "Folder") || (currentres.TopologyType == "DocLib"))) {
									currentres = currentres.Parent as CKTopologyResource;
								}
							}
							while (currentres != null)
							{
								if (currentres.TopologyType != "SiteDir")
								{
									uri = currentres.URI + relativePath;
								}
								else
								{
									uri = relativePath;
								}
								relativePath = uri;
								currentres = currentres.Parent as CKTopologyResource;
							}
							return uri;
						}
						break;
					// Builds the path upward from this node. A plain folder prepends "URI/"; a
					// FileSystem or CorrelateFiles repository prepends its own AbsolutURL plus
					// "\"; other repositories prepend their AbsolutURL. Example: "b" under "a"
					// under FileSystem repo "C:\data" gives "a/b", then "C:\data\a/b", then
					// "C:\data\a\b\" after normalising.
					default:
						currentres = Parent as CKTopologyResource;
						while (currentres != null)
						{
							CKRepository cr = currentres as CKRepository;
							extra = uri;
							if (cr != null)
							{
								if ((cr.RepoType == "FileSystem") || (cr.RepoType == "CorrelateFiles"))
								{
									uri = currentres.AbsolutURL;
									if (uri.EndsWith(@"\"))
										uri = uri + extra;
									else
										uri = uri + @"\" + extra;

								}
								else
								{
									uri = cr.AbsolutURL + extra;
								}
							}
							else
							{
								uri = currentres.URI + "/" + extra;
							}
							if (cr != null)
							{
								if (cr.RepoType == "FileSystem")
								{
									uri = uri.Replace("/", "\\");
									if (uri.Substring(uri.Length-1) != "\\")
									{
										uri += "\\";
									}
								}
								else
								{
									if (uri.Substring(uri.Length-1) != "/")
									{
										uri += "/";
									}
								}
							}
							currentres = currentres.Parent as CKTopologyResource;
						}
						// When this node is itself the repository, it gets a trailing separator
						// that matches its type.
						repo = this as CKRepository;
						if (repo != null)
						{
							if ((repo.RepoType == "FileSystem") || (repo.RepoType == "CorrelateFiles"))
							{
								if (uri.Substring(uri.Length-1) != "\\")
								{
									uri += "\\";
								}
							}
							else
							{
								if (uri.Substring(uri.Length-1) != "/")
								{
									uri += "/";
								}
							}
						}
						break;
				}
				return uri;
			}
		}

		/// <summary>
		/// Checks if the folder really does exist on the server
		/// </summary>
		/// <returns>True:  folder exists <br> 
		///			False: folder does not exists
		/// </returns>
		public bool Exists {
			// Refreshes the parent and looks for a child with the same AbsolutURL; no parent, or
			// any exception, yields false.
			get {

				try 
				{
					CKTopologyResource parent = Parent as CKTopologyResource;
					if (parent == null)
						return false;

					parent.Update();
					foreach( CKTopologyResource tr in parent.TR) {

						if (this.AbsolutURL == tr.AbsolutURL)
							return true;
					}

				} 
				catch(Exception ex) 
				{
					CKLog.Log(CKLog.CKLogType.Error, "Topologyresource", "Exists", ex.Message);
					return false;
				}

				return false;
			}
		}

		public virtual void GetFolders(string relativeuri, CKTopologyResource start) {
			// Runs when called for another start node, or when this start node is not yet up to
			// date. Example: starting at "b" under "a", the parent receives "b/", then its own
			// parent receives "a/b/". A node with no parent does nothing.
			if ((start == this) && (_isfoldersuptodate == false) || (start != this)) {
				if (Parent != null) {
					relativeuri = Name + "/" + relativeuri;
					CKTopologyResource tr = (CKTopologyResource)Parent;
					tr.GetFolders(relativeuri, start);
					if (start == this) {
						_isfoldersuptodate = true;
					}
				}
			}
		}

		/// <summary>
		/// Same forwarding as GetFolders, but guarded by the files flag.
		/// </summary>
		public virtual void GetFiles(string relativeuri, CKTopologyResource start) {
			if ((start == this) && (_isfilesuptodate == false) || (start != this)) {
				if (Parent != null) {
					relativeuri = Name + "/" + relativeuri;
					CKTopologyResource tr = (CKTopologyResource)Parent;
					tr.GetFiles(relativeuri, start);
					if (start == this) {
						_isfilesuptodate = true;
					}
				}
			}
		}

		/// <summary>
		/// Refreshes the documents and subfolders stored in the server 
		/// </summary>
		/// <returns>True if the resource can contain files and was refreshed</returns>
		public bool Update() {
			// Clears the cached documents and folders and resets the flags, so the next GetFiles
			// or GetFolders call on this node runs again; exceptions are logged and give false.
			try {
				if (CanContainFiles) {
					DR.ClearCache();
					_isfilesuptodate = false;
					if (!DR.IsPopulated) {
						DR.Populate();
					}
					TR.ClearCache();
					_isfoldersuptodate = false;
					if (!TR.IsPopulated) {
						TR.Populate();
					}
				} else {
					return false;
				}
				return true;

			} catch(Exception ex) {
				CKLog.Log(CKLog.CKLogType.Error, "CKTopologyResource", "Update", ex.Message);
				return false;
			}
		}

		//
		// Methods to Get to the resources
		//

		/// <summary>
		/// Returns the the resources
		/// </summary>
		/// <returns>The name of the topologyresources (CKResource)</returns>
		public CKTopologyResources TR {
			get {
				return _topologyResources;
			}
		}

		/// <summary>
		/// Returns the the documents
		/// </summary>
		/// <returns>The name of the documentresources (CKResource)</returns>
		public CKDocumentResources DR {
			get {
				return _documents;
			}
		}

		/// <summary>
		/// Adds a topologyresource to the resources
		/// </summary>
		/// <param name="tr">topologyresource</param>
		public void AddTopologyResource(CKTopologyResource tr) {
			try {
				// Exceptions from Add are logged as Fatal and not rethrown.
				if (_topologyResources != null) {
					_topologyResources.Add(tr); // adds to array and refs
				}
			}
			catch(Exception ex) {
				CKLog.Log(CKLog.CKLogType.Fatal, "CKResource", "AddTopologyResource", ex.Message);

			}
		}

		/// <summary>
		/// Adds a document to the documents
		/// </summary>
		/// <param name="dr">document</param>
		public void AddDocumentResource(CKDocumentResource dr) {
			try {
				if (_documents != null) {
					_documents.Add(dr);
				}
			}
			catch(Exception ex) {
				CKLog.Log(CKLog.CKLogType.Fatal, "CKResource", "AddDocumentResource", ex.Message);

			}
		}

		public CKMetadataDef MetaDataDef {
		get {
			// have to find our parent repo because we don't ourselves have an ID for each individiaul level
			CKResource res = this;
			// Walks to the topmost ancestor rather than the nearest repository, and that root must
			// be a CKRepository. LDDM looks up the definition by ID2 and SPS2003 by RelativeURL;
			// other types are logged and give null.
			while (res.Parent != null)
			{
				res = res.Parent;
			}
			CKRepository repo = res as CKRepository;
			if (repo != null)
			{
				switch(repo.RepoType)
				{
					case "LDDM":
						return repo.GetFolderMetadataDefinition(ID2);
					case "SPS2003":
						return repo.GetFolderMetadataDefinition(RelativeURL);
					default:
						CKLog.Log(CKLog.CKLogType.Error, "topologyresource", "MetaDataDef", repo.RepoType + " is an invalid repository type");
						return null;
				}
			}
			return null;	
		}
	}
    }
}
