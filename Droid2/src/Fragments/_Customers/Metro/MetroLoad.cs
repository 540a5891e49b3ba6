/*
 * Runs a loop of trailer loads until the screen stops. Each pass clears the screen, waits for a
 * pro number scan, then takes bin scans until Finalise or Cancel sets Cancelling and aborts the
 * scanner. EnableFinalise is re-checked whenever a bin is added, the POP name changes or a
 * signature comes back. Finalise copies the load and hands it to OnUpdate on a worker thread.
 * Subclasses can change HeaderText, VerifyBin, OnUpdate and Title.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Droid2.Adapters;
using Droid2.Barcode;
using Droid2.Fragments.Standard;
using Droid2.Signature;
using Utils;

namespace Droid2.Fragments._Customers.Metro
{
    /// <summary>
    /// Loads a trailer: a pro bill is scanned, then the bins put on it. Finalise is enabled once
    /// there is a bin, a POP name and a signature, and sends them all through OnUpdate.
    /// </summary>
    public class MetroLoad : AFragment
    {
        private StringAdapter Adapter;
        private BarcodeInputFragment Scanner;
        private SignatureFragment Signature;
        private SignatureResult SignaturePoints;
        private TextView TitleText;
        private TextView Header;
        private TextView ProNumber;
        private EditText PopName;
        private FrameLayout SignatureLayout;
        private Button SignButton;
        private Button FinaliseButton;
        private Button CancelButton;
        /// <summary>
        /// Set by Finalise and Cancel to end the bin loop; cleared at the start of each pass.
        /// </summary>
        private bool Cancelling;

        /// <summary>
        /// The prompt for the first scan of each load.
        /// </summary>
        protected virtual string HeaderText => "Pro Number";

        /// <summary>
        /// Reads and writes the title view, so it works only after OnCreateFragment has found the
        /// views.
        /// </summary>
        protected string Title
        {
            get => TitleText.Text;
            set => TitleText.Text = value;
        }

        public MetroLoad() : base(Resource.Layout.Metro_Fragment_Load) { }

        /// <summary>
        /// Only PIMP and PDOM bins can be loaded.
        /// </summary>
        protected virtual bool VerifyBin(string bin) => MetroBuild.IsPIMPOrPDOM(bin);

        /// <summary>
        /// Called through Task.Run from Finalise, so overrides run off the UI thread and get
        /// copies, not the screen's live values.
        /// </summary>
        protected virtual void OnUpdate(string proBill, string pop, int sigHeight, int sigWidth, string signature, List<string> references) =>
            Globals.Database.Service.NorletoLoadingTrailer(proBill, pop, sigHeight, sigWidth, signature, references);

        protected override async void OnExecute(object arg = null)
        {
            try
            {
                while (Executing)
                {
                    // Each pass is one load: the bin list, POP name and signature start empty.
                    Cancelling = false;
                    // Dropping the previous signature keeps Finalise off until the driver signs
                    // again.
                    SignaturePoints = null;

                    RunOnUiThread(() =>
                    {
                        Header.Text = HeaderText;
                        Scanner.Placeholder = HeaderText;
                        ProNumber.Text = "";
                        PopName.Text = "";
                        Adapter.Clear();
                        CancelButton.Enabled = false;
                        EnableFinalise();
                    });

                    // A blank or all-space scan trims to empty and fails the check below, so the
                    // pass starts over and the screen is reset.
                    string Pro = (await Scanner.Scan()).Trim();

                    if (Pro.IsNotNullOrWhiteSpace())
                    {
                        RunOnUiThread(() =>
                        {
                            ProNumber.Text = Pro;
                            CancelButton.Enabled = true;
                            Header.Text = "Scan Bins";
                            Scanner.Placeholder = "Scan Bin";
                        });

                        // Leaving this loop returns to the outer loop, which clears the finished
                        // or cancelled load.
                        while (Executing && !Cancelling)
                        {
                            string Bin = (await Scanner.Scan()).Trim();

                            // A scan that completes after Finalise or Cancel is dropped, so it
                            // cannot join the load just closed.
                            if (Bin.IsNotNullOrWhiteSpace() && !Cancelling)
                            {
                                // The validity check comes before the duplicate check. Scanning
                                // the same valid bin twice adds it once; the second scan reports
                                // "Already scanned." The match is exact, so a bin differing only
                                // in case counts as new.
                                if (!VerifyBin(Bin))
                                    Err("Invalid Bin Number");
                                else if (Adapter.StringList.Contains(Bin))
                                    Err("Already scanned.");
                                else
                                {
                                    Adapter.Add(Bin);
                                    RunOnUiThread(EnableFinalise);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Stops any pending scan when the screen stops or an exception leaves the loop.
                Scanner.Abort();
            }
        }

        private void EnableFinalise()
        {
            // A POP name made only of spaces does not count. The signature must exist and hold
            // points, so Finalise never reads a null SignaturePoints.
            FinaliseButton.Enabled = Adapter.Count > 0 && PopName.Text.Trim().IsNotNullOrWhiteSpace()
                && SignaturePoints != null && SignaturePoints.Points.IsNotNullOrWhiteSpace();
        }

        protected override void OnCreateFragment()
        {
            TitleText = FindViewById<TextView>(Resource.Id.title);
            Header = FindViewById<TextView>(Resource.Id.header);
            ProNumber = FindViewById<TextView>(Resource.Id.proNumber);

            Adapter = new StringAdapter(Activity);
            FindViewById<ListView>(Resource.Id.itemListView).Adapter = Adapter;

            PopName = FindViewById<EditText>(Resource.Id.popName);
            PopName.TextChanged += (_, _) => EnableFinalise();

            SignatureLayout = FindViewById<FrameLayout>(Resource.Id.signatureLayout);
            SignatureLayout.Visibility = ViewStates.Gone;

            // The signature is captured in landscape over the whole screen, then the screen goes back
            // to portrait.
            SignButton = FindViewById<Button>(Resource.Id.signButton);
            SignButton.Click += async (_, _) =>
            {
                SignatureLayout.Visibility = ViewStates.Visible;
                SignatureLayout.BringToFront();
                // The layout stays visible until the capture returns; the handler below restores
                // portrait and hides it again.
                Orientation = ScreenOrientation.Landscape;
                SignaturePoints = await Signature.CaptureSignature();
                RunOnUiThread(() =>
                {
                    Orientation = ScreenOrientation.Portrait;
                    SignatureLayout.Visibility = ViewStates.Gone;
                    EnableFinalise();
                });
            };

            FinaliseButton = FindViewById<Button>(Resource.Id.finaliseButton);
            FinaliseButton.Click += (_, _) =>
            {
                // The values are copied before the next load clears them; the update is sent from a
                // worker so the screen does not wait for it.
                string Pro = ProNumber.Text;
                // The name is trimmed here as it is in EnableFinalise, so the name that was
                // checked is the one sent.
                string Pop = PopName.Text.Trim();
                SignatureResult Sig = SignaturePoints;
                List<string> Bins = new List<string>(Adapter.StringList);

                // The list is copied because the next pass clears the adapter's list while the
                // update may still be running.
                Task.Run(() => OnUpdate(Pro, Pop, Sig.Height, Sig.Width, Sig.Points, Bins));

                FinaliseButton.Enabled = false;
                // Together with the abort, this ends the bin loop without waiting for another
                // scan.
                Cancelling = true;
                Scanner.Abort();
            };

            CancelButton = FindViewById<Button>(Resource.Id.cancelButton);
            CancelButton.Click += (_, _) =>
            {
                // The bins stay on screen until the outer loop's reset clears them; nothing is
                // sent.
                CancelButton.Enabled = false;
                Cancelling = true;
                Scanner.Abort();
            };
        }

        protected override void OnDestroyFragment()
        {
        }

        [System.Obsolete]
        protected override void OnCreateDynamicFragments()
        {
            // Built here because both the scan loop and the sign button use these fragments.
            Scanner = new BarcodeInputFragment();
            AddDynamicFragment(Resource.Id.scannerLayout, Scanner);

            Signature = new SignatureFragment();
            AddDynamicFragment(Resource.Id.signatureLayout, Signature);
        }

        /// <summary>
        /// Errors come from the scan loop, which keeps going while a message shows.
        /// </summary>
        private void Err(string text)
        {
            // Shown from a pool thread so the scan loop carries on; dropped once the screen has
            // stopped.
            if (Executing)
                Task.Run(() => { Globals.Dialogues.Error(text); });
        }
    }
}
