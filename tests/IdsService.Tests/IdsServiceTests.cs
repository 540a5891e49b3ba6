using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Service.Interfaces;
using Xunit;
using Ids = IdsService.IdsService;

namespace IdsServiceTests
{
    /// <summary>
    /// Starts the back-office server (stubs/Server) on a free port with its seed, and sends this process's web
    /// requests through it as the proxy, as http_proxy does for the app; no URL of the client changes.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public readonly Server.Program Server;

        public ServerFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new Server.Program(port, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json"));
            Server.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public void Dispose() => Server.Stop();
    }

    public class IdsServiceTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture Fixture;

        public IdsServiceTests(ServerFixture fixture)
        {
            Fixture = fixture;
        }

        private class Claims : IClaims
        {
            public IList<string> TripIds { get; set; }
            public string Pod => "Pat Lee";
            public string Signature => "10^20^1,1,5,5";
            public int SignatureHeight => 10;
            public int SignatureWidth => 20;
            public DateTime PickupTime => DateTime.UtcNow;
        }

        private static Ids LogIn(string account, string user = "driver1", string password = "pass1")
        {
            var service = new Ids();
            Assert.Equal(CONNECTION_STATUS.OK, service.Login(account, user, password).Result.Item1);
            return service;
        }

        private static STATUS StatusOf(Ids service, string tripId) => service.GetTrip(tripId).Result.Item1.Status;

        [Fact]
        public void Login_accepts_the_password_and_refuses_a_wrong_one()
        {
            var service = new Ids();
            Assert.Equal(PING_STATUS.ONLINE, service.Ping().Result);
            Assert.Equal(CONNECTION_STATUS.BAD, service.Login("coral", "driver1", "wrong").Result.Item1);
            Assert.Equal("", service.AuthTokenAsString);

            var (status, user) = service.Login("CORAL", "driver1", "pass1").Result;
            Assert.Equal(CONNECTION_STATUS.OK, status);
            Assert.Equal("driver1", user.UserName);
            Assert.NotEqual("", service.AuthTokenAsString);
        }

        [Fact]
        public void Preferences_and_zones_are_the_accounts_and_users()
        {
            var service = LogIn("rbandh_metro");
            Assert.Equal("Metro", service.Preferences["RESELLER_ID"]);
            Assert.Equal("Required", service.Preferences["FAX"]);
            Assert.Equal(new[] { "HUB", "ROUTE1" }, service.GetZones().Result.Select(z => z.ZoneName));
            Assert.Equal("uplift", LogIn("lanvaria", "driver2", "pass2").GetPreferences().Result["FILTER"]);
        }

        [Fact]
        public void Trips_are_listed_per_driver_and_an_update_reaches_the_server()
        {
            var service = LogIn("coral");
            var (trips, ok) = service.GetTrips().Result;
            Assert.True(ok);
            Assert.Equal(new[] { "CO2001", "CO2002" }, trips.Select(t => t.TripId).OrderBy(id => id));

            var trip = trips.Single(t => t.TripId == "CO2002");
            Assert.Equal("88 River Road", trip.DeliveryAddressLine1);
            trip.Status = STATUS.DELIVERED;
            trip.PodName = "Ann Lee";
            Assert.Equal(UPDATE_STATUS.OK, service.UpdateTrip(trip, UPDATE_STATUS.UNKNOWN).Result);

            var (stored, found) = service.GetTrip("CO2002").Result;
            Assert.True(found);
            Assert.Equal(STATUS.DELIVERED, stored.Status);
            Assert.Equal("Ann Lee", stored.PodName);
            Assert.Equal(STATUS.DELIVERED, service.GetTrips().Result.Item1.Single(t => t.TripId == "CO2002").Status);
            Assert.False(service.GetTrip("NOSUCH").Result.Item2);

            var pickup = trips.Single(t => t.TripId == "CO2001");
            pickup.Weight = 2.5m;
            Assert.Equal(2.5m, service.UpdateDeviceTrips(new List<ITrip> { pickup }).Result.Single().Weight);
        }

        [Fact]
        public void Trips_are_found_at_a_location_and_in_a_container()
        {
            var service = LogIn("lanvaria");
            Assert.Contains(service.GetTripsAtLocation("ST501").Result, t => t.TripId == "LV6001");

            var (contents, container, status) = service.GetTripsInContainer("AUDRLV01").Result;
            Assert.Equal(CONTAINER_STATUS.AVAILABLE_FOR_SCANNING, status);
            Assert.Equal("LV6004", container);
            Assert.Equal(new[] { "LV6005", "LV6006" }, contents.Select(t => t.TripId).OrderBy(id => id));
            Assert.Equal(CONTAINER_STATUS.UNKNOWN, service.GetTripsInContainer("AUDRNONE").Result.Item3);
        }

        [Fact]
        public void Claims_statuses_new_trips_and_gps_change_the_servers_data()
        {
            var service = LogIn("appdemo");
            Assert.True(service.UpdateClaim(new Claims { TripIds = new[] { "AD1006" } }).Result);
            Assert.Equal(STATUS.PICKED_UP, StatusOf(service, "AD1006"));
            Assert.Equal("driver1", service.GetTrip("AD1006").Result.Item1.Driver);
            Assert.False(service.UpdateClaim(new Claims { TripIds = new[] { "NOSUCH" } }).Result);

            var update = new List<ITripStatus> { new TripStatus { TripId = "AD1001", Status = STATUS.DELIVERED, UpdateTime = DateTimeOffset.Now } };
            Assert.True(service.UpdateTripStatus(update).Result);
            Assert.Equal(STATUS.DELIVERED, StatusOf(service, "AD1001"));

            Assert.True(service.CreateTripFromBarcode("CX+77-(1)", 2, DateTimeOffset.Now, "Route: R1", "Route").Result);
            Assert.Contains(service.GetTrips().Result.Item1, t => t.TripId == "CX+77-(1)" && t.Pieces == 2);

            Assert.True(service.UpdateGps(new[] { new GpsPoint { Time = DateTimeOffset.Now, Latitude = 39.8, Longitude = -89.6 } }).Result);
            Assert.Contains(Fixture.Server.Store.Data.Gps, p => p.AccountId == "appdemo" && p.Latitude == 39.8);
        }

        private class TripStatus : ITripStatus
        {
            public string TripId { get; set; }
            public STATUS Status { get; set; }
            public DateTimeOffset UpdateTime { get; set; }
        }

        [Fact]
        public void Norleto_bins_go_on_and_off_trailers()
        {
            var service = LogIn("rbandh_metro");
            Assert.Equal(new[] { "PDOM0002", "PIMP0001" }, service.NorletoUnloadTrailerFindBins("PRO5551").Result.OrderBy(b => b));
            service.NorletoUnloadTrailer(new List<string> { "PIMP0001" }).Wait();
            Assert.Equal(new[] { "PDOM0002" }, service.NorletoUnloadTrailerFindBins("PRO5551").Result);

            service.NorletoUpdateEditCreateWithBin(new List<string> { "W5000001" }, "PIMP0009").Wait();
            Assert.Equal("PIMP0009", service.GetTrip("MT8007").Result.Item1.Pallets);
            Assert.True(service.NorletoLoadingTrailer("PRO7000", "Al Ray", 10, 20, "10^20^1,1", new List<string> { "PIMP0009" }).Result);
            Assert.Equal(new[] { "PIMP0009" }, service.NorletoUnloadTrailerFindBins("PRO7000").Result);
            Assert.True(service.NorletoDestructionTrailer("DT01", "Al Ray", 10, 20, "10^20^1,1", new List<string> { "PDOM0002" }).Result);
            Assert.Equal(new[] { "PDOM0002" }, service.NorletoUnloadTrailerFindBins("DT01").Result);
        }

        [Fact]
        public void Norleto_returns_waybills_assets_missing_shipments_and_rc_claims()
        {
            var service = LogIn("rbandh_metro");
            service.NorletoUpdateReturnsWithBin(new List<string> { "R2000001" }, "PIMP0001").Wait();
            var returned = service.GetTrip("MT8004").Result.Item1;
            Assert.Equal((STATUS.RETURN, "PIMP0001"), (returned.Status, returned.Pallets));

            Assert.True(service.NorletoForeignWaybill(new List<string> { "FWB100" }, new List<string> { "CAGE1", "CAGE2" }).Result);
            Assert.Contains(Fixture.Server.Store.Data.Trips, t => t.Reference == "FWB100" && t.Pallets == "CAGE1,CAGE2" && t.Status == STATUS.RETURN);

            Assert.True(service.NorletoUpdateAssets("rbandh_metro", "CTT8006", new[] { "L123", "T456" }).Result);
            Assert.False(service.NorletoUpdateAssets("rbandh_metro", "NOSUCH", new[] { "L123" }).Result);

            var open = service.GetTrips().Result.Item1;
            var missing = service.NorletoFindMissingShipments(open.Where(t => t.TripId != "MT8003").Select(t => t.Reference).ToList()).Result;
            Assert.Equal(("T1000003", "MT8003"), (missing.Single().Reference, missing.Single().TripId));

            Assert.True(service.NorletoUpdateRcClaim(new Claims { TripIds = new[] { "MT8005" } }).Result);
            Assert.Equal(STATUS.CLAIMED, StatusOf(service, "MT8005"));
        }
    }
}
