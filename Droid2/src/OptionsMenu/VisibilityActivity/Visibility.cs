/*
 * Presents a translucent picker of four radio buttons that sets Globals.Filters.Visibility to ALL,
 * PICKUP, DELIVERY or NEW. Each tap stores its value, returns Result.Ok and finishes, and on
 * create the button matching the current value is checked.
 */
using Android.App;
using Android.Widget;
using Android.OS;
using Android.Views;
using Droid2;

namespace Droid2.OptionsMenu.VisibilityActivity
{
	[Activity(Theme = "@android:style/Theme.Translucent.NoTitleBar",
			Label = "Visibility", AlwaysRetainTaskState = true,
			ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation)]
	public class Visibility : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Create your application here
			SetContentView( Resource.Layout.Visibility );

			// Get the radio buttons
			var ShowAll = FindViewById<RadioButton>( Resource.Id.ShowAll ); 
			var ShowPickup = FindViewById<RadioButton>( Resource.Id.ShowPickup );
			var ShowDelivery = FindViewById<RadioButton>( Resource.Id.ShowDelivery );
			var ShowonlyNew = FindViewById<RadioButton>( Resource.Id.ShowOnlyNew );

			// On clicking the radio button
			ShowAll.Click += delegate
			{
				// The global is written before SetResult and Finish, so it already holds the new
				// value when the caller handles the Ok result.
				Globals.Filters.Visibility = Globals.Filters.VISIBILITY.ALL;
				// Set the return value
				SetResult( Result.Ok );
				Finish();
			};

			ShowPickup.Click += delegate
			{
				Globals.Filters.Visibility = Globals.Filters.VISIBILITY.PICKUP;
				// Set the return value
				SetResult( Result.Ok );
				Finish();
			};

			ShowDelivery.Click += delegate
			{
				Globals.Filters.Visibility = Globals.Filters.VISIBILITY.DELIVERY;
				// Set the return value
				SetResult( Result.Ok );
				Finish();
			};

			ShowonlyNew.Click += delegate
			{
				Globals.Filters.Visibility = Globals.Filters.VISIBILITY.NEW;
				// Set the return value
				SetResult( Result.Ok );
				Finish();
			};

			// Display the current choice
			switch( Globals.Filters.Visibility )
			{
			case Globals.Filters.VISIBILITY.ALL:
				ShowAll.Checked = true;
				break;
			case Globals.Filters.VISIBILITY.PICKUP:
				ShowPickup.Checked = true;
				break;
			case Globals.Filters.VISIBILITY.DELIVERY:
				ShowDelivery.Checked = true;
				break;
			case Globals.Filters.VISIBILITY.NEW:
				ShowonlyNew.Checked = true;
				break;
			}
		}
	}
}
