/*
 * Extends a trip with scan state: how many pieces have been scanned, how many remain in Balance,
 * and flags for wrong location, undeliverable and cannot-pick-up. From these it derives the error
 * background, text colour and status text shown for the trip.
 */
using Android.Graphics;
using CommsDb.Database;
using IdsService;
using IdsService.org.pelravik.cynedex;

namespace Droid2.Adapters
{
    public class ScannedTrip : Db<Client, AuthToken, remoteTrip>.Trip
    {
        public string CannotPickupReason = "";
        public virtual bool CannotPickup { get; set; }
        public bool NotForThisLocation;
        public bool Undeliverable;
        public bool IsReturn;
        public virtual bool AllowUndeliverable => true;
        public decimal Scanned;
        public decimal Balance;
        
        public virtual string TripIdAsText => TripId;

        public new virtual string DeliveryZone
		{
			get => base.DeliveryZone;
			set => base.DeliveryZone = value;
		}
        
        internal virtual bool ShowErrorBackground
		{
			get
			{
				// A negative Balance means more pieces were scanned than the trip holds.
				return NotForThisLocation || Undeliverable || Balance < 0;
			}
		}

        internal virtual Color TextColor
		{
			get
			{
				return NotForThisLocation ? Color.Yellow : Color.White;
			}
		}

        internal virtual string AsText
		{
			get
			{
				// Checks run in priority order. For example, an undeliverable trip with Balance 2
				// shows "2 Undeliverable" unless CannotPickup is set. With no flags set, Balance
				// -1 gives "Overscan".
				if (CannotPickup)
				{
					return CannotPickupReason;
				}

				if (Undeliverable)
				{
					return $"{Balance} Undeliverable";
				}

				if (NotForThisLocation)
				{
					return "Not for this location";
				}

				return Balance < 0 ? "Overscan" : "";
			}
		}

        internal virtual bool ScanCompleted
		{
			get
			{
				// A trip counts as complete when nothing remains to scan, or when it cannot be
				// picked up at all.
				return Balance == 0 || CannotPickup;
			}
		}
		
        internal virtual ScannedTrip Clone(Db<Client, AuthToken, remoteTrip>.Trip trip)
		{
			return new ScannedTrip(trip);
		}

        internal virtual ScannedTrip Clone(ScannedTrip trip)
		{
			return new ScannedTrip(trip);
		}
        
        public ScannedTrip() : base()
		{
		}
        
        public ScannedTrip(Db<Client, AuthToken, remoteTrip>.Trip trip) : base(trip)
		{
			CannotPickupReason = "";
			// Scanning starts with every piece outstanding, so Balance begins at the trip's piece
			// count.
			Balance = Pieces;
		}
        
        public ScannedTrip(ScannedTrip trip) : base(trip)
		{
			Balance = trip.Balance;
			Scanned = trip.Scanned;
			NotForThisLocation = trip.NotForThisLocation;
			Undeliverable = trip.Undeliverable;
		}
	}
}
