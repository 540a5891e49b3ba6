using Droid2.Fragments.Standard;

namespace Droid2.Fragments.Customers.Intermountain
{
    /// <summary>
    /// Intermountain's pickups and deliveries by piece number, chosen by the piece-number
    /// preference.
    /// </summary>
    public class IntermountainDeliveriesPieceNumber : DeliveriesByPieceNumber
    {
    }
}
