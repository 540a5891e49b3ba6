/*
 * Shows a translucent dialog-style screen where the user picks one reason from a set of radio
 * buttons and then confirms or cancels. Results are exposed through the public static fields
 * Reason and Status rather than through an activity result, so they can be read after the screen
 * finishes. OnCreate sets Status to BUSY, wires every button, and keeps OK disabled until a reason
 * button is clicked. OK then sets Status to OK, and Cancel sets CANCELED, before finishing.
 * ReasonAsText turns the stored Reason into display text through a fixed lookup table.
 */
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;

namespace Droid2.Fragments.Customers.Lanvaria
{
    [Activity(NoHistory = false,
              Theme = "@android:style/Theme.Translucent.NoTitleBar",
              Label = "LanvariaSelectReason",
              AlwaysRetainTaskState = true)]
    public class LanvariaSelectReasonActivity : Android.App.Activity
    {

        /// <summary>
        /// Holds one entry for each REASONS member, so looking up any defined value succeeds; an
        /// integer cast to REASONS outside 0 to 6 would throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<REASONS, string> Reasons = new Dictionary<REASONS, string>
        {
            { REASONS.NONE, "??????" },
            { REASONS.STORE_NOT_READY, "Store Not Ready" },
            { REASONS.NOT_IDENTICAL, "Stock not identical to return" },
            { REASONS.NO_STOCK, "No Stock To Collect" },
            { REASONS.AUSTRALIAN_STOCK, "Australian Stock" },
            { REASONS.OPEN_STOCK, "Open Stock" },
            { REASONS.OTHER, "Other" }
        };

        /// <summary>
        /// Reads the shared Reason at call time, so it reflects the last reason button clicked in
        /// any instance, or the NONE entry if none has been clicked.
        /// </summary>
        public static string ReasonAsText
        {
            get { return Reasons[Reason]; }
        }

        public enum REASONS
        {
            NONE = 0,
            STORE_NOT_READY = 1,
            NOT_IDENTICAL = 2,
            NO_STOCK = 3,
            AUSTRALIAN_STOCK = 4,
            OPEN_STOCK = 5,
            OTHER = 6
        }

        /// <summary>
        /// Static and not reset in OnCreate, so a reason chosen on an earlier visit carries over
        /// into the next one until another reason button is clicked.
        /// </summary>
        public static REASONS Reason = REASONS.NONE;

        public enum STATUS
        {
            BUSY = 0,
            OK = 1,
            CANCELED = 2
        }
        public static STATUS Status;

        private Button OkButton;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Marks the dialog as open; a back press finishes the activity without touching
            // Status, so Status stays BUSY in that case.
            Status = STATUS.BUSY;

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.customers_lanvaria_selectreason_activity);

            OkButton = FindViewById<Button>(Resource.Id.OkButton);
            OkButton.Click += (sender, args) =>
            {
                Status = STATUS.OK;
                base.Finish();
            };

            // OK starts disabled so the user cannot confirm before a reason button has been
            // clicked; every reason handler below re-enables it.
            RunOnUiThread(() => OkButton.Enabled = false);

            var cancelButton = FindViewById<Button>(Resource.Id.cancelButton);
            cancelButton.Click += (sender, args) =>
            {
                Status = STATUS.CANCELED;
                Finish();
            };

            var notReadyButton = FindViewById<RadioButton>(Resource.Id.radioButton1);
            notReadyButton.Click += (sender, args) =>
            {
                Reason = REASONS.STORE_NOT_READY;
                OkButton.Enabled = true;
            };

            var notIdenticalButton = FindViewById<RadioButton>(Resource.Id.radioButton2);
            notIdenticalButton.Click += (sender, args) =>
            {
                Reason = REASONS.NOT_IDENTICAL;
                OkButton.Enabled = true;
            };

            var noStockButton = FindViewById<RadioButton>(Resource.Id.radioButton3);
            noStockButton.Click += (sender, args) =>
            {
                Reason = REASONS.NO_STOCK;
                OkButton.Enabled = true;
            };

            var australianStockButton = FindViewById<RadioButton>(Resource.Id.radioButton4);
            australianStockButton.Click += (sender, args) =>
            {
                Reason = REASONS.AUSTRALIAN_STOCK;
                OkButton.Enabled = true;
            };

            var openStockButton = FindViewById<RadioButton>(Resource.Id.radioButton5);
            openStockButton.Click += (sender, args) =>
            {
                Reason = REASONS.OPEN_STOCK;
                OkButton.Enabled = true;
            };

            var otherButton = FindViewById<RadioButton>(Resource.Id.radioButton6);
            otherButton.Click += (sender, args) =>
            {
                Reason = REASONS.OTHER;
                OkButton.Enabled = true;
            };

            // These four buttons set Reason to NONE yet still enable OK, so confirming after one
            // of them gives Status OK with ReasonAsText returning the NONE entry.
            var radioButton7 = FindViewById<RadioButton>(Resource.Id.radioButton7);
            radioButton7.Click += (sender, args) =>
            {
                Reason = REASONS.NONE;
                OkButton.Enabled = true;
            };
            var radioButton8 = FindViewById<RadioButton>(Resource.Id.radioButton8);
            radioButton8.Click += (sender, args) =>
            {
                Reason = REASONS.NONE;
                OkButton.Enabled = true;
            };
            var radioButton9 = FindViewById<RadioButton>(Resource.Id.radioButton9);
            radioButton9.Click += (sender, args) =>
            {
                Reason = REASONS.NONE;
                OkButton.Enabled = true;
            };
            var radioButton10 = FindViewById<RadioButton>(Resource.Id.radioButton10);
            radioButton10.Click += (sender, args) =>
            {
                Reason = REASONS.NONE;
                OkButton.Enabled = true;
            };
        }
    }
}
