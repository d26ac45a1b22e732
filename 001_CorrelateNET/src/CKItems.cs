using System.Collections;
using System.Collections.Generic;

namespace Correlate.NET
{
    /// <summary>
    /// A object that provides access to an object that implements CorAxItems 
    /// </summary>
    public class CKItems : IEnumerator, IEnumerable
    {
        private CorrelateAXLib.Items _items;
        private IEnumerator _enumerator;

        /// <summary>
        /// Returns items
        /// </summary>
        /// <param name="items">The items to accept</param>
        public CKItems(IEnumerable items)
        {
            _items = (CorrelateAXLib.Items)items;
            _enumerator = _items.GetEnumerator();
        }

        /// <summary>
        /// Returns the item at the given position in the set of items
        /// </summary>
        /// <param name="index">The zero-based item index</param>
        /// <returns>A CKItem object that wraps the selected item</returns>
        public CKItem this[int index]
        {
            get
            {
                return new CKItem(_items[index + 1]);
            }
        }
        #region IEnumerable Members

        /// <summary>
        /// Returns the enumerator to access the set of items
        /// </summary>
        /// <returns>Returns a new CKItems over the same items, at the start</returns>
        /// <remarks>The object CKItems does not need a object like the .NET IEnumerator, as it is
        /// is already an object that implements IEnumerator; a new one for each loop keeps
        /// repeated and nested loops apart</remarks>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return new CKItems(_items);
        }

        /// <summary>
        /// Returns the number of items held in the set of items
        /// </summary>
        public int Count
        {
            get
            {
                return _items.Count;
            }
        }

        #endregion

        #region IEnumerator Members

        /// <summary>
        /// Gets the current object as a CKItem object
        /// </summary>
        public object Current
        {
            get
            {
                CKItem ckItem = null;
                CorrelateAXLib.Item item = _enumerator.Current as CorrelateAXLib.Item;
                if (item != null)
                {
                    ckItem = new CKItem(item.KMap.CorrelateAX as CorrelateAXLib.CorrelateAX, item);
                }
                return ckItem;
            }
        }

        /// <summary>
        /// Resets the enumerator back to the start
        /// </summary>
        public void Reset()
        {
            _enumerator.Reset();
        }

        /// <summary>
        /// Moves the pointer along the collection
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            return _enumerator.MoveNext();
        }

        #endregion
    }
}
