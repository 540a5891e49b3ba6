/*
 * xUnit tests pin down the observable behaviour of a FakeService's login, timed event queue and
 * ping, and of Points distance. Each test builds its own FakeService and checks it through public
 * state. To run a timed event on demand, the tests set its DueTime into the past and call
 * CycleEventQueue. They then wait with SpinWait.SpinUntil before asserting, because the event's
 * action may finish after the cycle returns.
 */
using System;
using System.Threading;
using CommsDb.Database;
using Service.Interfaces;
using Xunit;

namespace ServiceTesting
{
    public class ServiceTests
    {
        [Fact]
        public void LoginKeepsTheTokenOnlyOnOk()
        {
            var S = new FakeService();
            // Login returns a task of a tuple, and .Result blocks until it completes.
            var (Status, _) = S.Login("carrier", "driver", "secret").Result;
            Assert.Equal(CONNECTION_STATUS.OK, Status);
            Assert.Equal("token-driver", S.AuthToken);
            Assert.Equal("token-driver", S.Preferences["Token"]);

            (Status, _) = S.Login("carrier", "other", "wrong").Result;
            Assert.Equal(CONNECTION_STATUS.BAD, Status);
            Assert.Equal("token-driver", S.AuthToken);
        }

        [Fact]
        public void TimedEventsRunWhenDueAndTheFirstIdWins()
        {
            var S = new FakeService();
            int First = 0, Second = 0;
            // With dueNow the action runs once at registration (First becomes 1), and the next run
            // is 60000 later; the assertion at 50 treats that as milliseconds.
            S.AddTimedEvent("job", () => Interlocked.Increment(ref First), 60000, dueNow: true);
            // Same id "job": the queue keeps only the first event, so Second is never incremented.
            S.AddTimedEvent("job", () => Interlocked.Increment(ref Second), 0);
            Assert.Single(S.EventQueue);
            Assert.Equal(1, First);

            // Not due for a minute: a cycle leaves it alone.
            S.CycleEventQueue();
            Thread.Sleep(100);
            Assert.Equal(1, First);

            var Timed = (ITimedEvent)S.EventQueue[0];
            Timed.DueTime = DateTime.Now.AddSeconds(-1);
            S.CycleEventQueue();
            // Wait for both the count and Disabled clearing, because the event is only re-enabled
            // after its run.
            SpinWait.SpinUntil(() => First == 2 && !Timed.Disabled, 2000);
            Assert.Equal(2, First);
            Assert.Equal(0, Second);

            // Re-enabled after running, and due again one interval from now.
            Assert.False(Timed.Disabled);
            Assert.True(Timed.DueTime > DateTime.Now.AddSeconds(50));
        }

        [Fact]
        public void PingSetsOnLineAndInconclusiveLeavesIt()
        {
            var S = new FakeService();
            var Pings = 0;
            // The first ping fires without backdating, so one callback arrives promptly.
            S.StartPing(15, online => Interlocked.Increment(ref Pings));
            SpinWait.SpinUntil(() => Pings == 1, 2000);
            Assert.True(S.OnLine);

            var Timed = (ITimedEvent)S.EventQueue[0];
            S.PingResult = PING_STATUS.OFFLINE;
            Timed.DueTime = DateTime.Now.AddSeconds(-1);
            S.CycleEventQueue();
            SpinWait.SpinUntil(() => Pings == 2, 2000);
            Assert.False(S.OnLine);

            S.PingResult = PING_STATUS.INCONCLUSIVE;
            // Let the previous run re-enable the event first, so the next cycle can pick it up.
            SpinWait.SpinUntil(() => !Timed.Disabled, 2000);
            Timed.DueTime = DateTime.Now.AddSeconds(-1);
            S.CycleEventQueue();
            Thread.Sleep(200);
            // An inconclusive ping neither calls back nor changes OnLine.
            Assert.Equal(2, Pings);
            Assert.False(S.OnLine);
        }

        [Fact]
        public void DistanceBetweenPoints()
        {
            var P = new Points();
            Assert.Equal(0, P.DistanceTo());

            P.From.Latitude = 0;
            P.From.Longitude = 0;
            P.To.Latitude = 1;
            P.To.Longitude = 0;
            // One degree of latitude along a meridian comes to about 111.19 km (69.09 miles),
            // checked to one decimal place.
            Assert.Equal(111.19, P.DistanceTo(), 1);
            Assert.InRange(P.DistanceTo(Points.MEASUREMENT.METRES), 111150, 111250);
            Assert.Equal(69.09, P.DistanceTo(Points.MEASUREMENT.MILES), 1);
        }
    }
}
