/*
 * A translucent dialog activity that shows the trip count from the static TripCount and takes a
 * zone name. Callers set TripCount, start the activity and poll the volatile Status. Zone is
 * written only when the entry passes Globals.Database.HasZone, just before Status becomes OK.
 */
using Android.App;
using Android.OS;
using Android.Widget;

namespace Droid2.Fragments.Standard.Claims.CrossDockFragment
{
    /// <summary>
    /// Asks for the zone the scanned trips are transferred to. An unknown zone beeps and is
    /// cleared. The result goes back through the static Status and Zone.
    /// </summary>
    [Activity(Theme = "@android:style/Theme.Translucent.NoTitleBar", Label = "CrossDockFinalise",
                        AlwaysRetainTaskState = true)]
    public class CrossDockFinalise : Activity
    {
        public enum STATUS
        {
            BUSY,
            OK,
            CANCELED
        }

        public static volatile STATUS Status;
        public static string Zone = "";
        public static int TripCount;

        public override void OnBackPressed()
        {
            Status = STATUS.CANCELED;
            Finish();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Status is reset on creation, so a caller polling it waits for this run's answer.
            Status = STATUS.BUSY;

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Activity_CrossDockFinialise);

            FindViewById<TextView>(Resource.Id.totalTrips).Text = $"Trips: {TripCount}";

            var ZoneText = FindViewById<EditText>(Resource.Id.zone);

            FindViewById<Button>(Resource.Id.finaliseButton).Click += (_, _) =>
            {
                // Entries are trimmed and upper-cased before the lookup, so " z1 " is checked as
                // "Z1".
                string NewZone = ZoneText.Text.Trim().ToUpper();

                if (!Globals.Database.HasZone(NewZone))
                {
                    // Status stays BUSY here, so the caller keeps waiting for a valid zone or a
                    // cancel.
                    Globals.Sounds.PlayBadScanSound();
                    ZoneText.Text = "";
                    return;
                }

                Zone = NewZone;
                Status = STATUS.OK;
                Finish();
            };

            FindViewById<Button>(Resource.Id.cancelButton).Click += (_, _) =>
            {
                Status = STATUS.CANCELED;
                Finish();
            };
        }
    }
}
