/*
 * An abstract base for a remote service client, parameterised by a client type and an auth token
 * type. Every remote operation is abstract and takes the token explicitly, and a matching overload
 * supplies the stored AuthToken, which Login fills only on a successful Connect. The class also
 * runs a small scheduler. Events sit in EventQueue, and CycleEventQueue starts each due event on
 * its own task, disabling it until it finishes. StartPing uses this scheduler to register a
 * recurring "Ping" event that keeps OnLine current and reports to OnPing. Preferences are fetched
 * on first use and cached until ClearPreferences.
 */
using Newtonsoft.Json;
using Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Service.Abstracts
{
    /// <summary>
    /// The new() constraint exists so NewClient can build a TClient without arguments.
    /// </summary>
    public abstract class AIService<TClient, TAuthToken> : IService<TAuthToken>, IGps<TAuthToken> where TClient : new()
    {
        /// <summary>
        /// Default ping period in seconds; StartPing multiplies it by 1000, so 15 becomes a 15000
        /// ms timed event.
        /// </summary>
        public const int DEFAULT_PING_INTERVAL_IN_SECONDS = 15;

        /// <summary>
        /// Backing cache for Preferences; null means not loaded yet or cleared by ClearPreferences.
        /// </summary>
        private Dictionary<string, string> _Preferences;

        /// <summary>
        /// Set by the StartPing overloads that take a callback, so only the first of those calls
        /// registers a callback and starts pinging.
        /// </summary>
        private bool AddedPing;
        /// <summary>
        /// True while a CycleEventQueue pass is running; a call made during that time returns at
        /// once without doing anything.
        /// </summary>
        private bool InCycle;

       

        /// <summary>
        /// Also serves as the lock object for AddEvent, RemoveEvent and the snapshot taken in
        /// CycleEventQueue, so every change to it must be made under that same lock.
        /// </summary>
        public List<IEvent> EventQueue { get; } = new List<IEvent>();

      


        /// <summary>
        /// Token passed by every overload that takes no token; Login replaces it only when Connect
        /// reports OK.
        /// </summary>
        public TAuthToken AuthToken;

        /// <summary>
        /// Called with the new OnLine value after each ping that is not INCONCLUSIVE.
        /// </summary>
        public Action<bool> OnPing;

        protected AIService()
        {
            // ServicePointManager.DefaultConnectionLimit is static, so this raises the HTTP
            // connection limit for the whole process each time any subclass is constructed.
            System.Net.ServicePointManager.DefaultConnectionLimit = 64;
        }

        /// <summary>
        /// Each read creates a fresh TClient; nothing is cached.
        /// </summary>
        protected TClient NewClient => new TClient();

        /// <summary>
        /// False until the first conclusive ping; only the ping event started by StartPing changes
        /// it.
        /// </summary>
        public bool OnLine { get; private set; }
        /// <summary>
        /// The first read blocks on GetPreferences(AuthToken).Result, so a failing fetch throws
        /// here as an AggregateException. Later reads return the cached dictionary even if
        /// AuthToken has changed, until ClearPreferences is called.
        /// </summary>
        public Dictionary<string, string> Preferences => _Preferences ?? (_Preferences = GetPreferences(AuthToken).Result);

        /// <summary>
        /// Empty string when no token is held.
        /// </summary>
        public string AuthTokenAsString => AuthToken?.ToString() ?? "";

        public abstract Task<bool> NorletoForeignWaybill ( TAuthToken authToken, List<string> waybills, List<string> bins );
        public Task<bool> NorletoForeignWaybill(List<string> waybills, List<string> bins) => NorletoForeignWaybill(AuthToken, waybills, bins);
        
        public void ClearPreferences() => _Preferences = null;

        /// <summary>
        /// One row returned by NorletoFindMissingShipments.
        /// </summary>
        public class Missing
        {
            public string Reference;
            public string CompanyName;
            public string TripId;
            public string MercuryTripId;
        }

        public abstract Task<List<Missing>> NorletoFindMissingShipments ( TAuthToken authToken, List<string> references );
        public Task<List<Missing>> NorletoFindMissingShipments(List<string> references) => NorletoFindMissingShipments(AuthToken, references);



        public abstract Task<bool> NorletoLoadingTrailer(TAuthToken authToken, string proBill, string pop, int sigHeight, int sigWidth, string signature, List<string> references);
        public Task<bool> NorletoLoadingTrailer(string proBill, string pop, int sigHeight, int sigWidth, string signature, List<string> references) => NorletoLoadingTrailer(AuthToken, proBill, pop, sigHeight, sigWidth, signature, references);

        public abstract Task<bool> NorletoDestructionTrailer(TAuthToken authToken, string trailer, string pop, int sigHeight, int sigWidth, string signature, List<string> references);
        public Task<bool> NorletoDestructionTrailer(string trailer, string pop, int sigHeight, int sigWidth, string signature, List<string> references) => NorletoDestructionTrailer(AuthToken, trailer, pop, sigHeight, sigWidth, signature, references);

        public abstract Task<List<string>> NorletoUnloadTrailerFindBins(TAuthToken authToken, string proBill);
        public Task<List<string>> NorletoUnloadTrailerFindBins(string proBill) => NorletoUnloadTrailerFindBins(AuthToken, proBill);

        public abstract Task NorletoUnloadTrailer(TAuthToken authToken, List<string> references);
        public Task NorletoUnloadTrailer(List<string> references) => NorletoUnloadTrailer(AuthToken, references);


        public abstract Task<bool> NorletoUpdateAssets(TAuthToken authToken, string accountId, string tripId, IEnumerable<string> assetBarcodes );
        public Task<bool> NorletoUpdateAssets(string accountId, string tripId, IEnumerable<string> assetBarcodes ) => NorletoUpdateAssets(AuthToken, accountId, tripId, assetBarcodes);

        /// <summary>
        /// Unlike the operations around it, these two claim updates take no token and have no
        /// overload that forwards AuthToken.
        /// </summary>
        public abstract Task<bool> UpdateClaim ( IClaims claims );

        public abstract Task<bool> NorletoUpdateRcClaim(IClaims claims);

        public abstract Task<(List<ITrip>,string,CONTAINER_STATUS)> GetTripsInContainer(TAuthToken authToken,string containerCode);
        public Task<(List<ITrip>, string, CONTAINER_STATUS)> GetTripsInContainer(string containerCode) => GetTripsInContainer(AuthToken, containerCode);

        public abstract Task<List<ITrip>> GetTripsAtLocation(TAuthToken authToken, string locationBarcode);
        public Task<List<ITrip>> GetTripsAtLocation(string locationBarcode) => GetTripsAtLocation(AuthToken, locationBarcode);

        /// <summary>
        /// Used by the event that StartPing registers; an INCONCLUSIVE result leaves OnLine and
        /// OnPing untouched.
        /// </summary>
        public abstract Task<PING_STATUS> Ping();

        /// <summary>
        /// Returns Connect's status and user. On any status other than OK, the previous AuthToken
        /// is kept.
        /// </summary>
        public async Task<(CONNECTION_STATUS,IUser)> Login ( string carrierId, string userName, string password)
        {
            var (c, at, u) = await Connect(carrierId, userName, password);

            if ( c == CONNECTION_STATUS.OK)
            {
                AuthToken = at;
            }

            return (c, u);
        }

        /// <summary>
        /// Returns the token without storing it; Login is what stores it.
        /// </summary>
        public abstract Task<(CONNECTION_STATUS,TAuthToken,IUser)> Connect(string carrierId, string userName, string password);

        public abstract Task<Dictionary<string, string>> GetPreferences(TAuthToken authToken);
        public Task<Dictionary<string, string>> GetPreferences() => GetPreferences(AuthToken);

        public abstract Task<(List<ITrip>,bool)> GetTrips(TAuthToken authToken, bool ignoreAddress = false);
        public Task<(List<ITrip>,bool)> GetTrips(bool ignoreAddress = false) => GetTrips(AuthToken,ignoreAddress);

        public abstract Task<(ITrip,bool)> GetTrip(TAuthToken authToken, string tripId, bool ignoreAddress = false);
        public Task<(ITrip, bool)> GetTrip(string tripId, bool ignoreAddress = false) => GetTrip(AuthToken, tripId, ignoreAddress);

        public abstract Task<UPDATE_STATUS> UpdateTrip(TAuthToken authToken, ITrip trip, UPDATE_STATUS previousUpdateStatus);
        public Task<UPDATE_STATUS> UpdateTrip ( ITrip trip, UPDATE_STATUS previousUpdateStatus) => UpdateTrip(AuthToken, trip, previousUpdateStatus);

        public abstract Task<List<IZone>> GetZones( TAuthToken authToken);
        public Task<List<IZone>> GetZones() => GetZones(AuthToken);

        public abstract Task<bool> UpdateTripStatus ( TAuthToken authToken, List<ITripStatus> tripStatus);
        public Task<bool> UpdateTripStatus(List<ITripStatus> tripStatus) => UpdateTripStatus(AuthToken, tripStatus);

        public abstract Task<bool> CreateTripFromBarcode(TAuthToken authToken, string barcode, decimal quantity, DateTimeOffset pickupTime, string packageType, string serviceLevel);
        public Task<bool> CreateTripFromBarcode(string barcode, decimal quantity, DateTimeOffset pickupTime, string packageType, string serviceLevel) => CreateTripFromBarcode(AuthToken, barcode, quantity,pickupTime,packageType,serviceLevel);
        public abstract Task<bool> UpdateGps(TAuthToken authToken, IList<GpsPoint> points);
        public Task<bool> UpdateGps(IList<GpsPoint> points) => UpdateGps(AuthToken, points);
        public abstract Task NorletoUpdateReturnsWithBin(TAuthToken authToken, List<string> references, string bin);
        public Task NorletoUpdateReturnsWithBin(List<string> references, string bin) => NorletoUpdateReturnsWithBin(AuthToken, references, bin);

        public abstract Task NorletoUpdateEditCreateWithBin(TAuthToken authToken, List<string> references, string bin);
        public Task NorletoUpdateEditCreateWithBin(List<string> references, string bin) => NorletoUpdateEditCreateWithBin(AuthToken, references, bin);
        


        /// <summary>
        /// Implementation created by AddTimedEvent; DueTime is the earliest time CycleEventQueue
        /// will start it.
        /// </summary>
        private class TimedEvent : ITimedEvent
        {
            private bool _Disabled;
            public DateTime DueTime { get; set; }
            public TimeSpan Interval { get; internal set; }
            public Action Event { get; set; }
            public bool Disabled {
                get => _Disabled;
                // Re-enabling moves DueTime to Interval after the moment of re-enabling. In
                // CycleEventQueue this overrides the DueTime advance made just before: with a 15 s
                // interval, a run that starts at 10:00:00 and returns at 10:00:02 ends up next due
                // at 10:00:17, not 10:00:15.
                set
                {
                    _Disabled = value;
                    if (!Disabled)
                    {
                        DueTime = DateTime.Now.Add(Interval);
                    }
                }
            }

            public string EventID { get; set; }
        }

        /// <summary>
        /// Runs one scheduling pass and returns without waiting for the started events. Nothing in
        /// this class calls it, so events only fire if the caller invokes it repeatedly.
        /// </summary>
        public void CycleEventQueue()
        {
            if (InCycle) return;

            InCycle = true;
            try
            {
                // A single "now" is used for the whole pass, so every due check in the pass
                // compares against the same moment.
                var now = DateTime.Now;

                var eventQueue = new List<IEvent>();

                // The queue is copied under the lock so that events can be added or removed while
                // the pass iterates over the copy.
                lock (EventQueue)
                {
                    eventQueue.AddRange(EventQueue);
                }
                try
                {
                    foreach (var e in eventQueue)
                    {
                        // Skips events that are still running from an earlier pass, and any event
                        // disabled from outside.
                        if (e.Disabled)
                        {
                            continue;
                        }

                        var timedEvent = e as ITimedEvent;

                        if (timedEvent != null)
                        {
                            // Only timed events have a due time; a plain IEvent runs on every pass
                            // in which it is not disabled.
                            if (timedEvent.DueTime > now)
                            {
                                continue;
                            }
                        }

                        // Disabled before the task starts, so a following pass cannot start the
                        // same event a second time while it is still running.
                        e.Disabled = true;

                        // The event is passed as task state and cast back inside the task.
                        new System.Threading.Tasks.TaskFactory().StartNew((@event) =>
                        {
                            var queuedEvent = (IEvent)@event;
                            try
                            {
                                queuedEvent.Event();

                                // Reached only if the action returned without throwing.
                                if (@event is ITimedEvent
                                    te)
                                {
                                    te.DueTime = te.DueTime.Add(te.Interval);
                                }
                            }
                            finally
                            {
                                // Runs even when the action throws, so a failing event is retried.
                                // For a TimedEvent this setter also re-arms DueTime.
                                queuedEvent.Disabled = false;
                            }
                        }, e);

                    }
                }
                catch
                {
                }
            }
            finally
            {
                InCycle = false;
            }
        }

        /// <summary>
        /// Events are deduplicated by EventID. A later event with an existing id is silently
        /// dropped, and the first one stays.
        /// </summary>
        public void AddEvent ( IEvent e )
        {
            lock ( EventQueue)
            {
                // Poor Mans Check. Yeah I know its O(n) but ho cares.
                foreach (var ee in EventQueue)
                {
                    if (ee.EventID == e.EventID)
                    {
                        return;
                    }
                }
                EventQueue.Add(e);
            }
        }

        /// <summary>
        /// Removes using the list's default equality. An event already started by CycleEventQueue
        /// still runs to the end.
        /// </summary>
        public void RemoveEvent(IEvent e)
        {
            lock (EventQueue)
            {
                EventQueue.Remove(e);
            }
        }

        /// <summary>
        /// The first scheduled run is one interval from now. With dueNow the action also runs
        /// immediately on the calling thread, even when AddEvent dropped the event as a duplicate
        /// id.
        /// </summary>
        public void AddTimedEvent(string eventId, Action action, TimeSpan interval, bool dueNow = false)
        {
            var e = new TimedEvent()
            {
                Interval = interval,
                DueTime = DateTime.Now.Add(interval),
                Event = action,
                EventID = eventId
            };

            AddEvent(e);

            if (dueNow)
            {
                action();
            }
        }

        /// <summary>
        /// Converts milliseconds to a TimeSpan; for example, 15000 becomes 15 seconds.
        /// </summary>
        public void AddTimedEvent(string eventId, Action action, int intervalInMilliSeconds, bool dueNow = false)
        {
            AddTimedEvent(eventId, action, new TimeSpan(0, 0, 0, 0, intervalInMilliSeconds), dueNow);
        }

        /// <summary>
        /// Converting the async lambda to Action makes it async void, so Event() returns at its
        /// first await and the event is re-enabled before the ping completes. With dueNow, a ping
        /// starts right away. Repeat calls add nothing because the "Ping" id is already queued.
        /// </summary>
        public void StartPing(int pingIntervalInSeconds = DEFAULT_PING_INTERVAL_IN_SECONDS)
        {
            AddTimedEvent("Ping", async () =>
             {
                 var r = await Ping();
                 if (r != PING_STATUS.INCONCLUSIVE)
                 {
                     OnLine = r == PING_STATUS.ONLINE;
                     OnPing?.Invoke(OnLine);
                 }
             }, pingIntervalInSeconds * 1000, dueNow: true);
        }

        /// <summary>
        /// Only the first callback-taking call has any effect; later calls, including their
        /// callbacks, are ignored.
        /// </summary>
        public void StartPing(int pingIntervalInSeconds, Action<bool> onPing )
        {
            if ( ! AddedPing)
            {
                AddedPing = true;
                OnPing = onPing;
                StartPing(pingIntervalInSeconds);
            }
        }

        /// <summary>
        /// Same as the overload above, but with the default 15-second interval.
        /// </summary>
        public void StartPing ( Action<bool> onPing )
        {
            if (!AddedPing)
            {
                AddedPing = true;
                OnPing = onPing;
                StartPing(DEFAULT_PING_INTERVAL_IN_SECONDS);
            }
        }

        public abstract Task<List<ITrip>> UpdateDeviceTrips(TAuthToken authToken, IList<ITrip> trip);

        public Task<List<ITrip>> UpdateDeviceTrips(IList<ITrip> trip) => UpdateDeviceTrips(AuthToken, trip);
    }
}
