// Stands in for the Android runtime (Mono.Android): the one UI thread with its queue of posted
// actions, and the device's own state (what it shows beside the screen, GPS providers, release).
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.StandIn
{
  /// <summary>
  /// The UI thread: one dedicated thread that runs posted actions in the order they were posted.
  /// </summary>
  public static class UiThread
  {
    private static readonly Queue<Action> Queue = new Queue<Action>();
    private static readonly object Lock = new object();
    private static Thread Thread;
    private static bool Running;
    private static DateTime LastActive = DateTime.UtcNow;

    /// <summary>Called with each exception an action throws (the thread goes on).</summary>
    public static Action<Exception> OnError = E => Console.Error.WriteLine(E);

    public static bool IsCurrent => Thread.CurrentThread == UiThread.Thread;

    private static void Start()
    {
      lock (Lock)
      {
        if (Thread != null)
          return;
        Thread = new Thread(Loop) { IsBackground = true, Name = "UI thread" };
        Thread.Start();
      }
    }

    private static void Loop()
    {
      SynchronizationContext.SetSynchronizationContext(new Context());
      while (true)
      {
        Action Next;
        lock (Lock)
        {
          while (Queue.Count == 0)
            Monitor.Wait(Lock);
          Next = Queue.Dequeue();
          Running = true;
        }
        try
        {
          Next();
        }
        catch (Exception E)
        {
          OnError?.Invoke(E);
        }
        finally
        {
          lock (Lock)
          {
            Running = false;
            LastActive = DateTime.UtcNow;
          }
        }
      }
    }

    /// <summary>
    /// The UI thread's synchronization context, as Android's main looper has one: an await begun
    /// on the UI thread goes on there.
    /// </summary>
    private sealed class Context : SynchronizationContext
    {
      public override void Post(SendOrPostCallback d, object state) => UiThread.Post(() => d(state));
      public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));
      public override SynchronizationContext CreateCopy() => this;
    }

    /// <summary>Queues an action for the UI thread.</summary>
    public static void Post(Action action)
    {
      Start();
      lock (Lock)
      {
        Queue.Enqueue(action);
        LastActive = DateTime.UtcNow;
        Monitor.PulseAll(Lock);
      }
    }

    /// <summary>Runs the action on the UI thread and waits for it (inline when already there).</summary>
    public static void Invoke(Action action)
    {
      if (IsCurrent)
      {
        action();
        return;
      }
      Exception Error = null;
      using (var Done = new ManualResetEventSlim())
      {
        Post(() =>
        {
          try { action(); }
          catch (Exception E) { Error = E; }
          finally { Done.Set(); }
        });
        Done.Wait();
      }
      if (Error != null)
        throw new InvalidOperationException(Error.Message, Error);
    }

    public static T Invoke<T>(Func<T> func)
    {
      T Value = default(T);
      Invoke(() => { Value = func(); });
      return Value;
    }

    /// <summary>
    /// Waits until the queue is empty and nothing has run for settleMs, or until timeoutMs passed.
    /// Returns false on a timeout.
    /// </summary>
    public static bool WaitIdle(int settleMs = 400, int timeoutMs = 20000)
    {
      DateTime Limit = DateTime.UtcNow.AddMilliseconds(timeoutMs);
      while (DateTime.UtcNow < Limit)
      {
        lock (Lock)
        {
          if (Queue.Count == 0 && !Running && (DateTime.UtcNow - LastActive).TotalMilliseconds >= settleMs)
            return true;
        }
        System.Threading.Thread.Sleep(20);
      }
      return false;
    }
  }

  /// <summary>
  /// The device's own state: the lines it shows beside the top screen (toasts, intents meant for
  /// other apps, notifications, sounds), its GPS providers, Android release, density and storage.
  /// </summary>
  public static class DeviceState
  {
    private static readonly List<string> _Events = new List<string>();

    /// <summary>Adds a line to the events shown with the next screen.</summary>
    public static void Record(string text)
    {
      lock (_Events)
        _Events.Add(text);
    }

    /// <summary>The lines recorded since the last call, which are then cleared.</summary>
    public static List<string> TakeEvents()
    {
      lock (_Events)
      {
        var Copy = new List<string>(_Events);
        _Events.Clear();
        return Copy;
      }
    }

    /// <summary>Intents started for other apps (map, dialer, installer, settings), oldest first.</summary>
    public static readonly List<Android.Content.Intent> ExternalIntents = new List<Android.Content.Intent>();

    /// <summary>The GPS providers the device has and whether they are switched on.</summary>
    public static readonly Dictionary<string, bool> Providers = new Dictionary<string, bool>
    {
      [Android.Locations.LocationManager.GpsProvider] = true,
      [Android.Locations.LocationManager.NetworkProvider] = true,
    };

    /// <summary>The Android release the device reports (Build.VERSION.Release).</summary>
    public static string Release = "9";

    /// <summary>The pixel density (DisplayMetrics.Density).</summary>
    public static float Density = 2f;

    /// <summary>The installed app's signing certificate (signature.cer beside this library).</summary>
    public static string InstalledCertificate =
      System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(DeviceState).Assembly.Location), "signature.cer");

    /// <summary>The device's shared storage (Environment.GetExternalStoragePublicDirectory).</summary>
    public static string Storage = System.Environment.GetEnvironmentVariable("DROID2_STORAGE")
                                   ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "droid2-device");
  }
}
