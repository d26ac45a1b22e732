/*
 * Runs DMS operations against the SPS2003 repository served by SharePoint2AddInStandIn: reading a
 * library's metadata definition, validating fields, uploading maps and documents with metadata and
 * reading it back, and checking maps and document items in and out. Each test instance writes its
 * own site folder with a metadata definition and offer.txt, points the static site settings at it
 * and logs in. The site repository is added to the shared CKUtil.Repos only if CopyMoveTests or an
 * earlier instance hasn't added it already. Helpers upload through Repo.UploadFile, after which
 * the tests open what they uploaded by its URL.
 */
using System;
using System.IO;
using System.Linq;
using Correlate.NET;
using CorrelateAXStandIn;
using Xunit;

/// <summary>
/// DMS jobs on the SharePoint add-in's stand-in: metadata of a library, maps and documents; check-in and check-out of a
/// map opened from the site and of a document item. The site's library "Shared Documents" defines the sets "Memo"
/// (Subject) and "Contract" (Customer required, Amount 0..1000, Signed), and holds offer.txt.
/// </summary>
[Collection("SharePoint2AddIn stand-in")]
public class DmsTests : IDisposable
{
    private const string SiteUrl = "http://localhost";
    /// <summary>
    /// Library URLs end in a slash, so a file URL is this prefix plus the file name.
    /// </summary>
    private const string Library = SiteUrl + "/Shared Documents/";
    /// <summary>
    /// A fresh folder per instance; xUnit makes one instance per test, and Dispose removes it.
    /// </summary>
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "dms-" + Guid.NewGuid().ToString("N"));

    public DmsTests()
    {
        CorrelateAXStandIn.CorrelateAXStandIn.Register();
        string library = Path.Combine(_folder, "site", "Shared Documents");
        Directory.CreateDirectory(library);
        // Two sets: Memo, and Contract as the default, whose Amount is limited to 0..1000 for the
        // range check.
        File.WriteAllText(Path.Combine(library, ".metadata.xml"),
            "<metadata default=\"Contract\"><set name=\"Memo\"><field name=\"Subject\" type=\"String\"/></set>" +
            "<set name=\"Contract\"><field name=\"Customer\" type=\"String\" required=\"yes\"/>" +
            "<field name=\"Amount\" type=\"Integer\" min=\"0\" max=\"1000\"/><field name=\"Signed\" type=\"DateOnly\"/></set></metadata>");
        File.WriteAllText(Path.Combine(library, "offer.txt"), "offer");
        // Static settings shared with CopyMoveTests, which is why both classes are in one
        // collection and don't run at the same time.
        SharePoint2AddInStandIn.SiteUrl = SiteUrl;
        SharePoint2AddInStandIn.SiteFolder = Path.Combine(_folder, "site");
        SharePoint2AddInStandIn.AccountName = "alice";
        SharePoint2AddInStandIn.AccountPassword = "s3cret";
        // Goes through repos.xml as the fixture in CopyMoveTests does, since ReadRepoFromXml is
        // what fills CKUtil.Repos.
        if (CKUtil.Repos.Cast<CKRepository>().All(r => r.URI != SiteUrl))
        {
            var list = new CKRepositoryList(null);
            list.Add(new CKRepository("Team site", "SPS2003", SiteUrl, "alice", "s3cret", "", true, "", "", true, null), true);
            list.SaveRepoToXml(Path.Combine(_folder, "repos.xml"), "Repositories");
            CKUtil.Repos.ReadRepoFromXml(Path.Combine(_folder, "repos.xml"), "Repositories");
        }
        Assert.True(Repo.Login());
    }

    public void Dispose() { Directory.Delete(_folder, true); }

    /// <summary>
    /// Looked up afresh each time from the library URL, so it is the entry found in CKUtil.Repos.
    /// </summary>
    private static CKRepository Repo { get { return CKUtil.Repos.FindTypeByUrl(Library); } }

    /// <summary>Uploads a new map to the library with the metadata given; returns its URL.</summary>
    private string UploadMap(CKMetadata metadata)
    {
        var map = new CKKMap();
        map.RootItem.AddTextItem("is", "Alpha");
        string local = Path.Combine(_folder, "Plan.kma");
        // Saved locally first; UploadFile sends that local file to the library under the same
        // name.
        map.SaveAs(local);
        Assert.True(Repo.UploadFile(Library + "Plan.kma", local, metadata));
        return Library + "Plan.kma";
    }

    private void UploadDocument(string name, CKMetadata metadata)
    {
        string local = Path.Combine(_folder, name);
        File.WriteAllText(local, name);
        Assert.True(Repo.UploadFile(Library + name, local, metadata));
    }

    private static string Values(CKMetadata metadata)
    {
        return string.Join(",", metadata.Cast<CKField>().Select(f => f.Name + "=" + f.Value));
    }

    [Fact]
    public void DefinesValidatesAndKeepsMetadataOfMapsAndDocuments()
    {
        CKMetadataDef definition = Repo.GetFolderMetadataDefinition("/Shared Documents");
        Assert.Equal(new[] { "Memo", "Contract" }, definition.DefinitionSets);
        CKMetadata contract = definition.CreateMetadata("");
        CKField customer = contract.GetFieldByName("Customer"), amount = contract.GetFieldByName("Amount");
        // Customer is checked while still empty, before any value is set.
        var results = new[] { customer.Validate(), null, null };
        customer.Value = "ACME";
        // 5000 is above the Amount maximum of 1000, and "twelve" is not an integer.
        amount.Value = 5000;
        results[1] = amount.Validate();
        amount.Value = "twelve";
        results[2] = amount.Validate();
        Assert.Equal(new[] { "FIELD_REQUIRED", "VALUE_NOT_IN_RANGE", "TYPE_NOT_VALID" }, results);
        amount.Value = 12;
        Assert.Equal("VALUE_OK", amount.Validate());

        var map = new CKKMap();
        Assert.True(map.Open(UploadMap(contract), CKKMap.CKKMapOpenFlag.ReadOnly));
        // Signed was never set and reads back empty, after the two fields that were.
        Assert.Equal("Customer=ACME,Amount=12,Signed=", Values(map.Metadata));
        Assert.Equal("Contract", map.KMapMetaDataName);

        CKMetadata memo = definition.CreateMetadata("Memo");
        memo.GetFieldByName("Subject").Value = "Offer";
        UploadDocument("memo.txt", memo);
        // Added by URL, the item reads its set name and values from the library.
        CKItem doc = map.RootItem.AddDocumentItem(Library + "memo.txt", "about", "memo.txt");
        Assert.Equal("Memo", doc.ItemMetaDataName);
        Assert.Equal("Subject=Offer", Values(doc.Metadata));
    }

    [Fact]
    public void ChecksAMapOpenedFromTheSiteOutAndIn()
    {
        // Uploaded with empty metadata; only the check-out state matters here.
        string url = UploadMap(new CKMetadata(null, null));
        var map = new CKKMap();
        Assert.True(map.Open(url, CKKMap.CKKMapOpenFlag.ReadWrite)); // opening for writing checks it out
        Assert.Equal(new[] { false, true, true }, new[] { map.CanCheckOut, map.CanCheckIn, map.CanUndoCheckOut });
        // A second check-in fails because the map is no longer checked out.
        Assert.True(map.CheckIn(false));
        Assert.False(map.CheckIn(false));
        Assert.Equal(new[] { true, false, false }, new[] { map.CanCheckOut, map.CanCheckIn, map.CanUndoCheckOut });
        // CheckOut must succeed before UndoCheckOut is tried, and afterwards the map can be
        // checked out again.
        Assert.True(map.CheckOut() && map.UndoCheckOut());
        Assert.True(map.CanCheckOut);
    }

    [Fact]
    public void ChecksADocumentItemOutAndIn()
    {
        CKItem doc = new CKKMap().RootItem.AddDocumentItem(Library + "offer.txt", "about", "offer.txt");
        // Check-in fails while the document is not checked out.
        Assert.False(doc.CheckIn(false));
        Assert.True(doc.CheckOut());
        // The account that checked the document out is reported by name, and a second check-out is
        // not offered.
        Assert.Equal(new object[] { true, "alice", false, true }, new object[] { doc.IsCheckedOut, doc.CheckedOutUserName, doc.CanCheckOut, doc.CanUndoCheckOut });
        Assert.True(doc.CheckIn(false));
        Assert.Equal(new object[] { false, "", true }, new object[] { doc.IsCheckedOut, doc.CheckedOutUserName, doc.CanCheckOut });
        Assert.True(doc.CheckOut() && doc.UndoCheckOut());
        Assert.False(doc.IsCheckedOut);
    }

    /// <summary>Faults found on the runs: metadata put on an item read back.</summary>
    [Fact]
    public void MetadataPutOnAnItemReadsBack()
    {
        CKMetadataDef definition = Repo.GetFolderMetadataDefinition("/Shared Documents");
        CKMetadata memo = definition.CreateMetadata("Memo");
        memo.GetFieldByName("Subject").Value = "Offer";
        UploadDocument("memo.txt", memo);
        CKItem doc = new CKKMap().RootItem.AddDocumentItem(Library + "memo.txt", "about", "memo.txt");
        Assert.Equal("Subject=Offer", Values(doc.Metadata));
        CKMetadata revised = definition.CreateMetadata("Memo");
        revised.GetFieldByName("Subject").Value = "Revised";
        // Setting Metadata replaces the Memo values stored for the document, and they read back
        // from the item.
        doc.Metadata = revised;
        Assert.Equal("Subject=Revised", Values(doc.Metadata));
        CKField subject = revised.GetFieldByName("Subject");
        // An array value is stored and read back as the same lines.
        subject.Value = new[] { "line 1", "line 2" }; // multiline text
        Assert.Equal(new[] { "line 1", "line 2" }, subject.Value);
    }
}
