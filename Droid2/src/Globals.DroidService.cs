/*
 * Holds a shared static reference to the background service instance.
 */
using IdsService;

namespace Droid2
{
  public static partial class Globals
  {
    public static class DroidService
    {
      public static IdsDroidService Service;
    }
  }
}
