using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Service.Abstracts;
using Service.Interfaces;
using SQLite;
using Utils;

namespace CommsDb.Database
{
    /// <summary>
    /// The device's own store (sqlite, in the app's personal folder, so it outlives a restart):
    /// settings, trips and their charges, zones, trip updates waiting for the server and GPS fixes.
    /// While logged in it polls Service for trips, sends the waiting updates in order and the GPS
    /// fixes in batches, through Service's timed event queue. TRemoteTrip only names the service's
    /// own trip type.
    /// </summary>
    public partial class Db<TClient, TAuthToken, TRemoteTrip> where TClient : new()
    {
        private const ushort DEFAULT_POLLING_INTERVAL_IN_SECONDS = 15;
        private const int OUT_FIFO_INTERVAL_IN_SECONDS = 1;
        private const int OUT_FIFO_RETRY_IN_SECONDS = 15;
        private const int GPS_INTERVAL_IN_SECONDS = 60;
        private const int GPS_BATCH_SIZE = 100;
        private const int CONFIGURATION_ID = 1;
        private const string POLL_EVENT = "Db.CheckForTrips";
        private const string OUT_FIFO_EVENT = "Db.OutFifo";
        private const string GPS_EVENT = "Db.Gps";

        /// <summary>
        /// The trips a driver still has work on.
        /// </summary>
        public static readonly STATUS[] DefaultStatusFilter =
        {
            STATUS.NEW, STATUS.ACTIVE, STATUS.DISPATCHED, STATUS.PICKED_UP, STATUS.CANNOT_PICKUP, STATUS.RETURN,
            STATUS.AWAITING_DELIVERY, STATUS.ARRIVED_AT_DELIVERY, STATUS.DELIVERING, STATUS.DELIVERY_NOTIFICATION
        };

        private readonly SQLiteConnection Connection;
        private readonly object Lock = new object();

        public AIService<TClient, TAuthToken> Service { get; set; }

        /// <summary>
        /// The statuses Trips holds.
        /// </summary>
        public STATUS[] StatusFilterSet { get; set; } = DefaultStatusFilter;

        public bool IgnoreTripAddress { get; set; }
        public bool DisablePolling { get; set; }
        public bool InCheckForTrips { get; private set; }

        /// <summary>
        /// Raised after each poll with the number of trips in Trips, and whether trips among them
        /// arrived, changed or went.
        /// </summary>
        public Action<int, bool, bool, bool> OnNotifyTripChange { get; set; }

        /// <summary>
        /// Called when the waiting trip updates have all reached the server.
        /// </summary>
        public Action NotifyOutFifoEmpty { get; set; }

        /// <summary>
        /// When the server was last found out of reach; the waiting updates are next tried
        /// OUT_FIFO_RETRY_IN_SECONDS after it.
        /// </summary>
        public DateTime LastOutFifoUpdate { get; set; }

        public Db(string dbName)
        {
            Connection = new SQLiteConnection(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), dbName + ".db3"));
            Connection.CreateTable<Configuration>();
            Connection.CreateTable<Trip>();
            Connection.CreateTable<Charge>();
            Connection.CreateTable<Zone>();
            Connection.CreateTable<OutTrip>();
            Connection.CreateTable<GpsRow>();
        }

        public Configuration Config
        {
            get
            {
                lock (Lock)
                {
                    return Connection.Find<Configuration>(CONFIGURATION_ID) ?? new Configuration();
                }
            }
            set
            {
                value.Id = CONFIGURATION_ID;
                lock (Lock)
                {
                    Connection.InsertOrReplace(value);
                }
            }
        }

        public List<Trip> Trips
        {
            get
            {
                var filter = StatusFilterSet;
                lock (Lock)
                {
                    return Connection.Table<Trip>().ToList().Where(t => filter.Contains(t.Status)).ToList();
                }
            }
        }

        /// <summary>
        /// Login adds the polling, sending and GPS jobs to Service's event queue and refreshes the
        /// zones; logout takes the jobs out again. Waiting updates and fixes stay for the next login.
        /// </summary>
        public bool LoggedIn
        {
            set
            {
                if (value)
                {
                    // The periodic poll runs only while a screen listens for trip changes.
                    Service.AddTimedEvent(POLL_EVENT, () =>
                    {
                        if (OnNotifyTripChange != null)
                        {
                            CheckForTrips();
                        }
                    }, TimeSpan.FromSeconds(Math.Max((int)Config.PollingInterval, 1)));
                    Service.AddTimedEvent(OUT_FIFO_EVENT, () => SendOutFifo().Wait(), TimeSpan.FromSeconds(OUT_FIFO_INTERVAL_IN_SECONDS));
                    Service.AddTimedEvent(GPS_EVENT, () => SendGps().Wait(), TimeSpan.FromSeconds(GPS_INTERVAL_IN_SECONDS));
                    Task.Run(LoadZones);
                }
                else
                {
                    foreach (var eventId in new[] { POLL_EVENT, OUT_FIFO_EVENT, GPS_EVENT })
                    {
                        IEvent queued;
                        lock (Service.EventQueue)
                        {
                            queued = Service.EventQueue.Find(e => e.EventID == eventId);
                        }
                        if (queued != null)
                        {
                            Service.RemoveEvent(queued);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts a poll for trips, unless polling is disabled or a poll is running.
        /// </summary>
        public void CheckForTrips()
        {
            lock (Lock)
            {
                if (DisablePolling || InCheckForTrips)
                {
                    return;
                }
                InCheckForTrips = true;
            }

            Task.Run(async () =>
            {
                try
                {
                    await MergeTrips();
                }
                finally
                {
                    InCheckForTrips = false;
                }
            });
        }

        /// <summary>
        /// Takes the server's trips into the local ones: new, changed and gone trips are added,
        /// replaced and deleted. A replaced trip keeps what only the device holds: the received,
        /// read and undeliverable marks and the missing pieces. A trip with an update still
        /// waiting keeps its local state until the server has it. A failed call leaves the local
        /// trips as they are.
        /// </summary>
        private async Task MergeTrips()
        {
            var (remote, ok) = await Service.GetTrips(IgnoreTripAddress);
            if (!ok)
            {
                return;
            }

            var filter = StatusFilterSet;
            bool hasNew = false, hasModify = false, hasDelete = false;

            lock (Lock)
            {
                var waiting = new HashSet<string>(Connection.Table<OutTrip>().ToList().Select(o => o.TripId));
                var local = Connection.Table<Trip>().ToList().ToDictionary(t => t.TripId);

                Connection.RunInTransaction(() =>
                {
                    foreach (var remoteTrip in remote)
                    {
                        var trip = new Trip(remoteTrip);
                        local.TryGetValue(trip.TripId, out Trip localTrip);
                        local.Remove(trip.TripId);

                        if (localTrip != null)
                        {
                            trip.ReceivedByDevice = localTrip.ReceivedByDevice;
                            trip.ReadByDriver = localTrip.ReadByDriver;
                            trip.UndeliverableMode = localTrip.UndeliverableMode;
                            trip.MissingPieces = localTrip.MissingPieces;
                        }

                        if (waiting.Contains(trip.TripId) || trip.EqualTo(localTrip))
                        {
                            continue;
                        }

                        if (localTrip == null)
                        {
                            hasNew |= filter.Contains(trip.Status);
                        }
                        else
                        {
                            hasModify |= filter.Contains(trip.Status) || filter.Contains(localTrip.Status);
                        }
                        Connection.InsertOrReplace(trip);
                        SaveCharges(trip);
                    }

                    foreach (var localTrip in local.Values.Where(x => !waiting.Contains(x.TripId)))
                    {
                        Connection.Delete(localTrip);
                        Connection.Table<Charge>().Delete(c => c.TripId == localTrip.TripId);
                        hasDelete |= filter.Contains(localTrip.Status);
                    }
                });
            }

            OnNotifyTripChange?.Invoke(Trips.Count, hasNew, hasModify, hasDelete);
        }

        /// <summary>
        /// The trip's charges are the non-zero amounts in its original data (fields named
        /// "...Amount", totals and the declared value left out), labelled from the field name:
        /// "waitTimeAmount" is "Wait Time".
        /// </summary>
        private void SaveCharges(Trip trip)
        {
            Connection.Table<Charge>().Delete(c => c.TripId == trip.TripId);

            if (!trip.OriginalDataAsJSON.TrimStart().StartsWith("{"))
            {
                return;
            }

            foreach (var property in JObject.Parse(trip.OriginalDataAsJSON).Properties())
            {
                var name = property.Name;
                if ((property.Value.Type == JTokenType.Float || property.Value.Type == JTokenType.Integer)
                    && name.EndsWith("Amount", StringComparison.OrdinalIgnoreCase)
                    && !name.StartsWith("total", StringComparison.OrdinalIgnoreCase)
                    && !name.StartsWith("declared", StringComparison.OrdinalIgnoreCase)
                    && property.Value.Value<decimal>() != 0)
                {
                    var label = Regex.Replace(name.Substring(0, name.Length - "Amount".Length), "(?<=[a-z])([A-Z])", " $1");
                    Connection.Insert(new Charge
                    {
                        TripId = trip.TripId,
                        Label = char.ToUpper(label[0]) + label.Substring(1),
                        Value = property.Value.Value<decimal>()
                    });
                }
            }
        }

        public IEnumerable<Charge> GetChargesForTrip(string tripId)
        {
            lock (Lock)
            {
                return Connection.Table<Charge>().Where(c => c.TripId == tripId).OrderBy(c => c.Id).ToList();
            }
        }

        /// <summary>
        /// Keeps the trip (or, with delete, drops it) locally and queues it for the server. A trip
        /// with no id yet is only queued: the server gives it one and the next poll brings it back.
        /// </summary>
        public void UpdateTrip(ITrip trip, bool delete = false)
        {
            var copy = new Trip(trip);
            lock (Lock)
            {
                if (copy.TripId != "")
                {
                    if (delete)
                    {
                        Connection.Delete<Trip>(copy.TripId);
                        Connection.Table<Charge>().Delete(c => c.TripId == copy.TripId);
                    }
                    else
                    {
                        Connection.InsertOrReplace(copy);
                    }
                }
                Queue(copy);
            }
        }

        /// <summary>
        /// Queues an update for a trip the device does not keep.
        /// </summary>
        public void UpdateRemoteTrip(ITrip trip)
        {
            lock (Lock)
            {
                Queue(new Trip(trip));
            }
        }

        private void Queue(Trip trip) =>
            Connection.Insert(new OutTrip { TripId = trip.TripId, TripAsJson = JsonConvert.SerializeObject(trip), Status = UPDATE_STATUS.UNKNOWN });

        /// <summary>
        /// Sends the waiting updates oldest first. The first one the server does not take (or a
        /// failed call) stops the run, keeps its place and stamps LastOutFifoUpdate.
        /// </summary>
        private async Task SendOutFifo()
        {
            if (DateTime.UtcNow < LastOutFifoUpdate.AddSeconds(OUT_FIFO_RETRY_IN_SECONDS))
            {
                return;
            }

            bool sent = false;
            while (true)
            {
                OutTrip next;
                lock (Lock)
                {
                    next = Connection.Table<OutTrip>().OrderBy(o => o.Id).FirstOrDefault();
                }
                if (next == null)
                {
                    break;
                }

                UPDATE_STATUS status;
                try
                {
                    status = await Service.UpdateTrip(JsonConvert.DeserializeObject<Trip>(next.TripAsJson), next.Status);
                }
                catch (Exception)
                {
                    status = next.Status;
                }

                lock (Lock)
                {
                    if (status != UPDATE_STATUS.OK)
                    {
                        next.Status = status;
                        Connection.Update(next);
                        LastOutFifoUpdate = DateTime.UtcNow;
                        return;
                    }
                    Connection.Delete(next);
                }
                sent = true;
            }

            if (sent)
            {
                NotifyOutFifoEmpty?.Invoke();
            }
        }

        public void AddGpsPoint(DateTimeOffset time, double latitude, double longitude)
        {
            lock (Lock)
            {
                Connection.Insert(new GpsRow { Time = time, Latitude = latitude, Longitude = longitude });
            }
        }

        /// <summary>
        /// Sends the oldest GPS_BATCH_SIZE fixes in one call, and forgets them once the server has
        /// them.
        /// </summary>
        private async Task SendGps()
        {
            List<GpsRow> batch;
            lock (Lock)
            {
                batch = Connection.Table<GpsRow>().OrderBy(g => g.Id).Take(GPS_BATCH_SIZE).ToList();
            }
            if (batch.Count == 0)
            {
                return;
            }

            bool ok;
            try
            {
                ok = await Service.UpdateGps(new List<GpsPoint>(batch));
            }
            catch (Exception)
            {
                ok = false;
            }

            if (ok)
            {
                lock (Lock)
                {
                    Connection.RunInTransaction(() => batch.ForEach(g => Connection.Delete(g)));
                }
            }
        }

        private async Task LoadZones()
        {
            var zones = await Service.GetZones();
            lock (Lock)
            {
                Connection.RunInTransaction(() =>
                {
                    Connection.DeleteAll<Zone>();
                    Connection.InsertAll(zones.Select(z => new Zone { ZoneName = z.ZoneName }), "OR REPLACE", false);
                });
            }
        }

        public bool HasZone(string zone)
        {
            lock (Lock)
            {
                return Connection.ExecuteScalar<int>("SELECT COUNT(*) FROM Zone WHERE ZoneName = ? COLLATE NOCASE", zone) > 0;
            }
        }

        public void DeleteAllLocalTrips()
        {
            lock (Lock)
            {
                Connection.RunInTransaction(() =>
                {
                    Connection.DeleteAll<Trip>();
                    Connection.DeleteAll<Charge>();
                });
            }
        }

        public Task DeleteAllLocalTripsAsync() => Task.Run(DeleteAllLocalTrips);

        /// <summary>
        /// Clears the local trips. Updates still waiting for the server are kept, so no finished
        /// work is lost.
        /// </summary>
        public Task DeleteAllTripsAsync() => DeleteAllLocalTripsAsync();

        public Task<(ITrip, bool)> GetRemoteTrip(string tripId) => Service.GetTrip(tripId);

        /// <summary>
        /// Asks the server what the container holds. A container ready for scanning replaces the
        /// local trips with its items (read back through Trips); the id is the container's own trip.
        /// </summary>
        public async Task<(CONTAINER_STATUS status, string id)> GetTripsInContainer(string containerCode)
        {
            var (containerTrips, id, status) = await Service.GetTripsInContainer(containerCode);

            if (status == CONTAINER_STATUS.AVAILABLE_FOR_SCANNING)
            {
                lock (Lock)
                {
                    Connection.RunInTransaction(() =>
                    {
                        Connection.DeleteAll<Trip>();
                        Connection.DeleteAll<Charge>();
                        Connection.InsertAll(containerTrips.Select(t => new Trip(t)), "OR REPLACE", false);
                    });
                }
            }
            return (status, id);
        }

        public Task<bool> UpdateTripStatus(List<TripStatus> tripStatus) => Service.UpdateTripStatus(tripStatus.Cast<ITripStatus>().ToList());

        public Task<bool> AddClaim(string authToken, IList<string> tripIds, string pod, string signature, int signatureHeight, int signatureWidth, DateTime pickupTime) =>
            Service.UpdateClaim(new Claims { AuthToken = authToken, TripIds = tripIds, Pod = pod, Signature = signature, SignatureHeight = signatureHeight, SignatureWidth = signatureWidth, PickupTime = pickupTime });

        public Task<bool> AddRcClaim(string authToken, IList<string> tripIds, string pod, string signature, int signatureHeight, int signatureWidth, DateTime pickupTime) =>
            Service.NorletoUpdateRcClaim(new Claims { AuthToken = authToken, TripIds = tripIds, Pod = pod, Signature = signature, SignatureHeight = signatureHeight, SignatureWidth = signatureWidth, PickupTime = pickupTime });

        public Task<List<string>> NorletoUnloadTrailerFindBins(string proBill) => Service.NorletoUnloadTrailerFindBins(proBill);

        /// <summary>
        /// Sends the bins only: the server's unload call takes no pro bill.
        /// </summary>
        [Obsolete("The pro bill is not sent; the server takes the bins only.")]
        public Task NorletoUpdateNorletoUnLoadTrailer(string proBill, List<string> bins) => Service.NorletoUnloadTrailer(bins);

        public Task<bool> NorletoUpdateAssets(string accountId, string tripId, IEnumerable<string> assetBarcodes) => Service.NorletoUpdateAssets(accountId, tripId, assetBarcodes);

        public Task<bool> NorletoUpdateDestructionTrailer(string trailer, string pop, int sigHeight, int sigWidth, string signature, List<string> references) =>
            Service.NorletoDestructionTrailer(trailer, pop, sigHeight, sigWidth, signature, references);

        /// <summary>
        /// One new trip of one piece per barcode, picked up at pickupTime. packageType carries the
        /// route text the screen builds.
        /// </summary>
        public async Task CreateTripFromUpdateBarcode(List<string> barcodes, DateTimeOffset pickupTime, string packageType, string serviceLevel)
        {
            foreach (var barcode in barcodes)
            {
                await Service.CreateTripFromBarcode(barcode, 1, pickupTime, packageType, serviceLevel);
            }
        }

        /// <summary>
        /// The pharmacies are the pickup companies of the trips the device holds; each one's routes
        /// are the delivery zones of its trips.
        /// </summary>
        public IDictionary<string, IEnumerable<string>> GetPharmaciesRoutes() =>
            Pharmacies().ToDictionary(g => g.Key, g => (IEnumerable<string>)g.Select(t => t.DeliveryZone).Where(z => z != "").Distinct().ToList());

        /// <summary>
        /// Each pharmacy's location barcode, the "(code)" in its company name.
        /// </summary>
        public IDictionary<string, string> GetPharmacyLocations() =>
            Pharmacies().ToDictionary(g => g.Key, g => g.Key.Between("(", ")", StringComparison.OrdinalIgnoreCase));

        private IEnumerable<IGrouping<string, Trip>> Pharmacies()
        {
            lock (Lock)
            {
                return Connection.Table<Trip>().ToList().Where(t => t.PickupCompanyName != "").GroupBy(t => t.PickupCompanyName).ToList();
            }
        }
    }
}
