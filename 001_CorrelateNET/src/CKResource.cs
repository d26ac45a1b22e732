/*
 * A named node in a parent-linked tree; subclasses walk Parent upward to find their repository.
 */
using System;
using CorrelateAXLib;

namespace Correlate.NET
{
    /// <summary>
    /// Summary description for CKResource.
    /// </summary>
    public class CKResource
    {
        CKResource _parent;
        String _name;

        public CKResource(string name, CKResource parent)
        {
            _name = name;
            _parent = parent;
        }

        public String Name
        {
            set
            {
                _name = value;
            }

            get
            {
                // A null name reads as an empty string.
                if (_name != null)
                    return _name;
                else
                    return "";
            }
        }

        public CKResource Parent
        {
            get
            {
                return _parent;
            }
        }
    }
}
