/*
 * Runs a satchel audit screen. The driver scans a satchel barcode, and the container's trips are
 * loaded into the adapter. Each item barcode scanned then adds one to the matching line until no
 * line carries a balance. OnExecute drives the two nested scan loops, while OnCreateFragment wires
 * the buttons that move AcceptState through PROCESSING, ACCEPT and FINALISE and collect a POD name
 * and signature. Accept calls Process, which marks the satchel trip and scanned trips as arrived
 * at delivery. The underscan button calls ProcessManually, which prefixes a stock note and sets
 * them to delivering. Both are followed by cancelAll, which clears the adapter and aborts the
 * scanner so the outer loop asks for a new satchel.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Droid2.Adapters;
using Droid2.Adapters._Customers.Lanvaria;
using Droid2.Barcode;
using Droid2.Fragments.Standard;
using Droid2.Signature;
using Service.Interfaces;
using Utils;

namespace Droid2.Fragments.Customers.Lanvaria
{
    /// <summary>
    /// NoHistory keeps this activity out of the back stack once the user leaves it.
    /// </summary>
    [Activity(Theme = "@android:style/Theme.Translucent.NoTitleBar", Label = "LanvariaAudit", AlwaysRetainTaskState = true,
              NoHistory = true)]
    public class LanvariaAudit : AFragment
    {
        #region Protected

        /// <summary>
        /// Protected so subclasses can reach it; ShowExit shows it while a satchel is awaited and
        /// hides it during item scanning.
        /// </summary>
        protected Button ExitButton;

        #endregion

        #region Private

        private LinearLayout NavigationLayout;
        private LinearLayout BarcodeLayout;
        private LinearLayout PodSignature;
        private Button NextButton;
        private Button CancelButton;
        private Button AcceptButton;
        private TextView PodName;
        private TextView SatchelText;
        private BarcodeInputFragment Scanner;
        /// <summary>
        /// Holds "height^width^points" from the signature pad, or empty when no points were drawn;
        /// Accept is enabled only when this and the POD name are both non-empty.
        /// </summary>
        private string CustomerSignature = "";

        #endregion

        #region Properties

        /// <summary>
        /// Set from the outer scan loop and also by the scanner's OnAccept and OnCancel callbacks.
        /// </summary>
        public string Satchel = "";
        /// <summary>
        /// The container id returned for an AVAILABLE_FOR_SCANNING satchel; Process and
        /// ProcessManually use it to fetch the satchel's own remote trip.
        /// </summary>
        public string SatchelId = "";
        /// <summary>
        /// Reading this property is not side-effect free: the getter applies the stored
        /// orientation, and the setter both rotates the screen and persists the choice.
        /// </summary>
        private bool LandscapeMode
        {
            get
            {
                bool r = Globals.Settings.LanvariaAuditLandscape;
                Orientation = r ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
                return r;
            }
            set
            {
                Orientation = value ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
                Globals.Settings.LanvariaAuditLandscape = value;
            }
        }
        #endregion
        #region Public

        public LanvariaAudit() : base(Resource.Layout.CustomerLanvariaAudit)
        {
        }


        private ListView ListView;

        /// <summary>
        /// Marks the satchel trip and every scanned line as arrived at delivery with the captured
        /// POD name and signature. The adapter list, POD text, signature and time are captured here
        /// on the UI thread before the background task starts. The AcceptButton handler calls
        /// cancelAll right after this, and that clears the adapter.
        /// </summary>
        private void Process()
        {
            // A new List copies the adapter's entries, so clearing the adapter afterwards does not
            // empty the list the task iterates.
            var trips = new System.Collections.Generic.List<CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken,
                IdsService.org.pelravik.cynedex.remoteTrip>.Trip>(Adapter.Trips);
            string pod = PodName.Text.Trim();
            string sig = CustomerSignature;
            var now = DateTime.Now;
            // Local trips are deleted synchronously, before any remote update is attempted.
            Globals.Database.DeleteAllLocalTrips();
            // Fire-and-forget: the caller does not await this, and a failure is written to the
            // console and shown to the driver.
            Task.Run(async () =>
                     {
                         try
                         {
                             (ITrip t, bool found) = await Globals.Database.GetRemoteTrip(SatchelId);

                             // When no remote trip matches SatchelId, the satchel trip is skipped
                             // but the scanned lines are still updated.
                             if (found)
                             {
                                 t.Status = STATUS.ARRIVED_AT_DELIVERY;
                                 t.PodName = pod;
                                 t.Signature = sig;
                                 // Arrival and delivery time share the same captured instant, so
                                 // both read identically on the server.
                                 t.DeliveryArrivalTime = now;
                                 t.DeliveryTime = now;
                                 BeforeUpdateRemoteTrip(t);
                                 Globals.Database.UpdateRemoteTrip(t);
                             }

                             // Only ScannedTrip entries are updated; any other trip type in the
                             // snapshot is ignored.
                             foreach (var trip in trips)
                                 if (trip is ScannedTrip scanned)
                                 {
                                     scanned.Status = STATUS.ARRIVED_AT_DELIVERY;
                                     scanned.PodName = pod;
                                     scanned.Signature = sig;
                                     scanned.DeliveryArrivalTime = now;
                                     scanned.DeliveryTime = now;
                                     BeforeUpdateRemoteTrip(scanned);
                                     Globals.Database.UpdateRemoteTrip(scanned);
                                 }
                         }
                         catch (Exception ex)
                         {
                             Console.WriteLine(ex);
                             Globals.Dialogues.Error(ex.Message);
                         }
                     });
        }

        /// <summary>
        /// Used when the driver ends an audit through the close screen. Builds a header describing
        /// the stock discrepancy and prefixes it to each trip's delivery note, setting the status
        /// to DELIVERING. For example, overscan true and underscan false gives "Extra stock\r\n".
        /// Both true gives "Extra stock and Missing stock\r\n".
        /// </summary>
        private void ProcessManually()
        {
            string noteHeader;
            bool over = Adapter.HasOverscan;
            bool under = Adapter.HasUnderScan;
            if (!under && !over)
                noteHeader = "All Ok - Process Manually\r\n";
            else
            {
                var a = over
                    ? "Extra stock"
                    : "";
                var b = under
                    ? "Missing stock"
                    : "";
                var c = over && under
                    ? " and "
                    : "";

                // Order is extra, then joiner, then missing; the joiner is non-empty only when
                // both flags are set.
                noteHeader = a + c + b + "\r\n";
            }

            // Copied before returning, because the underscan button calls cancelAll straight after
            // this method.
            var trips = new System.Collections.Generic.List<CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken,
                            IdsService.org.pelravik.cynedex.remoteTrip>.Trip>(Adapter.Trips);
            Task.Run(async () =>
                     {
                         (ITrip t, bool found) = await Globals.Database.GetRemoteTrip(SatchelId);

                         if (found)
                         {
                             // The header goes in front of any existing note rather than replacing
                             // it.
                             t.DeliveryNote = noteHeader + t.DeliveryNote;
                             t.Status = STATUS.DELIVERING;
                             BeforeUpdateRemoteTrip(t);
                             Globals.Database.UpdateRemoteTrip(t);
                         }

                         foreach (var trip in trips)
                         {
                             if (trip is ScannedTrip scanned)
                             {
                                 string line;
                                 // A zero balance adds no line. A negative balance means more were
                                 // scanned than expected. For example, a Balance of -2 gives
                                 // "Overscan : 2.00" and 3 gives "Underscan : 3.00", with the sign
                                 // dropped by Abs and the decimal separator taken from the current
                                 // culture.
                                 if (scanned.Balance != 0M)
                                 {
                                     line = scanned.Balance < 0M
                                         ? "Overscan"
                                         : "Underscan";
                                     line = $"{line} : {Java.Lang.Math.Abs((float) scanned.Balance):N}\r\n";
                                 }
                                 else
                                     line = "";

                                 scanned.DeliveryNote = noteHeader + line + scanned.DeliveryNote;
                                 scanned.Status = STATUS.DELIVERING;
                                 BeforeUpdateRemoteTrip(scanned);
                                 Globals.Database.UpdateTrip(scanned);
                             }
                         }
                     });
        }

        /// <summary>
        /// Empty hook for subclasses, invoked just before each trip is written in both Process and
        /// ProcessManually, so an override can adjust the trip first.
        /// </summary>
        protected virtual void BeforeUpdateRemoteTrip(ITrip t)
        {
        }

        /// <summary>
        /// Marshalled to the UI thread because it is called from the async scan loop.
        /// </summary>
        protected virtual void ShowExit(bool show)
        {
            RunOnUiThread(() => { ExitButton.Visibility = show ? ViewStates.Visible : ViewStates.Gone; });
        }


        /// <summary>
        /// The outer loop handles one satchel per pass and runs until Executing turns false. A
        /// satchel whose status is AVAILABLE_FOR_SCANNING enters an inner loop of item scans. It
        /// leaves that loop when Executing turns false or when an empty scan arrives after Cancel
        /// has been set.
        /// </summary>
        protected override async void OnExecute(object arg = null)
        {
            // Reading LandscapeMode applies the saved orientation as well as ticking the checkbox.
            Landscape.Checked = LandscapeMode;
            while (Executing)
            {
                ShowExit(true);
                // Every pass resets the view to the satchel-entry state, including AcceptState
                // back to PROCESSING and hidden lines off.
                RunOnUiThread(() =>
                              {
                                  Scanner.Placeholder = "Barcode";
                                  NavigationLayout.Visibility = ViewStates.Gone;
                                  ShowHidden.Visibility = ViewStates.Gone;
                                  Landscape.Visibility = ViewStates.Visible;
                                  ShowHidden.Checked = false;
                                  Adapter.ShowHidden = false;
                                  AcceptState = ACCEPT_STATE.PROCESSING;
                                  NextButton.Text = "Next";
                                  PodSignature.Visibility = ViewStates.Gone;
                                  BarcodeLayout.Visibility = ViewStates.Visible;
                                  SatchelText.Visibility = ViewStates.Visible;
                                  SatchelText.Text = "Satchel";
                              });
                Satchel = (await Scanner.Scan()).Trim();
                // An empty scan plays the bad-scan sound and the loop asks again.
                if (!Strings.IsNullOrEmpty(Satchel))
                {
                    var (status, id) = await Globals.Database.GetTripsInContainer(Satchel);

                    switch (status)
                    {
                        // An unknown status returns to the satchel prompt with no message.
                        case CONTAINER_STATUS.UNKNOWN:
                            break;
                        case CONTAINER_STATUS.AVAILABLE_FOR_SCANNING:
                        {
                            RunOnUiThread(() =>
                                          {
                                              Adapter.Add(Globals.Database.Trips);
                                              ListView.Visibility = ViewStates.Visible;
                                              CancelButton.Visibility = ViewStates.Visible;
                                              NextButton.Visibility = ViewStates.Visible;
                                              // Next starts disabled and is re-enabled only once
                                              // an item scan leaves the adapter without a balance.
                                              NextButton.Enabled = false;
                                              ShowHidden.Visibility = ViewStates.Visible;
                                              NavigationLayout.Visibility = ViewStates.Visible;
                                              Landscape.Visibility = ViewStates.Gone;
                                              SatchelText.Text = "Item Barcode";
                                          });
                            // Cleared so a cancel left over from the previous satchel does not end
                            // this satchel's item loop.
                            Cancel = false;
                            SatchelId = id;
                            ShowExit(false);
                            while (Executing)
                            {
                                string s = (await Scanner.Scan()).Trim();
                                bool ok = false;
                                if (!Strings.IsNullOrEmpty(s))
                                {
                                    // The first line whose Reference equals the scan gets one
                                    // added; later lines with the same reference are not touched
                                    // by that scan.
                                    foreach (ITrip t in Adapter.Trips)
                                        if (t is LanvariaAuditScannedTrip trip)
                                            if (trip.Reference == s)
                                            {
                                                Adapter.UpdateCount(trip.TripId, trip, qty: 1);
                                                // For example, after the last expected item is
                                                // scanned, HasBalance turns false and Next becomes
                                                // usable.
                                                RunOnUiThread(() => { NextButton.Enabled = !Adapter.HasBalance; });
                                                ok = true;
                                                break;
                                            }
                                }
                                else if (Cancel)
                                    break;

                                // Both an unmatched barcode and an empty scan without cancel give
                                // the bad-scan sound, but not once the fragment has stopped
                                // executing.
                                if (!ok && Executing)
                                    Globals.Sounds.PlayBadScanSound();
                            }

                            // Leaving the inner loop returns to the outer loop, which prompts for
                            // the next satchel.
                            break;
                        }
                        case CONTAINER_STATUS.CANNOT_SCAN_ALREADY_DELIVERED:
                            // Each error case shows a dialog and then falls back to the satchel
                            // prompt.
                            Globals.Dialogues.Error("Satchel deleted.\r\nReused satchel id?", true, Activity);
                            break;
                        case CONTAINER_STATUS.NO_TRIPS_IN_CONTAINER:
                            Globals.Dialogues.Error("Empty satchel.\r\nSatchel contains no items", true, Activity);
                            break;
                        default:
                            Globals.Dialogues.Error("Satchel not found.", true, Activity);
                            break;
                    }
                }
                else
                    Globals.Sounds.PlayBadScanSound();
            }
        }

        /// <summary>
        /// Written by cancelAll on the UI thread and read by the item loop to tell an aborted scan
        /// from an empty one.
        /// </summary>
        private bool Cancel;
        /// <summary>
        /// Tracks the Next button's steps; FINALISE is reached once the POD and signature panel is
        /// shown.
        /// </summary>
        private enum ACCEPT_STATE
        {
            PROCESSING,
            ACCEPT,
            FINALISE
        }

        private ACCEPT_STATE AcceptState;
        private LanvariaAuditAdapter Adapter;
        private CheckBox ShowHidden;
        private CheckBox Landscape;
        private SignatureFragment Signature;

        /// <summary>
        /// Finds the views and wires every handler. Scan and signature results flow back through
        /// fields shared with OnExecute.
        /// </summary>
        protected override void OnCreateFragment()
        {
            ExitButton = FindViewById<Button>(Resource.Id.exitButton);
            ExitButton.Visibility = ViewStates.Gone;

            var mainLayout = FindViewById<LinearLayout>(Resource.Id.mainLayout);
            mainLayout.Visibility = ViewStates.Visible;
            NavigationLayout = FindViewById<LinearLayout>(Resource.Id.navigationLayout);
            var closeLayout = FindViewById<LinearLayout>(Resource.Id.closeLayout);
            ShowHidden = FindViewById<CheckBox>(Resource.Id.showHiddenCheckbox);
            ShowHidden.Visibility = ViewStates.Gone;
            Landscape = FindViewById<CheckBox>(Resource.Id.landscapeCheckbox);
            bool changingLandscape = false;
            // This flag guards against re-entering the handler while LandscapeMode is
            // being set, since setting it changes Orientation.
            Landscape.Click += (sender, args) =>
                               {
                                   if (!changingLandscape)
                                   {
                                       changingLandscape = true;
                                       try
                                       {
                                           LandscapeMode = Landscape.Checked;
                                       }
                                       finally
                                       {
                                           changingLandscape = false;
                                       }
                                   }
                               };
            ShowHidden.Click += (sender, args) => { Adapter.ShowHidden = ShowHidden.Checked; };
            closeLayout.Visibility = ViewStates.Gone;
            // Returns from the close confirmation panel to the main layout without changing any
            // audit state.
            void cancel()
            {
                closeLayout.Visibility = ViewStates.Gone;
                mainLayout.Visibility = ViewStates.Visible;
                NavigationLayout.Visibility = ViewStates.Visible;
            }

            // Ends the current audit: it resets the accept state, clears the adapter, and sets
            // Cancel before aborting the scanner. The pending Scan in OnExecute then returns and
            // the item loop sees Cancel.
            void cancelAll()
            {
                RunOnUiThread(() =>
                              {
                                  AcceptState = ACCEPT_STATE.PROCESSING;
                                  Adapter.Clear();
                                  Cancel = true;
                                  Scanner.Abort();
                                  ShowHidden.Visibility = ViewStates.Gone;
                                  ShowHidden.Checked = false;
                                  cancel();
                                  NavigationLayout.Visibility = ViewStates.Gone;
                                  BarcodeLayout.Visibility = ViewStates.Visible;
                                  PodSignature.Visibility = ViewStates.Gone;
                              });
            }

            // Closing abandons the audit without writing any trip.
            FindViewById<Button>(Resource.Id.closeButton)
                .Click += (sender, args) => RunOnUiThread(cancelAll);
            // ProcessManually runs first so it copies the adapter's trips before cancelAll clears
            // them.
            FindViewById<Button>(Resource.Id.cyrovelUnderscanButton)
                .Click += (sender, args) => { ProcessManually(); cancelAll(); };
            FindViewById<Button>(Resource.Id.closeNoButton).Click += (sender, args) => { cancel(); };
            BarcodeLayout = FindViewById<LinearLayout>(Resource.Id.barcodeLayout);
            var podLayout = FindViewById<LinearLayout>(Resource.Id.podLayout);
            SatchelText = FindViewById<TextView>(Resource.Id.satchelText);
            var signatureLayout = FindViewById<FrameLayout>(Resource.Id.signature);
            signatureLayout.Visibility = ViewStates.Gone;
            PodSignature = FindViewById<LinearLayout>(Resource.Id.podSignature);
            PodSignature.Visibility = ViewStates.Gone;
            ListView = FindViewById<ListView>(Resource.Id.inspectiontypesListview);
            Adapter = new LanvariaAuditAdapter(Activity, ListView, balanceAlwaysVisible: false)
                      {
                          ShowMinimalOptions = true, AutoShow = false
                      };
            ListView.Adapter = Adapter;
            NextButton = FindViewById<Button>(Resource.Id.nextButton);
            // Two-step Next button. The first press (PROCESSING to ACCEPT) shows hidden lines for
            // review. The second press shows the POD name and signature; Accept then delivers.
            NextButton.Click += (_, __) =>
                                {
                                    // Pressing Next in any state hides the barcode entry, so no
                                    // further item scans are shown.
                                    SatchelText.Visibility = ViewStates.Gone;
                                    BarcodeLayout.Visibility = ViewStates.Gone;

                                    switch (AcceptState)
                                    {
                                        case ACCEPT_STATE.PROCESSING:
                                            AcceptState = ACCEPT_STATE.ACCEPT;
                                            Adapter.ShowHidden = true;
                                            NextButton.Text = "Accept Delivery";
                                            break;
                                        case ACCEPT_STATE.ACCEPT:
                                            AcceptState = ACCEPT_STATE.FINALISE;
                                            ListView.Visibility = ViewStates.Gone;
                                            PodSignature.Visibility = ViewStates.Visible;
                                            NextButton.Visibility = ViewStates.Gone;
                                            // Accept waits for checkEnable to see both a POD name
                                            // and a signature.
                                            AcceptButton.Enabled = false;
                                            break;
                                        // Nothing happens here; the Next button is hidden once
                                        // this state is reached.
                                        case ACCEPT_STATE.FINALISE:
                                            break;
                                    }
                                };
            NextButton.Visibility = ViewStates.Gone;
            CancelButton = FindViewById<Button>(Resource.Id.cancelButton);
            // Opens the close confirmation panel, from which the driver can close, process
            // manually or go back.
            CancelButton.Click += (_, __) =>
                                  {
                                      Globals.Keyboard.Hide = true;
                                      closeLayout.Visibility = ViewStates.Visible;
                                      mainLayout.Visibility = ViewStates.Gone;
                                  };
            CancelButton.Visibility = ViewStates.Gone;
            AcceptButton = FindViewById<Button>(Resource.Id.acceptButton);
            AcceptButton.Enabled = false;
            // Order matters: Process copies the trips and captures the POD details before
            // cancelAll clears the adapter.
            AcceptButton.Click += (sender, args) =>
                                  {
                                      Process();
                                      cancelAll();
                                  };
            PodName = FindViewById<TextView>(Resource.Id.podName);

            // Re-checked whenever the POD name changes and after each signature capture.
            void checkEnable()
            {
                RunOnUiThread(() => { AcceptButton.Enabled = !CustomerSignature.IsNullOrEmpty() && !PodName.Text.Trim().IsNullOrEmpty(); });
            }

            PodName.TextChanged += (sender, args) => { checkEnable(); };
            var buttonsLayout = FindViewById<LinearLayout>(Resource.Id.buttonsLayout);

            // Hides the other panels and forces landscape for the signature pad. Afterwards it
            // sets portrait again, not the saved Landscape choice, and restores the panels.
            FindViewById<Button>(Resource.Id.signaturePad).Click += async (sender, args) =>
                                                                    {
                                                                        PodName.RequestFocus();
                                                                        Globals.Keyboard.Hide = true;
                                                                        NavigationLayout.Visibility = ViewStates.Gone;
                                                                        buttonsLayout.Visibility = ViewStates.Gone;
                                                                        podLayout.Visibility = ViewStates.Gone;
                                                                        signatureLayout.Visibility = ViewStates.Visible;
                                                                        Orientation = ScreenOrientation.Landscape;
                                                                        signatureLayout.BringToFront();
                                                                        var answer = await Signature.CaptureSignature();
                                                                        // For example, a Height of 300 and a Width of 800
                                                                        // give "300^800^" followed by the points; blank
                                                                        // points clear the signature and keep Accept
                                                                        // disabled.
                                                                        CustomerSignature =
                                                                            !string.IsNullOrWhiteSpace(answer.Points)
                                                                                ? $"{answer.Height}^{answer.Width}^{answer.Points}"
                                                                                : "";
                                                                        checkEnable();
                                                                        Orientation = ScreenOrientation.Portrait;
                                                                        signatureLayout.Visibility = ViewStates.Gone;
                                                                        podLayout.Visibility = ViewStates.Visible;
                                                                        buttonsLayout.Visibility = ViewStates.Visible;
                                                                        NavigationLayout.Visibility = ViewStates.Visible;
                                                                    };
        }

        protected override void OnDestroyFragment()
        {
            // Aborting ends any pending Scan so the async loops in OnExecute are not left waiting.
            Scanner.Abort();
        }
        [Obsolete]
        protected override void OnCreateDynamicFragments()
        {
            Scanner = new BarcodeInputFragment();
            // The accept and cancel handlers are attached only once the scanner reports it has
            // initialised.
            Scanner.OnInitialised = () =>
                                    {
                                        Scanner.OnAccept += s =>
                                                            {
                                                                Satchel = s;
                                                            };
                                        Scanner.OnCancel += () => Satchel = "";
                                    };
            AddDynamicFragment(Resource.Id.barcodeScanFragment, Scanner);
            Signature = new SignatureFragment();
            AddDynamicFragment(Resource.Id.signature, Signature);
        }
        #endregion
    }
}
