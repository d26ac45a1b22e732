namespace SPTaxonomyClient.Taxonomy
{
    /// <summary>
    /// Term definition
    /// </summary>
    public class TermDefinition
    {
        /// <summary>
        /// store text
        /// </summary>
        private string _value;

        /// <summary>
        /// store default language setting
        /// </summary>
        private bool _isDefaultForLanguage;

        /// <summary>
        /// get and set text
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// get and set default language setting
        /// </summary>
        public bool IsDefaultForLanguage
        {
            get { return _isDefaultForLanguage; }
            set { _isDefaultForLanguage = value; }
        }

        /// <summary>
        /// get language setting (fixed to English)
        /// </summary>
        public int Language
        {
            get { return 1033; }
        }
    }
}
