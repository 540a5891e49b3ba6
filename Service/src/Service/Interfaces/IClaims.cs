using System;
using System.Collections.Generic;

namespace Service.Interfaces
{
    /// <summary>
    /// A claim of trips, sent by UpdateClaim and NorletoUpdateRcClaim: the trips, who signed for
    /// them and when.
    /// </summary>
    public interface IClaims
    {
        IList<string> TripIds { get; }
        string Pod { get; }
        string Signature { get; }
        int SignatureHeight { get; }
        int SignatureWidth { get; }
        DateTime PickupTime { get; }
    }
}
