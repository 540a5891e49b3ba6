using System.Linq;
using Android.App;
using Android.Widget;
using Droid2.Adapters.Customers.Metro;
using Droid2.Fragments.Customers.Lanvaria;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2.Adapters._Customers.Lanvaria
{
    /// <summary>
    /// The Lanvaria returns and uplifts list. A scan on an uplift row, or of a known product, is
    /// counted under its product type on that row, up to the store's upper scan limit.
    /// </summary>
    public class LanvariaClaimsPiecesAdapter : TMetroClaimsPiecesAdapter<LanvariaScannedTrip>
    {
        public LanvariaClaimsPiecesAdapter(Activity context, ListView owner) : base(context, owner)
        {
        }

        /// <summary>
        /// Looks a product barcode up. Lanvaria has no product table, so nothing is found here;
        /// customers with a table override this.
        /// </summary>
        public virtual (string Description, string PackType, bool Valid) GetBarcodeDetails(string barcode)
        {
            return ("", "", false);
        }

        /// <summary>
        /// The product type a scan counts under: the product's description and pack when the barcode
        /// is known, otherwise the barcode itself.
        /// </summary>
        protected string GetProductType(string barcode)
        {
            var (Description, PackType, Valid) = GetBarcodeDetails(barcode);
            if (!Valid)
                return barcode;

            return string.IsNullOrEmpty(PackType) ? Description : $"{Description}:{PackType}";
        }

        /// <summary>
        /// The trip may be a copy of the row, so the row is found by its trip id. Returns -1 and
        /// counts nothing when the scan would pass the upper scan limit.
        /// </summary>
        public override decimal UpdateCount(string scannedId, Db.Trip trip, int count = 1)
        {
            if (trip == null || !(LanvariaDsdDeliveries.IsUpLift(trip) || GetBarcodeDetails(scannedId).Valid))
                return base.UpdateCount(scannedId, trip, count);

            if (!HasTrip(trip.TripId, out Db.Trip Row) || !(Row is LanvariaScannedTrip Uplift))
                return decimal.MinusOne;

            decimal Counted;
            lock (LockObject)
            {
                Counted = Trips.OfType<LanvariaScannedTrip>().Sum(T => T.ProductTypes.Values.Sum());
            }

            if (Counted + count > LanvariaScannedTrip.UpperScanLimit)
                return decimal.MinusOne;

            string ProductType = GetProductType(scannedId);
            Uplift.ProductTypes.TryGetValue(ProductType, out decimal Quantity);
            Uplift.ProductTypes[ProductType] = Quantity + count;

            return CountRow(Uplift, count);
        }
    }
}
