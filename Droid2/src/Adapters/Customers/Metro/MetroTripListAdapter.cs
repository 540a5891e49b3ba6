using System;
using System.Collections.Generic;
using Android.App;
using Android.Widget;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2.Adapters.Customers.Metro
{
    /// <summary>
    /// The trip list of the Metro DSD screen: the standard pickup and delivery list.
    /// </summary>
    public class MetroTripListAdapter : PickupDeliveriesAdapter
    {
        public MetroTripListAdapter(Activity context, ListView owner, List<Db.Trip> trips, Action<Db.Trip, bool> onTripClick) : base(context, owner, trips, onTripClick)
        {
        }
    }
}
