/*
 * Tracks how many pieces remain for each trip in a Metro warehouse list. It wraps each trip in a
 * ResidualTrip that starts at the trip's Pieces and carries a bad-scan reason. ResidualList builds
 * these wrappers from trips and can drop those whose TripId no longer appears in a fresh trip
 * list. The adapter holds that list as Trips, draws one metro_warehouse_list_item row per entry,
 * and reports taps through OnClick with the entry and its position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using CommsDb.Abstracts;
using CommsDb.Database;
using IdsService;
using IdsService.org.pelravik.cynedex;

namespace Droid2.Adapters.Customers.Metro
{
    public class ResidualTrip
    {
        /// <summary>
        /// Leaves Trip null and Residual 0, so instances made this way need Trip set before they
        /// reach the adapter.
        /// </summary>
        internal ResidualTrip() { }

        public ResidualTrip(Db<Client, AuthToken, remoteTrip>.Trip trip)
        {
            Trip = trip;
            // Residual starts at the full piece count. For example, a 12-piece trip starts with
            // Residual 12.
            Residual = trip.Pieces;
        }

        public Db<Client, AuthToken, remoteTrip>.Trip Trip;
        public decimal Residual;
        public string BadScanReason = "";

        /// <summary>
        /// Explicit conversion back to the wrapped trip, which is null for an instance built
        /// without one.
        /// </summary>
        public static explicit operator Db<Client, AuthToken, remoteTrip>.Trip(ResidualTrip trip)
        {
            return trip.Trip;
        }
    }

    public class ResidualList : List<ResidualTrip>
    {
        public ResidualList()
        {
        }

        public ResidualList(IEnumerable<Db<Client, AuthToken, remoteTrip>.Trip> trips)
        {
            foreach (Db<Client, AuthToken, remoteTrip>.Trip trip in trips)
            {
                Add(new ResidualTrip(trip));
            }
        }

        /// <summary>
        /// Returns true when at least one entry was removed. It does not notify any adapter, so the
        /// caller must refresh the view.
        /// </summary>
        public bool RemoveDeleted(List<Db<Client, AuthToken, remoteTrip>.Trip> trips)
        {
            bool anyDeleted = false;
            // Walks backwards so RemoveAt does not shift the indexes still to be visited.
            for (int i = Count - 1; i >= 0; i--)
            {
                ResidualTrip residual = this[i];
                // Matches on TripId alone, scanning the whole incoming list for each entry.
                if (!trips.Any(trip => trip.TripId == residual.Trip.TripId))
                {
                    anyDeleted = true;
                    RemoveAt(i);
                }
            }

            return anyDeleted;
        }
    }

    public class MetroWarehouseListAdapter : BaseAdapter<ResidualTrip>
    {
        public ResidualList Trips { get; private set; }

        public override long GetItemId(int position)
        {
            return position;
        }

        private readonly Activity Context;

        public int Background;
        public Action<ResidualTrip, int> OnClick;

        public MetroWarehouseListAdapter(Activity context, IEnumerable<Db<Client, AuthToken, remoteTrip>.Trip> trips) : base()
        {
            Context = context;
            Background = Resource.Color.Plum;
            // Copies the trips into a new ResidualList, so later changes to the passed sequence
            // are not seen.
            Trips = new ResidualList(trips);
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
            {
                convertView = Context.LayoutInflater.Inflate(Resource.Layout.metro_warehouse_list_item, null);
                // The Background value is applied only here, when a view is first inflated.
                convertView.SetBackgroundResource(Background);

                convertView.Click += (sender, args) =>
                {
                    // Reads Tag when tapped, so a recycled view reports its current position.
                    int index = (int)convertView.Tag;
                    OnClick?.Invoke(Trips[index], index);
                };
            }
            // Reassigned on every call because recycled views move between positions.
            convertView.Tag = position;

            // The "####" format renders a residual of 0 as an empty string, while "###0" shows the
            // original count as "0". Weight uses grouping, so 1234.5 shows as "1,234.5" under the
            // current culture.
            ResidualTrip residual = Trips[position];
            Db<Client, AuthToken, remoteTrip>.Trip trip = residual.Trip;

            ((TextView)convertView.FindViewById(Resource.Id.TripId)).Text = trip.TripId;
            ((TextView)convertView.FindViewById(Resource.Id.Pieces)).Text = residual.Residual.ToString("####");
            ((TextView)convertView.FindViewById(Resource.Id.OrginalPieces)).Text = trip.Pieces.ToString("###0");
            ((TextView)convertView.FindViewById(Resource.Id.Weight)).Text = trip.Weight.ToString("###,###.##");
            ((TextView)convertView.FindViewById(Resource.Id.CompanyName)).Text = trip.DeliveryCompanyName;
            ((TextView)convertView.FindViewById(Resource.Id.DeliveryAddressLine1)).Text = trip.DeliveryAddressLine1;
            ((TextView)convertView.FindViewById(Resource.Id.BadScanReason)).Text = residual.BadScanReason;

            return convertView;
        }

        public override int Count => Trips.Count;

        public override ResidualTrip this[int position]
        {
            get { return Trips[position]; }
        }
    }
}
