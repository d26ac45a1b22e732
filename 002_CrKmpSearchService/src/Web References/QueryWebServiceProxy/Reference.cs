// Web-reference proxy for SharePoint's search web service (/_vti_bin/search.asmx): only the methods
// Program.cs calls.
namespace CrKmpSearchService.QueryWebServiceProxy {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    
    
    [WebServiceBindingAttribute(Name="QueryServiceSoap", Namespace="urn:Microsoft.Search")]
    public partial class QueryService : SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint comes from the application settings, so every new proxy targets the address
        /// stored there; set Url afterwards to point one instance somewhere else.
        /// </summary>
        public QueryService() {
            this.Url = global::CrKmpSearchService.Properties.Settings.Default.CrKmpSearchService_QueryWebServiceProxy_QueryService;
        }
        
        /// <summary>
        /// This is document/literal wrapped: queryXml travels as the single child element of a
        /// Query request in urn:Microsoft.Search, and the first argument is the SOAPAction header
        /// sent with it.
        /// </summary>
        [SoapDocumentMethodAttribute("urn:Microsoft.Search/Query", RequestNamespace="urn:Microsoft.Search", ResponseNamespace="urn:Microsoft.Search", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string Query(string queryXml) {
            object[] results = this.Invoke("Query", new object[] {
                        queryXml});
            // Invoke returns the response values in order, and element 0 is the method's return
            // value, cast here to a string.
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// QueryEx differs from Query only in its SOAPAction and in returning a DataSet that the
        /// serializer rebuilds from the response.
        /// </summary>
        [SoapDocumentMethodAttribute("http://microsoft.com/webservices/OfficeServer/QueryService/QueryEx", RequestNamespace="urn:Microsoft.Search", ResponseNamespace="urn:Microsoft.Search", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet QueryEx(string queryXml) {
            object[] results = this.Invoke("QueryEx", new object[] {
                        queryXml});
            return ((DataSet)(results[0]));
        }
    }
}
