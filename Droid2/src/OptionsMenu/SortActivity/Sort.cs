/*
 * Presents a translucent picker with nine radio buttons for choosing one sort key, applied to
 * either the primary or the secondary sort as chosen by the launching intent's "SortOption"
 * integer extra. OnCreate wires every button to SetOption, then sets the heading and checks the
 * button matching the current global value. A tap writes the chosen key into Globals.Filters,
 * returns Result.Ok and closes the activity, so the caller only needs to read the globals again
 * when it sees that result.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Runtime;
using Android.Views;
using Droid2;

namespace Droid2.OptionsMenu.SortActivity
{
	[Activity(Theme = "@android:style/Theme.Translucent.NoTitleBar",
			Label = "Sort", AlwaysRetainTaskState = true,
			ConfigurationChanges = Android.Content.PM.ConfigChanges.KeyboardHidden | Android.Content.PM.ConfigChanges.Orientation)]
	public class Sort : Activity
	{
		/// <summary>
		/// Which sort this screen edits; it is set from the intent in OnCreate before any click can
		/// arrive, and SetOption reads it when a button is tapped.
		/// </summary>
		Globals.Filters.OPTION SortOption;

		/// <summary>
		/// Writes the key to PrimarySort only when SortOption is PRIMARY_SORT, and to SecondarySort
		/// otherwise. SetResult comes before Finish so that Ok is the result the calling activity
		/// receives.
		/// </summary>
		void SetOption( Globals.Filters.SORT option )
		{
			// Set the value
			if( SortOption == Globals.Filters.OPTION.PRIMARY_SORT )
				Globals.Filters.PrimarySort = option;
			else
				Globals.Filters.SecondarySort = option;

			// Notify change
			SetResult( Result.Ok );
			// Finish
			Finish();
		}

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			// Create your application here
			SetContentView( Resource.Layout.Sort );

			// Get the radio buttons
			var SortByStatus = FindViewById<RadioButton>( Resource.Id.SortByStatus ); 
			var SortById = FindViewById<RadioButton>( Resource.Id.SortById );
			var SortByDueDate = FindViewById<RadioButton>( Resource.Id.SortByDueDate );
			var SortByAccountId = FindViewById<RadioButton>( Resource.Id.SortByAccountId );
			var SortByAccountNumber = FindViewById<RadioButton>( Resource.Id.SortByAccountNumber );
			var SortByCompany = FindViewById<RadioButton>( Resource.Id.SortByCompany );
			var SortByReference = FindViewById<RadioButton>( Resource.Id.SortByReference );
			var SortByOnlyNew = FindViewById<RadioButton>( Resource.Id.SortByNew );
			var SortByServiceLevel = FindViewById<RadioButton>( Resource.Id.SortByServiceLevel );

			// Handle clicks
			SortByStatus.Click += delegate
			{
				// Each handler passes a fixed SORT member, so a tap on any button both selects
				// that key and closes the screen.
				SetOption( Globals.Filters.SORT.STATUS );
			};

			SortById.Click += delegate
			{
				SetOption( Globals.Filters.SORT.ID );
			};

			SortByDueDate.Click += delegate
			{
				SetOption( Globals.Filters.SORT.DUE );
			};

			SortByAccountId.Click += delegate
			{
				SetOption( Globals.Filters.SORT.ACCOUNT_ID );
			};

			SortByAccountNumber.Click += delegate
			{
				SetOption( Globals.Filters.SORT.ACCOUNT_NUMBER );
			};

			SortByCompany.Click += delegate
			{
				SetOption( Globals.Filters.SORT.COMPANY );
			};

			SortByReference.Click += delegate
			{
				SetOption( Globals.Filters.SORT.REFERENCE );
			};

			SortByOnlyNew.Click += delegate
			{
				SetOption( Globals.Filters.SORT.NEW );
			};

			SortByServiceLevel.Click += delegate
			{
				SetOption( Globals.Filters.SORT.SERVICE_LEVEL );
			};

			// Set the heading
			var SortHeading = FindViewById<TextView>( Resource.Id.Sort_Heading );

			// Get the sort option for which this menu was called
			SortOption = (Globals.Filters.OPTION)Intent.GetIntExtra( "SortOption", 0 );
			// Display the current choice
			Globals.Filters.SORT Sort;
			// Which one is this for?
			if( SortOption == Globals.Filters.OPTION.PRIMARY_SORT )
			{
				SortHeading.Text = "Primary Sort";
				Sort = Globals.Filters.PrimarySort;
			}
			else
			{
				// Any SortOption value other than PRIMARY_SORT, whatever integer the intent
				// carried, shows and edits the secondary sort.
				SortHeading.Text = "Secondary Sort";
				Sort = Globals.Filters.SecondarySort;
			}

			// Indicate the set choice
			switch( Sort )
			{
			// Setting Checked in code does not raise Click, so marking the current choice here
			// does not call SetOption or close the screen. A value with no case leaves every
			// button unchecked.
			case Globals.Filters.SORT.STATUS:
				SortByStatus.Checked = true;
				break;
			case Globals.Filters.SORT.ID:
				SortById.Checked = true;
				break;
			case Globals.Filters.SORT.DUE:
				SortByDueDate.Checked = true;
				break;
			case Globals.Filters.SORT.ACCOUNT_ID:
				SortByAccountId.Checked = true;
				break;
			case Globals.Filters.SORT.ACCOUNT_NUMBER:
				SortByAccountNumber.Checked = true;
				break;
			case Globals.Filters.SORT.COMPANY:
				SortByCompany.Checked = true;
				break;
			case Globals.Filters.SORT.REFERENCE:
				SortByReference.Checked = true;
				break;
			case Globals.Filters.SORT.SERVICE_LEVEL:
				SortByServiceLevel.Checked = true;
				break;
			case Globals.Filters.SORT.NEW:
				SortByOnlyNew.Checked = true;
				break;
			}
		}
	}
}
