/*
 * Plays short raw sound resources and, through the obsolete trip methods, posts notifications.
 * PlaySound creates a MediaPlayer on a worker task, polls until it stops playing, then releases it
 * on the UI thread. Passing killSound as true plays nothing. PlayNotification plays the default
 * notification ringtone, then posts a notification that reopens the main activity, vibrates,
 * flashes the given colour and clears itself when tapped. The global DisableNotifications switch
 * or the method's own kill flag suppresses both.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using AndroidX.Core.Content;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Sounds
    {
      /// <summary>
      /// async void, so callers do not wait for the sound to finish, and several sounds can play at
      /// once.
      /// </summary>
      public static async void PlaySound(int sound, bool killSound)
      {
        if (!killSound)
        {
          await System.Threading.Tasks.Task.Run(() =>
          {
            // MediaPlayer.Create returns null when the resource cannot be prepared, and then
            // nothing plays.
            MediaPlayer Player = MediaPlayer.Create(Debug.Activity, sound);

            if (Player != null)
            {
              Player.Start();
              do
              {
                // Wait while playing...
                System.Threading.Thread.Sleep(50);
              }
              while (Player.IsPlaying);

              Debug.Activity.RunOnUiThread(() =>
              {
                Player.Release();
                Player = null;
              });
            }
          });
        }
      }

      [Obsolete]
      public static void PlayNewTripSound()
      {
        // Uses notification id 0, so a newer new-trip notification replaces the one before it.
        PlayNotification(DisableNewTripSound, "New trip available", 0, Resource.Color.NewTripColour);
      }

      [Obsolete]
      public static void PlayDeletedTripSound()
      {
        // Uses notification id 1, kept apart from the new-trip notification.
        PlayNotification(DisableDeletedTripSound, "Trip deleted", 1, Resource.Color.LightRed);
      }

      public static void PlayBadScanSound()
      {
        PlaySound(Resource.Raw.BarcodeBad, false);
      }

      public static void DebugBeep()
      {
        PlaySound(Resource.Raw.BarcodeDebugBeep, false);
      }

      public static void WarehouseNotifySound()
      {
        PlaySound(Resource.Raw.WarehouseNotify, false);
      }

      [Obsolete]
      private static void PlayNotification(bool killNotification, string text, int notificationId, int lightColour)
      {
        if (!DisableNotifications && !killNotification)
        {
          Context Ctx = Application.Context;

          // The ringtone starts on the UI thread, while the wait for it to end runs on a worker
          // task, so the UI thread is not held.
          Debug.Activity.RunOnUiThread(async () =>
          {
            var Uri = RingtoneManager.GetActualDefaultRingtoneUri(Ctx, RingtoneType.Notification);
            var R = RingtoneManager.GetRingtone(Ctx, Uri);

            R.Play();

            await System.Threading.Tasks.Task.Run(() =>
            {
              while (R.IsPlaying)
              {
                System.Threading.Thread.Sleep(100);
              }
            });
          });

          MainActivity MainActivity = Debug.Activity;

          // Resolves the colour resource to an ARGB int for the light, which flashes 500 ms on and
          // 500 ms off.
          int LightColour = new Color(ContextCompat.GetColor(MainActivity, lightColour)).ToArgb();

          // The notification id doubles as the request code. OneShot lets the pending intent be
          // used only once.
          PendingIntent PendingIntent = PendingIntent.GetActivity(MainActivity, notificationId, MainActivity.Intent, PendingIntentFlags.OneShot);

          Notification Noti = new Notification.Builder(MainActivity)
                                          .SetContentTitle("IDS")
                                          .SetContentText(text)
                                          .SetSmallIcon(Resource.Drawable.Notify)
                                          .SetDefaults(NotificationDefaults.Vibrate | NotificationDefaults.Sound)
                                          .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification))
                                          .SetLights(LightColour, 500, 500)
                                          .SetContentIntent(PendingIntent)
                                          .Build();

          // AutoCancel removes the notification when the user taps it.
          Noti.Flags |= NotificationFlags.AutoCancel;

          (MainActivity.GetSystemService(Context.NotificationService) as NotificationManager)?.Notify(notificationId, Noti);
        }
      }
    }
  }
}
