using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using LocationCompany = Droid2.Fragments.Standard.PickupDeliveries.DriverPickup.LocationCompany;

namespace Droid2.Fragments.Customers.Priority
{
    /// <summary>
    /// Lists the delivery stations that match a scan, each with a check box. OK returns the ticked
    /// ones through the static SelectedLocations; the caller fills Stations, sets Status to BUSY
    /// and waits.
    /// </summary>
    [Activity(Theme = "@android:style/Theme.Translucent.NoTitleBar", Label = "PrioritySelectDeliveryStation",
                        AlwaysRetainTaskState = true)]
    public class PrioritySelectDeliveryStationActivity : Activity
    {
        public enum STATUS
        {
            BUSY,
            OK,
            CANCELED
        }

        public static volatile STATUS Status;
        public static List<LocationCompany> Stations = new List<LocationCompany>();
        public static IEnumerable<LocationCompany> SelectedLocations = Enumerable.Empty<LocationCompany>();

        public override void OnBackPressed()
        {
            Status = STATUS.CANCELED;
            Finish();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Status = STATUS.BUSY;

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Priority_Activity_SelectDeliveryStation);

            var Adapter = new StationAdapter(this, Stations);
            FindViewById<ListView>(Resource.Id.stationListView).Adapter = Adapter;

            var OkButton = FindViewById<Button>(Resource.Id.okButton);
            OkButton.Enabled = false;
            Adapter.OnChange = () => { OkButton.Enabled = Adapter.Selected.Count > 0; };

            OkButton.Click += (_, _) =>
            {
                // The "(All Stations)" entry already holds every trip of the others, so with it ticked
                // only it is returned.
                List<LocationCompany> Selected = Stations.Where((S, I) => Adapter.Selected.Contains(I)).ToList();
                LocationCompany All = Selected.FirstOrDefault(S => S.LocationBarcode.Contains("(All Stations)"));

                SelectedLocations = All != null ? new List<LocationCompany> { All } : Selected;
                Status = STATUS.OK;
                Finish();
            };

            FindViewById<Button>(Resource.Id.cancelButton).Click += (_, _) =>
            {
                Status = STATUS.CANCELED;
                Finish();
            };
        }

        /// <summary>
        /// One row a station: a check box showing its barcode and company, ticked by tapping the row.
        /// </summary>
        private class StationAdapter : BaseAdapter<LocationCompany>
        {
            private readonly Activity Context;
            private readonly List<LocationCompany> Items;
            public readonly HashSet<int> Selected = new HashSet<int>();
            public System.Action OnChange;

            public StationAdapter(Activity context, List<LocationCompany> items)
            {
                Context = context;
                Items = items;
            }

            public override int Count => Items.Count;

            public override LocationCompany this[int position] => Items[position];

            public override long GetItemId(int position) => position;

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                if (convertView == null)
                {
                    View Row = convertView = Context.LayoutInflater.Inflate(Resource.Layout.ListViewRow_CheckBoxes, null);

                    // Tapping a row ticks or unticks the station it shows now, read from the row's tag.
                    Row.Click += (_, _) =>
                    {
                        int Index = (int)Row.Tag;
                        if (!Selected.Remove(Index))
                            Selected.Add(Index);
                        Row.FindViewById<CheckBox>(Resource.Id.checkBox).Checked = Selected.Contains(Index);
                        OnChange?.Invoke();
                    };
                }

                LocationCompany Station = Items[position];
                var Box = convertView.FindViewById<CheckBox>(Resource.Id.checkBox);
                convertView.Tag = position;
                Box.Text = $"{Station.LocationBarcode}  {Station.Company}";
                Box.Checked = Selected.Contains(position);

                return convertView;
            }
        }
    }
}
