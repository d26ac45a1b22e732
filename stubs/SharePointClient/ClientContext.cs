// Stand-in for Microsoft.SharePoint.Client.ClientContext (SharePoint's client object model), which can't be had
// here: only the members CrKmpSearchService calls.
namespace Microsoft.SharePoint.Client {
    public class ClientContext {
        public ClientContext(string webFullUrl) {
            Url = webFullUrl;
        }

        public string Url { get; private set; }
    }
}
