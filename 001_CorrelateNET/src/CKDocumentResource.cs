/*
 * Represents one document in the resource tree and derives its full location. A document with an
 * empty id sits under its parent topology node, and its URL is that node's URL with the file name
 * appended. A document with an id sits under the root URL of the nearest CKRepository above it,
 * with the id as the path below that root.
 */
namespace Correlate.NET
{
    public class CKDocumentResource : CKResource
    {
        #region Variables

        private string _filename;
        private string _id;
        private string _docPath;
        #endregion Variables

        #region Construction

        /// <summary>
        /// Used by the local file listings. The file name doubles as the title, and the empty id
        /// makes AbsolutUrl resolve against the parent node.
        /// </summary>
        public CKDocumentResource(string name, CKResource parent)
            : base(name, parent)
        {
            _id = "";
            _docPath = "";
            _filename = name;
        }

        /// <summary>
        /// The title becomes the base name and the file name is kept apart. A non-empty id makes
        /// AbsolutUrl resolve against the repository root instead of the parent.
        /// </summary>
        public CKDocumentResource(string title, string filename, string id,string docPath, CKResource parent)
            : base(title, parent)
        {
            _id = id;
            _docPath = docPath;
            _filename = filename;
        }
        #endregion Construction

        #region Properties

        public string ID
        {
            get { return _id; }
        }

        public string DOCPATH
        {
            get { return _docPath; }
        }
        public string AbsolutUrl
        {
            get
            {
                string path = "";

                if (_id == "")
                {
                    CKTopologyResource parent = Parent as CKTopologyResource;

                    if (parent != null)
                    {
                        string url = parent.AbsolutURL;
                        // No separator is added when the parent URL already ends in a slash or
                        // backslash. C:\Docs\ with a.txt gives C:\Docs\a.txt, while C:\Docs gets
                        // parent.FolderSeparator placed between the two.
                        if (url.Substring(url.Length - 1) == "\\" || url.Substring(url.Length - 1) == "/")
                        {
                            path = parent.AbsolutURL + FileName;
                        }
                        else
                        {
                            path = parent.AbsolutURL + parent.FolderSeparator + FileName;
                        }

                    }
                }
                else
                {
                    //Get the repository i.e root "/" first
                    CKTopologyResource parentToFindAbsoluteRoot = Parent as CKTopologyResource;
                    //Try fetching repository
                    CKRepository repository = parentToFindAbsoluteRoot as CKRepository;
                    // Climbs the Parent links while they are topology nodes, stopping at the first
                    // CKRepository. The loop body is empty because the increment clause does the
                    // work. The id is then joined to that repository's AbsoluteRootUrl with a
                    // forward slash.
                    for (;
                         parentToFindAbsoluteRoot != null && repository == null;
                         parentToFindAbsoluteRoot = parentToFindAbsoluteRoot.Parent as CKTopologyResource,
                         repository = parentToFindAbsoluteRoot as CKRepository)
                    {
                        //Find parent repository
                    }

                    //Build the full link of the document
                    path = repository.AbsoluteRootUrl + @"/" + _id;
                }

                return path;
            }
        }

        public string FileName
        {
            get { return _filename; }
        }

        public string FileExt
        {
            get
            {
                return CKUtil.GetFileExt(FileName);
            }
        }
        #endregion Properties

    }
}
