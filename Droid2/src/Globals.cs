/*
 * Holds the shared database and remote service, both created lazily on first use, and the
 * per-reseller table in Modifications. Each Property adds itself to one list when it is
 * constructed. After login, the reseller id from the server's preferences picks the matching
 * Property. That Property's overrides, options panel and programs then decide which radio buttons
 * show, what each opens and which mode is the default. Logging out clears the cached reseller,
 * overrides and match flags, so the next login works them out again. The selector subclasses of
 * ProgramEntry choose their fragment type from the preferences each time it is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Droid2.Fragments._Customers.DaldeVia;
using Droid2.Fragments._Customers.LanreZo;
using Droid2.Fragments._Customers.Metro;
using Droid2.Fragments._Customers.Lanvaria;
using Droid2.Fragments.Customers.Intermountain;
using Droid2.Fragments.Customers.Metro;
using Droid2.Fragments.Customers.Lanvaria;
using Droid2.Fragments.Customers.Priority;
using Droid2.Fragments.Standard;
using Droid2.Fragments.Standard.Claims.CrossDockFragment;
using Droid2.Fragments.Standard.Claims.StandardFragment;
using Droid2.Fragments.Standard.PickupDeliveries;
using Utils;
using ClaimsStandard = Droid2.Fragments.Standard.Claims.StandardFragment.ClaimsStandard;
using IntermountainDeliveriesByPieces = Droid2.Fragments.Customers.Intermountain.IntermountainDeliveriesByPieces;
using BellaDor = Droid2.Fragments._Standard_Customers.Lanvaria.BellaDor.BellaDor;
using BellaDorPickups = Droid2.Fragments._Customers.Lanvaria.BellaDor.BellaDorPickups;
using Thread = System.Threading.Thread;

namespace Droid2
{
  public static partial class Globals
  {
    private static IdsDatabase _Database;
    private static IdsService.IdsService _RemoteService;
    public static bool DisableNewTripSound;
    public static bool DisableDeletedTripSound;
    public static bool DisableNotifications;

    /// <summary>
    /// Compares all four ARGB channels, so two different ColorDrawable objects with the same colour
    /// count as equal.
    /// </summary>
    public static bool IsEqual(this ColorDrawable c1, ColorDrawable c2)
    {
      Color CD1 = c1.Color;
      Color CD2 = c2.Color;

      return
        (CD1.A == CD2.A) &&
        (CD1.R == CD2.R) &&
        (CD1.G == CD2.G) &&
        (CD1.B == CD2.B);
    }

    /// <summary>
    /// Loads the drawable with this resource id through the main activity.
    /// </summary>
    public static Drawable Color(int resourceColour)
    {
      return ContextCompat.GetDrawable(Debug.Activity, resourceColour);
    }

    /// <summary>
    /// Created on first read with RemoteService attached, so reading Database also creates
    /// RemoteService.
    /// </summary>
    public static IdsDatabase Database => _Database ?? (_Database = new IdsDatabase(IdsDatabase.DB_NAME) { Service = RemoteService });
    public static IdsService.IdsService RemoteService => _RemoteService ?? (_RemoteService = new IdsService.IdsService());

    /// <summary>
    /// Can only be set, and it sets both trip-sound switches at once.
    /// </summary>
    public static bool DisableTripSounds
    {
      set
      {
        DisableDeletedTripSound = DisableNewTripSound = value;
      }
    }

    /// <summary>
    /// Sleeps on a thread-pool thread, so awaiting this pauses the caller without blocking the
    /// caller's thread.
    /// </summary>
    public static async Task Wait(int delayMilliseconds)
    {
      await Task.Run(() =>
      {
        Thread.Sleep(delayMilliseconds);
      });
    }
  }

  public static partial class Globals
  {
    public static bool GpsEnabled = true;

    public static class Modifications
    {
      /// <summary>
      /// Reseller ids. The Property constructor trims and upper-cases them, so their case here does
      /// not matter when they are matched.
      /// </summary>
      private const string LANREZO = "LanreZo";
      private const string LANVARIA_TEST = "LANVARIATest";
      private const string LANVARIA = "LANVARIA";
      /// <summary>
      /// BELLADOR, CAGE and ALWAYS_HIDDEN are filter names, compared with the login Filter in
      /// EnableModifications, and BELLADOR also in OnLogin.
      /// </summary>
      private const string BELLADOR = "uplift";
      private const string METRO = "Metro";
      private const string CAGE = "Cage";
      private const string PRIORITY = "Priority";
      private const string PRIORITY_TEST = "PriorityTest";
      /// <summary>
      /// An entry with this filter gets a button only when filtering is off or the login Filter
      /// contains this exact name. It can still be opened by mode through Program.
      /// </summary>
      private const string ALWAYS_HIDDEN = "~Always Hidden~";

      /// <summary>
      /// A single button id shared by all always-hidden entries. HideAll skips it, so it never
      /// turns visible.
      /// </summary>
      private const int ALWAYS_HIDDEN_BUTTON = Resource.Id.hiddenButton;

      private static string _ResellerId;
      private static List<Property> _Properties;
      private static PreferenceOverrides _Preferences;

      public const int DEFAULT_LAYOUT = Resource.Id.pickupDeliveries;

      private static void OnLogin()
      {
        // Only runs when Filter equals the BELLADOR value, ignoring case. The default entry then
        // moves from the first Lanvaria program to the fifth one in that list.
        if (Strings.Compare(Filter, BELLADOR, StringComparison.OrdinalIgnoreCase) == 0)
        {
          ProgramEntry[] Programs = IsLanvaria.AllowedPrograms;

          // These indexes point into the Lanvaria array as declared below, so reordering that
          // array changes which entry becomes the default.
          Programs[0].IsDefault = false;
          Programs[4].IsDefault = true;
        }
      }

      /// <summary>
      /// The Property constructor fills this list. Static field initialisers run in textual order,
      /// so the list follows the declaration order below.
      /// </summary>
      private static List<Property> Properties => _Properties ?? (_Properties = new List<Property>());
      public static string ResellerId
      {
        get
        {
          if (string.IsNullOrWhiteSpace(_ResellerId))
          {
            // Read once from the server preferences and trimmed. A blank id is read again on each
            // access.
            _ResellerId = Globals.RemoteService.Preferences["RESELLER_ID"].Trim();
          }
          return _ResellerId;
        }
      }
      public static string UpperCaseResellerId => ResellerId.ToUpper();
      /// <summary>
      /// Exact match on the upper-cased id. Example: an id that no Property has falls back to the
      /// Property with an empty id, DefaultProgramsProperty.
      /// </summary>
      private static Property ResellerProperty => GetResellerProperty(UpperCaseResellerId) ?? GetResellerProperty("");

      public static string UpdateLocation => ResellerProperty.UpdateLocation;

      public static bool LoggedIn
      {
        set
        {
          if (value)
          {
            // OnLogin handlers touch views, so they run on the UI thread. Setting the value to
            // false forgets the reseller and its overrides.
            Debug.Activity.RunOnUiThread(() =>
            {
              // Every registered handler runs, not only the matching reseller's, and each handler
              // decides for itself whether to act.
              foreach (var Property in Properties)
              {
                Property.OnLogin?.Invoke();
              }
            });
          }
          else
          {
            // Logged out: the next login reads its reseller and its overrides again.
            _ResellerId = null;
            _Preferences = null;
            Property.Reset();
          }
        }
      }

      public static PreferenceOverrides Preferences
      {
        get
        {
          if (_Preferences != null)
          {
            return _Preferences;
          }

          // Cached after the first read until logging out, so the next login reads its reseller's
          // overrides.
          _Preferences = ResellerProperty.PreferenceOverrides ?? new PreferenceOverrides();

          return _Preferences;
        }
      }

      public static OperatingMode.OPERATING_MODE DefaultProgramMode
      {
        get
        {
          var resellerProperty = ResellerProperty;

          // UNDEFINED comes back when no Property is found or its program list is empty.
          if (resellerProperty == null || resellerProperty.AllowedPrograms.Length == 0)
          {
            return OperatingMode.OPERATING_MODE.UNDEFINED;
          }

          // Example: for Lanvaria the first entry has IsDefault set, so LANVARIA_RETURNS is
          // returned. With no default flagged, the first entry is used.
          ProgramEntry DefaultProgram = resellerProperty.AllowedPrograms.Where(A => A.IsDefault).FirstOrDefault() ?? resellerProperty.AllowedPrograms[0];

          return DefaultProgram.Mode;
        }
      }

      public static bool NoModifications => Property.NoModifications;

      /// <summary>
      /// A case-sensitive comparison. Callers pass the upper-cased id, which matches the
      /// constructor's upper-casing.
      /// </summary>
      private static Property GetResellerProperty(string resellerId) => Properties.FirstOrDefault(property => resellerId == property.ResellerId);

      /// <summary>
      /// Per-reseller captions and behaviour switches. Any field a reseller does not set keeps the
      /// default given here. Example: PriorityPreferenceOverrides changes OkString to "Yes" and
      /// CancelString to "No".
      /// </summary>
      public class PreferenceOverrides
      {
        public bool EnableFilter;

        public string CancelString = "Cancel";
        public string OkString = "OK";
        public string ErrorString = "Error";
        public string YesString = "Yes";
        public string NoString = "No";
        public string WarningString = "OK";

        public bool UseLocationBarcodes = false;
        public bool RequiresPodName = false;
        public bool RequiresSignature = false;
        public bool ShowCharges = false;
        public bool EditPiecesWeightReference = false;
        public bool PickupDeliveryByPieces = false;
        public bool PickupDeliveryByPieceNumber = false;
        public bool RequireAcceptanceForDeliveries = false;
        public bool BatchMode = false;
        public bool ScanBarcodeForUndeliverableReason = false;
        public bool CrossDock = false;
        public bool UndeliverableKeepTripId = false;
        public bool HideUndeliverableButton = false;
        public bool ShowPallets = false;
        public bool RequiresReference = false;
        public bool HidePiecesAndWeight = false;
        public bool HideReference = false;
      }

      /// <summary>
      /// Links an operating mode to the fragment type that runs it and the radio button that
      /// selects it. Filter is a comma-separated list that EnableModifications compares with the
      /// login Filter when EnableFilter is on. IsDefault marks the entry DefaultProgramMode
      /// chooses.
      /// </summary>
      public class ProgramEntry
      {
        public OperatingMode.OPERATING_MODE Mode;
        /// <summary>
        /// Virtual, so the selector subclasses below can choose the type each time it is read.
        /// </summary>
        public virtual Type Program { get; set; }
        public int RadioButton;
        public string Filter = "";
        public bool IsDefault;
      }

      private static void RadioButtonOnClick(object sender, EventArgs eventArgs)
      {
        if (sender is RadioButton RB)
        {
          // Tag holds the mode number that EnableModifications stored, narrowed back to the enum's
          // byte.
          byte Mode = (byte)((int)(RB.Tag));
          Debug.Activity.RunMenuOption((OperatingMode.OPERATING_MODE)Mode);
        }
      }

      public static AFragment Program(OperatingMode.OPERATING_MODE mode)
      {
        // Each call creates a new fragment from the first entry with this mode, or returns null
        // when the reseller has none or the type is not an AFragment. Activator needs a public
        // parameterless constructor.
        return
          ResellerProperty.AllowedPrograms.Where(allowedMode => allowedMode.Mode == mode).Select(allowedMode => Activator.CreateInstance(allowedMode.Program) as AFragment)
            .FirstOrDefault();
      }

      /// <summary>
      /// One reseller's configuration. Each instance adds itself to Properties, and it converts
      /// implicitly to bool through Value, which is true when it belongs to the logged-in reseller.
      /// </summary>
      public class Property
      {
        /// <summary>
        /// Static, so one result is shared by all instances: whether no reseller matched, worked
        /// out once until Reset.
        /// </summary>
        private static bool NoModificationsChecked;
        private static bool _NoModifications;

        /// <summary>
        /// HasValue caches Value for each instance until Reset.
        /// </summary>
        private bool HasValue;
        private bool _Value;
        public readonly ProgramEntry[] AllowedPrograms;
        internal readonly int OptionsPanel;
        internal readonly PreferenceOverrides PreferenceOverrides;
        internal readonly string ResellerId;
        internal readonly string UpdateLocation;
        internal Action OnLogin;

        public bool Value
        {
          get
          {
            if (!HasValue)
            {
              HasValue = true;
              // Example: a server id " abc" is trimmed and upper-cased to "ABC", so it matches a
              // Property built with "Abc".
              _Value = UpperCaseResellerId == ResellerId;

              if (_Value)
              {
                OperatingMode.OPERATING_MODE CurrentMode = OperatingMode.Mode;

                // On a match, a current mode that is not among this reseller's programs is
                // replaced by its first program, which OperatingMode.Mode also saves.
                if (AllowedPrograms.All(allowedMode => allowedMode.Mode != CurrentMode))
                {
                  OperatingMode.Mode = AllowedPrograms[0].Mode;
                }
              }
            }

            return _Value;
          }
        }

        public static bool NoModifications
        {
          get
          {
            if (!NoModificationsChecked)
            {
              NoModificationsChecked = true;
              // Evaluates Value through the implicit conversion, so the first call also runs the
              // mode check of each Property it reaches. Any stops at the first match.
              _NoModifications = !Properties.Any(prop => prop);
            }

            return _NoModifications;
          }
        }

        public Property(string resellerId, int optionsPanel, string updateLocation, PreferenceOverrides preferenceOverrides, ProgramEntry[] allowed = null, Action onLogin = null)
        {
          // Trim and ToUpper throw when the id or the update location is null.
          ResellerId = resellerId.Trim().ToUpper();
          UpdateLocation = updateLocation.Trim();

          Properties.Add(this);
          PreferenceOverrides = preferenceOverrides;

          OptionsPanel = optionsPanel;
          // A null list falls back to DefaultPrograms.
          AllowedPrograms = allowed ?? DefaultPrograms;
          OnLogin = onLogin;
        }

        public static implicit operator bool(Property prop) => prop.Value;

        /// <summary>
        /// Forgets which reseller matched, so Value and NoModifications are worked out again.
        /// </summary>
        internal static void Reset()
        {
          NoModificationsChecked = false;

          foreach (Property Property in Properties)
          {
            Property.HasValue = false;
          }
        }
      }

      public static Property IsDemo => IsTesting;

      /// <summary>
      /// Declared before IsDaldeVia, so the array already exists when that Property's initialiser
      /// reads it.
      /// </summary>
      private static readonly ProgramEntry[] DaldeViaPrograms =
      {
        new ProgramEntry
        {
          Mode = OperatingMode.OPERATING_MODE.DRIVER_PICKUP,
          Program = typeof(DaldeViaDriverPickup),
          RadioButton = Resource.Id.driverPickup
        },
        new ProgramEntry
        {
          Mode = OperatingMode.OPERATING_MODE.CLAIMS_STANDARD,
          Program = typeof(ClaimsStandard),
          RadioButton = Resource.Id.claimsStandard
        },
        new ProgramEntry
        {
          Mode = OperatingMode.OPERATING_MODE.CROSS_DOCK,
          Program = typeof(CrossDock),
          RadioButton = Resource.Id.DockTransfer
        }
      };

      /// <summary>
      /// OnLoggedIn and DefaultPrograms are declared further down. Static field initialisers run in
      /// textual order, so both are still null when this line runs: OnLoggedIn is read when a login
      /// calls it.
      /// </summary>
      public static Property IsDaldeVia = new Property("DaldeVia", DEFAULT_LAYOUT, "DaldeVia", new PreferenceOverrides{}, DaldeViaPrograms, () => OnLoggedIn());

      /// <summary>
      /// The first entry is a DriverPickupSelector, which works out its fragment type when it is
      /// read, so no Program is set here.
      /// </summary>
      private static readonly ProgramEntry[] DanDravodorPrograms =
      {
        new DriverPickupSelector
        {
          Mode = OperatingMode.OPERATING_MODE.DRIVER_PICKUP,
          RadioButton = Resource.Id.driverPickup
        },
        new ProgramEntry
        {
          Mode = OperatingMode.OPERATING_MODE.CLAIMS_STANDARD,
          Program = typeof(ClaimsStandard),
          RadioButton = Resource.Id.claimsStandard
        },
        new ProgramEntry
        {
          Mode = OperatingMode.OPERATING_MODE.CROSS_DOCK,
          Program = typeof(CrossDock),
          RadioButton = Resource.Id.DockTransfer
        }
      };
      /// <summary>
      /// The reseller id matched here and the update location folder are separate values.
      /// </summary>
      public static Property IsDanDravodor = new Property("Dravodor", DEFAULT_LAYOUT, "DanDravodor", new PreferenceOverrides{ }, DanDravodorPrograms, () => OnLoggedIn());

      private static readonly ProgramEntry[] IntermountainPrograms =
      {
        new IntermountainDriverPickupSelector
        {
          Mode = OperatingMode.OPERATING_MODE.INTERMOUNTAIN_PICKUP,
          RadioButton = Resource.Id.driverPickup
        },
        new ProgramEntry
        {
          Mode = OperatingMode.OPERATING_MODE.CLAIMS_STANDARD,
          Program = typeof(ClaimsStandard),
          RadioButton = Resource.Id.claimsStandard
        },
        new ProgramEntry
        {
          Mode = OperatingMode.OPERATING_MODE.CROSS_DOCK,
          Program = typeof(CrossDock),
          RadioButton = Resource.Id.DockTransfer
        }
      };
      public static Property IsIntermountain = new Property("IntExp", DEFAULT_LAYOUT, "InterMountain", new PreferenceOverrides{}, IntermountainPrograms, () => OnLoggedIn());

      /// <summary>
      /// EnableFilter is on, so EnableModifications shows a button only when its entry's Filter
      /// shares a name with the login Filter.
      /// </summary>
      public static Property IsLanreZo = new Property(LANREZO, Resource.Id.LanreZo, "LanreZo", 
          new PreferenceOverrides
          {
            PickupDeliveryByPieces = true,
            UseLocationBarcodes = true,
            ScanBarcodeForUndeliverableReason = true,
            RequiresPodName = true,
            RequiresSignature = true,
            HidePiecesAndWeight = true,
            EditPiecesWeightReference = false,
            HideReference = false,
            EnableFilter = true
          },
          new []
          {
            new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANREZO_SCAN1_SCAN2, Program = typeof(Scan1Scan2), RadioButton = Resource.Id.scan1Scan2 },
            new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANREZO_BELLADOR_PICKUPS, Program = typeof(Droid2.Fragments._Customers.LanreZo.LanreZoScan1), RadioButton = ALWAYS_HIDDEN_BUTTON, Filter= ALWAYS_HIDDEN },
            new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANREZO_BELLADOR_AUDIT, Program = typeof(Droid2.Fragments._Customers.LanreZo.LanreZoScan2), RadioButton = ALWAYS_HIDDEN_BUTTON, Filter= ALWAYS_HIDDEN }
          });

      /// <summary>
      /// Takes OnLogin, which runs at any login because LoggedIn invokes every handler. OnLogin
      /// edits the entries of IsLanvaria.
      /// </summary>
      public static Property IsLanvariaTest = new Property(LANVARIA_TEST, Resource.Id.Lanvaria, "LANVARIATest", 
        new PreferenceOverrides
        {
          PickupDeliveryByPieces = true,
          UseLocationBarcodes = true,
          ScanBarcodeForUndeliverableReason = true,
          RequiresPodName = true,
          RequiresSignature = true,
          HidePiecesAndWeight = true,
          EditPiecesWeightReference = false,
          HideReference = false,
          EnableFilter = true
        }, 
        new []
        {
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_RETURNS, Program = typeof(LanvariaDsdDeliveries), RadioButton = Resource.Id.LanvariaDsdDeliveries, IsDefault = true},
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_AUDIT, Program = typeof(LanvariaAudit), RadioButton = Resource.Id.LanvariaAudit },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_CLAIMS, Program = typeof(LanvariaClaims), RadioButton = Resource.Id.LanvariaClaims },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_CROSS_DOCK, Program = typeof(CrossDock), RadioButton = Resource.Id.LanvariaCrossDock }, 
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_BELLADOR, Program = typeof(BellaDor), RadioButton = Resource.Id.LanvariaStartTrack, Filter= BELLADOR },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_BELLADOR_PICKUPS, Program = typeof(BellaDorPickups), RadioButton = ALWAYS_HIDDEN_BUTTON, Filter= ALWAYS_HIDDEN },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_BELLADOR_AUDIT, Program = typeof(Fragments._Customers.Lanvaria.BellaDor.BellaDorAudit), RadioButton = ALWAYS_HIDDEN_BUTTON, Filter= ALWAYS_HIDDEN }
        }, OnLogin);

      /// <summary>
      /// OnLogin edits these entries by index: [0] is LANVARIA_RETURNS and [4] is
      /// LANVARIA_BELLADOR.
      /// </summary>
      public static Property IsLanvaria = new Property(LANVARIA, Resource.Id.Lanvaria, "LANVARIA",
        new PreferenceOverrides
        {
          PickupDeliveryByPieces = true,
          UseLocationBarcodes = true,
          ScanBarcodeForUndeliverableReason = true,
          RequiresPodName = true,
          RequiresSignature = true,
          HidePiecesAndWeight = true,
          EditPiecesWeightReference = false,
          HideReference = false,
          EnableFilter = true
        },
        new[]
        {
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_RETURNS, Program = typeof(LanvariaDsdDeliveries), RadioButton = Resource.Id.LanvariaDsdDeliveries, IsDefault = true},
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_AUDIT, Program = typeof(LanvariaAudit), RadioButton = Resource.Id.LanvariaAudit },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_CLAIMS, Program = typeof(ClaimsStandard), RadioButton = Resource.Id.LanvariaClaims },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_CROSS_DOCK, Program = typeof(CrossDock), RadioButton = Resource.Id.LanvariaCrossDock },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_BELLADOR, Program = typeof(BellaDor), RadioButton = Resource.Id.LanvariaStartTrack, Filter= BELLADOR },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_BELLADOR_PICKUPS, Program = typeof(BellaDorPickups), RadioButton = ALWAYS_HIDDEN_BUTTON, Filter= ALWAYS_HIDDEN },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.LANVARIA_BELLADOR_AUDIT, Program = typeof(Fragments._Customers.Lanvaria.BellaDor.BellaDorAudit), RadioButton = ALWAYS_HIDDEN_BUTTON, Filter= ALWAYS_HIDDEN }
        }
      );

      /// <summary>
      /// EnableFilter is off, so every entry whose button is found gets shown, including those with
      /// the CAGE filter.
      /// </summary>
      public static Property IsMetro = new Property(METRO, Resource.Id.Metro, "Metro",
        new PreferenceOverrides
        {
          PickupDeliveryByPieces = true,
          UseLocationBarcodes = true,
          ScanBarcodeForUndeliverableReason = true,
          HideUndeliverableButton = true,
          EnableFilter = false
        },
        new []
        {
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.METRO_DRIVER_VERIFICATION, Program = typeof(MetroDriverVerification), RadioButton = Resource.Id.metroDriverVerification},
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.METRO_WAREHOUSE_SCAN, Program = typeof(MetroWarehouseScan), RadioButton = Resource.Id.metroWarehouseScan},
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.METRO_DSD_DELIVERIES, Program = typeof(MetroDsdDeliveries), RadioButton = Resource.Id.metroDsdDeliveries }, 
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.METRO_CLAIMS, Program = typeof(ClaimsStandard), RadioButton = Resource.Id.metroClaims }, 
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.METRO_BUILD, Program = typeof(MetroBuild), RadioButton = Resource.Id.metroBuild }, 
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.METRO_LOAD, Program = typeof(MetroLoad), RadioButton = Resource.Id.metroLoad }, 
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.METRO_UNLOAD, Program = typeof(MetroUnload), RadioButton = Resource.Id.metroUnload },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.METRO_CREATE_EDIT, Program = typeof(MetroCreateEdit), RadioButton = Resource.Id.metroCreateEdit, Filter= CAGE },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.METRO_DESTRUCTION_TRAILER, Program = typeof(DestructionTrailer), RadioButton = Resource.Id.metroDestructionTrailer, Filter= CAGE },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.METRO_FOREIGN_WAYBILL, Program = typeof(MetroForeignWaybill), RadioButton = Resource.Id.metroForeignWaybill, Filter= CAGE },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.METRO_RC_CLAIM, Program = typeof(MetroRcClaim), RadioButton = Resource.Id.metroRcClaim, Filter= CAGE },
          new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.METRO_TOTE_PICKUP, Program = typeof(MetroTotePickup), RadioButton = Resource.Id.metroTotePickup }
        }
      );

      /// <summary>
      /// Shared by IsPriority and IsPriorityTest.
      /// </summary>
      private static readonly ProgramEntry[] PriorityPrograms =
      {
        new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.PRIORITY_DELIVERIES, Program = typeof(PriorityDeliveries), RadioButton = Resource.Id.priorityDeliveries},
        new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.PRIORITY_PICKUP_BY_BARCODE, Program = typeof(PriorityPickupByBarcode), RadioButton = Resource.Id.priorityPickupByBarcode},
        new ProgramEntry{ Mode = OperatingMode.OPERATING_MODE.CLAIMS_STANDARD, Program = typeof(PriorityClaims), RadioButton = Resource.Id.priorityClaims}
      };

      /// <summary>
      /// One overrides object shared by both properties, so changing a field here changes both.
      /// </summary>
      private static readonly PreferenceOverrides PriorityPreferenceOverrides = new PreferenceOverrides
      {
        UseLocationBarcodes = true,
        BatchMode = true,
        OkString = "Yes",
        CancelString = "No"
      };

      public static Property IsPriority = new Property(PRIORITY, Resource.Id.Priority, "Priority", PriorityPreferenceOverrides, PriorityPrograms);

      public static Property IsPriorityTest = new Property(PRIORITY_TEST, Resource.Id.Priority, "PriorityTest", PriorityPreferenceOverrides, PriorityPrograms);

      /// <summary>
      /// The comma-separated login filter. SplitFilters lower-cases and trims each part, while
      /// OnLogin compares the whole string, ignoring case.
      /// </summary>
      public static string Filter = "";
      public static string Fax = "";

      /// <summary>
      /// Declared before DefaultProgramsProperty, IsTesting and IsCoral, which read it when they
      /// are constructed.
      /// </summary>
      private static readonly ProgramEntry[] DefaultPrograms =
      {
        new DriverPickupSelector {Mode = OperatingMode.OPERATING_MODE.DRIVER_PICKUP, RadioButton = Resource.Id.driverPickup},
        new ProgramEntry {Mode = OperatingMode.OPERATING_MODE.CLAIMS_STANDARD, Program = typeof(ClaimsStandard), RadioButton = Resource.Id.claimsStandard},
        new ProgramEntry { Mode = OperatingMode.OPERATING_MODE.CROSS_DOCK, Program = typeof(CrossDock), RadioButton = Resource.Id.DockTransfer }
      };

      private static readonly Action OnLoggedIn = () =>
        {
          // A missing cross-dock button is ignored. Otherwise the button is shown only when
          // Globals.Preferences.CrossDock is on, and set to Gone when it is off.
          RadioButton CrossDockCheck = Debug.Activity.FindViewById<RadioButton>(Resource.Id.DockTransfer);

          if (CrossDockCheck != null)
          {
            CrossDockCheck.Visibility = Globals.Preferences.CrossDock ? ViewStates.Visible : ViewStates.Gone;
          }
        };

      /// <summary>
      /// The empty id makes this the fallback that ResellerProperty uses. Its Value is true only
      /// when the server's reseller id is blank.
      /// </summary>
      private static Property DefaultProgramsProperty = new Property("", DEFAULT_LAYOUT, "", new PreferenceOverrides(), DefaultPrograms, OnLoggedIn);

      public static Property IsTesting = new Property("AppDemo", DEFAULT_LAYOUT, "AppDemo", new PreferenceOverrides(), DefaultPrograms, OnLoggedIn);
      public static Property IsCoral = new Property("Coral", DEFAULT_LAYOUT, "Coral", new PreferenceOverrides(), DefaultPrograms, OnLoggedIn);

      /// <summary>
      /// Example: " Cage ,X" gives "cage" and "x", and an empty string gives a single empty entry.
      /// </summary>
      internal static string[] SplitFilters(string filter) => filter.ToLower().Split(',').Select(F => F.Trim()).ToArray();

      public static void SetMode(OperatingMode.OPERATING_MODE mode)
      {
        // Checks this mode's radio button in every Property whose options panel is found, not only
        // the logged-in one. The break stops each Property after its first entry with this mode.
        Debug.Activity.RunOnUiThread(() =>
        {
          foreach (Property Property in Properties)
          {
            foreach (ProgramEntry AllowedMode in Property.AllowedPrograms)
            {
              if (AllowedMode.Mode == mode)
              {
                View Panel = Debug.Activity.FindViewById(Property.OptionsPanel);

                if (Panel != null)
                {
                  RadioButton RB = Panel.FindViewById<RadioButton>(AllowedMode.RadioButton);

                  if (RB != null)
                  {
                    RB.Checked = true;
                  }
                  break;
                }
              }
            }
          }
        });
      }

      /// <summary>
      /// Hides the default layout and every options panel, and makes every program button visible
      /// again except the shared always-hidden one.
      /// </summary>
      public static void HideAll()
      {
        Debug.Activity.RunOnUiThread(() =>
        {
          Debug.Activity.FindViewById(DEFAULT_LAYOUT).Visibility = ViewStates.Gone;

          foreach (Property Property in Properties)
          {
            View LayoutRoot = Debug.Activity.FindViewById(Property.OptionsPanel);

            if (LayoutRoot != null)
            {
              LayoutRoot.Visibility = ViewStates.Gone;
            }

            // Buttons a login filter hid show again for the next login, whose filter may differ.
            foreach (ProgramEntry Entry in Property.AllowedPrograms.Where(E => E.RadioButton != ALWAYS_HIDDEN_BUTTON))
            {
              View RB = Debug.Activity.FindViewById(Entry.RadioButton);

              if (RB != null)
              {
                RB.Visibility = ViewStates.Visible;
              }
            }
          }
        });
      }

      /// <summary>
      /// Shows the options panel of the first Property whose Value is true. It falls back to the
      /// default layout and DefaultPrograms when none matches or that panel is missing. Each button
      /// that passes the filter gets the click handler, carries its mode in Tag and is checked when
      /// its mode is the current one. The other buttons are hidden.
      /// </summary>
      public static void EnableModifications()
      {
        Debug.Activity.RunOnUiThread(() =>
        {
          View LayoutRoot = null;
          ProgramEntry[] AllowedPrograms = null;

          foreach (Property Property in Properties)
          {
            // Evaluating Value may switch OperatingMode.Mode to this reseller's first program, so
            // OMMode is read only after this loop.
            if (Property)
            {
              LayoutRoot = Debug.Activity.FindViewById(Property.OptionsPanel);
              AllowedPrograms = Property.AllowedPrograms;
              break;
            }
          }

          if (LayoutRoot == null)
          {
            LayoutRoot = Debug.Activity.FindViewById(DEFAULT_LAYOUT);
            AllowedPrograms = DefaultPrograms;
          }

          LayoutRoot.Visibility = ViewStates.Visible;

          var OMMode = OperatingMode.Mode;
          bool ModeSet = false;
          var Filters = SplitFilters(Filter);
          bool EnableFilter = Preferences.EnableFilter;

          foreach (var AllowedMode in AllowedPrograms)
          {
            var RB = Debug.Activity.FindViewById<RadioButton>(AllowedMode.RadioButton);

            if (RB != null)
            {
              // Example: a login Filter "cage" shows entries whose Filter is "Cage" and hides
              // those with an empty Filter. With an empty login Filter, only entries with an empty
              // Filter are shown.
              if (!EnableFilter || Filters.Intersect(SplitFilters(AllowedMode.Filter)).Any())
              {
                // Removed first, so a second login does not attach the handler twice.
                RB.Click -= RadioButtonOnClick;
                RB.Click += RadioButtonOnClick;
                RB.Tag = (int)(byte)AllowedMode.Mode;

                bool Selected = OMMode == AllowedMode.Mode;

                RB.Checked = Selected;
                if (Selected)
                {
                  ModeSet = true;
                }
              }
              else
              {
                // Stays hidden until HideAll makes it visible again.
                RB.Visibility = ViewStates.Gone;
              }
            }
          }

          if (!ModeSet)
          {
            // When no shown button matched the current mode, the mode falls to the first program,
            // even if that entry's button was filtered out. Setting it also checks the button
            // through SetMode.
            OperatingMode.Mode = AllowedPrograms[0].Mode;
          }
        });
      }
    }

    /// <summary>
    /// Program is chosen from Preferences.PickupDeliveryByPieceNumber each time it is read.
    /// Assignments are ignored, so object initialisers leave it unset.
    /// </summary>
    public class DriverPickupSelector : Modifications.ProgramEntry
    {
      public override Type Program
      {
        get => Preferences.PickupDeliveryByPieceNumber ? typeof(DeliveriesByPieceNumber) : typeof(DriverPickup);
        set
        {
        }
      }
    }

    /// <summary>
    /// Works like DriverPickupSelector, choosing between the two Intermountain fragment types.
    /// </summary>
    public class IntermountainDriverPickupSelector : Modifications.ProgramEntry
    {
      public override Type Program
      {
        get => Preferences.PickupDeliveryByPieceNumber ? typeof(IntermountainDeliveriesPieceNumber) : typeof(IntermountainDeliveriesByPieces);
        set
        {
        }
      }
    }
  }
}
