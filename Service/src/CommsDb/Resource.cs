/*
 * Generated Android resource holder; each static constructor calls
 * ResourceIdManager.UpdateIdValues before either class is first used.
 */
namespace CommsDb
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute ( "Xamarin.Android.Build.Tasks", "1.0.0.0" )]
	public class Resource
	{
		static Resource ()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
		}

		public Resource ()
		{
		}

		public class Attribute
		{
			static Attribute ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}

			private Attribute ()
			{
			}
		}
	}
}
