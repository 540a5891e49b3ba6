using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Droid2.Adapters;
using Droid2.Barcode;
using Droid2.Signature;
using Utils;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2.Fragments.Standard.Claims.StandardFragment
{
    /// <summary>
    /// Claims: the driver's trips are listed and each scanned trip barcode counts one piece off its
    /// row; a trip not in the list gets a one-piece row of its own. Claim asks for the POD name and
    /// signature, and Claim Now sends every trip with a scan through AddClaim.
    /// </summary>
    public class ClaimsStandard : AFragment
    {
        private ClaimsPiecesAdapter Adapter;
        private BarcodeInputFragment Scanner;
        private SignatureFragment Signature;
        private SignatureResult SignaturePoints;
        private TextView TotalTrips;
        private TextView TotalItems;
        private LinearLayout MainLayout;
        private LinearLayout PodLayout;
        private FrameLayout SignatureLayout;
        private EditText PodName;
        private Button ClaimButton;
        private Button ClaimNowButton;
        private bool Claiming;

        protected virtual string Title => "Claims";

        protected bool LandscapeMode
        {
            get
            {
                bool Landscape = Globals.Settings.ClaimsLandscape;
                Orientation = Landscape ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
                return Landscape;
            }
            set
            {
                Orientation = value ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
                Globals.Settings.ClaimsLandscape = value;
            }
        }

        public ClaimsStandard() : base(Resource.Layout.Fragment_ClaimsStandard) { }

        public virtual void AddClaim(string authToken, IList<string> tripIds, string pod, string signature, int signatureHeight, int signatureWidth, DateTime pickupTime)
        {
            Globals.Database.AddClaim(authToken, tripIds, pod, signature, signatureHeight, signatureWidth, pickupTime);
        }

        /// <summary>
        /// Returns at the first scan, so a subclass can carry on after calling it.
        /// </summary>
        protected override async void OnExecute(object arg = null)
        {
            // Reading LandscapeMode applies the saved orientation.
            _ = LandscapeMode;

            LookForTrips = true;

            try
            {
                while (Executing)
                {
                    if (Claiming)
                    {
                        await Task.Delay(100);
                        continue;
                    }

                    string TripId = (await Scanner.Scan()).Trim();

                    if (TripId.IsNotNullOrWhiteSpace() && !Claiming && Executing)
                        RunOnUiThread(() => Count(TripId));
                }
            }
            finally
            {
                Scanner.Abort();
            }
        }

        /// <summary>
        /// Runs on the UI thread, like every change to the list, because the adapter sorts the list
        /// there.
        /// </summary>
        private void Count(string tripId)
        {
            // A trip the driver does not hold gets a row of one piece, so it can still be claimed.
            if (!Adapter.HasTrip(tripId))
                Adapter.Append(Adapter.ConvertToAdapterType(new List<Db.Trip> { new Db.Trip { TripId = tripId, Pieces = 1 } }));

            // A negative balance is an overscan.
            if (Adapter.UpdateCount(tripId, null) < 0)
                PlayBadScanSound();

            ShowTotals();
        }

        private List<ScannedTrip> ScannedTrips => Adapter.Trips.OfType<ScannedTrip>().Where(T => T.Scanned > 0).ToList();

        private void ShowTotals()
        {
            List<ScannedTrip> Scanned = ScannedTrips;

            TripCount = Adapter.Trips.Count;
            TotalTrips.Text = $"Trips: {Scanned.Count}";
            TotalItems.Text = $"Pieces: {Scanned.Sum(T => T.Scanned):0}";
            ClaimButton.Enabled = Scanned.Count > 0;
        }

        protected override void OnTripsChanged(int totalTrips, bool hasNew, bool hasDeleted, bool hasChanged)
        {
            List<Db.Trip> Trips = Globals.Database.Trips;

            // Rows with a scan stay until they are claimed; the others follow the driver's trips.
            RunOnUiThread(() =>
            {
                Adapter.Remove(Adapter.Trips.Where(T => T is ScannedTrip S && S.Scanned == 0 && Trips.All(L => L.TripId != T.TripId)).ToList());
                Adapter.Append(Adapter.ConvertToAdapterType(Trips.Where(T => !Adapter.HasTrip(T.TripId)).ToList()));
                ShowTotals();
            });
        }

        private void EnableClaimNow()
        {
            ClaimNowButton.Enabled = (!Globals.Preferences.RequiresPodName || PodName.Text.Trim().IsNotNullOrWhiteSpace())
                && (!Globals.Preferences.RequiresSignature || (SignaturePoints != null && SignaturePoints.Points.IsNotNullOrWhiteSpace()));
        }

        private void ShowPod(bool show)
        {
            Claiming = show;
            MainLayout.Visibility = show ? ViewStates.Gone : ViewStates.Visible;
            PodLayout.Visibility = show ? ViewStates.Visible : ViewStates.Gone;
        }

        protected override void OnCreateFragment()
        {
            FindViewById<TextView>(Resource.Id.claimsTitle).Text = Title;

            MainLayout = FindViewById<LinearLayout>(Resource.Id.mainLayout);
            PodLayout = FindViewById<LinearLayout>(Resource.Id.podLayout);
            TotalTrips = FindViewById<TextView>(Resource.Id.totalTrips);
            TotalItems = FindViewById<TextView>(Resource.Id.totalItems);

            ListView ListView = FindViewById<ListView>(Resource.Id.claimsListView);
            Adapter = new ClaimsPiecesAdapter(Activity, ListView)
            {
                // Remove drops a row from the claim; a reset has already been done by the adapter.
                Callback = (trip, action, zone) => RunOnUiThread(() =>
                {
                    if (action == PickupDeliveriesOptionsActivity.SCAN_STATUS.REMOVE)
                        Adapter.Remove(trip);
                    ShowTotals();
                }),
                ResetScanCallback = () => RunOnUiThread(ShowTotals)
            };
            ListView.Adapter = Adapter;

            var ShowHidden = FindViewById<CheckBox>(Resource.Id.showHidden);
            ShowHidden.Click += (_, _) => { Adapter.ShowHidden = ShowHidden.Checked; };

            ClaimButton = FindViewById<Button>(Resource.Id.claimButton);
            ClaimButton.Enabled = false;
            ClaimButton.Click += (_, _) =>
            {
                // The scan loop waits while the POD panel is up.
                Scanner.Abort();
                PodName.Text = "";
                SignaturePoints = null;
                ShowPod(true);
                EnableClaimNow();
            };

            PodName = FindViewById<EditText>(Resource.Id.podName);
            PodName.TextChanged += (_, _) => EnableClaimNow();

            SignatureLayout = FindViewById<FrameLayout>(Resource.Id.signatureLayout);
            SignatureLayout.Visibility = ViewStates.Gone;

            // The signature is taken in landscape, then the saved orientation comes back.
            FindViewById<Button>(Resource.Id.signButton).Click += async (_, _) =>
            {
                SignatureLayout.Visibility = ViewStates.Visible;
                SignatureLayout.BringToFront();
                Orientation = ScreenOrientation.Landscape;
                SignaturePoints = await Signature.CaptureSignature();
                RunOnUiThread(() =>
                {
                    _ = LandscapeMode;
                    SignatureLayout.Visibility = ViewStates.Gone;
                    EnableClaimNow();
                });
            };

            ClaimNowButton = FindViewById<Button>(Resource.Id.claimNowButton);
            ClaimNowButton.Click += (_, _) =>
            {
                // Every value is taken now; the claim is sent from a worker and its rows leave the list.
                List<ScannedTrip> Claimed = ScannedTrips;
                List<string> TripIds = Claimed.Select(T => T.TripId).ToList();
                string Pod = PodName.Text.Trim();
                SignatureResult Sig = SignaturePoints ?? new SignatureResult { Points = "" };
                string AuthToken = Globals.RemoteService.AuthTokenAsString;
                DateTime Now = DateTime.Now;

                Task.Run(() => AddClaim(AuthToken, TripIds, Pod, Sig.Points ?? "", Sig.Height, Sig.Width, Now));

                Adapter.Remove(Claimed.Cast<Db.Trip>().ToList());
                ShowPod(false);
                ShowTotals();
            };

            FindViewById<Button>(Resource.Id.backButton).Click += (_, _) => ShowPod(false);

            PodLayout.Visibility = ViewStates.Gone;
        }

        protected override void OnDestroyFragment()
        {
        }

        [Obsolete]
        protected override void OnCreateDynamicFragments()
        {
            Scanner = new BarcodeInputFragment();
            AddDynamicFragment(Resource.Id.scannerLayout, Scanner);

            Signature = new SignatureFragment();
            AddDynamicFragment(Resource.Id.signatureLayout, Signature);
        }
    }
}
