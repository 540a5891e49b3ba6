/*
 * Runs a scan loop with two phases per return. Scans go into Waybills until Next sets
 * ScanningBins, then into Bins. Finalise copies both lists, calls NorletoForeignWaybill on a
 * worker and aborts the scan; Cancel aborts without sending. Both set Cancelling, which ends the
 * inner loop, so the outer pass clears both lists and goes back to the waybill phase.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Widget;
using Droid2.Adapters;
using Droid2.Barcode;
using Droid2.Fragments.Standard;
using Utils;

namespace Droid2.Fragments._Customers.Metro
{
    /// <summary>
    /// Returns foreign waybills: the waybill numbers are scanned, Next switches to the bins they
    /// go in, and Finalise sends both lists.
    /// </summary>
    public class MetroForeignWaybill : AFragment
    {
        private StringAdapter Waybills;
        private StringAdapter Bins;
        private BarcodeInputFragment Scanner;
        private TextView Header;
        private Button NextButton;
        private Button FinaliseButton;
        private Button CancelButton;
        private bool ScanningBins;
        private bool Cancelling;

        public MetroForeignWaybill() : base(Resource.Layout.Metro_Fragment_ForeignWaybill) { }

        protected override async void OnExecute(object arg = null)
        {
            try
            {
                while (Executing)
                {
                    // Each pass is one return: both lists start empty, waybills first.
                    Cancelling = false;
                    // Each pass starts in the waybill phase; only Next switches it to bins.
                    ScanningBins = false;

                    RunOnUiThread(() =>
                    {
                        Header.Text = "Scan Waybills";
                        Scanner.Placeholder = "Waybill";
                        Waybills.Clear();
                        Bins.Clear();
                        NextButton.Enabled = false;
                        FinaliseButton.Enabled = false;
                        CancelButton.Enabled = false;
                    });

                    while (Executing && !Cancelling)
                    {
                        string Code = (await Scanner.Scan()).Trim();

                        if (Code.IsNotNullOrWhiteSpace() && !Cancelling)
                        {
                            // The target list is picked after the scan returns, so a scan pending
                            // when Next is pressed lands in Bins.
                            StringAdapter List = ScanningBins ? Bins : Waybills;

                            // Repeats are checked only within the current list, so the same code
                            // can appear once as a waybill and once as a bin.
                            if (List.StringList.Contains(Code))
                                Err("Already scanned.");
                            else
                            {
                                List.Add(Code);
                                RunOnUiThread(() =>
                                {
                                    CancelButton.Enabled = true;
                                    // Next is offered only while waybills are being scanned, and
                                    // Finalise only after a bin is added. A return therefore needs
                                    // at least one waybill and one bin.
                                    NextButton.Enabled = !ScanningBins;
                                    FinaliseButton.Enabled = ScanningBins;
                                });
                            }
                        }
                    }
                }
            }
            finally
            {
                Scanner.Abort();
            }
        }

        protected override void OnCreateFragment()
        {
            Header = FindViewById<TextView>(Resource.Id.header);

            Waybills = new StringAdapter(Activity);
            FindViewById<ListView>(Resource.Id.fwbListView).Adapter = Waybills;

            Bins = new StringAdapter(Activity);
            FindViewById<ListView>(Resource.Id.itemListView).Adapter = Bins;

            NextButton = FindViewById<Button>(Resource.Id.nextButton);
            NextButton.Click += (_, _) =>
            {
                ScanningBins = true;
                // Next runs on the UI thread and does not abort the pending scan; it only changes
                // the prompt and which list the next scan goes to.
                NextButton.Enabled = false;
                Header.Text = "Scan Bins";
                Scanner.Placeholder = "Bin";
            };

            FinaliseButton = FindViewById<Button>(Resource.Id.finaliseButton);
            FinaliseButton.Click += (_, _) =>
            {
                // Copied before the next return clears the lists; sent from a worker.
                List<string> WaybillList = new List<string>(Waybills.StringList);
                List<string> BinList = new List<string>(Bins.StringList);

                Task.Run(() => Globals.Database.Service.NorletoForeignWaybill(WaybillList, BinList));

                FinaliseButton.Enabled = false;
                // Cancelling ends the inner loop once the aborted scan returns, and the outer pass
                // then clears both lists.
                Cancelling = true;
                Scanner.Abort();
            };

            CancelButton = FindViewById<Button>(Resource.Id.cancelButton);
            CancelButton.Click += (_, _) =>
            {
                // Cancel discards both lists without sending anything.
                CancelButton.Enabled = false;
                Cancelling = true;
                Scanner.Abort();
            };
        }

        protected override void OnDestroyFragment()
        {
        }

        [Obsolete]
        protected override void OnCreateDynamicFragments()
        {
            Scanner = new BarcodeInputFragment();
            AddDynamicFragment(Resource.Id.scannerLayout, Scanner);
        }

        private void Err(string text)
        {
            if (Executing)
                Task.Run(() => { Globals.Dialogues.Error(text); });
        }
    }
}
