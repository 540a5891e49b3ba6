using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Droid2.Fragments.Standard;

namespace Droid2
{
  /// <summary>
  /// The main screen. It binds the background service, signs the driver in, shows the reseller's
  /// program panel and runs the chosen program in the load area. Signing in and running a program
  /// block, so they run on worker threads; the UI thread only shows and clicks.
  /// </summary>
  [Activity(Label = "IDS", MainLauncher = true, ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
  public class MainActivity : Activity
  {
    private const int LOAD_AREA = Resource.Id.frameLayout1;
    private const int LOGIN_AREA = Resource.Id.loginFrame;
    private const string TITLE = "IDS";

    private TextView AppTitle;
    private ImageView PingIcon;
    private TextView UpdateText;
    private View OptionsMenuLayout;
    private TextView TotalTrips;
    private TextView TotalItems;
    private TextView TotalScanned;
    private View TotalScannedLayout;

    /// <summary>
    /// When set, the back key runs this instead of asking to exit. One slot: the screen that sets
    /// it last wins, and AFragment clears it when the screen ends.
    /// </summary>
    public static Action OnBackKey { get; set; }

    /// <summary>
    /// When false the back key does nothing. AFragment saves it when a screen is built and puts it
    /// back when the screen ends.
    /// </summary>
    public static bool AllowBackButton { get; set; } = true;

    /// <summary>
    /// Set by a deliberate restart, so tearing this screen down does not also stop the service.
    /// </summary>
    public bool StoppingAll { get; set; }

    public IdsDroidServiceBinder Binder { get; set; }
    public bool IsBound { get; set; }

    /// <summary>
    /// A negative count blanks the counter.
    /// </summary>
    public int TripCount
    {
      set => ShowCount(TotalTrips, value);
    }

    public int PieceCount
    {
      set => ShowCount(TotalItems, value);
    }

    public int ScannedCount
    {
      set
      {
        ShowCount(TotalScanned, value);
        RunOnUiThread(() => TotalScannedLayout.Visibility = value < 0 ? ViewStates.Gone : ViewStates.Visible);
      }
    }

    protected override void OnCreate(Bundle savedInstanceState)
    {
      base.OnCreate(savedInstanceState);

      Globals.Debug.Activity = this;
      StoppingAll = false;

      SetContentView(Resource.Layout._Main);

      AppTitle = FindViewById<TextView>(Resource.Id.appTitle);
      PingIcon = FindViewById<ImageView>(Resource.Id.pingIcon);
      UpdateText = FindViewById<TextView>(Resource.Id.updateText);
      OptionsMenuLayout = FindViewById(Resource.Id.optionsMenuLayout);
      TotalTrips = FindViewById<TextView>(Resource.Id.totalTrips);
      TotalItems = FindViewById<TextView>(Resource.Id.totalItems);
      TotalScanned = FindViewById<TextView>(Resource.Id.totalScanned);
      TotalScannedLayout = FindViewById(Resource.Id.totalScannedLayout);

      AppTitle.Text = TITLE;
      FindViewById<TextView>(Resource.Id.currentVersion).Text = Globals.Version.CURRENT_VERSION.ToString();
      UpdateText.Visibility = ViewStates.Gone;
      OptionsMenuLayout.Visibility = ViewStates.Gone;
      ShowPing(false);

      FindViewById(Resource.Id.optionsImage).Click += (sender, args) =>
        OptionsMenuLayout.Visibility = OptionsMenuLayout.Visibility == ViewStates.Visible ? ViewStates.Gone : ViewStates.Visible;
      FindViewById(Resource.Id.primarySortButton).Click += (sender, args) => StartSort(Globals.Filters.OPTION.PRIMARY_SORT);
      FindViewById(Resource.Id.secondarySortButton).Click += (sender, args) => StartSort(Globals.Filters.OPTION.SECONDARY_SORT);
      FindViewById(Resource.Id.visibilityButton).Click += (sender, args) =>
      {
        OptionsMenuLayout.Visibility = ViewStates.Gone;
        StartActivity(typeof(OptionsMenu.VisibilityActivity.Visibility));
      };
      FindViewById(Resource.Id.signOutButton).Click += (sender, args) =>
      {
        OptionsMenuLayout.Visibility = ViewStates.Gone;
        Task.Run(() => SignOut());
      };

      // Logged out, no program panel shows.
      Globals.Modifications.HideAll();

      // The connection starts the service, its event queue and its ping on the first bind.
      Globals.Background.ServiceIntent = new Intent(this, typeof(IdsDroidService));
      Globals.Background.Connection = new IdsDroidServiceConnection(this)
      {
        OnConnected = Service =>
        {
          Globals.DroidService.Service = Service;
          // The ping keeps the first service it was started with, so the screen showing now is
          // looked up on each result, also after a restart.
          Service.OnPing = Online => Globals.Debug.Activity?.ShowPing(Online);
        }
      };
      BindService(Globals.Background.ServiceIntent, Globals.Background.Connection, Bind.AutoCreate);

      Task.Run(() => SignIn());
    }

    protected override void OnDestroy()
    {
      if (IsBound)
      {
        UnbindService(Globals.Background.Connection);
        IsBound = false;
      }

      // On exit the update check and the service stop with the screen; a restart handles both
      // itself.
      if (!StoppingAll)
      {
        Globals.Version.CheckForUpdates = false;
        Globals.DroidService.Service?.StopService();
      }

      base.OnDestroy();
    }

    public override void OnBackPressed()
    {
      Action BackKey = OnBackKey;

      if (BackKey != null)
      {
        BackKey();
      }
      else if (AllowBackButton)
      {
        Globals.Dialogues.AskExitIds(Finish);
      }
    }

    /// <summary>
    /// Characters from the hardware keyboard or scanner go first to the barcode fields that
    /// subscribe to Globals.Keyboard; a key one of them takes goes no further.
    /// </summary>
    public override bool DispatchKeyEvent(KeyEvent e)
    {
      if (e.Action == KeyEventActions.Down && e.UnicodeChar != 0 && !char.IsControl((char)e.UnicodeChar))
      {
        var KeyData = new Globals.Keyboard.OnKeyPressData { Key = (char)e.UnicodeChar };

        Globals.Keyboard._OnKeyPress.Raise(this, KeyData);

        if (KeyData.Handled)
        {
          return true;
        }
      }

      return base.DispatchKeyEvent(e);
    }

    /// <summary>
    /// Shows the Login screen until the server accepts a driver, then the reseller's panel, and
    /// starts the saved program (or the reseller's default). After a restart the driver is still
    /// logged in and goes straight to the panel. Runs on a worker thread.
    /// </summary>
    private void SignIn()
    {
      if (!Globals.Login.LoggedIn && !Globals.Login.Execute())
      {
        return;
      }

      // The first read of the server preferences blocks, so it is done here and not by the
      // panel code on the UI thread.
      _ = Globals.Modifications.ResellerId;

      Globals.Login.LoggedIn = true;
      Globals.Modifications.EnableModifications();
      RunOnUiThread(() => AppTitle.Text = Globals.Login.UserName);

      // The panel code may change the saved mode on the UI thread; the queue runs in order, so
      // once this empty action has run the mode is settled.
      RunOnUiThreadAndWait(() => { });

      Globals.Version.CheckForUpdates = true;
      Globals.Version.DoUpdateIfNeeded();

      RunMenuOption(Globals.OperatingMode.Mode);
    }

    /// <summary>
    /// Ends the running program, hides the panel, drops the cached preferences and shows the
    /// Login screen again. Runs on a worker thread.
    /// </summary>
    private void SignOut()
    {
      Globals.Version.CheckForUpdates = false;

      AFragment Current = Globals.Fragment.CurrentFragment;

      if (Current != null)
      {
        ClearLoadFrame();

        while (!Current.Destroyed)
        {
          Thread.Sleep(50);
        }
      }

      Globals.Login.LoggedIn = false;
      Globals.Modifications.HideAll();

      RunOnUiThread(() => AppTitle.Text = TITLE);
      TripCount = PieceCount = ScannedCount = -1;

      SignIn();
    }

    private void StartSort(Globals.Filters.OPTION option)
    {
      OptionsMenuLayout.Visibility = ViewStates.Gone;

      Intent SortIntent = new Intent(this, typeof(OptionsMenu.SortActivity.Sort));
      SortIntent.PutExtra("SortOption", (int)option);

      StartActivity(SortIntent);
    }

    /// <summary>
    /// Starts the program for the mode without waiting for it, and saves the mode. A mode this
    /// reseller does not have is ignored.
    /// </summary>
    public void RunMenuOption(Globals.OperatingMode.OPERATING_MODE mode, object arg = null)
    {
      AFragment Program = Globals.Modifications.Program(mode);

      if (Program != null)
      {
        Globals.OperatingMode.Mode = mode;
        RunMenuOption(Program, arg);
      }
    }

    /// <summary>
    /// Shows the program in the load area in place of the current one, and runs it on its own
    /// worker thread until it returns.
    /// </summary>
    public void RunMenuOption(AFragment fragment, object arg = null)
    {
      Globals.Fragment.PreviousFragment = Globals.Fragment.CurrentFragment;
      Globals.Fragment.CurrentFragment = fragment;

      Task.Run(() => ExecuteFragment(fragment, LOAD_AREA, arg));
    }

    /// <summary>
    /// Shows the fragment in the load area, runs it, removes it, and returns its Result. Blocks
    /// until the fragment returns, so the caller must not be the UI thread.
    /// </summary>
    public object ExecuteFragment(AFragment fragment, int loadAreaResourceId, object arg = null)
    {
      RunOnUiThread(() => FragmentManager.BeginTransaction().Replace(loadAreaResourceId, fragment).CommitAllowingStateLoss());

      // The fragment's OnExecute uses its views, so it runs only once they exist.
      while (!fragment.Created && !fragment.Destroyed && !IsFinishing)
      {
        Thread.Sleep(50);
      }

      if (fragment.Created && !fragment.Destroyed)
      {
        fragment.RunFragment(arg);
      }

      // A fragment that was replaced by the next program is already gone.
      RunOnUiThread(() =>
      {
        if (!fragment.Destroyed && !IsFinishing)
        {
          FragmentManager.BeginTransaction().Remove(fragment).CommitAllowingStateLoss();
        }
      });

      return fragment.Result;
    }

    /// <summary>
    /// The Login screen's form: the fragment is shown in the login area.
    /// </summary>
    public object ExecuteFragment(AFragment fragment, object arg)
    {
      return ExecuteFragment(fragment, LOGIN_AREA, arg);
    }

    /// <summary>
    /// Removes the running program; its teardown ends the wait in RunFragment.
    /// </summary>
    public void ClearLoadFrame()
    {
      AFragment Current = Globals.Fragment.CurrentFragment;

      if (Current != null)
      {
        RunOnUiThread(() =>
        {
          if (!IsFinishing)
          {
            FragmentManager.BeginTransaction().Remove(Current).CommitAllowingStateLoss();
          }
        });
      }
    }

    /// <summary>
    /// Called from the update timer once a newer, verified package has been downloaded.
    /// </summary>
    public void ShowUpdateAvailable()
    {
      RunOnUiThread(() => UpdateText.Visibility = ViewStates.Visible);

      Globals.Version.DoUpdateIfNeeded();
    }

    private void ShowPing(bool online)
    {
      RunOnUiThread(() => PingIcon.SetImageResource(online ? Resource.Drawable.online32x32 : Resource.Drawable.offline32x32));

      AFragment Current = Globals.Fragment.CurrentFragment;

      if (Current != null)
      {
        Current.Online = online;
      }
    }

    private void ShowCount(TextView counter, int count)
    {
      RunOnUiThread(() => counter.Text = count < 0 ? "" : count.ToString());
    }

    private void RunOnUiThreadAndWait(Action action)
    {
      using (var Done = new ManualResetEventSlim())
      {
        RunOnUiThread(() =>
        {
          try
          {
            action();
          }
          finally
          {
            Done.Set();
          }
        });

        Done.Wait();
      }
    }
  }
}
