/*
 * Base for screens hosted in MainActivity that run as blocking calls. RunFragment sets portrait
 * orientation and the default trip status filter, calls the subclass's OnExecute, and then blocks
 * the calling thread, polling every 100 ms, until Return or Destroy clears the executing flag.
 * Most properties forward to shared state in Globals and the activity, and the count and online
 * setters do nothing once execution has ended. On the lifecycle side, OnCreateView inflates the
 * layout once and calls OnCreateFragment. OnViewCreated gathers child panels from
 * OnCreateDynamicFragments into one transaction and commits it, and the first OnResume clears a
 * highlight colour on their containers. Destroy, reached from OnDetach, Dispose or the finalizer,
 * resets the shared state the screen changed, calls OnDestroyFragment and removes the child
 * panels.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Graphics.Drawables;
using Android.OS;
using AndroidX.Core.Content;

using static Droid2.MainActivity;

namespace Droid2.Fragments.Standard
{
    public abstract class AFragment : Fragment
    {
        /// <summary>
        /// Child panels added by AddDynamicFragment, each with the id of the view that holds it.
        /// The list is emptied at each OnViewCreated, then read by OnResume and by Destroy.
        /// </summary>
        private List<FragmentEntry> ActiveFragments = new List<FragmentEntry>();
        /// <summary>
        /// Back-button setting captured in the constructor and put back by Destroy, so changes a
        /// screen makes to it end with that screen.
        /// </summary>
        private bool SaveAllowBackButton;
        private bool _LookForTrips = false;
        private bool _OnLine = false;
        /// <summary>
        /// Resource colour read in OnCreateView. On the first resume, OnResume makes any panel
        /// container with this solid background transparent.
        /// </summary>
        private Android.Graphics.Color DarkViolet;
        /// <summary>
        /// Starts true, so a fragment counts as executing from construction. Return and Destroy set
        /// it false, which ends the wait in RunFragment. It is volatile because that wait loop
        /// reads it on a pool thread.
        /// </summary>
        private volatile bool _Executing = true;
        private ScreenOrientation _Orientation = ScreenOrientation.Unspecified;
        /// <summary>
        /// Set under the lock by the first Destroy call, so any later or concurrent call returns
        /// early.
        /// </summary>
        private bool Destroying = false;

        /// <summary>
        /// Opened by the first AddDynamicFragment of a create pass, then committed and set back to
        /// null in OnViewCreated.
        /// </summary>
        private FragmentTransaction Transaction;

        protected abstract void OnExecute(object arg = null);
        protected abstract void OnCreateFragment();
        protected abstract void OnDestroyFragment();

        [Obsolete("ChildFragmentManager not available in API < 17")]
        protected abstract void OnCreateDynamicFragments();

        public string FragmentType => GetType().Name;

        protected View View { get; private set; }

        public bool Destroyed { get; private set; }
        public object Result { get; protected set; }

        protected Action NotifyOutFifoEmpty
        {
            get => Globals.Database.NotifyOutFifoEmpty;
            set => Globals.Database.NotifyOutFifoEmpty = value;
        }

        protected bool Gps
        {
            get => Globals.GpsEnabled;
            set => Globals.GpsEnabled = value;
        }

        protected bool IgnoreTripAddress
        {
            get => Globals.Database.IgnoreTripAddress;
            set => Globals.Database.IgnoreTripAddress = value;
        }

        /// <summary>
        /// Write-only. Writes made after Return or Destroy are dropped, so a finished screen leaves
        /// the activity's counts alone.
        /// </summary>
        protected int TripCount
        {
            set
            {
                if (Executing)
                    Activity.TripCount = value;
            }
        }

        protected int PieceCount
        {
            set
            {
                if (Executing)
                    Activity.PieceCount = value;
            }
        }

        protected int ScannedCount
        {
            set
            {
                if (Executing)
                    Activity.ScannedCount = value;
            }
        }

        /// <summary>
        /// While executing, setting stores the value and calls OnPing. Afterwards the value is
        /// dropped and OnPing is not called.
        /// </summary>
        public bool Online
        {
            get => _OnLine;
            set
            {
                if (Executing)
                {
                    _OnLine = value;

                    OnPing(value);
                }
            }
        }

        public int Id { get; }

        /// <summary>
        /// Setting also sets the activity's requested orientation, so Activity must be non-null
        /// when this runs.
        /// </summary>
        protected ScreenOrientation Orientation
        {
            get => _Orientation;
            set
            {
                _Orientation = value;
                Activity.RequestedOrientation = value;
            }
        }

        public MainActivity Activity
        {
            // Looked up on every access from Globals.Debug.Activity, not from the fragment's own
            // host.
            get => Globals.Debug.Activity;
        }

        public IdsDroidService Service
        {
            // Null when the activity has no binder. LookForTrips then only records the flag.
            get => Activity.Binder?.Service;
        }
        
        public bool Executing
        {
            get => _Executing;
        }

        public bool Created { get; private set; }

        [Obsolete("Not allowed in API < 17")]
        protected FragmentManager ChildFragmentManager
        {
            get
            {
                // Uses the child manager when Globals.Android.VersionAsInt is at least 420.
                // Otherwise it uses the activity's manager, so the panels are added to and removed
                // from the activity itself.
                if (Globals.Android.VersionAsInt >= 420)
                    return base.ChildFragmentManager;
                else
                    return Activity.FragmentManager;
            }
        }

        protected static Service.Interfaces.STATUS[] TripStatusFilterSet
        {
            get => Globals.Database.StatusFilterSet;
            set => Globals.Database.StatusFilterSet = value;
        }

        protected bool LookForTrips
        {
            get => _LookForTrips;
            // Stores the flag. With a bound service, true hides the keyboard and routes trip
            // changes to OnTripsChanged; if no check is already running, it also deletes local
            // trips and starts a new check. False unhooks the callback.
            set
            {
                _LookForTrips = value;

                var service = Service;
                if (service != null)
                {
                    if (value)
                    {
                        Globals.Keyboard.Hide = true;

                        service.OnTripsChanged = OnTripsChanged;

                        if (!Globals.Database.InCheckForTrips)
                        {
                            Globals.Database.DeleteAllLocalTripsAsync();
                            CheckForTrips();
                        }
                    }
                    else
                        service.OnTripsChanged = null;
                }
            }
        }

        protected AFragment(int id)
        {
            // OverrideLayoutId runs before any subclass constructor body, so an override can rely
            // only on the subclass's field initializers.
            Id = OverrideLayoutId(id);

            SaveAllowBackButton = AllowBackButton;

            // Filter changes are routed to the newest screen built. Destroy clears this hook
            // while it is still this screen's.
            Globals.Filters.OnFilterChange = OnFilterChange;

            // Seeds the online state directly, without calling OnPing.
            _OnLine = Globals.RemoteService.OnLine;
        }


        protected virtual int OverrideLayoutId(int id) => id;

        [Obsolete("Don't call Dispose explicitly!")]
        protected override void Dispose(bool disposing)
        {
            // Teardown runs before the platform disposal.
            Destroy();
            base.Dispose(disposing);
        }

        protected void CheckForTrips()
        {
            // Polling is re-enabled before the check is requested.
            Globals.Database.DisablePolling = false;
            Globals.Database.CheckForTrips();
        }

        protected static Task Wait(int delayMilliseconds) =>
            Globals.Wait(delayMilliseconds);

        /// <summary>
        /// Returns null until OnCreateView has inflated the layout.
        /// </summary>
        protected T FindViewById<T>(int id) where T : View =>
            View?.FindViewById<T>(id);

        [Obsolete("Not guaranteed to be called")]
        ~AFragment() => Destroy();

        protected static void PlayBadScanSound() => Globals.Sounds.PlayBadScanSound();
        protected static void WarehouseNotifySound() => Globals.Sounds.WarehouseNotifySound();

        protected static void Error(string text, bool beep = true) =>
            Globals.Dialogues.Error(text, beep);

        protected static void Confirm(string text, Action onOk, Action onCancel = null) =>
            Globals.Dialogues.Confirm(text, onOk, onCancel);

        protected static bool Confirm(string text, bool beep = true, Activity activity = null) =>
            Globals.Dialogues.Confirm(text, beep, activity);

        protected static void ConfirmUndeliverable(Action onOk, Action onCancel = null, bool beep = false) =>
            Globals.Dialogues.ConfirmUndeliverable(onOk, onCancel, beep);

        public static bool ConfirmUndeliverable(bool beep = false, Activity activity = null) =>
            Globals.Dialogues.ConfirmUndeliverable(beep, activity);

        protected static void Warning(string text, Action onOk, Action onCancel, bool beep = false, Activity activity = null) =>
            Globals.Dialogues.Warning(text, onOk, onCancel, beep, activity);

        protected static bool Warning(string text, bool beep = false, Activity activity = null) =>
            Globals.Dialogues.Warning(text, beep, activity);

        protected static void Inform(string text, Action onOk, bool beep = true, Activity activity = null) =>
            Globals.Dialogues.Inform(text, onOk, beep, activity);

        [Obsolete("User Destroy() instead")]
        public void KillFragment() => Destroy();

        [Obsolete("User RunFragment() instead")]
        public object ExecuteFragment(AFragment fragment,
            int loadAreaResourceId, object arg = null)
        {
            return Globals.Fragment.ExecuteFragment(fragment, loadAreaResourceId, arg);
        }

        /// <summary>
        /// Blocks the caller until Return or Destroy, then the caller can read Result. Any
        /// exception from the setup, OnExecute or the wait is written to the console, and the
        /// method returns normally.
        /// </summary>
        public void RunFragment(object arg = null)
        {
            try
            {
                Orientation = ScreenOrientation.Portrait;

                TripStatusFilterSet = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>
                    .DefaultStatusFilter;

                OnExecute(arg);

                // The poll runs on a pool thread while Wait blocks the calling thread. It checks
                // every 100 ms, so the caller is released up to about 100 ms after Return.
                Task.Run(() =>
                {
                    while (_Executing && !Destroyed)
                        System.Threading.Thread.Sleep(100);
                }).Wait();
            }
            catch (Exception e)
            {
                Log(e);
            }
        }

        public void Return() => _Executing = false;

        public void Return(Globals.OperatingMode.OPERATING_MODE programToExecute)
        {
            // The next operating mode is requested first, then this screen's wait is ended.
            Globals.Fragment.ExecuteFragment(programToExecute);

            Return();
        }

        public void Return(object result)
        {
            // Result is set before the flag is cleared, so the caller released from RunFragment
            // sees it.
            Result = result;
            Return();
        }

        protected virtual void OnPing(bool online) { }

        public override void OnResume()
        {
            base.OnResume();

            // Runs once per instance, because Created stays true after the first resume.
            if (!Created)
            {
                foreach (FragmentEntry nextEntry in ActiveFragments)
                {
                    View Container = FindViewById<View>(nextEntry.OwnerId);
                    var Background = Container?.Background as ColorDrawable;

                    // Only containers whose background is a solid colour equal to DarkViolet are
                    // made transparent; all others are left as they are.
                    if (Background != null)
                        if (Background.Color.Equals(DarkViolet))
                            RunOnUiThread(() => Container.SetBackgroundColor(Android.Graphics.Color.Transparent), false);
                }

                Created = true;
            }
        }

        public override void OnDetach()
        {
            Destroy();
            base.OnDetach();
        }

        [Obsolete("ChildFragmentManager not available in API < 17.")]
        protected void AddDynamicFragment(int id, Fragment fragment)
        {
            // The entry is recorded even when no transaction can be opened, so Destroy still tries
            // to remove the panel.
            ActiveFragments.Add(new FragmentEntry
            {
                OwnerId = id,
                Fragment = fragment,
            });

            // One transaction collects every panel added during a create pass.
            if (Transaction == null)
                Transaction = ChildFragmentManager.BeginTransaction();

            Transaction?.Replace(id, fragment);
        }

        [Obsolete("ChildFragmentManager not available in API < 17.")]
        protected void AddDynamicFragment(View container, Fragment fragment)
        {
            AddDynamicFragment(container.Id, fragment);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The layout is inflated only on the first call. Later calls return the same view, so
            // OnCreateFragment runs once per instance.
            if (View == null)
            {
                DarkViolet = new Android.Graphics.Color(ContextCompat.GetColor(container?.Context, Resource.Color.DarkViolet));

                View = inflater?.Inflate(Id, container, false);
                OnCreateFragment();
            }

            return View;
        }

        [Obsolete("ChildFragmentManager not available in API < 17")]
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Each create pass lists the panels it adds; the ones before it are replaced.
            ActiveFragments.Clear();
            OnCreateDynamicFragments();

            try
            {
                // A failed commit is ignored, and the transaction is still cleared below.
                Transaction?.CommitAllowingStateLoss();
            }
            catch (Exception)
            {
                ;
            }

            // A later create pass starts a transaction of its own.
            Transaction = null;
        }

        [Obsolete("Don't call Destroy() explicitly!")]
        public void Destroy()
        {
            // The check and the set share the lock, so only one caller runs the teardown. Any
            // other caller waits 250 ms and returns.
            lock (this)
            {
                if (Destroying)
                {
                    System.Threading.Thread.Sleep(250);
                    return;
                }

                Destroying = true;

                _Executing = false;
            }

            // Destroyed is set only in the finally block, so it is false on the first pass here.
            if (!Destroyed)
            {
                try
                {
                    // Cleared only when this screen is still current, so a newer screen stays
                    // registered.
                    if (Globals.Fragment.CurrentFragment == this)
                        Globals.Fragment.CurrentFragment = null;

                    // Goes through the setter, so the service's OnTripsChanged hook is also
                    // removed.
                    LookForTrips = false;

                    IgnoreTripAddress = false;
                    Barcode.BarcodeInputFragment.ScannerAbort = true;
                    Globals.Keyboard.Hide = true;

                    OnBackKey = null;

                    Globals.DisableNotifications = false;

                    Orientation = ScreenOrientation.Unspecified;

                    TripStatusFilterSet = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>
                        .DefaultStatusFilter;

                    // The constructor of a newer screen may already have taken over this hook, so
                    // it is cleared only if it still points here.
                    if (Globals.Filters.OnFilterChange == OnFilterChange)
                        Globals.Filters.OnFilterChange = null;
                    Globals.Filters.OnVisibilityChange = null;

                    TripCount = -1;

                    // Subclass teardown runs after the shared state is reset and before the child
                    // panels are removed.
                    OnDestroyFragment();

                    var activity = Globals.Debug.Activity;
                    // Panels are removed only while the activity exists and is not finishing.
                    if ((activity != null) && !activity.IsFinishing)
                    {
                        var transaction = ChildFragmentManager.BeginTransaction();

                        if (transaction != null)
                        {
                            foreach (FragmentEntry nextEntry in ActiveFragments)
                                transaction.Remove(nextEntry.Fragment);

                            transaction.CommitAllowingStateLoss();
                        }
                    }


                }
                catch { ; }
                finally
                {
                    // Runs even if a step above threw, so the back-button setting is always
                    // restored and the screen is always marked destroyed.
                    try
                    {
                        AllowBackButton = SaveAllowBackButton;
                        Destroyed = true;
                    }
                    catch { ; }
                }
            }
        }

        /// <summary>
        /// Does nothing when there is no activity or it is finishing. With wait set, it posts a
        /// marker after the action and polls every 1 ms on a pool thread until the marker has run;
        /// the marker runs after the action, so its flag shows the action is done. Because the
        /// method is async void, the caller does not wait and cannot await it.
        /// </summary>
        public async void RunOnUiThread(Action action, bool wait = false)
        {
            var activity = Globals.Debug.Activity;

            if ((activity != null) && !activity.IsFinishing)
            {
                activity.RunOnUiThread(action);

                if (wait)
                {
                    bool Completed = false;

                    activity.RunOnUiThread(() => Completed = true);

                    await Task.Run(() => { while (!Completed) System.Threading.Thread.Sleep(1); });
                }
            }
        }

        /// <summary>
        /// Hooks for subclasses; the base versions do nothing.
        /// </summary>
        protected virtual void OnTripsChanged(int totalTrips, bool hasNew, bool hasDeleted, bool hasChanged) { ; }
        protected virtual void OnFilterChange(Globals.Filters.OPTION option, Globals.Filters.SORT sort) { ; }

        /// <summary>
        /// Text logging does nothing, while exceptions go to the console.
        /// </summary>
        protected static void Log(string text) { }

        protected static void Log(Exception e) => Console.WriteLine(e);

        /// <summary>
        /// Pairs a child panel with the id of the view that holds it.
        /// </summary>
        private struct FragmentEntry
        {
            internal int OwnerId;
            internal Fragment Fragment;
        }
    }
}
