using System;

/// @cond undocumented
namespace Correlate.NET
{
    using System.Collections;
    using System.Windows.Forms;
    using System.Xml;
    using System.IO;
    using CorrelateAXLib;

    /// <summary>
    /// List of all Repositories
    /// </summary>
    public class CKRepositoryList : CKTopologyResources
    {
        private CorrelateAX _corax;

        public CKRepositoryList(CKResource parent)
            : base(parent)
        { 
            _corax = CKUtil.CX;
        }

        public bool IsConnected
        {
            get
            {
                if (_corax == null)
                    return false;
                else
                    return true;
            }
        }

        public void Connect(CorrelateAX cx)
        {
            _corax = cx;
        }

        /// <summary>
        /// this method is used to find out which repository type the given 
        /// URL belongs to - this could be done with theREg DLL too, 
        /// but we will avoid loading too many dlls for this purpose
        /// </summary>
        /// <param name="inurl">URL</param>
        /// <returns>Repository</returns>
        public CKRepository FindTypeByUrl(String inurl)
        {
            CKRepository repo = null;
            ArrayList arrUrls = new ArrayList();
            String url = null;

            //if the URL contains ODMA, then truncate it and get the docnum
            if (inurl.Length > 7 && inurl.Substring(0,7).Equals("::ODMA\\", StringComparison.OrdinalIgnoreCase))
            {
                // what we want is the part after the first ';'

                String[] urlparts = inurl.Split(new Char[] { ';' });
                url = urlparts[1];
            }
            else
            {
                url = inurl;
            }

            //for each element in list get an array back with the matching chars
            foreach (CKRepository rep in this)
            {
                string sMatch = "";

                if (rep.Server.Length <= url.Length)
                {
                    //if the whole string matches the substring
                    if (rep.Server.Equals(url.Substring(0, rep.Server.Length), StringComparison.OrdinalIgnoreCase))
                    {
                        sMatch = rep.Server;
                    }
                }
                arrUrls.Add(sMatch);
            }

            //now, we have an array of matches and we need to find the max 
            int count = 0;
            int max = 0;
            int maxi = -1;
            foreach (string matched in arrUrls)
            {
                if (matched.Length > max)
                {
                    max = matched.Length;
                    maxi = count;
                }
                count++;
            }
            if (maxi > -1)
            {
                string match = arrUrls[maxi] as String;

                if (match.Length < 5)
                {
                    if (match == "" || match.Contains(":") && match.Contains("//"))
                    {
                        CKLog.Log(CKLog.CKLogType.Error, "CKRepositoryList", "FindTypeByUrl", "No repository found by url: " + url);
                    }
                    else
                    {
                        repo = this[maxi] as CKRepository;
                    }
                }
                else
                {
                    repo = this[maxi] as CKRepository;
                }
            }
            else
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKRepositoryList", "FindTypeByUrl", "No repository found by url: " + url);
            }

            return repo;
        }

        /// <summary>
        /// Find repositories from XML configuration file using given repository type
        /// </summary>
        /// <param name="strFilePath">Path of config file</param>
        /// <param name="repotype">Repository type - kind of XML element name</param>
        public bool ReadRepoFromXml(string strFilePath, string repotype)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            try{
                doc.Load(strFilePath); // Load the configuration XML file
            }catch(Exception ex){return false;}

            XmlElement elem = doc.DocumentElement;
            XmlNodeList elemList;
            try{ // Find repository
                elemList = elem.GetElementsByTagName(repotype);
            }catch(Exception ex)
            {
                MessageBox.Show("Could not find correct" + repotype + " elements in " + strFilePath, "Error");
                return false;
            }

            bool repoExists = false;

            foreach (XmlNode repoTypeNode in elemList)
            {
                XmlNodeList innerNodes = repoTypeNode.ChildNodes;

                foreach (XmlNode repositoryNode in innerNodes)
                {
                    XmlElement repositoryElement = repositoryNode as XmlElement;
                    if (repositoryElement != null)
                    {
                        if (repositoryElement.Name == "repo") // Repository properties
                        {
                            repoExists = false;
                            // Check if repository already exist
                            foreach (CKRepository repo in this)
                            {
                                if (repo.URI == repositoryElement.GetAttribute("URI"))
                                {
                                    repoExists = true;
                                }
                            }
                            if (repoExists == false)
                            {
                                string password = PasswordScrambler.Unscramble(repositoryElement.GetAttribute("PassWord"), "PW_SEED_PLACEHOLDER");

                                CKRepository repository = new CKRepository(repositoryElement.GetAttribute("Displayname"),
                                                                           repositoryElement.GetAttribute("Type"),
                                                                           repositoryElement.GetAttribute("URI"),
                                                                           repositoryElement.GetAttribute("UserName"),
                                                                           password,
                                                                           repositoryElement.GetAttribute("Domain"),
                                                                           Convert.ToBoolean(repositoryElement.GetAttribute("IsActive")),
                                                                           repositoryElement.GetAttribute("TopologiType"),
                                                                           repositoryElement.GetAttribute("Id"),
                                                                           Convert.ToBoolean(repositoryElement.GetAttribute("Topologyonly")),
                                    null, this._corax);
                                this.Add(repository, false);
                                repoExists = false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Add repository to resource list 
        /// </summary>
        /// <param name="repo">Repository object to save</param>
        /// <param name="isMasterRepo">Is the repository save to config file as well (is it Master repository)</param>
        public void Add(CKRepository repo, bool isMasterRepo)
        {
            // If this is not the repository pool, add the item to the list shown in "Repositories" as well
            if (isMasterRepo == false && this != CKUtil.Repos)
            {
                base.Add(repo);
                CKUtil.Repos.Add(repo, true); // Add repository to "Repositories" window

            }
            else
            {
                base.Add(repo); // Add repository to pool
            }

        }

        /// <summary>
        /// Save repositories to config file using given element name
        /// </summary>
        /// <param name="filepath">Config file path</param>
        /// <param name="repotype"></param>
        public bool SaveRepoToXml(string filepath, string repotype)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;

            try
            {
                XmlElement elem = null;
                XmlElement masterrepoElem = null;
                XmlNodeList masterrepoList = null;

                if (File.Exists(filepath))
                {
                    doc.Load(filepath);
                    elem = doc.DocumentElement; // CorrelateConfig element

                    if (elem.Name == "CorrelateConfig") // Check for right XML file
                    {
                        masterrepoList = elem.GetElementsByTagName(repotype);
                        if (masterrepoList != null && masterrepoList.Count > 0)// Check if FileRepository element exist
                        {
                            masterrepoElem = masterrepoList.Item(0) as XmlElement;
                            masterrepoElem.RemoveAll();
                        }
                        else
                        {
                            masterrepoElem = doc.CreateElement(repotype);
                            elem.AppendChild(masterrepoElem);
                        }
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    elem = doc.CreateElement("CorrelateConfig");
                    doc.AppendChild(elem);
                    masterrepoElem = doc.CreateElement(repotype);
                    elem.AppendChild(masterrepoElem);

                }

                // Add repositories to config file
                foreach (object aRepo in this)
                {
                    CKRepository repo = aRepo as CKRepository;
                    if (repo != null)
                    {
                        XmlElement repositoryElement = doc.CreateElement("repo");
                        repositoryElement.SetAttribute("UserName", repo.UN);
                        repositoryElement.SetAttribute("URI", repo.URI);
                        repositoryElement.SetAttribute("PassWord", repo.EncryptedPW);
                        repositoryElement.SetAttribute("Type", repo.RepoType);
                        repositoryElement.SetAttribute("Domain", repo.Domain);
                        repositoryElement.SetAttribute("Displayname", repo.Name);
                        repositoryElement.SetAttribute("IsActive", repo.IsActive.ToString());
                        repositoryElement.SetAttribute("TopologiType", repo.TopologyType.ToString());
                        if (repo.ID2 != null)
                        {
                            repositoryElement.SetAttribute("Id", repo.ID2.ToString());
                        }
                        else
                        {
                            repositoryElement.SetAttribute("Id", "");
                        }

                        repositoryElement.SetAttribute("Topologyonly", repo.IsTopologiOnly.ToString());
                        masterrepoElem.AppendChild(repositoryElement);
                    }
                }
            }
            catch (Exception ex)
            {
                return false;
            }

            try
            {
                doc.Save(filepath);
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }
    }
}
/// @endcond
