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
                var enumer = metdef.Fields.GetEnumerator();
                CKField fs;

                CorrelateAXLib.ICorAxMetadataFieldDef fdd;
                foreach (CorrelateAXLib.ICorAxMetadataField li in meta.MetadataFields)
                {
                    enumer.MoveNext();
                    fs = null;
                    fdd = enumer.Current as CorrelateAXLib.ICorAxMetadataFieldDef;
                    fs = new CKField(li.Name, fdd, li);
                    Add(fs);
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
