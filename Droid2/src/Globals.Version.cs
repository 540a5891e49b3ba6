/*
 * Checks a download server every hour for a newer app version, saves the package in the public
 * Downloads folder and marks an install as needed in the database config. A timer, created and
 * disposed through CheckForUpdates, does the polling. DoUpdateIfNeeded, called separately, warns
 * the user and starts the installer when a matching package is waiting. A downloaded package is
 * kept or installed only after MatchesInstalledPackage finds the same package name and signing
 * certificates as the running app.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using CommsDb.Database;
using Android.Content;
using Android.Content.PM;
using AndroidX.Core.Content;
using static CommsDb.Database.Db<IdsService.Client, IdsService.AuthToken, IdsService.org.pelravik.cynedex.remoteTrip>;
using Environment = Android.OS.Environment;

namespace Droid2
{
  public static partial class Globals
  {
    public static class Version
    {
      /// <summary>
      /// Compared with the number in the version file. Only a higher number triggers a download.
      /// </summary>
      public const uint CURRENT_VERSION = 506;

      private const string APK_FILE_NAME = "Ids.Droid2-Signed.apk";

      private static Timer UpdateTimer;
      private const int POLLING_INTERVAL_IN_MINUTES = 60;

      private const string DOWNLOAD_URL = "downloads.example/html5/Droid/~LOCATION~/";
      private const string VERSION_FILE = "CurrentVersion.txt";

      /// <summary>
      /// Builds a new File object on each read, always for the same path.
      /// </summary>
      private static Java.IO.File FileName =>
        new Java.IO.File(Path.Combine(Environment.GetExternalStoragePublicDirectory(Environment.DirectoryDownloads).AbsolutePath, APK_FILE_NAME));

      public static bool CheckForUpdates
      {
        get => UpdateTimer != null;
        set
        {
          // Any running timer is disposed first. Setting true therefore restarts polling, and
          // setting false just stops it.
          if (UpdateTimer != null)
          {
            UpdateTimer.Dispose();
            UpdateTimer = null;
          }

          if (value)
          {
            // The location is substituted before the scheme is added, so replacing "//" only
            // collapses a double slash left by an empty UpdateLocation and leaves the scheme's
            // slashes alone.
            string Url = "http://" + DOWNLOAD_URL.Replace("~LOCATION~", Modifications.UpdateLocation).Replace("//", "/");
            string VersionFile = Url + VERSION_FILE;
            string PackageFile = Url + APK_FILE_NAME;

            // TimeSpan(0, 0, 15, 0) is days, hours, minutes and seconds, so each request may take
            // up to 15 minutes.
            System.Net.Http.HttpClient Client = new System.Net.Http.HttpClient {Timeout = new TimeSpan(0, 0, 15, 0)};

            // The first poll runs after 10 seconds and later polls every 60 minutes. The callback
            // is async void, and its try also covers the code after each await.
            UpdateTimer = new Timer(async _ =>
            {
              try
              {
                // Skips polling while a downloaded package is waiting to be installed.
                if (!Database.Config.InstallNeeded)
                {
                  byte[] VersionBuffer = await Client.GetByteArrayAsync(VersionFile);
                  string VersionStr = System.Text.Encoding.ASCII.GetString(VersionBuffer).Trim();

                  // A reply that is not an unsigned number is ignored until the next poll.
                  if (uint.TryParse(VersionStr, out uint Version))
                  {
                    if (Version > CURRENT_VERSION)
                    {
                      byte[] Buffer = await Client.GetByteArrayAsync(PackageFile);
                      string ApkFile = FileName.AbsolutePath;

                      if (ApkFile != null)
                      {
                        // Any earlier file at that path is replaced.
                        System.IO.File.Delete(ApkFile);
                        System.IO.File.WriteAllBytes(ApkFile, Buffer);

                        // A package that does not match the installed app is deleted, and no
                        // install is flagged.
                        if (!MatchesInstalledPackage(ApkFile))
                        {
                          System.IO.File.Delete(ApkFile);
                          return;
                        }
                      }
                      else
                      {
                        return;
                      }

                      // InstallNeeded is saved before the activity is told, so DoUpdateIfNeeded
                      // finds it set.
                      Configuration Config = Database.Config;
                      Config.InstallNeeded = true;
                      Database.Config = Config;
                      Debug.Activity.ShowUpdateAvailable();
                    }
                  }
                }
              }
              catch (Exception Exception)
              {
                Console.WriteLine(Exception.Message);
              }
            }, null, 10000, POLLING_INTERVAL_IN_MINUTES * 60000);
          }
        }
      }

      public static void DoUpdateIfNeeded()
      {
        Configuration Config = Database.Config;

        if (Config.InstallNeeded)
        {
          string ApkPath = FileName.AbsolutePath;

          // If the file is gone or no longer matches, the flag is cleared so the warning does not
          // appear again.
          if (System.IO.File.Exists(ApkPath) && MatchesInstalledPackage(ApkPath))
          {
            // DoInstall runs only when the user presses the warning's button.
            Dialogues.Warning("Installing a software update.", DoInstall);
          }
          else
          {
            Config.InstallNeeded = false;
            Database.Config = Config;
          }
        }
      }

      private static bool MatchesInstalledPackage(string apkFile)
      {
        PackageManager Manager = Debug.Activity.PackageManager;
        string InstalledName = Debug.Activity.PackageName;
        PackageInfo Archive = Manager.GetPackageArchiveInfo(apkFile, PackageInfoFlags.Signatures);

        // Rejects an archive that cannot be read, one without signatures, or one with another
        // package name.
        if (Archive?.Signatures == null || Archive.Signatures.Count == 0 || Archive.PackageName != InstalledName)
        {
          return false;
        }

        PackageInfo Installed = Manager.GetPackageInfo(InstalledName, PackageInfoFlags.Signatures);
        // Compares signatures as sets of their character strings. The same certificates in any
        // order match, while an extra or missing one does not.
        HashSet<string> Expected = new HashSet<string>(Installed.Signatures.Select(S => S.ToCharsString()));

        return Expected.SetEquals(Archive.Signatures.Select(S => S.ToCharsString()));
      }

      private static void DoInstall()
      {
        Configuration Config = Database.Config;
        // The flag is cleared before the installer starts, so a cancelled install is not offered
        // again until a later poll downloads the package again.
        Config.InstallNeeded = false;
        Database.Config = Config;

        Intent Intent;

        Java.IO.File ApkFile = FileName;
        global::Android.Net.Uri Uri = null;

        // From Android 7 a file URI cannot be handed to another app, so a FileProvider content URI
        // is used, with read permission granted through the flags below.
        if (Android.MajorVersion >= 7)
        {
          Intent = new Intent("android.intent.action.INSTALL_PACKAGE");
          Uri = FileProvider.GetUriForFile(Debug.Activity.ApplicationContext, "com.telviza.provider", FileName);
        }
        else
        {
          Intent = new Intent("android.intent.action.VIEW");
          Uri = global::Android.Net.Uri.FromFile(ApkFile);
        }

        Intent.SetDataAndType(Uri, "application/vnd.android.package-archive");
        Intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission | ActivityFlags.GrantWriteUriPermission);

        Debug.Activity.StartActivity(Intent);
      }
    }
  }
}
