using System;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

using ZXing.Mobile;

using static Droid2.Globals;

using Debug = Droid2.Globals.Debug;


namespace Droid2.Barcode
{
	/// <summary>
	/// Barcode Scanner utility for Android dynamic layouts
	/// </summary>
	public class BarcodeInputFragment : Android.App.Fragment
	{
		// Lock object for key handler
		private readonly object KbdLockObject = new object();

		// Contains a signal if a scanner abort is necessary
		public static bool ScannerAbort = false;


		/// <summary>
		/// Set if back key has been pressed
		/// </summary>
		public bool WasBackKey { get; private set; } = false;


		/// <summary>
		/// OnCancel invoked when the Cancel button is clicked
		/// </summary>
		private Action _OnCancel = null;

		/// <summary>
		/// Setting null hides the Cancel button; any action shows it. The visibility change runs on
		/// the UI thread, and an error there is only logged.
		/// </summary>
		public Action OnCancel
		{
			get => _OnCancel;

			set
			{
				// Store the value
				_OnCancel = value;

				// Show or hide the cancel button
				Debug.Activity.RunOnUiThread( () =>
				{
					try
					{
						CancelButton.Visibility = ( _OnCancel == null ) ? ViewStates.Gone : ViewStates.Visible;
					}
					catch( System.Exception E )
					{
						System.Console.WriteLine( E );
					}
				} );
			}
		}


		/// <summary>
		/// Set to True to disable the AutoAccept even when AUTOMATIC_SCAN is selected
		/// </summary>
		public bool DisableAutoAccept = false;

		/// <summary>
		/// Saved settings while manual accept is forced
		/// </summary>
		private bool SaveDisableAutoAccept = false;

		private Action<string> SaveOnAccept = null;

		/// <summary>
		/// Set to True to force the Accept to be manually selected - only applies when AUTOMATIC_SCAN is selected
		/// </summary>
		private bool _ForceManualAccept = false;

		/// <summary>
		/// While forced, auto accept is disabled and a no-op OnAccept is set if none exists, so the
		/// Accept button is shown. Turning it off restores both saved values, so true and false
		/// calls must be paired.
		/// </summary>
		public bool ForceManualAccept
		{
			get => _ForceManualAccept;

			set
			{
				_ForceManualAccept = value;

				// Process this by switching the auto accept functions around
				if( value )
				{
					SaveDisableAutoAccept = DisableAutoAccept;
					DisableAutoAccept = true;

					SaveOnAccept = OnAccept;
					// ReSharper disable once EmptyEmbeddedStatement
					if( SaveOnAccept == null )
						OnAccept = s => { };
					else
						ShowAccept();
				}
				else
				{
					DisableAutoAccept = SaveDisableAutoAccept;
					OnAccept = SaveOnAccept;
					SaveOnAccept = null;
				}
			}
		}


		/// <summary>
		/// Set if Password has been displayed
		/// </summary>
		private bool _IsPassword = false;

		/// <summary>
		/// A password input keeps scanning after Accept and skips trimming, and the Accept button
		/// stays hidden for it.
		/// </summary>
		public bool IsPassword
		{
			get => _IsPassword;

			set
			{
				// Store the value
				_IsPassword = value;

				// Set the text input type
				Debug.Activity.RunOnUiThread( () => BarcodeText.InputType = value ? ( InputTypes.TextVariationPassword | InputTypes.ClassText ) : InputTypes.ClassText );

				// Show accept if set
				ShowAccept();
			}
		}


		/// <summary>
		/// Returns if the AutoAccept should be processed or not
		/// </summary>
		public bool AutoAccept
		{
			// Auto accept needs both the global AUTOMATIC_SCAN mode and DisableAutoAccept off.
			get { return !DisableAutoAccept && ( OperatingMode.ManualScan == OperatingMode.MANUAL_SCAN.AUTOMATIC_SCAN ); }
		}

		/// <summary>
		/// OnAccept invoked when the accept button is pressed
		/// </summary>
		private Action<string> _OnAccept = null;

		public Action<string> OnAccept
		{
			get => _OnAccept;

			set
			{
				// Store the value
				_OnAccept = value;

				// Show accept if set
				ShowAccept();
			}
		}


		/// <summary>
		/// Get or set the visibility
		/// </summary>
		private ViewStates _Visibility = ViewStates.Visible;

		public ViewStates Visibility
		{
			get => _Visibility;

			set
			{
				// Store the value
				_Visibility = value;

				// Set the visibility
				Debug.Activity.RunOnUiThread( () => BaseLayout.Visibility = value );
			}
		}



		/// <summary>
		/// Set the BarcodeInput hint text, or set to NULL to remove it
		/// </summary>
		public string Placeholder
		{
			// Write-only; the hint can only be changed on the UI thread.
			set
			{
				Debug.Activity.RunOnUiThread( () => BarcodeText.Hint = value );
			}
		}


		/// <summary>
		/// Indicate the fragment is initialised or not
		/// </summary>
		private bool AlreadyInitialised = false;


		/// <summary>
		/// Flag indicating if scanner is aborting or not
		/// </summary>
		private bool Aborting = false;


		/// <summary>
		/// Accept button hook
		/// </summary>
		private Button AcceptButton = null;

		/// <summary>
		/// Cancel button hook
		/// </summary>
		private Button CancelButton = null;

		/// <summary>
		/// Barcode text hook
		/// </summary>
		private EditText BarcodeText = null;

		/// <summary>
		/// Base layout of buttons
		/// </summary>
		private LinearLayout BaseLayout = null;

		/// <summary>
		/// Set if the scanning process has been destroyed or not
		/// </summary>
		private volatile bool Destroying = false;

		/// <summary>
		/// ZXing.net.mobile scanner UI and scanner engine
		/// </summary>
		private MobileBarcodeScanner ZXingScanner = null;

		/// <summary>
		/// ZXing.net.mobile scanner options
		/// </summary>
		private MobileBarcodeScanningOptions ScannerOptions;

		/// <summary>
		/// Set while the scanner is being autofocused waiting for a barcode
		/// </summary>
		private bool AutoFocusWaitingBarcode = false;

		/// <summary>
		/// Set if zxing has been initialised or not
		/// </summary>
		private static bool ZxingInitialised = false;

		/// <summary>
		/// ZXing.net.mobile button hook
		/// </summary>
		private ImageButton ZXingScannerButton = null;


		/// <summary>
		/// Set if starting scanning process
		/// </summary>
		private bool StartingBarcode = false;

		/// <summary>
		/// Set when scanning for a barcode or input has been requested
		/// </summary>
		private volatile bool Scanning = false;

		/// <summary>
		/// Set to ignore text changed events
		/// </summary>
		private bool IgnoreTextChanged = false;


		/// <summary>
		/// Function called when scanning process is initialised
		/// </summary>
		public System.Action OnInitialised = null;


		/// <summary>
		/// Contains the barcode
		/// </summary>
		private string Barcode = "";

		/// <summary>
		/// Keeps state of timer that resets the scanner after scan has completed
		/// </summary>
		private Timer ScanCompleteTimer = null;

		/// <summary>
		/// Contains the timer that enables the accept button once the input has settled
		/// </summary>
		private Timer AcceptTimer = null;


		/// <summary>
		/// Play a sound when starting camera
		/// </summary>
		private static void PlayCameraClick()
		{
			// Played once a camera scan returns a barcode, as feedback that it was read.
			Sounds.PlaySound( Resource.Raw.CameraClick, false );
		}


		/// <summary>
		/// Display or hide the accept button
		/// </summary>
		private void ShowAccept()
		{
			// The outer catch covers RunOnUiThread itself failing, for example when no activity is
			// available while cancelling.
			try
			{
				Debug.Activity.RunOnUiThread( () =>
				{
					try
					{
						// Accept appears only when there is a handler, auto accept is off and the
						// input is not a password.
						AcceptButton.Visibility = ( _OnAccept != null && !AutoAccept && !IsPassword ) ? ViewStates.Visible : ViewStates.Gone;
					}
					catch( System.Exception E )
					{
						System.Console.WriteLine( E );
					}
				} );
			}
			catch
			{
				// Ignore if cancelling
			}
		}


		/// <summary>
		/// Autofocus the scanner every few seconds
		/// </summary>
		private void AutoFocusScanner()
		{
			// Process any pending
			if( ZXingScanner != null )
			{
				// Refocuses every 4 seconds until scanning stops, the scan returns or the scanner
				// is dropped; the flag is cleared to end the loop.
				AutoFocusWaitingBarcode = true;

				System.Threading.Tasks.Task.Run( () =>
				{
					while( Scanning && AutoFocusWaitingBarcode && ZXingScanner != null )
					{
						// Autofocus
						Debug.Activity.RunOnUiThread( () => ZXingScanner?.AutoFocus() );

						// Wait
						System.Threading.Thread.Sleep( 4000 );
					}

					// Indicate the focus is no longer waiting
					AutoFocusWaitingBarcode = false;
				} );
			}
		}


		/// <summary>
		/// Get the barcode text
		/// </summary>
		private string GetBarcodeText()
		{
			// Must not be called on the UI thread: it waits for a UI-thread callback and would
			// spin forever.
			bool HaveBarcode = false;
			string BCode = "";

			// Get the text
			//
			// ==== Have to do this on UI thread due to a bug with @Android.Widget.TextView.Text.get returning a spanned object instead of the string itself
			//
			// This bug describes the issue - https://bugzilla.xamarin.com/show_bug.cgi?id=33619
			// Need to force it to use the new Getter
			if( BarcodeText != null )
			{
				// The text is read on the UI thread so Text gives a plain string rather than a
				// spanned object.
				Debug.Activity.RunOnUiThread( () =>
				{
					BCode = BarcodeText.Text;

					// Ensure no spaces for normal text
					if( !_IsPassword )
						BCode = BCode.Trim();

					// Have the barcode
					HaveBarcode = true;
				} );

				// Wait for it to be retrieved..
				while( !HaveBarcode )
					System.Threading.Thread.Sleep( 1 );
			}

			// Return the barcode
			return BCode;
		}


		/// <summary>
		/// Accept button click
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventArgs"></param>
		private void AcceptButtonOnClick(object sender, EventArgs eventArgs)
		{
			// Get the text
			var BCode = GetBarcodeText();

			// Store it
			Barcode = BCode;

			// Send back to caller
			OnAccept?.Invoke( BCode );

			// If not password, stop scanning, else continue scanning
			if( !IsPassword )
				Scanning = false;
		}


		/// <summary>
		/// Clear and abort the scanning process
		/// </summary>
		private void Clear()
		{
			// Copy property
			var IsAborting = Aborting;

			// Ignore changes
			IgnoreTextChanged = true;

			// Stop waiting for more scans
			StopScan();

			// Close the scanner if open
			ZXingScanner?.Cancel();

			// Reset back key
			WasBackKey = false;

			// Reset the barcode
			Barcode = "";

			// Reset the barcode text
			var Act = Debug.Activity;
			// Skipped when the activity is gone or finishing, since the UI callback would never
			// run and the wait would not end.
			if( Act != null && !Act.IsFinishing )
			{
				// Waiting for the clear to complete
				bool WaitingClear = true;

				// Assume not a forced abort
				bool ForcedAbort = false;

				Act.RunOnUiThread( () =>
				{
					try
					{
						// Clear it
						BarcodeText.Text = "";

						// If not aborting - focus - otherwise its probably because the accept button was clicked
						if( !IsAborting )
						{
							// Focus to the barcode input
							BarcodeText.RequestFocus();

							// This might throw and in this case abort it
							try
							{
								// Yes - starting request focus for barcode
								StartingBarcode = true;

								// Make sure the accept button is disabled
								AcceptButton.Enabled = false;

								// Enable the requested barcode scan focus
								StartingBarcode = false;

								// Wait until its started..
								while( StartingBarcode && !Act.IsFinishing && !Aborting && !ScannerAbort )
									System.Threading.Thread.Sleep( 100 );
							}
							catch
							{
								// Makes the outer wait stop right away if the UI step throws.
								ForcedAbort = true;
							}
						}
					}
					finally
					{
						// Notify the thread that the operation has completed
						WaitingClear = false;
					}
				} );

				// Wait for clearing to complete
				while( WaitingClear && !ForcedAbort && !Destroying && !IsDetached && !ScannerAbort )
					System.Threading.Thread.Sleep( 100 );
			}

			// Stop ignoring text changed events
			IgnoreTextChanged = false;

			// Stop scanning
			Scanning = false;
		}


		/// <summary>
		/// Send the Key value back to the barcode text
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="keyData"></param>
		private void KeyboardOnOnKeyPress( object sender, Keyboard.OnKeyPressData keyData )
		{
			// Have to send this over the UI layout
			Debug.Activity.RunOnUiThread( () =>
			{
				// Check focus
				if( BarcodeText.HasFocus )
				{
					// Send to the focused barcode for key presses
					keyData.Handled = true;
					// Text coming from the hardware keyboard hook is appended, which fires
					// TextChanged and starts the same timers as typing.
					BarcodeText.Text += keyData.Key;
				}
			} );
		}


		/// <summary>
		/// Destructor
		/// </summary>
		~BarcodeInputFragment()
		{
			// This must be done first
			Scanning = false;
			// A finalizer only sets flags, so any polling loop still running sees them and exits.
			Aborting = true;

			// Hold the rest, so we don't block the abort setting
			Destroying = true;
		}


		/// <summary>
		/// Inject a barcode manually
		/// </summary>
		/// <param name="code"></param>
		public void InjectBarcode(string code)
		{
			// Fills the field and accepts as if tapped; this runs on the UI thread, where OnAccept
			// is also invoked.
			Debug.Activity.RunOnUiThread( () =>
			{
				// Inject and click the accept
				BarcodeText.Text = code;
				AcceptButtonOnClick( null, null );
			} );
		}


		/// <summary>
		/// Stop the scanner
		/// </summary>
		public void StopScan()
		{
			// Holds the same lock as the key and text handlers, so a timer cannot be replaced
			// while it is being disposed.
			try
			{
				// Force clear all timers - in a lock to prevent other access
				lock( KbdLockObject )
				{
					var CompleteTimer = ScanCompleteTimer;
					if( CompleteTimer != null )
					{
						ScanCompleteTimer = null;
						CompleteTimer.Stop();
						CompleteTimer.Dispose();
					}
				}
			}
			catch
			{
				// Ignore
			}
			finally
			{
				// Ignore any captured barcodes
				Scanning = ( OnAccept != null );
				// Scanning stays true when an OnAccept handler exists, so further scans are still
				// taken; without one, Scan's wait is released.
				AutoFocusWaitingBarcode = false;
			}
		}


		/// <summary>
		/// Called when creating the view
		/// </summary>
		/// <param name="inflater"></param>
		/// <param name="container"></param>
		/// <param name="savedInstanceState"></param>
		/// <returns></returns>
		public override View OnCreateView( LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState )
		{
			// Reset abort
			ScannerAbort = false;

			// Load the barcode input layout
			var View = inflater.Inflate( Resource.Layout.BarcodeInput, container, false );

			// Get the accept and cancel button
			AcceptButton = View.FindViewById<Button>( Resource.Id.BarcodeAccept );
			// The cancel button is looked up later in OnResume, where it is also hidden until an
			// action is set.
			BaseLayout = View.FindViewById<LinearLayout>( Resource.Id.BarcodeLayout );

			// Get the barcode text fields
			BarcodeText = View.FindViewById<EditText>( Resource.Id.BarcodeInput );

			// Return the view
			return View;
		}


		/// <summary>
		/// On detach of fragment from activity
		/// </summary>
		public override void OnDetach()
		{
			// Stops timers and releases any awaiting Scan before the view goes away.
			Abort();

			// Detach
			base.OnDetach();
		}


		/// <summary>
		/// Called when fragment has been created
		/// </summary>
		public override void OnResume()
		{
			// Runs once per instance; the handlers below would be added again on every resume
			// otherwise.
			base.OnResume();

			// If already initialised, ignore
			if( AlreadyInitialised )
				return;

			// Initialise
			AlreadyInitialised = true;

			// Initialise keyboard for barcode input
			Keyboard.OnKeyPress += KeyboardOnOnKeyPress;


			// Get view
			var View = this.View;

			// Prevent touch pass-through
			View.Touch += delegate ( object sender, View.TouchEventArgs args )
			{
				// Keeps touches from reaching views under the barcode bar.
				args.Handled = true;
			};


			// On text change event
			BarcodeText.Hint = "";
			// Each change restarts a debounce timer, so the text is acted on only after input
			// pauses; IgnoreTextChanged covers changes the code makes itself.
			BarcodeText.TextChanged += delegate( object sender, Android.Text.TextChangedEventArgs args )
			{
				// Ignore text changes if not processing scanning
				if( !IgnoreTextChanged )
				{
					// Use a lock to prevent keypress handler interfering with canceling timers
					lock( KbdLockObject )
					{
						// Not AutoAccept - update the accept button once the text has settled
						if( !AutoAccept && AcceptTimer == null )
						{
							// In manual mode, Accept becomes enabled 400 ms after the last change,
							// and only if the trimmed text is not empty.
							AcceptTimer = new Timer
							{
								Interval = 400
							};

							// Fires on a timer thread; the timer is detached first so the next
							// change starts a new one.
							AcceptTimer.Elapsed += delegate (object o, ElapsedEventArgs eventArgs)
							{
								Timer Timer;

								// Get the timer and get rid of it, under the lock the text handler
								// restarts it with
								lock( KbdLockObject )
								{
									Timer = AcceptTimer;
									AcceptTimer = null;
								}

								if( Timer != null )
								{
									Timer.Stop();
									Timer.Dispose();

									// Get barcode
									var Txt = GetBarcodeText();

									// Store it
									Barcode = Txt;

									// Enable/Disable the accept button
									Debug.Activity.RunOnUiThread( () => AcceptButton.Enabled = !string.IsNullOrEmpty( Txt ) );
								}
							};

							// Start the timer
							AcceptTimer.Start();
						}
						else if( AcceptTimer != null )
						{
							// Reset the timer
							AcceptTimer.Stop();
							AcceptTimer.Start();
						}


						// If scanning
						if( Scanning )
						{
							// If autoaccept or password scan
							if( AutoAccept || IsPassword )
							{
								// On very firsttextchanged
								if( ScanCompleteTimer == null )
								{
									// A hardware scanner types quickly, so 75 ms with no new
									// characters marks the end of a barcode and it is accepted.
									ScanCompleteTimer = new Timer
									{
										Interval = 75
									};

									ScanCompleteTimer.Elapsed += delegate ( object o, ElapsedEventArgs eventArgs )
									{
										// Get the timer
										var Timer = ScanCompleteTimer;

										if( Timer != null )
										{
											// Kill complete timer
											ScanCompleteTimer = null;

											Timer.Stop();
											Timer.Dispose();

											// Protect
											IgnoreTextChanged = true;

											// Either return auto barcode or the barcode text
											try
											{
												// With a handler, this runs the same path as Accept;
												// without one, the text is only stored for Scan to
												// return.
												if( OnAccept != null )
													// When complete - send back to the caller
													AcceptButtonOnClick( null, null );
												else
													Barcode = GetBarcodeText();
											}
											finally
											{
												// Stop ignoring changes
												IgnoreTextChanged = false;

												// Stop scanning if not password
												if( !IsPassword )
													Scanning = false;
											}
										}
									};

									// Start the timer
									ScanCompleteTimer.Start();
								}
								else
								{
									// Reset timer
									ScanCompleteTimer.Stop();
									// Restarting pushes completion back another 75 ms from this
									// character.
									ScanCompleteTimer.Start();
								}

							}
							else
							{
								// When we get here - if we stop scanning cancel any timer
								// ReSharper disable once ExpressionIsAlwaysNull
								if( ScanCompleteTimer != null )
								{
									// Kill it
									ScanCompleteTimer.Stop();
									// Auto accept is off, so a leftover completion timer is
									// removed to stop it accepting text.
									ScanCompleteTimer.Dispose();
									ScanCompleteTimer = null;
								}
							}
						}
					}
				}
			};


			// Key event handler - detect back key presses
			BarcodeText.KeyPress += delegate ( object sender, View.KeyEventArgs args )
			{
				// Use a lock to prevent keypress handler interfering with canceling timers
				lock( KbdLockObject )
				{
					// Set bool if back key pressed - notify invoke to abort; the release of the
					// same press is not handled again
					if( args.KeyCode == Keycode.Back && args.Event.Action == KeyEventActions.Down )
					{
						// Set back key
						WasBackKey = true;

						// Clear text
						Debug.Activity.RunOnUiThread( () =>
						{
							// Clear text
							BarcodeText.Text = "";

							// Stop waiting for more scans
							StopScan();

							// Send cancel
							OnCancel?.Invoke();

							// Nothing was accepted
							Barcode = "";

							// Stop scanning
							Scanning = false;
						} );
					}

					// Ensure not handled
					args.Handled = false;
				}
			};


			// Disable scan button
			AcceptButton.Enabled = false;

			// Hide accept button if appropriate
			AcceptButton.Visibility = ViewStates.Gone;

			// Set the click event handler
			AcceptButton.Click += AcceptButtonOnClick;


			// Make the barcode text visible
			BarcodeText.Visibility = ViewStates.Visible;


			// Set manual scan handler if required
			if( OperatingMode.ManualScan == OperatingMode.MANUAL_SCAN.MANUAL_SCAN )
				OnAccept = s => { };


			// Get the cancel button
			CancelButton = View.FindViewById<Button>( Resource.Id.BarcodeCancel );

			// Hide cancel button until its assigned an action
			CancelButton.Visibility = ViewStates.Gone;

			// Add click event
			CancelButton.Click += delegate
			{
				// Do callback if assigned
				_OnCancel?.Invoke();

				// Nothing was accepted
				Barcode = "";

				// Stop scanning
				Scanning = false;
			};


			// On clicking the ZXing scanner button
			ZXingScannerButton = View.FindViewById<ImageButton>( Resource.Id.ZxingScannerButton );

			// Add click event
			ZXingScannerButton.Click += delegate
			{
				// Runs off the UI thread because Scan opens the camera screen and is awaited until
				// it closes.
				System.Threading.Tasks.Task.Run( async () =>
				{
					// Initialise the scanner if required
					if( !ZxingInitialised )
					{
						// Initialise zxing
						ZxingInitialised = true;
						// Initialised once per process, shared by every instance through the
						// static flag.
						MobileBarcodeScanner.Initialize( Activity.Application );
					}

					// Setup the barcode reader
					ZXingScanner = new MobileBarcodeScanner();
					ScannerOptions = new MobileBarcodeScanningOptions();

					// Autofocus the scanner - each 4 seconds forever selected
					AutoFocusScanner();

					string BarCode;

					try
					{
						// A null result (cancelled with nothing scanned) leaves BarCode null and
						// ends scanning below.
						var Result = await ZXingScanner.Scan( ScannerOptions );
						BarCode = Result?.Text;
					}
					finally
					{
						// Finish autofocus
						AutoFocusWaitingBarcode = false;

						// Destroy the reader
						ZXingScanner = null;
					}


					// If we got a barcode, then send it to the caller
					if( !string.IsNullOrEmpty( BarCode ) )
					{
						// Assume not stopped
						bool Stopped = false;

						// Play an image click
						PlayCameraClick();

						// Have to send to UI layout and wait for it to be done..
						Debug.Activity.RunOnUiThread( () =>
						{
							// Fix up barcode removing spaces
							if( !_IsPassword )
								BarCode = BarCode.Trim();

							// Stored before StopScan can release a waiting Scan
							Barcode = BarCode;

							// Send to the text box
							BarcodeText.Text = BarCode;

							// Stop waiting for more scans
							StopScan();

							// Completed
							Stopped = true;
						} );

						// Need to wait for it to be completed..
						while( !Stopped )
							System.Threading.Thread.Sleep( 10 );

						// Pass it back to the event handler (so on cancel scannerabort is not set)
						// Invoked after the UI update has finished, so the handler sees the new
						// text and stopped timers.
						OnAccept?.Invoke( BarCode );

						// Stop scanning
						Scanning = false;
					}
					else
						// No barcode - stop scanning (nothing pressed)
						Scanning = false;
				} );
			};


			// Fire the event handler for when we're initialised
			OnInitialised?.Invoke();
		}


		/// <summary>
		/// Set focus to the scanner
		/// </summary>
		public void Focus()
		{
			// Focus is requested on the UI thread so scanner and key input go to the barcode
			// field.
			Debug.Activity.RunOnUiThread( () =>
			{
				// Focus to the scanner
				BarcodeText.RequestFocus();
			} );
		}


		/// <summary>
		/// Force the abort of the scanning process
		/// </summary>
		public void Abort()
		{
			// Stop scanning
			Aborting = true;

			// Aborting is set during Clear so it skips refocusing and stops waiting early, and it
			// is reset even if Clear throws.
			try
			{
				Clear();
			}
			finally
			{
				// Abort processing
				Aborting = false;
			}
		}


		/// <summary>
		/// Wait for a scanning event to complete
		/// </summary>
		/// <returns>Task containing the scanned barcode if complete, NULL otherwise</returns>
		public async System.Threading.Tasks.Task<string> Scan()
		{
			// Discard any previous barcode scans
			Abort();

			// Start scanning
			Scanning = true;

			// Have to do this on a UI Thread - force enable it
			Debug.Activity.RunOnUiThread( () =>
			{
				// Allow typing barcodes
				BarcodeText.Enabled = true;

				// Focus to the scanner
				BarcodeText.RequestFocus();
			} );


			// Wait for a barcode to be captured
			return await System.Threading.Tasks.Task.Run( () =>
			{
				// Wait for a barcode to be captured
				while( Scanning )
					Thread.Sleep( 100 );

				// Disable it again
				Debug.Activity.RunOnUiThread( () =>
				{
					// Force disable barcode typing
					BarcodeText.Enabled = false;
				} );


				// Return the barcode
				return Barcode;
			} );
		}
	}
}
