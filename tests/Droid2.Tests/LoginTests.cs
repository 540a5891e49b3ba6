using System.Linq;
using System.Net;
using System.Threading;
using Xunit;

namespace Droid2Tests
{
  /// <summary>
  /// A1 and A2: the main screen at start, logging in and out against the server's seeded drivers,
  /// a refused password, a server out of reach, a refused token renewed, the login filter that
  /// picks the program buttons, and the GPS fixes sent while logged in.
  /// </summary>
  [Collection("App")]
  public class LoginTests
  {
    private readonly App App;

    public LoginTests(App app)
    {
      App = app;
    }

    [Fact]
    public void StartShowsTheVersionThePingAndTheLoginScreen()
    {
      App.SignOut();
      string Screen = App.Until("pingIcon (online32x32)");

      Assert.Contains("currentVersion \"506\"", Screen);
      Assert.Contains("EditText password", Screen);
      Assert.DoesNotContain("RadioGroup", Screen);
    }

    [Fact]
    public void ADriverLogsInToTheResellersPanelAndProgramThenLogsOut()
    {
      App.LogIn("appdemo", "driver1", "pass1");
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
    public void AWrongPasswordIsRefusedAndAServerOutOfReachSaysSo()
    {
      App.LogIn("appdemo", "driver1", "wrong");
      string Screen = App.Until("Invalid account, user or password");

      Assert.DoesNotContain("RadioGroup", Screen);
      Screen = App.Run("button Cancel");
      Assert.Contains("signInButton", Screen);

      // Nothing listens at the proxy's port.
      IWebProxy Proxy = WebRequest.DefaultWebProxy;
      WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
      try
      {
        App.Run("type password pass1", "tap signInButton");
        App.Until("Cannot reach the server");
      }
      finally
      {
        WebRequest.DefaultWebProxy = Proxy;
      }
      App.Run("button Cancel");
    }

    [Fact]
    public void ATokenTheServerRefusesIsRenewedBySigningInAgain()
    {
      App.LogIn("appdemo");
      App.Until("RadioButton driverPickup");
      App.Run("tap driverPickup");
      App.Until("TvDpTitle \"Pickups / Deliveries\"");

      // As after a restart of the server, which then knows the token no more.
      var Service = Droid2.Globals.RemoteService;
      Service.AuthToken.Token = "expired";
      for (int I = 0; I < 150 && Service.AuthTokenAsString == "expired"; I++)
        Thread.Sleep(200);

      Assert.Equal("driver1", App.Server.Store.Session(Service.AuthTokenAsString).User.UserId);
    }

    [Fact]
    public void TheLoginFilterShowsOnlyTheButtonsItNames()
    {
      App.LogIn("lanvaria", "driver2", "pass2");
      string Screen = App.Until("RadioGroup Lanvaria");

      Assert.Contains("LanvariaStartTrack", Screen);
      Assert.DoesNotContain("LanvariaAudit", Screen);

      App.LogIn("lanvaria", "driver1", "pass1");
      Screen = App.Until("RadioButton LanvariaAudit");

      Assert.DoesNotContain("LanvariaStartTrack", Screen);
      App.SignOut();
    }

    [Fact]
    public void GpsFixesFiftyMetresApartReachTheServerAndOneThatHasNotMovedIsDropped()
    {
      // Signed in twice: the sign-out between turns GPS off, and the sign-in after it on again.
      for (int I = 0; I < 2; I++)
      {
        App.LogIn("appdemo");
        App.Until("RadioGroup pickupDeliveries");
      }
      Server.GpsFix[] Fixes() => App.Server.Store.Data.Gps.ToArray().Where(G => G.AccountId == "appdemo" && G.Driver == "driver1").ToArray();
      int Before = Fixes().Length;

      // The run's first fix, one at the same spot, then one 900 m on.
      App.Run("gps 41.5 -88.5", "gps 41.5 -88.5", "gps 41.508 -88.5");
      for (int I = 0; I < 100 && Fixes().Length < Before + 2; I++)
        Thread.Sleep(1000);
      Thread.Sleep(2000);

      Assert.Equal(new[] { 41.5, 41.508 }, Fixes().Skip(Before).Select(G => G.Latitude));
    }
  }
}
