using Android.App;

using Utils;

using Service.Interfaces;

namespace Droid2.Fragments._Customers.Lanvaria.BellaDor
{
    [Activity(Label = "LanvariaSatchel", Theme = "@android:style/Theme.Translucent.NoTitleBar", AlwaysRetainTaskState = true, NoHistory = true)]
    public class BellaDorScanSatchel : Fragments.Customers.Lanvaria.LanvariaScanSatchel
    {
        /// <summary>
        /// Every satchel id is accepted for BellaDor; no format check is done here.
        /// </summary>
        protected override bool IsSatchelIdValid(string txt) => true;
    }
}
