/*
 * Tracks the current and previous fragments and forwards requests to show a fragment or an
 * operating mode to the main activity's menu handling.
 */
using System;
using System.Threading.Tasks;
using Droid2.Fragments.Standard;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Fragment
    {
      /// <summary>
      /// volatile, so a thread reading these sees the latest assignment made on another thread.
      /// </summary>
      public static volatile AFragment CurrentFragment;
      public static volatile AFragment PreviousFragment;

      [Obsolete]
      public static object ExecuteFragment(AFragment fragment, int loadAreaResourceId, object arg = null)
      {
        return Debug.Activity.ExecuteFragment(fragment, loadAreaResourceId, arg);
      }

      public static void ExecuteFragment(AFragment fragment, object arg = null)
      {
        Debug.Activity.RunMenuOption(fragment, arg);
      }

      public static void ExecuteFragment(OperatingMode.OPERATING_MODE mode, object arg = null)
      {
        Debug.Activity.RunMenuOption(mode, arg);
      }

      public static async void KillCurrentFragment()
      {
        // Runs on a thread-pool task. A null activity or no current fragment means nothing is
        // cleared.
        await Task.Run(() =>
        {
          MainActivity Activity = Debug.Activity;

          if (Activity != null && CurrentFragment != null)
          {
            Activity.ClearLoadFrame();
          }
        });
      }
    }
  }
}
