/*
 * A dialog activity that takes a free-text reason for SelectedTrip and shows that trip's TripId,
 * or nothing when SelectedTrip is null. OK is enabled while the trimmed text is non-empty. When
 * scanning is on, a worker loop feeds scans into the same Accept path as OK. Accept, Cancel and
 * Back are the only exits, and each writes the static result before finishing the activity.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Widget;
using Droid2.Barcode;
using Utils;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2.Fragments.Standard
{
    /// <summary>
    /// Asks why SelectedTrip cannot be delivered. The reason is typed and accepted with OK, or,
    /// with the ScanBarcodeForUndeliverableReason preference, scanned. The result goes back through
    /// the static ScanAction and Reason; the caller sets ScanAction to BUSY and waits.
    /// </summary>
    [Activity(Theme = "@android:style/Theme.Translucent.NoTitleBar", Label = "UndeliverableReason",
                        AlwaysRetainTaskState = true)]
    public class UndeliverableReasonActivity : Activity
    {
        public enum SCAN_ACTION
        {
            BUSY,
            OK,
            CANCEL
        }

        public static Db.Trip SelectedTrip;
        public static volatile SCAN_ACTION ScanAction;
        public static string Reason = "";

        private BarcodeInputFragment Scanner;

        public override void OnBackPressed()
        {
            Cancel();
        }

        private void Cancel()
        {
            // Scanner is null when scanning is off, which is why the abort is conditional.
            Scanner?.Abort();
            ScanAction = SCAN_ACTION.CANCEL;
            Finish();
        }

        private void Accept(string reason)
        {
            // Reason is written before ScanAction turns OK, so a caller that sees OK reads this
            // run's reason.
            Reason = reason;
            ScanAction = SCAN_ACTION.OK;
            // Finish is posted to the UI thread because Accept is also called from the scan
            // worker.
            RunOnUiThread(Finish);
        }

        [Obsolete]
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            // Both results are reset on every creation, so an earlier answer never carries into
            // this run.
            Reason = "";
            ScanAction = SCAN_ACTION.BUSY;

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Activity_UndeliverableReason);

            FindViewById<TextView>(Resource.Id.tripId).Text = SelectedTrip?.TripId ?? "";

            var ReasonText = FindViewById<EditText>(Resource.Id.reason);
            var OkButton = FindViewById<Button>(Resource.Id.okButton);

            OkButton.Enabled = false;
            // This runs on every edit, so clearing the box disables OK again.
            ReasonText.TextChanged += (_, _) => { OkButton.Enabled = ReasonText.Text.Trim().IsNotNullOrWhiteSpace(); };
            OkButton.Click += (_, _) =>
            {
                Scanner?.Abort();
                Accept(ReasonText.Text.Trim());
            };

            FindViewById<Button>(Resource.Id.cancelButton).Click += (_, _) => Cancel();

            if (!Globals.Preferences.ScanBarcodeForUndeliverableReason)
                return;

            Scanner = new BarcodeInputFragment();
            var Transaction = FragmentManager?.BeginTransaction();
            if (Transaction != null)
            {
                Transaction.Add(Resource.Id.scannerLayout, Scanner);
                Transaction.Commit();
            }

            // The first reason scanned while still BUSY is taken; OK or Cancel abort the scan.
            await Task.Run(async () =>
            {
                while (ScanAction == SCAN_ACTION.BUSY)
                {
                    string Scanned = (await Scanner.Scan()).Trim();

                    // The status is checked again after the scan returns, so a scan that finishes
                    // after OK or Cancel is dropped.
                    if (Scanned.IsNotNullOrWhiteSpace() && ScanAction == SCAN_ACTION.BUSY)
                        Accept(Scanned);
                }
            });
        }
    }
}
