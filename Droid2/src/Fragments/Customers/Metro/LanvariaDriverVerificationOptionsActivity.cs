/*
 * Offers a translucent options screen for the trip held in the static SelectedTrip, showing its
 * trip id and letting the user cancel or reset the scan. The choice is left in the static Status
 * so it can be read after the screen finishes.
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
    public class LanvariaDriverVerificationOptionsActivity : Activity
    {
        public static Adapters.ScannedTrip SelectedTrip = null;

        public enum STATUS
        {
            CANCEL = 0,
            CANNOT_PICKUP = 1,
            RESET_SCAN = 2,
            BUSY = 3
        }

        public static STATUS Status = STATUS.BUSY;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Reset before the null check, so a launch with no SelectedTrip finishes at once with
            // Status still BUSY.
            Status = STATUS.BUSY;

            base.OnCreate(savedInstanceState);
            if (SelectedTrip == null)
            {
                Finish();
                return;
            }

            // The lambda below captures this local reference, so the trip id shown comes from the
            // trip that was selected when the screen was created.
            var Trip = SelectedTrip;


            SetContentView(Resource.Layout.customers_lanvaria_driververify_options);

            var cancelButton = FindViewById<Button>(Resource.Id.cancelButton);
            cancelButton.Click += (sender, args) =>
            {
                Status = STATUS.CANCEL;
                Finish();
            };

            RunOnUiThread(() => FindViewById<TextView>(Resource.Id.tripidtext).Text = Trip.TripId);

            var resetScanButton = FindViewById<Button>(Resource.Id.resetscan);
            resetScanButton.Click += (sender, args) =>
            {
                Status = STATUS.RESET_SCAN;
                Finish();
            };
        }
    }
}
