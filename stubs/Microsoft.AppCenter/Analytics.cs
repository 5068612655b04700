// Stand-in for Microsoft.AppCenter.Analytics.Analytics (Microsoft.AppCenter.Analytics), which the registry does not serve.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        private static readonly object Gate = new object();
        private static readonly List<TrackedEvent> Events = new List<TrackedEvent>();

        /// <summary>Records the event in memory and in appcenter.log.</summary>
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            var tracked = new TrackedEvent(name, properties == null ? null : new Dictionary<string, string>(properties));
            lock (Gate)
            {
                Events.Add(tracked);
            }
            AppCenterLog.Write("EVENT", name, properties);
        }

        /// <summary>Not part of App Center: the events tracked so far in this process, oldest first (for tests and the device).</summary>
        public static IReadOnlyList<TrackedEvent> TrackedEvents
        {
            get
            {
                lock (Gate)
                {
                    return Events.ToArray();
                }
            }
        }
    }

    /// <summary>Not part of App Center: one event recorded by <see cref="Analytics.TrackEvent"/>.</summary>
    public sealed class TrackedEvent
    {
        public TrackedEvent(string name, IReadOnlyDictionary<string, string> properties)
        {
            Name = name;
            Properties = properties;
            TimeUtc = DateTime.UtcNow;
        }

        public string Name { get; }

        public IReadOnlyDictionary<string, string> Properties { get; }

        public DateTime TimeUtc { get; }
    }
}
