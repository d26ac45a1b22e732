/*
 * Fills this resource collection on first call by asking the parent for its files. It only acts
 * when the parent is a CKTopologyResource, and never acts twice.
 */
using System.Windows;

namespace Correlate.NET
{
    public class CKDocumentResources : CKResources
    {
        public CKDocumentResources(CKResource parent) : base(parent) {
        }

        public void Populate() {
            if (!_ispopulated) {
                CKTopologyResource res = _parent as CKTopologyResource;
                if (res != null) {
                    res.GetFiles("", res);
                    _ispopulated = true;
                }
            }
        }
      
    }

}
