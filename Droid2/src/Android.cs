/*
 * Reads the Android release string and caches its major, minor and build numbers. It converts
 * between pixels and dp using the main activity's display density, and it restarts the app. The
 * three version getters share the -1 sentinel: any of them that finds -1 reads Version, which
 * parses and fills all three at once. Restart stops update checks, then on a worker thread clears
 * the current fragment, resets the operating mode and stops the background service. It waits for
 * the service to report that it has stopped, then relaunches MainActivity.
 */
using Android.Content;
using Android.OS;
using Droid2.Fragments.Standard;
using IdsService;
using System;
using System.Threading.Tasks;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Android
    {
      /// <summary>
      /// -1 means not parsed yet. Version overwrites all three of these fields together.
      /// </summary>
      private static int _MajorVersion = -1;
      private static int _MinorVersion = -1;
      private static int _Build = -1;
      private static int AsInt = -1;

      public static string Version
      {
        get
        {
          // Parses on every read, not only the first. Example: "8.1.0" gives 8, 1 and 0, and "10"
          // gives 10, 0 and 0. A part that is not a number makes int.Parse throw.
          string Ver = global::Android.OS.Build.VERSION.Release;
          string[] Vstrs = Ver.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

          _MajorVersion = int.Parse(Vstrs[0]);
          _MinorVersion = Vstrs.Length > 1 ? int.Parse(Vstrs[1]) : 0;
          // The build is the third part, or 0 when there is none.
          _Build = Vstrs.Length > 2 ? int.Parse(Vstrs[2]) : 0;

          return Ver;
        }
      }

      public static int MajorVersion
      {
        get
        {
          if (_MajorVersion == -1)
          {
            _ = Version;
          }

          return _MajorVersion;
        }
      }

      public static int MinorVersion
      {
        get
        {
          if (_MinorVersion == -1)
          {
            _ = Version;
          }

          return _MinorVersion;
        }
      }

      public static int Build
      {
        get
        {
          if (_Build == -1)
          {
            _ = Version;
          }

          return _Build;
        }
      }

      public static int VersionAsInt
      {
        get
        {
          if (AsInt == -1)
          {
            // Major, minor and build as digits, so the values compare as versions. Example:
            // "8.1.0" gives 810 and "9" gives 900.
            AsInt = MajorVersion * 100 + MinorVersion * 10 + Build;
          }
          return AsInt;
        }
      }

      public static int ConvertPixelsToDp(float pixelValue)
      {
        // Divides by the density and truncates toward zero. Example: 300 px at density 2.0 gives
        // 150 dp.
        return (int)(pixelValue / Debug.Activity.Resources.DisplayMetrics.Density);
      }

      /// <summary>
      ///   Function convert dp to pixel.
      /// </summary>
      /// <param name="dpValue"></param>
      /// <returns></returns>
      public static int ConvertDpToPixels(float dpValue)
      {
        // Example: 10 dp at density 2.625 gives 26.25, which is truncated to 26 px.
        return (int)(dpValue * Debug.Activity.Resources.DisplayMetrics.Density);
      }

      public static void Restart()
      {
        // Disposes the update timer before the shutdown starts.
        Globals.Version.CheckForUpdates = false;

        _ = Task.Run(() =>
        {
          // KillCurrentFragment is async void, so it returns at once and clears the load frame on
          // its own task.
          Fragment.KillCurrentFragment();
          OperatingMode.Mode = OperatingMode.OPERATING_MODE.UNDEFINED;

          var MainActivity = Debug.Activity;

          if (MainActivity != null)
          {
            MainActivity.StoppingAll = true;
            MainActivity.StopService(Background.ServiceIntent);
            IdsDroidService Service = MainActivity.Binder.Service;

            Service.StopService();
            // Polls every 100 ms until the service reports that it has stopped, with no time
            // limit.
            while (Service.ServiceStarted)
            {
              System.Threading.Thread.Sleep(100);
            }

            Intent Intent = new Intent(MainActivity, typeof(MainActivity));
            // NewTask is needed to start an activity from this worker task. ClearTop removes any
            // activities above an existing MainActivity.
            Intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
            MainActivity.StartActivity(Intent);
          }
        });
      }
    }
  }
}
