/*
 * Keeps the selected operating mode and scan mode, caches each in memory and saves changes to the
 * database configuration as bytes. Mode falls back first to the stored config and then, once
 * logged in, to the reseller's default program. Setting Mode also checks the matching radio button
 * through Modifications.SetMode. Program creates the fragment registered for the current mode.
 */
using Droid2.Fragments.Standard;
using static CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2
{
  public static partial class Globals
  {
    public static class OperatingMode
    {
      public enum MANUAL_SCAN : byte
      {
        AUTOMATIC_SCAN,
        MANUAL_SCAN,
        UNDEFINED
      }

      /// <summary>
      /// Stored in the config as a byte, so the values depend on position. Inserting a member
      /// shifts every later stored mode.
      /// </summary>
      public enum OPERATING_MODE : byte
      {
        UNDEFINED,
        DRIVER_PICKUP,
        CLAIMS_STANDARD,
        METRO_WAREHOUSE_SCAN,
        METRO_DRIVER_VERIFICATION,
        METRO_DSD_DELIVERIES,
        METRO_CLAIMS,
        PRIORITY_PICKUP_BY_BARCODE,
        PRIORITY_DELIVERIES,
        CROSS_DOCK,
        METRO_RETURNS,
        INTERMOUNTAIN_PICKUP,
        LANVARIA_RETURNS,
        LANVARIA_CLAIMS,
        LANVARIA_CROSS_DOCK,
        LANVARIA_AUDIT,
        BLANK,
        METRO_BUILD,
        METRO_LOAD,
        METRO_UNLOAD,
        METRO_CREATE_EDIT,
        METRO_DESTRUCTION_TRAILER,
        METRO_FOREIGN_WAYBILL,
        METRO_RC_CLAIM,
        LANVARIA_BELLADOR,
        LANVARIA_BELLADOR_PICKUPS,
        LANVARIA_BELLADOR_AUDIT,
        LANREZO_SCAN1_SCAN2,
        LANREZO_BELLADOR_PICKUPS,
        LANREZO_BELLADOR_AUDIT,
        METRO_TOTE_PICKUP,

        // Another name for the Priority deliveries program, where leaving Priority pickup by
        // barcode goes. A member added after this one needs an explicit value.
        SINGLE_SCAN_FORM_ANY = PRIORITY_DELIVERIES
      }

      private static OPERATING_MODE _Mode = OPERATING_MODE.UNDEFINED;
      private static MANUAL_SCAN _ManualScan = MANUAL_SCAN.UNDEFINED;

      public static AFragment Program => Modifications.Program(Mode);

      public static OPERATING_MODE Mode
      {
        get
        {
          // The config is read only while the cache holds UNDEFINED, so a stored UNDEFINED is read
          // again on every access.
          if (_Mode == OPERATING_MODE.UNDEFINED)
          {
            _Mode = (OPERATING_MODE)Database.Config.Mode;
          }

          OPERATING_MODE Result = _Mode;

          if (Result == OPERATING_MODE.UNDEFINED && Login.LoggedIn)
          {
            // The default is cached in memory only and is not written to the config.
            _Mode = Result = Modifications.DefaultProgramMode;
          }

          return Result;
        }
        set
        {
          _Mode = value;

          // The configuration is read, changed and written back as a whole.
          Configuration Config = Database.Config;
          Config.Mode = (byte)value;
          Database.Config = Config;

          Modifications.SetMode(value);
        }
      }

      public static MANUAL_SCAN ManualScan
      {
        get
        {
          // A stored UNDEFINED is read from the database again on each access.
          if (_ManualScan != MANUAL_SCAN.UNDEFINED) return _ManualScan;

          byte Scan = Database.Config.ManualScan;

          _ManualScan = (MANUAL_SCAN)Scan;

          return (MANUAL_SCAN)Scan;
        }
        set
        {
          _ManualScan = value;

          Configuration Config = Database.Config;
          Config.ManualScan = (byte)value;
          Database.Config = Config;
        }
      }
    }
  }
}
