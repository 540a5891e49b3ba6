/*
 * Holds the shared list of trips behind an Android ListView, with hide/show, lookup and batch
 * updates for concrete trip adapters. Every change ends in NotifyDataSetChanged, which posts work
 * to the UI thread that recounts hidden trips, re-sorts the list under LockObject and then
 * refreshes the view. Subclasses supply scan counting and undeliverable marking.
 * BeginUpdate/EndUpdate nest a depth counter that holds back refreshes while a batch runs. The
 * list is guarded by LockObject, which C# lock lets the same thread re-enter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using CommsDb.Database;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;

namespace Droid2.Adapters
{
	public abstract class BaseTripAdapter : BaseAdapter<Db.Trip>
	{
		// Data Structures

		public class TripCountData
		{
			/// <summary>
			/// Totals for a set of trips, with ready-made label text for display.
			/// </summary>
			public string TripIds;
			public string UndeliverableTripIds;
			public decimal UndeliverableTrips;
			public decimal TripsNotPickedUp;
			public decimal UndeliverablePieces;
			public decimal UndeliverableWeight;
			public decimal TotalTrips;
			public decimal TotalPieces;
			public decimal TotalWeight;

			public TripCountData()
			{
			}

			public TripCountData(TripCountData data)
			{
				UndeliverableTrips = data.UndeliverableTrips;
				UndeliverablePieces = data.UndeliverablePieces;
				UndeliverableWeight = data.UndeliverableWeight;
				TotalTrips = data.TotalTrips;
				TotalPieces = data.TotalPieces;
				TotalWeight = data.TotalWeight;
				TripIds = data.TripIds;
				UndeliverableTripIds = data.UndeliverableTripIds;
			}

			/// <summary>
			/// Pieces still deliverable, e.g. 10 total with 3 undeliverable gives 7.
			/// </summary>
			public decimal DeliverablePieces
			{
				get
				{
					return TotalPieces - UndeliverablePieces;
				}
			}
			
			/// <summary>
			/// Looks at pieces, not trip counts, so trips with zero undeliverable pieces leave this
			/// false.
			/// </summary>
			public bool HasUndeliverable
			{
				get
				{
					return UndeliverablePieces > 0;
				}
			}
			
			public virtual string TripsAsText
			{
				get
				{
					return "Total Trips: " + TotalTrips;
				}
			}
			public virtual string UndeliverableTripsAsText
			{
				get
				{
					return "Undeliverable Trips: " + UndeliverableTrips;
				}
			}	

			public virtual string TripsNotPickedUpAsText
			{
				get
				{
					return "Trips Not Picked Up: " + TripsNotPickedUp;
				}
			}
			public virtual string PiecesAsText
			{
				get
				{
					return "Total Pieces: " + TotalPieces;
				}
			}
			public virtual string UndeliverablePiecesAsText
			{
				get
				{
					return "Undeliverable Pieces: " + UndeliverablePieces;
				}
			}	
		}
		
		// Protected fields

		protected readonly Activity Context;
		protected readonly ListView Owner;
		protected readonly object LockObject = new object();

		// Private fields

		private bool _ShowHidden;
		public Action<bool> ScanCompletedCallback;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; refreshes are held back while it is above zero.
		/// </summary>
		private int UpdateDepth;
		/// <summary>
		/// Number of trips with Hidden set, as counted at the last refresh; it stays 0 while
		/// ShowHidden is true.
		/// </summary>
		private int HiddenCount;

		// Abstract Method/ Properties

		public abstract bool HasScannedTrips { get; }
		public abstract decimal UpdateCount(string scannedId, Db.Trip trip, int count = 1);
		public abstract BaseTripAdapter MarkUndeliverables();
		public abstract BaseTripAdapter UnMarkUndeliverables();
	
		protected BaseTripAdapter(Activity context, ListView owner)
		{
			Context = context;
			Owner = owner;
		}
		
		/// <summary>
		/// Base returns all-zero totals; subclasses override to give real figures.
		/// </summary>
		public virtual TripCountData TripInfo
		{
			get
			{
				return new TripCountData();
			}
		}

		public List<Db.Trip> Trips
		{
			get;
			protected set;
		} = new List<Db.Trip>();

		public Db.Trip CurrentTrip
		{
			get;
			protected set;
		}

		/// <summary>
		/// An empty list counts as all hidden, since 0 &gt;= 0.
		/// </summary>
		public virtual bool AllHidden
		{
			get
			{
				return HiddenCount >= Trips.Count;
			}
		}

		public virtual void DoScanCompleted()
		{
			
		}

		public override int Count
		{
			get
			{
				lock(LockObject)
				{
					// Visible trips only; gives 0 when Trips is null. With 5 trips, 2 of them
					// hidden and ShowHidden false, this is 3.
					return Trips?.Count - HiddenCount ?? default(int);
				}
			}
		}

		public override Db.Trip this[int position]
		{
			get
			{
				lock (LockObject)
				{
					// Indexes the raw list, so the first Count positions are the visible trips
					// only because sorting puts hidden trips last.
					return Trips[position];
				}
			}
		}

		public bool ShowHidden
		{
			get
			{
				return _ShowHidden;
			}
			set
			{
				// A change triggers a refresh that recounts hidden trips; setting the same value
				// again does nothing.
				if (_ShowHidden != value)
				{
					_ShowHidden = value;
					NotifyDataSetChanged();
				}
			}
		}

		protected virtual bool UseExternalTripCompare
		{
			get
			{
				return false;
			}
		}

		public void BeginUpdate()
		{
			UpdateDepth++;
		}

		public void EndUpdate()
		{
			// The depth never drops below zero, so an extra EndUpdate is ignored. Only the call
			// that brings it back to zero refreshes.
			if (UpdateDepth > 0 && --UpdateDepth == 0)
			{
				NotifyDataSetChanged();
			}
		}

		public override long GetItemId(int position)
		{
			// The position is used as the id, so ids change whenever the list is re-sorted.
			return position;
		}

		public BaseTripAdapter Clear()
		{
			lock (LockObject)
			{
				Trips.Clear();
			}

			return NotifyDataSetChanged();
		}

		public BaseTripAdapter Replace(List<Db.Trip> tripList)
		{
			// The adapter keeps the passed list itself, so its later adds and removes act on the
			// caller's object.
			Trips = tripList;
			NotifyDataSetChanged();
			return this;
		}

	
		/// <summary>
		/// Visible trips come before hidden ones, and visible trips are ordered by TripId. Two
		/// hidden trips compare equal. For example, visible "B" vs visible "A" gives a positive
		/// value, and visible "Z" vs hidden "A" gives -1.
		/// </summary>
		protected virtual int TripSortCompare(Db.Trip t1, Db.Trip t2)
		{
			if (!t1.Hidden && !t2.Hidden)
			{
				return string.CompareOrdinal(t1.TripId, t2.TripId);
			}

			if (t1.Hidden == t2.Hidden)
			{
				return 0;
			}

			if (!t1.Hidden)
			{
				return -1;
			}

			return 1;
		}

		public BaseTripAdapter NotifyDataSetChanged()
		{
			if (Trips != null)
			{
				Context.RunOnUiThread(() =>
									{
										// UpdateDepth is checked when the posted action runs on
										// the UI thread, not when it is posted.
										if (UpdateDepth == 0)
										{
											// Counted and sorted under the lock that guards every
											// change to the list.
											lock (LockObject)
											{
												HiddenCount = 0;
												if (!ShowHidden)
												{
													foreach (Db.Trip t in Trips)
													{
														if (t.Hidden)
														{
															HiddenCount++;
														}
													}
												}

												if (UseExternalTripCompare)
												{
													Trips.Sort(TripSortCompare);
												}
												else
												{
													TripSort.SortTrips(Trips);
												}
											}

											base.NotifyDataSetChanged();
										}
									});
			}
			
			return this;
		}

		private BaseTripAdapter ShowHideTrip(Db.Trip trip, bool hide)
		{
			trip.Hidden = hide;

			NotifyDataSetChanged();
			return this;
		}
		
		private BaseTripAdapter ShowHideTrip(string tripId, bool hide)
		{
			if (HasTrip(tripId, out Db.Trip trip))
			{
				ShowHideTrip(trip, hide);
			}

			return this;
		}

		public BaseTripAdapter HideTrip(Db.Trip trip)
		{
			return ShowHideTrip(trip, true);
		}
		
		public BaseTripAdapter HideTrip(string tripId)
		{
			return ShowHideTrip(tripId, true);
		}
		
		public BaseTripAdapter ShowTrip(Db.Trip trip)
		{
			return ShowHideTrip(trip, false);
		}

		public BaseTripAdapter ShowTrip(string tripId)
		{
			return ShowHideTrip(tripId, false);
		}

		public BaseTripAdapter ShowAllTrips()
		{
			foreach (Db.Trip trip in Trips)
			{
				trip.Hidden = false;
			}

			return NotifyDataSetChanged();
		}

		public BaseTripAdapter InvertAllHiddenTrips()
		{
			foreach (Db.Trip trip in Trips)
			{
				trip.Hidden = !trip.Hidden;
			}

			return NotifyDataSetChanged();
		}

		public BaseTripAdapter Add(Db.Trip trip)
		{
			lock (LockObject)
			{
				Trips.Add(trip);
			}

			return NotifyDataSetChanged();
		}

		public BaseTripAdapter Append(List<Db.Trip> trips)
		{
			lock (LockObject)
			{
				Trips.AddRange(trips);
			}

			return NotifyDataSetChanged();
		}

		protected BaseTripAdapter InternalAdd(List<Db.Trip> trips)
		{
			lock (LockObject)
			{
				// Append locks LockObject again on the same thread, which lock allows. Append also
				// posts the refresh.
				Trips.Clear();
				Append(trips);
			}
			
			return this;
		}

		public virtual BaseTripAdapter Add(List<Db.Trip> trips)
		{
			return InternalAdd(trips);
		}

		public BaseTripAdapter Remove(int ndx)
		{
			lock (LockObject)
			{
				Trips.RemoveAt(ndx);
			}

			return NotifyDataSetChanged();
		}

		public BaseTripAdapter Remove(Db.Trip trip)
		{
			lock (LockObject)
			{
				// Matches by TripId, not by reference, so a separate copy of a trip still removes
				// the adapter's entry. Only the first match is removed.
				Db.Trip adapterTrip = Trips.FirstOrDefault(t => t.TripId == trip.TripId);

				if (adapterTrip != null)
				{
					Trips.Remove(adapterTrip);
					return NotifyDataSetChanged();
				}

				return this;
			}
		}

		public BaseTripAdapter Remove(List<Db.Trip> trips)
		{
			// Holds back the refresh that each single Remove would trigger while the batch is in
			// progress.
			BeginUpdate();
			try
			{
				lock (LockObject)
				{
					foreach (Db.Trip trip in trips)
					{
						Remove(trip);
					}
				}
			}
			finally
			{
				EndUpdate();
			}

			return this;
		}

		public bool HasTrip(string tripId, out Db.Trip trip)
		{
			lock (LockObject)
			{
				foreach (Db.Trip t in Trips)
				{
					if (t.TripId == tripId)
					{
						trip = t;
						return true;
					}
				}
			}
			
			// Leaves trip null on a miss, so callers must check the return value before using it.
			trip = null;
			return false;
		}

		public bool HasTrip(string tripId)
		{
			return HasTrip(tripId, out Db.Trip _);
		}

		public int IndexOf(string tripId)
		{
			lock (LockObject)
			{
				// The index is a position in the full list, hidden trips included.
				int ndx = 0;
				foreach (Db.Trip t in Trips)
				{
					if (t.TripId == tripId)
					{
						return ndx;
					}

					ndx++;
				}
			}
			
			return -1;
		}

		public BaseTripAdapter ScrollToTripId(string tripId)
		{
			int Ndx;
			lock (LockObject)
			{
				Ndx = IndexOf(tripId);

				if (Ndx >= 0)
				{
					// The selection uses the index found while the lock was held; it is applied
					// later on the UI thread.
					Context.RunOnUiThread(() => { Owner.SetSelection(Ndx); });
				}
			}

			return this;
		}
	}
}
