// Stand-in for Plugin.FirebasePushNotification.FirebasePushNotificationManager (Plugin.FirebasePushNotification), which the registry does not serve.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Plugin.FirebasePushNotification
{
    /// <summary>
    /// The device's push client. Subscribed topics are kept as a JSON array of strings in
    /// firebase-push-topics.json in the device data folder ($DEVICE_DATA_DIR, default
    /// ~/.android-device/data), re-read on every call. No network is used: pushes arrive only
    /// through the static Raise… methods below, which the device program (or a test) calls; they
    /// raise the matching event on the calling thread, so the device calls them on its main thread.
    /// </summary>
    public sealed class FirebasePushNotificationManager : IFirebasePushNotification
    {
        private static readonly object Gate = new object();

        internal FirebasePushNotificationManager()
        {
        }

        public event FirebasePushNotificationTokenEventHandler OnTokenRefresh;

        public event FirebasePushNotificationDataEventHandler OnNotificationReceived;

        public event FirebasePushNotificationResponseEventHandler OnNotificationAction;

        public event FirebasePushNotificationDataEventHandler OnNotificationDeleted;

        /// <summary>The file that holds the subscribed topics.</summary>
        public static string TopicsFilePath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("DEVICE_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                {
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".android-device", "data");
                }
                return Path.Combine(Path.GetFullPath(dir), "firebase-push-topics.json");
            }
        }

        public string[] SubscribedTopics
        {
            get
            {
                lock (Gate)
                {
                    return ReadTopics().ToArray();
                }
            }
        }

        public void Subscribe(string topic)
        {
            if (string.IsNullOrWhiteSpace(topic))
            {
                return;
            }

            lock (Gate)
            {
                var topics = ReadTopics();
                if (!topics.Contains(topic))
                {
                    topics.Add(topic);
                    WriteTopics(topics);
                }
            }
        }

        public void Unsubscribe(string topic)
        {
            lock (Gate)
            {
                var topics = ReadTopics();
                if (topics.Remove(topic))
                {
                    WriteTopics(topics);
                }
            }
        }

        private static List<string> ReadTopics()
        {
            var path = TopicsFilePath;
            if (!File.Exists(path))
            {
                return new List<string>();
            }

            try
            {
                return JsonSerializer.Deserialize<List<string>>(File.ReadAllText(path)) ?? new List<string>();
            }
            catch (JsonException)
            {
                return new List<string>();
            }
        }

        private static void WriteTopics(List<string> topics)
        {
            var path = TopicsFilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var temp = path + ".tmp";
            File.WriteAllText(temp, JsonSerializer.Serialize(topics));
            File.Move(temp, path, true);
        }
    }
}
