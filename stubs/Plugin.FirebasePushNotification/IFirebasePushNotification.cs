// Stand-in for Plugin.FirebasePushNotification.IFirebasePushNotification (Plugin.FirebasePushNotification), which the registry does not serve.
namespace Plugin.FirebasePushNotification
{
    public interface IFirebasePushNotification
    {
        /// <summary>The topics this device is subscribed to, kept across runs.</summary>
        string[] SubscribedTopics { get; }

        event FirebasePushNotificationTokenEventHandler OnTokenRefresh;

        event FirebasePushNotificationDataEventHandler OnNotificationReceived;

        event FirebasePushNotificationResponseEventHandler OnNotificationAction;

        event FirebasePushNotificationDataEventHandler OnNotificationDeleted;

        void Subscribe(string topic);

        void Unsubscribe(string topic);
    }
}
