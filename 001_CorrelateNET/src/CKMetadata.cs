namespace Correlate.NET
{
    /// <summary>
    /// Meta definition set - primarily used internally.
    /// </summary>
    public class CKMetadata : CKFields
    {
        private CorrelateAXLib.ICorAxMetadata _meta;
        private CorrelateAXLib.ICorAxMetadataDefSet _metdef;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of CKMetaData
        /// </summary>
        /// <param name="meta">The meta.</param>
        /// <param name="metdef">The metdef.</param>
        public CKMetadata(CorrelateAXLib.ICorAxMetadata meta, CorrelateAXLib.ICorAxMetadataDefSet metdef)
            : base()
        {
            _meta = meta;
            _metdef = metdef;

            // Get the fields
            if (_meta != null)
            {
                var fieldDefs = metdef.Fields.GetEnumerator();

                CorrelateAXLib.ICorAxMetadataFieldDef fieldDef;
                foreach (CorrelateAXLib.ICorAxMetadataField field in meta.MetadataFields)
                {
                    fieldDefs.MoveNext();
                    fieldDef = fieldDefs.Current as CorrelateAXLib.ICorAxMetadataFieldDef;
                    Add(new CKField(field.Name, fieldDef, field));
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the attribute Field - this is a collection of attribute names and values
        /// </summary>
        public CorrelateAXLib.ICorAxMetadata Metadata
        {
            get
            {
                return _meta;
            }
        }

        /// <summary>
        /// Gets the attribute Definition Field - this is used to return the general setup for the question being used
        /// Eg, Required , Display etc
        /// </summary>
        public CorrelateAXLib.ICorAxMetadataDefSet Definiton
        {
            get
            {
                return _metdef;
            }
        }
    }
}
