/*
 * Decides whether a new GPS fix should be accepted. The first fix is always accepted. A later fix
 * is accepted only when it lies at least MIN_DISTANCE metres from the last accepted point, or when
 * MAX_STATIONARY_MINUTES have passed since that point. One Points pair holds the last accepted
 * location in From and the candidate in To, and a lock keeps concurrent callers from interleaving
 * their updates.
 */
using System;
using CommsDb.Database;
using static CommsDb.Database.Points;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Distance
    {
      public const double MIN_DISTANCE = 50;
      public const int MAX_STATIONARY_MINUTES = 2;
      public const int MAX_UPDATE_POINTS = 100;

      private static readonly Points LastPoints = new Points();
      private static readonly object LockObject = new object();
      private static DateTime LastTime;

      public static bool IsDistanceOk(double latitude, double longitude)
      {
        lock (LockObject)
        {
          if (LastPoints.IsZero)
          {
            Point P = LastPoints.From;
            P.Latitude = latitude;
            P.Longitude = longitude;
            LastTime = DateTime.Now;

            return true;
          }
          else
          {
            Point P = LastPoints.To;

            P.Latitude = latitude;
            P.Longitude = longitude;

            // Abs makes the distance non-negative whichever way DistanceTo reports it.
            double Distance = Math.Abs(LastPoints.DistanceTo(MEASUREMENT.METRES));

            Debug.Text = Distance.ToString("N");

            DateTime CurrentTime = DateTime.Now;

            // Example: 30 m moved after 3 minutes is accepted, but 30 m moved after 1 minute is
            // not.
            if (Distance >= MIN_DISTANCE || (CurrentTime - LastTime).TotalMinutes >= MAX_STATIONARY_MINUTES)
            {
              LastTime = CurrentTime;

              Point From = LastPoints.From;

              // Swaps the two entries, so the accepted point becomes From and the old From object
              // becomes To for the next candidate.
              LastPoints.From = P;
              LastPoints.To = From;

              return true;
            }
          }

          return false;
        }
      }
    }
  }
}
