/*
 * Holds the background service's intent and connection as shared static fields.
 */
using Android.Content;
using IdsService;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Background
    {
      public static Intent ServiceIntent;
      public static IdsDroidServiceConnection Connection;
    }
  }
}
