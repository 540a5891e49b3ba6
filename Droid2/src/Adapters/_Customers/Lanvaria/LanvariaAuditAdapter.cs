using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2.Adapters._Customers.Lanvaria
{
    /// <summary>
    /// The items of an audited satchel. Items may be scanned past their quantity; the audit reads
    /// the over and under counts when it is processed manually.
    /// </summary>
    public class LanvariaAuditAdapter : ABaseClaimsPiecesAdapter<LanvariaAuditScannedTrip, BaseTripAdapter.TripCountData>
    {
        private readonly bool BalanceAlwaysVisible;

        /// <summary>
        /// Scrolls to each row as it is counted.
        /// </summary>
        public bool AutoShow { get; set; } = true;

        /// <summary>
        /// With balanceAlwaysVisible false, quantities and balances show only while hidden rows are
        /// shown (the review), so the driver counts the items blind.
        /// </summary>
        public LanvariaAuditAdapter(Activity context, ListView owner, bool balanceAlwaysVisible) : base(context, owner)
        {
            BalanceAlwaysVisible = balanceAlwaysVisible;
        }

        /// <summary>
        /// True while any item is over or under counted.
        /// </summary>
        public bool HasBalance => Trips.OfType<ScannedTrip>().Any(T => T.Balance != 0);

        /// <summary>
        /// True while any item is under counted.
        /// </summary>
        public bool HasUnderScan => Trips.OfType<ScannedTrip>().Any(T => T.Balance > 0);

        public override decimal UpdateCount(string scannedId, Db.Trip trip, int qty = 1)
        {
            decimal Balance = base.UpdateCount(scannedId, trip, qty);
            if (AutoShow && trip != null)
                ScrollToTripId(trip.TripId);
            return Balance;
        }

        protected override void OnGetView(View view, Db.Trip trip)
        {
            ViewStates Visibility = BalanceAlwaysVisible || ShowHidden ? ViewStates.Visible : ViewStates.Invisible;
            view.FindViewById<TextView>(Resource.Id.pieces).Visibility = Visibility;
            view.FindViewById<TextView>(Resource.Id.balance).Visibility = Visibility;
        }
    }
}
