using Droid2.Fragments.Standard.PickupDeliveries;

namespace Droid2.Fragments.Customers.Intermountain
{
    /// <summary>
    /// Intermountain's pickups and deliveries: the standard screen, chosen when pieces carry no
    /// piece number.
    /// </summary>
    public class IntermountainDeliveriesByPieces : DriverPickup
    {
    }
}
