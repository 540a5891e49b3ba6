// The device's console: loads the app (Droid2.dll), starts it, prints the screen and runs the
// commands read from standard input, one a line.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Device
{
  public static class Program
  {
    public static int Main(string[] args)
    {
      string Here = Path.GetDirectoryName(typeof(Program).Assembly.Location);
      string AppPath = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(Here, "Droid2.dll"));
      if (!File.Exists(AppPath))
      {
        Console.Error.WriteLine("usage: Device.exe <path to Droid2.dll>   (" + AppPath + " not found)");
        return 2;
      }
      string AppDir = Path.GetDirectoryName(AppPath);
      AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
      {
        string Candidate = Path.Combine(AppDir, new AssemblyName(e.Name).Name + ".dll");
        return File.Exists(Candidate) ? Assembly.LoadFrom(Candidate) : null;
      };
      Assembly App = Assembly.LoadFrom(AppPath);

      var Host = new Host();
      Console.Write(Host.Start(App));
      string Line;
      while ((Line = Console.ReadLine()) != null)
      {
        if (Line.Trim().Length == 0 || Line.TrimStart().StartsWith("#"))
          continue;
        Console.WriteLine("> " + Line.Trim());
        Console.Write(Host.Run(Line));
        if (Host.Quit)
          break;
      }
      Environment.Exit(0);
      return 0;
    }
  }
}
