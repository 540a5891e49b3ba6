/*
 * Drives a delivery screen for one location, built on the DriverPickup base, that moves through up
 * to four steps set by State. Scanning a location resets state; in Required mode a trip with the
 * ASSET service level starts the screen on the asset tote pickup list. Each accept press then
 * advances the state in BeforeAcceptButton: it swaps in the non-asset trips, opens tote barcode
 * scanning when a delivered CTT trip exists, or finalises. Return trips are scanned first through
 * the static DoingReturns flag, and long-pressed return or CWD rows take a scanned tote code as
 * their Reference. Before trips are saved, asset statuses are flipped and the scanned totes are
 * recorded against the CTT trip.
 */
using System;
using Droid2.Adapters;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Widget;
using Droid2.Adapters.Customers.Metro;
using Droid2.Barcode;
using Droid2.Fragments.Standard;
using Droid2.Fragments.Standard.PickupDeliveries;
using CommsDb;
using Utils;
using Service.Interfaces;

using static Utils.Strings;
using Android.Views;
using Activity = Android.App.Activity;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;
namespace Droid2.Fragments.Customers.Metro
{
	public class MetroDsdDeliveries : DriverPickup
	{
		public const string RETURN = "RETURN";

		public const string CWD_SHIPMENT = "CWDSHIPMENT";

		public const string TOTE_ACCOUNT = "Metro SCG";

		public const string TOTE_ASSET = "asset";

		public const string TOTE_COMPANY = "(HubCA44) Northwind Supplies Ltd";

		public const string TOTE_ADDRESS = "100 Example Avenue";

		public const string TOTE_CITY = "100 Example Avenue";

		public const string TOTE_REGION = "Ontario";

		public const string TOTE_POST_CODE = "A1A 1A1";

		public const string TOTE_ADDRESS_ID = "15b8d6ea75061c4f01750f49cae04155";

		public const string TOTE_RESELLER_ID = "metro";

		public const string TOTE_ACCOUNT_ID = "rbandh_metro";

		public const string ASSET = "ASSET";

		/// <summary>
		/// Static, so it is shared by every instance; set by FilterLocationTrips when the scanned
		/// location has a return trip, and cleared once the return scan completes.
		/// </summary>
		public static bool DoingReturns;

		private Button ToteButton;

		private Button ToteCancelButton;

		private Button ToteOkButton;

		private ListView ToteListView;

		private LinearLayout ToteLayout;

		private StringAdapter ToteAdapter;

		/// <summary>
		/// Set when a location scan succeeds (or the asset step ends) so that FilterLocationTrips
		/// runs its return setup once on the next list.
		/// </summary>
		private bool JustScannedLocationCode;

		private Db.Trip ReturnTrip;

		/// <summary>
		/// GettingReturnCode and ReturnTrip are armed by a row long click, so the next scan goes to
		/// that trip's Reference instead of matching a trip.
		/// </summary>
		private bool GettingReturnCode;

		/// <summary>
		/// Sum of Pieces over the list kept by OnFilterPickupDeliveryTrips; accepting is enabled
		/// only when the counted pieces equal it.
		/// </summary>
		private decimal TotalPieces;

		/// <summary>
		/// Holds the trips from the asset step and, after returns, the merged list; rebuilt empty
		/// on each location scan.
		/// </summary>
		private List<Db.Trip> SavedAssetTrips = new List<Db.Trip>();

		/// <summary>
		/// Ends the ScanTotes loop when set by CloseTote.
		/// </summary>
		private bool AbortTotes;

		private BarcodeInputFragment ToteScanner;

		private LocationCompany Location;

		protected BaseTripAdapter Adapter;

		/// <summary>
		/// Starts at NORMAL and goes back to NORMAL on each location scan.
		/// </summary>
		private MetroDsdDeliveries.END_OF_PRECESSING_STATE State = MetroDsdDeliveries.END_OF_PRECESSING_STATE.NORMAL;

		protected override bool NeedPodOrSignatureOnPickup
		{
			get
			{
				return true;
			}
		}

		public override UNDELIVERABLE_MODE UndeliverableMode
		{
			get
			{
				return UNDELIVERABLE_MODE.MarkAsOnHold;
			}
		}

		protected override List<Db.Trip> GetTripsForAcceptDisplay()
		{
			// Gives the delivered asset-level trips saved from the asset step, followed by the
			// scanned trips now in the claims adapter.
			List<Db.Trip> Temp = SavedAssetTrips.Where((Db.Trip A) => {
				return A.Status == STATUS.DELIVERED && IsAssetServiceLevel(A);
			}).ToList();
			List<Db.Trip> Trips = ClaimsPiecesAdapter.Trips.Where((Db.Trip T) => {
				return T is ScannedTrip;
			}).ToList();
			Temp.AddRange(Trips);
			return Temp;
		}

		protected override void OnScanComplete(bool completed)
		{
			RunOnUiThread(delegate {
				UpdateTripButton.Visibility = completed ? ViewStates.Visible : ViewStates.Gone;
			});
			// Leaving the returns phase: the adapter's trips join the saved list, and returns and
			// assets are hidden so only the remaining deliveries show, with accept shown again.
			if (completed && MetroDsdDeliveries.DoingReturns && Adapter != null)
			{
				MetroDsdDeliveries.DoingReturns = false;
				SavedAssetTrips.AddRange(Adapter.Trips);
				// Hidden is set before the list becomes the adapter's, whose refresh sorts it on
				// the UI thread.
				foreach (Db.Trip trip in SavedAssetTrips)
				{
					trip.Hidden = (IsReturn(trip) || IsAsset(trip));
				}
				Adapter.Replace(SavedAssetTrips);
				RunOnUiThread(delegate {
					Adapter.NotifyDataSetChanged();
					AcceptButton.Visibility = ViewStates.Visible;
				});
			}
			else
			{
				base.OnScanComplete(completed);
			}
			// The tote button is hidden once every scan is complete, whichever branch ran.
			if (completed)
			{
				ToteButton.Visibility = ViewStates.Gone;
			}
		}

		protected override bool TryGetLocation(out LocationCompany location, out string locationCode)
		{
			// Each location scan starts a fresh run: no saved assets and State back to NORMAL.
			SavedAssetTrips = new List<Db.Trip>();
			bool found = base.TryGetLocation(out Location, out locationCode);
			location = Location;
			State = MetroDsdDeliveries.END_OF_PRECESSING_STATE.NORMAL;
			// Only in Required mode does an ASSET service level trip (matched ordinally, ignoring
			// case) switch the screen to its asset step first.
			if (found && MetroDsdDeliveries.IsRequired())
			{
				foreach (Db.Trip trip in location.Trips)
				{
					if (string.Compare(trip.ServiceLevel, ASSET, StringComparison.OrdinalIgnoreCase) == 0)
					{
						State = MetroDsdDeliveries.END_OF_PRECESSING_STATE.ASSET;
						UpdateTitle();
						break;
					}
				}
			}
			return this.JustScannedLocationCode = found;
		}

		protected override decimal AfterUpdatePieceCount()
		{
			decimal pieceCount = base.AfterUpdatePieceCount();
			RunOnUiThread(delegate {
				// For example, with a list totalling 8 pieces, accept stays disabled at 7 and
				// enables at 8.
				AcceptButton.Enabled = (pieceCount == TotalPieces);
			});
			return pieceCount;
		}

		protected virtual void ShowOnlyReturns(List<Db.Trip> trips)
		{
			// Trips that are not ScannedTrip keep their Hidden value.
			foreach (Db.Trip Trip in trips)
			{
				ScannedTrip t = Trip as ScannedTrip;
				if (t != null)
				{
					Trip.Hidden = !t.IsReturn;
				}
			}
			if (Adapter != null)
			{
				Adapter.NotifyDataSetChanged();
			}
		}

		protected override void UpdateTripTimes(STATUS originalStatus, DateTimeOffset originalPickupTime, DateTimeOffset originalDeliveryTime, DateTimeOffset currentTime, Db.Trip trip)
		{
			STATUS currentStatus = trip.Status;
			// The times are written while Status holds its original value; the finally puts the
			// current status back even if a setter throws.
			try
			{
				trip.Status = originalStatus;
				// For CWD trips the delivery time is kept and pickup gets arrival now and pickup
				// two minutes later, e.g. arrival 10:00 gives pickup 10:02.
				if (MetroDsdDeliveries.IsCWDTrip(trip))
				{
					trip.DeliveryTime = originalDeliveryTime;
					trip.PickupArrivalTime = currentTime;
					trip.PickupTime = currentTime.AddMinutes(2.0);
				}
			}
			finally
			{
				trip.Status = currentStatus;
			}
		}

		protected override void UpdateNotes(Db.Trip trip)
		{
			MetroScannedTrip mStrip = trip as MetroScannedTrip;
			if (mStrip != null)
			{
				if (mStrip.BrokenSeal)
				{
					mStrip.BillingNote = "Broken Seal\r\n" + mStrip.BillingNote;
				}
				// CWD trips are forced to DELIVERED whatever status the scan left them in.
				if (MetroDsdDeliveries.IsCWD(mStrip))
				{
					mStrip.Status = STATUS.DELIVERED;
				}
			}
		}

		protected void OnRowClick(View view, object o, EventArgs eventArgs)
		{
			if (Adapter != null)
			{
				Db.Trip CurrentTrip = Adapter.CurrentTrip;
				// A long press arms a return code scan only on a return row while returns are
				// being scanned, or on any CWD trip.
				if ((MetroDsdDeliveries.DoingReturns && this.IsReturn(CurrentTrip)) || MetroDsdDeliveries.IsCWDTrip(CurrentTrip))
				{
					this.GettingReturnCode = true;
					this.ReturnTrip = CurrentTrip;
					Scanner.Placeholder = "Return Tote Code";
				}
			}
		}

		protected override ScannedTrip MatchTrip(List<Db.Trip> scannerTrips, string scannedId)
		{
			// The flag is cleared before use, so only one scan goes to ReturnTrip; if ReturnTrip
			// is null, normal matching runs.
			if (GettingReturnCode)
			{
				GettingReturnCode = false;
				if (ReturnTrip != null)
				{
					ReturnTrip.Reference = scannedId;
					return ReturnTrip as ScannedTrip;
				}
			}
			// Both sides are trimmed and the first trip whose TripId or Reference matches is
			// returned, or null if none does.
			scannedId = scannedId.Trim();
			return (from ScannerTrip in scannerTrips
					let t = ScannerTrip as ScannedTrip
					where t != null && (t.TripId.Trim() == scannedId || t.Reference.Trim() == scannedId)
					select t).FirstOrDefault<ScannedTrip>();
		}

		protected override ValueTuple<string, string, bool> GetBarcodeFromCompanyName(string companyName)
		{
			ValueTuple<string, string, bool> result = base.GetBarcodeFromCompanyName(companyName);
			// When the base finds no barcode the company name itself is used, and Item3 is always
			// reported true, so OnExecute's long press always injects a value for CWD trips.
			if (!result.Item3)
			{
				result.Item2 = companyName;
			}
			result.Item3 = true;
			return result;
		}

		protected override void OnExecute(object arg = null)
		{
			// The long-press handler is set before the base runs, so it is in place while the base
			// works; a long press on a CWD trip feeds its pickup company barcode to the scanner as
			// if scanned.
			TripListAdapter.OnTripLongClick = delegate(Db.Trip trip)
			{
				if (MetroDsdDeliveries.IsCWDTrip(trip))
				{
					ValueTuple<string, string, bool> BarcodeFromCompanyName = GetBarcodeFromCompanyName(trip.PickupCompanyName);
					string name = BarcodeFromCompanyName.Item2;
					if (BarcodeFromCompanyName.Item3)
					{
						Scanner.InjectBarcode(name);
					}
				}
			};
			base.OnExecute(arg);
			// The base returns only when the screen has ended if trips were already there; the
			// trips and the trip callback then belong to the next screen.
			if (!Executing)
				return;
			AFragment.TripStatusFilterSet = GetTripFilterSet();
			Globals.Database.DeleteAllLocalTripsAsync();
			LookForTrips = true;
		}

		protected override bool OnUndeliverable(Db.Trip trip)
		{
			UndeliverableReasonActivity.SelectedTrip = trip;
			UndeliverableReasonActivity.ScanAction = UndeliverableReasonActivity.SCAN_ACTION.BUSY;
			StartActivity(new Intent(Activity, typeof(UndeliverableReasonActivity)));
			// The calling thread blocks, polling every 100 ms, until the reason screen changes
			// ScanAction from BUSY; OK prepends the reason to BillingNote and returns true, any
			// other result returns false.
			while (UndeliverableReasonActivity.ScanAction == UndeliverableReasonActivity.SCAN_ACTION.BUSY)
			{
				Thread.Sleep(100);
			}
			if (UndeliverableReasonActivity.ScanAction == UndeliverableReasonActivity.SCAN_ACTION.OK)
			{
				string Reason = UndeliverableReasonActivity.Reason;
				trip.UndeliverableReason = Reason;
				trip.BillingNote = "Reason: " + Reason + "\r\n" + trip.BillingNote;
				return true;
			}
			return false;
		}

		public static bool IsCTT(ITrip t)
		{
			// True only for a delivered trip whose TripId starts with CTT, ignoring case, and only
			// in Required mode.
			return t.Status == STATUS.DELIVERED && t.TripId.StartsWith("CTT", StringComparison.OrdinalIgnoreCase) && MetroDsdDeliveries.IsRequired();
		}

		private static bool HasCTTDeliveries(IEnumerable<Db.Trip> trips)
		{
			return trips.Where((Db.Trip T) => {
				return MetroDsdDeliveries.IsCTT(T);
			}).Any<Db.Trip>();
		}

		public static bool IsRequired()
		{
			// Required mode is read from Globals.Modifications.Fax, compared ordinally and
			// ignoring case.
			return string.Compare(Globals.Modifications.Fax, "Required", StringComparison.OrdinalIgnoreCase) == 0;
		}

		protected override string OnCancelBtnGetText(bool inAccept)
		{
			// The cancel text is always the text for not being in accept, whatever the caller
			// passes.
			return base.OnCancelBtnGetText(false);
		}

		protected override void OnCancelButtonClick()
		{
			// In FINALISE the accept flag is cleared before the base handles cancel; in other
			// states it is kept.
			InAcceptDelivery = (State != MetroDsdDeliveries.END_OF_PRECESSING_STATE.FINALISE && InAcceptDelivery);
			base.OnCancelButtonClick();
		}

		protected override bool BeforeAcceptButton()
		{
			List<Db.Trip> pickups = Location.Trips;
			try
			{
				// Each accept press moves one step: ASSET swaps the list to the non-asset trips
				// and stays on screen; NORMAL either finalises or opens tote scanning when a
				// delivered CTT trip exists; BARCODES closes tote scanning and finalises; FINALISE,
				// kept when missing pieces were not confirmed, finalises again. Only a true return
				// lets the base class go on accepting.
				switch (State)
				{
				case MetroDsdDeliveries.END_OF_PRECESSING_STATE.ASSET:
				{
					State = MetroDsdDeliveries.END_OF_PRECESSING_STATE.NORMAL;
					// The asset list currently shown is saved so that its delivered assets are
					// offered again by GetTripsForAcceptDisplay.
					SavedAssetTrips = new List<Db.Trip>(Adapter.Trips);
					// Setting this makes FilterLocationTrips look for returns again on the
					// non-asset list built next.
					JustScannedLocationCode = true;
					List<Db.Trip> trips = pickups.Where((Db.Trip T) => {
						return !IsAsset(T);
					}).Select<Db.Trip, Db.Trip>((Db.Trip T) => {
						return new MetroScannedTrip(T);
					}).ToList();
					List<Db.Trip> list = FilterLocationTrips(trips);
					Adapter.Replace(new List<Db.Trip>(list));
					break;
				}
				case MetroDsdDeliveries.END_OF_PRECESSING_STATE.NORMAL:
				{
					if (MetroDsdDeliveries.HasCTTDeliveries(pickups))
					{
						// The base is told it is no longer accepting, and false is returned so the
						// screen stays on tote scanning until accept is pressed again.
						InAcceptDelivery = false;
						State = MetroDsdDeliveries.END_OF_PRECESSING_STATE.BARCODES;
						StartScanTotes();
						break;
					}
					State = MetroDsdDeliveries.END_OF_PRECESSING_STATE.FINALISE;
					return true;
				}
				case MetroDsdDeliveries.END_OF_PRECESSING_STATE.BARCODES:
					State = MetroDsdDeliveries.END_OF_PRECESSING_STATE.FINALISE;
					EndScanTotes();
					return true;
				case MetroDsdDeliveries.END_OF_PRECESSING_STATE.FINALISE:
					return true;
				}
			}
			finally
			{
				// The title is refreshed after every step, including the early returns.
				UpdateTitle();
			}
			// Reached from the ASSET step and from NORMAL when totes are to be scanned.
			return false;
		}

		private void CloseTote()
		{
			// Setting AbortTotes ends the ScanTotes loop; the layouts hidden by StartScanTotes
			// come back before AcceptEventFunc is called.
			this.AbortTotes = true;
			ScannerLayout.Visibility = ViewStates.Visible;
			Scanner.Abort();
			ToteScanner.Abort();
			PodLayout.Visibility = ViewStates.Visible;
			DetailsLayout.Visibility = ViewStates.Visible;
			ToteLayout.Visibility = ViewStates.Gone;
			AcceptEventFunc(null, null);
		}

		private void StartScanTotes()
		{
			ToteAdapter.Clear();
			// The main scanner is stopped and hidden while tote codes are read through
			// ToteScanner, and the tote list is cleared first.
			Scanner.Abort();
			DetailsLayout.Visibility = ViewStates.Gone;
			ScannerLayout.Visibility = ViewStates.Gone;
			ToteLayout.Visibility = ViewStates.Visible;
			ToteLayout.BringToFront();
			ScanTotes();
		}

		private void EndScanTotes()
		{
			DetailsLayout.Visibility = ViewStates.Visible;
			ScannerLayout.Visibility = ViewStates.Visible;
			ToteLayout.Visibility = ViewStates.Gone;
			ToteLayout.BringToFront();
		}

		private void ScanTotes()
		{
			this.AbortTotes = false;
			RunOnUiThread(async delegate {
				// The loop runs as an async delegate started on the UI thread, awaiting one tote
				// scan per pass until AbortTotes is set.
				while (!this.AbortTotes)
				{
					this.ToteScanner.Placeholder = "Tote Barcode";
					// A 200 ms one-shot timer gives the tote scanner focus on the UI thread after
					// each scan begins, then disposes itself.
					System.Timers.Timer tempTimer = new System.Timers.Timer(200.0)
					{
						AutoReset = false
					};
					tempTimer.Elapsed += delegate {
						RunOnUiThread(delegate {
							ToteScanner.Focus();
						});
						tempTimer.Dispose();
						tempTimer = null;
					};
					tempTimer.Start();
					string code = (await ToteScanner.Scan()).Trim();
					ToteScanner.Abort();
					if (Strings.IsNotNullOrWhiteSpace(code))
					{
						char c = code[0];
						// A tote code is accepted only when its first character is L or T; a code
						// already in the list is rejected with an error, as are codes with any
						// other first character.
						if (c == 'L' || c == 'T')
						{
							if (ToteAdapter.StringList.Contains(code))
							{
								this.ShowError("Already scanned.");
							}
							else
							{
								RunOnUiThread(delegate {
									ToteAdapter.Add(code);
									ToteOkButton.Enabled = true;
								});
							}
						}
						else
						{
							this.ShowError("Not a valid tote.");
						}
					}
				}
			});
		}

		protected override bool IgnoreTrip(ScannedTrip trip)
		{
			return MetroDsdDeliveries.IsAssetServiceLevel(trip);
		}

		protected override void BeforeUpdateTrips()
		{
			base.BeforeUpdateTrips();
			// If several CTT trips are present, the last one in the adapter's order gives the trip
			// id.
			string cttTripId = "";
			if (Adapter.Count > 0)
			{
				foreach (Db.Trip trip in Adapter.Trips)
				{
					if (MetroDsdDeliveries.IsAsset(trip))
					{
						// Asset trips are flipped: DELIVERED becomes NEW, and any other status,
						// e.g. COLLECTED, becomes DELIVERED, then each is saved.
						trip.Status = ((trip.Status == STATUS.DELIVERED) ? STATUS.NEW : STATUS.DELIVERED);
						Globals.Database.UpdateTrip(trip, false);
					}
					else if (MetroDsdDeliveries.IsCTT(trip))
					{
						cttTripId = trip.TripId;
					}
				}
				List<string> totes = ToteAdapter.StringList;
				// Totes are recorded only when at least one was scanned and a CTT trip exists; the
				// account comes from the first trip in the list. The tote cancel button clears the
				// list, so nothing is sent after it.
				if (totes.Count > 0 && Strings.IsNotNullOrWhiteSpace(cttTripId))
				{
					string account = Adapter.Trips[0].AccountId;
					Globals.Database.NorletoUpdateAssets(account, cttTripId, totes);
				}
			}
		}

		protected override List<Db.Trip> OnFilterTrips(List<Db.Trip> trips)
		{
			// Keeps delivered trips, collected trips at asset service level, and returns or CWD
			// trips in COLLECTED or DELIVERED status.
			return (from T in trips
					where T.Status == STATUS.DELIVERED || (T.Status == STATUS.COLLECTED && IsAssetServiceLevel(T)) || IsReturnOrCWD(T)
					select T).ToList();
		}

		/// <summary>
		/// The trip statuses this screen asks the database for: the delivered totes, and the
		/// collected assets and returns that OnFilterTrips also keeps.
		/// </summary>
		protected override STATUS[] GetTripFilterSet()
		{
			return new STATUS[] { STATUS.COLLECTED, STATUS.DELIVERED };
		}

		protected override List<Db.Trip> OnFilterPickupDeliveryTrips(List<Db.Trip> trips)
		{
			// Parsed as (State == ASSET) == IsAsset(T): the asset step keeps only asset trips and
			// every other step keeps only non-asset trips.
			trips = (from T in trips
					 where State == MetroDsdDeliveries.END_OF_PRECESSING_STATE.ASSET == IsAsset(T)
					 select T).ToList();
			// For example, kept trips of 3 and 5 pieces give a TotalPieces of 8.
			this.TotalPieces = default(decimal);
			foreach (Db.Trip trip in trips)
			{
				this.TotalPieces += trip.Pieces;
			}
			return trips;
		}

		protected override List<Db.Trip> FilterLocationTrips(List<Db.Trip> trips)
		{
			// Runs once per location scan or asset step: each return trip is marked IsReturn and
			// turns on DoingReturns.
			if (this.JustScannedLocationCode)
			{
				this.JustScannedLocationCode = false;
				MetroDsdDeliveries.DoingReturns = false;
				this.GettingReturnCode = false;
				foreach (Db.Trip trip in trips)
				{
					ScannedTrip t = trip as ScannedTrip;
					if (t != null && IsReturn(trip))
					{
						t.IsReturn = true;
						MetroDsdDeliveries.DoingReturns = true;
					}
				}
				RunOnUiThread(delegate {
					CancelBtn.Visibility = ViewStates.Visible;
				});
				// While returns are outstanding, accept is hidden and only return rows are shown,
				// until OnScanComplete ends the returns phase.
				if (MetroDsdDeliveries.DoingReturns)
				{
					RunOnUiThread(delegate {
						this.AcceptButton.Visibility = ViewStates.Gone;
						this.ShowOnlyReturns(trips);
					});
				}
			}
			return trips;
		}

		protected override bool IsTripPickup(ScannedTrip t)
		{
			// Return trips are the ones handled as pickups on this screen.
			return IsReturn(t);
		}

		private static bool IsAssetServiceLevel(ITrip t)
		{
			// ServiceLevel is trimmed and compared ordinally ignoring case; a null ServiceLevel
			// throws a NullReferenceException here and in the checks below.
			return string.Compare(t.ServiceLevel.Trim(), ASSET, StringComparison.OrdinalIgnoreCase) == 0;
		}

		private static bool IsAsset(ITrip t)
		{
			STATUS status = t.Status;
			return (status == STATUS.COLLECTED || status == STATUS.DELIVERED) && MetroDsdDeliveries.IsAssetServiceLevel(t);
		}

		public static bool IsReturnTrip(Db.Trip t)
		{
			STATUS status = t.Status;
			// Unlike the asset check, ServiceLevel is not trimmed here, so a return level with
			// spaces around it is not matched.
			return (status == STATUS.COLLECTED || status == STATUS.DELIVERED) && t.ServiceLevel.ToUpper() == RETURN;
		}

		public static bool IsCWD(string txt)
		{
			// Matched after upper-casing with the current culture, without trimming.
			return txt.ToUpper() == CWD_SHIPMENT;
		}

		public static bool IsCWD(Db.Trip t)
		{
			return MetroDsdDeliveries.IsCWD(t.ServiceLevel);
		}

		public static bool IsCWDTrip(Db.Trip t)
		{
			STATUS status = t.Status;
			// A CWD trip counts only when COLLECTED or DELIVERED.
			return (status == STATUS.COLLECTED || status == STATUS.DELIVERED) && MetroDsdDeliveries.IsCWD(t);
		}

		public static bool IsReturnOrCWD(Db.Trip t)
		{
			return MetroDsdDeliveries.IsReturnTrip(t) || MetroDsdDeliveries.IsCWDTrip(t);
		}

		public static bool IsReturnAndNotCWD(Db.Trip t)
		{
			return MetroDsdDeliveries.IsReturnTrip(t) && !MetroDsdDeliveries.IsCWDTrip(t);
		}

		protected virtual bool IsReturn(Db.Trip t)
		{
			return MetroDsdDeliveries.IsReturnTrip(t);
		}

		protected override BaseTripAdapter GetClaimsPiecesAdapter
		{
			get
			{
				// Each read builds a new adapter and makes it the one the rest of the screen uses
				// through Adapter; its long click goes to OnRowClick.
				MetroClaimsPiecesAdapter temp = new MetroClaimsPiecesAdapter(Activity, ListView)
				{	OnRowLongClick = OnRowClick};
				Adapter = temp;
				return temp;
			}
		}

		protected override string Title
		{
			get
			{
				string result;
				// NORMAL and FINALISE share the default title.
				switch (State)
				{
				case MetroDsdDeliveries.END_OF_PRECESSING_STATE.ASSET:
					result = "Pick-up Tote (Asset)";
					break;
				case MetroDsdDeliveries.END_OF_PRECESSING_STATE.BARCODES:
					result = "Asset Drop-off";
					break;
				default:
					result = "DSD Deliveries";
					break;
				}
				return result;
			}
		}

		protected override PickupDeliveriesAdapter GetPickupDeliveriesAdapter
		{
			get
			{
				// Each read gives a new adapter with an empty list.
				return new MetroTripListAdapter(Activity, ListView, new List<Db.Trip>(), OnTripClick);
			}
		}

		public MetroDsdDeliveries() : base(Resource.Layout.AcceptJobMetroStandard)
		{
		}

		[Obsolete]
		protected override void OnCreateDynamicFragments()
		{
			base.OnCreateDynamicFragments();
			// The tote scanner is a second barcode fragment placed in the ToteScanner container,
			// apart from the main Scanner.
			ToteScanner = new BarcodeInputFragment();
			AddDynamicFragment(Resource.Id.ToteScanner, ToteScanner);
		}

		[Obsolete]
		protected override void OnCreateFragment()
		{
			base.OnCreateFragment();
			this.FindViewById<RelativeLayout>(Resource.Id.ListViewLayout).Visibility = ViewStates.Visible;
			UpdateTripButton.Visibility = ViewStates.Gone;
			ToteLayout = this.FindViewById<LinearLayout>(Resource.Id.toteLayout);
			// The tote panel and tote button start hidden; the tote cancel button clears the
			// scanned list before closing, so no totes are saved.
			this.ToteLayout.Visibility = ViewStates.Gone;
			ToteButton = this.FindViewById<Button>(Resource.Id.toteButton);
			ToteButton.Visibility = ViewStates.Gone;
			ToteButton.Click += delegate(object __, EventArgs _)
			{
				this.StartScanTotes();
			};
			ToteOkButton = this.FindViewById<Button>(Resource.Id.toteOkButton);
			ToteOkButton.Click += delegate(object _, EventArgs __)
			{
				this.CloseTote();
			};
			ToteCancelButton = this.FindViewById<Button>(Resource.Id.toteCancelButton);
			ToteCancelButton.Click += delegate(object _, EventArgs __)
			{
				this.ToteAdapter.Clear();
				this.CloseTote();
			};
			ToteListView = this.FindViewById<ListView>(Resource.Id.toteListView);
			ToteAdapter = new StringAdapter(Activity);
			ToteListView.Adapter = ToteAdapter;
		}

		protected override Task<bool> OnShowDetail(ITrip trip, bool isExamine, bool finalising, bool showing)
		{
			// The update trip button is shown only while finalising.
			UpdateTripButton.Visibility = (finalising ? ViewStates.Visible : ViewStates.Gone);
			return base.OnShowDetail(trip, isExamine, finalising, showing);
		}

		private void ShowError(string err)
		{
			RunOnUiThread(delegate {
				// The error dialog is always shown on the UI thread, wherever ShowError is called
				// from.
				Globals.Dialogues.Error(err, true, null, null);
			});
		}

		/// <summary>
		/// The steps of the end-of-processing flow, in the order BeforeAcceptButton moves through
		/// them.
		/// </summary>
		private enum END_OF_PRECESSING_STATE
		{
			ASSET,
			NORMAL,
			BARCODES,
			FINALISE
		}
	}
}
