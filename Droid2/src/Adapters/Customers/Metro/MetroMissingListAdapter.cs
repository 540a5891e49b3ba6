/*
 * Shows a flat list of MissingReference rows, one barcode, trip id, company and MercuryId per
 * metro_ndc_list_item view. A tap hands the row and its position to OnClick. Rows arrive through
 * Add, which refreshes the list on the UI thread. Clear only empties the list, so the view updates
 * on the next Add or notify.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using CommsDb.Abstracts;
using IdsService.org.pelravik.cynedex;

namespace Droid2.Adapters.Customers.Metro
{
    public class MissingReference
    {
        public string CompanyName;
        public string TripId;
        public string MercuryId;
        public string Barcode;
    }

    public class ReferenceList : List<MissingReference> { }

    public class MetroMissingListAdapter : BaseAdapter<MissingReference>
    {
        private ReferenceList References = new ReferenceList();

        public override int Count => References.Count;

        public override long GetItemId(int position)
        {
            return position;
        }

        private readonly Activity Context;

        /// <summary>
        /// A color resource id applied only when a row view is first inflated. Changing it later
        /// affects only views inflated afterwards.
        /// </summary>
        public int Background;
        public Action<MissingReference, int> OnClick;

        public MetroMissingListAdapter(Activity context) : base()
        {
            Context = context;
            Background = Resource.Color.Plum;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled view keeps its click handler, so the handler is attached once. It reads
            // Tag at click time, so it reports the position the view currently shows.
            if (convertView == null)
            {
                convertView = Context.LayoutInflater.Inflate(Resource.Layout.metro_ndc_list_item, null);
                convertView.SetBackgroundResource(Background);

                convertView.Click += (sender, args) =>
                {
                    int index = (int)convertView.Tag;
                    OnClick?.Invoke(References[index], index);
                };
            }
            // Reassigned on every call because recycled views move between positions.
            convertView.Tag = position;

            MissingReference reference = References[position];

            ((TextView)convertView.FindViewById(Resource.Id.Barcode)).Text = reference.Barcode;
            ((TextView)convertView.FindViewById(Resource.Id.TripId)).Text = reference.TripId;
            ((TextView)convertView.FindViewById(Resource.Id.CompanyName)).Text = reference.CompanyName;
            ((TextView)convertView.FindViewById(Resource.Id.MercuryId)).Text = reference.MercuryId;

            return convertView;
        }

        /// <summary>
        /// Sends no change notification, so the list keeps drawing old rows until something
        /// notifies it.
        /// </summary>
        public void Clear()
        {
            References.Clear();
        }

        /// <summary>
        /// Appends rows and redraws the list on the UI thread.
        /// </summary>
        public void Add(IEnumerable<MissingReference> references)
        {
            // Appends after any existing rows; nothing is deduplicated.
            References.AddRange(references);
            // Notifying through RunOnUiThread lets Add be called from a background thread.
            Context.RunOnUiThread(NotifyDataSetChanged);
        }

        public override MissingReference this[int position]
        {
            get { return References[position]; }
        }
    }
}
