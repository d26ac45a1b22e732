/*
 * Static helpers built around one CorrelateAX instance that is created when first needed. The CX,
 * License, LicenseTemp and CompanyName properties all share the _corax field, and only the CX
 * getter also calls KMap.New, so whichever of them runs first decides whether that call happens.
 * File helpers clean names and make file and folder names unique, and the XML helpers read item
 * data passed as XML and copy parts of it into an item's OrgLinkName, ToBeSaved and SaveTo fields.
 * Registry access goes through GetCorrectKeyPath, which maps each RegistryInfo value to a subkey
 * of the current user's hive before GetRegistryValue or SetRegistryValue read or write a named
 * value. The kmap helpers add or remove custom attribute definitions, and the two
 * AddNewKmapProperty overloads pass list values to each other through a static field.
 */
using System;
using System.Text;
using CorrelateAXLib;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Interop;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;  
using System.Diagnostics;
using System.Web;
using Microsoft.Win32;

namespace Correlate.NET
{  
    /// <summary>
    /// All state lives in static fields, so every caller in the process shares the same CorrelateAX
    /// object, repository list, online flag and pending list values.
    /// </summary>
    public static class CKUtil
    {
        #region Declarations

        /// <summary>
        /// GetCorrectKeyPath sends each member to one registry subkey. GetRegistryValue handles
        /// every member, but SetRegistryValue writes only FirstRun, LicenseTemp, the two
        /// RepositoryUri members, the two SolutionFilesLocation members and SharePoint_Domain, and
        /// returns false for the rest.
        /// </summary>
        public enum RegistryInfo { LDDM_RepositoryUri, SharePoint_RepositoryUri, LDDM_SolutionFilesLocation, SharePoint_SolutionFilesLocation, LDDM_UserName, SharePoint_UserName, LDDM_PassWord, LDDM_IsLoaded, SharePoint_IsLoaded, SharePoint_Domain, FirstRun, IsWindowsDesktopSearchInstalled, IsGoogleDesktopSearchInstalled, IsLotusNotesInstalled, IsOutlookInstalled, LicenseTemp };
        /// <summary>
        /// Picks which part of an item GetValueFromCorrelateXml returns: the display text (Name),
        /// or the link, image source or raw XML (URL), depending on the item type.
        /// </summary>
        public enum ObjectReturnValue { Name, URL };

        /// <summary>
        /// RemoveIllegalChars drops every character listed here; the backslash and the double quote
        /// are escaped in the literal, so each counts as one character.
        /// </summary>
        private const string ILLEGALCHARS = "?/\\><|:\"*~#%&{}";

        /// <summary>
        /// Shared CorrelateAX instance, created on first use by CX or by any of the license and
        /// company-name accessors.
        /// </summary>
        static private CorrelateAX _corax = null;
        /// <summary>
        /// Created on the first read of Repos and kept for the life of the process.
        /// </summary>
        private static CKRepositoryList _globalRepos = null;
        /// <summary>
        /// Starts true and is read and written only through GlobalOnline; nothing in this class
        /// acts on it.
        /// </summary>
        private static bool _online = true;
        /// <summary>
        /// Slot for handing over list values: the four-argument AddNewKmapProperty fills it, the
        /// three-argument overload uses it, and both clear it again so an old value does not carry
        /// into a later call.
        /// </summary>
        private static string _listValues = null;

        #endregion

        /// <summary>
        /// Sequential layout with two 32-bit fields matches the native POINT structure that
        /// GetCursorPos and ScreenToClient fill in through the ref parameter.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]  
        private struct Win32Point  
        {  
           public Int32 X;  
           public Int32 Y;  
        };
        
        /// <summary>
        /// Fills the point with the cursor position in screen coordinates.
        /// </summary>
        [DllImport("user32.dll")]  
        private static extern bool GetCursorPos(ref Win32Point pt);
        
        /// <summary>
        /// Converts the point in place from screen coordinates to coordinates relative to the
        /// client area of the given window handle.
        /// </summary>
        [DllImport("user32.dll")]  
        private static extern bool ScreenToClient(IntPtr hwnd, ref Win32Point pt);

        /// <summary>
        /// Creates the shared repository list with a null argument on first access; later reads
        /// return the same instance.
        /// </summary>
        public static CKRepositoryList Repos 
        {
            get
            {
                if (_globalRepos == null)
                {
                    _globalRepos = new CKRepositoryList(null);
                }
                return _globalRepos;
            }
        }

        // Return all enumeration values into a list  
        public static List<T> EnumToList<T>()  
        {  
           // The check is on the direct base type, so a struct or class passed as T throws
           // ArgumentException, and so does System.Enum itself, whose base type is ValueType.
           Type enumType = typeof(T);  

           // Can't use generic type constraints on value types,  
           // so have to do check like this  
           if (enumType.BaseType != typeof(System.Enum))  
              throw new ArgumentException("T must be of type System.Enum");

           // Enum.GetValues returns values sorted by underlying value, not by declaration order;
           // for RegistryInfo the implicit values run from 0 to 15, so the list has 16 entries in
           // declaration order.
           Array enumValArray = Enum.GetValues(enumType);
           List<T> enumValList = new List<T>();

           // The foreach casts each boxed array element back to T, which works because the array
           // holds values of exactly this enum type.
           foreach (T val in enumValArray)
              enumValList.Add(val);

           return enumValList;  
        } 

        #region Get, set and methods

        public static CorrelateAXLib.CorrelateAX CX
        {
            get
            {
                // Only this getter calls KMap.New. If License, LicenseTemp or CompanyName created
                // _corax first, this check finds it non-null and KMap.New is never called here.
                if (_corax == null)
                {
                    _corax = new CorrelateAXLib.CorrelateAX();
                    // Starts a map with the default flags right after construction, and only on
                    // this path.
                    _corax.KMap.New(CrNewFlags.crNewDefault);
                }
                return _corax;
            }
        }

        /// <summary>
        /// Plain flag with no side effects; setting it does not reach the CorrelateAX object.
        /// </summary>
        public static bool GlobalOnline
        {
            set { _online = value; }
            get { return _online; }
        }

        public static string License
        {
            set
            {
                // Creates the CorrelateAX object when needed but, unlike CX, does not call
                // KMap.New, so a license can be set before any map is started.
                if (_corax == null)
                {
                    _corax = new CorrelateAXLib.CorrelateAX();
                }
                _corax.LicenseKey = value;
            }
            get
            {
                if (_corax == null)
                {
                    _corax = new CorrelateAXLib.CorrelateAX();
                }

                return _corax.LicenseKey;
            }
        }

        /// <summary>
        /// Same creation-on-demand as License, but reads and writes the LicenseKeyTemp property of
        /// the shared object.
        /// </summary>
        public static string LicenseTemp
        {
            set
            {
                if (_corax == null)
                {
                    _corax = new CorrelateAXLib.CorrelateAX();
                }
                _corax.LicenseKeyTemp = value;
            }
            get
            {
                if (_corax == null)
                {
                    _corax = new CorrelateAXLib.CorrelateAX();
                }

                return _corax.LicenseKeyTemp;
            }
        }

        /// <summary>
        /// Same pattern for the CompanyName property; if this runs before CX, the shared object
        /// exists without the KMap.New call that CX makes.
        /// </summary>
        public static string CompanyName
        {
            set
            {
                if (_corax == null)
                {
                    _corax = new CorrelateAXLib.CorrelateAX();
                }
                _corax.CompanyName = value;
            }
            get
            {
                if (_corax == null)
                {
                    _corax = new CorrelateAXLib.CorrelateAX();
                }

                return _corax.CompanyName;
            }
        }

        /// <summary>
        /// Returns the cursor position relative to the top-left corner of relativeTo by combining
        /// the native cursor position with the WPF transform. The visual must be shown in a window
        /// backed by an HwndSource; otherwise the cast throws, or FromVisual returns null and
        /// reading Handle throws.
        /// </summary>
        public static Point GetMousePosition(System.Windows.Media.Visual relativeTo)  
        {  
           Win32Point w32Mouse = new Win32Point();  
           GetCursorPos(ref w32Mouse);  

           HwndSource hwndSource = (HwndSource)PresentationSource.FromVisual(relativeTo);  

           // After this call the point is in window client coordinates, measured from the same
           // origin as the HwndSource root visual.
           ScreenToClient(hwndSource.Handle, ref w32Mouse);  

           // TransformToAncestor requires relativeTo to be a descendant of the root visual and
           // throws otherwise.
           GeneralTransform transform = relativeTo.TransformToAncestor(hwndSource.RootVisual);  

           // Only the translation of the element's origin is taken from the transform, so rotation
           // or scaling of the element is not applied. Example: the cursor at client (150, 80)
           // with the element's origin at (100, 50) gives (50, 30).
           Point offset = transform.Transform(new Point(0, 0));  

           return new Point(w32Mouse.X - offset.X, w32Mouse.Y - offset.Y);  
        }

        #endregion

        #region File methods

        /// <summary>
        /// Returns the text from the last dot to the end, dot included: "report.v2.docx" gives
        /// ".docx", "notes." gives ".", and a name with no dot gives an empty string. A dot in a
        /// folder name counts too, so "C:\my.dir\readme" gives ".dir\readme".
        /// </summary>
        public static string GetFileExt(string sFile)
        {
            string sExt = "";
            int iPos = 0;

            iPos = sFile.LastIndexOf('.');
            // LastIndexOf returns -1 when there is no dot; the upper bound always holds for a
            // found index.
            if (iPos >= 0 && iPos < sFile.Length)
            {
                sExt = sFile.Substring(iPos);
            }
            return sExt;
        }

        /// <summary>
        /// Splits at the last forward slash if there is one after index 0, otherwise at the last
        /// backslash. A separator at index 0 is ignored, so "/name" comes back unchanged. Example:
        /// "C:\docs\a.txt" gives "a.txt", and the mixed "x/y\z.txt" gives "y\z.txt" because the
        /// forward slash is tested first.
        /// </summary>
        public static string GetFilename(string sFilePathToSplit)
        {
            string sFilename = "";

            if (sFilePathToSplit.LastIndexOf('/') > 0)
            {
                sFilename = sFilePathToSplit.Substring(sFilePathToSplit.LastIndexOf('/') + 1);
            }
            else
                if (sFilePathToSplit.LastIndexOf('\\') > 0)
                {
                    sFilename = sFilePathToSplit.Substring(sFilePathToSplit.LastIndexOf('\\') + 1);
                }
                else
                    sFilename = sFilePathToSplit;

            return sFilename;
        }

        /// <summary>
        /// Copies the input one character at a time and skips any character found in ILLEGALCHARS,
        /// so "Q3: plan?" becomes "Q3 plan"; spaces and dots are kept, and a null input throws on
        /// Length.
        /// </summary>
        public static string RemoveIllegalChars(string sFile)
        {
            string sReturn = "";
            
            for (int i = 0; i < sFile.Length; i++)
            {
                string sToChk = sFile[i].ToString();
                // Contains on a one-character string is an ordinal test, so each character is
                // matched exactly.
                if (!ILLEGALCHARS.Contains(sToChk))
                    sReturn += sToChk;
            }
            return sReturn;
        }

        /// <summary>
        /// Checks path, if file exists the function will return a new file with a number attached.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public static string CheckName(string fileName, string folderPath)
        {
            // iCounter is the number the next rename will use; bUseDot stays true until the first
            // suffix has been added.
            int iCounter = 1;
            int i, i2 = 0;
            string st;
            bool bUseDot = true;

            // The folder and the name are joined by plain concatenation, so a trailing backslash
            // is added first.
            if (!folderPath.EndsWith("\\"))
                folderPath += "\\";

            // Loops until a free name is found, building the next candidate on each pass: "a.txt"
            // becomes "a_1.txt", then "a_2.txt", and so on. A name with no dot gets the suffix at
            // its end, so "a" becomes "a_1".
            while (File.Exists(folderPath + fileName))
            {
                if (bUseDot)
                {
                    // First pass: the suffix goes just before the last dot, or at the end when
                    // there is no dot.
                    i = fileName.LastIndexOf(".");
                    if (i < 0) i = fileName.Length;
                    fileName = fileName.Insert(i, "_" + iCounter);
                    bUseDot = false;
                }
                else
                {
                    // Later passes remove the previous suffix before adding the new one. Its width
                    // is the digit count of iCounter - 1, the number currently in the name.
                    int iIndexBeforInc = (iCounter - 1).ToString().Length;
                    int iIndexAfterInc = (iCounter).ToString().Length;

                    // Searches from the end for the underscore that starts the current suffix.
                    i = fileName.LastIndexOf("_");
                    // When the digit count does not change, removing iIndexAfterInc + 1 characters
                    // removes exactly the old suffix. When it grows, as from 9 to 10, the old
                    // width is used instead: "a_9.txt" loses "_9" and becomes "a_10.txt".
                    if (iIndexBeforInc == iIndexAfterInc)
                    {
                        st = fileName.Remove(i, iIndexAfterInc + 1);
                    }
                    else
                    {
                        st = fileName.Remove(i, iIndexBeforInc+1);
                    }

                    // Puts the new suffix back before the last dot of the trimmed name, the same
                    // way the first pass does.
                    i2 = st.LastIndexOf(".");
                    if (i2 < 0) i2 = st.Length;
                    fileName = st.Insert(i2, "_" + iCounter);
                }

                iCounter++;
            }

            return fileName;
        }

        /// <summary>
        /// Returns the path as a valid path to a folder.
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        public static string CheckFolder(string folderPath)
        {
            // Splits off the last path segment, including its leading backslash, and appends _1,
            // _2 and so on until no directory of that name exists. Example: for "C:\Data\Proj"
            // with Proj present, the result is "C:\Data\Proj_1", or "C:\Data\Proj_2" if that
            // exists too.
            int iCounter = 1;
            string st = "";
            string sPath = "";
            string sEx;
            int l = 0;
            int l2 = 0;
            bool bInc = true;

            // The path must contain a backslash: with none, LastIndexOf gives -1 and Remove throws
            // ArgumentOutOfRangeException. A trailing backslash leaves sPath as just "\", so the
            // result becomes a folder named "_1" inside the given one.
            l = folderPath.LastIndexOf("\\");
            st = folderPath.Remove(l);
            sPath = folderPath.Substring(l);        

            while (Directory.Exists(st+sPath))
            {
                if (bInc)
                {
                    sPath += "_" + iCounter;
                    bInc = false;
                }
                else
                {
                    // Cuts at the last underscore, which is the one appended on the previous pass,
                    // then inserts the new number at that cut, which is the same as appending it.
                    l2 = sPath.LastIndexOf("_");
                    sEx = sPath.Remove(l2);
                    sPath = sEx.Insert(l2, "_" + iCounter);
                }

                iCounter++;
            }
            return st+sPath;
        }

        #endregion

        #region Methods and functions

        /// <summary>
        /// Builds a Unicode string from the stream.
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        public static string ReadCorrelateXml(MemoryStream ms)
        {
            // Decodes the whole stream as UTF-16 little-endian text, starting from position 0
            // wherever the stream stood before, and returns it as one string; the stream ends up
            // positioned at its end.
            int numBytesRead = 0;
            byte[] bytes;
            char[] chars;
            UnicodeEncoding uniEncoding = new UnicodeEncoding();

            ms.Seek(0, SeekOrigin.Begin);

            bytes = new byte[ms.Length];

            // The first read takes at most 20 bytes. The loop then reads the rest one byte at a
            // time until numBytesRead reaches the stream length, so an empty stream gives an empty
            // string.
            numBytesRead = ms.Read(bytes, 0, Math.Min(20, bytes.Length));

            while (numBytesRead < ms.Length)
            {
                // ReadByte returns -1 only past the end of the stream, and the loop bound on
                // ms.Length stops before that point.
                bytes[numBytesRead++] = Convert.ToByte(ms.ReadByte());
            }

            // Every two bytes make one char, so a 40-byte stream gives 20 characters. The array is
            // sized by this count, and the decoder then fills it.
            chars = new char[uniEncoding.GetCharCount(bytes, 0, numBytesRead)];
            uniEncoding.GetDecoder().GetChars(bytes, 0, numBytesRead, chars, 0);
            string result = "";
            // Appends each decoded char in turn, giving the same text as the chars array.
            for (int i = 0; i < chars.Length; i++)
            {
                result += chars[i].ToString();
            }

            return result;
        }

        /// <summary>
        /// Returns the value as string depending on object givven type and return value.
        /// </summary>
        /// <param name="xmlString"></param>
        /// <param name="returnValue"></param>
        /// <returns></returns>
        public static string GetValueFromCorrelateXml(string xmlString, ObjectReturnValue returnValue)
        {
            // Visits every item element anywhere under the root, and each one overwrites result.
            // With several items the last one decides the return value; with none the method
            // returns an empty string.
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                string result = "";

                xmlDoc.LoadXml(xmlString);
                XmlElement root = xmlDoc.DocumentElement;
                XmlNodeList itemList = root.GetElementsByTagName("item");

                foreach (XmlNode item in itemList)
                {
                    // If an item has no type attribute, Attributes["type"] is null; the resulting
                    // exception goes to the catch block, which returns an empty string.
                    string itemType = item.Attributes["type"].Value;

                    if (itemType == "hyperlink")
                    {
                        // Hyperlink: Name is the text of the item's first child node, and URL is
                        // the item's own href attribute.
                        if (returnValue == ObjectReturnValue.Name)
                        {
                            result = item.FirstChild.InnerText;
                        }
                        if (returnValue == ObjectReturnValue.URL)
                        {
                            result = item.Attributes["href"].Value;
                        }
                    }
                    else if (itemType == "text")
                    {
                        // Text items return their whole inner text, whatever returnValue is.
                        result = item.InnerText;
                    }
                    else if (itemType == "custom")
                    {
                        if (returnValue == ObjectReturnValue.Name)
                        {
                            result = item.FirstChild.InnerText;
                        }
                        // For custom items the URL case returns the full XML input unchanged, not
                        // a part of the item.
                        if (returnValue == ObjectReturnValue.URL)
                        {
                            result = xmlString;
                        }
                    }
                    else if (itemType == "picture")
                    {
                        // Picture: Name comes from the item's second child node, and URL comes
                        // from the src attribute of its first child.
                        if (returnValue == ObjectReturnValue.Name)
                        {
                            result = item.FirstChild.NextSibling.InnerText;
                        }
                        if (returnValue == ObjectReturnValue.URL)
                        {
                            result = item.FirstChild.Attributes["src"].Value;
                        }
                    }
                    else
                    {
                        // An unknown type sets this text and logs a warning, but a later item of a
                        // known type still overwrites it.
                        result = "File type not found";
                        CKLog.Log(CKLog.CKLogType.Warning, "UKUtil", "GetDragObjectItemNameOrUri", "File type not found");
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                // Malformed XML and a missing root, attribute or child node all end here: the
                // error is logged and an empty string is returned.
                CKLog.Log(CKLog.CKLogType.Error, "UKUtil", "GetDragObjectItemNameOrUri", e.Message);
                return "";
            }
        }

        /// <summary>
        /// Set the custom attributes of the given item to become a clone of the given xml string.
        /// </summary>
        /// <param name="xmlString"></param>
        /// <param name="item"></param>
        public static void SetDragObjectCustomAttributes(string xmlString, CKItem item)
        {
            // Reads each customAttributes element by position: the first child goes to
            // OrgLinkName, the second to SaveTo, and the third is parsed as an integer for
            // ToBeSaved. If one of the three fields is missing from the item, setting its Value
            // throws, and the catch logs the error.
            try
            {
                CKFields itemProperties = item.ItemProperties;

                CKField orgLinkName = itemProperties.GetFieldByName("OrgLinkName");
                CKField toBeSaved = itemProperties.GetFieldByName("ToBeSaved");
                CKField saveTo = itemProperties.GetFieldByName("SaveTo");

                XmlDocument xmlDoc = new XmlDocument();

                xmlDoc.LoadXml(xmlString);
                XmlElement root = xmlDoc.DocumentElement;
                XmlNodeList itemList = root.GetElementsByTagName("customAttributes");

                int toBeSavedValue = 0;

                foreach (XmlElement xItem in itemList)
                {
                    orgLinkName.Value = xItem.FirstChild.InnerText;
                    // The third child is parsed before SaveTo is written. Non-numeric text
                    // therefore throws FormatException after OrgLinkName has already been set, and
                    // SaveTo is left as it was.
                    toBeSavedValue = Convert.ToInt32(xItem.FirstChild.NextSibling.NextSibling.InnerText);

                    // Only -1 and 0 are mapped, to true and false; any other number leaves
                    // ToBeSaved unchanged. Example: the text "-1" sets ToBeSaved to true.
                    if (toBeSavedValue == -1)
                        toBeSaved.Value = true;
                    else if (toBeSavedValue == 0)
                        toBeSaved.Value = false;

                    saveTo.Value = xItem.FirstChild.NextSibling.InnerText;
                }
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "SetDragObjectCustomAttributes", e.Message);
            }
        }

        /// <summary>
        /// Clone items. Correlate event. Usualy a drag event.
        /// </summary>
        /// <param name="item"></param>
        public static void CloneItems(CKItem item, string storeTo)
        {
            // A null item is logged as a warning and otherwise ignored.
            if (item == null)
            {
                CKLog.Log(CKLog.CKLogType.Warning, "CKUtil", "CloneItems", "item is null.");
                return;
            }
            try
            {
                string sFileNameOrigin = "";
                string sNewUri = "";
                string sFolderTo = "";

                sFileNameOrigin = item.Name;
                sFileNameOrigin.LastIndexOf(".");
                string.Concat(sFileNameOrigin, item.FileExtension);
                CKField orgLinkName = null;
                CKField toBeSaved = null;
                CKField saveTo = null;

                // Local copies of documents go into a fixed subfolder of the roaming
                // application-data folder, not into storeTo; storeTo is only recorded in the
                // SaveTo field.
                sFolderTo = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Correlate\\MyFiles\\TempFiles";

                // Set the customs attributes of the drop target.
                CKFields itemProperties = item.ItemProperties;
                // The three fields are looked up by name and checked in order. The method stops at
                // the first missing one, after the earlier fields have already been written.
                orgLinkName = itemProperties.GetFieldByName("OrgLinkName");
                toBeSaved = itemProperties.GetFieldByName("ToBeSaved");
                saveTo = itemProperties.GetFieldByName("SaveTo");

                //If all is still null then we have missed a field or it is wrong in the settings.
                if (orgLinkName != null)
                {
                    // OrgLinkName receives the item's name as it was before any copy.
                    orgLinkName.Value = sFileNameOrigin;
                }
                else
                {
                    CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "CloneItems", "Item custom attributes not found, _orgLinkName returned null");
                    return;
                }

                if (toBeSaved != null)
                {
                    // ToBeSaved is set to true here, whatever it held before.
                    toBeSaved.Value = true;
                }
                else
                {
                    CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "CloneItems", "Item custom attributes not found, _toBeSaved returned null");
                    return;
                }

                if (saveTo != null)
                {
                    saveTo.Value = storeTo;
                }
                else
                {
                    CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "CloneItems", "Item custom attributes not found, _saveTo returned null");
                    return;
                }

                // If the directory i'm going to save the files into does not exist, create it.
                if (!Directory.Exists(sFolderTo))
                {
                    // CreateDirectory also creates any missing parent folders along the path.
                    Directory.CreateDirectory(sFolderTo);
                }
                // Only document items are copied. For any other item the fields are updated and
                // nothing is written to disk.
                if (item.IsDocument)
                {
                    // The string returned by CopyFileToLocal is passed on as the item's new
                    // location, with the FileSystem type.
                    sNewUri = item.CopyFileToLocal(sFolderTo);

                    // A failed change is only logged; the copy stays in the temp folder and the
                    // fields keep their new values.
                    if (!item.ChangeDocumentItem("FileSystem", sNewUri))
                    {
                        CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "CloneItems", "Change Document Item failed, the new item may have ");
                    }
                }
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "util.cs", "CloneItems", e.Message);
            }
        }

        #endregion

        #region Registry methods

        /// <summary>
        /// Test method: Checks if the converted kmap is temp or not. Was moved to Util.cs due to test only.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="kmapToFind"></param>
        /// <returns></returns>
        public static string CheckKmapTempFolderExists(DirectoryInfo d, string kmapToFind)
        {
            // Searches depth first: the .kmc files in d are checked before any subfolder,
            // subfolders are visited in the order GetDirectories returns them, and the first match
            // ends the whole search. An empty string means no match.
            try
            {
                // A three-letter extension pattern also matches longer extensions such as .kmcx,
                // which is why the exact extension is compared below. That comparison is
                // case-sensitive, so .KMC files are skipped.
                FileInfo[] kmcFiles = d.GetFiles("*.kmc");
                foreach (FileInfo _fi in kmcFiles)
                {
                    string fileName = _fi.FullName;
                    string extension = _fi.Extension;

                    if (extension == ".kmc") // Only check if dealing with an XML type file.
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(fileName);
                        XmlElement root = doc.DocumentElement;
                        // Only direct children of the root are inspected. For a KmapURI node whose
                        // Uri exactly equals kmapToFind, the result is the Uri of the node right
                        // after it.
                        foreach (XmlNode node in root.ChildNodes)
                        {
                            if (node.Name == "KmapURI")
                            {
                                if (node.Attributes["Uri"].Value == kmapToFind)
                                {
                                    // The next sibling must exist and carry a Uri attribute;
                                    // otherwise the exception is caught below and this folder
                                    // gives an empty string.
                                    return node.NextSibling.Attributes["Uri"].Value;
                                }
                            }
                        }
                    }
                }

                DirectoryInfo[] aDirs = d.GetDirectories("*.*");
                foreach (DirectoryInfo dInfo in aDirs)
                {
                    // Each subfolder is searched inside its own try block through the recursive
                    // call. A failure inside one branch therefore returns an empty string for that
                    // branch, and the search moves on to the next subfolder.
                    string temp = CheckKmapTempFolderExists(dInfo, kmapToFind);

                    if (temp != "")
                        return temp;
                }

                return "";
            }
            catch (Exception e)
            {
                // An exception at this level, such as a malformed .kmc file, also skips all of
                // this folder's subfolders.
                CKLog.Log(CKLog.CKLogType.Error, "util.cs", "getDirsFiles", e.Message);
                return "";
            }
        }

        /// <summary>
        /// Sets a value to a given RegistryKey, information must be found in the enum. 
        /// </summary>
        /// <param name="regInfo"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool SetRegistryValue(RegistryInfo regInfo, Object value)
        {
            // Only overwrites a value that already exists under the mapped key; a missing value is
            // logged and false is returned, so this method never creates values. The stored
            // registry kind follows the runtime type of value, as RegistryKey.SetValue decides it.
            RegistryKey key;
            try
            {
                // GetCorrectKeyPath returns null when the key is absent; the following GetValue
                // then throws NullReferenceException, which the catch turns into false.
                key = GetCorrectKeyPath(regInfo);

                switch (regInfo)
                {
                    case RegistryInfo.FirstRun:

                        if (key.GetValue("FirstRun") != null)
                        {
                            key.SetValue("FirstRun", value);
                            return true;
                        }
                        CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "GetRegistryValue", "Key type 'FirstRun' not found");
                        return false;

                    case RegistryInfo.LicenseTemp:

                        if (key.GetValue("License1") != null)
                        {
                            key.SetValue("License1", value);
                            return true;
                        }
                        CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "GetRegistryValue", "Key type 'License1' not found");
                        return false;
                    case RegistryInfo.LDDM_RepositoryUri:

                        if (key.GetValue("DominoDocLib") != null)
                        {
                            key.SetValue("DominoDocLib", value);
                            return true;
                        }
                        CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "GetRegistryValue", "Key type 'LDDM_RepositoryUri' not found");
                        return false;

                    case RegistryInfo.SharePoint_RepositoryUri:

                        if (key.GetValue("Root Web Url") != null)
                        {
                            key.SetValue("Root Web Url", value);
                            return true;
                        }
                        CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "GetRegistryValue", "Key type 'SharePoint_RepositoryUri' not found");
                        return false;

                    case RegistryInfo.LDDM_SolutionFilesLocation:

                        if (key.GetValue("Solution Files Location") != null)
                        {
                            key.SetValue("Solution Files Location", value);
                            return true;
                        }
                        CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "GetRegistryValue", "Key type 'LDDM_SolutionFilesLocation' not found");
                        return false;

                    case RegistryInfo.SharePoint_SolutionFilesLocation:

                        if (key.GetValue("Solution Files Folder") != null)
                        {
                            key.SetValue("Solution Files Folder", value);
                            return true;
                        }
                        CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "GetRegistryValue", "Key type 'Solution Files Folder' not found");
                        return false;

                    case RegistryInfo.SharePoint_Domain:

                        if (key.GetValue("Domain") != null)
                        {
                            key.SetValue("Domain", value);
                            return true;
                        }
                        CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "GetRegistryValue", "Key type 'Solution Files Folder' not found");
                        return false;

                    // The remaining members, such as the user names, the password, the IsLoaded
                    // flags and the install checks, cannot be written here.
                    default:
                        CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "GetRegistryValue", "RegistryInfo '" + regInfo + "' not found");
                        return false;
                }
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "SetRegistryValue()", e.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns a desired value based on the given enum value. Returns null if something went wrong,
        /// should be treated as an error.
        /// </summary>
        /// <param name="regInfo"></param>
        /// <returns></returns>
        public static String GetRegistryValue(RegistryInfo regInfo)
        {
            // Returns an empty string for a missing key or value in most cases, and null only when
            // an exception is thrown, so callers must handle both. Some cases also create the
            // missing value: the two repository URIs and the SharePoint solution folder as empty
            // strings, and FirstRun as 0.
            try
            {
                string returnString = "";
                RegistryKey key = GetCorrectKeyPath(regInfo);

                // A null key skips the switch entirely and returns the empty string, and this
                // includes the four install checks.
                if (key != null)
                {
                    switch (regInfo)
                    {
                        case RegistryInfo.LDDM_RepositoryUri:

                            // The default reg key may not exist in the user's computer so we need to create one
                            if (key.GetValue("DominoDocLib") != null)
                            {
                                // The as cast gives null if the stored value is not a string, so a
                                // non-string value here comes back as null.
                                returnString = key.GetValue("DominoDocLib") as String;
                            }
                            else
                            {
                                CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "Key type 'LDDM_RepositoryUri' not found, creating new key");
                                // Creates the value as an empty string, so a later
                                // SetRegistryValue for LDDM_RepositoryUri finds it and succeeds.
                                key.SetValue("DominoDocLib", "");
                            }
                            break;
                        case RegistryInfo.LDDM_SolutionFilesLocation:

                            if (key.GetValue("Solution Files Location") != null)
                            {
                                returnString = key.GetValue("Solution Files Location") as String;
                            }
                            else
                            {
                                CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "Key type 'LDDM_SolutionFilesLocation' not found, creating new key");
                            }
                            break;

                        case RegistryInfo.LDDM_UserName:


                            if (key.GetValue("User Name") != null)
                            {
                                returnString = key.GetValue("User Name") as String;
                            }
                            else
                            {
                                CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "Key type 'LDDM_UserName' not found");
                            }
                            break;

                        case RegistryInfo.LDDM_PassWord:


                            if (key.GetValue("User Password") != null)
                            {
                                returnString = key.GetValue("User Password") as String;
                            }
                            else
                            {
                                CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "Key type 'LDDM_PassWord' not found");
                            }
                            break;

                        case RegistryInfo.LDDM_IsLoaded:

                            if (key.GetValue("Load") != null)
                            {
                                // Load may be stored as a number, so Convert.ToString is used
                                // instead of a string cast; a DWORD 1 becomes "1".
                                return Convert.ToString(key.GetValue("Load"));
                            }
                            else
                            {
                                CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "Key type 'LDDM_IsLoaded' not found");
                            }
                            break;

                        case RegistryInfo.SharePoint_RepositoryUri:


                            if (key.GetValue("Root Web Url") != null)
                            {
                                return key.GetValue("Root Web Url") as String;
                            }
                            else
                            {
                                CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "Key type 'SharePoint_RepositoryUri' not found, creating new key");
                                // Same early creation as for the LDDM repository URI, so
                                // SetRegistryValue can later overwrite the value.
                                key.SetValue("Root Web Url", "");
                            }
                            break;

                        case RegistryInfo.SharePoint_SolutionFilesLocation:
                            if (key.GetValue("Solution Files Folder") != null)
                            {
                                return key.GetValue("Solution Files Folder") as String;
                            }
                            else
                            {
                                CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "Key type 'SharePoint_SolutionFilesLocation' not found, creating new key");
                                key.SetValue("Solution Files Folder", "");
                            }
                            break;

                        case RegistryInfo.SharePoint_UserName:


                            // Unlike the LDDM user name, a missing SharePoint user name or domain
                            // is not logged; the empty string is returned without a message.
                            if (key.GetValue("User Name") != null)
                            {
                                return key.GetValue("User Name") as String;
                            }
                            break;


                        case RegistryInfo.SharePoint_Domain:


                            if (key.GetValue("Domain") != null)
                            {
                                return key.GetValue("Domain") as String;
                            }
                            break;

                        case RegistryInfo.SharePoint_IsLoaded:

                            if (key.GetValue("Load") != null)
                            {
                                return Convert.ToString(key.GetValue("Load"));
                            }
                            else
                            {
                                CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "Key type 'SharePoint_IsLoaded' not found");
                                returnString = "";
                            }
                            break;

                        case RegistryInfo.FirstRun:
                            if (key.GetValue("FirstRun") != null)
                            {
                                return Convert.ToString(key.GetValue("FirstRun"));
                            }
                            else
                            {
                                CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "Key type 'FirstRun' not found, creating new key");
                                // On the first call FirstRun is created as the integer 0 and "0"
                                // is returned, so SetRegistryValue(FirstRun, ...) works
                                // afterwards.
                                key.SetValue("FirstRun", 0);
                                returnString = "0";
                            }
                            break;

                        case RegistryInfo.LicenseTemp:

                            if (key.GetValue("License1") != null)
                            {
                                return Convert.ToString(key.GetValue("License1"));
                            }
                            else
                            {
                                CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "Key type 'License1' not found, creating new key");
                                // A missing License1 value gives "0" but, unlike FirstRun, is not
                                // created, so SetRegistryValue(LicenseTemp, ...) keeps returning
                                // false until something else creates it.
                                returnString = "0";
                            }
                            break;

                        // Reaching the switch means the key opened, so each of the four install
                        // checks returns "1" here.
                        case RegistryInfo.IsWindowsDesktopSearchInstalled:

                            if (key == null)
                            {
                                returnString = "0";
                            }
                            else
                            {
                                returnString = "1";
                            }

                            break;

                        case RegistryInfo.IsGoogleDesktopSearchInstalled:

                            if (key == null)
                            {
                                returnString = "0";
                            }
                            else
                            {
                                returnString = "1";
                            }

                            break;

                        case RegistryInfo.IsLotusNotesInstalled:

                            if (key == null)
                            {
                                returnString = "0";
                            }
                            else
                            {
                                returnString = "1";
                            }

                            break;

                        case RegistryInfo.IsOutlookInstalled:

                            if (key == null)
                            {
                                returnString = "0";
                            }
                            else
                            {
                                returnString = "1";
                            }

                            break;

                        default:
                            CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "RegistryInfo not found");
                            break;
                    }
                }
                return returnString;
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "GetRegistryValue", e.Message + " stacktrace: " + e.StackTrace);
                // null signals an exception, as distinct from the empty string used for missing
                // values.
                return null;
            }
        }

        /// <summary>
        /// Returns the correct key path from an enum.
        /// </summary>
        /// <param name="regInfo"></param>
        /// <returns></returns>
        private static RegistryKey GetCorrectKeyPath(RegistryInfo regInfo)
        {
            // Maps each RegistryInfo value to a subkey of HKEY_CURRENT_USER. The application's own
            // keys are opened writable, for SetRegistryValue and for the value creation in
            // GetRegistryValue; the install checks are opened read-only. Returns null when the key
            // is absent, the enum value is unknown, or opening it throws.
            try
            {
                RegistryKey key = null;

                switch (regInfo)
                {
                    case RegistryInfo.LDDM_RepositoryUri:
                    case RegistryInfo.LDDM_SolutionFilesLocation:
                    case RegistryInfo.LDDM_UserName:
                    case RegistryInfo.LDDM_PassWord:
                    case RegistryInfo.LDDM_IsLoaded:

                        // The five LDDM members share this one extension subkey; each caller
                        // chooses the value name inside it.
                        key = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Correlate\\Correlate Client\\Extensions\\{F164B452-EB98-4CEB-B04E-CD78874EEE1E}", true);

                        if (key == null) // If the key is not found, something is terribly wrong.
                        {
                            CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "key 'LDDM extention' not found");
                            return null;
                        }
                        break;

                    case RegistryInfo.SharePoint_RepositoryUri:
                    case RegistryInfo.SharePoint_SolutionFilesLocation:
                    case RegistryInfo.SharePoint_UserName:
                    case RegistryInfo.SharePoint_IsLoaded:
                    case RegistryInfo.SharePoint_Domain:

                        // The five SharePoint members share this extension subkey.
                        key = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Correlate\\Correlate Client\\Extensions\\{D2FBD6A0-941C-4488-A85E-803D855EE208}", true);

                        if (key == null) // If the key is not found, something is terribly wrong.
                        {
                            CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "key 'SharePoint extention' not found");
                            return null;
                        }
                        break;

                    case RegistryInfo.FirstRun:

                        // FirstRun and LicenseTemp each use their own subkey under the client's
                        // key.
                        key = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Correlate\\Correlate Client\\User Information", true);

                        if (key == null) // If the key is not found, something is terribly wrong.
                        {
                            CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "key 'User Information' not found");
                            return null;
                        }
                        break;

                    case RegistryInfo.LicenseTemp:

                        key = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Correlate\\Correlate Client\\License", true);

                        if (key == null) // If the key is not found, something is terribly wrong.
                        {
                            CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "key 'User Information' not found");
                            return null;
                        }
                        break;

                    case RegistryInfo.IsWindowsDesktopSearchInstalled:

                        // The install checks only test whether a key exists, so they open it
                        // read-only.
                        key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows Search", false);

                        if (key == null) // If the key is not found, something is terribly wrong.
                        {
                            CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "key 'Windows Desktop Search' not found");
                            return null;
                        }
                        break;

                    case RegistryInfo.IsGoogleDesktopSearchInstalled:

                        key = Registry.CurrentUser.OpenSubKey("Software\\Google\\Google Desktop", false);

                        if (key == null) // If the key is not found, something is terribly wrong.
                        {
                            CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "key 'Google Desktop' not found");
                            return null;
                        }
                        break;

                    case RegistryInfo.IsLotusNotesInstalled:

                        // Two key names are tried in turn, and the first one that opens is
                        // returned.
                        key = Registry.CurrentUser.OpenSubKey("Software\\Lotus\\Notes", false);

                        if (key == null)
                        {
                            // If key was still null, try with Notesf instead.
                            RegistryKey keyf = Registry.CurrentUser.OpenSubKey("Software\\Lotus\\Notesf", false);

                            if (keyf == null) // If the key is not found, something is terribly wrong.
                            {
                                CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "key 'Notes' not found");
                                return null;
                            }
                            else
                            {
                                key = keyf;
                            }
                        }
                        break;

                    case RegistryInfo.IsOutlookInstalled:

                        key = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Office\\Outlook", false);

                        if (key == null)
                        {
                            // If key was still null, try with Outlook Express instead.
                            RegistryKey OE = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Outlook Express", false);

                            if (OE == null) // If the key is not found, something is terribly wrong.
                            {
                                CKLog.Log(CKLog.CKLogType.Debug, "CKUtil", "GetRegistryValue", "key 'Outlook' not found");
                                return null;
                            }
                            else
                            {
                                key = OE;
                            }
                        }
                        break;

                    default:
                        // Unknown values fall through here with key still null.
                        CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "GetRegistryValue", "Default case: Key type not found");
                        break;
                }
                return key;
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "GetCorrectKeyPath", e.Message);
                return null;
            }
        }


        #endregion

        /// <summary>
        /// Checks if a file is locked by another process.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        public static bool IsFileLocked(String uri)
        {
            // Opens the file for read-write with no sharing, and counts any IOException as locked.
            // That includes a missing file, because FileNotFoundException derives from
            // IOException. Access denied raises UnauthorizedAccessException, which is not caught
            // and reaches the caller.
            FileInfo file = new FileInfo(uri);
            FileStream stream = null;

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite,FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                // The stream is closed in finally, so a successful test releases the file before
                // false is returned.
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        /// <summary>
        /// Enum and list based dday. This method overloads a previously known method with the addon of
        /// a parameter that is used on the initial start of the application only.
        /// </summary>
        /// <param name="propName"></param>
        /// <param name="propType"></param>
        /// <param name="kmap"></param>
        /// <param name="listValues"></param>
        /// <returns></returns>
        public static CustomAttrDef AddNewKmapProperty(string propName, CrCustomAttributeType propType, CKKMap kmap, string listValues)
        {
            // The list values reach the three-argument overload only through _listValues; the
            // finally clears the field even if the inner call throws or the attribute already
            // exists.
            _listValues = listValues;
            try
            {
                return AddNewKmapProperty(propName, propType, kmap);
            }
            finally
            {
                _listValues = null;
            }
        }

        /// <summary>
        /// Enum and list based
        /// </summary>
        /// <param name="propName"></param>
        /// <param name="propType"></param>
        /// <param name="kmap"></param>
        /// <returns></returns>
        public static CustomAttrDef AddNewKmapProperty(string propName, CrCustomAttributeType propType, CKKMap kmap)
        {
            // Returns the new definition, or null when the kmap has no definition collection, the
            // name is already taken, or creation throws.
            try
            {
                CustomAttrDef customAttr = null;
                CustomAttrDefs customAttrDefs = kmap.CX.KMap.CustomAttrDefs;

                if (customAttrDefs != null)
                {
                    // Make sure the property does not exist.
                    bool bExist = false;
                    // Names are compared with ==, so the duplicate check is exact and
                    // case-sensitive: "Owner" and "owner" count as different names.
                    foreach (CustomAttrDef cAttr in customAttrDefs)
                    {
                        if (cAttr.Name == propName)
                        {
                            bExist = true;
                            break;
                        }
                    }

                    if (!bExist)
                    {
                        // Uses any pending list values once and clears them; with none pending,
                        // null is passed for the list.
                        if (_listValues != null)
                        {
                            customAttr = customAttrDefs.New(propName, propType, _listValues);
                            _listValues = null;
                        }
                        else
                            customAttr = customAttrDefs.New(propName, propType, null);
                    }
                    else
                    {
                        CKLog.Log(CKLog.CKLogType.Warning, "CKUtil", "AddNewItemProperty", "Cannot add the attribute because it already exists");
                    }
                }
                return customAttr;
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "AddNewKmapProperty", e.Message);
                return null;
            }
        }

        /// <summary>
        /// Removes a Kmap Property from the list of Custom atribute definitions.
        /// </summary>
        /// <param name="propName"></param>
        /// <param name="kmap"></param>
        /// <returns></returns>
        public static bool RemoveKmapProperty(string propName, CKKMap kmap)
        {
            // Returns true whenever the definition collection exists, whether or not a matching
            // name was found; false means the collection was null or an exception was logged.
            try
            {
                CustomAttrDefs customAttrs = kmap.CX.KMap.CustomAttrDefs;

                if (customAttrs != null)
                {
                    foreach (CustomAttrDef cAttr in customAttrs)
                    {
                        // Found the attribute, delete it.
                        if (cAttr.Name == propName)
                        {
                            // The loop stops right after Delete, so enumeration never continues
                            // over the collection it has just changed; only the first match is
                            // removed.
                            customAttrs.Delete(cAttr.Name);
                            break;
                        }
                    }
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKUtil", "RemoveKmapProperty", e.Message);
                return false;
            }
        }
    }
}
