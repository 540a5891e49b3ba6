/*
 * Specialises the driver pickup screen for deliveries: the driver scans a delivery station, picks
 * stations from a list, then chooses a reason before finishing. AddCompanyBarcode files each
 * not-yet-verified delivery trip in Locations under the code between the '+' signs of its trip id,
 * and also under the part before that code's first hyphen. TryGetLocation later searches Locations
 * by the scanned prefix. The station and reason pickers are separate activities that report back
 * through static Status fields, which this code polls every 100 ms on a worker task. The chosen
 * reason gates the Finished button and is written into each updated trip.
 */
using Android.Graphics;
using Android.Widget;
using Database = CommsDb.Database;
using Droid2.Adapters;
using Droid2.Fragments.Standard;
using Droid2.Fragments.Standard.PickupDeliveries;
using IdsService;
using IdsService.org.pelravik.cynedex;
using Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Utils;

namespace Droid2.Fragments.Customers.Priority
{
    class PriorityDeliveries : DriverPickup
    {
        /// <summary>
        /// Title shown while confirming a delivery at the chosen stations; TLIST is shown while
        /// waiting for the station scan.
        /// </summary>
        private const string CONF = "Delivery Confirmation";
        private const string TLIST = "Trip List";
        private readonly Color DeliveryColor = Color.Gold;
        private Color SaveColor;
        /// <summary>
        /// Set while the detail of an already delivered trip is showing; it forces
        /// ProcessSingleTrip to answer true.
        /// </summary>
        private bool ProcessingSingleTrip = false;
        private Button ReasonButton;
        public override UNDELIVERABLE_MODE UndeliverableMode => UNDELIVERABLE_MODE.DELIVERY;
        [Obsolete]
        protected override void OnCreateFragment()
        {
            base.OnCreateFragment();
            // The reason button sits with the delivery buttons; its text is the chosen reason.
            ReasonButton = FindViewById<Button>(Resource.Id.BReason);
            ReasonButton.Click += OnReasonButtonClick;
            // The station scan's title colour, put back after a delivery's gold title.
            SaveColor = TitleColor;
            // A long press on a listed trip scans its id.
            TripListAdapter.OnTripLongClick = InjectTripBarcode;
        }
        protected override bool ProcessSingleTrip(bool processMany)
        {
            return ProcessingSingleTrip || base.ProcessSingleTrip(processMany);
        }
        /// <summary>
        /// Finishing also needs a non-blank reason. When the button text is null the base answer
        /// stands, and before OnCreateFragment has found the button the answer is false.
        /// </summary>
        protected override bool EnableUpdateTrip()
        {
            if (ReasonButton != null)
            {
                bool RetVal = base.EnableUpdateTrip();
                if (RetVal && ReasonButton.Text != null) { RetVal = ReasonButton.Text.Trim().IsNotNullOrWhiteSpace(); }
                return RetVal;
            }
            return false;
        }
        /// <summary>
        /// Clears the chosen reason whenever the update button is reset, so each delivery needs a
        /// fresh reason.
        /// </summary>
        protected override void SetUpdateTripButtonText()
        {
            ReasonButton.Text = "";
            UpdateTripButton.Text = "Finished";
        }
        protected override async Task<bool> OnShowDetail(ITrip trip, bool isExamine, bool finalising, bool showing)
        {
            bool RetVal = await base.OnShowDetail(trip, isExamine, finalising, showing);
            // Only showing a delivered trip reveals the delivery buttons and enters single-trip
            // mode; every other call leaves that mode.
            if (showing && trip.Status == STATUS.DELIVERED)
            {
                ProcessingSingleTrip = true;
                RunOnUiThread(() => { DeliveryButtonsLayout.Visibility = Android.Views.ViewStates.Visible; });
            }
            else
            {
                ProcessingSingleTrip = false;
            }
            return RetVal;
        }
        protected override string XlateTripId(string tripId)
        {
            tripId = tripId.PriorityBarcodeFilter();
            // A filtered scan without '+' is treated as a reference: the first listed trip whose
            // Reference equals it supplies its TripId. Scans with '+', and unmatched references,
            // are returned filtered but otherwise unchanged.
            if (!tripId.Contains('+'))
            {
                foreach (var Trip in TripListAdapter.Trips)
                {
                    if (Trip.Reference == tripId)
                    {
                        return Trip.TripId;
                    }
                }
            }
            return tripId;
        }
        protected override bool IgnoreTrip(ScannedTrip trip)
        {
            return false;
        }
        protected override void UpdateNotes(Database.Db<Client, AuthToken, remoteTrip>.Trip trip)
        {
            // The reason text travels in the trip's DeliveryEmailAddress field and is set before
            // the base notes update runs.
            if (ReasonButton.Text != null) { trip.DeliveryEmailAddress = ReasonButton.Text.Trim(); }
            base.UpdateNotes(trip);
        }
        protected override void AfterUpdateTrips()
        {
            // Forces one refresh from the database even while refreshes are disabled, and restores
            // the flag even if the refresh throws.
            bool SaveState = DisableUpdateDisplayFromDatabase;
            try
            {
                DisableUpdateDisplayFromDatabase = false;
                UpdateDisplayFromDatabase();
            }
            finally
            {
                DisableUpdateDisplayFromDatabase = SaveState;
            }
        }
        protected override void AddCompanyBarcode(string companyName, Database.Db<Client, AuthToken, remoteTrip>.Trip trip, bool isDelivery)
        {
            // Only delivery trips below VERIFIED are indexed; a trip id without a non-empty
            // '+...+' segment adds nothing.
            if (isDelivery && trip.Status < STATUS.VERIFIED)
            {
                {
                    string LocationCode = GetLocationCode(trip);
                    if (!string.IsNullOrEmpty(LocationCode))
                    {
                        LocationCompany LocCompany = new LocationCompany()
                        {
                            Company = companyName,
                            LocationBarcode = LocationCode,
                        };
                        LocCompany.Trips.Add(trip);
                        UpdateLocation(LocCompany);
                        // Example: a code "A-3" files the trip under "A-3" and, through a second
                        // entry, under "A", so a search for "A" reaches every station with that
                        // prefix. A hyphen at position 0 adds no prefix entry.
                        int HyphenPos = LocationCode.IndexOf('-');
                        if (HyphenPos > 0)
                        {
                            LocationCompany sLoc = new LocationCompany(LocCompany);
                            sLoc.LocationBarcode = LocationCode.Substring(0, HyphenPos);
                            UpdateLocation(sLoc);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns false, with a null location, on Back, an empty scan, a stopped fragment, an
        /// unreadable trip barcode, no matching station or a cancelled picker. The scan and picker
        /// run on a worker task whose result is awaited through .Result.
        /// </summary>
        protected override bool TryGetLocation(out LocationCompany location, out string locationCode)
        {
            RunOnUiThread(() => { Title = TLIST; TitleColor = SaveColor; });
            bool RetVal = false;
            ProcessingSingleTrip = false;
            location = Task.Run(async () =>
            {
                string Loc;
                LocationCompany Location = null;
                Scanner.Placeholder = "Delivery Station";
                // Manual accept is switched off again in the finally block even if the scan
                // throws.
                Scanner.ForceManualAccept = true;
                try
                {
                    Loc = (await Scanner.Scan()).Trim();
                }
                finally
                {
                    Scanner.ForceManualAccept = false;
                }
                if (!Scanner.WasBackKey && Loc != "" && Executing)
                {
                    // A full trip barcode is cut to its '+' segment and then to the part before
                    // the first hyphen, so a segment "A-3" searches for "A". A '+' without a
                    // matching second '+' ends the search with null.
                    if (Loc.ContainsAll(new char[] { '+', '-' }))
                    {
                        Loc = GetLocationCode(Loc);
                        if (Loc == null) { return null; }
                        int HyphenPos = Loc.IndexOf('-');
                        if (HyphenPos > 0)
                        {
                            Loc = Loc.Substring(0, HyphenPos);
                        }
                    }
                    else if (!Loc.Contains('+') && Loc.Contains('-'))
                    {
                        // Hyphenated station code
                        int HyphenPos = Loc.IndexOf('-');
                        // Keeps the text after the second hyphen and prefixes "D", so "x-y-12"
                        // becomes "D12"; with a single hyphen the scan is searched unchanged.
                        HyphenPos = Loc.IndexOf('-', HyphenPos + 1);
                        if (HyphenPos >= 0)
                        {
                            Loc = "D" + Loc.Substring(HyphenPos + 1, Loc.Length - (HyphenPos + 1));
                        }
                    }

                    // The matching stations, ordered by barcode, are handed to the picker through
                    // its static Stations field.
                    var LocList = Locations.OrderBy(A => A.Value.LocationBarcode).Where(S => S.Value.LocationBarcode.StartsWith(Loc)).Select(S => S.Value).ToList();
                    // BUSY is set before the picker starts, so the poll below cannot read a stale
                    // result from an earlier run.
                    PrioritySelectDeliveryStationActivity.Status = PrioritySelectDeliveryStationActivity.STATUS.BUSY;
                    PrioritySelectDeliveryStationActivity.Stations = LocList;
                    if (LocList.Count == 0)
                    {
                        AFragment.Error("No matching stations found.");
                    }
                    else
                    {
                        if (LocList.First() is LocationCompany L)
                        {
                            string Code = L.LocationBarcode;
                            // Labels the first, hyphen-free entry once; the check stops the suffix
                            // being appended again on later searches. Only LocationBarcode
                            // changes, not the entry's key in Locations.
                            if (!Code.Contains('-') && !Code.Contains("(All Stations)"))
                            {
                                L.LocationBarcode = Code + "  (All Stations)";
                            }
                        }
                        var SelectAStation = new Android.Content.Intent(this.Activity, typeof(PrioritySelectDeliveryStationActivity));
                        this.Activity.StartActivity(SelectAStation);
                        await Task.Run(() =>
                        {
                            while (PrioritySelectDeliveryStationActivity.Status == PrioritySelectDeliveryStationActivity.STATUS.BUSY)
                            {
                                Thread.Sleep(100);
                            }
                        });
                        if (PrioritySelectDeliveryStationActivity.Status == PrioritySelectDeliveryStationActivity.STATUS.OK)
                        {
                            // Merges the trips of all selected stations into one location labelled
                            // "(Many Stations)", with the company of the first selection and trips
                            // sorted by TripId. An OK with no selection still counts as found,
                            // with no company and no trips.
                            LocationCompany Selection = new LocationCompany() { LocationBarcode = "(Many Stations)" };
                            bool First = true;
                            List<Database.Db<Client, AuthToken, remoteTrip>.Trip> temp = new List<Database.Db<Client, AuthToken, remoteTrip>.Trip>();
                            foreach (var Loc2 in PrioritySelectDeliveryStationActivity.SelectedLocations)
                            {
                                if (First) { First = false; Selection.Company = Loc2.Company; }
                                temp.AddRange(Loc2.Trips);
                            }
                            Selection.Trips.AddRange(temp.OrderBy(T => T.TripId));
                            Location = Selection;
                            RetVal = true;
                        }
                    }
                }
                return Location;
            }).Result;
            // Whenever a station was chosen this is the "(Many Stations)" label, not a station
            // code.
            locationCode = location?.LocationBarcode;

            // For delivery
            if (RetVal)
            {
                RunOnUiThread(() => { Title = CONF; TitleColor = DeliveryColor; });
            }
            return RetVal; // is true if a valid station was found.
        }
        /// <summary>
        /// Starts the reason picker and polls its static Status every 100 ms on a worker task; true
        /// only when the picker ends with OK.
        /// </summary>
        protected async Task<bool> SelectReason()
        {
            PrioritySelectReasonActivity.Status = PrioritySelectReasonActivity.STATUS.BUSY;
            this.Activity.StartActivity(new Android.Content.Intent(this.Activity, typeof(PrioritySelectReasonActivity)));
            return await Task.Run(() =>
            {
                while (PrioritySelectReasonActivity.Status == PrioritySelectReasonActivity.STATUS.BUSY)
                {
                    Thread.Sleep(100);
                }
                return PrioritySelectReasonActivity.Status == PrioritySelectReasonActivity.STATUS.OK;
            });
        }
        /// <summary>
        /// Returns the text between the first and last '+': "AB+S-1+9" gives "S-1", a single '+' or
        /// none gives null, and "a++b" gives an empty string.
        /// </summary>
        private static string GetLocationCode(string tripId)
        {
            int Pos1 = tripId.IndexOf('+');
            if (Pos1 >= 0)
            {
                int Pos2 = tripId.LastIndexOf('+');
                if (Pos2 >= 0)
                {
                    int len = Pos2 - Pos1;
                    if (len > 0)
                    {
                        return tripId.Substring(Pos1 + 1, len - 1);
                    }
                }
            }
            return null;
        }
        private static string GetLocationCode(ITrip trip)
        {
            return GetLocationCode(trip.TripId);
        }
        private void UpdateLocation(LocationCompany location)
        {
            string LocationBarcode = location.LocationBarcode;
            // The first entry for a barcode keeps its object; later ones only append their trips
            // to it, without removing duplicates.
            if (!Locations.TryGetValue(LocationBarcode, out var existing)) { Locations.Add(LocationBarcode, location); }
            else
            {
                existing.Trips.AddRange(location.Trips);
            }
        }
        private async void OnReasonButtonClick(object sender, EventArgs args)
        {
            // Once the picker returns, a cancelled choice blanks the reason, which disables
            // Finished again through EnableUpdateTrip.
            Button Capture = ReasonButton;
            bool Ok = await this.SelectReason();
            Capture.Text = Ok ? PrioritySelectReasonActivity.ReasonAsText : "";
            UpdateTripButton.Enabled = EnableUpdateTrip();
        }
        /// <summary>
        /// A long press feeds the trip's id to the scanner as if it had been scanned.
        /// </summary>
        private void InjectTripBarcode(Database.Db<Client, AuthToken, remoteTrip>.Trip trip)
        {
            Scanner.InjectBarcode(trip.TripId);
        }
    }
}
