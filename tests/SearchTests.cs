/*
 * Tests the map search service against a search server run under mono on a fixed port over a temp
 * folder. The fixture starts the server once for the class and waits for its first output line
 * before any test runs. The tests change keys under HKEY_CURRENT_USER and check the XML the
 * service writes to a temp file. Parallel runs are disabled for the whole assembly because these
 * tests share registry keys and the port, and the other classes share the add-in's static
 * settings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the search stand-in server on a folder of three files for the search tests.</summary>
public sealed class SearchServerFixture : IDisposable
{
    /// <summary>
    /// The port here must match the port argument passed to the server at startup.
    /// </summary>
    public const string Site = "http://127.0.0.1:8651";
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "search-" + Guid.NewGuid().ToString("N"));
    private readonly Process _server;

    public SearchServerFixture()
    {
        Directory.CreateDirectory(Folder);
        File.WriteAllText(Path.Combine(Folder, "plan.txt"), "The knowledge map of the project");
        File.WriteAllText(Path.Combine(Folder, "notes.txt"), "A knowledge base, drawn as a map");
        File.WriteAllText(Path.Combine(Folder, "other.txt"), "nothing here");
        // The name holds '&' and quotes, so the results written for it must be escaped to load as
        // XML.
        File.WriteAllText(Path.Combine(Folder, "R&D \"budget\".txt"), "budget");
        _server = Mono("SearchServer.exe", "\"" + Folder + "\" 8651");
        // The server's first output line is read as its ready signal. Without it, the tests could
        // connect before the server listens.
        _server.StandardOutput.ReadLine();
        CorrelateAXStandIn.CorrelateAXStandIn.Register();
    }

    /// <summary>
    /// Runs a program that sits next to the test assembly. Output is redirected so callers can read
    /// the program's lines.
    /// </summary>
    public static Process Mono(string program, string arguments)
    {
        var start = new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(SearchServerFixture).Assembly.Location), program) + "\" " + arguments)
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        };
        return Process.Start(start);
    }

    public void Dispose()
    {
        _server.Kill();
        Directory.Delete(Folder, true);
    }
}

public class SearchTests : IClassFixture<SearchServerFixture>, IDisposable
{
    private const string GoogleKey = @"Software\Google\Google Desktop\API";
    private const string SharePointKey = @"Software\Wow6432Node\Correlate\Correlate Client\Extensions\{D2FBD6A0-941C-4488-A85E-803D855EE208}";
    private readonly CrKmpSearchService.Program.ManagedClass _search = new CrKmpSearchService.Program.ManagedClass();
    private readonly string _file = Path.GetTempFileName();

    public void Dispose() { File.Delete(_file); }

    [Fact]
    public void GoogleDesktopSearchWritesTheHitsAndNeedsItsKey()
    {
        // The test relies on the key being present to begin with. It saves search_url, deletes the
        // key to check that availability reads 0, then restores the key.
        string searchUrl = (string)Registry.CurrentUser.OpenSubKey(GoogleKey).GetValue("search_url");
        Registry.CurrentUser.DeleteSubKeyTree(GoogleKey);
        Assert.Equal(0, _search.TestGoogleDesktopSearchAvailable(""));
        Registry.CurrentUser.CreateSubKey(GoogleKey).SetValue("search_url", searchUrl);
        Assert.Equal(1, _search.TestGoogleDesktopSearchAvailable(""));

        // The angle brackets in the query must not break the output, which still starts with a
        // correlate element. The same text is also written to the file.
        string xml = _search.Search("<knowledge map>", _file);
        Assert.Equal(xml, File.ReadAllText(_file));
        Assert.StartsWith("<correlate ", xml);
        Assert.Contains("2 found by Google Desktop search:", xml);
        Assert.Contains("plan.txt", xml);
        Assert.Contains("notes.txt", xml);
        Assert.DoesNotContain("other.txt", xml);
        Assert.Contains("No result from Google Desktop search", _search.Search("zebra", _file));
    }

    [Fact]
    public void SharePointSearchNeedsASiteAndWritesTheHits()
    {
        // Passing false makes the delete a no-op when the key is absent, so the test can start
        // from no site either way.
        Registry.CurrentUser.DeleteSubKeyTree(SharePointKey, false);
        Assert.Equal(0, _search.TestForSpsLoggedOn());
        Assert.Equal(0, _search.SearchInSps("knowledge", _file));

        Registry.CurrentUser.CreateSubKey(SharePointKey).SetValue("Root Web Url", SearchServerFixture.Site);
        Assert.Equal(1, _search.TestForSpsLoggedOn());
        // Once Root Web Url points at the local server, searching works. Only the two files that
        // contain both words are returned.
        Assert.Equal(1, _search.SearchInSps("knowledge map", _file));
        string xml = File.ReadAllText(_file);
        Assert.Contains("Result from SharePoint search:", xml);
        Assert.Contains("<text>plan.txt</text>", xml);
        Assert.Contains("<text>notes.txt</text>", xml);
        Assert.DoesNotContain("other.txt", xml);

        Assert.Equal(1, _search.SearchInSps("budget", _file));
        var written = new System.Xml.XmlDocument();
        written.Load(_file);
        // The file is loaded as XML to prove the escaping holds. The second text element holds the
        // one hit's name.
        Assert.Equal("R&D \"budget\".txt", written.GetElementsByTagName("text")[1].InnerText);
    }

    [Fact]
    public void WindowsDesktopSearchReportsItIsNotInstalled()
    {
        // The example run still exits with 0. The failure shows up as a message in the output
        // file.
        Process example = SearchServerFixture.Mono("SearchExample.exe", "SearchOnDisc map \"" + _file + "\"");
        string output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        Assert.Equal(0, example.ExitCode);
        Assert.Contains("Failed because Windows search not installed", File.ReadAllText(_file));
        Assert.Contains("returned: <correlate ", output);
    }
}
