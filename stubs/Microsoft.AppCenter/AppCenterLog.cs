// Stand-in for the App Center SDK's upload channel (Microsoft.AppCenter), which the registry does not serve: entries go to a local log file instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Microsoft.AppCenter
{
    /// <summary>
    /// Appends one line per entry to appcenter.log in the device data folder
    /// ($DEVICE_DATA_DIR, default ~/.android-device/data). A failing write is ignored, as the
    /// real SDK never lets telemetry break the app.
    /// </summary>
    internal static class AppCenterLog
    {
        private static readonly object Gate = new object();

        internal static string LogPath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("DEVICE_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".android-device", "data");
                }
                return Path.Combine(Path.GetFullPath(dir), "appcenter.log");
            }
        }

        internal static void Write(string kind, string text, IDictionary<string, string> properties)
        {
            var line = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + " " + kind + " " + (text ?? string.Empty).Replace("\r", " ").Replace("\n", " ");
            if (properties != null && properties.Count > 0)
            {
                line += " " + JsonSerializer.Serialize(properties);
            }

            lock (Gate)
            {
                try
                {
                    var path = LogPath;
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.AppendAllText(path, line + Environment.NewLine);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
