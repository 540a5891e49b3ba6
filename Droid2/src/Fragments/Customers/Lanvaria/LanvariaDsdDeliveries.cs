/*
 * Drives the uplift and returns screen: it keeps only return and uplift-type trips, lets the
 * driver scan them, and writes the results through Globals.Database. On accept, the adapter list
 * is saved and replaced by a copy in which each uplift row is followed by one row per scanned
 * product type; cancel and the save step put the saved list back. Finalising can start a
 * satchel-scan activity, and the reason and verification dialogs work the same way: each is polled
 * every 100 ms through a static Status field. BeforeUpdateTrips completes trips and adds
 * product-type records; AfterUpdateTrips writes one satchel record from the fields UpdateNotes
 * collected, then clears that state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using CommsDb.Abstracts;
using Service.Interfaces;
using CommsDb.Database;
using Droid2.Adapters;
using Droid2.Adapters.Customers.Metro;
using Droid2.Fragments.Customers.Metro;
using Utils;
using Droid2.Adapters._Customers.Lanvaria;
using IdsService;
using IdsService.org.pelravik.cynedex;
using Attribute = System.Attribute;

namespace Droid2.Fragments.Customers.Lanvaria
{
    public class LanvariaDsdDeliveries : MetroDsdDeliveries
    {
        /// <summary>
        /// Result of AfterSatchelScan: TRUE and FALSE become OnShowDetail's answer, and COMPLETED
        /// makes the caller save the trips and call AfterCompletedStatus.
        /// </summary>
        protected enum AFTER_SATCHEL_SCAN_STATUS {FALSE=0,TRUE=1,COMPLETED=2};
        
        /// <summary>
        /// Package type and service level values that the Is* helpers and the save steps compare
        /// against or write into trips.
        /// </summary>
        internal const string SATCHEL = "Satchel";
        public const string UPLIFT = "UPLIFT";
        public const string UPLIFTED = "Uplifted";
        public const string UPPACK = "UPPACK";
        public const string UPPC = "UPPC";
        public const string UPTOTAL = "UPTOTAL";
        public const string UPLIFT_COMPLETE = "UpliftComplete";      
        
        /// <summary>
        /// Cached group number shared by every instance; it is rebuilt only when
        /// RegenerateGroupNumber is set.
        /// </summary>
        private static string _LanvariaGroupNumber;
        /// <summary>
        /// Set to true after a satchel is scanned in OnShowDetail, so the next read of
        /// LanvariaGroupNumber builds a fresh value.
        /// </summary>
        public static bool RegenerateGroupNumber;
        
        public static string LanvariaGroupNumber
        {
            get
            {
                if (RegenerateGroupNumber)
                {
                    RegenerateGroupNumber = false;
                    // Builds "UserName - yyyy-MM-ddTHH:mm:ss" from the UTC time. Clearing the flag
                    // first means every read up to the next regeneration returns this same string,
                    // so all trips stamped in one save share it.
                    _LanvariaGroupNumber = string.Format("{0} - {1:s}", Globals.Login.UserName, DateTime.UtcNow);
                }
                return _LanvariaGroupNumber;
            }
        }

        protected override string Title => "Uplifts / Returns";

        /// <summary>
        /// Satchel code returned by the scan activity in OnShowDetail; AfterUpdateTrips uses it as
        /// the satchel record's Reference.
        /// </summary>
        private string Satchel = "";
        private LanvariaClaimsPiecesAdapter Adp;
        /// <summary>
        /// These three email fields are filled while BeforeUpdateTrips walks the trips, copied into
        /// the satchel record in AfterUpdateTrips, and then cleared.
        /// </summary>
        private string SavePickupEmailAddress = "";
        private string SaveDeliveryEmailAddress = "";
        private string SaveCallerEmailAddress = "";
        /// <summary>
        /// Set by UpdateNotes when a trip is stamped with the group number; together with
        /// IgnoreSatchel it decides whether AfterUpdateTrips writes a satchel record.
        /// </summary>
        private bool                                 HadSatchelTrip;
        private bool IgnoreSatchel;
        private bool IgnoreAdapterClicks;
        /// <summary>
        /// Account, address, company and driver of the last non-cancelled trip passed to
        /// UpdateNotes, later used to build the satchel record.
        /// </summary>
        private string PickupAddressId, DeliveryAddressId, AccountId, PickupCompanyName, DeliveryCompanyName, Driver;
        /// <summary>
        /// Adapter list saved by GetTripsForAcceptDisplay before the accept view replaces it;
        /// cancel, RESET_SCAN and BeforeUpdateTrips read or restore it.
        /// </summary>
        private List<Db<Client, AuthToken, remoteTrip>.Trip> SaveAdapterTrips;
        /// <summary>
        /// True after the driver confirms a futile reason; it sends row clicks down the cancel path
        /// and makes BeforeUpdateTrips skip its work.
        /// </summary>
        private bool                                 Futile;
        protected Button                             ExitButton;
        protected virtual LanvariaClaimsPiecesAdapter     GetLanvariaAdapter => new LanvariaClaimsPiecesAdapter(Activity, ListView);        
        protected override BaseTripAdapter           GetClaimsPiecesAdapter
        {
            get
            {
                // Each read builds a new adapter. A long click goes to the base OnRowClick, a
                // normal click goes to the verification flow, and the scanned count starts again
                // at zero with only the total shown.
                Adp = GetLanvariaAdapter;
                Adp.OnRowLongClick = OnRowClick;
                Adp.OnRowClick = AcceptAdapterOnRowClick;
                ScannedCount = 0;
                ShowScannedTotalOnly = true;
			    return Adapter = Adp;
            }
        }

        protected virtual Type ScanSatchelIntentType => typeof(LanvariaScanSatchel);
        protected CheckBox        Landscape;
        protected void Finish()
        {
            // The reset runs on the UI thread because OnCancelButtonClick and HideButtons change
            // adapter contents and view visibility.
            RunOnUiThread(() =>
            {
                CurrentTrip = null;
                CancelDelivery = true;
                Scanner.Abort();
                OnCancelButtonClick();
                ShowScannedTotalOnly = false;
                Futile = false;
                HideButtons();
            });
        }

        protected override int OverrideLayoutId(int id) => Resource.Layout.LanvariaTripsFragment;

        /// <summary>
        /// The value is upper-cased and then compared ignoring case, so any casing of "Uplifted"
        /// matches.
        /// </summary>
        public static bool IsUpliftedTrip(Db<Client, AuthToken, remoteTrip>.Trip t) => string.Compare(t.ServiceLevel.ToUpper(), UPLIFTED, StringComparison.OrdinalIgnoreCase) == 0;

        protected override void OnExecute(object arg = null)
        {
            Landscape = FindViewById<CheckBox>(Resource.Id.Landscape);
            // Syncs the checkbox with the stored mode, and writes every later click back to
            // LandscapeMode before the base fragment runs.
            Landscape.Checked = LandscapeMode;

            Landscape.Click += (_, _) => LandscapeMode = Landscape.Checked;
            base.OnExecute(arg);
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // The button must be found before HideButtons, which sets its visibility.
            ExitButton = FindViewById<Button>(Resource.Id.ExitButton);
            HideButtons();
            base.OnActivityCreated(savedInstanceState);
            FutileButton.Visibility = ViewStates.Visible;
            // When a reason is confirmed, the futile flag is set, scanning stops, and the
            // row-click handler is called with nulls. With Futile true it takes the first adapter
            // trip and goes straight to the cannot-pickup branch.
            FutileButton.Click += async (_, _) =>
            {
                Futile = await SelectReason();
                if (!Futile) return;
                Scanner.Abort();
                AcceptAdapterOnRowClick(null, null, null);                
            };
        }

        protected override void ShowOnlyReturns(List<Db<Client, AuthToken, remoteTrip>.Trip> trips) { }
        protected override Service.Interfaces.STATUS[] GetTripFilterSet() => Db<Client, AuthToken, remoteTrip>.DefaultStatusFilter;

        protected override void OnCancelButtonClick()
        {
            // Leaves the accept view: hidden rows are hidden again, and the list saved by
            // GetTripsForAcceptDisplay goes back into the adapter. Clearing SaveAdapterTrips stops
            // a second cancel from restoring it twice.
            Adp.ShowHidden = false;
            AfterUpdatePieceCount();
            ShowScannedTotalOnly = true;
            IgnoreAdapterClicks = false;
                                       
                        
            if (SaveAdapterTrips != null)
            {
                Adapter.Replace(SaveAdapterTrips);
                SaveAdapterTrips = null;
            }
            AfterUpdatePieceCount();
        }

        /// <summary>
        /// Builds the accept list. It copies each scanned LanvariaScannedTrip, and for an uplift it
        /// adds one CANNOT_PICKUP row per product type with a positive count. For example, an
        /// uplift with types A=3, B=0, C=2 yields the uplift copy plus rows A (3) and C (2), and
        /// adds 5 to the total. The uplift's own Scanned is not counted.
        /// </summary>
        protected override List<Db<Client, AuthToken, remoteTrip>.Trip> GetTripsForAcceptDisplay()
        {
            ShowScannedTotalOnly = false;
            Adp.ShowHidden = true;
            IgnoreAdapterClicks = false;
            var RetVal = new List<Db<Client, AuthToken, remoteTrip>.Trip>();
            // The current list is saved so that cancel, RESET_SCAN and BeforeUpdateTrips can work
            // on the trips as scanned rather than on the split copies.
            SaveAdapterTrips = Adapter.Trips;

            var Total = 0m;
            foreach (var o in Adapter.Trips)
            {
                if (o is not LanvariaScannedTrip t)
                    continue;
                if (t.Scanned <= 0m)
                    continue;
                
                RetVal.Add(new LanvariaScannedTrip(t));
                if (IsUpLift(t))
                {
                    // Split into seperate trips on types
                    foreach (var (key, value) in t.ProductTypes)
                    {
                        if (value <= 0)
                            continue;
                        Total += value;
                        // The row has an empty ServiceLevel and TripId plus "~". The row-click
                        // handler rejects rows with a blank service level, and RESET_SCAN uses it
                        // to find the rows that follow an uplift.
                        RetVal.Add(new LanvariaScannedTrip(t)
                        {
                            Status = STATUS.CANNOT_PICKUP,
                            TripId = t.TripId + "~",
                            Reference = key,
                            Scanned = value,
                            ServiceLevel = "",
                            PackageType = ""
                        });
                    }
                }
                else
                    Total += t.Scanned;
            }

            // The decimal total is truncated to whole pieces for the display.
            ScannedCount = (int)Total;
            Adapter.DoScanCompleted();
            return RetVal;
        }

        protected virtual void InjectScanner() => Scanner.InjectBarcode(Adapter.CurrentTrip.Reference);
        protected override decimal AfterUpdatePieceCount()
        {
            // The decimal piece count is truncated, so 4.7 shows and returns as 4.
            int Count = (int)BaseAfterUpdatePieceCount();
            ScannedCount = Count;
            return Count;
        }

        protected override ScannedTrip MatchTrip(List<Db<Client, AuthToken, remoteTrip>.Trip> scannerTrips, string scannedId)
        {
            // The base match is computed, but if any candidate is an uplift, the first uplift in
            // list order is returned instead.
            var baseMatch = base.MatchTrip(scannerTrips, scannedId);
            foreach (var t in scannerTrips)
            {
                if (IsUpLift(t))
                    return new ScannedTrip(t);
            }
            return baseMatch;
        }

        /// <summary>
        /// Keeps RETURN status trips, trips IsReturn accepts, and the four uplift-type service
        /// levels; all others are dropped.
        /// </summary>
        protected override List<Db<Client, AuthToken, remoteTrip>.Trip> OnFilterTrips(List<Db<Client, AuthToken, remoteTrip>.Trip> trips) =>
            trips.Where(T => T.Status == STATUS.RETURN || IsReturn(T) || IsUpTotal(T) || IsUpPack(T) || IsUpLift(T) || IsUppc(T)).ToList();

        protected override void OnScanComplete(bool completed)
        {
            // Accept is offered only when the scan reports completion; a partial scan leaves the
            // buttons as they are.
            if (!completed) return;
            RunOnUiThread(() =>
            {
                AcceptButton.Visibility = ViewStates.Visible;
                AcceptButton.Enabled = true;                
            });
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this reads as AWAITING_DELIVERY, or RETURN together
        /// with a satchel package.
        /// </summary>
        protected override bool IsReturn(Db<Client, AuthToken, remoteTrip>.Trip t)
            => t.Status == STATUS.AWAITING_DELIVERY || t.Status == STATUS.RETURN && IsSatchel(t);

        protected async Task<bool> SelectReason()
        {
            // BUSY must be set before the activity starts, because the worker loop waits until the
            // activity sets another value. Only OK counts as a chosen reason.
            LanvariaSelectReasonActivity.Status = LanvariaSelectReasonActivity.STATUS.BUSY;
            var i = new Intent(Activity, typeof(LanvariaSelectReasonActivity));
            Activity.StartActivity(i);
            return await Task.Run(() =>
            {
                while (LanvariaSelectReasonActivity.Status == LanvariaSelectReasonActivity.STATUS.BUSY)
                    Thread.Sleep(100);
                return LanvariaSelectReasonActivity.Status == LanvariaSelectReasonActivity.STATUS.OK;
            });
        }

        /// <summary>
        /// Every status other than RETURN is treated as a pickup.
        /// </summary>
        protected override bool IsTripPickup(ScannedTrip t) => t.Status != STATUS.RETURN;

        protected override bool AllowReferenceEdit(bool allowEdit) => true;

        /// <summary>
        /// Returns false if the POD contains any digit. validText is built from the integer
        /// character codes of the non-digit characters: "Ab" gives "6598", and "A1" gives "65" and
        /// false.
        /// </summary>
        protected override bool PodValid(string pod, out string validText)
        {
            var Sb = new StringBuilder();
            var Retval = true;
            foreach (var t in pod)
            {
                if (t is >= '0' and <= '9')
                    Retval = false;
                else
                    Sb.Append((int)t);
            }

            validText = Sb.ToString();
            return Retval;
        }        
        
        /// <summary>
        /// Default hook: shows the base detail with finalising and showing forced on, and maps its
        /// answer to TRUE or FALSE. An override may return COMPLETED.
        /// </summary>
        protected virtual async Task<AFTER_SATCHEL_SCAN_STATUS> AfterSatchelScan(ITrip trip, bool isExamine, bool finalising, bool showing) =>
            await base.OnShowDetail( trip, isExamine, true, true) ? AFTER_SATCHEL_SCAN_STATUS.TRUE : AFTER_SATCHEL_SCAN_STATUS.FALSE;

        protected virtual void AfterCompletedStatus() => Finish();

        protected override async Task<bool> OnShowDetail( ITrip trip, bool isExamine, bool finalising, bool showing)
        {
            //Possible satchel leftover 
            if(finalising && showing)
            {
                // Stays true only when every adapter trip is a satchel, or the list is empty. In
                // that case the satchel scan is skipped and the base detail is shown directly.
                var NoSatchels = true;
                foreach (var t in Adapter.Trips)
                {
                    if (IsSatchel(t)) continue;
                    NoSatchels = false;
                    break;
                }

                if (NoSatchels)
                    return await base.OnShowDetail(trip, isExamine, true, true);
                // Marks the satchel activity BUSY before starting it. A worker thread then polls
                // every 100 ms until the activity sets a new status, and takes the satchel code it
                // left.
                LanvariaScanSatchel.Status = LanvariaScanSatchel.STATUS.BUSY;
                var i = new Intent(Activity, ScanSatchelIntentType);
                Activity.StartActivity(i);
                Satchel = await Task.Run(() =>
                {
                    while (LanvariaScanSatchel.Status == LanvariaScanSatchel.STATUS.BUSY)
                        Thread.Sleep(100);
                    return LanvariaScanSatchel.Satchel;
                });

                var RetVal = false;
                // Continues only with a non-empty code and an OK status. The group number is
                // regenerated, so trips stamped after this scan get a new one.
                if (!string.IsNullOrEmpty(Satchel) && LanvariaScanSatchel.Status == LanvariaScanSatchel.STATUS.OK)
                {
                    RunOnUiThread(async () =>
                    {
                        RegenerateGroupNumber = true;
                        switch (await AfterSatchelScan(trip, isExamine, true, true))
                        {
                            case AFTER_SATCHEL_SCAN_STATUS.TRUE:
                                RetVal = true;
                                break;
                            case AFTER_SATCHEL_SCAN_STATUS.FALSE:
                                RetVal = false;
                                break;
                            // COMPLETED saves the trips and then calls AfterCompletedStatus, which
                            // by default calls Finish to leave the delivery.
                            case AFTER_SATCHEL_SCAN_STATUS.COMPLETED:
                                await OnUpdateTrip();
                                AfterCompletedStatus();
                                break;
                        }
                    });
                }
                return RetVal;
            }

            // Outside finalising, the update button and the weight entry are hidden and the detail
            // is accepted.
            RunOnUiThread(() =>
            {
                UpdateTripButton.Visibility = ViewStates.Gone;
            });
            RunOnUiThread(() =>
            {
                WeightLayout.Visibility = ViewStates.Gone;
            });
            return true;
        }

        /// <summary>
        /// Whatever the caller passes, details are always shown with undeliverable items hidden.
        /// </summary>
        protected override void ShowDetails(bool hideUndeliverable = false) => base.ShowDetails(true);

        /// <summary>
        /// Satchel is detected by package type, ignoring case. The other helpers upper-case the
        /// service level and compare exactly, so a null ServiceLevel would throw in them.
        /// </summary>
        public static bool IsSatchel(ITrip t) => string.Equals(t.PackageType, SATCHEL, StringComparison.CurrentCultureIgnoreCase);
        public static bool IsUpTotal(ITrip t) => t.ServiceLevel.ToUpper() == UPTOTAL;
        public static bool IsUppc(ITrip t) => t.ServiceLevel.ToUpper() == UPPC;
        public static bool IsUpPack(ITrip t) => t.ServiceLevel.ToUpper() == UPPACK;
        public static bool IsUpLift(ITrip t) => t.ServiceLevel.ToUpper() == UPLIFT;

        [Obsolete]
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The cancel button is looked up after the base view setup;
            // OnFilterPickupDeliveryTrips later makes it visible.
            CancelDeliveryButton = this.FindViewById<Button>(Resource.Id.CancelDeliveries);
        }

        protected override List<Db<Client, AuthToken, remoteTrip>.Trip> OnFilterPickupDeliveryTrips(List<Db<Client, AuthToken, remoteTrip>.Trip> trips)
        {
            RunOnUiThread(() => { CancelDeliveryButton.Visibility = ViewStates.Visible; });
            // Scan limits are reset on each filter pass, so an UPTOTAL trip from an earlier load
            // cannot carry over.
            LanvariaScannedTrip.ResetLimits();            
            var RetVal = new List<Db<Client, AuthToken, remoteTrip>.Trip>();
            foreach (var t in trips)
            {
                if (IsReturn(t))
                    RetVal.Add(t);
            }
            
            foreach (var t in RetVal)
            {

                // Uplift and UPPACK trips get a piece count of 9999. An UPTOTAL trip's pieces
                // become the upper scan limit; with several UPTOTAL trips, the last one in the
                // list wins.
                if (IsUpLift(t) || IsUpPack(t))
                    t.Pieces = 9999;
                if (IsUpTotal(t))
                    LanvariaScannedTrip.UpperScanLimit = t.Pieces;
            }
            return RetVal;
        }

        protected override void UpdateNotes(Db<Client, AuthToken, remoteTrip>.Trip trip)
        {
            base.UpdateNotes(trip);
            // After the base notes are updated, only scanned trips get the Lanvaria changes.
            // Uplifted becomes UpliftComplete, and a trip with no pieces left becomes COMPLETED.
            if (trip is not ScannedTrip st) return;
            if (IsUpliftedTrip(trip))
                trip.ServiceLevel = UPLIFT_COMPLETE;
            if (trip.Pieces <= 0m)
                trip.Status = STATUS.COMPLETED;
            // Cancelled pickups are skipped, so the satchel record takes its account, addresses
            // and driver from a trip that was actually picked up.
            if (!st.CannotPickup)
            {
                AccountId = st.AccountId;
                PickupAddressId = st.OriginalPickupAddressId;
                DeliveryAddressId = st.OriginalDeliveryAddressId;
                PickupCompanyName = st.PickupCompanyName;
                DeliveryCompanyName = st.DeliveryCompanyName;
                Driver = st.Driver;
                // Statuses up to RETURN, and COMPLETED, are stamped with the shared group number
                // in Pallets. This also marks that a satchel record is due.
                if(st.Status <= STATUS.RETURN || st.Status == STATUS.COMPLETED)
                {
                    st.Pallets = LanvariaGroupNumber;
                    HadSatchelTrip = true;
                }                
            }
        }
                                                                
        protected virtual void BeforeUpdateNewTrip(Db<Client,AuthToken,remoteTrip>.Trip oldTrip, Db<Client, AuthToken, remoteTrip>.Trip newTrip) { }                                  
        protected override void BeforeUpdateTrips()
        {
            // A futile visit already set its statuses in the cancel branch, so none of the
            // completion or product-type records are written.
            if (Futile) return;
            var Now = DateTimeExtensions.NowKindUnspecified;
            
            //Fix adapter data for save
            void CompleteTrip(ref LanvariaScannedTrip lanvariaTrip)
            {
                // Prefixes the notes rather than replacing them, so existing text stays below the
                // UpliftComplete marker and the group number.
                lanvariaTrip.Status = STATUS.COMPLETED;
                lanvariaTrip.DeliveryNote = UPLIFT_COMPLETE+"\r\n"+lanvariaTrip.DeliveryNote;
                lanvariaTrip.BillingNote = LanvariaGroupNumber + "\r\n" + lanvariaTrip.BillingNote;
            }
            
            //New Db entry for the referecne --> product type trips                                                                                     
            void SaveProductTypeTrip(string reference, string packageType, LanvariaScannedTrip lanvariaTrip)
            {
                // The new record reuses the source TripId, is saved with CANNOT_PICKUP status and
                // the UpliftComplete service level, and carries the scanned count as Pieces. The
                // source trip is written first, then this record.
                var NewTrip = new Db<Client, AuthToken, remoteTrip>.Trip
                {
                    Status = STATUS.CANNOT_PICKUP,
                    TripId = lanvariaTrip.TripId,
                    AccountId = lanvariaTrip.AccountId,
                    Driver = lanvariaTrip.Driver,
                    BillingNote = lanvariaTrip.BillingNote,
                    PickupCompanyName = lanvariaTrip.PickupCompanyName,
                    Pallets = LanvariaGroupNumber,
                    PickupNote = LanvariaGroupNumber,
                    DeliveryCompanyName = lanvariaTrip.DeliveryCompanyName,
                    PodName = PodName.Text?.Trim(),
                    Signature = CustomerSignature ?? "",
                    OriginalPickupAddressId = lanvariaTrip.OriginalPickupAddressId,
                    OriginalDeliveryAddressId = lanvariaTrip.OriginalDeliveryAddressId,
                    ServiceLevel = UPLIFT_COMPLETE,
                    PackageType = packageType,
                    Reference = reference,
                    PickupTime = Now,
                    ReadyTime = Now,
                    DueTime = Now,
                    Pieces = lanvariaTrip.Scanned,
                    Weight = 1,                    
                    PickupEmailAddress = lanvariaTrip.PickupEmailAddress,
                    DeliveryEmailAddress = lanvariaTrip.DeliveryEmailAddress,
                    CallerEmailAddress = lanvariaTrip.CallerEmailAddress,
                };
                BeforeUpdateNewTrip(lanvariaTrip, NewTrip);
                Globals.Database.UpdateTrip(lanvariaTrip, false);
                Globals.Database.UpdateTrip(NewTrip, false);
            }

            
            //Find what we scanned in the adapters
            Adp?.Replace(SaveAdapterTrips);
            // Walks the restored list from the end. Every scanned trip gets the POD name and
            // signature. The email fields are overwritten on each pass, so the trip nearest the
            // start of the list supplies them.
            if(SaveAdapterTrips != null)
            {
                for(var i = SaveAdapterTrips.Count; --i >= 0;)
                {
                    if (SaveAdapterTrips[i] is not LanvariaScannedTrip T) continue;
                    T.PodName = PodName.Text?.Trim();
                    T.Signature = CustomerSignature ?? "";
                    SavePickupEmailAddress = T.PickupEmailAddress;
                    SaveDeliveryEmailAddress = T.DeliveryEmailAddress;
                    SaveCallerEmailAddress = T.CallerEmailAddress;
                    // Trips that are already completed or were cancelled are left as they are.
                    if (T.Status == STATUS.COMPLETED || T.CannotPickup) continue;
                    // A satchel row is completed without a record of its own. IgnoreSatchel stops
                    // AfterUpdateTrips from writing a second satchel.
                    if (IsSatchel(T))
                    {
                      // Hidden
                        T.Status = STATUS.COMPLETED;
                        IgnoreSatchel = true;
                        continue;
                    }                    
                    // Binned on a previous
                    if (T.Status == STATUS.CANNOT_PICKUP)
                    {
                        CompleteTrip(ref T);
                        SaveProductTypeTrip(T.TripIdAsText, "", T);
                        continue;
                    }
                    // Trips that IsReturnTrip accepts keep their status and get no product-type
                    // record.
                    if(IsReturnTrip(T))
                        continue;
                    
                    //Extract the uplift panels from the Satchel
                    CompleteTrip(ref T);
                    // UPTOTAL and uplift trips get only the completion notes. Their per-type rows
                    // exist only in the accept display, not in this restored list.
                    if (!IsUpTotal(T) && !IsUpLift(T) && T.Scanned > 0m)
                        SaveProductTypeTrip(T.Reference, T.PackageType, T);

                    //Bin the uplift
                    T.Status = STATUS.COMPLETED;
                }
            }
        }
        
        protected virtual void BeforeUpdateSatchel(Db< Client, AuthToken, remoteTrip >.Trip satchel) { }
        protected override void AfterUpdateTrips()
        {
            // A satchel record is written only if UpdateNotes stamped a trip and no satchel row
            // was completed in BeforeUpdateTrips. It uses the scanned satchel code and the saved
            // account, address and email fields.
            if (HadSatchelTrip && !IgnoreSatchel)
            {
                var Now = DateTimeExtensions.NowKindUnspecified;
                var Sat = new Db<Client, AuthToken, remoteTrip>.Trip
                {
                    Status = STATUS.CANNOT_PICKUP,
                    AccountId = AccountId,
                    Driver = Driver,
                    Reference = Satchel,
                    Pallets = LanvariaGroupNumber,
                    PackageType = SATCHEL,
                    ServiceLevel = SATCHEL,
                    PickupTime = Now,
                    ReadyTime = Now,
                    DueTime = Now,
                    Pieces = 1,
                    Weight = 1,
                    OriginalPickupAddressId = PickupAddressId,
                    OriginalDeliveryAddressId = DeliveryAddressId,
                    DeliveryCompanyName = DeliveryCompanyName,
                    PickupCompanyName = PickupCompanyName,
                    PickupEmailAddress = SavePickupEmailAddress,
                    DeliveryEmailAddress = SaveDeliveryEmailAddress,
                    CallerEmailAddress = SaveCallerEmailAddress,
                };
                BeforeUpdateSatchel(Sat);
                Globals.Database.UpdateTrip(Sat, false);
            }
            // Clears the per-save state so that the next delivery starts without a pending satchel
            // or stale email addresses.
            SaveCallerEmailAddress = SavePickupEmailAddress = SaveDeliveryEmailAddress = "";
            IgnoreAdapterClicks = false;
            IgnoreSatchel = false;
            HadSatchelTrip = false;
        }

        private async void AcceptAdapterOnRowClick(View view, object o, EventArgs e)
        {
            if(IgnoreAdapterClicks)
                return;
            ScannedTrip Trp = null;
            bool proceed;            
            if (!Futile)
            {
                // BUSY is set before the dialog starts, because the worker loop below waits until
                // the dialog sets another status.
                LanvariaDriverVerificationOptionsActivity.Status = LanvariaDriverVerificationOptionsActivity.STATUS.BUSY;


                // The view's Tag is taken as the row index into Adp.Trips. With no tag, the
                // SelectedTrip from an earlier click is used again.
                var Tag = view?.Tag;
                if (Tag != null)
                {
                    if (Adp != null)
                        LanvariaDriverVerificationOptionsActivity.SelectedTrip = Adp.Trips[(int)Tag] as MetroScannedTrip;
                }
                if (LanvariaDriverVerificationOptionsActivity.SelectedTrip != null)
                    Trp = LanvariaDriverVerificationOptionsActivity.SelectedTrip;
                if (Trp == null)
                    return;
                // UPTOTAL rows and the blank-service-level product-type rows cannot be opened; a
                // bad-scan sound plays instead.
                if (IsUpTotal(Trp) || string.IsNullOrWhiteSpace(Trp.ServiceLevel))
                {
                    Globals.Sounds.PlayBadScanSound();
                    return;                    
                }
                var i = new Intent(Activity, typeof(LanvariaDriverVerificationOptionsActivity));
                Activity.StartActivity(i);
                proceed = await Task.Run(() =>
                {
                    while (LanvariaDriverVerificationOptionsActivity.Status == LanvariaDriverVerificationOptionsActivity.STATUS.BUSY)
                        Thread.Sleep(100);
                    return true;
                });
            }
            else
            {
                // The futile path skips the dialog. It takes the first adapter trip and forces the
                // cannot-pickup branch.
                proceed = true;
                if(Adp == null || Adp.Trips.Count == 0)
                    return;
                LanvariaDriverVerificationOptionsActivity.SelectedTrip = Adp.Trips[0] as MetroScannedTrip;
                Trp = LanvariaDriverVerificationOptionsActivity.SelectedTrip;
                LanvariaDriverVerificationOptionsActivity.Status = LanvariaDriverVerificationOptionsActivity.STATUS.CANNOT_PICKUP;
            }
                        
            if (Trp == null)
                return;
            if (proceed)
            { 
                switch (LanvariaDriverVerificationOptionsActivity.Status)
                {
                    case LanvariaDriverVerificationOptionsActivity.STATUS.CANCEL:
                        break;            
                    case LanvariaDriverVerificationOptionsActivity.STATUS.BUSY:
                        break;
                    case LanvariaDriverVerificationOptionsActivity.STATUS.CANNOT_PICKUP:
                        var Reason = LanvariaSelectReasonActivity.ReasonAsText;
                        // STORE_NOT_READY and OTHER leave the trips DISPATCHED; every other reason
                        // completes them.
                        var Status = LanvariaSelectReasonActivity.Reason switch
                        {
                            LanvariaSelectReasonActivity.REASONS.STORE_NOT_READY => STATUS.DISPATCHED,
                            LanvariaSelectReasonActivity.REASONS.OTHER => STATUS.DISPATCHED,
                            _ => STATUS.COMPLETED
                        };                        
                        var Note = DateTime.Now.ToString("g");
                        // The cancellation covers all scanned trips in the adapter, not just the
                        // selected one. Each is zeroed, hidden and noted with "Pickup Cancelled",
                        // the reason and the local time.
                        foreach (var adapterTrip in Adapter.Trips)
                        {
                            if (adapterTrip is not LanvariaScannedTrip j) continue;
                            j.Status = Status;
                            j.CannotPickupReason = Reason;
                            j.PickupNote = "Pickup Cancelled " + j.CannotPickupReason + " "+ Note +"\r\n" + j.PickupNote;
                            j.CannotPickup = true;
                            j.Balance = j.Pieces;
                            j.Scanned = 0;
                            j.Hidden = true;
                            j.Undeliverable = false;
                        }

                        if (Adp != null)
                        {
                            Adp.NotifyDataSetChanged();
                            Adp.DoScanCompleted();
                        }

                        // The trips are saved first, and then Finish leaves the delivery and
                        // restores the list saved for accept.
                        await OnUpdateTrip();
                        Finish();
                        break;                    
                    case LanvariaDriverVerificationOptionsActivity.STATUS.RESET_SCAN:
                        // The selected trip's counters and flags go back to their unscanned values
                        // before its rows are removed from the accept list.
                        Trp.Balance = Trp.Pieces;
                        Trp.Scanned = 0;
                        Trp.Hidden = false;
                        Trp.Undeliverable = false;
                        Trp.CannotPickup = false;
                        Trp.NotForThisLocation = false;
                        
                        //======== All the above is fine, but it gets weird with UPLIFT and it's subbies =============
                        if (IsUpLift(Trp))
                        {
                            //=========== Remove the main and it's sub-tpes from the delivery trips in the adapater List ========
                            var R = Adapter.Trips;
                            // Starting after the uplift row, consecutive rows with a blank service
                            // level are collected as its product-type rows. For example, [U, a, b,
                            // X] removes U, a and b, and keeps X.
                            var Idx = Adp.IndexOf(Trp.TripId);
                            if (Idx >= 0)
                            {
                                var L = new List<Db<Client, AuthToken, remoteTrip>.Trip> {Trp};
                                while (++Idx < R.Count)
                                {
                                    if (R[Idx] is not LanvariaScannedTrip w || !string.IsNullOrWhiteSpace(w.ServiceLevel))
                                        break;
                                    L.Add(w);
                                }

                                Adp.Remove(L);
                            }
                        }
                        else
                            Adp.Remove(Trp);
                        //======== What about the original trips? those with the product & who've been scanned ============
                        if (SaveAdapterTrips != null)
                        {
                            // Copies the reset counts onto the saved trip with the same TripId, so
                            // a cancel or a save sees the reset. An uplift also loses its
                            // product-type tallies.
                            foreach (var savedTrip in SaveAdapterTrips)
                            {
                                if (savedTrip is not LanvariaScannedTrip s)
                                    continue;
                                if (s.TripId != Trp.TripId)
                                    continue;

                                s.Balance = Trp.Balance;
                                s.Scanned = Trp.Scanned;
                                if (IsUpLift(s))
                                    s.ProductTypes.Clear();
                            }
                        }
                        Adp.NotifyDataSetChanged();
                        Adp.DoScanCompleted();
                        break;
                    default:
                        // Any verification status not handled above throws.
                        throw new ArgumentOutOfRangeException();
                }
            }
        }
        private void HideButtons()
        {
            // Hides exit, accept and cancel together. OnScanComplete shows Accept again when a
            // scan completes.
            ExitButton.Visibility = ViewStates.Gone;
            AcceptButton.Visibility = ViewStates.Gone;            
            CancelBtn.Visibility = ViewStates.Gone;
        }
    }
}
