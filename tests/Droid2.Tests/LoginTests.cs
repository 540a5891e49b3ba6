using Xunit;

namespace Droid2Tests
{
  /// <summary>
  /// A1 and A2: the main screen at start, logging in and out against the server's seeded drivers,
  /// a refused password, and the login filter that picks the program buttons.
  /// </summary>
  [Collection("App")]
  public class LoginTests
  {
    private readonly App App;

    public LoginTests(App app)
    {
      App = app;
    }

    private void SignOut()
    {
      string Screen = App.Host.Screen();

      if (Screen.Contains("-- dialog: Error --"))
      {
        App.Run("button Cancel");
      }
      if (!Screen.Contains("signInButton"))
      {
        App.Run("tap optionsImage", "tap signOutButton");
      }
      App.Until("signInButton");
    }

    private string LogIn(string account, string user, string password)
    {
      SignOut();
      return App.Run("type accountId " + account, "type userName " + user, "type password " + password, "tap signInButton");
    }

    [Fact]
    public void StartShowsTheVersionThePingAndTheLoginScreen()
    {
      SignOut();
      string Screen = App.Until("pingIcon (online32x32)");

      Assert.Contains("currentVersion \"506\"", Screen);
      Assert.Contains("EditText password", Screen);
      Assert.DoesNotContain("RadioGroup", Screen);
    }

    [Fact]
    public void ADriverLogsInToTheResellersPanelAndProgramThenLogsOut()
    {
      LogIn("appdemo", "driver1", "pass1");
      string Screen = App.Until("TvDpTitle \"Pickups / Deliveries\"");

      Assert.Contains("appTitle \"Driver1\"", Screen);
      Assert.Contains("RadioGroup pickupDeliveries", Screen);
      Assert.DoesNotContain("signInButton", Screen);

      App.Run("tap optionsImage", "tap signOutButton");
      Screen = App.Until("signInButton");

      Assert.Contains("appTitle \"IDS\"", Screen);
      Assert.DoesNotContain("RadioGroup", Screen);
      Assert.Contains("accountId \"appdemo\"", Screen);
    }

    [Fact]
    public void AWrongPasswordIsRefused()
    {
      LogIn("appdemo", "driver1", "wrong");
      string Screen = App.Until("Invalid account, user or password");

      Assert.DoesNotContain("RadioGroup", Screen);
      Screen = App.Run("button Cancel");
      Assert.Contains("signInButton", Screen);
    }

    [Fact]
    public void TheLoginFilterShowsOnlyTheButtonsItNames()
    {
      LogIn("lanvaria", "driver2", "pass2");
      string Screen = App.Until("RadioGroup Lanvaria");

      Assert.Contains("LanvariaStartTrack", Screen);
      Assert.DoesNotContain("LanvariaAudit", Screen);

      LogIn("lanvaria", "driver1", "pass1");
      Screen = App.Until("RadioButton LanvariaAudit");

      Assert.DoesNotContain("LanvariaStartTrack", Screen);
      SignOut();
    }
  }
}
