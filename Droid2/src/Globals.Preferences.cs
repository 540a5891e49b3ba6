/*
 * Exposes app settings as static properties that merge a per-reseller override from
 * Modifications.Preferences with server key/value preferences. The server dictionary comes from
 * RemoteService.Preferences on first read, is cached in _Preferences, and is fetched again after
 * ClearPreferences. Each boolean flag is the override OR'd with the parsed server value. The
 * override is read first, so the server list is not fetched when the override is on. Label strings
 * use the override only while Login.LoggedIn is true.
 */
using Droid2.Fragments.Standard;
using System;
using System.Collections.Generic;
using CommsDb.Database;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Preferences
    {
      /// <summary>
      /// These are the keys looked up in the server dictionary, so their text must match the keys
      /// the server sends.
      /// </summary>
      private const string CARRIER_PREF_SCAN_LOCATION_BARCODE_PICKUPS_DELIVERIES =
        "CARRIER_PREF_SCAN_LOCATION_BARCODE_PICKUPS_DELIVERIES";

      private const string CARRIER_PREF_ADVANCED_REQUIRE_PODNAME = "CARRIER_PREF_ADVANCED_REQUIRE_PODNAME";
      private const string CARRIER_PREF_ADVANCED_REQUIRE_PODSIG = "CARRIER_PREF_ADVANCED_REQUIRE_PODSIG";
      private const string CARRIER_PREF_ADVANCED_SHOW_CHARGES = "CARRIER_PREF_ADVANCED_SHOW_CHARGES";
      private const string CARRIER_PREF_DEVICE_EDITABLE_WGT_PCS_REF = "CARRIER_PREF_DEVICE_EDITABLE_WGT_PCS_REF";
      private const string CLAIM_ACTION_BATCH = "CLAIM_ACTION_BATCH";
      private const string CARRIER_PREF_ADVANCED_BARCODE_BATCH = "CARRIER_PREF_ADVANCED_BARCODE_BATCH";
      private const string CARRIER_PREF_ADVANCED_BARCODE_PIECES = "CARRIER_PREF_ADVANCED_BARCODE_PIECES";
      private const string CARRIER_PREF_CROSS_DOCK = "CARRIER_PREF_CROSS_DOCK";
      private const string CARRIER_PREF_UNDELIVERABLE_KEEP_TRIPID = "CARRIER_PREF_UNDELIVERABLE_KEEP_TRIPID";
      private const string CARRIER_PREF_UNDELIVERABLE_TOGGLE = "CARRIER_PREF_UNDELIVERABLE_TOGGLE";
      private const string CARRIER_PREF_SHOW_PALLETS = "carrier_pref_show_pallets";
      private const string CARRIER_PREF_TRIPID_PLUS_PIECE_COUNT = "CARRIER_PREF_TRIPID_PLUS_PIECE_COUNT";

      private static Dictionary<string, String> _Preferences;

      /// <summary>
      /// Before login the built-in English labels are used, so the reseller overrides cannot load
      /// the server preferences too early.
      /// </summary>
      public static string CancelString => Login.LoggedIn ? Modifications.Preferences.CancelString : "Cancel";
      /// <summary>
      /// Each read checks Login.LoggedIn again, so the labels switch as soon as the login state
      /// changes.
      /// </summary>
      public static string OkString => Login.LoggedIn ? Modifications.Preferences.OkString : "OK";
      public static string ErrorString => Login.LoggedIn ? Modifications.Preferences.ErrorString : "Error";
      public static string YesString => Login.LoggedIn ? Modifications.Preferences.YesString : "Yes";
      public static string NoString => Login.LoggedIn ? Modifications.Preferences.NoString : "No";
      public static string WarningString => Login.LoggedIn ? Modifications.Preferences.WarningString : "OK";

      /// <summary>
      /// Cached until ClearPreferences runs on logout.
      /// </summary>
      private static Dictionary<string, String> Prefs => _Preferences ?? (_Preferences = RemoteService.Preferences);

      public static void ClearPreferences()
      {
        // After this, the next read of any server-backed flag fetches the dictionary again.
        _Preferences = null;
      }

      private static bool BoolPreference(string preference)
      {
        // A missing key, or a null, empty or whitespace value, counts as false.
        if (Prefs.TryGetValue(preference, out string Value)
          && !string.IsNullOrWhiteSpace(Value))
        {
          // Numbers count as true when their integer part is non-zero. Example: "0.5" is false.
          // Other text is true when it starts with 'T', for example "true" or "t".
          if (float.TryParse(Value, out float Num))
          {
            // The cast truncates toward zero, so "1" and "-2.7" give true and "0.9" gives false.
            // Parsing follows the current culture.
            return (int) Num != 0;
          }
          // The first letter decides after trimming and upper-casing, so "tRuE" is true while
          // "yes" and "1x" are false.
          return (Value.Trim().ToUpper()[0] == 'T');
        }
        return false;
      }

      /// <summary>
      /// A reseller override can only switch a flag on. The server cannot switch it off.
      /// </summary>
      public static bool UseLocationBarcodes =>
        Modifications.Preferences.UseLocationBarcodes ||
        BoolPreference(CARRIER_PREF_SCAN_LOCATION_BARCODE_PICKUPS_DELIVERIES);
      /// <summary>
      /// Reading a flag whose override is false calls BoolPreference, which fetches the server list
      /// if it is not cached.
      /// </summary>
      public static bool RequiresPodName =>
        Modifications.Preferences.RequiresPodName || BoolPreference(CARRIER_PREF_ADVANCED_REQUIRE_PODNAME);
      public static bool RequiresSignature =>
        Modifications.Preferences.RequiresSignature || BoolPreference(CARRIER_PREF_ADVANCED_REQUIRE_PODSIG);

      /// <summary>
      /// This flag, like the others with no server key, reads only the reseller override and never
      /// touches the server list.
      /// </summary>
      public static bool RequiresReference => Modifications.Preferences.RequiresReference;

      public static bool ShowCharges =>
        Modifications.Preferences.ShowCharges || BoolPreference(CARRIER_PREF_ADVANCED_SHOW_CHARGES);

      public static bool ShowPallets =>
        Modifications.Preferences.ShowPallets || BoolPreference(CARRIER_PREF_SHOW_PALLETS);

      public static bool EditPiecesWeightReference =>
        Modifications.Preferences.EditPiecesWeightReference ||
        BoolPreference(CARRIER_PREF_DEVICE_EDITABLE_WGT_PCS_REF);

      public static bool PickupDeliveryByPieces =>
        Modifications.Preferences.PickupDeliveryByPieces || BoolPreference(CARRIER_PREF_ADVANCED_BARCODE_PIECES);

      public static bool PickupDeliveryByPieceNumber =>
        Modifications.Preferences.PickupDeliveryByPieceNumber || BoolPreference(CARRIER_PREF_TRIPID_PLUS_PIECE_COUNT);

      /// <summary>
      /// Either of two server keys switches batch mode on.
      /// </summary>
      public static bool BatchMode =>
        Modifications.Preferences.BatchMode || BoolPreference(CLAIM_ACTION_BATCH) ||
        BoolPreference(CARRIER_PREF_ADVANCED_BARCODE_BATCH);

      public static bool ScanBarcodeForUndeliverableReason =>
        Modifications.Preferences.ScanBarcodeForUndeliverableReason;

      /// <summary>
      /// This is the only flag here that is always false while logged out.
      /// </summary>
      public static bool CrossDock => Login.LoggedIn && (Modifications.Preferences.CrossDock || BoolPreference(CARRIER_PREF_CROSS_DOCK));

      public static bool UndeliverableKeepTripId =>
        Modifications.Preferences.UndeliverableKeepTripId ||
        BoolPreference(CARRIER_PREF_UNDELIVERABLE_KEEP_TRIPID);

      public static bool HideUndeliverableButton =>
        Modifications.Preferences.HideUndeliverableButton || BoolPreference(CARRIER_PREF_UNDELIVERABLE_TOGGLE);

      public static bool HidePiecesAndWeight => Modifications.Preferences.HidePiecesAndWeight;
      public static bool HideReference => Modifications.Preferences.HideReference;
    }
  }
}
