/*
 * Runs a trailer unload check. The user scans a pro number, the database returns the bins expected
 * for it, and each bin must be scanned off the list before Finalise is enabled. OnExecute handles
 * one pro number per pass of its outer loop. The Finalise and Cancel buttons set Cancelling and
 * abort the pending scan to end the bin loop, after which the screen resets for the next pro
 * number. Finalise sends the pro number with the bin list as it came from the database.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Widget;
using Droid2.Adapters;
using Droid2.Barcode;
using Droid2.Fragments.Standard;
using Utils;

namespace Droid2.Fragments._Customers.Metro
{
    public class MetroUnload : AFragment
    {
        // Fields.

        StringAdapter Adapter;
        ListView ListView;
        BarcodeInputFragment Scanner;
        TextView ProNumber;
        TextView Header;
        Button FinaliseButton;
        Button CancelButton;
        /// <summary>
        /// Ends the bin-scanning loop for the current pro number; it is reset at the start of each
        /// pass.
        /// </summary>
        bool Cancelling;
        /// <summary>
        /// The full list as returned by the database. The adapter receives its own entries through
        /// AddRange, so removing scanned bins there leaves this list whole for Finalise.
        /// </summary>
        List<string> BinNumbers;

        // Ctor.

        public MetroUnload() : base(Resource.Layout.Fragment_NorletoUnloadTrailer) { }

        // Methods.

        protected override async void OnExecute(object arg = null)
        {
            // The finally block aborts any pending scan when the loop ends or throws.
            try
            {
                while (Executing)
                {
                    BinNumbers = new List<string>();
                    Cancelling = false;

                    RunOnUiThread(() =>
                    {
                        Header.Text = "Pro Number";
                        Scanner.Placeholder = "Pro Number";
                        ProNumber.Text = "";
                        FinaliseButton.Enabled = false;
                        Adapter.StringList.Clear();
                    });

                    string Pro = await Scanner.Scan();

                    if (Pro.IsNotNullOrWhiteSpace())
                    {
                        RunOnUiThread(() => { ProNumber.Text = Pro; });

                        BinNumbers = await Globals.Database.NorletoUnloadTrailerFindBins(Pro);

                        // No bins, or a null result, reports the error and clears the pro number;
                        // the loop then asks for a pro number again.
                        if (BinNumbers == null || BinNumbers.Count == 0)
                        {
                            Err("Probill Number Not Found.");
                            RunOnUiThread(() => { ProNumber.Text = ""; });
                        }
                        else
                        {
                            RunOnUiThread(() =>
                            {
                                Adapter.StringList.AddRange(BinNumbers);
                                CancelButton.Enabled = true;
                            });

                            // Bin scanning goes on until Finalise or Cancel sets Cancelling or
                            // execution stops.
                            while (Executing && !Cancelling)
                            {
                                RunOnUiThread(() =>
                                {
                                    Header.Text = "Scan Bins";
                                    Scanner.Placeholder = "Scan Bin";
                                });

                                string BinNumber = await Scanner.Scan();

                                if (BinNumber.IsNotNullOrWhiteSpace())
                                {
                                    // A bin counts only if it passes the type check and is still
                                    // on the list; Remove fails for unknown or repeated bins. With
                                    // bins A and B, scanning A leaves one and Finalise stays off,
                                    // A again is invalid, and B empties the list and enables
                                    // Finalise.
                                    if (MetroBuild.IsPIMPOrPDOM(BinNumber) && Adapter.StringList.Remove(BinNumber))
                                    {
                                        RunOnUiThread(() => { FinaliseButton.Enabled = Adapter.StringList.Count == 0; });
                                    }
                                    else
                                    {
                                        Err("Invalid Bin Number");
                                    }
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
            ListView = FindViewById<ListView>(Resource.Id.FragmentNorletoUnloadTrailerListView);
            Adapter = new StringAdapter(Activity);
            ListView.Adapter = Adapter;

            Header = FindViewById<TextView>(Resource.Id.FragmentNorletoUnloadTrailerHeader);

            ProNumber = FindViewById<TextView>(Resource.Id.FragmentNorletoUnloadTrailerProNumberText);
            ProNumber.Text = "";

            FinaliseButton = FindViewById<Button>(Resource.Id.FragmentNorletoUnloadTrailerFinaliseButton);
            FinaliseButton.Click += (sender, args) =>
            {
                // Disabling first keeps a second tap from sending again before the screen resets.
                FinaliseButton.Enabled = false;
#pragma warning disable CS0618 // Type or member is obsolete
                Globals.Database.NorletoUpdateNorletoUnLoadTrailer(ProNumber.Text, BinNumbers);
#pragma warning restore CS0618 // Type or member is obsolete
                Cancelling = true;
                Scanner.Abort();
            };
            FinaliseButton.Enabled = false;

            CancelButton = FindViewById<Button>(Resource.Id.FragmentNorletoUnloadTrailerCancelButton);
            CancelButton.Click += (sender, args) =>
            {
                // Ends the bin loop the same way Finalise does, but without sending anything.
                CancelButton.Enabled = false;
                Cancelling = true;
                Scanner.Abort();
            };
            CancelButton.Enabled = false;
        }

        protected override void OnDestroyFragment()
        {
        }

        [System.Obsolete]
        protected override void OnCreateDynamicFragments()
        {
            Scanner = new BarcodeInputFragment();
            AddDynamicFragment(Resource.Id.FragmentNorletoUnloadTrailerBarcodeInputFragment, Scanner);
        }

        void Err(string txt)
        {
            // Errors raised after execution has stopped are dropped; otherwise the dialog is shown
            // from a background task.
            if (Executing)
            {
                Task.Run(() => { Globals.Dialogues.Error(txt); });
            }
        }
    }
}
