using System;
using Android.Widget;
using Android.Views.InputMethods;
using Android.Content;
using Android.Content.PM;

using static Droid2.Globals;

namespace Droid2.Fragments._Customers.Lanvaria
{
    public class LanvariaClaims : Standard.Claims.StandardFragment.ClaimsStandard
    {
        private CheckBox Landscape;

        /// <summary>
        /// The id from the base is ignored; this screen always uses the Lanvaria layout.
        /// </summary>
        protected override int OverrideLayoutId(int id) => Resource.Layout.LanvariaClaimsScreen;

        protected override void OnExecute(object arg = null)
        {
            base.OnExecute(arg);

            Landscape = FindViewById<CheckBox>(Resource.Id.Landscape);
            // The checkbox edits the shared LandscapeMode setting directly, and is then set to its
            // current value.
            Landscape.Click += (object sender, EventArgs args) => LandscapeMode = Landscape.Checked;
            Landscape.Checked = LandscapeMode;
        }
    }
}
