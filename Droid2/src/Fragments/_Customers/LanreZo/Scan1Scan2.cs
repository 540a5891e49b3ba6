using Android.Content;
using Droid2.Adapters;
using Droid2.Barcode;
using Droid2.Fragments._Standard;
using Droid2.Fragments._Standard_Customers.Lanvaria.BellaDor;
using Service.Interfaces;
using static Droid2.Globals;
using Android.Widget;
using Utils;
using Android.Views;
using Java.Lang;
using Android.App;
using Android.Content.PM;
using static Droid2.Globals.OperatingMode;
using OPERATING_MODE = Droid2.Globals.OperatingMode.OPERATING_MODE;
using IT = Service.Interfaces.ITrip;
using STATUS = Service.Interfaces.STATUS;
using Android.Graphics;
using CommsDb.Database;

namespace Droid2.Fragments._Customers.LanreZo
{
    /// <summary>
    /// BellaDor for Lanrezo specifically.
    /// </summary>
    public class Scan1Scan2 : Droid2.Fragments._Standard_Customers.Lanvaria.BellaDor.BellaDor
    {
        /// <summary>
        /// The menu's two choices are pointed at the Lanrezo pickups and audit modes, so each
        /// screen stays in the Lanrezo flow.
        /// </summary>
        protected override OPERATING_MODE OnScan1() => OPERATING_MODE.LANREZO_BELLADOR_PICKUPS;
        protected override OPERATING_MODE OnScan2() => OPERATING_MODE.LANREZO_BELLADOR_AUDIT;
    }
}
