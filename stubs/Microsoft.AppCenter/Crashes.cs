// Stand-in for Microsoft.AppCenter.Crashes.Crashes (Microsoft.AppCenter.Crashes), which the registry does not serve.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        private static readonly object Gate = new object();
        private static readonly List<TrackedError> Errors = new List<TrackedError>();

        /// <summary>Records the handled error in memory and in appcenter.log (type, message and first stack line).</summary>
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            var tracked = new TrackedError(exception, properties == null ? null : new Dictionary<string, string>(properties));
            lock (Gate)
            {
                Errors.Add(tracked);
            }

            var text = exception == null ? "(null)" : exception.GetType().FullName + ": " + exception.Message;
            var firstFrame = exception?.StackTrace?.Split('\n')[0].Trim();
            if (!string.IsNullOrEmpty(firstFrame))
            {
                text += " | " + firstFrame;
            }
            AppCenterLog.Write("ERROR", text, properties);
        }

        /// <summary>Not part of App Center: the errors tracked so far in this process, oldest first (for tests and the device).</summary>
        public static IReadOnlyList<TrackedError> TrackedErrors
        {
            get
            {
                lock (Gate)
                {
                    return Errors.ToArray();
                }
            }
        }
    }

    /// <summary>Not part of App Center: one error recorded by <see cref="Crashes.TrackError"/>.</summary>
    public sealed class TrackedError
    {
        public TrackedError(Exception exception, IReadOnlyDictionary<string, string> properties)
        {
            Exception = exception;
            Properties = properties;
            TimeUtc = DateTime.UtcNow;
        }

        public Exception Exception { get; }

        public IReadOnlyDictionary<string, string> Properties { get; }

        public DateTime TimeUtc { get; }
    }
}
