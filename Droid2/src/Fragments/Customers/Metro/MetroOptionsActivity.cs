/*
 * Shows a translucent options screen for the MetroScannedTrip in the static SelectedTrip,
 * displaying its trip id and offering cancel, reset scan and broken seal. The chosen action is
 * written to the static ScanAction just before the screen finishes.
 */
using Android.App;
using Android.OS;
using Android.Widget;

namespace Droid2.Fragments.Customers.Metro
{
    [Activity(NoHistory = false,
              Theme = "@android:style/Theme.Translucent.NoTitleBar",
              Label = "ClaimsPiecesActivity",
              AlwaysRetainTaskState = true)]
    public class MetroOptionsActivity : Activity
    {

        public enum SCAN_ACTION
        {
            CANCEL = 0,
            RESET_SCAN = 1,
            BROKEN_SEAL = 2,
            BUSY = 3
        }

        /// <summary>
        /// Volatile so readers on other threads see the latest write. It starts as CANCEL, the zero
        /// value, and is not reset on entry; a back press finishes without changing it, so it then
        /// keeps whatever an earlier visit stored.
        /// </summary>
        public static volatile SCAN_ACTION ScanAction;
        public static Adapters.Customers.Metro.MetroScannedTrip SelectedTrip = null;
        public static string ZoneFilter = null;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Closes immediately when no trip is set, leaving ScanAction as it was.
            if (SelectedTrip == null)
            {
                Finish();
                return;
            }

            var Trip = SelectedTrip;

            SetContentView(Resource.Layout.metro_scan_options);

            var cancelButton = FindViewById<Button>(Resource.Id.cancelButton);
            cancelButton.Click += (sender, args) =>
            {
                ScanAction = SCAN_ACTION.CANCEL;
                Finish();
            };

            RunOnUiThread(() => FindViewById<TextView>(Resource.Id.tripidtext).Text = Trip.TripId);

            var resetscan = FindViewById<Button>(Resource.Id.resetscan);
            resetscan.Click += (sender, args) =>
            {
                ScanAction = SCAN_ACTION.RESET_SCAN;
                Finish();
            };

            var BrokenSeal = FindViewById<Button>(Resource.Id.brokenseal);
            BrokenSeal.Click += (sender, args) =>
            {
                ScanAction = SCAN_ACTION.BROKEN_SEAL;
                Finish();
            };
        }
    }
}
