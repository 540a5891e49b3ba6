// Stands in for Android.Graphics and Android.Graphics.Drawables of Mono.Android: colours, typefaces
// and drawables as plain values (nothing is drawn).
using System;

namespace Android.Graphics
{
  public struct Color
  {
    public Color(int argb)
    {
      A = (byte)(argb >> 24);
      R = (byte)(argb >> 16);
      G = (byte)(argb >> 8);
      B = (byte)argb;
    }

    public Color(int r, int g, int b, int a = 255)
    {
      A = (byte)a;
      R = (byte)r;
      G = (byte)g;
      B = (byte)b;
    }

    public byte A { get; set; }
    public byte R { get; set; }
    public byte G { get; set; }
    public byte B { get; set; }

    public int ToArgb() => (A << 24) | (R << 16) | (G << 8) | B;

    public static Color Rgb(int red, int green, int blue) => new Color(red, green, blue);

    /// <summary>Reads "#RRGGBB" or "#AARRGGBB".</summary>
    public static Color ParseColor(string colorString)
    {
      // Android needs the leading '#' and also takes colour names such as "red"; this takes the
      // hex digits with or without '#' and around spaces, but no names.
      string Hex = colorString.Trim().TrimStart('#');
      uint Value = Convert.ToUInt32(Hex, 16);
      if (Hex.Length == 6)
        Value |= 0xFF000000;
      else if (Hex.Length != 8)
        throw new ArgumentException("Unknown color " + colorString);
      return new Color(unchecked((int)Value));
    }

    public static implicit operator int(Color color) => color.ToArgb();

    public static Color Black => new Color(unchecked((int)0xFF000000));
    public static Color White => new Color(unchecked((int)0xFFFFFFFF));
    public static Color Yellow => new Color(unchecked((int)0xFFFFFF00));
    public static Color Transparent => new Color(0);
    public static Color Gold => new Color(unchecked((int)0xFFFFD700));
    public static Color LightYellow => new Color(unchecked((int)0xFFFFFFE0));
    public static Color Red => new Color(unchecked((int)0xFFFF0000));

    public override string ToString() => "#" + ToArgb().ToString("X8");
  }

  public class Typeface : Java.Lang.Object
  {
    private readonly string Name;

    private Typeface(string name) { Name = name; }

    public static Typeface Default { get; } = new Typeface("default");
    public static Typeface DefaultBold { get; } = new Typeface("bold");
    public static Typeface Serif { get; } = new Typeface("serif");

    public override string ToString() => Name;
  }

  public enum TypefaceStyle
  {
    Normal = 0,
    Bold = 1,
    Italic = 2,
    BoldItalic = 3,
  }

  public class ColorFilter : Java.Lang.Object { }

  public class ColorMatrixColorFilter : ColorFilter
  {
    /// <summary>
    /// The array is kept as given, so later changes show through and a short one is accepted;
    /// Android copies the first 20 entries.
    /// </summary>
    public ColorMatrixColorFilter(float[] array) { Matrix = array; }

    public float[] Matrix { get; }
  }
}

namespace Android.Graphics.Drawables
{
  public abstract class Drawable : Java.Lang.Object
  {
    public ColorFilter ColorFilter { get; private set; }

    public void SetColorFilter(ColorFilter colorFilter) { ColorFilter = colorFilter; }
  }

  public class ColorDrawable : Drawable
  {
    public ColorDrawable(Color color) { Color = color; }

    public Color Color { get; set; }

    public override string ToString() => Color.ToString();
  }

  /// <summary>An image resource, known by its resource name.</summary>
  public class BitmapDrawable : Drawable
  {
    public BitmapDrawable(string name) { Name = name; }

    public string Name { get; }

    public override string ToString() => Name;
  }
}
