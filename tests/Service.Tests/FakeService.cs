/*
 * An in-memory AIService whose overrides all answer at once through Task.FromResult or a completed
 * task. Tests seed RemoteTrips for GetTrips and GetTrip, and set Offline to make the sending calls
 * fail. They then read Updates, Gps and GpsTokens to see what was sent. Most other calls return
 * fixed empty results or just !Offline.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Service.Abstracts;
using Service.Interfaces;

namespace ServiceTesting
{
    /// <summary>
    /// Empty type argument required by AIService and the database.
    /// </summary>
    public class FakeClient
    {
    }

    /// <summary>
    /// A back office held in memory, for driving AIService and the database in tests.
    /// </summary>
    public class FakeService : AIService<FakeClient, string>
    {
        public PING_STATUS PingResult = PING_STATUS.ONLINE;
        /// <summary>
        /// When set, GetTrips returns false, UpdateTrip returns FAIL1, and UpdateGps and the bool
        /// calls return false.
        /// </summary>
        public bool Offline;
        /// <summary>
        /// Keyed by trip id; tests replace or remove entries between polls.
        /// </summary>
        public readonly Dictionary<string, ITrip> RemoteTrips = new Dictionary<string, ITrip>();
        /// <summary>
        /// Every trip UpdateTrip accepted, in call order, as the same object that was passed in.
        /// </summary>
        public readonly List<ITrip> Updates = new List<ITrip>();
        public readonly List<GpsPoint> Gps = new List<GpsPoint>();
        /// <summary>
        /// One entry per successful UpdateGps call, so its count is the number of batches.
        /// </summary>
        public readonly List<string> GpsTokens = new List<string>();

        /// <summary>
        /// Only the password "secret" connects, so user "driver" gets the token "token-driver"; the
        /// user returned is always null.
        /// </summary>
        public override Task<(CONNECTION_STATUS, string, IUser)> Connect(string carrierId, string userName, string password)
            => Task.FromResult(password == "secret" ? (CONNECTION_STATUS.OK, "token-" + userName, (IUser)null) : (CONNECTION_STATUS.BAD, "", (IUser)null));

        public override Task<PING_STATUS> Ping() => Task.FromResult(PingResult);

        public override Task<(List<ITrip>, bool)> GetTrips(string authToken, bool ignoreAddress = false)
        {
            if (Offline)
            {
                return Task.FromResult((new List<ITrip>(), false));
            }
            lock (RemoteTrips)
            {
                // A new list of the values at call time; the trip objects in it are still those
                // held in RemoteTrips.
                return Task.FromResult((new List<ITrip>(RemoteTrips.Values), true));
            }
        }

        public override Task<UPDATE_STATUS> UpdateTrip(string authToken, ITrip trip, UPDATE_STATUS previousUpdateStatus)
        {
            if (Offline)
            {
                // While offline, every update fails with FAIL1 and nothing is recorded.
                return Task.FromResult(UPDATE_STATUS.FAIL1);
            }
            lock (Updates)
            {
                Updates.Add(trip);
            }
            return Task.FromResult(UPDATE_STATUS.OK);
        }

        public override Task<bool> UpdateGps(string authToken, IList<GpsPoint> points)
        {
            if (Offline)
            {
                return Task.FromResult(false);
            }
            lock (Gps)
            {
                Gps.AddRange(points);
                GpsTokens.Add(authToken);
            }
            return Task.FromResult(true);
        }

        /// <summary>
        /// Echoes the token back under the key "Token".
        /// </summary>
        public override Task<Dictionary<string, string>> GetPreferences(string authToken) => Task.FromResult(new Dictionary<string, string> { { "Token", authToken } });
        /// <summary>
        /// Ignores Offline and reads RemoteTrips without the lock.
        /// </summary>
        public override Task<(ITrip, bool)> GetTrip(string authToken, string tripId, bool ignoreAddress = false) => Task.FromResult(RemoteTrips.TryGetValue(tripId, out var T) ? (T, true) : ((ITrip)null, false));
        public override Task<List<IZone>> GetZones(string authToken) => Task.FromResult(new List<IZone>());
        public override Task<bool> UpdateTripStatus(string authToken, List<ITripStatus> tripStatus) => Task.FromResult(!Offline);
        public override Task<bool> CreateTripFromBarcode(string authToken, string barcode, decimal quantity, DateTimeOffset pickupTime, string packageType, string serviceLevel) => Task.FromResult(!Offline);
        /// <summary>
        /// Always an empty list, "" as the container and EMPTY.
        /// </summary>
        public override Task<(List<ITrip>, string, CONTAINER_STATUS)> GetTripsInContainer(string authToken, string containerCode) => Task.FromResult((new List<ITrip>(), "", CONTAINER_STATUS.EMPTY));
        public override Task<List<ITrip>> GetTripsAtLocation(string authToken, string locationBarcode) => Task.FromResult(new List<ITrip>());
        public override Task<List<ITrip>> UpdateDeviceTrips(string authToken, IList<ITrip> trip) => Task.FromResult(new List<ITrip>(trip));
        public override Task<bool> UpdateClaim(IClaims claims) => Task.FromResult(!Offline);
        public override Task<bool> NorletoUpdateRcClaim(IClaims claims) => Task.FromResult(!Offline);
        public override Task<bool> NorletoForeignWaybill(string authToken, List<string> waybills, List<string> bins) => Task.FromResult(!Offline);
        public override Task<List<Missing>> NorletoFindMissingShipments(string authToken, List<string> references) => Task.FromResult(new List<Missing>());
        public override Task<bool> NorletoLoadingTrailer(string authToken, string proBill, string pop, int sigHeight, int sigWidth, string signature, List<string> references) => Task.FromResult(!Offline);
        public override Task<bool> NorletoDestructionTrailer(string authToken, string trailer, string pop, int sigHeight, int sigWidth, string signature, List<string> references) => Task.FromResult(!Offline);
        public override Task<List<string>> NorletoUnloadTrailerFindBins(string authToken, string proBill) => Task.FromResult(new List<string>());
        /// <summary>
        /// These do nothing and complete at once.
        /// </summary>
        public override Task NorletoUnloadTrailer(string authToken, List<string> references) => Task.CompletedTask;
        public override Task<bool> NorletoUpdateAssets(string authToken, string accountId, string tripId, IEnumerable<string> assetBarcodes) => Task.FromResult(!Offline);
        public override Task NorletoUpdateReturnsWithBin(string authToken, List<string> references, string bin) => Task.CompletedTask;
        public override Task NorletoUpdateEditCreateWithBin(string authToken, List<string> references, string bin) => Task.CompletedTask;
    }
}
