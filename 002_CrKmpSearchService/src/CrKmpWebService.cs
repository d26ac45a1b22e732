/*
 * Connection details for the SharePoint search: the site the map client is set up with (its stored Root Web
 * Url), and the credentials and cookies the search proxy sends when no claims sign-in cookies are had.
 */
using System;
using System.Net;
using Microsoft.SharePoint.Client;
using Correlate.NET;

namespace CrKmpWebService {
    public class Program {
        public class ManagedClass {
            // A context for the stored SharePoint site, or null when none is set up.
            public ClientContext GetContext() {
                string url = CKUtil.GetRegistryValue(CKUtil.RegistryInfo.SharePoint_RepositoryUri);
                if (String.IsNullOrEmpty(url))
                    return null;

                return new ClientContext(url);
            }

            public ICredentials GetCredential() {
                return CredentialCache.DefaultCredentials;
            }

            public CookieContainer GetCookieContainer() {
                return new CookieContainer();
            }
        }
    }
}
