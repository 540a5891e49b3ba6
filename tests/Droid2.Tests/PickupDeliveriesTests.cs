using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Droid2Tests
{
  /// <summary>
  /// A5, A6, A7, A10 and A11: the Pickups / Deliveries screen in its plain, location-barcode, by-pieces
  /// and by-piece-number modes, chosen by each account's server preferences, and what reaches the
  /// server. AppDemo scans locations and needs a POD name and signature; Coral has neither;
  /// IntExp counts pieces at a location; Dravodor counts pieces by number; DaldeVia picks up its delivery
  /// notifications at one address together.
  /// </summary>
  [Collection("App")]
  public class PickupDeliveriesTests : IDisposable
  {
    private const string UPDATE = "Installing a software update.";
    private const string PIECE_NUMBER = "CARRIER_PREF_TRIPID_PLUS_PIECE_COUNT";
    private readonly App App;

    public PickupDeliveriesTests(App app)
    {
      App = app;
    }

    private string Run(params string[] commands) => App.RunPastUpdate(commands);

    private string Until(string text)
    {
      if (App.Host.Screen().Contains(UPDATE))
        App.Run("button OK");
      return App.Until(text);
    }

    /// <summary>Logs in to the account and starts Pickups / Deliveries; the screen once the trip is listed.</summary>
    private string Open(string account, string tripId)
    {
      App.LogIn(account);
      Until("RadioButton driverPickup");
      Run("tap driverPickup");
      return Until("\"" + tripId + "\"");
    }

    private string Row(string tripId) =>
      Run("row LvDriverPickup " + Regex.Match(App.Host.Screen(), "\\[(\\d+)\\] [Tt]ripId \"" + tripId + "\"").Groups[1].Value);

    /// <summary>The POD name, a signature, and the details' update button once it is enabled.</summary>
    private void PodAndSign(string pod, string button)
    {
      Run("type EtDpPod " + pod, "tap BSign", "sign SignaturePad", "tap SignatureAccept");
      Until("BupDatePickup \"" + button + "\"\n");
      Run("tap BupDatePickup");
    }

    /// <summary>Closes what a failed test left open (a dialog, a pop-up screen) for the next test's login.</summary>
    public void Dispose()
    {
      for (int I = 0; I < 5; I++)
      {
        string Screen = App.Host.Screen();
        if (!Screen.Contains("-- dialog: ") && Screen.StartsWith("== MainActivity =="))
          break;
        App.Run("back");
      }
    }

    [Fact]
    public void A5_ADeliveryWaitsForThePodAndSignatureThenReachesTheServer()
    {
      Open("appdemo", "AD1003");
      Row("AD1003");
      string Screen = Until("TvDpId \"AD1003\"");

      Assert.Matches("TvChargeAmount \"Delivery: \\D*25\\.00\r?\nWait Time: \\D*6\\.75", Screen);
      Assert.Contains("TvDpPod \"POD Name:\"", Screen);
      Assert.Contains("BUndeliverable \"Undeliverable\"", Screen);
      Assert.Contains("BupDatePickup \"Deliver\" (disabled)", Screen);
      Assert.Contains("-- dialog: View Pickup --", Run("longtap LlPUPiecesDetail"));
      Assert.Contains("BupDatePickup \"Deliver\" (disabled)", Run("back", "type EtDpPod Mary"));
      // The map opens at the pickup address, found by the geocoder.
      Assert.Contains("geo:0,0,?q=39.799,-89.644(", Run("longtap LlPUPiecesDetail", "button Map"));

      PodAndSign("Mary", "Deliver");
      Server.Trip Trip = App.OnServer("AD1003", T => T.Status == Service.Interfaces.STATUS.DELIVERED);
      Assert.Equal("Mary", Trip.PodName);
      Assert.NotEmpty(Trip.Signature);
    }

    [Fact]
    public void A5_WithoutAScannerEditsAndAnUndeliverableReachTheServer()
    {
      Open("coral", "CO2002");
      Row("CO2002");
      Until("TvDpId \"CO2002\"");
      Run("tap BDpDetailsBack");
      Until("RlDpMainLayout");
      Row("CO2002");
      Until("BUndeliverable \"Undeliverable\"");
      Assert.Contains("-- dialog: Confirm --", Run("tap BUndeliverable"));
      Run("button Yes");
      Assert.Contains("Undeliverable: 2", App.OnServer("CO2002", T => T.BillingNote != "").BillingNote);

      Row("CO2001");
      Until("TvDpId \"CO2001\"");
      Run("type TvDpReference NEWREF", "type TvDpPieces 3", "tap BupDatePickup");
      Server.Trip Trip = App.OnServer("CO2001", T => T.Status == Service.Interfaces.STATUS.PICKED_UP);
      Assert.Equal("NEWREF", Trip.Reference);
      Assert.Equal(3m, Trip.Pieces);
      // Picked up, the trip is in its pickup zone, as a batch pickup leaves it.
      Assert.Equal("SOUTH", Trip.CurrentZone);
    }

    [Fact]
    public void A6_TripsAtAScannedLocationAreScannedOrMarkedUndeliverableWithAReasonThenCombined()
    {
      Open("appdemo", "AD1011");
      Assert.Contains("Unknown location", Run("scan C999"));
      Run("button Cancel", "scan C600");
      string Screen = Until("(2 rows)");
      Assert.Contains("AD1012", Screen);
      Assert.DoesNotContain("AD1002", Screen);

      Row("AD1012");
      Run("tap undeliverable", "button Yes");
      Until("== UndeliverableReasonActivity ==");
      Run("type reason Closed", "tap okButton");
      Screen = Until("(1 row)");
      Assert.DoesNotContain("AD1012", Screen);

      Run("scan AD1011");
      Until("BAccept \"Next\"\n");
      Run("tap BAccept");
      Screen = Until("TvDpReference \"PO-7811, PO-7812\"");
      Assert.Contains("TvDpPieces \"2\"", Screen);
      Assert.Contains("TvDpPod \"POD Name:\"", Screen);

      PodAndSign("Mary", "Deliver");
      Until("hint \"Location Barcode\"");
      Assert.Equal("Mary", App.OnServer("AD1011", T => T.Status == Service.Interfaces.STATUS.DELIVERED).PodName);
      Assert.Contains("Undeliverable: 1 Closed", App.OnServer("AD1012", T => T.BillingNote != "").BillingNote);

      // A location lists only what can be done there: AD1001 is not picked up yet, so C400 leaves it out.
      Run("scan C400");
      Assert.DoesNotContain("AD1001", Until("(1 row)"));
      Run("scan AD1004");
      Until("BAccept \"Next\"\n");
      Run("tap BAccept");
      PodAndSign("Pat Lee", "Deliver");
      Until("hint \"Location Barcode\"");
      App.OnServer("AD1004", T => T.Status == Service.Interfaces.STATUS.DELIVERED);

      // At a pickup location the scanned trips are picked up together.
      Run("scan C200");
      Until("(2 rows)");
      Run("scan AD1001", "scan AD1002");
      Until("BAccept \"Next\"\n");
      Run("tap BAccept");
      Until("BupDatePickup \"Pick up\"\n");
      Run("tap BupDatePickup");
      Until("hint \"Location Barcode\"");
      foreach (var Id in new[] { "AD1001", "AD1002" })
        App.OnServer(Id, T => T.Status == Service.Interfaces.STATUS.PICKED_UP);
    }

    [Fact]
    public void A6_A11_PiecesCountedAtALocationArePickedUpWithTheMissingOnesNoted()
    {
      Open("intexp", "IM5001");
      Run("scan IM20");
      Until("scanned \"0\"");
      Run("scan IM5001", "scan IM5001");
      Until("scanned \"2\"");
      Assert.Contains("Missing Pieces: 1", Run("tap BAccept"));
      Run("button Yes");
      Until("BAccept \"Accept Pickup\"");
      Run("tap BAccept");
      Until("TvDpPieces \"2\"");
      PodAndSign("Ann", "Pick up");

      Server.Trip Trip = App.OnServer("IM5001", T => T.Status == Service.Interfaces.STATUS.PICKED_UP);
      Assert.Equal(2m, Trip.Pieces);
      Assert.Contains("Pieces not picked up: 1", Trip.BillingNote);
      Assert.Equal("Ann", Trip.PodName);
    }

    [Fact]
    public void A11_ThePiecesNumberPreferenceChoosesIntermountainsScreen()
    {
      var Prefs = App.Server.Store.Data.Accounts.First(A => A.AccountId == "intexp").Preferences;
      try
      {
        Prefs[PIECE_NUMBER] = "true";
        Assert.Contains("Pickups / Deliveries (By Piece Number)", Open("intexp", "IM5002"));
      }
      finally
      {
        Prefs.Remove(PIECE_NUMBER);
      }
      Assert.Contains("TvDpTitle \"Pickups / Deliveries\"", Open("intexp", "IM5002"));
    }

    [Fact]
    public void A7_EachPieceNumberCountsOnceAndTheMissingOnesGoToTheBillingNote()
    {
      Open("dravodor", "DR4002");
      Row("DR4002");
      Until("BupDatePickup \"Pick up\"");
      Run("tap BupDatePickup");
      Until("(By Piece Number)");
      Until("hint \"Scan Item Barcode\"");
      Assert.DoesNotContain("BarcodeBad", Run("scan DR4002-1"));
      Assert.Contains("BarcodeBad", Run("scan DR4002-1"));
      Assert.Contains("scanned \"1\"", Until("balance \"1\""));
      Assert.Contains("Missing Pieces: 1", Run("tap BAccept"));
      Run("button Yes");
      Until("BAccept \"Accept Pickup\"");
      Run("tap BAccept");
      Until("TvDpReference \"WB-9002\"");
      Run("tap BupDatePickup");

      Server.Trip Trip = App.OnServer("DR4002", T => T.Status == Service.Interfaces.STATUS.PICKED_UP);
      Assert.Equal(1m, Trip.Pieces);
      Assert.Contains("1 Piece(s) not picked-up\r\n-2", Trip.BillingNote);
      Assert.NotEqual("NOTHING TO PICK-UP", Trip.CurrentZone);

      // DR4001 was picked up before this login without its piece 2: its pieces 1 and 3 deliver it.
      Until("TripId \"DR4001\"");
      Row("DR4001");
      Until("BupDatePickup \"Deliver\"");
      Run("tap BupDatePickup");
      Until("hint \"Scan Item Barcode\"");
      Run("scan DR4001-1", "scan DR4001-3");
      Until("(0 rows)");
      Run("tap BAccept");
      Until("BAccept \"Accept Delivery\"");
      Run("tap BAccept");
      Until("TvDpReference \"WB-9001\"");
      Run("tap BupDatePickup");

      Trip = App.OnServer("DR4001", T => T.Status == Service.Interfaces.STATUS.DELIVERED);
      Assert.Matches("^[^\r\n]+\r\n\r\n\r\n1 Piece\\(s\\) not picked-up\r?\n-2$", Trip.BillingNote);

      // DR4003 was picked up without its piece 2 too: delivering only that piece finds it, and its
      // pieces 1 and 3 are the ones not delivered.
      Until("TripId \"DR4003\"");
      Row("DR4003");
      Until("BupDatePickup \"Deliver\"");
      Run("tap BupDatePickup");
      Until("hint \"Scan Item Barcode\"");
      Run("scan DR4003-2");
      Until("balance \"1\"");
      Assert.Contains("Undeliverable Pieces: 1", Run("tap BAccept"));
      Run("button Yes");
      Until("BAccept \"Accept Delivery\"");
      Run("tap BAccept");
      Until("TvDpReference \"WB-9003\"");
      Run("tap BupDatePickup");

      Trip = App.OnServer("DR4003", T => T.BillingNote.StartsWith("Found"));
      Assert.Matches("^Found piece\\(s\\)\r?\n-2\r?\n\r?\n[^\r\n]+\r?\n1 Piece\\(s\\) not delivered\r?\n-1, -3\r?\n", Trip.BillingNote);
    }

    [Fact]
    public void A10_ALongPressGroupsTheDeliveryNotificationsAtOneAddressAndPicksThemAllUp()
    {
      Open("daldevia", "DV3004");
      Run("longrow LvDriverPickup " + Regex.Match(App.Host.Screen(), "\\[(\\d+)\\] TripId \"DV3002\"").Groups[1].Value);
      Assert.DoesNotContain("DV3004", Until("Update these 3 trips?"));
      Run("tap okButton");
      Until("hint \"Scan Item Barcode\"");
      Run("scan DV3001", "scan DV3002", "scan DV3002", "scan DV3003", "scan DV3003", "scan DV3003");
      Until("BAccept \"Next\"");
      Run("tap BAccept");
      Until("BAccept \"Accept Pickup\"");
      Run("tap BAccept");
      Until("TvDpPieces \"6\"");
      Run("type EtDpPod Ann");
      Until("BupDatePickup \"Pick up\"");
      Run("tap BupDatePickup");

      foreach (var Id in new[] { "DV3001", "DV3002", "DV3003" })
        App.OnServer(Id, T => T.Status == Service.Interfaces.STATUS.PICKED_UP && T.PodName == "Ann");
      Assert.Equal(Service.Interfaces.STATUS.PICKED_UP, App.Server.Store.Data.Trips.First(T => T.TripId == "DV3004").Status);
    }
  }
}
