/*
 * Runs a search term against Windows Search, Google Desktop or a SharePoint search service and
 * saves the hits to a caller-given file as XML link lists wrapped in a correlate element.
 * SearchOnDisc and Search trim angle brackets from the term and create the output file. They then
 * call a private desktop helper that fills a Correlate.NET map root item, and rewrap that item's
 * Xml text by string slicing before writing it. SearchInSps gets a SharePoint context and cookies
 * through CrKmpWebService, sends a query packet from GetXMLString to the search proxy, and turns
 * the returned DataSet XML into hyperlink items. No state is shared between calls: every method
 * builds its own connections, contexts and map objects.
 */
using System;
using System.Linq;
using System.Text;
using CrKmpWebService;
using Microsoft.SharePoint.Client;
using MSDN.Samples.ClaimsAuth;
using System.Net;
using System.Xml;
using CrKmpSearchService.QueryWebServiceProxy;
using System.Data.OleDb;
using Microsoft.Win32;

namespace CrKmpSearchService {
    public class Program {
        /// <summary>
        /// String results carry XML text, while int results are status codes whose meanings are set
        /// by each implementing method.
        /// </summary>
        public interface ISearch {
            string SearchOnDisc(string search, string filePath, int repair, out string srchRes);
            int TestGoogleDesktopSearchAvailable(string check);
            string Search(string searchString, string filePath);
            int SearchInSps(string searchString, string Url);
            int TestForSpsLoggedOn();
        }

        public class ManagedClass : ISearch {
            // Test for available SharePoint server:
            public int TestForSpsLoggedOn() {
                // Availability depends only on whether CrKmpWebService returns a context; this
                // method sends no query itself, so 1 means a context object exists, not that a
                // search will succeed.
                CrKmpWebService.Program.ManagedClass CL = new CrKmpWebService.Program.ManagedClass();
                ClientContext CTX = CL.GetContext();
                
                if (CTX == null)
                    return 0;

                return 1;
            }


            // Test for Google desktop search available:
            public int TestGoogleDesktopSearchAvailable(string check) {
                RegistryKey key;
                
                // Returns -1 when opening the key throws, for example a SecurityException when the
                // key can't be read, 0 when the key is absent and 1 when it exists.
                // DoGoogleDesktopSearchString reads search_url from this same key path.
                try {
                    key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Google\Google Desktop\API");
                }
                catch (Exception) {
                    return -1;
                }

                if (key == null)
                    return 0;

                key.Close();
                return 1;
            }


            // does a search in local storage for some contents 
            // of 1 KMP found in SharePoint KMP resource:
            public string SearchOnDisc(string searchstringX, string filePath,int repair, out string srchRes) {
                // TrimStart and TrimEnd strip every leading '<' and every trailing '>', so
                // "<<term>" becomes "term"; angle brackets inside the term are kept.
                string search = searchstringX.TrimStart('<').TrimEnd('>');
                // The file is created or truncated before the search runs, so an existing file at
                // filePath is emptied even if the search later fails.
                System.IO.StreamWriter STRM = System.IO.File.CreateText(filePath);
                
                if (STRM == null) {
                    srchRes = "";
                    return "error from System.IO.File.CreateText(filePath)";
                }


                String xmlres = "";
                // srchRes receives the helper's out value. It holds the matched file path when
                // repair is 1 and an exact name match is found, an exception message when the
                // outer catch in the helper was reached, and otherwise an empty string.
                String gData = DoWinDesktopSearch(search,repair,out srchRes);

                if (gData.Length == 0)
                    xmlres = "<correlate></correlate>";
                else {

                    string extract = "<cor_cf ";
                    String prefix = "<correlate ";
                    String suffix = "correlate>";

                    // Drops the first 8 characters (the length of "<cor_cf ") and the last 7, then
                    // wraps the rest in "<correlate " and "correlate>". For a 100-character map
                    // string, characters 8 through 92 are kept (85 characters). A non-empty result
                    // must be at least 15 characters long or Substring throws.
                    xmlres = gData.Substring(8, gData.Length - extract.Length - 7);
                    xmlres = prefix + xmlres;
                    xmlres += suffix;
                }

                STRM.Write(xmlres);
                STRM.Close();
                return xmlres;
            }

            // does a search in local storage for some contents 
            // of 1 KMP found in SharePoint KMP resource:
            public string Search(string search, string filePath) {
                // Trims brackets and truncates the file as SearchOnDisc does, but the hits come
                // from Google Desktop and no result path is reported.
                search = search.TrimStart('<').TrimEnd('>');
                string resXML = "";
                System.IO.StreamWriter STRM = System.IO.File.CreateText(filePath);
                if (STRM == null) {
                    return "";
                }

                String gData = DoGoogleDesktopSearchString(search);

                if(gData.Length == 0)
                    resXML =  "<correlate></correlate>";
                else {

                    string extract = "<cor_cf ";
                    String prefix = "<correlate ";
                    String suffix = "correlate>";
            
                    // When Google Desktop is not registered, the helper returns the root item's
                    // Xml with no name set, and that text goes through the same slicing.
                    resXML = gData.Substring(8, gData.Length - extract.Length - 7);
                    resXML = prefix + resXML;
                    resXML += suffix;
                }

                STRM.Write(resXML);
                STRM.Close();
                return resXML;
            }

            // Build the SharePoint query packet for the search string:
            private string GetXMLString(String searchString) {
                // The packet asks for the Document response format with an en-US STRING query, and
                // the term is placed between the QueryText tags.
                StringBuilder queryPacket = new StringBuilder("<QueryPacket xmlns='urn:Microsoft.Search.Query'>");
                queryPacket.Append("<Query>");
                queryPacket.Append("<SupportedFormats>");
                queryPacket.Append("<Format revision='1'>");
                queryPacket.Append(" urn:Microsoft.Search.Response.Document:Document");
                queryPacket.Append("</Format>");
                queryPacket.Append("</SupportedFormats>");
                queryPacket.Append("<Context><QueryText language='en-US' type='STRING'>");

                string[] splits = searchString.Split(' ');
                string result = "";

                // Multi-word terms are joined with '+', so "knowledge map tool" becomes
                // "knowledge+map+tool"; a single word is left as it is. Consecutive spaces give
                // empty parts, so "a  b" becomes "a++b".
                if (splits.Length > 1) {
                    for (int i = 0; i < splits.Length; i++) {
                        result += splits[i];
                
                        if (i == splits.Length-1)
                            break;
                        result += "+";
                    }
            
                    searchString = result;
                }

                queryPacket.Append(System.Security.SecurityElement.Escape(searchString));
                queryPacket.Append("</QueryText></Context></Query></QueryPacket>");

                return queryPacket.ToString();
            }

            // Do a SharePoint search, get XML containung the results, write the XML collection to a file,
            // on received file path
            // return 0 in case of logg-in error,
            // 1 on success, 
            // 2 if error on file write, 
            // 3 if error on search, 
            // 5 on write to file exception,
            // 6 on file creation error
            public int SearchInSps(string searchString, string filePath) {
                searchString = searchString.TrimStart('<').TrimEnd('>');
                CookieContainer allCookies = new CookieContainer();
                CrKmpSearchService.QueryWebServiceProxy.QueryService SRCH = new QueryService();
                CrKmpWebService.Program.ManagedClass CL = new CrKmpWebService.Program.ManagedClass();
                // The return of 0 happens before any request is made, whenever CrKmpWebService has
                // no SharePoint context.
                ClientContext CTX = CL.GetContext();
                if (CTX == null)
                    return 0;

                string webUrl = CTX.Url;
                // Without claims cookies, the proxy uses the helper's credentials and cookie
                // container and is pointed at the site's /_vti_bin/search.asmx. With claims
                // cookies, only those cookies are attached and the proxy keeps the Url it was
                // constructed with.
                CookieCollection authCookies = ClaimClientContext.GetAuthenticatedCookies(webUrl,0,0);
                if (authCookies == null) {
                    SRCH.Credentials = CL.GetCredential();
                    SRCH.Url = webUrl + "/_vti_bin/search.asmx";
                    SRCH.CookieContainer = CL.GetCookieContainer();
                }
                else {
                    foreach (System.Net.Cookie cookie in authCookies) {
                        allCookies.Add(cookie);
                    }

                    SRCH.CookieContainer = allCookies;
                }

                String queryPacket = GetXMLString(searchString);
                string xmlresHeader = "";
                string strXML = "";

                try {
                    String xmlcheck = "";
                    SRCH.Query(queryPacket);
                    // Any exception from here to the end of the try returns 3, including XML
                    // parsing errors. The exceptions are file creation and writing, which return 6
                    // and 5 from their own catches.
                    System.Data.DataSet set = SRCH.QueryEx(queryPacket);
                    strXML = set.GetXml();
                    System.Data.DataTable dt = set.Tables[0];
                    if (strXML.Length == 0)
                        strXML = "<correlate></correlate>";
                    else {

                        string extract = "<Results ";
                        String prefix = "<correlate> ";
                        String suffix = "correlate>";

                        strXML.Substring(9, strXML.Length - extract.Length - 8);
                        // Drops the first 9 characters (the length of "<Results ") and the last 8,
                        // then wraps the rest in "<correlate> " and "correlate>". This text is
                        // only parsed for RelevantResults nodes; it is not what gets written.
                        strXML = prefix + strXML.Substring(9, strXML.Length - extract.Length - 8);
                        strXML += suffix;
                        
                        // The written output is xmlcheck: a correlate element holding a locked
                        // defaultProtection element and one expanded hyperlink item with a green
                        // heading, with each hit nested under it. When the DataSet XML is empty,
                        // xmlcheck stays empty and an empty file is written.
                        xmlresHeader = "<defaultProtection locked=\"yes\" lockedRelation=\"yes\" preventAdditions=\"yes\" hidden=\"no\" />";
                        xmlresHeader += "<item type=\"hyperlink\" noProtection=\"yes\" state=\"expanded\">";
                        xmlresHeader += "<text bold=\"no\" italic=\"no\" underline=\"no\" color=\"green\" size=\"12\" font=\"Calibri\">" +
                            "Result from SharePoint search:</text>";
                        xmlcheck = "<correlate href=\"\">" + xmlresHeader;


                        string path = "";
                        string title = "";

                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(strXML);

                        // Get the search results.
                        XmlNodeList searchResultNodeList = doc.GetElementsByTagName("RelevantResults");
                        XmlElement searchResultElement = null;
                        // Each RelevantResults element is treated as one hit. The closing
                        // "</item></correlate>" follows the hits, or the heading when there are none.
                        if ((searchResultNodeList != null) && (searchResultNodeList.Count > 0)) {
                            for (int i = 0; i < searchResultNodeList.Count; i++) {
                                searchResultElement = searchResultNodeList[i] as XmlElement;
                                if (searchResultElement != null) {
                                    String strTemp = "";
                                    foreach (XmlNode CH in searchResultElement.ChildNodes) {
                                        XmlElement thisProperty = CH as XmlElement;
                                        if (thisProperty != null) {
                                            // Child names are lowercased, so Title and Path both
                                            // match. A link is emitted when path is seen, using
                                            // the title text found earlier in the same element. If
                                            // path comes before title, or there is no title, the
                                            // link has empty text, because strTemp starts empty
                                            // for each element.
                                            switch (thisProperty.Name.ToLower()) {
                                                case "title":
                                                    // Removes literal <b> and </b> text, so "<b>Map</b>
                                                    // notes" becomes "Map notes".
                                                    title = (thisProperty.InnerText.Replace("<b>", "")).Replace("</b>", "") ;
                                                    strTemp = "<text>" + System.Security.SecurityElement.Escape(title) + "</text>";
                                                    break;
                                                case "path":
                                                    path = thisProperty.InnerText;
                                                    xmlcheck += "<item type=\"hyperlink\" href=\"" + System.Security.SecurityElement.Escape(path) + "\">" + strTemp + "</item>";
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        xmlcheck += "</item></correlate>";
                    }

                    System.IO.StreamWriter STRM = null;

                    // A creation failure returns 6 and a write failure returns 5, ahead of the
                    // outer catch; on success the file is closed and 1 is returned.
                    try {
                        STRM = System.IO.File.CreateText(filePath);
                        if (STRM == null)
                            return 2;
                    }
                    catch (Exception) {
                        return 6;
                    }

                    try {
                        STRM.Write(xmlcheck);
                    }
                    catch (Exception) {
                        return 5;
                    }

                    STRM.Close();
                }
                catch (Exception) {
                    strXML = "<correlate>Error</correlate>";
                    return 3;
                }

                return 1;
            }

            // Do a search with Windows search
            private string DoWinDesktopSearch(string querystring,int repair, out string path) {
                // The root item collects one URI item per row. Its Name becomes the heading, and
                // its Xml is the text the callers slice.
                Correlate.NET.CKKMap map = new Correlate.NET.CKKMap();
                Correlate.NET.CKItem root = map.RootItem;

                try {
                    // Windows Search is reached through its OLE DB provider. If the provider is
                    // missing, Open throws and the outer catch reports it.
                    string strConnect = "provider=Search.CollatorDSO.1;" +
                      "EXTENDED PROPERTIES='Application=Windows'";

                    OleDbConnection conn = new OleDbConnection(strConnect);

                    String[] split = querystring.Split(new Char[] { ' ' });
                    string result = "";
                    for (int i = 0; i < split.Length; i++) {
                        result += split[i];

                        if (i == split.Length-1)
                            break;
                        result += "+";
                    }

                    // Single quotes in the term are doubled so it stays inside the SQL string
                    // literal. Only items indexed under file:c:/ are searched, and each row
                    // returns the name and URL columns.
                    string strSQL = "SELECT System.ItemName, System.ItemUrl " +
                    "FROM SystemIndex WHERE CONTAINS(*, " +
                    "'" + result.Replace("'", "''") + "', 1033) " +
                    "AND SCOPE='file:c:/'";

                    OleDbCommand oleDBCmd = new OleDbCommand(strSQL, conn);
                    conn.Open();

                    OleDbDataReader oleDBReader = null;

                    try {
                        // If the query can't run, the root item is named as a failure and returned
                        // with an empty path, and no rows are read.
                        oleDBReader = oleDBCmd.ExecuteReader();
                    }
                    catch (Exception EX) {
                        EX.Message.ToString();
                        path = "";
                        root.Name = "Searched failed";
                        return root.Xml;
                    }

                    String itemName = "";
                    String lastPath = "";

                    while (oleDBReader.Read()) {
                        // If a column read throws, for example on a null column, the row is skipped.
                        try {
                            itemName = oleDBReader.GetString(0);
                            lastPath = oleDBReader.GetString(1);
                        }
                        catch (Exception ex) {
                            ex.Message.ToString();
                            continue;
                        }

                      
                        // Every row is added in all three branches; they differ only in when the
                        // method returns. The match here ignores case, while the Contains check
                        // below is case-sensitive.
                        if(itemName.ToLower() == querystring.ToLower()) {
                            root.AddURIItem("", itemName ,lastPath);

                            // With repair set to 1, the first exact match ends the search and
                            // later rows are never added. For a term "Report.docx", a row named
                            // "report.DOCX" would trigger this.
                            if (repair == 1) {
                                path = lastPath;
                                root.Name = "Result from windows search";
                                return root.Xml;
                            }


                            continue;
                        }


                        if (itemName.Contains(querystring)) {
                            root.AddURIItem("", itemName, lastPath);
                            continue;
                        }

                        root.AddURIItem("", itemName, lastPath);
                        path = lastPath;
                        root.Name = "Result from windows search";
                    }

                    oleDBReader.Close();
                    conn.Close();
                    // After a full pass, path is always empty, whatever the loop assigned, and the
                    // heading records the query term.
                    path = "";
                    root.Name = "Result from windows search - QueryString = " + querystring;
                    return root.Xml;
                }
                catch (Exception notInstalled) {
                    // Any exception outside the reader call lands here. It is labelled as Windows
                    // Search not installed, and the exception message is passed back through path.
                    root.Name = "Failed because Windows search not installed";
                    path = notInstalled.Message;
                    return root.Xml;
                }

            }

            // Do a search with Google desktop search and return the results as XML
            private string DoGoogleDesktopSearchString(String searchString) {
                Correlate.NET.CKKMap map = new Correlate.NET.CKKMap();
                Correlate.NET.CKItem root = map.RootItem;


                // Without the per-user API key, nothing is searched and the unnamed root item's
                // Xml is returned.
                RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Google\Google Desktop\API");

                if (key != null) {
                    Object objSearchUrl = key.GetValue("search_url");
                    key.Close();
                    String SearchUrl = objSearchUrl.ToString();

                    // The encoded term is appended directly after the registry's search_url, so
                    // that value must end where a query value can follow.
                    String querystring = System.Web.HttpUtility.UrlEncode(searchString);
                    String encodedQuery = querystring.Replace("%20", "+");

                    // Asks for XML output capped at 50 hits, with a 5-second timeout.
                    HttpWebRequest oReq = (HttpWebRequest)WebRequest.Create(SearchUrl + encodedQuery + "&format=xml&num=50");
                    oReq.Timeout = 5000;
                    oReq.UserAgent = "Correlate4";
                    HttpWebResponse oResp = null;
                    try {
                        oResp = (HttpWebResponse)oReq.GetResponse();
                    }
                    catch (System.Exception) {
                    }

                    // The response body is decoded as Windows-1252 before it is parsed as XML.
                    Encoding enc = System.Text.Encoding.GetEncoding(1252);
                    System.IO.StreamReader loResponseStream =
                        new System.IO.StreamReader(oResp.GetResponseStream(), enc);

                    string lcHtml = loResponseStream.ReadToEnd();

                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(lcHtml);
                    XmlNodeList searchResultNodeList = doc.GetElementsByTagName("results");
                    XmlElement searchResultElement = null;

                    if ((searchResultNodeList != null) && (searchResultNodeList.Count > 0)) {
                        searchResultElement = searchResultNodeList[0] as XmlElement;
                    }

                    if (searchResultElement != null) {
                        // The count attribute sets the heading: 0 gives "No result from Google
                        // Desktop search", 120 gives "Result 50 of 120 from Google Desktop
                        // search:", and 7 gives "7 found by Google Desktop search:". Int32.Parse
                        // throws if count is missing or not numeric.
                        String count = searchResultElement.GetAttribute("count");
                        int nCount = Int32.Parse(count);
              
                        String xtraInfo = "";
                        if (nCount == 0)
                            xtraInfo =  "No result from Google Desktop search";
                        else if(nCount > 50)
                            xtraInfo = "Result 50 of " + count + " from Google Desktop search:";
                        else
                            xtraInfo =  count + " found by Google Desktop search:";
                       
                        root.Name = xtraInfo;

                        // Each child element of results is one hit. Its category, title and url
                        // children, matched case-sensitively, become the three arguments of
                        // AddURIItem, with empty strings for any that are absent.
                        foreach (XmlNode CHILD in searchResultElement.ChildNodes) {
                            XmlElement hit = CHILD as XmlElement;
                            if (hit != null) {
                                String cat = "";
                                String title = "";
                                String url = "";
                                foreach (XmlNode GChild in hit.ChildNodes)
                                {

                                    String node = GChild.Name;
                                    {
                                        switch (node) {
                                            case "category":
                                                cat = GChild.InnerText;
                                                break;
                                            case "title":
                                                // Literal <b> and </b> text is stripped from the
                                                // title, as in the SharePoint branch.
                                                title = (GChild.InnerText.Replace("<b>", ""));
                                                title = title.Replace("</b>", ""); ;
                                                break;
                                            case "url":
                                                url = GChild.InnerText;
                                                break;
                                        }
                                    }
                                }
                                root.AddURIItem(cat, title, url);


                            }
                        }
                    }
                    else {
                        root.Name = "No result from Google Desktop search";                   
                    }

                    oResp.Close();
                    loResponseStream.Close();

                }

                return root.Xml;
            }
        }
    }
}
