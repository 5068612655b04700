// Stand-in for Plugin.FirebasePushNotification.CrossFirebasePushNotification (Plugin.FirebasePushNotification), which the registry does not serve.
using System;

namespace Plugin.FirebasePushNotification
{
    public static class CrossFirebasePushNotification
    {
        private static readonly Lazy<FirebasePushNotificationManager> Implementation = new Lazy<FirebasePushNotificationManager>(() => new FirebasePushNotificationManager());

        public static IFirebasePushNotification Current => Implementation.Value;

        internal static FirebasePushNotificationManager Manager => Implementation.Value;
    }
}
