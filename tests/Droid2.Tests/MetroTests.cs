/*
 * UI tests that drive the rbandh_metro Metro programs through the shared App and then check the
 * trips that reached the server. Each test logs in with Open, sends scans, taps and typed text
 * through Run, and waits on screen text with App.Until. Each test ends by reading the server's
 * copy of a trip with App.OnServer. The Collection attribute puts every test here in one xUnit
 * collection, so they share one App and run one after another. Server data that one test changes,
 * such as bins put on a pro number, is still there for later tests.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Service.Interfaces;
using Xunit;

namespace Droid2Tests
{
  /// <summary>
  /// A12-A19: the Metro programs of rbandh_metro and what reaches the server. driver1 has FAX=Required
  /// (the DSD asset stage), driver2 the Cage programs' filter, driver3 a route of two totes of his own.
  /// </summary>
  [Collection("App")]
  public class MetroTests
  {
    private readonly App App;

    public MetroTests(App app)
    {
      App = app;
    }

    /// <summary>
    /// The returned string is the screen after the commands; the check on the Next button after
    /// scanning A9999999 asserts on it directly.
    /// </summary>
    private string Run(params string[] commands) => App.RunPastUpdate(commands);

    /// <summary>Logs in as the Metro driver and starts the program by its radio button; the screen once it shows the text.</summary>
    private string Open(string user, string program, string text)
    {
      // The password comes from the user name, so "driver3" logs in with "pass3".
      App.LogIn("rbandh_metro", user, user.Replace("driver", "pass"));
      // Waits for the radio button so the tap lands on a control that is already shown.
      App.Until("RadioButton " + program);
      Run("tap " + program);
      return App.Until(text);
    }

    /// <summary>Waits for the error the scan gives and closes it.</summary>
    private void Refused(string message)
    {
      App.Until(message);
      Run("button Cancel");
    }

    private void PopAndSign(string podId, string pod, string signButton)
    {
      // Types the POD name into the podId field, taps the given sign button, draws on SignaturePad
      // and accepts. The DSD screen uses it with EtDpPod and BSign, and Load and Destruction use
      // it with popName and signButton.
      Run("type " + podId + " " + pod, "tap " + signButton, "sign SignaturePad", "tap SignatureAccept");
    }

    /// <summary>The DSD screen's last steps: accept, POD Eve with a signature, deliver.</summary>
    private void AcceptAndDeliverToEve()
    {
      App.Until("BAccept \"Accept Pickup\"");
      Run("tap BAccept");
      App.Until("EtDpPod");
      PopAndSign("EtDpPod", "Eve", "BSign");
      // The trailing newline makes the match end right after the label, so a line still ending in
      // "(disabled)" does not count. Other tests use the same form to wait for enabled buttons.
      App.Until("BupDatePickup \"Deliver\"\n");
      Run("tap BupDatePickup");
    }

    /// <summary>
    /// Reads the number in brackets in front of a tripId or TripId line of the screen dump; a line
    /// [3] TripId "MT8007" gives 3. If no line matches, the group is empty and int.Parse throws
    /// FormatException.
    /// </summary>
    private int RowOf(string id) => int.Parse(Regex.Match(App.Host.Screen(), "\\[(\\d+)\\] [Tt]ripId \"" + id + "\"").Groups[1].Value);

    [Fact]
    public void DriverVerificationClaimsTheRouteOnceEveryToteIsScanned()
    {
      Open("driver3", "metroDriverVerification", "tripId \"MV8102\"");
      // MV8101 is scanned twice and T404 is refused, so Claim must stay disabled until MV8102 is
      // scanned as well.
      Run("scan MV8101", "scan MV8101", "scan T404");
      Refused("Tote is not for this route.");
      Assert.Contains("ClaimButton2 \"Claim\" (disabled)", App.Host.Screen());

      Run("scan MV8102");
      App.Until("ClaimButton2 \"Claim\"\n");
      Run("tap ClaimButton2", "button Yes");

      App.Until("\"DSD Deliveries\"");
      // Both totes of the route must be CLAIMED on the server, not only the one scanned last.
      App.OnServer("MV8101", T => T.Status == STATUS.CLAIMED);
      App.OnServer("MV8102", T => T.Status == STATUS.CLAIMED);
    }

    [Fact]
    public void WarehouseScanCountsResidualsShowsTheMissingAndResolves()
    {
      Open("driver1", "metroWarehouseScan", "TripId \"MT8007\"");
      // Two scans of the same barcode; the MT8007 row must then read Pieces "2" against
      // OrginalPieces "4".
      Run("scan W5000001", "scan W5000001");
      App.Until("TripId \"MT8007\" | Pieces \"2\" | OrginalPieces \"4\"");

      Run("tap finaliseButton");
      // After finalising, the missing list must show T1000001 of MT8001 and must not show the
      // scanned W5000001.
      string Screen = App.Until("ListView missing");
      Assert.Contains("Barcode \"T1000001\" | TripId \"MT8001\"", Screen);
      Assert.DoesNotContain("Barcode \"W5000001\"", Screen);

      // The row is found by trip id on the current screen instead of being assumed at a fixed
      // position.
      Run("row warehouseListView " + RowOf("MT8007"));
      App.Until("tripId \"MT8007\"");
      Run("type reason Damaged", "tap okButton");
      App.Until("BadScanReason \"Damaged\"");
    }

    [Fact]
    public void DsdDeliveryTakesTheAssetsThenTheReturnsWithABrokenSeal()
    {
      Open("driver1", "metroDsdDeliveries", "TripId \"CTT8006\"");
      // Scanning ST100 opens the asset stage first; the unknown A9999999 leaves Next disabled, and
      // A4000001 enables it.
      Run("scan ST100");
      App.Until("TvDpTitle \"Pick-up Tote (Asset)\"");
      Assert.Contains("BAccept \"Next\" (disabled)", Run("scan A9999999"));
      Run("scan A4000001");
      App.Until("BAccept \"Next\"\n");
      Run("tap BAccept");
      App.Until("tripId \"MT8009\" | pieces \"1\" | scanned \"0\"");

      // Selects the first return row, marks it broken seal and scans its return; the server must
      // later hold a BillingNote starting "Broken Seal".
      Run("row LvDriverPickup 0", "tap brokenseal", "scan R2000009");
      App.Until("BAccept \"Next\"\n");
      Run("tap BAccept");
      AcceptAndDeliverToEve();

      // Both the return MT8009 and CTT8006 must end up DELIVERED, with Eve as the POD on the
      // return.
      Server.Trip Return = App.OnServer("MT8009", T => T.Status == STATUS.DELIVERED);
      Assert.Equal("Eve", Return.PodName);
      Assert.StartsWith("Broken Seal", Return.BillingNote);
      App.OnServer("CTT8006", T => T.Status == STATUS.DELIVERED);
    }

    [Fact]
    public void DsdDeliveryOfACttToteTakesTheAssetDropOffAndSendsItsTotes()
    {
      Open("driver1", "metroDsdDeliveries", "TripId \"MT8010\"");
      // The delivered totes come with the first poll after the screen asked for them.
      Thread.Sleep((Droid2.Globals.Settings.PollingInterval + 3) * 1000);
      Run("scan ST200");
      App.Until("tripId \"MT8010\" | pieces \"1\" | scanned \"0\"");
      // Scanning MT8010's return R2000010 brings in CTT8013 as a second row, with its one piece
      // still unscanned.
      Run("scan R2000010");
      App.Until("tripId \"CTT8013\" | pieces \"1\" | scanned \"0\"");
      Run("tap BAccept");
      App.Until("TvDpTitle \"Asset Drop-off\"");
      Run("scan L7000001", "scan T7000002");
      // Row [1] is the second entry, so L7000001 and T7000002 are both listed before OK is tapped.
      App.Until("[1] text \"T7000002\"");
      Run("tap toteOkButton");
      // CTT8013's tote, left unscanned, is not confirmed missing: once it is scanned, Next finalises.
      App.Until("Missing Pieces: 1");
      // Answering No leaves the piece open; scanning T1000013 then empties the pickup list so
      // Accept can proceed.
      Run("button No", "scan T1000013");
      App.Until("LvDriverPickup (0 rows)");
      Run("tap BAccept");
      AcceptAndDeliverToEve();

      // CTT8013 must carry exactly the two dropped-off assets, in scan order.
      Assert.Equal(new[] { "L7000001", "T7000002" }, App.OnServer("CTT8013", T => T.Assets.Count == 2).Assets);
      App.OnServer("MT8010", T => T.Status == STATUS.DELIVERED && T.PodName == "Eve");
    }

    [Fact]
    public void BuildTakesOnlyPimpOrPdomBinsAndSendsTheReferences()
    {
      Open("driver1", "metroBuild", "hint \"Bin Number\"");
      Run("scan CAGE1");
      // CAGE1 is refused as a bin, while PIMP0115 in the next step is accepted.
      Refused("Invalid Bin Number");
      Run("scan PIMP0115", "scan R2000115");
      App.Until("text \"R2000115\"");
      Run("tap finaliseButton");

      // The bin goes into Pallets of the return trip MR8115, and that trip becomes RETURN.
      App.OnServer("MR8115", T => T.Pallets == "PIMP0115" && T.Status == STATUS.RETURN);
    }

    [Fact]
    public void CageCreateEditSendsTheReferenceWithTheBin()
    {
      Open("driver2", "metroCreateEdit", "title \"Create / Edit\"");
      Run("scan PDOM0116", "scan R2000116");
      App.Until("text \"R2000116\"");
      Run("tap finaliseButton");

      App.OnServer("MR8116", T => T.Pallets == "PDOM0116");
    }

    [Fact]
    public void LoadSendsTheBinsWithThePopAndSignature()
    {
      Open("driver1", "metroLoad", "hint \"Pro Number\"");
      // TRL1 is refused as a bin, yet the accepted PIMP0121 must still be listed afterwards.
      Run("scan PRO7121", "scan PIMP0121", "scan TRL1");
      Refused("Invalid Bin Number");
      App.Until("text \"PIMP0121\"");
      PopAndSign("popName", "Carl", "signButton");
      App.Until("finaliseButton \"Finalise\"\n");
      Run("tap finaliseButton");

      // For Load, the pro number rather than the bin ends up in Pallets, together with the POD,
      // the driver and a signature.
      Server.Trip Bin = App.OnServer("MB8121", T => T.Pallets == "PRO7121");
      Assert.Equal("Carl", Bin.PodName);
      Assert.Equal("driver1", Bin.Driver);
      Assert.NotEmpty(Bin.Signature);
    }

    [Fact]
    public void DestructionTrailerTakesAnyBin()
    {
      Open("driver2", "metroDestructionTrailer", "title \"Destruction Trailer\"");
      // Unlike Build and Load, this screen accepts CAGE1 next to PDOM0122 after the trailer TRL9.
      Run("scan TRL9", "scan PDOM0122", "scan CAGE1");
      App.Until("text \"CAGE1\"");
      PopAndSign("popName", "Dee", "signButton");
      App.Until("finaliseButton \"Finalise\"\n");
      Run("tap finaliseButton");

      Assert.Equal("Dee", App.OnServer("MB8122", T => T.Pallets == "TRL9").PodName);
    }

    [Fact]
    public void UnloadListsTheServersBinsAndFinalisesWhenAllAreScanned()
    {
      Open("driver1", "metroUnload", "hint \"Pro Number\"");
      Run("scan PRO404");
      // An unknown pro number is refused before any bins are listed.
      Refused("Probill Number Not Found.");
      Run("scan PRO5551");
      App.Until("text \"PDOM0002\"");
      // PIMP0121 is not among PRO5551's bins, so it is refused here.
      Run("scan PIMP0121");
      Refused("Invalid Bin Number");
      Run("scan PIMP0001", "scan PDOM0002");
      // Until matches on the end of the control's name, but the tap needs the full control id.
      App.Until("FinaliseButton \"Finalise\"\n");
      Run("tap FragmentNorletoUnloadTrailerFinaliseButton");

      App.OnServer("MB8011", T => T.Status == STATUS.DELIVERED);
      App.OnServer("MB8012", T => T.Status == STATUS.DELIVERED);
    }

    [Fact]
    public void ForeignWaybillSendsTheWaybillsWithTheBins()
    {
      Open("driver2", "metroForeignWaybill", "hint \"Waybill\"");
      // The second FW100 is a duplicate and is refused; both distinct waybills stay.
      Run("scan FW100", "scan FW101", "scan FW100");
      Refused("Already scanned.");
      Run("tap nextButton", "scan CAGE7");
      App.Until("text \"CAGE7\"");
      Run("tap finaliseButton");

      // Both waybills get the one bin CAGE7 in Pallets; FW100 is also checked for RETURN.
      App.OnServer("FW100", T => T.Pallets == "CAGE7" && T.Status == STATUS.RETURN);
      App.OnServer("FW101", T => T.Pallets == "CAGE7");
    }

    [Fact]
    public void TotePickupCreatesOneTripPerLOrTTote()
    {
      Open("driver1", "metroTotePickup", "hint \"Location Code\"");
      // ST200 is the location; X9100003 is refused, while the T and L totes are accepted.
      Run("scan ST200", "scan T9100001", "scan X9100003");
      Refused("Not a valid tote.");
      Run("scan T9100001");
      Refused("Already scanned.");
      Run("scan L9100002");
      App.Until("text \"L9100002\"");
      Run("tap FragmentMetroToteScanToteOkButton", "type FragmentMetroToteScanPodText Ann", "tap FragmentMetroToteScanPickupButton");

      foreach (var Tote in new[] { "T9100001", "L9100002" })
      {
        // Each tote becomes its own trip, keyed by its barcode, with ST200 as Reference, Ann as
        // POD and the same pickup company.
        Server.Trip Trip = App.OnServer(Tote, T => T.Status == STATUS.PICKED_UP);
        Assert.Equal("ST200", Trip.Reference);
        Assert.Equal("Ann", Trip.PodName);
        Assert.Equal("(HubCA44) Example Goods Inc", Trip.Pickup.Company);
      }
    }
  }
}
