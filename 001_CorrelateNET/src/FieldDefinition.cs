using System;
using CorrelateAXLib;

namespace Correlate.NET
{
    /// <summary>
    /// The definition of a custom property as the map holds it (name, type and, for a list, its values)
    /// </summary>
    public class FieldDefinition
    {
        private CustomAttrDef _def;

        public FieldDefinition(CustomAttrDef def)
        {
            _def = def;
        }

        public CustomAttrDef Definition
        {
            get { return _def; }
        }
    }
}
