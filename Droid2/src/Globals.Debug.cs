/*
 * Holds the main activity that other code reaches as Debug.Activity. Text and Beep do nothing:
 * writes to Text are dropped and reads give an empty string.
 */
namespace Droid2
{
  public static partial class Globals
  {
    public static class Debug
    {
      public static MainActivity Activity;
      public static string Text
      {
        get => "";
        set
        {
        }
      }

      public static void Beep()
      {
      }
    }
  }
}
