/*
 * Hides the soft keyboard for the focused view and exposes a key-press event backed by a
 * WeakEventSource, so subscribing does not keep the subscriber alive. Show and Hide can only be
 * set. Both end in the same hide call on the UI thread and differ only in the flag passed.
 */
using WeakEvent;
using Android.Views.InputMethods;
using System;
using Android.Content;
using Android.Views;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Keyboard
    {
      public class OnKeyPressData
      {
        public char Key;
        public bool Handled;
      }

      public static readonly WeakEventSource<OnKeyPressData> _OnKeyPress = new WeakEventSource<OnKeyPressData>();
      public static event EventHandler< OnKeyPressData> OnKeyPress
      {
        add => _OnKeyPress.Subscribe(value);
        remove => _OnKeyPress.Unsubscribe(value);
      }

      private static InputMethodManager InputManager;

      public static bool Show
      {
        set
        {
          MainActivity Activity = Debug.Activity;

          Activity.RunOnUiThread(() =>
          {
            if(InputManager == null)
            {
              // Fetched once on first use and reused afterwards.
              InputManager= (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            }

            View CurrentFocus = Activity.Window.CurrentFocus;

            if (CurrentFocus != null)
            {
              // Either value calls HideSoftInputFromWindow. True passes ImplicitOnly, which hides
              // the keyboard only if it was shown implicitly, and false passes None. Nothing
              // happens when no view has focus.
              InputManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, value ? HideSoftInputFlags.ImplicitOnly : HideSoftInputFlags.None);
            }
          });
        }
      }

      public static bool Hide
      {
        set => Show = !value;
      }
    }
  }
}
