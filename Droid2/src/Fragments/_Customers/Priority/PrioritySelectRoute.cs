/*
 * Lets the driver choose a pharmacy, a service level and, for the Route level, a route, then
 * writes the choice to Globals.Priority.Switches. The switches are cleared on create, so leaving
 * through Close keeps them empty and sets ClosePickupByBarcode instead. Each spinner gets a sorted
 * list that includes a blank entry. Picking a pharmacy reloads the route spinner with that
 * pharmacy's routes and looks up its location. Every selection change re-checks whether Next is
 * enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

using static Droid2.Globals;

namespace Droid2.Fragments._Customers.Priority
{
    [Activity(Label = "SelectRouteActivity", Theme = "@android:style/Theme.Translucent.NoTitleBar", AlwaysRetainTaskState = true)]
    public class PrioritySelectRoute : Activity
    {
        public const string ROUTE = "Route";

        private Button NextButton;
        private Button ClearButton;
        private Button CloseButton;

        private Spinner Pharmacy;
        private Spinner Route;
        private Spinner ServiceLevel;

        private string SelectedPharmacy;
        private string SelectedRoute;
        private string SelectedServiceLevel;
        private string SelectedLocation;

        /// <summary>
        /// Next needs a pharmacy and a service level, and it needs a route only for the Route
        /// level. Any pharmacy with Sweep and no route enables it, while Route with a blank route
        /// does not.
        /// </summary>
        private void EnableNext()
        {
            bool enable = false;

            if (!string.IsNullOrEmpty(SelectedPharmacy) && !string.IsNullOrEmpty(SelectedServiceLevel) && ((SelectedServiceLevel == ROUTE && !string.IsNullOrEmpty(SelectedRoute)) || (SelectedServiceLevel != ROUTE)))
                enable = true;

            NextButton.Enabled = enable;
        }

        public override bool DispatchKeyEvent(KeyEvent e)
        {
            // Back is consumed and does nothing. Every other key goes to the base.
            return e.KeyCode == Keycode.Back || base.DispatchKeyEvent(e);
        }

        internal static string GetItem(AdapterView spinner, AdapterView.ItemSelectedEventArgs e)
        {
            return (string)spinner.GetItemAtPosition(e.Position);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Cleared first, so stale choices from an earlier visit can never be read after this
            // screen closes without Next.
            Globals.Priority.Switches.SelectedPharmacy = "";
            Globals.Priority.Switches.SelectedLocation = "";
            Globals.Priority.Switches.SelectedRoute = "";
            Globals.Priority.Switches.SelectedServiceLevel = "";

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.PrioritySelectRouteScreen);

            var Pharmacies = Database.GetPharmaciesRoutes();
            var PharmacyLocations = Database.GetPharmacyLocations();

            ServiceLevel = FindViewById<Spinner>(Resource.Id.ServiceLevel);
            ServiceLevel.ItemSelected += OnServiceLevelChanged;
            ServiceLevel.Adapter = GetSpinnerArrayAdapter(new List<string> { "Stat", "Multistat", "Sweep", ROUTE });

            Route = FindViewById<Spinner>(Resource.Id.Route);
            Route.ItemSelected += OnRouteChanged;
            Route.Adapter = GetSpinnerArrayAdapter(new List<string>());

            Pharmacy = FindViewById<Spinner>(Resource.Id.Pharmacy);
            Pharmacy.Adapter = GetSpinnerArrayAdapter(Pharmacies.Select(P => P.Key).ToList());
            Pharmacy.ItemSelected += OnPharmacyChanged;

            ClearButton = FindViewById<Button>(Resource.Id.ClearButton);
            ClearButton.Click += OnClear;

            NextButton = FindViewById<Button>(Resource.Id.NextButton);
            NextButton.Click += OnNext;

            CloseButton = FindViewById<Button>(Resource.Id.CloseButton);
            CloseButton.Click += OnClose;

            return;

            // Adds a blank entry to the given collection and then sorts it, so the blank ends up
            // first. For example, Stat, Multistat, Sweep and Route become blank, Multistat, Route,
            // Stat and Sweep. That is why SetSelection(0) means no choice.
            ArrayAdapter<string> GetSpinnerArrayAdapter(ICollection<string> items)
            {
                items.Add("");

                var array = items.OrderBy(I => I).ToArray();
                var adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, array);

                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);

                return adapter;
            }

            void OnServiceLevelChanged(object sender, AdapterView.ItemSelectedEventArgs args)
            {
                SelectedServiceLevel = GetItem(ServiceLevel, args);

                // For any level other than Route, the route spinner is disabled and reset to the
                // blank item.
                if (SelectedServiceLevel != ROUTE)
                {
                    Route.Enabled = false;
                    Route.SetSelection(0);
                    SelectedRoute = "";
                }
                else
                {
                    // Switching to Route forces a route to be picked again before Next is enabled.
                    SelectedRoute = "";
                    Route.Enabled = true;
                }

                EnableNext();
            }

            void OnRouteChanged(object sender, AdapterView.ItemSelectedEventArgs args)
            {
                SelectedRoute = GetItem(Route, args);

                EnableNext();
            }

            void OnPharmacyChanged(object sender, AdapterView.ItemSelectedEventArgs args)
            {
                SelectedPharmacy = GetItem(Pharmacy, args);

                // A missing or whitespace location becomes empty; otherwise it is wrapped in
                // parentheses, so Depot becomes (Depot).
                if (!PharmacyLocations.TryGetValue(SelectedPharmacy, out SelectedLocation))
                    SelectedLocation = "";
                else if (!Utils.Strings.IsNullOrWhiteSpace(SelectedLocation))
                    SelectedLocation = $"({SelectedLocation})";
                else
                    SelectedLocation = "";

                SelectedRoute = "";

                // A blank pharmacy leaves the route spinner's list as it was. Other names come
                // from the dictionary keys.
                if (!string.IsNullOrEmpty(SelectedPharmacy))
                    Route.Adapter = GetSpinnerArrayAdapter(Pharmacies[SelectedPharmacy].ToList());

                EnableNext();
            }

            void OnClear(object sender, EventArgs args)
            {
                // Resets the pharmacy, route and location and rebuilds both lists. The service
                // level returns to its blank first item.
                SelectedPharmacy = SelectedRoute = SelectedLocation = "";

                Pharmacy.Adapter = GetSpinnerArrayAdapter(Pharmacies.Select(P => P.Key).ToList());
                Route.Adapter = GetSpinnerArrayAdapter(new List<string>());
                ServiceLevel.SetSelection(0);

                EnableNext();
            }

            void OnNext(object sender, EventArgs args)
            {
                Globals.Priority.Switches.SelectedServiceLevel = SelectedServiceLevel;
                // For any level other than Route, the service level name is stored as the route,
                // so Sweep gives a route of Sweep.
                Globals.Priority.Switches.SelectedRoute = SelectedServiceLevel != ROUTE ? SelectedServiceLevel : SelectedRoute;
                Globals.Priority.Switches.SelectedPharmacy = SelectedPharmacy;
                Globals.Priority.Switches.SelectedLocation = SelectedLocation;

                Finish();
            }

            void OnClose(object sender, EventArgs args)
            {
                // Closing keeps the switches cleared by OnCreate and only raises this flag.
                Globals.Priority.Switches.ClosePickupByBarcode = true;

                Finish();
            }
        }
    }
}
