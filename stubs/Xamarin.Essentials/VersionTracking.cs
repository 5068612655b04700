// Stand-in for Xamarin.Essentials.VersionTracking: the app's version history kept in Preferences, the installed version read from the Android device stand-in's PackageManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;

namespace Xamarin.Essentials
{
    public static class VersionTracking
    {
        private const string VersionsKey = "VersionTracking.Versions";
        private const string BuildsKey = "VersionTracking.Builds";
        private const char Separator = '|';

        private static readonly object Locker = new object();
        private static string trackedDataDirectory;
        private static string currentVersion;
        private static string currentBuild;
        private static bool isFirstLaunchEver;
        private static bool isFirstLaunchForCurrentVersion;

        /// <summary>
        /// Records this launch's version and build in the history. Called once at start-up; the
        /// properties below track on first use too.
        /// </summary>
        public static void Track()
        {
            EnsureTracked();
        }

        public static string CurrentVersion
        {
            get
            {
                EnsureTracked();
                return currentVersion;
            }
        }

        public static string CurrentBuild
        {
            get
            {
                EnsureTracked();
                return currentBuild;
            }
        }

        public static bool IsFirstLaunchEver
        {
            get
            {
                EnsureTracked();
                return isFirstLaunchEver;
            }
        }

        public static bool IsFirstLaunchForCurrentVersion
        {
            get
            {
                EnsureTracked();
                return isFirstLaunchForCurrentVersion;
            }
        }

        /// <summary>
        /// Tracks once per app data folder: a launch on another device (another folder) is a
        /// launch of its own.
        /// </summary>
        private static void EnsureTracked()
        {
            lock (Locker)
            {
                var dataDirectory = FileSystem.AppDataDirectory;
                if (dataDirectory == trackedDataDirectory)
                {
                    return;
                }

                var context = Application.Context;
                var packageInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
                currentVersion = packageInfo.VersionName;
                currentBuild = packageInfo.LongVersionCode.ToString(CultureInfo.InvariantCulture);

                isFirstLaunchEver = !Preferences.ContainsKey(VersionsKey) || !Preferences.ContainsKey(BuildsKey);

                var versions = ReadHistory(VersionsKey);
                var builds = ReadHistory(BuildsKey);
                isFirstLaunchForCurrentVersion = !versions.Contains(currentVersion);

                if (!versions.Contains(currentVersion))
                {
                    versions.Add(currentVersion);
                }
                if (!builds.Contains(currentBuild))
                {
                    builds.Add(currentBuild);
                }
                // Both keys go into the app's own preferences store here, while Xamarin.Essentials
                // keeps the version history under a separate shared preferences name, so here an
                // app key with the same name would share the entry.
                Preferences.Set(VersionsKey, string.Join(Separator, versions));
                Preferences.Set(BuildsKey, string.Join(Separator, builds));

                trackedDataDirectory = dataDirectory;
            }
        }

        private static List<string> ReadHistory(string key)
        {
            return Preferences.Get(key, string.Empty)
                .Split(Separator, StringSplitOptions.RemoveEmptyEntries)
                .ToList();
        }
    }
}
