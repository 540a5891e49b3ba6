// Stands in for Android's resource system (Mono.Android): the app's Resource classes give the ids,
// and the plain XML under Resources/ (layout/<name>.xml, values/*.xml) and Properties/AndroidManifest.xml
// give the layouts, colours, strings and the package name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.StandIn
{
  public static class AppResources
  {
    public static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

    private static Assembly _App;
    private static string _Folder;
    private static readonly Dictionary<string, Dictionary<int, string>> Names = new Dictionary<string, Dictionary<int, string>>();
    private static Dictionary<string, string> _Values;

    /// <summary>
    /// The app: set by the device, else the loaded assembly that has a [Activity(MainLauncher = true)]
    /// class or a Resource.Layout class.
    /// </summary>
    public static Assembly App
    {
      get
      {
        if (_App == null)
        {
          Assembly[] All = AppDomain.CurrentDomain.GetAssemblies().Where(A => !A.IsDynamic).ToArray();
          _App = All.FirstOrDefault(A => SafeTypes(A).Any(T => T.GetCustomAttribute<global::Android.App.ActivityAttribute>()?.MainLauncher == true))
                 ?? All.FirstOrDefault(A => SafeTypes(A).Any(T => T.Name == "Layout" && T.DeclaringType?.Name == "Resource"
                                                                  && T.DeclaringType.DeclaringType == null));
        }
        return _App;
      }
      set
      {
        _App = value;
        _Folder = null;
        _Values = null;
        Names.Clear();
      }
    }

    private static Type[] SafeTypes(Assembly assembly)
    {
      try { return assembly.GetTypes(); }
      catch (ReflectionTypeLoadException E) { return E.Types.Where(T => T != null).ToArray(); }
      catch { return new Type[0]; }
    }

    /// <summary>The app's Resource+&lt;kind&gt; class ("Id", "Layout", "Color"...).</summary>
    private static Type ResourceClass(string kind)
    {
      Type Resource = App == null ? null : SafeTypes(App).FirstOrDefault(T => T.Name == "Resource" && T.DeclaringType == null
                                                                              && T.GetNestedType("Layout") != null);
      return Resource?.GetNestedTypes().FirstOrDefault(T => string.Equals(T.Name, kind, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>The resource name for an id of the given kind, or null.</summary>
    public static string NameOf(string kind, int id)
    {
      lock (Names)
      {
        if (!Names.TryGetValue(kind, out var Map))
        {
          Map = new Dictionary<int, string>();
          foreach (FieldInfo F in ResourceClass(kind)?.GetFields(BindingFlags.Public | BindingFlags.Static) ?? new FieldInfo[0])
          {
            if (F.FieldType == typeof(int))
            {
              int Value = (int)(F.IsLiteral ? F.GetRawConstantValue() : F.GetValue(null));
              if (!Map.ContainsKey(Value))
                Map[Value] = F.Name;
            }
          }
          Names[kind] = Map;
        }
        return Map.TryGetValue(id, out var Name) ? Name : null;
      }
    }

    /// <summary>The resource id for a name of the given kind, or null.</summary>
    public static int? IdOf(string kind, string name)
    {
      FieldInfo F = ResourceClass(kind)?.GetField(name, BindingFlags.Public | BindingFlags.Static);
      if (F == null || F.FieldType != typeof(int))
        return null;
      return (int)(F.IsLiteral ? F.GetRawConstantValue() : F.GetValue(null));
    }

    /// <summary>
    /// The Resources folder: DROID2_RESOURCES, else Resources beside the app, else
    /// Droid2/Resources found upward from the app or the current folder.
    /// </summary>
    public static string Folder
    {
      get
      {
        if (_Folder != null)
          return _Folder;
        string FromEnv = System.Environment.GetEnvironmentVariable("DROID2_RESOURCES");
        if (!string.IsNullOrEmpty(FromEnv) && Directory.Exists(FromEnv))
          return _Folder = FromEnv;
        var Starts = new List<string>();
        if (App != null && !string.IsNullOrEmpty(App.Location))
          Starts.Add(Path.GetDirectoryName(App.Location));
        Starts.Add(Directory.GetCurrentDirectory());
        foreach (string Start in Starts)
        {
          if (Directory.Exists(Path.Combine(Start, "Resources", "layout")))
            return _Folder = Path.Combine(Start, "Resources");
          for (var Dir = new DirectoryInfo(Start); Dir != null; Dir = Dir.Parent)
          {
            string Candidate = Path.Combine(Dir.FullName, "Droid2", "Resources");
            if (Directory.Exists(Candidate))
              return _Folder = Candidate;
          }
        }
        throw new DirectoryNotFoundException("No Resources folder for the app (set DROID2_RESOURCES)");
      }
    }

    /// <summary>The layout XML for a layout id.</summary>
    public static XElement Layout(int layoutId)
    {
      string Name = NameOf("Layout", layoutId)
                    ?? throw new Content.Res.Resources.NotFoundException("Unknown layout id " + layoutId);
      return LayoutByName(Name);
    }

    public static XElement LayoutByName(string name)
    {
      string File = Path.Combine(Folder, "layout", name + ".xml");
      if (!System.IO.File.Exists(File))
        throw new Content.Res.Resources.NotFoundException("No layout file " + File);
      return XDocument.Load(File).Root;
    }

    /// <summary>"type/name" -> text for every &lt;color&gt;, &lt;string&gt;... in values/*.xml.</summary>
    private static Dictionary<string, string> Values
    {
      get
      {
        if (_Values == null)
        {
          var Map = new Dictionary<string, string>();
          string Dir = Path.Combine(Folder, "values");
          if (Directory.Exists(Dir))
            foreach (string File in Directory.GetFiles(Dir, "*.xml"))
              foreach (XElement E in XDocument.Load(File).Root.Elements())
                if (E.Attribute("name") != null)
                  Map[E.Name.LocalName + "/" + (string)E.Attribute("name")] = E.Value.Trim();
          _Values = Map;
        }
        return _Values;
      }
    }

    /// <summary>The colour of a colour resource id, from values/colors.xml.</summary>
    public static Graphics.Color Color(int colorId)
    {
      string Name = NameOf("Color", colorId);
      if (Name == null || !Values.TryGetValue("color/" + Name, out string Text))
        throw new Content.Res.Resources.NotFoundException("No colour " + (Name ?? colorId.ToString()));
      return Graphics.Color.ParseColor(Text);
    }

    /// <summary>Resolves "@string/x", "@color/x" or returns the text itself.</summary>
    public static string Value(string text)
    {
      if (text != null && text.StartsWith("@") && text.Contains("/") && !text.StartsWith("@+"))
      {
        string Key = text.Substring(1);
        if (Values.TryGetValue(Key, out string Found))
          return Found;
      }
      return text;
    }

    /// <summary>The package name in Properties/AndroidManifest.xml beside Resources, else the app's name.</summary>
    public static string PackageName
    {
      get
      {
        try
        {
          string Manifest = Path.Combine(Path.GetDirectoryName(Folder), "Properties", "AndroidManifest.xml");
          if (File.Exists(Manifest))
            return ManifestPackage(XDocument.Load(Manifest));
        }
        catch (DirectoryNotFoundException) { }
        return App?.GetName().Name.ToLowerInvariant();
      }
    }

    public static string ManifestPackage(XDocument manifest) => (string)manifest.Root.Attribute("package");
  }
}
