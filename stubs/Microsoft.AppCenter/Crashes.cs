// Stand-in for Microsoft.AppCenter.Crashes.Crashes (Microsoft.AppCenter.Crashes), which the registry does not serve.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        /// <summary>Records the handled error in appcenter.log (type, message and first stack line).</summary>
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            var text = exception == null ? "(null)" : exception.GetType().FullName + ": " + exception.Message;
            var firstFrame = exception?.StackTrace?.Split('\n')[0].Trim();
            if (!string.IsNullOrEmpty(firstFrame))
            {
                text += " | " + firstFrame;
            }
            AppCenterLog.Write("ERROR", text, properties);
        }
    }
}
