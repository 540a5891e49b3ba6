/*
 * A translucent option dialog for one scanned trip that reports the user's choice through static
 * fields instead of an activity result. The caller sets SelectedTrip, and the dialog closes at
 * once if it is null. Intent extras choose which buttons are shown, and each button sets Status
 * and finishes. In the minimal form the zone filter is hidden. Otherwise the zone field starts
 * from the ZONE_FILTER extra or the saved config value, and applying a zone checks it against the
 * database, saves it to config and sets ZoneFilter.
 */
using System;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content.PM;

using CommsDb.Abstracts;

using IdsService.org.pelravik.cynedex;

using static Droid2.MainActivity;

using Droid2.Adapters;
using Service.Interfaces;

namespace Droid2.Fragments.Standard
{
    [Activity(Theme = "@android:style/Theme.Translucent.NoTitleBar", Label = "ClaimsPiecesActivity", 
        AlwaysRetainTaskState = true, ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class PickupDeliveriesOptionsActivity : Activity
    {
        /// <summary>
        /// Read by the caller after the dialog finishes. This activity sets every value except
        /// BUSY.
        /// </summary>
        public enum SCAN_STATUS : int
        {
            CANCEL,
            FILTER,
            UNDELIVERABLE,
            RESET_SCAN,
            REMOVE,
            SINGLE_ITEM,
            BUSY
        }

        /// <summary>
        /// Intent extra keys. ZONE_FILTER holds a string; the others are booleans that default to
        /// false.
        /// </summary>
        public const string ZONE_FILTER = "ZoneFilter";
        public const string SHOW_REMOVE = "ShowRemove";
        public const string MINIMAL = "Minimal";
        public const string SHOW_UNDELIVERABLE = "ShowUndeliverable";
        public const string HIDE_RESET = "HideReset";
        public const string SHOW_SINGLE_ITEM = "ShowSingle";

        /// <summary>
        /// Static so the caller can read the choice after this activity finishes, and volatile so a
        /// reading thread sees the latest write.
        /// </summary>
        public static volatile SCAN_STATUS Status;
        public static ScannedTrip SelectedTrip;
        public static string ZoneFilter;

        private EditText ZoneFilterEdit;
        private Button UndeliverableButton;

        public override void OnBackPressed()
        {
            Status = SCAN_STATUS.CANCEL;
            Finish();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var Trip = SelectedTrip;

            // With no selected trip the dialog closes without setting Status, so Status keeps its
            // earlier value.
            if (Trip == null)
            {
                Finish();
                return;
            }

            SetContentView(Resource.Layout.ClaimsPieces);

            FindViewById<Button>(Resource.Id.cancel).Click += (sender, args) =>
            {
                Status = SCAN_STATUS.CANCEL;
                Finish();
            };

            UndeliverableButton = FindViewById<Button>(Resource.Id.undeliverable);

            UndeliverableButton.Click += (sender, args) =>
            {
                Status = SCAN_STATUS.UNDELIVERABLE;
                Finish();
            };

            RunOnUiThread(() => { FindViewById<TextView>(Resource.Id.tripID).Text = Trip.TripId; });

            var RemoveButton = FindViewById<Button>(Resource.Id.remove);

            RemoveButton.Click += (sender, args) =>
            {
                Status = SCAN_STATUS.REMOVE;
                Finish();
            };

            var ResetButton = FindViewById<Button>(Resource.Id.resetsCanned);

            ResetButton.Click += (sender, args) =>
            {
                Status = SCAN_STATUS.RESET_SCAN;
                Finish();
            };

            var SingleItemLayout = FindViewById<FrameLayout>(Resource.Id.singleItemLayout);

            SingleItemLayout.FindViewById<Button>(Resource.Id.singleItemSingle).Click += (sender, args) =>
            {
                // The activity-wide back handler is cleared before closing.
                OnBackKey = null;
                Status = SCAN_STATUS.SINGLE_ITEM;
                Finish();
            }; 

            RunOnUiThread(() =>
            {
                // The single-item and undeliverable buttons show only when their extras are true;
                // otherwise both are hidden.
                SingleItemLayout.Visibility = this.Intent.GetBooleanExtra(SHOW_SINGLE_ITEM, false)
                    ? Android.Views.ViewStates.Visible
                    : Android.Views.ViewStates.Gone;

                UndeliverableButton.Visibility = (Intent.GetBooleanExtra(SHOW_UNDELIVERABLE, false))
                    ? Android.Views.ViewStates.Visible 
                    : Android.Views.ViewStates.Gone;
            });

            // In the minimal form, Remove shows only with SHOW_REMOVE, Reset hides only with
            // HIDE_RESET, and the zone row is hidden. The return skips the zone setup, so its
            // buttons get no handlers.
            if (Intent.GetBooleanExtra(MINIMAL, false))
            {
                RunOnUiThread(() =>
                {
                    RemoveButton.Visibility = (Intent.GetBooleanExtra(SHOW_REMOVE, false))
                        ? Android.Views.ViewStates.Visible 
                        : Android.Views.ViewStates.Gone;

                    ResetButton.Visibility = (Intent.GetBooleanExtra(HIDE_RESET, false))
                        ? Android.Views.ViewStates.Gone
                        : Android.Views.ViewStates.Visible;

                    FindViewById<LinearLayout>(Resource.Id.zoneFilterLayout).Visibility = Android.Views.ViewStates.Gone;
                });

                return;
            }

            ZoneFilterEdit = FindViewById<EditText>(Resource.Id.zoneFilter);

            var Config = Globals.Database.Config;

            string ZText = Intent.GetStringExtra(ZONE_FILTER);
            // A missing or empty extra falls back to the saved zone.
            if (string.IsNullOrEmpty(ZText))
                ZText = Config.ClaimsZoneFilter;

            RunOnUiThread(() => ZoneFilterEdit.Text = ZText);

            FindViewById<Button>(Resource.Id.zoneFilterButton).Click += (sender, args) =>
            {
                // The zone is trimmed and upper-cased, for example " a1 " becomes "A1".
                var Zone = ZoneFilterEdit.Text.Trim().ToUpper();

                RunOnUiThread(() => ZoneFilterEdit.Text = Zone);

                // An unknown zone plays the bad-scan sound, empties the field and leaves the
                // dialog open.
                if (!Globals.Database.HasZone(Zone))
                {
                    Globals.Sounds.PlayBadScanSound();
                    ZoneFilterEdit.Text = "";
                    return;
                }

                // Config is read again, changed and written back, so the saved zone is the one
                // just applied.
                Config = Globals.Database.Config;
                Config.ClaimsZoneFilter = Zone; 
                Globals.Database.Config = Config;

                ZoneFilter = Zone;
                Status = SCAN_STATUS.FILTER;
                Finish();
            };

            FindViewById<Button>(Resource.Id.zoneFilterClear).Click += (sender, args) =>
            {
                // Clearing leaves the saved config zone unchanged.
                ZoneFilter = "";
                Status = SCAN_STATUS.FILTER;
                Finish();
            };
        }
    }
}
