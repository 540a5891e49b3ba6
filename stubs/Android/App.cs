// Stands in for Android.App of Mono.Android: activities, the application, services, fragments and
// their transactions, alert dialogs and notifications.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Android.App
{
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class ActivityAttribute : Attribute
  {
    public string Label { get; set; }
    public string Theme { get; set; }
    public bool MainLauncher { get; set; }
    public bool AlwaysRetainTaskState { get; set; }
    public bool NoHistory { get; set; }
    public ConfigChanges ConfigurationChanges { get; set; }
  }

  [AttributeUsage(AttributeTargets.Class)]
  public sealed class ServiceAttribute : Attribute { }

  public enum Result
  {
    Canceled = 0,
    Ok = -1,
  }

  public class Application : ContextWrapper
  {
    private static readonly Application Instance = new Application();

    public static Context Context => Instance;

    internal static Application Current => Instance;
  }

  public class Activity : ContextThemeWrapper
  {
    private FragmentManager _FragmentManager;

    public Activity()
    {
      Window = new Window(this);
    }

    public Intent Intent { get; set; }
    public bool IsFinishing { get; private set; }
    public bool IsDestroyed { get; private set; }
    public bool Resumed { get; private set; }
    public Result ResultCode { get; private set; } = Result.Canceled;
    public Window Window { get; }
    public Application Application => Application.Current;
    public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
    public LayoutInflater LayoutInflater => new LayoutInflater(this);
    public FragmentManager FragmentManager => _FragmentManager ?? (_FragmentManager = new FragmentManager(this, null));

    /// <summary>The view that has the focus.</summary>
    internal View Focused { get; set; }

    protected virtual void OnCreate(Bundle savedInstanceState) { }
    protected virtual void OnStart() { }
    protected virtual void OnResume() { }
    protected virtual void OnPause() { }
    protected virtual void OnStop() { }
    protected virtual void OnDestroy() { }

    public virtual void OnBackPressed() => Finish();

    public void SetContentView(int layoutResId) => SetContentView(LayoutInflater.Inflate(layoutResId, null));

    public void SetContentView(View view)
    {
      Window.DecorView.RemoveAllViews();
      Window.DecorView.AddView(view);
    }

    public View FindViewById(int id) => Window.DecorView.FindViewById(id);

    public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

    /// <summary>Runs the action now on the UI thread, else queues it there.</summary>
    public void RunOnUiThread(Action action)
    {
      if (UiThread.IsCurrent)
        action();
      else
        UiThread.Post(action);
    }

    public void SetResult(Result resultCode) => ResultCode = resultCode;

    public void Finish()
    {
      if (IsFinishing)
        return;
      IsFinishing = true;
      UiThread.Post(() => Platform.Close(this));
    }

    /// <summary>
    /// A key goes to the focused view first (its KeyPress handlers, then an edit field types the
    /// character); an unhandled key goes to OnKeyDown/OnKeyUp, where Back calls OnBackPressed.
    /// </summary>
    public virtual bool DispatchKeyEvent(KeyEvent e)
    {
      View Focus = Window.CurrentFocus;
      if (Focus != null && Focus.DispatchKey(e))
        return true;
      return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
    }

    public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => keyCode == Keycode.Back;

    public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e)
    {
      if (keyCode != Keycode.Back)
        return false;
      OnBackPressed();
      return true;
    }

    internal void PerformCreate()
    {
      // OnCreate always receives null here, and OnStart and OnResume follow at once; Android
      // passes the saved Bundle when it recreates an activity, so restored-state paths never run
      // in this stub.
      OnCreate(null);
      OnStart();
      PerformResume();
    }

    internal void PerformResume()
    {
      if (Resumed || IsFinishing)
        return;
      Resumed = true;
      OnResume();
      FragmentManager.ResumeAll();
    }

    internal void PerformPause()
    {
      if (!Resumed)
        return;
      Resumed = false;
      FragmentManager.PauseAll();
      OnPause();
    }

    internal void PerformDestroy()
    {
      IsFinishing = true;
      PerformPause();
      OnStop();
      FragmentManager.RemoveAll();
      OnDestroy();
      IsDestroyed = true;
    }
  }

  public enum StartCommandResult
  {
    NotSticky = 2,
    Sticky = 1,
    RedeliverIntent = 3,
  }

  [Flags]
  public enum StartCommandFlags
  {
    Redelivery = 1,
    Retry = 2,
  }

  public abstract class Service : ContextWrapper
  {
    public virtual void OnCreate() { }
    public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
    public abstract IBinder OnBind(Intent intent);
    public virtual void OnDestroy() { }
  }

  public class Fragment : Java.Lang.Object
  {
    private FragmentManager _ChildFragmentManager;

    public Activity Activity { get; internal set; }
    public View View { get; internal set; }
    public bool IsAdded { get; internal set; }
    public bool IsDetached { get; internal set; }
    public bool IsResumed { get; internal set; }
    public int Id { get; internal set; }
    public Context Context => Activity;
    public FragmentManager FragmentManager { get; internal set; }
    public FragmentManager ChildFragmentManager => _ChildFragmentManager ?? (_ChildFragmentManager = new FragmentManager(Activity, this));

    public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
    public virtual void OnViewCreated(View view, Bundle savedInstanceState) { }
    public virtual void OnActivityCreated(Bundle savedInstanceState) { }
    public virtual void OnResume() { }
    public virtual void OnDetach() { }

    public void StartActivity(Intent intent) => Activity.StartActivity(intent);

    internal void PerformResume()
    {
      if (IsResumed)
        return;
      IsResumed = true;
      OnResume();
      _ChildFragmentManager?.ResumeAll();
    }

    internal void PerformPause()
    {
      if (!IsResumed)
        return;
      IsResumed = false;
      _ChildFragmentManager?.PauseAll();
    }
  }

  /// <summary>The fragments added to an activity (or to a parent fragment's view) by container id.</summary>
  public class FragmentManager : Java.Lang.Object
  {
    private readonly Activity Host;
    private readonly Fragment Parent;
    private readonly List<Fragment> Added = new List<Fragment>();
    private int NextId;

    internal FragmentManager(Activity host, Fragment parent)
    {
      Host = host;
      Parent = parent;
    }

    public IList<Fragment> Fragments => FragmentList;

    private List<Fragment> FragmentList
    {
      get { lock (Added) return Added.ToList(); }
    }

    public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

    internal int Commit(FragmentTransaction transaction)
    {
      UiThread.Post(transaction.Run);
      // Returns a rising count; Android's Commit returns a back-stack entry id only after
      // AddToBackStack, and a negative number otherwise.
      return ++NextId;
    }

    internal void Add(int containerId, Fragment fragment)
    {
      View Container = Parent != null ? Parent.View?.FindViewById(containerId) : Host.FindViewById(containerId);
      // Android throws an IllegalArgumentException here; this stub throws a plain
      // Java.Lang.Exception.
      if (!(Container is ViewGroup Group))
        throw new Java.Lang.Exception("No view found for id " + (AppResources.NameOf("Id", containerId) ?? containerId.ToString())
                                      + " for fragment " + fragment.GetType().Name);
      lock (Added)
        Added.Add(fragment);
      fragment.Activity = Host;
      fragment.FragmentManager = this;
      fragment.Id = containerId;
      fragment.IsAdded = true;
      fragment.IsDetached = false;
      View Made = fragment.OnCreateView(Host.LayoutInflater, Group, null);
      fragment.View = Made;
      if (Made != null)
      {
        (Made.Parent as ViewGroup)?.RemoveView(Made);
        Group.AddView(Made);
        fragment.OnViewCreated(Made, null);
      }
      fragment.OnActivityCreated(null);
      if (Host.Resumed && (Parent == null || Parent.IsResumed))
        fragment.PerformResume();
    }

    internal void Remove(Fragment fragment)
    {
      lock (Added)
        if (!Added.Remove(fragment))
          return;
      fragment.PerformPause();
      (fragment.View?.Parent as ViewGroup)?.RemoveView(fragment.View);
      fragment.IsAdded = false;
      fragment.OnDetach();
      fragment.IsDetached = true;
    }

    internal void Replace(int containerId, Fragment fragment)
    {
      foreach (Fragment Old in Fragments.Where(F => F.Id == containerId && F != fragment))
        Remove(Old);
      if (!Fragments.Contains(fragment))
        Add(containerId, fragment);
    }

    internal void ResumeAll() => FragmentList.ForEach(F => F.PerformResume());

    internal void PauseAll() => FragmentList.ForEach(F => F.PerformPause());

    internal void RemoveAll() => Fragments.AsEnumerable().Reverse().ToList().ForEach(Remove);
  }

  public class FragmentTransaction : Java.Lang.Object
  {
    private readonly FragmentManager Manager;
    private readonly List<Action> Steps = new List<Action>();

    internal FragmentTransaction(FragmentManager manager) { Manager = manager; }

    public FragmentTransaction Add(int containerViewId, Fragment fragment)
    {
      Steps.Add(() => Manager.Add(containerViewId, fragment));
      return this;
    }

    public FragmentTransaction Replace(int containerViewId, Fragment fragment)
    {
      Steps.Add(() => Manager.Replace(containerViewId, fragment));
      return this;
    }

    public FragmentTransaction Remove(Fragment fragment)
    {
      Steps.Add(() => Manager.Remove(fragment));
      return this;
    }

    public int Commit() => Manager.Commit(this);

    /// <summary>
    /// This stub makes no saved-state check, so it acts exactly like Commit; on Android, Commit
    /// throws once the activity's state has been saved, and this call does not.
    /// </summary>
    public int CommitAllowingStateLoss() => Manager.Commit(this);

    internal void Run() => Steps.ForEach(S => S());
  }

  public class Dialog : Java.Lang.Object, IDialogInterface
  {
    private readonly FrameLayout Content;

    public Dialog(Context context)
    {
      Owner = context as Activity ?? Platform.Top;
      Content = new FrameLayout(context);
    }

    /// <summary>The activity the dialog shows over.</summary>
    public Activity Owner { get; }
    public bool IsShowing { get; private set; }

    public void Show()
    {
      IsShowing = true;
      Platform.ShowDialog(this);
    }

    public void Dismiss()
    {
      IsShowing = false;
      Platform.DismissDialog(this);
    }

    /// <summary>Raised when back or a touch outside closes the dialog.</summary>
    public event EventHandler CancelEvent;

    public void Cancel()
    {
      CancelEvent?.Invoke(this, EventArgs.Empty);
      Dismiss();
    }

    public T FindViewById<T>(int id) where T : View => (T)Content.FindViewById(id);
  }

  public class AlertDialog : Dialog
  {
    internal AlertDialog(Context context) : base(context) { }

    public string Title { get; internal set; }
    public string Message { get; internal set; }

    /// <summary>The buttons shown: positive, negative and neutral, each with its label.</summary>
    public List<(string Label, int Which, EventHandler<DialogClickEventArgs> Handler)> Buttons { get; } =
      new List<(string, int, EventHandler<DialogClickEventArgs>)>();

    /// <summary>The button of that kind: a tap runs its handler, if it has one, then closes the dialog.</summary>
    public Button GetButton(int whichButton)
    {
      // Makes a new Button on every call, even for a kind that has no button; Android returns the
      // dialog's own button, or null when there is none.
      var Made = new Button(Owner);
      Made.Click += (sender, args) =>
      {
        Buttons.FirstOrDefault(B => B.Which == whichButton).Handler?.Invoke(this, new DialogClickEventArgs(whichButton));
        Dismiss();
      };
      return Made;
    }

    /// <summary>Presses the button with that label (its handler runs, then the dialog closes).</summary>
    public bool Press(string label)
    {
      var Button = Buttons.FirstOrDefault(B => string.Equals(B.Label?.Trim(), label.Trim(), StringComparison.OrdinalIgnoreCase));
      if (Button.Label == null)
        return false;
      Button.Handler?.Invoke(this, new DialogClickEventArgs(Button.Which));
      Dismiss();
      return true;
    }

    public class Builder : Java.Lang.Object
    {
      private readonly Context Context;
      private readonly AlertDialog Dialog;

      public Builder(Context context)
      {
        Context = context;
        Dialog = new AlertDialog(context);
      }

      public Builder SetTitle(string title)
      {
        Dialog.Title = title;
        return this;
      }

      public Builder SetMessage(string message)
      {
        Dialog.Message = message;
        return this;
      }

      public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(text, -1, handler);

      public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(text, -2, handler);

      public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => SetButton(text, -3, handler);

      private Builder SetButton(string text, int which, EventHandler<DialogClickEventArgs> handler)
      {
        Dialog.Buttons.RemoveAll(B => B.Which == which);
        Dialog.Buttons.Add((text, which, handler));
        return this;
      }

      public AlertDialog Show()
      {
        Dialog.Show();
        return Dialog;
      }
    }
  }

  [Flags]
  public enum NotificationDefaults
  {
    Sound = 1,
    Vibrate = 2,
  }

  [Flags]
  public enum NotificationFlags
  {
    AutoCancel = 16,
  }

  [Flags]
  public enum PendingIntentFlags
  {
    OneShot = 0x40000000,
  }

  public sealed class PendingIntent : Java.Lang.Object
  {
    private PendingIntent(Intent intent) { Intent = intent; }

    public Intent Intent { get; }

    public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
      new PendingIntent(intent);
  }

  public class Notification : Java.Lang.Object
  {
    public string Title { get; internal set; }
    public string Text { get; internal set; }
    public NotificationFlags Flags { get; set; }

    public class Builder : Java.Lang.Object
    {
      private readonly Notification Made = new Notification();

      public Builder(Context context) { }

      public Builder SetContentTitle(string title)
      {
        Made.Title = title;
        return this;
      }

      public Builder SetContentText(string text)
      {
        Made.Text = text;
        return this;
      }

      /// <summary>
      /// The icon, defaults, sound, lights and content intent are dropped; the built Notification
      /// keeps only title, text and flags.
      /// </summary>
      public Builder SetSmallIcon(int icon) => this;
      public Builder SetDefaults(NotificationDefaults defaults) => this;
      public Builder SetSound(Android.Net.Uri sound) => this;
      public Builder SetLights(int argb, int onMs, int offMs) => this;
      public Builder SetContentIntent(PendingIntent intent) => this;
      public Notification Build() => Made;
    }
  }

  public class NotificationManager : Java.Lang.Object
  {
    public void Notify(int id, Notification notification) =>
      DeviceState.Record("notification: " + notification.Title + ": " + notification.Text);
  }
}
