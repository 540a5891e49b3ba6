/*
 * Runs a two-stage scan loop that fills one bin at a time. The first accepted scan must be a PIMP
 * or PDOM bin, and every later scan is a reference added to the list, with repeats rejected.
 * Finalise copies the bin and references, sends them through the virtual OnUpdate on a worker,
 * then sets Cancelling and aborts the scanner; Cancel does the same without sending. Either way
 * the inner loop ends, and the next outer pass clears the screen for a new bin. Title and OnUpdate
 * are virtual, so a subclass can reuse the flow with another heading or service call.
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
    /// Builds a bin: a PIMP or PDOM bin is scanned, then the return references put in it.
    /// Finalise sends the references with the bin through OnUpdate.
    /// </summary>
    public class MetroBuild : AFragment
    {
        private StringAdapter Adapter;
        private BarcodeInputFragment Scanner;
        private TextView Header;
        private TextView BinNumber;
        private Button FinaliseButton;
        private Button CancelButton;
        private bool Cancelling;

        public MetroBuild() : base(Resource.Layout.Metro_Fragment_Build) { }

        /// <summary>
        /// True for a PIMP or PDOM bin, known by the first four letters of its number in any case;
        /// for example "pimp0042" is one and "CAGE01" is not.
        /// </summary>
        public static bool IsPIMPOrPDOM(string binNumber)
        {
            // Null becomes the empty string, so null or blank input returns false. " PDOM7 " is
            // trimmed to "PDOM7" and returns true.
            string Bin = binNumber?.Trim() ?? "";
            return Bin.StartsWith("PIMP", StringComparison.OrdinalIgnoreCase) || Bin.StartsWith("PDOM", StringComparison.OrdinalIgnoreCase);
        }

        protected virtual string Title => "Build";

        /// <summary>
        /// The Finalise handler calls this from a worker thread, with copies of the list and the
        /// bin text.
        /// </summary>
        protected virtual void OnUpdate(List<string> references, string bin) =>
            Globals.Database.Service.NorletoUpdateReturnsWithBin(references, bin);

        protected override async void OnExecute(object arg = null)
        {
            try
            {
                while (Executing)
                {
                    // Each pass fills one bin.
                    Cancelling = false;

                    // The reset is posted to the UI thread. Each pass clears the previous bin's
                    // list and disables both buttons.
                    RunOnUiThread(() =>
                    {
                        Header.Text = "Bin Number";
                        Scanner.Placeholder = "Bin Number";
                        BinNumber.Text = "";
                        Adapter.Clear();
                        FinaliseButton.Enabled = false;
                        CancelButton.Enabled = false;
                    });

                    string Bin = (await Scanner.Scan()).Trim();

                    // A blank scan skips to the next pass, which resets the screen again.
                    if (Bin.IsNotNullOrWhiteSpace())
                    {
                        if (!IsPIMPOrPDOM(Bin))
                        {
                            Err("Invalid Bin Number");
                            // continue starts a new pass, so the bin prompt is shown again.
                            continue;
                        }

                        RunOnUiThread(() =>
                        {
                            BinNumber.Text = Bin;
                            CancelButton.Enabled = true;
                            Header.Text = "Scan References";
                            Scanner.Placeholder = "Reference";
                        });

                        // References are scanned until Finalise or Cancel sets Cancelling and aborts the scan.
                        while (Executing && !Cancelling)
                        {
                            string Reference = (await Scanner.Scan()).Trim();

                            // Cancelling is checked again because Finalise or Cancel may have been
                            // pressed while the scan waited.
                            if (Reference.IsNotNullOrWhiteSpace() && !Cancelling)
                            {
                                if (Adapter.StringList.Contains(Reference))
                                    Err("Already scanned.");
                                else
                                {
                                    Adapter.Add(Reference);
                                    RunOnUiThread(() => { FinaliseButton.Enabled = true; });
                                }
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
            FindViewById<TextView>(Resource.Id.title).Text = Title;
            Header = FindViewById<TextView>(Resource.Id.header);
            BinNumber = FindViewById<TextView>(Resource.Id.binNumber);

            Adapter = new StringAdapter(Activity);
            FindViewById<ListView>(Resource.Id.returnListView).Adapter = Adapter;

            FinaliseButton = FindViewById<Button>(Resource.Id.finaliseButton);
            FinaliseButton.Click += (_, _) =>
            {
                // Copied before the next bin clears the list; sent from a worker.
                string Bin = BinNumber.Text;
                List<string> References = new List<string>(Adapter.StringList);

                Task.Run(() => OnUpdate(References, Bin));

                // Finalise stays disabled until the next bin's first reference is added.
                FinaliseButton.Enabled = false;
                // Cancelling is set before the abort, so the inner loop sees it when the pending
                // scan returns.
                Cancelling = true;
                Scanner.Abort();
            };

            CancelButton = FindViewById<Button>(Resource.Id.cancelButton);
            CancelButton.Click += (_, _) =>
            {
                // Cancel is enabled only once a bin is accepted, and each pass disables it again.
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
