/*
 * Lists pickup and delivery trips without scanning. Count updates return 0, and the undeliverable
 * mark and unmark calls return the adapter unchanged. The caller's trips are kept in SavedTrips,
 * and the visible list is rebuilt from them whenever trips are replaced or the global visibility
 * changes. Each row is yellow with black text while the trip is unread by the driver, and dim gray
 * with white text once read. The trip's Status picks pickup or delivery details for the icon,
 * company, address and time.
 */
using Android.App;
using Android.Widget;
using CommsDb.Database;
using IdsService;
using IdsService.org.pelravik.cynedex;
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Views;

namespace Droid2.Adapters
{
    public class PickupDeliveriesAdapter : BaseTripAdapter
    {
            /// <summary>
            /// Built once per adapter and shared by every row.
            /// </summary>
            protected readonly Drawable Yellow = new ColorDrawable(Color.Yellow);
            protected readonly Drawable VeryDimGray = Globals.Color(Resource.Color.VeryDimGray);

        private readonly int Layout;
        /// <summary>
        /// The full, unfiltered trips. The displayed Trips are derived from this list by filtering
        /// and sorting.
        /// </summary>
        private List<Db<Client, AuthToken, remoteTrip>.Trip> SavedTrips;

        /// <summary>
        /// Row taps call this with false as the second argument.
        /// </summary>
        public Action<Db<Client, AuthToken, remoteTrip>.Trip, bool> OnTripClick;
        public Action<Db<Client, AuthToken, remoteTrip>.Trip> OnTripLongClick;

        public override bool HasScannedTrips => false;


        /// <summary>
        /// Replaces the source list, refilters it, then notifies the view.
        /// </summary>
        public virtual void UpdateTrips(List<Db<Client, AuthToken, remoteTrip>.Trip> trips)
        {
            ReplaceTrips(trips);
            NotifyDataSetChanged();
        }

        public override decimal UpdateCount(string scannedId, Db<Client, AuthToken, remoteTrip>.Trip trip, int count = 1)
        {
            return 0m;
        }

        public override BaseTripAdapter MarkUndeliverables()
        {
            return this;
        }

        public override BaseTripAdapter UnMarkUndeliverables()
        {
            return this;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Example: suite " 4 ", address "12 Main St", city "Town", postal "A1B" gives "4 12 Main
        /// St, Town, A1B". A blank suite adds no leading text. Every argument must be non-null
        /// because each is trimmed.
        /// </summary>
        public static string BuildAddress(string suite, string addr, string city, string postalCode)
        {
            string addy = "";
            suite = suite.Trim();
            if (!String.IsNullOrEmpty(suite))
            {
                addy = suite + " ";
            }
            addy += addr.Trim() + ", " + city.Trim() + ", " + postalCode.Trim();
            return addy;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // CurrentTrip is set to the row being drawn as a side effect, then set again on tap to
            // the tapped row.
            Db<Client, AuthToken, remoteTrip>.Trip trip = Trips[position];

            CurrentTrip = trip;

            if (convertView == null)
            {
            convertView = Context.LayoutInflater?.Inflate(Layout, null);
            if (convertView != null)
            {
                // Handlers are attached only when a view is first inflated and read Tag at event
                // time, so a recycled view reports the position it now shows.
                convertView.Click += (sender, _) =>
                {
                    View view = sender as View;
                    if (view != null && view.Tag != null)
                    {
                        CurrentTrip = Trips[(int)view.Tag];
                        OnTripClick(CurrentTrip, false);
                    }
                };

                convertView.LongClick += (sender, _) =>
                {
                    View view = sender as View;
                    if (view != null && view.Tag != null)
                    {
                        CurrentTrip = Trips[(int)view.Tag];
                        OnTripLongClick?.Invoke(CurrentTrip);
                    }
                };
            }
            }
            // Reassigned each call because a recycled view may now show a different position.
            convertView.Tag = position;

            Drawable background;
            Color textColor;
            // Unread trips stand out in yellow.
            if (!trip.ReadByDriver)
            {
                background = Yellow;
                textColor = Android.Graphics.Color.Black;
            }
            else
            {
                background = VeryDimGray;
                textColor = Android.Graphics.Color.White;
            }

            convertView.FindViewById<TableRow>(Resource.Id.tableRow).Background = background;

            TextView serviceLevel = convertView.FindViewById<TextView>(Resource.Id.ServiceLevel);
            serviceLevel.SetTextColor(textColor);
            serviceLevel.Text = trip.ServiceLevel;

            TextView packageType = convertView.FindViewById<TextView>(Resource.Id.PackageType);
            packageType.SetTextColor(textColor);
            packageType.Text = trip.PackageType;

            TextView pieces = convertView.FindViewById<TextView>(Resource.Id.Pieces);
            pieces.SetTextColor(textColor);
            pieces.Text = trip.Pieces.ToString("####");

            TextView weight = convertView.FindViewById<TextView>(Resource.Id.Weight);
            weight.SetTextColor(textColor);
            // Weights of 100 or more drop decimals, so 150 shows as "150", while 12.5 shows as
            // "12.5". A weight of 0 renders as an empty string.
            weight.Text = trip.Weight.ToString(trip.Weight >= 100 ? "####" : "##.##");

            TextView tripId = convertView.FindViewById<TextView>(Resource.Id.TripId);
            tripId.Text = trip.TripId.Last(13);

            string name;
            int resourceIcon;
            string addy;
            DateTime due;
            // Only the DELIVERY status uses delivery details. Every other status shows the pickup
            // company, address and ready time.
            if (trip.Status == Service.Interfaces.STATUS.DELIVERY)
            {
                resourceIcon = Resource.Drawable.Delivery;
                name = trip.DeliveryCompanyName;
                addy = BuildAddress(trip.DeliverySuite, trip.DeliveryAddressLine1, trip.DeliveryCity, trip.DeliveryPostalCode);
                due = trip.DueTime.DateTime;
            }
            else
            {
                resourceIcon = Resource.Drawable.pickup;
                name = trip.PickupCompanyName;
                addy = BuildAddress(trip.PickupSuite, trip.PickupAddressLine1, trip.PickupCity, trip.PickupPostalCode);
                due = trip.ReadyTime.DateTime;
            }

            TextView dueTime = convertView.FindViewById<TextView>(Resource.Id.DueTime);
            dueTime.SetTextColor(textColor);
            // Shown in the device culture's short time format.
            dueTime.Text = due.ToShortTimeString();
            ImageView deliveryPickup = convertView.FindViewById<ImageView>(Resource.Id.DeliveryPickupImageView);
            deliveryPickup.SetImageResource(resourceIcon);

            ((TextView)convertView.FindViewById(Resource.Id.Name)).Text = name;
            ((TextView)convertView.FindViewById(Resource.Id.addy)).Text = addy;

            ((TextView)convertView.FindViewById(Resource.Id.Undeliverable)).Text = trip.UndeliverableMode != Service.Interfaces.UNDELIVERABLE_MODE.NONE ? "Undeliverable" : "";

            return convertView;
        }


        /// <summary>
        /// Takes the row layout as a parameter, and the public constructors pass fragment_droid.
        /// </summary>
        protected PickupDeliveriesAdapter(int layout, Activity context, ListView owner, List<Db<Client, AuthToken, remoteTrip>.Trip> trips, Action<Db<Client, AuthToken, remoteTrip>.Trip, bool> onTripClick)
            : base(context, owner)
        {
            Layout = layout;
            OnTripClick = onTripClick;
            // Filtering happens here, so Trips is populated before the first GetView.
            ReplaceTrips(trips);

            // Records the unfiltered count, not the number of visible rows.
            Globals.Debug.Activity.TripCount = trips.Count;

            // These callbacks live on a global object, so constructing another adapter replaces
            // them and this one stops receiving filter events.
            Globals.Filters.OnFilterChange = (_, __) => NotifyDataSetChanged();
            Globals.Filters.OnVisibilityChange = ShowTrips;
        }

        public PickupDeliveriesAdapter(Activity context, ListView owner, List<Db<Client, AuthToken, remoteTrip>.Trip> trips, Action<Db<Client, AuthToken, remoteTrip>.Trip, bool> onTripClick) : this(Resource.Layout.fragment_droid, context, owner, trips, onTripClick)
        {
        }

        public PickupDeliveriesAdapter(Activity context, ListView owner, List<Db<Client, AuthToken, remoteTrip>.Trip> trips, Action<Db<Client, AuthToken, remoteTrip>.Trip, bool> onTripClick, Action<Db<Client, AuthToken, remoteTrip>.Trip> onTripLongClick) : this(Resource.Layout.fragment_droid, context, owner, trips, onTripClick)
        {
            OnTripLongClick = onTripLongClick;
        }

        #region filtering
        /// <summary>
        /// Rebuilds the visible trips by filtering SavedTrips for the given visibility and sorting
        /// the result.
        /// </summary>
        private void ShowTrips(Globals.Filters.VISIBILITY vis)
        {
            List<Db<Client, AuthToken, remoteTrip>.Trip> viewable = TripFilter.FilterTrips(SavedTrips, vis);

            Clear().Add(TripSort.SortTrips(viewable));
        }

        private void ReplaceTrips(List<Db<Client, AuthToken, remoteTrip>.Trip> trips)
        {
            // Keeps the caller's list itself rather than a copy, so later changes to it show up on
            // the next visibility change.
            SavedTrips = trips;
            ShowTrips(Globals.Filters.Visibility);
        }
        #endregion

    }
}
