using System;
using System.IO;
using System.Linq;
using Correlate.NET;
using CorrelateAXStandIn;
using Xunit;

/// <summary>Repository jobs: the list, sign-in, browsing and upload, on local folders and the SharePoint add-in's stand-in.</summary>
[Collection("SharePoint2AddIn stand-in")]
public class RepositoryTests : IDisposable
{
    private const string SiteUrl = "http://localhost";
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "repos-" + Guid.NewGuid().ToString("N"));

    public RepositoryTests()
    {
        CorrelateAXStandIn.CorrelateAXStandIn.Register();
        Directory.CreateDirectory(_folder);
    }

    public void Dispose() { Directory.Delete(_folder, true); }

    /// <summary>Sets the stand-in up on a site folder: libraries "Archive" and "Shared Documents" (summary.txt, Reports\Q1\q1.txt).</summary>
    private string Site(string siteUrl = SiteUrl)
    {
        string site = Path.Combine(_folder, "site");
        Directory.CreateDirectory(Path.Combine(site, "Shared Documents", "Reports", "Q1"));
        Directory.CreateDirectory(Path.Combine(site, "Archive"));
        File.WriteAllText(Path.Combine(site, "Shared Documents", "summary.txt"), "sum");
        File.WriteAllText(Path.Combine(site, "Shared Documents", "Reports", "Q1", "q1.txt"), "q1");
        SharePoint2AddInStandIn.SiteUrl = siteUrl;
        SharePoint2AddInStandIn.SiteFolder = site;
        SharePoint2AddInStandIn.AccountName = "alice";
        SharePoint2AddInStandIn.AccountPassword = "s3cret";
        return site;
    }

    private static CKRepository SiteRepo(string password, string siteUrl = SiteUrl)
    {
        return new CKRepository("Team site", "SPS2003", siteUrl, "alice", password, "", true, null);
    }

    private static string[] Names(CKResources resources)
    {
        // Resource order is not part of what is tested, so names are sorted ordinally. "Archive"
        // comes before "Shared Documents".
        return resources.Select(r => r.Name).OrderBy(n => n, StringComparer.Ordinal).ToArray();
    }

    [Fact]
    public void SavedRepositoryListReadsBackWithPasswords()
    {
        var list = new CKRepositoryList(null);
        // The four entries differ in type, active flag, credentials and the extra fields, so a
        // round trip that dropped any field would show up in describe.
        list.Add(new CKRepository("Local", "FileSystem", @"C:\Documents", "", "", "", true, null), true);
        list.Add(new CKRepository("Maps", "CorrelateFiles", @"\\fileserver\maps", "bob", "pw 2", "", false, null), true);
        list.Add(new CKRepository("Team site", "SPS2003", SiteUrl, "alice", "s3cret", "", true, "Cabinet", "42", true, null), true);
        list.Add(new CKRepository("Archive", "SPS2003", "http://archive", "", "", "", true, "", null, true, null), true);
        string file = Path.Combine(_folder, "repos.xml");
        // The file already holds a config root, so saving must write the "FileRepository" section
        // into an existing document.
        File.WriteAllText(file, "<?xml version=\"1.0\"?><CorrelateConfig/>");
        Assert.True(list.SaveRepoToXml(file, "FileRepository"));

        var back = new CKRepositoryList(null);
        Assert.True(back.ReadRepoFromXml(file, "FileRepository"));
        Func<CKRepositoryList, string[]> describe = l => l.Cast<CKRepository>().Select(r => string.Join("|",
            r.Name, r.RepoType, r.URI, r.UN, r.PW, r.IsActive, r.TopologyType, r.ID, r.ID2, r.IsTopologiOnly)).ToArray();
        // All ten fields are compared, passwords included, so every field must read back exactly
        // as saved.
        Assert.Equal(describe(list), describe(back));
        // The URL is a document under the site, and the match is made on the repository URI that
        // it starts with.
        Assert.Equal("Team site", back.FindTypeByUrl(SiteUrl + "/Shared Documents/a.txt").Name);
    }

    [Fact]
    public void ReadingIntoTheRepositoriesListAddsEachRepositoryOnce()
    {
        var list = new CKRepositoryList(null);
        list.Add(new CKRepository("Local", "FileSystem", _folder, "", "", "", true, null), true);
        string file = Path.Combine(_folder, "repos.xml");
        list.SaveRepoToXml(file, "FileRepository");
        // CKUtil.Repos is global and other tests add to it, so the check counts relative to its
        // size before the read.
        int before = CKUtil.Repos.Count;
        Assert.True(CKUtil.Repos.ReadRepoFromXml(file, "FileRepository"));
        Assert.Equal(before + 1, CKUtil.Repos.Count);
    }

    [Fact]
    public void SignsInToTheSiteOnlyWithItsAccount()
    {
        Site();
        CKRepository repo = SiteRepo("s3cret");
        // TestConnection and IsValidServer must both hold before the test signs in.
        Assert.True(repo.TestConnection() && repo.IsValidServer);
        Assert.True(repo.Login() && repo.IsLoggedIn);
        Assert.True(repo.LogOut());
        Assert.False(repo.IsLoggedIn);
        // A wrong password fails TestCredentials.
        Assert.False(SiteRepo("wrong").TestCredentials());

        // A repository given a control works through that control's add-in.
        var control = new CorrelateAXLib.CorrelateAX();
        ((SHAREPOINT2Lib.ISharePoint2AddIn)control.KMap["SharePoint2AddIn"]).RootWebUrl = "http://elsewhere";
        Assert.False(new CKRepository("Team site", "SPS2003", SiteUrl, "alice", "s3cret", "", true, "", "", true, null, control).IsValidServer);
    }

    [Theory]
    [InlineData(SiteUrl)]
    [InlineData("http://team.localhost/sites/team")]
    public void BrowsesTheSiteAndFindsWhereItsDocumentItemsAre(string siteUrl)
    {
        // For the root site path is "", and for the sub-site it is "/sites/team". Existence checks
        // take this server-relative prefix.
        string site = Site(siteUrl), path = new Uri(siteUrl).AbsolutePath.TrimEnd('/');
        CKRepository repo = SiteRepo("s3cret", siteUrl);
        repo.TR.Populate();
        Assert.Equal(new[] { "Archive", "Shared Documents" }, Names(repo.TR));
        // A CRL names the library, folders and file stem joined by '#', with no extension.
        var doc = (CKDocumentResource)repo.TR.FindResouceByCRL("Shared Documents#Reports#Q1#q1");
        Assert.Equal(siteUrl + "/Shared Documents/Reports/Q1/q1.txt", doc.AbsolutUrl);
        // A bare file name with no library, or a folder that does not exist, gives null.
        Assert.Equal(new CKResource[] { null, null }, new[] { repo.TR.FindResouceByCRL("summary.txt"), repo.TR.FindResouceByCRL("Shared Documents#Nope#q1") });
        // AbsoluteRootUrl is scheme, host and port only, without the sub-site path.
        Assert.Equal(new Uri(siteUrl).GetLeftPart(UriPartial.Authority), repo.AbsoluteRootUrl);
        Assert.True(repo.FolderExists(path + "/Shared Documents/Reports"));
        Assert.True(repo.FileExists("summary.txt", path + "/Shared Documents"));
        Assert.False(repo.FileExists("nope.txt", path + "/Shared Documents"));

        // The Theory runs twice against the shared CKUtil.Repos, so the repository is added only
        // if no entry has its URI yet.
        if (CKUtil.Repos.Cast<CKRepository>().All(r => r.URI != siteUrl))
            CKUtil.Repos.Add(repo, true);
        CKItem item = new CKKMap().RootItem.AddDocumentItem("SPS2003", path + "/Shared Documents/summary.txt", "doc", "summary.txt");
        // The item's ServerUrl is the site, and RelativePath is the path below the site, taken
        // from the path the item was given.
        Assert.Equal(new object[] { siteUrl, "/Shared Documents/summary.txt", true }, new object[] { item.ServerUrl, item.RelativePath, item.FileExists });
        File.Delete(Path.Combine(site, "Shared Documents", "summary.txt"));
        // FileExists looks at the file again on each read, so deleting the file flips it to false.
        Assert.False(item.FileExists);
    }

    [Fact]
    public void ListsLocalFoldersByNameAndOnlyMapsInCorrelateFiles()
    {
        Directory.CreateDirectory(Path.Combine(_folder, "Projects"));
        Directory.CreateDirectory(Path.Combine(_folder, "My Correlate"));
        File.WriteAllText(Path.Combine(_folder, "plan.kma"), "");
        File.WriteAllText(Path.Combine(_folder, "notes.txt"), "");
        var files = new CKRepository("Local", "FileSystem", _folder, "", "", "", true, null);
        var maps = new CKRepository("Maps", "CorrelateFiles", _folder, "", "", "", true, null);
        // Both repositories must be updated before TR and DR are filled.
        Assert.True(files.Update() && maps.Update());
        // TR holds folders and DR holds files.
        Assert.Equal(new[] { "My Correlate", "Projects" }, Names(files.TR));
        Assert.Equal(new[] { "notes.txt", "plan.kma" }, Names(files.DR));
        // CorrelateFiles lists only .kma files, and its folder list leaves out "My Correlate"
        // while FileSystem shows it.
        Assert.Equal(new[] { "Projects" }, Names(maps.TR));
        Assert.Equal(new[] { "plan.kma" }, Names(maps.DR));
        Assert.True(maps.FolderExists(Path.Combine(_folder, "Projects")));
    }

    [Fact]
    public void UploadsToTheSiteAndToAFolder()
    {
        string site = Site();
        CKRepository repo = SiteRepo("s3cret");
        string local = repo.NewTempFilePath();
        File.WriteAllText(local, "hello");
        Assert.True(repo.Login());
        // The site upload takes a full URL, but FileExists takes the library name as its folder.
        Assert.True(repo.UploadFile(SiteUrl + "/Shared Documents/new.txt", local, new CKMetadata(null, null)));
        Assert.True(repo.FileExists("new.txt", "Shared Documents"));
        var folder = new CKRepository("Local", "FileSystem", site, "", "", "", true, null);
        // A FileSystem upload writes the local file to the given path, and the contents are
        // checked byte for byte as text.
        Assert.True(folder.UploadFile(Path.Combine(site, "Archive", "copy.txt"), local, new CKMetadata(null, null)));
        Assert.Equal("hello", File.ReadAllText(Path.Combine(site, "Archive", "copy.txt")));
        File.Delete(local);
    }
}
