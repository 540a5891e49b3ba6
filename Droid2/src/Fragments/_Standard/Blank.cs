using Droid2;

using Droid2.Fragments.Standard;


namespace Droid2.Fragments._Standard
{
	/// <summary>
	/// Blank page fragment
	/// </summary>
	public class Blank : AFragment
	{
		/// <summary>
		/// Default constructor
		/// </summary>
		public Blank() :
			base(Resource.Layout.Blank)
		{
		}


		/// <summary>
		/// Process execution of fragment with custom options object
		/// </summary>
		/// <param name="arg"></param>
		protected override void OnExecute( object arg = null )
		{
			// Just wait for result of fragment completion
			while( Executing )
				System.Threading.Thread.Sleep( 250 );
		}


		/// <summary>
		/// Create fragment only - can create dynamic objects
		/// </summary>
		protected override void OnCreateFragment()
		{
		}


		/// <summary>
		/// Destroy fragment only - can destroy dynamic objects
		/// </summary>
		protected override void OnDestroyFragment()
		{
		}


		/// <summary>
		/// Create any dynamic fragments and anything else left over
		/// </summary>
		protected override void OnCreateDynamicFragments()
		{
		}
	}
}
