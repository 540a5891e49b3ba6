using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Android.Widget;
using Droid2.Adapters.Customers.Metro;
using Droid2.Barcode;
using Droid2.Fragments.Standard;
using Utils;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;
using Missing = Service.Abstracts.AIService<IdsService.Client, IdsService.AuthToken>.Missing;

namespace Droid2.Fragments._Customers.Metro
{
    /// <summary>
    /// Warehouse scan: the driver's trips are listed with the pieces still to scan. Each scanned
    /// reference counts one piece off its trip. Find Missing sends every reference scanned so far
    /// to the server and lists the shipments it expected but were not scanned. Tapping a trip with
    /// pieces left records why they were not scanned.
    /// </summary>
    public class MetroWarehouseScan : AFragment
    {
        private readonly List<string> References = new List<string>();
        private MetroWarehouseListAdapter Adapter;
        private MetroMissingListAdapter MissingAdapter;
        private BarcodeInputFragment Scanner;
        private LinearLayout MissingListBase;
        private TextView ResidualPieces;

        public MetroWarehouseScan() : base(Resource.Layout.Metro_Fragment_WarehouseScan) { }

        protected override async void OnExecute(object arg = null)
        {
            LookForTrips = true;

            try
            {
                while (Executing)
                {
                    string Reference = (await Scanner.Scan()).Trim();

                    if (Reference.IsNotNullOrWhiteSpace() && Executing)
                        ProcessReference(Reference);
                }
            }
            finally
            {
                Scanner.Abort();
            }
        }

        /// <summary>
        /// The lists are only changed on the UI thread, which also draws them. The trip with the
        /// most pieces left takes the count; a reference with no trip, or with none left, beeps.
        /// </summary>
        private void ProcessReference(string reference)
        {
            RunOnUiThread(() =>
            {
                if (!References.Contains(reference))
                    References.Add(reference);

                ResidualTrip Row = Adapter.Trips.Where(R => R.Trip.Reference == reference).OrderByDescending(R => R.Residual).FirstOrDefault();

                if (Row == null || Row.Residual <= 0)
                    PlayBadScanSound();
                else
                {
                    Row.Residual--;
                    Adapter.NotifyDataSetChanged();
                    ShowResidual();
                }
            });
        }

        private async Task FindMissing(List<string> references)
        {
            List<Missing> Found = await Globals.Database.Service.NorletoFindMissingShipments(references);

            if (Found == null || Found.Count == 0)
            {
                RunOnUiThread(() => { MissingListBase.Visibility = ViewStates.Gone; });
                Globals.Dialogues.Inform("No missing shipments.");
            }
            else
            {
                WarehouseNotifySound();
                RunOnUiThread(() =>
                {
                    MissingAdapter.Clear();
                    MissingAdapter.Add(Found.Select(M => new MissingReference
                    {
                        Barcode = M.Reference,
                        TripId = M.TripId,
                        CompanyName = M.CompanyName,
                        MercuryId = M.MercuryTripId
                    }));
                    MissingListBase.Visibility = ViewStates.Visible;
                });
            }
        }

        protected override void OnTripsChanged(int totalTrips, bool hasNew, bool hasDeleted, bool hasChanged)
        {
            List<Db.Trip> Trips = Globals.Database.Trips;

            // Rows keep their counts; trips gone from the driver's list are dropped and new ones added.
            RunOnUiThread(() =>
            {
                Adapter.Trips.RemoveDeleted(Trips);
                List<ResidualTrip> NewRows = Trips.Where(T => Adapter.Trips.All(R => R.Trip.TripId != T.TripId)).Select(T => new ResidualTrip(T)).ToList();
                Adapter.Trips.AddRange(NewRows);
                Adapter.NotifyDataSetChanged();
                ShowResidual();
            });
        }

        private void ShowResidual()
        {
            TripCount = Adapter.Count;
            ResidualPieces.Text = $"Residual Pieces: {Adapter.Trips.Sum(R => R.Residual):0}";
        }

        /// <summary>
        /// Asks for the reason a trip's pieces were not all scanned, and shows it on the row.
        /// </summary>
        private async void Resolve(ResidualTrip row)
        {
            if (row.Residual <= 0)
                return;

            MetroWarehouseResolveActivity.Status = MetroWarehouseResolveActivity.STATUS.BUSY;
            MetroWarehouseResolveActivity.TripId = row.Trip.TripId;
            Activity.StartActivity(new Intent(Activity, typeof(MetroWarehouseResolveActivity)));

            await Task.Run(() =>
            {
                while (MetroWarehouseResolveActivity.Status == MetroWarehouseResolveActivity.STATUS.BUSY)
                    Thread.Sleep(100);
            });

            if (MetroWarehouseResolveActivity.Status == MetroWarehouseResolveActivity.STATUS.OK)
                RunOnUiThread(() =>
                {
                    row.BadScanReason = MetroWarehouseResolveActivity.Reason;
                    Adapter.NotifyDataSetChanged();
                });
        }

        protected override void OnCreateFragment()
        {
            Adapter = new MetroWarehouseListAdapter(Activity, new List<Db.Trip>())
            {
                OnClick = (row, index) => Resolve(row)
            };
            FindViewById<ListView>(Resource.Id.warehouseListView).Adapter = Adapter;

            ResidualPieces = FindViewById<TextView>(Resource.Id.residualPieces);
            ResidualPieces.Text = "";

            MissingAdapter = new MetroMissingListAdapter(Activity);
            FindViewById<ListView>(Resource.Id.missing).Adapter = MissingAdapter;

            MissingListBase = FindViewById<LinearLayout>(Resource.Id.missingListBase);
            MissingListBase.Visibility = ViewStates.Gone;

            FindViewById<Button>(Resource.Id.finaliseButton).Click += (_, _) =>
            {
                List<string> Scanned = new List<string>(References);
                Task.Run(() => FindMissing(Scanned));
            };

            // Clears the missing shipments once the driver has dealt with them.
            FindViewById<Button>(Resource.Id.clearButton).Click += (_, _) =>
            {
                MissingAdapter.Clear();
                MissingAdapter.NotifyDataSetChanged();
                MissingListBase.Visibility = ViewStates.Gone;
            };
        }

        protected override void OnDestroyFragment()
        {
        }

        [Obsolete]
        protected override void OnCreateDynamicFragments()
        {
            Scanner = new BarcodeInputFragment();
            AddDynamicFragment(Resource.Id.scannerLayout, Scanner);
        }
    }
}
