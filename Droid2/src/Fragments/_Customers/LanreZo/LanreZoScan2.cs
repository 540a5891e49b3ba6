using static Droid2.Globals.OperatingMode;
using OPERATING_MODE = Droid2.Globals.OperatingMode.OPERATING_MODE;

namespace Droid2.Fragments._Customers.LanreZo
{
    /// <summary>
    /// BellaDor for Lanrezo specifically.
    /// </summary>
    public class LanreZoScan2 : Droid2.Fragments._Customers.Lanvaria.BellaDor.BellaDorAudit
    {
        /// <summary>
        /// On leaving the audit screen it goes back to the Lanrezo scan1/scan2 menu, not the
        /// generic one.
        /// </summary>
        protected override OPERATING_MODE OnExit() => OPERATING_MODE.LANREZO_SCAN1_SCAN2;
    }
}
