/*
 * Claims screen titled "Rc Claims" that sends each claim to the database's AddRcClaim call,
 * passing every argument through unchanged.
 */
using System;
using StandardFragment = Droid2.Fragments.Standard.Claims.StandardFragment;

namespace Droid2.Fragments._Customers.Metro
{
    public class MetroRcClaim : StandardFragment.ClaimsStandard
    {
        protected override string Title => "Rc Claims";

        public override void AddClaim(string authToken, System.Collections.Generic.IList<string> tripIds, string pod, string signature, int signatureHeight, int signatureWidth, DateTime pickupTime)
        {
            Globals.Database.AddRcClaim(authToken, tripIds, pod, signature, signatureHeight, signatureWidth, pickupTime);
        }
    }
}
