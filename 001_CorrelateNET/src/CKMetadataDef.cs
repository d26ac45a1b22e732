/*
 * Wraps a metadata definition, exposing the names of its definition sets and creating metadata for
 * a set chosen by name or the default.
 */
using System;
using CorrelateAXLib;

namespace Correlate.NET
{
    public class CKMetadataDef
    {
        private ICorAxMetadataDef _metadef;



        public CKMetadataDef(ICorAxMetadataDef def)
        {
            this._metadef = def;
        }
        /// <summary>
        /// Returns the description of the metadata in each of the sets 
        /// </summary>
        public String[] DefinitionSets
        {
            get
            {
                String[] sets = null;
                ICorAxMetadataDefSets defSets= this._metadef.DefinitionSets;
                // The array is sized from Count and filled in enumeration order, so each name's
                // index matches the set's position.
                sets = new String[defSets.Count];
                int i = 0;
                foreach (ICorAxMetadataDefSet set in defSets)
                {
                    sets[i] = set.Name;
                    i++;
                }

                return sets;
            }
        }

        public CKMetadata CreateMetadata(String setName)
        {
            // Only an empty string selects the default set; null is compared as is and matches no
            // named set.
            if (setName == "") //use default if not specified
            {
                setName = this._metadef.DefaultSet;
            }

            CorAxMetadataDefSets defSets= this._metadef.DefinitionSets;
            var setIndex = 0;

            // CreateMetadata takes the set's position, so setIndex counts the sets as they are
            // enumerated. For example, a match on the third set passes index 2.
            foreach (CorAxMetadataDefSet set in defSets)
            {
                if(setName  == set.Name)
                {
                    return new CKMetadata(this._metadef.CreateMetadata(setIndex, false), set);
                }
                setIndex++;
            }

            // Returned when no set name matches exactly; the comparison is case-sensitive.
            return null;
        }
    }
}
