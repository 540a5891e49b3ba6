/*
 * Contracts for a remote service and the shared status values its callers exchange. IService
 * extends the GPS upload contract and is generic over an authentication token: Connect yields a
 * token together with a connection status and a user, and every other call except Ping takes such
 * a token back. Several enums give extra names to existing values, so those names are
 * interchangeable at run time.
 */
using System.Collections.Generic;
using System;
using System.Threading.Tasks;

namespace Service.Interfaces
{
	/// <summary>
	/// The in modifier makes this contravariant, so an IGps&lt;object&gt; can be used where an
	/// IGps&lt;string&gt; is expected.
	/// </summary>
	public interface IGps<in TAuthToken>
	{
		Task<bool> UpdateGps(TAuthToken authToken, IList<GpsPoint> points);
	}
	public interface IService<TAuthToken> : IGps<TAuthToken>
	{
        Task<PING_STATUS> Ping();
        Task<(CONNECTION_STATUS, TAuthToken, IUser)> Connect(string carrierId, string userName, string password);
        Task<Dictionary<string, string>> GetPreferences(TAuthToken authToken);
        Task<(List<ITrip>, bool)> GetTrips(TAuthToken authToken, bool ignoreAddress = false);
        Task<(ITrip, bool)> GetTrip(TAuthToken authToken, string tripId, bool ignoreAddress = false);
        Task<UPDATE_STATUS> UpdateTrip(TAuthToken authToken, ITrip trip, UPDATE_STATUS previousUpdateStatus);
        Task<List<IZone>> GetZones(TAuthToken authToken);
        Task<bool> UpdateTripStatus(TAuthToken authToken, List<ITripStatus> tripStatus);
        Task<bool> CreateTripFromBarcode(TAuthToken authToken, string barcode, decimal quantity, DateTimeOffset pickupTime, string packageType, string serviceLevel);
        Task<(List<ITrip> Trips, string Reason, CONTAINER_STATUS Status)> GetTripsInContainer(TAuthToken authToken, string containerCode);
    }
    public enum PING_STATUS
	{
		UNKNOWN,
		ONLINE,
		OFFLINE,
		INCONCLUSIVE
	}
	public enum CONTAINER_STATUS
	{
		BAD,
		OK,
		EMPTY,
		DELETED,
		UNKNOWN,
		/// <summary>
		/// These aliases share values with OK, EMPTY and DELETED, so a stored status cannot show
		/// which name was assigned.
		/// </summary>
		AVAILABLE_FOR_SCANNING = OK,
		NO_TRIPS_IN_CONTAINER = EMPTY,
		CANNOT_SCAN_ALREADY_DELIVERED = DELETED
	}
    public enum CONNECTION_STATUS
	{
		BAD,
		OK,
		TIME_ERROR
	}
	/// <summary>
	/// Backed by sbyte, so every value must fit in -128 to 127, and negative values sort below
	/// UNSET.
	/// </summary>
	public enum STATUS : sbyte
	{
		UNSET = 0,
		NEW = 1,
		ACTIVE = 2,
		DISPATCHED = 3,
		PICKED_UP = 4,
		DELIVERED = 5,
		VERIFIED = 6,
		POSTED = 7,
		DELETED = 8,
		SCHEDULED = 9,
		CANNOT_PICKUP = 10,
		RETURN = 11,
		AWAITING_DELIVERY = 12,
		ARRIVED_AT_DELIVERY = 13,
		DELIVERING = 14,
		FINALISED = 16,
		CLAIMED = 17,
		SATCHEL = 32,
		PENDING = 64,
		// Picked up at its delivery address like a new trip, so it orders below PICKED_UP.
		DELIVERY_NOTIFICATION = -1,
		UNDELIVERED = -3,
		CREATE_NEW_TRIP = -4,
		CREATE_NEW_TRIP_AS_PICKED_UP = -5,
		CREATE_NEW_TRIP_AS_DISPATCHED = -6,

		// Other names the screens use for the states above
		PICKUP = NEW,
		PICKUP_ATTEMPTED = DISPATCHED,
		IN_ROUTE_TO_DELIVERY = PICKED_UP,
		/// <summary>
		/// Aliases with the same value, such as DELIVERY and COLLECTED (both 4), cannot appear as
		/// separate cases in one switch.
		/// </summary>
		DELIVERY = PICKED_UP,
		COLLECTED = PICKED_UP,
		COMPLETE = DELIVERED,
		COMPLETED = DELIVERED
	}
	public enum UNDELIVERABLE_MODE
	{
		NONE, STATUS_CHANGE, NEW_TRIP, DELIVERY, MarkAsOnHold,
		KEEP_TRIP = STATUS_CHANGE
	}
    public enum UPDATE_STATUS
	{
		UNKNOWN,
		FAIL1,
		FAIL2,
		OK
    }
    public interface ITripStatus
    {
        string TripId { get; set; }
        STATUS Status { get; set; }
        DateTimeOffset UpdateTime { get; set; }
    }

    public interface IEvent
	{
		bool Disabled { get; set; }
		Action Event { get; set; }
		string EventID { get; set; }
	}
	public interface ITimedEvent : IEvent
	{
		DateTime DueTime { get; set; }
		TimeSpan Interval { get; }
	}
    public interface IZone
	{
		string ZoneName { get; set; }
	}
}
