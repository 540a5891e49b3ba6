/*
 * Applies a colour-negative filter to a drawable.
 */
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Colours
    {
      /// <summary>
      /// A row-major 4x5 colour matrix. Red, green and blue each become 255 minus themselves, and
      /// alpha is unchanged. Example: (200, 50, 0) becomes (55, 205, 255).
      /// </summary>
      private static readonly float[] Negative = 
      {
        -1f,  0f,  0f,    0f, 255f,
        0f, -1f,  0f,    0f, 255f,
        0f,  0f, -1f,    0f, 255f,
        0f,  0f,  0f,    1f,   0f,
      };

      public static void SetInvertedColours(Drawable drawable)
      {
        drawable.SetColorFilter(new ColorMatrixColorFilter(Negative));
      }
    }
  }
}
