/*
 * A dialog activity that shows the static TripId set by the caller and takes a required free-text
 * reason. The caller polls the volatile Status. It becomes OK after Reason holds the trimmed text,
 * and CANCELED through the Cancel button or Back.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Utils;

namespace Droid2.Fragments._Customers.Metro
{
    /// <summary>
    /// Asks why a warehouse trip was not fully scanned. The result goes back through the static
    /// Status and Reason.
    /// </summary>
    [Activity(Theme = "@android:style/Theme.Translucent.NoTitleBar", Label = "MetroWarehouseResolve",
                        AlwaysRetainTaskState = true)]
    public class MetroWarehouseResolveActivity : Activity
    {
        public enum STATUS
        {
            BUSY,
            OK,
            CANCELED
        }

        public static volatile STATUS Status;
        public static string TripId = "";
        public static string Reason = "";

        public override void OnBackPressed()
        {
            Status = STATUS.CANCELED;
            Finish();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Status is reset on creation, so a poller does not pick up an earlier answer.
            Status = STATUS.BUSY;

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Metro_Activity_WarehouseResolve);

            FindViewById<TextView>(Resource.Id.tripId).Text = TripId;

            var ReasonText = FindViewById<EditText>(Resource.Id.reason);
            var OkButton = FindViewById<Button>(Resource.Id.okButton);

            // OK needs a reason.
            OkButton.Enabled = false;
            // Whitespace-only text keeps OK disabled, so an accepted Reason is never blank.
            ReasonText.TextChanged += (_, _) => { OkButton.Enabled = ReasonText.Text.Trim().IsNotNullOrWhiteSpace(); };

            OkButton.Click += (_, _) =>
            {
                // Reason is written before Status, so a poller that sees OK reads the new value.
                // On cancel, Reason keeps its last value.
                Reason = ReasonText.Text.Trim();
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
