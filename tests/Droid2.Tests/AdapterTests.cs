/*
 * Checks the counting rules of the trip adapters by filling each one with trips made by Trip and
 * Filled, driving UpdateCount, and reading back rows, flags and totals. Row proves that the
 * adapter keeps its rows as ScannedTrip, because its cast throws for a plain trip. Two tests
 * change static state: the scan limit and the global sort choices. Each saves or resets that state
 * in a finally block, so later tests see the defaults again. The sort test runs off the UI thread
 * because SortTrips is a static call on a plain list.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.StandIn;
using Android.Widget;
using Droid2;
using Droid2.Adapters;
using Droid2.Adapters._Customers.LanreZo;
using Droid2.Adapters._Customers.Lanvaria;
using Droid2.Adapters._Customers.Priority;
using Xunit;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;
using SORT = Droid2.Globals.Filters.SORT;

namespace Droid2Tests
{
  /// <summary>
  /// The counting rules of the piece lists: balances, overscan, undeliverable pieces, Lanvaria's
  /// product types and limit, the audit's balances, and the trip sort.
  /// </summary>
  public class AdapterTests
  {
    /// <summary>
    /// One Activity serves as the context for every adapter in the class. It is created once, when
    /// the class is first used.
    /// </summary>
    private static readonly Activity Context = new Activity();

    /// <summary>
    /// Weight copies Pieces and Reference is "R" plus the id, so trips differ only by id, pieces
    /// and service level. For example, Trip("T1", 2) gives Pieces 2, Weight 2 and Reference "RT1",
    /// with an empty service level.
    /// </summary>
    private static Db.Trip Trip(string id, decimal pieces, string serviceLevel = "") =>
      new Db.Trip { TripId = id, Pieces = pieces, Weight = pieces, ServiceLevel = serviceLevel, Reference = "R" + id };

    /// <summary>
    /// Returns the same adapter typed as T, so a test can construct, fill and use it in one
    /// expression.
    /// </summary>
    private static T Filled<T>(T adapter, params Db.Trip[] trips) where T : BaseTripAdapter
    {
      adapter.Add(trips.ToList());
      return adapter;
    }

    /// <summary>The app fills and counts its lists on the UI thread, where each refresh sorts them.</summary>
    private static void OnUiThread(System.Action test) => UiThread.Invoke(test);

    /// <summary>
    /// Fails the test if the id is not in the list. The cast then requires the stored row to be a
    /// ScannedTrip.
    /// </summary>
    private static ScannedTrip Row(BaseTripAdapter adapter, string tripId)
    {
      Assert.True(adapter.HasTrip(tripId, out Db.Trip Trip));
      return (ScannedTrip)Trip;
    }

    [Fact]
    public void ScansCountDownTheBalanceAndACompletedRowHides()
    {
      OnUiThread(() =>
      {
        var Adapter = Filled(new ClaimsPiecesAdapter(Context, new ListView(Context)), Trip("T1", 2));
        // Starts as null because Assert.False on a bool? fails for null. The first check therefore
        // also proves that the callback ran.
        bool? Completed = null;
        Adapter.ScanCompletedCallback = C => Completed = C;

        // A 2-piece trip counts down 2 → 1 → 0, and UpdateCount returns the balance left after
        // each scan.
        Assert.Equal(1m, Adapter.UpdateCount("T1", Trip("T1", 2)));
        Assert.False(Row(Adapter, "T1").Hidden);
        Assert.False(Completed);
        Assert.Equal(0m, Adapter.UpdateCount("T1", null));
        Assert.True(Row(Adapter, "T1").Hidden);
        Assert.True(Completed);
        Assert.True(Adapter.HasScannedTrips);
        Assert.False(Adapter.HasOverscan);
      });
    }

    [Fact]
    public void AScanPastTheLastPieceIsAnOverscanAndShowsTheRowAgain()
    {
      OnUiThread(() =>
      {
        var Adapter = Filled(new ClaimsPiecesAdapter(Context, new ListView(Context)), Trip("T1", 1));
        // This first scan brings the 1-piece trip to 0 and hides its row.
        Adapter.UpdateCount("T1", null);

        // The next scan gives a balance of -1. The adapter records it as overscan and shows the
        // row again.
        Assert.Equal(-1m, Adapter.UpdateCount("T1", null));
        Assert.True(Adapter.HasOverscan);
        Assert.False(Row(Adapter, "T1").Hidden);
      });
    }

    [Fact]
    public void AScanMatchingNoRowIsRefused()
    {
      OnUiThread(() =>
      {
        var Adapter = Filled(new ClaimsPiecesAdapter(Context, new ListView(Context)), Trip("T1", 1));

        // An unknown id also returns -1, the same value as an overscan. Only HasScannedTrips and
        // the unchanged balance of 1 tell the two cases apart.
        Assert.Equal(-1m, Adapter.UpdateCount("T9", null));
        Assert.False(Adapter.HasScannedTrips);
        Assert.Equal(1m, Row(Adapter, "T1").Balance);
      });
    }

    [Fact]
    public void OutstandingPiecesAreUndeliverable()
    {
      OnUiThread(() =>
      {
        // Worked counts: T1 has 3 pieces with 1 scanned, so 2 are outstanding. T2 has 2 pieces,
        // and one scan with quantity 2 completes it. T3 has 1 piece and is never scanned.
        var Adapter = Filled(new ClaimsPiecesAdapter(Context, new ListView(Context)), Trip("T1", 3), Trip("T2", 2), Trip("T3", 1));
        Adapter.UpdateCount("T1", null);
        Adapter.UpdateCount("T2", null, 2);

        var Info = Adapter.TripInfo;
        // Total 3+2+1 = 6. Undeliverable 2 (T1) + 1 (T3) = 3. Deliverable is the 3 scanned. Two
        // trips are short, and only T3 is not picked up.
        Assert.Equal(6m, Info.TotalPieces);
        Assert.Equal(3m, Info.UndeliverablePieces);
        Assert.Equal(3m, Info.DeliverablePieces);
        Assert.Equal(2m, Info.UndeliverableTrips);
        Assert.Equal(1m, Info.TripsNotPickedUp);
        // The ids come back as one comma-separated string. Each part is trimmed and sorted, so
        // spacing and order do not matter.
        Assert.Equal(new[] { "T1", "T3" }, Info.UndeliverableTripIds.Split(',').Select(S => S.Trim()).OrderBy(S => S));

        // Marking flags only the rows that still have a balance, so the completed T2 stays
        // unmarked. Unmarking clears the flag again.
        Adapter.MarkUndeliverables();
        Assert.True(Row(Adapter, "T1").Undeliverable);
        Assert.False(Row(Adapter, "T2").Undeliverable);
        Adapter.UnMarkUndeliverables();
        Assert.False(Row(Adapter, "T1").Undeliverable);
      });
    }

    [Fact]
    public void UpliftScansCountByProductTypeUpToTheStoreLimit()
    {
      OnUiThread(() =>
      {
        var Adapter = Filled(new LanvariaClaimsPiecesAdapter(Context, new ListView(Context)), Trip("U1", 9999, "UPLIFT"));
        // The limit is static and applies to every row of this kind. The finally block resets it
        // so other tests keep the default.
        LanvariaScannedTrip.UpperScanLimit = 3;
        try
        {
          // The screen passes a copy of the uplift trip; the count lands on the adapter's row.
          var Copy = Trip("U1", 9999, "UPLIFT");
          // The first argument is the product code, not the trip id. The copied trip tells the
          // adapter which row gets the count.
          Adapter.UpdateCount("P1", Copy);
          Adapter.UpdateCount("P1", Copy);
          // The third product reaches the limit of 3 and is still accepted. The fourth is refused
          // with -1 and is not recorded, so the totals stay P1 2, P2 1, Scanned 3.
          Assert.True(Adapter.UpdateCount("P2", Copy) >= 0);
          Assert.Equal(-1m, Adapter.UpdateCount("P2", Copy));

          var Uplift = (LanvariaScannedTrip)Row(Adapter, "U1");
          Assert.Equal(2m, Uplift.ProductTypes["P1"]);
          Assert.Equal(1m, Uplift.ProductTypes["P2"]);
          Assert.Equal(3m, Uplift.Scanned);
        }
        finally
        {
          LanvariaScannedTrip.ResetLimits();
        }
      });
    }

    [Fact]
    public void AKnownProductCountsUnderItsDescriptionAndPack()
    {
      OnUiThread(() =>
      {
        var Adapter = Filled(new LanreZoClaimsPiecesAdapter(Context, new ListView(Context)), Trip("B1", 9999, "bellador"));

        // GetBarcodeDetails gives (description, pack, valid), and the pack may be empty. A code it
        // does not know, such as "123", comes back invalid.
        Assert.Equal(("MARLBORO 25PK CIGARETTES RED", "25 PACK", true), Adapter.GetBarcodeDetails("0000093450423"));
        Assert.Equal(("CHOICE 40's", "1 CTN", true), Adapter.GetBarcodeDetails("9310704902571"));
        Assert.Equal(("CHOICE SIGNATURE 25PK CLASSIC", "", true), Adapter.GetBarcodeDetails("9310704910828"));
        Assert.False(Adapter.GetBarcodeDetails("123").Valid);

        Adapter.UpdateCount("0000093450423", Trip("B1", 9999, "bellador"));
        // A known product is counted under the key "description:pack".
        Assert.Equal(1m, ((LanvariaScannedTrip)Row(Adapter, "B1")).ProductTypes["MARLBORO 25PK CIGARETTES RED:25 PACK"]);
      });
    }

    [Fact]
    public void TheAuditAllowsOverscanAndReportsItsBalances()
    {
      OnUiThread(() =>
      {
        var Adapter = Filled(new LanvariaAuditAdapter(Context, new ListView(Context), false) { AutoShow = false }, Trip("I1", 1), Trip("I2", 1));
        // Add wraps each trip in the audit's own row type.
        Assert.IsType<LanvariaAuditScannedTrip>(Adapter.Trips[0]);
        // Before any scan each item owes 1 piece, so both the balance flag and the underscan flag
        // are set.
        Assert.True(Adapter.HasBalance);
        Assert.True(Adapter.HasUnderScan);

        // One scan each brings both balances to 0, which clears HasBalance.
        Adapter.UpdateCount("I1", null, qty: 1);
        Adapter.UpdateCount("I2", null, qty: 1);
        Assert.False(Adapter.HasBalance);

        // An extra scan returns -1 but, unlike a refused scan, it is counted. The balance of -1
        // sets HasBalance and HasOverscan, and nothing is under-scanned.
        Assert.Equal(-1m, Adapter.UpdateCount("I2", null, qty: 1));
        Assert.True(Adapter.HasBalance);
        Assert.True(Adapter.HasOverscan);
        Assert.False(Adapter.HasUnderScan);
      });
    }

    [Fact]
    public void APriorityPackageIsListedOnce()
    {
      OnUiThread(() =>
      {
        var Adapter = new PriorityPickupByPiecesAdapter(Context);

        // Add returns false for a barcode already listed and keeps a single entry.
        Assert.True(Adapter.Add("", "CX+1"));
        Assert.False(Adapter.Add("", "CX+1"));
        Assert.Equal(new[] { "CX+1" }, Adapter.StringList);
      });
    }

    [Fact]
    public void TripsSortByPrimaryThenSecondaryWithHiddenTripsLast()
    {
      SORT Primary = Globals.Filters.PrimarySort, Secondary = Globals.Filters.SecondarySort;
      try
      {
        Globals.Filters.PrimarySort = SORT.SERVICE_LEVEL;
        Globals.Filters.SecondarySort = SORT.ID;
        var Hidden = Trip("A0", 1, "A");
        Hidden.Hidden = true;
        var Trips = new List<Db.Trip> { Trip("B2", 1, "Y"), Hidden, Trip("C1", 1, "X"), Trip("A1", 1, "Y") };

        // SortTrips sorts the given list in place and returns that same list.
        Assert.Same(Trips, TripSort.SortTrips(Trips));
        // Trace: X sorts before Y, so C1 comes first. A1 and B2 share Y and fall back to id order.
        // The hidden A0 goes last even though its level "A" would sort first.
        Assert.Equal(new[] { "C1", "A1", "B2", "A0" }, Trips.Select(T => T.TripId));
      }
      finally
      {
        Globals.Filters.PrimarySort = Primary;
        Globals.Filters.SecondarySort = Secondary;
      }
    }
  }
}
