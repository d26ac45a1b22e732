// Stand-in for the DMS metadata objects of the CorrelateAX control and its SharePoint add-in, which can't be had here:
// a document library's metadata definition (sets of typed fields) read from a small definition file, and the
// metadata values of a document or map. A definition file looks like
//   <metadata default="Contract"><set name="Contract"><field name="Customer" type="String" required="yes"/>
//   <field name="Amount" type="Integer" min="0" max="1000"/></set></metadata>
// where type is a CrMetadataType name without its "CrMDT_" prefix.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using CorrelateAXLib;

namespace CorrelateAXStandIn
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class MetadataDefStandIn : ICorAxMetadataDef
    {
        private readonly MetadataDefSetsStandIn _sets;

        public MetadataDefStandIn(XmlElement definition)
        {
            _sets = new MetadataDefSetsStandIn(definition.SelectNodes("set").Cast<XmlElement>().Select(s => new MetadataDefSetStandIn(s)).ToList());
            DefaultSet = definition.GetAttribute("default");
        }

        public CorAxMetadataDefSets DefinitionSets { get { return _sets; } }
        public string DefaultSet { get; private set; }

        public ICorAxMetadata CreateMetadata(int SetIndex, bool ReadOnly)
        {
            return new MetadataStandIn(_sets, _sets.List[SetIndex].Name);
        }
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class MetadataDefSetsStandIn : CorAxMetadataDefSets
    {
        internal readonly List<MetadataDefSetStandIn> List;

        public MetadataDefSetsStandIn(List<MetadataDefSetStandIn> sets) { List = sets; }

        public int Count { get { return List.Count; } }

        /// <summary>A set by its name, or by its one-based number.</summary>
        public ICorAxMetadataDefSet this[object Index]
        {
            get { return Index is string ? List.First(s => s.Name == (string)Index) : List[Convert.ToInt32(Index) - 1]; }
        }

        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class MetadataDefSetStandIn : CorAxMetadataDefSet
    {
        internal readonly List<MetadataFieldDefStandIn> FieldDefs;

        public MetadataDefSetStandIn(XmlElement set)
        {
            Name = set.GetAttribute("name");
            FieldDefs = set.SelectNodes("field").Cast<XmlElement>().Select(f => new MetadataFieldDefStandIn(f)).ToList();
        }

        public string Name { get; private set; }
        public IEnumerable Fields { get { return FieldDefs; } }
    }

    /// <summary>A typed field; Validate answers the control's validation codes.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class MetadataFieldDefStandIn : CorAxMetadataFieldDef
    {
        private const int Ok = 0, RequiredField = 1, NotInRange = 256, TypeNotValid = 4096, UnknownError = 268435456;
        private readonly bool _required;
        private readonly string _min, _max;

        public MetadataFieldDefStandIn(XmlElement field)
        {
            Name = field.GetAttribute("name");
            Type = (CrMetadataType)Enum.Parse(typeof(CrMetadataType), "CrMDT_" + field.GetAttribute("type"));
            _required = field.GetAttribute("required") == "yes";
            _min = field.GetAttribute("min");
            _max = field.GetAttribute("max");
        }

        public string Name { get; private set; }
        public CrMetadataType Type { get; private set; }

        public object Validate(string EndMessage, CorAxMetadataField Field, CorAxMetadataFieldDef FieldDef)
        {
            object value = Field == null ? null : Field.Value;
            if (value == null || value.ToString() == "")
                return _required ? RequiredField : Ok;
            try
            {
                switch (Type)
                {
                    case CrMetadataType.CrMDT_Integer:
                    case CrMetadataType.CrMDT_Real:
                        double number;
                        if (!double.TryParse(value.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                            || (Type == CrMetadataType.CrMDT_Integer && number != Math.Floor(number)))
                            return TypeNotValid;
                        if ((_min != "" && number < double.Parse(_min, CultureInfo.InvariantCulture))
                            || (_max != "" && number > double.Parse(_max, CultureInfo.InvariantCulture)))
                            return NotInRange;
                        return Ok;
                    case CrMetadataType.CrMDT_DateTime:
                    case CrMetadataType.CrMDT_DateOnly:
                    case CrMetadataType.CrMDT_TimeOnly:
                        DateTime date;
                        return value is DateTime || DateTime.TryParse(value.ToString(), CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? Ok : TypeNotValid;
                    case CrMetadataType.CrMDT_Boolean:
                        bool flag;
                        return value is bool || bool.TryParse(value.ToString(), out flag) ? Ok : TypeNotValid;
                    default:
                        return Ok;
                }
            }
            catch (Exception)
            {
                return UnknownError;
            }
        }
    }

    /// <summary>The metadata values of a document or map, one field for each field of its set, in the set's order.</summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class MetadataStandIn : CorAxMetadata
    {
        private readonly MetadataDefSetsStandIn _sets;
        private readonly MetadataFieldsStandIn _fields;

        public MetadataStandIn(MetadataDefSetsStandIn sets, string setName)
        {
            _sets = sets;
            DefinitionSetName = setName;
            _fields = new MetadataFieldsStandIn(((MetadataDefSetStandIn)sets[setName]).FieldDefs.Select(f => new MetadataFieldStandIn(f.Name)).ToList());
        }

        public string DefinitionSetName { get; private set; }
        public CorAxMetadataDefSets Definition { get { return _sets; } }
        public CorAxMetadataFields MetadataFields { get { return _fields; } }

        /// <summary>The values by field name, to keep them with a document.</summary>
        public Dictionary<string, object> Values
        {
            get { return _fields.List.Where(f => f.Value != null).ToDictionary(f => f.Name, f => f.Value); }
            set { foreach (MetadataFieldStandIn field in _fields.List) field.Value = value.ContainsKey(field.Name) ? value[field.Name] : null; }
        }
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class MetadataFieldsStandIn : CorAxMetadataFields
    {
        internal readonly List<MetadataFieldStandIn> List;

        public MetadataFieldsStandIn(List<MetadataFieldStandIn> fields) { List = fields; }

        public IEnumerator GetEnumerator() { return List.GetEnumerator(); }
        public void Add(CorAxMetadataField pFields) { throw new NotSupportedException(); }
        public void Remove(object Index) { throw new NotSupportedException(); }
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class MetadataFieldStandIn : CorAxMetadataField
    {
        public MetadataFieldStandIn(string name) { Name = name; }

        public string Name { get; private set; }
        public object Value { get; set; }
    }
}
