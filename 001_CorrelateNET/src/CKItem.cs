/*
 * Wraps one CorrelateAXLib.Item and exposes its display attributes, custom properties, metadata,
 * tree position and document operations. The repository kind comes from the wrapped item's
 * concrete COM type: a CustomItem's class id, or a HyperlinkItem's embedded flag and file
 * attribute. Nearly every other member switches on that string. Attribute values flow through
 * FindItemAttribute, which works out some names directly for each repository and falls back to the
 * CKField definitions built lazily in ItemAttributes. The typed getters (Title, AbsolutePath,
 * CanCheckIn and the rest) call it only when DocumentType or IsDMSDocument allows. Copy, Move and
 * RenameFileName chain CopyFileToLocal with ChangeDocumentItem, which replaces the wrapped item,
 * so later reads of path properties describe the new location rather than the original one.
 */
using System;
using CorrelateAXLib;
using SHAREPOINT2Lib;
using System.IO;
using System.Collections.Generic;
using System.Windows;

namespace Correlate.NET
{
    /// <summary>
    /// Correlate KITem this object encapsulates
    /// access to all item properties
    /// The key is relaional icon E.g. Document, Image, Video etc.
    /// Every attribute can now be used as "term" 
    /// in programming where previously you only was able to
    /// user some hardcoded terms like : "name" etc.
    /// The ItemProperty and ItemAttribute have been hardcoded in
    /// Correlate and cannot change any at all 
    /// </summary>
    public class CKItem
    {
        /// <summary>
        /// Classification returned by DocumentType. None means no item is wrapped and Text means
        /// the item is neither a CustomItem nor a HyperlinkItem. Web, Document, Folder and
        /// BrokenLink are chosen from a hyperlink's file attributes or from a failed attribute
        /// read; every CustomItem is Document.
        /// </summary>
        public enum ElementType
        {
            None,
            Text,
            Web,
            Document,
            Folder,
            BrokenLink
        };

        /// <summary>
        /// The Structure it self
        /// </summary>
        #region Item
        private CorrelateAXLib.CorrelateAX _corax;
        /// <summary>
        /// Cached metadata interface. The Metadata getter fills it lazily, only for custom items
        /// that report HasMetadata, and the Metadata setter replaces it when the item already
        /// carries metadata.
        /// </summary>
        private CorrelateAXLib.ICorAxMetadata _meta;
        /// <summary>
        /// The wrapped COM item. It is public and is reassigned with the item returned by ChangeTo
        /// inside ChangeDocumentItem, so a reference taken from this field before such a change
        /// points at the earlier object.
        /// </summary>
        public CorrelateAXLib.Item _item;

        /// <summary>
        /// Filled by ItemProperties on every read. GetItemProperty consults it only after that
        /// getter has run at least once on this instance; before that it stays null.
        /// </summary>
        private CKFields _iprop;    // item props as objects
        /// <summary>
        /// Built once per instance on the first read of ItemAttributes. Its field set is fixed by
        /// the value of RepoType at that moment, and nothing in this class clears it, so later
        /// changes of repository type keep the original field set.
        /// </summary>
        private CKFields _iattr;    // item attrs as objects
        private CKFields _imeta;    // item meta as objects

        /// <summary>
        /// Constructors
        /// </summary>
        /// <param name="corItem"></param>
        public CKItem(CorrelateAXLib.Item corItem)
        {
            _item = corItem;
            // The owning control is read from the item's own map through an 'as' cast, which gives
            // null when that object is not a CorrelateAX. KMap, ItemProperties, the add-in lookups
            // and the Add... methods then have no control to use.
            _corax = corItem.KMap.CorrelateAX as CorrelateAXLib.CorrelateAX;
        }

        /// <summary>
        /// Used when the caller already holds the control, as Parent and the Add... methods do, so
        /// the control is not looked up again through the item's map.
        /// </summary>
        public CKItem(CorrelateAX cx, CorrelateAXLib.Item corItem)
        {
            _item = corItem;
            _corax = cx;
        }

        /// <summary>
        /// Each read wraps the same control in a new CKKMap, so two reads give distinct wrapper
        /// objects around one map.
        /// </summary>
        public CKKMap KMap
        {
            get
            {
                CKKMap kmap = new CKKMap(_corax);
                return kmap;
            }
        }

        /// <summary>
        /// Gives the definition set name of the item's metadata. When Metadata is not a
        /// CorAxMetadata, including when it is null, the 'as' cast fails and the empty string is
        /// returned.
        /// </summary>
        public string ItemMetaDataName
        {
            get
            {
                string sMetadataName = "";
                CorAxMetadata cam = _item.Metadata as CorrelateAXLib.CorAxMetadata;
                if (cam != null)
                {
                    sMetadataName = cam.DefinitionSetName;
                }
                return sMetadataName;
            }
        }

        // atches to the Item property headings
        // item props are: ItemColor, ItemMetaData, ItemProperties, ItemRelation
        public CKFields ItemProperties
        {
            get
            {
                // The cache is cleared just before the null test, so the test always passes. The
                // list is rebuilt from the map's custom attribute definitions on every read, and a
                // caller that keeps the returned CKFields holds a snapshot that later reads do not
                // update.
                _iprop = null;
                if (_iprop == null)
                {
                    _iprop = new CKFields();

                    // Definitions come from the whole map rather than from this item. Every item
                    // therefore gets one field per custom attribute defined in the map, each bound
                    // to _item and to the definition's name. A null definition collection gives an
                    // empty list.
                    CustomAttrDefs defs = _corax.KMap.CustomAttrDefs;
                    if (defs != null)
                    {
                        foreach (CustomAttrDef attr in defs)
                        {
                            // Converts the definition's declared type into the CKFieldValueType
                            // that the new field carries. The CustomProperty field type marks
                            // these as map-level custom attributes, as opposed to the FileProperty
                            // fields built in ItemAttributes.
                            CKFieldDef.CKFieldValueType t = CKFieldDef.MapItemPropertyFieldValueType(attr);
                            _iprop.Add(new CKField(attr.Name, _item, CKField.CKFieldType.CustomProperty, t));
                        }
                    }
                }
                return _iprop;
            }
        }

        public CKField GetItemProperty(string name)
        {
            // Until ItemProperties has been read on this instance, any name gets a freshly built
            // field of Undefined type bound to _item. After that read the name is looked up in the
            // cached list, and an unknown name gives whatever GetFieldByName returns for a miss.
            if (_iprop == null)
            {
                return new CKField(name, _item, CKField.CKFieldType.CustomProperty, CKFieldDef.CKFieldValueType.Undefined);
            } 
            return _iprop.GetFieldByName(name);
        }

        /// <summary>
        /// Access to Correlates item attributes
        /// User to display the item properties in Correlate views
        ///
        /// crAttrFileName = 0 
        ///crAttrLabel = 1
        ///crAttrColor = 2 
        ///crAttrFormat = 3 
        ///crAttrPath = 4
        ///crAttrRelativePath = 5
        ///crAttrTitle = 6
        ///crAttrURL = 7 
        ///crAttrCreationTime = 8 
        ///crAttrLastWriteTime = 9 
        ///crAttrLastAccessTime = 10
        ///crAttrPictureHeight = 11
        ///crAttrPictureWidth = 12
        /// </summary>
        public CKFields ItemAttributes
        {
            get
            {
                // Built only on the first read. Repository types missing from the switch
                // (Embedded, SPS2001, Unknown and the empty string) get an empty list, so
                // GetItemAttribute and the default branches of FindItemAttribute find no field for
                // them.
                if (_iattr == null)
                {
                    _iattr = new CKFields();
                    switch (RepoType)
                    {
                        case "FileSystem":
                            // Fields constructed with 'this' are bound to the wrapper. Fields
                            // constructed with a key string and _item are bound to the raw item
                            // under that key. In the FileSystem set every field uses the wrapper,
                            // because FindItemAttribute computes these names from the hyperlink
                            // path.
                            _iattr.Add(new CKField("ServerUrl", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("RepoUrl", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("UserName", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("Title", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("FileName", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("FileExtension", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("AbsolutePath", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("RelativePath", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("Author", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("CreationDate", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Date));
                            _iattr.Add(new CKField("LastModifiedDate", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Date));
                            break;
                        case "Notes":
                            // The stored Notes identifiers are bound to _item under their keys.
                            // FindItemAttribute later joins ServerUrl, ReplicaID and the two view
                            // and document id halves into AbsolutePath, and the document id halves
                            // alone into RelativePath.
                            _iattr.Add(new CKField("ServerUrl", "LN_Server", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("Title", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("AbsolutePath", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("RelativePath", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("ReplicaID", "LN_ReplicaID", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("DocumentID_F", "LN_DocumentID_F", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("DocumentID_N", "LN_DocumentID_N", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("ViewFolderID_F", "LN_ViewFolderID_F", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("ViewFolderID_N", "LN_ViewFolderID_N", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            break;
                        case "SPS2003":
                            // Local alias used by the text-typed fields further down this case. It
                            // holds the same value as the literal CKFieldValueType.Text used on
                            // the other lines.
                            CKFieldDef.CKFieldValueType vtText = CKFieldDef.CKFieldValueType.Text;

                            _iattr.Add(new CKField("ServerUrl", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("RepoUrl", "SPS2_Url", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            // UserName is bound to a new CKKMap built on the same control, not to
                            // this item. RepoUrl, Author, the dates and the flags are bound to
                            // stored keys on the raw item.
                            CKKMap kmap = new CKKMap(this._corax);
                            _iattr.Add(new CKField("UserName", kmap, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("Title", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("FileName", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("FileExtension", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("AbsolutePath", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("RelativePath", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("Author", "SPS2_Author", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("CreationDate", "SPS2_CreatedOn", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Date));
                            _iattr.Add(new CKField("LastModifiedDate", "SPS2_LastModified", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Date));
                            // The flag fields use keys that begin with an underscore and are typed
                            // Bool. FindItemAttribute falls back to them for the Allow* and Is*
                            // names, and the CanCheckIn-style getters unbox the result as bool.
                            _iattr.Add(new CKField("AllowCheckOut", "_SPS2_AllowCheckOut", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("AllowUndoCheckOut", "_SPS2_AllowUndoCheckOut", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("AllowCheckIn", "_SPS2_AllowCheckIn", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("IsInitialized", "_SPS2_IsInitialized", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("IsOnline", "SPS2_IsOnline", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("IsAWorkingCopy", "SPS2_IsAWorkingCopy", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("IsCheckedOut", "SPS2_IsCheckedOut", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("CheckedOutUserName", "SPS2_CheckedOutby", _item, CKField.CKFieldType.FileProperty, vtText));
                            _iattr.Add(new CKField("AllowSyncLocal", "_SPS2_AllowSyncLocal", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("AllowFreeze", "_SPS2_AllowFreeze", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("AllowUndoFreeze", "_SPS2_AllowUndoFreeze", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("SubDocsLocation", "SPS2_SubDocsLocation", _item, CKField.CKFieldType.FileProperty, vtText));
                            break;

                        case "LDDM":
                            // Text alias for the LDDM case, with the same value as
                            // CKFieldValueType.Text.
                            CKFieldDef.CKFieldValueType vtLDDMText = CKFieldDef.CKFieldValueType.Text;

                            _iattr.Add(new CKField("ServerUrl", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("RepoUrl", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("UserName", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("Title", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            // Unlike FileSystem, the LDDM file name, extension, author, dates and
                            // revision are read from stored keys on the raw item rather than
                            // computed from a path. Only the URLs, user name, title and paths stay
                            // bound to the wrapper.
                            _iattr.Add(new CKField("FileName", "DDOC_FileName", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("FileExtension", "DDOC_Extension", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("AbsolutePath", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("RelativePath", this, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("Author", "DDOC_Author", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("CreationDate", "DDOC_CreationDate", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Date));
                            _iattr.Add(new CKField("LastModifiedDate", "DDOC_LastModifiedDate", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Date));
                            _iattr.Add(new CKField("Revision", "DDOC_Revision", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            // The LDDM case adds edit, save, review, approve and freeze flags,
                            // plus state and location text fields, on top of the check-in/out
                            // flags shared with SPS2003. All of them resolve through the default
                            // branch of FindItemAttribute.
                            _iattr.Add(new CKField("AllowEdit", "_AllowEdit", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("AllowSave", "_AllowSave", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("AllowCheckOut", "_AllowCheckOut", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("AllowUndoCheckOut", "_AllowUndoCheckOut", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("AllowCheckIn", "_AllowCheckIn", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("IsInitialized", "_DDOC_IsInitialized", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("IsOnline", "_DDOC_IsOnline", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("IsAWorkingCopy", "_DDOC_IsAWorkingCopy", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("IsCheckedOut", "_DDOC_IsCheckedOut", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("CheckedOutUserName", "DDOC_CheckedOutUserName", _item, CKField.CKFieldType.FileProperty, vtLDDMText));
                            _iattr.Add(new CKField("AllowCompleteReview", "_AllowCompleteReview", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("AllowApprove", "_AllowApprove", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("AllowReject", "_AllowReject", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("IsReviewer", "_DDOC_IsReviewer", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("IsApprover", "_DDOC_IsApprover", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("LifeCycleState", "DDOC_LifeCycleState", _item, CKField.CKFieldType.FileProperty, vtLDDMText));
                            _iattr.Add(new CKField("AllowFreeze", "_AllowFreeze", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("AllowUndoFreeze", "_AllowUndoFreeze", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("IsFrozen", "DDOC_IsFrozen", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("SubDocsLocation", "DDOC_SubDocsLocation", _item, CKField.CKFieldType.FileProperty, vtLDDMText));
                            _iattr.Add(new CKField("ID", "DDOC_DocID", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("UNID", "DDOC_DocUNID", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("Description", "DDOC_Description", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Text));
                            _iattr.Add(new CKField("Location", "DDOC_Location", _item, CKField.CKFieldType.FileProperty, vtLDDMText));
                            _iattr.Add(new CKField("Profile", "DDOC_Profile", _item, CKField.CKFieldType.FileProperty, vtLDDMText));
                            _iattr.Add(new CKField("CabinetTitle", "DDOC_CabinetTitle", _item, CKField.CKFieldType.FileProperty, vtLDDMText));
                            _iattr.Add(new CKField("IsForum", "DDOC_IsForum", _item, CKField.CKFieldType.FileProperty, CKFieldDef.CKFieldValueType.Bool));
                            _iattr.Add(new CKField("DBFile", "DDOC_DBFile", _item, CKField.CKFieldType.FileProperty, vtLDDMText));
                            _iattr.Add(new CKField("ReplicaID", "DDOC_ReplicaID", _item, CKField.CKFieldType.FileProperty, vtLDDMText));
                            _iattr.Add(new CKField("NotesID", "DDOC_NotesID", _item, CKField.CKFieldType.FileProperty, vtLDDMText));
                            break;
                    }
                }
                return _iattr;
            }
        }

        public CKField GetItemAttribute(string name)
        {
            // Reading ItemAttributes forces the list to be built on first use. The lookup
            // therefore depends on the repository type that was current at that first build.
            return ItemAttributes.GetFieldByName(name);
        }

        private CKRepository Repo
        {
            // Resolves the CKRepository holding this item by passing a full URL or path to
            // CKUtil.Repos.FindTypeByUrl. Repository types outside the three cases, and items that
            // are not of the expected COM type, give null. RelativePath (SPS2003) and FileExists
            // depend on it.
            get
            {
                CKRepository repo = null;
                switch (RepoType)
                {
                    case "FileSystem":
                        {
                            HyperlinkItem hi = this._item as HyperlinkItem;
                            if (hi != null)
                            {
                                // Find the server/repo type for the item
                                string serverPath = hi.Path;
                                // Hyperlink paths are passed unchanged; the repository list
                                // decides which entry, if any, contains the path.
                                repo = CKUtil.Repos.FindTypeByUrl(serverPath);
                            }
                        }
                        break;
                    case "SPS2003":
                        {
                            CustomItem hi = this._item as CustomItem;
                            if (hi != null)
                            {
                                // Find the server/repo type for the item
                                string serverPath = hi.CustomPath;
                                if (serverPath.StartsWith("/"))
                                {
                                    // The add-in is fetched from the map under the key
                                    // 'SharePoint2Addin'. When it is absent, the path stays
                                    // site-relative and the lookup below receives it unchanged.
                                    SHAREPOINT2Lib.ISharePoint2AddIn sp = _corax.KMap["SharePoint2Addin"] as ISharePoint2AddIn;
                                    if (sp != null)
                                    {
                                        string url = "";
                                        string root2 = sp.RootWebUrl;
                                        int p = root2.IndexOf("://");
                                        // When RootWebUrl contains no '://', url stays empty and
                                        // the path is prefixed with nothing. When no '/' follows
                                        // the host, the whole root URL becomes the prefix.
                                        if (p >= 0)
                                        {
                                            p += 3;
                                            int s = root2.IndexOf("/", p);
                                            if (s >= 0)
                                            {
                                                url = root2.Remove(s);
                                            }
                                            else
                                            {
                                                url = root2;
                                            }
                                        }
                                        serverPath = url + serverPath;
                                    }
                                }
                                repo = CKUtil.Repos.FindTypeByUrl(serverPath);
                            }
                        }
                        break;
                    case "LDDM":
                        {
                            CustomItem hi = this._item as CustomItem;
                            if (hi != null)
                            {
                                // Find the server/repo type for the item
                                string serverPath = hi.CustomPath;
                                // {76CE5811-B4E6-4A9A-B3DD-F1C584B4721B}
                                repo = CKUtil.Repos.FindTypeByUrl(serverPath);
                            }
                        }
                        break;
                }

                return repo;
            }
        }

        public object FindItemAttribute(string name)
        {                
            // Computes a named attribute for the current repository type. Some names are derived
            // here from the item's path, the file system, the current Windows identity or the
            // add-in. Every other name falls back to the value of the CKField of that name from
            // ItemAttributes. Returns null when nothing sets the result. Returns an empty string
            // in most branches where the item is not of the expected COM type.
            object o = null;
            switch (RepoType)
            {
                // Embedded items compute only FileExtension here. ItemAttributes builds no fields
                // for this type, so the default branch finds no field for other names.
                case "Embedded":
                    switch (name)
                    {
                        case "FileExtension":
                            {
                                HyperlinkItem hi = _item as HyperlinkItem;
                                if (hi != null)
                                {
                                    string sURL = hi.Path;
                                    o = CKUtil.GetFileExt(sURL);
                                    // This break leaves the switch on name, so the empty-string
                                    // assignment below runs only for items that are not
                                    // hyperlinks.
                                    break;
                                }
                            }
                            o = "";
                            break;
                        default:
                            CKField field = GetItemAttribute(name);
                            if (field != null)
                            {
                                o = field.Value;
                            }
                            break;
                    }
                    break;
                case "FileSystem":
                    switch (name)
                    {
                        // The server and repository URL come from the CKRepository whose location
                        // matches the hyperlink path. Both are empty when no repository matches or
                        // the item is not a hyperlink.
                        case "ServerUrl":
                            {
                                HyperlinkItem hi = this._item as HyperlinkItem;
                                if (hi != null)
                                {
                                    // Find the server/repo type for the item
                                    string serverPath = hi.Path;
                                    var repo = CKUtil.Repos.FindTypeByUrl(serverPath);
                                    if (repo != null)
                                    {
                                        o = repo.Server;
                                    }
                                    else
                                    {
                                        o = "";
                                    }
                                }
                                else
                                {
                                    o = "";
                                }
                            }
                            break;
                        case "RepoUrl":
                            {
                                HyperlinkItem hi = this._item as HyperlinkItem;
                                if (hi != null)
                                {
                                    // Find the server/repo type for the item
                                    string serverPath = hi.Path;
                                    var repo = CKUtil.Repos.FindTypeByUrl(serverPath);
                                    if (repo != null)
                                    {
                                        o = repo.URI;
                                    }
                                    else
                                    {
                                        o = "";
                                    }
                                }
                                else
                                {
                                    o = "";
                                }
                            }
                            break;
                        case "UserName":
                            // Gives the Windows identity of the running process rather than any
                            // value stored on the item, so every FileSystem item shows the same
                            // user.
                            o = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                            break;
                        case "Title":
                            {
                                HyperlinkItem hi = this._item as HyperlinkItem;
                                if (hi != null)
                                {
                                    string sURL = hi.Path;
                                    string tmpfilename = CKUtil.GetFilename(sURL);
                                    string ext = CKUtil.GetFileExt(sURL);
                                    // Removes as many trailing characters as the extension
                                    // returned by GetFileExt has. Example: for a 10-character file
                                    // name with a 4-character extension, the first 6 characters
                                    // remain. An empty extension leaves the name whole.
                                    o = tmpfilename.Substring(0, tmpfilename.Length - (ext.Length > 0 ? ext.Length : 0));
                                }
                                else
                                {
                                    o = "";
                                }
                            }
                            break;
                        case "FileName":
                            {
                                HyperlinkItem hi = this._item as HyperlinkItem;
                                if (hi != null)
                                {
                                    string sURL = hi.Path;
                                    o = CKUtil.GetFilename(sURL);
                                }
                                else
                                {
                                    o = "";
                                }
                            }
                            break;
                        case "FileExtension":
                            {
                                HyperlinkItem hi = _item as HyperlinkItem;
                                if (hi != null)
                                {
                                    string sURL = hi.Path;
                                    o = CKUtil.GetFileExt(sURL);
                                }
                                else
                                {
                                    o = "";
                                }
                            }
                            break;
                        case "AbsolutePath":
                            {
                                HyperlinkItem hi = _item as HyperlinkItem;
                                if (hi != null)
                                {
                                    string sURL = hi.Path;
                                    // The raw hyperlink path is the absolute path. Every branch
                                    // here ends with its own break, so the case never runs on into
                                    // RelativePath.
                                    if (sURL != null)
                                    {
                                        o = sURL;
                                        break;
                                    }
                                    else
                                    {
                                        o = "";
                                        break;
                                    }
                                }
                                else
                                {
                                    o = "";
                                    break;
                                }
                            }
                        case "RelativePath":
                            {
                                HyperlinkItem hi = _item as HyperlinkItem;
                                if (hi != null)
                                {
                                    string sURL = hi.Path;
                                    // Strips the matching repository's URI prefix from the path.
                                    // Example: URI 'C:\Repo\' (8 characters) and path
                                    // 'C:\Repo\a\b.txt' give 'a\b.txt'. The prefix length is
                                    // assumed to fit inside the path; a shorter path makes
                                    // Substring throw ArgumentOutOfRangeException, which this
                                    // method does not catch.
                                    var repo = CKUtil.Repos.FindTypeByUrl(sURL);
                                    if (repo != null)
                                    {
                                        string sRepoURI = repo.URI;
                                        o = sURL.Substring(sRepoURI.Length);
                                    }
                                    else
                                    {
                                        o = "";
                                    }
                                }
                                else
                                {
                                    o = "";
                                }
                            }
                            break;
                        case "Author":
                            {
                                HyperlinkItem hi = _item as HyperlinkItem;
                                if (hi != null)
                                {
                                    string filePath = hi.Path;
                                    if (filePath != null)
                                    {
                                        o = filePath;
                                        FileInfo fi = new FileInfo(filePath);
                                        o = "";
                                    }
                                    else
                                    {
                                        o = "";
                                    }
                                }
                                else
                                {
                                    o = "";
                                }
                            }
                            break;
                        case "CreationDate":
                            {
                                HyperlinkItem hi = _item as HyperlinkItem;
                                if (hi != null)
                                {
                                    string filePath = hi.Path;
                                    if (filePath != null)
                                    {
                                        o = filePath;
                                        FileInfo fi = new FileInfo(filePath);
                                        // Returns the file's creation time boxed as DateTime,
                                        // which the CreationDate getter unboxes. FileInfo does not
                                        // throw here for a missing file; it reports the
                                        // framework's fixed default time instead.
                                        o = fi.CreationTime;
                                    }
                                    else
                                    {
                                        o = "";
                                    }
                                }
                                else
                                {
                                    o = "";
                                }
                            }
                            break;
                        case "LastModifiedDate":
                            {
                                HyperlinkItem hi = _item as HyperlinkItem;
                                if (hi != null)
                                {
                                    string filePath = hi.Path;
                                    if (filePath != null)
                                    {
                                        o = filePath;
                                        FileInfo fi = new FileInfo(filePath);
                                        // Same approach as CreationDate, using the file's last
                                        // write time; the LastModifiedDate getter unboxes it.
                                        o = fi.LastWriteTime;
                                    }
                                    else
                                    {
                                        o = "";
                                    }
                                }
                                else
                                {
                                    o = "";
                                }
                            }
                            break;
                        default:
                            CKField field = GetItemAttribute(name);
                            if (field != null)
                            {
                                o = field.Value;
                            }
                            break;
                    }
                    break;
                case "SPS2003":
                    switch (name)
                    {
                        // Applies the same site-relative prefixing as Repo, but returns the
                        // matching repository's URI. A path without a leading '/' gives an empty
                        // string without any lookup, and a non-custom item leaves the result null.
                        case "ServerUrl":
                            {
                                CustomItem hi = this._item as CustomItem;
                                if (hi != null)
                                {
                                    // Find the server/repo type for the item
                                    string serverPath = hi.CustomPath;
                                    if (serverPath.StartsWith("/"))
                                    {
                                        SHAREPOINT2Lib.ISharePoint2AddIn sp = _corax.KMap["SharePoint2Addin"] as ISharePoint2AddIn;
                                        if (sp != null)
                                        {
                                            string url = "";
                                            string root2 = sp.RootWebUrl;
                                            int p = root2.IndexOf("://");
                                            if (p >= 0)
                                            {
                                                p += 3;
                                                int s = root2.IndexOf("/", p);
                                                if (s >= 0)
                                                {
                                                    url = root2.Remove(s);
                                                }
                                                else
                                                {
                                                    url = root2;
                                                }
                                            }
                                            serverPath = url + serverPath;
                                        }
                                        var repo = CKUtil.Repos.FindTypeByUrl(serverPath);
                                        if (repo != null)
                                        {
                                            o = repo.URI;
                                        }
                                        else
                                        {
                                            o = "";
                                        }
                                    }
                                    else
                                    {
                                        o = "";
                                    }
                                }
                            }
                            break;
                        case "RepoUrl":
                                // RepoUrl is the add-in's root web URL. The result stays null when
                                // the add-in is not registered in the map under
                                // 'SharePoint2Addin'.
                                var sps = _corax.KMap["SharePoint2Addin"] as ISharePoint2AddIn;
                                if (sps != null)
                                {
                                    o = sps.RootWebUrl;
                                }
                            break;
                        case "UserName":
                            var spu = _corax.KMap["SharePoint2Addin"] as ISharePoint2AddIn;
                            if (spu != null)
                            {
                                // The user name is the one held by the add-in, not the Windows
                                // identity used for FileSystem items.
                                o = spu.UserName;
                            }
                            break;

                        case "Title":
                            {
                                CustomItem hi = this._item as CustomItem;
                                if (hi != null)
                                {
                                    // For these items both Title and FileName are the item's
                                    // display name, so neither strips or adds an extension.
                                    o = hi.Name;
                                }
                                else
                                {
                                    o = "";
                                }
                            }
                            break;
                        case "FileName":
                            {
                                CustomItem hi = this._item as CustomItem;
                                if (hi != null)
                                {
                                    o = hi.Name;
                                }
                                else
                                {
                                    o = "";
                                }
                            }
                            break;
                        case "FileExtension":
                            {
                                CustomItem hi = this._item as CustomItem;
                                if (hi != null)
                                {
                                    // Find the server/repo type for the item
                                    string serverPath = hi.CustomPath;
                                    // The extension is taken from the custom path, which can be
                                    // site-relative; GetFileExt sees only its last segment.
                                    o = CKUtil.GetFileExt(serverPath);
                                }
                                else
                                {
                                    o = "";
                                }
                            }
                            break;
                        case "AbsolutePath":
                            {
                                CustomItem hi = this._item as CustomItem;
                                if (hi != null)
                                {
                                    // Find the server/repo type for the item
                                    string serverPath = hi.CustomPath;
                                    // Returns the full URL, prefixed as in Repo when the path is
                                    // site-relative. A path without a leading '/', or a missing
                                    // add-in, gives the custom path unchanged. A non-custom item
                                    // leaves the result null.
                                    if (serverPath.StartsWith("/"))
                                    {
                                        SHAREPOINT2Lib.ISharePoint2AddIn sp = _corax.KMap["SharePoint2Addin"] as ISharePoint2AddIn;
                                        if (sp != null)
                                        {
                                            string url = "";
                                            string root2 = sp.RootWebUrl;
                                            int p = root2.IndexOf("://");
                                            if (p >= 0)
                                            {
                                                p += 3;
                                                int s = root2.IndexOf("/", p);
                                                if (s >= 0)
                                                {
                                                    url = root2.Remove(s);
                                                }
                                                else
                                                {
                                                    url = root2;
                                                }
                                            }
                                            serverPath = url + serverPath;
                                        }
                                    }
                                    o = serverPath;
                                }
                            }
                            break;
                        case "RelativePath":
                            {
                                CustomItem hi = this._item as CustomItem;
                                if (hi != null)
                                {
                                    string full = hi.CustomPath;
                                    // Repo and the AbsolutePath getter both re-enter the prefixing
                                    // logic; the getter calls FindItemAttribute again. With a
                                    // repository found, the part of the absolute URL after that
                                    // repository's URI is returned. Without one, a site-relative
                                    // custom path is returned whole and any other path gives an
                                    // empty string.
                                    CKRepository repo = Repo;
                                    if (repo != null)
                                    {
                                        string root = repo.URI;
                                        o = AbsolutePath.Substring(root.Length);
                                    }
                                    else
                                    {
                                        if (full.StartsWith("/"))
                                        {
                                            o = full;
                                        }
                                        else
                                        {
                                            o = "";
                                        }
                                    }
                                }
                                else
                                {
                                    o = "";
                                }
                            }
                            break;
                        // For SPS2003 the Author, CreationDate and LastModifiedDate names leave
                        // the result null. The typed getters then show empty text and
                        // default(DateTime), and the fields defined for these names are never
                        // consulted.
                        case "Author":
                            SHAREPOINT2Lib.ISharePoint2AddIn sp2 = _corax.KMap["SharePoint2Addin"] as ISharePoint2AddIn;
                            if (sp2 != null)
                            {
                            }
                            break;
                        case "CreationDate":
                            {
                                CustomItem hi = this._item as CustomItem;
                                if (hi != null)
                                {
                                }
                            }
                            break;
                        case "LastModifiedDate":
                            break;
                        default:
                            // The remaining SPS2003 names, such as the check-in/out flags,
                            // SubDocsLocation and CheckedOutUserName, come from the stored keys
                            // bound in ItemAttributes.
                            CKField field = GetItemAttribute(name);
                            if (field != null)
                            {
                                o = field.Value;
                            }
                            break;
                    }
                    break;
                case "Notes":
                    switch (name)
                    {
                        case "Title":
                            // A Notes title is the map item's own name.
                            o = _item.Name;
                            break;
                        case "AbsolutePath":
                            {
                                CKField fldServerName = GetItemAttribute("ServerUrl");
                                // ToString is called directly on each field's value, so a missing
                                // field or a null value throws NullReferenceException here. This
                                // method does not catch it; it propagates to the caller.
                                string s = fldServerName.Value.ToString();
                                string strServerName = s;
                                // Without 'CN=' the whole stored value is used as the server name.
                                // When no '/' follows the name, everything after 'CN=' is taken.
                                if (s.Contains("CN="))
                                {
                                    int pos = s.IndexOf("CN=");
                                    if (pos > -1)
                                    {
                                        pos += 3;
                                        int newpos = s.IndexOf('/', pos);
                                        if (newpos > -1)
                                        {
                                            strServerName = s.Substring(pos, newpos - pos);
                                        }
                                        else
                                        {
                                            strServerName = s.Substring(pos);
                                        }
                                    }
                                }

                                CKField fldReplicaID = GetItemAttribute("ReplicaID");
                                CKField fldDocIDF = GetItemAttribute("DocumentID_F");
                                CKField fldDocIDN = GetItemAttribute("DocumentID_N");
                                CKField fldViewIDF = GetItemAttribute("ViewFolderID_F");
                                CKField fldViewIDN = GetItemAttribute("ViewFolderID_N");

                                o = "Notes://" + strServerName + "/" + fldReplicaID.Value.ToString() + "/" + fldViewIDF.Value.ToString() + fldViewIDN.Value.ToString() + "/" + fldDocIDF.Value.ToString() + fldDocIDN.Value.ToString();
                            }
                            break;
                        case "RelativePath":
                            {
                                CKField fldDocIDF = GetItemAttribute("DocumentID_F");
                                CKField fldDocIDN = GetItemAttribute("DocumentID_N");
                                // The relative path is only the two document id halves joined.
                                // Example: 'D1' and 'D2' give 'D1D2'.
                                o = fldDocIDF.Value.ToString() + fldDocIDN.Value.ToString();
                            }
                            break;
                        default:
                            CKField field = GetItemAttribute(name);
                            if (field != null)
                            {
                                o = field.Value;
                            }
                            break;
                    }
                    break;
                default:
                    // SPS2001, Unknown and empty repository types rely solely on ItemAttributes,
                    // which defines no fields for them.
                    CKField attrField = GetItemAttribute(name);
                    if (attrField != null)
                    {
                        o = attrField.Value;
                    }
                    break;
            }
            return o;
        }

        public CKFields ItemMetadata
        {
            get
            {
                return _imeta;
            }
        }

        public bool IsDocument
        {
            // True only when DocumentType is Document. Every string getter below returns an empty
            // string for other element types, and the date getters return default(DateTime).
            get
            {
                if (CKItem.ElementType.Document == DocumentType)
                {
                    return true;
                }
                return false;
            }
        }

        public bool IsDMSDocument
        {
            // Requires a Document whose repository type is SPS2001, SPS2003 or LDDM. It gates the
            // check-in/out flag getters, CheckedOutUserName and the CheckIn, CheckOut and
            // UndoCheckOut methods.
            get
            {
                if (CKItem.ElementType.Document == DocumentType)
                {
                    switch (this.RepoType)
                    {
                        case "SPS2001":
                        case "SPS2003":
                        case "LDDM":
                            return true;
                        default:
                            break;
                    }
                    return false;
                }
                return false;
            }
        }

        public bool SupportsDrafts
        {
            // Only the LDDM repository type reports support; every other type, including the empty
            // string, gives false.
            get
            {
                if (this.RepoType == "LDDM")
                {
                    return true;
                }
                return false;
            }
        }

        public CKItem.ElementType DocumentType
        {
            get
            {
                // Every CustomItem counts as a Document whatever its class id. For hyperlinks the
                // system file attribute decides: the Directory value gives Folder, the Archive
                // value gives Document and any other value gives Web. A null item gives None, and
                // any other item type gives Text.
                if (_item != null)
                {
                    CustomItem cs = this._item as CustomItem;
                    if (cs != null)
                    {
                        return CKItem.ElementType.Document;
			        }
			        HyperlinkItem hs = this._item as HyperlinkItem;
			        if (hs != null)
			        {
                        try
                        {
                            // Reading the attribute or unboxing it as int can throw. The catch
                            // then classifies the link by its path instead of by attributes.
                            object v = hs[CrFileAttribute.crFileAttributeSystem];
                            int i = (int)v;
                            if (i == (int)CrFileAttribute.crFileAttributeDirectory)
                            {
                                return CKItem.ElementType.Folder;
                            }
                            else if (i == (int)CrFileAttribute.crFileAttributeArchive)
                            {
                                return CKItem.ElementType.Document;
                            }
                        }
                        catch (Exception)
                        {
                            // A path that contains a backslash but names no existing file is
                            // reported as BrokenLink. Anything else, such as a path with only
                            // forward slashes, is treated as Web.
                            if (hs.Path.Contains("\\") && !File.Exists(hs.Path))
                            {
                                return CKItem.ElementType.BrokenLink;
                            }
                            else
                            {
                                return CKItem.ElementType.Web;
                            }
                        }
                        return CKItem.ElementType.Web;
			        }
			        return CKItem.ElementType.Text;                    
                }
                return CKItem.ElementType.None;
            }   
        }

        public uint Color
        {
            // The getter and setter both go through the item's Format object, so setting the
            // colour writes straight into that object and nothing is cached in the wrapper.
            get
            {
                CorrelateAXLib.Format f = null;
                f = _item.Format;
                return (f.Color);
            }
            set
            {
                CorrelateAXLib.Format f = null;
                f = _item.Format;
                f.Color = value;
            }
        }

        public bool Delete()
        {
            // Deletes the item through the control. When the call throws, the exception is logged
            // at Debug level with its message and false is returned instead of rethrowing.
            try
            {
                _item.Delete();
                return true;
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Debug, "CKItem", "Delete", "ERROR: " + e.Message);
                return false;
            }
        }


        // atches to the Item attribute key
        // item attrs are: ItemAbsolutePath, ItemCreationDate, ItemFileExtension, ItemFileName, ItemLastModifiedDate, ItemPath, ItemRelativePath, ItemServer, ItemStatus, ItemTitle, ItemUserName                
        public string RepoType
        {
            get
            {
                // Maps the item to a repository kind. CustomItems are mapped by class id, and
                // unrecognised ids give 'Unknown'. Hyperlinks give 'Embedded' when embedded, or
                // 'FileSystem' when the system attribute equals the Archive value. Every other
                // case gives an empty string, including folders, links with other attribute
                // values, failed attribute reads and a null item.
                if (_item != null)
                {
                    CustomItem cs = this._item as CustomItem;
                    if (cs != null)
                    {
                        string type = "";
                        // These class id literals are the same ones passed to NewChild in
                        // AddDocumentItem and to ChangeTo in ChangeDocumentItem. Items created
                        // there therefore map back to the same type string here.
                        switch (cs.ClsId)
                        {
                            case "{D14403BC-CFE1-440A-A9FD-982FA7EF005E}":
                                type = "SPS2003";
                                break;
                            case "{99355981-7427-4E96-AA84-B3EC81BFACB3}":
                                type = "SPS2001";
                                break;
                            case "{76CE5811-B4E6-4A9A-B3DD-F1C584B4721B}":
                                type = "LDDM";
                                break;
                            case "{EDF12031-5A9C-4093-9048-E25BF6EFCBCC}":
                                type = "Notes";
                                break;
                            default:
                                type = "Unknown";
                                break;
                        }
                        return type;
                    }
                    else
                    {
                        HyperlinkItem hs = this._item as HyperlinkItem;
                        if (hs != null)
                        {
                            try
                            {
                                // The embedded flag is tested first, so embedded links never reach
                                // the attribute read and always report 'Embedded'.
                                if (hs.Embedded)
                                {
                                    return "Embedded";
                                }

                                object v = hs[CrFileAttribute.crFileAttributeSystem];
                                int i = (int)v;
                                if (i == (int)CrFileAttribute.crFileAttributeArchive)
                                {
                                    return "FileSystem";
                                }
                            }
                            catch (Exception e)
                            {
                                // Exceptions from the attribute read are absorbed here, and
                                // control falls through to the empty-string result.
                                var x = e.Message;
                            }
                        }
                    }
                }
                
                return "";
            }
        }

        /// <summary>
        /// The item and its children as correlate XML (&lt;cor_cf ...&gt;...&lt;/cor_cf&gt;)
        /// </summary>
        public string Xml
        {
            // Passes the item's XML through without caching; each read asks the COM item again.
            get { return _item.Xml; }
        }

        public string Name
        {
            get
            {
                // A null item gives an empty name, and the setter then does nothing, so both
                // accessors are safe on an empty wrapper.
                if (_item != null)
                {
                    return _item.Name;
                }
                return "";
            }
            set
            {
                if (_item != null)
                {
                    _item.Name = value;
                }
            }
        }

        public int Level
        {
            get
            {
                // Counts ancestors by following Parent until null. A root item is level 0, its
                // child 1 and a grandchild 2.
                int level = 0;
                CorrelateAXLib.Item pitem = _item.Parent;
                while (pitem != null)
                {
                    level++;
                    pitem = pitem.Parent;
                }
                return level;
            }
        }

        public CKItem Parent
        {
            get
            {
                // Wraps the parent with this wrapper's control. Each read creates a new CKItem, so
                // two reads give different objects for the same parent; a root gives null.
                if (_item.Parent != null)
                {
                    return new CKItem(_corax, _item.Parent);
                }
                return null;
            }
        }

        public bool HasChildren
        {
            get
            {
                // Reads the child count from the COM collection on every call; nothing is cached.
                if (_item.Children.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public CKItems Children 
        {
            get
            {
                // Each read wraps the current child collection in a new CKItems.
                return new CKItems(_item.Children);
            }
        }

        public string Relation
        {
            get
            {
                // Gives the name of the relation item that links this item to its parent, or an
                // empty string when there is no item or no relation.
                if (_item != null)
                {
                    CorrelateAXLib.Item r = _item.Relation;
                    if (r != null)
                    {
                        return r.Name;
                    }

                }
                return "";
            }
        }

        public string ServerUrl
        {
            get
            {
              // This getter and the string getters below share one pattern. Only documents are
              // queried, a null result from FindItemAttribute becomes an empty string, and any
              // other object is turned into text with ToString.
              if ((_item != null) && this.IsDocument)
              {
                object o = this.FindItemAttribute("ServerUrl");
                if (o != null)
                {
                  return o.ToString();
                }
                else
                {
                  return ("");
                }
              }
              else
              {
                return ("");
              }
            }
        }
        
        public string RepoUrl
        {
            get
            {
                // For FileSystem items this is the matching repository URI, and for SPS2003 the
                // add-in's root web URL. Other types use the RepoUrl field, if one is defined for
                // them.
                if ((_item != null) && this.IsDocument)
                {
                    object o = this.FindItemAttribute("RepoUrl");
                    if (o != null)
                    {
                        return o.ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
        }
        
        public string UserName
        {
            get
            {
                // FileSystem gives the process's Windows identity and SPS2003 the add-in's user
                // name. LDDM reads the field bound to the wrapper.
                if ((_item != null) && this.IsDocument)
                {
                    object o = this.FindItemAttribute("UserName");
                    if (o != null)
                    {
                        return o.ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
        }
        
        public string Title
        {
            get
            {
                // FileSystem strips the extension from the file name, while SPS2003 and Notes use
                // the item name unchanged.
                if ((_item != null) && this.IsDocument)
                {
                    object o = this.FindItemAttribute("Title");
                    if (o != null)
                    {
                        return o.ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
        }
        
        public string FileName
        {
            get
            {
                // GetTargetUrl and CopyFileToLocal's callers build destination names from this
                // value. For non-documents it is empty.
                if ((_item != null) && this.IsDocument)
                {
                    object o = this.FindItemAttribute("FileName");
                    if (o != null)
                    {
                        return o.ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
        }
        
        public string FileExtension
        {
            get
            {
                // FileSystem and Embedded derive the extension from the hyperlink path and SPS2003
                // from the custom path. LDDM reads the stored extension field.
                if ((_item != null) && this.IsDocument)
                {
                    object o = this.FindItemAttribute("FileExtension");
                    if (o != null)
                    {
                        return o.ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
        }
        
        public string AbsolutePath
        {
            get
            {
                // AbsolutePath is read by RelativePath (SPS2003), FileExists, RemoveDocument,
                // RenameFileName, Copy and Move. Each read recomputes it through
                // FindItemAttribute, so it follows the current wrapped item after
                // ChangeDocumentItem.
                if ((_item != null) && this.IsDocument)
                {
                    object o = this.FindItemAttribute("AbsolutePath");
                    if (o != null)
                    {
                        return o.ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
        }

        public string RelativePath
        {
            get
            {
                if ((_item != null) && this.IsDocument)
                {
                    // For FileSystem this is the path after the repository URI. Notes gives its
                    // document ids, and SPS2003 gives the part of the URL after the repository
                    // URI.
                    object o = this.FindItemAttribute("RelativePath");
                    if (o != null)
                    {
                        return o.ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
        }
        
        public string Author
        {
            get
            {
                if ((_item != null) && this.IsDocument)
                {
                    // For FileSystem and SPS2003 items this ends up empty, because those branches
                    // set no value other than an empty string or null.
                    object o = this.FindItemAttribute("Author");
                    if (o != null)
                    {
                        return o.ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
        }
        
        public DateTime CreationDate
        {
            get
            {
                if ((_item != null) && this.IsDocument)
                {
                    // Only a boxed DateTime survives the unboxing. A string, such as the empty
                    // string from the non-hyperlink branches, or any other type throws an invalid
                    // cast, which is caught, and default(DateTime) is returned.
                    object o = this.FindItemAttribute("CreationDate");
                    if (o != null)
                    {
                        try
                        {
                            return (DateTime)o;
                        }
                        catch(Exception)
                        {

                        }
                    }
                }
                return new DateTime();
            }
        }
        
        public DateTime LastModifiedDate 
        {
            get
            {
                if ((_item != null) && this.IsDocument)
                {
                    // Same rules as CreationDate. A null result, a non-DateTime value or a
                    // non-document all give default(DateTime).
                    object o = this.FindItemAttribute("LastModifiedDate");
                    if (o != null)
                    {
                        try
                        {
                            return (DateTime)o;
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                return new DateTime();
            }
        }

        public bool CanCheckOut
        {
            get
            {
                // This flag getter and the ones below return true only for DMS documents whose
                // attribute value is a boxed bool true. A null value, a value of another type or a
                // failed unboxing all give false. CheckOut checks this flag before acting.
                if ((_item != null) && this.IsDMSDocument)
                {
                    object o = this.FindItemAttribute("AllowCheckOut");
                    if (o != null)
                    {
                        try
                        {
                            return (bool)o;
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
                // UndoCheckOut checks this flag before calling the add-in.
                if ((_item != null) && this.IsDMSDocument)
                {
                    object o = this.FindItemAttribute("AllowUndoCheckOut");
                    if (o != null)
                    {
                        try
                        {
                            return (bool)o;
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
                // CheckIn checks this flag before calling the add-in. Copy from LDDM also consults
                // it to decide whether to check in first.
                if ((_item != null) && this.IsDMSDocument)
                {
                    object o = this.FindItemAttribute("AllowCheckIn");
                    if (o != null)
                    {
                        try
                        {
                            return (bool)o;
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
                // Reads the IsInitialized field, whose key differs between SPS2003 and LDDM.
                if ((_item != null) && this.IsDMSDocument)
                {
                    object o = this.FindItemAttribute("IsInitialized");
                    if (o != null)
                    {
                        try
                        {
                            return (bool)o;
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
                // Reads the IsOnline field defined for DMS repository types.
                if ((_item != null) && this.IsDMSDocument)
                {
                    object o = this.FindItemAttribute("IsOnline");
                    if (o != null)
                    {
                        try
                        {
                            return (bool)o;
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
                // Reads the IsAWorkingCopy field defined for DMS repository types.
                if ((_item != null) && this.IsDMSDocument)
                {
                    object o = this.FindItemAttribute("IsAWorkingCopy");
                    if (o != null)
                    {
                        try
                        {
                            return (bool)o;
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
                // Reads the IsCheckedOut field defined for DMS repository types.
                if ((_item != null) && this.IsDMSDocument)
                {
                    object o = this.FindItemAttribute("IsCheckedOut");
                    if (o != null)
                    {
                        try
                        {
                            return (bool)o;
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                return false;
            }
        }
		
        public bool IsInsertionPoint
        {
            get
            {
				// Uses GetItemProperty, which returns a freshly built field unless ItemProperties
				// was read earlier on this instance. Any value whose text form is not empty counts
				// as an insertion point.
				if (GetItemProperty("InsertionPoint").Value.ToString() != "")
				{
						return true;
				}
                return false;
            }
        }      

        public string CheckedOutUserName
        {
            get
            {
                // Same gate as the flag getters, but the value is returned as text. A null result,
                // or a type outside the DMS set, gives an empty string.
                if ((_item != null) && this.IsDMSDocument)
                {
                    object o = this.FindItemAttribute("CheckedOutUserName");
                    if (o != null)
                    {
                        return o.ToString();
                    }
                    else
                    {
                        return ("");
                    }
                }
                else
                {
                    return ("");
                }
            }
        }

        public string GetTargetUrl(string folderpath)
        {
            string url = "";
            if (_item != null)
            {
                url = folderpath + "/" + FileName;
            }
            return url;
        }

        public CKMetadata Metadata
        {
            get
            {
                // Loads the metadata interface once and then caches it, but only for custom items
                // whose HasMetadata is true. On every read it wraps the cache in a new CKMetadata
                // together with the definition set named by the metadata itself. Errors are logged
                // at Error level and give null.
                try
                {
                    // Hyperlink and picture items never load metadata here, so they return null
                    // unless the setter has already filled the cache.
                    if (_meta == null && CorrelateAXLib.CrItemType.crCustomItem == _item.Type)
                    {
                        CorrelateAXLib.CustomItem tmp = _item as CorrelateAXLib.CustomItem;
                        object node1 = tmp._Node;
                        object node2 = this._item._Node;
                        if (_item.HasMetadata)
                        {
                            _meta = _item.Metadata as CorrelateAXLib.ICorAxMetadata;
                        }
                    }
                    if (_meta != null)
                    {
                        // The definition set is looked up by the metadata's own set name, so
                        // metadata and definition always describe the same set.
                        var metaDefSet = _meta.Definition[_meta.DefinitionSetName];
                        return new CKMetadata(_meta, metaDefSet);
                    }
                    return null;
                }
                catch (Exception e)
                {
                    CKLog.Log(CKLog.CKLogType.Error, "CKItem", "Metadata", e.Message);
                    return null;
                }
            }
            set
            {
                // The value's metadata is assigned to both the item and the cache, but only when
                // the item already has metadata. A null value argument throws when its Metadata is
                // read.
                if (_item.Metadata != null)
                {
                    _item.Metadata = _meta = value.Metadata;

                    CorrelateAXLib.Item MyItem = _corax.KMap.Root;
                    CorrelateAXLib.Items MyChildren = MyItem.Children;
                    foreach (CorrelateAXLib.Item ChildItem in MyChildren)
                    {
                        if (ChildItem.Selected)
                        {
                            CustomItem cs = this._item as CustomItem;
                            if (cs != null)
                            {
                                switch (cs.ClsId)
                                {
                                    case "{D14403BC-CFE1-440A-A9FD-982FA7EF005E}":
                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    CorrelateAXLib.Item k = _corax.KMap.Root;
                }
            }
        }

        public bool ExtractAttatchments()
        {

            return true;
        }

        public bool ConvertToRTF()
        {
            return true;
        }

        public bool IsFileSystemFile()
        {
            // True for hyperlinks classified as Document that are not embedded, which means links
            // whose system attribute equals the Archive value.
            if (CKItem.ElementType.Document == this.DocumentType)
            {
                HyperlinkItem hs = this._item as HyperlinkItem;
                if (hs != null)
                {
                    if (!hs.Embedded)
                    {
                        return true;
                    }

                }
            }
            return false;
        }
		
        public bool Select()
        {
            // Makes this item the single selection in the control. It returns false, after logging
            // at Error level, when there is no item or the call throws.
            if (_item != null)
            {
              try
              {
                  _item.Select(CrSelectOption.crSelectSingle);
                return true;
              }
              catch(Exception e)
              {
                  CKLog.Log(CKLog.CKLogType.Error, "CKItem", "Select", e.Message);
              }
            }
            return false;
        }

        public bool CheckIn(bool bAsDraft)
        {
            // Runs only for DMS documents whose AllowCheckIn flag is true. Of the DMS class ids,
            // only the one that RepoType maps to SPS2003 is handled, through the item's
            // ISharePoint2Node add-in. Any other class id logs a warning and gives false.
            if ((_item != null) && this.IsDMSDocument && this.CanCheckIn)
            {
                try
                {
                    CustomItem hi = _item as CustomItem;
                    if (hi != null)
                    {
                        string clsId = hi.ClsId;
                        switch (clsId)
                        {
                            case "{D14403BC-CFE1-440A-A9FD-982FA7EF005E}":
                                {
                                    ISharePoint2Node node = hi.AddIn as ISharePoint2Node;
                                    if (node != null)
                                    {
                                        try
                                        {
                                            // Passes the plain check-in action, an empty string
                                            // argument and the no-UI flag, so the add-in shows no
                                            // dialog.
                                            node.CheckIn(CrCheckInActionFlags.crCheckIn, "", CrAddInCommandFlags.crAddInNoUI);
                                            return true;
                                        }
                                        catch (Exception e)
                                        {
                                            CKLog.Log(CKLog.CKLogType.Error, "CKItem", "CheckIn", e.Message);
                                        }
                                    }

                                }
                                break;
                            default:
                                // SPS2001 and LDDM items pass the IsDMSDocument gate but end here
                                // with a warning.
                                CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "CheckIn", ("This is an invalid repository type for " + this._item.Name));
                                break;
                        }
                    }
                }
                catch (Exception e)
                {
                    CKLog.Log(CKLog.CKLogType.Error, "CKItem", "CheckIn", e.Message);
                }
            }
            return false;
        }

        public bool CheckOut()
        {
            // Same gating and dispatch as CheckIn, but it requires the AllowCheckOut flag and asks
            // the add-in node to check out without UI. It returns true only when that call
            // completes.
            if ((_item != null) && this.IsDMSDocument && this.CanCheckOut)
            {
              try
              {
                CustomItem hi = this._item as CustomItem;
                if (hi != null)
                {
                    string clsId = hi.ClsId;
                    switch (clsId)
                    {
                        case "{D14403BC-CFE1-440A-A9FD-982FA7EF005E}":
                            {
                                ISharePoint2Node node = hi.AddIn as ISharePoint2Node;
                                if (node != null)
                                {
                                    try
                                    {
                                        node.CheckOut(CrAddInCommandFlags.crAddInNoUI);
                                        return true;
                                    }
                                    catch (Exception e)
                                    {
                                        CKLog.Log(CKLog.CKLogType.Error, "CKItem", "CheckOut", e.Message);
                                    }
                                }

                            }
                            break;
                        default:
                            CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "CheckOut", ("This is an invalid repository type for " + this._item.Name));
                            break;
                    }
                }
              }
              catch(Exception e)
              {
                  CKLog.Log(CKLog.CKLogType.Error, "CKItem", "CheckOut", e.Message);
              }
            }
            return false;
        }

        public bool UndoCheckOut()
        {
            // Same gating and dispatch as CheckIn, but it requires the AllowUndoCheckOut flag and
            // calls UndoCheckOut on the add-in node without UI.
            if ((_item != null) && this.IsDMSDocument && this.CanUndoCheckOut)
            {
              try
              {
                CustomItem hi = this._item as CustomItem;
                if (hi != null)
                {
                    string clsId = hi.ClsId;
                    switch (clsId)
                    {
                        case "{D14403BC-CFE1-440A-A9FD-982FA7EF005E}":
                            {
                                ISharePoint2Node node = hi.AddIn as ISharePoint2Node;
                                if (node != null)
                                {
                                    try
                                    {
                                        node.UndoCheckOut(CrAddInCommandFlags.crAddInNoUI);
                                        return true;
                                    }
                                    catch (Exception e)
                                    {
                                        CKLog.Log(CKLog.CKLogType.Error, "CKItem", "UndoCheckOut", e.Message);
                                    }
                                }

                            }
                            break;
                        default:
                            CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "UndoCheckOut", ("This is an invalid repository type for " + this._item.Name));
                            break;
                    }
                }
              }
              catch (Exception e)
              {
                  CKLog.Log(CKLog.CKLogType.Error, "CKItem", "UndoCheckOut", e.Message);
              }
            }
            return false;
        }
        
        public string CopyFileToLocal(string sToPath)
        {
            // Writes the item's content as a local file under sToPath and returns the full path
            // written, or an empty string on failure. SPS2003 custom items copy through their
            // add-in node. Hyperlink and picture items use SaveAs when embedded and File.Copy when
            // linked. Other custom items log a warning, and other item types return empty.
            string destination = "";
            try
            {
                CustomItem cs = this._item as CustomItem;
                if (cs != null)
                {
                    string clsId = cs.ClsId;
                    if (clsId != null && clsId == "{D14403BC-CFE1-440A-A9FD-982FA7EF005E}")
                    {
                        ISharePoint2Node snode = cs.AddIn as SHAREPOINT2Lib.ISharePoint2Node;
                        if (snode != null)
                        {
                            // Destination will be the suggested document path for CheckOut and TakeLocal
                            String sDesDocPath = (string)_item["SPS2_Url"];
                            string sDesDocFileName = CKUtil.GetFilename(sDesDocPath);   // This will be the suggested file name from the WSS/SPS2003 document library

                            sDesDocFileName = CKUtil.CheckName(sDesDocFileName, sToPath);  // check on fs, local Corelate TempFiles doc library, if exists rename

                            // Joins folder and name with exactly one backslash, whether or not
                            // sToPath already ends with one. Example: 'C:\Temp' and 'a.doc' give
                            // 'C:\Temp\a.doc', as does 'C:\Temp\'.
                            if (sToPath.EndsWith("\\"))
                            {
                                destination = sToPath + sDesDocFileName;
                            }
                            else
                            {
                                destination = sToPath + "\\" + sDesDocFileName;
                            }
                            try
                            {
                                // When the node does not implement ICorAxCopy2FSNode, the cast
                                // gives null and the call throws. This catch then resets
                                // destination to the empty string, which is what callers test for.
                                ICorAxCopy2FSNode copyNode = snode as ICorAxCopy2FSNode;
                                copyNode.CopyToFileSystem(destination);
                            }
                            catch (Exception e)
                            {
                                var x = e.Message;
                                destination = "";
                            }
                        }
                    }
                    else
                    {
                        CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "ItemCopyFileToLocal", ("This is an invalid repository type for " + _item.Name + "\nNo item copied to: " + sToPath));
                    }
                }
                else
                {
                    switch (_item.Type)
                    {
                        case CrItemType.crHyperlinkItem:
                            {
                                HyperlinkItem hi = _item as HyperlinkItem;
                                if (hi != null)
                                {
                                    if (hi.Embedded)
                                    {
                                        string tmpfilename = hi.Path;
                                        // The target name is the item's display name plus the
                                        // extension of the source file name. An item named 'Plan'
                                        // linked to '...\draft.docx' is therefore saved as 'Plan'
                                        // followed by that extension.
                                        string targetname = hi.Name;

                                        string sourceName = CKUtil.GetFilename(tmpfilename);
                                        targetname += CKUtil.GetFileExt(sourceName);
                                        targetname = CKUtil.CheckName(targetname, sToPath);

                                        if (sToPath.EndsWith("\\"))
                                        {
                                            destination = sToPath + targetname;
                                        }
                                        else
                                        {
                                            destination = sToPath + "\\" + targetname;
                                        }
                                        hi.SaveAs(destination);
                                    }
                                    else
                                    {
                                        string tmpfilename = hi.Path;
                                        string targetname = hi.Name;

                                        string sourceName = CKUtil.GetFilename(tmpfilename);
                                        targetname += CKUtil.GetFileExt(sourceName);

                                        string checkedname = CKUtil.CheckName(targetname, sToPath);

                                        // Decides whether sToPath is a folder or a full file path
                                        // by checking for an extension in its last '\' or '/'
                                        // segment. Example: 'C:\Out' has last segment 'Out' and no
                                        // extension, so the collision-checked name is appended.
                                        // 'C:\Out\b.pdf' is used as the target file itself.
                                        if (CKUtil.GetFileExt(sToPath.Substring(sToPath.LastIndexOfAny(new[] { '\\', '/' }) + 1)) == "")
                                        {
                                            if (!sToPath.EndsWith("\\"))
                                            {
                                                // destination is assigned only after File.Copy
                                                // succeeds. File.Copy without an overwrite flag
                                                // throws when the target exists, and the outer catch
                                                // then returns the empty string.
                                                File.Copy(hi.Path, sToPath + "\\" + checkedname);
                                                destination = sToPath + "\\" + checkedname;
                                            }
                                            else
                                            {
                                                File.Copy(hi.Path, sToPath + checkedname);
                                                destination = sToPath + checkedname;
                                            }
                                        }
                                        else
                                        {
                                
                                            // Copy and Move pass full file paths that reach this
                                            // branch. They run their own collision check first,
                                            // because the target name here is not checked again.
                                            File.Copy(hi.Path, sToPath);
                                            destination = sToPath;
                                        }
                                    }
                                }
                            }
                            break;
                        case CrItemType.crPictureItem:
                            {
                                PictureItem pi = _item as PictureItem;
                                if (pi != null)
                                {
                                    if (pi.Embedded)
                                    {
                                        string tmpfilename = pi.PicPath;
                                        string targetname = pi.Name;
                                        string sourceName = CKUtil.GetFilename(tmpfilename);
                                        targetname += CKUtil.GetFileExt(sourceName);
                                        // Embedded pictures are saved under the display name plus
                                        // the source extension without the CheckName step. The
                                        // folder and name are joined with one added backslash.
                                        destination = sToPath + "\\" + targetname;
                                        pi.SaveAs(destination);
                                    }
                                    else
                                    {
                                        string tmpfilename = pi.PicPath;
                                        string targetname = pi.Name;
                                        string sourceName = CKUtil.GetFilename(tmpfilename);
                                        targetname += CKUtil.GetFileExt(sourceName);

                                        string checkedname = CKUtil.CheckName(targetname, sToPath);

                                        // Linked pictures are copied to a collision-checked name
                                        // in sToPath and do not use the folder-or-file test
                                        // applied to hyperlinks.
                                        File.Copy(pi.PicPath, sToPath + "\\" + checkedname);
                                        destination = sToPath + "\\" + checkedname;
                                    }
                                }
                            }
                            break;
                    }
                }
                

            }
            catch (Exception e)
            {
                // Any failure in the branches above is logged at Error level and its stack trace
                // written to the console. The destination computed so far is returned, which is
                // empty unless the failure came after it was set.
                CKLog.Log(CKLog.CKLogType.Error, "CKItem", "CopyFileToLocal", e.Message);
                System.Console.Write(e.StackTrace);
            }
            return destination;
        }

        public bool IsFilePathEqual(string filePath)
        {
            // Compares the item's stored 'Path' value ordinally, ignoring case. The cast throws
            // when the stored value is not a string, and a null filePath throws
            // NullReferenceException.
            string fileP = (string)_item["Path"];
            if (filePath.Equals(fileP, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public CKItem AddTextItem(string relation, string name)
        {
            CKItem ritem = null;
            try
            { 
                // Creates a string child under this item, names the relation that links it to this
                // item, and wraps the child with the same control. Failures are logged and give
                // null.
                CorrelateAXLib.Item tmp = _item.NewChild(CorrelateAXLib.CrItemType.crStringItem, name, "", "");
                CorrelateAXLib.Item rel = tmp.Relation;
                rel.Name = relation;
                ritem = new CKItem(_corax, tmp);
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKItem", "AddTextItem", ("Could add text item because: " + e.Message));
            }
            return ritem;
        }

        public CKItem AddURIItem(string relation, string name, string uri)
        {
            CKItem ritem = null;
            try
            {
                // Same creation pattern as AddTextItem, but it makes a hyperlink child with the
                // same NewChild arguments as the FileSystem branch of AddDocumentItem.
                CorrelateAXLib.Item tmp = _item.NewChild(CorrelateAXLib.CrItemType.crHyperlinkItem, name, uri, false);
                CorrelateAXLib.Item rel = tmp.Relation;
                rel.Name = relation;
                ritem = new CKItem(_corax, tmp);
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKItem", "AddURIItem", ("Could add item with url: " + uri + " because: " + e.Message));
            }
            return ritem;
        }

        public CKItem AddPictureItem(string relation, string name, string uri)
        {
            CKItem ritem = null;
            try
            {
                // Same creation pattern as AddURIItem, but the child is a picture item pointing at
                // uri.
                CorrelateAXLib.Item tmp = _item.NewChild(CorrelateAXLib.CrItemType.crPictureItem, name, uri, false);
                CorrelateAXLib.Item rel = tmp.Relation;
                rel.Name = relation;
                ritem = new CKItem(_corax, tmp);
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKItem", "AddPictureItem", ("Could add item with url: " + uri + " because: " + e.Message));
            }
            return ritem;
        }

        public CKItem AddNotesItem(string docurl, string relation, string name)
        {
            // Calls the four-argument overload with the fixed repository type 'Notes', so no
            // repository lookup by URL takes place.
            return AddDocumentItem("Notes", docurl, relation, name);
        }

        public CKItem AddDocumentItem(string docurl, string relation, string name)
        {
            CKItem ritem = null;
            // Resolves the repository type from the URL through CKUtil.Repos. When no repository
            // matches, nothing is created and null is returned.
            CKRepository crepo = CKUtil.Repos.FindTypeByUrl(docurl);

            // The information Correlate need in order to add a Domino/Notes document 
            // is just the Domino URL

            if (crepo != null)
            {
                ritem = AddDocumentItem(crepo.RepoType, docurl, relation, name);
            }

            return ritem;
        }
        
        /// <summary>
        /// Method for adding a new document item
        /// </summary>
        /// <param name="repotype">The type of repository is one of the following:
        /// 1. Embedded - The document is stored in the Correlate database
        /// 2. FileSystem - The document is stored in the file system
        /// 3. Notes - The document is stored in a document database
        /// 4. SPS2003 - The document is stored in a document management system (EDMS) or equivalent
        /// 5. SPS2001 - The document is stored in a earlier version of a document management system (EDMS) or equivalent
        /// 6. LDDM - The document is stored in LiDDisMAN
        /// </param>
        /// <param name="docurl">The URL of the document</param>
        /// <param name="relation">The name of the 'phrase' or 'term'</param>
        /// <param name="name">The name of the document</param>
        /// <returns>Returns the added document as a CKItem.</returns>
        /// <remarks>When the types of repository 3-6 are specified 
        /// the correct API towards the repository is required like: 
        /// Domino.NET/SharePoint/Livelink.NET respectively. 
        /// These must be installed as Addins prior to Correlate being started.
        /// In case a custom repository is used a custom made Addin like these is required.
        /// Normally this would require savy .NET developers.</remarks>
        public CKItem AddDocumentItem(string repotype, string docurl, string relation, string name)
        {
            CKItem ritem = null;
            try
            {
                CorrelateAXLib.Item tmp = null;

                // The empty string, 'FileSystem' and 'CorrelateFiles' create hyperlink children.
                // Notes, SPS2003, SPS2001 and LDDM create custom children with the class id that
                // RepoType maps back to the same name. 'Embedded' and any other value create
                // nothing, log an error and return null.
                switch (repotype)
                {
                    case "":
                    case "FileSystem":
                        tmp = _item.NewChild(CorrelateAXLib.CrItemType.crHyperlinkItem, name, docurl, false);
                        CorrelateAXLib.Item rel2 = tmp.Relation;
                        rel2.Name = relation;
                        break;
                    case "Notes":
                        tmp = _item.NewChild(CorrelateAXLib.CrItemType.crCustomItem, name, "{EDF12031-5A9C-4093-9048-E25BF6EFCBCC}", docurl);
                        CorrelateAXLib.Item rel3 = tmp.Relation;
                        rel3.Name = relation;
                        break;

                    case "SPS2003":
                        tmp = _item.NewChild(CorrelateAXLib.CrItemType.crCustomItem, name, "{D14403BC-CFE1-440A-A9FD-982FA7EF005E}", docurl);
                        CorrelateAXLib.Item rel6 = tmp.Relation;
                        rel6.Name = relation;
                        break;
                    case "SPS2001":
                        tmp = _item.NewChild(CorrelateAXLib.CrItemType.crCustomItem, name, "{99355981-7427-4E96-AA84-B3EC81BFACB3}", docurl);
                        CorrelateAXLib.Item rel7 = tmp.Relation;
                        rel7.Name = relation;
                        break;
                    case "LDDM":
                        tmp = _item.NewChild(CorrelateAXLib.CrItemType.crCustomItem, name, "{76CE5811-B4E6-4A9A-B3DD-F1C584B4721B}", docurl);
                        CorrelateAXLib.Item rel8 = tmp.Relation;
                        rel8.Name = relation;
                        break;
                    case "CorrelateFiles":
                        tmp = _item.NewChild(CorrelateAXLib.CrItemType.crHyperlinkItem, name, docurl, false);
                        CorrelateAXLib.Item rel4 = tmp.Relation;
                        rel4.Name = relation;
                        break;
                    default:
                        CKLog.Log(CKLog.CKLogType.Error, "CKItem", "AddDocumentItem", ("Could add document item to repo: " + repotype + " with url: " + docurl + " because repository is not implemented yet"));
                        break;
                }
                // Only a created child is wrapped, so an unsupported type or a failed NewChild
                // leaves the result null.
                if (tmp != null)
                {
                    ritem = new CKItem(_corax, tmp);
                }
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKItem", "AddDocumentItem", ("Could add document item to repo: " + repotype + " with url: " + docurl + " because: " + e.Message));
            }
            return ritem;
        }

        public bool FileExists
        {
            get
            {
                // Asks the repository whether FileName exists in the folder part of AbsolutePath.
                // Example: 'C:\d\a.txt' is cut at its last '\' or '/' to give 'C:\d'. An
                // AbsolutePath with neither separator makes Remove(-1) throw, and an item with no
                // repository gives false.
                CKRepository repo = Repo;
                if (repo != null)
                {
                    return (repo.FileExists(this.FileName, this.AbsolutePath.Remove(this.AbsolutePath.LastIndexOfAny(new char[] { '\\', '/' }))));
                }
                return false;
            }
	    }

		public bool ChangeDocumentItem(string newrepoType, string newURI)
        {
            // Converts the wrapped item to a hyperlink, picture or custom item pointing at newURI
            // while keeping its Name. Target types that are not listed change nothing and return
            // false. The cached ItemAttributes list is not rebuilt, so its field set still
            // reflects the earlier repository type.
            bool rtn = false;
            switch (newrepoType)
            {
                case "FileSystem":
                    switch (_item.Type)
                    {
                        case CrItemType.crHyperlinkItem:
                            _item = _item.ChangeTo(CorrelateAXLib.CrItemType.crHyperlinkItem, this.Name, newURI, false);
                            break;
                        case CrItemType.crPictureItem:
                            _item = _item.ChangeTo(CorrelateAXLib.CrItemType.crPictureItem, this.Name, newURI, false);
                            break;
                        // A custom item moved to the file system becomes a hyperlink, while
                        // picture items stay pictures.
                        case CrItemType.crCustomItem:
                            _item = _item.ChangeTo(CorrelateAXLib.CrItemType.crHyperlinkItem, this.Name, newURI, false);
                            break;
                    }
                    // 'FileSystem' reports true even when the item's type matches none of the
                    // three cases above and nothing was converted.
                    rtn = true;
                    break;

                case "SPS2003":
                    // The SPS2003 class id here is the one RepoType maps back to 'SPS2003', so the
                    // converted item reports that type afterwards.
                    _item = _item.ChangeTo(CorrelateAXLib.CrItemType.crCustomItem, this.Name, "{D14403BC-CFE1-440A-A9FD-982FA7EF005E}", newURI);
                    rtn = true;
                    break;
                case "LDDM":
                    _item.ChangeTo(CorrelateAXLib.CrItemType.crCustomItem, this.Name, "{76CE5811-B4E6-4A9A-B3DD-F1C584B4721B}", newURI);
                    rtn = true;
                    break;
            }
            return rtn;
        }

		public bool RemoveDocument()
        {
            bool result = false;
            // Deletes the underlying document rather than the map item. For FileSystem the file
            // named by AbsolutePath is deleted. FileInfo.Delete does not throw for a missing file,
            // so that case still returns true. SPS2003 uses the add-in node, and other types
            // return false.
            switch (this.RepoType)
            {
                case "FileSystem":
                    {
                        FileInfo fileInfo = new FileInfo(this.AbsolutePath);
                        try
                        {
                            fileInfo.Delete();
                            result = true;
                        }
                        catch (Exception)
                        {
                        }
                    }
                    break;
                case "SPS2003":
                {
                    SharePoint2Node snode = this._item.AddIn as SharePoint2Node;
				    if (snode != null)
				    {
					    snode.RemoveDocument();
                        result = true;
                    }
                }
                break;
            }
            return result;
        }

        public bool RenameFileName(string newName)
        { 
            // choose new filename for the file
            string absPath = this.AbsolutePath;
            // Renames by copy, relink and delete. The file is copied to a collision-checked name
            // in the same folder, the item is pointed at the copy through ChangeDocumentItem, and
            // the original is then deleted. A failure at any step logs and returns false, leaving
            // whatever the earlier steps already did.
            if (absPath == "") 
            {
              CKLog.Log(CKLog.CKLogType.Error, "CKItem", "RenameFileName", "Item absolutePath is blank");
              return false;
            }

            string changeName = newName;    // c:\temp\download\revision5.pdf

            // Need to get the parent Path +\+ FileName
            int lastSepPos = 0;
            string parentPath = "";
            // Only backslash separators are recognised. With none, parentPath stays empty and the
            // new path is just the new name, relative to the current directory.
            lastSepPos = absPath.LastIndexOf("\\");
            if (lastSepPos != -1)
            {
                parentPath = absPath.Remove(lastSepPos+1);
            }
            string filename = CKUtil.GetFilename(absPath);

            string fileExt = CKUtil.GetFileExt(filename);
            
            // CheckName is run on the requested name against the parent folder, so an existing
            // file there leads to a different name rather than an overwrite.
            changeName = CKUtil.CheckName(changeName, parentPath);  // c:\temp\download\revision5_001.pdf

            string fullFilePath = "";
            // A new name without an extension inherits the old one. Example: old 'C:\t\rev4.pdf'
            // and newName 'rev5' give 'C:\t\' + the checked 'rev5' + the extension taken from
            // 'rev4.pdf'.
            if (CKUtil.GetFileExt(changeName) == "")
            {
                fullFilePath = parentPath + changeName + fileExt;
            }
            else 
            {
                fullFilePath = parentPath + changeName;
            }
            
            // The comparison uses the requested name before CheckName. Passing exactly the current
            // file name skips all work and returns true.
            if (newName != filename)
            {
                try
                {
                    //Force a copy
                    File.Copy(absPath, fullFilePath);
                }
                catch (Exception e)
                {
                    CKLog.Log(CKLog.CKLogType.Error, "CorTabItemControl", "corax_ItemChanged", e.Message);
                    return false;
                }
                // The item is relinked before the original is deleted, so even if the delete fails
                // the item already refers to the new copy.
                if (!ChangeDocumentItem("FileSystem", fullFilePath))
                {
                    CKLog.Log(CKLog.CKLogType.Error, "CorTabItemControl", "corax_ItemChanged", "File rename failed");
                    return false;
                }
                else
                {
                    try
                    {
                        File.Delete(absPath);
                    }
                    catch (Exception e)
                    {
                        CKLog.Log(CKLog.CKLogType.Error, "CorTabItemControl", "corax_ItemChanged", e.Message);
                        return false;
                    }
                }
                return true;
            }
            else
            {
                CKLog.Log(CKLog.CKLogType.Debug, "CKItem", "RenameFileName", "No need to rename file, same as before");
                return true;
            }
        }

        /// <summary>
        /// Method for copying item to desired topology resource
        /// </summary>
        /// <param name="topo">The topology resource to copy the item to</param>
        /// <param name="fileName">Name of the item to be copied</param>
        /// <param name="copyMetadata">The Metadata the item is to be persisted with</param>
        /// <returns>A bool value indicating success or failure 
        /// true: if items is copied is success
        /// false: if items is copied is failure
        /// </returns>
        public bool Copy(CKTopologyResource topo, string fileName,CKMetadata copyMetadata)
        {
            // Copies the document to the folder described by topo. The work depends on the source
            // RepoType and on the destination repository found for topo.AbsolutURL. After a
            // successful copy this item is relinked to the copy, so the map no longer refers to
            // the original. Any exception, including one from a null destRepo, is logged and gives
            // false.
            try
            {
                string destinationPath = topo.AbsolutURL;
                string source = this.RepoType;
                CKRepository destRepo = CKUtil.Repos.FindTypeByUrl(destinationPath);
                if (this.AbsolutePath == "")
                {
                    if (source != "Embedded")
                    {
                        CKLog.Log(CKLog.CKLogType.Debug, "CKItem", "Copy", "Item.AbsolutePath is blank");
                    }
                }
                // The old path is captured before any change because ChangeDocumentItem alters
                // what AbsolutePath returns afterwards.
                string oldDestination = this.AbsolutePath;
                CKFields properties = this.ItemProperties;
                CKField fldIsTemplate = properties.GetFieldByName("IsTemplate");
                CKField fldToBeSave = properties.GetFieldByName("ToBeSaved");

                // Both custom properties must be defined in the map. Without either one nothing is
                // copied and false is returned.
                if (fldIsTemplate == null)
                {
                    CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Move", "Attribute 'IsTemplate' is null.");
                    return false;
                }
                else if (fldToBeSave == null)
                {
                    CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Move", "Attribute 'ToBeSaved' is null.");
                    return false;
                }
                try
                {
                    // IsTemplate and ToBeSaved are cleared before copying, and stay cleared even
                    // if the copy later fails. A value Convert.ToBoolean cannot read is only
                    // logged as a warning.
                    if (Convert.ToBoolean(fldIsTemplate.Value))
                    { fldIsTemplate.Value = false; }
                    if (Convert.ToBoolean(fldToBeSave.Value))
                    { fldToBeSave.Value = false; }
                }
                catch (Exception ex)
                {
                    CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Move", ex.Message);
                }

                switch (source)
                {
                    case "Embedded":
                        switch (destRepo.RepoType)
                        {
                            case "FileSystem":
                            case "CorrelateFiles":
                                string targetToEmbbed;
                                // For a CorrelateFiles destination the copy goes to its TempFiles
                                // subfolder. Example: AbsolutURL 'C:\Store\' gives
                                // 'C:\Store\TempFiles'. Without a trailing separator the folder
                                // name would be glued onto the last segment.
                                if (destRepo.RepoType == "CorrelateFiles")
                                {
                                    targetToEmbbed = destinationPath + @"TempFiles";
                                }
                                else
                                {
                                    targetToEmbbed = destinationPath;
                                }
                                // The target has no extension, so CopyFileToLocal treats it as a
                                // folder and keeps the item's display name plus extension.
                                // fileName is not used for Embedded sources.
                                string newfilePathEmbbed = CopyFileToLocal(targetToEmbbed);
                                if (ChangeDocumentItem("FileSystem", newfilePathEmbbed))
                                {
                                    CKLog.Log(CKLog.CKLogType.Info, "CKItem", "Copy", "File " + this.Name + " is copied to " + newfilePathEmbbed);
                                    return true;
                                }
                                else
                                {
                                    CKLog.Log(CKLog.CKLogType.Error, "CKItem", "Copy", "Could not copy file to " + newfilePathEmbbed);
                                    return false;
                                }
                            default:
                                CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Copy", "Copy from Embedded to repository: " + destRepo.RepoType + " is not supported");
                                return false;
                        }
                    case "FileSystem":
                    case "CorrelateFiles":
                        switch (destRepo.RepoType)
                        {
                            case "FileSystem":
                            case "CorrelateFiles":
                                if (destRepo.RepoType == "CorrelateFiles")
                                {
                                    // Unlike the Embedded case, fileName is appended here.
                                    // CopyFileToLocal therefore receives a full file path with an
                                    // extension and copies straight to it.
                                    destinationPath = destinationPath + @"TempFiles\" + fileName;
                                }
                                else
                                {
                                    destinationPath = destinationPath + fileName;
                                }
                                // Collision check: when the target exists, CheckName supplies
                                // another name in the same folder, and it is applied only when it
                                // differs from the original.
                                if (File.Exists(destinationPath))
                                {
                                    string targetName = CKUtil.GetFilename(destinationPath);
                                    string path = destinationPath.Remove(destinationPath.LastIndexOf("\\") + 1);
                                    string newName = CKUtil.CheckName(targetName, path);
                                    if (targetName != newName)
                                    {
                                        destinationPath = path + newName;
                                    }
                                }
                                string newfilePath = CopyFileToLocal(destinationPath);
                                if (newfilePath == "") return false;
                                ChangeDocumentItem("FileSystem", newfilePath);
                                CKLog.Log(CKLog.CKLogType.Info, "CKItem", "Copy", "File: (" + oldDestination + ") copied to: " + newfilePath);
                                return true;
                            case "SPS2003":
                                {
                                    ISharePoint2AddIn wssaddin = this._corax.KMap["SharePoint2Addin"] as ISharePoint2AddIn;
                                    CKMetadataDef metaDef = topo.MetaDataDef;
                                    if (metaDef != null)
                                    {
                                        // Uploads the current file to the target library URL with
                                        // the supplied metadata. A non-empty returned URL relinks
                                        // the item to the site-relative topo.RelativeURL + '/' +
                                        // fileName. A topo without a metadata definition aborts
                                        // with false before any upload.
                                        String newDocUrl = wssaddin.UploadToWSS(topo.AbsolutURL + fileName, oldDestination, copyMetadata.Metadata);
                                        if (newDocUrl != null && newDocUrl != "")
                                        {
                                            this.ChangeDocumentItem(destRepo.RepoType, topo.RelativeURL + "/" + fileName);
                                            CKLog.Log(CKLog.CKLogType.Info, "CKItem", "Copy", "File: (" + oldDestination + ") copied to: " + newDocUrl);
                                            return true;
                                        }
                                        else
                                        {
                                            CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Copy", "File: (" + oldDestination + ") failed during copy to: " + topo.VerbalFolderName);
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Copy", "File: (" + oldDestination + ") not copied to:" + topo.VerbalFolderName + "due to missing meatadata");
                                        return false;
                                    }
                                }
                            default:
                                CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Copy", "Copy from FileSystem to repository: " + destRepo.RepoType + " is not supported");
                                return false;
                        }
                    case "LDDM":
                        switch (destRepo.RepoType)
                        {
                            case "FileSystem":
                                string NewfilePath;
                                // LDDM sources are copied into the folder part of the destination.
                                // CheckIn is attempted first when AllowCheckIn is true, and a
                                // failed CheckIn aborts the copy. The item is not relinked
                                // afterwards.
                                NewfilePath = destinationPath.Remove(destinationPath.LastIndexOf("\\"));
                                if (this.CanCheckIn)
                                {
                                    bool preresult = CheckIn(false);
                                    if (preresult)
                                    {
                                        return this.CopyFileToLocal(NewfilePath) != "";
                                    }
                                    return false;
                                }
                                else
                                {
                                    return this.CopyFileToLocal(NewfilePath) != "";
                                }
                            default:
                                CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Copy", "Copy from LDDM to " + destRepo.RepoType + " not supported");
                                return false;
                        }
                    case "SPS2003":
                        switch (destRepo.RepoType)
                        {
                            case "FileSystem":
                            case "CorrelateFiles":
                                if (destRepo.RepoType == "CorrelateFiles")
                                {
                                    destinationPath = destinationPath + @"TempFiles\";
                                }
                                // SPS2003 to file system: the document is fetched into the folder,
                                // the item is relinked to the local file, and RenameFileName then
                                // gives it fileName. That rename makes a second copy and deletes
                                // the fetched file.
                                string checkedOutPath = CopyFileToLocal(destinationPath);
                                if (checkedOutPath == "") return false;
                                if (!ChangeDocumentItem("FileSystem", checkedOutPath))
                                {
                                    CKLog.Log(CKLog.CKLogType.Error, "CKItem", "Copy", "Copying item failed, could not change item references");
                                    return false;
                                }
                                if (!RenameFileName(fileName))
                                {
                                    CKLog.Log(CKLog.CKLogType.Error, "CKItem", "Copy", "Copying item failed, file name not renamed");
                                    return false;
                                }
                                CKLog.Log(CKLog.CKLogType.Info, "CKItem", "Copy", "File (" + oldDestination + ") is copied to " + checkedOutPath);
                                return true;
                            case "LDDM":
                                return false;
                            case "SPS2003":
                                {
                                    // Takes a local view of the document through the add-in node.
                                    // That local path is the source for the upload below.
                                    string destPath = this.GetLocalPath();
                                    destPath.Remove(destPath.LastIndexOf("\\"));

                                    ISharePoint2AddIn sps = _item.KMap["SharePoint2AddIn"] as ISharePoint2AddIn;
                                    String newDocUrl = "";
                                    CKMetadataDef metaDef = topo.MetaDataDef;
                                    if (metaDef != null && oldDestination.Length > 0)
                                    {
                                        // The document name is the last '/' segment of the old
                                        // path, cut at its first ';'. Example: '/lib/a.doc;1'
                                        // gives 'a.doc;1' and then 'a.doc', which is appended to
                                        // the destination URL and used for the relink.
                                        string[] documentToMove = oldDestination.Split('/');
                                        string lastOne = documentToMove[documentToMove.Length - 1];
                                        string[] documentName = lastOne.Split(';');
                                        destinationPath = destinationPath + documentName[0];
                                        newDocUrl = sps.UploadToWSS(destinationPath, destPath, copyMetadata.Metadata);
                                        if (newDocUrl != null && newDocUrl != "")
                                        {
                                            this.ChangeDocumentItem(destRepo.RepoType, topo.RelativeURL + "/" + documentName[0]);
                                            CKLog.Log(CKLog.CKLogType.Info, "CKItem", "Copy", "File: (" + oldDestination + ") copied to: " + newDocUrl);
                                            return true;
                                        }
                                        else
                                        {
                                            CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Copy", "File: (" + oldDestination + ") failed during copy to: " + topo.VerbalFolderName);
                                            return false;
                                        }
                                    }
                                    return false;
                                }
                            default:
                                CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Move", "Move from SPS2003 to " + destRepo.RepoType + " not supported");
                                return false;
                        }
                    default:
                        // Source types without a case here, such as Notes, SPS2001, Unknown or the
                        // empty string, are logged and refused.
                        CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Copy", "Failed to copy file because from repository: " + this.RepoType + " is not supported");
                        return false;
                }
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKItem", "Copy", "Failed to copy file because: " + e.Message);
                return false;
            }
        }
        
        /// <summary>
        /// Method for moving item to desired topology resource
        /// </summary>
        /// <param name="topo">The topology resource to move the item to</param>
        /// <param name="fileName">Name of the item to be moved</param>
        /// <param name="moveMetadata">The Metadata the item is to be persisted with</param>
        /// <returns>A bool value indicating success or failure 
        /// true: if items is moved is success
        /// false: if items is moved is failure
        /// </returns>
        public bool Move(CKTopologyResource topo, string fileName, CKMetadata moveMetadata)
        {
            // Follows Copy's structure, but for file-system sources it deletes the original after
            // relinking. It refuses to act when CKUtil.IsFileLocked reports the source as locked.
            // Sources of type SPS2003 are never moved, and every destination logs and returns
            // false for them.
            try
            {
                string destinationPath = topo.AbsolutURL;
                string source = this.RepoType;
                CKRepository destRepo = CKUtil.Repos.FindTypeByUrl(destinationPath);
                // A blank AbsolutePath is only logged at Debug level; the method still continues
                // into the switch.
                if (this.AbsolutePath == "" && source != "Embedded")
                {
                    CKLog.Log(CKLog.CKLogType.Debug, "CKItem", "Move", "Item.AbsolutePath is blank");
                }
                
                string oldDestination = this.AbsolutePath;
                CKFields properties = this.ItemProperties;
                CKField fldIsTemplate = properties.GetFieldByName("IsTemplate");
                CKField fldToBeSave = properties.GetFieldByName("ToBeSaved");

                // As in Copy, both custom properties must exist, and both flags are cleared before
                // any file is touched.
                if (fldIsTemplate == null)
                {
                    CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Move", "Attribute 'IsTemplate' is null.");
                    return false;
                }
                else if (fldToBeSave == null)
                {
                    CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Move", "Attribute 'ToBeSaved' is null.");
                    return false;
                }
                try
                {
                    if (Convert.ToBoolean(fldIsTemplate.Value))
                    { fldIsTemplate.Value = false; }
                    if (Convert.ToBoolean(fldToBeSave.Value))
                    { fldToBeSave.Value = false; }
                }
                catch (Exception ex)
                {
                    CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Move", ex.Message);
                }

                switch (source)
                {
                    case "Embedded":
                        switch (destRepo.RepoType)
                        {
                            case "FileSystem":
                            case "CorrelateFiles":
                                string targetToEmbbed;
                                if (destRepo.RepoType == "CorrelateFiles")
                                {
                                    targetToEmbbed = destinationPath + @"TempFiles";
                                }
                                else
                                {
                                    targetToEmbbed = destinationPath;
                                }
                                // Embedded sources are saved to the folder under their display
                                // name. The item is relinked to that file, which has the same
                                // effect as Copy for this source type.
                                string newfilePathEmbbed = CopyFileToLocal(targetToEmbbed);
                                if (ChangeDocumentItem("FileSystem", newfilePathEmbbed))
                                {
                                    CKLog.Log(CKLog.CKLogType.Info, "CKItem", "Move", "File (" + this.AbsolutePath + ") is moved to " + newfilePathEmbbed);
                                    return true;                                    
                                }
                                else
                                {
                                    CKLog.Log(CKLog.CKLogType.Error, "CKItem", "Move", "Could not move file to " + newfilePathEmbbed);
                                    return false;
                                }
                            default:
                                CKLog.Log(CKLog.CKLogType.Warning, "CKItem", "Move", "Move from Embedded to repository: " + destRepo.RepoType + " is not supported");
                                return false;
                        }
                    case "FileSystem":
                    case "CorrelateFiles":
                        if (!CKUtil.IsFileLocked(this.AbsolutePath))
                        {
                            switch (destRepo.RepoType)
                            {
                                case "FileSystem":
                                case "CorrelateFiles":
                                    if (destRepo.RepoType == "CorrelateFiles")
                                    {
                                        destinationPath = destinationPath + @"TempFiles\" + fileName;
                                    }
                                    else
                                    {
                                        destinationPath = destinationPath + fileName;
                                    }
                                    // The same collision check as in Copy, so an existing target
                                    // file gets another name instead of making File.Copy throw.
                                    if (File.Exists(destinationPath))
                                    {
                                        string targetName = CKUtil.GetFilename(destinationPath);
                                        string path = destinationPath.Remove(destinationPath.LastIndexOf("\\") + 1);
                                        string newName = CKUtil.CheckName(targetName, path);
                                        if (targetName != newName)
                                        {
                                            destinationPath = path + newName;
                                        }
                                    }
                                    string newfilePath = CopyFileToLocal(destinationPath);
                                    if (newfilePath == "") return false;
                                    // The original is deleted even when ChangeDocumentItem reports
                                    // false. A failed delete is only logged, and true is still
                                    // returned, leaving both files in place.
                                    if (ChangeDocumentItem("FileSystem", newfilePath))
                                    {
                                        CKLog.Log(CKLog.CKLogType.Info, "CKKMap", "Move", "File (" + this.AbsolutePath + ") is moved to " + newfilePath);
                                    }
                                    try
                                    {
                                        File.Delete(oldDestination);
                                    }
                                    catch (Exception ed)
                                    {
                                        CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "Move", "Move could not delete the old file(" + oldDestination + ") after file copy completed because: " + ed.Message);
                                    }
                                    return true;
                                case "SPS2003":
                                    ISharePoint2AddIn wssaddin = this._corax.KMap["SharePoint2Addin"] as ISharePoint2AddIn;
                                    CKMetadataDef metaDef = topo.MetaDataDef;
                                    if (metaDef != null)
                                    {
                                        // Uploading to SPS2003 relinks the item to the library URL
                                        // but does not delete the local original.
                                        String newDocUrl = wssaddin.UploadToWSS(topo.AbsolutURL + fileName, oldDestination, moveMetadata.Metadata);                                        
                                        if (newDocUrl == null || newDocUrl == "") return false;
                                        this.ChangeDocumentItem(destRepo.RepoType, topo.RelativeURL + "/" + fileName);
                                    }
                                    else return false;
                                    CKLog.Log(CKLog.CKLogType.Info, "CKKMap", "Move", "Move complete");
                                    return true;
                                default:
                                    CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Move()", "Move to, repoType not supported");
                                    return false;
                            }
                        }
                        else
                        {
                            CKLog.Log(CKLog.CKLogType.Error,"CKKMap", "Move","The file ("+ this.AbsolutePath +") you are trying to move are locked by an other prosess and move is aborted");
                            return false;
                        }
                    case "SPS2003":
                        switch (destRepo.RepoType)
                        {
                            case "FileSystem":
                            case "LDDM":
                                CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Move", "Move from SPS2003 to " + destRepo.RepoType + " not supported");
                                return false;
                            case "SPS2003":
                                CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Move", "Move from SPS2003 to " + destRepo.RepoType + " not supported");
                                return false;
                            default:
                                CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Move", "Move from SPS2003 to " + destRepo.RepoType + " not supported");
                                return false;
                        }
                    default:
                        CKLog.Log(CKLog.CKLogType.Warning, "CKKMap", "Move", "Move from " + source + "to " + destRepo.RepoType + " not supported");
                        return false;
                }
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKKMap", "Move", "Move failed because: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Method for moving item to desired destination path and CKRepository
        /// </summary>
        /// <param name="destinationPath">The destination path to save the item to</param>
        /// <returns></returns>
        public bool Move(string destinationPath)
        {
            // Acts only when the ToBeSaved property is true. With an empty destination it uses a
            // TempFiles folder under the user's application-data directory, creating it when
            // missing. File-system targets are copied, relinked and the original deleted; LDDM
            // targets only clear the flag; other types do nothing. Returns true also when nothing
            // was moved.
            try
            {
                CKFields properties = this.ItemProperties;
                CKField fldToBeSaved = properties.GetFieldByName("ToBeSaved");

                // ToBeSaved must exist and hold a boxed bool. A missing field or a value of
                // another type throws, and the catch turns that into false.
                if ((bool)fldToBeSaved.Value)
                {
                    if (destinationPath == "")
                    {
                        string targetpath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Correlate\MyFiles\TempFiles";
                        if (!Directory.Exists(targetpath))
                        {
                            Directory.CreateDirectory(targetpath);
                        }
                        destinationPath = targetpath;
                    }
                    CKRepository destRepo = CKUtil.Repos.FindTypeByUrl(destinationPath);

                    switch (destRepo.RepoType)
                    {
                        case "FileSystem":
                        case "CorrelateFiles":
                            string oldPath = this.AbsolutePath;
                            // destinationPath here is a folder, so CopyFileToLocal keeps the
                            // item's display name plus extension and picks a free name. An empty
                            // result means the copy failed and nothing else is changed.
                            string newfilePath = CopyFileToLocal(destinationPath);
                            if (newfilePath == "") return false;
                            // The flag is cleared only after a successful copy, before the relink
                            // and the deletion of the old file. An exception from File.Delete is
                            // caught below and returns false, after the item has already been
                            // relinked.
                            fldToBeSaved.Value = false;
                            this.ChangeDocumentItem("FileSystem", newfilePath);
                            File.Delete(oldPath);
                            break;
                        case "LDDM":
                            fldToBeSaved.Value = false;
                            break;
                        default:
                            break;
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKItem", "Move", e.Message);
                return false;
            }
        }

        public string GetLocalPath()
        {
            // Asks the item's ISharePoint2Node add-in for a local view of the document and returns
            // the path it reports. Items without that node give an empty string; Copy from SPS2003
            // to SPS2003 uses this path as its upload source.
            string path;
            ISharePoint2Node snode = this._item.AddIn as ISharePoint2Node;
            if (snode != null)
            {
                path = snode.TakeLocal(CrTakeLocalAction.crTakeLocalView, 0);
            }
            else
            {
                path = "";
            }
            return path;
        }
     #endregion
    }
}
