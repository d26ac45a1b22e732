/*
 * Wraps one CorrelateAX control and the map it holds, so the rest of the program can create, open,
 * save, copy, move, check in and check out that map and read its attributes. The repository type
 * is resolved from the map's path through CKUtil.Repos and cached, together with the attribute
 * lists, in fields that Open, New and SaveAs(string) reset before the next read. Most string and
 * bool properties go through FindKMapAttribute, which switches on that repository type. The nested
 * CKItemIterator walks the item tree depth first and also adds new items relative to its current
 * position.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;

using CorrelateAXLib;
using SHAREPOINT2Lib;

namespace Correlate.NET
{
  public class CKKMap
  {
    /// <summary>
    /// The control that owns the map. Members read corax.KMap afresh on every call rather than
    /// keeping the map object, so after Open or New they see the newly loaded map.
    /// </summary>
    private CorrelateAXLib.CorrelateAX corax;
    /// <summary>
    /// Repository found from the map's Path by RepoType and reused until ClearMapCache. The
    /// RelativePath cases in FindKMapAttribute read repo.URI and rely on the RepoType read in their
    /// enclosing switch having filled this field.
    /// </summary>
    private CKRepository repo = null;
    /// <summary>
    /// Metadata cached by the Metadata getter or set through its setter. ClearMapCache does not
    /// reset it, so it survives Open, New and SaveAs.
    /// </summary>
    private CorrelateAXLib.ICorAxMetadata _meta = null;
    /// <summary>
    /// _kattr and _kprop hold the field lists built lazily by KMapAttributes and KMapProperties;
    /// null means no list has been built yet for the current map.
    /// </summary>
    private CKFields _kattr;
    private CKFields _kprop;
    /// <summary>
    /// Set only while SaveAs(topo, ...) runs. It makes Copy, which that method calls, write with
    /// SaveAs and move the open map, instead of writing a detached copy.
    /// </summary>
    private bool isSaveAsUsed = false;

    /// <summary>
    /// Creates its own control and starts a blank map on it, so a new instance always has a map to
    /// work on.
    /// </summary>
    public CKKMap()
    {
      corax = new CorrelateAXLib.CorrelateAX();
      corax.KMap.New(CorrelateAXLib.CrNewFlags.crNewDefault);

      _kattr = null;
      _kprop = null;
    }

    /// <summary>
    /// Wraps a control supplied by the caller. The control's current map is left as it is, and the
    /// caches start empty.
    /// </summary>
    public CKKMap(CorrelateAXLib.CorrelateAX ax)
    {
      corax = ax;

      _kattr = null;
      _kprop = null;
    }

    /// <summary>
    /// Forget the repository and attribute lists looked up for the map that the control held before
    /// </summary>
    private void ClearMapCache()
    {
      repo = null;
      _kattr = null;
      _kprop = null;
    }

    public CorrelateAXLib.CorrelateAX CX
    {
      get { return corax; }
    }

    /// <summary>
    /// Clears the cached lookups first, because the repository and attribute lists belong to the
    /// previous map. If the control has any Solutions value, it is replaced by Blank.kms before the
    /// new map is created; an empty value stays empty.
    /// </summary>
    public void New()
    {
      ClearMapCache();

      if (corax.Solutions != "")
      {
        corax.Solutions = "Blank.kms";
      }
      corax.KMap.New(CorrelateAXLib.CrNewFlags.crNewDefault);

      
    }

    /// <summary>
    /// Decided only from FilePath: a null or empty path means new and any other path means not new,
    /// whatever the control's own IsNew flag says. While this is true, every attribute wrapper
    /// below returns an empty string or false.
    /// </summary>
    public bool IsNew
    {
      get
      {
        CorrelateAXLib.KMap kmap = corax.KMap;
        bool b = kmap.IsNew;

        string s = kmap.FilePath;
        if (s != null && s.Length > 0)
        {
          b = false;
        }
        else
        {
          b = true;
        }

        return b;
      }
    }

    /// <summary>
    /// Returns the cached repository's type when there is one; otherwise looks the map's Path up in
    /// CKUtil.Repos. Only a successful lookup is cached, so a path that matches no repository is
    /// looked up again on every read and yields an empty string. A blank Path is logged at debug
    /// level and also yields an empty string.
    /// </summary>
    public string RepoType
    {
      get
      {
        if (repo != null)
        {
          return repo.RepoType;
        }

        CorrelateAXLib.KMap kmap = corax.KMap;
        String s = kmap.Path;
        if (s != "")
        {
          repo = CKUtil.Repos.FindTypeByUrl(s);
          if (repo != null)
          {
            return repo.RepoType;
          }
        }
        else
        {
          CKLog.Log(CKLog.CKLogType.Debug, "CKKMap", "RepoType", "kmap.Path is blank, could not find repoType");
        }

        return "";
      }
    }

    public bool IsDocument
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// True only for the repository types SPS2001, SPS2003 and LDDM. FileSystem, CorrelateFiles,
    /// any unknown type and the empty string from RepoType all give false. The check-in, check-out
    /// and metadata members use this as their gate.
    /// </summary>
    public bool IsDMSDocument
    {
      get
      {
        switch (RepoType)
        {
          case "SPS2001":
          case "SPS2003":
          case "LDDM":
            return true;
        }

        return false;
      }
    }

    /// <summary>
    /// A map is empty only when it has no root item at all; a root without children still counts as
    /// not empty.
    /// </summary>
    public bool IsEmpty
    {
      get
      {
        CorrelateAXLib.Item rootItem = corax.KMap.Root;
        
        if (rootItem == null)
        {
          return true;
        }
        else
        {
          return false;
        } 
      }
    }

    /// <summary>
    /// Builds a new CKItem wrapper on each read, or returns null when the map has no root.
    /// </summary>
    public CKItem RootItem
    {
      get
      {
        CKItem item = null;
        if (corax.KMap.Root != null)
        {
          item = new CKItem(corax, corax.KMap.Root);
        }
        return item;
      }
    }

    /// <summary>
    /// Returns an empty string when the map has no metadata or when its metadata is not a
    /// CorAxMetadata object.
    /// </summary>
    public string KMapMetaDataName
    {
      get
      {
        string name = "";
        CorrelateAXLib.KMap kmap = corax.KMap;
        CorrelateAXLib.CorAxMetadata meta = kmap.Metadata as CorrelateAXLib.CorAxMetadata;

        if (meta != null)
        {
          name = meta.DefinitionSetName;
        }
        return name;
      }
    }

    /// <summary>
    /// Throws away any earlier list on every read, so the result always reflects the map's current
    /// custom attribute definitions. Each definition becomes a CustomProperty field bound to the
    /// map, with a value type taken from the definition. When there is no definitions collection,
    /// the list is empty but not null.
    /// </summary>
    public CKFields KMapProperties
    {
      get
      {
        _kprop = null;
        if (_kprop == null)
        {
          _kprop = new CKFields();

          CorrelateAXLib.CustomAttrDefs customAttr = corax.KMap.CustomAttrDefs;
          if (customAttr != null)
          {
            CorrelateAXLib.KMap kmap = corax.KMap;

            foreach (CorrelateAXLib.CustomAttrDef customField in customAttr)
            {
              CKFieldDef.CKFieldValueType valueType = CKFieldDef.MapItemPropertyFieldValueType(customField);
              _kprop.Add(new CKField(customField.Name, kmap, CKField.CKFieldType.CustomProperty, valueType));
            }
          }
        }
        return _kprop;
      }
    }

    /// <summary>
    /// Built once per map and reused until ClearMapCache. Only an SPS2003 map gets entries; for any
    /// other repository type the list stays empty. Each entry is a FileProperty field bound to this
    /// object, and each name has a matching case in the SPS2003 branch of FindKMapAttribute.
    /// </summary>
    public CKFields KMapAttributes
    {
      get
      {
        if (_kattr == null)
        {
          _kattr = new CKFields();

          switch (RepoType)
          {
            case "SPS2003":
            {
              object sps2003 = corax.KMap["SharePoint2AddIn"];

              _kattr.Add(new CKField("RepoUrl", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
              _kattr.Add(new CKField("UserName", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
              _kattr.Add(new CKField("AllowAdd", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
              _kattr.Add(new CKField("AllowCheckIn", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
              _kattr.Add(new CKField("AllowCheckOut", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
              _kattr.Add(new CKField("AllowUndoCheckOut", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
              _kattr.Add(new CKField("AllowSyncLocal", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
              _kattr.Add(new CKField("AllowTakeLocal", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
              _kattr.Add(new CKField("DocumentsLocation", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
              _kattr.Add(new CKField("ProjectLocation", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
              _kattr.Add(new CKField("SolutionsFilesFolder", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
            }
            break;
          }
        }
        return _kattr;
      }
    }

    /// <summary>
    /// Until KMapProperties has been read, _kprop is null, and any name returns a fresh untyped
    /// field bound to the map. After that, the lookup is limited to the list built by the most
    /// recent read of KMapProperties.
    /// </summary>
    public CKField GetKMapProperty(string name)
    {
      if (_kprop == null)
      {
        CorrelateAXLib.KMap kmap = corax.KMap;

        return new CKField(name, kmap, CKField.CKFieldType.CustomProperty, CKFieldDef.CKFieldValueType.Undefined);
      }
      else
      {
        return _kprop.GetFieldByName(name);
      }
    }

    public CKField GetKMapAttribute(string name)
    {
      // Goes through KMapAttributes, so the list is built on first use.
      return KMapAttributes.GetFieldByName(name);
    }

    /// <summary>
    /// Resolves a named attribute by switching first on RepoType and then on the name. A repository
    /// type or name with no case returns null, which the string wrappers turn into an empty string
    /// and the bool wrappers into false. Paths are split on backslashes for FileSystem and
    /// CorrelateFiles maps and on forward slashes for SPS2003 maps.
    /// </summary>
    public object FindKMapAttribute(string name)
    {
      object val = null;

      switch (RepoType)
      {
        case "CorrelateFiles":
        case "FileSystem":
        {
          switch (name)
          {
            case "Title": 
            {
              // Title cuts as many characters from the end of the file name as the extension
              // reported by CKUtil.GetFileExt; when no extension is reported, the whole name is
              // kept.
              string fileName = FileName;
              string ext = CKUtil.GetFileExt(fileName);
              val = fileName.Substring(0, fileName.Length - (ext.Length > 0 ? ext.Length : 0));
            }
            break;
            case "FileName": 
            {
              // The file name is everything after the last backslash. For C:\maps\Plan.kma the
              // last backslash is at index 7, so the name starts at 8 and is Plan.kma. With no
              // backslash, LastIndexOf gives -1, the start becomes 0 and the whole path is
              // returned.
              string path = CX.KMap.FilePath;
              int index = path.LastIndexOf("\\") + 1;
              val = path.Substring(index);
            }
            break;
            case "FileExtension":
            {
              string path = CX.KMap.FilePath;
              int index = path.LastIndexOf("\\") + 1;
              val = CKUtil.GetFileExt(path.Substring(index));
            }
            break;
            case "AbsolutePath":
            {
              val = CX.KMap.Path;
            }
            break;
            case "RelativePath":
            {
              // Cuts the repository root off the front of the path. With Path C:\maps\sub\Plan.kma
              // and repo.URI C:\maps, which is 7 characters, the result is \sub\Plan.kma.
              val = CX.KMap.Path.Substring(repo.URI.Length);
            }
            break;
            case "CreationDate":
            {
              // Both dates come from the file system entry at AbsolutePath, and that property
              // itself goes back through this method to get its value.
              FileInfo fi = new FileInfo(AbsolutePath);
              val = fi.CreationTime;
            }
            break;
            case "LastModifiedDate":
            {
              FileInfo fi = new FileInfo(AbsolutePath);
              val = fi.LastWriteTime;
            }
            break;
          }
        }
        break;
        case "SPS2003":
        {
          SHAREPOINT2Lib.ISharePoint2AddIn sps2003 = corax.KMap["SharePoint2AddIn"] as SHAREPOINT2Lib.ISharePoint2AddIn;

          switch (name)
          {
            case "Title":
            {
              // Removes everything from the last dot onward: Plan.v2.kma gives Plan.v2, and a
              // title with no dot is returned unchanged.
              string s = CX.KMap.Title;
              int i = s.LastIndexOf(".");
              if (i != -1)
              {
                val = s.Remove(i);
              }
              else
              {
                val = s;
              }
            }
            break;
            case "FileName": 
            {
              string path = CX.KMap.FilePath;
              // Splits on forward slashes, then passes the last segment through
              // CKUtil.GetFilename.
              int index = path.LastIndexOf("/") + 1;
              val = CKUtil.GetFilename(path.Substring(index));
            }
            break;
            case "FileExtension":
            {
              val = CKUtil.GetFileExt(CX.KMap.FilePath);
            }
            break;
            case "AbsolutePath":
            {
              val = CX.KMap.Path;
            }
            break;
            case "RelativePath":
            {
              val = CX.KMap.Path.Substring(repo.URI.Length);
            }
            break;
            case "DescriptivePath":
            case "Author":
            case "CreationDate":
            case "LastModifiedDate":
            break;
            case "RepoUrl":
            {
              // The remaining SPS2003 names read straight from the add-in object stored on the map
              // under SharePoint2AddIn.
              val = sps2003.RootWebUrl;
            }
            break;
            case "UserName":
            {
              val = sps2003.UserName;
            }
            break;
            case "AllowAdd":
            {
              val = sps2003.CanAddToSharePoint;
            }
            break;
            case "AllowCheckIn":
            {
              val = sps2003.CanCheckIn;
            }
            break;
            case "AllowCheckOut":
            {
              val = sps2003.CanCheckOut;
            }
            break;
            case "AllowUndoCheckOut":
            {
              val = sps2003.CanUndoCheckOut;
            }
            break;
            case "AllowSyncLocal":
            {
              val = sps2003.CanSyncLocal;
            }
            break;
            case "AllowTakeLocal":
            {
              val = sps2003.CanTakeLocal;
            }
            break;
            case "DocumentsLocation":
            {
              val = sps2003.DocumentsLocation;
            }
            break;
            case "ProjectLocation":
            {
              val = sps2003.ProjectLocation;
            }
            break;
            case "SolutionsFilesFolder":
            {
              val = sps2003.SolutionsFilesFolder;
            }
            break;
            default:
            {
              bool b = sps2003.CanAuditTrail;
              b = sps2003.CanCreateItem;
              b = sps2003.CanESignature;
              b = sps2003.CanInsertFolder;
              b = sps2003.UseArchive;
              b = sps2003.UseAuditTrail;
              b = sps2003.UseESignature;
              b = sps2003.UseNewProjectUI;
              b = sps2003.UsePublish;
            }
            break;
          }
        }
        break;
      }

      return val;
    }

    /// <summary>
    /// Accepts exactly 64 characters, each a hexadecimal digit in either case. A string that is
    /// shorter or longer, or that holds any other character such as g or a space, is rejected. Open
    /// uses this to tell a document identifier from a file name at the end of an LDDM http address.
    /// </summary>
    private bool IsADocID(string sPath)
    {
      bool isValid = false;

      if (sPath.Length == 64)
      {
        bool isNotValid = false;
        foreach (char c in sPath)
        {
          if (c >= '0' && c <= '9')
          { continue; }
          if (c >= 'A' && c <= 'F')
          {  continue; }
          if (c >= 'a' && c <= 'f')
          { continue; }
          isNotValid = true;
          break;
        }
        if (!isNotValid)
        {
          isValid = true;
        }
      }
      return isValid;
    }

    public enum CKKMapOpenFlag
    {
      ReadOnly,
      ReadWrite
    };


    /// <summary>
    /// Resets the cached repository and attribute lists, then turns the caller's address into the
    /// string the control opens, sURI. Unknown addresses and non-LDDM repository types pass through
    /// unchanged; LDDM addresses are rewritten into the ::ODMA\DomDoc\ form. Returns false when
    /// sURI ends up empty or the control throws, and true otherwise.
    /// </summary>
    public bool Open(string uri, CKKMapOpenFlag flag)
    {
      ClearMapCache();

      string sURI = "";

      CKRepository type = CKUtil.Repos.FindTypeByUrl(uri);

      if (type != null)
      {
        switch (type.RepoType)
        {
          case "CorrelateFiles":
          case "FileSystem":
          {
            sURI = uri;
          }
          break;
          case "SPS2003":
          {
            // The DMS selection is set on the control before the open call, so it is in place for
            // the address passed there.
            corax.SetDmsSelection("SPS2003");
            sURI = uri;
          }
          break;
          case "LDDM":
          {
            corax.SetDmsSelection("LDDM");

            // check what it is.
            string uriType = null;

            // is it a http:// or https:// ?
            if (uri.Length > 8)
            {
              // The length guard above keeps both Substring calls in range; a shorter uri skips
              // both tests instead of throwing.
              if (String.Equals("http://", uri.Substring(0,7), StringComparison.OrdinalIgnoreCase))
                uriType = "http";
              if (uriType == null && String.Equals("https://", uri.Substring(0,8), StringComparison.OrdinalIgnoreCase))
                uriType = "http";
            }

            // is it a ::ODMA::?
            if (uriType == null && uri.Length > 14)
            {
              if (String.Equals("::ODMA\\DomDoc\\", uri.Substring(0,14), StringComparison.OrdinalIgnoreCase))
                uriType = "odma";
            }

            // is it an id (64 characters)
            if (uriType == null && uri.Length == 64)
            {
              // An address that is neither http nor ::ODMA and is exactly 64 characters is taken
              // as a bare identifier, without its characters being checked.
              uriType = "id";
            }

            if (uriType == null)
            {
              // no idea
              sURI = uri;
              CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Open", "Unknow LDDM uri type:" + type.RepoType + " for uri: " + uri);
            }
            else if (uriType.Equals("http"))
            {
              // this is http, so we can strip of the base url.
              string s = uri.Substring(type.URI.Length + 1);
              if (IsADocID(s))
              {
                sURI = "::ODMA\\DomDoc\\" + s + ";" + type.URI;
              }
              else
              {
                // First we get the name of the file from the path.
                string file = uri.Substring(uri.LastIndexOf('/') + 1);

                // now we need to get the folder url.
                string url = uri.Substring(0, uri.LastIndexOf('/'));

                // and we need the "path" in the folder url.
                string folderPath = url.Substring(type.URI.Length + 1);


                CKTopologyResource tr = new CKTopologyResource("Template", type);

                type.GetFiles(folderPath, tr);

                foreach (CKDocumentResource doc in tr.DR)
                {
                  if (doc.FileName.Equals(file, StringComparison.OrdinalIgnoreCase))
                  {
                    sURI = "::ODMA\\DomDoc\\" + doc.ID + ";" + type.URI;
                    break;
                  }
                }
              }
            }
            else if (uriType == "odma")
            {
              sURI = uri;
            }
            else if (uriType == "id")
            {
              // A bare identifier gets the same prefix and the same base-address suffix as an
              // identifier found in an http address.
              sURI = "::ODMA\\DomDoc\\" + uri + ";" + type.URI;
            }
          }
          break;
          default:
            {
              CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Open", "Unknow repositor type:" + type.RepoType + " for uri: " + uri);
              sURI = uri;
            }
            break;
        }
      }
      else
      {
        sURI = uri;
      }

      if (sURI != "")
      {
        // Only a non-empty sURI reaches the control; nada fills the control's optional third
        // argument.
        object nada = "";

        try
        {
          CorrelateAXLib.KMap kmap = corax.KMap;

          bool isNew = kmap.IsNew;

          switch (flag)
          {
            case CKKMapOpenFlag.ReadOnly:
              {
                corax.KMap.Open(sURI, CorrelateAXLib.CrOpenFlags.crOpenReadOnly, nada);
              }
              break;
            case CKKMapOpenFlag.ReadWrite:
              {
                // For read-write, the repository is looked up again from the rewritten address.
                // DMS repositories are opened read-only and then checked out through CheckOut,
                // whose result is not used; any other repository opens with default flags.
                CKRepository r = CKUtil.Repos.FindTypeByUrl(sURI);

                if (r != null && r.IsDMS)
                {
                  corax.KMap.Open(sURI, CorrelateAXLib.CrOpenFlags.crOpenReadOnly, nada);
                  this.CheckOut();
                }
                else
                {
                  corax.KMap.Open(sURI, CorrelateAXLib.CrOpenFlags.crOpenDefault , nada);
                }
              }
              break;
          }

          isNew = kmap.IsNew;

          return true;
        }
        catch (Exception e)
        {
          CKLog.Log(CKLog.CKLogType.Debug, "CKKMap", "Open", "ERROR: " + e.Message);
          return false;
        }
      }
      else
      {
        CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "Open", "No file to Open");
        return false;
      }
    }

    public bool Close()
    {
      return true;
    }

    /// <summary>
    /// Deletes each item whose parent has no parent of its own, which is the test used here to find
    /// the top level, and each such item takes its subtree with it. Because items disappear while
    /// the iterator walks them, the method runs again as long as the root still has children
    /// afterward. Any error is logged and stops the clearing.
    /// </summary>
    public void ClearAllItemsInKmap()
    {
      try
      {
        CKItemIterator iter = new CKItemIterator(CX);
        CKItem item = iter.GetFirstElement();
        while (item != null)
        {


          if (item.Parent.Parent == null)
          {
            item.Delete();
          }

          item = iter.GetNextElement();
        }
        if (RootItem.HasChildren == true)
        {
          ClearAllItemsInKmap();
        }
      }
      catch (Exception e)
      {
        CKLog.Log(CKLog.CKLogType.Error, "CKKmap", "ClearAllItemsInKmap", e.Message);
      }
    }

    public string ServerUrl
    {
      get
      {
        if (corax != null && IsNew == false)
        {
          object value = this.FindKMapAttribute("ServerUrl");
          if (value != null) return value.ToString();
          else return "";
        }
        else
        {
          return "";
        }
      }
    }

    public string RepoUrl
    {
      // Only the SPS2003 branch of FindKMapAttribute supplies RepoUrl, taken from the add-in's
      // RootWebUrl, so maps from any other repository type return an empty string.
      get
      {
        if (corax != null && IsNew == false)
        {
          object value = this.FindKMapAttribute("RepoUrl");
          if (value != null) return value.ToString();
          else return "";
        }
        else
        {
          return "";
        }
      }
    }

    public string UserName
    {
      // As with RepoUrl, only SPS2003 maps supply a user name, taken from the add-in.
      get
      {
        if (corax != null && IsNew == false)
        {
          object value = this.FindKMapAttribute("UserName");
          if (value != null) return value.ToString();
          else return "";
        }
        else
        {
          return "";
        }
      }
    }

    public string Title
    {
      get
      {
        // Same guard as the other wrappers: nothing is looked up for a new map, and a null
        // attribute becomes an empty string.
        if (corax != null && IsNew == false)
        {
          object value = this.FindKMapAttribute("Title");
          if (value != null) return value.ToString();
          else return "";
        }
        else
        {
          return "";
        }
      }
    }

    public string FileName
    {
      get
      {
        if (corax != null && IsNew == false)
        {
          object value = this.FindKMapAttribute("FileName");
          if (value != null) return value.ToString();
          else return "";
        }
        else
        {
          return "";
        }
      }
    }

    public string FileExtension
    {
      get
      {
        if (corax != null && IsNew == false)
        {
          object value = this.FindKMapAttribute("FileExtension");
          if (value != null) return value.ToString();
          else return "";
        }
        else
        {
          return "";
        }
      }
    }

    public string AbsolutePath
    {
      get
      {
        if (corax != null && IsNew == false)
        {
          object value = this.FindKMapAttribute("AbsolutePath");
          if (value != null) return value.ToString();
          else return "";
        }
        else
        {
          return "";
        }
      }
    }

    public string DescriptivePath
    {
      get
      {
        if (corax != null && IsNew == false)
        {
          object value = this.FindKMapAttribute("DescriptivePath");
          if (value != null) return value.ToString();
          else return "";
        }
        else
        {
          return "";
        }
      }
    }

    public string RelativePath
    {
      get
      {
        if (corax != null && IsNew == false)
        {
          object value = this.FindKMapAttribute("RelativePath");
          if (value != null) return value.ToString();
          else return "";
        }
        else
        {
          return "";
        }
      }
    }

    public string Author
    {
      get
      {
        if (corax != null && IsNew == false)
        {
          object value = this.FindKMapAttribute("Author");
          if (value != null) return value.ToString();
          else return "";
        }
        else
        {
          return "";
        }
      }
    }

    public string Comment
    {
      get
      {
        // Reads the map's custom attribute named Comment directly instead of going through
        // FindKMapAttribute, so it does not depend on the repository type. Any exception gives an
        // empty string.
        if (corax != null && IsNew == false)
        {
          string result = "";
          try
          {
            result = CX.KMap.get_CustomAttribute("Comment").ToString();
            return result;
          }
          catch (Exception)
          {
            return result;
          }
        }
        else
        {
          return "";
        }
      }
      // Writes the custom attribute even for a new map. Failures are swallowed, so the caller gets
      // no sign that the value was not stored.
      set
      {
        try
        {
          CX.KMap.set_CustomAttribute("Comment", value);
        }
        catch (Exception e)
        {
          string s = e.Message;
        }
      }
    }

    public string CreationDate
    {
      get
      {
        // For file system maps the value is a DateTime, and ToString formats it with the current
        // culture. Other repository types give an empty string.
        if (corax != null && IsNew == false)
        {
          object value = this.FindKMapAttribute("CreationDate");
          if (value != null)
          {
            try
            {
              return value.ToString();
            }
            catch (Exception)
            {
            }
          }
        }

        return "";
      }
    }

    public string LastModifiedDate
    {
      get
      {
        if (corax != null && IsNew == false)
        {
          object value = this.FindKMapAttribute("LastModifiedDate");
          if (value != null)
          {
            try
            {
              return value.ToString();
            }
            catch (Exception)
            {
            }
          }
        }

        return "";
      }
    }

    public bool CanCheckOut
    {
      get
      {
        // Only DMS maps that are not new are asked. The attribute must be a boxed bool; a value of
        // any other type makes the cast throw, which is caught and gives false. Only SPS2003
        // supplies AllowCheckOut, taken from the add-in's CanCheckOut.
        if (corax != null && IsNew == false && IsDMSDocument == true)
        {
          object value = this.FindKMapAttribute("AllowCheckOut");
          if (value != null)
          {
            try
            {
              return (bool)value;
            }
            catch (Exception)
            {
            }
          }
        }

        return false;
      }
    }

    public bool CanUndoCheckOut
    {
      get
      {
        if (corax != null && IsNew == false && IsDMSDocument == true)
        {
          object value = this.FindKMapAttribute("AllowUndoCheckOut");
          if (value != null)
          {
            try
            {
              return (bool)value;
            }
            catch (Exception)
            {
            }
          }
        }

        return false;
      }
    }

    public bool CanCheckIn
    {
      get
      {
        if (corax != null && IsNew == false && IsDMSDocument == true)
        {
          object value = this.FindKMapAttribute("AllowCheckIn");
          if (value != null)
          {
            try
            {
              return (bool)value;
            }
            catch (Exception)
            {
            }
          }
        }

        return false;
      }
    }

    public bool IsInitialized
    {
      get
      {
        if (corax != null && IsNew == false && IsDMSDocument == true)
        {
          object value = this.FindKMapAttribute("IsInitialized");
          if (value != null)
          {
            try
            {
              return (bool)value;
            }
            catch (Exception)
            {
            }
          }
        }

        return false;
      }
    }

    public bool IsOnline
    {
      get
      {
        if (corax != null && IsNew == false && IsDMSDocument == true)
        {
          object value = this.FindKMapAttribute("IsOnline");
          if (value != null)
          {
            try
            {
              return (bool)value;
            }
            catch (Exception)
            {
            }
          }
        }

        return false;
      }
    }

    public bool IsAWorkingCopy
    {
      get
      {
        if (corax != null && IsNew == false && IsDMSDocument == true)
        {
          object value = this.FindKMapAttribute("IsAWorkingCopy");
          if (value != null)
          {
            try
            {
              return (bool)value;
            }
            catch (Exception)
            {
            }
          }
        }

        return false;
      }
    }

    public bool IsCheckedOut
    {
      get
      {
        if (corax != null && IsNew == false && IsDMSDocument == true)
        {
          object value = this.FindKMapAttribute("IsCheckedOut");
          if (value != null)
          {
            try
            {
              return (bool)value;
            }
            catch (Exception)
            {
            }
          }
        }

        return false;
      }
    }

    public string CheckedOutUserName
    {
      get
      {
        if (corax != null && IsNew == false && IsDMSDocument == true)
        {
          object value = this.FindKMapAttribute("CheckedOutUserName");
          if (value != null) return value.ToString();
          else return "";
        }
        else
        {
          return "";
        }
      }
    }

    public bool SupportsDrafts
    {
      get
      {
        // Only LDDM maps report draft support, and the answer does not depend on IsNew.
        if (RepoType == "LDDM")
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }

    public bool CheckIn(bool bAsDraft)
    {
      bool isOk = false;

      // Refuses new maps and non-DMS maps with false. For SPS2003 it asks the add-in to check in
      // with no UI and an empty string argument, but only when the add-in allows check-in. SPS2001
      // and LDDM pass this guard but land in the default case, which logs and returns false.
      if (IsNew == true || IsDMSDocument == false)
      {
        // we cant do this if we dont have a real kmap
        return false;
      }

      switch (RepoType)
      {
        case "FileSystem":
        {
          // do nothing, it happens automatic
          isOk = true;
        }
        break;
        case "SPS2003":
        {
          ISharePoint2AddIn sps2003 = corax.KMap["SharePoint2AddIn"] as ISharePoint2AddIn;
          if (sps2003.CanCheckIn)
          {
            try
            {
              sps2003.CheckIn(CrCheckInActionFlags.crCheckIn, "", CrAddInCommandFlags.crAddInNoUI);
              isOk = true;
            }
            catch (System.Exception e)
            {
              CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "CheckIn", e.Message);
            }
          }
        }
        break;
        default:
          {
            CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "CheckIn", "Repository type unsupported for " + RepoType);
            isOk = false;
          }
          break;
      }

      return isOk;
    }

    public bool CheckOut()
    {
      bool isOk = false;

      // Unlike CheckIn, a new or non-DMS map counts as success and gets true, so callers can call
      // this for any map. For SPS2003 it checks out through the add-in with no UI when the add-in
      // exists and allows it; otherwise, or when the add-in throws, the result is false. SPS2001
      // and LDDM are logged as unsupported.
      if (IsNew == true || IsDMSDocument == false)
      {
        isOk = true;
      }
      else
      {
        switch (RepoType)
        {
          case "FileSystem":
          {
            // do nothing, it happens automatic
            isOk = true;
          }
          break;
          case "SPS2003":
          {
            ISharePoint2AddIn sps2003 = corax.KMap["SharePoint2AddIn"] as ISharePoint2AddIn;
            if (sps2003 != null && sps2003.CanCheckOut)
            {
              try
              {
                sps2003.CheckOut(CrAddInCommandFlags.crAddInNoUI);
                isOk = true;
              }
              catch (System.Exception e)
              {
                CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "CheckOut", e.Message);
              }
            }
          }
          break;
          default:
          {
            CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "CheckOut", "Repository type unsupported for " + RepoType);
            isOk = false;
          }
          break;
        }
      }

      return isOk;
    }

    public bool UndoCheckOut()
    {
      bool isOk = false;

      // Follows the same rules as CheckOut, but calls the add-in's UndoCheckOut and requires its
      // CanUndoCheckOut.
      if (IsNew == true || IsDMSDocument == false)
      {
        isOk = true;
      }
      else
      {
        switch (RepoType)
        {
          case "FileSystem":
          {
            // do nothing, it happens automatic
            isOk = true;
          }
          break;
          case "SPS2003":
          {
            ISharePoint2AddIn sps2003 = corax.KMap["SharePoint2AddIn"] as ISharePoint2AddIn;
            if (sps2003 != null && sps2003.CanUndoCheckOut)
            {
              try
              {
                sps2003.UndoCheckOut(CrAddInCommandFlags.crAddInNoUI);
                isOk = true;
              }
              catch (System.Exception e)
              {
                CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "UndoCheckOut", e.Message);
              }
            }
          }
          break;
          default:
          {
            CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "UndoCheckOut", "Repository type unsupported for " + RepoType);
            isOk = false;
          }
          break;
        }
      }

      return isOk;
    }

    public CKMetadata Metadata
    {
      get
      {
        // Loads metadata once, and only for SPS2003 maps. The add-in first writes its metadata
        // onto the map, and then the map's Metadata object is kept in _meta. Every read wraps
        // _meta in a new CKMetadata, together with the definition set named by its
        // DefinitionSetName; with nothing cached, the result is null.
        if (_meta == null && IsDMSDocument == true)
        {
          switch (RepoType)
          {
            case "SPS2003":
            {
              try
              {
                ISharePoint2AddIn addin = corax.KMap["SharePoint2Addin"] as ISharePoint2AddIn;
                addin.SetMetadataOnKmap();

                if (corax.KMap.Metadata != null)
                {
                  _meta = corax.KMap.Metadata as CorrelateAXLib.ICorAxMetadata;
                }
              }
              catch (Exception e)
              {
                CKLog.Log(CKLog.CKLogType.Error, "CKKmap", "GetMatadata", e.Message);
              }
            }
            break;
          }
        }

        ICorAxMetadataDefSet mds = null;
        if (_meta != null)
        {
          mds = _meta.Definition[_meta.DefinitionSetName];
          return new CKMetadata(_meta, mds);
        }
        return null;
      }
      set
      {
        // Replaces the cached metadata with the object inside the given wrapper, so later reads
        // use it instead of asking the add-in.
        _meta = value.Metadata;
      }
    }

    /// <summary>
    /// Takes the part after the last forward slash, or, if there is none, after the last backslash.
    /// C:\maps\Plan.kma gives Plan.kma, and a bare Plan.kma comes back unchanged. A separator at
    /// index 0 does not count, since the test is greater than 0, so /Plan.kma is returned whole.
    /// </summary>
    public string GetFilename()
    {
      string s = "";
      string path = corax.KMap.FilePath;
      if (path.LastIndexOf('/') > 0)
      {
        s = path.Substring(path.LastIndexOf('/') + 1);
      }
      else if (path.LastIndexOf('\\') > 0)
      {
        s = path.Substring(path.LastIndexOf('\\') + 1);
      }
      else
      {
        s = path;
      }
      return s;
    }

    /// <summary>
    /// Save current KMap in place
    /// </summary>
    /// CorrelateAXLib.KMap
    /// void Save()
    public void Save()
    {
      try
      {
        // A map with no file path is not saved; only a debug message is logged. Errors from the
        // control are logged and not rethrown, so the caller cannot tell whether the save
        // happened.
        if (corax.KMap.FilePath == "")
        {
          CKLog.Log(CKLog.CKLogType.Debug, "CKKMap", "Save", "The file have no path to save to");
        }
        else
        {
          corax.KMap.Save();
        }
      }
      catch (Exception e)
      {
        CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "Save", e.Message);
      }
    }

    /// CorrelateAXLib.KMap
    /// void SaveAs(
    ///      [in]              BSTR   URI,
    ///      [in, optional]    VARIANT save_flag
    ///    );
    public bool SaveAs(string uri)
    {
      // The map moves to uri, so the cached repository and attribute lists are reset before
      // saving, and later reads resolve them from the new location. Returns false, after logging,
      // when the control throws.
      ClearMapCache();

      try
      {
        corax.KMap.SaveAs(uri, CorrelateAXLib.CrSaveFlags.crSaveDefault);
        return true;
      }
      catch (Exception e)
      {
        CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "SaveAs", e.Message);
        return false;
      }
    }

    /// <summary>
    /// Save a copy of the map to the uri; the map itself stays where it is
    /// </summary>
    private bool SaveCopyAs(string uri)
    {
      // The cache is left untouched because the open map's location does not change.
      try
      {
        corax.KMap.SaveCopyAs(uri, CorrelateAXLib.CrSaveFlags.crSaveDefault);
        return true;
      }
      catch (Exception e)
      {
        CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "SaveCopyAs", e.Message);
        return false;
      }
    }

    public bool SaveAs(CKTopologyResource topo, string fileName, CKMetadata copyMetadata)
    {
      // Reuses Copy with isSaveAsUsed set, so each write inside Copy goes through SaveAs and the
      // open map ends up at the destination. The flag is cleared on both outcomes, and because
      // Copy catches its own exceptions the reset is always reached.
      isSaveAsUsed = true;
      if (Copy(topo, fileName, copyMetadata) == true)
      {
        isSaveAsUsed = false;
        return true;
      }
      else
      {
        isSaveAsUsed = false;
        return false;
      }
    }

    public string SaveTempCopyOfKMap()
    {
      // Takes a temporary path from the cached repository when there is one, otherwise from the
      // system temp folder. The placeholder file at that path is deleted, and errors from the
      // delete are ignored.
      string path = repo != null ? repo.NewTempFilePath() : Path.GetTempFileName();
      FileInfo fi = new FileInfo(path);
      try
      {
        fi.Delete();
      }
      catch (Exception)
      {
      }

      // Swaps the last three characters for kma: C:\Temp\tmpA1B2.tmp becomes C:\Temp\tmpA1B2.kma.
      path = path.Substring(0, path.Length - 3) + "kma";

      try
      {
        // A new map is saved with SaveAs, so the open map itself now lives at the temporary path.
        // An existing map only gets a copy written and keeps its location. Returns the path, or an
        // empty string after logging a failure.
        if (corax.KMap.IsNew == true)
        {
          corax.KMap.SaveAs(path, CrSaveFlags.crSaveDefault);
        }
        else
        {
          CorrelateAXLib.KMap kmap = corax.KMap;

          kmap.SaveCopyAs(path, CrSaveFlags.crSaveDefault);
        }

        return path;
      }
      catch (Exception e)
      {
        CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "SaveTempCopyOfKMap", "Could not save temporary copy of KMap because of: " + e.Message);
      }

      return "";
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="uri"></param>
    public bool Move(string uri)
    {
      return false;
    }

    public bool Move(CKTopologyResource topo, string fileName, CKMetadata moveMetadata)
    {
      try
      {
        // Dispatches on the source repository type and then on the destination's, both looked up
        // from URLs. A URL that matches no repository makes the dereference throw, which the outer
        // catch logs and turns into false.
        string destinationUrl = topo.AbsolutURL;
        CKRepository sourceRepo = CKUtil.Repos.FindTypeByUrl(this.AbsolutePath);
        CKRepository destRepo = CKUtil.Repos.FindTypeByUrl(destinationUrl);
        // kmapPath is taken before any save, because SaveAs moves the map and AbsolutePath then
        // returns the new location.
        string kmapPath = AbsolutePath;

        switch (sourceRepo.RepoType)
        {
          case "CorrelateFiles":
          case "FileSystem":
          {
            // A locked source file stops the move before anything is written.
            if (CKUtil.IsFileLocked(AbsolutePath))
            {
              //in case the file is locked by an other prosess
              CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Move()", "The file you are trying to move are locked by an other prosess");
              return false;
            }

            switch (destRepo.RepoType)
            {
              case "FileSystem":
              {
                string path = "";
                if (destinationUrl.EndsWith("\\") == true)
                {
                  path = destinationUrl + fileName;
                }
                else
                {
                  path = destinationUrl + "\\" + fileName;
                }
                // An existing file at the destination is never overwritten: CKUtil.CheckName
                // supplies another name in the same folder, and the path is rebuilt with a
                // backslash added only when destinationUrl lacks one.
                if (File.Exists(path) == false)
                {
                  if (!this.SaveAs(path)) return false;
                }
                else
                {
                  string newFileName = "";
                  //insuring no fileoverwrite
                  newFileName = CKUtil.CheckName(fileName, destinationUrl);
                  if (destinationUrl.EndsWith("\\") == true)
                  {
                    path = destinationUrl + newFileName;
                  }
                  else
                  {
                    path = destinationUrl + "\\" + newFileName;
                  }
                  if (!this.SaveAs(path)) return false;
                }
                // The old file is deleted only after SaveAs has succeeded, so a failed save
                // returns false with the original still in place.
                File.Delete(kmapPath);
                CKLog.Log(CKLog.CKLogType.Info, "CKKMap", "Move", fileName + " moved to " + path);
                return true;
              }

              case "SPS2003":
              {
                SHAREPOINT2Lib.ISharePoint2AddIn sps2003 = corax.KMap["SharePoint2Addin"] as SHAREPOINT2Lib.ISharePoint2AddIn;
                CKMetadataDef mDefinition = topo.MetaDataDef;

                // The upload to SharePoint runs only when the destination defines metadata, and it
                // passes the wrapper's metadata along. The method logs and returns true in both
                // cases.
                if (mDefinition != null)
                {
                  sps2003.UploadToWSS(topo.AbsolutURL + fileName, kmapPath, moveMetadata.Metadata);
                }
                CKLog.Log(CKLog.CKLogType.Info, "CKKMap", "Move", fileName + " moved to " + topo.AbsolutURL + fileName);
                return true;
              }

              default:
              {
                CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Move()", destRepo.RepoType + " not supported");
                return false;
              }
            }
          }

          case "LDDM":
          {
            switch (destRepo.RepoType)
            {
              case "FileSystem":
              {
                if (SaveAs(destinationUrl + fileName) == true)
                {
                  // After saving, the destination folder is scanned for a file whose name, taken
                  // through CKUtil.GetFilename, equals fileName. When one is found, the source
                  // document's identifier is cut out of kmapPath and, if check-in is allowed and
                  // succeeds, passed to DeleteKmapFromRepo.
                  string[] dirs = Directory.GetFiles(destinationUrl);
                  foreach (string file in dirs)
                  {
                    string name = CKUtil.GetFilename(file);
                    if (name == fileName && kmapPath.Length > 0)
                    {
                      string[] splits = kmapPath.Split(new char[] { '\\' });
                      string[] subsplits = splits[2].Split(new char[] { ';' });
                      string delURL = subsplits[0];
                      if (CanCheckIn == true)
                      {
                        bool res = CheckIn(false);
                        if (res == true)
                          DeleteKmapFromRepo(delURL);
                      }
                    }
                  }
                  return true;
                }
                return false;
              }
              case "SPS2003":
              {
                return true;
              }
              default:
              {
                CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Move()", "Move to, repoType not supported");
                return false;
              }
            }
          }

          case "SPS2003":
          {
            switch (destRepo.RepoType)
            {
              case "FileSystem":
              {
                if (SaveAs(destinationUrl + fileName) == true)
                {
                  return true;
                }
                return false;
              }
              case "LDDM":
              {
                return true;
              }
              case "SPS2003":
              {
                return true;
              }
              default:
              {
                CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Move()", "Move to, repoType not supported");
                return false;
              }
            }
          }
          default:
          {
            CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Move()", "Move from, repoType not supported");
            return false;
          }
        }
      }
      catch (Exception e)
      {
        CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "Move", e.Message);
        return false;
      }
    }

    public bool Copy(CKTopologyResource topo, string fileName, CKMetadata copyMetadata)
    {
      try
      {
        // Uses the same dispatch as Move, but writes with SaveCopyAs so the open map stays where
        // it is, unless SaveAs(topo, ...) has set isSaveAsUsed, in which case SaveAs is used and
        // the map follows the write. Only FileSystem or CorrelateFiles to FileSystem or SPS2003,
        // and LDDM or SPS2003 to FileSystem, can succeed; every other pair returns false.
        string destinationUrl = topo.AbsolutURL;
        CKRepository sourceRepo = CKUtil.Repos.FindTypeByUrl(this.AbsolutePath);
        CKRepository destRepo = CKUtil.Repos.FindTypeByUrl(destinationUrl);
        string kmapPath = AbsolutePath;

        switch (sourceRepo.RepoType)
        {
          case "CorrelateFiles":
          case "FileSystem":
          {
            if (CKUtil.IsFileLocked(AbsolutePath))
            {
              CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Copy()", "The file you are trying to copy are locked by an other prosess");
              return false;
            }
            switch (destRepo.RepoType)
            {
              case "FileSystem":
              {
                try
                {
                  string path = "";
                  // A backslash is added only when destinationUrl does not already end with one,
                  // so C:\out and C:\out\ both give C:\out\Plan.kma.
                  path = destinationUrl.EndsWith("\\") ? destinationUrl + fileName : destinationUrl + "\\" + fileName;
                  if (File.Exists(path) == false)
                  {
                    // The flag chooses the write: SaveAs moves the open map to path and clears its
                    // cache, while SaveCopyAs leaves the map in place.
                    if (!(isSaveAsUsed ? this.SaveAs(path) : this.SaveCopyAs(path))) return false;
                  }
                  else
                  {
                    string newFileName = "";
                    //insuring no fileoverwrite
                    newFileName = CKUtil.CheckName(fileName, destinationUrl);
                    if (destinationUrl.EndsWith("\\") == true)
                    {
                      path = destinationUrl + newFileName;
                    }
                    else
                    {
                      path = destinationUrl + "\\" + newFileName;
                    }
                    if (!(isSaveAsUsed ? this.SaveAs(path) : this.SaveCopyAs(path))) return false;
                  }
                  if (isSaveAsUsed == true)
                  {
                    CKLog.Log(CKLog.CKLogType.Info, "CKKMap", "Copy", fileName + " saved to  " + path);
                  }
                  else
                  {
                    CKLog.Log(CKLog.CKLogType.Info, "CKKMap", "Copy", fileName + " copied to " + path);
                  }
                  return true;
                }
                catch (Exception e)
                {
                  CKLog.Log(CKLog.CKLogType.Debug, "CKKmap", "Copy", "Copy FileSystem->FileSystem failed: " + e.Message);
                  return false;
                }
              }

              case "SPS2003":
              {
                try
                {
                  SHAREPOINT2Lib.ISharePoint2AddIn sps2003 = corax.KMap["SharePoint2Addin"] as SHAREPOINT2Lib.ISharePoint2AddIn;
                  CKMetadataDef mDefinition = topo.MetaDataDef;

                  if (mDefinition != null)
                  {
                    sps2003.UploadToWSS(topo.AbsolutURL + fileName, kmapPath, copyMetadata.Metadata);
                  }
                  if (isSaveAsUsed == true)
                  {
                    CKLog.Log(CKLog.CKLogType.Info, "CKKMap", "Copy", fileName + " saved to SharePoint");
                  }
                  else
                  {
                    CKLog.Log(CKLog.CKLogType.Info, "CKKMap", "Copy", fileName + " copied to to SharePoint");
                  }
                  return true;
                }
                catch (Exception e)
                {
                  CKLog.Log(CKLog.CKLogType.Debug, "CKKmap", "Copy", "Copy FileSystem->SPS2003 failed: " + e.Message);
                  return false;
                }
              }
              default:
              {
                CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Copy()", destRepo.RepoType + " not supported");
                return false;
              }

            }
          }
          case "LDDM":
          {
            switch (destRepo.RepoType)
            {
              case "FileSystem":
              {
                if ((isSaveAsUsed ? SaveAs(destinationUrl + fileName) : SaveCopyAs(destinationUrl + fileName)) == true)
                {
                  return true;
                }
                else
                {
                  if (isSaveAsUsed == true)
                  {
                    CKLog.Log(CKLog.CKLogType.Warning, "CKKmap", "Copy", "Save as LDDM->FileSystem failed");
                  }
                  else
                  {
                    CKLog.Log(CKLog.CKLogType.Warning, "CKKmap", "Copy", "Copy LDDM->FileSystem failed");
                  }
                  return false;
                }
              }
              case "SPS2003":
              {
                return false;
              }
              default:
              {
                if (isSaveAsUsed == true)
                {
                  CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Copy()", "Save as to, " + destRepo.ToString() + " not supported");
                }
                else
                {
                  CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Copy()", "Copy to, " + destRepo.ToString() + " not supported");
                }
                return false;
              }

            }
          }
          case "SPS2003":
          {
            switch (destRepo.RepoType)
            {
              case "FileSystem":
              {
                if ((isSaveAsUsed ? SaveAs(destinationUrl + fileName) : SaveCopyAs(destinationUrl + fileName)) == true)
                {
                  return true;
                }
                else
                {
                  if (isSaveAsUsed == true)
                  {
                    CKLog.Log(CKLog.CKLogType.Warning, "CKKmap", "Copy", "Save as SharePoint->FileSystem failed");
                  }
                  else
                  {
                    CKLog.Log(CKLog.CKLogType.Warning, "CKKmap", "Copy", "Copy SharePoint->FileSystem failed");
                  }
                  return false;
                }
              }

              case "LDDM":
              {
                return false;
              }
              
              case "SPS2003":
              {
                return false;
              }
              default:
              {
                if (isSaveAsUsed == true)
                {
                  CKLog.Log(CKLog.CKLogType.Warning, "CKKmap", "Copy", "Save to, " + destRepo.ToString() + " not supported");
                }
                else
                {
                  CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Copy()", "Copy to, " + destRepo.ToString() + " not supported");
                }
                return false;
              }
            }
          }
          default:
          {
            if (isSaveAsUsed == true)
            {
              CKLog.Log(CKLog.CKLogType.Warning, "CKKmap", "Copy", "Save from, " + sourceRepo.ToString() + " not supported");
            }
            else
            {
              CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Copy()", "Copy from, " + sourceRepo.ToString() + " not supported");
            }
            return false;
          }
        }
      }
      catch (Exception e)
      {
        CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "Copy", e.Message);
        return false;
      }
    }


    /// <summary>
    /// Gets the current kmap selected Item
    /// </summary>
    /// CorrelateAXLib.KMap
    /// CorrelateAXLib.Item mapSelItem
    public CKItem ActiveItem
    {
      get
      {
        // Returns a new wrapper around the map's selected item on each read, or null when nothing
        // is selected.
        CKItem item = null;
        if (corax.KMap.SelectedItem != null)
        {
          item = new CKItem(corax, corax.KMap.SelectedItem);
        }

        return item;
      }
    }

    /// <summary>
    /// find item starting from given (or root if null)
    /// </summary>
    /// <param name="searchString"></param>
    /// <param name="startItem"></param>
    /// <returns></returns>
    public CorrelateAXLib.Item FindNextItem(string searchString, CorrelateAXLib.Item startItem)
    {
      try
      {
        // Sets the search text on the map's Find object, then searches forward from startItem, or
        // from the root when startItem is null, up to the deepest last item in the tree. Any
        // exception ends in null.
        corax.KMap.Find.Text = searchString;

        if (startItem == null)
        {
          CorrelateAXLib.Item root = corax.KMap.Root;
          // The end point is found by taking the last child, at index Count, until an item has no
          // children. With root children A and B, where B holds B1 and B2, the end point is B2.
          CorrelateAXLib.Item lastItem = root.Children[root.Children.Count];

          while (lastItem.Children.Count != 0)
          {
            lastItem = lastItem.Children[lastItem.Children.Count];
          }

          CorrelateAXLib.Item findItem = corax.KMap.Find.FindNext(root, lastItem);
          if (findItem == null)
          {
            return null;
          }
          else
          {
            return findItem;
          }
        }
        else
        {
          CorrelateAXLib.Item root = corax.KMap.Root;
          CorrelateAXLib.Item lastItem = root.Children[root.Children.Count];

          while (lastItem.Children.Count != 0)
          {
            lastItem = lastItem.Children[lastItem.Children.Count];
          }

          CorrelateAXLib.Item findItem = corax.KMap.Find.FindNext(startItem, lastItem);
          if (findItem == null)
          {
            return null;
          }
          else
          {
            return findItem;
          }
        }
      }
      catch (Exception e)
      {
        string s = e.Message;
      }

      return null;
    }

    private void DeleteKmapFromRepo(string url)
    {
    }

    public string GetLocalPath()
    {
      string localPath = "";
      return localPath;
    }

    /// <summary>
    /// Walks the map's items depth first in pre-order. arrElements keeps one ElementInfo per level,
    /// holding that level's Items collection and the index reached in it, counted from 1. Alongside
    /// the walk it builds virtualItemPath from names or relation names and virtualItemNumber as
    /// dotted indexes. The same currentItem and currentItemLevel also serve as the anchor for the
    /// Add methods.
    /// </summary>
    public class CKItemIterator
    {
      public class ElementInfo
      {
        /// <summary>
        /// currentItemIndex runs from 1 to currentItems.Count. prevLevelVirPAth holds the virtual
        /// path as it was before this level's item was appended, so moving to a sibling can restore
        /// it.
        /// </summary>
        public int currentItemIndex;
        public CorrelateAXLib.Items currentItems;
        public string prevLevelVirPAth = "/";
      };

      private CorrelateAXLib.CorrelateAX corax;
      /// <summary>
      /// Never assigned in this class, so it keeps the enum default, the first member,
      /// RelationThenNode.
      /// </summary>
      private VirtualPathType vpType;
      private string virtualItemPath = "/";
      private string virtualItemNumber = "";
      /// <summary>
      /// Indexed by level minus one. A slot is overwritten when its level is entered again, and set
      /// to null when the walk climbs out of it.
      /// </summary>
      private ArrayList arrElements = new ArrayList();
      private int currentItemLevel;
      private CorrelateAXLib.Item currentItem;
      private bool bRebuildKmap;

      private enum VirtualPathType
      {
        RelationThenNode, NodeThenRelation, RalationOnly, NodeOnly
      };

      public CKItemIterator(CorrelateAXLib.CorrelateAX cx)
      {
        corax = cx;
      }

      public CKItem GetFirstElement()
      {
        // Restarts the walk: clears the level stack, starts level 1 at the root's children with
        // index 1, and returns the first top-level item, or null when the root has no children.
        // virtualItemNumber is set to 1 even when there is no item.
        arrElements.Clear();

        CKItem item = null;

        virtualItemPath = "/";
        virtualItemNumber = "1";

        CorrelateAXLib.Item root = corax.KMap.Root;
        CorrelateAXLib.Items rootItems = root.Children;

        ElementInfo newInfo = new ElementInfo();
        newInfo.currentItemIndex = 1;
        newInfo.currentItems = rootItems;
        arrElements.Add(newInfo);

        currentItemLevel = 1; // first item

        if (newInfo.currentItems.Count >= newInfo.currentItemIndex)
        {
          currentItem = newInfo.currentItems[newInfo.currentItemIndex];

          if (currentItem != null)
          {
            // Path segment rules, repeated in GetNextElement: NodeOnly adds the item name,
            // NodeThenRelation prefers the name and falls back to the relation name, RalationOnly
            // adds only the relation name, and RelationThenNode prefers the relation name. A name
            // counts only if it is non-empty and the item is not a custom item; each segment ends
            // with a slash.
            switch (vpType)
            {
              case VirtualPathType.NodeOnly:
              {
                if (currentItem.Name != null && currentItem.Name != "" && IsFileItem(currentItem) == false)
                {
                  virtualItemPath += (currentItem.Name + "/");
                }
              }
              break;
              case VirtualPathType.NodeThenRelation:
              {
                if (currentItem.Name != null && currentItem.Name != "" && IsFileItem(currentItem) == false)
                {
                  virtualItemPath += (currentItem.Name + "/");
                }
                else if (currentItem.Relation.Name != null && currentItem.Relation.Name != "")
                {
                  virtualItemPath += (currentItem.Relation.Name + "/");
                }
              }
              break;
              case VirtualPathType.RalationOnly:
              {
                if (currentItem.Relation.Name != null && currentItem.Relation.Name != "")
                {
                  virtualItemPath += (currentItem.Relation.Name + "/");
                }
              }
              break;
              case VirtualPathType.RelationThenNode:
              {
                if (currentItem.Relation.Name != null && currentItem.Relation.Name != "")
                {
                  virtualItemPath += (currentItem.Relation.Name + "/");
                }
                else if (currentItem.Name != null && currentItem.Name != "" && IsFileItem(currentItem) == false)
                {
                  virtualItemPath += (currentItem.Name + "/");
                }
              }
              break;
            }
            item = new CKItem(corax, currentItem);
          }
        }
        return item;
      }

      public CKItem GetLastUsedItem()
      {
        // Wraps the item that the walk or the last Add call left in currentItem, or returns null
        // once the walk has ended.
        if (currentItem != null)
        {
          return new CKItem(corax, currentItem);
        }
        else
        {
          return null;
        }
      }

      public CKItem GetNextElement()
      {
        // Advances in pre-order: into the current item's children first, else to its next sibling,
        // else up the stack until some level still has a sibling. For a root holding A, with child
        // A1, and then B, the walk gives A as 1, A1 as 1.1 and B as 2. The next call pops every
        // level, finds no sibling and returns null with virtualItemNumber empty, and the method
        // keeps returning null until GetFirstElement is called.
        CKItem item = null;

        if (currentItemLevel > 0 && currentItem != null)
        {
          CorrelateAXLib.Items children = currentItem.Children;
          currentItem = null;

          if (children != null && children.Count > 0)
          {
            ElementInfo newInfo = new ElementInfo();
            newInfo.currentItemIndex = 1;
            newInfo.currentItems = children;
            newInfo.prevLevelVirPAth = virtualItemPath;

            // A level that an earlier branch already used has its slot replaced instead of a new
            // one being added, so the list never holds more than one entry per level.
            if (arrElements.Count < currentItemLevel + 1)
            {
              arrElements.Add(newInfo);
            }
            else
            {
              arrElements[currentItemLevel] = newInfo;
            }

            currentItemLevel++;

            if (newInfo.currentItems.Count >= newInfo.currentItemIndex)
            {
              currentItem = newInfo.currentItems[newInfo.currentItemIndex];
            }
          }
          else
          {
            ElementInfo prevInfo = (ElementInfo)arrElements[currentItemLevel - 1];
            // An index below Count means a sibling remains at this level; the path goes back to
            // what it was before the finished sibling was appended.
            if (prevInfo.currentItemIndex < prevInfo.currentItems.Count)
            {
              virtualItemPath = prevInfo.prevLevelVirPAth;
              prevInfo.currentItemIndex++;
              currentItem = prevInfo.currentItems[prevInfo.currentItemIndex];
            }
            else
            {
              // while we still have parents and no childs, go back to parent
              while (currentItemLevel > 0 && prevInfo.currentItemIndex >= prevInfo.currentItems.Count)
              {
                // reset to parent level
                virtualItemPath = prevInfo.prevLevelVirPAth;

                // Clearing the slot and dropping a level repeats while the level just left has no
                // further siblings. At level 0, prevInfo becomes null and the walk is over.
                arrElements[currentItemLevel - 1] = null; // free a bit memory
                currentItemLevel--;

                if (currentItemLevel > 0)
                {
                  prevInfo = (ElementInfo)arrElements[currentItemLevel - 1];
                }
                else
                {
                  prevInfo = null;
                }
              }

              if (currentItemLevel > 0)
              {
                virtualItemPath = prevInfo.prevLevelVirPAth;
                prevInfo.currentItemIndex++;
                currentItem = prevInfo.currentItems[prevInfo.currentItemIndex];
              }
            }
          }

          if (currentItem != null)
          {
            switch (vpType)
            {
              case VirtualPathType.NodeOnly:
              {
                if (currentItem.Name != null && currentItem.Name != "" && IsFileItem(currentItem) == false)
                {
                  virtualItemPath += (currentItem.Name + "/");
                }
              }
              break;
              case VirtualPathType.NodeThenRelation:
              {
                if (currentItem.Name != null && currentItem.Name != "" && IsFileItem(currentItem) == false)
                {
                  virtualItemPath += (currentItem.Name + "/");
                }
                else if (currentItem.Relation.Name != null && currentItem.Relation.Name != "")
                {
                  virtualItemPath += (currentItem.Relation.Name + "/");
                }
              }
              break;
              case VirtualPathType.RalationOnly:
              {
                if (currentItem.Relation.Name != null && currentItem.Relation.Name != "")
                {
                  virtualItemPath += (currentItem.Relation.Name + "/");
                }
              }
              break;
              case VirtualPathType.RelationThenNode:
              {
                if (currentItem.Relation.Name != null && currentItem.Relation.Name != "")
                {
                  virtualItemPath += (currentItem.Relation.Name + "/");
                }
                else if (currentItem.Name != null && currentItem.Name != "" && IsFileItem(currentItem) == false)
                {
                  virtualItemPath += (currentItem.Name + "/");
                }
              }
              break;
            }
          }
        }

        // update virtual item pos
        virtualItemNumber = "";
        // The dotted number joins each level's current index from the top, so indexes 2, 1 and 3
        // give 2.1.3.
        for (int i = 0; i < currentItemLevel; i++)
        {
          ElementInfo info = (ElementInfo)arrElements[i];
          if (virtualItemNumber != "")
          {
            virtualItemNumber += ("." + info.currentItemIndex.ToString());
          }
          else
          {
            virtualItemNumber += info.currentItemIndex.ToString();
          }
        }

        if (currentItem != null)
        {
          item = new CKItem(corax, currentItem);
        }

        return item;
      }

      public enum LevelType
      {
        Current, Previous, Next
      };

      /// <summary>
      /// Chooses the parent for the next new item from the current position. Current adds a sibling
      /// of currentItem, under the root at level 1. Next adds a child of currentItem and moves one
      /// level down. Previous first climbs to currentItem's parent and adds a sibling of it, or
      /// returns null at level 1. On a fresh iterator at level 0, the root becomes currentItem at
      /// level 1, so Current and Next both add under the root.
      /// </summary>
      private CorrelateAXLib.Item GetNextRootElement(LevelType level)
      {
        CorrelateAXLib.Item root = null;
        bool rootIsNew = false;

        if (currentItemLevel == 0)
        {
          currentItem = corax.KMap.Root;
          currentItemLevel++;
          rootIsNew = true;
        }

        switch (level)
        {
          case LevelType.Current:
          {
            if (currentItemLevel == 1)
            {
              if (rootIsNew)
                root = currentItem;
              else
                root = corax.KMap.Root;
            }
            else
            {
              root = currentItem.Parent;
            }
          }
          break;
          case LevelType.Previous:
          {
            if (currentItemLevel > 1)
            {
              currentItem = currentItem.Parent;

              root = currentItem.Parent;
              currentItemLevel--;
            }
            else
            {
              root = null;
            }
          }
          break;
          case LevelType.Next:
          {
            root = currentItem;
            currentItemLevel++;
          }
          break;
          default:
          {
            root = null;
          }
          break;
        }

        return root;
      }

      public bool AddTextElement(LevelType level, string relation, string name)
      {
        // Adds a text item under the parent chosen by GetNextRootElement and names its relation.
        // The new item becomes currentItem, so a following Current call adds a sibling and Next
        // adds a child. Returns false without adding when there is no parent.
        CorrelateAXLib.Item root = GetNextRootElement(level);

        if (root == null)
          return false;

        currentItem = root.NewChild(CorrelateAXLib.CrItemType.crStringItem, name, "", "");
        CorrelateAXLib.Item relationitem = currentItem.Relation;
        relationitem.Name = relation;

        return true;
      }

      public bool AddURIElement(LevelType level, string relation, string name, string uri)
      {
        // Same placement as AddTextElement, but it creates a hyperlink item that points at uri.
        CorrelateAXLib.Item root = GetNextRootElement(level);

        if (root == null)
          return false;

        currentItem = root.NewChild(CorrelateAXLib.CrItemType.crHyperlinkItem, name, uri, false);
        CorrelateAXLib.Item relationitem = currentItem.Relation;
        relationitem.Name = relation;

        return true;
      }

      public bool AddCopyOfElement(LevelType level, CKItem element, string serverFilePath)
      {
        // Recreates an item according to its type: text copies the name and relation, web creates
        // a hyperlink with no target and no relation, and document links to serverFilePath. Any
        // other type adds nothing and leaves currentItem unchanged, yet the method still returns
        // true.
        CorrelateAXLib.Item root = GetNextRootElement(level);

        if (root == null)
          return false;

        switch (element.DocumentType)
        {
          case CKItem.ElementType.Text:
          {
            currentItem = root.NewChild(CorrelateAXLib.CrItemType.crStringItem, element.Name, "", "");
            CorrelateAXLib.Item relationitem = currentItem.Relation;
            relationitem.Name = element.Relation;
          }
          break;
          case CKItem.ElementType.Web:
          {
            currentItem = root.NewChild(CorrelateAXLib.CrItemType.crHyperlinkItem, element.Name, "", "");
          }
          break;
          case CKItem.ElementType.Document:
          {
            currentItem = root.NewChild(CorrelateAXLib.CrItemType.crHyperlinkItem, element.Name, serverFilePath, false);
          }
          break;
        }

        return true;
      }

      public bool AddDocumentElement(LevelType level, string repotype, string docurl, string relation, string name)
      {
        // An empty or FileSystem repository type creates a plain hyperlink to docurl. SPS2003,
        // SPS2001 and LDDM each create a custom item that carries a fixed identifier string for
        // that type, plus docurl. Any other type returns false with nothing added, although
        // GetNextRootElement may already have changed the level.
        CorrelateAXLib.Item root = GetNextRootElement(level);

        if (root == null)
          return false;

        switch (repotype)
        {
          case "":
          case "FileSystem":
          {
            currentItem = root.NewChild(CorrelateAXLib.CrItemType.crHyperlinkItem, name, docurl, false);

            CorrelateAXLib.Item relationitem = currentItem.Relation;
            relationitem.Name = relation;
          }
          break;
          case "SPS2003":
          {
            currentItem = root.NewChild(CorrelateAXLib.CrItemType.crCustomItem, name, "{D14403BC-CFE1-440A-A9FD-982FA7EF005E}", docurl);

            CorrelateAXLib.Item relationitem = currentItem.Relation;
            relationitem.Name = relation;
          }
          break;
          case "SPS2001":
          {
            currentItem = root.NewChild(CorrelateAXLib.CrItemType.crCustomItem, name, "{99355981-7427-4E96-AA84-B3EC81BFACB3}", docurl);

            CorrelateAXLib.Item relationitem = currentItem.Relation;
            relationitem.Name = relation;
          }
          break;
          case "LDDM":
          {
            currentItem = root.NewChild(CorrelateAXLib.CrItemType.crCustomItem, name, "{76CE5811-B4E6-4A9A-B3DD-F1C584B4721B}", docurl);

            CorrelateAXLib.Item relationitem = currentItem.Relation;
            relationitem.Name = relation;
          }
          break;
          default:
            return false;
        }

        return true;
      }

      public string VirtualItemPath
      {
        get { return virtualItemPath; }
      }

      public string VirtualItemNumber
      {
        get { return virtualItemNumber; }
      }

      public bool RebuildKMap
      {
        get
        {
          return bRebuildKmap;
        }
        set
        {
          bRebuildKmap = value;
        }
      }

      public int CurrentLevel
      {
        // 0 before anything has started and after the walk ends, 1 for top-level items.
        get { return currentItemLevel; }
      }

      public int DocumentCount
      {
        // Counts Document items by running a full walk from GetFirstElement, so reading this
        // resets the iterator and leaves it past the last item. Read it before starting a walk,
        // not in the middle of one.
        get
        {
          int count = 0;
          for (CKItem item = GetFirstElement(); item != null; item = GetNextElement())
          {
            CKItem.ElementType type = item.DocumentType;
            if (type == CKItem.ElementType.Document)
            {
              count += 1;
            }
          }

          return count;
        }
      }

      private bool IsFileItem(CorrelateAXLib.Item item)
      {
        // Only custom items count as files, and a null item does not. A file item never adds its
        // own name to the virtual path.
        bool isFile = false;

        if (item != null)
        {
          switch (item.Type)
          {
            case CrItemType.crCustomItem:
            {
              isFile = true;
            }
            break;
          }
        }

        return isFile;
      }
    };
  };//end of class
}
