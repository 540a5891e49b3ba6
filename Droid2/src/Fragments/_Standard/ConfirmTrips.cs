using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Droid2.Adapters;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2.Fragments._Standard
{
	/// <summary>
	/// Shows a group of trips, one row each, and asks the driver to confirm them all.
	/// </summary>
	[Activity(Theme = "@android:style/Theme.Translucent.NoTitleBar", Label = "ConfirmTrips",
						AlwaysRetainTaskState = true)]
	public class ConfirmTrips : Activity
	{
		public enum STATUS
		{
			BUSY,
			YES,
			NO
		}

		private static volatile STATUS Status;
		private static List<Db.Trip> Trips = new List<Db.Trip>();

		/// <summary>
		/// Opens the confirmation for the trips and completes with the driver's answer. The wait
		/// runs on a worker, so the caller may be the UI thread.
		/// </summary>
		public static Task<STATUS> Confirm(List<Db.Trip> trips)
		{
			Trips = trips;
			Status = STATUS.BUSY;

			Activity Owner = Globals.Debug.Activity;
			Owner.StartActivity(new Intent(Owner, typeof(ConfirmTrips)));

			return Task.Run(() =>
			{
				while (Status == STATUS.BUSY)
					Thread.Sleep(100);

				return Status;
			});
		}

		public override void OnBackPressed()
		{
			Status = STATUS.NO;
			Finish();
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.Activity_ConfirmTrips);

			FindViewById<TextView>(Resource.Id.message).Text = $"Update these {Trips.Count} trips?";

			var Adapter = new StringAdapter(this);
			FindViewById<ListView>(Resource.Id.tripListView).Adapter = Adapter;
			Adapter.StringList.AddRange(Trips.Select(T => $"{T.TripId}  {T.DeliveryCompanyName}  {T.DeliveryAddressLine1}"));

			FindViewById<Button>(Resource.Id.okButton).Click += (_, _) =>
			{
				Status = STATUS.YES;
				Finish();
			};

			FindViewById<Button>(Resource.Id.cancelButton).Click += (_, _) =>
			{
				Status = STATUS.NO;
				Finish();
			};
		}
	}
}
