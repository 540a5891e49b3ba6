/*
 * Tests choosing a program, sorting and filtering the trip list, the software update, the back
 * key, exit and restart, all through the shared App fixture and its seeded server. Most tests log
 * in to Coral's driver2 through helpers that sign out first, and commands go through
 * RunPastUpdate, so the update offer that can follow a Coral login does not stop them. Saved
 * settings are checked by reading the database config afresh. Dispose resets the static sort and
 * visibility filters and signs out, so the next test in the collection starts at the login screen
 * with default filters.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using Droid2;
using Xunit;
using static Droid2.Globals.Filters;
using static Droid2.Globals.OperatingMode;

namespace Droid2Tests
{
  /// <summary>
  /// A3, A4, A25 and A26: choosing a program, sorting and filtering the trip list, the software
  /// update, and the back key, exit and restart. Coral's driver2 has three trips of his own, and
  /// Coral's update location offers a newer version.
  /// </summary>
  [Collection("App")]
  public class ProgramTests : IDisposable
  {
    private const string UPDATE = "Installing a software update.";
    private readonly App App;

    public ProgramTests(App app)
    {
      App = app;
    }

    /// <summary>The settings as the app reads them at its next start: from the database file.</summary>
    private static Globals.IdsDatabase.Configuration Saved => new Globals.IdsDatabase().Config;

    /// <summary>
    /// The downloaded package in the public Downloads folder; one test expects it to exist after
    /// the update check, another overwrites it with text.
    /// </summary>
    private static string ApkFile =>
      Path.Combine(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath, "Ids.Droid2-Signed.apk");

    private string Run(params string[] commands) => App.RunPastUpdate(commands);

    /// <summary>The trip ids of the list rows, top first.</summary>
    private static string Rows(string screen) =>
      string.Join(" ", Regex.Matches(screen, "TripId \"(\\w+)\"").Cast<Match>().Select(M => M.Groups[1].Value));

    /// <summary>Signs out, also when the update offer comes up on the way.</summary>
    private void SignOut()
    {
      // The "screen" command goes through RunPastUpdate, so an open update offer is accepted
      // before the sign-in button is looked for.
      if (!Run("screen").Contains("signInButton"))
      {
        Run("tap optionsImage", "tap signOutButton");
      }
      App.SignOut();
    }

    private void LogInToCoral()
    {
      SignOut();
      App.LogIn("coral", "driver2", "pass2");
    }

    private string PickupsAndDeliveries()
    {
      LogInToCoral();
      App.Until("RadioGroup pickupDeliveries");
      Run("tap driverPickup");
      // CO2103 is one of driver2's three trips; waiting for it means the list has loaded before a
      // test sorts or taps rows.
      return App.Until("CO2103");
    }

    public void Dispose()
    {
      // The filters are static, so without this reset the next test would start with this test's
      // sort and visibility.
      PrimarySort = SecondarySort = SORT.STATUS;
      Visibility = VISIBILITY.ALL;
      SignOut();
    }

    [Fact]
    public void AProgramButtonStartsItsScreenAndTheChoiceIsSavedForTheNextStart()
    {
      PickupsAndDeliveries();
      string Screen = Run("tap claimsStandard");

      Assert.Contains("claimsStandard [x]", App.Until("claimsTitle \"Claims\""));
      Assert.DoesNotContain("TvDpTitle", Screen);
      Assert.Equal((byte)OPERATING_MODE.CLAIMS_STANDARD, Saved.Mode);

      LogInToCoral();
      Assert.Contains("claimsStandard [x]", App.Until("claimsTitle \"Claims\""));
    }

    [Fact]
    public void ASavedProgramTheResellerLacksFallsBackToItsFirst()
    {
      SignOut();
      // Set while signed out to a program Coral lacks, so the login must fall back to the
      // reseller's first program and save that.
      Mode = OPERATING_MODE.METRO_DSD_DELIVERIES;

      App.LogIn("coral", "driver2", "pass2");

      Assert.Contains("driverPickup [x]", App.Until("TvDpTitle \"Pickups / Deliveries\""));
      Assert.Equal((byte)OPERATING_MODE.DRIVER_PICKUP, Saved.Mode);
    }

    [Fact]
    public void SortAndVisibilityReorderAndFilterTheTripsAndAreSaved()
    {
      PickupsAndDeliveries();
      // Status as the primary sort leaves the secondary sort to order the rows.
      Run("tap optionsImage", "tap primarySortButton", "tap SortByStatus", "tap optionsImage");
      string Screen = Run("tap secondarySortButton");

      Assert.Contains("Sort_Heading \"Secondary Sort\"", Screen);
      Assert.Contains("SortByStatus [x]", Screen);
      Assert.Equal("CO2103 CO2101 CO2102", Rows(Run("tap SortByCompany")));
      Assert.Equal("CO2101 CO2102 CO2103", Rows(Run("tap optionsImage", "tap primarySortButton", "tap SortById")));

      // ShowPickup keeps only CO2101 and CO2103; ShowDelivery below keeps only CO2102.
      Assert.Equal("CO2101 CO2103", Rows(Run("tap optionsImage", "tap visibilityButton", "tap ShowPickup")));
      Screen = Run("tap optionsImage", "tap visibilityButton");
      Assert.Contains("ShowPickup [x]", Screen);
      Assert.Equal("CO2102", Rows(Run("tap ShowDelivery")));

      // Saved reads a new database object, so these compare what was stored rather than the static
      // filters.
      var Config = Saved;
      Assert.Equal((byte)SORT.ID, Config.Sort1Filter);
      Assert.Equal((byte)SORT.COMPANY, Config.Sort2Filter);
      Assert.Equal((byte)VISIBILITY.DELIVERY, Config.VisibilityFilter);
    }

    [Fact]
    public void ANewerVersionIsFetchedCheckedAndOfferedForInstall()
    {
      LogInToCoral();
      // A longer wait, since the newer version is fetched and checked before the offer appears.
      string Screen = App.Until(UPDATE, 40000);

      Assert.Contains("updateText", Screen);
      Assert.True(File.Exists(ApkFile));
      Assert.Contains("* intent: android.intent.action.INSTALL_PACKAGE", App.Run("button OK"));
      Assert.False(Saved.InstallNeeded);
    }

    [Fact]
    public void ADownloadThatIsNotTheInstalledPackageIsNotOffered()
    {
      SignOut();
      File.WriteAllText(ApkFile, "not a package");
      // The config is read, changed and written back whole; changing the copy alone would not
      // store the flag.
      var Config = Globals.Database.Config;
      Config.InstallNeeded = true;
      Globals.Database.Config = Config;

      App.LogIn("dravodor");
      // Polls up to 100 times 200 ms, 20 seconds, for the app to clear the flag after login.
      for (int I = 0; I < 100 && Saved.InstallNeeded; I++)
      {
        Thread.Sleep(200);
      }

      Assert.False(Saved.InstallNeeded);
      Assert.DoesNotContain(UPDATE, App.Until("RadioGroup pickupDeliveries"));
    }

    [Fact]
    public void BackClosesTheDetailsThenAsksBeforeLeaving()
    {
      PickupsAndDeliveries();
      // Sorting by id puts CO2101 at row 0, so row 0 opens its details.
      Assert.Contains("TvDpId \"CO2101\"", Run("tap optionsImage", "tap primarySortButton", "tap SortById", "row LvDriverPickup 0"));

      string Screen = Run("back");
      Assert.DoesNotContain("TvDpId", Screen);
      Assert.DoesNotContain("-- dialog", Screen);

      // With the details closed, the next back asks before exiting; Cancel leaves the three-row
      // list.
      Screen = Run("back");
      Assert.Contains("-- dialog: Exit IDS --", Screen);
      Assert.Contains("This will exit IDS, are you sure?", Screen);
      Screen = Run("button Cancel");
      Assert.DoesNotContain("-- dialog", Screen);
      Assert.Contains("LvDriverPickup (3 rows)", Screen);
    }

    [Fact]
    public void ExitEndsTheAppAndRestartBringsTheMainScreenBack()
    {
      PickupsAndDeliveries();
      Run("tap claimsStandard");
      App.Until("claimsTitle");

      // Back then Yes ends the app, leaving no screen until it is started again.
      Assert.Contains("(no screen: the app has ended)", Run("back", "button Yes"));

      // The launcher starts the app again: the driver is still signed in and the program comes back.
      App.Host.Start(typeof(MainActivity));
      Assert.Contains("appTitle \"Driver2\"", App.Until("claimsTitle \"Claims\""));

      // A restart from the code ends the program and the service and starts the main screen
      // again with the reseller's default program.
      Globals.Android.Restart();
      string Screen = App.Until("TvDpTitle \"Pickups / Deliveries\"");

      Assert.Contains("== MainActivity ==", Screen);
      Assert.Contains("driverPickup [x]", Screen);
      Assert.Single(Android.StandIn.Platform.Activities);
    }
  }
}
