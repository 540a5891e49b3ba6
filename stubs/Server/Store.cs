// Back-office replacement: the work the IDS web service does on its data (sign-in, preferences, zones,
// trips per driver, claims, Norleto bins and trailers, GPS). Every call takes the data lock.
using System;
using System.Collections.Generic;
using System.Linq;
using Service.Interfaces;

namespace Server
{
    public class Session
    {
        public string Token;
        public Account Account;
        public User User;
    }

    public class Store
    {
        public readonly Data Data;
        private readonly object Lock = new object();
        private readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        private int NextTripNumber = 50001;

        public Store(Data data)
        {
            Data = data;
        }

        private static bool Same(string a, string b) => string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.OrdinalIgnoreCase);

        /// <summary>Account and user ids ignore case; the password must match exactly. Null when refused.</summary>
        public Session Login(string accountId, string userId, string password)
        {
            lock (Lock)
            {
                var account = Data.Accounts.FirstOrDefault(a => Same(a.AccountId, accountId));
                var user = account?.Users.FirstOrDefault(u => Same(u.UserId, userId));

                if (user == null || user.Password != password)
                {
                    return null;
                }
                var session = new Session { Token = Guid.NewGuid().ToString("N"), Account = account, User = user };
                Sessions[session.Token] = session;
                return session;
            }
        }

        /// <summary>The session a token was given to; an unknown token is refused.</summary>
        public Session Session(string token)
        {
            lock (Lock)
            {
                if (token != null && Sessions.TryGetValue(token, out var session))
                {
                    return session;
                }
                throw new UnauthorizedAccessException("Invalid or expired authToken");
            }
        }

        /// <summary>The account's preferences, with RESELLER_ID, which picks the app's program panel.</summary>
        public Dictionary<string, string> Preferences(Session s)
        {
            lock (Lock)
            {
                var prefs = new Dictionary<string, string>(s.Account.Preferences) { ["RESELLER_ID"] = s.Account.ResellerId ?? "" };
                foreach (var p in s.User.Preferences) prefs[p.Key] = p.Value;
                return prefs;
            }
        }

        public List<string> Zones(Session s)
        {
            lock (Lock)
            {
                return s.Account.Zones.ToList();
            }
        }

        /// <summary>The account's trips that pass the filter, in due-time order.</summary>
        public List<Trip> Trips(Session s, Func<Trip, bool> filter)
        {
            lock (Lock)
            {
                return Data.Trips.Where(t => Same(t.AccountId, s.Account.AccountId) && filter(t)).OrderBy(t => t.DueTime).ToList();
            }
        }

        public bool IsDrivers(Session s, Trip t) => Same(t.Driver, s.User.UserId);

        /// <summary>The driver's trips from dispatched up to picked up.</summary>
        public List<Trip> DriverTrips(Session s) => Trips(s, t => IsDrivers(s, t) && t.Status >= STATUS.DISPATCHED && t.Status <= STATUS.PICKED_UP);

        public Trip Trip(Session s, string tripId) => Trips(s, t => Same(t.TripId, tripId)).FirstOrDefault();

        /// <summary>Trips not yet delivered whose pickup or delivery is at the location (its barcode is the place's).</summary>
        public List<Trip> TripsAtLocation(Session s, string barcode) =>
            Trips(s, t => t.Status < STATUS.DELIVERED && (Same(t.Pickup.Barcode, barcode) || Same(t.Delivery.Barcode, barcode)));

        /// <summary>Trips grouped in a container (satchel, tote) by the number in their Pallets field, delivered or not.</summary>
        public List<Trip> TripsInContainer(Session s, string container) => Trips(s, t => !string.IsNullOrWhiteSpace(container) && Same(t.Pallets, container));

        public List<Trip> TripsByReference(Session s, string reference) => Trips(s, t => Same(t.Reference, reference));

        /// <summary>The trips whose references are listed; a reference no trip has is left out.</summary>
        private List<Trip> TripsByReferences(Session s, IEnumerable<string> references) => references.SelectMany(r => TripsByReference(s, r)).ToList();

        private string NewTripId(Session s)
        {
            string id;
            do
            {
                id = new string((s.Account.ResellerId ?? "").ToUpper().Take(2).ToArray()) + NextTripNumber++;
            }
            while (Data.Trips.Any(t => Same(t.TripId, id)));
            return id;
        }

        /// <summary>
        /// Writes a trip the device sent over the stored one. A trip id the account does not hold is added as a new trip
        /// of this driver; so is one with a CREATE_NEW_TRIP status or no id, which gets a new id.
        /// </summary>
        public Trip UpdateTrip(Session s, Trip update)
        {
            lock (Lock)
            {
                var trip = string.IsNullOrWhiteSpace(update.TripId) ? null : Trip(s, update.TripId);
                var status = update.Status;

                if (trip == null || status == STATUS.CREATE_NEW_TRIP || status == STATUS.CREATE_NEW_TRIP_AS_DISPATCHED || status == STATUS.CREATE_NEW_TRIP_AS_PICKED_UP)
                {
                    trip = update;
                    trip.AccountId = s.Account.AccountId;
                    if (string.IsNullOrWhiteSpace(trip.Driver)) trip.Driver = s.User.UserId;
                    if (string.IsNullOrWhiteSpace(trip.TripId) || Trip(s, trip.TripId) != null) trip.TripId = NewTripId(s);
                    trip.Status = status == STATUS.CREATE_NEW_TRIP_AS_PICKED_UP ? STATUS.PICKED_UP
                                : status == STATUS.CREATE_NEW_TRIP_AS_DISPATCHED ? STATUS.DISPATCHED
                                : status == STATUS.CREATE_NEW_TRIP ? STATUS.NEW : status;
                    if (trip.ReadyTime == default) trip.ReadyTime = DateTimeOffset.Now;
                    if (trip.DueTime == default) trip.DueTime = DateTimeOffset.Now.AddHours(4);
                    trip.UpdatedTime = DateTimeOffset.Now;
                    Data.Trips.Add(trip);
                    return trip;
                }

                if (status == STATUS.UNDELIVERED)
                {
                    // An undeliverable trip goes back to the dispatcher.
                    trip.Driver = "";
                    trip.Status = STATUS.ACTIVE;
                }
                else
                {
                    var time = status == STATUS.DELIVERED ? update.DeliveryTime : update.PickupTime;
                    SetStatus(trip, status, time == default ? DateTimeOffset.Now : time);
                    if (!string.IsNullOrEmpty(update.Driver)) trip.Driver = update.Driver;
                }
                trip.Pieces = update.Pieces;
                trip.Weight = update.Weight;
                trip.ChargeAmount = update.ChargeAmount;
                trip.Reference = update.Reference ?? trip.Reference;
                trip.Pallets = update.Pallets ?? trip.Pallets;
                trip.BillingNote = update.BillingNote ?? trip.BillingNote;
                if (!string.IsNullOrEmpty(update.ServiceLevel)) trip.ServiceLevel = update.ServiceLevel;
                if (!string.IsNullOrEmpty(update.PackageType)) trip.PackageType = update.PackageType;
                if (!string.IsNullOrEmpty(update.CurrentZone)) trip.CurrentZone = update.CurrentZone;
                if (!string.IsNullOrEmpty(update.PodName)) trip.PodName = update.PodName;
                if (!string.IsNullOrEmpty(update.Signature)) trip.Signature = update.Signature;
                trip.UpdatedTime = DateTimeOffset.Now;
                return trip;
            }
        }

        /// <summary>Moves a trip to a status; picked up and delivered stamp their time.</summary>
        private static void SetStatus(Trip trip, STATUS status, DateTimeOffset time)
        {
            if (status == STATUS.PICKED_UP) trip.PickupTime = time;
            if (status == STATUS.DELIVERED) trip.DeliveryTime = time;
            trip.Status = status;
            trip.UpdatedTime = DateTimeOffset.Now;
        }

        /// <summary>Status changes for several trips; false, with none changed, when one of them is not the account's.</summary>
        public bool UpdateTripStatus(Session s, IList<(string TripId, STATUS Status, DateTimeOffset Time)> updates)
        {
            lock (Lock)
            {
                if (updates.Any(u => Trip(s, u.TripId) == null)) return false;
                foreach (var u in updates) SetStatus(Trip(s, u.TripId), u.Status, u.Time);
                return true;
            }
        }

        /// <summary>
        /// The driver takes the trips: they become the driver's, in the status given, picked up at the time given, with
        /// the POD name and signature. False, with none changed, when one of them is unknown.
        /// </summary>
        public bool Claim(Session s, IList<string> tripIds, STATUS status, string pod, string signature, DateTimeOffset time)
        {
            lock (Lock)
            {
                if (tripIds.Any(id => Trip(s, id) == null)) return false;
                foreach (var trip in tripIds.Select(id => Trip(s, id)))
                {
                    trip.Driver = s.User.UserId;
                    trip.PodName = pod ?? "";
                    trip.Signature = signature ?? "";
                    trip.PickupTime = time;
                    SetStatus(trip, status, time);
                }
                return true;
            }
        }

        public void AddGps(Session s, IEnumerable<(DateTimeOffset Time, double Latitude, double Longitude)> points)
        {
            lock (Lock)
            {
                Data.Gps.AddRange(points.Select(p => new GpsFix { AccountId = s.Account.AccountId, Driver = s.User.UserId, Time = p.Time, Latitude = p.Latitude, Longitude = p.Longitude }));
            }
        }

        // ---- Norleto (Metro): a bin or cage is a trip whose reference is its barcode ----

        /// <summary>
        /// Loads the bins (by reference) on a trailer or pro bill: each is this driver's, picked up now with the POP
        /// name and signature, and holds the trailer in Pallets.
        /// </summary>
        public void LoadTrailer(Session s, string trailer, string pop, string signature, IEnumerable<string> references)
        {
            lock (Lock)
            {
                foreach (var trip in TripsByReferences(s, references))
                {
                    trip.Pallets = trailer;
                    trip.Driver = s.User.UserId;
                    trip.PodName = pop ?? "";
                    trip.Signature = signature ?? "";
                    SetStatus(trip, STATUS.PICKED_UP, DateTimeOffset.Now);
                }
            }
        }

        /// <summary>The references of the bins still on a trailer.</summary>
        public List<string> BinsOnTrailer(Session s, string trailer) =>
            Trips(s, t => !string.IsNullOrEmpty(trailer) && Same(t.Pallets, trailer) && t.Status < STATUS.DELIVERED).Select(t => t.Reference).ToList();

        /// <summary>Takes the bins (by reference) off their trailer: they are delivered now.</summary>
        public void UnloadTrailer(Session s, IEnumerable<string> references)
        {
            lock (Lock)
            {
                foreach (var trip in TripsByReferences(s, references)) SetStatus(trip, STATUS.DELIVERED, DateTimeOffset.Now);
            }
        }

        /// <summary>
        /// Foreign waybills returned in cages to the destruction trailer: each waybill's trip (a new one when none has
        /// it as reference) becomes a return held in those cages.
        /// </summary>
        public void ReturnCages(Session s, IEnumerable<string> waybills, IEnumerable<string> binIds)
        {
            lock (Lock)
            {
                var bins = string.Join(",", binIds);
                foreach (var waybill in waybills)
                {
                    var trips = TripsByReference(s, waybill);
                    if (trips.Count == 0) trips.Add(UpdateTrip(s, new Trip { Reference = waybill, Status = STATUS.CREATE_NEW_TRIP }));
                    foreach (var trip in trips)
                    {
                        trip.Pallets = bins;
                        SetStatus(trip, STATUS.RETURN, DateTimeOffset.Now);
                    }
                }
            }
        }

        /// <summary>
        /// Puts the trips (by reference) in a bin. As returns, they also become RETURN; otherwise the bin's own trip
        /// is created when there is none.
        /// </summary>
        public void PutInBin(Session s, IEnumerable<string> references, string bin, bool asReturns)
        {
            lock (Lock)
            {
                if (!asReturns && TripsByReference(s, bin).Count == 0)
                {
                    UpdateTrip(s, new Trip { Reference = bin, PackageType = "Bin", Status = STATUS.CREATE_NEW_TRIP });
                }
                foreach (var trip in TripsByReferences(s, references))
                {
                    trip.Pallets = bin;
                    trip.UpdatedTime = DateTimeOffset.Now;
                    if (asReturns) SetStatus(trip, STATUS.RETURN, DateTimeOffset.Now);
                }
            }
        }

        /// <summary>Asset totes collected with a trip; false when the trip is unknown.</summary>
        public bool UpdateAssets(Session s, string tripId, IEnumerable<string> assetBarcodes)
        {
            lock (Lock)
            {
                var trip = Trip(s, tripId);
                if (trip == null) return false;
                trip.Assets.AddRange(assetBarcodes.Where(a => !trip.Assets.Contains(a)));
                trip.UpdatedTime = DateTimeOffset.Now;
                return true;
            }
        }

        /// <summary>The place whose street line begins the text (the app sends a trip's street line), or null.</summary>
        public Address Geocode(string text)
        {
            string Norm(string v) => new string((v ?? "").ToLowerInvariant().Where(char.IsLetterOrDigit).ToArray());
            var query = Norm(text);
            return Data.Places.Values.FirstOrDefault(a => Norm(a.Street).Length > 0 && query.StartsWith(Norm(a.Street)));
        }
    }
}
