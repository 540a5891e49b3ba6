// Back-office replacement: the data the IDS web service keeps (accounts, users, preferences, zones,
// trips, GPS points), held in memory and loaded from the seed file at start. A Norleto bin is a trip whose
// reference is the bin's barcode; the trips in it, and the bins on a trailer, hold that barcode in Pallets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Service.Interfaces;

namespace Server
{
    public class User
    {
        public string UserId;
        public string Password;
        public string Name;
        /// <summary>The user's own preferences (e.g. FILTER, FAX), over the account's.</summary>
        public Dictionary<string, string> Preferences = new Dictionary<string, string>();
    }

    public class Account
    {
        public string AccountId;
        public string ResellerId;
        public List<User> Users = new List<User>();
        public Dictionary<string, string> Preferences = new Dictionary<string, string>();
        public List<string> Zones = new List<string>();
    }

    public class Address
    {
        public string Company = "";
        public string Suite = "";
        public string Street = "";
        public string City = "";
        public string Region = "";
        public string PostalCode = "";
        public string Country = "";
        public string Barcode = "";
        public string Zone = "";
        public string Phone = "";
        public string Contact = "";
        public string Note = "";
        public double Latitude;
        public double Longitude;

        public Address Copy() => (Address)MemberwiseClone();

        /// <summary>The address on one line: "12 Main St, Springfield, IL 62701, USA".</summary>
        public string Line => string.Join(", ", new[] { Street, City, (Region + " " + PostalCode).Trim(), Country }.Where(s => !string.IsNullOrWhiteSpace(s)));
    }

    public class Trip
    {
        public string TripId;
        public string AccountId;
        public string Driver = "";
        [JsonConverter(typeof(StringEnumConverter))]
        public STATUS Status = STATUS.DISPATCHED;
        public string ServiceLevel = "";
        public string PackageType = "";
        public decimal Pieces = 1;
        public decimal Weight;
        public string Reference = "";
        public string Pallets = "";
        public string BillingNote = "";
        public string CurrentZone = "";
        public decimal ChargeAmount;
        /// <summary>Charges that make up ChargeAmount, sent in the remote trip's fields of the same names.</summary>
        public decimal DeliveryAmount, WaitTimeAmount;
        /// <summary>In the seed: the keys of the places the trip goes from and to (their location barcodes).</summary>
        public string From;
        public string To;
        public Address Pickup = new Address();
        public Address Delivery = new Address();
        public DateTimeOffset ReadyTime;
        public DateTimeOffset DueTime;
        public DateTimeOffset PickupTime;
        public DateTimeOffset DeliveryTime;
        public DateTimeOffset UpdatedTime;
        public string PodName = "";
        public string Signature = "";
        public List<string> Assets = new List<string>();
    }

    public class GpsFix
    {
        public string AccountId;
        public string Driver;
        public DateTimeOffset Time;
        public double Latitude;
        public double Longitude;
    }

    /// <summary>The seed file's shape, and the whole of the server's state.</summary>
    public class Data
    {
        public Dictionary<string, Address> Places = new Dictionary<string, Address>();
        public List<Account> Accounts = new List<Account>();
        public List<Trip> Trips = new List<Trip>();
        [JsonIgnore] public List<GpsFix> Gps = new List<GpsFix>();

        public static Data Load(string seedFile)
        {
            var data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(seedFile));
            var now = DateTimeOffset.Now;

            foreach (var trip in data.Trips)
            {
                // A place's key is its location barcode, as in the "(CODE)" the app reads from the company name.
                if (trip.From != null) { trip.Pickup = data.Places[trip.From].Copy(); trip.Pickup.Barcode = trip.From; }
                if (trip.To != null) { trip.Delivery = data.Places[trip.To].Copy(); trip.Delivery.Barcode = trip.To; }
                // Seed trips carry no times: they are ready now and due in the hours that follow, in list order.
                if (trip.ReadyTime == default) trip.ReadyTime = now;
                if (trip.DueTime == default) trip.DueTime = now.AddHours(2 + data.Trips.IndexOf(trip) % 6);
                trip.UpdatedTime = now;
            }
            return data;
        }
    }
}
