/*
 * Lists scanned trips, lets the driver choose an action for one, and counts scans piece by piece.
 * A row click starts PickupDeliveriesOptionsActivity and polls its static Status until it is no
 * longer BUSY, then filters rows, resets a scan, or passes the result to Callback. TripFilter
 * keeps open trips that match a visibility choice. ClaimsByPieceNumberAdapter builds one key per
 * expected piece and accepts each piece's scan only once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using CommsDb.Database;
using Droid2.Fragments.Standard;
using static Droid2.Globals.Filters;
using Service.Interfaces;
using Button = Android.Widget.Button;
using Debug = Droid2.Globals.Debug;

namespace Droid2.Adapters
{
	public class ClaimsPiecesAdapter : ABaseClaimsPiecesAdapter<ScannedTrip, BaseTripAdapter.TripCountData>
    {
        /// <summary>
        /// Called with the selected trip, the final status and ZoneFilter for any status other than
        /// CANCEL, FILTER or RESET_SCAN.
        /// </summary>
        public Action<ScannedTrip, PickupDeliveriesOptionsActivity.SCAN_STATUS, string> Callback;
        /// <summary>
        /// Called after every RESET_SCAN, even when no trip was selected.
        /// </summary>
        public Action ResetScanCallback;
        public ClaimsPiecesAdapter(Activity context, ListView owner, bool showUndeliverable = false) : base(context, owner)
        {
            OnRowClick = async (view, o, args) =>
            {
                // Set before the activity starts so that the wait below does not act on a status
                // left over from an earlier choice.
                PickupDeliveriesOptionsActivity.Status = PickupDeliveriesOptionsActivity.SCAN_STATUS.BUSY;
                // view.Tag holds the row index into Trips, and any item that is not a ScannedTrip
                // gives null.
                var trip = Trips[(int)view.Tag] as ScannedTrip;
                if (trip != null)
                {
                    PickupDeliveriesOptionsActivity.SelectedTrip = trip;
                    var intent = new Intent(Context, typeof(PickupDeliveriesOptionsActivity));
                    intent.PutExtra(PickupDeliveriesOptionsActivity.MINIMAL, ShowMinimalOptions);
                    if (trip.NotForThisLocation)
                    {
                        intent.PutExtra(PickupDeliveriesOptionsActivity.SHOW_REMOVE, true);
                    }
                    intent.PutExtra(PickupDeliveriesOptionsActivity.SHOW_UNDELIVERABLE, showUndeliverable);
                    // A delivery trip is filtered by its delivery zone, and any other status by
                    // its pickup zone.
                    intent.PutExtra(PickupDeliveriesOptionsActivity.ZONE_FILTER, trip.Status == STATUS.DELIVERY ? trip.DeliveryZone : trip.PickupZone);

                    Context.StartActivity(intent);

                    // Checks the shared status every 100 ms on a pool thread until the activity
                    // sets it to something other than BUSY.
                    await Task.Run(() => { while (PickupDeliveriesOptionsActivity.Status == PickupDeliveriesOptionsActivity.SCAN_STATUS.BUSY) Thread.Sleep(100); });

                    if (PickupDeliveriesOptionsActivity.Status != PickupDeliveriesOptionsActivity.SCAN_STATUS.CANCEL)
                    {
                        switch (PickupDeliveriesOptionsActivity.Status)
                        {
                            case PickupDeliveriesOptionsActivity.SCAN_STATUS.FILTER:
                                // A blank filter sets every Hidden to false, so all rows show
                                // again.
                                var nullFilter = string.IsNullOrWhiteSpace(PickupDeliveriesOptionsActivity.ZoneFilter);
                                foreach (var t in Trips)
                                {
                                    // Only the trip's zone is trimmed and upper-cased, so zone "
                                    // n1 " matches a filter of "N1" but not "n1".
                                    if (t is ScannedTrip tripItem)
                                        tripItem.Hidden = !nullFilter && tripItem.DeliveryZone.Trim().ToUpper() != 
                                                          PickupDeliveriesOptionsActivity.ZoneFilter;
                                }
                                if (Trips.All(trip1 => trip1.Hidden))
                                {
                                    // The rows stay hidden until the dialog's callback clears
                                    // every Hidden flag and refreshes the list.
                                    Globals.Dialogues.Inform("No trips matching zone", () => { Trips.ForEach(trip1 => trip1.Hidden = false); NotifyDataSetChanged(); });
                                    break;
                                }
                                NotifyDataSetChanged();
                                break;
                            case PickupDeliveriesOptionsActivity.SCAN_STATUS.RESET_SCAN:
                                var selected = PickupDeliveriesOptionsActivity.SelectedTrip;
                                if (selected != null)
                                {
                                    // Puts the trip back to unscanned, with the full piece count
                                    // still to scan.
                                    selected.Balance = selected.Pieces;
                                    selected.Scanned = 0;
                                    selected.Hidden = false;
                                    selected.Undeliverable = false;
                                    selected.NotForThisLocation = false;
                                    NotifyDataSetChanged();
                                }
                                ResetScanCallback?.Invoke();
                                break;
                            default:
                                Callback?.Invoke(PickupDeliveriesOptionsActivity.SelectedTrip, PickupDeliveriesOptionsActivity.Status, PickupDeliveriesOptionsActivity.ZoneFilter);
                                break;
                        }
                    }
                }                
            };
        }
    }

    public static class TripFilter
    {
        public static List<Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>.Trip> FilterTrips(this List<Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>.Trip> trips, VISIBILITY vis)
        {
            return FilterTripList(trips, vis);
        }

        public static List<Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>.Trip> FilterTripList(List<Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>.Trip> trips, VISIBILITY visibility)
        {
            var result = new List<Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>.Trip>();
            foreach (var trip in trips)
            {
                var status = trip.Status;
                // Trips at COMPLETE or a later status are dropped for every visibility.
                if (status >= STATUS.COMPLETE) continue;
                switch (visibility)
                {
                    // This guarded case must come before the plain NEW case so that read trips are
                    // skipped. A DELIVERY or PICKUP choice whose guard fails adds nothing.
                    case VISIBILITY.NEW when trip.ReadByDriver:
                        continue;
                    case VISIBILITY.NEW:
                        result.Add(trip);
                        break;
                    case VISIBILITY.DELIVERY when status == STATUS.DELIVERY:
                        result.Add(trip);
                        break;
                    // The range is inclusive, so PICKUP, PICKUP_ATTEMPTED and any status between
                    // them count as pickups.
                    case VISIBILITY.PICKUP when status >= STATUS.PICKUP && status <= STATUS.PICKUP_ATTEMPTED:
                        result.Add(trip);
                        break;
                    case VISIBILITY.ALL:
                        result.Add(trip);
                        break;
                }
            }

            return result;
        }
    }

    class ClaimsByPieceNumberAdapter : ClaimsPiecesAdapter
    {
        readonly bool IsPickup;
        /// <summary>
        /// Maps "tripId-pieceNumber" to whether that piece has been scanned.
        /// </summary>
        internal readonly Dictionary<string, bool> PiecesLookup = new Dictionary<string, bool>();
        public ClaimsByPieceNumberAdapter(Activity context, ListView owner, bool isPickup, bool showUndeliverable = false) : base(context, owner, showUndeliverable)
        {
            IsPickup = isPickup;
        }

        public override BaseTripAdapter Add(List<Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>.Trip> trips)
        {
            if (IsPickup)
            {
                foreach (var trip in trips)
                {
                    // A pickup starts with no missing pieces, and this replaces any array the trip
                    // already had.
                    trip.MissingPieces = new byte[255];
                }
            }
            else
            {
                // A delivery keeps the pieces noted missing at its pickup. A trip picked up before
                // this login has them only in the pickup's billing note entry: "1 Piece(s) not
                // picked-up\r\n-2, -5" gives bits 2 and 5.
                foreach (var trip in trips.Where(t => t.MissingPieces == null))
                {
                    var missing = new BitArray(trip.MissingPieces = new byte[255]);
                    // A note without the "not picked-up" line gives an empty group, so no bits are
                    // set. Each number becomes a bit index, and 255 bytes hold bits 0 to 2039.
                    foreach (Match piece in Regex.Matches(Regex.Match(trip.BillingNote, @"not picked-up\r?\n(.*)").Groups[1].Value, @"-(\d+)"))
                        missing[int.Parse(piece.Groups[1].Value)] = true;
                    missing.CopyTo(trip.MissingPieces, 0);
                }
            }

            base.Add(trips);
            // The lookup is rebuilt only from the trips in this call, so keys from earlier calls
            // are dropped.
            PiecesLookup.Clear();
            foreach (var trip in trips)
            {
                var id = trip.TripId;
                // Missing pieces add to the count. With 3 pieces and bits 2 and 5 set, the count
                // is 5, which gives keys "A-1" to "A-5".
                var count = trip.Pieces + new BitArray(trip.MissingPieces).Cast<bool>().Count(b => b);
                // Piece numbers start at 1 and run over the trip's pieces and those missing at its
                // pickup. A trip "A" with 3 pieces gives the keys "A-1", "A-2" and "A-3", all
                // starting as unscanned. A count of 0 or less adds no keys.
                int i = 0;
                while (i++ < count) PiecesLookup.Add($"{id}-{i}", false);
            }

            return this;
        }

        public override decimal UpdateCount(string scannedId, Db<IdsService.Client,IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>.Trip trip, int count = 1)
        {
            // An id without a hyphen is treated as piece 1, so "A" becomes "A-1". An id with a
            // hyphen anywhere is used as it is.
            if (scannedId.LastIndexOf('-') < 0) scannedId += "-1";
            if (PiecesLookup.TryGetValue(scannedId, out var value) &&
                !value)
            {
                PiecesLookup[scannedId] = true;
                // The base count is updated under the trip id, not the piece key, so every piece
                // of a trip adds to the same trip.
                return base.UpdateCount(trip.TripId, trip, count);
            }

            // -1 means the piece is unknown or has already been scanned, and the lookup is left
            // unchanged.
            return decimal.MinusOne;
        }
    }
}
