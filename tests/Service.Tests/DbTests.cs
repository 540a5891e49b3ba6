/*
 * Tests the local trip store over FakeService. Polls must merge remote trips and report change
 * flags, and queued updates and GPS points must wait while the service is offline and go out once
 * it answers. Settings must persist when the same file is reopened. Each test gets its own file
 * name, reopens it through Open to act as a restart, and deletes it in Dispose. Cycle forces every
 * queued timed job to run once, and Poll runs one trip check and captures the notification it
 * raises.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CommsDb.Database;
using Service.Interfaces;
using Xunit;

namespace ServiceTesting
{
    public class DbTests : IDisposable
    {
        /// <summary>
        /// xUnit makes one instance per test, so each test gets its own file; "N" gives 32 hex
        /// digits without dashes.
        /// </summary>
        private readonly string Name = "DbTests-" + Guid.NewGuid().ToString("N");

        /// <summary>
        /// Opening twice with the same Name reaches the same file, which is how a reopen or restart
        /// is tested.
        /// </summary>
        private Db<FakeClient, string, object> Open(FakeService service) => new Db<FakeClient, string, object>(Name) { Service = service };

        /// <summary>
        /// Removes the .db3 file from the Personal folder after each test.
        /// </summary>
        public void Dispose() => File.Delete(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Name + ".db3"));

        private static Db<FakeClient, string, object>.Trip NewTrip(string id, STATUS status, string json = "") =>
            new Db<FakeClient, string, object>.Trip { TripId = id, Status = status, Pieces = 2, OriginalDataAsJSON = json };

        /// <summary>
        /// Runs every job in the service's queue once, as the app's timer does, and waits for them.
        /// </summary>
        private static void Cycle(FakeService service)
        {
            foreach (var E in service.EventQueue.OfType<ITimedEvent>())
            {
                // Setting each timed job's due time one second in the past makes it run on this
                // cycle.
                E.DueTime = DateTime.Now.AddSeconds(-1);
            }
            service.CycleEventQueue();
            // SpinUntil returns false after 5000 ms, so a job that stays disabled fails the test.
            Assert.True(SpinWait.SpinUntil(() => service.EventQueue.All(e => !e.Disabled), 5000));
        }

        private static (int, bool, bool, bool) Poll(Db<FakeClient, string, object> db)
        {
            (int, bool, bool, bool) Result = default;
            var Done = new ManualResetEventSlim();
            // The callback is replaced on every call and stores the four values it receives.
            db.OnNotifyTripChange = (count, hasNew, hasModify, hasDelete) => { Result = (count, hasNew, hasModify, hasDelete); Done.Set(); };
            // Waits for any check already running to end, so the call below starts a new one.
            Assert.True(SpinWait.SpinUntil(() => !db.InCheckForTrips, 5000));
            db.CheckForTrips();
            Assert.True(Done.Wait(5000));
            return Result;
        }

        [Fact]
        public void ConfigSurvivesAReopen()
        {
            var Db = Open(new FakeService());
            var Config = Db.Config;
            Config.UserName = "driver";
            Config.PollingInterval = 30;
            // Days are stored as bytes; 0 and 4 must read back as MONDAY and FRIDAY.
            Config.ByteActiveDays = new byte[] { 0, 4 };
            Db.Config = Config;

            var Again = Open(new FakeService()).Config;
            Assert.Equal("driver", Again.UserName);
            Assert.Equal(30, Again.PollingInterval);
            Assert.Equal("MONDAY,FRIDAY", string.Join(",", Again.ActiveDays));
        }

        [Fact]
        public void PollMergesTripsWithChangeFlagsAndCharges()
        {
            var Service = new FakeService();
            var Db = Open(Service);
            // Only waitTimeAmount 5.5 must produce a charge; totalAmount 9 and miscAmount 0 add
            // none.
            Service.RemoteTrips["A"] = NewTrip("A", STATUS.DISPATCHED, "{\"waitTimeAmount\": 5.5, \"totalAmount\": 9, \"miscAmount\": 0}");
            Service.RemoteTrips["B"] = NewTrip("B", STATUS.PICKED_UP);

            Assert.Equal((2, true, false, false), Poll(Db));
            // Polling the same data again must report no change.
            Assert.Equal((2, false, false, false), Poll(Db));
            var Charge = Assert.Single(Db.GetChargesForTrip("A"));
            Assert.Equal(("Wait Time", 5.5m), (Charge.Label, Charge.Value));

            Service.RemoteTrips["A"] = NewTrip("A", STATUS.PICKED_UP);
            Service.RemoteTrips.Remove("B");
            Service.RemoteTrips["C"] = NewTrip("C", STATUS.DELIVERED);
            // A changed, B removed and C added as DELIVERED give a count of 1, since C falls
            // outside the default filter. A's charge must also go, because its new JSON is empty.
            Assert.Equal((1, false, true, true), Poll(Db));
            Assert.Empty(Db.GetChargesForTrip("A"));

            // A failed call changes nothing.
            Service.Offline = true;
            // No notification is waited for here; the test waits only for the check to end.
            Assert.True(SpinWait.SpinUntil(() => !Db.InCheckForTrips, 5000));
            Db.CheckForTrips();
            Assert.True(SpinWait.SpinUntil(() => !Db.InCheckForTrips, 5000));
            Assert.Equal(new[] { "A" }, Db.Trips.Select(t => t.TripId));
        }

        [Fact]
        public void APollAfterTheDriverOpensATripKeepsItOutOfNewOnly()
        {
            var Service = new FakeService();
            var Db = Open(Service);
            Db.LoggedIn = true;
            Service.RemoteTrips["A"] = NewTrip("A", STATUS.DISPATCHED);
            Poll(Db);

            // Read and marked undeliverable on the device; the server keeps neither mark.
            var Trip = Db.Trips.Single();
            Trip.ReadByDriver = true;
            Trip.UndeliverableMode = UNDELIVERABLE_MODE.KEEP_TRIP;
            Db.UpdateTrip(Trip);
            Cycle(Service);
            // The one update must reach the service before the next poll.
            Assert.Single(Service.Updates);

            Assert.Equal((1, false, false, false), Poll(Db));
            Trip = Db.Trips.Single();
            // Both device-only marks must survive a poll that brings the trip back without them.
            Assert.Equal((true, UNDELIVERABLE_MODE.KEEP_TRIP), (Trip.ReadByDriver, Trip.UndeliverableMode));
        }

        [Fact]
        public void StatusFilterDecidesWhatTripsHolds()
        {
            var Service = new FakeService();
            var Db = Open(Service);
            Service.RemoteTrips["A"] = NewTrip("A", STATUS.DISPATCHED);
            Service.RemoteTrips["B"] = NewTrip("B", STATUS.DELIVERED);
            Poll(Db);

            Assert.Equal(new[] { "A" }, Db.Trips.Select(t => t.TripId));
            // Changing the filter must change what Trips returns without another poll.
            Db.StatusFilterSet = new[] { STATUS.DELIVERED };
            Assert.Equal(new[] { "B" }, Db.Trips.Select(t => t.TripId));
        }

        [Fact]
        public void UpdateIsKeptWhileOfflineAndSentWhenBack()
        {
            var Service = new FakeService { Offline = true };
            var Db = Open(Service);
            Db.LoggedIn = true;
            var Trip = NewTrip("A", STATUS.PICKED_UP);
            Trip.MissingPieces = new byte[] { 2 };
            Db.UpdateTrip(Trip);
            Cycle(Service);
            Assert.Empty(Service.Updates);
            // A failed send must leave LastOutFifoUpdate set.
            Assert.NotEqual(default, Db.LastOutFifoUpdate);

            // Back online but still waiting to retry: a poll leaves the updated trip alone.
            Service.Offline = false;
            Service.RemoteTrips["A"] = NewTrip("A", STATUS.DISPATCHED);
            Cycle(Service);
            Assert.Empty(Service.Updates);
            Poll(Db);
            Assert.Equal(STATUS.PICKED_UP, Db.Trips.Single().Status);

            // After a restart the waiting update goes out.
            var Restarted = new FakeService();
            // Same file with a new service: the waiting update must go out on the first cycle and
            // raise NotifyOutFifoEmpty.
            var Db2 = Open(Restarted);
            bool Emptied = false;
            Db2.NotifyOutFifoEmpty = () => Emptied = true;
            Db2.LoggedIn = true;
            Cycle(Restarted);
            var Sent = Assert.Single(Restarted.Updates);
            Assert.Equal(("A", STATUS.PICKED_UP), (Sent.TripId, Sent.Status));
            // The cast is needed to read MissingPieces from the object that was sent.
            Assert.Equal(new byte[] { 2 }, ((Db<FakeClient, string, object>.Trip)Sent).MissingPieces);
            Assert.True(Emptied);

            // Logging out takes the jobs out of the queue.
            Db2.LoggedIn = false;
            Assert.Empty(Restarted.EventQueue);
        }

        [Fact]
        public void GpsPointsGoOutInOneBatchOnceTheServerTakesThem()
        {
            var Service = new FakeService { Offline = true };
            var Db = Open(Service);
            Db.LoggedIn = true;
            for (int i = 0; i < 3; i++)
            {
                // Adds points at latitudes 45, 46 and 47.
                Db.AddGpsPoint(DateTimeOffset.Now, 45 + i, -75);
            }

            Cycle(Service);
            Assert.Empty(Service.Gps);

            Service.Offline = false;
            Cycle(Service);
            Assert.Equal(new[] { 45.0, 46, 47 }, Service.Gps.Select(g => g.Latitude));
            // A single token entry means one UpdateGps call carried all three points.
            Assert.Single(Service.GpsTokens);

            Cycle(Service);
            // A further cycle must send nothing new.
            Assert.Equal(3, Service.Gps.Count);
        }
    }
}
