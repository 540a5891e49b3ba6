/*
 * Collects trip ids from the barcode scanner and moves those trips to a zone chosen in
 * CrossDockFinalise. OnExecute loops on Scanner.Scan while Executing, rejects repeats and ids
 * absent from Globals.Database.Trips, and enables Finalise after each accepted id. Finalise passes
 * the count to the finalise activity through its static fields and polls its Status from a worker.
 * It then sets CurrentZone on every listed trip and saves each one with UpdateTrip.
 * OnCreateDynamicFragments must create Scanner, and OnCreateFragment the Adapter, before OnExecute
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Widget;
using Droid2.Adapters;
using Droid2.Barcode;
using Utils;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2.Fragments.Standard.Claims.CrossDockFragment
{
    /// <summary>
    /// Dock transfer: the driver scans the trips being left at the cross dock, then Finalise asks
    /// for the zone they go to, and each trip is saved in that zone.
    /// </summary>
    public class CrossDock : AFragment
    {
        private StringAdapter Adapter;
        private BarcodeInputFragment Scanner;
        private Button FinaliseButton;

        public CrossDock() : base(Resource.Layout.Fragment_CrossDock) { }

        protected override async void OnExecute(object arg = null)
        {
            LookForTrips = true;

            try
            {
                while (Executing)
                {
                    string TripId = (await Scanner.Scan()).Trim();

                    // Executing is checked again because the fragment may have stopped while the
                    // scan was pending. A blank scan is ignored.
                    if (TripId.IsNotNullOrWhiteSpace() && Executing)
                    {
                        // Only the driver's own trips can be transferred, each once.
                        if (Adapter.StringList.Contains(TripId))
                            Err("Already scanned.");
                        else if (Globals.Database.Trips.All(T => T.TripId != TripId))
                            Err("Trip not found.");
                        else
                        {
                            Adapter.Add(TripId);
                            RunOnUiThread(() => { FinaliseButton.Enabled = true; });
                        }
                    }
                }
            }
            finally
            {
                // This runs whether the loop ends or throws, so the scanner is always aborted on
                // the way out.
                Scanner.Abort();
            }
        }

        private async void Finalise()
        {
            // Status is set to BUSY before the activity starts, so the poll below cannot read an
            // OK or CANCELED left by an earlier run before the activity's OnCreate resets it.
            CrossDockFinalise.Status = CrossDockFinalise.STATUS.BUSY;
            CrossDockFinalise.TripCount = Adapter.Count;
            Activity.StartActivity(new Intent(Activity, typeof(CrossDockFinalise)));

            // Polls every 100 ms on a worker thread until the activity leaves BUSY through OK,
            // Cancel or Back.
            await Task.Run(() =>
            {
                while (CrossDockFinalise.Status == CrossDockFinalise.STATUS.BUSY)
                    Thread.Sleep(100);
            });

            if (CrossDockFinalise.Status != CrossDockFinalise.STATUS.OK)
                return;

            string Zone = CrossDockFinalise.Zone;
            // The ids are copied before Clear empties the adapter; afterwards the list is empty
            // and Finalise is disabled again.
            List<string> TripIds = new List<string>(Adapter.StringList);
            Adapter.Clear();
            RunOnUiThread(() => { FinaliseButton.Enabled = false; });

            // ToList takes the matching trips before any UpdateTrip call runs. Trips not in
            // TripIds keep their zone.
            foreach (Db.Trip Trip in Globals.Database.Trips.Where(T => TripIds.Contains(T.TripId)).ToList())
            {
                Trip.CurrentZone = Zone;
                Globals.Database.UpdateTrip(Trip);
            }
        }

        protected override void OnCreateFragment()
        {
            Adapter = new StringAdapter(Activity);
            FindViewById<ListView>(Resource.Id.itemListView).Adapter = Adapter;

            FinaliseButton = FindViewById<Button>(Resource.Id.finaliseButton);
            FinaliseButton.Enabled = false;
            FinaliseButton.Click += (_, _) => Finalise();

            FindViewById<Button>(Resource.Id.cancelButton).Click += (_, _) =>
            {
                // Cancel only empties the list; the scan loop keeps running.
                Adapter.Clear();
                FinaliseButton.Enabled = false;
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

        private void Err(string text)
        {
            if (Executing)
                Task.Run(() => { Globals.Dialogues.Error(text); });
        }
    }
}
