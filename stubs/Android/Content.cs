// Stands in for Android.Content, Android.Content.PM and Android.Content.Res of Mono.Android:
// contexts, intents, service connections, the package manager and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.StandIn;

namespace Android.Content
{
  public abstract class Context : Java.Lang.Object
  {
    public const string LocationService = "location";
    public const string InputMethodService = "input_method";
    public const string NotificationService = "notification";

    public abstract Resources Resources { get; }
    public abstract PackageManager PackageManager { get; }
    public abstract string PackageName { get; }
    public abstract Context ApplicationContext { get; }
    public abstract void StartActivity(Intent intent);
    public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));
    public abstract ComponentName StartService(Intent service);
    public abstract bool StopService(Intent service);
    public abstract bool BindService(Intent service, IServiceConnection conn, Bind flags);
    public abstract void UnbindService(IServiceConnection conn);
    public abstract Java.Lang.Object GetSystemService(string name);
  }

  /// <summary>A context whose work is done by the device (Platform).</summary>
  public class ContextWrapper : Context
  {
    public override Resources Resources => Resources.System;
    public override PackageManager PackageManager => PackageManager.Instance;
    public override string PackageName => AppResources.PackageName;
    public override Context ApplicationContext => Application.Context;
    public override void StartActivity(Intent intent) => Platform.StartActivity(this, intent);
    public override ComponentName StartService(Intent service) => Platform.StartService(service);
    public override bool StopService(Intent service) => Platform.StopService(service);
    public override bool BindService(Intent service, IServiceConnection conn, Bind flags) => Platform.BindService(service, conn, flags);
    public override void UnbindService(IServiceConnection conn) => Platform.UnbindService(conn);
    public override Java.Lang.Object GetSystemService(string name) => Platform.GetSystemService(name);
  }

  [Flags]
  public enum Bind
  {
    None = 0,
    AutoCreate = 1,
  }

  [Flags]
  public enum ActivityFlags
  {
    GrantReadUriPermission = 0x1,
    GrantWriteUriPermission = 0x2,
    ClearTop = 0x4000000,
    NewTask = 0x10000000,
  }

  public class Intent : Java.Lang.Object
  {
    public const string ActionView = "android.intent.action.VIEW";
    public const string ActionDial = "android.intent.action.DIAL";

    private readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

    public Intent() { }

    public Intent(string action) { Action = action; }

    /// <summary>
    /// The packageContext is ignored and the component is the bare type, while Android builds the
    /// component from the context's package and the class.
    /// </summary>
    public Intent(string action, Android.Net.Uri uri)
    {
      Action = action;
      Data = uri;
    }

    public Intent(Context packageContext, Type type) { Component = type; }

    public string Action { get; set; }
    public Android.Net.Uri Data { get; set; }
    public string Type { get; set; }
    public string Package { get; set; }
    public ActivityFlags Flags { get; set; }

    /// <summary>The class the intent starts (an activity or a service of the app).</summary>
    public Type Component { get; }

    public Intent PutExtra(string name, bool value) => Put(name, value);
    public Intent PutExtra(string name, int value) => Put(name, value);
    public Intent PutExtra(string name, string value) => Put(name, value);

    private Intent Put(string name, object value)
    {
      Extras[name] = value;
      return this;
    }

    public bool GetBooleanExtra(string name, bool defaultValue) => Extras.TryGetValue(name, out var V) && V is bool B ? B : defaultValue;
    public int GetIntExtra(string name, int defaultValue) => Extras.TryGetValue(name, out var V) && V is int I ? I : defaultValue;
    public string GetStringExtra(string name) => Extras.TryGetValue(name, out var V) ? V as string : null;

    public Intent SetFlags(ActivityFlags flags)
    {
      Flags = flags;
      return this;
    }

    public Intent AddFlags(ActivityFlags flags)
    {
      Flags |= flags;
      return this;
    }

    public Intent SetPackage(string packageName)
    {
      Package = packageName;
      return this;
    }

    public Intent SetDataAndType(Android.Net.Uri data, string type)
    {
      Data = data;
      Type = type;
      return this;
    }

    public override string ToString()
    {
      var Text = new StringBuilder(Component?.Name ?? Action ?? "intent");
      if (Data != null)
        Text.Append(' ').Append(Data);
      if (Type != null)
        Text.Append(" type=").Append(Type);
      if (Package != null)
        Text.Append(" package=").Append(Package);
      foreach (var Extra in Extras)
        Text.Append(' ').Append(Extra.Key).Append('=').Append(Extra.Value);
      return Text.ToString();
    }
  }

  public sealed class ComponentName : Java.Lang.Object
  {
    public ComponentName(string packageName, string className)
    {
      PackageName = packageName;
      ClassName = className;
    }

    public string PackageName { get; }
    public string ClassName { get; }
  }

  public interface IServiceConnection
  {
    void OnServiceConnected(ComponentName name, Android.OS.IBinder service);
    void OnServiceDisconnected(ComponentName name);
  }

  public interface IDialogInterface { }

  public enum DialogButtonType
  {
    Neutral = -3,
    Negative = -2,
    Positive = -1,
  }

  public class DialogClickEventArgs : EventArgs
  {
    public DialogClickEventArgs(int which) { Which = which; }

    public int Which { get; }
  }
}

namespace Android.Content.PM
{
  public enum ScreenOrientation
  {
    Unspecified = -1,
    Landscape = 0,
    Portrait = 1,
  }

  [Flags]
  public enum ConfigChanges
  {
    Keyboard = 0x10,
    KeyboardHidden = 0x20,
    Orientation = 0x80,
    ScreenSize = 0x400,
  }

  [Flags]
  public enum PackageInfoFlags
  {
    Signatures = 0x40,
  }

  public class PackageInfo : Java.Lang.Object
  {
    public string PackageName { get; set; }
    public IList<Signature> Signatures { get; set; }
  }

  public class Signature : Java.Lang.Object
  {
    private readonly byte[] Bytes;

    public Signature(byte[] signature) { Bytes = signature; }

    /// <summary>The certificate as lowercase hex, as Android gives it.</summary>
    public string ToCharsString() => string.Concat(Bytes.Select(B => B.ToString("x2")));
  }

  /// <summary>
  /// A package archive is a zip holding AndroidManifest.xml (its package attribute names it) and
  /// the signing certificates under META-INF/ (*.RSA, *.DSA, *.EC). The installed app is the
  /// manifest in the app's Properties folder, signed with the certificate in
  /// DeviceState.InstalledCertificate.
  /// </summary>
  public class PackageManager : Java.Lang.Object
  {
    internal static readonly PackageManager Instance = new PackageManager();

    public PackageInfo GetPackageArchiveInfo(string archiveFilePath, PackageInfoFlags flags)
    {
      try
      {
        using (ZipArchive Zip = ZipFile.OpenRead(archiveFilePath))
        {
          ZipArchiveEntry Manifest = Zip.GetEntry("AndroidManifest.xml");
          if (Manifest == null)
            return null;
          string Name;
          using (Stream S = Manifest.Open())
            Name = AppResources.ManifestPackage(XDocument.Load(S));
          var Signatures = new List<Signature>();
          foreach (ZipArchiveEntry Entry in Zip.Entries.Where(E => E.FullName.StartsWith("META-INF/")
                   && new[] { ".RSA", ".DSA", ".EC" }.Contains(Path.GetExtension(E.Name).ToUpperInvariant())))
          {
            using (Stream S = Entry.Open())
            using (var Buffer = new MemoryStream())
            {
              S.CopyTo(Buffer);
              Signatures.Add(new Signature(Buffer.ToArray()));
            }
          }
          return new PackageInfo { PackageName = Name, Signatures = (flags & PackageInfoFlags.Signatures) != 0 ? Signatures : null };
        }
      }
      catch (InvalidDataException)
      {
        return null;
      }
    }

    public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
    {
      // Only the app's own package is known here; any other name throws, even one Android would
      // find among the installed packages.
      if (packageName != AppResources.PackageName)
        throw new NameNotFoundException(packageName);
      var Signatures = new List<Signature>();
      if (File.Exists(StandIn.DeviceState.InstalledCertificate))
        Signatures.Add(new Signature(File.ReadAllBytes(StandIn.DeviceState.InstalledCertificate)));
      return new PackageInfo { PackageName = packageName, Signatures = (flags & PackageInfoFlags.Signatures) != 0 ? Signatures : null };
    }

    public class NameNotFoundException : Java.Lang.Exception
    {
      public NameNotFoundException(string name) : base(name) { }
    }
  }
}

namespace Android.Content.Res
{
  public class Resources : Java.Lang.Object
  {
    internal static readonly Resources System = new Resources();

    public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();

    /// <summary>The app's resource id of that name and type ("id", "layout", "color"...), or 0.</summary>
    public int GetIdentifier(string name, string defType, string defPackage)
    {
      // The name is looked up as given; a full "package:type/entry" name, which Android splits
      // itself, is not parsed.
      if (defPackage != null && defPackage != AppResources.PackageName)
        return 0;
      return AppResources.IdOf(defType, name) ?? 0;
    }

    public class NotFoundException : Java.Lang.Exception
    {
      public NotFoundException(string message) : base(message) { }
    }
  }
}
