using Android.App;
using Android.OS;
using Android.Widget;
using Utils;

namespace Droid2.Fragments.Customers.Priority
{
    /// <summary>
    /// Asks for the reason a delivered trip is being finished again. The result goes back through
    /// the static Status and ReasonAsText; the caller sets Status to BUSY and waits.
    /// </summary>
    [Activity(Theme = "@android:style/Theme.Translucent.NoTitleBar", Label = "PrioritySelectReason",
                        AlwaysRetainTaskState = true)]
    public class PrioritySelectReasonActivity : Activity
    {
        public enum STATUS
        {
            BUSY,
            OK,
            CANCELED
        }

        public static volatile STATUS Status;
        public static string ReasonAsText = "";

        public override void OnBackPressed()
        {
            Status = STATUS.CANCELED;
            Finish();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Status = STATUS.BUSY;

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Priority_Activity_SelectReason);

            var ReasonText = FindViewById<EditText>(Resource.Id.reason);
            var OkButton = FindViewById<Button>(Resource.Id.okButton);

            // OK needs a reason.
            OkButton.Enabled = false;
            ReasonText.TextChanged += (_, _) => { OkButton.Enabled = ReasonText.Text.Trim().IsNotNullOrWhiteSpace(); };

            OkButton.Click += (_, _) =>
            {
                ReasonAsText = ReasonText.Text.Trim();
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
