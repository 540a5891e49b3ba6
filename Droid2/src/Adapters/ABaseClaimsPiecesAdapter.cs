using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Service.Interfaces;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2.Adapters
{
    /// <summary>
    /// Piece-counting list: every row is a scanned trip whose Balance starts at its pieces and is
    /// counted down by each scan. A row hides itself once its scan is complete and shows again if
    /// it is scanned past zero (an overscan).
    /// </summary>
    public abstract class ABaseClaimsPiecesAdapter<TSt, TCountData> : BaseTripAdapter
        where TSt : ScannedTrip, new()
        where TCountData : BaseTripAdapter.TripCountData, new()
    {
        /// <summary>
        /// Called with the row's view, the row's trip and the event. CurrentTrip is the row's trip
        /// by then.
        /// </summary>
        public Action<View, object, EventArgs> OnRowClick;
        public Action<View, object, EventArgs> OnRowLongClick;

        public bool ShowMinimalOptions { get; set; }

        protected ABaseClaimsPiecesAdapter(Activity context, ListView owner) : base(context, owner)
        {
        }

        /// <summary>
        /// Wraps each trip as a fresh TSt, with nothing scanned and its pieces as the balance.
        /// </summary>
        public List<Db.Trip> ConvertToAdapterType(List<Db.Trip> trips)
        {
            return trips.Select(T => (Db.Trip)new TSt().Clone(T)).ToList();
        }

        private List<ScannedTrip> ScannedTrips
        {
            get
            {
                lock (LockObject)
                {
                    return Trips.OfType<ScannedTrip>().ToList();
                }
            }
        }

        public override bool HasScannedTrips => ScannedTrips.Any(T => T.Scanned > 0);

        /// <summary>
        /// True while any row has been scanned more times than it has pieces.
        /// </summary>
        public bool HasOverscan => ScannedTrips.Any(T => T.Balance < 0);

        public override BaseTripAdapter Add(List<Db.Trip> trips)
        {
            return InternalAdd(ConvertToAdapterType(trips));
        }

        /// <summary>
        /// Counts the scan on the row with the trip's id (or, with no trip, the scanned id). Returns
        /// the row's new balance, so an overscan gives a negative result; returns -1 and counts
        /// nothing when no row matches.
        /// </summary>
        public override decimal UpdateCount(string scannedId, Db.Trip trip, int count = 1)
        {
            string TripId = trip?.TripId ?? scannedId;
            ScannedTrip Row = ScannedTrips.FirstOrDefault(T => T.TripId == TripId);
            if (Row == null)
                return decimal.MinusOne;

            return CountRow(Row, count);
        }

        protected decimal CountRow(ScannedTrip row, decimal count)
        {
            row.Scanned += count;
            row.Balance -= count;
            row.Hidden = row.ScanCompleted;
            NotifyDataSetChanged();
            DoScanCompleted();
            return row.Balance;
        }

        public override BaseTripAdapter MarkUndeliverables()
        {
            foreach (ScannedTrip T in ScannedTrips.Where(T => T.Balance > 0 && T.AllowUndeliverable))
                T.Undeliverable = true;

            return NotifyDataSetChanged();
        }

        public override BaseTripAdapter UnMarkUndeliverables()
        {
            foreach (ScannedTrip T in ScannedTrips.Where(T => T.Balance > 0 && T.AllowUndeliverable))
                T.Undeliverable = false;

            return NotifyDataSetChanged();
        }

        /// <summary>
        /// Totals of the rows. A row with pieces still outstanding counts as undeliverable with its
        /// balance; a row with nothing scanned counts as not picked up.
        /// </summary>
        public override TripCountData TripInfo
        {
            get
            {
                TCountData Data = new TCountData();
                List<string> Ids = new List<string>();
                List<string> UndeliverableIds = new List<string>();
                List<Db.Trip> Rows;
                lock (LockObject)
                {
                    Rows = new List<Db.Trip>(Trips);
                }

                foreach (Db.Trip T in Rows)
                {
                    Data.TotalTrips++;
                    Data.TotalPieces += T.Pieces;
                    Data.TotalWeight += T.Weight;
                    Ids.Add(T.TripId);
                    if (T is ScannedTrip S)
                    {
                        if (S.Scanned == 0)
                            Data.TripsNotPickedUp++;

                        if (S.Balance > 0 && S.AllowUndeliverable)
                        {
                            Data.UndeliverableTrips++;
                            Data.UndeliverablePieces += S.Balance;
                            // The weight of the outstanding pieces, e.g. 2 of 4 pieces of 10 kg gives 5 kg.
                            Data.UndeliverableWeight += S.Pieces > 0 ? S.Weight * S.Balance / S.Pieces : S.Weight;
                            UndeliverableIds.Add(S.TripId);
                        }
                    }
                }

                Data.TripIds = string.Join(", ", Ids);
                Data.UndeliverableTripIds = string.Join(", ", UndeliverableIds);
                return Data;
            }
        }

        /// <summary>
        /// Tells the owner whether every row of this adapter's type has completed its scan.
        /// </summary>
        public override void DoScanCompleted()
        {
            bool Completed;
            lock (LockObject)
            {
                Completed = Trips.OfType<TSt>().All(T => T.ScanCompleted);
            }

            ScanCompletedCallback?.Invoke(Completed);
        }

        protected virtual string GetCompanyName(Db.Trip trip)
        {
            return trip.Status == STATUS.DELIVERY ? trip.DeliveryCompanyName : trip.PickupCompanyName;
        }

        /// <summary>
        /// Called for each row after it has been filled.
        /// </summary>
        protected virtual void OnGetView(View view, Db.Trip trip)
        {
        }

        private void RowClick(Action<View, object, EventArgs> action, object sender, EventArgs args)
        {
            // The Tag holds the row's index into Trips, set each time the view is bound.
            if (sender is View RowView && RowView.Tag != null)
            {
                Db.Trip Trip = this[(int)RowView.Tag];
                CurrentTrip = Trip;
                action?.Invoke(RowView, Trip, args);
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Db.Trip Trip = this[position];

            if (convertView == null)
            {
                convertView = Context.LayoutInflater.Inflate(Resource.Layout.ListViewRow_ClaimPieces, null);
                convertView.Click += (sender, args) => RowClick(OnRowClick, sender, args);
                convertView.LongClick += (sender, args) => RowClick(OnRowLongClick, sender, args);
            }

            convertView.Tag = position;

            ScannedTrip Scanned = Trip as ScannedTrip;
            Color TextColor = Scanned?.TextColor ?? Color.White;
            convertView.SetBackgroundColor(Scanned != null && Scanned.ShowErrorBackground ? Color.Red : Color.Transparent);

            void SetText(int id, string text)
            {
                TextView Text = convertView.FindViewById<TextView>(id);
                Text.Text = text;
                Text.SetTextColor(TextColor);
            }

            SetText(Resource.Id.tripId, Scanned?.TripIdAsText ?? Trip.TripId);
            SetText(Resource.Id.companyName, GetCompanyName(Trip));
            SetText(Resource.Id.pieces, Trip.Pieces.ToString("0"));
            SetText(Resource.Id.scanned, Scanned?.Scanned.ToString("0") ?? "");
            SetText(Resource.Id.balance, Scanned?.Balance.ToString("0") ?? "");
            SetText(Resource.Id.status, Scanned?.AsText ?? "");

            OnGetView(convertView, Trip);
            return convertView;
        }
    }
}
