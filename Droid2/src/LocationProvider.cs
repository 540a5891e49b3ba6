/*
 * Listens to an Android location provider and reports fixes to a callback. The context constructor
 * gets the location manager and picks a provider. A background task then waits for that provider
 * to be enabled and for an activity to exist before registering for updates on the UI thread. Each
 * fix must pass the global GPS switch and the distance check before OnPositionChanged receives it.
 * Dispose unregisters the listener and drops the manager, which stops the provider polling.
 */
namespace Droid2
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Android.Content;
    using Android.Locations;
    using Android.OS;
    using Android.Runtime;

    public class LocationProvider : Java.Lang.Object, ILocationListener
    {
        public delegate void PositionChanged(DateTimeOffset time, double latitude, double longitude);
        private LocationManager Manager;
        private readonly Criteria
            CriteriaForLocationService = new Criteria { Accuracy = Accuracy.Fine };
        public PositionChanged OnPositionChanged;
        /// <summary>
        /// Volatile because the constructor and the background wait task both write and read it.
        /// </summary>
        private volatile string Provider = "";


        /// <summary>
        /// Leaves Manager null, so no provider is chosen and no updates are requested.
        /// </summary>
        public LocationProvider() { }

        public LocationProvider(Context context)
        {
            this.Manager = (LocationManager)context.GetSystemService(Context.LocationService);

            GetProvider();

            // With no usable provider the location settings screen is opened as a new task, run on
            // the UI thread of the current activity, when there is one.
            if (string.IsNullOrEmpty(this.Provider) || !this.Manager.IsProviderEnabled(this.Provider))
            {
                Droid2.Globals.Debug.Activity?.RunOnUiThread(() =>
                {
                    Intent intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
                    intent.SetFlags(ActivityFlags.NewTask);
                    context.StartActivity(intent);
                });
            }

            WaitProvider();
        }

        public void OnLocationChanged(Location location)
        {
            if (Globals.GpsEnabled)
            {
                double latitude = location.Latitude;
                double longitude = location.Longitude;

                if (Globals.Distance.IsDistanceOk(latitude, longitude))
                    this.OnPositionChanged?.Invoke(DateTimeOffset.UtcNow, latitude, longitude);
            }
        }

        public void OnProviderDisabled(string provider)
        {
        }

        public void OnProviderEnabled(string provider)
        {
        }

        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
        {
        }

        private void GetProvider()
        {
            // At or below this version the GPS provider is used without consulting the criteria;
            // it may still be disabled, which the enabled checks catch.
            if (Globals.Android.VersionAsInt <= 412)
            {
                this.Provider = LocationManager.GpsProvider;
                return;
            }

            var providers = Manager.GetProviders(CriteriaForLocationService, true);

            // Takes the first enabled provider that meets fine accuracy, or an empty string when
            // none match.
            this.Provider = providers.Any() ? providers.First() : string.Empty;
        }

        private void WaitProvider()
        {
            // Polls every 100 ms in the background until a provider is found and enabled, then
            // waits until an activity exists. Disposing the provider ends the wait.
            Task.Run(() =>
            {
                while (this.Manager != null)
                {
                    GetProvider();

                    if (!string.IsNullOrWhiteSpace(this.Provider) && this.Manager.IsProviderEnabled(this.Provider))
                        break;

                    Thread.Sleep(100);
                }


                var activity = Droid2.Globals.Debug.Activity;

                while (activity == null)
                {
                    Thread.Sleep(100);
                    activity = Droid2.Globals.Debug.Activity;
                }


                // Updates are requested at most every 1500 ms and after at least 1 m of movement;
                // the null check skips registration if Dispose ran in the meantime.
                activity.RunOnUiThread(() => Manager?.RequestLocationUpdates(this.Provider, 1500, 1, this));
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.Manager != null)
            {
                // Updates are removed before the manager is released. Nulling it afterwards also
                // ends the wait task's provider loop.
                this.Manager.RemoveUpdates(this);
                this.Manager.Dispose();

                this.Manager = null;
            }

            base.Dispose(disposing);
        }
    }
}
