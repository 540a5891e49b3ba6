/*
 * Specialises the driver pickup screen so that trips in delivery-notification status are grouped
 * by their delivery address and city. A long click on such a trip asks the driver to confirm the
 * whole group at that address, then makes the trip current and runs the update button's handler.
 * FilterTrips sets the address and city filter fields only for the length of one OnFilterTrips
 * call over the adapter's trips, then clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;
using CommsDb.Database;
using Droid2.Adapters;
using Droid2.Fragments.Standard.PickupDeliveries;
using Service.Interfaces;
using Utils;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;
using static Utils.DateTimeExtensions;

namespace Droid2.Fragments._Customers.DaldeVia
{
    public class DaldeViaDriverPickup : DriverPickup
    {
        string FilterAddress = "";
        string FilterCity = "";

        protected override PickupDeliveriesAdapter GetPickupDeliveriesAdapter =>
            new PickupDeliveriesAdapter(Activity, ListView, new List<Db.Trip>(), OnTripClick, OnTripLongClick);





        /// <summary>
        /// For a delivery-notification trip, returns the group at the same address, true, the
        /// address line and the delivery barcode; any other status falls through to the base
        /// behaviour.
        /// </summary>
        protected override (List<Db.Trip>, bool, string, String) FilterLocation(Db.Trip currentTrip, List<Db.Trip> trips)
        {
            //Can't call check for multiple trips here because the current trip and the next ones are with pickup pickup.
            //have to go with a different thing instead. which is only filtering the ones from that location.
            if (CurrentTrip.Status == STATUS.DELIVERY_NOTIFICATION)
            {
                return (FilterTrips(currentTrip), true, CurrentTrip.DeliveryAddressLine1, CurrentTrip.DeliveryBarcode);                
            }
            return base.FilterLocation(currentTrip, trips);
        }

        protected override List<Db.Trip> OnFilterTrips(List<Db.Trip> trips)
        {
            if (FilterAddress.IsNotNullOrWhiteSpace() || FilterCity.IsNotNullOrWhiteSpace())
            {
                // Both packed, upper-cased values must match, so "Main St" and "MAIN ST" compare
                // equal; with both filters blank every trip passes through.
                return trips.Where(T => T.Status == STATUS.DELIVERY_NOTIFICATION && PackUpper(T.DeliveryAddressLine1) == FilterAddress && PackUpper(T.DeliveryCity) == FilterCity).ToList();
            }

            return trips;
        }


        static string PackUpper(string str) => Strings.Pack(str,' ').ToUpper();



        async void OnTripLongClick(Db.Trip trip)
        {
            if (trip.Status == STATUS.DELIVERY_NOTIFICATION)
            {
                if (await Fragments._Standard.ConfirmTrips.Confirm(FilterTrips(trip)) == Fragments._Standard.ConfirmTrips.STATUS.YES)
                {
                    CurrentTrip = trip;
                    UpdateTripButtonOnClick(this, EventArgs.Empty);
                }
            }
        }



        List<Db.Trip> FilterTrips(ITrip currentTrip)
        {
            FilterAddress = PackUpper(currentTrip.DeliveryAddressLine1);
            FilterCity = PackUpper(currentTrip.DeliveryCity);
            var filtered = OnFilterTrips(TripListAdapter.Trips);
            // Clearing the fields after the call makes any later OnFilterTrips call return the
            // list unchanged.
            FilterCity = "";
            FilterAddress = "";
            return filtered;
        }


    }
}
