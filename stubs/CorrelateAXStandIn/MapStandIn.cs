// Stand-in for the map engine inside the CorrelateAX control (KMap, Item, Items, Format, Find, CustomAttrDefs),
// which can't be had here: a plain in-memory map. A root item per map, children appended in order, each item with a
// relation, a type (text, hyperlink with path, picture with path, custom with clsid and custom path), custom
// attributes whose definitions the map shares, and a colour. Xml is <cor_cf ...>...</cor_cf>, and Open, Save,
// SaveAs and SaveCopyAs write and read that XML to a file. Add-ins are handed out by name, case-insensitively.
// Members that no job calls throw NotSupportedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using CorrelateAXLib;

namespace CorrelateAXStandIn
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class MapStandIn : KMap
    {
        private readonly CorrelateAXStandIn _control;
        private readonly Dictionary<string, object> _addIns = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        internal CustomAttrDefsStandIn Defs;
        internal Dictionary<string, object> Attributes;
        private ItemStandIn _root;
        private string _filePath = "";

        public MapStandIn(CorrelateAXStandIn control)
        {
            _control = control;
            AddAddIn("SharePoint2AddIn", new SharePoint2AddInStandIn());
            New(null);
        }

        /// <summary>Hands out an add-in object under a name, as the control loads its add-ins.</summary>
        public void AddAddIn(string name, object addIn)
        {
            _addIns[name] = addIn;
            if (addIn is SharePoint2AddInStandIn)
                ((SharePoint2AddInStandIn)addIn).Map = this;
        }

        /// <summary>The add-in that keeps the SharePoint documents the map and its items stand for.</summary>
        internal SharePoint2AddInStandIn SharePoint { get { return this["SharePoint2AddIn"] as SharePoint2AddInStandIn; } }

        // A map on the SharePoint site is read and written through the add-in's store.
        private string LocalFile(string path)
        {
            return path.Contains("://") ? SharePoint.LocalPath(path) : path;
        }

        internal ItemStandIn Selected;

        public bool IsNew { get { return _filePath == ""; } }
        public string FilePath { get { return _filePath; } }
        public string Path { get { return _filePath; } }
        public string Title { get { return _filePath.Substring(_filePath.LastIndexOfAny(new[] { '\\', '/' }) + 1); } }
        public object Metadata { get; set; }
        public CustomAttrDefs CustomAttrDefs { get { return Defs; } }
        public object CorrelateAX { get { return _control; } }
        public Item Root { get { return _root; } }
        public Item SelectedItem { get { return Selected; } }
        public Find Find { get; private set; }
        public object this[string AddInName] { get { object addIn; return _addIns.TryGetValue(AddInName, out addIn) ? addIn : null; } }

        public void New(object Flags)
        {
            Defs = new CustomAttrDefsStandIn(this);
            Attributes = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            _root = new ItemStandIn(this, null, CrItemType.crStringItem, "");
            Find = new FindStandIn();
            Selected = null;
            Metadata = null;
            _filePath = "";
        }

        public void Open(string Path, object Flags, object Password)
        {
            var doc = new XmlDocument();
            doc.LoadXml(File.ReadAllText(LocalFile(Path)));
            New(null);
            XmlElement top = doc.DocumentElement;
            foreach (XmlElement def in top.SelectNodes("def"))
            {
                Defs.New(def.GetAttribute("name"), (CrCustomAttributeType)int.Parse(def.GetAttribute("type")), def.GetAttribute("list"));
            }
            ReadAttributes(top, Attributes);
            _root = ItemStandIn.Read(this, null, (XmlElement)top.SelectSingleNode("item"));
            _filePath = WindowsPath(Path);
        }

        public void Save()
        {
            if (_filePath == "")
                throw new InvalidOperationException("The map has not been saved yet.");
            Write(_filePath);
        }

        public void SaveAs(object FileName, object Flags)
        {
            Write(FileName.ToString());
            _filePath = WindowsPath(FileName.ToString());
        }

        public void SaveCopyAs(object File, object Flags) { Write(File.ToString()); }

        public object get_CustomAttribute(string Name) { return GetAttribute(Attributes, Name); }
        public void set_CustomAttribute(string Name, object RHS) { SetAttribute(Attributes, Name, RHS); }


        // The control names files the Windows way; MONO_IOMAP=all lets such paths work here.
        private static string WindowsPath(string path)
        {
            return path.Contains("://") ? path : path.Replace('/', '\\');
        }

        private void Write(string path)
        {
            var sb = new StringBuilder("<cor_cf version=\"1\">");
            using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
            {
                foreach (CustomAttrDefStandIn def in Defs.List)
                {
                    w.WriteStartElement("def");
                    w.WriteAttributeString("name", def.Name);
                    w.WriteAttributeString("type", ((int)def.Type).ToString());
                    w.WriteAttributeString("list", def.ListValues);
                    w.WriteEndElement();
                }
                WriteAttributes(w, Attributes);
                _root.Write(w);
            }
            File.WriteAllText(LocalFile(path), sb.Append("</cor_cf>").ToString());
        }

        internal object GetAttribute(Dictionary<string, object> values, string name)
        {
            Defs.Get(name);
            object value;
            return values.TryGetValue(name, out value) ? value : null;
        }

        internal void SetAttribute(Dictionary<string, object> values, string name, object value)
        {
            Defs.Get(name);
            values[name] = value;
        }

        internal static void WriteAttributes(XmlWriter w, Dictionary<string, object> values)
        {
            foreach (KeyValuePair<string, object> value in values.Where(v => v.Value != null))
            {
                w.WriteStartElement("attr");
                w.WriteAttributeString("name", value.Key);
                w.WriteAttributeString("type", value.Value.GetType().FullName);
                w.WriteString(Convert.ToString(value.Value, CultureInfo.InvariantCulture));
                w.WriteEndElement();
            }
        }

        internal static void ReadAttributes(XmlElement e, Dictionary<string, object> values)
        {
            foreach (XmlElement a in e.SelectNodes("attr"))
            {
                values[a.GetAttribute("name")] = Convert.ChangeType(a.InnerText, Type.GetType(a.GetAttribute("type")), CultureInfo.InvariantCulture);
            }
        }

        internal IEnumerable<ItemStandIn> AllItems()
        {
            return _root.SelfAndDescendants();
        }
    }

    /// <summary>A text or relation item; the other kinds are the classes below, so an item casts only to its own kind.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class ItemStandIn : Item
    {
        private readonly MapStandIn _map;
        internal ItemStandIn ParentItem;
        internal readonly List<ItemStandIn> ChildItems = new List<ItemStandIn>();
        internal readonly Dictionary<string, object> Attributes = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly FormatStandIn _format = new FormatStandIn();
        private ItemStandIn _relation;
        private CrItemType _type;
        private string _path = "";
        private string _clsId = "";
        private string _customPath = "";

        internal ItemStandIn(MapStandIn map, ItemStandIn parent, CrItemType type, string name)
        {
            _map = map;
            ParentItem = parent;
            _type = type;
            Name = name;
            if (type != CrItemType.crRelationItem)
                _relation = new ItemStandIn(map, this, CrItemType.crRelationItem, "");
        }

        public KMap KMap { get { return _map; } }
        public Item Parent { get { return ParentItem; } }
        public Items Children { get { return new ItemsStandIn(ChildItems); } }
        public Item Relation { get { return _relation; } }
        public CrItemType Type { get { return _type; } }
        public Format Format { get { return _format; } }
        public string Name { get; set; }
        public bool Selected { get { return _map.Selected == this; } }
        public object _Node { get { return this; } }
        public virtual object AddIn { get { return null; } }
        public bool HasMetadata { get { return Metadata != null; } }
        public virtual object Metadata { get; set; }
        public string Path { get { return _type == CrItemType.crHyperlinkItem || _type == CrItemType.crPictureItem ? _path : ""; } }
        /// <summary>
        /// Embedded is fixed at false in this stub, where Embed and EmbedPic throw, so no item here
        /// is ever embedded; the control itself can embed items.
        /// </summary>
        public bool Embedded { get { return false; } }
        public string PicPath { get { return _type == CrItemType.crPictureItem ? _path : ""; } }
        public string ClsId { get { return _clsId; } }
        public string CustomPath { get { return _customPath; } }

        public string Xml
        {
            get
            {
                var sb = new StringBuilder("<cor_cf version=\"1\">");
                using (XmlWriter w = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true, ConformanceLevel = ConformanceLevel.Fragment }))
                {
                    Write(w);
                }
                return sb.Append("</cor_cf>").ToString();
            }
        }

        /// <summary>The item's own attributes: its path and those an add-in set on it.</summary>
        public object this[string Name]
        {
            get
            {
                object value;
                if (Name.Equals("Path", StringComparison.OrdinalIgnoreCase))
                    return _type == CrItemType.crCustomItem ? _customPath : _path;
                var node = AddIn as SharePoint2NodeStandIn;
                if (node != null && node.Attribute(Name) != null)
                    return node.Attribute(Name);
                return Attributes.TryGetValue(Name, out value) ? value : null;
            }
        }

        /// <summary>File attributes of a hyperlink's target; a missing file throws, so the item shows as a broken link.</summary>
        public object this[CrFileAttribute Attribute] { get { return get_FileAttribute(Attribute); } }

        public object get_FileAttribute(CrFileAttribute Attibute)
        {
            if (Attibute != CrFileAttribute.crFileAttributeSystem)
                throw new NotSupportedException();
            if (Directory.Exists(_path))
                return (int)CrFileAttribute.crFileAttributeDirectory;
            if (File.Exists(_path))
                return (int)CrFileAttribute.crFileAttributeArchive;
            throw new FileNotFoundException("The link's target is missing.", _path);
        }

        public void SetAttribute(string Name, object Value, object Flags) { Attributes[Name] = Value; }
        public object get_CustomAttribute(string Name) { return _map.GetAttribute(Attributes, Name); }
        public void set_CustomAttribute(string Name, object RHS) { _map.SetAttribute(Attributes, Name, RHS); }

        public Item NewChild(CrItemType Type, object Name, object Arg1, object Arg2)
        {
            var child = Create(_map, this, Type);
            child.ChangeTo(Type, Name, Arg1, Arg2);
            ChildItems.Add(child);
            return child;
        }

        /// <summary>Changes the item; one of another kind takes its place, keeping its relation, children, attributes and colour.</summary>
        public Item ChangeTo(CrItemType Type, object Name, object Arg1, object Arg2)
        {
            ItemStandIn item = Create(_map, ParentItem, Type);
            if (item.GetType() == GetType())
                item = this;
            else if (ParentItem == null)
                throw new InvalidOperationException("The root item can't be changed to another kind.");
            else
            {
                item._relation = _relation;
                _relation.ParentItem = item;
                item._format.Color = _format.Color;
                foreach (KeyValuePair<string, object> value in Attributes)
                    item.Attributes[value.Key] = value.Value;
                foreach (ItemStandIn child in ChildItems)
                    child.ParentItem = item;
                item.ChildItems.AddRange(ChildItems);
                ParentItem.ChildItems[ParentItem.ChildItems.IndexOf(this)] = item;
                if (_map.Selected == this)
                    _map.Selected = item;
            }
            item._type = Type;
            item.Name = Name == null ? "" : Name.ToString();
            item._path = item._clsId = item._customPath = "";
            if (Type == CrItemType.crHyperlinkItem || Type == CrItemType.crPictureItem)
                item._path = Arg1 == null ? "" : Arg1.ToString();
            else if (Type == CrItemType.crCustomItem)
            {
                item._clsId = Arg1 == null ? "" : Arg1.ToString();
                item._customPath = Arg2 == null ? "" : Arg2.ToString();
            }
            return item;
        }

        internal static ItemStandIn Create(MapStandIn map, ItemStandIn parent, CrItemType type)
        {
            switch (type)
            {
                case CrItemType.crHyperlinkItem: return new HyperlinkItemStandIn(map, parent, type);
                case CrItemType.crPictureItem: return new PictureItemStandIn(map, parent, type);
                case CrItemType.crCustomItem: return new CustomItemStandIn(map, parent, type);
                default: return new ItemStandIn(map, parent, type, "");
            }
        }

        public void Delete()
        {
            if (ParentItem == null)
                throw new InvalidOperationException("The root item can't be deleted.");
            ParentItem.ChildItems.Remove(this);
            if (_map.Selected != null && _map.Selected.SelfAndAncestors().Contains(this))
                _map.Selected = null;
        }

        public void Select(object Option)
        {
            _map.Selected = (Option != null && (CrSelectOption)Convert.ToInt32(Option) == CrSelectOption.crSelectOff) ? null : this;
        }

        internal IEnumerable<ItemStandIn> SelfAndDescendants()
        {
            yield return this;
            foreach (ItemStandIn child in ChildItems)
                foreach (ItemStandIn item in child.SelfAndDescendants())
                    yield return item;
        }

        private IEnumerable<ItemStandIn> SelfAndAncestors()
        {
            for (ItemStandIn item = this; item != null; item = item.ParentItem)
                yield return item;
        }

        internal void Write(XmlWriter w)
        {
            w.WriteStartElement("item");
            w.WriteAttributeString("type", ((int)_type).ToString());
            w.WriteAttributeString("name", Name);
            w.WriteAttributeString("relation", _relation.Name);
            w.WriteAttributeString("color", _format.Color.ToString());
            w.WriteAttributeString("path", _path);
            w.WriteAttributeString("clsid", _clsId);
            w.WriteAttributeString("custompath", _customPath);
            MapStandIn.WriteAttributes(w, Attributes);
            foreach (ItemStandIn child in ChildItems)
                child.Write(w);
            w.WriteEndElement();
        }

        internal static ItemStandIn Read(MapStandIn map, ItemStandIn parent, XmlElement e)
        {
            var type = (CrItemType)int.Parse(e.GetAttribute("type"));
            var item = Create(map, parent, type);
            item.ChangeTo(type, e.GetAttribute("name"), type == CrItemType.crCustomItem ? e.GetAttribute("clsid") : e.GetAttribute("path"), e.GetAttribute("custompath"));
            item._relation.Name = e.GetAttribute("relation");
            item._format.Color = uint.Parse(e.GetAttribute("color"));
            MapStandIn.ReadAttributes(e, item.Attributes);
            foreach (XmlElement child in e.SelectNodes("item"))
                item.ChildItems.Add(Read(map, item, child));
            return item;
        }

        public Item Owner { get { throw new NotSupportedException(); } }
        public CrRelationDirection Direction { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public string RichText { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public CrButtonState ButtonState { get { throw new NotSupportedException(); } }
        public bool Displayed { get { throw new NotSupportedException(); } }
        public bool LockedItem { get { throw new NotSupportedException(); } }
        public bool LockedRelation { get { throw new NotSupportedException(); } }
        public bool PreventedAdditions { get { throw new NotSupportedException(); } }
        public bool HiddenHyperlink { get { throw new NotSupportedException(); } }
        public uint ProtectionFlags { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public bool ItemStatusRead { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public object DocVersions { get { throw new NotSupportedException(); } }
        public bool Used { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public bool PicEmbedded { get { throw new NotSupportedException(); } }
        public string PicSource { get { throw new NotSupportedException(); } }
        public object get_SubAttribute(string Name, string SubName) { throw new NotSupportedException(); }
        public void set_SubAttribute(string Name, string SubName, object RHS) { throw new NotSupportedException(); }
        public Item _InsertNode(object Node) { throw new NotSupportedException(); }
        public void MoveUnder(Item Parent, object Before) { throw new NotSupportedException(); }
        public void Activate() { throw new NotSupportedException(); }
        public void Expand(int Levels) { throw new NotSupportedException(); }
        public void MakeVisible() { throw new NotSupportedException(); }
        public void Refresh(object Flags) { throw new NotSupportedException(); }
        public void ShowPropsDialog(object ParentWindow, object Tab, object SingleTab) { throw new NotSupportedException(); }
        public Item Clear() { throw new NotSupportedException(); }
        public void SortChildren(object Flags) { throw new NotSupportedException(); }
        public void Link(string Path) { throw new NotSupportedException(); }
        public void Embed(string Path) { throw new NotSupportedException(); }
        public void SaveAs(string Path) { throw new NotSupportedException(); }
        public void LinkPic(string Path) { throw new NotSupportedException(); }
        public void EmbedPic(string Path, object KeepSource) { throw new NotSupportedException(); }
        public void SavePicAs(string Path) { throw new NotSupportedException(); }
        public void LinkCustom(string ClsId, string CustomPath) { throw new NotSupportedException(); }
        public void EmbedCustom(string ClsId, string CustomPath) { throw new NotSupportedException(); }
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class HyperlinkItemStandIn : ItemStandIn, HyperlinkItem
    {
        internal HyperlinkItemStandIn(MapStandIn map, ItemStandIn parent, CrItemType type) : base(map, parent, type, "") { }
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class PictureItemStandIn : ItemStandIn, PictureItem
    {
        internal PictureItemStandIn(MapStandIn map, ItemStandIn parent, CrItemType type) : base(map, parent, type, "") { }
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class CustomItemStandIn : ItemStandIn, CustomItem
    {
        internal CustomItemStandIn(MapStandIn map, ItemStandIn parent, CrItemType type) : base(map, parent, type, "") { }

        /// <summary>A SharePoint document's node, through the map's SharePoint add-in.</summary>
        public override object AddIn
        {
            get { return ClsId == SharePoint2NodeStandIn.ClsId ? new SharePoint2NodeStandIn(((MapStandIn)KMap).SharePoint, CustomPath) : null; }
        }

        /// <summary>A SharePoint document's metadata is the one the site keeps with it.</summary>
        public override object Metadata
        {
            get { return AddIn is SharePoint2NodeStandIn ? ((SharePoint2NodeStandIn)AddIn).Metadata : base.Metadata; }
            set { base.Metadata = value; }
        }
    }

    /// <summary>An item's children, one-based as the control counts them.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class ItemsStandIn : Items
    {
        private readonly List<ItemStandIn> _items;

        public ItemsStandIn(List<ItemStandIn> items) { _items = items; }

        public int Count { get { return _items.Count; } }
        public Item this[object Index] { get { return _items[Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return _items.ToList().GetEnumerator(); }
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class FormatStandIn : Format
    {
        public uint Color { get; set; }

        public string FontName { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public int FontSize { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public int Bold { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public int Italic { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public int Underline { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public void Clear() { throw new NotSupportedException(); }
    }

    /// <summary>Finds items whose name holds the text, in the map's order.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class FindStandIn : Find
    {
        public string Text { get; set; }
        public bool MatchCase { get; set; }
        public bool MatchWholeWord { get; set; }

        /// <summary>The first match after After, up to and including StopAt.</summary>
        public Item FindNext(Item After, Item StopAt)
        {
            var after = (ItemStandIn)After;
            bool started = false;
            foreach (ItemStandIn item in ((MapStandIn)after.KMap).AllItems())
            {
                if (started && IsMatch(item))
                    return item;
                if (item == StopAt)
                    break;
                started = started || item == after;
            }
            return null;
        }

        public bool IsMatch(Item Item)
        {
            StringComparison comparison = MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return MatchWholeWord ? Item.Name.Equals(Text, comparison) : Item.Name.IndexOf(Text ?? "", comparison) >= 0;
        }

        public bool MatchRelations { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public bool MatchItems { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public bool LookInContent { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public bool LookInCustomAttributes { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
    }

    /// <summary>The custom attribute definitions that a map and all its items share.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class CustomAttrDefsStandIn : CustomAttrDefs
    {
        private readonly MapStandIn _map;
        internal readonly List<CustomAttrDefStandIn> List = new List<CustomAttrDefStandIn>();

        public CustomAttrDefsStandIn(MapStandIn map) { _map = map; }

        public IEnumerator GetEnumerator() { return List.ToList().GetEnumerator(); }

        public CustomAttrDef New(string Name, CrCustomAttributeType Type, object ListValues)
        {
            if (string.IsNullOrEmpty(Name) || List.Any(d => d.Name.Equals(Name, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException("A custom attribute needs a new, non-empty name.", "Name");
            var def = new CustomAttrDefStandIn(_map, Name, Type, ListValues == null ? "" : ListValues.ToString());
            List.Add(def);
            return def;
        }

        public void Delete(string Name)
        {
            List.Remove(Get(Name));
            _map.Attributes.Remove(Name);
            foreach (ItemStandIn item in _map.AllItems())
                item.Attributes.Remove(Name);
        }

        internal CustomAttrDefStandIn Get(string name)
        {
            CustomAttrDefStandIn def = List.FirstOrDefault(d => d.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (def == null)
                throw new ArgumentException("No custom attribute is defined with the name " + name + ".", "Name");
            return def;
        }
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class CustomAttrDefStandIn : CustomAttrDef
    {
        private readonly MapStandIn _map;

        public CustomAttrDefStandIn(MapStandIn map, string name, CrCustomAttributeType type, string listValues)
        {
            _map = map;
            Name = name;
            Type = type;
            ListValues = listValues;
        }

        public string Name { get; private set; }
        public CrCustomAttributeType Type { get; private set; }
        public string ListValues { get; private set; }

        /// <summary>Whether the map or any of its items holds a value for it.</summary>
        public bool Used
        {
            get
            {
                return _map.Attributes.ContainsKey(Name) || _map.AllItems().Any(i => i.Attributes.ContainsKey(Name));
            }
        }
    }
}
