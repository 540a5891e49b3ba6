using System.Collections.Generic;
using Droid2.Adapters.Customers.Metro;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2.Adapters._Customers.Lanvaria
{
    /// <summary>
    /// A Lanvaria return or uplift row. An uplift counts its scans per product type, and all the
    /// product scans of a store together stop at the store's upper scan limit.
    /// </summary>
    public class LanvariaScannedTrip : MetroScannedTrip
    {
        /// <summary>
        /// The most products one store may hand over: the pieces of its UPTOTAL trip. Unlimited
        /// when the store has none.
        /// </summary>
        public static decimal UpperScanLimit = decimal.MaxValue;

        public static void ResetLimits()
        {
            UpperScanLimit = decimal.MaxValue;
        }

        /// <summary>
        /// Scans counted on this row, by product type.
        /// </summary>
        public Dictionary<string, decimal> ProductTypes = new Dictionary<string, decimal>();

        /// <summary>
        /// Lanvaria rows are never marked undeliverable: a store that cannot hand over is recorded
        /// as a futile pickup instead.
        /// </summary>
        public override bool AllowUndeliverable => false;

        public LanvariaScannedTrip() : base()
        {
        }

        public LanvariaScannedTrip(Db.Trip trip) : base(trip)
        {
        }

        /// <summary>
        /// Copies the trip with its scan state and its own copy of the product type counts.
        /// </summary>
        public LanvariaScannedTrip(LanvariaScannedTrip trip) : base(trip)
        {
            Balance = trip.Balance;
            Scanned = trip.Scanned;
            NotForThisLocation = trip.NotForThisLocation;
            Undeliverable = trip.Undeliverable;
            IsReturn = trip.IsReturn;
            BrokenSeal = trip.BrokenSeal;
            ProductTypes = new Dictionary<string, decimal>(trip.ProductTypes);
        }

        internal override ScannedTrip Clone(Db.Trip trip)
        {
            return new LanvariaScannedTrip(trip);
        }
    }
}
