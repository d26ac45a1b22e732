using System;
using System.IO;
using System.Linq;
using Correlate.NET;
using CorrelateAXLib;
using CorrelateAXStandIn;
using Xunit;

/// <summary>
/// The map jobs of Correlate.NET on the control's stand-in. Files live in a folder under /var/tmp that the maps name the
/// Windows way, as a share (\\var\tmp\...; MONO_IOMAP=all maps it back): a FileSystem repository over the folder and a
/// SharePoint (SPS2003) repository over the add-in stand-in's site http://localhost are read into CKUtil.Repos once.
/// </summary>
[Collection("SharePoint2AddIn stand-in")]
public class MapTests : IClassFixture<MapTests.MapFolder>
{
    /// <summary>
    /// Built once per test class; its constructor must run before any test, because maps only find
    /// their repository after CKUtil.Repos has been filled here.
    /// </summary>
    public class MapFolder : IDisposable
    {
        /// <summary>
        /// A fresh GUID per fixture gives each run its own folder, so leftover files from earlier
        /// runs cannot change the results.
        /// </summary>
        public readonly string Dir = Path.Combine("/var/tmp", "maptests-" + Guid.NewGuid().ToString("N"));
        public readonly string Win;

        public MapFolder()
        {
            CorrelateAXStandIn.CorrelateAXStandIn.Register();
            // Turns the Unix folder into the share form the maps use: "/var/tmp/maptests-x"
            // becomes "\var\tmp\maptests-x", and the extra leading backslash makes it
            // "\\var\tmp\maptests-x".
            Win = "\\" + Dir.Replace('/', '\\');
            Directory.CreateDirectory(Path.Combine(Dir, "site"));
            var list = new CKRepositoryList(null);
            // The FileSystem repository's URI is the share form, so a map path built from Win
            // falls under it and reports RepoType "FileSystem".
            list.Add(new CKRepository("Maps", "FileSystem", Win, "", "", "", true, "", "", false, null), true);
            list.Add(new CKRepository("Site", "SPS2003", "http://localhost", "alice", "s3cret", "", true, "", "", true, null), true);
            // The list is written to disk first and then read back into the global CKUtil.Repos,
            // so the global list only ever gets entries through ReadRepoFromXml.
            string config = Path.Combine(Dir, "repos.xml");
            list.SaveRepoToXml(config, "Repositories");
            CKUtil.Repos.ReadRepoFromXml(config, "Repositories");
        }

        /// <summary>
        /// The delete is recursive, so maps and files the tests write under the folder go with it.
        /// </summary>
        public void Dispose() { Directory.Delete(Dir, true); }
    }

    private readonly string _dir;
    private readonly string _win;

    public MapTests(MapFolder folder)
    {
        _dir = folder.Dir;
        _win = folder.Win;
    }

    /// <summary>
    /// Keeps the enumeration order with no sorting, so the assertions that use it also check
    /// sibling order.
    /// </summary>
    private static string[] Names(CKItems items)
    {
        return items.Cast<CKItem>().Select(i => i.Name).ToArray();
    }

    [Fact]
    public void BuildsAnItemTree()
    {
        var map = new CKKMap();
        CKItem root = map.RootItem;
        CKItem alpha = root.AddTextItem("is", "Alpha");
        CKItem web = alpha.AddURIItem("see", "Web", "http://example.com/a.html");
        alpha.AddPictureItem("shows", "Pic", _win + @"\pic.png");
        CKItem beta = root.AddDocumentItem(_win + @"\Beta.txt", "about", "Beta");
        beta.AddNotesItem("Notes://srv/0123/abcd", "cites", "Note");
        // An item with an empty relation and name is still listed, as an empty string, among the
        // root's children.
        CKItem unnamed = root.AddTextItem("", "");
        beta.Color = 0xFF;

        Assert.False(map.IsEmpty);
        Assert.Equal(new[] { "Alpha", "Beta", "" }, Names(root.Children));
        // Index 1 is Beta because Children is indexed from zero: Alpha is 0, Beta is 1 and the
        // unnamed item is 2.
        Assert.Equal(0xFFu, root.Children[1].Color); // zero-based
        Assert.Equal(new[] { "Web", "Pic" }, Names(alpha.Children));
        CKItems kids = alpha.Children; // each loop, nested or again, walks all of them
        // Two children enumerated one inside the other must give all 2 × 2 = 4 pairs in order, so
        // each enumeration of kids must start afresh.
        Assert.Equal(new[] { "WebWeb", "WebPic", "PicWeb", "PicPic" }, kids.Cast<CKItem>().SelectMany(a => kids.Cast<CKItem>().Select(b => a.Name + b.Name)));
        // Web sits under Alpha, which is under the root, so its Level is 2. It has no children of
        // its own.
        Assert.Equal(new object[] { "see", 2, "Alpha", false }, new object[] { web.Relation, web.Level, web.Parent.Name, web.HasChildren });
        Assert.True(beta.HasChildren);
        Assert.Null(root.Parent);
        // Alpha's Xml covers only its own subtree: it holds the child Pic but not the sibling
        // Beta.
        Assert.Contains("name=\"Pic\"", alpha.Xml);
        Assert.DoesNotContain("Beta", alpha.Xml);

        // Deleting a child succeeds, but the root refuses deletion and stays in place.
        Assert.True(unnamed.Delete());
        Assert.False(root.Delete());
        Assert.Equal(new[] { "Alpha", "Beta" }, Names(root.Children));
        // Clearing the map empties the tree and keeps the root, which then has no children.
        map.ClearAllItemsInKmap();
        Assert.False(map.RootItem.HasChildren);
    }

    [Fact]
    public void WalksAndFindsItems()
    {
        File.WriteAllText(Path.Combine(_dir, "Report.txt"), "report");
        var map = new CKKMap();
        // The iterator works on the map's CX, so elements it adds show up in map searches such as
        // FindNextItem below.
        var it = new CKKMap.CKItemIterator(map.CX);
        // An empty map has no first element, so the walk starts from null.
        Assert.Null(it.GetFirstElement());
        Assert.True(it.AddTextElement(CKKMap.CKItemIterator.LevelType.Current, "is", "Alpha"));
        // LevelType picks where the new element goes relative to the last one: Next adds a child
        // of Alpha, Previous climbs back and adds a sibling of Alpha.
        Assert.True(it.AddDocumentElement(CKKMap.CKItemIterator.LevelType.Next, "FileSystem", _win + @"\Report.txt", "doc", "Report"));
        Assert.True(it.AddURIElement(CKKMap.CKItemIterator.LevelType.Previous, "see", "Web", "http://example.com"));
        // Alpha is already at the top level, so a further Previous has no level above it and the
        // add fails.
        Assert.False(it.AddTextElement(CKKMap.CKItemIterator.LevelType.Previous, "is", "Above the top"));

        // Each GetNextElement moves the iterator, so the three strings must be built in this
        // order. VirtualItemNumber numbers by position, so Report, the first child of item 1,
        // reads "1.1".
        var walk = new[] { it.GetFirstElement().Name + " " + it.VirtualItemNumber + " " + it.CurrentLevel + " " + it.VirtualItemPath,
                           it.GetNextElement().Name + " " + it.VirtualItemNumber + " " + it.CurrentLevel + " " + it.VirtualItemPath,
                           it.GetNextElement().Name + " " + it.VirtualItemNumber + " " + it.CurrentLevel + " " + it.VirtualItemPath };
        Assert.Equal(new[] { "Alpha 1 1 /is/", "Report 1.1 2 /is/doc/", "Web 2 1 /see/" }, walk);
        Assert.Null(it.GetNextElement());
        // Only Report was added as a document. The text item and the URI item are not counted.
        Assert.Equal(1, it.DocumentCount);

        // A null start searches from the beginning, and each later call continues after the item
        // it is given. The test expects Report and then Web, with Alpha skipped and nothing after
        // Web.
        Item report = map.FindNextItem("E", null);
        Item web = map.FindNextItem("E", report);
        Assert.Equal(new[] { "Report", "Web" }, new[] { report.Name, web.Name });
        Assert.Null(map.FindNextItem("E", web));

        Assert.Null(map.ActiveItem);
        // Wrapping the found Item in a CKItem and selecting it makes it the map's ActiveItem,
        // which was null before.
        Assert.True(new CKItem(web).Select());
        Assert.Equal("Web", map.ActiveItem.Name);
    }

    [Fact]
    public void OpensSavesAndSavesAsMapFiles()
    {
        var map = new CKKMap();
        Assert.True(map.IsNew);
        map.RootItem.AddTextItem("is", "Alpha");
        // The two dots in the name check that Title strips only the last extension: "Plan.v1.kma"
        // gives Title "Plan.v1" and extension ".kma".
        string file = _win + @"\Plan.v1.kma";
        Assert.True(map.SaveAs(file));
        Assert.False(map.IsNew);
        // RelativePath is the path below the FileSystem repository's folder Win, so it keeps the
        // leading backslash: "\Plan.v1.kma".
        Assert.Equal(new[] { "FileSystem", "Plan.v1.kma", "Plan.v1.kma", "Plan.v1", ".kma", file, @"\Plan.v1.kma" },
            new[] { map.RepoType, map.GetFilename(), map.FileName, map.Title, map.FileExtension, map.AbsolutePath, map.RelativePath });
        map.RootItem.AddTextItem("has", "Beta");
        // Save writes back to the SaveAs target. The reopened map below shows both Alpha and the
        // later Beta.
        map.Save();

        var reopened = new CKKMap();
        Assert.True(reopened.Open(file, CKKMap.CKKMapOpenFlag.ReadWrite));
        Assert.Equal(new[] { "Alpha", "Beta" }, Names(reopened.RootItem.Children));
        // The temp copy is a separate file holding the current map. The test reads it and then
        // deletes it itself.
        string copy = reopened.SaveTempCopyOfKMap();
        Assert.Contains("Beta", File.ReadAllText(copy));
        File.Delete(copy);
        Assert.Equal("Plan.v1.kma", reopened.GetFilename());

        // A CKKMap that takes a map of no repository, another map or a new one reports each one's own repository.
        Assert.Equal("FileSystem", reopened.RepoType);
        // This path lies under /var/tmp but outside the fixture folder, so no repository covers it
        // and RepoType and RelativePath read empty.
        string loose = @"\var\tmp\loose-" + Guid.NewGuid().ToString("N") + ".kma";
        Assert.True(reopened.SaveAs(loose));
        Assert.Equal(new[] { "", "" }, new[] { reopened.RepoType, reopened.RelativePath });
        // Opening the repository file again restores RepoType "FileSystem" and its RelativePath,
        // so the repository follows the map that is currently open and is not kept from before.
        Assert.True(reopened.Open(file, CKKMap.CKKMapOpenFlag.ReadOnly));
        Assert.Equal(new[] { "FileSystem", @"\Plan.v1.kma" }, new[] { reopened.RepoType, reopened.RelativePath });
        Assert.True(reopened.Open(loose, CKKMap.CKKMapOpenFlag.ReadWrite));
        Assert.Equal("", reopened.RepoType);
        reopened.RootItem.AddTextItem("is", "Loose");
        reopened.Save();
        // The map takes the backslash form, but File here needs forward slashes, so the test reads
        // the file through a converted path.
        Assert.Contains("Loose", File.ReadAllText(loose.Replace('\\', '/')));
        File.Delete(loose.Replace('\\', '/'));
        // New drops the map's file, and with it the repository: RepoType reads empty afterwards.
        map.New();
        Assert.Equal("", map.RepoType);

        var missing = new CKKMap();
        // A failed Open leaves the map as it was, still marked IsNew.
        Assert.False(missing.Open(_win + @"\Missing.kma", CKKMap.CKKMapOpenFlag.ReadOnly));
        Assert.True(missing.IsNew);
    }

    [Fact]
    public void KeepsTypedCustomPropertiesOfMapsAndItems()
    {
        var map = new CKKMap();
        CKItem item = map.RootItem.AddTextItem("is", "Alpha");
        CKUtil.AddNewKmapProperty("Done", CrCustomAttributeType.crCustomAttrTypeBoolean, map);
        CKUtil.AddNewKmapProperty("Note", CrCustomAttributeType.crCustomAttrTypeText, map);
        CKUtil.AddNewKmapProperty("Cost", CrCustomAttributeType.crCustomAttrTypeNumber, map);
        CKUtil.AddNewKmapProperty("Due", CrCustomAttributeType.crCustomAttrTypeDate, map);
        CKUtil.AddNewKmapProperty("At", CrCustomAttributeType.crCustomAttrTypeTime, map);
        // For a list property, the last argument holds the list values separated by semicolons.
        CKUtil.AddNewKmapProperty("Kind", CrCustomAttributeType.crCustomAttrTypeList, map, "red;green");
        // A name already defined is rejected with null, even when the type and list values differ.
        // The first Note definition stays a text property.
        Assert.Null(CKUtil.AddNewKmapProperty("Note", CrCustomAttributeType.crCustomAttrTypeList, map, "stale"));
        // A text property made without list values reports ListValues as an empty string. This
        // Comment definition is also what map.Comment reads and writes below.
        Assert.Equal("", ((CustomAttrDefStandIn)CKUtil.AddNewKmapProperty("Comment", CrCustomAttributeType.crCustomAttrTypeText, map)).ListValues);

        CKFields props = map.KMapProperties;
        // The values are given as other CLR types than the property types, so the read-back below
        // shows how each is converted.
        props.GetFieldByName("Done").Value = "True";
        props.GetFieldByName("Note").Value = 42;
        props.GetFieldByName("Cost").Value = 12.5;
        // A date property keeps only the day. It reads back as the short date string, and the
        // 14:30 time of day is dropped.
        props.GetFieldByName("Due").Value = new DateTime(2024, 3, 5, 14, 30, 0);
        // A time property keeps only the time of day and reads back as "14:30:15".
        props.GetFieldByName("At").Value = new DateTime(2024, 3, 5, 14, 30, 15);
        props.GetFieldByName("Kind").Value = "green";
        // Item properties use the map's definitions but hold their own values: Cost is 3 on the
        // item and 12.5 on the map.
        item.ItemProperties.GetFieldByName("Cost").Value = 3;
        map.SaveAs(_win + @"\Props.kma");
        // Comment is set after SaveAs, so the asserts below read the value held in memory.
        map.Comment = "checked";

        Assert.Equal(new object[] { true, "42", 12.5, new DateTime(2024, 3, 5).ToShortDateString(), "14:30:15", "green", "checked" },
            new[] { "Done", "Note", "Cost", "Due", "At", "Kind", "Comment" }.Select(n => map.GetKMapProperty(n).Value).ToArray());
        Assert.Equal(3, item.GetItemProperty("Cost").Value);
        // Done was never set on the item, and a boolean with no value reads back as false.
        Assert.Equal(false, item.GetItemProperty("Done").Value);
        Assert.Equal("checked", map.Comment);
        CKField note = props.GetFieldByName("Note");
        // A property is displayed by default, and Display can be switched off on each field.
        Assert.True(note.Display);
        note.Display = false;
        Assert.False(note.Display);

        // Removing one definition keeps the rest in the order they were added.
        Assert.True(CKUtil.RemoveKmapProperty("Kind", map));
        Assert.Equal(new[] { "Done", "Note", "Cost", "Due", "At", "Comment" }, map.KMapProperties.Cast<CKField>().Select(f => f.Name));
    }

    [Fact]
    public void DateAndTimePropertiesLeftEmptyReadBackEmpty()
    {
        var map = new CKKMap();
        CKItem item = map.RootItem.AddTextItem("is", "Alpha");
        CKUtil.AddNewKmapProperty("Due", CrCustomAttributeType.crCustomAttrTypeDate, map);
        CKUtil.AddNewKmapProperty("At", CrCustomAttributeType.crCustomAttrTypeTime, map);
        CKFields props = item.ItemProperties;
        // An unparsable string on a date property and null on a time property both read back as
        // empty strings, not as an error or a default date.
        props.GetFieldByName("Due").Value = "not a date";
        props.GetFieldByName("At").Value = null;

        Assert.Equal("", item.GetItemProperty("Due").Value);
        Assert.Equal("", item.GetItemProperty("At").Value);
    }

    [Fact]
    public void ClassifiesItemsAndReadsFileAttributes()
    {
        Directory.CreateDirectory(Path.Combine(_dir, "Sub"));
        // The name has two dots, so Title "Report.Final" shows that only ".txt" is cut off.
        File.WriteAllText(Path.Combine(_dir, "Report.Final.txt"), "report");
        string path = _win + @"\Report.Final.txt";
        var map = new CKKMap();
        CKItem root = map.RootItem;
        CKItem doc = root.AddDocumentItem(path, "doc", "Report");
        CKItem note = root.AddNotesItem("Notes://srv/0123/abcd", "cites", "Note");
        // Gone.txt is never created, so its URI item should classify as BrokenLink. Sub exists as
        // a directory and should be Folder.
        CKItem[] items = { root.AddTextItem("is", "Text"), root.AddURIItem("see", "Web", "http://example.com/a.html"), doc,
                           root.AddURIItem("in", "Sub", _win + @"\Sub"), root.AddURIItem("was", "Gone", _win + @"\Gone.txt"), note };

        Assert.Equal(new[] { CKItem.ElementType.Text, CKItem.ElementType.Web, CKItem.ElementType.Document, CKItem.ElementType.Folder,
                             CKItem.ElementType.BrokenLink, CKItem.ElementType.Document }, items.Select(i => i.DocumentType).ToArray());
        // Only the FileSystem document and the Notes item report a repository. The text and URI
        // items report empty.
        Assert.Equal(new[] { "", "", "FileSystem", "", "", "Notes" }, items.Select(i => i.RepoType));
        Assert.Equal(new[] { true, false }, new[] { doc.IsFileSystemFile(), note.IsFileSystemFile() });
        Assert.True(doc.FileExists);
        // The path comparison ignores case: "REPORT.final.txt" matches the file
        // "Report.Final.txt".
        Assert.True(doc.IsFilePathEqual(_win + @"\REPORT.final.txt"));
        // ServerUrl is Win up to its third backslash. For "\\var\tmp\maptests-x", the search for
        // '\' from index 2 finds index 5, so the substring is "\\var\".
        Assert.Equal(new object[] { "Report.Final", "Report.Final.txt", ".txt", path, @"\Report.Final.txt", _win, _win.Substring(0, _win.IndexOf('\\', 2) + 1) },
            new[] { "Title", "FileName", "FileExtension", "AbsolutePath", "RelativePath", "RepoUrl", "ServerUrl" }.Select(doc.FindItemAttribute).ToArray());
        Assert.Equal("Report.Final.txt", doc.GetItemAttribute("FileName").Value);
        // The target URL is the given base, a slash and the item's file name.
        Assert.Equal("http://sp/lib/Report.Final.txt", doc.GetTargetUrl("http://sp/lib"));

        map.SaveAs(_win + @"\Docs.kma");
        // KMapAttributes enumerates as empty, but FindKMapAttribute still answers FileName from
        // the saved file.
        Assert.Empty(map.KMapAttributes);
        Assert.Equal("Docs.kma", map.FindKMapAttribute("FileName"));
    }

    [Fact]
    public void SharePointMapReportsItsAttributes()
    {
        // These static settings are shared with other tests in the collection, so this test sets
        // all of them before signing in.
        SharePoint2AddInStandIn.SiteUrl = "http://localhost";
        SharePoint2AddInStandIn.SiteFolder = Path.Combine(_dir, "site");
        SharePoint2AddInStandIn.AccountName = "alice";
        SharePoint2AddInStandIn.AccountPassword = "s3cret";
        // The lookup URL has a trailing slash, yet it still finds the fixture's SPS2003 entry in
        // CKUtil.Repos, and that entry is the one signed in.
        Assert.True(CKUtil.Repos.FindTypeByUrl("http://localhost/").Login());
        var map = new CKKMap();
        Assert.True(map.SaveAs("http://localhost/Plan.kma"));

        Assert.Equal("SPS2003", map.RepoType);
        Assert.Equal(true, map.GetKMapAttribute("AllowCheckOut").Value);
        // AllowCheckOut was true before the checkout, and AllowCheckIn reads true after it.
        Assert.True(map.CheckOut());
        Assert.Equal(true, map.GetKMapAttribute("AllowCheckIn").Value);
        // On the site, RelativePath uses forward slashes, unlike the backslash paths of FileSystem
        // maps.
        Assert.Equal(new[] { ".kma", "/Plan.kma" }, new[] { map.FileExtension, map.RelativePath });
    }
}
