using System;
using System.Collections.Generic;
using Service.Interfaces;
using static Droid2.Globals.Filters;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2.Adapters
{
    /// <summary>
    /// Orders trip lists by the driver's primary sort, then the secondary sort. Hidden trips always
    /// go after the visible ones, because the adapters index their visible rows from the front.
    /// </summary>
    public static class TripSort
    {
        /// <summary>
        /// Sorts the list in place and returns the same list.
        /// </summary>
        public static List<Db.Trip> SortTrips(List<Db.Trip> trips)
        {
            SORT Primary = PrimarySort;
            SORT Secondary = SecondarySort;

            trips.Sort((t1, t2) =>
            {
                if (t1.Hidden != t2.Hidden)
                    return t1.Hidden ? 1 : -1;

                int Result = Compare(t1, t2, Primary);
                return Result != 0 ? Result : Compare(t1, t2, Secondary);
            });

            return trips;
        }

        private static int Compare(Db.Trip t1, Db.Trip t2, SORT sort)
        {
            switch (sort)
            {
                case SORT.STATUS:
                    return t1.Status.CompareTo(t2.Status);
                case SORT.ID:
                    return string.CompareOrdinal(t1.TripId, t2.TripId);
                case SORT.DUE:
                    return t1.DueTime.CompareTo(t2.DueTime);
                case SORT.ACCOUNT_ID:
                    return CompareText(t1.AccountId, t2.AccountId);
                case SORT.ACCOUNT_NUMBER:
                    return CompareText(t1.AccountNumber, t2.AccountNumber);
                case SORT.COMPANY:
                    // The company the trip list shows: the delivery company on the delivery leg, the
                    // pickup company otherwise.
                    return CompareText(Company(t1), Company(t2));
                case SORT.REFERENCE:
                    return CompareText(t1.Reference, t2.Reference);
                case SORT.NEW:
                    // Unread trips first.
                    return t1.ReadByDriver.CompareTo(t2.ReadByDriver);
                case SORT.SERVICE_LEVEL:
                    return CompareText(t1.ServiceLevel, t2.ServiceLevel);
                default:
                    return 0;
            }
        }

        private static string Company(Db.Trip trip) => trip.Status == STATUS.DELIVERY ? trip.DeliveryCompanyName : trip.PickupCompanyName;

        private static int CompareText(string s1, string s2) => string.Compare(s1, s2, StringComparison.OrdinalIgnoreCase);
    }
}
