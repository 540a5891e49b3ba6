using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2.Adapters._Customers.Lanvaria
{
    /// <summary>
    /// An item of an audited satchel. Items are scanned by their reference, so the row shows it.
    /// </summary>
    public class LanvariaAuditScannedTrip : ScannedTrip
    {
        public override string TripIdAsText => Reference;

        public LanvariaAuditScannedTrip() : base()
        {
        }

        public LanvariaAuditScannedTrip(Db.Trip trip) : base(trip)
        {
        }

        internal override ScannedTrip Clone(Db.Trip trip)
        {
            return new LanvariaAuditScannedTrip(trip);
        }
    }
}
