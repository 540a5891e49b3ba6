using Droid2.Fragments.Standard.Claims.StandardFragment;

namespace Droid2.Fragments.Customers.Priority
{
    /// <summary>
    /// Priority's claims: the standard claims screen.
    /// </summary>
    public class PriorityClaims : ClaimsStandard
    {
    }
}
