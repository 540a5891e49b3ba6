// Stands in for Android.Media (a silent player: a sound "plays" for a moment and is shown as a
// line by the device) and Android.Locations (fixes come from the device's gps command) of Mono.Android.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.StandIn;

namespace Android.Media
{
  public class MediaPlayer : Java.Lang.Object
  {
    private const int PlayMs = 100;
    private readonly string Name;
    private DateTime Until = DateTime.MinValue;

    private MediaPlayer(string name) { Name = name; }

    /// <summary>A player for a raw sound resource, or null when the id is not one.</summary>
    public static MediaPlayer Create(Context context, int resid)
    {
      string Name = AppResources.NameOf("Raw", resid);
      return Name == null ? null : new MediaPlayer(Name);
    }

    public void Start()
    {
      // Every sound counts as playing for PlayMs, whatever its real length.
      Until = DateTime.UtcNow.AddMilliseconds(PlayMs);
      DeviceState.Record("sound: " + Name);
    }

    public bool IsPlaying => DateTime.UtcNow < Until;

    /// <summary>
    /// Start still works after Release here, where Android throws IllegalStateException.
    /// </summary>
    public void Release() => Until = DateTime.MinValue;
  }

  public enum RingtoneType
  {
    Ringtone = 1,
    Notification = 2,
    Alarm = 4,
  }

  public class Ringtone : Java.Lang.Object
  {
    private DateTime Until = DateTime.MinValue;

    internal Ringtone() { }

    public void Play()
    {
      Until = DateTime.UtcNow.AddMilliseconds(100);
      DeviceState.Record("sound: notification");
    }

    public bool IsPlaying => DateTime.UtcNow < Until;
  }

  public class RingtoneManager : Java.Lang.Object
  {
    /// <summary>
    /// The notification and alarm URIs end in "notification" and "alarm", not in Android's
    /// "notification_sound" and "alarm_alert".
    /// </summary>
    public static Android.Net.Uri GetDefaultUri(RingtoneType type) => Android.Net.Uri.Parse("content://settings/system/" + type.ToString().ToLowerInvariant());

    public static Android.Net.Uri GetActualDefaultRingtoneUri(Context context, RingtoneType type) => GetDefaultUri(type);

    public static Ringtone GetRingtone(Context context, Android.Net.Uri uri) => new Ringtone();
  }
}

namespace Android.Locations
{
  public enum Accuracy
  {
    NoRequirement = 0,
    Fine = 1,
    Coarse = 2,
  }

  public enum Availability
  {
    OutOfService = 0,
    TemporarilyUnavailable = 1,
    Available = 2,
  }

  public class Criteria : Java.Lang.Object
  {
    public Accuracy Accuracy { get; set; }
  }

  public class Location : Java.Lang.Object
  {
    public Location(string provider) { Provider = provider; }

    public string Provider { get; }
    public double Latitude { get; set; }
    public double Longitude { get; set; }
    public long Time { get; set; }
  }

  public interface ILocationListener
  {
    void OnLocationChanged(Location location);
    void OnProviderDisabled(string provider);
    void OnProviderEnabled(string provider);
    void OnStatusChanged(string provider, Availability status, Bundle extras);
  }

  /// <summary>Gives each fix from the device (Deliver) to the listeners of an enabled provider.</summary>
  public class LocationManager : Java.Lang.Object
  {
    public const string GpsProvider = "gps";
    public const string NetworkProvider = "network";

    private static readonly List<(string Provider, ILocationListener Listener)> Listeners = new List<(string, ILocationListener)>();

    internal LocationManager() { }

    public bool IsProviderEnabled(string provider)
    {
      lock (DeviceState.Providers)
        return DeviceState.Providers.TryGetValue(provider, out bool On) && On;
    }

    public IList<string> GetProviders(Criteria criteria, bool enabledOnly)
    {
      lock (DeviceState.Providers)
        return DeviceState.Providers.Where(P => !enabledOnly || P.Value)
                     .Select(P => P.Key)
                     .OrderBy(P => criteria?.Accuracy == Accuracy.Fine && P == GpsProvider ? 0 : 1)
                     .ToList();
    }

    /// <summary>
    /// minTime and minDistance are ignored, and registering a listener twice for a provider makes
    /// it get each fix twice; Android keeps one registration per listener and provider.
    /// </summary>
    public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
    {
      lock (Listeners)
        Listeners.Add((provider, listener));
    }

    public void RemoveUpdates(ILocationListener listener)
    {
      lock (Listeners)
        Listeners.RemoveAll(L => L.Listener == listener);
    }

    /// <summary>A fix at the given place: each listener of an enabled provider gets it on the UI thread.</summary>
    public static int Deliver(double latitude, double longitude)
    {
      List<(string Provider, ILocationListener Listener)> Now;
      lock (Listeners)
        Now = Listeners.ToList();
      var Manager = new LocationManager();
      foreach (var L in Now.Where(L => Manager.IsProviderEnabled(L.Provider)))
        UiThread.Post(() => L.Listener.OnLocationChanged(new Location(L.Provider)
        {
          Latitude = latitude,
          Longitude = longitude,
          Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
        }));
      return Now.Count;
    }
  }
}
