/*
 * Holds CKField objects in insertion order for enumeration and lookup by name.
 */
using System;
using System.Windows;
using System.Collections;
using System.Collections.Generic;

namespace Correlate.NET
{
    public class CKFields :IEnumerable
    {
        private List<CKField> _list = new List<CKField>();
        public CKFields()
        {

        }

        public IEnumerator GetEnumerator()
        {            
            return _list.GetEnumerator();
        }

        public void Add(CKField field) {
            _list.Add(field);
        }

        /// <summary>
        /// Returns the first field, in insertion order, whose IsMe accepts the name, so among
        /// duplicates the earliest added wins. Returns null when none match.
        /// </summary>
        public CKField GetFieldByName(String name) {
            CKField field = null;
            foreach (CKField f in _list) {
                if (f.IsMe(name)) {
                    field = f;
                    break;
                }
            }
            return field;
        }


    }
}
