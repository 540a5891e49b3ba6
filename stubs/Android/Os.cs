// Stands in for Android.OS, Android.Text, Android.Util, Android.Net, Android.Provider, the
// platform's Android.Resource ids and AndroidX.Core.Content (ContextCompat, FileProvider).
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.StandIn;

namespace Android.OS
{
  public sealed class Bundle : Java.Lang.Object { }

  public interface IBinder { }

  public class Binder : Java.Lang.Object, IBinder { }

  public class Build : Java.Lang.Object
  {
    public class VERSION : Java.Lang.Object
    {
      public static string Release => DeviceState.Release;
    }
  }

  public class Environment : Java.Lang.Object
  {
    public static string DirectoryDownloads => "Download";

    /// <summary>A folder of the device's shared storage.</summary>
    public static Java.IO.File GetExternalStoragePublicDirectory(string type)
    {
      string Dir = Path.Combine(DeviceState.Storage, type);
      // The folder is created here; Android does not create it, and callers there must make it
      // themselves.
      Directory.CreateDirectory(Dir);
      return new Java.IO.File(Dir);
    }
  }
}

namespace Android.Text
{
  [Flags]
  public enum InputTypes
  {
    ClassText = 1,
    ClassNumber = 2,
    TextVariationPassword = 128,
  }

  public class TextChangedEventArgs : EventArgs
  {
    public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
    {
      Text = text;
      Start = start;
      BeforeCount = before;
      AfterCount = after;
    }

    public IEnumerable<char> Text { get; }
    public int Start { get; }
    public int BeforeCount { get; }
    public int AfterCount { get; }
  }

  public class AfterTextChangedEventArgs : EventArgs { }
}

namespace Android.Util
{
  public enum ComplexUnitType
  {
    Px = 0,
    Dip = 1,
    Sp = 2,
  }

  public class DisplayMetrics : Java.Lang.Object
  {
    public float Density
    {
      get => DeviceState.Density;
      set => DeviceState.Density = value;
    }
  }
}

namespace Android.Net
{
  public abstract class Uri : Java.Lang.Object
  {
    /// <summary>
    /// Two parsed URIs with the same text are not Equal here, since only references are compared;
    /// Android compares their string forms.
    /// </summary>
    public static Uri Parse(string uriString) => new StringUri(uriString);

    public static Uri FromFile(Java.IO.File file) => new StringUri("file://" + file.AbsolutePath);

    private class StringUri : Uri
    {
      private readonly string Text;

      public StringUri(string text) { Text = text; }

      public override string ToString() => Text;
    }
  }
}

namespace Android.Provider
{
  public sealed class Settings : Java.Lang.Object
  {
    public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
  }
}

namespace Android
{
  /// <summary>The platform's own resources.</summary>
  public sealed class Resource
  {
    public sealed class Layout
    {
      public const int SimpleSpinnerItem = 17367048;
      public const int SimpleSpinnerDropDownItem = 17367049;
    }
  }
}

namespace AndroidX.Core.Content
{
  public class ContextCompat : Java.Lang.Object
  {
    /// <summary>A colour resource's value from the app's values/colors.xml, as ARGB.</summary>
    public static int GetColor(Context context, int id) => AppResources.Color(id).ToArgb();

    /// <summary>A colour resource gives a colour drawable; any other gives a plain drawable named after it.</summary>
    public static Drawable GetDrawable(Context context, int id)
    {
      if (AppResources.NameOf("Color", id) != null)
        return new ColorDrawable(AppResources.Color(id));
      return new BitmapDrawable(AppResources.NameOf("Drawable", id)
                                ?? throw new Android.Content.Res.Resources.NotFoundException("Unknown drawable id " + id));
    }
  }

  public class FileProvider : Java.Lang.Object
  {
    public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
      Android.Net.Uri.Parse("content://" + authority + "/" + System.IO.Path.GetFileName(file.AbsolutePath));
  }
}
