// Stand-in for Microsoft.AppCenter.AppCenter (Microsoft.AppCenter), which the registry does not serve.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter
{
    /// <summary>
    /// Starts the services once. Later calls with services already started do nothing, so the
    /// app may call Start as often as it likes; a call that names a new service adds it.
    /// </summary>
    public static class AppCenter
    {
        private static readonly object Gate = new object();
        private static readonly List<Type> StartedServices = new List<Type>();

        public static void Start(string appSecret, params Type[] services)
        {
            List<Type> added;
            lock (Gate)
            {
                added = (services ?? new Type[0])
                    .Where(s => s != null && !StartedServices.Contains(s))
                    .Distinct()
                    .ToList();
                StartedServices.AddRange(added);
            }

            if (added.Count > 0)
            {
                AppCenterLog.Write("START", string.Join(", ", added.Select(s => s.Name)), null);
            }
        }
    }
}
