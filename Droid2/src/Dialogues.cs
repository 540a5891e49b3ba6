/*
 * Shows alert dialogues through one shared helper, Dialogue. Dialogue creates a builder on the
 * given activity or the main one, lets each caller add its message and buttons, shows the dialogue
 * on the UI thread and restyles its title. Every button handler first calls the close action that
 * Dialogue supplies, then the caller's own callback. The Task<bool> ConfirmBase and the bool
 * overloads turn the callback form into a blocking answer by polling a flag that the buttons
 * clear. InformUnderneath places a toast just below a view instead of opening a dialogue.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Droid2.Fragments.Standard;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Dialogues
    {
      private const string CONFIRM = "Confirm";
      private const string UNDELIVERABLE = "Are you sure you wish to make the trip UNDELIVERABLE?";
      private const string WARNING = "Warning";

      public const int SORT = 0;
      public const int RESOLVE = 1;
      public const int DO_DOZE = 2;
      public const int VISIBILITY = 3;

      public static void AskExitIds(Action onOk, Action onCancel = null)
      {
        void Callback(AlertDialog.Builder builder, Action action)
        {
          // Both buttons close the dialogue. onCancel may be null, and then Cancel only closes.
          builder.SetMessage("This will exit IDS, are you sure?");
          builder.SetPositiveButton(Preferences.YesString, delegate
          {
            action();
            onOk();
          });
          builder.SetNegativeButton(Preferences.CancelString, delegate
          {
            action();
            onCancel?.Invoke();
          });
        }

        Dialogue("Exit IDS", Callback);
      }

      public static void Error(string text, bool beep = true, Activity activity = null, Action closedCallback = null)
      {
        if (beep)
        {
          Sounds.PlayBadScanSound();
        }

        void Callback(AlertDialog.Builder builder, Action action)
        {
          // Error dialogues have only a negative button, so back, a touch outside and Cancel all
          // end in closedCallback.
          builder.SetMessage(text);
          builder.SetNegativeButton(Preferences.CancelString, delegate { action(); closedCallback?.Invoke(); });
        }

        Dialogue(Preferences.ErrorString, Callback, activity);
      }

      public static void ConfirmBase(string heading, string text, string yesString, Action onOk, Action onCancel = null,
        bool beep = true, Activity activity = null)
      {
        if (beep)
        {
          Sounds.PlayBadScanSound();
        }

        void Callback(AlertDialog.Builder builder, Action action)
        {
          builder.SetMessage(text);

          builder.SetPositiveButton(yesString, delegate
          {
            action();
            onOk();
          });
          // Without onCancel the dialogue has only the yes button. Back still ends Dialogue's wait
          // through its cancel handler.
          if (onCancel != null)
          {
            builder.SetNegativeButton(Preferences.NoString, delegate
              {
                action();
                onCancel();
              }
            );
          }
        }

        Dialogue(heading, Callback, activity);
      }

      public static async Task<bool> ConfirmBase(string heading, string text, string yesString, bool beep = true,
        Activity activity = null, bool showCancel = true)
      {
        // Stays false unless the yes button runs the onOk lambda below.
        bool Result = false;

        await Task.Run(async () =>
        {
          bool Waiting = true;

          // Returns as soon as the dialogue is queued, because Dialogue is async void. The polling
          // task below does the waiting.
          ConfirmBase(heading, text, yesString, () =>
          {
           Result = true;
           Waiting = false;
          }, showCancel ? (Action)delegate { Waiting = false; } : null, beep, activity);

          await Task.Run(() =>
          {
           // Polls every 100 ms on a worker thread until a button clears Waiting.
           while (Waiting)
           {
             Thread.Sleep(100);
           }
          });
        });

        return Result;
      }

      public static void Confirm(string text, Action onOk, Action onCancel = null, bool beep = true, Activity activity = null)
      {
        ConfirmBase(CONFIRM, text, Preferences.YesString, onOk, onCancel, beep, activity);
      }

      public static bool Confirm(string text, bool beep = true, Activity activity = null)
      {
        // Blocks the calling thread on Result until the dialogue is answered, then returns true
        // only for yes.
        return ConfirmBase(CONFIRM, text, Preferences.YesString, beep, activity).Result;
      }

      public static void ConfirmUndeliverable(Action onOk, Action onCancel = null, bool beep = true, Activity activity = null)
      {
        ConfirmBase(CONFIRM, UNDELIVERABLE, Preferences.YesString, onOk, onCancel, beep, activity);
      }

      public static bool ConfirmUndeliverable(bool beep = false, Activity activity = null)
      {
        // Unlike Confirm, this overload does not beep by default.
        return ConfirmBase(CONFIRM, UNDELIVERABLE, Preferences.YesString, beep, activity).Result;
      }

      public static void Warning(string text, Action onOk, Action onCancel = null, bool beep = true, Activity activity = null)
      {
        ConfirmBase(WARNING, text, Preferences.WarningString, onOk, onCancel, beep, activity);
      }

      public static bool Warning(string text, bool beep = true, Activity activity = null)
      {
        // Passes showCancel false, so only the warning button is offered.
        return ConfirmBase(WARNING, text, Preferences.WarningString, beep, activity, false).Result;
      }

      public static void Inform(string text, bool beep = false, Activity activity = null)
      {
        // Supplies an empty OK action, so the dialogue simply closes.
        Inform(text, () => { }, beep, activity);
      }

      public static void Inform(string text, Action onOk, bool beep = false, Activity activity = null)
      {
        if (beep)
        {
          Sounds.PlayBadScanSound();
        }

        void Callback(AlertDialog.Builder builder, Action action)
        {
          builder.SetMessage(text);
          builder.SetPositiveButton(Preferences.OkString, delegate
          {
            action();
            onOk();
          });
        }

        Dialogue("Information", Callback, activity);
      }

      public static void InformUnderneath(View view, string text)
      {
        int[] Location = new int[2];

        view.GetLocationOnScreen(Location);

        Toast MyToast = Toast.MakeText(view.Context, text, ToastLength.Short);

        if (MyToast != null)
        {
          // Puts the toast's top-left corner at the view's left edge, one view height below the
          // view's top, in screen coordinates.
          MyToast.SetGravity(GravityFlags.Top | GravityFlags.Left, Location[0], Location[1] + view.Height);
          MyToast.Show();
        }
      }

      public static void MapDialer(bool isPickup, string companyName, string address, string phoneNumber, Activity activity = null)
      {
        void Callback(AlertDialog.Builder builder, Action action)
        {
          builder.SetMessage("Action for " + companyName);
          builder.SetPositiveButton("Map", delegate
          {
            action();
            GoogleMaps.ShowMapFromAddress(companyName, address);
          });
          builder.SetNegativeButton(Preferences.CancelString, delegate
          {
            action();
          });
          // The Dial button appears only for a number that is not blank, and the number is trimmed
          // before dialling.
          if (!string.IsNullOrWhiteSpace(phoneNumber))
          {
            phoneNumber = phoneNumber.Trim();
            builder.SetNeutralButton("Dial", delegate
            {
              action();
              Phone.Dial(phoneNumber);
            });
          }
        }

        Dialogue(isPickup ? "View Pickup" : "View Delivery", Callback, activity);
      }

      public static void NotForThisLocation()
      {
        Error("Item is not for this location");
      }

      /// <summary>
      /// Because this is async void, callers get control back at the first await and cannot wait on
      /// it. Closed is captured by the close action handed to builderCallback and by the cancel
      /// handler. The worker task polls Closed every 200 ms, so this method's own continuation ends
      /// only after the dialogue is closed.
      /// </summary>
      private static async void Dialogue(string heading, Action<AlertDialog.Builder, Action> builderCallback,
        Activity activity = null)
      {
        // Falls back to the main activity when no activity is given.
        Activity Act = activity ?? Debug.Activity;
        AlertDialog.Builder Builder = new AlertDialog.Builder(Act);
        Builder.SetTitle(heading);

        bool Closed = false;
        // Buttons and message are added before Show, while the builder can still change the
        // dialogue.
        builderCallback(Builder, () => { Closed = true; });  

        Act.RunOnUiThread(() =>
        {
          var Dialog = Builder.Show();

          // Back or a touch outside answers as the negative button does, where there is one, and
          // ends the wait below either way.
          Dialog.CancelEvent += delegate
          {
            Closed = true;
            Dialog.GetButton((int)DialogButtonType.Negative)?.PerformClick();
          };

          if (Dialog != null && Act.Resources !=null)
          {
            // Looks up the platform's own alertTitle view id. When it is not found, title is null
            // and the styling below is skipped.
            var titleId = Act.Resources.GetIdentifier("alertTitle", "id", "android");

            var title = Dialog.FindViewById<TextView>(titleId);
            // Two levels up from the title is its container panel.
            var parent = (ViewGroup)title?.Parent?.Parent;
            if (parent != null)
            {
              var paddingTop = Android.ConvertDpToPixels(4);
              var paddingBottom = Android.ConvertDpToPixels(3);

              // SetPadding takes left, top, right and bottom, so left and bottom get 3 dp and top
              // and right get 4 dp.
              parent.SetPadding(paddingBottom, paddingTop, paddingTop, paddingBottom);
            }

            var textPadding = Android.ConvertDpToPixels(10);

            if (title != null)
            {
              title.SetPadding(textPadding, 0, 0, 0);
              title.SetBackgroundResource(Resource.Drawable.titlebar_background);

              title.TextAlignment = TextAlignment.Center;
            }

          }
        });
        
        await Task.Run(() =>
        {
          while (!Closed)
          {
            Thread.Sleep(200);
          }
        });
      }

    }
  }
}
