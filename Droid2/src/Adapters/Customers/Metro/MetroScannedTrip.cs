/*
 * Adds a broken-seal flag to ScannedTrip and folds it into the row text and the error background.
 * Scan completion depends on whether returns are being processed. Clone builds a MetroScannedTrip,
 * so copies keep this type.
 */
using CommsDb.Abstracts;
using CommsDb.Database;
using IdsService;
using IdsService.org.pelravik.cynedex;
using Service.Interfaces;
using System;

namespace Droid2.Adapters.Customers.Metro
{
    public class MetroScannedTrip : ScannedTrip
    {
        /// <summary>
        /// Set by the claims adapter's broken-seal action and cleared by its reset.
        /// </summary>
        public bool BrokenSeal;

        public MetroScannedTrip() : base() { }
        public MetroScannedTrip(Db<Client, AuthToken, remoteTrip>.Trip trip) : base(trip) { }


        internal override string AsText
        {
            get
            {
                // "Broken Seal" goes first, and a line break is added only between it and a base
                // text that is not blank.
                string str = BrokenSeal ? "Broken Seal" : "";
                // Example: with BrokenSeal set and a base text of "Short 2", the result is "Broken
                // Seal\r\nShort 2". With BrokenSeal clear, the base text comes back unchanged, and
                // null becomes "".
                string baseStr = base.AsText ?? "";
                if (BrokenSeal && !String.IsNullOrWhiteSpace(baseStr))
                    str += "\r\n";
                return str + baseStr;
            }
        }

        internal override bool ShowErrorBackground
        {
            get
            {
                // Any one flag is enough: a broken seal, the base class's own condition, or
                // CannotPickup.
                return BrokenSeal || base.ShowErrorBackground || CannotPickup;
            }
        }

        internal override bool ScanCompleted
        {
            get
            {
                // While returns are being done, a trip that is not a return counts as complete
                // whatever its balance. A return trip still needs Balance 0.
                if (Droid2.Fragments.Customers.Metro.MetroDsdDeliveries.DoingReturns)
                {
                    return !Droid2.Fragments.Customers.Metro.MetroDsdDeliveries.IsReturnTrip(this)
                        || Balance == 0;
                }
                return Balance == 0;
            }
        }

        /// <summary>
        /// Builds a new instance from the given trip only, so this instance's BrokenSeal is not
        /// carried over.
        /// </summary>
        internal override ScannedTrip Clone(Db<Client, AuthToken, remoteTrip>.Trip trip)
        {
            return new MetroScannedTrip(trip);
        }
    }

    /// <summary>
    /// Labels the counts as totes. The undeliverable-pieces text is blank, so no pieces count is
    /// shown.
    /// </summary>
    public class MetroUndeliverable : BaseTripAdapter.TripCountData
    {
        // this file is for the listview in the Metro Customer ClaimsAndPieces section

        public override string TripsAsText => $"Totes: {TotalTrips}";

        public override string UndeliverableTripsAsText => $"Undeliverable Totes: {UndeliverableTrips}";

        public override string UndeliverablePiecesAsText
        {
            get { return ""; }
        }
    }
}
