// Stand-in for MSDN.Samples.ClaimsAuth.ClaimClientContext (the MSDN claims sign-in sample), which can't be had
// here. The real GetAuthenticatedCookies shows a sign-in pop-up; this one returns null, so the caller uses the
// site's normal credentials.
using System.Net;

namespace MSDN.Samples.ClaimsAuth {
    public static class ClaimClientContext {
        public static CookieCollection GetAuthenticatedCookies(string targetSiteUrl, int popUpWidth, int popUpHeight) {
            return null;
        }
    }
}
