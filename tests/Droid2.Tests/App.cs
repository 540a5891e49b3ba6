using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Droid2Tests
{
  /// <summary>
  /// The app on the device stand-in, in this process, against the back-office server started on a
  /// free port and reached through the proxy setting, as the start command runs it. One app for the
  /// whole run: the tests of the collection take turns, each logging in to the account it needs.
  /// </summary>
  public class App : IDisposable
  {
    public readonly Server.Program Server;
    public readonly Device.Host Host = new Device.Host();
    public string Screen { get; private set; }

    public App()
    {
      var Probe = new TcpListener(IPAddress.Loopback, 0);
      Probe.Start();
      var Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
      Probe.Stop();
      Server = new Server.Program(Port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json"));
      Server.Start();
      WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port);
      // Mono's HttpClient (the update check) reads the proxy setting from the environment.
      Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + Port);
      Screen = Host.Start(typeof(Droid2.MainActivity));
    }

    /// <summary>Runs device commands in turn; the screen after the last one.</summary>
    public string Run(params string[] commands)
    {
      foreach (var Command in commands)
      {
        Screen = Host.Run(Command);
      }
      return Screen;
    }

    private const string UPDATE = "Installing a software update.";

    /// <summary>
    /// Runs the commands as Run does; the software update offered after a login is accepted wherever
    /// it comes up, and a command it stopped runs again.
    /// </summary>
    public string RunPastUpdate(params string[] commands)
    {
      foreach (var Command in commands)
      {
        if (Command == "back" && Host.Screen().Contains(UPDATE))
        {
          Run("button OK");
        }
        Run(Command);
        if (Screen.Contains(UPDATE))
        {
          bool Stopped = Screen.StartsWith("!");
          Run("button OK");
          if (Stopped)
          {
            Run(Command);
          }
        }
      }
      return Screen;
    }

    /// <summary>The server's trip (by id or reference) once it passes the test, read until it does.</summary>
    public Server.Trip OnServer(string id, Func<Server.Trip, bool> test)
    {
      for (int I = 0; I < 200; I++)
      {
        Server.Trip Trip = Server.Store.Data.Trips.ToList().LastOrDefault(T => T.TripId == id || T.Reference == id);
        if (Trip != null && test(Trip))
          return Trip;
        Thread.Sleep(200);
      }
      Assert.Fail(id + " on the server: " + string.Join(", ", Server.Store.Data.Trips.ToList().Where(T => T.TripId == id || T.Reference == id)
        .Select(T => T.AccountId + " " + T.Status + " " + T.Pieces + " " + T.Reference + " " + T.Pallets + " " + T.PodName + " " + T.BillingNote)) + "\n" + Host.Screen());
      return null;
    }

    /// <summary>Shows the screen until it holds the text, for work the app does on its workers.</summary>
    public string Until(string text, int timeoutMs = 20000)
    {
      var Watch = Stopwatch.StartNew();
      while (!(Screen = Host.Screen()).Contains(text))
      {
        Assert.True(Watch.ElapsedMilliseconds < timeoutMs, "no \"" + text + "\" on the screen:\n" + Screen);
        Thread.Sleep(200);
      }
      return Screen;
    }

    /// <summary>Back to the login screen: closes an error left open and signs out.</summary>
    public void SignOut()
    {
      Screen = Host.Screen();
      if (Screen.Contains("-- dialog: Error --"))
      {
        Run("button Cancel");
      }
      if (!Screen.Contains("signInButton"))
      {
        Run("tap optionsImage", "tap signOutButton");
      }
      Until("signInButton");
    }

    /// <summary>Signs out, then in with the account given; the screen after the tap.</summary>
    public string LogIn(string account, string user = "driver1", string password = "pass1")
    {
      SignOut();
      return Run("type accountId " + account, "type userName " + user, "type password " + password, "tap signInButton");
    }

    public void Dispose()
    {
      Host.Stop();
      Server.Stop();
    }
  }

  [CollectionDefinition("App")]
  public class AppCollection : ICollectionFixture<App>
  {
  }
}
