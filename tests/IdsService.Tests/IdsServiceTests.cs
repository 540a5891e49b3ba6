/*
 * Integration tests that call IdsService against the back-office server started by ServerFixture.
 * xUnit builds one ServerFixture for the class before its first test and disposes it after the
 * last. Every test therefore talks to the same running server and seed data, and changes a test
 * makes, such as a delivered trip or an unloaded bin, stay visible to tests that run later. Each
 * test logs in through LogIn, calls the service, blocks on .Result, and checks either the
 * service's own reads or the server's store directly.
 */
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
        /// <summary>
        /// Public so tests can inspect the server's store directly, as the GPS and foreign-waybill
        /// checks do.
        /// </summary>
        public readonly Server.Program Server;

        public ServerFixture()
        {
            // Binding port 0 makes the OS choose a free loopback port; the port is read and the
            // listener released so the server can bind it.
            var Probe = new TcpListener(IPAddress.Loopback, 0);
            Probe.Start();
            var Port = ((IPEndPoint)Probe.LocalEndpoint).Port;
            Probe.Stop();
            // seed.json is looked up in the base directory of the running AppDomain, next to the
            // test assembly.
            Server = new Server.Program(Port, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json"));
            Server.Start();
            // DefaultWebProxy is process-wide, so from here on every WebRequest in this test
            // process goes through the server.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port);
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

        /// <summary>
        /// Gives fixed POD and signature values; only TripIds is set per test, and PickupTime is
        /// read fresh on every access.
        /// </summary>
        private class Claims : IClaims
        {
            public IList<string> TripIds { get; set; }
            public string Pod => "Pat Lee";
            public string Signature => "10^20^1,1,5,5";
            public int SignatureHeight => 10;
            public int SignatureWidth => 20;
            public DateTime PickupTime => DateTime.UtcNow;
        }

        /// <summary>
        /// Fails the test at once unless login is OK, so every later call in a test runs logged in.
        /// </summary>
        private static Ids LogIn(string account, string user = "driver1", string password = "pass1")
        {
            var Service = new Ids();
            Assert.Equal(CONNECTION_STATUS.OK, Service.Login(account, user, password).Result.Item1);
            return Service;
        }

        /// <summary>
        /// Blocks on the task and reads Status from the trip in Item1.
        /// </summary>
        private static STATUS StatusOf(Ids service, string tripId) => service.GetTrip(tripId).Result.Item1.Status;

        [Fact]
        public void LoginAcceptsThePasswordAndRefusesAWrongOne()
        {
            var Service = new Ids();
            Assert.Equal(PING_STATUS.ONLINE, Service.Ping().Result);
            // A wrong password must give BAD and leave the token empty.
            Assert.Equal(CONNECTION_STATUS.BAD, Service.Login("coral", "driver1", "wrong").Result.Item1);
            Assert.Equal("", Service.AuthTokenAsString);

            // The account is given in capitals here, and login must still succeed.
            var (Status, User) = Service.Login("CORAL", "driver1", "pass1").Result;
            Assert.Equal(CONNECTION_STATUS.OK, Status);
            Assert.Equal("driver1", User.UserName);
            Assert.NotEqual("", Service.AuthTokenAsString);
        }

        [Fact]
        public void PreferencesAndZonesAreTheAccountsAndUsers()
        {
            var Service = LogIn("rbandh_metro");
            Assert.Equal("Metro", Service.Preferences["RESELLER_ID"]);
            Assert.Equal("Required", Service.Preferences["FAX"]);
            Assert.Equal(new[] { "HUB", "ROUTE1" }, Service.GetZones().Result.Select(Z => Z.ZoneName));
            // FILTER is read through a separate GetPreferences call, for another account and user.
            Assert.Equal("uplift", LogIn("lanvaria", "driver2", "pass2").GetPreferences().Result["FILTER"]);
        }

        [Fact]
        public void TripsAreListedPerDriverAndAnUpdateReachesTheServer()
        {
            var Service = LogIn("coral");
            var (Trips, Ok) = Service.GetTrips().Result;
            Assert.True(Ok);
            // The ids are sorted before comparing, so the server's order is not part of the check.
            Assert.Equal(new[] { "CO2001", "CO2002" }, Trips.Select(T => T.TripId).OrderBy(Id => Id));

            var Trip = Trips.Single(T => T.TripId == "CO2002");
            Assert.Equal("88 River Road", Trip.DeliveryAddressLine1);
            Trip.Status = STATUS.DELIVERED;
            Trip.PodName = "Ann Lee";
            // The update is sent with UNKNOWN as the previous update status.
            Assert.Equal(UPDATE_STATUS.OK, Service.UpdateTrip(Trip, UPDATE_STATUS.UNKNOWN).Result);

            var (Stored, Found) = Service.GetTrip("CO2002").Result;
            Assert.True(Found);
            Assert.Equal(STATUS.DELIVERED, Stored.Status);
            Assert.Equal("Ann Lee", Stored.PodName);
            // The change must show in both GetTrip and GetTrips, and an unknown id must give false
            // in Item2.
            Assert.Equal(STATUS.DELIVERED, Service.GetTrips().Result.Item1.Single(T => T.TripId == "CO2002").Status);
            Assert.False(Service.GetTrip("NOSUCH").Result.Item2);

            var Pickup = Trips.Single(T => T.TripId == "CO2001");
            Pickup.Weight = 2.5m;
            // The returned list must carry the new weight of 2.5.
            Assert.Equal(2.5m, Service.UpdateDeviceTrips(new List<ITrip> { Pickup }).Result.Single().Weight);
        }

        [Fact]
        public void TripsAreFoundAtALocationAndInAContainer()
        {
            var Service = LogIn("lanvaria");
            Assert.Contains(Service.GetTripsAtLocation("ST501").Result, T => T.TripId == "LV6001");

            // Item1 holds the trips inside, Item2 the container's own trip id and Item3 the
            // status; an unknown code gives UNKNOWN.
            var (Contents, Container, Status) = Service.GetTripsInContainer("AUDRLV01").Result;
            Assert.Equal(CONTAINER_STATUS.AVAILABLE_FOR_SCANNING, Status);
            Assert.Equal("LV6004", Container);
            Assert.Equal(new[] { "LV6005", "LV6006" }, Contents.Select(T => T.TripId).OrderBy(Id => Id));
            Assert.Equal(CONTAINER_STATUS.UNKNOWN, Service.GetTripsInContainer("AUDRNONE").Result.Item3);
        }

        [Fact]
        public void ClaimsStatusesNewTripsAndGpsChangeTheServersData()
        {
            var Service = LogIn("appdemo");
            // A claim must mark the trip PICKED_UP and set Driver to the logged-in user; a claim
            // for an unknown id must return false.
            Assert.True(Service.UpdateClaim(new Claims { TripIds = new[] { "AD1006" } }).Result);
            Assert.Equal(STATUS.PICKED_UP, StatusOf(Service, "AD1006"));
            Assert.Equal("driver1", Service.GetTrip("AD1006").Result.Item1.Driver);
            Assert.False(Service.UpdateClaim(new Claims { TripIds = new[] { "NOSUCH" } }).Result);

            var Update = new List<ITripStatus> { new TripStatus { TripId = "AD1001", Status = STATUS.DELIVERED, UpdateTime = DateTimeOffset.Now } };
            Assert.True(Service.UpdateTripStatus(Update).Result);
            Assert.Equal(STATUS.DELIVERED, StatusOf(Service, "AD1001"));

            // The barcode with +, - and brackets must become the trip id unchanged, with the
            // quantity 2 as Pieces.
            Assert.True(Service.CreateTripFromBarcode("CX+77-(1)", 2, DateTimeOffset.Now, "Route: R1", "Route").Result);
            Assert.Contains(Service.GetTrips().Result.Item1, T => T.TripId == "CX+77-(1)" && T.Pieces == 2);

            Assert.True(Service.UpdateGps(new[] { new GpsPoint { Time = DateTimeOffset.Now, Latitude = 39.8, Longitude = -89.6 } }).Result);
            // The GPS point is checked in the server's store, where it must be stored under the
            // account appdemo.
            Assert.Contains(Fixture.Server.Store.Data.Gps, P => P.AccountId == "appdemo" && P.Latitude == 39.8);
        }

        private class TripStatus : ITripStatus
        {
            public string TripId { get; set; }
            public STATUS Status { get; set; }
            public DateTimeOffset UpdateTime { get; set; }
        }

        [Fact]
        public void NorletoBinsGoOnAndOffTrailers()
        {
            var Service = LogIn("rbandh_metro");
            // PRO5551 starts with two bins; after PIMP0001 is unloaded, only PDOM0002 is left.
            Assert.Equal(new[] { "PDOM0002", "PIMP0001" }, Service.NorletoUnloadTrailerFindBins("PRO5551").Result.OrderBy(B => B));
            Service.NorletoUnloadTrailer(new List<string> { "PIMP0001" }).Wait();
            Assert.Equal(new[] { "PDOM0002" }, Service.NorletoUnloadTrailerFindBins("PRO5551").Result);

            // The bin is set on MT8007, the trip whose reference is W5000001.
            Service.NorletoUpdateEditCreateWithBin(new List<string> { "W5000001" }, "PIMP0009").Wait();
            Assert.Equal("PIMP0009", Service.GetTrip("MT8007").Result.Item1.Pallets);
            // After loading, PIMP0009 is listed under PRO7000; the destruction trailer DT01 is
            // checked with the same find call.
            Assert.True(Service.NorletoLoadingTrailer("PRO7000", "Al Ray", 10, 20, "10^20^1,1", new List<string> { "PIMP0009" }).Result);
            Assert.Equal(new[] { "PIMP0009" }, Service.NorletoUnloadTrailerFindBins("PRO7000").Result);
            Assert.True(Service.NorletoDestructionTrailer("DT01", "Al Ray", 10, 20, "10^20^1,1", new List<string> { "PDOM0002" }).Result);
            Assert.Equal(new[] { "PDOM0002" }, Service.NorletoUnloadTrailerFindBins("DT01").Result);
        }

        [Fact]
        public void NorletoReturnsWaybillsAssetsMissingShipmentsAndRcClaims()
        {
            var Service = LogIn("rbandh_metro");
            Service.NorletoUpdateReturnsWithBin(new List<string> { "R2000001" }, "PIMP0001").Wait();
            var Returned = Service.GetTrip("MT8004").Result.Item1;
            // Returning R2000001 with a bin must set RETURN and Pallets on its trip MT8004.
            Assert.Equal((STATUS.RETURN, "PIMP0001"), (Returned.Status, Returned.Pallets));

            Assert.True(Service.NorletoForeignWaybill(new List<string> { "FWB100" }, new List<string> { "CAGE1", "CAGE2" }).Result);
            // The waybill must become a new trip with its bins joined by a comma, so CAGE1 and
            // CAGE2 give "CAGE1,CAGE2".
            Assert.Contains(Fixture.Server.Store.Data.Trips, T => T.Reference == "FWB100" && T.Pallets == "CAGE1,CAGE2" && T.Status == STATUS.RETURN);

            Assert.True(Service.NorletoUpdateAssets("rbandh_metro", "CTT8006", new[] { "L123", "T456" }).Result);
            Assert.False(Service.NorletoUpdateAssets("rbandh_metro", "NOSUCH", new[] { "L123" }).Result);

            var Open = Service.GetTrips().Result.Item1;
            // Every open trip's reference except MT8003's is sent, so exactly T1000003 of MT8003
            // must come back as missing.
            var Missing = Service.NorletoFindMissingShipments(Open.Where(T => T.TripId != "MT8003").Select(T => T.Reference).ToList()).Result;
            Assert.Equal(("T1000003", "MT8003"), (Missing.Single().Reference, Missing.Single().TripId));

            Assert.True(Service.NorletoUpdateRcClaim(new Claims { TripIds = new[] { "MT8005" } }).Result);
            // An RC claim must mark the trip CLAIMED, whereas UpdateClaim gave PICKED_UP.
            Assert.Equal(STATUS.CLAIMED, StatusOf(Service, "MT8005"));
        }
    }
}
