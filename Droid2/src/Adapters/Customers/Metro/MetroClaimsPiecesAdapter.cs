/*
 * Drives the Metro claims-and-pieces list. Each row's background shows whether the trip is a
 * return and whether it cannot be picked up, and the company shown is the pickup company for
 * returns and the delivery company otherwise. A row tap stores the trip in SelectedTrip, sets
 * ScanAction to BUSY, opens MetroOptionsActivity, and waits on a background poll until ScanAction
 * changes elsewhere. It then applies a reset or broken-seal result to that trip and redraws.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using CommsDb.Abstracts;
using CommsDb.Database;
using Droid2.Fragments.Customers.Metro;
using IdsService;
using IdsService.org.pelravik.cynedex;
using static Droid2.Fragments.Customers.Metro.MetroOptionsActivity;

namespace Droid2.Adapters.Customers.Metro
{
    /// <summary>
    /// Closes the generic adapter over MetroScannedTrip for the usual Metro case.
    /// </summary>
    public class MetroClaimsPiecesAdapter : TMetroClaimsPiecesAdapter<MetroScannedTrip>
    {
        public MetroClaimsPiecesAdapter(Activity context, ListView owner) : base(context, owner) 
        {
        }
    }

    public class TMetroClaimsPiecesAdapter<TSt> : ABaseClaimsPiecesAdapter<TSt, MetroUndeliverable>
        where TSt : MetroScannedTrip, new()
    {
        /// <summary>
        /// The three row colors are resolved once here, so OnGetView only picks one per row.
        /// </summary>
        private readonly Drawable ReturnsBackground;
        private readonly Drawable NonReturnsBackground;
        private readonly Drawable DeletedBackground;

        public TMetroClaimsPiecesAdapter(Activity context, ListView owner) : base(context, owner)
        {
            ReturnsBackground = ContextCompat.GetDrawable(context, Resource.Color.Blue);
            NonReturnsBackground = ContextCompat.GetDrawable(context, Resource.Color.DimGray);
            DeletedBackground = ContextCompat.GetDrawable(context, Resource.Color.Purple);

            OnRowClick = async (view, o, args) =>
            {
                // While hidden rows are being shown, taps are ignored and no options screen opens.
                if (ShowHidden) return;

                ScanAction = SCAN_ACTION.BUSY;
                // The row's Tag holds its position in Trips. The `as` cast yields null for a trip
                // that is not a MetroScannedTrip, and the later null check then skips any action.
                SelectedTrip = Trips[(int) view.Tag] as MetroScannedTrip; 

                Intent intent = new Intent(Context, typeof(MetroOptionsActivity));
                Context.StartActivity(intent);

                // Polls every 100 ms on a pool thread, so the UI thread stays free while the
                // options activity is up. The await resumes only once ScanAction is no longer
                // BUSY.
                await System.Threading.Tasks.Task.Run(() =>
                {
                    while (ScanAction == SCAN_ACTION.BUSY)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                });

                // SelectedTrip is read again after the wait, so the action applies to whatever
                // trip it holds at that moment.
                MetroScannedTrip trip = SelectedTrip;
                if (trip != null)
                {
                    switch (ScanAction)
                    {
                        // Puts the trip back to unscanned. For example, Pieces 5, Scanned 3,
                        // Balance 2 becomes Balance 5, Scanned 0, with every exception flag
                        // cleared. Any action other than these two leaves the trip unchanged.
                        case SCAN_ACTION.RESET_SCAN:
                            trip.Balance = trip.Pieces;
                            trip.Scanned = 0;
                            trip.Hidden = false;
                            trip.Undeliverable = false;
                            trip.CannotPickup = false;
                            trip.NotForThisLocation = false;
                            trip.BrokenSeal = false;
                            NotifyDataSetChanged();
                            break;
                        case SCAN_ACTION.BROKEN_SEAL:
                            trip.BrokenSeal = true;
                            NotifyDataSetChanged();
                            break;
                    }
                }
            };
        }

        protected override string GetCompanyName(Db<Client, AuthToken, remoteTrip>.Trip trip)
        {
            var scannedTrip = trip as ScannedTrip;
            if (scannedTrip != null && scannedTrip.IsReturn)
                return trip.PickupCompanyName;

            return trip.DeliveryCompanyName;
        }

        /// <summary>
        /// Nested choice: a return that cannot be picked up gets purple, another return gets blue,
        /// and a non-return gets dim gray. A trip that is not a ScannedTrip leaves the frame's
        /// background as it was.
        /// </summary>
        protected override void OnGetView(View view, Db<Client, AuthToken, remoteTrip>.Trip trip)
        {
            var scannedTrip = trip as ScannedTrip;
            if (scannedTrip != null)
                view.FindViewById<FrameLayout>(Resource.Id.BackgroundFrame).Background = scannedTrip.IsReturn ? scannedTrip.CannotPickup ? DeletedBackground : ReturnsBackground : NonReturnsBackground;
        }
    }
}
