/*
 * Runs a BellaDor dispatch scan on top of the Lanvaria DSD delivery flow. Validating a location
 * marks its BellaDor trips as picked up by the logged-in driver and registers them under their
 * company barcodes. It also keeps the location's BellaDor uplift trips, which are marked deleted
 * the next time a satchel is updated, so ValidateLocation must run before BeforeUpdateSatchel.
 * Barcodes flagged valid are matched to the first BellaDor trip, and satchels are saved as pending
 * with the first-scan marker as driver. The exit button is shown while a location is being asked
 * for and hidden once one is accepted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.OS;

using Utils;

using CommsDb.Database;
using IdsService;
using IdsService.org.pelravik.cynedex;

using Service.Interfaces;

using Droid2.Adapters;
using Droid2.Adapters._Customers.Lanvaria;
using Droid2.Adapters._Customers.Lanvaria.BellaDor;
using Droid2.Fragments.Customers.Lanvaria;
using static Droid2.Globals;

namespace Droid2.Fragments._Customers.Lanvaria.BellaDor
{
    public class BellaDorPickups : LanvariaDsdDeliveries
    {
        public const string BELLADOR = "bellador";

        protected override string Title => "Dispatch Scan";

        protected override System.Type ScanSatchelIntentType => typeof(BellaDorScanSatchel);

        protected override bool WaitingForTrips => false;

        /// <summary>
        /// Each read builds a new adapter, so the call in MatchTrip works on a fresh one.
        /// </summary>
        protected override LanvariaClaimsPiecesAdapter GetLanvariaAdapter => new BellaDorClaimsPiecesAdapter(Activity, ListView);

        public const string BELLADOR_SCAN1 = "Belladorscan1";

        /// <summary>
        /// Filled by a successful ValidateLocation and read by BeforeUpdateSatchel.
        /// </summary>
        private List<Db<Client, AuthToken, remoteTrip>.Trip> TripsToDelete = new List<Db<Client, AuthToken, remoteTrip>.Trip>();

        /// <summary>
        /// Every satchel scan reports completed at once; the trip and the flags are not looked at.
        /// </summary>
        protected override Task<AFTER_SATCHEL_SCAN_STATUS> AfterSatchelScan(ITrip trip, bool isExamine, bool finalising, bool showing) => Task.FromResult<AFTER_SATCHEL_SCAN_STATUS>(AFTER_SATCHEL_SCAN_STATUS.COMPLETED);

        protected override void AfterCompletedStatus()
        {
            // The base completion step is handed to the Completed message as its callback instead
            // of being called directly.
            Globals.Dialogues.Inform("Completed", () => base.AfterCompletedStatus());
        }

        protected override Adapters.ScannedTrip MatchTrip(List<Db<Client, AuthToken, remoteTrip>.Trip> scannerTrips, string scannedId)
        {
            // The Valid flag of the barcode details picks out barcodes that go to the first BellaDor trip
            // in the list, whatever the id. If no BellaDor trip exists, the normal match is used.
            if (GetLanvariaAdapter.GetBarcodeDetails(scannedId).Valid)
            {
                // If the first BellaDor trip is not a ScannedTrip, the cast gives null and the
                // base match below is used.
                var trip = scannerTrips.Where(T => IsBellaDor(T)).Select(T => T as ScannedTrip).FirstOrDefault();

                if (trip != null)
                    return trip;
            }

            return base.MatchTrip(scannerTrips, scannedId);
        }

        /// <summary>
        /// The service level is compared to "bellador" ignoring case.
        /// </summary>
        public static bool IsBellaDor(ITrip t) => t.ServiceLevel.Compare(BELLADOR, System.StringComparison.OrdinalIgnoreCase) == 0;

        /// <summary>
        /// Each trip kept by the last successful ValidateLocation is marked deleted and saved on
        /// its own, before the satchel is turned into a pending BellaDor satchel.
        /// </summary>
        protected override void BeforeUpdateSatchel(Db<Client, AuthToken, remoteTrip>.Trip satchel)
        {
            foreach (var T in TripsToDelete)
            {
                T.Status = STATUS.DELETED;
                Globals.Database.UpdateTrip(T);
            }

            satchel.Status = STATUS.SATCHEL | STATUS.PENDING;
            satchel.Driver = BELLADOR_SCAN1;
        }

        protected override void BeforeUpdateNewTrip(Db<Client, AuthToken, remoteTrip>.Trip oldTrip, Db<Client, AuthToken, remoteTrip>.Trip newTrip)
        {
            // The old trip is marked deleted and the new one takes its place as a pending BellaDor
            // satchel.
            oldTrip.Status = STATUS.DELETED;

            newTrip.ServiceLevel = BELLADOR;
            newTrip.Driver = BELLADOR_SCAN1;
            newTrip.Status = STATUS.SATCHEL | STATUS.PENDING;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            ExitButton.Visibility = Android.Views.ViewStates.Visible;
            ExitButton.Click += (object sender, System.EventArgs args) => Return(OnExit());
        }

        /// <summary>
        /// Virtual, so a subclass can choose where the exit button returns to.
        /// </summary>
        protected virtual Globals.OperatingMode.OPERATING_MODE OnExit() => Globals.OperatingMode.OPERATING_MODE.LANVARIA_BELLADOR;

        protected override bool ValidateLocation(string locationCode, out LocationCompany location)
        {
            location = null;

            // Waits on the service call. A null or empty result goes to the error path at the end.
            var trips = Globals.Database.Service.GetTripsAtLocation(locationCode).Result;

            if (trips != null && trips.Count > 0)
            {
                var driver = Globals.Login.UserName;
                var now = System.DateTime.Now;

                foreach (var T in trips)
                {
                    // Every BellaDor trip at the location is picked up by the logged-in driver
                    // with one shared timestamp, and it is saved before it is registered under its
                    // company barcode.
                    if (IsBellaDor(T))
                    {
                        T.Driver = driver;
                        T.Status = STATUS.PICKED_UP;
                        T.PickupTime = now;

                        Globals.Database.UpdateTrip(T);

                        // A new Trip is built from the saved one and registered without the final
                        // flag.
                        AddCompanyBarcode(T.PickupCompanyName, new Db<Client, AuthToken, remoteTrip>.Trip(T), false);
                    }
                }

                // Runs after every BellaDor trip here has been saved, and before the base
                // validation.
                CheckForTrips();

                var ok = base.ValidateLocation(locationCode, out location);

                if (ok)
                {
                    // Only BellaDor uplift trips are kept, and they are deleted later in
                    // BeforeUpdateSatchel.
                    TripsToDelete = location.Trips.Where(T => IsBellaDor(T) && T.PackageType.Compare(UPLIFT, System.StringComparison.OrdinalIgnoreCase) == 0).ToList();
                    // Views may only change on the UI thread. Once a location is accepted, the
                    // exit button is hidden.
                    RunOnUiThread(() => ExitButton.Visibility = Android.Views.ViewStates.Gone);
                }

                return ok;
            }

            // Reached only when the service returns no trips for the location code.
            Droid2.Fragments.Standard.AFragment.Error("No Trips For This Location", true);

            return false;
        }

        protected override bool TryGetLocation(out LocationCompany location, out string locationCode)
        {
            // The exit button comes back each time a new location is asked for.
            RunOnUiThread(() => ExitButton.Visibility = Android.Views.ViewStates.Visible);
            return base.TryGetLocation(out location, out locationCode);
        }
    }
}
