/*
 * Shows a driver the route's totes, lets the driver scan each tote's barcode, and allows a claim
 * once every listed tote is hidden. OnCreateFragment picks the claim button and sets up the list.
 * OnExecute wires the handlers, then waits until the adapter holds an entry, then loops reading
 * scans. OnTripsChanged keeps the adapter in step with the filtered database trips. A confirmed
 * claim marks every listed trip CLAIMED and returns in deliveries mode. Leaving the screen without
 * claiming deletes all trips from the database.
 */
using System.Linq;
using System;
using Android.Views;
using Android.Widget;
using CommsDb.Abstracts;
using Droid2.Adapters;
using Droid2.Fragments.Standard;
using Utils;
using Droid2.Barcode;
using CommsDb.Database;
using Date = Utils.DateTimeExtensions;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2.Fragments.Customers.Metro
{
    public class MetroDriverVerification : AFragment
    {
        /// <summary>
        /// Holds whichever of ClaimButton1 or ClaimButton2 the operating mode selects; the other
        /// button is hidden.
        /// </summary>
        private Button ClaimButton;
        private Button ClaimButton1;
        private Button ClaimButton2;

        private ClaimsPiecesAdapter ListAdapter;
        private ListView PickupListView;
        private BarcodeInputFragment Scanner;
        /// <summary>
        /// Set only after a confirmed claim; while it is false, OnDestroyFragment deletes every
        /// trip in the database.
        /// </summary>
        private bool TripsClaimed;
        private RelativeLayout WaitingLayout;
        private RelativeLayout MainLayout;
        /// <summary>
        /// These are compared against the upper-cased ServiceLevel, so case does not matter; trips
        /// with a null ServiceLevel are dropped as well.
        /// </summary>
        private static readonly string[] NOT_ALLOWED = {"CWDSHIPMENT", "RETURN", "ASSET"};

        [System.ObsoleteAttribute]
        protected override void OnCreateDynamicFragments()
        {
            Scanner = new BarcodeInputFragment();
            AddDynamicFragment(Resource.Id.Barcodes, Scanner);
        }

        protected override void OnCreateFragment()
        {
            WaitingLayout = FindViewById<RelativeLayout>(Resource.Id.WaitingLayout);
            MainLayout = FindViewById<RelativeLayout>(Resource.Id.container);

            // The list stays hidden until WaitForScans sees at least one adapter entry and
            // ShowList runs.
            RunOnUiThread(() => { MainLayout.Visibility = ViewStates.Gone; });

            ClaimButton1 = FindViewById<Button>(Resource.Id.ClaimButton);
            ClaimButton2 = FindViewById<Button>(Resource.Id.ClaimButton2);
            RunOnUiThread(() =>
            {
                // Manual-scan mode uses the first button; every other mode uses the second.
                if (Globals.OperatingMode.ManualScan == Globals.OperatingMode.MANUAL_SCAN.MANUAL_SCAN)
                {
                    ClaimButton = ClaimButton1;
                    ClaimButton2.Visibility = ViewStates.Gone;
                }
                else
                {
                    ClaimButton = ClaimButton2;
                    ClaimButton1.Visibility = ViewStates.Gone;
                }

                // Stays disabled until EnableClaim finds a non-empty list whose entries are all
                // hidden.
                ClaimButton.Enabled = false;
            });
            PickupListView = FindViewById<ListView>(Resource.Id.CurrentDeliveryListView);
            ListAdapter = new ClaimsPiecesAdapter(Activity, PickupListView)
            {
                ShowMinimalOptions = true
            };
            PickupListView.Adapter = ListAdapter;
            var chk = FindViewById<CheckBox>(Resource.Id.ShowSignedCheckBox);
            chk.Click += (sender, _) =>
            {
                if (sender is CheckBox box)
                {
                    // Hidden entries can be shown again by ticking the box; this does not affect
                    // whether claiming is allowed.
                    ListAdapter.ShowHidden = box.Checked;
                }
            };
        }

        protected override void OnTripsChanged(int totalTrips, bool hasNew, bool hasDeleted, bool hasChanged)
        {
            try
            {
                // Keeps only trips with a service level that is not in NOT_ALLOWED before
                // converting them to adapter entries.
                var Trps = ListAdapter.ConvertToAdapterType(Globals.Database.Trips
                    .Select(T => new
                        {T, Sl = T.ServiceLevel})
                    .Where(b => b.Sl != null && !NOT_ALLOWED.Contains(b.Sl.ToUpper())).Select(b =>
                        b.T).ToList());
                var NewTrips = Trps.Count;
                var CurrentCount = ListAdapter.Count;
                // Counts force a flag only when they differ, so 4 filtered trips against 5 listed
                // sets hasDeleted; with equal counts the caller's flags decide.
                hasNew |= NewTrips > CurrentCount;
                hasDeleted |= NewTrips < CurrentCount;
                var CurrentTrips = ListAdapter.Trips;
                if (hasDeleted)
                {
                    // Listed trips whose TripId no longer appears among the filtered trips.
                    var trips = CurrentTrips.Select(CurrentTrip => new
                            {CurrentTrip, Found = Trps.Any(trip => CurrentTrip.TripId == trip.TripId)})
                        .Where(b => !b.Found)
                        .Select(b => b.CurrentTrip).ToList();
                    ListAdapter.Remove(trips);
                }

                if (hasNew)
                {
                    // Filtered trips whose TripId is not yet listed.
                    var newTrips = Trps.Where(trip => CurrentTrips.All(currentTrip => currentTrip.TripId != trip.TripId))
                        .ToList();
                    ListAdapter.Append(newTrips);
                }

                if (!hasChanged) return;
                foreach (var trip in Trps)
                {
                    foreach (ScannedTrip currentTrip in CurrentTrips)
                    {
                        var scanned = currentTrip.Scanned;
                        // Only a listed trip whose piece count changed is updated. With Pieces 6
                        // and Scanned 4 the Balance is 2 and the trip stays visible; with Scanned
                        // 6 the Balance is 0 and the trip is hidden.
                        if (currentTrip.TripId != trip.TripId || trip.Pieces == currentTrip.Pieces) continue;
                        currentTrip.Pieces = trip.Pieces;
                        currentTrip.Balance = trip.Pieces - scanned;
                        currentTrip.Hidden = currentTrip.Balance == 0;
                        break;
                    }
                }
            }
            finally
            {
                // Runs after the early return and after exceptions too, so TripCount and the claim
                // button are refreshed on every call.
                TripCount = ListAdapter.Count;
                if (hasDeleted || hasChanged || hasNew)
                {
                    ListAdapter.NotifyDataSetChanged();
                }

                EnableClaim();
            }
        }

        protected override async void OnExecute(object arg = null)
        {
            // The route's totes arrive through OnTripsChanged; ClaimButton_Click turns both off.
            IgnoreTripAddress = true;
            LookForTrips = true;
            ListAdapter.Callback = ProcessNewTrip;

            // Queued after OnCreateFragment's choice of claim button, so ClaimButton is set.
            RunOnUiThread(() =>
            {
                ClaimButton.Click += ClaimButton_Click;
                IndicateWaiting();
            });

            // Runs off the UI thread, because WaitForScans blocks in one-second sleeps.
            await System.Threading.Tasks.Task.Run(WaitForScans);

            // Execution stopped while waiting, so the list is not shown and no scans are read.
            if (!Executing)
                return;

            RunOnUiThread(ShowList);

            while (Executing)
            {
                // Executing is checked again after the await because it may have changed while the
                // scan was pending. Blank scans are skipped.
                var Barcode = (await Scanner.Scan()).Trim();

                if (Barcode != "" && Executing)
                    ProcessBarcode(Barcode);
            }
        }

        protected override async void OnDestroyFragment()
        {
            // Ends any pending Scan so the loop in OnExecute is not left waiting.
            Scanner.Abort();
            if (!TripsClaimed)
                await Globals.Database.DeleteAllTripsAsync();
        }

        public MetroDriverVerification() : base(Resource.Layout.Metro_Fragment_DsdDriverVerification)
        {
        }

        private void EnableClaim()
        {
            var trips = ListAdapter.Trips;
            // An empty list never enables the claim; null entries count as hidden.
            var AllHidden = trips.Count > 0 && trips.Cast<ScannedTrip>().All(sTrip => sTrip == null || sTrip.Hidden);
            RunOnUiThread(() => { ClaimButton.Enabled = AllHidden; });
        }

        private void IndicateWaiting()
        {
            MainLayout.Visibility = ViewStates.Gone;
            WaitingLayout.Visibility = ViewStates.Visible;
        }

        private void WaitForScans()
        {
            do
            {
                // Checks once per second; the loop ends when the adapter has an entry or execution
                // stops.
                System.Threading.Thread.Sleep(1000);
            } while (ListAdapter.Count <= 0 && Executing);
        }

        private void ShowList()
        {
            MainLayout.Visibility = ViewStates.Visible;
            WaitingLayout.Visibility = ViewStates.Gone;
        }

        private void ProcessNewTrip(ScannedTrip trip, PickupDeliveriesOptionsActivity.SCAN_STATUS action,
            string zoneFilter)
        {
            // Only REMOVE actions are handled; any other action from the adapter is ignored.
            if (action == PickupDeliveriesOptionsActivity.SCAN_STATUS.REMOVE)
            {
                ListAdapter.Remove(trip);
                EnableClaim();
            }
        }

        private void ClaimButton_Click(object sender, EventArgs e)
        {
            Globals.Dialogues.Confirm("Claim Totes?", () =>
                {
                    // One timestamp is shared by every status update in this claim.
                    var Now = Date.NowKindUnspecified;
                    Globals.Database.UpdateTripStatus(ListAdapter.Trips.Select(T => new Db.TripStatus
                        {TripId = T.TripId, Status = global::Service.Interfaces.STATUS.CLAIMED, UpdateTime = Now}).ToList());
                    // Clearing the list before EnableClaim leaves the button disabled, since an
                    // empty list never qualifies.
                    ListAdapter.Clear();
                    EnableClaim();
                    TripsClaimed = true;
                    LookForTrips = false;
                    IgnoreTripAddress = false;
                    // The claimed totes go on to be delivered.
                    Return(Globals.OperatingMode.OPERATING_MODE.METRO_DSD_DELIVERIES);
                }
            );
        }

        private void ProcessBarcode(string Barcode)
        {
            try
            {
                // The trimmed barcode must equal a listed TripId exactly.
                if (ListAdapter.Trips.FirstOrDefault(trip => trip.TripId == Barcode) is ScannedTrip Trip)
                {
                    // A negative result from UpdateCount plays the bad-scan sound. A barcode not
                    // in the list shows an error dialog instead.
                    if (ListAdapter.UpdateCount(Barcode, Trip) < 0)
                    {
                        PlayBadScanSound();
                        return;
                    }
                }
                else
                {
                    Globals.Dialogues.Error("Tote is not for this route.");
                }
            }
            finally
            {
                // Runs after both paths, including the early return, so the button reflects the
                // latest counts.
                EnableClaim();
            }
        }
    }
}
