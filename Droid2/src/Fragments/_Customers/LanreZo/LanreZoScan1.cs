using Droid2.Adapters;
using Droid2.Adapters._Customers.LanreZo;
using Droid2.Adapters._Customers.Lanvaria;
using Droid2.Fragments._Customers.Lanvaria.BellaDor;
using Droid2.Fragments._Standard_Customers.Lanvaria.BellaDor;

using static Droid2.Globals.OperatingMode;
using OPERATING_MODE = Droid2.Globals.OperatingMode.OPERATING_MODE;

namespace Droid2.Fragments._Customers.LanreZo
{
    /// <summary>
    /// BellaDor scan 1 specialized for Lanrezo.
    /// </summary>
    public class LanreZoScan1 : Droid2.Fragments._Customers.Lanvaria.BellaDor.BellaDorPickups
    {
        /// <summary>
        /// Reuses the BellaDor pickups screen with its own title and a Lanrezo adapter for the
        /// claims and pieces list; Exit goes back to the Lanrezo scan1/scan2 menu.
        /// </summary>
        protected override string Title => "Lanrezo Dispatch Scan";
        protected override LanvariaClaimsPiecesAdapter GetLanvariaAdapter => new LanreZoClaimsPiecesAdapter(Activity, ListView);
        protected override OPERATING_MODE OnExit() => OPERATING_MODE.LANREZO_SCAN1_SCAN2;
    }
}
