using System;
using System.Drawing;
using System.Text;

using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

using Xamarin.Controls;

using static Droid2.Globals;

using Color = Android.Graphics.Color;
using PointF = System.Drawing.PointF;


namespace Droid2.Signature
{
	/// <summary>
	/// Signature Result container class
	/// </summary>
	public class SignatureResult
	{
		/// <summary>
		/// Comma-separated "flag:x:y" entries, where flag 1 draws to the point and 0 moves to it;
		/// coordinates are scaled and offset into a Width by Height box.
		/// </summary>
		public string Points;
		public int Height;
		public int Width;
	}


	/// <summary>
	/// Signature fragment to capture signatures
	/// </summary>
	[Obsolete]
	public class SignatureFragment : Android.App.Fragment
	{
		/// <summary>
		/// Blank border in pixels added on every side of the scaled signature.
		/// </summary>
		private const int MARGIN = 5;
		/// <summary>
		/// Longest side, in pixels, the signature is scaled down to; smaller signatures keep their
		/// size.
		/// </summary>
		private const int QUALITY = 250;

		private RelativeLayout SignatureLayout = null;

		private SignaturePadView SignaturePad = null;


		private string SignaturePoints = null;

		private int Height;

		private int Width;

		/// <summary>
		/// Polled by CaptureSignature; set by either Accept or Cancel to release the waiting task.
		/// </summary>
		private bool StopWaitingSignature = false;

		/// <summary>
		/// OnResume runs again each time the fragment comes back, so handlers are attached only
		/// once to avoid double-firing.
		/// </summary>
		private bool Created = false;


		/// <summary>
		/// Called when creating the view
		/// </summary>
		/// <param name="inflater"></param>
		/// <param name="container"></param>
		/// <param name="savedInstanceState"></param>
		/// <returns></returns>
		public override View OnCreateView( LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState )
		{
			// Load the fragment
			return inflater.Inflate( Resource.Layout.Signature, container, false );
		}


		/// <summary>
		/// Called when the activity has been initialise and started running
		/// 
		/// Hook up listeners and initialise the fragment here
		/// </summary>
		public override void OnResume()
		{
			base.OnResume();

			// If already initialised, ignore this
			if( Created )
				return;
			else
				Created = true;

			// Get the view
			var View = this.View;

			// Get the signature pad
			SignaturePad = View.FindViewById<SignaturePadView>( Resource.Id.SignaturePad );

			// Get the layout
			SignatureLayout = View.FindViewById<RelativeLayout>( Resource.Id.SignatureLayout );


			// Set a touch event - block the event passing through
			SignatureLayout.Touch += delegate( object sender, View.TouchEventArgs args )
			{
				// Consumes touches so they do not reach views under the full-screen signature
				// layout.
				args.Handled = true;
			};

			// Get the cancel button
			var SignatureCancel = SignatureLayout.FindViewById<Button>( Resource.Id.SignatureCancel );

			// Configure the cancel button
			SignatureCancel.Click += delegate
			{
				// Clear points
				SignaturePoints = null;

				// Stop the waiting
				StopWaitingSignature = true;
			};


			// Get the accept button
			var SignatureAccept = SignatureLayout.FindViewById<Button>( Resource.Id.SignatureAccept );

			// Configure the accept button
			SignatureAccept.Click += delegate
			{
				// State shared with the point conversion
				bool _first;
				int XAdj, YAdj;
				StringBuilder SigPoints;

				// Functions to assist in converting signature points to transferable format
				void AppendPoint( bool mousedown, PointF point )
				{
					// A comma goes before every entry except the first, so the string has no
					// leading or trailing separator.
					if( _first )
						_first = false;
					else
						SigPoints.Append( ',' );

					// Calculate the adjusted x/y points
					var px = ( int )point.X + XAdj;
					var py = ( int )point.Y + YAdj;

					// Append to the stringbuilder
					SigPoints.Append( ( mousedown ) ? "1:" : "0:" ).Append( px.ToString() ).Append( ':' ).Append( py.ToString() );
				}

				// Get the points
				PointF[] Points = SignaturePad.Points;

				// Calculate the size of the image required
				float maxx = float.NegativeInfinity, maxy = float.NegativeInfinity, minx = float.PositiveInfinity, miny = float.PositiveInfinity;
				// Empty points (the stroke separators) are included in the bounds, so their 0,0
				// can pull the minimum down to the origin.
				foreach( PointF p in Points )
				{
					maxx = System.Math.Max( maxx, p.X );
					maxy = System.Math.Max( maxy, p.Y );
					minx = System.Math.Min( minx, p.X );
					miny = System.Math.Min( miny, p.Y );
				}

				// Nothing drawn gives empty bounds
				if( Points.Length == 0 )
					maxx = maxy = minx = miny = 0;

				// Re-calculate the width and height
				Width = ( int )( maxx - minx );
				// The float difference is truncated, so a 0.9 pixel spread gives a size of 0.
				Height = ( int )( maxy - miny );

				// Calculate the scale factor so it will display on standard screens
				int MAXSIZE = System.Math.Max( Width, Height );
				// Example: a 500 by 200 signature gives scale 250/500 = 0.5, so Width becomes
				// 250+10 = 260 and Height 100+10 = 110.
				float scale = ( MAXSIZE < QUALITY ) ? 1.0f : QUALITY / ( float )MAXSIZE;

				// Rescale everything
				Width = ( int )( Width * scale ) + ( MARGIN * 2 );
				Height = ( int )( Height * scale ) + ( MARGIN * 2 );

				// Calculate the adjustment
				XAdj = ( int )System.Math.Round( -minx * scale, MidpointRounding.AwayFromZero ) + MARGIN;
				YAdj = ( int )System.Math.Round( -miny * scale, MidpointRounding.AwayFromZero ) + MARGIN;


				// Now convert each point into the scaled points
				SigPoints = new StringBuilder();

				// Convert it to the transferable format
				_first = true;
				bool _isnew = true;

				PointF lastpoint = PointF.Empty;

				// Send new point
				foreach( PointF p in Points )
				{
					// PointF is a struct, so scaling this copy leaves the array from the pad
					// unchanged.
					PointF _p = p;

					// If the point is empty - its a break in the points - so a new segment
					if( _p.IsEmpty )
						_isnew = true;
					else
					{
						// Scale the point
						_p.X = ( float )System.Math.Round( ( _p.X * scale ), MidpointRounding.AwayFromZero );
						_p.Y = ( float )System.Math.Round( ( _p.Y * scale ), MidpointRounding.AwayFromZero );

						// If this is a new segment
						if( _isnew )
						{
							// No longer a new segment
							_isnew = false;

							// Move to last point
							if( !lastpoint.IsEmpty )
								AppendPoint( false, lastpoint );

							// Move to this point
							AppendPoint( false, _p );
							// Draw to this point
							AppendPoint( true, _p );
						}
						// Must not be a duplicate point (such as when this is a dot
						else if( ( int )lastpoint.X != ( int )_p.X || ( int )lastpoint.Y != ( int )_p.Y )
							AppendPoint( true, _p );
					}

					// Save the last point for the completion of segments
					lastpoint = _p;
				}

				// Complete the last point if not handled already
				if( !lastpoint.IsEmpty )
					AppendPoint( false, lastpoint );


				// Save the points
				SignaturePoints = SigPoints.ToString();

				// Stop the waiting
				StopWaitingSignature = true;
			};


			// Initialise everything
			Activity.RunOnUiThread( () =>
			{
				// Configure the signature pad
				SignaturePad.Caption.Text = "Signature";
				SignaturePad.Caption.SetTypeface( Typeface.Serif, TypefaceStyle.BoldItalic );
				SignaturePad.Caption.SetTextSize( ComplexUnitType.Dip, 16.0f );
				SignaturePad.SignaturePrompt.Text = " ";
				SignaturePad.BackgroundColor = Color.Rgb( 255, 255, 200 );
				SignaturePad.StrokeColor = Color.Black;
				// Stroke width is given in dp and converted so it looks the same on different
				// screen densities.
				SignaturePad.StrokeWidth = ( float )Globals.Android.ConvertDpToPixels( 2f );

				// Hide the keyboard
				Keyboard.Hide = true;
			} );


			// Resume
			base.OnResume();
		}


		/// <summary>
		/// Capture the signature
		/// </summary>
		/// <returns></returns>
		public async System.Threading.Tasks.Task<SignatureResult> CaptureSignature()
		{
			// Hide the keyboard
			Keyboard.Hide = true;

			// Init the wait
			StopWaitingSignature = false;
			// Cleared before waiting so a result from an earlier capture cannot be returned.
			SignaturePoints = null;

			// Clear the signature
			SignaturePad.Clear();

			// This will block until the signature has been captured using the SignatureLayout as the fullscreen signature capture layout
			return await System.Threading.Tasks.Task.Run( () =>
			{
				// Polls on a pool thread so the caller's await does not block the UI thread;
				// Accept or Cancel on the UI thread ends the loop.
				while( !StopWaitingSignature )
					System.Threading.Thread.Sleep( 250 );

				// Return the result
				return new SignatureResult { Points = SignaturePoints, Width = Width, Height = Height };

			} );
		}
	}
}
