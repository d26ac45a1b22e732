// Does the map client's part for CrKmpSearchService: registers the map control's stand-in, then calls one
// ManagedClass method.
// Usage: SearchExample.exe SearchOnDisc|Search|SearchInSps <term> <output file>
//        SearchExample.exe TestForSpsLoggedOn | TestGoogleDesktopSearchAvailable
//        SearchExample.exe SetSite <SharePoint site url>   (stores the site as the map client's settings do)
using System;
using System.IO;
using CrKmpSearchService;

static class SearchExample
{
    static int Main(string[] args)
    {
        CorrelateAXStandIn.CorrelateAXStandIn.Register();
        var search = new Program.ManagedClass();
        object result;
        switch (args.Length == 0 ? "" : args[0])
        {
            case "SearchOnDisc":
                string srchRes;
                result = search.SearchOnDisc(args[1], args[2], 0, out srchRes);
                break;
            case "Search":
                result = search.Search(args[1], args[2]);
                break;
            case "SearchInSps":
                result = search.SearchInSps(args[1], args[2]);
                break;
            case "TestForSpsLoggedOn":
                result = search.TestForSpsLoggedOn();
                break;
            case "SetSite":
                // The map client keeps its SharePoint extension's settings under this key.
                using (var key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Wow6432Node\Correlate\Correlate Client\Extensions\{D2FBD6A0-941C-4488-A85E-803D855EE208}"))
                    key.SetValue("Root Web Url", args[1]);
                result = Correlate.NET.CKUtil.GetRegistryValue(Correlate.NET.CKUtil.RegistryInfo.SharePoint_RepositoryUri);
                break;
            case "TestGoogleDesktopSearchAvailable":
                result = search.TestGoogleDesktopSearchAvailable("");
                break;
            default:
                Console.Error.WriteLine("usage: SearchExample.exe SearchOnDisc|Search|SearchInSps <term> <output file>");
                Console.Error.WriteLine("       SearchExample.exe TestForSpsLoggedOn|TestGoogleDesktopSearchAvailable");
                Console.Error.WriteLine("       SearchExample.exe SetSite <SharePoint site url>");
                return 1;
        }
        Console.WriteLine("returned: " + result);
        if (args.Length > 2 && File.Exists(args[2]))
            Console.WriteLine(File.ReadAllText(args[2]));
        return 0;
    }
}
