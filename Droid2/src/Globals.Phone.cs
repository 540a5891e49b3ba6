/*
 * Opens the dialler with the trimmed number filled in. ActionDial shows the number without placing
 * the call.
 */
using Android.Content;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Phone
    {
      public static void Dial(string phoneNumber)
      {
        global::Android.Net.Uri Uri = global::Android.Net.Uri.Parse("tel:" + phoneNumber.Trim());
        Intent IntUri = new Intent(Intent.ActionDial, Uri);

        Debug.Activity.StartActivity(IntUri);
      }
    }
  }
}
