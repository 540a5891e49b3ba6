// Stands in for Android's activity and service managers (Mono.Android host): starts activities
// and services of the app, keeps the activity stack and the dialogs shown, and records intents
// meant for other apps.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.StandIn
{
  /// <summary>
  /// Keeps the app's activities, dialogs, started or bound services and system services in static
  /// lists and dictionaries, each guarded by a lock on itself. Activity launches and service
  /// lifecycle calls are posted to UiThread. Intents that name no activity class are only recorded
  /// in DeviceState, and nothing starts for them.
  /// </summary>
  public static class Platform
  {
    private static readonly List<Activity> Stack = new List<Activity>();
    private static readonly List<Dialog> _Dialogs = new List<Dialog>();
    private static readonly Dictionary<Type, ServiceRecord> Services = new Dictionary<Type, ServiceRecord>();
    private static readonly Dictionary<string, Java.Lang.Object> SystemServices = new Dictionary<string, Java.Lang.Object>();
    private static int StartId;

    private class ServiceRecord
    {
      public Service Service;
      public bool Started;
      public IBinder Binder;
      public readonly List<IServiceConnection> Connections = new List<IServiceConnection>();
    }

    /// <summary>The activities, bottom first (finished ones are removed).</summary>
    public static List<Activity> Activities
    {
      get { lock (Stack) return new List<Activity>(Stack); }
    }

    public static Activity Top
    {
      get { lock (Stack) return Stack.LastOrDefault(); }
    }

    /// <summary>The dialogs showing, oldest first.</summary>
    public static List<Dialog> Dialogs
    {
      get { lock (_Dialogs) return new List<Dialog>(_Dialogs); }
    }

    internal static void ShowDialog(Dialog dialog)
    {
      lock (_Dialogs)
        if (!_Dialogs.Contains(dialog))
          _Dialogs.Add(dialog);
    }

    internal static void DismissDialog(Dialog dialog)
    {
      lock (_Dialogs)
        _Dialogs.Remove(dialog);
    }

    /// <summary>Starts an activity of the app, or records an intent meant for another app.</summary>
    public static void StartActivity(Context context, Intent intent)
    {
      if (intent.Component == null || !typeof(Activity).IsAssignableFrom(intent.Component))
      {
        lock (DeviceState.ExternalIntents)
          DeviceState.ExternalIntents.Add(intent);
        DeviceState.Record("intent: " + intent);
        return;
      }
      UiThread.Post(() => Launch(intent));
    }

    private static void Launch(Intent intent)
    {
      if ((intent.Flags & ActivityFlags.ClearTop) != 0)
      {
        Activity Existing;
        lock (Stack)
          Existing = Stack.LastOrDefault(A => A.GetType() == intent.Component);
        if (Existing != null)
          foreach (Activity Above in Activities.Skip(Activities.IndexOf(Existing)).Reverse())
            Close(Above);
      }
      var Activity = (Activity)System.Activator.CreateInstance(intent.Component);
      Activity.Intent = intent;
      Activity Previous = Top;
      Previous?.PerformPause();
      lock (Stack)
        Stack.Add(Activity);
      Activity.PerformCreate();
    }

    /// <summary>Starts the app's activity of the given type (the launcher does this on the device).</summary>
    public static Activity Launch(Type activity)
    {
      var Intent = new Intent(Application.Context, activity);
      UiThread.Invoke(() => Launch(Intent));
      return Activities.LastOrDefault(A => A.GetType() == activity);
    }

    /// <summary>Removes a finishing activity and resumes the one below it.</summary>
    internal static void Close(Activity activity)
    {
      bool WasTop = Top == activity;
      if (!Activities.Contains(activity))
        return;
      activity.PerformDestroy();
      lock (Stack)
        Stack.Remove(activity);
      foreach (Dialog D in Dialogs.Where(D => D.Owner == activity))
        DismissDialog(D);
      if (WasTop)
        Top?.PerformResume();
    }

    public static ComponentName StartService(Intent intent)
    {
      ServiceRecord Record = GetService(intent, true);
      Record.Started = true;
      int Id = ++StartId;
      UiThread.Post(() => Record.Service.OnStartCommand(intent, 0, Id));
      return new ComponentName(AppResources.PackageName, intent.Component.FullName);
    }

    public static bool StopService(Intent intent)
    {
      if (intent?.Component == null)
        return false;
      ServiceRecord Record;
      lock (Services)
        Services.TryGetValue(intent.Component, out Record);
      if (Record == null || !Record.Started)
        return false;
      Record.Started = false;
      DestroyIfUnused(Record);
      return true;
    }

    public static bool BindService(Intent intent, IServiceConnection connection, Bind flags)
    {
      ServiceRecord Record = GetService(intent, (flags & Bind.AutoCreate) != 0);
      if (Record == null)
        return false;
      Record.Connections.Add(connection);
      UiThread.Post(() =>
      {
        if (Record.Binder == null)
          Record.Binder = Record.Service.OnBind(intent);
        connection.OnServiceConnected(new ComponentName(AppResources.PackageName, intent.Component.FullName), Record.Binder);
      });
      return true;
    }

    public static void UnbindService(IServiceConnection connection)
    {
      List<ServiceRecord> Records;
      lock (Services)
        Records = Services.Values.Where(R => R.Connections.Contains(connection)).ToList();
      foreach (ServiceRecord Record in Records)
      {
        Record.Connections.Remove(connection);
        DestroyIfUnused(Record);
      }
    }

    private static ServiceRecord GetService(Intent intent, bool create)
    {
      lock (Services)
      {
        if (!Services.TryGetValue(intent.Component, out ServiceRecord Record))
        {
          if (!create)
            return null;
          Record = new ServiceRecord { Service = (Service)System.Activator.CreateInstance(intent.Component) };
          Services[intent.Component] = Record;
          UiThread.Post(Record.Service.OnCreate);
        }
        return Record;
      }
    }

    private static void DestroyIfUnused(ServiceRecord record)
    {
      if (record.Started || record.Connections.Count > 0)
        return;
      lock (Services)
        Services.Remove(record.Service.GetType());
      UiThread.Post(record.Service.OnDestroy);
    }

    public static Java.Lang.Object GetSystemService(string name)
    {
      lock (SystemServices)
      {
        if (!SystemServices.TryGetValue(name, out var Found))
        {
          // Only the location, input method and notification services exist here, so any other
          // name gives null; Android gives null only for names it does not support.
          switch (name)
          {
            case Context.LocationService: Found = new Locations.LocationManager(); break;
            case Context.InputMethodService: Found = new Views.InputMethods.InputMethodManager(); break;
            case Context.NotificationService: Found = new NotificationManager(); break;
            default: return null;
          }
          SystemServices[name] = Found;
        }
        return Found;
      }
    }
  }
}
