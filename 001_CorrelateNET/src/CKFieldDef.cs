using System;
using System.Collections.Generic;
using CorrelateAXLib;

namespace Correlate.NET
{
    public class CKFieldDef
    {
        private CKFieldValueType _type;
        private ICorAxMetadataFieldDef _metafielddef;
        private String _name = "";

        // field value types.  Note that we don't have a type for 'reference', since reference
        // is never stored in a field - instead field value is reference *to* a reference
        public enum CKFieldValueType
        {
            Undefined = 0,
            Bool = 1,
            Text = 2,
            Time = 3,
            Date = 4,
            DateTime = 5,
            Number = 6,
            List = 7
        }

        public CKFieldDef(String name, CKFieldValueType type)
        {
            _name = name;
            _type = type;
        }

        public CKFieldDef(String name, ICorAxMetadataFieldDef metafielddef)
        {
            _name = name;
            _metafielddef = metafielddef;
            _type = CKFieldValueType.Undefined;
        }

        /// <summary>
        /// Given the fields name and type (and optionally, the item/KMap the field belongs
        /// to for certain types of fields), determines its field value type 
        /// </summary>
        public static CKFieldValueType GetFieldValueType(String name, CKField.CKFieldType ftype, Item item, KMap kmap)
        {
            CKFieldValueType ret = CKFieldValueType.Undefined;

            switch (ftype)
            {
                case CKField.CKFieldType.CustomProperty:
                    // for custom attributes, we need item or kmap, to check custom attribute's actual type
                    if (item != null || kmap != null)
                    {
                        CustomAttrDefs defs = null;

                        if (item != null)
                            defs = item.KMap.CustomAttrDefs;
                        else if (kmap != null)
                            defs = kmap.CustomAttrDefs;

                        if (defs != null)
                        {
                            foreach (CustomAttrDef def in defs)
                            {
                                if (def.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                                {
                                    // found it. check the type
                                    ret = MapItemPropertyFieldValueType(def);
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Determine if the specified field is in use
        /// </summary>
        public Boolean GetFieldIsUsed(String name, CKField.CKFieldType ftype, Item item, KMap kmap)
        {
            Boolean ret = false;

            switch (ftype)
            {
                case CKField.CKFieldType.CustomProperty:
                    // for custom attributes, we need item or kmap, to check whether the custom attribute is used
                    if (item != null || kmap != null)
                    {
                        CustomAttrDefs defs = null;

                        if (item != null)
                            defs = item.KMap.CustomAttrDefs;
                        else if (kmap != null)
                            defs = kmap.CustomAttrDefs;
                        if (defs != null)
                        {
                            foreach (CustomAttrDef def in defs)
                            {
                                if (def.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                                {
                                    // found it.
                                    ret = def.Used;
                                    break;
                                }
                            }
                        }
                    }           
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Find the definition of the named custom property of the item's map, or of the map
        /// </summary>
        public static FieldDefinition GetFieldDefinition(Item item, KMap kmap, String name)
        {
            CustomAttrDefs defs = (item != null) ? item.KMap.CustomAttrDefs : (kmap != null) ? kmap.CustomAttrDefs : null;
            if (defs != null)
            {
                foreach (CustomAttrDef def in defs)
                {
                    if (def.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                        return new FieldDefinition(def);
                }
            }
            return null;
        }

        /// <summary>
        /// Map a CustomAttrDef type to an CKFieldValueType
        /// </summary>
        public static CKFieldValueType MapItemPropertyFieldValueType(CustomAttrDef def)
        {
            CKFieldValueType ret = CKFieldValueType.Undefined;

            switch (def.Type)
            {
                case CrCustomAttributeType.crCustomAttrTypeBoolean:
                    ret = CKFieldValueType.Bool;
                    break;
                case CrCustomAttributeType.crCustomAttrTypeTime:
                    ret = CKFieldValueType.Time;
                    break;
                case CrCustomAttributeType.crCustomAttrTypeDate:
                    ret = CKFieldValueType.Date;
                    break;
                case CrCustomAttributeType.crCustomAttrTypeNumber:
                    ret = CKFieldValueType.Number;
                    break;
                case CrCustomAttributeType.crCustomAttrTypeList:
                    ret = CKFieldValueType.List;
                    break;
                case CrCustomAttributeType.crCustomAttrTypeText:
                    ret = CKFieldValueType.Text;
                    break;
            }
            return ret;
        }



        public String Name
        {
            get { return _name; }
        }

        public CKFieldValueType Type
        {
            get 
            {
                if (_metafielddef != null) // if we were given a metafield def, pass thru
                {
                    switch (_metafielddef.Type)
                    {
                        case CrMetadataType.CrMDT_Boolean:
                            return CKFieldValueType.Bool;
                            
                        case CrMetadataType.CrMDT_DateOnly:
                            return CKFieldValueType.Date;
                           
                        case CrMetadataType.CrMDT_DateTime:
                            return CKFieldValueType.DateTime;
                        
                        case CrMetadataType.CrMDT_TimeOnly:
                            return CKFieldValueType.Time;

                        case CrMetadataType.CrMDT_Integer:   // distinction between integer and real is ignored
                        case CrMetadataType.CrMDT_Real:
                            return CKFieldValueType.Number;
                            
                        case CrMetadataType.CrMDT_String:
                            return CKFieldValueType.Text;
                            
                        case CrMetadataType.CrMDT_StringArray:
                            return CKFieldValueType.List;

                        default:
                            return CKFieldValueType.Undefined;
                         
                    }
                }
                else // else return our internal type
                {
                    return _type;
                }
            }
        }
    }
}
