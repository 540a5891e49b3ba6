/*
 * Drives the whole app through App with text commands, waits for screen text with Until, and then
 * checks the stored trip on the server with OnServer. Each test logs in with Open or App.LogIn,
 * works one program screen by screen, and ends on the server's record of that program's trips.
 * Tests in the same xUnit collection do not run in parallel, so they take turns with the one App.
 * Each test touches only its own seed trips, so the tests can run in any order.
 */
using System;
using System.Linq;
using System.Threading;
using Service.Interfaces;
using Xunit;

namespace Droid2Tests
{
  /// <summary>
  /// A8, A9 and A20-A24: claims, cross dock, the Lanvaria, BellaDor/LanreZo and Priority programs,
  /// and what reaches the server. Each test works on trips of the seed that only it uses.
  /// </summary>
  [Collection("App")]
  public class CustomerTests
  {
    private readonly App App;

    public CustomerTests(App app)
    {
      App = app;
    }

    /// <summary>
    /// Every command goes through RunPastUpdate rather than a bare run.
    /// </summary>
    private string Run(params string[] commands) => App.RunPastUpdate(commands);

    /// <summary>Logs in and starts the program by its radio button; the screen once it shows the text.</summary>
    private string Open(string account, string program, string text, string user = "driver1")
    {
      // The password comes from the user name, so "driver1" logs in with "pass1" and "driver2"
      // with "pass2".
      App.LogIn(account, user, user.Replace("driver", "pass"));
      // Waits for the radio button before tapping it, so the tap does not arrive before the screen
      // has drawn it.
      App.Until("RadioButton " + program);
      Run("tap " + program);
      return App.Until(text);
    }

    /// <summary>
    /// Opens Uplifts / Returns once the first poll has brought the account's trips: the store
    /// trips come with LV6001, the one the list shows.
    /// </summary>
    private void OpenUpliftsReturns()
    {
      Open("lanvaria", "LanvariaDsdDeliveries", "hint \"Location Barcode\"");
      // The list is only checked once this trip is shown, which means the first poll has delivered
      // the account's trips.
      App.Until("TripId \"LV6001\"");
    }

    /// <summary>
    /// Follows the claim path: scan, then the Claim button, a POD name of "Pat", a signature, and
    /// finally the claim-now button with the given label. Ending a wait on "\n" matches only a
    /// label with no " (disabled)" after it, so the button is tapped only when it is enabled.
    /// </summary>
    private void Claim(string tripId, string claimNow)
    {
      Run("scan " + tripId);
      App.Until("claimButton \"Claim\"\n");
      Run("tap claimButton", "type podName Pat", "tap signButton", "sign SignaturePad", "tap SignatureAccept");
      App.Until("claimNowButton \"" + claimNow + "\"\n");
      Run("tap claimNowButton");
    }

    [Fact]
    public void StandardClaimTakesTheScannedTripWithPodAndSignature()
    {
      Open("appdemo", "claimsStandard", "claimsListView");
      Claim("CL1101", "Claim Now");
      // A standard claim must leave the trip picked up, with this driver, the POD name and a
      // non-empty signature.
      App.OnServer("CL1101", T => T.Status == STATUS.PICKED_UP && T.Driver == "driver1" && T.PodName == "Pat" && T.Signature != "");
    }

    [Fact]
    public void MetroRcClaimLeavesTheTripClaimed()
    {
      Open("rbandh_metro", "metroRcClaim", "claimsTitle \"Rc Claims\"", "driver2");
      Claim("CL8201", "Claim Now");
      // This program leaves the trip in the CLAIMED status, unlike the standard claim's PICKED_UP.
      App.OnServer("CL8201", T => T.Status == STATUS.CLAIMED && T.PodName == "Pat");
    }

    [Fact]
    public void LanvariaClaimsKeepTheLandscapeChoice()
    {
      Open("lanvariatest", "LanvariaClaims", "tripId \"LT6001\"");
      // The checkbox writes straight to a global setting. The second check at the end clears it
      // again, so later tests do not start in landscape.
      Run("check Landscape");
      App.Until("Landscape [x]");
      Assert.True(Droid2.Globals.Settings.ClaimsLandscape);
      Claim("CL6301", "Claim Now");
      App.OnServer("CL6301", T => T.Status == STATUS.PICKED_UP);
      Run("check Landscape");
      Assert.False(Droid2.Globals.Settings.ClaimsLandscape);
    }

    [Fact]
    public void CrossDockIsOfferedByThePreferenceAndMovesTripsToTheZone()
    {
      App.LogIn("dravodor");
      // The first account's program list must lack DockTransfer, while the second account's list
      // shows it.
      Assert.DoesNotContain("DockTransfer", App.Until("RadioButton claimsStandard"));
      App.LogIn("appdemo");
      App.Until("RadioButton DockTransfer");

      Open("lanvaria", "LanvariaCrossDock", "itemListView");
      // An unknown barcode raises a message that Cancel dismisses, and the real trip can be
      // scanned after it.
      Run("scan NOPE1");
      App.Until("Trip not found.");
      Run("button Cancel", "scan LV6002", "tap finaliseButton");
      App.Until("== CrossDockFinalise");
      Run("type zone WEST", "tap finaliseButton");
      App.OnServer("LV6002", T => T.CurrentZone == "WEST");
    }

    [Fact]
    public void LanvariaUpliftCountsProductsToTheLimitAndSavesWithASatchel()
    {
      OpenUpliftsReturns();
      Run("scan ST502");
      App.Until("tripId \"LV6103\"");
      // The store's UPTOTAL trip allows 3 products: the fourth is refused.
      Run("scan PROD-A", "scan PROD-A", "scan PROD-B", "scan PROD-C");
      // Only three products count, which shows that the fourth scan was refused.
      App.Until("TvDpTotalScanned \"3\"");
      Run("tap BAccept");
      // The uplift trip shows 9999 pieces with 3 scanned. Accepting again leads to the satchel
      // screen.
      App.Until("tripId \"LV6101\" | pieces \"9999\" | scanned \"3\"");
      Run("tap BAccept");
      App.Until("== LanvariaScanSatchel");
      // A barcode that the satchel screen rejects is dismissed before a valid one is scanned.
      Run("scan BAG1");
      App.Until("Not a Satchel Barcode");
      Run("button Cancel", "scan AUDR5020");
      App.Until("EtDpPod");
      Run("type EtDpPod Jane Store", "tap BSign", "sign SignaturePad", "tap SignatureAccept", "tap BupDatePickup");

      App.OnServer("LV6101", T => T.Status == STATUS.PICKED_UP && T.Pieces == 3 && T.PodName == "Jane Store");
      App.OnServer("LV6103", T => T.Status == STATUS.COMPLETED);
      // The satchel becomes a trip of its own and must carry the same Pallets value as the uplift
      // trip.
      Server.Trip Satchel = App.OnServer("AUDR5020", T => T.PackageType == "Satchel");
      Assert.Equal(App.OnServer("LV6101", T => true).Pallets, Satchel.Pallets);
    }

    [Fact]
    public void LanvariaFutilePickupCompletesTheStoresTripsWithTheReason()
    {
      OpenUpliftsReturns();
      Run("scan ST503");
      App.Until("tripId \"LV6111\"");
      // The third radio button chooses the reason, and confirming it completes the store's trip.
      Run("tap BFutile", "check radioButton3", "tap OkButton");
      App.OnServer("LV6111", T => T.Status == STATUS.COMPLETED);
    }

    [Fact]
    public void LanvariaAuditCountsTheSatchelToZeroAndAcceptsWithPodAndSignature()
    {
      Open("lanvaria", "LanvariaAudit", "satchelText \"Satchel\"");
      Run("scan AUDRLV01");
      App.Until("tripId \"ITM-LV-2\"");
      // ITM-LV-2 is scanned twice, once for each of its pieces, so that all balances reach zero.
      Run("scan ITM-LV-1", "scan ITM-LV-2", "scan ITM-LV-2");
      App.Until("nextButton \"Next\"\n");
      Run("tap nextButton", "tap nextButton", "type podName Sam Dock", "tap signaturePad", "sign SignaturePad", "tap SignatureAccept");
      App.Until("acceptButton \"Accept\"\n");
      Run("tap acceptButton");

      foreach (var Id in new[] { "LV6004", "LV6005", "LV6006" })
        App.OnServer(Id, T => T.Status == STATUS.ARRIVED_AT_DELIVERY && T.PodName == "Sam Dock");
    }

    [Fact]
    public void LanvariaAuditRecordsExtraAndMissingStock()
    {
      Open("lanvariatest", "LanvariaAudit", "satchelText \"Satchel\"");
      Run("scan AUDRLT01");
      App.Until("tripId \"ITM-LT-2\"");
      Run("scan ITM-LT-1", "scan ITM-LT-1");
      // A second scan of ITM-LT-1 shows Overscan. Cancelling and taking the underscan path leaves
      // the trips in DELIVERING.
      App.Until("status \"Overscan\"");
      Run("tap cancelButton", "tap cyrovelUnderscanButton");

      foreach (var Id in new[] { "LT6004", "LT6005", "LT6006" })
        App.OnServer(Id, T => T.Status == STATUS.DELIVERING);
    }

    [Fact]
    public void LanreZoDispatchesAndAuditsFromTheMenuAndBack()
    {
      Open("lanrezo", "scan1Scan2", "scan1Button");
      Run("tap scan1Button");
      App.Until("hint \"Location Barcode\"");
      Run("scan LZ31");
      App.Until("tripId \"LZ7102\"");
      // Each wait for the empty, focused input makes the next scan land in a fresh field, so the
      // three scans give a total of 3.
      App.Until("BarcodeInput \"\" (focus)");
      Run("scan 9310704909471");
      App.Until("BarcodeInput \"\" (focus)");
      Run("scan 9310704909471");
      App.Until("BarcodeInput \"\" (focus)");
      Run("scan 0000093450423");
      App.Until("TvDpTotalScanned \"3\"");
      Run("tap BAccept");
      App.Until("Accept Pickup");
      Run("tap BAccept");
      App.Until("== BellaDorScanSatchel");
      Run("scan SATCH-77");
      App.Until("Completed");
      Run("button OK", "tap ExitButton");
      App.Until("scan2Button");

      App.OnServer("LZ7101", T => T.Status == STATUS.DELETED);
      App.OnServer("LZ7102", T => T.Status == STATUS.PICKED_UP && T.Pieces == 3);
      // The satchel trip carries both flags at once, SATCHEL combined with PENDING.
      App.OnServer("SATCH-77", T => T.Status == (STATUS.SATCHEL | STATUS.PENDING));

      Run("tap scan2Button");
      App.Until("satchelText \"Satchel\"");
      Run("scan AUDRLZ01");
      App.Until("tripId \"BD-3\"");
      Run("scan BD-3");
      App.Until("nextButton \"Next\"\n");
      Run("tap nextButton", "tap nextButton", "type podName Bo", "tap signaturePad", "sign SignaturePad", "tap SignatureAccept", "tap acceptButton");
      App.OnServer("LZ7003", T => T.Status == STATUS.FINALISED && T.Driver == "Belladorpu");
      // Exiting returns to the menu, which proves that the program went back to where it started.
      Run("tap exitButton");
      App.Until("scan1Button");
    }

    [Fact]
    public void PriorityDeliversAChosenStationOnceAReasonIsGiven()
    {
      Open("priority", "priorityDeliveries", "hint \"Delivery Station\"");
      Run("scan D12", "tap BarcodeAccept");
      App.Until("\"D12-1  (STN01) Station One\"");
      Run("row stationListView 1", "tap okButton");
      App.Until("TripId \"PR+D12-1+9101\"");
      Run("scan RX-9101", "tap BAccept");
      App.Until("EtDpPod");
      Run("type EtDpPod Nurse Kay", "tap BSign", "sign SignaturePad", "tap SignatureAccept");
      // The Finished button stays disabled until a reason is given. The wait that follows ends on
      // "\n" so that it matches only the enabled label.
      Assert.Contains("BupDatePickup \"Finished\" (disabled)", App.Screen);
      Run("tap BReason", "type reason Left at desk", "tap okButton");
      App.Until("BupDatePickup \"Finished\"\n");
      Run("tap BupDatePickup");
      App.Until("TvDpTitle \"Trip List\"");
      App.OnServer("PR+D12-1+9101", T => T.Status == STATUS.DELIVERED && T.PodName == "Nurse Kay");
    }

    [Fact]
    public void PriorityPickupByBarcodeClaimsEachNewPackageAsATrip()
    {
      Open("priority", "priorityPickupByBarcode", "== PrioritySelectRoute");
      Run("pick Pharmacy 1", "pick ServiceLevel 2", "pick Route 1", "tap NextButton");
      App.Until("hint \"Barcode\"");
      // A barcode that is not a package, and then a repeated package, each raise a message that is
      // answered No before the next scan.
      Run("scan CX123");
      App.Until("Please scan a package barcode.");
      Run("button No", "scan CX+7001", "scan CX+7001");
      App.Until("Package already scanned");
      Run("button No", "scan CX+7002");
      App.Until("text \"CX+7002\"");
      Run("tap claimButton");

      // The server stores each package under its barcode with a "(PH01)" prefix.
      foreach (var Id in new[] { "(PH01)CX+7001", "(PH01)CX+7002" })
        App.OnServer(Id, T => T.Status == STATUS.PICKED_UP && T.ServiceLevel == "Route" && T.PackageType == "Route: ROUTE A");
    }
  }
}
