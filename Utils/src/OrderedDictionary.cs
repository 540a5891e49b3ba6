/*
 * A list that also indexes each item by a key, so enumeration keeps insertion order while items
 * stay reachable by key. Every keyed change updates both the list and the dictionary so the two
 * stay in step.
 */
using System.Collections.Generic;

namespace Utils.Csv
{
    public class OrderedDictionary<TIndex, TData> : List<TData>
    {
        private readonly Dictionary<TIndex, TData> Dict = new Dictionary<TIndex, TData>();
        public void Add(TIndex index, TData data)
        {
            this.Add(data);
            // A duplicate key makes Dictionary.Add throw.
            this.Dict.Add(index, data);
        }

        public bool ContainsKey(TIndex index)
        {
            return this.Dict.ContainsKey(index);
        }
        public void RemoveAt(TIndex ndx)
        {
            if (this.ContainsKey(ndx))
            {
                var obj = this.Dict[ndx];
                this.Dict.Remove(ndx);
                // The position comes from IndexOf, the first list entry equal to the stored value;
                // a missing key does nothing.
                this.RemoveAt(this.IndexOf(obj));
            }
        }

        public TData this[TIndex index]
        {
            get
            {
                return this.Dict[index]; // Will throw if not exists
            }
            set
            {
                // An existing key is replaced at its current list position, so order is kept; a
                // new key is appended.
                if (this.ContainsKey(index))
                {
                    var data = this.Dict[index];
                    var oldNdx = this.IndexOf(data);
                    this[oldNdx] = value;           // List item
                    this.Dict[index] = value;       // Keyed item
                }
                else
                {
                    this.Add(index, value);
                }
            }
        }
    }
}
