/*
 * Runs a barcode pickup session: once the route picker fills the shared Priority switches, package
 * barcodes are scanned into a list until the driver claims or resets it. A claim prefixes each
 * barcode with the selected location and hands the list, with the chosen route and service level,
 * to the database on a background task. Reset and Claim both end the inner scan loop by setting a
 * local flag and aborting the pending scan, after which the list is cleared and scanning starts
 * again. The picker can also close the whole session through the same switches.
 */
using Android.Widget;
using Droid2.Adapters._Customers.Priority;
using Droid2.Barcode;
using Droid2.Fragments._Customers.Priority;
using Droid2.Fragments.Standard;
using static Droid2.Globals.Priority;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Droid2.Fragments.Customers.Priority
{
    internal static class Extensions
    {
        /// <summary>
        /// Any of '+', '-', '(' or ')' marks a package barcode.
        /// </summary>
        internal static bool IsPackageBarcode(this string str)
        {
            return str.IndexOfAny(new char[] { '+', '-', '(', ')' }) != -1;
        }

    }
    internal class PriorityPickupByBarcode : AFragment
    {
        private LinearLayout LocationLayout;
        private ListView PickupListView;
        private PriorityPickupByPiecesAdapter PriorityPickupAdapter;
        private Button ResetButton, ClaimButton;
        private BarcodeInputFragment Scanner;

        public PriorityPickupByBarcode() : base(Resource.Layout.PriorityPickupByBarcode) { }

        protected override void OnCreateFragment()
        {
            LocationLayout = FindViewById<LinearLayout>(Resource.Id.driverPickupByTripIdLocationLayout);
            LocationLayout.Visibility = Android.Views.ViewStates.Invisible;

            PriorityPickupAdapter = new PriorityPickupByPiecesAdapter(Activity);
            PickupListView = FindViewById<ListView>(Resource.Id.priorityPickupListView);
            PickupListView.Adapter = PriorityPickupAdapter;
            ResetButton = FindViewById<Button>(Resource.Id.resetButton);
            ClaimButton = FindViewById<Button>(Resource.Id.claimButton);
        }

        protected override void OnDestroyFragment()
        {
            // Aborting the pending scan lets the scan loop in OnExecute move on after the fragment
            // is destroyed.
            Scanner.Abort();
        }

        [Obsolete]
        protected override void OnCreateDynamicFragments()
        {
            Scanner = new BarcodeInputFragment();
            AddDynamicFragment(Resource.Id.statusFragment, Scanner);
        }

        protected override async void OnExecute(object arg = null)
        {
            // Wait for selection of node/route
            bool Reset = false;
            ResetButton.Click += (sender, args) =>
            {
                // Confirm runs on a worker task; only a yes sets Reset and aborts the pending
                // scan.
                Task.Run(() =>
                {
                    if (Confirm("Are you really sure that you wish to abort the current pick-up?"))
                    {
                        Reset = true;
                        Scanner.Abort();
                    }
                });
            };
            ClaimButton.Click += (sender, args) =>
            {
                // WorkingList is a copy, so clearing the adapter afterwards leaves the claimed
                // list intact. Each entry is trimmed and prefixed: location "L1" and " CX1+2 "
                // give "L1CX1+2".
                List<string> WorkingList = new List<string>(PriorityPickupAdapter.StringList);
                string Location = Globals.Priority.Switches.SelectedLocation;
                for (int i = 0, numItems = WorkingList.Count; i < numItems; i++)
                {
                    WorkingList[i] = Location + WorkingList[i].Trim();
                }
                string RouteText = (Globals.Priority.Switches.SelectedServiceLevel == "Route") ? "Route: " : "";
                Task.Run(() =>
                {
                    Globals.Database.CreateTripFromUpdateBarcode(WorkingList, DateTimeOffset.Now,
                                                        RouteText + Globals.Priority.Switches.SelectedRoute,
                                                        Globals.Priority.Switches.SelectedServiceLevel);
                });
                // A claim resets without asking for confirmation, and the database call is not
                // awaited.
                Reset = true;
                Scanner.Abort();
            };
            this.Activity.StartActivity(typeof(PrioritySelectRoute));
            // Clears the shared switches so that the wait below ends only on answers from this
            // picker.
            Globals.Priority.Switches.ClosePickupByBarcode = false;
            Globals.Priority.Switches.SelectedPharmacy = "";
            Globals.Priority.Switches.SelectedLocation = "";
            Globals.Priority.Switches.SelectedRoute = "";
            Globals.Priority.Switches.SelectedServiceLevel = "";
            bool Fin = false;
            Task.Run(() =>
            {
                do
                {
                    Thread.Sleep(10);
                    // The wait ends when the picker asks to close, or when pharmacy, route and
                    // service level are all non-empty; the location is not required.
                    Fin = Globals.Priority.Switches.ClosePickupByBarcode || (!String.IsNullOrEmpty(Globals.Priority.Switches.SelectedPharmacy) &&
                        !String.IsNullOrEmpty(Globals.Priority.Switches.SelectedRoute) &&
                        !String.IsNullOrEmpty(Globals.Priority.Switches.SelectedServiceLevel));
                } while (!Fin);
                return true;
            });
            // The method's own thread spins here until the polling task sets Fin.
            while (!Fin)
            {
                Thread.Sleep(10);
            }
            if (Globals.Priority.Switches.ClosePickupByBarcode)
            {
                // Closing from the picker leaves for single-scan mode without scanning anything.
                Return(Globals.OperatingMode.OPERATING_MODE.SINGLE_SCAN_FORM_ANY);
                return;
            }
            // Each pass starts a new batch: empty list, Claim disabled, Reset enabled.
            while (Executing)
            {
                RunOnUiThread(() => { ClaimButton.Enabled = false; ResetButton.Enabled = false; }, false);
                PriorityPickupAdapter.Clear();
                RunOnUiThread(() => { LocationLayout.Visibility = Android.Views.ViewStates.Invisible; }, false);
                RunOnUiThread(() => { ResetButton.Enabled = true; }, false);
                Reset = false;
                while (Executing && !Reset)
                {
                    Scanner.Placeholder = "Barcode";
                    string Barcode = (await Scanner.Scan()).PriorityBarcodeFilter();
                    // Empty scans and scans not starting with "CX" after filtering only play the
                    // bad-scan sound.
                    if (!String.IsNullOrEmpty(Barcode) && Barcode.StartsWith("CX"))
                    {
                        if (Barcode.IsPackageBarcode())
                        {
                            // Add returns false for a barcode already in the list; Claim is
                            // enabled whenever the list is non-empty.
                            if (!PriorityPickupAdapter.Add("", Barcode))
                            {
                                Error("Package already scanned");
                            }
                            RunOnUiThread(() => { ClaimButton.Enabled = PriorityPickupAdapter.StringList.Count > 0; }, false);
                        }
                        else
                        {
                            Error("Please scan a package barcode.");
                        }
                    }
                    else
                    {
                        PlayBadScanSound();
                    }
                }
            }
        }
    }
}
