/*
 * Backs a ListView with a list of strings, one per row, using the ListViewRow_String layout. Items
 * holds the strings. Its hiding Add, AddRange, Remove and Clear call the owner's Refresh, which
 * posts NotifyDataSetChanged to the activity's UI thread, so worker threads may change the list.
 * Count, the indexer and GetView all read StringList, and the adapter's own Add and Clear just
 * forward to it.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Droid2.Adapters
{
    /// <summary>
    /// A list of one-line rows, one a string. Changes made through StringList or Add/Clear, from
    /// any thread, refresh the list view on the UI thread.
    /// </summary>
    public class StringAdapter : BaseAdapter<string>
    {
        /// <summary>
        /// The adapter's strings. Add, AddRange, Remove and Clear tell the adapter to refresh.
        /// </summary>
        public class Items : List<string>
        {
            private readonly StringAdapter Owner;

            internal Items(StringAdapter owner)
            {
                Owner = owner;
            }

            /// <summary>
            /// These hide the List methods rather than override them, so only calls made through an
            /// Items reference refresh the view.
            /// </summary>
            public new void Add(string item)
            {
                base.Add(item);
                Owner.Refresh();
            }

            public new void AddRange(IEnumerable<string> items)
            {
                base.AddRange(items);
                Owner.Refresh();
            }

            public new bool Remove(string item)
            {
                // Nothing is refreshed when no item matched. With duplicates, only the first
                // occurrence is removed.
                bool Removed = base.Remove(item);
                if (Removed)
                    Owner.Refresh();
                return Removed;
            }

            public new void Clear()
            {
                base.Clear();
                Owner.Refresh();
            }
        }

        protected readonly Activity Context;

        public Items StringList { get; }

        public StringAdapter(Activity context)
        {
            Context = context;
            StringList = new Items(this);
        }

        public override int Count => StringList.Count;

        public override string this[int position] => StringList[position];

        public override long GetItemId(int position)
        {
            // The row position doubles as the id, so ids follow positions when rows shift.
            return position;
        }

        public void Add(string text)
        {
            StringList.Add(text);
        }

        public void Clear()
        {
            StringList.Clear();
        }

        private void Refresh()
        {
            Context.RunOnUiThread(NotifyDataSetChanged);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled row is reused as it is; only its text is replaced.
            if (convertView == null)
                convertView = Context.LayoutInflater.Inflate(Resource.Layout.ListViewRow_String, null);

            convertView.FindViewById<TextView>(Resource.Id.text).Text = StringList[position];
            return convertView;
        }
    }
}
