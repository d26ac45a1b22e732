// Stand-in for SharePoint's search web service (/_vti_bin/search.asmx) and Google Desktop's XML
// search API, which can't be had here; serves both on 127.0.0.1, searching a local folder.
// Usage: SearchServer.exe <folder> [port]   (default port 8642)
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;

static class SearchServer {
    static string folder;

    static int Main(string[] args) {
        if (args.Length < 1 || !Directory.Exists(args[0])) {
            Console.Error.WriteLine("usage: SearchServer.exe <folder> [port]");
            return 1;
        }
        folder = Path.GetFullPath(args[0]);
        int port = args.Length > 1 ? int.Parse(args[1]) : 8642;
        string prefix = "http://127.0.0.1:" + port + "/";

        // Google Desktop publishes its search URL here; clients append the url-encoded term.
        using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Google\Google Desktop\API"))
            key.SetValue("search_url", prefix + "search?q=");

        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Console.WriteLine("listening on " + prefix);
        while (true) {
            HttpListenerContext ctx = listener.GetContext();
            try { Handle(ctx); }
            catch (Exception e) { Console.Error.WriteLine(e); Send(ctx, 500, "text/plain", e.Message); }
        }
    }

    static void Handle(HttpListenerContext ctx) {
        HttpListenerRequest req = ctx.Request;
        string path = req.Url.AbsolutePath;
        if (req.HttpMethod == "GET" && path == "/search") {
            var query = ParseQuery(req.Url.Query);
            List<string> hits = Search(query.ContainsKey("q") ? query["q"] : "");
            int num;
            if (!query.ContainsKey("num") || !int.TryParse(query["num"], out num) || num < 0) num = 50;
            var sb = new StringBuilder("<results count=\"" + hits.Count + "\">");
            foreach (string f in hits.Take(num))
                sb.Append("<result><category>file</category><title>" + Esc(Path.GetFileName(f)) +
                          "</title><url>" + Esc(f) + "</url></result>");
            sb.Append("</results>");
            Send(ctx, 200, "text/xml", sb.ToString());
        }
        else if (req.HttpMethod == "POST" && path.Equals("/_vti_bin/search.asmx", StringComparison.OrdinalIgnoreCase)) {
            var env = new XmlDocument();
            using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) env.LoadXml(r.ReadToEnd());
            XmlNode qx = env.GetElementsByTagName("queryXml", "urn:Microsoft.Search").Item(0);
            string soapAction = req.Headers["SOAPAction"] ?? "";
            bool isEx = soapAction.Contains("QueryEx") || env.GetElementsByTagName("QueryEx", "urn:Microsoft.Search").Count > 0;
            List<string> hits = Search(TermFromPacket(qx == null ? "" : qx.InnerText));

            var ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) })) {
                w.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                if (isEx) {
                    // A DataSet as an ASMX service returns it: schema followed by diffgram.
                    var ds = new DataSet("Results");
                    // The table has only Title and Path columns, while SharePoint's QueryEx result
                    // carries many more, such as Rank, Author, Size and Write, so code that reads
                    // those columns finds none here.
                    DataTable t = ds.Tables.Add("RelevantResults");
                    t.Columns.Add("Title", typeof(string));
                    t.Columns.Add("Path", typeof(string));
                    foreach (string f in hits) t.Rows.Add(Path.GetFileName(f), f);
                    ds.AcceptChanges();
                    w.WriteStartElement("QueryExResponse", "urn:Microsoft.Search");
                    w.WriteStartElement("QueryExResult", "urn:Microsoft.Search");
                    ds.WriteXmlSchema(w);
                    ds.WriteXml(w, XmlWriteMode.DiffGram);
                } else {
                    // The Range gives only Count, without the StartAt and TotalAvailable elements
                    // of SharePoint's response packet. Status is SUCCESS even when there are no
                    // hits, where SharePoint reports ERROR_NO_RESPONSE.
                    var p = new StringBuilder("<ResponsePacket xmlns=\"urn:Microsoft.Search.Response\"><Response><Range><Count>" +
                                              hits.Count + "</Count><Results>");
                    foreach (string f in hits)
                        p.Append("<Document xmlns=\"urn:Microsoft.Search.Response.Document\"><Title>" + Esc(Path.GetFileName(f)) +
                                 "</Title><Action><LinkUrl>" + Esc(f) + "</LinkUrl></Action></Document>");
                    p.Append("</Results></Range><Status>SUCCESS</Status></Response></ResponsePacket>");
                    w.WriteStartElement("QueryResponse", "urn:Microsoft.Search");
                    w.WriteStartElement("QueryResult", "urn:Microsoft.Search");
                    w.WriteString(p.ToString());
                }
                w.WriteEndElement(); w.WriteEndElement(); w.WriteEndElement(); w.WriteEndElement();
            }
            Send(ctx, 200, "text/xml; charset=utf-8", Encoding.UTF8.GetString(ms.ToArray()));
        }
        else Send(ctx, 404, "text/plain", "not found");
    }

    // The plain search term from a SharePoint query packet (<QueryText> of urn:Microsoft.Search.Query).
    static string TermFromPacket(string packet) {
        var doc = new XmlDocument();
        doc.LoadXml(packet);
        XmlNode n = doc.GetElementsByTagName("QueryText", "urn:Microsoft.Search.Query").Item(0);
        return n == null ? "" : n.InnerText;
    }

    // Files under the folder whose name or text contains every word of the term (case-insensitive).
    static List<string> Search(string term) {
        // A hit is a file whose name or whole text contains each word as a plain substring. Hits
        // come in ordinal path order with no index and no ranking, unlike the ranked search that
        // SharePoint and Google Desktop run.
        string[] words = term.Replace('+', ' ').ToLowerInvariant()
                             .Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        var hits = new List<string>();
        if (words.Length == 0) return hits;
        foreach (string f in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(s => s, StringComparer.Ordinal)) {
            string name = Path.GetFileName(f).ToLowerInvariant(), content = null;
            bool all = true;
            foreach (string w in words) {
                if (name.Contains(w)) continue;
                if (content == null) {
                    try { content = File.ReadAllText(f).ToLowerInvariant(); } catch (Exception) { content = ""; }
                }
                if (!content.Contains(w)) { all = false; break; }
            }
            if (all) hits.Add(f);
        }
        return hits;
    }

    static Dictionary<string, string> ParseQuery(string query) {
        var d = new Dictionary<string, string>();
        foreach (string part in query.TrimStart('?').Split('&')) {
            int eq = part.IndexOf('=');
            if (eq > 0) d[part.Substring(0, eq)] = HttpUtility.UrlDecode(part.Substring(eq + 1), Encoding.UTF8);
        }
        return d;
    }

    // XML-escape, writing non-ASCII as character references (the Google client decodes as Windows-1252).
    static string Esc(string s) {
        var sb = new StringBuilder();
        for (int i = 0; i < s.Length; i++) {
            char c = s[i];
            if (c == '&') sb.Append("&amp;");
            else if (c == '<') sb.Append("&lt;");
            else if (c == '>') sb.Append("&gt;");
            else if (c == '"') sb.Append("&quot;");
            else if (c < 128) sb.Append(c);
            else if (char.IsHighSurrogate(c) && i + 1 < s.Length) { sb.Append("&#" + char.ConvertToUtf32(c, s[i + 1]) + ";"); i++; }
            else sb.Append("&#" + (int)c + ";");
        }
        return sb.ToString();
    }

    static void Send(HttpListenerContext ctx, int status, string type, string body) {
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = type;
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.OutputStream.Close();
    }
}
