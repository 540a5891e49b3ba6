/*
 * Holds the trip list's visibility filter and its two sort keys, each cached in a static field and
 * stored as a byte in the shared configuration. A getter reads the configuration only while its
 * cached value is UNDEFINED, then casts the byte to the enum and caches it. A setter updates the
 * cache, reads the configuration, changes one field, writes the configuration back and then raises
 * OnVisibilityChange or OnFilterChange.
 */
using System;
using IdsService;
using CommsDb.Database;
using static Droid2.Globals;
using static CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Filters
    {
      public enum OPTION
      {
        /// <summary>
        /// The misspelled name is part of the enum as declared.
        /// </summary>
        VISABILITY,
        PRIMARY_SORT,
        SECONDARY_SORT
      }

      /// <summary>
      /// The byte read from the configuration is cast straight to this enum, so a stored 0 gives
      /// ALL, while UNDEFINED marks the cache as not yet loaded.
      /// </summary>
      public enum VISIBILITY
      {
        ALL,
        PICKUP,
        DELIVERY,
        NEW,
        UNDEFINED
      }

      public enum SORT
      {
        STATUS,
        ID,
        DUE,
        ACCOUNT_ID,
        ACCOUNT_NUMBER,
        COMPANY,
        REFERENCE,
        NEW,
        SERVICE_LEVEL,
        UNDEFINED
      }

      private static VISIBILITY _Visibility = VISIBILITY.UNDEFINED;
      private static SORT _PrimarySort = SORT.UNDEFINED;
      private static SORT _SecondarySort = SORT.UNDEFINED;

      public static VISIBILITY Visibility
      {
        get
        {
          // A stored value of UNDEFINED is read from the database again on every call.
          if (_Visibility != VISIBILITY.UNDEFINED) return _Visibility;

          byte Vis = Database.Config.VisibilityFilter;

          _Visibility = (VISIBILITY)Vis;

          return (VISIBILITY)Vis;
        }
        set
        {
          _Visibility = value;

          // Listeners are called after the value is cached and saved, so a handler that reads
          // Visibility sees the new value.
          Configuration Config = Database.Config;
          Config.VisibilityFilter = (byte) value;
          Database.Config = Config;
          OnVisibilityChange?.Invoke(value);
        }
      }

      public static SORT PrimarySort
      {
        get
        {
          // Example: a stored Sort1Filter of 2 casts to DUE, which is cached, so later reads skip
          // the database.
          if (_PrimarySort != SORT.UNDEFINED) return _PrimarySort;

          byte SortBy = Database.Config.Sort1Filter;

          _PrimarySort = (SORT)SortBy;

          return (SORT)SortBy;
        }
        set
        {
          _PrimarySort = value;

          Configuration Config = Database.Config;

          // The preference is saved first and listeners are notified afterwards.
          Config.Sort1Filter = (byte) value;
          Database.Config = Config;
          OnFilterChange?.Invoke(OPTION.PRIMARY_SORT, value);
        }
      }

      public static SORT SecondarySort
      {
        get
        {
          if (_SecondarySort != SORT.UNDEFINED) return _SecondarySort;

          byte Secondary = Database.Config.Sort2Filter;

          _SecondarySort = (SORT)Secondary;

          return (SORT)Secondary;
        }
        set
        {
          _SecondarySort = value;

          Configuration Config = Database.Config;
          Config.Sort2Filter = (byte) value;
          Database.Config = Config;
          // Both sort keys share OnFilterChange, and the OPTION argument tells a handler which key
          // changed.
          OnFilterChange?.Invoke(OPTION.SECONDARY_SORT, value);
        }
      }

      /// <summary>
      /// These are plain delegate fields. Assigning with = replaces any earlier listener, and both
      /// stay null until set, which the setters allow for with ?.Invoke.
      /// </summary>
      public static Action<OPTION, SORT> OnFilterChange;
      public static Action<VISIBILITY> OnVisibilityChange;
    }
  }
}
