/*
 * Runs an Android background service that stores filtered location fixes in the database and, once
 * MainActivity binds to it, drives the remote event queue and ping. OnStartCommand replaces the
 * LocationProvider, whose fixes go to Globals.Database.AddGpsPoint. The connection class hands the
 * binder to the activity. The first time it finds the service not yet started, it starts the
 * service, creates a timer that cycles the remote event queue and starts pinging. OnTripsChanged
 * relays the database's trip change notices to one subscriber, and OnDestroy tears down the
 * location updates and the timer.
 */
namespace Droid2
{
    using System;
    using System.Threading;
    using Android.App;
    using Android.Content;
    using Android.OS;
    using CommsDb;
    using IdsService;
    using IdsService.org.pelravik.cynedex;
    using Service.Abstracts;
    
    [Service]
    public class IdsDroidService : Service
    {
        public const int SERVICE_RUNNING_NOTIFICATION_ID = 375093756;

        private LocationProvider Locations;
        private Intent Intent;
        /// <summary>
        /// The database hook reads this field each time it fires, rather than holding on to the
        /// delegate it was given.
        /// </summary>
        private OnTripsChangedEvent _OnTripsChanged = null;
        internal Timer EventRunTimer;
        public Action<bool> OnPing;

        public IBinder Binder { get; private set; }
        public bool ServiceStarted { get; protected internal set; }

        public delegate void OnTripsChangedEvent(int totalTrips, bool hasNew, bool hasDeleted, bool hasChanged);

        public OnTripsChangedEvent OnTripsChanged
        {
            set
            {
                this._OnTripsChanged = value;

                // Assigning null also detaches the database hook, so no callback outlives its
                // subscriber.
                if (value != null)
                    Globals.Database.OnNotifyTripChange = delegate(int tripCount, bool hasNew, bool hasModify, bool hasDelete)
                    {
                        // The database reports (count, new, modified, deleted) while this delegate
                        // takes (total, new, deleted, changed), so the last two flags are swapped
                        // to keep each meaning in place.
                        _OnTripsChanged?.Invoke(tripCount, hasNew, hasDelete, hasModify);
                    };
                else
                    Globals.Database.OnNotifyTripChange = null;
            }
            get
            {
                return _OnTripsChanged;
            }
        }


        /// <summary>
        /// Each start command builds a new LocationProvider, whose constructor may open the
        /// location settings screen and begins waiting for a provider; the one before it is
        /// released.
        /// </summary>
        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            Intent = intent;

            this.Locations?.Dispose();
            this.Locations = new LocationProvider(this)
            {
                OnPositionChanged = delegate(DateTimeOffset time, double latitude, double longitude)
                {
                    Globals.Database.AddGpsPoint(time, latitude, longitude);
                }
            };

            // Sticky lets Android recreate the service after its process is killed.
            return StartCommandResult.Sticky;
        }

        public void StopService()
        {
            // A sticky restart gives a null intent; the service is then stopped by the one that
            // starts it.
            this.StopService(this.Intent ?? Globals.Background.ServiceIntent);
            this.ServiceStarted = false;
        }

        /// <summary>
        /// Removing location updates and the event queue timer before the base teardown keeps fixes
        /// and queue cycles from reaching a destroyed service.
        /// </summary>
        public override void OnDestroy()
        {
            this.Locations?.Dispose();
            this.Locations = null;
            this.EventRunTimer?.Dispose();
            this.EventRunTimer = null;

            base.OnDestroy();
        }
        public override IBinder OnBind(Intent intent)
        {
            // A new binder wrapping this service is built on every bind and kept in Binder.
            return this.Binder = new IdsDroidServiceBinder(this);
        }
    }

    //----

    public class IdsDroidServiceBinder : Binder
    {
        public IdsDroidService Service { get; }

        public IdsDroidServiceBinder(IdsDroidService service)
        {
            this.Service = service;
        }
    }

    //----

    public class IdsDroidServiceConnection : Java.Lang.Object, IServiceConnection
    {
        readonly MainActivity Activity;

        public Action<IdsDroidService> OnConnected;

        public IdsDroidServiceConnection(MainActivity activity)
        {
            this.Activity = activity;
        }

        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            // Only a binder of this service's own type is handled; anything else leaves the
            // activity unbound.
            if (service is IdsDroidServiceBinder serviceBinder)
            {
                this.Activity.Binder = serviceBinder;
                this.Activity.IsBound = true;

                // ServiceStarted guards the startup below, so reconnecting to a running service
                // does not start a second timer or ping loop; StopService clears it again.
                if (!serviceBinder.Service.ServiceStarted)
                {
                    serviceBinder.Service.ServiceStarted = true;

                    Android.App.Application.Context.StartService(Globals.Background.ServiceIntent);
                    this.OnConnected?.Invoke(serviceBinder.Service);

                    IdsDroidService boundService = serviceBinder.Service;

                    int inCycle = 0;
                    // The timer fires at once and then every 10 ms. The captured inCycle flag,
                    // shared by all its callbacks, lets only one CycleEventQueue run at a time,
                    // and a tick that arrives during a run is dropped rather than queued.
                    boundService.EventRunTimer = new Timer(delegate (object state) {
                        if (Interlocked.Exchange(ref inCycle, 1) == 0)
                        {
                            try
                            {
                                Globals.RemoteService.CycleEventQueue();
                            }
                            finally
                            {
                                // The reset sits in finally so that an exception inside a cycle
                                // does not block every later tick.
                                Interlocked.Exchange(ref inCycle, 0);
                            }
                        }
                    }, null, 0, 10);

                    Globals.RemoteService.StartPing(IdsService.DEFAULT_PING_INTERVAL_IN_SECONDS, pingResult =>
                    {
                        // A failed ping stamps LastOutFifoUpdate with the current UTC time before
                        // the result is passed to the service's OnPing listener.
                        if (!pingResult)
                        {
                            Droid2.Globals.Database.LastOutFifoUpdate = DateTime.UtcNow;
                        }

                        boundService.OnPing?.Invoke(pingResult);
                    });
                }
            }
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            // Only the bound flag is cleared; the activity's Binder reference and the service's
            // timer are left as they are.
            this.Activity.IsBound = false;
        }
    }
}
