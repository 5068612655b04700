// Stand-in for Microsoft.AppCenter.Analytics.Analytics (Microsoft.AppCenter.Analytics), which the registry does not serve.
using System.Collections.Generic;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        /// <summary>Records the event in appcenter.log.</summary>
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            AppCenterLog.Write("EVENT", name, properties);
        }
    }
}
