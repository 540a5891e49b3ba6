/*
 * Runs the driver's pickup and delivery screen, listing open trips from Globals.Database, sliding
 * a details panel in from the left, and writing status changes back when a stop is completed.
 * OnCreateFragment reads preferences once and picks one of three flows that OnExecute then runs.
 * In the plain flow, tapping a trip opens its details. With location barcodes alone, the driver
 * scans a location, then scans the trips there, and Next opens combined details. In the by-pieces
 * flow, item scans are counted in a claims adapter, then accepted and finalised. Shared fields
 * such as CurrentTrip, IsPickup, InAcceptDelivery, CancelDelivery and
 * DisableUpdateDisplayFromDatabase link the background scan loops to UI-thread handlers.
 */
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Droid2.Adapters;
using Droid2.Barcode;
using Droid2.Signature;
using Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Utils;
using Timer = System.Timers.Timer;
using Db = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;
using Trip = CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>.Trip;

namespace Droid2.Fragments.Standard.PickupDeliveries
{
	/// <summary>
	/// Subclasses change the flows through the virtual hooks below, such as ProcessSingleTrip,
	/// IgnoreTrip, OnShowDetail, the trip filters and the adapter factories, instead of replacing
	/// the loops.
	/// </summary>
	public class DriverPickup : AFragment
	{
		/// <summary>
		/// Uses the standard layout; the second constructor lets a subclass supply its own layout
		/// with the same view ids.
		/// </summary>
		public DriverPickup() : base(Resource.Layout.FDriverPickup)
		{
		}

		public DriverPickup(int resourceId) : base(resourceId)
		{
		}

		// ReSharper disable PossibleNullReferenceException
		// ReSharper disable RedundantDelegateCreation
		// ReSharper disable ConditionIsAlwaysTrueOrFalse
		// ReSharper disable BuiltInTypeReferenceStyle
		// ReSharper disable AssignNullToNotNullAttribute
		// ReSharper disable PossiblyMistakenUseOfParamsMethod

		private const string UNKNOWN_LOC = "Unknown location";
		/// <summary>
		/// Held while ClaimsPiecesAdapter is replaced and while a pool-thread scan updates counts,
		/// so a count update never runs against an adapter that is half switched.
		/// </summary>
		private readonly object UpdateLockObject = new object();
		/// <summary>
		/// Code of the location accepted in the current pass of LocationWithPieces; it is reset to
		/// an empty string at the start of each pass.
		/// </summary>
		protected string SelectedLocation = "";

		/// <summary>
		/// Used for by-pieces pickups so the missing-pieces confirmation drops the trip text and
		/// shows only the piece count; for example, 3 undeliverable pieces give the message
		/// "Missing Pieces: 3".
		/// </summary>
		public class PiecesTripCountData : BaseTripAdapter.TripCountData
		{
			public PiecesTripCountData(BaseTripAdapter.TripCountData data) : base(data)
			{
			}

			public override string UndeliverableTripsAsText => "";

			public override string UndeliverablePiecesAsText => $"Missing Pieces: {UndeliverablePieces}";
		}

		/// <summary>
		/// Groups the trips filed under one location barcode; Locations maps each barcode to one of
		/// these, and PickupByPieces builds one for the current stop.
		/// </summary>
		public class LocationCompany
		{
			protected internal string Company;
			protected internal string LocationBarcode;
			protected internal List<Trip> Trips = new List<Trip>();
			/// <summary>
			/// Filled only by PickupByPieces, with every trip in the list at that moment, next to
			/// the filtered Trips for the stop.
			/// </summary>
			protected internal List<Trip> UnfilteredTrips = new List<Trip>();

			public LocationCompany()
			{
			}

			/// <summary>
			/// Copies the barcode and company and adds the source's trips to this instance's own
			/// list; UnfilteredTrips starts empty.
			/// </summary>
			public LocationCompany(LocationCompany locationCompany)
			{
				LocationBarcode = locationCompany.LocationBarcode;
				Company = locationCompany.Company;
				Trips.AddRange(locationCompany.Trips);
			}
		}

		/// <summary>
		/// Background drawables that OnTripClick swaps between the pickup and delivery company rows
		/// to highlight the side being worked.
		/// </summary>
		private readonly Android.Graphics.Drawables.ColorDrawable LightYellow = new Android.Graphics.Drawables.ColorDrawable(Color.LightYellow);
		private readonly Android.Graphics.Drawables.ColorDrawable Transparent = new Android.Graphics.Drawables.ColorDrawable(Color.Transparent);
		/// <summary>
		/// Keyed by location barcode using the default string comparer, so keys match exactly and
		/// are case-sensitive. It is rebuilt by UpdateDisplayFromDatabase when location barcodes
		/// are in use and read by ValidateLocation.
		/// </summary>
		protected readonly Dictionary<string, LocationCompany> Locations = new Dictionary<string, LocationCompany>();
		protected Button UpdateTripButton { get; private set; }
		public const string CANCEL_DELIVERY = "Are you sure that you wish to cancel the delivery?";
		public const string CANCEL_PICKUP = "Are you sure that you wish to cancel the pick-up?";

		/// <summary>
		/// Captured once in OnCreateFragment and shared by show and hide; the width is set to
		/// MatchParent to show the panel and to 0 to collapse it.
		/// </summary>
		private ViewGroup.LayoutParams DetailsLayoutParams;
		private Animation DetailsLayoutPullInLeft;
		private Animation DetailsLayoutPushOutLeft;
		private Animation SignatureLayoutPullInLeft;
		private Animation SignatureLayoutPushOutLeft;
		/// <summary>
		/// Result of the last signature capture; CustomerSignature holds the string that is encoded
		/// from it.
		/// </summary>
		private SignatureResult SignaturePoints;
		private Button SignButton;
		private TextView UndeliverableText;
		private TextView BillingAccount;
		/// <summary>
		/// Trip shown in details, or null for a location's combined details. The single-trip path
		/// of OnUpdateTrip clears it, and LocationWithoutPieces reads that as the sign that the
		/// item was processed.
		/// </summary>
		protected Trip CurrentTrip;
		/// <summary>
		/// Encoded as height^width^points by the sign button, or an empty string. Each update takes
		/// it and sets it to null, so a signature is never carried to the next stop.
		/// </summary>
		protected string CustomerSignature;
		protected LinearLayout DetailsLayout;
		protected LinearLayout DeliveryButtonsLayout;
		protected LinearLayout TripIdLayout;
		protected LinearLayout PodLayout;
		protected LinearLayout PalletsLayout;
		protected LinearLayout PiecesWeightLayout;
		protected Button FutileButton;
		/// <summary>
		/// Set when details open; it picks the button text and whether EnableUpdateTrip demands a
		/// POD name and signature.
		/// </summary>
		protected bool IsDelivery;
		protected EditText PodName;
		/// <summary>
		/// Set by OnUpdateTrip so that the following CloseDetails does not mark the trip as read
		/// and write it a second time; CloseDetails resets it afterwards.
		/// </summary>
		protected bool ProcessingDeliveries;
		protected TextView Reference;
		protected TextView Pieces;
		protected TextView Weight;
		protected TextView Pallets;
		protected TextView TripId;
		protected TextView ServiceLevel;
		protected TextView PackageType;
		protected TextView DueTime;
		protected TextView PickupCompany;
		protected TextView PickupCompanyAddress;
		protected TextView PickupNotes;
		protected TextView PickupContact;
		protected TextView DeliveryCompany;
		protected TextView DeliveryAddress;
		protected TextView DeliveryNotes;
		protected TextView DeliveryContact;
		protected TextView PodNameText;
		protected Button UndeliverableButton;
		protected LinearLayout UndeliverableLayout;

		/// <summary>
		/// Stored on trips that are marked undeliverable; the preference decides whether the trip
		/// keeps its id or becomes a new trip.
		/// </summary>
		public virtual UNDELIVERABLE_MODE UndeliverableMode
		{
			get => Globals.Preferences.UndeliverableKeepTripId ? UNDELIVERABLE_MODE.KEEP_TRIP : UNDELIVERABLE_MODE.NEW_TRIP;
		}

		/// <summary>
		/// False by default, so pickups skip the POD name and signature checks in EnableUpdateTrip.
		/// </summary>
		protected virtual bool NeedPodOrSignatureOnPickup => false;

		/// <summary>
		/// Blocks the calling thread, polling every millisecond, until the UI thread has read the
		/// panel's visibility. It is used from a background task in LocationWithoutPieces.
		/// </summary>
		protected bool DetailsVisible
		{
			get
			{
				bool Complete = false;
				bool RetVal = false;
				RunOnUiThread(() =>
				{
					RetVal = DetailsLayout.Visibility == ViewStates.Visible;
					Complete = true;
				});
				while (!Complete)
					Thread.Sleep(1);
				return RetVal;
			}
		}

		private bool _HideDeliveryButtons;
		protected bool ShowPod = true;

		/// <summary>
		/// The setter stores the field inside the posted UI callback, so the getter returns the old
		/// value until that callback has run.
		/// </summary>
		protected bool HideDeliveryButtons
		{
			get => _HideDeliveryButtons;
			set
			{
				RunOnUiThread(() =>
				{
					_HideDeliveryButtons = value;
					ViewStates ViewStates = value ? ViewStates.Gone : ViewStates.Visible;
					DeliveryButtonsLayout.Visibility = ViewStates;
					PodLayout.Visibility = ViewStates;
					UndeliverableText.Visibility = ViewStates;
				});
			}
		}

		private bool _HideTripDetails;

		/// <summary>
		/// Unlike HideDeliveryButtons, the field is stored at once and only the view change is
		/// posted to the UI thread.
		/// </summary>
		protected bool HideTripDetails
		{
			get => _HideTripDetails;
			set
			{
				_HideTripDetails = value;
				RunOnUiThread(() =>
				{
					ViewStates ViewStates = value ? ViewStates.Gone : ViewStates.Visible;
					TripDetailsLayout.Visibility = ViewStates;
					TripIdLayout.Visibility = ViewStates;
				});
			}
		}

		/// <summary>
		/// When true, the many-trips path stores the scanned count as the trip's pieces, and the
		/// pieces field may be edited.
		/// </summary>
		protected virtual bool UpdatePiecesToScanned => true;

		/// <summary>
		/// The ternaries group as IsDelivery or NeedPod ? (by-pieces outside accept ? true : POD
		/// and signature checks) : true. POD and signature are therefore checked only for
		/// deliveries, or for pickups a subclass requires, and in by-pieces mode only during
		/// accept. For example, a plain delivery with RequiresPod set and an empty POD name gives
		/// false. A required reference is then checked after trimming, so a reference of spaces
		/// only fails.
		/// </summary>
		protected virtual bool EnableUpdateTrip()
		{
			bool RetVal = EnablePickupDeliver &&
				(IsDelivery || NeedPodOrSignatureOnPickup ?
					!PickupDeliveryByPieces || InAcceptDelivery ?
						(!RequiresPod || PodName.Text.Length > 0) && (!RequiresSig || !string.IsNullOrWhiteSpace(CustomerSignature)) : true : true);
			if (RetVal)
				RetVal = !RequiresRef || Reference.Text.Trim().Length > 0;
			return RetVal;
		}

		/// <summary>
		/// Disables the button first so that a second tap cannot start another update. There are
		/// three routes. By pieces without location barcodes, the first press hands the stop to
		/// PickupByPieces for item scanning. During a location scan, the update runs at once and
		/// the list and main layout are restored. Otherwise the update goes through
		/// ConfirmUpdateTrip, and a cancel re-enables the button.
		/// </summary>
		protected void UpdateTripButtonOnClick(object sender, EventArgs eventArgs)
		{
			RunOnUiThread(() => UpdateTripButton.Enabled = false);
			if (!UseLocationBarcodes && PickupDeliveryByPieces && !ProcessPiecesPickup)
				PickupByPieces();
			else if (InLocationScan)
			{
				DoUpdateTrip();
				RunOnUiThread(() =>
				{
					// During a location scan the list may be showing the claims adapter, so a new
					// trip-list adapter is attached.
					ListView.Adapter = GetPickupDeliveriesAdapter;
					DetailsLayout.Visibility = ViewStates.Gone;
					MainLayout.Visibility = ViewStates.Visible;
					MainLayout.BringToFront();
				});
			}
			else
				ConfirmUpdateTrip(DoUpdateTrip, () => RunOnUiThread(() => UpdateTripButton.Enabled = true));
			Globals.Keyboard.Hide = true;
		}

		/// <summary>
		/// Falls back to LocationDetails so that combined details, which have no current trip,
		/// still close.
		/// </summary>
		protected void CloseDetails() => CloseDetails(CurrentTrip ?? LocationDetails);

		/// <summary>
		/// Closes the combined details of a location's trips, which have no trip of their own.
		/// </summary>
		private readonly Trip LocationDetails = new Trip { ReadByDriver = true };

		/// <summary>
		/// Asks OnShowDetail with showing set to false, and closes only if it agrees. The trip is
		/// marked read and stored unless an update is in progress; LocationDetails is already read,
		/// so it is never written. ProcessingDeliveries is reset even when OnShowDetail refuses.
		/// </summary>
		protected void CloseDetails(Trip trip)
		{
			if (trip is not null)
				RunOnUiThread(async () =>
				{
					if (await OnShowDetail(trip, false, false, false))
					{
						MainActivity.OnBackKey = null;
						if (!ProcessingDeliveries && !trip.ReadByDriver)
						{
							trip.ReadByDriver = true;
							UpdateTrip(trip);
						}
						RunOnUiThread(() =>
						{
							BillingAccount.Text = "";
							BillingAccount.Visibility = ViewStates.Gone;
							ScannerLayout.Visibility = UseLocationBarcodes ? ViewStates.Visible : ViewStates.Gone;
							Scanner?.Abort();
							HideDetails();
						});
					}
					ProcessingDeliveries = false;
				});
		}

		protected virtual void SetUpdateTripButtonText()
		{
			// Statuses below IN_ROUTE_TO_DELIVERY are pickups; any other status shows Deliver. The
			// combined details of a location's trips have no current trip and follow IsDelivery.
			UpdateTripButton.Text = CurrentTrip is null ? IsDelivery ? "Deliver" : "Pick up" : CurrentTrip.Status < STATUS.IN_ROUTE_TO_DELIVERY ? "Pick up" : "Deliver";
		}

		/// <summary>
		/// Applies the preference-driven visibility each time details open. The undeliverable and
		/// POD rows appear only for combined details or for in-route trips. After a one-off 500 ms
		/// timer, the panel is widened and slid in, and the slide-in's end handler focuses the POD
		/// field and re-checks the button.
		/// </summary>
		protected virtual void ShowDetails(bool hideUndeliverable = false)
		{
			RunOnUiThread(() =>
			{
				// An existing handler is kept, for example AskCancel, which LocationWithoutPieces
				// sets while it scans single items.
				if (MainActivity.OnBackKey is null)
					MainActivity.OnBackKey = new Action(CloseDetails);
				PiecesWeightLayout.Visibility = Globals.Preferences.HidePiecesAndWeight ? ViewStates.Gone : ViewStates.Visible;
				ReferenceLayout.Visibility = Globals.Preferences.HideReference ? ViewStates.Gone : ViewStates.Visible;
				ViewStates ViewState = CurrentTrip is null || CurrentTrip.Status == STATUS.IN_ROUTE_TO_DELIVERY ? ViewStates.Visible : ViewStates.Gone;
				UndeliverableLayout.Visibility = Globals.Preferences.HideUndeliverableButton || hideUndeliverable ? ViewStates.Gone : ViewState;
				PodLayout.Visibility = ViewState;
				// Each opening starts with an empty POD name field.
				PodName.Text = "";
				SetUpdateTripButtonText();
				bool EditEnabled  = Globals.Preferences.EditPiecesWeightReference;
				Reference.Focusable = EditEnabled;
				Reference.FocusableInTouchMode = EditEnabled;
				Weight.Focusable = EditEnabled;
				Weight.FocusableInTouchMode = EditEnabled;
				Pieces.Focusable = EditEnabled;
				Pieces.FocusableInTouchMode = EditEnabled;
				UpdateTripButton.Enabled = EnableUpdateTrip();
				DetailsLayout.Visibility = ViewStates.Visible;
				// The timer stops and disposes itself on its first tick, so the slide-in starts
				// once, about half a second after the panel becomes visible.
				Timer T = new Timer(500);
				T.Elapsed += (_, _) =>
				{
					T.Stop();
					RunOnUiThread(() =>
					{
						ViewGroup.LayoutParams Params = DetailsLayoutParams;
						Params.Width = ViewGroup.LayoutParams.MatchParent;
						LinearLayout dl = DetailsLayout;
						dl.LayoutParameters = Params;
						dl.StartAnimation(DetailsLayoutPullInLeft);
					});
					T.Dispose();
				};
				T.Start();
			});
		}


		/// <summary>
		/// Hook that receives the computed permission; the default lets the preference and the
		/// delivery-button state decide reference editing.
		/// </summary>
		protected virtual bool AllowReferenceEdit(bool allowEdit) => allowEdit;

		/// <summary>
		/// Fills the details for one trip after OnShowDetail agrees, resetting the signature and
		/// routing the back key to CloseDetails. The by-pieces accept stage calls this with a
		/// merged trip and finalising set to true.
		/// </summary>
		protected virtual async void OnTripClick(Trip trip, bool finalising)
		{
			if (await OnShowDetail(trip, true, finalising, true))
			{
				CustomerSignature = "";
				MainActivity.OnBackKey = new Action(CloseDetails);
				CurrentTrip = trip;
				RunOnUiThread(() =>
				{
					ChargeLayout.Visibility = ViewStates.Gone;
					if (Globals.Preferences.ShowCharges)
					{
						StringBuilder SB = new StringBuilder();
						// The trip's own charge shows only when it is flagged for showing and is
						// non-zero. Each stored charge adds a line, formatted as currency in the
						// current culture. For example, a charge amount of 12.5 and one charge
						// labelled Fuel with value 2 give two lines, and the layout appears only
						// if any text was built.
						if (trip.ShowChargeAmount && trip.ChargeAmount != 0)
							SB.Append($"Charge amount: {trip.ChargeAmount:C}\r\n");
						foreach (Db.Charge C in Globals.Database.GetChargesForTrip(trip.TripId))
							SB.Append($"{C.Label}: {C.Value:C}\r\n");
						if (SB.Length > 0)
						{
							ChargeAmount.Text = SB.ToString();
							ChargeLayout.Visibility = ViewStates.Visible;
						}
					}
					if (!HideDeliveryButtons)
					{
						// Trips that already carry an undeliverable mode offer to process it
						// instead of marking it.
						if (trip.UndeliverableMode != UNDELIVERABLE_MODE.NONE)
						{
							UndeliverableButton.Text = "Process Undeliverable";
							UndeliverableText.Visibility = ViewStates.Visible;
						}
						else
						{
							UndeliverableText.Visibility = ViewStates.Gone;
							// The condition reduces to hiding the button unless the trip is in
							// route and pieces mode is off.
							if (trip.Status != STATUS.IN_ROUTE_TO_DELIVERY ||
									trip.Status == STATUS.IN_ROUTE_TO_DELIVERY && PickupDeliveryByPieces)
								UndeliverableLayout.Visibility = ViewStates.Gone;
							else
							{
								UndeliverableButton.Text = "Undeliverable";
								UndeliverableLayout.Visibility = Globals.Preferences.HideUndeliverableButton ? ViewStates.Gone : ViewStates.Visible;
							}
						}
					}
					else if (Globals.Preferences.HideUndeliverableButton)
						UndeliverableLayout.Visibility = ViewStates.Gone;
					TripId.Text = trip.TripId;
					string BillingText = trip.BillingAccount == null ? "" : trip.BillingAccount.Trim();
					BillingAccount.Text = BillingText;
					BillingAccount.Visibility = Strings.IsNotNullOrWhiteSpace(BillingText) ? ViewStates.Visible : ViewStates.Gone;
					PodName.Text = trip.PodName;
					ServiceLevel.Text = trip.ServiceLevel;
					PackageType.Text = trip.PackageType;
					SetPiecesWeightReference(trip);
					PickupCompany.Text = trip.PickupCompanyName;
					PickupCompanyAddress.Text = PickupDeliveriesAdapter.BuildAddress(trip.PickupSuite, trip.PickupAddressLine1, trip.PickupCity, trip.PickupPostalCode);
					PickupNotes.Text = trip.PickupNote;
					PickupContact.Text = trip.PickupContact;
					DeliveryCompany.Text = trip.DeliveryCompanyName;
					DeliveryAddress.Text = PickupDeliveriesAdapter.BuildAddress(trip.DeliverySuite, trip.DeliveryAddressLine1, trip.DeliveryCity, trip.DeliveryPostalCode);
					DeliveryNotes.Text = trip.DeliveryNote;
					DeliveryContact.Text = trip.DeliveryContact;
					string ButtonText;
					string PodText;
					DateTime DueDate;
					// In-route trips are deliveries, so the delivery company is highlighted and
					// the due time is shown. Any other status is treated as a pickup, which shows
					// the ready time.
					if (trip.Status == STATUS.IN_ROUTE_TO_DELIVERY)
					{
						IsDelivery = true;
						ButtonText = "Deliver";
						PodText = "POD Name:";
						PickupCompany.Background = Transparent;
						PickupCompany.SetTextColor(Color.White);
						PickupCompany.Typeface = Typeface.Default;
						DeliveryCompany.Background = LightYellow;
						DeliveryCompany.SetTextColor(Color.Black);
						DeliveryCompany.Typeface = Typeface.DefaultBold;
						DueDate = trip.DueTime.DateTime;
					}
					else
					{
						IsDelivery = false;
						ButtonText = "Pick up";
						PodText = "POP Name:";
						PickupCompany.Background = LightYellow;
						PickupCompany.SetTextColor(Color.Black);
						PickupCompany.Typeface = Typeface.DefaultBold;
						DeliveryCompany.Background = Transparent;
						DeliveryCompany.SetTextColor(Color.White);
						DeliveryCompany.Typeface = Typeface.Default;
						DueDate = trip.ReadyTime.DateTime;
					}
					UpdateTripButton.Text = ButtonText;
					PodNameText.Text = PodText;
					// The "f" pattern gives the full date with a short time in the current
					// culture.
					DueTime.Text = DueDate.ToString("f");
					if (string.IsNullOrEmpty(trip.Pallets?.Trim()))
						PalletsLayout.Visibility = ViewStates.Gone;
					else
					{
						Pallets.Text = trip.Pallets;
						PalletsLayout.Visibility = ViewStates.Visible;
					}
					ShowDetails();
					// These overrides follow ShowDetails: in the by-pieces accept stage the
					// undeliverable button is hidden, and ShowPod decides the POD row.
					if (PickupDeliveryByPieces && InAcceptDelivery)
						UndeliverableLayout.Visibility = ViewStates.Gone;
					PodLayout.Visibility = ShowPod ? ViewStates.Visible : ViewStates.Gone;
				});
			}
		}

		/// <summary>
		/// Adds notes only in by-pieces mode; IsPickup, set for the location being scanned, picks
		/// the pickup or delivery variant.
		/// </summary>
		protected virtual void UpdateNotes(Trip trip)
		{
			if (PickupDeliveryByPieces)
				if (IsPickup)
					PickupByPiecesUpdateNotes(trip);
				else
					DeliveryByPiecesUpdateNotes(trip);
		}

		protected virtual void PickupByPiecesUpdateNotes(Trip trip)
		{
			if (trip is ScannedTrip S)
			{
				// Balance comes from the scanned trip. For example, a balance of 2 with 3 pieces
				// scanned adds a note reading "Pieces not picked up: 2" above the old note and
				// leaves the zone unchanged.
				decimal Balance = S.Balance;
				if (Balance > 0)
				{
					// The whole consignment was missed when no piece was scanned, and the zone is
					// then marked as nothing to pick up. The note is prepended, so the newest entry
					// comes first.
					if (S.Scanned == 0)
						S.CurrentZone = "NOTHING TO PICK-UP";
					S.BillingNote = $"{DateTime.Now:g}\r\nPieces not picked up: {Balance}\r\n\r\n{S.BillingNote}";
				}
			}
		}

		/// <summary>
		/// Delivery-side hook, which adds nothing by default.
		/// </summary>
		protected virtual void DeliveryByPiecesUpdateNotes(Trip trip)
		{
		}

		/// <summary>
		/// Receives whether the many-trips path applies and by default chooses the single trip
		/// exactly when it does not.
		/// </summary>
		protected virtual bool ProcessSingleTrip(bool processMany) => !processMany;

		protected virtual bool IsTripPickup(ScannedTrip t)
		{
			// Without pieces, a trip scanned whole at a location is a pickup until it is in route.
			return PickupDeliveryByPieces ? IsPickup : t.Scanned > 0 && t.Status < STATUS.IN_ROUTE_TO_DELIVERY;
		}

		protected virtual void AfterUpdateTrips()
		{
			// Without pieces, the locations are filed again from the updated trips, so a rescan
			// offers only what is left to do there.
			if (UseLocationBarcodes && !PickupDeliveryByPieces)
			{
				DisableUpdateDisplayFromDatabase = false;
				UpdateDisplayFromDatabase();
			}
		}

		/// <summary>
		/// Stores one trip, with the delete flag passed through, then refreshes the list from the
		/// database with every undelivered trip wrapped in a new ScannedTrip.
		/// </summary>
		private void UpdateTrip(ITrip trip, bool delete = false)
		{
			Globals.Database.UpdateTrip(trip, delete);
			List<Trip> Trips = Globals.Database.Trips;
			// The trip list is read before posting, so the UI thread works on that snapshot.
			RunOnUiThread(() =>
			{
				TripListAdapter.UpdateTrips(Trips.Where(T => T.Status < STATUS.DELIVERED).Select(T => (Trip)new ScannedTrip(T)).ToList());
			});
		}

		protected virtual void BeforeUpdateTrips()
		{
		}

		/// <summary>
		/// Hook that receives each trip's status and times from before the many-trips path changed
		/// them; it is not called on the single-trip path.
		/// </summary>
		protected virtual void UpdateTripTimes(STATUS originalStatus, DateTimeOffset originalPickupTime, DateTimeOffset originalDeliveryTime, DateTimeOffset currentTime, Trip trip)
		{
		}

		// A row hidden at a location was scanned or marked undeliverable there.
		protected virtual bool IgnoreTrip(ScannedTrip trip) => trip.Scanned <= 0 && !trip.Hidden;

		/// <summary>
		/// Writes the outcome of a stop. The many-trips path copies the relevant list, takes the
		/// POD name and signature, and processes each trip on a pool thread, then refreshes the
		/// list and lifts the polling block. The single-trip path runs on the calling thread,
		/// toggles CurrentTrip between pickup and delivery and returns null.
		/// </summary>
		protected virtual Task OnUpdateTrip()
		{
			BeforeUpdateTrips();
			ProcessingDeliveries = true;
			bool Batch = Globals.Preferences.BatchMode;
			// The combined details of the trips scanned at a location without pieces have no
			// current trip; their fields are the joined totals, not one trip's.
			bool Combined = UseLocationBarcodes && !PickupDeliveryByPieces && CurrentTrip is null;
			bool AllowEdit = Globals.Preferences.EditPiecesWeightReference && !Batch && UpdatePiecesToScanned && !Combined;
			// One timestamp is used for every trip that changes in this call.
			DateTimeOffset Time = DateTimeExtensions.NowKindUnspecified;

			// Empty or unparsable text becomes 0, parsed in the current culture; for example,
			// "12.5" gives 12.5 and "" gives 0.
			void UpdateTripItem(ITrip t)
			{
				t.Weight = decimal.TryParse(Weight.Text.Trim(), out decimal NewWeight) ? NewWeight : 0;
				t.Pieces = decimal.TryParse(Pieces.Text.Trim(), out decimal NewPieces) ? NewPieces : 0;
			}

			Task RetVal = null;
			// Batch mode, a by-pieces location scan or the combined details take the many-trips
			// path by default; subclasses may override ProcessSingleTrip.
			if (!ProcessSingleTrip(PickupDeliveryByPieces && InLocationScan || Batch || Combined))
			{
				// Batch mode and combined details take the trip-list rows, and a by-pieces scan
				// takes the claims rows. The list is copied so that adapter changes during the
				// loop do not alter the iteration.
				List<Trip> Trps = new List<Trip>(Batch || Combined ? TripListAdapter.Trips : ClaimsPiecesAdapter.Trips);
				string Pod = PodName.Text;
				string SignatureText = CustomerSignature;
				// The signature is taken once and shared by every trip in this update.
				CustomerSignature = null;

				// The reference and the typed pieces and weight are copied only when editing is
				// allowed and the trip is not undeliverable; in pieces mode the scanned count is
				// kept instead of the typed one.
				void UpdatePodAndSignature(Trip trip, bool undeliverable)
				{
					trip.PodName = Pod;
					trip.Signature = SignatureText ?? "";
					if (AllowEdit && !undeliverable)
					{
						trip.Reference = Reference.Text;
						if (!PickupDeliveryByPieces)
							UpdateTripItem(trip);
					}
					trip.UpdatedTime = Time;
				}

				RetVal = Task.Run(() =>
				{
					foreach (Trip Trp in Trps)
					{
						bool Undeliverable = false;
						// Entries that are not ScannedTrip and posted trips keep their status, but
						// they still get notes and a database write below.
						if (Trp is ScannedTrip S && S.Status != STATUS.POSTED)
						{
							DateTimeOffset OriginalPickupTime = S.PickupTime;
							DateTimeOffset OriginalDeliveryTime = S.DeliveryTime;
							STATUS OriginalStatus = S.Status;
							// Pickups with a count above zero move to in route. For example, 4
							// scanned of 5 pieces with UpdatePiecesToScanned set stores 4 pieces.
							// With no count the status stays, but the zone, times and POD name are
							// still written.
							if (IsTripPickup(S) && S.Status != STATUS.IN_ROUTE_TO_DELIVERY)
							{
								decimal Quantity = S.Scanned;
								if (Quantity > 0)
								{
									if (UpdatePiecesToScanned || PickupDeliveryByPieces)
										Trp.Pieces = Quantity;
									Trp.Status = STATUS.IN_ROUTE_TO_DELIVERY;
								}
								Trp.CurrentZone = Trp.PickupZone;
								Trp.PickupArrivalTime = Time;
								Trp.PickupTime = Time.AddMinutes(2);
								UpdatePodAndSignature(Trp, Undeliverable);
							}
							else
							{
								// By default, trips with no scanned pieces and not marked at a
								// location are skipped entirely. They get no notes and no database
								// write.
								if (IgnoreTrip(S))
									continue;
								// Undeliverable trips keep their status, so they stay open; the
								// mode is stamped and, if enabled, the pieces drop to the scanned
								// count.
								Undeliverable = S.Undeliverable;
								if (Undeliverable)
								{
									S.UndeliverableMode = UndeliverableMode;
									if (UpdatePiecesToScanned)
										S.Pieces = S.Scanned;
								}
								else
								{
									Trp.Status = STATUS.DELIVERED;
									Trp.CurrentZone = Trp.DeliveryZone;
									Trp.DeliveryArrivalTime = Time;
									Trp.DeliveryTime = Time;
									UpdatePodAndSignature(Trp, Undeliverable);
								}
							}
							UpdateTripTimes(OriginalStatus, OriginalPickupTime, OriginalDeliveryTime, Time, S);
						}
						UpdateNotes(Trp);
						STATUS Status = Trp.Status;
						// Delivered or posted trips are passed to the database with the delete
						// flag set.
						Globals.Database.UpdateTrip(Trp, Status == STATUS.DELIVERED || Status == STATUS.POSTED);
					}
					// Built after every write, so the list and TripCount reflect the whole batch.
					List<Trip> Tps = Globals.Database.Trips.Where(T => T.Status < STATUS.DELIVERED).ToList();
					RunOnUiThread(() =>
					{
						TripListAdapter.UpdateTrips(Tps);
						TripCount = Tps.Count;
					});
					AfterUpdateTrips();
					// Releases the polling block that LocationWithPieces sets before scanning.
					Globals.Database.DisablePolling = false;
				});
			}
			else
			{
				// The field is cleared before the write, which LocationWithoutPieces relies on to
				// tell a finished item from a closed one.
				Trip CurTrip = CurrentTrip;
				if (CurTrip is not null)
				{
					CurrentTrip = null;
					if (CurTrip.Status != STATUS.POSTED)
					{
						// Only an in-route trip is delivered; every other status except posted
						// moves to in route.
						if (CurTrip.Status == STATUS.IN_ROUTE_TO_DELIVERY)
						{
							CurTrip.Status = STATUS.DELIVERED;
							// The zone assignments here mirror those in the batch path: delivered
							// gets the delivery zone and in-route gets the pickup zone.
							CurTrip.CurrentZone = CurTrip.DeliveryZone;
							CurTrip.DeliveryArrivalTime = Time;
							CurTrip.DeliveryTime = Time;
						}
						else
						{
							CurTrip.Status = STATUS.IN_ROUTE_TO_DELIVERY;
							CurTrip.CurrentZone = CurTrip.PickupZone;
							CurTrip.PickupArrivalTime = Time;
							CurTrip.PickupTime = Time;
						}
						CurTrip.UpdatedTime = Time;
						// The POD name is trimmed here, while the many-trips path stores it as
						// typed.
						CurTrip.PodName = PodName.Text.Trim();
						CurTrip.Signature = CustomerSignature ?? "";
						CustomerSignature = null;
						if (AllowEdit)
						{
							CurTrip.Reference = Reference.Text;
							UpdateTripItem(CurTrip);
						}
					}
					// Notes and the store-and-refresh also run for posted trips, whose fields are
					// left unchanged.
					UpdateNotes(CurTrip);
					UpdateTrip(CurTrip);
					AfterUpdateTrips();
					Globals.Database.DisablePolling = false;
				}
			}
			return RetVal;
		}

		private Task DoUpdateTrip()
		{
			// The update starts before the details close, for the trip shown before the update
			// cleared it; CancelDelivery then ends the scan loop for this location.
			Trip Shown = CurrentTrip ?? LocationDetails;
			Task T = OnUpdateTrip();
			CloseDetails(Shown);
			CancelDelivery = true;
			return T;
		}

		/// <summary>
		/// Hook that decides whether the trip is marked; it runs on a background thread from the
		/// undeliverable button.
		/// </summary>
		protected virtual bool OnUndeliverable(Trip trip)
		{
			return true;
		}

		/// <summary>
		/// By default the update runs without asking; onCancel is there for overriding classes.
		/// </summary>
		protected virtual void ConfirmUpdateTrip(Func<Task> onOk, Action onCancel)
		{
			onOk();
		}

		/// <summary>
		/// Guards against pocket touches on the details panel. A Down event saves the enabled state
		/// of the controls and disables them. A Down or Up event starts a one-second timer that
		/// restores them. Any touch stops a pending restore first, so controls return one second
		/// after the last Down or Up. For example, a touch down at 0 s and up at 0.4 s restores
		/// them at 1.4 s. Other actions stop the restore without restarting it.
		/// </summary>
		private void DoPocketLockout(View.TouchEventArgs @event)
		{
			// Taken from the field in one step, as the timer's own thread may clear it meanwhile.
			Timer Running = Interlocked.Exchange(ref PocketTimer, null);
			if (Running != null)
			{
				Running.Stop();
				Running.Dispose();
			}
			if (@event.Event != null)
			{
				MotionEventActions EventAction = @event.Event.Action;
				if (EventAction == MotionEventActions.Down)
				{
					RunOnUiThread(() =>
					{
						SaveUpdateTripButtonEnable = UpdateTripButton.Enabled;
						SaveReferenceEnable = Reference.Enabled;
						SavePiecesEnable = Pieces.Enabled;
						SaveWeightEnable = Weight.Enabled;
						SavePodEnable = PodName.Enabled;
						SaveSignEnable = SignButton.Enabled;
						SaveDetailsEnable = DetailsLayout.Enabled;
						UpdateTripButton.Enabled = false;
						DetailsLayout.Enabled = false;
						SignButton.Enabled = false;
						Reference.Enabled = false;
						Pieces.Enabled = false;
						Weight.Enabled = false;
						PodName.Enabled = false;
					}, false);
				}
				if (EventAction == MotionEventActions.Down || EventAction == MotionEventActions.Up)
				{
					Timer Lockout = PocketTimer = new Timer(1000.0);
					Lockout.Elapsed += (_, _) =>
					{
						RunOnUiThread(() =>
						{
							UpdateTripButton.Enabled = SaveUpdateTripButtonEnable;
							DetailsLayout.Enabled = SaveDetailsEnable;
							SignButton.Enabled = SaveSignEnable;
							Reference.Enabled = SaveReferenceEnable;
							Pieces.Enabled = SavePiecesEnable;
							Weight.Enabled = SaveWeightEnable;
							PodName.Enabled = SavePodEnable;
						}, false);
						// Only this timer is released; a newer one started by a later touch stays.
						Lockout.Dispose();
						// Clears the field only if it still refers to this timer.
						Interlocked.CompareExchange(ref PocketTimer, null, Lockout);
					};
					Lockout.Start();
				}
			}
		}

		/// <summary>
		/// Pending restore timer, swapped atomically because the touch handler and the timer thread
		/// both change it.
		/// </summary>
		private Timer PocketTimer;

		/// <summary>
		/// Enabled states saved on Down and put back when the lockout timer fires.
		/// </summary>
		private bool SaveUpdateTripButtonEnable;
		private bool SaveReferenceEnable;
		private bool SavePiecesEnable;
		private bool SaveWeightEnable;
		private bool SavePodEnable;
		private bool SaveSignEnable;
		private bool SaveDetailsEnable;

		private void DetailsBackButtonClick(object sender, EventArgs e)
		{
			CloseDetails();
		}

		/// <summary>
		/// A long press opens the map or dialer for the current trip's delivery side; nothing
		/// happens without a current trip.
		/// </summary>
		private void DeliveryOnClick(object sender, EventArgs eventArgs)
		{
			Trip CT = CurrentTrip;
			if (CT != null)
				Globals.Dialogues.MapDialer(false, CT.DeliveryCompanyName, CT.DeliveryAddressLine1, CT.DeliveryPhone, null);
		}

		/// <summary>
		/// Same as the delivery handler, for the pickup side, with the first argument set to true.
		/// </summary>
		private void PickupOnClick(object sender, EventArgs eventArgs)
		{
			Trip CT = CurrentTrip;
			if (CT != null)
				Globals.Dialogues.MapDialer(true, CT.PickupCompanyName, CT.PickupAddressLine1, CT.PickupPhone, null);
		}

		/// <summary>
		/// Disables the controls and starts the push-out. The panel is collapsed and the main
		/// layout restored by EndPushOut, when the animation ends or after 370 ms, whichever comes
		/// first.
		/// </summary>
		private void HideDetails()
		{
			RunOnUiThread(() =>
			{
				UndeliverableLayout.Visibility = ViewStates.Gone;
				DetailsLayout.Enabled = false;
				UpdateTripButton.Enabled = false;
				AcceptButton.Enabled = false;
				DetailsLayout.Invalidate();
				DetailsLayout.ClearAnimation();
				DetailsLayout.StartAnimation(DetailsLayoutPushOutLeft);
			}, false);
		}

		/// <summary>
		/// Edit rights narrow step by step. The reference uses AllowReferenceEdit, weight also
		/// needs pieces mode off, and pieces further needs UpdatePiecesToScanned. Weights of 100 or
		/// more are shown whole, so 123.6 shows as "124". Smaller weights keep up to two decimals,
		/// so 7.25 shows as "7.25", 0.5 as ".5" and 0 as an empty field.
		/// </summary>
		private void SetPiecesWeightReference(ITrip trip)
		{
			// Read on the calling thread before posting, so it uses HideDeliveryButtons as stored
			// at call time.
			bool AllowEdit = !HideDeliveryButtons && Globals.Preferences.EditPiecesWeightReference;
			RunOnUiThread(() =>
			{
				Reference.Text = trip.Reference;
				bool Enable = AllowReferenceEdit(AllowEdit);
				Reference.Focusable = Enable;
				Reference.FocusableInTouchMode = Enable;
				AllowEdit &= !PickupDeliveryByPieces;
				decimal TripWeight = trip.Weight;
				Weight.Text = TripWeight.ToString(TripWeight >= 100 ? "#####" : "##.##");
				Weight.Focusable = AllowEdit;
				Weight.FocusableInTouchMode = AllowEdit;
				Pieces.Text = trip.Pieces.ToString(CultureInfo.InvariantCulture);
				AllowEdit &= UpdatePiecesToScanned;
				Pieces.Focusable = AllowEdit;
				Pieces.FocusableInTouchMode = AllowEdit;
				if (string.IsNullOrEmpty(trip.Pallets?.Trim()))
					PalletsLayout.Visibility = ViewStates.Gone;
				else
				{
					Pallets.Text = trip.Pallets;
					PalletsLayout.Visibility = ViewStates.Visible;
				}
			});
		}

		/// <summary>
		/// Sums the scanned counts of the claims rows and shows the total; for example, counts of 3
		/// and 2 show "5". Without rows, nothing is shown and 0 is returned.
		/// </summary>
		protected decimal BaseAfterUpdatePieceCount()
		{
			decimal Scanned = 0;
			List<Trip> PiecesTrips = ClaimsPiecesAdapter.Trips;
			if (PiecesTrips != null)
			{
				foreach (Trip T in PiecesTrips)
					if (T is ScannedTrip S)
						Scanned += S.Scanned;
				RunOnUiThread(() => TotalScanned.Text = Scanned.ToString("###0"));
			}
			return Scanned;
		}

		protected virtual decimal AfterUpdatePieceCount() => BaseAfterUpdatePieceCount();

		/// <summary>
		/// While true, UpdateDisplayFromDatabase leaves the list and Locations alone, so a database
		/// refresh cannot replace the rows of the location being scanned.
		/// </summary>
		public bool DisableUpdateDisplayFromDatabase;

		/// <summary>
		/// By-pieces flow. The Cancel and Accept handlers are wired once. Each pass then resets the
		/// state, obtains a location, loads its pickups, or failing that its deliveries, into a
		/// fresh claims adapter, and counts item scans until the location is cancelled, finished or
		/// left with the back key. Accept moves from scanning to an accept stage, and a second
		/// press opens merged details for the final update.
		/// </summary>
		private async Task LocationWithPieces()
		{
			// Switches between scanning, where Cancel and Next are shown with the scanner, and
			// accept, where Back and Accept are shown and hidden rows are revealed.
			void SetAcceptMode(bool inAccept)
			{
				InAcceptDelivery = inAccept;
				ClaimsPiecesAdapter.ShowHidden = inAccept;
				RunOnUiThread(() =>
				{
					CancelBtn.Text = OnCancelBtnGetText(inAccept);
					if (!inAccept)
					{
						// In scan mode the function returns after setting the scan controls.
						AcceptButton.Text = "Next";
						AcceptButton.Enabled = true;
						ScannerLayout.Visibility = ViewStates.Visible;
						return;
					}
					AcceptButton.Text = IsPickup ? "Accept Pickup" : "Accept Delivery";
					AcceptButton.Enabled = ClaimsPiecesAdapter.HasScannedTrips;
					CancelBtn.Visibility = ViewStates.Visible;
					ScannerLayout.Visibility = ViewStates.Gone;
				});
			}

			// The first press leaves scanning once BeforeAcceptButton agrees. If pieces are
			// missing, the driver must confirm marking them undeliverable, and declining stays in
			// scanning. The second press builds a merged trip and opens its details for
			// finalising.
			async void OnAccept(object o, EventArgs eventArgs)
			{
				if (!InAcceptDelivery)
				{
					if (BeforeAcceptButton())
					{
						HideTripDetails = true;
						BaseTripAdapter.TripCountData Undel = ClaimsPiecesAdapter.TripInfo;
						if (PickupDeliveryByPieces && IsPickup)
							Undel = GetPiecesTripCountData(Undel);
						if (Undel.HasUndeliverable && Undel.UndeliverablePieces > 0)
						{
							bool Waiting = true;
							bool Ok = false;
							string Msg = Undel.UndeliverableTripsAsText;
							string Msg1 = Undel.UndeliverablePiecesAsText;
							if (Msg1 != "")
								Msg += "\r\n" + Msg1;
							Msg = Msg.Trim();
							Globals.Dialogues.Confirm(Msg,
								() =>
								{
									ClaimsPiecesAdapter.MarkUndeliverables();
									Ok = true;
									Waiting = false;
								},
								() => Waiting = false);
							// Waits off the UI thread for the dialog's answer, polling every 100
							// ms.
							await Task.Run(() =>
							{
								while (Waiting)
									Thread.Sleep(100);
							});
							if (!Ok)
								return;
						}
						ClaimsPiecesAdapter.Replace(GetTripsForAcceptDisplay());
						SetAcceptMode(true);
					}
				}
				else
				{
					BaseTripAdapter.TripCountData Undel = ClaimsPiecesAdapter.TripInfo;
					HideTripDetails = true;
					HideDeliveryButtons = false;
					ShowPod = true;
					RunOnUiThread(() =>
					{
						SignButton.Visibility = ViewStates.Visible;
						PodLayout.Visibility = ViewStates.Visible;
					});
					ProcessPiecesPickup = true;
					// The merged trip copies the first row and takes the joined ids and
					// deliverable pieces of all rows. Its notes and contacts are blanked because
					// they belong to single trips.
					Trip T = new Trip(ClaimsPiecesAdapter.Trips[0]);
					T.TripId = Undel.TripIds;
					T.Pieces = Undel.DeliverablePieces;
					T.DeliveryNote = "";
					T.PickupNote = "";
					T.DeliveryContact = "";
					T.PickupContact = "";
					OnTripClick(T, true);
				}
			}

			InAcceptDelivery = false;
			// In scanning, asks before abandoning the location. In the accept stage, returns to
			// scanning and clears the undeliverable marks the accept had set.
			CancelBtn.Click += (_, _) =>
			{
				OnCancelButtonClick();
				if (!InAcceptDelivery)
					Globals.Dialogues.Confirm(IsPickup ? CANCEL_PICKUP : CANCEL_DELIVERY, () =>
						{
							ShowScannedTotalOnly = false;
							CurrentTrip = null;
							CancelDelivery = true;
							Scanner.Abort();
						},
						() =>
						{
						}
					);
				else
				{
					ClaimsPiecesAdapter.UnMarkUndeliverables();
					SetAcceptMode(false);
					Scanner.Abort();
				}
			};
			// The raw handler is kept for subclasses, while the button gets whatever
			// OverrideAcceptEvent wraps around it.
			AcceptEventFunc = OnAccept;
			AcceptButton.Click += OverrideAcceptEvent(OnAccept);
			while (Executing)
			{
				DisableUpdateDisplayFromDatabase = false;
				CancelDelivery = false;
				InAcceptDelivery = false;
				InLocationScan = false;
				ShowPod = false;
				ProcessPiecesPickup = false;
				HideDeliveryButtons = true;
				HideTripDetails = false;
				TripStatusFilterSet = GetTripFilterSet();
				// Lets a running details push-out finish before the screen is reset for the next
				// location.
				WaitAnimation();
				RunOnUiThread(() =>
				{
					MainButtonLayout.Visibility = ViewStates.Gone;
					UndeliverableLayout.Visibility = ViewStates.Visible;
					ReferenceLayout.Visibility = ViewStates.Visible;
					WeightLayout.Visibility = ViewStates.Visible;
					DeliveryButtonsLayout.Visibility = ViewStates.Visible;
					SignButton.Visibility = ViewStates.Gone;
					if (!ReferenceEquals(ListView.Adapter, TripListAdapter))
						ListView.Adapter = TripListAdapter;
					AcceptButton.Text = "Next";
					AcceptButton.Enabled = false;
					CancelBtn.Visibility = ViewStates.Gone;
					ScannerLayout.Visibility = UseLocationBarcodes ? ViewStates.Visible : ViewStates.Gone;
				});
				SelectedLocation = "";
				// An empty code, from the back key or no input, retries silently, and a code that
				// is not known shows an error.
				if (!TryGetLocation(out LocationCompany Loc, out string LocationCode))
				{
					if (!string.IsNullOrWhiteSpace(LocationCode))
						Globals.Dialogues.Error(UNKNOWN_LOC, true);
					continue;
				}
				SelectedLocation = LocationCode;
				if (!Executing)
					break;
				InLocationScan = true;
				RunOnUiThread(() =>
				{
					ReferenceLayout.Visibility = ViewStates.Gone;
					WeightLayout.Visibility = ViewStates.Gone;
					UndeliverableLayout.Visibility = ViewStates.Gone;
					ScannerLayout.Visibility = ViewStates.Visible;
				});
				DisableUpdateDisplayFromDatabase = true;
				// Pickups are tried first. For example, a location with two in-route trips and no
				// earlier ones runs as a delivery with those two trips.
				IsPickup = true;
				List<Trip> Trps = OnFilterPickupDeliveryTrips(Loc.Trips);
				if (Trps.Count == 0)
				{
					IsPickup = false;
					Trps = OnFilterPickupDeliveryTrips(Loc.Trips);
					if (Trps.Count == 0)
					{
						Error("Nothing For This Location", true);
						continue;
					}
				}
				TripCount = Trps.Count;
				if (PickupDeliveryByPieces)
				{
					// Polling stays off until the many-trips path of OnUpdateTrip turns it back
					// on.
					Globals.Database.DisablePolling = true;
					lock (UpdateLockObject)
					{
						ClaimsPiecesAdapter = GetClaimsPiecesAdapter;
					}
					ClaimsPiecesAdapter.ScanCompletedCallback = OnScanComplete;
					void ReplaceAdapter()
					{
						MainButtonLayout.Visibility = ViewStates.Visible;
						ListView.Adapter = ClaimsPiecesAdapter;
						ClaimsPiecesAdapter.Add(Trps);
						AcceptButton.Enabled = true;
						AcceptButton.Visibility = ViewStates.Visible;
						CancelBtn.Enabled = true;
						FilterLocationTrips(ClaimsPiecesAdapter.Trips);
					}
					RunOnUiThread(ReplaceAdapter);
					AfterUpdatePieceCount();
					DisableUpdateDisplayFromDatabase = false;
					while (Executing && !CancelDelivery)
					{
						// A blank scan is ignored, and a back key ends scanning for this location.
						string ScannedId = await Scan(PickupDeliveryByPieces ? ScannerText : "Item Barcode");
						if (!Executing)
							return;
						if (Scanner.WasBackKey)
							break;
						if (ScannedId != "")
						{
							// The match can be null; it is still passed to UpdateCount together
							// with the scanned id.
							ScannedTrip Match = MatchTrip(ClaimsPiecesAdapter.Trips, ScannedId);
							// Counting runs on a pool thread without being awaited, so the next
							// scan can start at once; the lock keeps updates in order.
							_ = Task.Run(() =>
								{
									lock (UpdateLockObject)
									{
										bool Enable = true;
										ClaimsPiecesAdapter Adp = ClaimsPiecesAdapter as ClaimsPiecesAdapter;
										// A negative result means the scan was rejected, for
										// example an overscan. Accept stays disabled while any
										// overscan remains; other adapters leave it as it was.
										if (ClaimsPiecesAdapter.UpdateCount(ScannedId, Match, 1) < 0)
										{
											PlayBadScanSound();
											if (Adp != null)
											{
												Adp.ResetScanCallback = () =>
												{
													RunOnUiThread(() => AcceptButton.Enabled = !Adp.HasOverscan);
												};
												Enable = !Adp.HasOverscan;
											}
											else
												return;
										}
										else
										{
											AfterUpdatePieceCount();
											if (Adp != null)
												Enable = !Adp.HasOverscan;
										}
										RunOnUiThread(() => AcceptButton.Enabled = Enable);
									}
								}
							);
						}
					}
					// After scanning ends, the list is rebuilt from the database.
					UpdateDisplayFromDatabase();
				}
			}
		}

		/// <summary>
		/// Shows or hides the scanned-total row on the UI thread, while the field is stored at
		/// once.
		/// </summary>
		public bool ShowScannedTotalOnly
		{
			get => _ShowScannedTotalOnly;
			set
			{
				_ShowScannedTotalOnly = value;
				RunOnUiThread(() =>
				{
					TotalScannedLayout.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
				});
			}
		}

		protected virtual void OnCancelButtonClick()
		{
		}

		/// <summary>
		/// Default captions for the cancel button: Back during accept, otherwise Cancel.
		/// </summary>
		protected virtual string OnCancelBtnGetText(bool inAccept) => inAccept ? "Back" : "Cancel";

		protected virtual bool BeforeAcceptButton() => true;

		/// <summary>
		/// Sets the scanner prompt, then waits for a scan and returns the code trimmed.
		/// </summary>
		protected virtual async Task<string> Scan(string placeholder)
		{
			Scanner.Placeholder = placeholder;
			return (await Scanner.Scan()).Trim();
		}

		/// <summary>
		/// Exact and case-sensitive id match among the scanned rows; null when none matches.
		/// </summary>
		protected virtual ScannedTrip MatchTrip(List<Trip> scannerTrips, string scannedId)
		{
			return scannerTrips.OfType<ScannedTrip>().FirstOrDefault(sTrip => sTrip.TripId == scannedId);
		}

		protected virtual PiecesTripCountData GetPiecesTripCountData(BaseTripAdapter.TripCountData undel) => new PiecesTripCountData(undel);

		protected virtual EventHandler OverrideAcceptEvent(EventHandler acceptFunc) => acceptFunc;

		// ReSharper disable once InconsistentNaming
		protected EventHandler AcceptEventFunc { get; private set; }

		// ReSharper disable once InconsistentNaming
		protected BaseTripAdapter ClaimsPiecesAdapter;

		/// <summary>
		/// In pieces mode Accept stays enabled whatever the scan state.
		/// </summary>
		protected virtual void OnScanComplete(bool completed)
		{
			RunOnUiThread(() => AcceptButton.Enabled = completed || PickupDeliveryByPieces);
		}

		protected virtual List<Trip> OnFilterPickupDeliveryTrips(List<Trip> trips)
		{
			// Pickups are all statuses before in route, and deliveries only in route; later
			// statuses match neither.
			return IsPickup ? trips.Where(T => T.Status < STATUS.IN_ROUTE_TO_DELIVERY).ToList() : trips.Where(T => T.Status == STATUS.IN_ROUTE_TO_DELIVERY).ToList();
		}

		/// <summary>
		/// Only ScannedTrip rows are kept for the accept stage.
		/// </summary>
		protected virtual List<Trip> GetTripsForAcceptDisplay() => ClaimsPiecesAdapter.Trips.Where(T => T is ScannedTrip).ToList();

		protected virtual Task<bool> OnShowDetail(ITrip trip, bool isExamine, bool finalising, bool showing)
		{
			// By default it shows the delivery buttons and always allows the change, ignoring the
			// other arguments.
			HideDeliveryButtons = false;
			// ReSharper disable once HeapView.ObjectAllocation.Evident
			return Task.FromResult(true);
		}

		[Obsolete]
		protected override void OnCreateDynamicFragments()
		{
			// The scanner fragment only exists in location or pieces mode.
			if (LocationOrPieces)
			{
				Scanner = new BarcodeInputFragment();
				AddDynamicFragment(Resource.Id.FdDpDynamic, Scanner);
			}
			Signature = new SignatureFragment();
			AddDynamicFragment(Resource.Id.Sig, Signature);
		}

		/// <summary>
		/// Aborts any scan still waiting when the fragment is destroyed.
		/// </summary>
		protected override void OnDestroyFragment() => Scanner?.Abort();

		private SignatureFragment Signature;

		// ReSharper disable once InconsistentNaming
		private ViewGroup.LayoutParams SignatureLayoutParams;

		// ReSharper disable once InconsistentNaming
		private bool UseLocationBarcodes;
		/// <summary>
		/// Backing field for ShowScannedTotalOnly.
		/// </summary>
		private bool _ShowScannedTotalOnly;

		// ReSharper disable once InconsistentNaming
		private bool PickupDeliveryByPieces;

		// ReSharper disable once InconsistentNaming
		private bool RequiresPod, RequiresSig, RequiresRef;
		/// <summary>
		/// Set on each database refresh; WaitingForTrips reads it.
		/// </summary>
		private bool HaveTrips;

		// ReSharper disable once InconsistentNaming
		private bool LocationOrPieces;

		// ReSharper disable once InconsistentNaming
		private bool ShowPallets;

		// ReSharper disable once InconsistentNaming
		private bool InUpdate;
		/// <summary>
		/// Set when the details push-out starts and cleared by EndPushOut; WaitAnimation polls it.
		/// </summary>
		private bool InAnimation;
		private RelativeLayout MainLayout;
		private RelativeLayout WaitingForTripsLayout;
		private TextView WaitingTripsTitle;
		private TextView MainTitle;
		private TextView ChargeAmount;
		private TextView TotalScanned;

		private string _Title = "Pickups / Deliveries";

		/// <summary>
		/// The setter stores the title and shows it on the UI thread with the current title colour.
		/// </summary>
		protected virtual string Title
		{
			get => _Title;
			set
			{
				_Title = value;
				RunOnUiThread(() => { MainTitle.SetTextColor(_TitleColor); MainTitle.Text = value; });
			}
		}

		private Color _TitleColor = Color.White;

		protected virtual Color TitleColor
		{
			get => _TitleColor;
			set
			{
				_TitleColor = value;
				RunOnUiThread(() => MainTitle.SetTextColor(value));
			}
		}

		/// <summary>
		/// Shows the stored title again without changing it.
		/// </summary>
		protected void UpdateTitle()
		{
			RunOnUiThread(() => MainTitle.Text = Title);
		}

		/// <summary>
		/// Blocks the caller, polling every 100 ms, until any push-out is over, then waits 300 ms
		/// more.
		/// </summary>
		public void WaitAnimation()
		{
			while (InAnimation)
				Thread.Sleep(100);
			Thread.Sleep(300);
		}

		/// <summary>
		/// When this returns false, the POD field is replaced with validText and the bad-scan sound
		/// plays.
		/// </summary>
		protected virtual bool PodValid(string pod, out string validText)
		{
			validText = pod;
			return true;
		}

		/// <summary>
		/// Looks the code up directly in Locations.
		/// </summary>
		protected virtual bool ValidateLocation(string locationCode, out LocationCompany location)
		{
			return Locations.TryGetValue(locationCode, out location);
		}

		/// <summary>
		/// Obtains the next location in one of three ways. With barcodes, it blocks on a scan and
		/// is true only for a known code, but the code is returned either way so the caller can
		/// report it. In pieces mode, it blocks until PickupByPieces supplies a location and
		/// returns true. Otherwise it returns false with nulls.
		/// </summary>
		protected virtual bool TryGetLocation(out LocationCompany location, out string locationCode)
		{
			bool RetVal = false;
			if (UseLocationBarcodes)
			{
				string LocationCode = "";
				location = Task.Run(async () =>
				{
					string Code = await Scan("Location Barcode");
					LocationCompany Loc = null;
					if (!Scanner.WasBackKey && Code != "" && Executing)
						RetVal = ValidateLocation(Code, out Loc);
					LocationCode = Code;
					return Loc;
				}).Result;
				locationCode = LocationCode;
			}
			else if (PickupDeliveryByPieces)
			{
				// Reset before waiting, so only a new PickupByPieces call can end the wait.
				HavePiecesLocation = false;
				location = Task.Run(() =>
				{
					while (Executing && !HavePiecesLocation)
						Thread.Sleep(100);
					// The wait also ends when the screen stops executing; the method then still
					// returns true with whatever location is stored.
					return PiecesLocation;
				}).Result;
				locationCode = location != null ? location.Company : "";
				RetVal = true;
			}
			else
			{
				location = null;
				locationCode = null;
			}
			return RetVal;
		}

		/// <summary>
		/// A name qualifies when Between finds text inside parentheses, or when IsInt accepts the
		/// whole name. If Between yields "12" from "North Dock (12)", the result is ("North Dock",
		/// "12", true). A name "12" gives ("12", "12", true), and any other name gives empty
		/// strings and false.
		/// </summary>
		protected virtual (string CompanyName, string LocationBarcode, bool ValidBarcode) GetBarcodeFromCompanyName(string companyName)
		{
			if (!Strings.IsNullOrEmpty(companyName))
			{
				companyName = companyName.Trim();
				string LocationBarcode = companyName.Between("(", ")", StringComparison.OrdinalIgnoreCase);
				if (!string.IsNullOrEmpty(LocationBarcode))
					return (companyName.Replace($"({LocationBarcode})", "").Replace("  ", " ").Trim(), LocationBarcode, true);
				return companyName.IsInt() ? (companyName, companyName, true) : ("", "", false);
			}
			return ("", "", false);
		}

		/// <summary>
		/// Wraps a qualifying name and one trip into a LocationCompany, or returns null.
		/// </summary>
		protected LocationCompany GetBarcodeFromCompanyName(string companyName, Trip trip)
		{
			(string CompanyName, string LocationBarcode, bool ValidBarcode) = GetBarcodeFromCompanyName(companyName);
			return ValidBarcode ? new LocationCompany
			{
				Company = CompanyName,
				LocationBarcode = LocationBarcode,
				Trips = { trip }
			} : null;
		}

		protected virtual void AddCompanyBarcode(string companyName, Trip trip, bool isDelivery)
		{
			// Without pieces, a location lists what can be done there: a trip is filed at its pickup
			// until it is picked up, and at its delivery while it is in route.
			if (!PickupDeliveryByPieces && (isDelivery ? trip.Status != STATUS.IN_ROUTE_TO_DELIVERY : trip.Status >= STATUS.PICKED_UP))
				return;
			if (GetBarcodeFromCompanyName(companyName, trip) is LocationCompany Loc)
			{
				string LocationBarcode = Loc.LocationBarcode;
				// Trips are merged per barcode, and an entry with the same trip id is replaced by
				// the newer object. For example, a location holding T1 and T2 that is given T2
				// again keeps two entries.
				if (!Locations.TryGetValue(LocationBarcode, out LocationCompany Lc))
					Locations.Add(LocationBarcode, Loc);
				else
				{
					List<Trip> KnownTrips = Lc.Trips;
					// ReSharper disable once TooWideLocalVariableScope
					foreach (Trip Trp in Loc.Trips)
					{
						bool Found = false;
						// ReSharper disable once ForCanBeConvertedToForeach
						for (int i = 0; i < KnownTrips.Count; i++)
						{
							Trip Ctrp = KnownTrips[i];
							if (Trp.TripId == Ctrp.TripId)
							{
								KnownTrips[i] = Trp;
								Found = true;
								break;
							}
						}
						if (!Found)
							KnownTrips.Add(Trp);
					}
				}
			}
		}

		/// <summary>
		/// On confirmation it refreshes the list, ends the scan loop, aborts the scanner and
		/// restores the default row-click handler.
		/// </summary>
		private void AskCancel()
		{
			Globals.Dialogues.Confirm(
				CANCEL_DELIVERY,
				() =>
					{
						DisableUpdateDisplayFromDatabase = false;
						UpdateDisplayFromDatabase();
						CancelDelivery = true;
						Scanner?.Abort();
						TripListAdapter.OnTripClick = OnTripClick;
					},
				() =>
					{
					}
			);
		}

		/// <summary>
		/// Next is enabled only when every row is hidden, meaning each was scanned or marked
		/// undeliverable.
		/// </summary>
		protected virtual void LocationWithoutPiecesEnableNext()
		{
			RunOnUiThread(() => AcceptButton.Enabled = TripListAdapter.AllHidden);
		}

		/// <summary>
		/// Barcode-only flow. After a location is scanned, its trips are listed and each trip id
		/// scanned hides its row. Rows can be tapped for options. Once every row is hidden, Next
		/// opens combined details, and the update then ends the location. Row handlers are swapped
		/// for the scan and restored afterwards.
		/// </summary>
		private async Task LocationWithoutPieces()
		{
			CancelDeliveryButton = FindViewById<Button>(Resource.Id.BDpCancelDelivery);
			CancelDeliveryButton.Click += delegate
			{
				AskCancel();
			};
			RunOnUiThread(() =>
			{
				AcceptButton.Text = "Next";
				Reference.Focusable = false;
				Weight.Focusable = false;
				UndeliverableLayout.Visibility = ViewStates.Gone;
			});
			// Next sums pieces and weight over all rows and joins the distinct trimmed references
			// with ", ". For example, references A, B and A with 2 and 3 pieces give "A, B" and 5.
			// The combined trip has no current trip behind it.
			AcceptButton.Click += OverrideAcceptEvent((_, _) =>
						{
							List<string> Refs = new List<string>();
							decimal Pieces = 0;
							decimal Weight = 0;
							foreach (Trip T in TripListAdapter.Trips)
							{
								Pieces += T.Pieces;
								Weight += T.Weight;
								string TripRef = T.Reference?.Trim() ?? "";
								if (Refs.All(Ref => Ref != TripRef))
									Refs.Add(TripRef);
							}
							string NewRef = null;
							foreach (string Ref in Refs)
							{
								if (NewRef != null)
									NewRef += ", ";
								NewRef += Ref;
							}
							CurrentTrip = null;
							Trip T1 = new Trip();
							T1.Reference = NewRef;
							T1.Pieces = Pieces;
							T1.Weight = Weight;
							T1.Status = STATUS.IN_ROUTE_TO_DELIVERY;
							// Fills the fields from the combined trip, then sets the joined
							// reference text again.
							SetPiecesWeightReference(T1);
							ReferenceLayout.Visibility = ViewStates.Visible;
							WeightLayout.Visibility = ViewStates.Visible;
							Reference.Text = NewRef;
							PodName.Text = "";
							HideDeliveryButtons = false;
							MainActivity.OnBackKey = new Action(CloseDetails);
							// Trips in route make it a delivery; otherwise the location's trips
							// are picked up.
							IsDelivery = TripListAdapter.Trips.Any(T => T.Status == STATUS.IN_ROUTE_TO_DELIVERY);
							ShowDetails();
						});
			while (Executing)
			{
				await Task.Run(() =>
				{
					RunOnUiThread(() =>
					{
						HideDeliveryButtons = true;
						MainButtonLayout.Visibility = ViewStates.Visible;
						CancelDeliveryButton.Enabled = false;
						AcceptButton.Enabled = false;
						ScannerLayout.Visibility = UseLocationBarcodes ? ViewStates.Visible : ViewStates.Gone;
					});
				});
				if (TryGetLocation(out LocationCompany Location, out string LocationCode))
				{
					if (!Executing)
						break;
					// Saved so that the finally block restores the normal list behaviour after
					// this location.
					Action<Trip, bool> SaveOnTripClick = TripListAdapter.OnTripClick;
					Action<Trip> SaveOnLongClick = TripListAdapter.OnTripLongClick;
					TripListAdapter.OnTripLongClick = null;
					MainActivity.OnBackKey = AskCancel;
					try
					{
						// Tapping a row opens the options activity. The two sides share static
						// fields, and this waits on a pool thread, polling every 100 ms, while the
						// status is BUSY.
						TripListAdapter.OnTripClick = async (trip, isFinalising) =>
						{
							if (trip is ScannedTrip STrip)
							{
								PickupDeliveriesOptionsActivity.Status = PickupDeliveriesOptionsActivity.SCAN_STATUS.BUSY;
								PickupDeliveriesOptionsActivity.SelectedTrip = STrip;
								Intent Options = new Intent(Activity, typeof(PickupDeliveriesOptionsActivity));
								Options.PutExtra(PickupDeliveriesOptionsActivity.MINIMAL, true);
								Options.PutExtra(PickupDeliveriesOptionsActivity.SHOW_UNDELIVERABLE, true);
								Options.PutExtra(PickupDeliveriesOptionsActivity.HIDE_RESET, true);
								Options.PutExtra(PickupDeliveriesOptionsActivity.SHOW_SINGLE_ITEM, true);
								Activity.StartActivity(Options);
								await Task.Run(async () =>
								{
									while (PickupDeliveriesOptionsActivity.Status == PickupDeliveriesOptionsActivity.SCAN_STATUS.BUSY)
										Thread.Sleep(100);
									switch (PickupDeliveriesOptionsActivity.Status)
									{
										// After confirmation the reason is taken only if the
										// reason screen returns OK, otherwise it is empty. The
										// trip is then flagged undeliverable with 0 pieces and
										// hidden, and Next is checked again.
										case PickupDeliveriesOptionsActivity.SCAN_STATUS.UNDELIVERABLE:
											if (AFragment.ConfirmUndeliverable(false, null))
											{
												UndeliverableReasonActivity.SelectedTrip = trip;
												UndeliverableReasonActivity.ScanAction = UndeliverableReasonActivity.SCAN_ACTION.BUSY;
												Options = new Intent(Activity, typeof(UndeliverableReasonActivity));
												StartActivity(Options);
												while (UndeliverableReasonActivity.ScanAction == UndeliverableReasonActivity.SCAN_ACTION.BUSY)
													Thread.Sleep(100);
												STrip.UndeliverableReason = UndeliverableReasonActivity.ScanAction == UndeliverableReasonActivity.SCAN_ACTION.OK ? UndeliverableReasonActivity.Reason : "";
												STrip.Undeliverable = true;
												STrip.Pieces = 0;
												TripListAdapter.HideTrip(STrip);
												LocationWithoutPiecesEnableNext();
											}
											break;
										// Shows details for this single trip, then waits until
										// they close. If the update cleared CurrentTrip the row is
										// removed, but backing out leaves CurrentTrip set, so the
										// row stays.
										case PickupDeliveriesOptionsActivity.SCAN_STATUS.SINGLE_ITEM:
											IsDelivery = STrip.Status == STATUS.IN_ROUTE_TO_DELIVERY;
											CurrentTrip = STrip;
											if (await OnShowDetail(STrip, false, false, true))
											{
												SetPiecesWeightReference(STrip);
												ShowDetails();
												RunOnUiThread(() =>
												{
													DeliveryButtonsLayout.Visibility = ViewStates.Visible;
													UndeliverableLayout.Visibility = ViewStates.Gone;
												});
												await Task.Run(() =>
												{
													while (DetailsVisible)
														Thread.Sleep(250);
													if (CurrentTrip is null)
														RunOnUiThread(() =>
														{
															TripListAdapter.Remove(STrip);
															// OnUpdateTrip stored the single item's new status;
															// the cached location trips take it too, so a
															// rescan of this location does not offer it again.
															string STripId = STrip.TripId;
															foreach (Trip Trp in Location.Trips)
																if (Trp.TripId == STripId)
																{
																	Trp.Status = STrip.Status;
																	break;
																}
															// When the last row is gone, the location ends once
															// the message is dismissed.
															if (TripListAdapter.Trips.Count <= 0)
																Globals.Dialogues.Inform("All items processed.", () =>
																{
																	CancelDelivery = true;
																	Scanner.Abort();
																});
														});
												});
											}
											break;
									}
								});
							}
						};
						// Rows are new ScannedTrip wrappers, so scan state lives apart from the
						// cached Location.Trips objects, whose status is copied back separately.
						List<Trip> Trps = FilterLocationTrips(Location.Trips.Select(locationTrip => new ScannedTrip(locationTrip)).ToList()).Select(St => (Trip)St).ToList();
						// Set before the list is filled, so a database refresh cannot replace the
						// location's rows while they are scanned.
						DisableUpdateDisplayFromDatabase = true;
						TripListAdapter.Clear();
						TripListAdapter.Add(Trps);
						TripCount = Trps.Count;
						RunOnUiThread(() =>
						{
							CancelDeliveryButton.Enabled = true;
							AcceptButton.Enabled = false;
						});
						CancelDelivery = false;
						HideTripDetails = true;
						// A long press feeds the trip id to the scanner as if it had been scanned.
						TripListAdapter.OnTripLongClick = trip => Scanner.InjectBarcode(trip.TripId);
						while (Executing && !CancelDelivery)
						{
							Scanner.Placeholder = "Trip Id";
							// CancelDelivery can be set while this waits, by AskCancel, the update
							// or the all-processed message.
							string TripId = await Scanner.Scan();
							if (CancelDelivery)
								break;
							if (!Scanner.WasBackKey && !string.IsNullOrWhiteSpace(TripId))
							{
								TripId = XlateTripId(TripId);
								// Scanned ids are translated first; ids not at this location are
								// reported and leave the list unchanged.
								// A scanned trip counts whole.
								if (TripListAdapter.HasTrip(TripId, out Trip Found))
								{
									if (Found is ScannedTrip S)
										S.Scanned = S.Pieces;
									TripListAdapter.HideTrip(TripId);
								}
								else
									Globals.Dialogues.NotForThisLocation();
							}
							// Also after the combined details close, which disables Next.
							LocationWithoutPiecesEnableNext();
						}
					}
					finally
					{
						MainActivity.OnBackKey = null;
						TripListAdapter.OnTripClick = SaveOnTripClick;
						TripListAdapter.OnTripLongClick = SaveOnLongClick;
						DisableUpdateDisplayFromDatabase = false;
						HideTripDetails = false;
					}
				}
				else if (!string.IsNullOrWhiteSpace(LocationCode))
					Globals.Dialogues.Error(UNKNOWN_LOC, true);
			}
		}

		/// <summary>
		/// Direction and company come from CurrentTrip's status. The result holds the list rows
		/// whose company on that side equals CurrentTrip's exactly and which pass PiecesTripFilter.
		/// For example, an in-route trip to Dock 5 gives every row delivering to Dock 5, with
		/// Pickup set to false.
		/// </summary>
		protected virtual (List<Trip> Trips, bool Pickup, string CompanyName, string Barcode) FilterLocation(Trip currentTrip, List<Trip> trips)
		{
			bool Pickup = CurrentTrip.Status != STATUS.IN_ROUTE_TO_DELIVERY;
			string CompanyName;
			string Barcode;
			if (Pickup)
			{
				CompanyName = CurrentTrip.PickupCompanyName;
				Barcode = CurrentTrip.PickupBarcode;
			}
			else
			{
				CompanyName = CurrentTrip.DeliveryCompanyName;
				Barcode = CurrentTrip.DeliveryBarcode;
			}
			List<Trip> TripsAtLocation = TripListAdapter.Trips.Where(Trip => (Pickup ? Trip.PickupCompanyName : Trip.DeliveryCompanyName) == CompanyName && PiecesTripFilter(Trip, Pickup)).ToList();
			return (TripsAtLocation, Pickup, CompanyName, Barcode);
		}

		/// <summary>
		/// Hook that keeps every row by default.
		/// </summary>
		protected virtual bool PiecesTripFilter(Trip trip, bool isPickup) => true;

		/// <summary>
		/// Turns the current trip's stop into the location for the by-pieces loop. PiecesLocation
		/// is stored before HavePiecesLocation is set, so the thread waiting in TryGetLocation
		/// reads a complete value.
		/// </summary>
		private void PickupByPieces()
		{
			ProcessPiecesPickup = false;
			List<Trip> Trps = TripListAdapter.Trips;
			(List<Trip> TripsAtLocation, bool LocIsPickup, string CompanyName, string Barcode) = FilterLocation(CurrentTrip, Trps);
			IsPickup = LocIsPickup;
			ScannerText = "Scan Item Barcode";
			PiecesLocation = new LocationCompany
			{
				Company = CompanyName,
				Trips = TripsAtLocation,
				LocationBarcode = Barcode,
				UnfilteredTrips = new List<Trip>(Trps)
			};
			CloseDetails();
			HavePiecesLocation = true;
			RunOnUiThread(() => CancelBtn.Visibility = ViewStates.Visible);
		}

		/// <summary>
		/// Set by PickupByPieces to release the wait in TryGetLocation.
		/// </summary>
		private bool HavePiecesLocation;
		private LocationCompany PiecesLocation;
		private string ScannerText;
		protected bool IsPickup;
		/// <summary>
		/// Set once the by-pieces accept opens the merged details, so the next update button press
		/// goes to OnUpdateTrip instead of PickupByPieces.
		/// </summary>
		private bool ProcessPiecesPickup;

		/// <summary>
		/// Skipped while disabled or while a previous call is still running. Otherwise the list is
		/// shown on the UI thread, Locations is rebuilt when barcodes are in use, and HaveTrips is
		/// updated.
		/// </summary>
		protected void UpdateDisplayFromDatabase(List<Trip> trips)
		{
			void ShowTrips()
			{
				TripCount = trips.Count;
				TripListAdapter.UpdateTrips(trips);
			}

			if (!DisableUpdateDisplayFromDatabase)
				if (!InUpdate)
				{
					InUpdate = true;
					try
					{
						// Only trips not yet delivered are shown and indexed by location barcode, with the
						// later states the screen's filter set asks for (returns, Metro DSD's delivered totes).
						STATUS[] Asked = GetTripFilterSet();
						trips = trips.Where(T => T.Status < STATUS.DELIVERED || Asked.Contains(T.Status)).ToList();
						RunOnUiThread(ShowTrips);
						if (UseLocationBarcodes)
						{
							Locations.Clear();
							foreach (Trip Trip in trips)
							{
								// Each trip is offered under both company names; AddCompanyBarcode
								// decides which side it belongs to.
								AddCompanyBarcode(Trip.PickupCompanyName, Trip, false);
								AddCompanyBarcode(Trip.DeliveryCompanyName, Trip, true);
							}
						}
						HaveTrips = trips.Count > 0;
					}
					finally
					{
						InUpdate = false;
					}
				}
		}

		/// <summary>
		/// Refreshes from all database trips after the OnFilterTrips hook.
		/// </summary>
		protected void UpdateDisplayFromDatabase() => UpdateDisplayFromDatabase(OnFilterTrips(Globals.Database.Trips));

		/// <summary>
		/// Any reported change triggers a full refresh. Otherwise the list is refreshed only when
		/// its row count differs from the filtered database count, and the sounds play after the
		/// refresh.
		/// </summary>
		[Obsolete]
		protected override void OnTripsChanged(int totalSummaryTrips, bool hasNew, bool hasDeleted, bool hasChanged)
		{
			if (hasNew || hasDeleted || hasChanged)
				UpdateDisplayFromDatabase();
			else
			{
				List<Trip> Trips = OnFilterTrips(Globals.Database.Trips);
				if (TripListAdapter.Count != Trips.Count)
					UpdateDisplayFromDatabase(Trips);
			}
			if (hasDeleted)
				Globals.Sounds.PlayDeletedTripSound();
			if (hasNew)
				Globals.Sounds.PlayNewTripSound();
		}

		/// <summary>
		/// Acts only while the undeliverable row is visible and a trip is shown. A trip with no
		/// undeliverable mode asks for confirmation first, and a trip that already has one goes
		/// straight to OnUndeliverable. When accepted, the trip gets 0 pieces and the configured
		/// mode, is stored without deletion, and the details close.
		/// </summary>
		private async void UndeliverableButtonOnClick(object sender, EventArgs eventArgs)
		{
			if (UndeliverableLayout.Visibility == ViewStates.Visible)
			{
				Trip Trp = CurrentTrip;
				if (Trp != null)
					await Task.Run(async () =>
					{
						bool IsUndeliverable = false;
						if (Trp.UndeliverableMode == UNDELIVERABLE_MODE.NONE)
						{
							bool Completed = false;
							AFragment.ConfirmUndeliverable(async () =>
								{
									IsUndeliverable = await Task.Run(() => OnUndeliverable(Trp));
									Completed = true;
								},
								() => Completed = true, false);
							// Waits, polling every 100 ms, until the confirmation resolves either
							// way.
							await Task.Run(() =>
							{
								while (!Completed)
									Thread.Sleep(100);
							});
						}
						else
							IsUndeliverable = OnUndeliverable(Trp);
						if (IsUndeliverable)
						{
							Trp.Pieces = 0;
							Trp.UndeliverableMode = UndeliverableMode;
							Globals.Database.UpdateTrip(Trp, false);
							List<Trip> Trips = Globals.Database.Trips;
							RunOnUiThread(() =>
							{
								TripListAdapter.UpdateTrips(Trips.Where(T => T.Status < STATUS.DELIVERED).ToList());
							});
							CloseDetails();
						}
					}
						);
			}
		}

		/// <summary>
		/// Reading it also applies the saved orientation; setting it applies the orientation and
		/// saves the choice.
		/// </summary>
		protected bool LandscapeMode
		{
			get
			{
				bool Landscape = Globals.Settings.PickupDeliveriesLandscape;
				Orientation = Landscape ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
				return Landscape;
			}
			set
			{
				Orientation = value ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
				Globals.Settings.PickupDeliveriesLandscape = value;
			}
		}

		protected BarcodeInputFragment Scanner { get; private set; }
		protected PickupDeliveriesAdapter TripListAdapter { get; private set; }
		protected ListView ListView { get; private set;}
		protected Button AcceptButton;
		protected Button CancelBtn;
		/// <summary>
		/// Ends the inner scan loops of both location flows; each new location resets it.
		/// </summary>
		protected bool CancelDelivery;
		protected RelativeLayout ScannerLayout;
		protected LinearLayout SignatureLayout;
		protected LinearLayout TripDetailsLayout;
		protected LinearLayout ReferenceLayout;
		protected LinearLayout WeightLayout;
		protected LinearLayout MainButtonLayout;
		protected LinearLayout ChargeLayout;
		protected LinearLayout TotalScannedLayout;
		// ReSharper disable once InconsistentNaming
		protected bool InAcceptDelivery = false;

		/// <summary>
		/// A new adapter is built for each location, so counts never carry over between locations.
		/// </summary>
		protected virtual BaseTripAdapter GetClaimsPiecesAdapter => new ClaimsPiecesAdapter(Activity, ListView, false)
		{
			ShowMinimalOptions = true,
		};

		/// <summary>
		/// Found by the same view id as CancelBtn.
		/// </summary>
		protected Button CancelDeliveryButton;

		/// <summary>
		/// Each call builds a new empty adapter whose row taps go to OnTripClick.
		/// </summary>
		protected virtual PickupDeliveriesAdapter GetPickupDeliveriesAdapter => new PickupDeliveriesAdapter(Activity, ListView, new List<Trip>(),
			OnTripClick);

		protected virtual bool EnablePickupDeliver => true;

		/// <summary>
		/// Set by LocationWithPieces once a location is chosen, and cleared at the start of each
		/// pass.
		/// </summary>
		protected bool InLocationScan { get; private set; }

		/// <summary>
		/// The default waits until a database refresh has seen at least one trip.
		/// </summary>
		protected virtual bool WaitingForTrips => !HaveTrips;

		/// <summary>
		/// Reads the mode and requirement preferences once, binds every view, wires the handlers,
		/// prepares the slide animations and attaches the trip list. A preference change takes
		/// effect only when the fragment is created again.
		/// </summary>
		[Obsolete]
		protected override void OnCreateFragment()
		{
			BillingAccount = FindViewById<TextView>(Resource.Id.TvBillingAccount);
			UseLocationBarcodes = Globals.Preferences.UseLocationBarcodes;
			PickupDeliveryByPieces = Globals.Preferences.PickupDeliveryByPieces || Globals.Preferences.PickupDeliveryByPieceNumber;
			LocationOrPieces = UseLocationBarcodes || PickupDeliveryByPieces;
			RequiresPod = Globals.Preferences.RequiresPodName;
			RequiresSig = Globals.Preferences.RequiresSignature;
			RequiresRef = Globals.Preferences.RequiresReference;
			ShowPallets = Globals.Preferences.ShowPallets;
			PodNameText = FindViewById<TextView>(Resource.Id.TvDpPod);
			WaitingForTripsLayout = FindViewById<RelativeLayout>(Resource.Id.RlWaitForTrips);
			MainLayout = FindViewById<RelativeLayout>(Resource.Id.RlDpMainLayout);
			MainButtonLayout = FindViewById<LinearLayout>(Resource.Id.LlDpButtons);
			DeliveryButtonsLayout = FindViewById<LinearLayout>(Resource.Id.LlDelButtons);
			ChargeLayout = FindViewById<LinearLayout>(Resource.Id.LlCharge);
			ChargeAmount = FindViewById<TextView>(Resource.Id.TvChargeAmount);
			TripIdLayout = FindViewById<LinearLayout>(Resource.Id.LlTripId);
			TotalScannedLayout = FindViewById<LinearLayout>(Resource.Id.LlDpTotalScanned);
			TotalScanned = FindViewById<TextView>(Resource.Id.TvDpTotalScanned);
			ScannerLayout = FindViewById<RelativeLayout>(Resource.Id.FdDpDynamic);
			AcceptButton = FindViewById<Button>(Resource.Id.BAccept);
			ReferenceLayout = FindViewById<LinearLayout>(Resource.Id.LlReference);
			WeightLayout = FindViewById<LinearLayout>(Resource.Id.LlWeight);
			UndeliverableLayout = FindViewById<LinearLayout>(Resource.Id.LlUndeliverable);
			UndeliverableButton = FindViewById<Button>(Resource.Id.BUndeliverable);
			UndeliverableButton.Click += UndeliverableButtonOnClick;
			UndeliverableText = FindViewById<TextView>(Resource.Id.TvUndeliverable);
			WaitingTripsTitle = FindViewById<TextView>(Resource.Id.TvDpWaitingTripsTitle);
			MainTitle = FindViewById<TextView>(Resource.Id.TvDpTitle);
			RunOnUiThread(() =>
			{
				BillingAccount.Text = "";
				string TitleText = Title;
				WaitingTripsTitle.Text = TitleText;
				MainTitle.Text = TitleText;
				ViewStates Vs = UseLocationBarcodes ? ViewStates.Visible : ViewStates.Gone;
				ScannerLayout.Visibility = Vs;
				AcceptButton.Visibility = Vs;
			});
			LinearLayout DL = DetailsLayout = FindViewById<LinearLayout>(Resource.Id.DpDetails);
			TripId = DL.FindViewById<TextView>(Resource.Id.TvDpId);
			Reference = DL.FindViewById<TextView>(Resource.Id.TvDpReference);
			// Each reference edit re-checks whether the update button may be enabled.
			Reference.TextChanged += (_, _) =>
			{
				UpdateTripButton.Enabled = EnableUpdateTrip();
			};
			PiecesWeightLayout = DL.FindViewById<LinearLayout>(Resource.Id.LlPiecesWeight);
			Pieces = DL.FindViewById<TextView>(Resource.Id.TvDpPieces);
			Weight = DL.FindViewById<TextView>(Resource.Id.TvDpWeight);
			Pallets = DL.FindViewById<TextView>(Resource.Id.TvDpPallets);
			PalletsLayout = DL.FindViewById<LinearLayout>(Resource.Id.LlPallets);
			PalletsLayout.Visibility = ShowPallets ? ViewStates.Visible : ViewStates.Gone;
			ServiceLevel = DL.FindViewById<TextView>(Resource.Id.TvDpService);
			PackageType = DL.FindViewById<TextView>(Resource.Id.TvDpPackageType);
			DueTime = DL.FindViewById<TextView>(Resource.Id.TvDpDueTime);
			PickupCompany = DL.FindViewById<TextView>(Resource.Id.TvDpPickupCompany);
			PickupCompanyAddress = DL.FindViewById<TextView>(Resource.Id.TvDpPickupCompanyAddress);
			PickupNotes = DL.FindViewById<TextView>(Resource.Id.TvDpPickupNotes);
			PickupContact = DL.FindViewById<TextView>(Resource.Id.TvDpPickupContact);
			DeliveryCompany = DL.FindViewById<TextView>(Resource.Id.TvDpDeliveryCompany);
			DeliveryAddress = DL.FindViewById<TextView>(Resource.Id.TvDpDeliveryAddress);
			DeliveryNotes = DL.FindViewById<TextView>(Resource.Id.TvDpDeliveryNotes);
			DeliveryContact = DL.FindViewById<TextView>(Resource.Id.TvDpDeliveryContact);
			CancelBtn = FindViewById<Button>(Resource.Id.BDpCancelDelivery);
			PodLayout = FindViewById<LinearLayout>(Resource.Id.LlDpPod);
			PodName = DL.FindViewById<EditText>(Resource.Id.EtDpPod);
			FutileButton = FindViewById<Button>(Resource.Id.BFutile);
			FutileButton.Visibility = ViewStates.Gone;
			// Guards against re-entry, because replacing the POD text raises TextChanged again.
			bool InTextChange = false;
			PodName.TextChanged += (_, _) =>
			{
				if (!InTextChange)
				{
					InTextChange = true;
					try
					{
						if (PodValid(PodName.Text ?? "", out string ValidText))
						{
							UpdateTripButton.Enabled = EnableUpdateTrip();
							return;
						}
						PodName.Text = ValidText;
						Globals.Sounds.PlayBadScanSound();
					}
					finally
					{
						InTextChange = false;
					}
				}
			};
			// View.FindViewById also matches the view itself, so this attaches the pocket lockout
			// to DetailsLayout.
			DetailsLayout.FindViewById<LinearLayout>(Resource.Id.DpDetails).Touch += (_, args) => DoPocketLockout(args);
			SignButton = FindViewById<Button>(Resource.Id.BSign);
			// Forces landscape, expands and slides in the signature panel, then waits for the
			// capture. For example, a height of 200 and width of 600 are encoded as "200^600^"
			// followed by the points, and an empty capture gives an empty string. The panel then
			// slides out and the previous orientation is restored.
			SignButton.Click += async (_, _) =>
			{
				ScreenOrientation Orientation = this.Orientation;
				this.Orientation = ScreenOrientation.Landscape;
				SignatureLayoutParams.Width = ViewGroup.LayoutParams.MatchParent;
				SignatureLayoutParams.Height = ViewGroup.LayoutParams.MatchParent;
				SignatureLayout.LayoutParameters = SignatureLayoutParams;
				SignatureLayout.BringToFront();
				SignatureLayout.StartAnimation(SignatureLayoutPullInLeft);
				SignaturePoints = await Signature.CaptureSignature();
				CustomerSignature =
					!string.IsNullOrWhiteSpace(SignaturePoints.Points)
						? $"{SignaturePoints.Height}^{SignaturePoints.Width}^{SignaturePoints.Points}"
						: "";
				SignatureLayout.StartAnimation(SignatureLayoutPushOutLeft);
				UpdateTripButton.Enabled = EnableUpdateTrip();
				this.Orientation = Orientation;
			};
			TripDetailsLayout = FindViewById<LinearLayout>(Resource.Id.LlTripDetail);
			DetailsLayout.FindViewById<Button>(Resource.Id.BDpDetailsBack).Click += DetailsBackButtonClick;
			UpdateTripButton = DetailsLayout.FindViewById<Button>(Resource.Id.BupDatePickup);
			UpdateTripButton.Click += UpdateTripButtonOnClick;
			SignatureLayout = FindViewById<LinearLayout>(Resource.Id.Sig);
			SignatureLayoutParams = SignatureLayout.LayoutParameters;
			SignatureLayoutPullInLeft = AnimationUtils.LoadAnimation(Globals.Debug.Activity, Resource.Animation.slide_in_left);
			SignatureLayoutPushOutLeft = AnimationUtils.LoadAnimation(Globals.Debug.Activity, Resource.Animation.slide_out_left);
			// Collapses the signature panel once its slide-out ends.
			SignatureLayoutPushOutLeft.AnimationEnd += (_, _) =>
			{
				SignatureLayoutParams.Width = 0;
				SignatureLayout.LayoutParameters = SignatureLayoutParams;
			};
			FindViewById<LinearLayout>(Resource.Id.LlPUPiecesDetail).LongClick += PickupOnClick;
			FindViewById<LinearLayout>(Resource.Id.LlDeliverToDetail).LongClick += DeliveryOnClick;

			// Runs from both the 370 ms timer and AnimationEnd; a second run sets the same values
			// again.
			void EndPushOut() => RunOnUiThread(() =>
			{
				ViewGroup.LayoutParams Params = DetailsLayoutParams;
				Params.Width = 0;
				DetailsLayout.LayoutParameters = Params;
				DetailsLayout.Visibility = ViewStates.Gone;
				DetailsLayout.Enabled = true;
				MainLayout.Visibility = ViewStates.Visible;
				MainLayout.BringToFront();
				InAnimation = false;
			});

			RunOnUiThread(() =>
			{
				DetailsLayout.Visibility = ViewStates.Gone;
				CancelBtn.Visibility = ViewStates.Gone;
				DetailsLayoutParams = DetailsLayout.LayoutParameters;
				DetailsLayoutParams.Width = 0;
				DetailsLayout.LayoutParameters = DetailsLayoutParams;
				DetailsLayoutPushOutLeft = AnimationUtils.LoadAnimation(Globals.Debug.Activity, Resource.Animation.slide_out_left);
				{
					System.Threading.Timer EndTimer = null;
					DetailsLayoutPushOutLeft.AnimationStart += (_, _) =>
					{
						InAnimation = true;
						MainLayout.BringToFront();
						UndeliverableLayout.Visibility = ViewStates.Gone;
						DetailsLayout.Visibility = ViewStates.Gone;
						// Fires once after 370 ms, since the period of int.MaxValue ms does not
						// elapse in practice, and disposes itself in the callback.
						EndTimer = new System.Threading.Timer(state =>
						{
							EndPushOut();
							EndTimer?.Dispose();
							EndTimer = null;
						}, null, 370, int.MaxValue);
					};
				}
				DetailsLayoutPushOutLeft.AnimationEnd += (_, _) => EndPushOut();
				DetailsLayoutPullInLeft = AnimationUtils.LoadAnimation(Globals.Debug.Activity, Resource.Animation.slide_in_left);
				// When the slide-in ends, the POD field gets focus and the button state is
				// re-checked.
				DetailsLayoutPullInLeft.AnimationEnd += (_, _) =>
									{
										PodName.RequestFocus();
										UpdateTripButton.Enabled = EnableUpdateTrip();
									};
				SignatureLayoutParams.Width = 0;
				SignatureLayoutParams.Height = 0;
				SignatureLayout.LayoutParameters = SignatureLayoutParams;
			});
			ListView = FindViewById<ListView>(Resource.Id.LvDriverPickup);
			ListView.FastScrollEnabled = true;
			ShowScannedTotalOnly = false;
			lock (this)
			{
				// ReSharper disable once VirtualMemberCallInConstructor
				TripListAdapter = GetPickupDeliveriesAdapter;
				ListView.Adapter = TripListAdapter;
			}
			LookForTrips = true;
		}

		/// <summary>
		/// Hook that maps a scanned code to a trip id; the default returns it unchanged.
		/// </summary>
		protected virtual string XlateTripId(string tripId) => tripId;

		// ReSharper disable once HeapView.ObjectAllocation.Evident
		protected override async void OnExecute(object arg = null)
		{
			// Until a trip exists, shows the waiting layout and polls every second with
			// notifications off. Then it shows the list, refreshes from the database and runs the
			// chosen location flow, aborting the scanner when that flow ends.
			if (WaitingForTrips)
			{
				Globals.DisableNotifications = true;
				try
				{
					await Task.Run(() =>
						{
							RunOnUiThread(() =>
							{
								MainLayout.Visibility = ViewStates.Gone;
								WaitingForTripsLayout.Visibility = ViewStates.Visible;
							});
							do
							{
								Thread.Sleep(1000);
							} while (WaitingForTrips && Executing);
						}
					);
					if (!Executing)
						return;
				}
				finally
				{
					Globals.DisableNotifications = false;
				}
			}

			RunOnUiThread(() =>
			{
				MainButtonLayout.Visibility = PickupDeliveryByPieces ? ViewStates.Visible : ViewStates.Gone;
				MainLayout.Visibility = ViewStates.Visible;
				WaitingForTripsLayout.Visibility = ViewStates.Gone;
			});
			UpdateDisplayFromDatabase();
			// Without location barcodes or pieces the screen is the plain list, driven only by
			// taps.
			if (LocationOrPieces)
			{
				try
				{
					if (PickupDeliveryByPieces)
						await LocationWithPieces();
					else
						await LocationWithoutPieces();
				}
				finally
				{
					Scanner.Abort();
				}
			}
			else
				RunOnUiThread(() =>
				{
					ScannerLayout.Visibility = ViewStates.Gone;
				});
		}

		/// <summary>
		/// Hook that filters database trips before they are shown; it returns them unchanged by
		/// default.
		/// </summary>
		protected virtual List<Trip> OnFilterTrips(List<Trip> trips) => trips;
		/// <summary>
		/// The trip statuses the screen asks the database for at each location scan.
		/// </summary>
		protected virtual STATUS[] GetTripFilterSet() => Db.DefaultStatusFilter;
		/// <summary>
		/// Hooks applied to a location's rows before they are listed; both return their input
		/// unchanged.
		/// </summary>
		protected virtual List<ScannedTrip> FilterLocationTrips(List<ScannedTrip> trips) => trips;
		protected virtual List<Trip> FilterLocationTrips(List<Trip> trips) => trips;
	}
}
