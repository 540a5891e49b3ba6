using System;
using System.Globalization;
using CommsDb.Database;
using Droid2.Fragments.Standard;
using IdsService;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Login
    {
      public static string UserName { get; private set; } = "";
      public static string CarrierId { get; private set; } = "";
      private static bool _LoggedIn;

      public static bool LoggedIn
      {
        get => _LoggedIn;
        set
        {
          _LoggedIn = value;
          // The order matters: the reseller OnLogin handlers run only when the value is true.
          Modifications.LoggedIn = value;

          if (Database != null)
          {
            Database.LoggedIn = value;
          }

          // While logged in, a token the server refuses is renewed by signing in again.
          RemoteService.OnAuthTokenRefused = value ? ReLogin : null;

          // On logout the cached server preferences are dropped, so the next login reads them
          // again. GPS runs only while logged in.
          GpsEnabled = value;
          if (!value)
          {
            RemoteService.ClearPreferences();
            Preferences.ClearPreferences();
          }
        }
      }

      public static bool Execute()
      {
        if (Debug.Activity.ExecuteFragment(new Droid2.Fragments.Standard.Login(), null) is User U)
        {
          // Example: "JOHN SMITH" becomes "John Smith". A null user name throws.
          UserName = CultureInfo.InvariantCulture.TextInfo.ToTitleCase(U.UserName.ToLower());
          CarrierId = CultureInfo.InvariantCulture.TextInfo.ToTitleCase(U.CarrierId.ToLower());

          return true;
        }

        return false;
      }

      public static async void ReLogin()
      {
        // Blocks until every trip has been deleted before reconnecting.
        Database.DeleteAllTripsAsync().Wait();

        Settings.GetLoginDefaults(out string AccountId, out string User, out string Password);

        await RemoteService.Login(AccountId, User, Password);
      }
    }
  }
}
