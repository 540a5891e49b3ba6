/*
 * Keeps login details, screen orientation choices and the working period in the stored
 * configuration, and decides whether the present time falls inside that period. Each setter reads
 * the configuration, changes its fields and writes the whole of it back. InActivePeriod first
 * tests the current hour against the start and end hours, and today against the active days.
 * Failing that, it walks forward through TwoWeeks to the next active day and returns the time
 * until its start hour. The shorter overloads drop the remaining time or read the stored
 * configuration.
 */
using System;
using IdsService;
using System.Linq;
using Utils;
using CommsDb.Database;
using static CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Settings
    {
      /// <summary>
      /// This value lives only in memory. SaveLogin stores its own pollingInterval argument in the
      /// configuration, not this field.
      /// </summary>
      public static int PollingInterval = 15;

      /// <summary>
      /// Two weeks in a row, so searching forward from today wraps past Sunday without any index
      /// arithmetic.
      /// </summary>
      private static readonly DateTimeExtensions.WEEK_DAY[] TwoWeeks = new[]
      {
        DateTimeExtensions.WEEK_DAY.MONDAY,
        DateTimeExtensions.WEEK_DAY.TUESDAY,
        DateTimeExtensions.WEEK_DAY.WEDNESDAY,
        DateTimeExtensions.WEEK_DAY.THURSDAY,
        DateTimeExtensions.WEEK_DAY.FRIDAY,
        DateTimeExtensions.WEEK_DAY.SATURDAY,
        DateTimeExtensions.WEEK_DAY.SUNDAY,
        DateTimeExtensions.WEEK_DAY.MONDAY,
        DateTimeExtensions.WEEK_DAY.TUESDAY,
        DateTimeExtensions.WEEK_DAY.WEDNESDAY,
        DateTimeExtensions.WEEK_DAY.THURSDAY,
        DateTimeExtensions.WEEK_DAY.FRIDAY,
        DateTimeExtensions.WEEK_DAY.SATURDAY,
        DateTimeExtensions.WEEK_DAY.SUNDAY
      };

      public static bool PickupDeliveriesLandscape
      {
        get => Database.Config.PickupDeliveriesLandscape;
        set
        {
          Configuration Config = Database.Config;
          Config.PickupDeliveriesLandscape = value;
          Database.Config = Config;
        }
      }

      public static bool ClaimsLandscape
      {
        get => Database.Config.ClaimsLandscape;
        set
        {
          Configuration Config = Database.Config;
          Config.ClaimsLandscape = value;
          Database.Config = Config;
        }
      }

      public static bool LanvariaAuditLandscape
      {
        get => Database.Config.LanvariaAuditLandscape;
        set
        {
          Configuration Config = Database.Config;
          Config.LanvariaAuditLandscape = value;
          Database.Config = Config;
        }
      }

      public static void GetLoginDefaults(out string accountId, out string userName)
      {
        Configuration Config = Database.Config;

        accountId = Config.AccountId;
        userName = Config.UserName;
      }

      public static void GetLoginDefaults(out string accountId, out string userName, out string password)
      {
        Configuration Config = Database.Config;

        accountId = Config.AccountId;
        userName = Config.UserName;
        password = Config.Password;
      }

      /// <summary>
      /// Shares the account id with the main login and differs only in the user name.
      /// </summary>
      public static void GetLoginAlternateDefaults(out string accountId, out string userName)
      {
        Configuration Config = Database.Config;

        accountId = Config.AccountId;
        userName = Config.AlternateUserName;
      }

      /// <summary>
      /// All values go onto one read of the configuration and are written back with a single
      /// assignment, with activeDays stored as given.
      /// </summary>
      public static void SaveLogin(string accountId, string userName, string password, ushort pollingInterval, byte startHour, byte endHour, byte[] activeDays)
      {
        Configuration Config = Database.Config;
        Config.AccountId = accountId;
        Config.UserName = userName;
        Config.Password = password;
        Config.PollingInterval = pollingInterval;

        Config.StartHour = startHour;
        Config.EndHour = endHour;
        Config.ByteActiveDays = activeDays;

        Database.Config = Config;
      }

      public static void SaveAlternateLogin(string userName)
      {
        Configuration Config = Database.Config;
        Config.AlternateUserName = userName;
        Database.Config = Config;
      }

      /// <summary>
      /// Returns true with TimeSpan.MinValue while active, otherwise false with the wait until the
      /// next start hour.
      /// </summary>
      public static bool InActivePeriod(Configuration config, out TimeSpan timeRemaining)
      {
        DateTime Now = DateTime.Now;
        int Hour = Now.Hour;
        DateTimeExtensions.WEEK_DAY Day = Now.ToWeekDay();

        // The end hour counts as included. Example: 8 to 17 is active until 17:59.
        if (Hour >= config.StartHour && Hour <= config.EndHour)
        {
          if (config.ActiveDays.Any(d => d == Day))
          {
            timeRemaining = TimeSpan.MinValue;
            return true;
          }
        }

        int FirstDayIndex;

        // Finds today's position in the first week, so the search below still has up to a further
        // week ahead of it.
        for (FirstDayIndex = 0; FirstDayIndex < TwoWeeks.Length; FirstDayIndex++)
        {
          if (Day == TwoWeeks[FirstDayIndex])
          {
            break;
          }
        }

        // Today still counts when its start hour is yet to come.
        int NextDay = Hour < config.StartHour ? FirstDayIndex : FirstDayIndex + 1;

        // Example: Saturday is index 5, so at 10:00 with a start hour of 8 the search begins at
        // Sunday, index 6.
        for (int Index = NextDay; Index < TwoWeeks.Length; Index++)
        {
          DateTimeExtensions.WEEK_DAY NextDayAsWeekDay = TwoWeeks[Index];

          if (config.ActiveDays.Any(activeDay => activeDay == NextDayAsWeekDay))
          {
            // Example: on Friday at 20:00, with a start hour of 8 and Monday the next active day,
            // this gives 3 × 24 + 8 − 20 = 60 hours.
            timeRemaining = TimeSpan.FromHours((Index - FirstDayIndex) * 24 + config.StartHour) - Now.TimeOfDay;
            // Example: on Monday at 06:30 with a start hour of 8 and Monday active, Monday is
            // found at its own index and the result is 8 − 6.5 = 1.5 hours.
            return false;
          }
        }

        // MaxValue means no day is active.
        timeRemaining = TimeSpan.MaxValue;

        return false;
      }

      public static bool InActivePeriod(Configuration config)
      {
        // The remaining time is discarded.
        return InActivePeriod(config, out _);
      }

      public static bool InActivePeriod()
      {
        // Reads the stored configuration on each call.
        return InActivePeriod(Database.Config);
      }
    }
  }
}
