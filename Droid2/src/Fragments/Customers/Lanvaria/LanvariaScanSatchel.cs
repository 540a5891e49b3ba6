/*
 * Prompts for a satchel barcode and reports the outcome through the static Status and Satchel
 * fields rather than an activity result. OnCreate resets both and hosts a BarcodeInputFragment. It
 * then loops on a background task until a scan passes IsSatchelIdValid or the cancel button sets
 * CANCELED. The activity finishes itself on the UI thread however the loop ends.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Droid2.Barcode;
using Utils;

namespace Droid2.Fragments.Customers.Lanvaria
{
    [Activity(Theme = "@android:style/Theme.Translucent.NoTitleBar", Label = "LanvariaSatchel",
              AlwaysRetainTaskState = true,
              NoHistory = true)]
    public class LanvariaScanSatchel : Activity
    {
        #region Types

        /// <summary>
        /// BUSY while waiting for a scan; OK means Satchel holds a valid barcode; CANCELED means
        /// the user gave up.
        /// </summary>
        public enum STATUS
        {
            BUSY,
            OK,
            CANCELED
        }

        #endregion

        #region Properties

        /// <summary>
        /// Static so a caller can read the result after this activity has finished; a new launch
        /// overwrites it.
        /// </summary>
        public static STATUS Status;
        public static string Satchel = "";

        #endregion

        #region  Private

        private BarcodeInputFragment SatchelScanner;

        #endregion

        #region Protected

        /// <summary>
        /// Checks for a fixed, case-sensitive prefix; subclasses can override the rule.
        /// </summary>
        protected virtual bool IsSatchelIdValid(string txt)
        {
            return txt.StartsWith("AUDR");
        }

        #endregion

        #region Overrides

        [Obsolete]
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            // Reset before anything else so a caller never reads the previous run's result.
            Status = STATUS.BUSY;
            Satchel = "";
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.LanvariaScanSatchel);
            FindViewById<FrameLayout>(Resource.Id.barcodeScanFragment)?.SetBackgroundColor(Color.Black);
            SatchelScanner = new BarcodeInputFragment();
            var ft = FragmentManager?.BeginTransaction();
            if (ft != null)
            {
                ft.Add(Resource.Id.barcodeScanFragment, SatchelScanner);
                ft.Commit();
            }

            // Aborting ends the pending Scan, and the CANCELED status stops the loop.
            FindViewById<Button>(Resource.Id.cancelButton).Click += (_, __) =>
                                                                    {
                                                                        SatchelScanner.Abort();
                                                                        Status = STATUS.CANCELED;
                                                                    };
            Satchel = await Task.Run(async () =>
                                     {
                                         try
                                         {
                                             while (Status == STATUS.BUSY)
                                             {
                                                 string x = (await SatchelScanner.Scan()).Trim();
                                                 if (Strings.IsNotNullOrEmpty(x))
                                                 {
                                                     // A scan that arrives after cancel is dropped, and
                                                     // the loop ends with the cancelled status.
                                                     if (Status == STATUS.BUSY &&
                                                         !IsSatchelIdValid(x))
                                                     {
                                                         Globals.Dialogues.Error("Not a Satchel Barcode",
                                                                                 true,
                                                                                 this,
                                                                                 () => SatchelScanner.Abort());
                                                     }
                                                     else if (Status == STATUS.BUSY)
                                                     {
                                                         Satchel = x;
                                                         Status = STATUS.OK;
                                                         return x;
                                                     }
                                                 }
                                             }

                                             // Reached only after a cancel, returning an empty
                                             // satchel.
                                             return "";
                                         }
                                         finally
                                         {
                                             // Runs on success, cancel or exception, so the
                                             // activity always closes once the loop ends.
                                             RunOnUiThread(Finish);
                                         }
                                     });
        }

        #endregion
    }
}
