/*
 * Shared switches that hold selections across screens. The three selection strings start empty,
 * and SelectedServiceLevel starts null.
 */
namespace Droid2
{
  public static partial class Globals
  {
    public static class Priority
    {
      public static class Switches
      {
        public static bool ClosePickupByBarcode;
        public static string SelectedServiceLevel;
        public static string SelectedPharmacy = "";
        public static string SelectedRoute = "";
        public static string SelectedLocation = "";
      }
    }
  }
}
