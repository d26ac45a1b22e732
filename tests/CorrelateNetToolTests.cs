/*
 * Checks Correlate.NET helpers that run without a map control: registry settings and add-in load
 * flags, CKLog output, licence key refusal, file and folder naming, drag XML parsing, the search
 * of .kmc files, EnumToList and PasswordScrambler. The registry tests delete the client key tree
 * before and after they run, so each one starts from no key and leaves none behind. The log test
 * replaces CKLog's static settings and Console.Out and restores them in finally, before it asserts
 * anything. Each test that needs files makes its own temp folder with NewFolder and deletes it at
 * the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Correlate.NET;
using Microsoft.Win32;
using Xunit;

// Correlate.NET's jobs that need no map control. The registry tests run with HOME at a fresh temp folder (Mono keeps
// HKCU there) and the path tests with MONO_IOMAP=all, both set by build-and-test.sh. Tests that touch the registry or
// CKLog's static settings share one collection so they don't run at the same time.
[Collection("Correlate.NET registry and log")]
public class CorrelateNetToolTests
{
    /// <summary>
    /// The registry root that both registry tests wipe; each add-in has its own subkey under
    /// Extensions.
    /// </summary>
    const string Client = @"Software\Wow6432Node\Correlate\Correlate Client";
    const string SharePointExt = Client + @"\Extensions\{D2FBD6A0-941C-4488-A85E-803D855EE208}";
    const string LddmExt = Client + @"\Extensions\{F164B452-EB98-4CEB-B04E-CD78874EEE1E}";

    static string NewFolder()
    {
        // A GUID in the name keeps concurrent or earlier runs apart.
        string dir = Path.Combine(Path.GetTempPath(), "cknet-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void RegistrySettingsAreReadFromTheirKeysAndOnlyExistingValuesAreSet()
    {
        // The second argument false means a missing tree is not an error.
        Registry.CurrentUser.DeleteSubKeyTree(Client, false);
        try
        {
            // Setting fails while the key is missing, before anything has been created.
            Assert.False(CKUtil.SetRegistryValue(CKUtil.RegistryInfo.SharePoint_RepositoryUri, "http://sp")); // no key

            using (RegistryKey sp = Registry.CurrentUser.CreateSubKey(SharePointExt))
            {
                sp.SetValue("User Name", "jdoe");
                // Stored as a DWord 1 and read back as the string "1".
                sp.SetValue("Load", 1, RegistryValueKind.DWord);
            }
            // Created empty before the reads below, so only the key exists and none of its values
            // do.
            Registry.CurrentUser.CreateSubKey(Client + @"\User Information").Close();
            // The key that the installed check of the next block finds, without any value inside
            // it.
            Registry.CurrentUser.CreateSubKey(@"Software\Lotus\Notesf").Close();

            Assert.Equal("jdoe", CKUtil.GetRegistryValue(CKUtil.RegistryInfo.SharePoint_UserName));
            Assert.Equal("1", CKUtil.GetRegistryValue(CKUtil.RegistryInfo.SharePoint_IsLoaded));
            Assert.Equal("1", CKUtil.GetRegistryValue(CKUtil.RegistryInfo.IsLotusNotesInstalled)); // "Notesf" fallback
            Assert.False(CKUtil.SetRegistryValue(CKUtil.RegistryInfo.SharePoint_UserName, "other")); // not settable

            // A missing repository URI or FirstRun is created by reading it, and from then on it can be set.
            Assert.Equal("", CKUtil.GetRegistryValue(CKUtil.RegistryInfo.SharePoint_RepositoryUri));
            // Once reading has created the value, setting it succeeds and the new value reads
            // back.
            Assert.True(CKUtil.SetRegistryValue(CKUtil.RegistryInfo.SharePoint_RepositoryUri, "http://sp/sites/a"));
            Assert.Equal("http://sp/sites/a", CKUtil.GetRegistryValue(CKUtil.RegistryInfo.SharePoint_RepositoryUri));
            Assert.Equal("0", CKUtil.GetRegistryValue(CKUtil.RegistryInfo.FirstRun));
            Assert.True(CKUtil.SetRegistryValue(CKUtil.RegistryInfo.FirstRun, 1));
            Assert.Equal("1", CKUtil.GetRegistryValue(CKUtil.RegistryInfo.FirstRun));
        }
        finally
        {
            // Both trees are removed even if an assertion failed, so the next registry test starts
            // clean.
            Registry.CurrentUser.DeleteSubKeyTree(Client, false);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Lotus", false);
        }
    }

    [Fact]
    public void AddinsAreListedAndLoadUnloadFlipsOnlyTheNamedAddinKeepingTheValueKind()
    {
        // Starts from no client key, so only the three add-ins made below are listed.
        Registry.CurrentUser.DeleteSubKeyTree(Client, false);
        try
        {
            using (RegistryKey sp = Registry.CurrentUser.CreateSubKey(SharePointExt))
            using (RegistryKey lddm = Registry.CurrentUser.CreateSubKey(LddmExt))
            using (Registry.CurrentUser.CreateSubKey(Client + @"\Extensions\{00000000-0000-0000-0000-000000000000}")) // no Title, no Load
            {
                sp.SetValue("Title", "SharePoint");
                sp.SetValue("Load", 0, RegistryValueKind.DWord);
                lddm.SetValue("Title", "LDDM");
                // LDDM stores Load as a string, SharePoint as a DWord, so the value kind each one
                // keeps can be checked.
                lddm.SetValue("Load", "1", RegistryValueKind.String);

                // ToDictionary throws on a repeated name, so the three names here must all differ.
                var listed = new CKAddins().Cast<CKAddin>().ToDictionary(a => a.Name, a => a.IsLoaded);
                Assert.Equal(new Dictionary<string, bool> { { "SharePoint", false }, { "LDDM", true }, { "", false } }, listed);

                var sharePoint = new CKAddin("SharePoint", false);
                Assert.True(sharePoint.Load());
                Assert.True(sharePoint.IsLoaded);
                Assert.False(sharePoint.Load()); // already loaded
                // Load wrote 1 as a DWord again, and the other add-in's value is untouched.
                Assert.Equal(1, sp.GetValue("Load"));
                Assert.Equal(RegistryValueKind.DWord, sp.GetValueKind("Load"));
                Assert.Equal("1", lddm.GetValue("Load"));

                // Unload writes "0" and keeps the string kind.
                Assert.True(new CKAddin("LDDM", true).Unload());
                Assert.Equal("0", lddm.GetValue("Load"));
                Assert.Equal(RegistryValueKind.String, lddm.GetValueKind("Load"));
                Assert.False(new CKAddin("LDDM", false).Unload()); // already unloaded
                // An add-in that has no key under Extensions can't be loaded.
                Assert.False(new CKAddin("Outlook", false).Load()); // no such add-in
            }
        }
        finally
        {
            Registry.CurrentUser.DeleteSubKeyTree(Client, false);
        }
    }

    [Fact]
    public void LogWritesMessagesUpToTheLevelToConsoleFileAndEvent()
    {
        string folder = NewFolder();
        // CKLog's settings are static, so the old values are saved here and restored in finally.
        string oldPath = CKLog.pathToLogFile;
        CKLog.CKLogLevel oldLevel = CKLog.logLevel;
        CKLog.CKLogMedia oldMedia = CKLog.logMedia;
        TextWriter oldOut = Console.Out;
        var console = new StringWriter();
        var events = new List<string>();
        // Only messages tagged #cklog are recorded, so log calls from other code don't affect the
        // assertions.
        CKLog.LogEventHandler handler = (msg, type) => { if (msg.Contains("#cklog")) events.Add(type + "|" + msg); };
        try
        {
            CKLog.pathToLogFile = Path.Combine(folder, "log.html");
            CKLog.logMedia = CKLog.CKLogMedia.Console | CKLog.CKLogMedia.File;
            // Warning is the threshold: the Error call below passes, while the Info and Debug
            // calls are expected to be held back.
            CKLog.logLevel = CKLog.CKLogLevel.Warning;
            CKLog.OnLogMessage += handler;
            // Console output is captured in the StringWriter until finally restores the old
            // writer.
            Console.SetOut(console);

            // The "<" and "&" in the message check that the HTML file escapes them while the
            // console doesn't.
            CKLog.Log(CKLog.CKLogType.Error, "Cls", "Fn", "#cklog a<b & c");
            CKLog.Log(CKLog.CKLogType.Info, "Cls", "Fn", "#cklog below the level");
            CKLog.Log(CKLog.CKLogType.Debug, "Cls", "Fn", "#cklog debug");

            CKLog.isLoggingEnabled = false; // only the event, and not for Debug
            CKLog.Log(CKLog.CKLogType.Info, "Cls", "Fn", "#cklog off");
            CKLog.Log(CKLog.CKLogType.Debug, "Cls", "Fn", "#cklog off debug");
        }
        finally
        {
            // Restored before the asserts run, so a failed assertion can't leave logging off or
            // the console redirected.
            CKLog.isLoggingEnabled = true;
            Console.SetOut(oldOut);
            CKLog.OnLogMessage -= handler;
            CKLog.pathToLogFile = oldPath;
            CKLog.logLevel = oldLevel;
            CKLog.logMedia = oldMedia;
        }

        // Events carry the type and "Type: message"; the "off" Info message appears but the Info
        // message below the level doesn't, and neither Debug call does.
        Assert.Equal(new[] { "Error|Error: #cklog a<b & c", "Info|Info: #cklog off" }, events);
        // Line endings are normalised, so the check holds with either newline convention.
        Assert.Contains("Error: Cls::Fn \n#cklog a<b & c", console.ToString().Replace("\r\n", "\n"));
        Assert.DoesNotContain("below the level", console.ToString());
        // The file is HTML rows; only lines with the tag are kept, so that the header and other
        // rows are skipped.
        string[] lines = File.ReadAllLines(Path.Combine(folder, "log.html")).Where(l => l.Contains("cklog")).ToArray();
        Assert.Single(lines);
        Assert.StartsWith("<tr class=error>", lines[0]);
        // In the file the class, function and message share one line, and the markup characters
        // are escaped as &lt; and &amp;.
        Assert.EndsWith("Error: Cls::Fn #cklog a&lt;b &amp; c</td></tr>", lines[0]);
        // The header that opens the trace is written into the same file.
        Assert.Contains("Trace started", File.ReadAllText(Path.Combine(folder, "log.html")));
        Directory.Delete(folder, true);
    }

    [Fact]
    public void LicenceKeysOfWrongLengthWithBadCharactersForAnotherCompanyOrExpiredAreRefused()
    {
        // Hand-written keys that are refused; both decodable ones are time limited to 2001-01-13, so neither is valid.
        const string expired = "7P7P7-P7P7P-7A4PA-DGJP2";
        const string retailExpired = "7P7P7-P7P7P-7G4PA-DGJP2";
        // Setting licenseKey with a company name is what runs the checks; the helper returns the
        // exception's message.
        Func<string, string, string> refusal = (company, key) =>
            Assert.Throws<CKLicenceException>(() => new CKLicense { companyName = company }.licenseKey = key).Message;

        // Two characters too long; the message is matched on the text as the library spells it.
        Assert.Contains("lenght", refusal("Acme", "7P7P7-P7P7P-7A4PA-DGJP2-7P"));
        Assert.Contains("Invalid character", refusal("Acme", "YP7P7-P7P7P-7A4PA-DGJP2"));
        // Refused for the company even though the key is also out of date.
        Assert.Contains("company", refusal("Acme", retailExpired)); // the company is checked before the date
        // Lower case letters pass the character check, since this key reaches the date check.
        Assert.Contains("expired", refusal("Acme", expired.ToLower()));
    }

    [Fact]
    public void FileNameHelpersSplitCleanAndFindFreeNames()
    {
        // The extension starts at the last dot, and a name without a dot has none.
        Assert.Equal(".docx", CKUtil.GetFileExt("report.v2.docx"));
        Assert.Equal("", CKUtil.GetFileExt("README"));
        // The name is what follows the last slash or backslash, or the whole string when there is
        // neither.
        Assert.Equal("a.doc", CKUtil.GetFilename("http://sp/lib/a.doc"));
        Assert.Equal("b.doc", CKUtil.GetFilename(@"C:\dir\b.doc"));
        Assert.Equal("c.doc", CKUtil.GetFilename("c.doc"));
        // Each listed character is dropped and the space is kept.
        Assert.Equal("ab c.doc", CKUtil.RemoveIllegalChars("a?/\\><|:\"*~#%&{}b c.doc"));

        string dir = NewFolder();
        Assert.Equal("a.txt", CKUtil.CheckName("a.txt", dir));
        File.WriteAllText(Path.Combine(dir, "a.txt"), "");
        // A taken name gets "_1" before the extension.
        Assert.Equal("a_1.txt", CKUtil.CheckName("a.txt", dir));
        for (int i = 1; i <= 10; i++)
            File.WriteAllText(Path.Combine(dir, "a_" + i + ".txt"), "");
        // With a_1 to a_10 taken, the next free name is a_11; a trailing backslash on the folder
        // is accepted.
        Assert.Equal("a_11.txt", CKUtil.CheckName("a.txt", dir + "\\")); // past "_9" the number grows a digit
        File.WriteAllText(Path.Combine(dir, "README"), "");
        File.WriteAllText(Path.Combine(dir, "README_1"), "");
        // A name without an extension gets the number at its end.
        Assert.Equal("README_2", CKUtil.CheckName("README", dir));

        Directory.CreateDirectory(Path.Combine(dir, "my_f"));
        Directory.CreateDirectory(Path.Combine(dir, "my_f_1"));
        // The same numbering applies to folder paths, which come back in full.
        Assert.Equal(dir + "\\my_f_2", CKUtil.CheckFolder(dir + "\\my_f"));
        Assert.Equal(dir + "\\new", CKUtil.CheckFolder(dir + "\\new"));

        string file = Path.Combine(dir, "a.txt");
        Assert.False(CKUtil.IsFileLocked(file));
        // While this stream holds the file open for reading, the file counts as locked.
        using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
            Assert.True(CKUtil.IsFileLocked(file));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void DragXmlGivesEachItemKindsNameAndUrl()
    {
        string hyperlink = "<cor_cf href='m.kma'><item type='hyperlink' href='http://sp/a.doc'>Doc A</item></cor_cf>";
        // The stream holds UTF-16 bytes and reads back as the same string.
        Assert.Equal(hyperlink, CKUtil.ReadCorrelateXml(new MemoryStream(Encoding.Unicode.GetBytes(hyperlink))));
        Assert.Equal("Doc A", CKUtil.GetValueFromCorrelateXml(hyperlink, CKUtil.ObjectReturnValue.Name));
        Assert.Equal("http://sp/a.doc", CKUtil.GetValueFromCorrelateXml(hyperlink, CKUtil.ObjectReturnValue.URL));

        string picture = "<cor_cf><item type='picture'><image src='C:\\p\\pic.png'/><text>Pic</text></item></cor_cf>";
        Assert.Equal("Pic", CKUtil.GetValueFromCorrelateXml(picture, CKUtil.ObjectReturnValue.Name));
        Assert.Equal("C:\\p\\pic.png", CKUtil.GetValueFromCorrelateXml(picture, CKUtil.ObjectReturnValue.URL));
        // A text item has no link, so its text is returned as the URL.
        Assert.Equal("Note", CKUtil.GetValueFromCorrelateXml("<cor_cf><item type='text'>Note</item></cor_cf>", CKUtil.ObjectReturnValue.URL));

        // A custom item has no single URL: the caller gets the dragged document itself.
        string custom = "<cor_cf href='C:\\maps\\m.kma'><item type='custom' clsid='{76CE5811-B4E6-4A9A-B3DD-F1C584B4721B}'>"
            + "<text>Contract</text><customAttributes><DDOC_FileName>Contract.doc</DDOC_FileName></customAttributes></item></cor_cf>";
        Assert.Equal(custom, CKUtil.GetValueFromCorrelateXml(custom, CKUtil.ObjectReturnValue.URL));
        Assert.Equal("Contract", CKUtil.GetValueFromCorrelateXml(custom, CKUtil.ObjectReturnValue.Name));

        // An unknown item type gives this message, and input that is not XML gives an empty
        // string.
        Assert.Equal("File type not found", CKUtil.GetValueFromCorrelateXml("<cor_cf><item type='relation'/></cor_cf>", CKUtil.ObjectReturnValue.Name));
        Assert.Equal("", CKUtil.GetValueFromCorrelateXml("not xml", CKUtil.ObjectReturnValue.URL));
    }

    [Fact]
    public void KmapTempFolderIsFoundInKmcFilesOfSubfolders()
    {
        string dir = NewFolder();
        Directory.CreateDirectory(Path.Combine(dir, "sub"));
        // Matched on KmapURI only, so other.kmc in the top folder doesn't answer for m.kma.
        File.WriteAllText(Path.Combine(dir, "other.kmc"), "<c><KmapURI Uri='http://sp/o.kma'/><TempURI Uri='C:\\t\\o.kma'/></c>");
        File.WriteAllText(Path.Combine(dir, "sub", "m.kmc"), "<c><KmapURI Uri='http://sp/m.kma'/><TempURI Uri='C:\\t\\m.kma'/></c>");

        // The search reaches .kmc files in subfolders and returns the TempURI of the matching
        // file.
        Assert.Equal("C:\\t\\m.kma", CKUtil.CheckKmapTempFolderExists(new DirectoryInfo(dir), "http://sp/m.kma"));
        Assert.Equal("", CKUtil.CheckKmapTempFolderExists(new DirectoryInfo(dir), "http://sp/none.kma"));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void EnumToListAndPasswordScramblerRoundTrip()
    {
        // Lists every member of the enum in declaration order.
        Assert.Equal(new List<CKLog.CKLogMedia> { CKLog.CKLogMedia.None, CKLog.CKLogMedia.Console, CKLog.CKLogMedia.File, CKLog.CKLogMedia.Event },
            CKUtil.EnumToList<CKLog.CKLogMedia>());
        // A type that is not an enum is refused with ArgumentException.
        Assert.Throws<ArgumentException>(() => CKUtil.EnumToList<int>());

        string scrambled = PasswordScrambler.Scramble("pä#ss", "key", 20);
        // Two scrambles of the same input differ, yet both unscramble with the same key.
        Assert.NotEqual(scrambled, PasswordScrambler.Scramble("pä#ss", "key", 20)); // random padding
        Assert.Equal("pä#ss", PasswordScrambler.Unscramble(scrambled, "key"));
        // Input that doesn't unscramble with the key throws ArgumentException.
        Assert.Throws<ArgumentException>(() => PasswordScrambler.Unscramble("QUJD", "key"));
    }
}
