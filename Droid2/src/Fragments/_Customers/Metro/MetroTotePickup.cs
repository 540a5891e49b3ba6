/*
 * Builds tote pick-ups on the device. The driver scans a location code, then tote barcodes, then
 * enters a POD name on a details panel, and each tote becomes a new picked-up trip sent to the
 * database. OnExecute runs the scan loop, and the button handlers set up in OnCreateFragment steer
 * it through the shared flags ToteCancel and DoingPodSig and through Scanner.Abort. Setting
 * ToteCancel ends the current pick-up, and the outer loop then starts a fresh one with an empty
 * tote list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Widget;
using Droid2.Adapters;
using Droid2.Barcode;
using Droid2.Fragments.Standard;
using Droid2.Signature;
using Service.Interfaces;
using Utils;
using static Utils.DateTimeExtensions;
using IT = Service.Interfaces.ITrip;
using STATUS = Service.Interfaces.STATUS;

namespace Droid2.Fragments._Customers.Metro
{
    /// <summary>
    /// Creates a tote pick-up on-the-fly..
    /// </summary>
    class MetroTotePickup : AFragment
    {
        // Fields
        string LocationCode = "";

        // Controls
        LinearLayout ToteScanLayout;
        LinearLayout DetailsLayout;
        LinearLayout LocationLayout;
        LinearLayout SignatureLayout;
        BarcodeInputFragment Scanner;
        StringAdapter ToteAdapter;
        ListView ToteListView;
        /// <summary>
        /// Set by the confirmed Cancel and by Pickup; it ends the inner scan loop so the outer loop
        /// resets the screen for the next pick-up.
        /// </summary>
        bool ToteCancel;
        Button ToteOkButton;
        Button ToteCancelButton;
        Button PickupButton;
        Button SignButton;
        Button DetailsBackButton;
        TextView LocationText;
        /// <summary>
        /// True while the details panel is showing; the scan loop then polls instead of scanning,
        /// and Back clears it to resume scanning.
        /// </summary>
        bool DoingPodSig = false;
        SignatureFragment Signature;
        EditText PodText;

        // Ctor

        public MetroTotePickup() : base(Resource.Layout.Fragment_MetroToteScan) { }

        // Methods.

        protected override async void OnExecute(object arg = null)
        {
            // Each pass of this loop is one pick-up: reset the flags and the UI, then scan until
            // it is cancelled or picked up.
            while (Executing)
            {
                // The first non-blank code is taken as the location; every later code is treated
                // as a tote until the next pick-up resets this.
                bool ScanningLocation = true;
                DoingPodSig = false;
                ToteCancel = false;

                RunOnUiThread(() =>
                {
                    ToteAdapter.Clear();
                    LocationLayout.Visibility = Android.Views.ViewStates.Gone;
                    DetailsLayout.Visibility = Android.Views.ViewStates.Gone;
                    ToteScanLayout.Visibility = Android.Views.ViewStates.Visible;
                    ToteOkButton.Enabled = false;
                    ToteCancelButton.Enabled = false;
                    LocationCode = "";
                    LocationText.Text = "";
                });

                while (Executing && !ToteCancel)
                {
                    if (!DoingPodSig)
                    {
                        Scanner.Placeholder = ScanningLocation ? "Location Code" : "Tote Barcode";

                        // Blank scans are ignored and the loop simply prompts again.
                        string Code = (await Scanner.Scan()).Trim();

                        if (Code.IsNotNullOrWhiteSpace())
                        {
                            if (ScanningLocation)
                            {
                                ScanningLocation = false;
                                LocationCode = Code;
                                // Showing the location enables Cancel, so a pick-up can be
                                // abandoned once a location has been taken.
                                RunOnUiThread(() =>
                                {
                                    LocationText.Text = Code;
                                    LocationLayout.Visibility = Android.Views.ViewStates.Visible;
                                    ToteCancelButton.Enabled = true;
                                });
                            }
                            else
                            {
                                // Only codes starting with 'L' or 'T' are totes: "T1234" is added,
                                // a second "T1234" is reported as already scanned, and "X99" is
                                // rejected. The first accepted tote enables OK.
                                switch (Code[0])
                                {
                                    case 'L':
                                    case 'T':
                                        if (ToteAdapter.StringList.Contains(Code))
                                        {
                                            Err("Already scanned.");
                                        }
                                        else
                                        {
                                            ToteAdapter.Add(Code);
                                            ToteOkButton.Enabled = true;
                                        }
                                        break;

                                    default:
                                        Err("Not a valid tote.");
                                        break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Polls in 100 ms steps until Back clears DoingPodSig or Pickup sets
                        // ToteCancel.
                        Java.Lang.Thread.Sleep(100);
                    }
                }
            }
        }

        internal static void Err(string err)
        {
            // The dialog is shown from a background task, so the scan loop goes on without waiting
            // for it.
            Task.Run(() => { Globals.Dialogues.Error(err); });
        }

        protected override void OnCreateFragment()
        {
            ToteScanLayout = FindViewById<LinearLayout>(Resource.Id.FragmentMetroToteScanToteScanLayout);

            DetailsLayout = FindViewById<LinearLayout>(Resource.Id.FragmentMetroToteScanDetailsLayout);
            DetailsLayout.Visibility = Android.Views.ViewStates.Gone;

            ToteListView = FindViewById<ListView>(Resource.Id.FragmentMetroToteScanToteListView);
            ToteAdapter = new Droid2.Adapters.StringAdapter(Activity);
            ToteListView.Adapter = ToteAdapter;

            ToteOkButton = FindViewById<Button>(Resource.Id.FragmentMetroToteScanToteOkButton);
            // DoingPodSig is set before Abort so that, once the pending scan returns, the loop
            // goes to its polling branch instead of starting a new scan.
            ToteOkButton.Click += (_, _) =>
            {
                DoingPodSig = true;
                DetailsLayout.Visibility = Android.Views.ViewStates.Visible;
                ToteScanLayout.Visibility = Android.Views.ViewStates.Gone;
                Scanner.Abort();
                PodText.Text = "";
                EnablePickup();
            };

            ToteCancelButton = FindViewById<Button>(Resource.Id.FragmentMetroToteScanToteCancelButton);
            ToteCancelButton.Click += (_, _) =>
            {
                // On yes, the flag and Abort end the pending scan and the inner loop, so the
                // screen resets; on no, nothing changes.
                Globals.Dialogues.Confirm("Are you sure that you wish to cancel the pick-up?",
                    () =>
                    {
                        ToteCancel = true;
                        Scanner.Abort();
                    },
                    () => { }
                );
            };

            LocationLayout = FindViewById<LinearLayout>(Resource.Id.FragmentMetroToteScanLocationLayout);
            LocationText = FindViewById<TextView>(Resource.Id.FragmentMetroToteScanLocationText);

            SignatureLayout = FindViewById<LinearLayout>(Resource.Id.FragmentMetroToteScanSignatureLayout);
            SignatureLayout.Visibility = Android.Views.ViewStates.Gone;

            SignButton = FindViewById<Button>(Resource.Id.FragmentMetroToteScanSignButton);
            // Shows the signature layer in landscape, waits for the capture, then returns to
            // portrait and the details panel and re-checks the Pickup button.
            SignButton.Click += async (_, _) =>
            {
                SignatureLayout.Visibility = Android.Views.ViewStates.Visible;
                Orientation = Android.Content.PM.ScreenOrientation.Landscape;
                SignatureLayout.BringToFront();
                await Signature.CaptureSignature();
                Orientation = Android.Content.PM.ScreenOrientation.Portrait;
                DetailsLayout.BringToFront();
                SignatureLayout.Visibility = Android.Views.ViewStates.Gone;
                EnablePickup();
            };
            // The Sign button starts hidden when the view is created.
            SignButton.Visibility = Android.Views.ViewStates.Gone;

            PickupButton = FindViewById<Button>(Resource.Id.FragmentMetroToteScanPickupButton);
            // With at least one tote the trips are created; in either case ToteCancel ends this
            // pick-up, and the outer loop clears DoingPodSig and the list.
            PickupButton.Click += (_, _) =>
            {

                if (ToteAdapter.Count > 0)
                {
                    // Every tote in one pick-up is given the same time, driver, location
                    // reference and POD name, read before the next pick-up clears them.
                    DateTimeOffset Now = NowKindUnspecified;
                    string Driver = Globals.Login.UserName;
                    string Location = LocationCode;
                    string Pod = PodText.Text?.Trim() ?? "";
                    // A copy is needed because the outer loop clears the adapter on the UI thread
                    // while the background task may still be walking the list.
                    List<string> ToteIds = new List<string>(ToteAdapter.StringList);

                    // The handler returns at once; the trips are written one by one in the
                    // background.
                    Task.Run(() =>
                    {
                        foreach (string toteId in ToteIds)
                        {
                            // One trip per tote: the tote barcode is the trip ID, the location
                            // code is the reference, and the status is picked up. It has one piece
                            // of weight 1, the same pickup, ready and due time, and fixed pickup
                            // and delivery addresses.
                            var trip = new CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>.Trip
                            {
                                UseUpdateTripDetailedQuickForNew = true,
                                Status = STATUS.PICKED_UP,
                                TripId = toteId,
                                DeliveryResellerId = "metro",
                                PickupResellerId = "metro",
                                DeliveryAccountId = "rbandh_metro",
                                PickupAccountId = "rbandh_metro",
                                AccountId = "Metro SCG",
                                Driver = Driver,
                                Reference = Location,
                                PodName = Pod,
                                Pallets = "",
                                PackageType = "asset",
                                ServiceLevel = "asset",
                                PickupTime = Now,
                                ReadyTime = Now,
                                DueTime = Now,
                                Pieces = 1,
                                Weight = 1,
                                OriginalPickupAddressId = "",
                                OriginalDeliveryAddressId = "",
                                DeliveryAddressId = "15b8d6ea75061c4f01750f49cae04155",
                                DeliveryCompanyName = "(HubCA44) Example Goods Inc",
                                DeliveryAddressLine1 = "100 Example Road",
                                DeliveryAddressLine2 = "",
                                DeliveryCity = "100 Example Road",
                                DeliveryRegion = "Ontario",
                                DeliveryPostalCode = "A1A 1A1",
                                PickupAddressId = "15b8d6ea75061c4f01750f49cae04155",
                                PickupCompanyName = "(HubCA44) Example Goods Inc",
                                PickupAddressLine1 = "100 Example Road",
                                PickupAddressLine2 = "",
                                PickupCity = "100 Example Road",
                                PickupRegion = "Ontario",
                                PickupPostalCode = "A1A 1A1"
                            };

                            // Each tote is sent as its own UpdateTrip call; a failure part-way
                            // through the loop is not reported back to the screen.
                            Globals.Database.UpdateTrip(trip);
                        }
                    });
                }

                ToteCancel = true;
            };

            PodText = FindViewById<EditText>(Resource.Id.FragmentMetroToteScanPodText);
            // Re-checks the Pickup button on every edit, so it follows the POD name as it is
            // typed.
            PodText.AfterTextChanged += (_, _) => { EnablePickup(); };

            DetailsBackButton = FindViewById<Button>(Resource.Id.FragmentMetroToteScanBackButton);
            // Returns to scanning and keeps the location and the totes already scanned; clearing
            // DoingPodSig lets the loop scan again.
            DetailsBackButton.Click += (_, _) =>
            {
                DoingPodSig = false;
                DetailsLayout.Visibility = Android.Views.ViewStates.Gone;
                ToteScanLayout.Visibility = Android.Views.ViewStates.Visible;
            };
        }

        private void EnablePickup()
        {
            // Enabled when the preferences do not require a POD name, or when the trimmed POD text
            // is not blank. If a name is required, "  " leaves it disabled and "J" enables it.
            PickupButton.Enabled = PodText.Text != null && (!Globals.Preferences.RequiresPodName || PodText.Text.Trim().IsNotNullOrWhiteSpace());
        }

        protected override void OnDestroyFragment()
        {
        }



        /// <summary>
        /// Creates the barcode scanner and the signature capture fragments and attaches them to
        /// their containers in the layout.
        /// </summary>
        protected override void OnCreateDynamicFragments()
        {
            Scanner = new BarcodeInputFragment();
            AddDynamicFragment(Resource.Id.FragmentNorletoUnloadTrailerBarcodeInputFragment, Scanner);

            Signature = new SignatureFragment();
            AddDynamicFragment(Resource.Id.FragmentMetroToteScanSignatureLayout, Signature);
        }
    }
}
