using System;
using System.Collections.Generic;
using System.Linq;
using CommsDb.Abstracts;
using Service.Interfaces;
using SQLite;
using Utils;

namespace CommsDb.Database
{
    public partial class Db<TClient, TAuthToken, TRemoteTrip>
    {
        /// <summary>
        /// The device's settings, kept as the single row CONFIGURATION_ID. Config hands out a copy
        /// read from the database; a change is kept once the copy is assigned back.
        /// </summary>
        public class Configuration
        {
            [PrimaryKey]
            public int Id { get; set; } = CONFIGURATION_ID;

            public string AccountId { get; set; } = "";
            public string UserName { get; set; } = "";
            public string Password { get; set; } = "";
            public string AlternateUserName { get; set; } = "";

            /// <summary>
            /// Seconds between polls for trips.
            /// </summary>
            public ushort PollingInterval { get; set; } = DEFAULT_POLLING_INTERVAL_IN_SECONDS;

            /// <summary>
            /// The working hours (both included) and days; a new device works every hour of every day.
            /// </summary>
            public byte StartHour { get; set; }
            public byte EndHour { get; set; } = 23;
            public byte[] ByteActiveDays { get; set; } = Enum.GetValues(typeof(DateTimeExtensions.WEEK_DAY)).Cast<byte>().ToArray();

            public IEnumerable<DateTimeExtensions.WEEK_DAY> ActiveDays => ByteActiveDays.Select(d => (DateTimeExtensions.WEEK_DAY)d);

            public bool PickupDeliveriesLandscape { get; set; }
            public bool ClaimsLandscape { get; set; }
            public bool LanvariaAuditLandscape { get; set; }

            public byte VisibilityFilter { get; set; }
            public byte Sort1Filter { get; set; }
            public byte Sort2Filter { get; set; }
            public byte Mode { get; set; }
            public byte ManualScan { get; set; }

            public bool InstallNeeded { get; set; }
            public string ClaimsZoneFilter { get; set; } = "";
        }

        /// <summary>
        /// One priced item of a trip, taken from the amounts in the trip's original data.
        /// </summary>
        public class Charge
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            [Indexed]
            public string TripId { get; set; }

            public string Label { get; set; }
            public decimal Value { get; set; }
        }

        public class TripStatus : ITripStatus
        {
            public string TripId { get; set; }
            public STATUS Status { get; set; }
            public DateTimeOffset UpdateTime { get; set; }
        }

        /// <summary>
        /// A trip update waiting to go to the server, oldest Id first. Status is the answer to the
        /// last attempt, handed back to AIService.UpdateTrip on the next one.
        /// </summary>
        private class OutTrip
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }

            [Indexed]
            public string TripId { get; set; }

            public string TripAsJson { get; set; }
            public UPDATE_STATUS Status { get; set; }
        }

        /// <summary>
        /// A GPS fix waiting to go to the server, oldest Id first.
        /// </summary>
        private class GpsRow : GpsPoint
        {
            [PrimaryKey, AutoIncrement]
            public int Id { get; set; }
        }

        private class Zone : AIZone
        {
        }

        private class Claims : IClaims
        {
            /// <summary>
            /// The token the screen claimed with; the service sends the claim with its own.
            /// </summary>
            public string AuthToken { get; set; }

            public IList<string> TripIds { get; set; }
            public string Pod { get; set; }
            public string Signature { get; set; }
            public int SignatureHeight { get; set; }
            public int SignatureWidth { get; set; }
            public DateTime PickupTime { get; set; }
        }
    }
}
