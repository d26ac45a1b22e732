/*
 * Runs copy, move and save-as of maps and document items between local folders and an SPS2003 site
 * repository, and checks where each one ends up, with what metadata and item properties. The
 * Folders fixture is built once for the class: it writes a repository list (Local, My files and,
 * if absent, Team site) to XML and loads it into the process-wide CKUtil.Repos. Each test instance
 * then makes its own local folder and site library, points SharePoint2AddInStandIn's static
 * settings at that site and logs in. Helpers walk the repository topology again on each lookup, so
 * folders created after an earlier population are still found. Paths passed to the library are in
 * the Windows form that Win produces.
 */
using System;
using System.IO;
using System.Linq;
using Correlate.NET;
using CorrelateAXLib;
using CorrelateAXStandIn;
using Xunit;

/// <summary>
/// Copy, move and save-as of maps and documents between a local folder and the SharePoint add-in's stand-in site.
/// Local files live under /tmp, named the Windows way as a share (\\tmp\..., as MapTests does with /var/tmp, so the
/// FileSystem repositories don't overlap), with a CorrelateFiles repository on its "Maps" folder (with "Team"). Each
/// test has its own local folder (with "Sub") and site, whose library "Shared Documents" (folder "Reports") defines the
/// set "Contract".
/// </summary>
[Collection("SharePoint2AddIn stand-in")]
public class CopyMoveTests : IClassFixture<CopyMoveTests.Folders>
{
    /// <summary>
    /// Serves as the repository URI and as the prefix of every site path; lookups through
    /// FindTypeByUrl add a trailing slash.
    /// </summary>
    private const string SiteUrl = "http://localhost";

    /// <summary>
    /// xUnit creates this once per test class through IClassFixture and shares it with every test;
    /// disposing it removes all per-test folders and sites too, since they live under Dir.
    /// </summary>
    public class Folders : IDisposable
    {
        /// <summary>
        /// A fresh GUID per run keeps the tree apart from earlier runs and from other classes.
        /// </summary>
        public readonly string Dir = Path.Combine("/tmp", "copymove-" + Guid.NewGuid().ToString("N"));
        public readonly CKRepository Local;

        public Folders()
        {
            CorrelateAXStandIn.CorrelateAXStandIn.Register();
            // Creates Maps\Team up front, because the CorrelateFiles repository is rooted at Maps
            // and the clone test uses Team as its store.
            Directory.CreateDirectory(Path.Combine(Dir, "Maps", "Team"));
            var list = new CKRepositoryList(null);
            // Local is rooted at Dir itself, so each test's folder appears as a child topology
            // resource named after the test's _name.
            list.Add(new CKRepository("Local", "FileSystem", Win(Dir), "", "", "", true, null), true);
            list.Add(new CKRepository("My files", "CorrelateFiles", Win(Dir) + @"\Maps", "", "", "", true, null), true);
            // CKUtil.Repos is static and DmsTests may already have added this site, so a second
            // entry with the same URI is only added when none exists.
            if (CKUtil.Repos.Cast<CKRepository>().All(r => r.URI != SiteUrl))
                list.Add(new CKRepository("Team site", "SPS2003", SiteUrl, "alice", "s3cret", "", true, "", "", true, null), true);
            // The list goes through repos.xml because ReadRepoFromXml is the step that puts the
            // entries into CKUtil.Repos.
            list.SaveRepoToXml(Path.Combine(Dir, "repos.xml"), "Repositories");
            CKUtil.Repos.ReadRepoFromXml(Path.Combine(Dir, "repos.xml"), "Repositories");
            // Matched by URI: for a Dir of /tmp/copymove-abc the URI is \\tmp\copymove-abc.
            Local = CKUtil.Repos.Cast<CKRepository>().First(r => r.URI == Win(Dir));
        }

        public void Dispose() { Directory.Delete(Dir, true); }
    }

    private readonly Folders _folders;
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own folder, site and
    /// library.
    /// </summary>
    private readonly string _name = Guid.NewGuid().ToString("N");
    private readonly string _dir, _win, _library;

    public CopyMoveTests(Folders folders)
    {
        _folders = folders;
        _dir = Path.Combine(folders.Dir, _name);
        // _win is the Windows form of _dir that is passed to SaveAs, AddDocumentItem and
        // Move(string).
        _win = Win(_dir);
        Directory.CreateDirectory(Path.Combine(_dir, "Sub"));
        // The site sits beside the test folder rather than inside it, so it doesn't appear as a
        // child of the Local repository.
        string site = Path.Combine(folders.Dir, "site-" + _name);
        _library = Path.Combine(site, "Shared Documents");
        Directory.CreateDirectory(Path.Combine(_library, "Reports"));
        // Contract is the default set, with Customer required and Amount an integer; Contract()
        // below fills exactly these two fields.
        File.WriteAllText(Path.Combine(_library, ".metadata.xml"), "<metadata default=\"Contract\"><set name=\"Contract\">" +
            "<field name=\"Customer\" type=\"String\" required=\"yes\"/><field name=\"Amount\" type=\"Integer\"/></set></metadata>");
        // These are static settings, which is why the class shares a collection with the other
        // test class that sets them: xUnit runs classes in the same collection one at a time.
        SharePoint2AddInStandIn.SiteUrl = SiteUrl;
        SharePoint2AddInStandIn.SiteFolder = site;
        SharePoint2AddInStandIn.AccountName = "alice";
        SharePoint2AddInStandIn.AccountPassword = "s3cret";
        // Every site copy, move and upload needs a session, so the test stops here if login fails.
        Assert.True(CKUtil.Repos.FindTypeByUrl(SiteUrl + "/").Login());
    }

    /// <summary>
    /// "/tmp/x/y" becomes "\tmp\x\y" through Replace and then "\\tmp\x\y" once the leading
    /// backslash is added.
    /// </summary>
    private static string Win(string path) { return "\\" + path.Replace('/', '\\'); }

    private static CKTopologyResource Folder(CKTopologyResource parent, string name)
    {
        // The cache is cleared before Populate so that folders created after an earlier population
        // are listed; Single throws if the name is missing or occurs twice.
        parent.TR.ClearCache();
        parent.TR.Populate();
        return parent.TR.Cast<CKTopologyResource>().Single(t => t.Name == name);
    }

    /// <summary>
    /// Looked up afresh on each use, since the site changes between tests.
    /// </summary>
    private CKTopologyResource Library { get { return Folder(CKUtil.Repos.FindTypeByUrl(SiteUrl + "/"), "Shared Documents"); } }
    /// <summary>
    /// Two lookups: the test's own folder under Local, then Sub inside it.
    /// </summary>
    private CKTopologyResource Sub { get { return Folder(Folder(_folders.Local, _name), "Sub"); } }
    /// <summary>
    /// Built directly as a child of the test folder without any directory behind it, so copies and
    /// moves into it are expected to fail.
    /// </summary>
    private CKTopologyResource Missing { get { return new CKTopologyResource("Missing", Folder(_folders.Local, _name)); } }

    private static CKMetadata Contract(CKTopologyResource folder, string customer, int amount)
    {
        // An empty set name yields the library's default set, the same Contract that DmsTests
        // reads back from an upload made with "".
        CKMetadata metadata = folder.MetaDataDef.CreateMetadata("");
        metadata.GetFieldByName("Customer").Value = customer;
        metadata.GetFieldByName("Amount").Value = amount;
        return metadata;
    }

    private static string Values(CKMetadata metadata)
    {
        // Joins the fields in their order, giving for example "Customer=Beta,Amount=7".
        return string.Join(",", metadata.Cast<CKField>().Select(f => f.Name + "=" + f.Value));
    }

    private static string SiteMapValues(string name)
    {
        var map = new CKKMap();
        // Opened read-only, so reading the metadata back doesn't check the map out.
        Assert.True(map.Open(SiteUrl + "/Shared Documents/" + name, CKKMap.CKKMapOpenFlag.ReadOnly));
        return Values(map.Metadata);
    }

    /// <summary>A map with the item properties that document copies and clones set.</summary>
    private static CKKMap DocumentMap()
    {
        var map = new CKKMap();
        // Adds the four properties as booleans and texts, because Props and the ToBeSaved
        // assertions read them by name.
        foreach (string name in new[] { "IsTemplate", "ToBeSaved" })
            CKUtil.AddNewKmapProperty(name, CrCustomAttributeType.crCustomAttrTypeBoolean, map);
        foreach (string name in new[] { "OrgLinkName", "SaveTo" })
            CKUtil.AddNewKmapProperty(name, CrCustomAttributeType.crCustomAttrTypeText, map);
        return map;
    }

    /// <summary>A document item on a new local file, named as the file's title in capitals.</summary>
    private CKItem Document(CKKMap map, string file)
    {
        // Each file holds its own name, which later assertions use to recognise copies by content.
        File.WriteAllText(Path.Combine(_dir, file), file);
        // The title is the file name without its extension in capitals: "report.txt" becomes
        // "REPORT" and "readme" becomes "README".
        return map.RootItem.AddDocumentItem(_win + "\\" + file, "doc", Path.GetFileNameWithoutExtension(file).ToUpper());
    }

    private static string Props(CKItem item)
    {
        // OrgLinkName, ToBeSaved and SaveTo joined by "|", for example "H|True|" followed by the
        // store path.
        return string.Join("|", new[] { "OrgLinkName", "ToBeSaved", "SaveTo" }.Select(n => item.ItemProperties.GetFieldByName(n).Value));
    }

    [Fact]
    public void MapCopiedSavedAndMovedToTheSiteArrivesWithItsMetadataAndCopiesBack()
    {
        var map = new CKKMap();
        map.RootItem.AddTextItem("is", "Alpha");
        // The map has to be saved locally before it can be copied or moved.
        Assert.True(map.SaveAs(_win + @"\Plan.kma"));
        CKTopologyResource library = Library;
        // Copy, SaveAs and Move each get different metadata, so each of the three site files can
        // be told apart when they are read back.
        Assert.True(map.Copy(library, "Plan.kma", Contract(library, "ACME", 42)));
        Assert.True(map.SaveAs(library, "Saved.kma", Contract(library, "Beta", 7)));
        Assert.True(map.Move(library, "Moved.kma", Contract(library, "Gamma", 1)));
        Assert.Equal(new[] { "Customer=ACME,Amount=42", "Customer=Beta,Amount=7", "Customer=Gamma,Amount=1" },
            new[] { "Plan.kma", "Saved.kma", "Moved.kma" }.Select(SiteMapValues));

        var onSite = new CKKMap();
        // Opened for writing from the site; DmsTests shows that opening a site map this way checks
        // it out.
        Assert.True(onSite.Open(SiteUrl + "/Shared Documents/Plan.kma", CKKMap.CKKMapOpenFlag.ReadWrite));
        // Null metadata is passed for the copy back into a local folder.
        Assert.True(onSite.Copy(Sub, "Back.kma", null));
        var back = new CKKMap();
        Assert.True(back.Open(_win + @"\Sub\Back.kma", CKKMap.CKKMapOpenFlag.ReadOnly));
        // The map made at the start had a single text item, Alpha, so finding it proves the
        // content made the round trip.
        Assert.Equal("Alpha", back.RootItem.Children[0].Name);
    }

    [Fact]
    public void DocumentCopiedToTheSiteArrivesWithItsMetadataAndCopiesBackUnderItsNewName()
    {
        CKKMap map = DocumentMap();
        CKItem doc = Document(map, "report.txt");
        CKTopologyResource library = Library;
        Assert.True(doc.Copy(library, "report.txt", Contract(library, "ACME", 42)));
        // After the copy the item points at the site file and not at the local one.
        Assert.Equal(new[] { "SPS2003", SiteUrl + "/Shared Documents/report.txt" }, new[] { doc.RepoType, doc.AbsolutePath });
        Assert.Equal("Customer=ACME,Amount=42", Values(doc.Metadata));
        // GetLocalPath brings a copy into a folder of its own outside the test tree; the test
        // deletes that folder itself.
        string local = doc.GetLocalPath();
        Assert.Equal("report.txt", File.ReadAllText(local));
        Directory.Delete(Path.GetDirectoryName(local), true);

        // The copy back renames the item's path to back.txt, but the content is still the original
        // "report.txt".
        Assert.True(doc.Copy(Sub, "back.txt", null));
        Assert.Equal(_win + @"\Sub\back.txt", doc.AbsolutePath);
        Assert.Equal("report.txt", File.ReadAllText(Path.Combine(_dir, "Sub", "back.txt")));
        // A new item is made for the site file, because doc now points at the local copy;
        // RemoveDocument is what deletes the file from the library.
        Assert.True(map.RootItem.AddDocumentItem("SPS2003", "/Shared Documents/report.txt", "doc", "Again").RemoveDocument());
        Assert.False(File.Exists(Path.Combine(_library, "report.txt")));
    }

    [Fact]
    public void DocumentOnTheSiteCopiesIntoAFolderOfTheSiteWithNewMetadata()
    {
        // A unique name, so that the cleanup loop below only matches the temporary folder made for
        // this document.
        string name = _name + ".txt";
        File.WriteAllText(Path.Combine(_library, name), "offer");
        CKItem doc = DocumentMap().RootItem.AddDocumentItem("SPS2003", "/Shared Documents/" + name, "doc", "Offer");
        CKTopologyResource reports = Folder(Library, "Reports");
        // The source is already on the site, so it is taken local first and then uploaded into
        // Reports with the new metadata.
        Assert.True(doc.Copy(reports, name, Contract(reports, "Delta", 3)));
        Assert.Equal(SiteUrl + "/Shared Documents/Reports/" + name, doc.AbsolutePath);
        Assert.Equal("Customer=Delta,Amount=3", Values(doc.Metadata));
        // the copy uploads the document taken local (TakeLocal's own temporary folder)
        foreach (string taken in Directory.GetDirectories(Path.GetTempPath()).Where(d => File.Exists(Path.Combine(d, name))))
            Directory.Delete(taken, true);
    }

    [Fact]
    public void DocumentsMoveToTheSiteToFoldersAndToNewNames()
    {
        CKKMap map = DocumentMap();
        CKItem a = Document(map, "a.txt"), b = Document(map, "b.txt"), c = Document(map, "c.txt"), d = Document(map, "d.txt");
        // Has no extension, which exercises the free-name rule when the folder already holds
        // README and README_1.
        CKItem e = Document(map, "readme");
        CKTopologyResource library = Library;
        // Moves to the site with metadata; b moves through a topology resource and keeps its file
        // name.
        Assert.True(a.Move(library, "a.txt", Contract(library, "Moved", 5)));
        Assert.Equal("Customer=Moved,Amount=5", Values(a.Metadata));
        Assert.True(b.Move(Sub, "b.txt", null));
        // With ToBeSaved set, Move(string) names the file after the title plus the old extension
        // (C.txt) and clears the flag, as the final assertion checks.
        c.ItemProperties.GetFieldByName("ToBeSaved").Value = true;
        Assert.True(c.Move(_win + @"\Sub"));
        // Renames the file in place: d stays in the test folder as d2.txt.
        Assert.True(d.RenameFileName("d2.txt"));
        foreach (string taken in new[] { "README", "README_1" }) // a name without extension that the folder holds
            File.WriteAllText(Path.Combine(_dir, "Sub", taken), taken);
        e.ItemProperties.GetFieldByName("ToBeSaved").Value = true;
        Assert.True(e.Move(_win + @"\Sub"));

        // e lands as README_2 because README and README_1 are already taken in Sub.
        Assert.Equal(new[] { SiteUrl + "/Shared Documents/a.txt", _win + @"\Sub\b.txt", _win + @"\Sub\C.txt", _win + @"\d2.txt", _win + @"\Sub\README_2" },
            new[] { a, b, c, d, e }.Select(i => i.AbsolutePath));
        // b, c and d are no longer at their original paths: moves take the files away and the
        // rename leaves no copy behind.
        Assert.Equal(new[] { false, false, false }, new[] { "b.txt", "c.txt", "d.txt" }.Select(f => File.Exists(Path.Combine(_dir, f))));
        Assert.Equal(false, c.ItemProperties.GetFieldByName("ToBeSaved").Value);
    }

    [Fact]
    public void ClonedDocumentWaitsInTheTempFilesUntilMovedToItsStore()
    {
        CKKMap map = DocumentMap();
        CKItem doc = Document(map, "h.txt");
        // Team is a folder inside the CorrelateFiles repository made by the fixture.
        string store = Win(_folders.Dir) + @"\Maps\Team";
        // Cloning parks the document in TempFiles under the title plus extension, sets OrgLinkName
        // to the title and records the store in SaveTo with ToBeSaved true.
        CKUtil.CloneItems(doc, store);
        string temp = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Correlate\MyFiles\TempFiles\H.txt";
        Assert.Equal(new[] { temp, "H|True|" + store }, new[] { doc.AbsolutePath, Props(doc) });
        // Moving into the store clears ToBeSaved, keeps SaveTo and removes the temporary file.
        Assert.True(doc.Move(store));
        Assert.Equal(new[] { store + @"\H.txt", "H|False|" + store }, new[] { doc.AbsolutePath, Props(doc) });
        Assert.False(File.Exists(temp));

        CKItem dropped = map.RootItem.AddTextItem("is", "Dropped");
        // Item properties also come from the customAttributes of dragged XML; there ToBeSaved is
        // written as -1 and read back as True.
        CKUtil.SetDragObjectCustomAttributes("<cor_cf><item type='hyperlink' href='a.txt'>A<customAttributes><OrgLinkName>A link</OrgLinkName>"
            + @"<SaveTo>C:\store</SaveTo><ToBeSaved>-1</ToBeSaved></customAttributes></item></cor_cf>", dropped);
        Assert.Equal(@"A link|True|C:\store", Props(dropped));
    }

    [Fact]
    public void MapCopiesAndMovesWithinTheFileSystemOnceSeparatedAndFailIntoAMissingFolder()
    {
        var map = new CKKMap();
        Assert.True(map.SaveAs(_win + @"\C.kma"));
        // Copying into Sub while C.kma still exists in _dir leaves both files in place.
        Assert.True(map.Copy(Sub, "C.kma", null));
        Assert.Equal(_win + @"\C.kma", map.AbsolutePath); // a copy leaves the map where it is
        Assert.True(File.Exists(Path.Combine(_dir, "Sub", "C.kma")));
        // Both fail because Missing has no directory behind it.
        Assert.False(map.Copy(Missing, "X.kma", null));
        Assert.False(map.Move(Missing, "X.kma", null));
        // Sub already holds the copied C.kma, so the move picks the free name C_1.kma.
        Assert.True(map.Move(Sub, "C.kma", null));
        Assert.Equal(_win + @"\Sub\C_1.kma", map.AbsolutePath);
        Assert.False(File.Exists(Path.Combine(_dir, "C.kma")));
    }

    [Fact]
    public void DocumentCopiesAndMovesIntoAMissingFolderFailKeepingTheDocumentAndCopyUnderDottedFolders()
    {
        CKItem doc = Document(DocumentMap(), "f.txt");
        doc.ItemProperties.GetFieldByName("ToBeSaved").Value = true;
        // The failed move leaves ToBeSaved set, as the next assertion checks.
        Assert.False(doc.Move(_win + @"\Missing"));
        Assert.Equal(true, doc.ItemProperties.GetFieldByName("ToBeSaved").Value);
        Assert.Equal(new[] { false, false }, new[] { doc.Copy(Missing, "f.txt", null), doc.Move(Missing, "f.txt", null) });
        // After the three failures the item still points at the local file, and the file is still
        // there.
        Assert.Equal(new object[] { _win + @"\f.txt", true }, new object[] { doc.AbsolutePath, File.Exists(Path.Combine(_dir, "f.txt")) });

        string name = _name + ".txt";
        File.WriteAllText(Path.Combine(_library, name), "sheet");
        CKItem onSite = DocumentMap().RootItem.AddDocumentItem("SPS2003", "/Shared Documents/" + name, "doc", "Sheet");
        // A site document copied into a missing local folder fails and keeps its site path.
        Assert.False(onSite.Copy(Missing, name, null));
        Assert.Equal(SiteUrl + "/Shared Documents/" + name, onSite.AbsolutePath);

        Directory.CreateDirectory(Path.Combine(_dir, "v1.2", "Docs"));
        // The dot in "v1.2" is not read as an extension: the file is named from the title F plus
        // ".txt".
        Assert.Equal(_win + @"\v1.2\Docs\F.txt", doc.CopyFileToLocal(_win + @"\v1.2\Docs"));
    }
}
