/*
 * Shows a translucent options screen for the trip in the static SelectedTrip and records the
 * user's chosen action in the static ScanAction before finishing. Cancel and the back key both
 * give CANCEL; the other buttons give UNDELIVERABLE, RESET_SCAN or REMOVE.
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
    public class MetroDriverVerificationOptionsActivity : Activity
    {
        public enum SCAN_ACTION
        {
            CANCEL = 0,
            UNDELIVERABLE = 1,
            RESET_SCAN = 2,
            REMOVE = 3,
            BUSY = 4
        }

        /// <summary>
        /// Marked volatile so a thread other than the UI thread that reads it sees the latest
        /// write. It starts as CANCEL, the enum's zero value, and OnCreate never sets it to BUSY,
        /// so a value from an earlier visit remains until a button or back press replaces it.
        /// </summary>
        public static volatile SCAN_ACTION ScanAction;
        public static Adapters.ScannedTrip SelectedTrip = null;
        public static string ZoneFilter = null;

        public override void OnBackPressed()
        {
            ScanAction = SCAN_ACTION.CANCEL;
            Finish();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // With no trip selected, the screen closes at once and leaves ScanAction unchanged.
            if (SelectedTrip == null)
            {
                Finish();
                return;
            }

            var Trip = SelectedTrip;


            SetContentView(Resource.Layout.metro_driververify_options);

            var cancelButton = FindViewById<Button>(Resource.Id.cancelButton);
            cancelButton.Click += (sender, args) =>
            {
                ScanAction = SCAN_ACTION.CANCEL;
                Finish();
            };

            RunOnUiThread(() => FindViewById<TextView>(Resource.Id.tripidtext).Text = Trip.TripId);

            var failedhma = FindViewById<Button>(Resource.Id.failedhma);
            failedhma.Click += (sender, args) =>
            {
                ScanAction = SCAN_ACTION.UNDELIVERABLE;
                Finish();
            };

            var resetScanButton = FindViewById<Button>(Resource.Id.resetscan);
            resetScanButton.Click += (sender, args) =>
            {
                ScanAction = SCAN_ACTION.RESET_SCAN;
                Finish();
            };

            var faileddriverport = FindViewById<Button>(Resource.Id.faileddriverport);
            faileddriverport.Click += (sender, args) =>
            {
                ScanAction = SCAN_ACTION.REMOVE;
                Finish();
            };
        }
    }
}
